/*
 * Keeps the I/O monitor grids in step with the shared AppMain.IOStatus cache. UpdateStandardGrid
 * and UpdateCustomGrid visit only the rows visible in each row scroll region. They compare the
 * cached value with the copy kept in the DataTable row and write, then refresh the grid, only when
 * something changed. Bits show as an image from imgList (index 0 when set, index 1 when clear),
 * and other values show as text formatted by the hex checkbox. MarkStandardIOToRead writes -1 into
 * the cache entries behind a standard view's visible rows, SetPortList fills the "Ports" value
 * list from the controller's I/O configuration, UpdatePGStatus turns status-word bits into images
 * on the PG grids, and the tab handler sets which custom-list buttons show.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using beldaNor;

namespace beldaTo
{
	internal partial class frmIOMon : System.Windows.Forms.Form
	{
		/// <summary>
		/// For standard view 0 or 1, writes -1 into the cache entry of every visible row's address.
		/// Input, output and client-specific groups go to different setters, and the view's value
		/// type picks bit, byte or word. Callers must pass 0 or 1; any other value leaves grid null
		/// before the loop uses it.
		/// </summary>
		private void MarkStandardIOToRead(int tableIndex)
		{
			int i;
			int j;

			Infragistics.Win.UltraWinGrid.UltraGrid grid = null;

			System.Data.DataTable table = null;
			int ioType = 0;
			int valueType = 0;

			if (tableIndex == 0)
			{
				table = m_standardTables[0];
				grid = dgStandard1;
				ioType = m_ioType1;
				valueType = m_valueType1;
			}
			else if (tableIndex == 1)
			{
				table = m_standardTables[1];
				grid = dgStandard2;
				ioType = m_ioType2;
				valueType = m_valueType2;
			}

			// The same index j reads the table row, so grid rows and table rows must stay in the
			// same order. For example, a region whose first row is 10 with 12 visible rows marks
			// table rows 10 to 21, and rows scrolled out of view are not touched.
			for (i = 0; i < grid.DisplayLayout.RowScrollRegions.Count; i++)
			{
				int firstRowIndex = grid.DisplayLayout.RowScrollRegions[i].FirstRow.Index;
				int rowCount = grid.DisplayLayout.RowScrollRegions[i].VisibleRows.Count;
				for (j = firstRowIndex; j < firstRowIndex + rowCount; j++)
				{
					// Column 0 of a standard table holds the address; the cast throws if the cell
					// is not a boxed int.
					int adr = (int) table.Rows[j][0];

					// Value types other than bit, byte and word match no inner case, so nothing is
					// written for them in any group.
					switch (ioType)
					{
						case (int) CController.IOTypeItem.Inputs:
						case (int) CController.IOTypeItem.StandardInputs:
						case (int) CController.IOTypeItem.StandardRIOInputs:
						case (int) CController.IOTypeItem.DU1Inputs:
						case (int) CController.IOTypeItem.DU1RIOInputs:
						case (int) CController.IOTypeItem.DU2Inputs:
						case (int) CController.IOTypeItem.DU2RIOInputs:
						case (int) CController.IOTypeItem.DU3Inputs:
						case (int) CController.IOTypeItem.DU3RIOInputs:
						case (int) CController.IOTypeItem.ExtendedInputs1:
						case (int) CController.IOTypeItem.ExtendedInputs2:
						case (int) CController.IOTypeItem.ExtendedInputs3:
						case (int) CController.IOTypeItem.ExtendedInputs4:
							switch (valueType)
							{
								case (int) CController.eLCIOValueTypes.eLCIOVTBit:
									AppMain.IOStatus.set_InputBits(adr, -1);
									break;
								case (int) CController.eLCIOValueTypes.eLCIOVTByte:
									AppMain.IOStatus.set_InputBytes(adr, -1);
									break;
								case (int) CController.eLCIOValueTypes.eLCIOVTWord:
									AppMain.IOStatus.set_InputWords(adr, -1);
									break;
							}
							break;

						case (int) CController.IOTypeItem.Outputs:
						case (int) CController.IOTypeItem.StandardOutputs:
						case (int) CController.IOTypeItem.DU1Outputs:
						case (int) CController.IOTypeItem.DU2Outputs:
						case (int) CController.IOTypeItem.DU3Outputs:
						case (int) CController.IOTypeItem.ExtendedOutputs1:
						case (int) CController.IOTypeItem.ExtendedOutputs2:
						case (int) CController.IOTypeItem.ExtendedOutputs3:
						case (int) CController.IOTypeItem.ExtendedOutputs4:
						case (int) CController.IOTypeItem.FieldbusSlaveOutputs:
						case (int) CController.IOTypeItem.FieldbusMasterOutputs:
						case (int) CController.IOTypeItem.Euromap67Outputs1:
						case (int) CController.IOTypeItem.Euromap67Outputs2:
							switch (valueType)
							{
								case (int) CController.eLCIOValueTypes.eLCIOVTBit:
									AppMain.IOStatus.set_OutputBits(adr, -1);
									break;
								case (int) CController.eLCIOValueTypes.eLCIOVTByte:
									AppMain.IOStatus.set_OutputBytes(adr, -1);
									break;
								case (int) CController.eLCIOValueTypes.eLCIOVTWord:
									AppMain.IOStatus.set_OutputWords(adr, -1);
									break;
							}
							break;

						case (int) CController.IOTypeItem.ClientSpecific:
							switch (valueType)
							{
								case (int) CController.eLCIOValueTypes.eLCIOVTBit:
									AppMain.IOStatus.set_MemBits(adr, -1);
									break;
								case (int) CController.eLCIOValueTypes.eLCIOVTByte:
									AppMain.IOStatus.set_MemBytes(adr, -1);
									break;
								case (int) CController.eLCIOValueTypes.eLCIOVTWord:
									// Client-specific words go through the IOStatus indexer, the
									// same accessor both update methods use to read them back.
									AppMain.IOStatus[adr] = -1;
									break;
							}
							break;

						// Hand, fieldbus, Euromap67 and remote I/O groups are listed so they match
						// a case, but they write nothing to the cache.
						case (int) CController.IOTypeItem.HandInputs:
						case (int) CController.IOTypeItem.FieldbusSlaveInputs:
						case (int) CController.IOTypeItem.FieldbusMasterInputs:
						case (int) CController.IOTypeItem.Euromap67Inputs1:
						case (int) CController.IOTypeItem.Euromap67Inputs2:
							// no datatype to force status
							break;

						case (int) CController.IOTypeItem.StandardRIOOutputs:
						case (int) CController.IOTypeItem.DU1RIOOutputs:
						case (int) CController.IOTypeItem.DU2RIOOutputs:
						case (int) CController.IOTypeItem.DU3RIOOutputs:
						case (int) CController.IOTypeItem.HandOutputs:
							// no datatype to force status
							break;
					}
				}
			}
		}

		/// <summary>
		/// Clears and refills the grid's "Ports" value list for one I/O group and returns the value
		/// to preselect. Groups 0–2 list inputs, 3–5 outputs, 6–8 a fixed range, and 9 and 10
		/// fieldbus inputs and outputs. The three groups of each family step by 1, 8 and 16. The
		/// result is firstValue when AddPortListItems set retVal; otherwise it is curVal as those
		/// calls left it. For example, group 9 with neither fieldbus area reaching 32 bits makes no
		/// call and returns -1, and so does a group outside 0–10.
		/// </summary>
		private int SetPortList(Infragistics.Win.UltraWinGrid.UltraGrid grid, int ioGroup, int firstValue)
		{
			// The configuration is read once; every range below is taken from this one value
			// through a cast to SIOConfiguration.
			ValueType config = AppMain.Controller.IOConfiguration;
			int increment = 1;

			// Example: group 4 (outputs) steps by 8, and group 10 steps by 16. A group matching no
			// case keeps the step of 1.
			switch(ioGroup)
			{
				case 0:
				case 3:
				case 6:
					increment = 1;
					break;
				case 1:
				case 4:
				case 7:
					increment = 8;
					break;
				case 2:
				case 5:
				case 8:
				case 9:
				case 10:
					increment = 16;
					break;
			}

			bool retVal = false;
			int curVal = -1;
			// Clearing first makes each call replace the list instead of adding to it. The order
			// of the calls below sets the order of the items.
			grid.DisplayLayout.ValueLists["Ports"].ValueListItems.Clear();

			switch (ioGroup)
			{
				case 0:
				case 1:
				case 2:
					// The base input range 0–23 is always added first. Optional ranges follow in
					// this order: DU1, extended modules, Euromap67, DU2, DU3, fieldbus slave and
					// fieldbus master. Uninstalled ones are skipped, so only configured ports are
					// offered.
					AddPortListItems(grid, 0, 23, increment, firstValue, ref retVal, ref curVal);
					if (((CController.SIOConfiguration) config).du1Inputs.installed)
					{
						AddPortListItems(grid, ((CController.SIOConfiguration) config).du1Inputs.firstBit, ((CController.SIOConfiguration) config).du1Inputs.lastBit, increment, firstValue, ref retVal, ref curVal);
					}

					int i;
					// Every installed entry of the extendedInputs array adds its own
					// firstBit–lastBit range; an empty array adds nothing.
					for (i = 0; i <= (int) ((CController.SIOConfiguration) config).extendedInputs.Length - 1; i++)
					{
						if (((CController.SIOConfiguration) config).extendedInputs[i].installed)
						{
							AddPortListItems(grid, ((CController.SIOConfiguration) config).extendedInputs[i].firstBit, ((CController.SIOConfiguration) config).extendedInputs[i].lastBit, increment, firstValue, ref retVal, ref curVal);
						}
					}

					int j;
					for (j = 0; j <= (int) ((CController.SIOConfiguration) config).euromap67Inputs.Length - 1; j++)
					{
						if (((CController.SIOConfiguration) config).euromap67Inputs[j].installed)
						{
							AddPortListItems(grid, ((CController.SIOConfiguration) config).euromap67Inputs[j].firstBit, ((CController.SIOConfiguration) config).euromap67Inputs[j].lastBit, increment, firstValue, ref retVal, ref curVal);
						}
					}

					if (((CController.SIOConfiguration) config).du2Inputs.installed)
					{
						AddPortListItems(grid, ((CController.SIOConfiguration) config).du2Inputs.firstBit, ((CController.SIOConfiguration) config).du2Inputs.lastBit, increment, firstValue, ref retVal, ref curVal);
					}

					if (((CController.SIOConfiguration) config).du3Inputs.installed)
					{
						AddPortListItems(grid, ((CController.SIOConfiguration) config).du3Inputs.firstBit, ((CController.SIOConfiguration) config).du3Inputs.lastBit, increment, firstValue, ref retVal, ref curVal);
					}

					if (((CController.SIOConfiguration) config).fbusSlaveInputs.installed)
					{
						AddPortListItems(grid, ((CController.SIOConfiguration) config).fbusSlaveInputs.firstBit, ((CController.SIOConfiguration) config).fbusSlaveInputs.lastBit, increment, firstValue, ref retVal, ref curVal);
					}

					if (((CController.SIOConfiguration) config).fbusMasterInputs.installed)
					{
						AddPortListItems(grid, ((CController.SIOConfiguration) config).fbusMasterInputs.firstBit, ((CController.SIOConfiguration) config).fbusMasterInputs.lastBit, increment, firstValue, ref retVal, ref curVal);
					}
					break;

				case 3:
				case 4:
				case 5:
					// Outputs start from a base range of 0–15 rather than 0–23. The optional
					// ranges follow in the same order as for inputs.
					AddPortListItems(grid, 0, 15, increment, firstValue, ref retVal, ref curVal);
					if (((CController.SIOConfiguration) config).du1Outputs.installed)
					{
						AddPortListItems(grid, ((CController.SIOConfiguration) config).du1Outputs.firstBit, ((CController.SIOConfiguration) config).du1Outputs.lastBit, increment, firstValue, ref retVal, ref curVal);
					}

					int k;
					for (k = 0; k <= (int) ((CController.SIOConfiguration) config).extendedOutputs.Length - 1; k++)
					{
						if (((CController.SIOConfiguration) config).extendedOutputs[k].installed)
						{
							AddPortListItems(grid, ((CController.SIOConfiguration) config).extendedOutputs[k].firstBit, ((CController.SIOConfiguration) config).extendedOutputs[k].lastBit, increment, firstValue, ref retVal, ref curVal);
						}
					}

					int l;
					for (l = 0; l <= (int) ((CController.SIOConfiguration) config).euromap67Outputs.Length - 1; l++)
					{
						if (((CController.SIOConfiguration) config).euromap67Outputs[l].installed)
						{
							AddPortListItems(grid, ((CController.SIOConfiguration) config).euromap67Outputs[l].firstBit, ((CController.SIOConfiguration) config).euromap67Outputs[l].lastBit, increment, firstValue, ref retVal, ref curVal);
						}
					}

					if (((CController.SIOConfiguration) config).du2Outputs.installed)
					{
						AddPortListItems(grid, ((CController.SIOConfiguration) config).du2Outputs.firstBit, ((CController.SIOConfiguration) config).du2Outputs.lastBit, increment, firstValue, ref retVal, ref curVal);
					}

					if (((CController.SIOConfiguration) config).du3Outputs.installed)
					{
						AddPortListItems(grid, ((CController.SIOConfiguration) config).du3Outputs.firstBit, ((CController.SIOConfiguration) config).du3Outputs.lastBit, increment, firstValue, ref retVal, ref curVal);
					}

					if (((CController.SIOConfiguration) config).fbusSlaveOutputs.installed)
					{
						AddPortListItems(grid, ((CController.SIOConfiguration) config).fbusSlaveOutputs.firstBit, ((CController.SIOConfiguration) config).fbusSlaveOutputs.lastBit, increment, firstValue, ref retVal, ref curVal);
					}

					if (((CController.SIOConfiguration) config).fbusMasterOutputs.installed)
					{
						AddPortListItems(grid, ((CController.SIOConfiguration) config).fbusMasterOutputs.firstBit, ((CController.SIOConfiguration) config).fbusMasterOutputs.lastBit, increment, firstValue, ref retVal, ref curVal);
					}
					break;

				case 6:
				case 7:
				case 8:
					// These groups do not depend on the configuration: one fixed range 0–1023,
					// stepped by the group's increment.
					AddPortListItems(grid, 0, 1023, increment, firstValue, ref retVal, ref curVal);
					break;

				case 9:
					// The fieldbus groups offer an area only when it has at least 32 bits, and
					// they pass lastBit - 16 as the upper bound. For example, an area with
					// firstBit 0 and lastBit 31 is passed as 0–15.
					if (((CController.SIOConfiguration) config).fbusSlaveInputs.HasAtLeast32Bits)
					{
						AddPortListItems(grid, ((CController.SIOConfiguration) config).fbusSlaveInputs.firstBit, ((CController.SIOConfiguration) config).fbusSlaveInputs.lastBit - 16, increment, firstValue, ref retVal, ref curVal);
					}

					if (((CController.SIOConfiguration) config).fbusMasterInputs.HasAtLeast32Bits)
					{
						AddPortListItems(grid, ((CController.SIOConfiguration) config).fbusMasterInputs.firstBit, ((CController.SIOConfiguration) config).fbusMasterInputs.lastBit - 16, increment, firstValue, ref retVal, ref curVal);
					}
					break;

				case 10:
					if (((CController.SIOConfiguration) config).fbusSlaveOutputs.HasAtLeast32Bits)
					{
						AddPortListItems(grid, ((CController.SIOConfiguration) config).fbusSlaveOutputs.firstBit, ((CController.SIOConfiguration) config).fbusSlaveOutputs.lastBit - 16, increment, firstValue, ref retVal, ref curVal);
					}

					if (((CController.SIOConfiguration) config).fbusMasterOutputs.HasAtLeast32Bits)
					{
						AddPortListItems(grid, ((CController.SIOConfiguration) config).fbusMasterOutputs.firstBit, ((CController.SIOConfiguration) config).fbusMasterOutputs.lastBit - 16, increment, firstValue, ref retVal, ref curVal);
					}
					break;
			}
			// retVal and curVal are both passed by ref through every AddPortListItems call, so
			// their final state reflects all ranges added above.
			if(retVal)
				return firstValue;
			else
				return curVal;
		}

		/// <summary>
		/// Refreshes one custom view whose rows can mix any I/O type. Column 0 holds the type, 1
		/// the address, 2 the shown text and 4 the last bit value. The method returns at once while
		/// m_customChanged is set or the table has no rows. Bit rows compare the cached value with
		/// row[4] and keep an image. Other rows compare formatted text with row[2] and lose any
		/// image left over from an earlier bit row.
		/// </summary>
		private void UpdateCustomGrid(int tableIndex)
		{
			string ioStr;

			bool dataChanged = false;

			System.Data.DataTable table = m_customTables[tableIndex];
			if (m_customChanged || table.Rows.Count == 0)
			{
				return;
			}

			Infragistics.Win.UltraWinGrid.UltraGrid grid;
			grid = m_customGrids[tableIndex];

			string intFormat;
			string hexFormat;
			// "X" gives upper-case hex and "0" gives plain decimal; both are used for bytes and
			// words. A byte of 255 therefore shows as "FF" or "255".
			if (((System.Windows.Forms.CheckBox) chkHexValues).Checked)
			{
				intFormat = "X";
				hexFormat = intFormat;
			}
			else
			{
				intFormat = "0";
				hexFormat = intFormat;
			}
			// G6 keeps six significant digits, so 3.14159265 shows as "3.14159". The standard grid
			// uses "0.0" instead and would show "3.1".
			string floatFormat = "G6";

			int j;
			for (j = 0; j < grid.DisplayLayout.RowScrollRegions.Count; j++)
			{
				int firstRowIndex = grid.DisplayLayout.RowScrollRegions[j].FirstRow.Index;
				int rowCount = grid.DisplayLayout.RowScrollRegions[j].VisibleRows.Count;
				// The visible count is capped at the rows left after the first visible row so that
				// the row index stays inside the table.
				if (firstRowIndex + rowCount > m_customTables[tableIndex].Rows.Count)
				{
					rowCount = m_customTables[tableIndex].Rows.Count - firstRowIndex;
				}

				int k;
				for (k = firstRowIndex; k < firstRowIndex + rowCount; k++)
				{
					System.Data.DataRow row = table.Rows[k];
					// The grid row is taken by the same index as the table row, so both must list
					// rows in the same order.
					Infragistics.Win.UltraWinGrid.UltraGridRow dgrow = grid.Rows[k];

					// Rows with no type or no address are skipped whole and keep their current
					// text and image.
					if (Convert.IsDBNull(row[0]) || Convert.IsDBNull(row[1]))
					{
						continue;
					}
					int ioType = (int) row[0];

					int adr = (int) row[1];
					switch (ioType)
					{
						case (int) CController.eLCIOTypes.ICTInputBit:
							// Bits are compared with the number kept in row[4] because their text
							// cell is blank. For example, when an input bit goes from 0 to 1,
							// row[4] holds 0, the cell gets Images[0] and row[4] becomes 1. The
							// continue skips the image clearing at the end of the loop, so the
							// image stays.
							if (AppMain.IOStatus.get_InputBits(adr) != (int) row[4]) //Bits immer mit img;
							{
								row[2] = "";
								if (AppMain.IOStatus.get_InputBits(adr) == 0)
								{
									dgrow.Cells[2].Appearance.Image = imgList.Images[1];
								}
								else
								{
									dgrow.Cells[2].Appearance.Image = imgList.Images[0];
								}
								row[4] = AppMain.IOStatus.get_InputBits(adr);
								dataChanged = true;
							}
							continue;

						case (int) CController.eLCIOTypes.ICTInputByte:
							ioStr = AppMain.IOStatus.get_InputBytes(adr).ToString(hexFormat);
							// string.Equals(object) returns false when row[2] is not a string,
							// such as DBNull, so a new row gets its text on the first pass.
							if (!ioStr.Equals(row[2]))
							{
								row[2] = ioStr;
								dataChanged = true;
							}
							break;

						case (int) CController.eLCIOTypes.ICTInputInt:
							ioStr = AppMain.IOStatus.get_InputWords(adr).ToString(intFormat);
							if (!ioStr.Equals(row[2]))
							{
								row[2] = ioStr;
								dataChanged = true;
							}
							break;

						case (int) CController.eLCIOTypes.ICTOutputBit:
							if (AppMain.IOStatus.get_OutputBits(adr) != (int) row[4]) //Bits immer mit img;
							{
								row[2] = "";
								if (AppMain.IOStatus.get_OutputBits(adr) == 0)
								{
									dgrow.Cells[2].Appearance.Image = imgList.Images[1];
								}
								else
								{
									dgrow.Cells[2].Appearance.Image = imgList.Images[0];
								}
								row[4] = AppMain.IOStatus.get_OutputBits(adr);
								dataChanged = true;
							}
							continue;

						case (int) CController.eLCIOTypes.ICTOutputByte:
							ioStr = AppMain.IOStatus.get_OutputBytes(adr).ToString(hexFormat);
							if (!ioStr.Equals(row[2]))
							{
								row[2] = ioStr;
								dataChanged = true;
							}
							break;

						case (int) CController.eLCIOTypes.ICTOutputInt:
							ioStr = AppMain.IOStatus.get_OutputWords(adr).ToString(intFormat);
							if (!ioStr.Equals(row[2]))
							{
								row[2] = ioStr;
								dataChanged = true;
							}
							break;


						case (int) CController.eLCIOTypes.ICTFlagsBit:
							if (AppMain.IOStatus.get_MemBits(adr) != (int) row[4]) //Bits immer mit img;
							{
								row[2] = "";
								if (AppMain.IOStatus.get_MemBits(adr) == 0)
								{
									dgrow.Cells[2].Appearance.Image = imgList.Images[1];
								}
								else
								{
									dgrow.Cells[2].Appearance.Image = imgList.Images[0];
								}
								row[4] = AppMain.IOStatus.get_MemBits(adr);
								dataChanged = true;
							}
							continue;

						case (int) CController.eLCIOTypes.ICTFlagsByte:
							ioStr = AppMain.IOStatus.get_MemBytes(adr).ToString(hexFormat);
							if (!ioStr.Equals(row[2]))
							{
								row[2] = ioStr;
								dataChanged = true;
							}
							break;

						case (int) CController.eLCIOTypes.ICTFlagsInt:
							// Flag words are read through the IOStatus indexer, the same entry
							// MarkStandardIOToRead writes for client-specific words.
							int temp = AppMain.IOStatus[adr];
							ioStr = temp.ToString(intFormat);
							if (!ioStr.Equals(row[2]))
							{
								row[2] = ioStr;
								dataChanged = true;
							}
							break;

						case (int) CController.eLCIOTypes.ICTFlagsReal:
							// Flag reals come from GetRealInput and MW reals from GetRealOutput.
							// The value local declared here is reused in the next case, because
							// all switch sections share one scope.
							float value = AppMain.IOStatus.GetRealInput(adr);
							ioStr = value.ToString(floatFormat);
							if (!ioStr.Equals(row[2]))
							{
								row[2] = ioStr;
								dataChanged = true;
							}
							break;

						case (int) CController.eLCIOTypes.ICTMWReal:

							value = AppMain.IOStatus.GetRealOutput(adr);
							ioStr = value.ToString(floatFormat);
							if (!ioStr.Equals(row[2]))
							{
								row[2] = ioStr;
								dataChanged = true;
							}
							break;

						// Unknown types also skip the image clearing, so such rows are left
						// exactly as they were.
						default:
							continue;
					}

					// Reached only by byte, int and real rows. It removes an image a row kept from
					// an earlier bit type, and that also counts as a change.
					if (dgrow.Cells[2].Appearance.Image != null) //delete img;
					{
						dgrow.Cells[2].Appearance.Image = null;
						dataChanged = true;
					}
				}
			}

			// The grid is redrawn at most once per call, and only when some text or image was
			// changed.
			if (dataChanged)
			{
				grid.Refresh();
			}
		}

		/// <summary>
		/// Parses the robot and joint numbers from the two combo boxes; Int32.Parse throws on empty
		/// or non-numeric text, and nothing here catches it. When the status request returns 0,
		/// status bits 2, 3, 10, 8, 9, 13 and 14 go to input rows 0–6, and bit 12 goes to output
		/// row 0. A second request for the position reuses curStatus, and its bit 2 goes to output
		/// row 1. A non-zero result leaves the rows showing their old images.
		/// </summary>
		private void UpdatePGStatus()
		{
			int robot = System.Int32.Parse(cmbPGRobot.Text);
			int instance = System.Int32.Parse(cmbPGJoint.Text);
			int curStatus = 0;

			if (AppMain.Controller.GetPGStatus(robot, instance, (int) CController.eSIDisplayRequest.eSIDRStatus, ref curStatus) == 0)
			{
				UpdatePGStatusBit((int) eTABLE_TYPES.ePGSTATUS_INPUT, 0, curStatus, 2);
				UpdatePGStatusBit((int) eTABLE_TYPES.ePGSTATUS_INPUT, 1, curStatus, 3);
				UpdatePGStatusBit((int) eTABLE_TYPES.ePGSTATUS_INPUT, 2, curStatus, 10);
				UpdatePGStatusBit((int) eTABLE_TYPES.ePGSTATUS_INPUT, 3, curStatus, 8);
				UpdatePGStatusBit((int) eTABLE_TYPES.ePGSTATUS_INPUT, 4, curStatus, 9);
				UpdatePGStatusBit((int) eTABLE_TYPES.ePGSTATUS_INPUT, 5, curStatus, 13);
				UpdatePGStatusBit((int) eTABLE_TYPES.ePGSTATUS_INPUT, 6, curStatus, 14);

				UpdatePGStatusBit((int) eTABLE_TYPES.ePGSTATUS_OUTPUT, 0, curStatus, 12);

				if (AppMain.Controller.GetPGStatus(robot, instance, (int) CController.eSIDisplayRequest.eSIDRPosition, ref curStatus) == 0)
				{
					UpdatePGStatusBit((int) eTABLE_TYPES.ePGSTATUS_OUTPUT, 1, curStatus, 2);
				}
			}
		}

		/// <summary>
		/// Tests one bit by masking status with 2 to the power of bit. For example, bit 10 gives a
		/// mask of 1024, and a status of 1028 masked with it gives 1024, which is not 0. The bit
		/// counts as set and the row gets Images[0], the same set and clear images the I/O grids
		/// use. Any table index other than the PG input one selects dgPGOutputs.
		/// </summary>
		private void UpdatePGStatusBit(int tableIndex, int rowIndex, int status, int bit)
		{
			byte num;
			if ((((int) System.Math.Pow(2, bit)) & status) == 0)
				num = 0;
			else
				num = 1;

			bool isSet = System.Convert.ToBoolean(num);
			Infragistics.Win.UltraWinGrid.UltraGridRow dgrow;
			if (tableIndex == (int) eTABLE_TYPES.ePGSTATUS_INPUT)
				dgrow = dgPGInputs.Rows[rowIndex];
			else
				dgrow = dgPGOutputs.Rows[rowIndex];

			if (isSet)
			{
				dgrow.Cells[1].Appearance.Image = imgList.Images[0];
			}
			else
			{
				dgrow.Cells[1].Appearance.Image = imgList.Images[1];
			}
		}

		/// <summary>
		/// Refreshes standard view 0 or 1, where every row shares the view's I/O type and value
		/// type. Column 0 holds the address, 1 the text and 3 the last bit value. Grid cell 4 holds
		/// a per-row flag, g, and b is the view's edit mode. A row's text is overwritten unless the
		/// view is in edit mode and the row is flagged, so text being edited is left alone.
		/// </summary>
		private void UpdateStandardGrid(int tableIndex)
		{
			int i;
			bool g;
			string ioStr;

			bool dataChanged = false;
			bool y = false;
			bool b = false;

			System.Data.DataTable table = null;
			Infragistics.Win.UltraWinGrid.UltraGrid grid = null;

			int ioType = 0;
			int valueType = 0;

			string intFormat;
			string hexFormat;
			if (((System.Windows.Forms.CheckBox) chkHexValues).Checked)
			{
				intFormat = "X";
				hexFormat = intFormat;
			} else {
				intFormat = "0";
				hexFormat = intFormat;
			}
			// Reals in standard views show one decimal place, for example 12.345 as "12.3".
			string floatFormat = "0.0";

			if (tableIndex == 0)
			{
				table = m_standardTables[0];
				grid = dgStandard1;
				ioType = m_ioType1;
				valueType = m_valueType1;
				b = m_stdView1EditMode;
			}
			else if (tableIndex == 1)
			{
				// Only view 1 has a read-once flag, and it is cleared on every refresh of that
				// view. Callers must pass 0 or 1, or grid stays null and the loop below throws
				// into the catch.
				m_stdView2ReadOnce = false;
				table = m_standardTables[1];
				grid = dgStandard2;
				ioType = m_ioType2;
				valueType = m_valueType2;
				b = m_stdView2EditMode;
			}

			// Only word views of these five input groups clear the four pairs of input bits. This
			// happens before any row is read and outside the try block, so errors here are not
			// caught below.
			if (valueType == (int) CController.eLCIOValueTypes.eLCIOVTWord)
			{
				switch (ioType)
				{
					case (int) CController.IOTypeItem.Inputs:
					case (int) CController.IOTypeItem.HandInputs:
					case (int) CController.IOTypeItem.FieldbusSlaveInputs:
					case (int) CController.IOTypeItem.FieldbusMasterInputs:
					case (int) CController.IOTypeItem.Euromap67Inputs1:
						//Fieldbus: Write 0 to input pairs before these GUI Values are read from memory and grid is updated...
						for (i = 24; i <= 25; i++)
						{
							AppMain.IOStatus.set_InputBits(i, 0);
						}
						for (i = 56; i <= 57; i++)
						{
							AppMain.IOStatus.set_InputBits(i, 0);
						}
						for (i = 280; i <= 281; i++)
						{
							AppMain.IOStatus.set_InputBits(i, 0);
						}
						for (i = 312; i <= 313; i++)
						{
							AppMain.IOStatus.set_InputBits(i, 0);
						}
						break;
				}
			}

			// Any exception while reading rows is logged and shown in a message box. The remaining
			// rows are skipped and Refresh is not called for this pass.
			try
			{
				for (i = 0; i < grid.DisplayLayout.RowScrollRegions.Count; i++)
				{
					int firstRowIndex = grid.DisplayLayout.RowScrollRegions[i].FirstRow.Index;
					int rowCount = grid.DisplayLayout.RowScrollRegions[i].VisibleRows.Count;

					int j;
					for (j = firstRowIndex; j < firstRowIndex + rowCount; j++)
					{
						System.Data.DataRow row = table.Rows[j];
						Infragistics.Win.UltraWinGrid.UltraGridRow dgrow = grid.Rows[j];

						// The casts of row[0] and of cell 4 throw when the cell is empty, which
						// ends the pass through the catch.
						int adr = (int) row[0];
						g = (bool) dgrow.Cells[4].Value;

						switch (ioType)
						{
							case (int) CController.IOTypeItem.Inputs:
							case (int) CController.IOTypeItem.StandardInputs:
							case (int) CController.IOTypeItem.StandardRIOInputs:
							case (int) CController.IOTypeItem.DU1Inputs:
							case (int) CController.IOTypeItem.DU1RIOInputs:
							case (int) CController.IOTypeItem.DU2Inputs:
							case (int) CController.IOTypeItem.DU2RIOInputs:
							case (int) CController.IOTypeItem.DU3Inputs:
							case (int) CController.IOTypeItem.DU3RIOInputs:
							case (int) CController.IOTypeItem.ExtendedInputs1:
							case (int) CController.IOTypeItem.ExtendedInputs2:
							case (int) CController.IOTypeItem.ExtendedInputs3:
							case (int) CController.IOTypeItem.ExtendedInputs4:
							case (int) CController.IOTypeItem.HandInputs:
							case (int) CController.IOTypeItem.FieldbusSlaveInputs:
							case (int) CController.IOTypeItem.FieldbusMasterInputs:
							case (int) CController.IOTypeItem.Euromap67Inputs1:
							case (int) CController.IOTypeItem.Euromap67Inputs2:
								// eLCIOVTInt rows match a case but read nothing and leave y
								// unchanged.
								switch (valueType)
								{
									case (int) CController.eLCIOValueTypes.eLCIOVTBit:
										if (AppMain.IOStatus.get_InputBits(adr) != (int)row[3])
										{
											if (AppMain.IOStatus.get_InputBits(adr) == 0)
											{
												dgrow.Cells[1].Appearance.Image = imgList.Images[1];
											}
											else
											{
												dgrow.Cells[1].Appearance.Image = imgList.Images[0];
											}
											row[3] = AppMain.IOStatus.get_InputBits(adr);
											dataChanged = true;
										}
										break;

									case (int) CController.eLCIOValueTypes.eLCIOVTByte:
										ioStr = AppMain.IOStatus.get_InputBytes(adr).ToString(hexFormat);
										// The cached text is written when the row is not flagged
										// or the view is not in edit mode.
										if (g == false || (b == false))
										{
											if (!ioStr.Equals(row[1]))
											{
												row[1] = ioStr;
												dataChanged = true;
											}
										}
										// valueType is fixed for the whole call, so y is either
										// set on the first row or never. Once set, every row of a
										// byte, word or real view loses any image.
										y = true;
										break;

									case (int) CController.eLCIOValueTypes.eLCIOVTWord:
										ioStr = AppMain.IOStatus.get_InputWords(adr).ToString(intFormat);
										if (g == false || (b == false))
										{
											if (!ioStr.Equals(row[1]))
											{
												row[1] = ioStr;
												dataChanged = true;
											}
										}
										y = true;
										break;

									case (int) CController.eLCIOValueTypes.eLCIOVTInt:
										break;

									case (int) CController.eLCIOValueTypes.eLCIOVTReal:
										float realValue = AppMain.IOStatus.get_InputReals(adr);
										ioStr = realValue.ToString(floatFormat);
										if (g == false || (b == false))
										{
											if (!ioStr.Equals(row[1]))
											{
												row[1] = ioStr;
												dataChanged = true;
											}
										}
										y = true;
										break;
								}
								break;

							case (int) CController.IOTypeItem.Outputs:
							case (int) CController.IOTypeItem.StandardOutputs:
							case (int) CController.IOTypeItem.DU1Outputs:
							case (int) CController.IOTypeItem.DU2Outputs:
							case (int) CController.IOTypeItem.DU3Outputs:
							case (int) CController.IOTypeItem.ExtendedOutputs1:
							case (int) CController.IOTypeItem.ExtendedOutputs2:
							case (int) CController.IOTypeItem.ExtendedOutputs3:
							case (int) CController.IOTypeItem.ExtendedOutputs4:
							case (int) CController.IOTypeItem.FieldbusSlaveOutputs:
							case (int) CController.IOTypeItem.FieldbusMasterOutputs:
							case (int) CController.IOTypeItem.HandOutputs:
							case (int) CController.IOTypeItem.Euromap67Outputs1:
							case (int) CController.IOTypeItem.Euromap67Outputs2:
								switch (valueType)
								{
									case (int) CController.eLCIOValueTypes.eLCIOVTBit:
										if (AppMain.IOStatus.get_OutputBits(adr) != (int)row[3])
										{
											if (AppMain.IOStatus.get_OutputBits(adr) == 0)
											{
												dgrow.Cells[1].Appearance.Image = imgList.Images[1];
											}
											else
											{
												dgrow.Cells[1].Appearance.Image = imgList.Images[0];
											}
											row[3] = AppMain.IOStatus.get_OutputBits(adr);
											dataChanged = true;
										}
										break;

									case (int) CController.eLCIOValueTypes.eLCIOVTByte:
										ioStr = AppMain.IOStatus.get_OutputBytes(adr).ToString(hexFormat);
										if (g == false || (b == false))
										{
											if (!ioStr.Equals(row[1]))
											{
												row[1] = ioStr;
												dataChanged = true;
											}
										}
										y = true;
										break;

									case (int) CController.eLCIOValueTypes.eLCIOVTWord:
										ioStr = AppMain.IOStatus.get_OutputWords(adr).ToString(intFormat);
										if (g == false || (b == false))
										{
											if (!ioStr.Equals(row[1]))
											{
												row[1] = ioStr;
												dataChanged = true;
											}
										}
										y = true;
										break;

									case (int) CController.eLCIOValueTypes.eLCIOVTInt:
										break;

									case (int) CController.eLCIOValueTypes.eLCIOVTReal:
										float floatValue = AppMain.IOStatus.get_OutputReals(adr);
										ioStr = floatValue.ToString(floatFormat);
										if (g == false || (b == false))
										{
											if (!ioStr.Equals(row[1]))
											{
												row[1] = ioStr;
												dataChanged = true;
											}
										}
										y = true;
										break;
								}
								break;

							case (int) CController.IOTypeItem.ClientSpecific:
								switch (valueType)
								{
									case (int) CController.eLCIOValueTypes.eLCIOVTBit:
										if (AppMain.IOStatus.get_MemBits(adr) != (int)row[3])
										{
											if (AppMain.IOStatus.get_MemBits(adr) == 0)
											{
												dgrow.Cells[1].Appearance.Image = imgList.Images[1];
											}
											else
											{
												dgrow.Cells[1].Appearance.Image = imgList.Images[0];
											}
											row[3] = AppMain.IOStatus.get_MemBits(adr);
											dataChanged = true;
										}
										break;

									case (int) CController.eLCIOValueTypes.eLCIOVTByte:
										ioStr = AppMain.IOStatus.get_MemBytes(adr).ToString(hexFormat);
										if (g == false || (b == false))
										{
											if (!ioStr.Equals(row[1]))
											{
												row[1] = ioStr;
												dataChanged = true;
											}
										}
										y = true;
										break;

									case (int) CController.eLCIOValueTypes.eLCIOVTWord:
										int temp = AppMain.IOStatus[adr];
										ioStr = temp.ToString(intFormat);
										if (g == false || (b == false))
										{
											if (!ioStr.Equals(row[1]))
											{
												row[1] = ioStr;
												dataChanged = true;
											}
										}
										y = true;
										break;
								}
								break;

							// Remote I/O outputs show nothing and keep their current text.
							case (int) CController.IOTypeItem.StandardRIOOutputs:
							case (int) CController.IOTypeItem.DU1RIOOutputs:
							case (int) CController.IOTypeItem.DU2RIOOutputs:
							case (int) CController.IOTypeItem.DU3RIOOutputs:
								break;
						}
						// Outside edit mode a flagged row is unflagged after its refresh, so the
						// flag only lasts while the view is in edit mode.
						if (b == false && g == true)
						{
							dgrow.Cells[4].Value = false;
						}
						if (y && dgrow.Cells[1].Appearance.Image != null)
						{
							dgrow.Cells[1].Appearance.Image = null;
							dataChanged = true;
						}
					}
				}
				if (dataChanged)
				{
					grid.Refresh();
				}
			}
			catch (System.Exception exc)
			{
				ecCore.LogGUIError(exc);
				beldaNor.Utils.MsgBox(exc.Message);
			}
		}

		/// <summary>
		/// The two PG tabs hide all four custom-list buttons. Other tabs show them unless
		/// RunForOperator is set; in that case they keep whatever visibility they already had. Tab
		/// n uses m_customGrids[n - 1], and the delete button is enabled only when that grid has
		/// rows.
		/// </summary>
		private void tabIOMon_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			if (e.Tab != null)
			{
				switch (e.Tab.Index)
				{
					case (int) eTAB_PAGE_INDICES.ePGSTATUS:
					case (int) eTAB_PAGE_INDICES.ePGIO:
						btnAddCustom.Visible = false;
						btnDeleteCustom.Visible = false;
						btnApply.Visible = false;
						btnRestore.Visible = false;
						break;
					default:
						if (RunForOperator == false)
						{
							btnAddCustom.Visible = true;
							btnDeleteCustom.Visible = true;
							
							bool status = ((m_customGrids[e.Tab.Index - 1]).Rows.Count > 0);
							// The round trip through a byte and an int gives back the same value
							// as status: true becomes 1 and then true again.
							btnDeleteCustom.Enabled = Convert.ToBoolean((int)System.Convert.ToByte(status));
							btnApply.Visible = true;
							btnRestore.Visible = true;
						}
						break;
				}
			}
		}
	}
}

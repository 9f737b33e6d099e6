/*
 * Fills the two standard I/O monitor grids, fills the combo box list of I/O types they can show,
 * and marks rows of a custom table in the shared I/O status. LoadStandardIOTypeList adds one item
 * per I/O type, pairing a caption with an IOTypeItem number. That number, kept per view in
 * m_ioType1 or m_ioType2 together with m_valueType1 or m_valueType2, is what LoadStandardGrid
 * reads back to choose which configuration blocks to show. LoadStandardGrid scales each block's
 * first and last bit to the chosen value width and passes the ranges to AddStandardGridRows. Both
 * methods read AppMain.Controller.IOConfiguration cast to CController.SIOConfiguration, while
 * MarkCustomIOToRead writes -1 into the AppMain.IOStatus entry of each typed port in a custom
 * table.
 */
using System;
using System.Windows.Forms;
using beldaNor;
using Infragistics.Win.UltraWinGrid;
using System.Data;

namespace beldaTo
{
	internal partial class frmIOMon : System.Windows.Forms.Form
	{
		// ****************************************************************************************************
		// * LoadStandardGrid
		// ****************************************************************************************************
		void LoadStandardGrid(int tableIndex)
		{
			// Rebuilds one standard grid view. tableIndex 0 selects the table, grid, I/O type and
			// value type of view 1, 1 selects those of view 2, and each also clears that view's
			// changed flag. Only 0 and 1 select anything; any other value leaves t and dg null.
			// The method then sets the value width, works out a row range per configuration block,
			// refills the table and sets the two column captions.
			DataTable t = null;
			UltraGrid dg = null;
			int ioType = 0;
			int valueType = 0;

			if (tableIndex == 0)
			{
				m_stdView1Changed = false;

				t = m_standardTables[0];
				dg = dgStandard1;
				ioType = m_ioType1;
				valueType = m_valueType1;
			}
			else if (tableIndex == 1)
			{
				m_stdView2Changed = false;

				t = m_standardTables[1];
				dg = dgStandard2;
				ioType = m_ioType2;
				valueType = m_valueType2;
			}

			// divider turns bit addresses into units of the selected width. V and N are the first
			// and last unit of a single-block range, and groupType is the object type passed with
			// every row.
			int divider = 1;
			int groupType = 0;
			int V = 0;
			int N = 0;
			string column0Caption = null;
			string column1Caption = null;

			// Value type 0 is bit, 1 byte, 2 word and 4 dword, and each sets the divider to its
			// width in bits. Value type 3 has no case here, so divider stays 1, both captions stay
			// null and the grid keeps whatever DrawFilter it had.
			switch (valueType)
			{
				case 0: // Bit
					{
						// Only the bit view uses the custom draw filter. The wider types set it
						// back to null so it does not carry over when a view switches from bits to
						// bytes, words or dwords.
						dg.DrawFilter = m_dgDrawFilter;
						column0Caption = beldaNor.CCaptions.GetCaption(1015);
						column1Caption = beldaNor.CCaptions.GetCaption(609);
						divider = 1;

						break;
					}
				case 1: // Byte
					{
						dg.DrawFilter = null;
						column0Caption = beldaNor.CCaptions.GetCaption(1016);
						column1Caption = beldaNor.CCaptions.GetCaption(608);
						divider = 8;
						break;
					}
				case 2: // Word
					{
						dg.DrawFilter = null;
						column0Caption = beldaNor.CCaptions.GetCaption(1017);
						column1Caption = beldaNor.CCaptions.GetCaption(608);
						divider = 16;
						break;
					}
				case 4: // Dword			
					{
						dg.DrawFilter = null;
						column0Caption = beldaNor.CCaptions.GetCaption(3721);
						column1Caption = beldaNor.CCaptions.GetCaption(608);
						divider = 32;
						break;
					}
			}
			
			// The configuration is read once and cast to CController.SIOConfiguration at each use
			// below. If it is another type, the cast throws InvalidCastException inside the try,
			// so EndUpdate still runs.
			object h = AppMain.Controller.IOConfiguration;
			// BeginUpdate suspends grid painting while the table is cleared and refilled, and the
			// finally block pairs it with EndUpdate. Clearing first keeps rows from the previous
			// I/O type out of the new list.
			dg.BeginUpdate();
			t.Clear();
			try
			{
				// First pass: maps the I/O type to the input or output family and the value type
				// to the matching object type. The aggregate entries Inputs and Outputs are listed
				// in their families, so they get a groupType too. Float (3) sets nothing and
				// leaves groupType at 0.
				switch (ioType)
				{
					case (int) CController.IOTypeItem.Inputs:
					case (int) CController.IOTypeItem.StandardInputs:				
					case (int) CController.IOTypeItem.HandInputs:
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
					case (int) CController.IOTypeItem.FieldbusSlaveInputs:											
					case (int) CController.IOTypeItem.FieldbusMasterInputs:											
					case (int) CController.IOTypeItem.Euromap67Inputs1:													
					case (int) CController.IOTypeItem.Euromap67Inputs2:	
					{
						switch (valueType)
						{
							case 0: // Bit
								{														
									groupType = (int) CController.OlioTyyppi.OlioBitti;
									break;
								}
							case 1: // Byte
								{
									groupType = (int) CController.OlioTyyppi.OlioTavu;									
									break;
								}
							case 2: // Word
								{
									groupType = (int) CController.OlioTyyppi.OlioWord;
									break;
								}
							case 3: // Float
								{
									break;
								}
							case 4: // Dword			
								{
									groupType = (int) CController.OlioTyyppi.OlioDword;
									break;
								}
						}
						break;
					}
					// Output types choose the Out variants of the same bit, byte, word and dword
					// object types.
					case (int) CController.IOTypeItem.Outputs:
					case (int) CController.IOTypeItem.StandardOutputs:
					case (int) CController.IOTypeItem.HandOutputs:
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
					{
						switch (valueType)
						{
							case 0: // Bit
								{									
									groupType = (int) CController.OlioTyyppi.OlioOutBitti;
									break;
								}
							case 1: // Byte
								{
									groupType = (int) CController.OlioTyyppi.OlioOutTavu;
									break;
								}
							case 2: // Word
								{
									groupType = (int) CController.OlioTyyppi.OlioOutWord;
									break;
								}
							case 3: // Float
								{
									break;
								}
							case 4: // Dword			
								{
									groupType = (int) CController.OlioTyyppi.OlioOutDword;
									break;
								}
						}
						break;	
					}
					// Client-specific data has no configuration block, so its range is fixed here
					// and the second switch has no case for it. The bounds cover one span at each
					// width: 1024 bits (0..1023) equal 128 bytes (0..127) and 64 words (0..63).
					// There is no dword case, so a dword view of this type keeps V, N and
					// groupType at 0.
					case (int) CController.IOTypeItem.ClientSpecific:
					{						
						switch (valueType)
						{
							case 0: // Bit
								{
									V = 0;
									N = 1023;
									groupType = (int) CController.OlioTyyppi.OlioMoBit;
									break;
								}
							case 1: // Byte
								{
									V = 0;
									N = 127;
									groupType = (int) CController.OlioTyyppi.OlioMoTavu;
									break;
								}
							case 2: // Word
								{
									V = 0;
									N = 63;
									groupType = (int) CController.OlioTyyppi.OlioMoWord;
									break;
								}
							case 3: // Float
								{
									break;
								}
						}
						break;
					}
				}

				// Second pass: for a single-block type, V and N become the block's firstBit and
				// lastBit divided by the width. Example: firstBit 64 and lastBit 127 in a byte
				// view (divider 8) give V = 8 and N = 15. Integer division truncates, so a bound
				// that is not on a width boundary rounds down. Inputs, Outputs and ClientSpecific
				// have no case here and keep the values set above.
				switch (ioType)
				{
					case (int) CController.IOTypeItem.StandardInputs:
					{
						V = ((CController.SIOConfiguration) h).standardInputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).standardInputs.lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.StandardRIOInputs:
					{
						V = ((CController.SIOConfiguration) h).standardRIOInputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).standardRIOInputs.lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.DU1Inputs:
					{
						V = ((CController.SIOConfiguration) h).du1Inputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).du1Inputs.lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.DU1RIOInputs:
					{
						V = ((CController.SIOConfiguration) h).du1RIOInputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).du1RIOInputs.lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.DU2Inputs:
					{
						V = ((CController.SIOConfiguration) h).du2Inputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).du2Inputs.lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.DU2RIOInputs:
					{
						V = ((CController.SIOConfiguration) h).du2RIOInputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).du2RIOInputs.lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.DU3Inputs:
					{
						V = ((CController.SIOConfiguration) h).du3Inputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).du3Inputs.lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.DU3RIOInputs:
					{
						V = ((CController.SIOConfiguration) h).du3RIOInputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).du3RIOInputs.lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.StandardOutputs:
					{
						V = ((CController.SIOConfiguration) h).standardOutputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).standardOutputs.lastBit / divider;						
						break;
					}
					// These RIO output types set no range, so the default branch below receives V
					// = N = 0 for them.
					case (int) CController.IOTypeItem.StandardRIOOutputs:						
					{
						break;
					}			
					case (int) CController.IOTypeItem.DU1Outputs:
					{
						V = ((CController.SIOConfiguration) h).du1Outputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).du1Outputs.lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.DU1RIOOutputs:
					{
						break;
					}
					case (int) CController.IOTypeItem.DU2Outputs:
					{
						V = ((CController.SIOConfiguration) h).du2Outputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).du2Outputs.lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.DU2RIOOutputs:					
					{						
						break;
					}
					case (int) CController.IOTypeItem.DU3Outputs:
					{
						V = ((CController.SIOConfiguration) h).du3Outputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).du3Outputs.lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.DU3RIOOutputs:
					{
						break;
					}
					case (int) CController.IOTypeItem.FieldbusSlaveInputs:
					{
						V = ((CController.SIOConfiguration) h).fbusSlaveInputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).fbusSlaveInputs.lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.FieldbusSlaveOutputs:
					{
						V = ((CController.SIOConfiguration) h).fbusSlaveOutputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).fbusSlaveOutputs.lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.FieldbusMasterInputs:
					{
						V = ((CController.SIOConfiguration) h).fbusMasterInputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).fbusMasterInputs.lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.FieldbusMasterOutputs:
					{
						V = ((CController.SIOConfiguration) h).fbusMasterOutputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).fbusMasterOutputs.lastBit / divider;						
						break;
					}
					// Extended and Euromap 67 types pick their array element by position:
					// ExtendedInputs1 reads element 0 and ExtendedInputs4 reads element 3.
					case (int) CController.IOTypeItem.ExtendedInputs1:
					{
						V = ((CController.SIOConfiguration) h).extendedInputs[0].firstBit / divider;
						N = ((CController.SIOConfiguration) h).extendedInputs[0].lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.ExtendedInputs2:
					{
						V = ((CController.SIOConfiguration) h).extendedInputs[1].firstBit / divider;
						N = ((CController.SIOConfiguration) h).extendedInputs[1].lastBit / divider;						
						break;
					}					
					case (int) CController.IOTypeItem.ExtendedInputs3:
					{
						V = ((CController.SIOConfiguration) h).extendedInputs[2].firstBit / divider;
						N = ((CController.SIOConfiguration) h).extendedInputs[2].lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.ExtendedInputs4:
					{
						V = ((CController.SIOConfiguration) h).extendedInputs[3].firstBit / divider;
						N = ((CController.SIOConfiguration) h).extendedInputs[3].lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.ExtendedOutputs1:
					{
						V = ((CController.SIOConfiguration) h).extendedOutputs[0].firstBit / divider;
						N = ((CController.SIOConfiguration) h).extendedOutputs[0].lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.ExtendedOutputs2:
					{
						V = ((CController.SIOConfiguration) h).extendedOutputs[1].firstBit / divider;
						N = ((CController.SIOConfiguration) h).extendedOutputs[1].lastBit / divider;						
						break;
					}					
					case (int) CController.IOTypeItem.ExtendedOutputs3:
					{
						V = ((CController.SIOConfiguration) h).extendedOutputs[2].firstBit / divider;
						N = ((CController.SIOConfiguration) h).extendedOutputs[2].lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.ExtendedOutputs4:
					{
						V = ((CController.SIOConfiguration) h).extendedOutputs[3].firstBit / divider;
						N = ((CController.SIOConfiguration) h).extendedOutputs[3].lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.HandInputs:
					{
						V = ((CController.SIOConfiguration) h).handInputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).handInputs.lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.HandOutputs:
					{
						V = ((CController.SIOConfiguration) h).handOutputs.firstBit / divider;
						N = ((CController.SIOConfiguration) h).handOutputs.lastBit / divider;						
						break;
					}				
					case (int) CController.IOTypeItem.Euromap67Inputs1:
					{
						V = ((CController.SIOConfiguration) h).euromap67Inputs[0].firstBit / divider;
						N = ((CController.SIOConfiguration) h).euromap67Inputs[0].lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.Euromap67Inputs2:
					{
						V = ((CController.SIOConfiguration) h).euromap67Inputs[1].firstBit / divider;
						N = ((CController.SIOConfiguration) h).euromap67Inputs[1].lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.Euromap67Outputs1:
					{
						V = ((CController.SIOConfiguration) h).euromap67Outputs[0].firstBit / divider;
						N = ((CController.SIOConfiguration) h).euromap67Outputs[0].lastBit / divider;						
						break;
					}
					case (int) CController.IOTypeItem.Euromap67Outputs2:
					{
						V = ((CController.SIOConfiguration) h).euromap67Outputs[1].firstBit / divider;
						N = ((CController.SIOConfiguration) h).euromap67Outputs[1].lastBit / divider;						
						break;
					}
				}

				// Third pass adds the rows. Inputs and Outputs join every installed block into one
				// grid, and each call receives the running count H of units already added as its
				// third argument. Every other type adds its single V..N range starting at 0.
				switch (ioType)
				{
					case (int) CController.IOTypeItem.Inputs:
					{
						// b lets the RIO blocks in only for bit and byte views, and c lets hand
						// inputs in only for the bit view. In word and dword views those blocks
						// are left out and H does not count them. The single | is the
						// non-short-circuit OR, which gives the same result on two bools.
						bool b = valueType == 0 | valueType == 1;
						bool c = valueType == 0;

						// The standard inputs always come first at position 0, with no installed
						// check. H then holds their size in units; for example, 32 bits in a byte
						// view give H = 4.
						AddStandardGridRows(dg, t, 0, ((CController.SIOConfiguration) h).standardInputs.firstBit / divider, ((CController.SIOConfiguration) h).standardInputs.lastBit / divider, groupType);						
						int H = ((CController.SIOConfiguration) h).standardInputs.numOfBits / divider;

						if (c && ((CController.SIOConfiguration) h).handInputs.installed)
						{
							// c is true only in the bit view, where divider is 1, so H / divider
							// here equals H.
							AddStandardGridRows(dg, t, H / divider, ((CController.SIOConfiguration) h).handInputs.firstBit / divider, ((CController.SIOConfiguration) h).handInputs.lastBit / divider, groupType);							
							// H grows by each added block's numOfBits divided by the width, so the
							// next block starts right after it. With H = 4 and a 16-bit block in a
							// byte view, H becomes 6.
							H = ((CController.SIOConfiguration) h).handInputs.numOfBits / divider + H;
						}

						if (b && ((CController.SIOConfiguration) h).standardRIOInputs.installed)
						{
							AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).standardRIOInputs.firstBit / divider, ((CController.SIOConfiguration) h).standardRIOInputs.lastBit / divider, groupType);							
							H = ((CController.SIOConfiguration) h).standardRIOInputs.numOfBits / divider + H;
						}
						
						// The order of the blocks below sets the order of the rows: DU1 and its
						// RIO, the extended inputs, the Euromap 67 inputs, DU2, DU3, then the
						// fieldbus slave and master inputs. A DU's RIO block is considered only
						// when that DU itself is installed.
						if (((CController.SIOConfiguration) h).du1Inputs.installed)
						{
							AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).du1Inputs.firstBit / divider, ((CController.SIOConfiguration) h).du1Inputs.lastBit / divider, groupType);							
							H = ((CController.SIOConfiguration) h).du1Inputs.numOfBits / divider + H;

							if (b && ((CController.SIOConfiguration) h).du1RIOInputs.installed)
							{
								AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).du1RIOInputs.firstBit / divider, ((CController.SIOConfiguration) h).du1RIOInputs.lastBit / divider, groupType);								
								H = ((CController.SIOConfiguration) h).du1RIOInputs.numOfBits / divider + H;
							}
						}

						// Each installed extended input block is appended in array order. A block
						// that is not installed adds no rows and leaves H unchanged.
						for (int i = 0; i < ((CController.SIOConfiguration) h).extendedInputs.Length; i++)
						{
							if (((CController.SIOConfiguration) h).extendedInputs[i].installed == true)
							{
								AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).extendedInputs[i].firstBit / divider, ((CController.SIOConfiguration) h).extendedInputs[i].lastBit / divider, groupType);								
								H = ((CController.SIOConfiguration) h).extendedInputs[i].numOfBits / divider + H;
							}
						}

						for (int i = 0; i < ((CController.SIOConfiguration) h).euromap67Inputs.Length; i++)
						{
							if (((CController.SIOConfiguration) h).euromap67Inputs[i].installed == true)
							{
								AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).euromap67Inputs[i].firstBit / divider, ((CController.SIOConfiguration) h).euromap67Inputs[i].lastBit / divider, groupType);								
								H = ((CController.SIOConfiguration) h).euromap67Inputs[i].numOfBits / divider + H;
							}
						}
						
						if (((CController.SIOConfiguration) h).du2Inputs.installed)
						{
							AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).du2Inputs.firstBit / divider, ((CController.SIOConfiguration) h).du2Inputs.lastBit / divider, groupType);							
							H = ((CController.SIOConfiguration) h).du2Inputs.numOfBits / divider + H;

							if (b && ((CController.SIOConfiguration) h).du2RIOInputs.installed)
							{
								AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).du2RIOInputs.firstBit / divider, ((CController.SIOConfiguration) h).du2RIOInputs.lastBit / divider, groupType);								
								H = ((CController.SIOConfiguration) h).du2RIOInputs.numOfBits / divider + H;
							}
						}
						
						if (((CController.SIOConfiguration) h).du3Inputs.installed)
						{
							AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).du3Inputs.firstBit / divider, ((CController.SIOConfiguration) h).du3Inputs.lastBit / divider, groupType);							
							H = ((CController.SIOConfiguration) h).du3Inputs.numOfBits / divider + H;

							if (b && ((CController.SIOConfiguration) h).du3RIOInputs.installed)
							{
								AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).du3RIOInputs.firstBit / divider, ((CController.SIOConfiguration) h).du3RIOInputs.lastBit / divider, groupType);								
								H = ((CController.SIOConfiguration) h).du3RIOInputs.numOfBits / divider + H;
							}
						}
												
						if (((CController.SIOConfiguration) h).fbusSlaveInputs.installed)
						{
							AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).fbusSlaveInputs.firstBit / divider, ((CController.SIOConfiguration) h).fbusSlaveInputs.lastBit / divider, groupType);							
							H = ((CController.SIOConfiguration) h).fbusSlaveInputs.numOfBits / divider + H;
						}

						if (((CController.SIOConfiguration) h).fbusMasterInputs.installed)
						{
							AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).fbusMasterInputs.firstBit / divider, ((CController.SIOConfiguration) h).fbusMasterInputs.lastBit / divider, groupType);							
							H = ((CController.SIOConfiguration) h).fbusMasterInputs.numOfBits / divider + H;
						}
						break;
					}
					case (int) CController.IOTypeItem.Outputs:
					{
						// Outputs follow the Inputs scheme with one flag: hand outputs appear only
						// in the bit view, and no RIO output block is added at all.
						bool b = valueType == 0;

						AddStandardGridRows(dg, t, 0, ((CController.SIOConfiguration) h).standardOutputs.firstBit / divider, ((CController.SIOConfiguration) h).standardOutputs.lastBit / divider, groupType);						
						int H = ((CController.SIOConfiguration) h).standardOutputs.numOfBits / divider;

						if (b && ((CController.SIOConfiguration) h).handOutputs.installed)
						{
							// As with hand inputs, b implies divider 1, so H / divider equals H.
							AddStandardGridRows(dg, t, H / divider, ((CController.SIOConfiguration) h).handOutputs.firstBit / divider, ((CController.SIOConfiguration) h).handOutputs.lastBit / divider, groupType);							
							H = ((CController.SIOConfiguration) h).handOutputs.numOfBits / divider + H;
						}
						
						// Output order is standard, hand, DU1, extended, Euromap 67, DU2, DU3,
						// fieldbus slave, then fieldbus master.
						if (((CController.SIOConfiguration) h).du1Outputs.installed)
						{							
							AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).du1Outputs.firstBit / divider, ((CController.SIOConfiguration) h).du1Outputs.lastBit / divider, groupType);							
							H = ((CController.SIOConfiguration) h).du1Outputs.numOfBits / divider + H;
						}

						for (int i = 0; i < ((CController.SIOConfiguration) h).extendedOutputs.Length; i++)
						{
							if (((CController.SIOConfiguration) h).extendedOutputs[i].installed == true)
							{
								AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).extendedOutputs[i].firstBit / divider, ((CController.SIOConfiguration) h).extendedOutputs[i].lastBit / divider, groupType);								
								H = ((CController.SIOConfiguration) h).extendedOutputs[i].numOfBits / divider + H;
							}
						}

						for (int i = 0; i < ((CController.SIOConfiguration) h).euromap67Outputs.Length; i++)
						{
							if (((CController.SIOConfiguration) h).euromap67Outputs[i].installed == true)
							{
								AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).euromap67Outputs[i].firstBit / divider, ((CController.SIOConfiguration) h).euromap67Outputs[i].lastBit / divider, groupType);								
								H = ((CController.SIOConfiguration) h).euromap67Outputs[i].numOfBits / divider + H;
							}
						}
						
						if (((CController.SIOConfiguration) h).du2Outputs.installed)
						{
							AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).du2Outputs.firstBit / divider, ((CController.SIOConfiguration) h).du2Outputs.lastBit / divider, groupType);							
							H = ((CController.SIOConfiguration) h).du2Outputs.numOfBits / divider + H;
						}
						
						if (((CController.SIOConfiguration) h).du3Outputs.installed)
						{
							AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).du3Outputs.firstBit / divider, ((CController.SIOConfiguration) h).du3Outputs.lastBit / divider, groupType);							
							H = ((CController.SIOConfiguration) h).du3Outputs.numOfBits / divider + H;
						}

						if (((CController.SIOConfiguration) h).fbusSlaveOutputs.installed)
						{
							AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).fbusSlaveOutputs.firstBit / divider, ((CController.SIOConfiguration) h).fbusSlaveOutputs.lastBit / divider, groupType);							
							H = ((CController.SIOConfiguration) h).fbusSlaveOutputs.numOfBits / divider + H;
						}

						if (((CController.SIOConfiguration) h).fbusMasterOutputs.installed)
						{
							AddStandardGridRows(dg, t, H, ((CController.SIOConfiguration) h).fbusMasterOutputs.firstBit / divider, ((CController.SIOConfiguration) h).fbusMasterOutputs.lastBit / divider, groupType);							
							H = ((CController.SIOConfiguration) h).fbusMasterOutputs.numOfBits / divider + H;
						}
						break;
					}
					default:
					{
						// A single-block or client-specific type adds one range V..N at position
						// 0. A type that got no range above passes V and N as 0.
						AddStandardGridRows(dg, t, 0, V, N, groupType);
						break;
					}
				}				

				// The captions are set after the rows and inside the try, so they are written
				// while painting is still suspended. For value type 3 both captions are null.
				UltraGridBand band = dg.DisplayLayout.Bands[0];
				band.Columns[0].Header.Caption = column0Caption;				
				band.Columns[1].Header.Caption = column1Caption;
			}
			finally
			{
				// EndUpdate runs even if a cast or AddStandardGridRows throws, so the grid is
				// never left with painting suspended.
				dg.EndUpdate();
			}
			
			// Called after EndUpdate, so it runs only once painting has been resumed.
			Utils.MyDoEvents();
		}
				
		/// <summary>
		/// Fills lst with the I/O types the monitor can show. Each item pairs a caption from
		/// CCaptions with an IOTypeItem number that LoadStandardGrid later switches on. Inputs,
		/// Outputs, ClientSpecific, StandardInputs and StandardOutputs are always added; every
		/// other type is added only when its configuration block is installed. The list is not
		/// cleared here, so a second call adds every item again.
		/// </summary>
		void LoadStandardIOTypeList(ecComboBox lst)
		{
			object oIOC = AppMain.Controller.IOConfiguration;

			lst.Items.Add(new SListItem(beldaNor.CCaptions.GetCaption(474), (int) CController.IOTypeItem.Inputs));
			lst.Items.Add(new SListItem(beldaNor.CCaptions.GetCaption(475), (int) CController.IOTypeItem.Outputs));
			lst.Items.Add(new SListItem(beldaNor.CCaptions.GetCaption(476), (int) CController.IOTypeItem.ClientSpecific));
			lst.Items.Add(new SListItem(beldaNor.CCaptions.GetCaption(477), (int) CController.IOTypeItem.StandardInputs));			
			
			if (((CController.SIOConfiguration) oIOC).handInputs.installed)
				lst.Items.Add(new SListItem(beldaNor.CCaptions.GetCaption(5035), (int) CController.IOTypeItem.HandInputs));

			if (((CController.SIOConfiguration) oIOC).standardRIOInputs.installed)
				lst.Items.Add(new SListItem(beldaNor.CCaptions.GetCaption(3828), (int) CController.IOTypeItem.StandardRIOInputs));

			// The DU captions are format strings, and the unit number 1, 2 or 3 is filled in, so
			// one caption serves all three units.
			if (((CController.SIOConfiguration) oIOC).du1Inputs.installed)
				lst.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(3304), 1), (int) CController.IOTypeItem.DU1Inputs));

			if (((CController.SIOConfiguration) oIOC).du1RIOInputs.installed)
				lst.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(3830), 1), (int) CController.IOTypeItem.DU1RIOInputs));

			if (((CController.SIOConfiguration) oIOC).du2Inputs.installed)
				lst.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(3304), 2), (int) CController.IOTypeItem.DU2Inputs));

			if (((CController.SIOConfiguration) oIOC).du2RIOInputs.installed)
				lst.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(3830), 2), (int) CController.IOTypeItem.DU2RIOInputs));

 			if (((CController.SIOConfiguration) oIOC).du3Inputs.installed)
					lst.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(3304), 3), (int) CController.IOTypeItem.DU3Inputs));

			if (((CController.SIOConfiguration) oIOC).du3RIOInputs.installed)
				lst.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(3830), 3), (int) CController.IOTypeItem.DU3RIOInputs));
	
			lst.Items.Add(new SListItem(beldaNor.CCaptions.GetCaption(478), (int) CController.IOTypeItem.StandardOutputs));
			
			if (((CController.SIOConfiguration) oIOC).handOutputs.installed)
				lst.Items.Add(new SListItem(beldaNor.CCaptions.GetCaption(5036), (int) CController.IOTypeItem.HandOutputs));

			if (((CController.SIOConfiguration) oIOC).standardRIOOutputs.installed)
				lst.Items.Add(new SListItem(beldaNor.CCaptions.GetCaption(3829), (int) CController.IOTypeItem.StandardRIOOutputs));

			if (((CController.SIOConfiguration) oIOC).du1Outputs.installed)
				lst.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(3305), 1), (int) CController.IOTypeItem.DU1Outputs));

			if (((CController.SIOConfiguration) oIOC).du1RIOOutputs.installed)
				lst.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(3831), 1), (int) CController.IOTypeItem.DU1RIOOutputs));

			if (((CController.SIOConfiguration) oIOC).du2Outputs.installed)
				lst.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(3305), 2), (int) CController.IOTypeItem.DU2Outputs));

			if (((CController.SIOConfiguration) oIOC).du2RIOOutputs.installed)
				lst.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(3831), 2), (int) CController.IOTypeItem.DU2RIOOutputs));

			if (((CController.SIOConfiguration) oIOC).du3Outputs.installed)
				lst.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(3305), 3), (int) CController.IOTypeItem.DU3Outputs));

			if (((CController.SIOConfiguration) oIOC).du3RIOOutputs.installed)
				lst.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(3831), 3), (int) CController.IOTypeItem.DU3RIOOutputs));
	
			// Fieldbus master types are offered only when the FieldbusMaster option is active or
			// the controller's master type is HikariHLS or CCSMaster, and even then only for
			// installed blocks. Fieldbus slave types depend only on whether their blocks are
			// installed.
			if (AppMain.Options.IsOptionActive(EOptions.FieldbusMaster) || AppMain.Controller.FieldbusMasterType == CController.EFbusMasterType.HikariHLS ||
			AppMain.Controller.FieldbusMasterType == CController.EFbusMasterType.CCSMaster)
			{
				if (((CController.SIOConfiguration) oIOC).fbusMasterInputs.installed)
					lst.Items.Add(new SListItem(beldaNor.CCaptions.GetCaption(3423), (int) CController.IOTypeItem.FieldbusMasterInputs));

				if (((CController.SIOConfiguration) oIOC).fbusMasterOutputs.installed)
					lst.Items.Add(new SListItem(beldaNor.CCaptions.GetCaption(3424), (int) CController.IOTypeItem.FieldbusMasterOutputs));
			}

			if (((CController.SIOConfiguration) oIOC).fbusSlaveInputs.installed)
				lst.Items.Add(new SListItem(beldaNor.CCaptions.GetCaption(479), (int) CController.IOTypeItem.FieldbusSlaveInputs));

			if (((CController.SIOConfiguration) oIOC).fbusSlaveOutputs.installed)
				lst.Items.Add(new SListItem(beldaNor.CCaptions.GetCaption(480), (int) CController.IOTypeItem.FieldbusSlaveOutputs));			

			// i counts from 1 so it can go into the caption as a 1-based number, while i - 1
			// indexes the arrays and offsets the IOTypeItem value. Example: i = 2 reads element 1
			// and adds Euromap67Inputs1 + 1, so the IOTypeItem members for blocks 1, 2 and on must
			// be consecutive for the number to name the right block. The outputs array is indexed
			// using the inputs length, so it must have at least as many entries.
			if (((CController.SIOConfiguration) oIOC).euromap67Inputs.Length > 0)
			{
				for (int i = 1; i <= ((CController.SIOConfiguration) oIOC).euromap67Inputs.Length; i++)
				{
					if (((CController.SIOConfiguration) oIOC).euromap67Inputs[i - 1].installed == true)
						lst.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(5755), i), (int) CController.IOTypeItem.Euromap67Inputs1 + (i - 1)));

					if (((CController.SIOConfiguration) oIOC).euromap67Outputs[i - 1].installed == true)
						lst.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(5756), i), (int) CController.IOTypeItem.Euromap67Outputs1 + (i - 1)));
				}
			}

			// The extended blocks use the same scheme: caption 481 or 482 with the 1-based number,
			// ExtendedInputs1 + (i - 1) or ExtendedOutputs1 + (i - 1) as the type, and
			// extendedOutputs indexed using the extendedInputs length.
			if (((CController.SIOConfiguration) oIOC).extendedInputs.Length > 0)
			{
				for (int i = 1; i <= ((CController.SIOConfiguration) oIOC).extendedInputs.Length; i++)
				{
					if (((CController.SIOConfiguration) oIOC).extendedInputs[i - 1].installed == true)
						lst.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(481), i), (int) CController.IOTypeItem.ExtendedInputs1 + (i - 1)));

					if (((CController.SIOConfiguration) oIOC).extendedOutputs[i - 1].installed == true)
						lst.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(482), i), (int) CController.IOTypeItem.ExtendedOutputs1 + (i - 1)));
				}
			}
		}

		/// <summary>
		/// Walks the rows of custom table tableIndex. For each row with both a Type and a Port, it
		/// writes -1 to the AppMain.IOStatus entry for that port in the area the type names, such
		/// as input, output or memory bits, bytes or words. Nothing happens while m_customChanged
		/// is true, and a row whose Type matches none of the cases is skipped.
		/// </summary>
		private void MarkCustomIOToRead(int tableIndex)
		{			
			if (m_customChanged == false)
			{										
				DataTable t = m_customTables[tableIndex];
					
				for (int i = 0; i < t.Rows.Count; i++)
				{
					DataRow row = t.Rows[i];

					// A row missing either value is skipped. Both columns are cast straight to
					// int, so they must hold boxed int values or the cast throws
					// InvalidCastException.
					if (!row["Type"].Equals(DBNull.Value) && !row["Port"].Equals(DBNull.Value))
					{
						// n is the port number and serves as the index into the IOStatus array of
						// the matching kind.
						int n = (int) row["Port"];

						switch ((int) row["Type"])
						{
							case (int) CController.IOPortType.BitIn: 
							{
								AppMain.IOStatus.set_InputBits(n, -1);								
								break;
							}
							case (int) CController.IOPortType.ByteIn:
							{
								AppMain.IOStatus.set_InputBytes(n, -1);
								break;
							}
							case (int) CController.IOPortType.WordIn:
								{
									AppMain.IOStatus.set_InputWords(n, -1);
									break;
								}
							case (int) CController.IOPortType.BitOut:
								{
									AppMain.IOStatus.set_OutputBits(n, -1);
									break;
								}
							case (int) CController.IOPortType.ByteOut:
								{
									AppMain.IOStatus.set_OutputBytes(n, -1);
									break;
								}
							case (int) CController.IOPortType.WordOut:
								{
									AppMain.IOStatus.set_OutputWords(n, -1);
									break;
								}
							case (int) CController.IOPortType.BitMem:
								{
									AppMain.IOStatus.set_MemBits(n, -1);
									break;
								}
							case (int) CController.IOPortType.ByteMem:
								{
									AppMain.IOStatus.set_MemBytes(n, -1);
									break;
								}
							case (int) CController.IOPortType.DwordMem:
								{
									AppMain.IOStatus.set_MemDwords(n, -1);
									break;
								}
						}
					}	
				}
			}
		}
	}
}

/*
 * Backs the conveyor setup dialog: loading it, applying edits, calibrating, deleting, restoring
 * and closing, all against AppMain.ConveyorTracking. Apply reads only the controls of the selected
 * tab, checks them, writes them to the conveyor at m_currCnvIndex, then saves the whole tracking
 * config and reloads the form. Tab changes and closing are vetoed while IsApplyRestoreNeeded
 * reports pending edits, so each Apply only has to handle one tab. Changes that affect robot
 * geometry clear Calibrated, which also disables the limit teach buttons. Deleting sets
 * m_conveyorWasDeleted, and closing then restarts the controller.
 */
namespace beldaTo
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using beldaNor;
	using Infragistics.Win.UltraWinTabControl;

	internal partial class frmConveyorConfig : System.Windows.Forms.Form
	{//frmConveyorConfig

		/// <summary>
		/// Returns early, without calling Save, on a duplicate name, an empty combo, unparsable
		/// text or limits in the wrong order. Any fields already written to the conveyor before
		/// that return stay changed in memory until Restore reloads them.
		/// </summary>
		private void btnApply_Click(System.Object sender,  System.EventArgs e)
		{//btnApply_Click

			CConveyor ConveyorOfInterest;	
			double TempUpdLimX_1;
			double TempDownLimX_1;
			double TempUpDiagLimX_1;
			double TempUpDiagLimY_1;
			double TempUpDiagLimX_2;
			double TempUpDiagLimY_2;
			double TempDownDiagLimX_1;
			double TempDownDiagLimY_1;
			double TempDownDiagLimX_2;
			double TempDownDiagLimY_2;
			double TempDownDiagLimT3;
			double TempDownLimT2;
			double TempDownLimT3;
			int newCnvNum;
			int i;
			string currSequence;
			double CurrOffsetU;
			double CurrOffsetV;
			double CurrOffsetW;
			double currConveyorZ;
			double tempTrackLimit;
			
			TempUpdLimX_1 = 0;
			TempDownDiagLimX_2 = 0;
			TempDownLimX_1 = 0;
			TempDownDiagLimY_1 = 0;
			TempDownDiagLimX_1 = 0;
			TempDownDiagLimY_2 = 0;
			TempDownDiagLimT3 = 0;
			TempUpDiagLimY_2 = 0;
			TempUpDiagLimX_2 = 0;
			TempUpDiagLimY_1 = 0;
			TempUpDiagLimX_1 = 0;
			TempDownDiagLimX_1 = 0;
			TempDownDiagLimY_1 = 0;
			TempDownDiagLimX_2 = 0;
			TempDownDiagLimY_2 = 0;
			CurrOffsetU = 0;
			CurrOffsetV = 0;
			CurrOffsetW = 0;
			currConveyorZ = 0;
			// The conveyor collection is read with 1-based indexes here and in the loops below.
			ConveyorOfInterest = AppMain.ConveyorTracking.Conveyors[m_currCnvIndex];
			i = 1;
			// Name uniqueness check, run only when a second conveyor exists. Each entry whose
			// index differs from the current conveyor's ConveyorNumber is compared
			// case-insensitively, so "Line1" and "LINE1" count as the same name.
			if (1 < AppMain.ConveyorTracking.Conveyors.Count)
			{//If
				do 
				{//Loop
					if (!(i == ConveyorOfInterest.ConveyorNumber))
					{//If
						if (string.Compare(txtName.Text, AppMain.ConveyorTracking.Conveyors[i].Name, true) == 0)
						{//If
							// Returns before the wait cursor is set, so the cursor needs no reset
							// here.
							beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(2298), m_currCnvIndex));
							return;
						}//End If
					}//End If
					i++;
				} while (!(i > AppMain.ConveyorTracking.Conveyors.Count));
			}//End If
			beldaNor.Utils.SetCursor(Cursors.WaitCursor);
			// Only the fields of the active tab are validated and stored. The other tabs' values
			// on the object stay as they were.
			switch (tabConveyors.SelectedTab.Index)
			{//Select
                // The name is written before the combo checks, so an early return below leaves it
                // set on the in-memory conveyor without saving it.
                case 0:  //Name, Robot and Encoder
					ConveyorOfInterest.Name = this.txtName.Text;
					if (cmbRobot.SelectedIndex < 0)
					{//If
						beldaNor.Utils.SetCursor(Cursors.Default);
						beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(2339));
						return;
					}//End If
					if (cmbRobot.SelectedIndex < 0)
					{//If
						beldaNor.Utils.SetCursor(Cursors.Default);
						beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3932));
						return;
					}//End If
					// newCnvNum first holds the chosen robot number and then the chosen encoder
					// number, taken from the SListItem values built in frmConveyorConfig_Load.
					newCnvNum = ((beldaNor.SListItem) cmbRobot.SelectedItem).Value;
					if (newCnvNum != ConveyorOfInterest.RobotNumber)
					{//If
						// A different robot invalidates the calibration. The same rule applies
						// below to encoder, type, motion type, orientation and circular direction.
						ConveyorOfInterest.Calibrated = false;
						ConveyorOfInterest.RobotNumber = newCnvNum;
					}//End If
					if (cmbEncoder.SelectedIndex < 0)
					{//If
						beldaNor.Utils.SetCursor(Cursors.Default);
						beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3933));
						return;
					}//End If
					newCnvNum = ((beldaNor.SListItem) cmbEncoder.SelectedItem).Value;
					if (newCnvNum != ConveyorOfInterest.EncoderNumber)
					{//If
						ConveyorOfInterest.Calibrated = false;
						ConveyorOfInterest.EncoderNumber = newCnvNum;
					}//End If
					ConveyorOfInterest.DownstreamConveyor = ((beldaNor.SListItem) cmbDownstream.SelectedItem).Value;
				
					EConveyorTypes newType;
					if (optSensor.Checked)
						newType = EConveyorTypes.Sensor;
					else
						newType = EConveyorTypes.Vision;
					
					if (ConveyorOfInterest.Type != newType)
					{
						ConveyorOfInterest.Calibrated = false;
						ConveyorOfInterest.Type = newType;
					}

					EConveyorMotionTypes newTrackType;
					if (optStraight.Checked)
						newTrackType = EConveyorMotionTypes.Straight;
					else
						newTrackType = EConveyorMotionTypes.Circular;
										
					if (newTrackType != ConveyorOfInterest.MotionType)
					{
						ConveyorOfInterest.Calibrated = false;
						ConveyorOfInterest.MotionType = newTrackType;
					}

					// A new vision sequence clears Calibrated only for vision conveyors. Type has
					// already been updated above, so a switch to Vision made in the same Apply
					// counts.
					currSequence = cmbVisionSequence.Text;
					if (ConveyorOfInterest.VisionCalSequence != currSequence)
					{
						ConveyorOfInterest.VisionCalSequence = currSequence;
						if (ConveyorOfInterest.Type == EConveyorTypes.Vision)
							ConveyorOfInterest.Calibrated = false;
					}//End If

					// The same option button means Level for straight tracks and CW for circular
					// ones.
					if (newTrackType == EConveyorMotionTypes.Straight)
					{
						EConveyorOrientation newOrient;

						if (optOrientLevel.Checked)
							newOrient = EConveyorOrientation.Level;
						else
							newOrient = EConveyorOrientation.Tilted;
						
						if (newOrient != ConveyorOfInterest.Orientation)
						{
							ConveyorOfInterest.Calibrated = false;
							ConveyorOfInterest.Orientation = newOrient;
						}
					}
					else
					{
						EConveyorCircularDirection newDir;

						if (optOrientLevel.Checked)
							newDir = EConveyorCircularDirection.CW;
						else
							newDir = EConveyorCircularDirection.CCW;
						
						if (newDir != ConveyorOfInterest.CircularDirection)
						{
							ConveyorOfInterest.Calibrated = false;
							ConveyorOfInterest.CircularDirection = newDir;
						}
					}
					break;
                case 1: //Conveyor Limits and Queue Rejection

  			       
					// Sorted and the singularity flag are stored at once. QueReject is passed by
					// ref, so GetDoubleValue writes straight into that field.
					ConveyorOfInterest.Sorted = chkSorted.Checked;
				
					if (!GetDoubleValue(txtQueReject.Text, ref ConveyorOfInterest.QueReject))
						return;

					ConveyorOfInterest.TrackAvoidSingularity = chkSingAvoid.Checked;
					break;
                case 2:  // Upstream limit
                    //fall through
                case 3:  // Downstream limit
                     // Limits are taken from the text boxes only for a calibrated conveyor whose
                     // coordinates were edited by key (m_userChangedCoords). Otherwise this case
                     // stores only the singularity flag. Both tabs read the upstream and
                     // downstream boxes.
                     if (ConveyorOfInterest.Calibrated && m_userChangedCoords)
                         {
                              // Circular tracks store X1 of each box directly as the limit, with
                              // no order check between upstream and downstream.
                              if (ConveyorOfInterest.MotionType == EConveyorMotionTypes.Circular)
                                  {
                  
			                      if (! GetDoubleValue(txtUpX1.Text, ref TempUpdLimX_1))
				                      return;

			                          ConveyorOfInterest.UpstreamLimit = TempUpdLimX_1;
				
			                      if (! GetDoubleValue(txtDownX1.Text, ref TempDownLimX_1))
				                      return;

			                          ConveyorOfInterest.DownstreamLimit = TempDownLimX_1;

                                  }
                              else
                                  {
			                        // tempTrackLimit becomes the upstream limit's largest X: the
			                        // max of both X values for a diagonal line, or X1 for a
			                        // straight one.
			                        if (chkUpDiag.Checked)
                                       {
				                       if (! GetDoubleValue(txtUpX1.Text, ref TempUpDiagLimX_1))
					                       return;

				                       if (! GetDoubleValue(txtUpY1.Text, ref TempUpDiagLimY_1))
					                       return;

				                       if (! GetDoubleValue(txtUpX2.Text, ref TempUpDiagLimX_2))
					                       return;

				                       if (! GetDoubleValue(txtUpY2.Text, ref TempUpDiagLimY_2))
					                       return;

                                       // A diagonal line needs its two points to differ in both X
                                       // and Y. Points (100,0) and (100,50) share an X and are
                                       // rejected.
                                       if ((TempUpDiagLimX_1 == TempUpDiagLimX_2) || (TempUpDiagLimY_1 == TempUpDiagLimY_2))
                                           {
				                              beldaNor.Utils.SetCursor(Cursors.Default);
				                              beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3453), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				                              return;
                                          }
                                       else
                                           tempTrackLimit = Math.Max(TempUpDiagLimX_1, TempUpDiagLimX_2);
                                       }
			                        else
                                       { 
                                        if (! GetDoubleValue(txtUpX1.Text, ref TempUpdLimX_1))
					                       return;

				                          tempTrackLimit = TempUpdLimX_1;
                                       }

                                    // TempDownLimT2 and TempDownLimT3 are the smallest and largest
                                    // X of the downstream limit. A straight limit at 200 gives 200
                                    // for both.
                                    if (chkDownDiag.Checked)
                                       {
                                        if (! GetDoubleValue(txtDownX1.Text, ref TempDownDiagLimX_1))
                    					    return;

         				              if (! GetDoubleValue(txtDownY1.Text, ref TempDownDiagLimY_1))
					                      return;

				                      if (! GetDoubleValue(txtDownX2.Text, ref TempDownDiagLimX_2))
					                      return;

				                      if (! GetDoubleValue(txtDownY2.Text, ref TempDownDiagLimY_2))
					                      return;
                    						
                                      if ((TempDownDiagLimX_1 == TempDownDiagLimX_2) || (TempDownDiagLimY_1 == TempDownDiagLimY_2))
                                           {
				                              beldaNor.Utils.SetCursor(Cursors.Default);
				                              beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3453), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				                              return;
                                           }
                                       else
                                          {
                                             TempDownLimT2 = Math.Min(TempDownDiagLimX_1, TempDownDiagLimX_2);
                                             TempDownLimT3 = Math.Max(TempDownDiagLimX_1, TempDownDiagLimX_2);
                                          }
                                    
                                      }   
			                         else
                                       {
                                          if (! GetDoubleValue(txtDownX1.Text, ref TempDownLimX_1))
         						              return;

				                          TempDownLimT2 = TempDownLimX_1;
                                          TempDownLimT3 = TempDownLimX_1;
				                       }

                                     // The whole upstream limit must lie at a smaller X than the
                                     // whole downstream limit. Example: upstream X 100 and 150
                                     // give 150, downstream X 200 and 260 give T2 = 200, and 150 <
                                     // 200 passes. A downstream X of 140 would fail.
                                     if (tempTrackLimit >= TempDownLimT2)
                                           {
				                              beldaNor.Utils.SetCursor(Cursors.Default);
				                              beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(2370));
				                              return;
                                           }
                                     else
                                        {

                                        // Only when Apply runs from tab 3, the downstream limit's
                                        // largest X must also stay below the nearest X of an
                                        // existing abort line. Example: T3 = 260 with an abort
                                        // line at 300 passes. An abort line at 250 is rejected.
                                        if (ConveyorOfInterest.AbortLineExists || ConveyorOfInterest.DiagonalAbortLineExists)
                                        {
                                        if (tabConveyors.SelectedTab.Index == 3)
                                          {
                                           if (ConveyorOfInterest.DiagonalAbortLineExists)
                                               tempTrackLimit = Math.Min(ConveyorOfInterest.TrackAbortLineX1, ConveyorOfInterest.TrackAbortLineX2);
                                           else
                                               tempTrackLimit = ConveyorOfInterest.ParallelTrackAbortLine; 
                                          
                                           if (TempDownLimT3 >= tempTrackLimit)
                                           {
				                              beldaNor.Utils.SetCursor(Cursors.Default);
				                              beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3984));
				                              return;
                                           }
                                         }
                                        }
                                        }
                  
                                  // The edit flag is cleared only after every check has passed, so
                                  // a rejected Apply keeps it set for the next try.
                                  m_userChangedCoords = false;

			                      // The diagonal flags follow the check boxes. Only the values for
			                      // the chosen shape are written, and the other shape's stored
			                      // values stay as they were.
			                      ConveyorOfInterest.DiagonalUpstreamExists = chkUpDiag.Checked;
			
			                      if (chkUpDiag.Checked)
				                      {
				                      ConveyorOfInterest.Upstream1X = TempUpDiagLimX_1;
				                      ConveyorOfInterest.Upstream1Y = TempUpDiagLimY_1;
				                      ConveyorOfInterest.Upstream2X = TempUpDiagLimX_2;
				                      ConveyorOfInterest.Upstream2Y = TempUpDiagLimY_2;
				                      }
			                      else
				                      ConveyorOfInterest.UpstreamLimit = TempUpdLimX_1;



			                      ConveyorOfInterest.DiagonalDownstreamExists = chkDownDiag.Checked;
			
			                      if (chkDownDiag.Checked)
				                      {
				                      ConveyorOfInterest.Downstream1X = TempDownDiagLimX_1;
				                      ConveyorOfInterest.Downstream1Y = TempDownDiagLimY_1;
				                      ConveyorOfInterest.Downstream2X = TempDownDiagLimX_2;
				                      ConveyorOfInterest.Downstream2Y = TempDownDiagLimY_2;
				                      }
			                      else
				                      ConveyorOfInterest.DownstreamLimit = TempDownLimX_1;
                                      }
                                  }  
         					
         			 // Stored on tabs 2 and 3 even when the limit block above was skipped.
         			 ConveyorOfInterest.TrackAvoidSingularity = chkSingAvoid.Checked;
					 break;
                case 4: //Track Abort Page
					// The abort-enable flag is written before validation, so it changes in memory
					// even when a later check returns.
					ConveyorOfInterest.AbortLineExists = chkEnableTrackAbort.Checked;
				
					// X1 is parsed first because both the diagonal and the parallel abort line use
					// it.
					if (! GetDoubleValue(txtTrackAbortX1.Text, ref TempDownDiagLimX_1))
						return;

					// tempTrackLimit becomes the downstream limit's largest X. Every abort line
					// must lie beyond it.
					if (ConveyorOfInterest.DiagonalDownstreamExists)
						tempTrackLimit = Math.Max(ConveyorOfInterest.Downstream1X, ConveyorOfInterest.Downstream2X);
					else
						tempTrackLimit = ConveyorOfInterest.DownstreamLimit;

					if (chkDiagTrackAbort.Checked)
					{
						if (! GetDoubleValue(txtTrackAbortY1.Text, ref TempDownDiagLimY_1))
							return;

						if (! GetDoubleValue(txtTrackAbortX2.Text, ref TempDownDiagLimX_2))
							return;

						if (! GetDoubleValue(txtTrackAbortY2.Text, ref TempDownDiagLimY_2))
							return;

						if (! GetDoubleValue(txtDiagTrackAbortOffset.Text, ref TempDownDiagLimT3))
							return;
						
						// Same point rule as for diagonal limits, with its own message.
						if ((TempDownDiagLimX_1 == TempDownDiagLimX_2) || (TempDownDiagLimY_1 == TempDownDiagLimY_2))
						{
							beldaNor.Utils.SetCursor(Cursors.Default);
							beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3937), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return;
						}

						// The nearer abort point must still be past the downstream limit. Example:
						// downstream X 200 and 260 give 260, and abort X 300 and 320 give min 300
						// > 260, which passes.
						if (Math.Min(TempDownDiagLimX_1, TempDownDiagLimX_2) <= tempTrackLimit)
						{
							beldaNor.Utils.SetCursor(Cursors.Default);
							beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3983), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return;
						}

						ConveyorOfInterest.TrackAbortLineX1 = TempDownDiagLimX_1;
						ConveyorOfInterest.TrackAbortLineY1 = TempDownDiagLimY_1;
						ConveyorOfInterest.TrackAbortLineX2 = TempDownDiagLimX_2;
						ConveyorOfInterest.TrackAbortLineY2 = TempDownDiagLimY_2;
						ConveyorOfInterest.DiagonalTrackAbortOffset = TempDownDiagLimT3;
					}
					else
					{
						if (! GetDoubleValue(txtTrackAbortX1.Text, ref TempDownDiagLimX_1))
							return;

						if (TempDownDiagLimX_1 <= tempTrackLimit)
						{
							beldaNor.Utils.SetCursor(Cursors.Default);
							beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3983), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return;
						}

						ConveyorOfInterest.ParallelTrackAbortLine = TempDownDiagLimX_1;
					}
					
					// The diagonal flag is stored only after the points passed their checks.
					ConveyorOfInterest.DiagonalAbortLineExists = chkDiagTrackAbort.Checked;
					
					// TrackAbortZ is passed by ref and parsed last. If it fails, the abort line
					// values above are already on the object but not saved.
					if (! GetDoubleValue(txtTrackAbortZ.Text, ref ConveyorOfInterest.TrackAbortZ))
						return;
					
					break;
				
                case 5://  Coordinate Frame
					if (! GetDoubleValue(txtConveyorZ.Text, ref currConveyorZ))
						return;

					ConveyorOfInterest.LocalZ = currConveyorZ;
					break;
                case 6: //  SCARA Arm Orientation
					int armOrient;
					// Lefty is stored as 1 and any other choice as 0.
					if (optScaraOrientLefty.Checked)
						armOrient = 1;
					else
						armOrient = 0;
				
					//  Update conveyor object for arm orientation
					ConveyorOfInterest.ScaraArmOrientation = armOrient;
				
					//  Update conveyor object for arm offset
					byte offsetsExist = (byte)(chkScaraEnableOffsets.Checked ? 1 : 0);
					// With offsets turned off, OrientationOffsetU keeps its old value and only the
					// exists flag changes.
					ConveyorOfInterest.OrientationOffsetExists = (offsetsExist != 0);
					if (offsetsExist != 0)
					{//If
						if (! GetDoubleValue(txtScaraUOffset.Text, ref CurrOffsetU))
							return;
						
						ConveyorOfInterest.OrientationOffsetU = CurrOffsetU;
					}//End If
					break;
                case 7: //  6-Axis Orientation Offsets
		            // U, V and W are each parsed and written in turn, so a bad V or W still leaves
		            // the earlier offsets changed in memory.
		            byte UVWOffsetsExist = (byte)(chkEnableUVWOffsets.Checked ? 1 : 0);
					ConveyorOfInterest.OrientationOffsetExists = (UVWOffsetsExist != 0);
					if (UVWOffsetsExist != 0)
					{//If
						if (! GetDoubleValue(txt6AxisUOffset.Text, ref CurrOffsetU))
							return;
						
						ConveyorOfInterest.OrientationOffsetU = CurrOffsetU;
	
						if (! GetDoubleValue(txt6AxisVOffset.Text, ref CurrOffsetV))
							return;
						
						ConveyorOfInterest.OrientationOffsetV = CurrOffsetV;

						if (! GetDoubleValue(txt6AxisWOffset.Text, ref CurrOffsetW))
							return;
						
						ConveyorOfInterest.OrientationOffsetW = CurrOffsetW;

                    }//End If
					break;
			}//End Select
			// The save covers every conveyor. On failure Apply stays enabled and the form is not
			// reloaded.
			if (! AppMain.ConveyorTracking.Save())
			{//If
				beldaNor.Utils.SetCursor(Cursors.Default);
				return;
			}//End If
			this.btnAdd.Enabled = true;
			this.btnDelete.Enabled = true;
			this.btnApply.Enabled = false;
			this.btnRestore.Enabled = false;
			this.btnCalibrate.Enabled = true;
			// Limit teaching needs a calibrated conveyor, so these follow the possibly cleared
			// Calibrated flag.
			this.btnDownTeach.Enabled = ConveyorOfInterest.Calibrated;
			this.btnUpTeach.Enabled = ConveyorOfInterest.Calibrated;
			// Reloads by ConveyorNumber so the controls show the stored, normalised values.
			LoadConveyor(ConveyorOfInterest.ConveyorNumber);
			m_dataChanged = false;
			beldaNor.Utils.SetCursor(Cursors.Default);
		}//End btnApply_Click


		/// <summary>
		/// Runs the full calibration wizard for the current conveyor, only after
		/// CheckOKToCalibrateConveyor agrees.
		/// </summary>
		private void btnCalibrate_Click(object sender,  System.EventArgs e)
		{//btnCalibrate_Click
			frmConveyorCalib frmCalibConveyor;
			CConveyor CurrConveyor = AppMain.ConveyorTracking.Conveyors[m_currCnvIndex];
			frmCalibConveyor = new frmConveyorCalib();
			frmCalibConveyor.AppMain = this.AppMain;
			frmCalibConveyor.Conveyor = CurrConveyor;
			frmCalibConveyor.Mode = EConveyorCalibModes.All;
			if (CheckOKToCalibrateConveyor(CurrConveyor.ConveyorNumber))
			{
				// Vision conveyors get live video turned off in both views before calibrating.
				// btnClose_Click turns it back on.
				if (frmCalibConveyor.Conveyor.Type == EConveyorTypes.Vision)
				{
					AppMain.RunWindow.EnableVideo(false);
					AppMain.VisionGuide.EnableVideo(false);
				}

				// The calibration dialog works with the controller's current robot, so both the
				// robot list and the controller are pointed at the conveyor's robot.
				AppMain.Robots.CurrRobotNum = frmCalibConveyor.Conveyor.RobotNumber;
				AppMain.Controller.CurrRobot = frmCalibConveyor.Conveyor.RobotNumber;
				
				beldaNor.Utils.SetCursor(Cursors.WaitCursor);
				// The tracking config is saved only when the dialog returns OK. The conveyor is
				// reloaded either way so the form shows any changes the dialog made.
				if (frmCalibConveyor.ShowDialog(this) == DialogResult.OK)
				{
					AppMain.ConveyorTracking.Save();
				}
				
				LoadConveyor(m_currCnvIndex);
			}
		}//End btnCalibrate_Click


		/// <summary>
		/// Video goes back on for whichever view is active: the run window if it is activated,
		/// otherwise the vision guide.
		/// </summary>
		private void btnClose_Click(System.Object sender, System.EventArgs e)
		{//btnClose_Click
			var window = AppMain.RunWindow;
			if (window.IsActivated)
			{
				window.EnableVideo(true);
			}
			else
			{
                AppMain.VisionGuide.EnableVideo(true);
			}

			// If any conveyors were deleted, restart the controller.
			if (m_conveyorWasDeleted && AppMain.Controller.IsProjectSameAsPCProject())
			{//If 
				AppMain.RestartController(false, true);	
			}//End If

		}//End btnClose_Click


		/// <summary>
		/// Confirms, clears links to the conveyor, deletes it, updates the tree and saves at once,
		/// with no Apply step.
		/// </summary>
		private void btnDelete_Click(object sender,  System.EventArgs e)
		{//btnDelete_Click
			int CurrCnv;
			int i;
			CConveyor TmpConveyor;
			
			CurrCnv = m_currCnvIndex;

			if (beldaNor.Utils.AskYesNo(string.Format(beldaNor.CCaptions.GetCaption(2280), CurrCnv)) == DialogResult.No)
				return;

			beldaNor.Utils.SetCursor(Cursors.WaitCursor);

			// Every conveyor whose DownstreamConveyor points at the deleted index is reset to 0.
			// The scan only runs when more than one conveyor exists.
			i = 1;
			if (1 < AppMain.ConveyorTracking.Conveyors.Count)
			{//If
				do 
				{//Loop
					TmpConveyor = AppMain.ConveyorTracking.Conveyors[i];
					if (TmpConveyor.DownstreamConveyor == CurrCnv)
					{//If
						TmpConveyor.DownstreamConveyor = 0;
					}//End If
					i++;
				} while (!(i > AppMain.ConveyorTracking.Conveyors.Count));
			}//End If
		
			AppMain.ConveyorTracking.Conveyors.Delete(m_currCnvIndex);

			// Tree child nodes are 0-based while conveyor indexes are 1-based, hence the minus
			// one.
			treeConveyors.Nodes[0].Nodes.RemoveAt(m_currCnvIndex - 1);
			//  Save config;
			AppMain.ConveyorTracking.Save();
			
			//  Reset form fields if needed;
			if (AppMain.ConveyorTracking.Conveyors.Count == 0)
			{//	If
				// With no conveyors left, the edit group is hidden and the runtime "no conveyor"
				// label from frmConveyorConfig_Load is shown instead.
				this.gboxConveyor.Visible = false;
				this.btnDelete.Enabled = false;
				this.btnCalibrate.Enabled = false;
				m_noConveyorLabel.Visible = true;
				this.InitTree();
			}//End If
			// Read by btnClose_Click to decide on a controller restart.
			m_conveyorWasDeleted = true;
			beldaNor.Utils.SetCursor(Cursors.Default);
		}//End btnDelete_Click


		/// <summary>
		/// Discards all unsaved edits by reloading the whole tracking config, including fields left
		/// on objects by an Apply that returned early.
		/// </summary>
		private void btnRestore_Click(object sender,  System.EventArgs e)
		{//btnRestore_Click
			m_dataChanged = false;
			AppMain.ConveyorTracking.Load();
			this.btnAdd.Enabled = true;
			this.btnApply.Enabled = false;
			this.btnRestore.Enabled = false;
			this.btnCalibrate.Enabled = true;
			LoadConveyor(m_currCnvIndex);
		}//End btnRestore_Click


		private void frmConveyorConfig_HelpButtonClicked(System.Object sender,  System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling stops the form's own context-help handling, so the click opens only the
			// help topic.
			e.Cancel = true;

			AppMain.ShowHelp(EHelpID.ConveyorConfigure);
		}//End

		

		private void frmConveyorConfig_HelpRequested(System.Object sender,  System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppMain.ShowHelp(EHelpID.ConveyorConfigure);
		}//End

		
		/// <summary>
		/// Layout is adjusted per language while scaling is off. Lists are filled, the tree is
		/// built, and the edit state is reset last.
		/// </summary>
		private void frmConveyorConfig_Load(System.Object sender,  System.EventArgs e)
		{//frmConveyorConfig_Load
			// m_loading is set only while controls are filled and cleared at the end of this
			// method.
			m_loading = true;
			m_userChangedCoords = false;
			// Scaling is held off during the language position shifts and applied once by
			// MyPerformScaling after the old setting is restored.
			bool saveNoScaling = beldaNor.Utils.NoScaling;
			beldaNor.Utils.NoScaling = true;
			
			//  Load captions for dialog controls;
			this.CancelButton = btnClose;
			beldaNor.CCaptions.LoadCaptions(this.Controls);
			
			
			this.Text = beldaNor.CCaptions.GetCaption(2253);
			
			txtName.ImeMode = System.Windows.Forms.ImeMode.Inherit;
			
			// Pixel shifts for longer captions. The second switch handles English separately.
			switch (ecCore.LangID)
			{//Select
				case 2:  // Spanish
					cmbVisionSequence.Left = cmbVisionSequence.Left + 8;
					cmbDownstream.Left = cmbDownstream.Left + 8;
					txtQueReject.Left = txtQueReject.Left + 44;
					lblQueRejectUnits.Left = lblQueRejectUnits.Left + 40;
					this.lblCalibrated.Left = this.lblCalibrated.Left + 8;
					treeConveyors.Width = treeConveyors.Width + 46;
					tabConveyors.Left = tabConveyors.Left + 46;
					this.btnClose.Left = this.btnClose.Left + 46;
					this.btnApply.Left = this.btnApply.Left + 46;
					this.btnRestore.Left = this.btnRestore.Left + 46;
					this.btnAdd.Left = this.btnAdd.Left + 46;
					this.btnDelete.Left = this.btnDelete.Left + 46;
					this.btnCalibrate.Left = this.btnCalibrate.Left + 46;
					this.Width = this.Width + 46;
					break;
				case 3:  // French
					this.txtQueReject.Left = this.txtQueReject.Left + 4;
					break;
			}//End Select
			
			switch (ecCore.LangID)
			{//Select
				case 1:  // English
					this.txtQueReject.Left = this.txtQueReject.Left + 20;
					lblQueReject.Left = lblQueReject.Left - 4;
					lblQueRejectUnits.Left = lblQueRejectUnits.Left + 18;
					this.btnClose.Width = this.btnClose.Width + 42;
					this.btnAdd.Width = this.btnAdd.Width + 42;
					this.btnDelete.Width = this.btnDelete.Width + 42;
					this.btnApply.Width = this.btnApply.Width + 42;
					this.btnRestore.Width = this.btnRestore.Width + 42;
					this.btnCalibrate.Width = this.btnCalibrate.Width + 42;
					this.lblConveyorZ.Left = this.lblConveyorZ.Left + 28;
					this.txtConveyorZ.Left = this.txtConveyorZ.Left - 10;
					this.lblConveyorZMM.Left = this.lblConveyorZMM.Left - 10;
					this.Width = this.Width + 42;
					break;
			}//End Select
			
			// Loads from storage before the lists and tree are filled.
			AppMain.ConveyorTracking.Load();

			m_conveyorWasDeleted = false;
			
			//  Fill robots list;
			int i;
			// Robot entries show "1".."n" and carry the same number as value, which Apply reads
			// back as RobotNumber.
			i = 1;
			if (1 <= AppMain.Robots.Count)
			{//If
				do 
				{//Loop
					cmbRobot.Items.Add(new beldaNor.SListItem((i).ToString(), i));
					i++;
				} while (!(i > AppMain.Robots.Count));
			}//End If

			if (this.cmbRobot.Items.Count > 0)
			{//If
				this.cmbRobot.SelectedIndex = 0;
			}//End If

			// Vision sequence names are listed only when the vision guide is enabled. Otherwise
			// the combo stays empty and Apply stores its empty text.
			CVisionGuide VisionGuide = AppMain.VisionGuide;
			if (VisionGuide.Enabled)
			{//If
				// Fill list of vision sequences
				var visionSequences = VisionGuide.Vision.Sequences;
				i = 1;
				if (1 <= visionSequences.Count)
				{//If
					do 
					{//Loop
                        cmbVisionSequence.Items.Add(VisionGuide.Vision[i].Name);
						i++;
					} while (!(i > visionSequences.Count));
				}//End If

			}//End If

			//  Fill Encoder List
			int j;
			// Encoder entries are built the same way as robot entries, 1-based.
			j = 1;
			if (1 <= AppMain.Controller.ConveyorEncoders.Count)
			{//If
				do 
				{//Loop
					int tmpValue = j;
					cmbEncoder.Items.Add(new beldaNor.SListItem((tmpValue).ToString(), j));
					j++;
				} while (!(j > AppMain.Controller.ConveyorEncoders.Count));
			}//End If
			
			if (this.cmbEncoder.Items.Count > 0)
			{//If
				this.cmbEncoder.SelectedIndex = 0;
			}//End If
			
			//  Turn off conveyor gb (indicates no conveyor defined);
			this.gboxConveyor.Visible = false;
			this.chkSingAvoid.Visible = false;
			this.btnCalResults.Visible = false;

			//Remove diagonal limit offset options
			this.lblUpDiagLimitOffset.Visible = false;
			this.lblUpDiagMM.Visible = false;
			this.txtUpDiagOffset.Visible = false;
			// Group boxes are shortened to 170 to close the gap left by the hidden offset
			// controls.
			this.gboxUpstream.Height = 170;
			this.lblDownDiagOffset.Visible = false;
			this.lblDownDiagMM.Visible = false;
			this.txtDownDiagOffset.Visible = false;
			this.gboxDownstream.Height = 170;

			InitTree();

			// This label is created in code, placed on the group box's parent so it stays visible
			// while the group is hidden.
			m_noConveyorLabel = new System.Windows.Forms.Label();
			m_noConveyorLabel.Parent = (Control) (this.gboxConveyor.Parent);
			System.Drawing.Point tmpLocation = new System.Drawing.Point(60, 100);
			m_noConveyorLabel.Location = tmpLocation;
			m_noConveyorLabel.AutoSize = false;
			System.Drawing.Size tmpSize = new System.Drawing.Size(250, 200);
			m_noConveyorLabel.Size = tmpSize;
			m_noConveyorLabel.Text = beldaNor.CCaptions.GetCaption(1032);
			byte boolTemp;
			boolTemp = (byte)(AppMain.ConveyorTracking.Conveyors.Count == 0 ? 1 : 0);
			m_noConveyorLabel.Visible = (boolTemp != 0);
							
			if (AppMain.ConveyorTracking.Conveyors.Count > 0)
			{//If
				// Selects the first conveyor node when one exists.
				this.treeConveyors.SelectedNode = this.treeConveyors.Nodes[0].Nodes[0];
			}//End If

			this.btnApply.Enabled = false;
			this.btnRestore.Enabled = false;
			beldaNor.Utils.NoScaling = saveNoScaling;
			beldaNor.Utils.MyPerformScaling(this);

			AppMain.CenterOnMainForm(this);

			m_loading = false;
			// Cleared last so the selections and list fills above do not count as user edits.
			m_dataChanged = false;
		}//End frmConveyorConfig_Load


		/// <summary>
		/// Closing is vetoed while IsApplyRestoreNeeded reports pending edits.
		/// </summary>
		private void frmConveyorConfig_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{//frmConveyorConfig_FormClosing
			if (IsApplyRestoreNeeded())
			{
				e.Cancel = true;
			}
		}//End frmConveyorConfig_FormClosing


		/// <summary>
		/// The vision sequence controls are enabled only for vision conveyors. The change is then
		/// passed to DataChanged.
		/// </summary>
		private void optType_CheckedChanged(System.Object sender,  System.EventArgs e)
		{//optType_CheckedChanged
			bool enableVision = optVision.Checked;
			this.lblVisionSequence.Enabled = enableVision;
			this.cmbVisionSequence.Enabled = enableVision;
			this.DataChanged(sender, e);
		}//End optType_CheckedChanged


		/// <summary>
		/// Since Apply reads only the selected tab, leaving a tab with pending edits is refused
		/// here so they are not applied under another tab's rules.
		/// </summary>
		private void tabConveyors_ActiveTabChanging(System.Object sender,  Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventArgs e)
		{//tabConveyors_ActiveTabChanging
			if (IsApplyRestoreNeeded())
				e.Cancel = true;
		}//End tabConveyors_ActiveTabChanging


		private void btnUpTeach_Click(System.Object sender,  System.EventArgs e)
		{//btnUpTeach_Click
			
			// Diagonal upstream limits use their own wizard mode, and ExecWizard runs it.
			var mode = m_currCnv.DiagonalUpstreamExists ? EConveyorCalibModes.DiagUpstream : EConveyorCalibModes.Upstream;
			ExecWizard(mode);
		}//End btnUpTeach_Click


		/// <summary>
		/// Runs the calibration dialog in a downstream-only mode, without the pre-check, video
		/// shutdown or robot selection done by btnCalibrate_Click.
		/// </summary>
		private void btnDownTeach_Click(System.Object sender,  System.EventArgs e)
		{//btnDownTeach_Click
			//  Calibrate the downstream conveyor limit;
			frmConveyorCalib frmCalibConveyor;
			// Saves only on OK and reloads the conveyor in both cases.
			CConveyor Conveyor = AppMain.ConveyorTracking.Conveyors[m_currCnvIndex];
			frmCalibConveyor = new frmConveyorCalib();
			frmCalibConveyor.AppMain =AppMain;
			frmCalibConveyor.Conveyor = Conveyor;
			//Sets the calibration mode accordingly	
			if (Conveyor.DiagonalDownstreamExists)
				frmCalibConveyor.Mode = EConveyorCalibModes.DiagDownstream;
			else
				frmCalibConveyor.Mode = EConveyorCalibModes.Downstream;

			//Calibrate the limit
			if (frmCalibConveyor.ShowDialog(this) == DialogResult.OK)
			{//If
				AppMain.ConveyorTracking.Save();
			}//End If
			
			LoadConveyor(m_currCnvIndex);
			
		}//End btnDownTeach_Click

        /// <summary>
        /// Filters typed characters for the queue reject box. Only digits and '.' are let through,
        /// so a minus sign cannot be typed.
        /// </summary>
        private void txtQueReject_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Allow copy, backspace, paste and cut
            if (e.KeyChar == (char)3 || e.KeyChar == (int)Keys.Back || e.KeyChar == (char)22 || e.KeyChar == (char)24)
            {
                // Ctrl+C (3), backspace, Ctrl+V (22) and Ctrl+X (24) pass through. Pasted text is
                // not filtered, so GetDoubleValue still has to reject bad input.
                return;
            }

            if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != ".")
            {
                // Setting KeyChar to '\0' stops the character from reaching the box. Repeated '.'
                // keys are still allowed and are left for parsing to catch.
                e.KeyChar = (char)0;
            }
        }
        /// <summary>
        /// Coordinates also allow '-'. Any accepted edit key except copy sets m_userChangedCoords,
        /// which lets Apply store limits on tabs 2 and 3, so a pasted value sets it too.
        /// </summary>
        private void txtCoord_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Allow copy
            if (e.KeyChar == (char)3)
            {
                return;
            }

            // Allow backspace, paste and cut
            if (e.KeyChar == (int)Keys.Back || e.KeyChar == (char)22 || e.KeyChar == (char)24)
            {
                m_userChangedCoords = true;
                return;
            }

            // More than one '-' or '.' can still be typed, so GetDoubleValue in Apply is the final
            // check on the text.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != "." && e.KeyChar.ToString() != "-")
            {
                e.KeyChar = (char)0;
            }
            else
            {
                m_userChangedCoords = true;
            }
        }

    }//End frmConveyorConfig
}//End Namespace

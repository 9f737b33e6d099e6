/*
 * Handles the sequence and object panes of the vision guide control: running the current sequence
 * over a number of cycles, stepping through its objects one click at a time, aborting either, and
 * feeding the sequence and object property grids. The run, step and abort handlers share the flags
 * m_seqInCycle, m_stepInCycle, m_firstStepExecuted, m_aborted and m_nextStep. Because the run loop
 * pumps messages, an abort click can set m_aborted while a run is in progress and stop it. The
 * grid handlers work in pairs: a click event sets how many choices a drop-down row has, and the
 * matching LoadPropChoice event then asks for each choice text by index, so both must agree on
 * indexing. Double-clicks move a drop-down row to its next choice and pass it through the same
 * VerifyChoice handler a normal pick uses.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;

using ProcessClient;
using Infragistics.Win.UltraWinTabControl;

namespace jalmeTix
{
	/// <summary>
	/// Enhanced Robot Controller Vision Guide control.
	/// </summary>
	public partial class ctlVisionGuide : ctlVisionGuideBase
	{
	#region event handling
		/// <summary>
		/// Runs the current sequence once per cycle, counting the cycle box down as it goes, and
		/// restores buttons, cursor and flags in the finally block however the loop ends. A strobed
		/// sequence is armed and polled until acquisition is done before RunSequence is called.
		/// </summary>
		private void btnRunSequence_Click(object sender, System.EventArgs e)
		{
			CVisionSequence seq = null;
			CCamera camera = null;
			int cycles, cycle, ret = 0;
			Stopwatch sw = null; // cycle time in milliseconds until acquisition is done
			bool sentSw;
			bool showLive = false;

			// MyDoEvents below pumps messages while a run is in progress, so a second click can
			// arrive here; the flag makes it return without starting a nested run.
			if (m_seqInCycle)	return; // second time will be canceling a sequence cycle...
			m_seqInCycle = true;

			seq = Vision.CurrentSequence;
			// On failure nothing else has been changed yet, so only the in-cycle flag needs
			// clearing before leaving.
			if (seq.CheckReadyToRun(0, true) != ecErrors.ERR_NO_ERROR)
			{
				m_seqInCycle = false;
				return;
			}

			camera = seq.Project.get_Cameras(seq.Camera);
			// Set before the try so that the finally block clears it again on every exit.
			seq.Running = true;
			seq.ReloadGeoEdgePixels();
			try
			{
				sw = new Stopwatch();

				raise_ClipboardChanged(this, new beldaNor.ClipboardChangedEventArgs(false, false));

				SetStatusBarText(0, beldaNor.CCaptions.GetCaption(1350)); // Ready
				btnRunSequence.Enabled = false;
				btnStep.Enabled = false;
				btnRunObject.Enabled = false;
				btnTeach.Enabled = false;
				btnAbort.Enabled = true;
				// Cleared for each run; btnAbort_Click sets it, and the loops below check it
				// between message pumps.
				m_aborted = false;
				// Starting a run drops any half-done stepping, so the next Step click begins again
				// from a snapshot.
				m_firstStepExecuted = false;
				m_stepInCycle = false;
				picVision.HideSizeHandles();
				picVision.Mouse.ActiveObject = 0;
				Vision.ShowGrayscale = false;

				// A non-numeric cycle count falls back to one cycle; zero or a negative count
				// gives no loop iterations at all.
				if (!int.TryParse(txtCycles.Text, out cycles))
					cycles = 1;
				// Only a single unstrobed cycle gets the wait cursor; the finally block sets the
				// default cursor back in every case.
				if (cycles == 1 && seq.RuntimeAcquire != CVisionSequence.ERuntimeAcquire.Strobed)
				{
					beldaNor.Utils.SetCursor(Cursors.WaitCursor); // busy
				}
				// Acquire and run the sequence for selected number of Cycles (acquisitions). 
				// Multiple cycles/acquisitions does not include any contact with the robot since
				// robot should not be moving during vision acquisition and locate.
				for (cycle = cycles; cycle >= 1; --cycle)
				{
					// Counting down lets the cycle box show what remains: for 3 cycles it shows 3,
					// 2, 1, and after the loop it is set back to 3.
					seq.Erase();
					picVision.PaintImage();

					if (seq.RuntimeAcquire == CVisionSequence.ERuntimeAcquire.Strobed)
					{
						picVision.ShowLive = false;
						// avoid stomping over camera send that might be queued or in progress
						if (camera.GrabInCycle)
						{
							// Waits, pumping messages every 10 ms, until any grab already under
							// way on this camera is finished before arming the strobe.
							while (camera.GrabInCycle)
							{
								System.Threading.Thread.Sleep(10);
								beldaNor.Utils.MyDoEvents();
							}
						}

						seq.ArmStrobe();
						if (seq.StrobeBlackVideo)
							Vision.PaintBlackVideo = true;

						// Start resumes without a reset, so the 2000 ms check counts the elapsed
						// time of all strobed cycles of this click; sentSw limits the status
						// message to once per cycle.
						sw.Start();
						sentSw = false;
						// Polls every 10 ms until the sequence reports acquisition done or Abort
						// is clicked; MyDoEvents is what lets the Abort click be handled during
						// this wait.
						do
						{
							System.Threading.Thread.Sleep(10);
							beldaNor.Utils.MyDoEvents();
							if (!sentSw && sw.ElapsedMilliseconds > 2000)
							{
								// Taking longer than expected
								SetStatusBarText(0, beldaNor.CCaptions.GetCaption(1639));
								sentSw = true;
							}
						}
						while (!m_aborted && seq.AcquireState != CVisAcquireStates.eAcqDone);

						// On abort, a real network camera is told to abort directly, otherwise the
						// server interface is, if there is one; then the design is redrawn and the
						// cycle loop left.
						if (m_aborted)
						{
							// Stop the strobe acquisition
							if (camera.IsRealNetworkCamera)
								camera.NetworkCamera.Abort();
							else if (Vision.ServerIF != null)
								Vision.ServerIF.Abort();
							seq.DrawDesign();
							SetStatusBarText(0, "");
							break;
						}
						// Records that a strobed acquisition took place, so live video is not
						// switched on after the loop.
						showLive = true;
					}

					// When aborted, RunSequence is skipped and ret keeps its earlier value, so the
					// checks below see the previous result.
					if (!m_aborted)
						ret = Vision.RunSequence(seq);
					// Returning here still runs the finally block, so buttons, flags and cursor
					// are restored.
					if (ret == ecErrors.ERR_SEQ_RUNNING)
					{
						return;
					}
					// An error is shown once and ends the remaining cycles, leaving the design
					// drawn.
					if (ret != ecErrors.ERR_NO_ERROR)
					{
						beldaNor.Utils.MsgBox(Vision.RCIF.GetErrorMsg(ret), MessageBoxButtons.OK, MessageBoxIcon.Error);
						seq.DrawDesign();
						break;
					}

					if (Vision.CurrentSequence == null)
						break; // user deleted sequence (eg. in a locator query child program) while running

					// Tells the picture box that a new image is ready to display.
					picVision.NewVideoReady = true;
					
					UpdateSeqResults();
					UpdateObjectResults();
				
					// Allow Vision Display to update
					txtCycles.Text = cycle.ToString();
					beldaNor.Utils.MyDoEvents();
					if (m_aborted)
						break;
				} // for cycles
				txtCycles.Text = cycles.ToString();
				// Run Object and Teach are re-enabled only as far as the selected object allows;
				// with no current object they stay disabled from the start of the run.
				if (seq.CurrentObject != null)
				{
					btnRunObject.Enabled = seq.CurrentObject.Runable;
					btnTeach.Enabled = seq.CurrentObject.Teachable;
				}

				// If not frozen display live video in cycle
				if (!IsToolbarItemChecked("Freeze") && !showLive && Vision.CurrentSequence != null && seq.ImageSource == CVisionSequence.EImageSource.Camera)
					picVision.ShowLive = true;
			}
			finally // restore
			{
				// Runs on every exit, including the early return for a sequence that is already
				// running; Step is enabled only when the sequence has objects.
				seq.Running = false;
				btnRunSequence.Enabled = true;
				btnStep.Enabled = seq.Objects.Count > 0;
				btnAbort.Enabled = false;
				btnRunSequence.Focus();
				m_seqInCycle = false;
				// The run began by raising this event with both arguments false; now the second
				// argument is true only when m_copyObject is set.
				raise_ClipboardChanged(this, new beldaNor.ClipboardChangedEventArgs(false, m_copyObject != null));

				SetStatusBarText(0, "");
				beldaNor.Utils.SetCursor(Cursors.Default);	// restore
			}

		}

		/// <summary>
		/// Each click advances one step. The first click takes a snapshot, puts every object in
		/// Step mode and selects the first row; each later click runs the object at m_nextStep and
		/// moves on. With three objects, clicks two to four run objects 1 to 3, and after the
		/// fourth the step state resets so the next click takes a new snapshot.
		/// </summary>
		private void btnStep_Click(object sender, System.EventArgs e)
		{
			CVisionSequence seq = null;
			int ret, step;
			CVisionObject obj = null;

			ret = ecErrors.ERR_NO_ERROR;

			// The wait cursor doubles as a busy flag: a click that arrives while a step is still
			// being handled is ignored.
			if (Cursor.Current == Cursors.WaitCursor)
				return;

			beldaNor.Utils.SetCursor(Cursors.WaitCursor); // busy

			seq = Vision.CurrentSequence;
			if (seq.CheckReadyToRun(0, true) != ecErrors.ERR_NO_ERROR)
			{
				beldaNor.Utils.SetCursor(Cursors.Default);	// restore
				return;
			}
			if (seq.Objects.Count > 0)
				picVision.Mouse.DeactivateObject();

			if (!m_firstStepExecuted)
			{
				// Sequence objects are indexed from 1, so the first object to run on the next
				// click is object 1.
				m_nextStep = 1;
				m_stepInCycle = true;

				// The rest of the objects in the sequence follow the snapshot
				seq.Snapshot();
				if (seq.Objects.Count > 0)
				{
					cmbObj.SelectedIndex = 0;
					tabVision.SelectedTab = tabVision.Tabs[(int)ETabIndex.Obj];
					// Step numbers run from 1 to the object count, matching the one-based sequence
					// indexer.
					for (step = 1; step <= seq.Objects.Count; ++step)
						seq[step].Mode = CVisionObject.EMode.Step; // put all objects in Step Mode
					dgSteps.CurrentCell = dgSteps.Rows[0].Cells[0];
				}
				// Display design objects first
				picVision.PaintImage();
				m_firstStepExecuted = true;
				btnAbort.Enabled = true;
			}
			else
			{
				if (seq.Objects.Count > 0)
				{
					// cmbObj and the grid rows are zero-based while the sequence indexer is
					// one-based, hence m_nextStep - 1.
					cmbObj.SelectedIndex = m_nextStep - 1;
					dgSteps.CurrentCell = dgSteps.Rows[m_nextStep - 1].Cells[0];
					obj = Vision.CurrentSequence[m_nextStep];
					ret = Vision.RunObject(seq.Camera, seq.Name, obj.Name, true, seq.ShowProcessing);
					UpdateObjectResults();
					picVision.PaintImage();
					if (ret != ecErrors.ERR_NO_ERROR)
					{
						beldaNor.Utils.MsgBox(Vision.RCIF.GetErrorMsg(ret), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				
				m_nextStep += 1;
				// With zero objects the second click also lands here, since m_nextStep 2 exceeds a
				// count of 0, and stepping ends at once.
				if (m_nextStep > seq.Objects.Count) // last step  
				{
					m_firstStepExecuted = false;
					btnAbort.Enabled = false;
					m_stepInCycle = false;
				}
			}

			beldaNor.Utils.SetCursor(Cursors.Default);	// restore
		}

		/// <summary>
		/// Sets m_aborted, which the run loop checks, and asks the server interface to abort and
		/// the current calibration to stop. If stepping is in progress it also ends it and returns
		/// every object to Design mode.
		/// </summary>
		private void btnAbort_Click(object sender, System.EventArgs e)
		{
			int step;
			CVisionSequence seq = null;

			seq = Vision.CurrentSequence;
			m_aborted = true;
			// Abort pending vision locate.  
			if (Vision.ServerIF != null)
				Vision.ServerIF.Abort();
			if (Vision.CurrentCalib != null)
				Vision.CurrentCalib.CalAborted = true;

			if (m_stepInCycle)
			{
				m_stepInCycle = false;
				m_firstStepExecuted = false;
				// Turn off step mode of all objects
				if (seq.Objects.Count > 0)
				{
					picVision.Mouse.DeactivateObject();
					for (step = 1; step <= seq.Objects.Count; ++step)
						seq[step].Mode = CVisionObject.EMode.Design;
					// This line will cause the Activate event to call dgSteps_Activate which
					// will remove any line select in the steps data grid browser.
					cmbObj.SelectedIndex = -1;
					// Setting -1 first makes the change to 0 an actual change even when 0 was
					// already selected, so the selection change handlers run.
					cmbObj.SelectedIndex = 0;
				}
				picVision.PaintImage();
				btnAbort.Enabled = false;
			}
		}

		/// <summary>For buttons that launch a dialog.</summary>
		private void dgSeqProps_BtnClick(object sender, AxPropGrid70._DPropGridEvents_BtnClickEvent e)
		{
			// Dispatches on the property code of the selected row; only the grid color, image file
			// and save image rows act on the button.
			CVisionSequence seq = null;
			int row;
			Color color = new Color();
			string filename = null;
			int propcode;
			byte sendUpdates;
			string path, name = null;
			
			path = null;

			// In MDI mode no property may be changed through these buttons while tasks are active.
			if (MdiMode && !Vision.AllTasksStopped)
			{
				beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(2286)); // Must stop active tasks before...
				return;
			}

			seq = Vision.CurrentSequence;
			row = dgSeqProps.Row;
			propcode = m_seqProps[row].PropCode;
			switch(propcode)
			{
				case (int)EVisionProps.VP_GRIDCOLOR: //8150
					// Display a color selection dialog						
					color = seq.GridColor;
					// The color is applied to the sequence, the property list and the grid only
					// when GetColor returns true.
					if (GetColor(dgSeqProps, ref color))
					{
						seq.GridColor = color;
						m_seqProps[row].PropValue = color;
						UpdatePropGridValue(m_seqProps, dgSeqProps, m_seqProps[row].PropFullName, color, true); // nefarious method calls done write, causing PropGrid6 to mark all props in category changed
						picVision.PaintImage();
					}
					break;
				
				case (int)EVisionProps.VP_IMAGEFILE: // 8300
					// image file select button was pressed
					if(Vision.CheckReadOnly())	return;
					if (seq.GUIImageFile())
					{
						// The property list keeps the full ImageFile path, while the grid and
						// ValueText show only the file name part split from it.
						m_seqProps[e.propNum].PropValue = seq.ImageFile;
						m_seqProps.GetData(m_seqProps[e.propNum].PropCode).Changed = true;
						dgSeqProps.set_ValueChanged(row, true);
						beldaNor.Utils.SplitPath(Vision.CurrentSequence.ImageFile, ref path, ref name, ref filename);
						m_seqProps[e.propNum].ValueText = filename;
						dgSeqProps.set_Value(e.propNum, filename);
						// Upate Image Source
						if (string.Compare((string)m_seqProps[e.propNum].PropValue, "None", true) == 0)
						{
							// A file value of None, compared without case, sets the image source
							// back to Camera; any other value sets File and stops live video. The
							// property list, its display text and the sequence are kept in step.
							m_seqProps["ImageSource"].PropValue = CVisionSequence.EImageSource.Camera;
							m_seqProps["ImageSource"].ValueText = "Camera"; // CCaptions::SEQ_ISOURCES[0]
							Vision.CurrentSequence.ImageSource = CVisionSequence.EImageSource.Camera;
						}
						else
						{
							m_seqProps["ImageSource"].PropValue = CVisionSequence.EImageSource.File;
							m_seqProps["ImageSource"].ValueText = "File"; // CCaptions::SEQ_ISOURCES[1]
							Vision.CurrentSequence.ImageSource = CVisionSequence.EImageSource.File;
							picVision.ShowLive = false;
						}
						// Pushes the new ImageSource text into its own grid row, which is a
						// different row from the one clicked.
						dgSeqProps.set_Value(m_seqProps["ImageSource"].Index, m_seqProps["ImageSource"].ValueText);

						// If source is camera, display live image
						if (Vision.CurrentSequence.ImageSource == CVisionSequence.EImageSource.Camera)
						{
							// Live video resumes only when the Freeze toolbar item is not checked.
							sendUpdates = (byte)(IsToolbarItemChecked("Freeze") ? 0 : 1);
							picVision.ShowLive = sendUpdates == 1;
						}
						else // update video display with selected file
						{
							// For a file source the image is shown by taking a snapshot and
							// flagging a new image.
							seq.Snapshot();
							picVision.NewVideoReady = true;
						}
					}
					break;
				
				case (int)EVisionProps.VP_SAVEIMAGE: // 18700
					// image save file select button was pressed
					if (seq.GUISaveImage())
					{
						// After saving, the ImageFile row shows the file name part of the
						// sequence's ImageFile.
						beldaNor.Utils.SplitPath(Vision.CurrentSequence.ImageFile, ref path, ref name, ref filename);
						m_seqProps["ImageFile"].ValueText = filename;
						dgSeqProps.set_Value(m_seqProps["ImageFile"].Index, filename);
					}
					break;
			}
		}


		/// <summary>
		/// Before the grid opens a drop-down, sets its choice count so that
		/// dgSeqProps_LoadPropChoice is asked for exactly that many items; also records the row's
		/// help id.
		/// </summary>
		private void dgSeqProps_ClickEvent(object sender, System.EventArgs e)
		{
			int row, count;

			if (cmbSeq.Items.Count == 0)
				return;

			row = dgSeqProps.Row;
			if (row < 0)
				return;

			switch (m_seqProps[row].PropCode)
			{
				case (int)EVisionProps.VP_CALIBRATION:
					// Update calibration choice
					dgSeqProps.set_Choices(row, Vision.Calibs.Count + 1); // choice count is number of calibs plus one for choice or None
					break;
				
				case (int)EVisionProps.VP_CAMERA:
					// Update camera choice
					dgSeqProps.set_Choices(row, Vision.MaxCameras);
					break;

				case (int)EVisionProps.VP_IMAGEBUFFER:
					// MaxBuffers + 1 choices, shown as the numbers 0 to MaxBuffers.
					dgSeqProps.set_Choices(row, Vision.MaxBuffers + 1);
					break;

				default: 
					if (m_seqProps[row].ValueStyle == beldaNor.EPropValueStyle.DropDown)
					{
						// update to current choice count for this prop
						count = m_seqProps[row].GetChoiceCount();
						dgSeqProps.set_Choices(row, count);
					}
					break;
			}	
			m_helpID = (EVisionHelpIDs)m_seqProps[row].HelpID;
		}


		/// <summary>
		/// Double-click moves a drop-down row to its next choice, wrapping to the first, after
		/// refusing in run mode, in read-only mode and while a sequence runs.
		/// </summary>
		private void dgSeqProps_DblClick(object sender, System.EventArgs e)
		{
			int row;
			int count, index;
			string choiceName = null;
			AxPropGrid70._DPropGridEvents_VerifyChoiceEvent verifyChoiceEvent = null;

			row = dgSeqProps.Row;
			if (row < 0 || row > m_seqProps.Count - 1)
				return;
			if(CheckRunMode())				return;
			if(Vision.CheckReadOnly())		return;
			if(Vision.CheckSequenceRunning())	return;
			if (!m_seqProps[row].HasChoices || dgSeqProps.get_ValueStyle(row) == PropGrid70.pgValueStyle.pgTextBox)
				return;

			// Choose a value from the drop-down list
			choiceName = dgSeqProps.get_Value(row);			
			count = m_seqProps[row].GetChoiceCount();
			index = m_seqProps[row].GetChoiceIndexByName(choiceName);
			// A current value that is not in the choice list leaves the row unchanged.
			if (index < 0)
				return;
			
			// Position to the next choice
			index += 1;
			// With 3 choices and the value at index 2, the next index 3 wraps to 0.
			if (index >= count)
				index = 0;
			choiceName = m_seqProps[row].GetChoiceNameByIndex(index);
			dgSeqProps.set_Value(row, choiceName);
			
			// Verify that proper selection is made and update IRCOMM values and
			// fields in CVisionSequence class
			verifyChoiceEvent = new AxPropGrid70._DPropGridEvents_VerifyChoiceEvent(row, choiceName, true);
			// The same verify handler as a normal drop-down pick applies the value to the
			// sequence.
			dgSeqProps_VerifyChoice(sender, verifyChoiceEvent);
		}


		private void dgSeqProps_Enter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Delete on the image file row clears it to None and goes back to the camera source, the
		/// same end state as choosing None through the file button.
		/// </summary>
		private void dgSeqProps_KeyDownEvent(object sender, AxPropGrid70._DPropGridEvents_KeyDownEvent e)
		{
			int propNum;
			byte sendUpdates;

			propNum = dgSeqProps.Row;
			if (propNum < 0) return;

			System.Windows.Forms.Keys keyCode = (System.Windows.Forms.Keys)e.keyCode;
			switch(keyCode)
			{
				case Keys.Delete:
					switch(m_seqProps[propNum].PropCode)
					{
						case (int)EVisionProps.VP_IMAGEFILE:
							Vision.CurrentSequence.ImageFile = "None";
							Vision.CurrentSequence.ImageSource = CVisionSequence.EImageSource.Camera;
							m_seqProps["ImageSource"].PropValue = CVisionSequence.EImageSource.Camera;
							m_seqProps["ImageSource"].ValueText = "Camera"; // CCaptions::SEQ_ISOURCES[0]
							dgSeqProps.set_Value(m_seqProps["ImageSource"].Index, m_seqProps["ImageSource"].ValueText);
							Vision.CurrentSequence.UpdateImageFile(true, false);
							sendUpdates = (byte)(IsToolbarItemChecked("Freeze") ? 0 : 1);
							// Live video is shown again only when the Freeze toolbar item is not
							// checked.
							picVision.ShowLive = sendUpdates == 1;
							picVision.NewVideoReady = true;
							dgSeqProps.set_Value(propNum, "None");
							m_seqProps[propNum].PropValue = "None";
							break;
					}
					break;
			}
		}

		private void dgSeqProps_KeyPressEvent(object sender, AxPropGrid70._DPropGridEvents_KeyPressEvent e)
		{
			// Any keystroke in the grid marks the vision data changed, whether or not a value ends
			// up different.
			Vision.Changed = true;
		}

		/// <summary>
		/// Supplies the text of choice choiceNum for a row; the indexing must match the counts set
		/// in dgSeqProps_ClickEvent.
		/// </summary>
		private void dgSeqProps_LoadPropChoice(object sender, AxPropGrid70._DPropGridEvents_LoadPropChoiceEvent e)
		{
			switch (m_seqProps[e.propNum].PropCode)
			{
				case (int)EVisionProps.VP_CALIBRATION: // PROP_LOCATE_CALIB
					// Choice 0 is None; choices 1 and up map directly to the one-based calibration
					// list.
					if (e.choiceNum == 0)
						e.choice = "None";
					else
						e.choice = Vision.get_Calibs(e.choiceNum).Name;
					break;
				
				case (int)EVisionProps.VP_CAMERA:
					// Zero-based choice shown one-based: choice 0 reads 1.
					e.choice = (e.choiceNum + 1).ToString();
					break;

				case (int)EVisionProps.VP_IMAGEBUFFER://PROP_BUFFERS
					e.choice = e.choiceNum.ToString();
					break;				

				default:
					if (m_seqProps[e.propNum].ValueStyle == beldaNor.EPropValueStyle.DropDown)
					{
						e.choice = m_seqProps[e.propNum].GetChoiceNameByIndex(e.choiceNum);
					}
					break;
			}
		}

		private void dgSeqResults_ClickEvent(object sender, System.EventArgs e)
		{
			int row;

			if (cmbSeq.Items.Count == 0)
				return;

			row = dgSeqResults.Row;
			if (row < 0)
				return;
			// Only records the row's help id; result rows have no choices to load.
			m_helpID = (EVisionHelpIDs)m_seqResults[row].HelpID;
		}

		private void dgSeqResults_Enter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Object-grid counterpart of dgSeqProps_ClickEvent: sets each drop-down row's choice count
		/// from the current object and sequence, matched by dgObjProps_LoadPropChoice.
		/// </summary>
		private void dgObjProps_ClickEvent(object sender, System.EventArgs e)
		{
			int propcode, i;
			CVisionObject obj = null;
			int row, count;
			
			if (cmbObj.Items.Count == 0) return;
			// cmbObj is zero-based and the sequence indexer one-based, hence the + 1.
			obj = Vision.CurrentSequence[cmbObj.SelectedIndex + 1];
			row = dgObjProps.Row;
			if (row < 0 || row > m_objProps.Count - 1)
				return;
			propcode = m_objProps[row].PropCode;
			switch (propcode)
			{
				// Update choice list with current list
				case (int)EVisionProps.VP_ANGLEOBJECT: //1400
				case (int)EVisionProps.VP_ARCOBJECT: //1850
				case (int)EVisionProps.VP_CENTERPOINT: //5300
				case (int)EVisionProps.VP_ENDPOINT: //7100
				case (int)EVisionProps.VP_ORIGINPOINT: //12400
				case (int)EVisionProps.VP_SHIFTOBJECT://21050
				case (int)EVisionProps.VP_YAXISPOINT: //25800
				case (int)EVisionProps.VP_STARTPOINT:
					dgObjProps.set_Choices(row, Vision.CurrentSequence.GetObjDropDownCount((EVisionProps)m_objProps[row].PropCode, obj));
					break;
				
				case (int)EVisionProps.VP_ARCOBJRESULT: //1875
				case (int)EVisionProps.VP_CENTERPNTOBJRESULT: //5400
				case (int)EVisionProps.VP_ENDPNTOBJRESULT:
				case (int)EVisionProps.VP_FRAMERESULT:
				case (int)EVisionProps.VP_LINEOBJ1RESULT: //9550
				case (int)EVisionProps.VP_LINEOBJ2RESULT: //9630
				case (int)EVisionProps.VP_LINEOBJRESULT: //9640
				case (int)EVisionProps.VP_ORIGINPNTOBJRESULT: //12300
				case (int)EVisionProps.VP_YAXISPNTOBJRESULT: // 25700
				case (int)EVisionProps.VP_STARTPNTOBJRESULT:
				case (int)EVisionProps.VP_ANGLEOBJECTRESULT:
					// GEOMETRIC STEP and SEARCH STEP
					beldaNor.SSupportVersions ses = obj.Sequence.CameraSupportedVersions;
					// 101 choices when RC70 support and multiple search are both on, named All and
					// 1 to 100; otherwise 100 choices named 1 to 100.
					if (ses.RC70 && obj.CanMultipleSearch)
						dgObjProps.set_Choices(row, 101);
					else
						dgObjProps.set_Choices(row, 100);
					break;
				
				case (int)EVisionProps.VP_CURRESULT: // 6600
					dgObjProps.set_Choices(row, obj.NumOfResults);
					break;
				
				case (int)EVisionProps.VP_ENDPOINTTYPE: // 7200
					// With no end step, or one that is not a line or line finder, only one choice
					// is offered; for a line the list is one shorter, and LoadPropChoice shifts
					// the index to skip its first entry.
					if (obj.EndStep == 0) // get number of rows in choice
						count = 1;
					else if (Vision.CurrentSequence[obj.EndStep].ObjectType == EObjectTypes.V_LINE || Vision.CurrentSequence[obj.EndStep].ObjectType == EObjectTypes.V_LINEFINDER)
						count = m_objProps[row].GetChoiceCount() - 1;
					else
						count = 1;
					dgObjProps.set_Choices(row, count);
					break;
				
				case (int)EVisionProps.VP_FRAME: // 8000
					// Frames before this step plus one, named in LoadPropChoice by
					// GetPreviousObjectName.
					dgObjProps.set_Choices(row, Vision.CurrentSequence.GetPreviousObjectCount(obj.StepNumber, EObjectTypes.V_FRAME) + 1);
					break;

				case (int)EVisionProps.VP_IMAGEBUFFER1://8260
				case (int)EVisionProps.VP_IMAGEBUFFER2://8265
					dgObjProps.set_Choices(row, Vision.MaxBuffers + 1);
					break;

				case (int)EVisionProps.VP_LINEOBJECT://9460
				case (int)EVisionProps.VP_LINEOBJ1://9500
				case (int)EVisionProps.VP_LINEOBJ2:// 9600
					// Update to current line count
					dgObjProps.set_Choices(row, Vision.CurrentSequence.GetPreviousObjectCount(obj.StepNumber, EObjectTypes.V_LINE, EObjectTypes.V_LINEFINDER) + 1);
					break;

				case (int)EVisionProps.VP_MODELOBJECT://10800
					// Step 4 with steps 1 and 3 of the same type and no model gives 3 choices:
					// Self, step 1 and step 3.
					count = 1; // self
					for (i = 1; i < obj.StepNumber; ++i) // count prior object with the same type and not a model
					{
						if (Vision.CurrentSequence[i].ObjectType == obj.ObjectType && Vision.CurrentSequence[i].ModelStep == 0)
							++count;
					}
					dgObjProps.set_Choices(row, count);
					break;

				case (int)EVisionProps.VP_NUMTOFIND: // 12000
					// Update the number to find
					count = obj.MaxNumberToFind + 1;
					dgObjProps.set_Choices(row, count);
					break;

				case (int)EVisionProps.VP_STARTPOINTTYPE://22200
					// Same rule as the end point type above, applied to the start step.
					if (obj.StartStep == 0) // get count of rows in choice
						count = 1;
					else if (Vision.CurrentSequence[obj.StartStep].ObjectType == EObjectTypes.V_LINE || Vision.CurrentSequence[obj.StartStep].ObjectType == EObjectTypes.V_LINEFINDER)
						count = m_objProps[row].GetChoiceCount() - 1;
					else
						count = 1;
					dgObjProps.set_Choices(row, count);
					break;

				default:
					if (m_objProps[row].ValueStyle == beldaNor.EPropValueStyle.DropDown)
					{
						// update to current choice count for this prop
						count = m_objProps[row].GetChoiceCount();
						dgObjProps.set_Choices(row, count);
					}
					break;

			}
			m_helpID = (EVisionHelpIDs)m_objProps[row].HelpID;
		}

		/// <summary>
		/// Object-grid counterpart of dgSeqProps_DblClick: moves to the next choice, wraps to 0
		/// past the last, and applies it through dgObjProps_VerifyChoice.
		/// </summary>
		private void dgObjProps_DblClick(object sender, System.EventArgs e)
		{
			int row;
			int count, index;
			string choiceName = null;
			AxPropGrid70._DPropGridEvents_VerifyChoiceEvent verifyChoiceEvent = null;

			row = dgObjProps.Row;
			if (row < 0 || row > m_objProps.Count - 1)
				return;
			if(CheckRunMode())				return;
			if(Vision.CheckReadOnly())		return;
			if(Vision.CheckSequenceRunning())	return;
			if (!m_objProps[row].HasChoices || dgObjProps.get_ValueStyle(row) == PropGrid70.pgValueStyle.pgTextBox)
				return;

			// Choose a value from the drop-down list
			choiceName = dgObjProps.get_Value(row);			
			count = m_objProps[row].GetChoiceCount();
			index = m_objProps[row].GetChoiceIndexByName(choiceName);
			if (index < 0)
				return;
			
			// Position to the next choice
			index += 1;
			if (index >= count)
				index = 0;
			choiceName = m_objProps[row].GetChoiceNameByIndex(index);
			dgObjProps.set_Value(row, choiceName);
			
			// Verify that proper selection is made and update IRCOMM values and
			// fields in CVisionObject class
			verifyChoiceEvent = new AxPropGrid70._DPropGridEvents_VerifyChoiceEvent(row, choiceName, true);
			dgObjProps_VerifyChoice(sender, verifyChoiceEvent);
		}

		private void dgObjProps_Enter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Shift+Up or Shift+Down on the current result row steps through the object's results,
		/// wrapping at both ends, and redraws the chosen result.
		/// </summary>
		private void dgObjProps_KeyDownEvent(object sender, AxPropGrid70._DPropGridEvents_KeyDownEvent e)
		{
			int resnum = 0;
			CVisionObject obj = null;

			if (e.shift == 1)
			{
				System.Windows.Forms.Keys keyCode = (System.Windows.Forms.Keys)e.keyCode;
				if (keyCode == Keys.Up || keyCode == Keys.Down)
				{
					bool search = false;
					// Display previous/next search result (CRC7121-2)
					if (m_objProps[dgObjProps.Row].PropCode == (int)EVisionProps.VP_CURRESULT) //6600
					{
						resnum = int.Parse(dgObjProps.get_Value(-1));
						obj = Vision.CurrentSequence.CurrentObject;
						int numberOfResults;
						// The result count comes from NumOfResults for a color match; otherwise
						// from NumberToFind, or when that is 0 from NumberFound, with at least 1.
						if (obj.ObjectType == EObjectTypes.V_COLORMATCH)
							numberOfResults = obj.NumOfResults;
						else
						{
							numberOfResults = obj.NumberToFind;
							if (numberOfResults == 0)
							{
								if (obj.NumberFound == 0)
									numberOfResults = 1;
								else
									numberOfResults = obj.NumberFound;
							}
						}
						// With 3 results, Up from 1 wraps to 3 and Down from 3 wraps to 1.
						if (keyCode == Keys.Up)
						{
							resnum -= 1;
							if (resnum == 0)
								resnum = numberOfResults;
							search = true;
						}
						else
						{
							resnum += 1;
							if (resnum > numberOfResults)
								resnum = 1;
							search = true;
						}						
					}

					if (search)
					{
						dgObjProps.set_Value(-1, resnum.ToString()); // update data grid
						m_objProps[dgObjProps.Row].PropValue = resnum.ToString(); // update page 
						obj.CurrentResult = resnum;
	
						UpdateObjResultsTitle(obj.StepNumber);
						// Results and the image are refreshed only when the object has results to
						// show.
						if (obj.HasResults)
						{
							UpdateObjectResults();
							picVision.PaintImage(); // Display updated search result
						}

						e.keyCode = 0; // stop the event from being processed
					}
				}
			}
		}

		private void dgObjProps_KeyPressEvent(object sender, AxPropGrid70._DPropGridEvents_KeyPressEvent e)
		{
			Vision.Changed = true;
		}

		private void dgObjProps_KeyUpEvent(object sender, AxPropGrid70._DPropGridEvents_KeyUpEvent e)
		{
			int row;
			row = dgObjProps.Row;
			if (row >= 0)
				m_helpID = (EVisionHelpIDs)m_objProps[row].HelpID;
		}

		/// <summary>
		/// Supplies the text of choice choiceNum for an object row; each case must match the count
		/// set for that property in dgObjProps_ClickEvent.
		/// </summary>
		private void dgObjProps_LoadPropChoice(object sender, AxPropGrid70._DPropGridEvents_LoadPropChoiceEvent e)
		{
			int index, searchCount;
			CVisionObject obj, startObj = null;
			CVisionObject endObj = null;
			obj = endObj = startObj = null;

			obj = Vision.CurrentSequence[cmbObj.SelectedIndex + 1];
			switch ((EVisionProps)m_objProps[e.propNum].PropCode)
			{
				case EVisionProps.VP_ANGLEOBJECT: //1400
				case EVisionProps.VP_ARCOBJECT: //1850
				case EVisionProps.VP_CENTERPOINT: //5300
				case EVisionProps.VP_ENDPOINT: //7100
				case EVisionProps.VP_ORIGINPOINT: //12400
				case EVisionProps.VP_SHIFTOBJECT://21050
				case EVisionProps.VP_YAXISPOINT: //25800
				case EVisionProps.VP_STARTPOINT:
					// Name is either "None" or object name
					e.choice = Vision.CurrentSequence.GetObjDropDownName((EVisionProps)m_objProps[e.propNum].PropCode, obj, e.choiceNum);
					break;
				
				case EVisionProps.VP_ARCOBJRESULT: // 1875
				case EVisionProps.VP_CENTERPNTOBJRESULT: // 5400
				case EVisionProps.VP_ENDPNTOBJRESULT:
				case EVisionProps.VP_FRAMERESULT:
				case EVisionProps.VP_LINEOBJ1RESULT: //9550
				case EVisionProps.VP_LINEOBJ2RESULT: //9630
				case EVisionProps.VP_LINEOBJRESULT: //9640
				case EVisionProps.VP_ORIGINPNTOBJRESULT: //12300
				case EVisionProps.VP_YAXISPNTOBJRESULT: // 25700
				case EVisionProps.VP_STARTPNTOBJRESULT:
				case EVisionProps.VP_ANGLEOBJECTRESULT:
					// GEOMETRIC STEP and SEARCH STEP
					beldaNor.SSupportVersions ses = obj.Sequence.CameraSupportedVersions;
					if (ses.RC70 && obj.CanMultipleSearch)
					{
						// Index 0 is All only in the multiple search case; the other case has no
						// All entry.
						if (e.choiceNum == 0)
							e.choice = "All";
						else
							e.choice = e.choiceNum.ToString();
					}
					else
						e.choice = (e.choiceNum + 1).ToString(); // account for "Self" not in list
					break;
				
				case EVisionProps.VP_CURRESULT: // 6600
					e.choice = (e.choiceNum + 1).ToString();
					break;
				
				case EVisionProps.VP_ENDPOINTTYPE: // 7200
					// For a line or line finder end object the index is shifted by one to skip the
					// first entry, matching the count reduced by one in the click handler.
					index = e.choiceNum;
					if (obj.EndStep > 0)
					{
						endObj = Vision.CurrentSequence[obj.EndStep];
						if (endObj.ObjectType == EObjectTypes.V_LINE || endObj.ObjectType == EObjectTypes.V_LINEFINDER)
							++index;	// skip six element
					}
					e.choice = m_objProps[e.propNum].GetChoiceNameByIndex(index);
					break;

				case EVisionProps.VP_STARTPOINTTYPE://22200
					// Same shift as for the end point type, applied to the start object.
					index = e.choiceNum;
					if ( obj.StartStep > 0)
					{
						startObj = Vision.CurrentSequence[obj.StartStep];
						if (startObj.ObjectType == EObjectTypes.V_LINE || startObj.ObjectType == EObjectTypes.V_LINEFINDER)
							++index;	// skip six element
					}
					e.choice = m_objProps[e.propNum].GetChoiceNameByIndex(index);
					break;

				case EVisionProps.VP_FRAME: // 8000
					e.choice = Vision.CurrentSequence.GetPreviousObjectName(e.choiceNum, EObjectTypes.V_FRAME);
					break;

				case EVisionProps.VP_IMAGEBUFFER1://8260
				case EVisionProps.VP_IMAGEBUFFER2://8265
					// Buffer choices are shown as their own numbers, 0 to MaxBuffers.
					e.choice = (e.choiceNum).ToString();
					break;

				case EVisionProps.VP_LINEOBJECT://9460
				case EVisionProps.VP_LINEOBJ1://9500
				case EVisionProps.VP_LINEOBJ2:// 9600
					e.choice = Vision.CurrentSequence.GetPreviousObjectName(e.choiceNum, EObjectTypes.V_LINE, EObjectTypes.V_LINEFINDER);
					break;

				case EVisionProps.VP_MODELOBJECT://10800
					if (e.choiceNum == 0)
						e.choice = "Self";
					else
					{
						// Walks the earlier steps counting same-type objects that are not models
						// until the choiceNum-th is found, the same count built in
						// dgObjProps_ClickEvent.
						index = 1;
						searchCount = 1;
						while (index < obj.StepNumber) // count prior object with the same type and not a model
						{
							if (Vision.CurrentSequence[index].ObjectType == obj.ObjectType && Vision.CurrentSequence[index].ModelStep == 0)
							{
								if (searchCount == e.choiceNum)
								{
									e.choice = Vision.CurrentSequence[index].Name;
									break;
								}
								++searchCount;
							}
							++index;
						}
					}
					break;

				case EVisionProps.VP_NUMTOFIND://12000
					// Index 0 is All; every other index is shown as its own number.
					if (e.choiceNum == 0)
						e.choice = "All";
					else
						e.choice = e.choiceNum.ToString();
					break;

				default:
					if (m_objProps[e.propNum].ValueStyle == beldaNor.EPropValueStyle.DropDown)
					{
						e.choice = m_objProps[e.propNum].GetChoiceNameByIndex(e.choiceNum);
					}
					break;
			}
		}
	#endregion event handling
	}
}

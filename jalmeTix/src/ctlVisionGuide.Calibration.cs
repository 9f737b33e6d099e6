/*
 * Event handlers of the vision guide control for its object results grid, calibration property
 * grid, calibration teach and run buttons, image window mouse events, tab switching and zoom keys.
 * The calibration grid works in two steps keyed on m_calProps[row].PropCode: a click sets how many
 * choices a row offers, and dgCalProps_LoadPropChoice gives the text for each choice index, so the
 * two switches must agree on counts and index meaning. Teaching either runs the calibration's own
 * dialog or shows a step panel, where btnTeachPoint reads the robot position into the current
 * step's point and moves on through btnNext, and btnFinish saves. btnCalibrate locks the UI, saves
 * state, runs the calibration, offers the new values for acceptance, restores state on failure and
 * unlocks the UI.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using beldaNor;
using Infragistics.Win.UltraWinToolbars;
using AxPropGrid70;
using PropGrid70;

namespace jalmeTix {
	// ************************************************************
	// ********   VISION MAIN FORM MODULE
	// ************************************************************

	public partial class ctlVisionGuide : ctlVisionGuideBase {

		#region Private Methods

		/// <summary>
		/// Prop code 21100 opens the results dialog for the current object and 21200 casts it to
		/// COcr to show its character results; other codes do nothing. The cast throws if a 21200
		/// row is clicked while the current object is not a COcr.
		/// </summary>
		private void dgObjResults_BtnClick(object sender, AxPropGrid70._DPropGridEvents_BtnClickEvent e){

			CVisionObject vObj = null;
			int propCode;
			frmShowResults frm = null;

			vObj = Vision.CurrentSequence.CurrentObject;
			int row = this.dgObjResults.Row;
			propCode = m_objResults[row].PropCode;

			switch (propCode) {
				case 21100:
					frm = new frmShowResults(vObj);
					frm.ShowDialog();
					break;
				case 21200:
					((COcr)vObj).ShowCharResults();
					break;
			}
		}

		private void dgObjResults_ClickEvent(object sender, System.EventArgs e){

			// An empty object combo means there are no result rows to index, so no help ID is
			// taken.
			if (this.cmbObj.Items.Count == 0) {
				return;
			}

			int row = this.dgObjResults.Row;
			this.m_helpID = (EVisionHelpIDs)this.m_objResults[row].HelpID;
		}

		private void dgObjResults_Enter(object sender, System.EventArgs e){
		}

		/// <summary>
		/// Sets how many dropdown choices the clicked calibration row offers;
		/// dgCalProps_LoadPropChoice then maps each index from 0 to count minus one to a text for
		/// the same prop code.
		/// </summary>
		private void dgCalProps_ClickEvent(object sender, System.EventArgs e){

			EPropValueStyle valueStyle;
			int propCode;
			int i;
			int orientation;

			if (this.cmbCal.Items.Count == 0) {
				return;
			}

			int row = this.dgCalProps.Row;
			propCode = m_calProps[row].PropCode;
			switch (propCode) {
				case 2900:
					dgCalProps.set_Choices(row, Vision.MaxCameras);
					break;
				case 6758:
					// The count is the non-hidden sequence count plus one; with 3 sequences there
					// are 4 choices, indexes 0 to 3, each named through GetSortedSeqName.
					dgCalProps.set_Choices(row, Vision.GetNonHiddenSeqCount() + 1);
					break;
				case 24500:
					orientation = (int)Vision.CurrentCalib.CameraOrientation;
					// Camera orientations 4 to 7 as integers get the full sequence list plus one;
					// any other orientation offers one choice, index 0.
					if (orientation >= 4 && orientation <= 7) {
						i = Vision.GetNonHiddenSeqCount() + 1;
					}
					else {
						i = 1;
					}
					dgCalProps.set_Choices(row, i);
					break;
				case 24400:
				case 8800:
					// One more than the output bit count because index 0 is "None"; with 5 bits
					// there are 6 choices and index 3 shows OutputBits[2].
					dgCalProps.set_Choices(row, Vision.OutputBits.Count + 1);
					break;
				case 15300:
					i = m_calProps[row].GetChoiceCount();
					dgCalProps.set_Choices(row, i);
					break;
				case 15600:
					// Arm, tool and the fixed 16-choice code are shown as bare indices, so 16
					// choices read "0" to "15".
					dgCalProps.set_Choices(row, Vision.RCIF.MaxArms);
					break;
				case 15800:
					// Robot numbers are shown 1-based by LoadPropChoice, so N robots read "1" to
					// "N".
					dgCalProps.set_Choices(row, Vision.RCIF.NumberOfRobots);
					break;
				case 16000:
					dgCalProps.set_Choices(row, Vision.RCIF.MaxTools);
					break;
				case 15700:
					dgCalProps.set_Choices(row, 16);
					break;
				case 22900:
					dgCalProps.set_Choices(row, Vision.GetNonHiddenSeqCount() + 1);
					break;
				default:
					// Other rows get a choice count only when their value style is DropDown; other
					// styles leave the grid's choices untouched.
					valueStyle = m_calProps[row].ValueStyle;
					if (m_calProps[row].ValueStyle == EPropValueStyle.DropDown) {
						i = m_calProps[row].GetChoiceCount();
						dgCalProps.set_Choices(row, i);
					}
					break;
			}
			// The help ID is taken for every row, including rows that offer no choices.
			m_helpID = (EVisionHelpIDs)this.m_calProps[row].HelpID;
		}

		private void dgCalProps_KeyPressEvent(object sender, AxPropGrid70._DPropGridEvents_KeyPressEvent e){

			// Any key press in the calibration grid flags the project as changed, whether or not a
			// value was edited.
			Vision.Changed = true;
		}

		private void dgCalProps_LoadPropChoice(object sender, AxPropGrid70._DPropGridEvents_LoadPropChoiceEvent e){

			int propCode;
			EPropValueStyle valueStyle;

			propCode = m_calProps[e.propNum].PropCode;
			switch (propCode) {
				case 2900:
				case 15800:
					// Camera and robot numbers are 1-based: index 0 shows "1".
					e.choice = (e.choiceNum + 1).ToString();
					break;
				case 8800:
				case 24400:

					if (e.choiceNum == 0) {
						e.choice = "None";
					}
					else {
						// Index minus one because index 0 is taken by "None".
						e.choice = Vision.OutputBits[e.choiceNum - 1];
					}

					break;
				case 15300:
					e.choice = m_calProps[e.propNum].GetChoiceNameByIndex(e.choiceNum);
					break;
				case 15600:
				case 15700:
				case 16000:
					e.choice = e.choiceNum.ToString();
					break;
				case 6758:
				case 24500:
				case 22900:
					e.choice = Vision.CurrentProject.GetSortedSeqName(e.choiceNum);
					break;
				default:
					valueStyle = m_calProps[e.propNum].ValueStyle;
					if (valueStyle == EPropValueStyle.DropDown) {
						e.choice = m_calProps[e.propNum].GetChoiceNameByIndex(e.choiceNum);
					}
					break;
			}
		}

		private void dgCalResults_ClickEvent(object sender, System.EventArgs e){

			if (this.cmbCal.Items.Count == 0) {
				return;
			}

			int row = this.dgCalResults.Row;
			this.m_helpID = (EVisionHelpIDs)this.m_calResults[row].HelpID;
		}

		private void dgCalResults_KeyDownEvent(object sender, AxPropGrid70._DPropGridEvents_KeyDownEvent e){
		}

		private void cmbCal_SelectedIndexChanged(object sender, System.EventArgs e){

			bool b;

			// Tag is a guard flag that is true while cmbCal is being filled; the cast throws if
			// Tag does not hold a bool.
			b = (bool)this.cmbCal.Tag;

			// this is here to prevent the SelectedIndexChanged from happening
			// when I populate the cmbCal.  If cmbCal.Tag is true, skip this
			if (b == true) {
				return;
			}

			// Set first because the PointsTaught check below reads Vision.CurrentCalib.
			Vision.CurrentCalib = GetSelectedCalib();
			LoadCalProps(false);
			LoadCalResults();
			// Calibrate is enabled only when points are taught, the project is online and the
			// control is not in run mode.
			if (Vision.CurrentCalib.PointsTaught && !Vision.OffLineMode && !m_runMode) {
				btnCalibrate.Enabled = true;
			}
			else {
				btnCalibrate.Enabled = false;
			}
			UpdateCalResults();
		}

		private void btnTeachPoints_Click(object sender, System.EventArgs e){

			CCalib calib = null;

			// Read-only projects and calibrations whose camera does not exist stop before any
			// teaching starts.
			if (Vision.CheckReadOnly()) {
				return;
			}

			calib = Vision.CurrentCalib;

			//  Prior to teaching robot, make sure that there is a camera in
			//  the calibration.
			if (!Vision.CameraExists(calib.Camera)) {
				Utils.MsgBox(Vision.RCIF.GetErrorMsg(7529), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// Standalone and Conveyor calibrations teach through their own dialog; every other
			// orientation uses the step panel shown by ShowCalTeachPoints(true).
			if (calib.CameraOrientation == CCalib.ECameraOrientation.Standalone || calib.CameraOrientation == CCalib.ECameraOrientation.Conveyor) {
				DialogResult d = calib.TeachStandalonePoints();
				// The Calibrate button follows PointsTaught even when the dialog was cancelled,
				// but points are saved only when taught and the dialog returned OK.
				btnCalibrate.Enabled = calib.PointsTaught;
				if (calib.PointsTaught == true && d == DialogResult.OK) {
					calib.SaveCalPoints();
					UpdateCalResults();
				}
			}
			else {
				ShowCalTeachPoints(true);
			}
		}


		// Run the calibration, then show the validation form
		private void btnCalibrate_Click(object sender, System.EventArgs e) {
			CCalib calib = null;
			frmCalComplete frm = null;
			DialogResult res;
			bool isRobotConnected;
			int ret = 0;

			if (Vision.CheckReadOnly()) {
				return;
			}

			calib = Vision.CurrentCalib;

			//  Prior to teaching robot, make sure that there is a camera in
			//  the calibration.
			if (!Vision.CameraExists(calib.Camera)) {
				Utils.MsgBox(Vision.RCIF.GetErrorMsg(7529), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			// Robot-based orientations need a controller connection and a Yes to the speed and
			// acceleration prompt built from caption 1105; a failed connection or a No leaves
			// before any control is changed.
			if (calib.CameraOrientation != CCalib.ECameraOrientation.Standalone && calib.CameraOrientation != CCalib.ECameraOrientation.Conveyor) {
				isRobotConnected = Vision.RCIF.ConnectToController(true);
				if (isRobotConnected) {
					string str = string.Format(CCaptions.GetCaption(1105), calib.RobotSpeed, calib.RobotAccel);
					res = Utils.AskYesNo(str);
					if (res == DialogResult.No) {
						return;
					}
				}
				else {
					return;
				}
			}

			// Replace the Abort button and hide unrelated controls.
			// Disable the tab control so that changing selected
			// objects is not possible.  Also disable property grid
			Point pt = btnAbort.Location;
			// The Abort button's location is held in pt so it can be put back after the run;
			// meanwhile it is centered in gboxRun.
			ShowPrompt(true);
			lblPrompt.Text = CCaptions.GetCaption(3174);
			btnRunSequence.Visible = false;
			lblCycles.Visible = false;
			txtCycles.Visible = false;
			btnStep.Visible = false;
			btnAbort.Left = (gboxRun.Width / 2) - (btnAbort.Width / 2);
			btnAbort.Enabled = true;
			tabVision.Enabled = false;
			dgCalProps.Enabled = false;

			//  Save the state of each object in the sequence.
			calib.SaveState();

			//  Create and show the complete form with the new values.
			//  The user may change these values in the frmCalComplete.
			frm = new frmCalComplete(calib);
			// Old values are loaded before RunCalibration so the form can show them beside the new
			// values loaded after a successful run.
			frm.LoadOldValues();

			//  Run the calibration
			picVision.HideSizeHandles();
			picVision.Mouse.ActiveObject = 0;
			picVision.ShowLive = false;
			// A return of 0 means success; any other code leads to RestoreState below. After a
			// success, Cancel on the form neither sets CalComplete nor sends the data, and the
			// saved state is not restored.
			ret = calib.RunCalibration(true);

			//  Show validation form if cal is complete
			if (ret == 0) {
				frm.LoadNewValues();
				res = frm.ShowDialog();

				//  Determine if the cal complete form is accepting the new values
				bool keep = (res == DialogResult.OK) ? true : false;

				//  Call the method to handle the cancel or ok
				if (keep == true) {
					calib.CalComplete = true;
					calib.SendCalData();
				}
			}

			//  Restore the state of the objects if the calibration did not complete
			if (ret != 0) {
				calib.RestoreState();
			}

			//  Restore currently selected so that the user
			//  does not have to reselect.
			if (cmbSeq.Items.Count > 0) {
				// The sequence is chosen again by the combo's text, its camera becomes current,
				// and CurrentCalib is set back to the calibration that was run.
				Vision.CurrentSequence = Vision[cmbSeq.Text];
			}
			if (Vision.CurrentSequence != null) {
				Vision.CurrentCamera = Vision.CurrentSequence.Camera;
			}
			Vision.CurrentCalib = calib;

			//  Start showing the images again and enable all the controls
			picVision.ShowLive = true;
			// These controls are re-enabled after every path through the run: success, failure or
			// a cancelled form.
			tabVision.Enabled = true;
			dgCalProps.Enabled = true;
			ShowPrompt(false);
			btnAbort.Location = pt;
			btnAbort.Enabled = false;
			btnRunSequence.Visible = true;
			lblCycles.Visible = true;
			txtCycles.Visible = true;
			btnStep.Visible = true;
			UpdateCalResults();
		}




		/// <summary>
		/// Only Ctrl without Shift or Alt counts. Add and Subtract move the ZoomModel combo when a
		/// model is shown, otherwise the Zoom combo, by one item, stopping at the first and last
		/// items.
		/// </summary>
		private void ctlVisionGuide_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e){

			ComboBoxTool t = null;

			switch (e.KeyCode) {

				// See if user wants to zoom in/out
				default:
					if (e.Control == true && e.Shift == false && e.Alt == false) {
						if (m_showingModel == true) {
							t = (ComboBoxTool)tbarMgrVision.Tools["ZoomModel"];
						}
						else {
							t = (ComboBoxTool)tbarMgrVision.Tools["Zoom"];
						}

						// Zoom In
						if (e.KeyCode == Keys.Add) {
							if (t.SelectedIndex < t.ValueList.ValueListItems.Count - 1) {
								t.SelectedIndex++;
							}
						}
						// Zoom Out
						else if (e.KeyCode == Keys.Subtract) {
							if (t.SelectedIndex > 0) {
								t.SelectedIndex--;
							}
						}
					}
					break;
			}
		}

		private void tabVision_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e){

			if (e.Tab == null) {
				return;
			}
			if (Vision == null) {
				return;
			}

			// Any open teach window of the current object is closed before the tab changes.
			if (Vision.CurrentSequence != null) {
				if (Vision.CurrentSequence.CurrentObject != null) {
					Vision.CurrentSequence.CurrentObject.CloseTeachWindow();
				}
			}

			switch (e.Tab.Index) {

				case 0:
					m_helpID = EVisionHelpIDs.ResultsList;
					break;

				case 1:
					m_helpID = EVisionHelpIDs.PropList;
					break;

				case 2:
					m_helpID = EVisionHelpIDs.CalibrationForm;
					break;

				case 3:
					m_helpID = EVisionHelpIDs.JogForm;
					// Jog and robot tabs switch back to the previous tab when their setup fails.
					if (!InitJogTab()) {
						tabVision.SelectedTab = e.PreviousSelectedTab;
					}
					break;

				case 4:
					m_helpID = EVisionHelpIDs.RobotForm;
					if (!InitRobotTab()) {
						tabVision.SelectedTab = e.PreviousSelectedTab;
					}
					break;
			}
		}

		private void picVision_MouseDownEvent(object sender, System.Windows.Forms.MouseEventArgs e){

			// The help ID is set even when the project is read-only and the press is ignored.
			m_helpID = EVisionHelpIDs.VisionWindow;

			if (Vision.CheckReadOnly()) {
				return;
			}

			// Outside ShowModel mode, presses are ignored in MDI run mode and while calibration
			// points are being taught; the move and up handlers use the same gate.
			if (Mode != EModes.ShowModel) {
				if (MdiMode == true && Vision.RCIF.RunMode == true) {
					return;
				}

				if (Vision.TeachingCalPoints == true) {
					return;
				}
			}

			m_processObjectKeys = true;

			//  Use live or regrab image?
			if (m_showingModel == false && IsToolbarItemChecked("Freeze") == false) {
				Vision.ShowGrayscale = false;
				if (Vision.CurrentSequence != null) {
					if (Vision.CurrentSequence.ImageSource == CVisionSequence.EImageSource.Camera) {
						Vision.ShowLive = true;
					}
					else {
						Vision.CurrentSequence.Snapshot();
						picVision.NewVideoReady = true;
					}
				}
			}

			//  No new object is being created
			if (m_newObjectType == EObjectTypes.None) {
				picVision.Mouse.PictureVision_MouseDown(e.Button, e.X, e.Y, 0 /* Handle */);
			}
		}

		private void picVision_MouseMoveEvent(object sender, System.Windows.Forms.MouseEventArgs e){

			if (Mode != EModes.ShowModel) {
				if (MdiMode == true && Vision.RCIF.RunMode == true) {
					return;
				}

				if (Vision.TeachingCalPoints == true) {
					return;
				}
			}

			//  No new object is being created
			if (m_newObjectType == EObjectTypes.None) {
				picVision.Mouse.PictureVision_MouseMove(e.Button, e.X, e.Y);
			}
		}

		private void picVision_MouseUpEvent(object sender, System.Windows.Forms.MouseEventArgs e){

			if (Mode != EModes.ShowModel) {
				if (MdiMode == true && Vision.RCIF.RunMode == true) {
					return;
				}

				if (Vision.TeachingCalPoints == true) {
					return;
				}
			}

			// Only the left button acts. A pending new object is finished, added to the list and
			// cleared, and the cursor is reset.
			if (e.Button == MouseButtons.Left) {
				picVision.Mouse.PictureVision_MouseUp(e.Button, e.X, e.Y, m_newObjectType, 0);
				if (m_newObjectType != EObjectTypes.None) {
					dgObjProps.Row = -1;
					dgObjResults.Row = -1;
					AppendObjectList();
					m_newObjectType = EObjectTypes.None;
					raise_ClipboardChanged(this, new ClipboardChangedEventArgs(
						true,
						m_copyObject != null)
					);
					SetCursor("");
				}

				// User is clicking on an object, so select the corresponding
				// item associated with it
				else if (picVision.Mouse.ActiveObject > 0) {
					cmbObj.SelectedIndex = picVision.Mouse.ActiveObject - 1;
					tabVision.SelectedTab = tabVision.Tabs[(int)ETabIndex.Obj];
					raise_ClipboardChanged(this, new ClipboardChangedEventArgs(
						true,
						m_copyObject != null)
					);
				}
				UpdateHistoButton();
				UpdateStatsButton();
			}
		}

		private void tbarMgrVision_AfterToolCloseup(object sender, Infragistics.Win.UltraWinToolbars.ToolDropdownEventArgs e){
		}

		private void btnCancel_Click(object sender, System.EventArgs e){

			// In TeachPoints mode the control asks to close with Cancel; otherwise the teach panel
			// is hidden and no points are saved.
			if (m_mode == EModes.TeachPoints) {
				raise_UserClose(this, new UserCloseEventArgs(DialogResult.Cancel));
			}
			else {
				ShowCalTeachPoints(false);
			}
		}

		private void btnFinish_Click(object sender, System.EventArgs e){

			// Points are marked taught and saved before the control either closes with OK or hides
			// the panel.
			Vision.CurrentCalib.PointsTaught = true;
			Vision.CurrentCalib.SaveCalPoints();
			if (m_mode == EModes.TeachPoints) {
				raise_UserClose(this, new UserCloseEventArgs(DialogResult.OK));
			}
			else {
				this.btnCalibrate.Enabled = true;
				UpdateCalResults();

				ShowCalTeachPoints(false);
			}
		}

		// Get the robot coordinates depending on the location of the camera,
		// perform the appropriate calc of the position
		private void btnTeachPoint_Click(object sender, System.EventArgs e){

			CCalib calib = null;
			int err, prog, tool, arm, local;
			beldaNor.CRobotPoint fpt = null;
			int i;
			int arm1, arm2;

			err = 0;
			arm2 = 0;
			arm1 = 0;
			prog = 0;

			calib = Vision.CurrentCalib;

			// Initialize teach point form
			fpt = new beldaNor.CRobotPoint();

			// Make sure robot number in CCalib object equals robot number
			// in teach point form
			prog = 0;
			// cmbRobot is 0-based and robot numbers 1-based; a different robot gives caption 3977.
			int robotNum = cmbRobot.SelectedIndex + 1;
			if (robotNum != calib.RobotNumber) {
				prog = 3977;
			}

			// See if cal is using PrimeArm data or not
			else if (m_teachCalCurrentStep > 2 && calib.IsMobile) {
				arm1 = calib.MobileCameraArm;
				arm2 = calib.MobileCameraTool;
			}
			else {
				arm1 = calib.RobotArm;
				arm2 = calib.RobotTool;

				tool = int.Parse(cmbTool.Text);
				arm = int.Parse(cmbArm.Text);
				local = int.Parse(cmbLocal.Text);

				//Make sure upper arm info. for both the CCalib object and
				//the teach point form is the same.
				if (tool != calib.RobotTool) {
					// The first mismatch in the order tool, arm, local picks the caption shown.
					prog = 3978;
				}
				else if (arm != calib.RobotArm) {
					prog = 3979;
				}
				else if (local != calib.RobotLocal) {
					prog = 3980;
				}
			}

			//  Check if an error has occured.  If so, then correct info.
			if (prog != 0) {
				Utils.MsgBox(CCaptions.GetCaption(prog), MessageBoxIcon.Hand);
				return;
			}

			//  Get the current point
			err = Vision.RCIF.GetCurrPos(calib.RobotNumber, arm1, arm2, calib.RobotLocal, fpt);
			if (err != 0) {
				Utils.MsgBox(Vision.RCIF.GetErrorMsg(err), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			//  Get the point index
			i = m_teachCalData[m_teachCalCurrentStep].PointIndex;

			//  Check if 180 point, if so average robot points for calc
			if (m_teachCalData[m_teachCalCurrentStep].Is180Point == true) {
				calib[i].X += (fpt.X - calib[i].X) / 2;
				calib[i].Y += (fpt.Y - calib[i].Y) / 2;
			}
			else {
				calib[i].Copy(fpt);
			}

			// The step is marked complete before advancing, so btnNext enables Next when the user
			// comes back to it.
			m_teachCalData[m_teachCalCurrentStep].Complete = true;

			btnNext_Click(sender, e);
		}

		private void btnNext_Click(object sender, System.EventArgs e){

			CCalib calib = null;

			calib = Vision.CurrentCalib;

			// Steps start at 1, the floor btnBack keeps. On the Finish step only Finish stays
			// enabled; on other steps Next is enabled only if that step was already completed.
			if (m_teachCalCurrentStep < m_teachCalData.Count) {
				m_teachCalCurrentStep = m_teachCalCurrentStep + 1;
				btnBack.Enabled = true;

				if (m_teachCalData[m_teachCalCurrentStep].Step == ETeachCalPointSteps.Finish) {
					btnFinish.Enabled = true;
					btnNext.Enabled = false;
					btnTeachPoint.Enabled = false;
				}
				else {
					btnNext.Enabled = m_teachCalData[m_teachCalCurrentStep].Complete;
				}
			}

			UpdateCalTeachPromptCalPoints();
		}

		private void btnBack_Click(object sender, System.EventArgs e){

			// Back never goes below step 1 and disables itself there. Finish is disabled and Teach
			// Point re-enabled on every press.
			if (m_teachCalCurrentStep > 1) {
				m_teachCalCurrentStep = m_teachCalCurrentStep - 1;
			}
			if (m_teachCalCurrentStep == 1) {
				btnBack.Enabled = false;
			}

			UpdateCalTeachPromptCalPoints();
			btnFinish.Enabled = false;
			btnNext.Enabled = m_teachCalData[m_teachCalCurrentStep].Complete;
			btnTeachPoint.Enabled = true;
		}
		#endregion
	}
}

/*
 * Takes settings edited on the robot manager form, checks them, copies them into the Robot object
 * and sends each block to the controller: calibration order, VRT table, XYZ limits and jog
 * distances. Each save method validates every input before it changes any Robot data, shows a
 * caption message and returns false on bad input, and returns the controller write result. After a
 * failed write the matching DataRcvdFromController flag is cleared. Other methods set the arm,
 * ECP, local, tool and VRT combos to the robot's current selection, refill the arms grid, and size
 * and show controls depending on whether the robot has extra axes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;
using System.Management;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinChart;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using Infragistics.Shared;

namespace beldaTo
{	// class frmRobotManager
	
	internal partial class frmRobotManager : CMyMdiChild
	{	// class frmRobotManager
		

        /// <summary>
        /// Builds the calibration order as one bit mask per step: JointSteps[step] holds a bit for
        /// each joint calibrated in that step, with bit 1 &lt;&lt; i for joint i (1 for J1, up to
        /// 256 for J9). The step comes from the joint's combo Value, which is used directly as the
        /// index, so it must fall inside JointSteps. Example: J1 and J3 both set to step 2 give
        /// JointSteps[2] = 1 | 4 = 5. Joints not installed, or not needing calibration, add no bit.
        /// It returns the result of Mcordr.Write().
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]private bool SaveMcordr()
        {	// SaveMcordr
			int i;
			// All entries are cleared first because the loop below only ORs bits in; without this,
			// bits from an earlier save would stay set.
			for (i = 0; i < 9; i++) {	// i
				Robot.Mcordr.JointSteps[i] = 0;
			}	// i
			
			for (i = 0; i < 9; i++) {	// i
				CRobot.SJoint joint = Robot.Joints[i];
				// Both flags must be set for the joint to take part; otherwise its combo is not
				// read at all.
				if (!(joint.Installed && joint.McalRequired)) {
					continue;
				}
				
				switch (i) {
					case 0:
						int jointNum = ((SListItem)cmbMcordrJ1.SelectedItem).Value;
						// Each case reads its own joint's combo and ORs in that joint's bit;
						// several joints may share a step.
						Robot.Mcordr.JointSteps[jointNum] = Robot.Mcordr.JointSteps[jointNum] | 1;
						break;
					case 1:
						int jointNumInner = ((SListItem)cmbMcordrJ2.SelectedItem).Value;
						Robot.Mcordr.JointSteps[jointNumInner] = Robot.Mcordr.JointSteps[jointNumInner] | 2;
						break;
					case 2:
						int jointNumInner2 = ((SListItem)cmbMcordrJ3.SelectedItem).Value;
						Robot.Mcordr.JointSteps[jointNumInner2] = Robot.Mcordr.JointSteps[jointNumInner2] | 4;
						break;
					case 3:
						int jointNumInner3 = ((SListItem)cmbMcordrJ4.SelectedItem).Value;
						Robot.Mcordr.JointSteps[jointNumInner3] = Robot.Mcordr.JointSteps[jointNumInner3] | 8;
						break;
					case 4:
						int jointNumInner4 = ((SListItem)cmbMcordrJ5.SelectedItem).Value;
						Robot.Mcordr.JointSteps[jointNumInner4] = Robot.Mcordr.JointSteps[jointNumInner4] | 16;
						break;
					case 5:
						int jointNumInner5 = ((SListItem)cmbMcordrJ6.SelectedItem).Value;
						Robot.Mcordr.JointSteps[jointNumInner5] = Robot.Mcordr.JointSteps[jointNumInner5] | 32;
						break;
					case 6:
						int jointNumInner6 = ((SListItem)cmbMcordrJ7.SelectedItem).Value;
						Robot.Mcordr.JointSteps[jointNumInner6] = Robot.Mcordr.JointSteps[jointNumInner6] | 64;
						break;
					case 7:
						int joint1 = ((SListItem)cmbMcordrJ8.SelectedItem).Value;
						Robot.Mcordr.JointSteps[joint1] = Robot.Mcordr.JointSteps[joint1] | 128;
						break;
					case 8:
						int joint2 = ((SListItem)cmbMcordrJ9.SelectedItem).Value;
						Robot.Mcordr.JointSteps[joint2] = Robot.Mcordr.JointSteps[joint2] | 256;
						break;
				}
			}	// i
			
			//Send to controller

			bool savedOk = Robot.Mcordr.Write();
			// After a failed write the block is marked as not received from the controller.
			if (!(savedOk)) {
				Robot.Mcordr.DataRcvdFromController = false;
			}
			return savedOk;
		}	// SaveMcordr

        /// <summary>
        /// Works in two passes so nothing is changed on bad input. The first pass only checks the
        /// rows. The second copies grid row i-1 into Robot.VRT.Data[i] for i = 1..15, so Data[0] is
        /// never written here. The whole table is then written with Write(-1). If that fails, the
        /// table is read back from the controller and the grid and combo are reloaded, so the form
        /// shows the controller's data again.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]private bool SaveVRT()
		{	// SaveVRT
			bool checkedVal = true;
			int i = 1;
			DataRow row;
			// The do-while loop runs for i = 1 to 15, which covers grid rows 0 to 14.
			do {	// Until i = 16
				row = m_vrtDataTable.Rows[i - 1];
				
				//Is this item Checked?
				if (Convert.ToBoolean(row["Defined"]) == checkedVal) {
					// Only rows marked Defined need both parameters; a row that is not defined may
					// leave them empty.
					if (Convert.IsDBNull(row["Param1"]) || Convert.IsDBNull(row["Param2"])) {
                        // This check stops at the first defined row with a missing parameter,
                        // before any Robot data has been touched.
                        Utils.MsgBox(CCaptions.GetCaption(3116));
						return false;
					}
				}
				i = i + 1;
			} while (i < 16);
			
			//Load new data into Robot
			for (i = 1; i < 16; i++) {	// i
				row = m_vrtDataTable.Rows[i - 1];
				if (Convert.ToBoolean(row["Defined"]) == checkedVal) {	// if (Convert.ToBoolean(row["Defined"]) == checkedVal) 
					Robot.VRT.Data[i].Defined = true;
					if(Convert.IsDBNull(row["Label"])) {
						Robot.VRT.Data[i].Label = "";
					} else { 
						Robot.VRT.Data[i].Label =  (string)row["Label"];
					}
					// TryParse stores 0 in the field when the text is not an integer, and no
					// message is shown for that case.
					int.TryParse((string)(row["Param1"]), out Robot.VRT.Data[i].Param1);
					int.TryParse((string)(row["Param2"]), out Robot.VRT.Data[i].Param2);
					if (Convert.IsDBNull(row["Description"])) {
						Robot.VRT.Data[i].Description = "";
					} else { 
						Robot.VRT.Data[i].Description = (string)row["Description"];
					}
				} else {	// if (Convert.ToBoolean(row["Defined"]) == checkedVal) 
					// Undefined slots are reset to empty and zero, so values left from earlier
					// edits are not sent to the controller.
					Robot.VRT.Data[i].Defined = false;
					Robot.VRT.Data[i].Label = "";
					Robot.VRT.Data[i].Param1 = 0;
					Robot.VRT.Data[i].Param2 = 0;
					Robot.VRT.Data[i].Description = "";
				}	// if (Convert.ToBoolean(row["Defined"]) == checkedVal) 
			}	// i
			
			//Send to controller
			bool savedOk = Robot.VRT.Write(-1);
			// Read() and the two reloads run only on failure; after a successful write the grid
			// already matches what was sent.
			if (!savedOk) {
				Robot.VRT.DataRcvdFromController = false;
				Robot.VRT.Read();
				
				this.LoadVRTData();
				
				//Reload VRT combo box
				this.LoadCmbVRT();
			}
			return savedOk;
		}	// SaveVRT

        /// <summary>
        /// All six fields must be filled in and must each parse as a float. Otherwise a message is
        /// shown and false is returned, and Robot.XYZLim stays unchanged. Only after both checks
        /// pass are the values parsed into the Robot and written.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]private bool SaveXYZLim()
		{	// SaveXYZLim
			
			// Check values
			if (!string.IsNullOrEmpty(this.txtMinX.Text) && !string.IsNullOrEmpty(this.txtMaxX.Text) && !string.IsNullOrEmpty(this.txtMinY.Text) && !string.IsNullOrEmpty(this.txtMaxY.Text) && !string.IsNullOrEmpty(this.txtMinZ.Text) && !string.IsNullOrEmpty(this.txtMaxZ.Text)) {
				float num;
				// The value in num is thrown away; this line only tests that each text parses.
				if (!float.TryParse(this.txtMinX.Text, out num) || !float.TryParse(this.txtMaxX.Text, out num) || !float.TryParse(this.txtMinY.Text, out num) || !float.TryParse(this.txtMaxY.Text, out num) || !float.TryParse(this.txtMinZ.Text, out num) || !float.TryParse(this.txtMaxZ.Text, out num)) {
                    Utils.MsgBox(CCaptions.GetCaption(3083)); //"One or more values is not a valid number."
					return false;
				}
			} else {	// if (!string.IsNullOrEmpty(this.txtMinX.Text) && !string.IsNullOrEmpty(this.txtMaxX.Text) && !string.IsNullOrEmpty(this.txtMinY.Text) && !string.IsNullOrEmpty(this.txtMaxY.Text) && !string.IsNullOrEmpty(this.txtMinZ.Text) && !string.IsNullOrEmpty(this.txtMaxZ.Text)) 
                // Emptiness is checked before parsing, so an empty field gets the "empty" caption
                // and not the "invalid number" one.
                Utils.MsgBox(CCaptions.GetCaption(3116)); // "One or more fields are empty. Data is not saved."
				return false;
			}	// if (!string.IsNullOrEmpty(this.txtMinX.Text) && !string.IsNullOrEmpty(this.txtMaxX.Text) && !string.IsNullOrEmpty(this.txtMinY.Text) && !string.IsNullOrEmpty(this.txtMaxY.Text) && !string.IsNullOrEmpty(this.txtMinZ.Text) && !string.IsNullOrEmpty(this.txtMaxZ.Text)) 
			
			//Load new data into Robot
			this.Robot.XYZLim.MinX = float.Parse(this.txtMinX.Text);
			this.Robot.XYZLim.MaxX = float.Parse(this.txtMaxX.Text);
			this.Robot.XYZLim.MinY = float.Parse(this.txtMinY.Text);
			this.Robot.XYZLim.MaxY = float.Parse(this.txtMaxY.Text);
			this.Robot.XYZLim.MinZ = float.Parse(this.txtMinZ.Text);
			Robot.XYZLim.MaxZ = float.Parse(this.txtMaxZ.Text);
			
			//Send to controller
			bool savedOk = Robot.XYZLim.Write();
			
			if (!(savedOk)) {
				Robot.XYZLim.DataRcvdFromController = false;
			}
			
			return savedOk;
		}	// SaveXYZLim

		/// <summary>
		/// Selects the first item whose SListItem.Value equals index. This is a match on value, not
		/// on position. Example: items with values 0, 2 and 5 and index 5 give SelectedIndex 2. If
		/// no item matches, or the list is empty, the current selection is left as it is.
		/// </summary>
		private void SelectListByIndex(ecComboBox lst, int index)
		{	// SelectListByIndex
			int i, loopTo;
			
			if (0 < lst.Items.Count) {	// if (0 < lst.Items.Count) 
				loopTo = lst.Items.Count;
				
				for (i = 0; i < loopTo; i++) {	// i
					if (((SListItem)(lst.Items[i])).Value == index) {	// if (((SListItem)lst.Items[i]).Value == index) 
						break;
					}	// if (((SListItem)lst.Items[i]).Value == index) 
				}	// i
				// When the loop finishes without a match, i equals Count, so nothing is selected.
				if (i < lst.Items.Count) {	// if (i < lst.Items.Count) 
					lst.SelectedIndex = i;
				}	// if (i < lst.Items.Count) 
			}	// if (0 < lst.Items.Count) 
		}	// SelectListByIndex

		/// <summary>
		/// Finds the ValueList item whose DataValue, cast to int, equals Robot.Arm.CurrentArm and
		/// selects it. If there is no match the combo is left unchanged.
		/// </summary>
		private void SetCurrArm()
		{	// SetCurrArm
			int i, loopTo;
			
			if (0 < m_cmbArm.ValueList.ValueListItems.Count) {	// if (0 < m_cmbArm.ValueList.ValueListItems.Count) 
				loopTo = m_cmbArm.ValueList.ValueListItems.Count;
				
				for (i = 0; i < loopTo; i++) {	// i
					// The cast requires every DataValue in the list to be a boxed int.
					if ((int)m_cmbArm.ValueList.ValueListItems[i].DataValue == Robot.Arm.CurrentArm) {	// if (m_cmbArm.ValueList.ValueListItems[i].DataValue == Robot.Arm.CurrentArm) 
						break;
					}	// if (m_cmbArm.ValueList.ValueListItems[i].DataValue == Robot.Arm.CurrentArm) 
				}	// i 
				
				if (i < m_cmbArm.ValueList.ValueListItems.Count) {	// if (i < m_cmbArm.ValueList.ValueListItems.Count) 
					// Tag is true only while SelectedIndex is assigned. Any selection-change
					// handler that runs during that assignment can use it to tell the change came
					// from code, not from the user. The same pattern is used for the ECP, local,
					// tool and VRT combos.
					m_cmbArm.Tag = true;
					m_cmbArm.SelectedIndex = i;
					m_cmbArm.Tag = false;
				}	// if (i < m_cmbArm.ValueList.ValueListItems.Count) 
			}	// if (0 < m_cmbArm.ValueList.ValueListItems.Count) 
		}	// SetCurrArm

		/// <summary>
		/// Same search-and-select as SetCurrArm, matched against Robot.Ecp.CurrentEcp.
		/// </summary>
		private void SetCurrEcp()
		{	// SetCurrEcp
			int i, loopTo;
			
			if (0 < m_cmbECP.ValueList.ValueListItems.Count) {	// if (0 < m_cmbECP.ValueList.ValueListItems.Count) 
				loopTo = m_cmbECP.ValueList.ValueListItems.Count;
				
				for (i = 0; i < loopTo; i++) {	// i
					if ((int)(m_cmbECP.ValueList.ValueListItems[i].DataValue) == Robot.Ecp.CurrentEcp) {	// if (m_cmbECP.ValueList.ValueListItems[i].DataValue == Robot.Ecp.CurrentEcp) 
						break;
					}	// if (m_cmbECP.ValueList.ValueListItems[i].DataValue == Robot.Ecp.CurrentEcp) 
				}	// i 
				
				if (i < m_cmbECP.ValueList.ValueListItems.Count) {	// if (i < m_cmbECP.ValueList.ValueListItems.Count) 
					m_cmbECP.Tag = true;
					m_cmbECP.SelectedIndex = i;
					m_cmbECP.Tag = false;
				}	// if (i < m_cmbECP.ValueList.ValueListItems.Count) 
			}	// if (0 < m_cmbECP.ValueList.ValueListItems.Count) 
		}	// SetCurrEcp

		/// <summary>
		/// Same search-and-select as SetCurrArm, matched against Robot.Local.CurrentLocal.
		/// </summary>
		private void SetCurrLocal()
		{	// SetCurrLocal
			int i, loopTo;
			
			if (0 < m_cmbLocal.ValueList.ValueListItems.Count) {	// if (0 < m_cmbLocal.ValueList.ValueListItems.Count) 
				loopTo = m_cmbLocal.ValueList.ValueListItems.Count;
				
				for (i = 0; i < loopTo; i++) {	// i
					if ((int)m_cmbLocal.ValueList.ValueListItems[i].DataValue == Robot.Local.CurrentLocal) {	// if (m_cmbLocal.ValueList.ValueListItems[i].DataValue == Robot.Local.CurrentLocal) 
						break;
					}	// if (m_cmbLocal.ValueList.ValueListItems[i].DataValue == Robot.Local.CurrentLocal) 
				}	// i 
				
				if (i < m_cmbLocal.ValueList.ValueListItems.Count) {	// if (i < m_cmbLocal.ValueList.ValueListItems.Count) 
					m_cmbLocal.Tag = true;
					m_cmbLocal.SelectedIndex = i;
					m_cmbLocal.Tag = false;
				}	// if (i < m_cmbLocal.ValueList.ValueListItems.Count) 
			}	// if (0 < m_cmbLocal.ValueList.ValueListItems.Count) 
		}	// SetCurrLocal

		private void SetCurrRobot()
		{	// SetCurrRobot
			
		}	// SetCurrRobot

		/// <summary>
		/// Same search-and-select as SetCurrArm, matched against Robot.Tool.CurrentTool.
		/// </summary>
		private void SetCurrTool()
		{	// SetCurrTool
			int i, loopTo;
			
			if (0 < m_cmbTool.ValueList.ValueListItems.Count) {	// if (0 < m_cmbTool.ValueList.ValueListItems.Count) 
				loopTo = m_cmbTool.ValueList.ValueListItems.Count;
				
				for (i = 0; i < loopTo; i++) {	// i
					if ((int)m_cmbTool.ValueList.ValueListItems[i].DataValue == Robot.Tool.CurrentTool) {	// if (m_cmbTool.ValueList.ValueListItems[i].DataValue == Robot.Tool.CurrentTool) 
						break;
					}	// if (m_cmbTool.ValueList.ValueListItems[i].DataValue == Robot.Tool.CurrentTool) 
				}	// i 
				
				if (i < m_cmbTool.ValueList.ValueListItems.Count) {	// if (i < m_cmbTool.ValueList.ValueListItems.Count) 
					m_cmbTool.Tag = true;
					m_cmbTool.SelectedIndex = i;
					m_cmbTool.Tag = false;
				}	// if (i < m_cmbTool.ValueList.ValueListItems.Count) 
			}	// if (0 < m_cmbTool.ValueList.ValueListItems.Count) 
		}	// SetCurrTool

		/// <summary>
		/// Same search-and-select as SetCurrArm, matched against Robot.VRT.CurrentVRT.
		/// </summary>
		private void SetCurrVRT()
		{	// SetCurrVRT
			int i, loopTo;
			
			if (0 < m_cmbVRT.ValueList.ValueListItems.Count) {	// if (0 < m_cmbVRT.ValueList.ValueListItems.Count) 
				loopTo = m_cmbVRT.ValueList.ValueListItems.Count;
				
				for (i = 0; i < loopTo; i++) {	// i
					if ((int)m_cmbVRT.ValueList.ValueListItems[i].DataValue == Robot.VRT.CurrentVRT) {	// if (m_cmbVRT.ValueList.ValueListItems[i].DataValue == Robot.VRT.CurrentVRT) 
						break;
					}	// if (m_cmbVRT.ValueList.ValueListItems[i].DataValue == Robot.VRT.CurrentVRT) 
				}	// i 
				
				if (i < m_cmbVRT.ValueList.ValueListItems.Count) {	// if (i < m_cmbVRT.ValueList.ValueListItems.Count) 
					m_cmbVRT.Tag = true;
					m_cmbVRT.SelectedIndex = i;
					m_cmbVRT.Tag = false;
				}	// if (i < m_cmbVRT.ValueList.ValueListItems.Count) 
			}	// if (0 < m_cmbVRT.ValueList.ValueListItems.Count) 
		}	// SetCurrVRT

        /// <summary>
        /// Checks the nine jog-distance boxes, copies the accepted values into m_jogDists and sends
        /// them with SetJogDistValues. Disabled boxes are skipped and keep their earlier m_jogDists
        /// values. Zero is rejected. The upper limit depends on Robot.JogDistSelection: 180 for 1,
        /// 30 for 2, 10 for 3, and no limit for any other value. Example: selection 2 with a box
        /// holding 45 shows the limit message and returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]private bool SetJogDist()
		{	// SetJogDist
			string ErrorMsg = "";
			float[] tmpArray;
			int i;
			
			tmpArray = new float[9];
			// The else branch only resets the message on boxes that pass; the break keeps the
			// first failure's message.
			for (i = 0; i < 9; i++) {
				// Empty check runs over all enabled boxes before any parsing, so the parse below
				// never sees an empty string.
				if (m_txtJogDist[i].Enabled && string.IsNullOrEmpty(m_txtJogDist[i].Text)) {
					ErrorMsg = CCaptions.GetCaption(377);
					break;
				}
				else ErrorMsg = "";
			}
			
			if (ErrorMsg == "") {
				for (i = 0; i < 9; i++) {
					if (m_txtJogDist[i].Enabled) {
						// Text that is not a number stops the loop with a message.
						if (!float.TryParse(m_txtJogDist[i].Text, out tmpArray[i])) {
							ErrorMsg = CCaptions.GetCaption(3083);
							break;
						}
						
						// A zero distance gets the same caption as an empty box.
						if (tmpArray[i] == 0f) {
							ErrorMsg = CCaptions.GetCaption(377);
							break;
						}
						
						// Only the upper bound is compared here.
						switch (Robot.JogDistSelection) {
							case 1:
								if (tmpArray[i] > 180f) {
									ErrorMsg = string.Format(CCaptions.GetCaption(470), CCaptions.GetCaption(493), 180f);
								}
								break;
							case 2:
								if (tmpArray[i] > 30.0) {
									ErrorMsg = string.Format(CCaptions.GetCaption(470), CCaptions.GetCaption(492), 30f);
								}
								break;
							case 3:
								if (tmpArray[i] > 10f) {
									ErrorMsg = string.Format(CCaptions.GetCaption(470), CCaptions.GetCaption(491), 10f);
								}
								break;
						}
						// The limit message ends the loop before this box's value is stored. Boxes
						// earlier in the loop have already been copied into m_jogDists by then,
						// but they are not sent.
						if (ErrorMsg != "") {
							break;
						}
						// A box's value is stored only after it has passed every check.
						m_jogDists[i] = tmpArray[i];
					}
				}
			}
			
			//Check for error msgs
			if (ErrorMsg != "") {
				Utils.MsgBox(ErrorMsg);
				return false;
			}
			
			var robot = Robot;
			// A return value of 0 means success. Only then is the pending-change flag cleared; any
			// other value returns false and leaves the flag set.
			if (robot.Controller.SetJogDistValues(robot.RobotNumber, m_jogDists) == 0) {
				m_jogDistChanged = false;
				return true;
			}
			else
				return false;
		}	// SetJogDist

		/// <summary>
		/// Shows or hides the J7 to J9 controls and sets heights and positions for one of two
		/// layouts, chosen by Robot.HasExtraAxes. It also sets m_minHeight and, for an MDI child,
		/// MinimumSize. extraHeight is how much taller the title bar is than 19 px. Example: a
		/// caption height of 23 gives 4, so the minimum height becomes ScaleY(582) with extra axes
		/// or ScaleY(478) without.
		/// </summary>
		private void SetLayout()
		{	// SetLayout
			int extraHeight;
			bool origScale = false;
			
			extraHeight = SystemInformation.CaptionHeight - 19;
			
			//Change layout for pre-D model without extra axes
			if (!m_loaded) {
				// Before the form has loaded, NoScaling is forced on for the ScaleY calls below.
				// It is restored from origScale at the end, and both steps test m_loaded, so
				// m_loaded must not change in between.
				origScale = Utils.NoScaling;
				Utils.NoScaling = true;
			}
			// Every control shown or resized in this branch is hidden or set back in the else
			// branch, so the layout can be switched either way.
			if (Robot.HasExtraAxes) {	// if (Robot.HasExtraAxes) 
				//Jogging
				lblCurrPosLabel7.Visible = true;
				lblCurrPosLabel8.Visible = true;
				lblCurrPosLabel9.Visible = true;
				lblJogDist7.Visible = true;
				lblJogDist8.Visible = true;
				lblJogDist9.Visible = true;
				lblHomeSetJ7.Visible = true;
				lblHomeSetJ8.Visible = true;
				lblHomeSetJ9.Visible = true;
				lblHordrJ7.Visible = true;
				lblHordrJ8.Visible = true;
				lblHordrJ9.Visible = true;
				lblMcordrJ7.Visible = true;
				lblMcordrJ8.Visible = true;
				lblMcordrJ9.Visible = true;
				txtHomeSetJ7.Visible = true;
				txtHomeSetJ8.Visible = true;
				txtHomeSetJ9.Visible = true;
				btnJogRMinus.Visible = true;
				btnJogSMinus.Visible = true;
				btnJogTMinus.Visible = true;
				cmbHordrJ7.Visible = true;
				cmbHordrJ8.Visible = true;
				cmbHordrJ9.Visible = true;
				cmbMcordrJ7.Visible = true;
				cmbMcordrJ8.Visible = true;
				cmbMcordrJ9.Visible = true;
				gboxJogging.Height = Utils.ScaleY(407);
				gboxCurrPos.Height = Utils.ScaleY(148);
				gboxJogDist.Top = Utils.ScaleY(256);
				gboxJogDist.Height = Utils.ScaleY(148);
				gboxCurrArmOrient.Top = Utils.ScaleY(166);
				panJogCommands.Top = Utils.ScaleY(406);
				//Vision
				gboxVision.Height = Utils.ScaleY(407);
				//Limits
				gboxRange.Height = Utils.ScaleY(490);
				//Home/Config
				gboxHomeConfig.Height = Utils.ScaleY(490);
				gboxHomeSet.Height = Utils.ScaleY(416);
				gboxHordr.Height = Utils.ScaleY(416);
				gboxMCalOrder.Height = Utils.ScaleY(490); //v6.2.24
				btnReadHomeSet.Top = Utils.ScaleY(376);
				//Position
				optPosWorld.Top = Utils.ScaleY(48);
				optPosJoint.Top = Utils.ScaleY(72);
				optPosPulse.Top = Utils.ScaleY(96);
				optJogDistContinuous.Top = Utils.ScaleY(46);
				optJogDistLong.Top = Utils.ScaleY(66);
				optJogDistMedium.Top = Utils.ScaleY(86);
				optJogDistShort.Top = Utils.ScaleY(106);
				btnReadRangeLimit.Top = Utils.ScaleY(416);
				//New Controls
				txtRangeMinJ7.Visible = true;
				txtRangeMaxJ7.Visible = true;
				txtRangeMinJ8.Visible = true;
				txtRangeMaxJ8.Visible = true;
				txtRangeMinJ9.Visible = true;
				txtRangeMaxJ9.Visible = true;
				lblRangeJ7.Visible = true;
				lblRangeJ8.Visible = true;
				lblRangeJ9.Visible = true;
				lblRangeToJ7.Visible = true;
				lblRangeToJ8.Visible = true;
				lblRangeToJ9.Visible = true;
				//Points
				btnDeleteAllPoints.Top = Utils.ScaleY(488);
				btnDeletePoint.Top = Utils.ScaleY(488);
				btnSavePoints.Top = Utils.ScaleY(488);
				btnRestorePoints.Top = Utils.ScaleY(488);
				dgPoints.Height = Utils.ScaleY(432);
				//Common to all Tabs - not changed when body axes are not added:
				//  Position, ReadPosition, JogPos, JogNeg,gboxCmdSelect,gboxJogSelect
				//  Vision,
				//  Mass, Inertia, Weight,
				//  Reconfig, StatReport, ReadCurrRobot,
				//  ReadCurrTool, ReadCurrECP, ReadCurrLocal,
				//  SelectRobot, SelectTool, SelectECP, SelectLocal,
				//  ReadSelectedRobot, ReadSelectedTool, ReadSelectedECP, ReadSelectedLocal, ReadStatus,
				panPosition.Height = Utils.ScaleY(408);
				panVision.Height = Utils.ScaleY(408);
				panForce.Height = Utils.ScaleY(408);
				//Form layout
				m_minHeight = Utils.ScaleY(extraHeight + 578);
			}
			else {	// if (Robot.HasExtraAxes) 
				//Jogging
				lblCurrPosLabel7.Visible = false;
				lblCurrPosLabel8.Visible = false;
				lblCurrPosLabel9.Visible = false;
				lblJogDist7.Visible = false;
				lblJogDist8.Visible = false;
				lblJogDist9.Visible = false;
				lblHomeSetJ7.Visible = false;
				lblHomeSetJ8.Visible = false;
				lblHomeSetJ9.Visible = false;
				lblHordrJ7.Visible = false;
				lblHordrJ8.Visible = false;
				lblHordrJ9.Visible = false;
				lblMcordrJ7.Visible = false;
				lblMcordrJ8.Visible = false;
				lblMcordrJ9.Visible = false;
				txtHomeSetJ7.Visible = false;
				txtHomeSetJ8.Visible = false;
				txtHomeSetJ9.Visible = false;
				cmbHordrJ7.Visible = false;
				cmbHordrJ8.Visible = false;
				cmbHordrJ9.Visible = false;
				cmbMcordrJ7.Visible = false;
				cmbMcordrJ8.Visible = false;
				cmbMcordrJ9.Visible = false;
				btnReadHomeSet.Top = Utils.ScaleY(264);
				//New Controls
				txtRangeMinJ7.Visible = false;
				txtRangeMaxJ7.Visible = false;
				txtRangeMinJ8.Visible = false;
				txtRangeMaxJ8.Visible = false;
				txtRangeMinJ9.Visible = false;
				txtRangeMaxJ9.Visible = false;
				lblRangeJ7.Visible = false;
				lblRangeJ8.Visible = false;
				lblRangeJ9.Visible = false;
				lblRangeToJ7.Visible = false;
				lblRangeToJ8.Visible = false;
				lblRangeToJ9.Visible = false;
				btnJogRMinus.Visible = false;
				btnJogSMinus.Visible = false;
				btnJogTMinus.Visible = false;
				gboxJogging.Height = Utils.ScaleY(294);
				gboxCurrPos.Height = Utils.ScaleY(104);
				gboxJogDist.Top = Utils.ScaleY(190);
				gboxJogDist.Height = Utils.ScaleY(104);
				gboxCurrArmOrient.Top = Utils.ScaleY(110);
				panJogCommands.Top = Utils.ScaleY(296);
				//Vision
				gboxVision.Height = Utils.ScaleY(294);
				//Limits
				gboxRange.Height = Utils.ScaleY(398);
				//Space/Points
				gboxWeight.Height = Utils.ScaleY(398);
				gboxInertia.Height = Utils.ScaleY(398);
				gboxMass.Height = Utils.ScaleY(398);
				gboxXYZLimits.Height = Utils.ScaleY(398);
				//Home/Config
				gboxHomeConfig.Height = Utils.ScaleY(398);
				gboxHomeSet.Height = Utils.ScaleY(300);
				gboxHordr.Height = Utils.ScaleY(300);
				gboxMCalOrder.Height = Utils.ScaleY(398); //v6.2.24
				//Position
				optPosWorld.Top = Utils.ScaleY(28);
				optPosJoint.Top = Utils.ScaleY(52);
				optPosPulse.Top = Utils.ScaleY(76);
				optJogDistContinuous.Top = Utils.ScaleY(16);
				optJogDistLong.Top = Utils.ScaleY(36);
				optJogDistMedium.Top = Utils.ScaleY(56);
				optJogDistShort.Top = Utils.ScaleY(76);
				btnReadRangeLimit.Top = Utils.ScaleY(320);
				//Points
				btnDeleteAllPoints.Top = Utils.ScaleY(374);
				btnDeletePoint.Top = Utils.ScaleY(374);
				btnSavePoints.Top = Utils.ScaleY(374);
				btnRestorePoints.Top = Utils.ScaleY(374);
				dgPoints.Height = Utils.ScaleY(318);
				//Common to all Tabs - not changed when body axes are not added:
				//  Position, ReadPosition, JogPos, JogNeg,gboxCmdSelect,gboxJogSelect
				//  Vision,
				//  Mass, Inertia, Weight,
				//  Reconfig, StatReport, ReadCurrRobot,
				//  ReadCurrTool, ReadCurrECP, ReadCurrLocal,
				//  SelectRobot, SelectTool, SelectECP, SelectLocal,
				//  ReadSelectedRobot, ReadSelectedTool, ReadSelectedECP, ReadSelectedLocal, ReadStatus,
				panPosition.Height = Utils.ScaleY(298);
				panVision.Height = Utils.ScaleY(298);
				panForce.Height = Utils.ScaleY(298);
				//Form layout
				m_minHeight = Utils.ScaleY(extraHeight + 474);
			}
			//Do not adjust height if coming from Motion Start Condition form
			if (this.IsMdiChild == false || this.Height < m_minHeight || m_loading) {
				this.Height = m_minHeight;
			}
			// MinimumSize is set only for an MDI child, which stops it from being sized below
			// m_minWidth by m_minHeight.
			if (this.IsMdiChild) {
				Size s = new Size(m_minWidth, m_minHeight);
				this.MinimumSize = s;
			}
			// This puts back the NoScaling value saved before the layout, but only on the same
			// not-loaded path that changed it.
			if (!(m_loaded)) {
				Utils.NoScaling = origScale;
			}
		}	// SetLayout

		private void ShowMotionParam(int paramNum, [MarshalAs(UnmanagedType.U1)]bool paramVisible)
		{	// ShowMotionParam
			// Short form of the five-argument overload, passing 0, null and null for the extra
			// arguments.
			ShowMotionParam(paramNum, paramVisible, 0, null, null);
		}	// ShowMotionParam

		/// <summary>
		/// Runs only when Robot.Arm.Valid is set. It fills m_armDataTable so that row i-1 holds arm
		/// i, for i = 1 to MaxArms - 1; the upper bound is exclusive. Defined arms get their 12
		/// parameters formatted with three decimals, e.g. 1.5 becomes "1.500". Undefined arms get
		/// DBNull parameters. It then sets the Clear button from the active row.
		/// </summary>
		private void UpdateArmsTab()
		{	// UpdateArmsTab
			bool defined = true;
			string build1 = "0.000";
			if (Robot.Arm.Valid) {
				//Populate grid
                for (int i = 1; i < AppMain.Controller.MaxArms; i++)
                {	// i
                    // The grid must already have at least MaxArms - 1 rows, or this indexing
                    // throws.
                    DataRow row = m_armDataTable.Rows[i - 1];
                    if (Robot.Arm.Data[i].Defined)
                    {
                        for (int j = 1; j <= 12; j++)
                            row[$"Parm{j}"] = Robot.Arm.Data[i].@params[j - 1].ToString(build1);
                        row["Defined"] = true;
                    }
                    else
                    {
                        for (int j = 1; j <= 12; j++)
                            row[$"Parm{j}"] = DBNull.Value;
                        row["Defined"] = false.ToString();
                    }
                }	// i
				
				//Delete button
				if (dgArms.ActiveRow != null) {
					int row = dgArms.ActiveRow.Index;
					// Clear is enabled only when the active row holds a defined arm and the tab at
					// index 7 is selected. Any other case disables it.
					btnClear.Enabled = Convert.ToBoolean(m_armDataTable.Rows[row]["Defined"]) == defined && (tabRobotManager.SelectedTab.Index == 7);
				}
			}
		}	// UpdateArmsTab

	}	// class frmRobotManager

}	// namespace beldaTo

/*
 * Refreshes the Robot Manager window from the robot's current data and responds to tab changes,
 * panel buttons and closing. The Update methods copy robot tables (boxes, tools, VRT entries) into
 * grid rows, lay out the motion-command parameter controls and set which commands are enabled.
 * tabRobotManager_SelectedTabChanged ties these together: it picks the help topic, button state
 * and button layout for the new tab, then calls UpdateGuiCmds. Panel buttons don't act on the
 * robot directly; each builds a CGuiCmdQue entry with this form as Param1 and adds it to
 * AppMain.CmdQue. Handlers check the shared m_loading flag, so controls filled while it is set do
 * not count as user edits.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace beldaTo
{
	internal partial class frmRobotManager
	{
		/// <summary>
		/// Rewrites all fifteen rows of m_boxDataTable from Robot.Box.Data, then sets btnClear for
		/// the grid's active row. Box numbers are 1-based while table rows are 0-based, so box n
		/// lands in row n-1. The table must already hold at least fifteen rows.
		/// </summary>
		private void UpdateBoxesTab()
		{
			bool boolTemp;
			DataRow boxRow;
			int boxNumber;
			string format;

			boolTemp = true;
			boxNumber = 1;
			while (boxNumber <= 15)
			{
				// Box 1 maps to row 0 and box 15 maps to row 14.
				boxRow = m_boxDataTable.Rows[boxNumber - 1];

				if (Robot.Box.Data[boxNumber].Defined)
				{
					double minX;
					double maxX;
					double minY;
					double maxY;
					double minZ;
					double maxZ;
					string polarityString;

					// Coordinates are stored as text with three decimals, so 12.5 becomes "12.500"
					// and -3 becomes "-3.000".
					format = "0.000";
					minX = Robot.Box.Data[boxNumber].MinX;
					boxRow["MinX"] = minX.ToString(format);
					maxX = Robot.Box.Data[boxNumber].MaxX;
					boxRow["MaxX"] = maxX.ToString(format);
					minY = Robot.Box.Data[boxNumber].MinY;
					boxRow["MinY"] = minY.ToString(format);
					maxY = Robot.Box.Data[boxNumber].MaxY;
					boxRow["MaxY"] = maxY.ToString(format);
					minZ = Robot.Box.Data[boxNumber].MinZ;
					boxRow["MinZ"] = minZ.ToString(format);
					maxZ = Robot.Box.Data[boxNumber].MaxZ;
					boxRow["MaxZ"] = maxZ.ToString(format);
					// Only a polarity of exactly 1 shows "On"; 0 or any other value shows "Off".
					if (Robot.Box.Data[boxNumber].Polarity == 1)
					{
						polarityString = "On";
					}
					else
					{
						polarityString = "Off";
					}
					boxRow["Polarity"] = polarityString;
					boxRow["Local"] = Robot.Box.Data[boxNumber].Local;
					boxRow["Defined"] = true;
				}
				else
				{
					// An undefined box gets DBNull in every value column, so its row shows empty
					// cells rather than stale numbers from an earlier refresh. Defined is set to
					// false rather than null because the code below casts it to bool.
					boxRow["MinX"] = DBNull.Value;
					boxRow["MaxX"] = DBNull.Value;
					boxRow["MinY"] = DBNull.Value;
					boxRow["MaxY"] = DBNull.Value;
					boxRow["MinZ"] = DBNull.Value;
					boxRow["MaxZ"] = DBNull.Value;
					boxRow["Polarity"] = DBNull.Value;
					boxRow["Local"] = DBNull.Value;
					boxRow["Defined"] = false;
				}

				boxNumber = boxNumber + 1;
			}

			if (dgBoxes.ActiveRow != null)
			{
				// The grid's active row index is used directly as the table row index, which
				// assumes the grid shows the table rows in the same order.
				boxNumber = dgBoxes.ActiveRow.Index;
				boxRow = m_boxDataTable.Rows[boxNumber];
				boolTemp = (bool)boxRow["Defined"];
				// Clear is enabled only when the active box is defined and the Boxes tab is the
				// one showing. Refreshes while another tab is active therefore leave Clear
				// disabled.
				btnClear.Enabled = (boolTemp & tabRobotManager.SelectedTab.Index == (int)EPropPageIndex.Boxes);
			}
		}

		/// <summary>
		/// Enables Execute Motion only when no visible parameter slot (indexes 0 to 2) is left
		/// empty. Which control is checked depends on the slot's type: Number slots are checked
		/// through their text box, and Any slots through their combo box. Point and Arch slots are
		/// checked only at index 0, so an empty Point or Arch combo in a later slot does not
		/// disable the button.
		/// </summary>
		private void UpdateExecuteMotionBtn()
		{
			int paramIndex = 0;
			for (paramIndex = 0; paramIndex <= 2; paramIndex++)
			{
				if (m_motionParams[paramIndex].paramVisible
					&& (m_motionParams[paramIndex].paramType == CRobot.EVarType.Number && m_txtMotionParams[paramIndex].Text == ""
					|| m_motionParams[paramIndex].paramType == CRobot.EVarType.Any && m_cmbMotionParams[paramIndex].Text == ""
					|| m_motionParams[paramIndex].paramType == CRobot.EVarType.Point && paramIndex <= 0 && m_cmbMotionParams[paramIndex].Text == ""
					|| m_motionParams[paramIndex].paramType == CRobot.EVarType.Arch && paramIndex <= 0 && m_cmbMotionParams[paramIndex].Text == ""))
				{
					// The first empty required slot decides the result, so the remaining slots are
					// not examined.
					btnExecuteMotion.Enabled = false;
					return;
				}
			}

			btnExecuteMotion.Enabled = true;
		}

		/// <summary>
		/// Sets the application's File and Edit commands to match the active tab. Only the Point
		/// Editor and Force Sensor tabs are handled; on any other tab this method changes nothing.
		/// </summary>
		private void UpdateGuiCmds()
		{
			bool enabled;

			switch (tabRobotManager.SelectedTab.Index)
			{
				case (int)EPropPageIndex.PointEditor:
					{
						// FileRestore and FileSave are only ever switched on here when points have
						// changed. Switching them off is left to other code.
						if (m_pointsChanged)
						{
							this.AppMain.EnableGUICommand("FileRestore", true);
							this.AppMain.EnableGUICommand("FileSave", true);
						}
						this.AppMain.EnableGUICommand("EditSelectAll", true);
						if (dgPoints.TextSelected || dgPoints.RowsSelected)
						{
							enabled = true;
						}
						else
						{
							enabled = false;
						}
						this.AppMain.EnableGUICommand("EditCut", enabled);
						this.AppMain.EnableGUICommand("EditCopy", enabled);
						// A minimized window never offers Paste. With whole rows selected, Paste
						// requires point data on the clipboard; otherwise any clipboard text is
						// enough.
						if (this.WindowState == FormWindowState.Minimized)
						{
							enabled = false;
						}
						else
						{
							if (dgPoints.RowsSelected)
							{
								enabled = beldaNor.ecPointEditor.ClipboardHasPoints;
							}
							else
							{
								if (Clipboard.ContainsData(DataFormats.Text))
								{
									enabled = true;
								}
								else
								{
									enabled = false;
								}
							}
						}
						this.AppMain.EnableGUICommand("EditPaste", enabled);
						return;
					}

				case (int)EPropPageIndex.ForceSensor:
					{
						if (m_forceChanged)
						{
							this.AppMain.EnableGUICommand("FileRestore", true);
							this.AppMain.EnableGUICommand("FileSave", true);
						}
						this.AppMain.EnableGUICommand("EditSelectAll", true);
						bool colHasText = false;
						bool hasCopyText = false;
						// The force editor reports through the two ref flags whether its current
						// column has text to cut or copy, and whether there is text to paste.
						ctlForceEditor.GetClipboardStatus(m_forceTabIndex, ref colHasText, ref hasCopyText);
						this.AppMain.EnableGUICommand("EditCut", colHasText);
						this.AppMain.EnableGUICommand("EditCopy", colHasText);
						this.AppMain.EnableGUICommand("EditPaste", hasCopyText);
						break;
					}
			}
		}

		/// <summary>
		/// Shows, captions and positions the three motion parameter slots for the command selected
		/// in cmbMotionCmd, then moves btnExecuteMotion just past the rightmost visible control.
		/// Slots are passed to ShowMotionParam as 1 to 3, whereas m_motionParams and its control
		/// arrays are read below with indexes 0 to 2. For Pulse0 the slots are hidden and a row of
		/// joint check boxes is shown instead.
		/// </summary>
		private void UpdateMotionCmdParams()
		{
			int paramIndex;
			string pointCaption = beldaNor.CCaptions.GetCaption(2626);
			string jump3SecondCaption = beldaNor.CCaptions.GetCaption(2629);
			string jump3FirstCaption = beldaNor.CCaptions.GetCaption(2628);
			string arcFirstCaption = beldaNor.CCaptions.GetCaption(2630);
			string arcSecondCaption = beldaNor.CCaptions.GetCaption(2631);
			beldaNor.CCaptions.GetCaption(4090);
			int rightEdge = 0;
			int rightmostEdge = 0;

			// The combo items are SListItem objects whose Value holds an EMotionCmd number; an
			// item of another type would fail this cast.
			frmRobotManager.EMotionCmd cmdNumber = (EMotionCmd)((beldaNor.SListItem)cmbMotionCmd.SelectedItem).Value;
			switch (cmdNumber)
			{
				case EMotionCmd.Go:
					ShowMotionParam(1, true, CRobot.EVarType.Any, pointCaption, null);
					ShowMotionParam(2, false);
					ShowMotionParam(3, false);
					break;
				case EMotionCmd.TGo:
					ShowMotionParam(1, true, CRobot.EVarType.Any, pointCaption, null);
					ShowMotionParam(2, false);
					ShowMotionParam(3, false);
					break;
				case EMotionCmd.Move:
					ShowMotionParam(1, true, CRobot.EVarType.Any, pointCaption, null);
					// Move and Arc3 take a rotation parameter of type Arch, and its caption
					// changes to "ROT ECP:" when the ECP option is active.
					if (this.AppMain.Options.IsOptionActive(EOptions.ECP))
					{
						ShowMotionParam(2, true, CRobot.EVarType.Arch, "ROT ECP:", null);
					}
					else
					{
						ShowMotionParam(2, true, CRobot.EVarType.Arch, "ROT:", null);
					}
					ShowMotionParam(3, false);
					break;
				case EMotionCmd.Jump:
					ShowMotionParam(1, true, CRobot.EVarType.Any, pointCaption, null);
					// Numeric slots start with the default text "0", so they never start out
					// blocking Execute Motion.
					ShowMotionParam(2, true, CRobot.EVarType.Number, "+Z:", "0");
					ShowMotionParam(3, true, CRobot.EVarType.Number, "LimZ:", "0");
					break;
				case EMotionCmd.JumpZ0:
					ShowMotionParam(1, true, CRobot.EVarType.Any, pointCaption, null);
					ShowMotionParam(2, true, CRobot.EVarType.Number, "LimZ:", "0");
					ShowMotionParam(3, false);
					break;
				case EMotionCmd.Jump3:
					ShowMotionParam(1, true, CRobot.EVarType.Any, jump3FirstCaption, null);
					ShowMotionParam(2, true, CRobot.EVarType.Any, jump3SecondCaption, null);
					ShowMotionParam(3, true, CRobot.EVarType.Any, pointCaption, null);
					break;
				case EMotionCmd.Jump3CP:
					ShowMotionParam(1, true, CRobot.EVarType.Any, jump3FirstCaption, null);
					ShowMotionParam(2, true, CRobot.EVarType.Any, jump3SecondCaption, null);
					ShowMotionParam(3, true, CRobot.EVarType.Any, pointCaption, null);
					break;
				case EMotionCmd.Arc:
					ShowMotionParam(1, true, CRobot.EVarType.Any, arcFirstCaption, null);
					ShowMotionParam(2, true, CRobot.EVarType.Any, arcSecondCaption, null);
					ShowMotionParam(3, true, CRobot.EVarType.Point, "ROT:", null);
					break;
				case EMotionCmd.Arc3:
					ShowMotionParam(1, true, CRobot.EVarType.Any, arcFirstCaption, null);
					ShowMotionParam(2, true, CRobot.EVarType.Any, arcSecondCaption, null);
					if (this.AppMain.Options.IsOptionActive(EOptions.ECP))
					{
						ShowMotionParam(3, true, CRobot.EVarType.Arch, "ROT ECP:", null);
					}
					else
					{
						ShowMotionParam(3, true, CRobot.EVarType.Arch, "ROT:", null);
					}
					break;
				case EMotionCmd.JumpTLZ:
					ShowMotionParam(1, true, CRobot.EVarType.Any, pointCaption, null);
					ShowMotionParam(2, true, CRobot.EVarType.Number, "-TLZ:", "0");
					ShowMotionParam(3, false);
					break;
				case EMotionCmd.Pulse0:
					for (paramIndex = 1; paramIndex <= 3; paramIndex++)
					{
						ShowMotionParam(paramIndex, false);
					}

					// Shows one check box for each robot joint, up to nine, and enables it
					// according to that joint's Enabled flag. rightmostEdge ends at the right edge
					// of the last visible box. For example, with 4 joints, boxes 0 to 3 are shown
					// and the panel width becomes m_chkPulse[3].Left + Width + 4. With no joints,
					// the width is 4.
					for (paramIndex = 0; paramIndex <= 8; paramIndex++)
					{
						bool visible;
						bool enabled;
						if (paramIndex + 1 <= Robot.NumOfJoints)
						{
							visible = true;
							enabled = Robot.Joints[paramIndex].Enabled;
							rightmostEdge = m_chkPulse[paramIndex].Left + m_chkPulse[paramIndex].Width;
						}
						else
						{
							visible = false;
							enabled = false;
						}
						m_chkPulse[paramIndex].Visible = visible;
						m_chkPulse[paramIndex].Enabled = enabled;
					}
					panPulse0.Width = rightmostEdge + 4;
					break;
			}

			FillJogMotionPointLists(true);
			// Force lists are filled only when Mode is 0 and the robot has both force files and a
			// force sensor.
			if (Mode == 0 && Robot.HasForceFiles && Robot.HasForceSensor)
			{
				FillJogMotionForceLists(true);
			}

			if (cmdNumber == EMotionCmd.Pulse0)
			{
				panPulse0.Visible = true;
				chkUseLJM.Visible = false;
				rightEdge = panPulse0.Left + panPulse0.Width;
			}
			else
			{
				panPulse0.Visible = false;
				// chkUseLJM appears only when the controller reports RC712 support; Pulse0 always
				// hides it.
				chkUseLJM.Visible = AppMain.Controller.SupportedVersions.RC712;
				// Set all the motion parameters in their proper positions
				m_lblMotionParams[0].Left = m_txtMotionParams[0].Left;
				m_cmbMotionParams[0].Left = m_txtMotionParams[0].Left;
				if (m_motionParams[1].paramVisible)
				{
					// Each slot starts 8 pixels right of the previous slot's control. Slot 1
					// always follows combo 0, so with combo 0 at Left 10 and Width 120, slot 1
					// starts at 138.
					m_txtMotionParams[1].Left = m_cmbMotionParams[0].Width + m_cmbMotionParams[0].Left + 8;
					m_cmbMotionParams[1].Left = m_txtMotionParams[1].Left;
					m_lblMotionParams[1].Left = m_txtMotionParams[1].Left;
				}

				if (m_motionParams[2].paramVisible)
				{
					// A Number slot is shown as a text box and other slots as a combo box, so the
					// width of whichever control slot 1 uses sets where slot 2 starts.
					if (m_motionParams[1].paramType == CRobot.EVarType.Number)
					{
						m_txtMotionParams[2].Left = m_txtMotionParams[1].Width + m_txtMotionParams[1].Left + 8;
					}
					else
					{
						m_txtMotionParams[2].Left = m_cmbMotionParams[1].Width + m_cmbMotionParams[1].Left + 8;
					}
					m_cmbMotionParams[2].Left = m_txtMotionParams[2].Left;
					m_lblMotionParams[2].Left = m_txtMotionParams[2].Left;
				}

				// Get the far edge of the rightmost visible parameter control
				// for positioning the "Execute Motion" button
				rightEdge = 0;
				// Searches from the last slot backwards and stops at the first visible one. If no
				// slot is visible, rightEdge stays 0 and the button lands at Left 10.
				for (paramIndex = m_motionParams.Length - 1; paramIndex >= 0; paramIndex--)
				{
					if (m_motionParams[paramIndex].paramVisible)
					{
						if (m_motionParams[paramIndex].paramType == CRobot.EVarType.Number)
						{
							rightEdge = m_txtMotionParams[paramIndex].Left + m_txtMotionParams[paramIndex].Width;
						}
						else
						{
							rightEdge = m_cmbMotionParams[paramIndex].Left + m_cmbMotionParams[paramIndex].Width;
						}
						break;
					}
				}
			}

			// Display the "Execute Motion" button
			btnExecuteMotion.Left = rightEdge + 10;
		}

		/// <summary>
		/// Enables or disables the current-position label, value and jog-distance label for each of
		/// the nine axes. In World mode the first three axes (X, Y, Z) are always enabled. Every
		/// other axis follows Robot.Joints[index].Enabled, which therefore needs nine entries.
		/// </summary>
		private void UpdatePosLabels()
		{
			int axisIndex;

			for (axisIndex = 0; axisIndex <= 8; axisIndex++)
			{
				// Because && binds tighter than ||, the joint flag is not read for the first three
				// axes while World is checked.
				if (axisIndex < 3 && optPosWorld.Checked || Robot.Joints[axisIndex].Enabled)
				{
					m_lblCurrPosLabel[axisIndex].Enabled = true;
					m_lblCurrPos[axisIndex].Enabled = true;
					m_lblJogDist[axisIndex].Enabled = true;
				}
				else
				{
					m_lblCurrPosLabel[axisIndex].Enabled = false;
					m_lblCurrPos[axisIndex].Enabled = false;
					// A disabled axis also has its position text cleared, so no stale reading
					// stays on screen.
					m_lblCurrPos[axisIndex].Text = "";
					m_lblJogDist[axisIndex].Enabled = false;
				}
			}
		}

		/// <summary>
		/// Rewrites the Tools grid from Robot.Tool.Data, then sets btnClear for the grid's active
		/// row. The loop runs over tool numbers 1 to MaxTools - 1, and tool n goes to grid row n-1;
		/// with MaxTools 16, tools 1 to 15 fill rows 0 to 14.
		/// </summary>
		private void UpdateToolsTab()
		{
			int toolNumber;
			beldaNor.CRobotPoint dgRow;
			int maxTools;
			bool isDefined;
			byte boolTemp;

			maxTools = AppMain.Controller.MaxTools;

			// The grid leaves edit mode before its rows are rewritten.
			dgTools.ExitEditMode();

			// One CRobotPoint instance is reused for every row.
			dgRow = new beldaNor.CRobotPoint();

			for (toolNumber = 1; toolNumber <= maxTools - 1; toolNumber++)
			{
				// Clear out the structure.
				dgRow.ClearData();

				dgRow.Number = toolNumber;
				isDefined = Robot.Tool.Data[toolNumber].Defined;
				dgRow.Defined = isDefined;
				if (isDefined)
				{
					dgRow.X = Robot.Tool.Data[toolNumber].x;
					dgRow.Y = Robot.Tool.Data[toolNumber].y;
					dgRow.Z = Robot.Tool.Data[toolNumber].z;
					dgRow.U = Robot.Tool.Data[toolNumber].u;
					dgRow.V = Robot.Tool.Data[toolNumber].v;
					dgRow.W = Robot.Tool.Data[toolNumber].w;
				}
				dgTools.set_Points(toolNumber - 1, dgRow);
			}

			if (dgTools.ActiveRowIndex >= 0)
			{
				dgRow = dgTools.get_Points(dgTools.ActiveRowIndex);
				// The bool is converted to a byte (1 or 0) and back, so Clear is enabled only when
				// the active tool is defined and the Tools tab is selected.
				boolTemp = Convert.ToByte(dgRow.Defined & tabRobotManager.SelectedTab.Index == (int)EPropPageIndex.Tools);
				btnClear.Enabled = Convert.ToBoolean(boolTemp);
			}
		}

		/// <summary>
		/// Refreshes the fifteen VRT rows and the CP-motion check box. Nothing is done unless the
		/// controller has VRT enabled and the VRT tab is visible. Rows map 1-based VRT numbers to
		/// 0-based table rows, in the same way as the boxes table.
		/// </summary>
		private void UpdateVRTTab()
		{
			bool boolTemp;
			DataRow vrtRow;
			int vrtNumber;
			string isDefinedString;

			boolTemp = true;

			if (this.AppMain.Controller.VRTEnabled && tabRobotManager.Tabs[(int)EPropPageIndex.VRT].Visible)
			{
				vrtNumber = 1;
				while (vrtNumber <= 15)
				{
					vrtRow = m_vrtDataTable.Rows[vrtNumber - 1];

					if (Robot.VRT.Data[vrtNumber].Defined)
					{
						vrtRow["Label"] = Robot.VRT.Data[vrtNumber].Label;
						vrtRow["Param1"] = Robot.VRT.Data[vrtNumber].Param1;
						vrtRow["Param2"] = Robot.VRT.Data[vrtNumber].Param2;
						vrtRow["Description"] = Robot.VRT.Data[vrtNumber].Description;
						// Defined is written as the string form of the bool ("True" or "False"),
						// while the active-row check below reads it back as a bool.
						isDefinedString = (true).ToString();
						vrtRow["Defined"] = isDefinedString;
					}
					else
					{
						vrtRow["Label"] = DBNull.Value;
						vrtRow["Param1"] = DBNull.Value;
						vrtRow["Param2"] = DBNull.Value;
						vrtRow["Description"] = DBNull.Value;
						isDefinedString = (false).ToString();
						vrtRow["Defined"] = isDefinedString;
					}

					vrtNumber = vrtNumber + 1;
				}

				if (dgVRT.ActiveRow != null)
				{
					vrtNumber = dgVRT.ActiveRow.Index;
					vrtRow = m_vrtDataTable.Rows[vrtNumber];
					boolTemp = (bool)vrtRow["Defined"];
					btnClear.Enabled = (boolTemp & tabRobotManager.SelectedTab.Index == (int)EPropPageIndex.VRT);
				}

				// Check to see if the arm is in collinear machine or roll over mode.
				string spelCommand = "Print VRT_CPMotion";
				int robotNumber;
				robotNumber = Robot.RobotNumber;
				string replyString = null;
				// A zero return from ExecSPELCmd is treated as success. Any reply other than "0"
				// after trimming checks chkVRTCP, so " 1" checks it. On a non-zero return the
				// check box is left as it was.
				if (AppMain.Controller.ExecSPELCmd(robotNumber, spelCommand, ref replyString, false, true, false, 5000, false, 0) == 0)
				{
					chkVRTCP.Checked = replyString.Trim() != "0";
				}
			}
		}

		/// <summary>
		/// Fills the six XYZ limit text boxes with the controller's defaults and reports whether
		/// that worked. The values are read in the order MinX, MaxX, MinY, MaxY, MinZ, MaxZ and
		/// shown with three decimals. On a non-zero return the text boxes are left unchanged and
		/// false is returned.
		/// </summary>
		private bool XYZLimDefaults()
		{
			float[] vals = new float[6];

			CRobot robot = Robot;
			if (robot.Controller.GetDefaultXYLim(robot.RobotNumber, vals) == 0)
			{
				float vals5;
				float vals4;
				float vals3;
				float vals2;
				float vals1;
				float vals0;

				vals0 = vals[0];
				txtMinX.Text = vals0.ToString("0.000");
				vals1 = vals[1];
				txtMaxX.Text = vals1.ToString("0.000");
				vals2 = vals[2];
				txtMinY.Text = vals2.ToString("0.000");
				vals3 = vals[3];
				txtMaxY.Text = vals3.ToString("0.000");
				vals4 = vals[4];
				txtMinZ.Text = vals4.ToString("0.000");
				vals5 = vals[5];
				txtMaxZ.Text = vals5.ToString("0.000");
				return true;
			}

			return false;
		}

		// Called after the selected tab changes.
		private void tabRobotManager_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			// The event can carry a null tab; in that case the handler does nothing at all.
			Infragistics.Win.UltraWinTabControl.UltraTab tab = e.Tab;
			if (tab is object)
			{
				int tabIndex;
				bool isDataTabTemp;
				beldaTo.ecCore controller;

				// Any tab whose index comes after PointEditor in EPropPageIndex counts as a data
				// tab and gets the Apply, Clear, Restore and Defaults buttons. Reordering that
				// enum changes which tabs show them.
				isDataTabTemp = tab.Index > (int)EPropPageIndex.PointEditor;

				switch (tab.Index)
				{
					case (int)EPropPageIndex.PrimaryTab:
						{
							m_helpID = EHelpID.RobotMgrPanel;
							break;
						}

					case (int)EPropPageIndex.Jog:
						{
							m_helpID = EHelpID.RobotMgrJog;
							// While the form is loading, the Jog tab only sets its help topic. The
							// video, the refresh and the list filling happen only on a later
							// selection.
							if (!m_loading)
							{
								if (panVision.Visible)
								{
									EnableVideo(true);
									cmbCamera_SelectedIndexChanged(this, null);
									controller = AppMain;
									// Live video starts only when no controller tasks are running.
									if (!controller.Controller.TasksRunning)
									{
										controller.VisionGuide.ShowLive = true;
									}
								}
								Update(true);

								if (Robot.HasForceFiles && Robot.HasForceSensor)
								{
									// Force lists are skipped in Local and Joint jog modes and
									// filled in every other mode. Point lists are filled in all
									// cases.
									switch (Mode)
									{
										case EMode.Local:
										case EMode.Joint:
											{
												break;
											}
										default:
											{
												FillJogForceList(true);
												FillJogMotionForceLists(true);
												break;
											}
									}
								}
								FillJogPointList(true);
								FillJogMotionPointLists(true);
							}

							break;
						}
					case (int)EPropPageIndex.PointEditor:
						{
							m_helpID = EHelpID.RobotMgrPoints;
							break;
						}

					case (int)EPropPageIndex.ForceSensor:
						{
							m_helpID = EHelpID.RobotMgrForceSensor;
							break;
						}

					case (int)EPropPageIndex.Archs:
						{
							btnClear.Enabled = false;
							btnDefaults.Enabled = true;
							m_helpID = EHelpID.RobotMgrArch;
							break;
						}

					case (int)EPropPageIndex.Locals:
						{
							// Clear follows the Defined flag of the active row in the Locals grid.
							btnClear.Enabled = dgLocals.get_Points(dgLocals.ActiveRowIndex).Defined;
							btnDefaults.Enabled = false;
							m_helpID = EHelpID.RobotMgrLocals;
							break;
						}

					case (int)EPropPageIndex.Tools:
						{
							btnClear.Enabled = dgTools.get_Points(dgTools.ActiveRowIndex).Defined;
							btnDefaults.Enabled = false;
							m_helpID = EHelpID.RobotMgrTools;
							break;
						}

					case (int)EPropPageIndex.Arms:
						{
							btnClear.Enabled = CurrentArmDefined();
							btnDefaults.Enabled = false;
							m_helpID = EHelpID.RobotMgrArms;
							break;
						}

					case (int)EPropPageIndex.Pallets:
						{
							btnClear.Enabled = CurrentPalletDefined();
							btnDefaults.Enabled = false;
							m_helpID = EHelpID.RobotMgrPallets;
							break;
						}

					case (int)EPropPageIndex.ECPs:
						{
							btnClear.Enabled = dgECPs.get_Points(dgECPs.ActiveRowIndex).Defined;
							btnDefaults.Enabled = false;
							m_helpID = EHelpID.RobotMgrECP;
							break;
						}

					case (int)EPropPageIndex.Boxes:
						{
							btnClear.Enabled = CurrentBoxDefined();
							btnDefaults.Enabled = false;
							m_helpID = EHelpID.RobotMgrBoxes;
							break;
						}

					case (int)EPropPageIndex.Planes:
						{
							btnClear.Enabled = dgPlanes.get_Points(dgPlanes.ActiveRowIndex).Defined;
							btnDefaults.Enabled = false;
							m_helpID = EHelpID.RobotMgrPlanes;
							break;
						}

					case (int)EPropPageIndex.Weight:
						{
							btnClear.Enabled = false;
							btnDefaults.Enabled = true;
							m_helpID = EHelpID.RobotMgrWeight;
							break;
						}

					case (int)EPropPageIndex.Inertia:
						{
							btnClear.Enabled = false;
							btnDefaults.Enabled = true;
							m_helpID = EHelpID.RobotMgrInertia;
							break;
						}

					case (int)EPropPageIndex.Mass:
						{
							btnClear.Enabled = CurrentMassDefined();
							btnDefaults.Enabled = true;
							m_helpID = EHelpID.RobotMgrMass;
							break;
						}
					case (int)EPropPageIndex.ForceConstraints:
						{
							btnClear.Enabled = false;
							btnDefaults.Enabled = true;
							m_helpID = EHelpID.RobotMgrForceSensor;
							break;
						}

					case (int)EPropPageIndex.VRT:
						{
							btnClear.Enabled = CurrentVRTDefined();
							btnDefaults.Enabled = false;
							m_helpID = EHelpID.SetupCtrlrRS232;
							break;
						}

					case (int)EPropPageIndex.XYZLimits:
						{
							btnClear.Enabled = false;
							btnDefaults.Enabled = true;
							m_helpID = EHelpID.RobotMgrXYZ;
							txtMinX.Focus();
							break;
						}

					case (int)EPropPageIndex.JointLimits:
						{
							btnClear.Enabled = false;
							btnDefaults.Enabled = true;
							m_helpID = EHelpID.RobotMgrRange;
							txtRangeMinJ1.Focus();
							break;
						}

					case (int)EPropPageIndex.Home:
						{
							btnClear.Enabled = Robot.Homeset.Defined;
							btnDefaults.Enabled = true;
							m_helpID = EHelpID.RobotMgrHome;
							break;
						}
				}

				// Video is turned off on every tab except Jog, and Jog turns it back on above.
				if (tab.Index != (int)EPropPageIndex.Jog)
				{
					EnableVideo(false);
				}

				// Show the apply button on the selected tab.
				btnApply.Visible = isDataTabTemp;

				// Show the clear button on the selected tab.
				btnClear.Visible = isDataTabTemp;

				// Show the restore button on the selected tab.
				btnRestore.Visible = isDataTabTemp;

				// Show the defaults button on the selected tab.
				btnDefaults.Visible = isDataTabTemp;

				// The vision and force toolbar buttons are both enabled only while the Jog tab is
				// showing.
				bool visionTabSelected = (tab.Index == (int)EPropPageIndex.Jog);
				tbarMgr.Tools["btnVision"].SharedProps.Enabled = visionTabSelected;

				bool forceTabSelected = (tab.Index == (int)EPropPageIndex.Jog);
				tbarMgr.Tools["btnForce"].SharedProps.Enabled = forceTabSelected;
				// The expanded width applies only to Jog, and only when the vision or force panel
				// is visible. Every other tab shrinks the form back.
				if (m_jogAllowExpand)
				{
					if (tab.Index != (int)EPropPageIndex.Jog)
					{
						ExpandWidth(false);
					}
					else
					{
						if (panVision.Visible || panForce.Visible)
						{
							ExpandWidth(m_jogExpanded);
						}
					}
				}

				// Reposition various buttons depending on what UI language is currently in use
				int newLeft;

				// On the VRT tab the buttons are placed from the right edge of the tab page; on
				// other tabs they go just right of gboxTools. The margin is 18 scaled pixels for
				// non-Japanese captions, and 16 (VRT) or 14 (other tabs) for Japanese. All four
				// buttons share the same Left.
				if (ecCore.LangID != beldaNor.CCaptions.CAPTION_JAPANESE)
				{
					if (tab.Index == (int)EPropPageIndex.VRT)
					{
						newLeft = tabRobotManager.TabPageSize.Width - btnApply.Width - beldaNor.Utils.ScaleX(18);
					}
					else
					{
						tabIndex = gboxTools.Width + gboxTools.Left;
						newLeft = beldaNor.Utils.ScaleX(18) + tabIndex;
					}
				}
				else
				{
					if (tab.Index == (int)EPropPageIndex.VRT)
					{
						newLeft = tabRobotManager.TabPageSize.Width - btnApply.Width - beldaNor.Utils.ScaleX(16);
					}
					else
					{
						tabIndex = gboxTools.Width + gboxTools.Left;
						newLeft = beldaNor.Utils.ScaleX(14) + tabIndex;
					}
				}
				btnApply.Left = newLeft;
				btnRestore.Left = newLeft;
				btnDefaults.Left = newLeft;
				btnClear.Left = newLeft;

				// Runs last so the File and Edit commands match the tab that is now selected.
				UpdateGuiCmds();
			}
		}

		/// <summary>
		/// When the form closes, the vision display is detached, and the open point and force files
		/// are no longer marked as open in this window.
		/// </summary>
		private void frmRobotManager_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Close down video
			if (AppMain.VisionGuide.Enabled)
			{
				// The display is removed only when the vision guide is enabled.
				AppMain.VisionGuide.Vision.VideoDisplays.Remove(picVision.ID);
			}

			if ((object)m_currPointFile != null)
			{
				m_currPointFile.IsOpenInRobotManager = false;
			}
			if ((object)m_currForceFile != null)
			{
				m_currForceFile.IsOpenInRobotManager = false;
			}

			// The next statement is essential if the Robot Manager
			// is to be opened again after it has been closed.
			RobotManager.SetClosed(this);
		}

		#region Page - Panel
		// _txtWeight_TextChanged(): Called when the data in the control changes.
		private void txtWeight_TextChanged(object sender, EventArgs e)
		{
			// Text set by code while m_loading is true does not mark the data as changed; only
			// user edits do.
			if (!m_loading)
			{
				DataChanged();
			}
		}

		// Called when the "On" button is clicked.
		private void btnMotorOn_Click(object sender, EventArgs e)
		{
			// The button is disabled before queuing, so a repeated click cannot queue the same
			// command again. The motor on and off handlers differ only in the boxed bool passed as
			// Param2.
			btnMotorOn.Enabled = false;

			CGuiCmdQue cmd = new CGuiCmdQue();
			object motorOn = true;
			cmd.Command = CGuiCmdQue.EGuiCmds.RobotMgrMotor;
			cmd.Param1 = this;
			cmd.Param2 = motorOn;
			AppMain.CmdQue.AddQueCmd(cmd);
		}

		// Called when the "Off" button is clicked.
		private void btnMotorOff_Click(object sender, EventArgs e)
		{
			btnMotorOff.Enabled = false;

			CGuiCmdQue cmd = new CGuiCmdQue();
			object motorOn = false;
			cmd.Command = CGuiCmdQue.EGuiCmds.RobotMgrMotor;
			cmd.Param1 = this;
			cmd.Param2 = motorOn;
			AppMain.CmdQue.AddQueCmd(cmd);
		}

		// Called when the "High" button is clicked.
		private void btnPowerHigh_Click(object sender, EventArgs e)
		{
			// This works the same way as the motor buttons, with power High passing true and Low
			// passing false in Param2.
			btnPowerHigh.Enabled = false;

			CGuiCmdQue cmd = new CGuiCmdQue();
			object powerHigh = true;
			cmd.Command = CGuiCmdQue.EGuiCmds.RobotMgrPower;
			cmd.Param1 = this;
			cmd.Param2 = powerHigh;
			AppMain.CmdQue.AddQueCmd(cmd);
		}

		// Called when the "Low" button is clicked.
		private void btnPowerLow_Click(object sender, EventArgs e)
		{
			btnPowerLow.Enabled = false;

			CGuiCmdQue cmd = new CGuiCmdQue();
			object powerHigh = false;
			cmd.Command = CGuiCmdQue.EGuiCmds.RobotMgrPower;
			cmd.Param1 = this;
			cmd.Param2 = powerHigh;
			AppMain.CmdQue.AddQueCmd(cmd);
		}

		// Called when the "Free All" button is clicked.
		private void btnFreeAll_Click(object sender, EventArgs e)
		{
			// Free All and Lock All queue the same RobotMgrFreeAxes command. They differ only in
			// Param2 (true frees, false locks); both pass axisParam 0 as Param3.
			CGuiCmdQue cmd = new CGuiCmdQue();
			object freeAxes = true;
			object axisParam = 0;
			cmd.Command = CGuiCmdQue.EGuiCmds.RobotMgrFreeAxes;
			cmd.Param1 = this;
			cmd.Param2 = freeAxes;
			cmd.Param3 = axisParam;
			AppMain.CmdQue.AddQueCmd(cmd);
		}

		// Called when the "Lock All" button is clicked.
		private void btnLockAll_Click(object sender, EventArgs e)
		{
			CGuiCmdQue cmd = new CGuiCmdQue();
			object freeAxes = false;
			object axisParam = 0;
			cmd.Command = CGuiCmdQue.EGuiCmds.RobotMgrFreeAxes;
			cmd.Param1 = this;
			cmd.Param2 = freeAxes;
			cmd.Param3 = axisParam;
			AppMain.CmdQue.AddQueCmd(cmd);
		}

		// Called after the "Home" button is clicked.
		private void btnHome_Click(object sender, EventArgs e)
		{
			// Homing is queued only after the user answers Yes, and only then is the Home button
			// disabled.
			DialogResult ret = beldaNor.Utils.AskYesNo(beldaNor.CCaptions.GetCaption(405));
			if (ret == DialogResult.Yes)
			{
				btnHome.Enabled = false;
				CGuiCmdQue cmd = new CGuiCmdQue();
				cmd.Command = CGuiCmdQue.EGuiCmds.RobotMgrHome;
				cmd.Param1 = this;
				AppMain.CmdQue.AddQueCmd(cmd);
			}
		}
		#endregion Page - Panel
	}
}

/*
 * Handles the force monitor form's controls and timer, and saves and restores its settings in the
 * user registry under "Force Monitor". Most handlers only set shared flags such as m_updateGraphs,
 * m_updateData, m_liveStartEndChanged or m_stopLive. tmrUpdate_Tick acts on those flags: it pulls
 * new controller data, redraws the graphs on the selected tab, and rewrites the statistics grids.
 * The Shown handler restores the display and log-file options and only then enables tmrUpdate, so
 * no tick runs before the form is shown. FormClosing stops live reception and writes every setting
 * back to the registry. The display-mode radio buttons switch which configuration panels are
 * visible.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using beldaNor;
using System.Security.Principal;

namespace beldaTo
{
	internal partial class frmForceMonitor2 : Form
	{
		// Form event handling and utility methods.
		private void chkAxis2_CheckedChanged(object sender, EventArgs e)
		{
			// Make series visible.
			this.graphForce.Series[1].Visible = (this.chkAxis2 as CheckBox).Checked;

			// So it refreshes.
			m_updateGraphs = true;
		}


		/// <summary>
		/// Axes 2 and 3 map to series 1 and 2 of graphForce. Setting m_updateGraphs makes the next
		/// timer tick redraw the selected tab, so the change appears without an immediate Refresh
		/// call.
		/// </summary>
		private void chkAxis3_CheckedChanged(object sender, EventArgs e)
		{
			this.graphForce.Series[2].Visible = (this.chkAxis3 as CheckBox).Checked;
			m_updateGraphs = true;
		}


		/// <summary>
		/// Axes 4 to 6 map to series 0 to 2 of graphTorque, so the series index is the axis number
		/// minus four.
		/// </summary>
		private void chkAxis4_CheckedChanged(object sender, EventArgs e)
		{
			// Make series visible.
			this.graphTorque.Series[0].Visible = (this.chkAxis4 as CheckBox).Checked;

			// So it refreshes.
			m_updateGraphs = true;
		}


		private void chkAxis5_CheckedChanged(object sender, EventArgs e)
		{
			this.graphTorque.Series[1].Visible = (this.chkAxis5 as CheckBox).Checked;
			m_updateGraphs = true;
		}


		private void chkAxis6_CheckedChanged(object sender, EventArgs e)
		{
			this.graphTorque.Series[2].Visible = (this.chkAxis6 as CheckBox).Checked;
			m_updateGraphs = true;
		}


		/// <summary>
		/// Trigger source index 0 enables neither the level fields nor the step ID field. Indices 1
		/// to 6 enable the level fields and load their stored levels, and index 7 enables only the
		/// step ID.
		/// </summary>
		private void cmbSource_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.m_triggerIndex = this.cmbSource.SelectedIndex;

			bool fEnableStepID = (this.m_triggerIndex == 7);
			this.lblStepID.Enabled = fEnableStepID;
			this.txtStepID.Enabled = fEnableStepID;

			bool fEnableLevels = (this.m_triggerIndex > 0 && this.m_triggerIndex < 7);
			this.lblLowerLevel.Enabled = fEnableLevels;
			this.txtLowerLevel.Enabled = fEnableLevels;
			this.lblUpperLevel.Enabled = fEnableLevels;
			this.txtUpperLevel.Enabled = fEnableLevels;
			this.lblLowerLevelUnits.Enabled = fEnableLevels;
			this.lblUpperLevelUnits.Enabled = fEnableLevels;
			this.lblPercent.Enabled = fEnableLevels;
			this.lblTiming.Enabled = fEnableLevels;
			this.optInside.Enabled = fEnableLevels;
			this.optOutside.Enabled = fEnableLevels;

			if (this.m_triggerIndex > 0 && this.m_triggerIndex < 7)
			{
				// m_triggerLevels starts at source 1, so source 3 reads m_triggerLevels[2] and
				// shows its levels with three decimals, for example "1.500".
				int index = this.m_triggerIndex - 1;
				this.txtLowerLevel.Text = this.m_triggerLevels[index].LowerLevel.ToString("0.000");
				this.txtUpperLevel.Text = this.m_triggerLevels[index].UpperLevel.ToString("0.000");
			}
			else
			{
				// With no level-based source, both level boxes are blanked so that stale numbers
				// are not shown next to disabled fields.
				txtLowerLevel.Text = "";
				txtUpperLevel.Text = "";
			}

			// show proper units
			if (m_triggerIndex < 4)
			{
				// Indices 0 to 3 show force units and every index from 4 upward shows torque
				// units. Source 4 therefore shows torque units, and so does 7, even though its
				// level fields are disabled.
				this.lblLowerLevelUnits.Text = AppMain.ForceGuide.Force.ForceTargetUnits;
				this.lblUpperLevelUnits.Text = AppMain.ForceGuide.Force.ForceTargetUnits;
			}
			else
			{
				this.lblLowerLevelUnits.Text = AppMain.ForceGuide.Force.TorqueTargetUnits;
				this.lblUpperLevelUnits.Text = AppMain.ForceGuide.Force.TorqueTargetUnits;
			}
		}


		private void optInside_CheckedChanged(object sender, EventArgs e)
		{
			// Only optInside records the timing. When optOutside is checked, optInside's Checked
			// state changes and this handler stores false.
			this.m_triggerInside = this.optInside.Checked;
		}


		private void optOutside_CheckedChanged(object sender, EventArgs e)
		{

		}


		private void frmForceMonitor2_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Force data events are switched off before the monitor reports itself closed.
			EnableForceDataEvents(false);
			AppMain.ForceGuide.SetMonitorClosed();
		}


		private void btnStartLive_Click(object sender, EventArgs e)
		{
			// When live is active, the click goes straight to StopLive. Otherwise StartLive runs
			// first, and a status of -1 or 0 ends the handler there.
			if (m_liveActive == false)
			{
				int status = StartLive();

				if (status == -1)
					return;

				bool fLive = status == 0 ? false : true;

				if (!fLive)
					return;
			}

			StopLive();
		}


		private void frmForceMonitor2_Shown(object sender, EventArgs e)
		{
			// Any stored value other than "Log" or "Runtime", including the default, selects Live
			// mode. Setting Checked runs the matching CheckedChanged handler, which lays out the
			// panels.
			string modeString = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "DisplayMode", "Live");

			if (modeString == "Log")
				this.optLog.Checked = true;
			else if (modeString == "Runtime")
				this.optRuntime.Checked = true;
			else
				this.optLive.Checked = true;

			bool fSingleLogFile = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "SingleLogFile", true);

			if (fSingleLogFile)
				this.optSingleFile.Checked = true;
			else
				this.optMultipleFiles.Checked = true;

			// This chooses between individually listed log files and a whole folder when several
			// logs are loaded from disk.
			bool fLogDataFiles = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "IndividualLogFiles", true);

			// In case loading log data files from disk.
			if (fLogDataFiles)
                this.optLogDataFiles.Checked = true;
			else
				this.optLogDataFolder.Checked = true;

			// The timer is enabled only after the options above are set, so the first tick sees
			// the restored mode.
			this.tmrUpdate.Enabled = true;
			AppMain.ForceGuide.FM2ReceivingData = true;

			beldaNor.Utils.SetCursor(Cursors.Default);
		}


		private void frmForceMonitor2_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// The receiving state is copied before StopRecvLiveData runs, so the save prompt
				// reflects what was happening when closing began.
				m_closing = true;
				bool fReceivingLiveData = m_receivingLiveData;
				StopRecvLiveData();
				AppMain.ForceGuide.FM2ReceivingData = false;

				// If live data was being received, ask if they want to save it.
				if (fReceivingLiveData && beldaNor.Utils.AskYesNo(beldaNor.CCaptions.GetCaption(5723)) == DialogResult.Yes)
					this.btnSaveLiveRecord_Click(this, null);

				int robotIndex = this.cmbRobot.SelectedIndex;

				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "RobotIndex", robotIndex);

				string forceFileName;

				// Entry 0 of the force file list is stored as an empty string, and only later
				// entries are saved by their text.
				if (this.cmbForceFile.SelectedIndex > 0)
					forceFileName = this.cmbForceFile.Text;
				else
					forceFileName = "";

				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "ForceFile", forceFileName);

				int fmObjNumber;

				// -1 is saved when no force monitor object is selected; otherwise the selected
				// item's Number is saved.
				if (this.cmbForceMonObj.SelectedIndex >= 0)
				{
					frmForceMonitor2.SForceMonObjItem obj = (frmForceMonitor2.SForceMonObjItem)cmbForceMonObj.SelectedItem;
					fmObjNumber = obj.Number;
				}
				else
					fmObjNumber = -1;

				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "ForceMonObj", fmObjNumber);

				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "TriggerIndex", m_triggerIndex);
				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "TriggerStepID", m_triggerStepID);

				string inside;

				if (this.m_triggerInside)
					inside = "Inside";
				else
					inside = "Outside";

				// Timing is stored as the word "Inside" or "Outside". The level boxes are saved as
				// raw text, without being parsed.
				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "Timing", inside);
				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "TriggerLowerLevel", this.txtLowerLevel.Text);
				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "TriggerUpperLevel", this.txtUpperLevel.Text);
				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "Axis1Enabled", this.chkAxis1.Checked);
				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "Axis2Enabled", this.chkAxis2.Checked);
				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "Axis3Enabled", this.chkAxis3.Checked);
				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "Axis4Enabled", this.chkAxis4.Checked);
				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "Axis5Enabled", this.chkAxis5.Checked);
				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "Axis6Enabled", this.chkAxis6.Checked);


				string displayModeString;

				// These strings match the ones the Shown handler reads, so the same display mode
				// is restored next time.
				if (optLog.Checked)
					displayModeString = "Log";
				else if (optRuntime.Checked)
					displayModeString = "Runtime";
				else
					displayModeString = "Live";

				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "DisplayMode", displayModeString);
				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "Width", this.Width);
				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "Height", this.Height);

				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "LastMultiLogFileFolder", m_logFileFolder);
				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "RuntimeRobotIndex", this.cmbRTViewRobot.SelectedIndex);

				string fileName;

				if (this.cmbRTViewForceFile.SelectedIndex > 0)
					fileName = this.cmbRTViewForceFile.Text;
				else
					fileName = "";

				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "RuntimeForceFile", fileName);

				if (this.cmbRTViewForceMonObj.SelectedIndex >= 0)
				{
					frmForceMonitor2.SForceMonObjItem obj = (frmForceMonitor2.SForceMonObjItem)cmbRTViewForceMonObj.SelectedItem;
					fmObjNumber = obj.Number;
				}
				else
					fmObjNumber = -1;

				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "RuntimeForceMonObj", fmObjNumber);
				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "RuntimeSeqViewEnabled", m_runtimeSeqViewEnabled);
				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "RuntimeFMViewEnabled", this.chkFMRecordEnabled.Checked);

				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "SingleLogFile", (this.optSingleFile.Checked));
				beldaNor.Utils.SetUserRegistryValue("Force Monitor", "IndividualLogFiles", (this.optLogDataFiles.Checked));

				// Store last set of file paths
				beldaNor.Utils.SetUserRegistryValue("Force Monitor" + "\\LogFiles", "Count", m_multiIndividualLogFiles.Count);

				// Files are written as File1 to FileN under LogFiles, one-based. Three files, for
				// example, write File1, File2 and File3, and the Count written above tells a
				// reader how many entries belong to this set.
				for (int i = 0; i < m_multiIndividualLogFiles.Count; i++)
				{
					int index = i + 1;
					string regPath = String.Format("{0}\\LogFiles\\File{1}\\", "Force Monitor", index);
					beldaNor.Utils.SetUserRegistryValue(regPath, "Path", m_multiIndividualLogFiles[i].Path);
					beldaNor.Utils.SetUserRegistryValue(regPath, "Checked", m_multiIndividualLogFiles[i].Checked);
				}

				// The owner form gets the focus back, if there is one.
				Form parent = this.Owner;

				if (parent != null)
					parent.Focus();
			}
			catch (Exception exc)
			{
				// Any exception is logged and not rethrown, and e.Cancel is never set, so the form
				// still closes after a failure part-way through saving.
				ecCore.LogGUIError(exc);
			}
		}


		/// <summary>
		/// The steps run in a fixed order each tick: controller data, graph redraw, grid update,
		/// then the stop-live check.
		/// </summary>
		private void tmrUpdate_Tick(object sender, EventArgs e)
		{
			// Update from robot event if needed.
			if (m_newDataFromController)
				UpdateDataFromController();


			// Update tabs if needed.
			if (m_updateGraphs)
			{
				// Only the graphs on the selected tab are refreshed. A tab not listed here
				// refreshes nothing, yet m_updateGraphs is still cleared below.
				switch (tabViews.SelectedTab.Index)
				{
				case (int)ETabs.ForceLive:
					{
						this.graphForce.Refresh();
						this.graphTorque.Refresh();
						break;
					}

				case (int)ETabs.Position1DLive:
					{
						this.graphPos1DX.Refresh();
						this.graphPos1DY.Refresh();
						this.graphPos1DZ.Refresh();
						break;
					}

				case (int)ETabs.Position2DLive:
					{
						this.graphPos2DXY.Refresh();
						this.graphPos2DYZ.Refresh();
						this.graphPos2DXZ.Refresh();
						break;
					}

				case (int)ETabs.PositionDiffLive:
					{
						this.graphPosDiffX.Refresh();
						this.graphPosDiffY.Refresh();
						this.graphPosDiffZ.Refresh();
						break;
					}

				case (int)ETabs.ForceMulti:
					{
						this.graphFxMulti.Refresh();
						this.graphFyMulti.Refresh();
						this.graphFzMulti.Refresh();
						break;
					}

				case (int)ETabs.MomentMulti:
					{
						this.graphTxMulti.Refresh();
						this.graphTyMulti.Refresh();
						this.graphTzMulti.Refresh();
						break;
					}


				case (int)ETabs.Position2DMulti:
					{
						this.graph2DXYMulti.Refresh();
						this.graph2DYZMulti.Refresh();
						this.graph2DXZMulti.Refresh();
						break;
					}

				case (int)ETabs.PositionDiffMulti:
					{
						this.graphDiffXMulti.Refresh();
						this.graphDiffYMulti.Refresh();
						this.graphDiffZMulti.Refresh();
						break;
					}
				}

				Module1.bn++;
				m_updateGraphs = false;
			}

			// Every grid value is shown with three decimals, so 2.5 appears as "2.500".
			string dataFormat = "0.000";


			// Update data if needed.
			if (m_updateData)
			{
				// Update data table.
				if (m_forceData[0].Count == 0)
				{
					// When axis 0 has no samples, it stands for all axes. Columns 1 to 6 of all
					// four rows are blanked, and column 0 is left untouched.
					for (int col = 1; col <= 6; col++)
					{
						dgForce.Rows[EData.Current].Cells[col].Value = "";
						dgForce.Rows[EData.Average].Cells[col].Value = "";
						dgForce.Rows[EData.Minimum].Cells[col].Value = "";
						dgForce.Rows[EData.Maximum].Cells[col].Value = "";
					}
				}
				else
				{
					for (int axis = 0; axis < 6; axis++)
					{
						// Axis n is written to column n + 1 in the Current, Average, Minimum and
						// Maximum rows, so axis 2 fills column 3.
						int col = axis + 1;
						float value;
						value = m_forceData[axis].Value;
						dgForce.Rows[EData.Current].Cells[col].Value = value.ToString(dataFormat);
						value = m_forceData[axis].Average;
						dgForce.Rows[EData.Average].Cells[col].Value = value.ToString(dataFormat);
						value = m_forceData[axis].Minimum;
						dgForce.Rows[EData.Minimum].Cells[col].Value = value.ToString(dataFormat);
						value = m_forceData[axis].Maximum;

						dgForce.Rows[EData.Maximum].Cells[col].Value = value.ToString(dataFormat);
					}
				}


				// Update data table.
				if (m_pos1DData[0].Count == 0)
				{
					// The position table follows the same layout as the force table, with six axes
					// in columns 1 to 6.
					for (int col = 1; col <= 6; col++)
					{
						dgPos1D.Rows[EData.Current].Cells[col].Value = "";
						dgPos1D.Rows[EData.Average].Cells[col].Value = "";
						dgPos1D.Rows[EData.Minimum].Cells[col].Value = "";
						dgPos1D.Rows[EData.Maximum].Cells[col].Value = "";
					}
				}
				else
				{
					for (int axis = 0; axis < 6; axis++)
					{
						int col = axis + 1;
						float value;
						value = m_pos1DData[axis].Value;
						dgPos1D.Rows[EData.Current].Cells[col].Value = value.ToString(dataFormat);
						value = m_pos1DData[axis].Average;
						dgPos1D.Rows[EData.Average].Cells[col].Value = value.ToString(dataFormat);
						value = m_pos1DData[axis].Minimum;
						dgPos1D.Rows[EData.Minimum].Cells[col].Value = value.ToString(dataFormat);
						value = m_pos1DData[axis].Maximum;

						dgPos1D.Rows[EData.Maximum].Cells[col].Value = value.ToString(dataFormat);
					}
				}


				if (m_posDiffData[0].Count == 0)
				{
					// The position difference table has only three axes, so only columns 1 to 3
					// are used.
					for (int col = 1; col <= 3; col++)
					{
						dgPosDiff.Rows[EData.Current].Cells[col].Value = "";
						dgPosDiff.Rows[EData.Average].Cells[col].Value = "";
						dgPosDiff.Rows[EData.Minimum].Cells[col].Value = "";
						dgPosDiff.Rows[EData.Maximum].Cells[col].Value = "";
					}
				}
				else
				{
					for (int axis = 0; axis < 3; axis++)
					{
						int col = axis + 1;
						float value;
						value = m_posDiffData[axis].Value;
						dgPosDiff.Rows[EData.Current].Cells[col].Value = value.ToString(dataFormat);
						value = m_posDiffData[axis].Average;
						dgPosDiff.Rows[EData.Average].Cells[col].Value = value.ToString(dataFormat);
						value = m_posDiffData[axis].Minimum;
						dgPosDiff.Rows[EData.Minimum].Cells[col].Value = value.ToString(dataFormat);
						value = m_posDiffData[axis].Maximum;

						dgPosDiff.Rows[EData.Maximum].Cells[col].Value = value.ToString(dataFormat);
					}
				}

				// The flag is cleared only after all three tables are written.
				m_updateData = false;
			}

			// Check if stop live button was previously pressed.
			if (m_stopLive)
			{
				// The flag is cleared first, so each stop request shows its message at most once.
				m_stopLive = false;

				// Only if live perhaps from a controller button.
				if (m_liveActive)
					StopLive();

				// A build in cycle shows caption 5518 in place of the time-limit check.
				if (AppMain.Project.BuildInCycle)
				{
					beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(5518), MessageBoxIcon.Asterisk);
				}
				else
				{
					// LastTime is cut to whole seconds before the comparison. If MAX_LIVE_TIME
					// were 60, a LastTime of 59.8 would become 59 and meet the test, so the limit
					// message shows.
					float recordingTime = (int)m_graphDataLive.LastTime;

					if (recordingTime >= MAX_LIVE_TIME - 1)
						beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(4162), (int)MAX_LIVE_TIME), MessageBoxIcon.Asterisk);
				}
			}
		}


		private void txtLevel_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
			// These control characters pass through, so copy, cut, paste and backspace keep
			// working.
			case (char)3:   // Ctrl+C
			case (char)8:   // Backspace
			case (char)22:  // Ctrl+V
			case (char)24:  // Ctrl+X
				break;

			default:
				// Only numeric, period or negative sign for level.
				if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != "." && e.KeyChar.ToString() != "-")
					e.KeyChar = (char)0;
				break;
			}
		}


		private void frmForceMonitor2_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Cancelling the event stops the form's own help-button handling, and help is shown
			// directly.
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.ForceMonitor);
		}


		private void frmForceMonitor2_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppMain.ShowHelp(EHelpID.ForceMonitor);
		}


		private void btnResetSensor_Click(object sender, EventArgs e)
		{
			if (beldaNor.Utils.AskYesNo(string.Format(beldaNor.CCaptions.GetCaption(4203), m_sensorNumber)) == DialogResult.Yes)
			{
				// Sensor 2, for example, sends "FSet FS2.Reset" to the controller for
				// m_robotNumber. The reply goes into dummy, which is not read.
				string cmdString = string.Format("FSet FS{0}.Reset", m_sensorNumber);
				string dummy = null;
				AppMain.Controller.ExecSPELCmd(m_robotNumber, cmdString, ref dummy, true, true, false, 5000, false, 0);

				// Graph data is cleared only when live is not running.
				if (!m_liveActive)
					ClearGraphData();
			}
		}


		private void txtStepID_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
			case (char)3:   // Ctrl+C
			case (char)8:   // Backspace
			case (char)22:  // Ctrl+V
			case (char)24:  // Ctrl+X
				break;

			default:
				// Only numeric for stepID.
				if (!char.IsDigit(e.KeyChar))
					e.KeyChar = (char)0;
				break;
			}
		}


		private void optData_CheckedChanged(object sender, EventArgs e)
		{
			// The data is recalculated and the titles updated before m_updateData is set, so the
			// next tick writes the new values.
			CalcData();
			UpdateDataTitles();
			m_updateData = true;
		}


		private void optStartTime_CheckedChanged(object sender, EventArgs e)
		{
			if (this.optStartTime.Checked)
			{
				double c = m_graphDataLive.StartTime;
				float val;

				// An invalid start time is shown as 0. Otherwise the time is shown with one
				// decimal, so 12.34 becomes "12.3".
				if (c == INVALID_STARTENDTIME)
					val = 0;
				else
					val = (float)m_graphDataLive.StartTime;

				// Setting txtStart.Text runs txtStart_TextChanged, which sets
				// m_liveStartEndChanged unless m_loading is set.
				this.txtStart.Text = val.ToString("0.0");
				RefreshLiveData();
			}
		}


		private void optStartStepID_CheckedChanged(object sender, EventArgs e)
		{
			if (this.optStartStepID.Checked)
			{
				int startStepID = m_graphDataLive.StartStepID;

				int val;

				// A step ID of -1 means none is set and is shown as 0.
				if (startStepID != -1)
					val = startStepID;
				else
					val = 0;

				this.txtStart.Text = val.ToString();
				RefreshLiveData();
			}
		}


		private void optEndTime_CheckedChanged(object sender, EventArgs e)
		{
			if (this.optEndTime.Checked)
			{
				double c = m_graphDataLive.EndTime;
				float val;

				// End times follow the same rule as start times: an invalid time is shown as 0.
				if (c == INVALID_STARTENDTIME)
					val = 0;
				else
					val = (float)m_graphDataLive.EndTime;

				this.txtEnd.Text = val.ToString("0.0");
				RefreshLiveData();
			}
		}


		private void optEndStepID_CheckedChanged(object sender, EventArgs e)
		{
			if (this.optEndStepID.Checked)
			{
				int endStepID = m_graphDataLive.EndStepID;

				int val;

				if (endStepID != -1)
					val = endStepID;
				else
					val = 0;

				this.txtEnd.Text = val.ToString();
				RefreshLiveData();
			}
		}


		private void txtStart_TextChanged(object sender, EventArgs e)
		{
			// m_loading suppresses the change flag while the form sets fields itself.
			if (!m_loading)
			{
				int stepID;

				// In step ID mode, values above Int16.MaxValue are clamped, so typing 40000 leaves
				// "32767". Setting Text runs this handler again, but 32767 passes the test and the
				// loop ends.
				if (this.optStartStepID.Checked && int.TryParse(this.txtStart.Text, out stepID) && stepID > Int16.MaxValue)
					this.txtStart.Text = Int16.MaxValue.ToString();

				m_liveStartEndChanged = true;
			}
		}


		private void txtEnd_TextChanged(object sender, EventArgs e)
		{
			if (!m_loading)
			{
				int stepID;

				if (this.optEndStepID.Checked && int.TryParse(this.txtEnd.Text, out stepID) && stepID > Int16.MaxValue)
					this.txtEnd.Text = Int16.MaxValue.ToString();

				m_liveStartEndChanged = true;
			}
		}


		private void txtStart_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
			case (char)3:   // Ctrl+C
			case (char)8:   // Backspace
			case (char)22:  // Ctrl+V
			case (char)24:  // Ctrl+X
				break;

			// Enter applies the typed start at once, without waiting for another trigger.
			case (char)13:  // Enter
				RefreshLiveData();
				break;

			default:
				// Time mode accepts digits and a period, and step ID mode accepts digits only.
				if (this.optStartTime.Checked)
				{
					// Only numeric or period for time.
					if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != ".")
						e.KeyChar = (char)0;
				}
				else if (!char.IsDigit(e.KeyChar))
				{
					// Only numeric for stepID.
					e.KeyChar = (char)0;
				}
				break;
			}
		}


		private void txtEnd_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
			case (char)3:   // Ctrl+C
			case (char)8:   // Backspace
			case (char)22:  // Ctrl+V
			case (char)24:  // Ctrl+X
				break;

			// The end box mirrors the start box: Enter refreshes, and the allowed keys depend on
			// optEndTime.
			case (char)13:  // Enter
				RefreshLiveData();
				break;

			default:
				if (this.optEndTime.Checked)
				{
					// Only numeric or period for time.
					if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != ".")
						e.KeyChar = (char)0;
				}
				else if (!char.IsDigit(e.KeyChar))
				{
					// Only numeric for stepID.
					e.KeyChar = (char)0;
				}
				break;
			}
		}


		private void cmbSensor_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The sensor is applied only when robot entry 0 is selected. int.Parse throws if the
			// sensor text is not a whole number.
			if (this.cmbRobot.SelectedIndex == 0)
			{
				m_sensorNumber = int.Parse(this.cmbSensor.Text);
				// The force file handler is rerun with null event args so that it picks up the new
				// sensor.
				cmbForceFile_SelectedIndexChanged(this, null);
			}
		}


		private void optLive_CheckedChanged(object sender, EventArgs e)
		{
			if (this.optLive.Checked)
			{
				// Live mode hides the log-data and execution areas and shows the live controls.
				// SetGraphsForLive receives whether a live run is already active.
				SetDisplayMode(EDisplayMode.Live);
				// Set view accordingly.
				this.gboxConfigLogData.Visible = false; // Log Data config area
				this.gboxConfigExec.Visible = false;
				this.gboxConfig.Visible = true;  // Force Monitor Config area
				this.btnStartLive.Visible = true;
				this.btnResetSensor.Visible = true;
				this.panLiveRecord.Visible = true;
				this.panSingleLogFile.Visible = false;
				this.lblSingleLogFileTitle.Visible = false;
				UpdateTabDisplay();
				UpdateDataTitles();
				SetGraphsForLive(m_liveActive);
			}
		}


		private void optLog_CheckedChanged(object sender, EventArgs e)
		{
			if (this.optLog.Checked)
			{
				// m_loading is held true while the panels are switched, so text boxes changed
				// during the switch do not set m_liveStartEndChanged.
				m_loading = true;
                SetDisplayMode(frmForceMonitor2.EDisplayMode.Log);
				// Set view accordingly.
				this.gboxConfig.Visible = false;
				this.gboxConfigExec.Visible = false;
				this.gboxConfigLogData.Visible = true;  // Log Data config area
                this.btnStartLive.Visible = false;
				this.btnResetSensor.Visible = false;
				this.panLiveRecord.Visible = false;
				this.panRuntime.Visible = false;
				this.panSingleLogFile.Visible = false;
				m_loading = false;

				if (this.optSingleFile.Checked)
				{
					// Assume they don't want to reload the log file.
					if (string.IsNullOrEmpty(lblSingleLogFile.Text))
					{
						string lastFilePath = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "LastSingleLogFile", "");
						m_singleLogFilePath = lastFilePath;
						LoadSingleLogFile(lastFilePath, true);
					}
					else
					{
						// If a file is already shown, it is not reloaded; the panels are shown or
						// hidden according to whether that file was valid.
						this.lblSingleLogFileTitle.Visible = m_singleLogFileValid;
						this.panSingleLogFile.Visible = m_singleLogFileValid;
						this.gboxLogData.Enabled = m_singleLogFileValid;
					}

					SetGraphsForSingleLog();
				}
				else if (this.optMultipleFiles.Checked)
				{
					// Multiple files are loaded only once, while m_multiFilesLoaded is false.
					if (!m_multiFilesLoaded)
						LoadMultiLogFiles();
				}

				UpdateTabDisplay();
				UpdateDataTitles();
			}
		}


		private void optLogDataFolder_CheckedChanged(object sender, EventArgs e)
		{
			if (this.optLogDataFolder.Checked)
			{
				// Folder mode enables the folder controls and disables adding or removing single
				// files.
				lblLogDataFolder.Enabled = true;
				lblLogFileFolder.Enabled = true;
				btnLogFileFolder.Enabled = true;
				btnAddFile.Enabled = false;
				btnRemoveFile.Enabled = false;

				// Set Folder to m_logFileFolder
				this.lblLogFileFolder.Text = m_logFileFolder;

				// Fill the file list with all files in this folder
				FillLogFileListFromFolder();

				// Load the log files.
				LoadMultiLogFiles();
			}
		}
	}
}

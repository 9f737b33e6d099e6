/*
 * Prepares the force monitor window and keeps its robot, force file and monitor object choices
 * consistent. The Load handler runs in these steps: it resets the state flags, creates the graph
 * data buffers and the value grids, fills the combo boxes, and restores saved choices and sizes
 * from the user registry under "Force Monitor". It then places the window, turns on force data
 * events and clears m_loading. Changing the robot rebuilds the force file list, and changing the
 * force file rebuilds the monitor object list. Each of these selection handlers, like the monitor
 * object handler, stops live data reception if it was running and restarts it once the new state
 * is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using AxPropGrid70;
using AxProgEdit70;
using SpelParser70Lib;
using ProgEdit70;
using System.Threading;
using ecForce;
using Infragistics.Win.UltraWinTabControl;

namespace beldaTo
{
	internal partial class frmForceMonitor2 : System.Windows.Forms.Form
	{
		private void frmForceMonitor2_Load(Object sender, System.EventArgs e)
		{
			int i;

			// m_loading stays true until just before the closing resize call, so it covers every
			// selection change made while the controls are being filled.
			m_loading = true;
			this.Text = beldaNor.CCaptions.GetCaption(216);
			beldaNor.CCaptions.LoadCaptions(this.Controls);
            m_closing = false;
            m_liveStartEndChanged = false;
            m_logStartEndChanged = false;
            m_multiFilesLoaded = false;
            m_newDataFromController = false;
            m_singleLogFileValid = false;
            m_updateGraphs = false;
            m_updateData = false;


			m_triggerStepID = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "TriggerStepID", 0);
			txtStepID.Text = m_triggerStepID.ToString();

            m_stopLive = false;
            m_triggered = false;
            // 256 is the value the selection handlers derive for sensor 1 when no monitor object
            // is chosen (sensor number + 255).
            m_forceMonObjIndex = 256;
            m_dataUpdateDisabled = false;
			m_dataEventsEnabled = false;

            // Both editors are given the same Force object from the force guide, and each is
            // initialized after its Force is assigned.
            m_ctlForceEditor.Force = AppMain.Project.AppMain.ForceGuide.Force;
            m_ctlForceEditor.Initialize();
            m_ctlForceEditorRT.Force = AppMain.Project.AppMain.ForceGuide.Force;
            m_ctlForceEditorRT.Initialize();

			// Translation
            if (ecCore.LangID != 1)
            {
                // When the current language is not 1, only the save button is widened, and only if
                // the default language is 1. Language 1 also moves the sensor label and widens the
                // reset button.
                if (beldaNor.Utils.DefaultLangID == 1)
                    btnSaveLiveRecord.Width = 84;

            }
            else
            {
                lblSensor.Left = 160;
                btnResetSensor.Width = 132;
                btnSaveLiveRecord.Width = 84;
            }

            // Tabs 4 to 7 repeat the captions of tabs 0 to 3, except the second tab of each set:
            // 5431 on tab 1 and 5434 on tab 5.
            tabViews.Tabs[0].Text = beldaNor.CCaptions.GetCaption(5430);
            tabViews.Tabs[1].Text = beldaNor.CCaptions.GetCaption(5431);
            tabViews.Tabs[2].Text = beldaNor.CCaptions.GetCaption(5432);
            tabViews.Tabs[3].Text = beldaNor.CCaptions.GetCaption(5433);

            tabViews.Tabs[4].Text = beldaNor.CCaptions.GetCaption(5430);
            tabViews.Tabs[5].Text = beldaNor.CCaptions.GetCaption(5434);
            tabViews.Tabs[6].Text = beldaNor.CCaptions.GetCaption(5432);
            tabViews.Tabs[7].Text = beldaNor.CCaptions.GetCaption(5433);

            // Set up selected points.
            m_graphDataRuntime = new SGraphData();
            m_graphDataRuntime.UseCurPosData = true;
            m_graphDataRuntime.UseRefPosData = true;
            m_graphDataRuntime.UseDiffPosData = true;
            m_graphDataRuntime.UseForceData = true;
            m_graphDataRuntime.UseTorqueData = true;
            m_graphDataRuntime.Use2DPosData = true;
            // The runtime and live buffers reserve 300000 points each, and the single file buffer
            // reserves 30000. The 50 multi-file buffers below get their flags but no
            // InitGraphPoints call here.
            m_graphDataRuntime.InitGraphPoints(300000);

			m_graphDataLive = new SGraphData();
            m_graphDataLive.UseCurPosData = true;
            m_graphDataLive.UseRefPosData = true;
            m_graphDataLive.UseDiffPosData = true;
			m_graphDataLive.UseForceData = true;
			m_graphDataLive.UseTorqueData = true;
            m_graphDataLive.Use2DPosData = true;
            m_graphDataLive.InitGraphPoints(300000);

            m_graphDataSingleFile = new SGraphData();
            m_graphDataSingleFile.UseCurPosData = true;
            m_graphDataSingleFile.UseRefPosData = true;
            m_graphDataSingleFile.UseDiffPosData = true;
            m_graphDataSingleFile.UseForceData = true;
            m_graphDataSingleFile.UseTorqueData = true;
            m_graphDataSingleFile.Use2DPosData = true;
            m_graphDataSingleFile.InitGraphPoints(30000);

            // The multi-file set is a fixed array of 50 buffers.
            m_graphDataMultiFile = new SGraphData[50];
            for (int f = 0; f < 50; f++)
            {
                m_graphDataMultiFile[f] = new SGraphData();
                m_graphDataMultiFile[f].UseCurPosData = true;
                m_graphDataMultiFile[f].UseRefPosData = true;
                m_graphDataMultiFile[f].UseDiffPosData = true;
                m_graphDataMultiFile[f].UseForceData = true;
                m_graphDataMultiFile[f].UseTorqueData = true;
                m_graphDataMultiFile[f].Use2DPosData = true;
            }

            InitForceDisplay();
			InitPos1DDisplay();
            InitPos2DDisplay();
            InitPosDiffDisplay();
            InitForceMultiDisplay();
            InitTorqueMultiDisplay();
            InitPos2DMultiDisplay();
            InitPosDiffMultiDisplay();

            // Create log file object.
            m_logFile = new CFGLogFile(AppMain);
            // With ClearDataAfterSave false, recorded data stays in the log file object after a
            // save.
            m_logFile.ClearDataAfterSave = false;
            m_multiIndividualLogFiles = new List<SLogFileItem>();
            m_multiFolderLogFiles = new List<SLogFileItem>();

            btnStartLive.Text = beldaNor.CCaptions.GetCaption(5378);

			// Setup sensor number combo box.
			cmbSensor.Items.Clear();
            // Only enabled sensors 1 to 4 are listed, so a list position is not a sensor number.
            // For example, if only sensors 2 and 4 are enabled, index 0 holds 2.
            for (i = 1; i <= 4; i++)
            {
                if (AppMain.ForceGuide.IsForceSensorEnabled(i))
                    cmbSensor.Items.Add(i);
            }

			// Setup robot number combo box.
			cmbRobot.Items.Clear();
			// Index 0 is the caption 1501 placeholder. cmbRobot_SelectedIndexChanged treats it as
			// "no robot" and then lets the user pick the sensor directly.
			cmbRobot.Items.Add(beldaNor.CCaptions.GetCaption(1501));
            for (i = 1; i <= AppMain.Robots.Count; i++)
            {
                if (AppMain.Robots[i].HasForceSensor)
                    cmbRobot.Items.Add(i);
            }
            // The registry holds a list position, not a robot number. An out-of-range value falls
            // back to the first robot (index 1) when there is one, else to the placeholder. For
            // example, a saved 3 with only two items selects index 1.
            int robotNumberInList = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "RobotIndex", -1);
            if (robotNumberInList >= 0 && robotNumberInList < cmbRobot.Items.Count)
                cmbRobot.SelectedIndex = robotNumberInList;
            else if (cmbRobot.Items.Count > 1)
                cmbRobot.SelectedIndex = 1;
			else
				cmbRobot.SelectedIndex = 0;

            // Setup force file combo box.
            string forceFileName = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "ForceFile", "");
            if (!String.IsNullOrEmpty(forceFileName))
            {
                // The search starts at 1 to skip the placeholder, and the name match ignores case.
                // With no match, the selection made when the robot list was filled (the default
                // file or the placeholder) is kept.
                for (i = 1; i < cmbForceFile.Items.Count; i++)
                {
                    if (String.Compare(((beldaNor.SListItem)cmbForceFile.Items[i]).Text, forceFileName, true) == 0)
                    {
                        cmbForceFile.SelectedIndex = i;
                        break;
                    }
                }
            }

            // Setup force monitor object number.
            int forceMonObjNum = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "ForceMonObj", -1);
            if (forceMonObjNum > -1)
            {
                // Index 0 is skipped. The force file handler already selects item 0 whenever the
                // list has items, so a saved number equal to the first item still ends up
                // selected.
                for (i = 1; i < cmbForceMonObj.Items.Count; i++)
                {
                    if (((SForceMonObjItem)cmbForceMonObj.Items[i]).Number == forceMonObjNum)
                    {
                        cmbForceMonObj.SelectedIndex = i;
                        break;
                    }
                }
            }

			// Setup trigger controls.
            m_triggerLevels = new STriggerLevels[6];
			for (i = 0; i <= 2; i++)
			{
                m_triggerLevels[i].LowerLevel = -1000.0f;
                m_triggerLevels[i].UpperLevel = 1000.0f;
            }
			for (i = 3; i <= 5; i++)
			{
                m_triggerLevels[i].LowerLevel = -100.0f;
                m_triggerLevels[i].UpperLevel = 100.0f;
            }
			// Source list layout: 0 is the placeholder, 1 to 3 are FX, FY and FZ, 4 to 6 are TX,
			// TY and TZ, and 7 is StepID.
			cmbSource.Items.Clear();
			cmbSource.Items.Add(beldaNor.CCaptions.GetCaption(1501));
			cmbSource.Items.Add("FX");
			cmbSource.Items.Add("FY");
			cmbSource.Items.Add("FZ");
			cmbSource.Items.Add("TX");
			cmbSource.Items.Add("TY");
			cmbSource.Items.Add("TZ");
			cmbSource.Items.Add("StepID");
			int triggerIndex = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "TriggerIndex", 0);
            if (triggerIndex >= 0 && triggerIndex < cmbSource.Items.Count)
                cmbSource.SelectedIndex = triggerIndex;
			else
				cmbSource.SelectedIndex = 0;


			// Set up last used trigger levels.
			if (m_triggerIndex > 0)
			{
				string setting;
				if (m_triggerIndex < 4)
					setting = "-1000.000";
				else
					setting = "-100.000";

				setting = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "TriggerLowerLevel", setting);
				// An empty registry value leaves the text box as it is.
				if (!String.IsNullOrEmpty(setting))
					txtLowerLevel.Text = setting;
				
				if (m_triggerIndex < 4)
					setting = "1000.000";
				else
					setting = "100.000";

				setting = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "TriggerUpperLevel", setting);
				if (!String.IsNullOrEmpty(setting))
					txtUpperLevel.Text = setting;
			}

			// Set up runtime values.
			m_runtimeSeqViewEnabled = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "RuntimeSeqViewEnabled", true);
			// The sequence view flag is only kept in a field, while the force monitor record flag
			// goes straight to its check box. Both default to true.
			chkFMRecordEnabled.Checked = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "RuntimeFMViewEnabled", true);

			// Setup sensor number combo box.
			cmbRTViewSensor.Items.Clear();
            // The runtime view controls are filled the same way as the live ones above, from
            // registry values prefixed "Runtime".
            for (i = 1; i <= 4; i++)
            {
                if (AppMain.ForceGuide.IsForceSensorEnabled(i))
                    cmbRTViewSensor.Items.Add(i);
            }

			// Setup robot number combo box.
			cmbRTViewRobot.Items.Clear();
			cmbRTViewRobot.Items.Add(beldaNor.CCaptions.GetCaption(1501));
            for (i = 1; i <= AppMain.Robots.Count; i++)
            {
                if (AppMain.Robots[i].HasForceSensor)
                    cmbRTViewRobot.Items.Add(i);
            }
            // The same range check and fallback apply here as for the live robot list.
            robotNumberInList = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "RuntimeRobotIndex", -1);
            if (robotNumberInList >= 0 && robotNumberInList < cmbRTViewRobot.Items.Count)
                cmbRTViewRobot.SelectedIndex = robotNumberInList;
            else if (cmbRTViewRobot.Items.Count > 1)
                cmbRTViewRobot.SelectedIndex = 1;
			else
				cmbRTViewRobot.SelectedIndex = 0;

            // Setup force file combo box.
            forceFileName = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "RuntimeForceFile", "");
            if (!String.IsNullOrEmpty(forceFileName))
            {
                for (i = 1; i < cmbRTViewForceFile.Items.Count; i++)
                {
                    if (String.Compare(((beldaNor.SListItem)cmbRTViewForceFile.Items[i]).Text, forceFileName, true) == 0)
                    {
                        cmbRTViewForceFile.SelectedIndex = i;
                        break;
                    }
                }
            }

            // Setup force monitor object number.
            forceMonObjNum = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "RuntimeForceMonObj", -1);
            if (forceMonObjNum > -1)
            {
                for (i = 1; i < cmbRTViewForceMonObj.Items.Count; i++)
                {
                    if (((SForceMonObjItem)cmbRTViewForceMonObj.Items[i]).Number == forceMonObjNum)
                    {
                        cmbRTViewForceMonObj.SelectedIndex = i;
                        break;
                    }
                }
            }

            // Get list of individual log files from registry.
            int individualFileCount = beldaNor.Utils.GetUserRegistryValue("Force Monitor" + "\\LogFiles", "Count", 0);
            for (int file = 1; file <= individualFileCount; file++)
            {
                string key = String.Format("{0}\\LogFiles\\File{1}\\", "Force Monitor", file);
                string fileName = beldaNor.Utils.GetUserRegistryValue(key, "Path", "");
                bool selected = beldaNor.Utils.GetUserRegistryValue(key, "Checked", false);

                if (!String.IsNullOrEmpty(fileName) && System.IO.File.Exists(fileName))
                {
                    string title = beldaNor.Utils.ExtractFileName(fileName);
                    SLogFileItem lf = new SLogFileItem(file, fileName, title, selected);
                    m_multiIndividualLogFiles.Add(lf);
                }
            }

			// dgForce and dgPos1D each get six data entries and six empty value columns. The four
			// rows are labelled with captions 4227 to 4230 in the first column.
			m_forceData = new SForceData[6];
			for (i = 0; i < 6; i++)
				m_forceData[i] = new SForceData();

            dgForce.Columns[0].HeaderText = beldaNor.CCaptions.GetCaption(4226);

			string[] fituple = { beldaNor.CCaptions.GetCaption(4227), "", "", "", "", "", ""};
			dgForce.Rows.Add(fituple);
			fituple[0] = beldaNor.CCaptions.GetCaption(4228) ;
			dgForce.Rows.Add(fituple);
			fituple[0] = beldaNor.CCaptions.GetCaption(4229) ;
			dgForce.Rows.Add(fituple);
			fituple[0] = beldaNor.CCaptions.GetCaption(4230) ;
			dgForce.Rows.Add(fituple);

            m_pos1DData = new SForceData[6];
            for (i = 0; i < 6; i++)
                m_pos1DData[i] = new SForceData();

            dgPos1D.Columns[0].HeaderText = beldaNor.CCaptions.GetCaption(4226);

            string[] postuple = { beldaNor.CCaptions.GetCaption(4227), "", "", "", "", "", "" };
            dgPos1D.Rows.Add(postuple);
            postuple[0] = beldaNor.CCaptions.GetCaption(4228);
            dgPos1D.Rows.Add(postuple);
            postuple[0] = beldaNor.CCaptions.GetCaption(4229);
            dgPos1D.Rows.Add(postuple);
            postuple[0] = beldaNor.CCaptions.GetCaption(4230);
            dgPos1D.Rows.Add(postuple);

            // The position difference view has three data entries and three value columns, again
            // with the same four row captions.
            m_posDiffData = new SForceData[3];
            for (i = 0; i < 3; i++)
                m_posDiffData[i] = new SForceData();

            dgPosDiff.Columns[0].HeaderText = beldaNor.CCaptions.GetCaption(4226);

            string[] posdiffTuple = { beldaNor.CCaptions.GetCaption(4227), "", "", "" };
            dgPosDiff.Rows.Add(posdiffTuple);
            posdiffTuple[0] = beldaNor.CCaptions.GetCaption(4228);
            dgPosDiff.Rows.Add(posdiffTuple);
            posdiffTuple[0] = beldaNor.CCaptions.GetCaption(4229);
            dgPosDiff.Rows.Add(posdiffTuple);
            posdiffTuple[0] = beldaNor.CCaptions.GetCaption(4230);
            dgPosDiff.Rows.Add(posdiffTuple);

            // DataGrid values have now been set. 

            // Radio buttons.
            optStartTime.Checked = true;
            optEndTime.Checked = true;

            // The data group and the save-record group start disabled.
            gboxData.Enabled = false;
            gboxSaveLiveRecord.Enabled = false;

            optStartTimeLog.Checked = true;
            optEndTimeLog.Checked = true;

            // Set up grid heights and form size depending on the language.
            int langID = ecCore.LangID;
            // Languages 1, 4 and 5 get 99-pixel grids and a 532 by 606 form. Any other language
            // gets them only when the default language is one of those three. All remaining cases
            // keep the designer sizes.
            if (langID == 1)
            {
                dgForce.Height = 99;
                dgPos1D.Height = 99;
                dgPosDiff.Height = 99;
                this.Size = new System.Drawing.Size(532, 606);
            }
            else if (langID == 4 || langID == 5)
            {
                dgForce.Height = 99;
                dgPos1D.Height = 99;
                dgPosDiff.Height = 99;
                this.Size = new System.Drawing.Size(532, 606);
            }
            else
            {
                if (beldaNor.Utils.DefaultLangID == 1 ||
                    beldaNor.Utils.DefaultLangID == 4 ||
                    beldaNor.Utils.DefaultLangID == 5)
                {
                    dgForce.Height = 99;
                    dgPos1D.Height = 99;
                    dgPosDiff.Height = 99;
                    this.Size = new System.Drawing.Size(532, 606);
                }
            }

            // Set up the same location for all groupboxes.
            gboxConfigLogData.Location = gboxConfig.Location;
            gboxConfigExec.Location = gboxConfig.Location;
            gboxLogSingleFile.Parent = gboxConfigLogData;
            gboxLogSingleFile.Location = gboxLogMultiFiles.Location;
            panSingleLogFile.Parent = panTitle;
            panSingleLogFile.Location = panLiveRecord.Location;
            panRuntime.Parent = panTitle;
            panRuntime.Location = panLiveRecord.Location;

            panRuntime.Tag = false;
            panLiveRecord.Left = 0;
            panRuntime.Left = 0;
            panSingleLogFile.Left = 0;
            lblSingleLogFileTitle.Text = "";

            // Scale the form and its controls.
            beldaNor.Utils.MyPerformScaling(this);

            // Restore the last form size, with a minimum size.
            int cy = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "Height", 676);
            int cx = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "Width", 900);
            if (cx < 900)
                cx = 900;
            if (cy < 676)
                cy = 676;

            this.MinimumSize = beldaNor.Utils.ScaleSize(200, 200);
            this.Size = new System.Drawing.Size(cx, cy);

            // If an event form is active, center on the screen; otherwise
            // center on the main form when it is visible in configure mode.
            if (AppMain.GUIBuilder.GUI.LastEventForm != null)
            {
                beldaNor.Utils.CenterOnScreen(this);
            }
            else if (AppMain.StartMode == beldaNor.EStartMode.Program && AppMain.MainForm.Visible)
            {
                AppMain.CenterOnMainForm(this);
            }
            else
            {
                beldaNor.Utils.CenterOnScreen(this);
            }

            if (OwnerHwnd == 0)
            {
                // If we are using an event form, then the message form should be brought to the
                // front (it is behind the event form otherwise)
                if (AppMain.GUIBuilder.GUI.LastEventForm != null)
                {
                    beldaNor.Utils.SetForegroundWindow(this.Handle.ToInt32());
                }
            }
            else
            {
                // Index -8 in Win32 SetWindowLong sets the owner window, here the handle passed in
                // OwnerHwnd.
                beldaNor.Utils.SetWindowLong(this.Handle.ToInt32(), -8, OwnerHwnd);
            }

            // Force data events are turned on while m_loading is still true.
            EnableForceDataEvents(true);

            string timing = "Inside";
            // Only the exact stored value "Inside" selects the inside option. Any other stored
            // value selects the outside option.
            if (beldaNor.Utils.GetUserRegistryValue("Force Monitor", "Timing", timing) == timing)
                optInside.Checked = true;
            else
                optOutside.Checked = true;

			// Only the interval is set here. The timer is not started by this method.
			tmrUpdate.Interval = 300;

            m_graphLineThickness = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "GraphLineThickness", 1);
            // If no folder is saved, the default is the "force" folder under the application path.
            m_logFileFolder = beldaNor.Utils.GetUserRegistryValue("Force Monitor", "LastMultiLogFileFolder", ecCore.AppDriveAndPath + "force");

            m_loading = false;

            // Do stuff that must be done after initialization is complete.
            frmForceMonitor2_Resize(this, null);
        }

        /// <summary>
        /// Rebuilds the force file list for the chosen robot and derives m_robotNumber,
        /// m_sensorNumber and, when no robot is chosen, m_forceMonObjIndex. It also selects either
        /// the default file or the placeholder.
        /// </summary>
        private void cmbRobot_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			int f, def = -1;
            CProject project = AppMain.Project;
			// The live state is captured first so that reception is restarted at the end only if
			// it was running on entry.
			bool wasReceivingLiveData = m_receivingLiveData;

			// Clear the force file combo box items.
			cmbForceFile.Items.Clear();
			// Sorting is on while files are added and off before the placeholder is inserted, so
			// the files appear in name order and the placeholder stays at index 0.
			cmbForceFile.Sorted = true;

            // Stop receiving live data.
            if (wasReceivingLiveData)
                 StopRecvLiveData(); 
		
			// With no robot, the sensor is chosen by the user. If nothing is selected, the first
			// listed sensor is taken, and its number is parsed from the combo box text.
			if (cmbRobot.SelectedIndex == 0)
			{
				m_robotNumber = 0;
				cmbSensor.Enabled = true;
                if (cmbSensor.SelectedIndex < 0)
                    cmbSensor.SelectedIndex = 0;
                m_sensorNumber = int.Parse(cmbSensor.Text);

				// Sensor 1 gives 256 and sensor 4 gives 259. This is the index used when no
				// monitor object is chosen.
				m_forceMonObjIndex = m_sensorNumber + 255;

                // Add all VW files for selected sensor number to combo box.
				if (project.IsOpen)
				{
                    for (f = 0; f < project.ForceFiles.Count; f++)
					{
						CForceFile forceFile = AppMain.Project.ForceFiles[f];

						// Only robot number 0 files are listed here. def stays -1, so the
						// placeholder ends up selected.
						if (forceFile.RobotNumber == 0) // Virtual world only
						{
                            cmbForceFile.Items.Add(new beldaNor.SListItem(forceFile.FileName, f));
						}
					}
				}
			}
			else
			{
				m_robotNumber = int.Parse(cmbRobot.Text);

				// With a robot chosen, the sensor comes from that robot and the combo box only
				// shows it. If that sensor is not listed, the selection is left unchanged.
				cmbSensor.Enabled = false;
                m_sensorNumber = AppMain.Robots[m_robotNumber].ForceSensor.Number;
                for (f = 0; f < cmbSensor.Items.Count; f++)
				{
                    if ((int)cmbSensor.Items[f] == m_sensorNumber)
                    {
                        cmbSensor.SelectedIndex = f;
                        break;
                    }
				}
				
				// Add all R/W files for selected robot and sensor number to combo box.
				if (project.IsOpen)
				{
                    for (f = 0; f < project.ForceFiles.Count; f++)
					{
						CForceFile forceFile = AppMain.Project.ForceFiles[f];

						// Files for robot 0 and for this robot are listed. If more than one is
						// marked default, the last one in project order wins.
						if (forceFile.RobotNumber == 0 || forceFile.RobotNumber == m_robotNumber)
						{
                            cmbForceFile.Items.Add(new beldaNor.SListItem(forceFile.FileName, f));
							if (forceFile.IsDefault)
								def = f;
						}
					}
				}
			}

			cmbForceFile.Sorted = false;
            cmbForceFile.Items.Insert(0, new beldaNor.SListItem(beldaNor.CCaptions.GetCaption(1501), 0));
			// def stays -1 when no listed file is marked default, and then the placeholder is
			// selected.
			if (def < 0)
				cmbForceFile.SelectedIndex = 0;
			else
			{
				// def is a project file index stored as an item's Value. Sorting changed the item
				// positions, so the matching position is searched for instead of used directly.
				for (f = 1; f < cmbForceFile.Items.Count; f++)
				{
					if (((beldaNor.SListItem)cmbForceFile.Items[f]).Value == def)
					{
						cmbForceFile.SelectedIndex = f;
						break;
					}
				}
			}

			// Reception restarts only after the new robot, sensor and file selection are in place.
			if (wasReceivingLiveData)
                 StartRecvLiveData(); 
		}

		/// <summary>
		/// Loads the selected force file into m_ctlForceEditor and lists its defined monitors for
		/// the current sensor. Without a file or a matching monitor, it falls back to the
		/// sensor-based index.
		/// </summary>
		private void cmbForceFile_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			ecForce.CFCMonitor fcMon;
			CForceFile forceFile;
			bool wasReceivingLiveData = m_receivingLiveData;

			// Clear the old items from the monitor object combo box.
			cmbForceMonObj.Items.Clear();

            // Stop receiving live data.
            if (wasReceivingLiveData)
                 StopRecvLiveData(); 

            // Index 0 is the placeholder, so only a real file is looked up. The lookup matches the
            // project file name to the combo box text, ignoring case.
            if (cmbForceFile.SelectedIndex > 0)
            {
                // Find the selected force file object.
                string forceFileName = cmbForceFile.Text;
                foreach (CForceFile ff in AppMain.Project.ForceFiles)
                {
                    if (String.Compare(ff.FileName, forceFileName, true) == 0)
                    {
                        forceFile = ff;

                        // Get force file monitor info.
                        m_ctlForceEditor.LoadFile(AppMain.Project.ProjectDir + forceFile.FileName);
                        ecForce.CFCMonitor[] fcMons = m_ctlForceEditor.ForceMonitors;
                        for (int f = 0; f < fcMons.Length; f++)
                        {
                            fcMon = fcMons[f];
                            // Only monitors that are defined and attached to m_sensorNumber are
                            // listed. For that reason the sensor must already be set by the robot
                            // handler.
                            if (fcMon.Defined && fcMon.ForceSensor == m_sensorNumber)
                                cmbForceMonObj.Items.Add(new SForceMonObjItem(fcMon.Number, fcMon.Label));
                        }

                        // Selecting the first item leaves m_forceMonObjIndex to be set from that
                        // monitor's number by the monitor handler.
                        if (cmbForceMonObj.Items.Count > 0)
                        {
                            cmbForceMonObj.SelectedIndex = 0;
                            cmbForceMonObj.Enabled = true;
                        }

                        break;
                    }
                }
            }

			// This also covers a file with no monitors for this sensor, and a name that matched no
			// project file. Either way the list is empty, the combo box is disabled and the index
			// falls back to sensor + 255.
			if (cmbForceFile.SelectedIndex == 0 || cmbForceMonObj.Items.Count == 0)
			{
				cmbForceMonObj.Enabled = false;
				m_forceMonObjIndex = m_sensorNumber + 255;
			}

            // Resume receiving live data.
            if (wasReceivingLiveData)
                 StartRecvLiveData(); 
		}

		/// <summary>
		/// Takes the selected monitor's number as m_forceMonObjIndex, pausing and resuming live
		/// reception around the change.
		/// </summary>
		private void cmbForceMonObj_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
            bool wasReceivingLiveData = m_receivingLiveData;

            // Stop receiving live data.
            if (wasReceivingLiveData)
                StopRecvLiveData();

            SForceMonObjItem fm = (SForceMonObjItem)cmbForceMonObj.SelectedItem;
			m_forceMonObjIndex = fm.Number;

            // Resume receiving live data.
            if (wasReceivingLiveData)
                 StartRecvLiveData(); 
		}

		/// <summary>
		/// Shows or hides the first force graph series and sets m_updateGraphs, so the graphs are
		/// redrawn later rather than here.
		/// </summary>
		private void chkAxis1_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			graphForce.Series[0].Visible = chkAxis1.Checked;
            m_updateGraphs = true;
		}

	}	// end frmForceMonitor2 class
}

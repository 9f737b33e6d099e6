/*
 * A three-step firmness wizard: the user teaches an approach point, runs a set of trials whose
 * gains are spread between two trackbar thumbs, and then reaches a finish page with previous and
 * new values. Moving the thumbs or changing the trial count goes through GetTrialParams, which
 * turns a trial index into a gain, mass and damper, and UpdateTrialData, which writes those gains
 * into the grid and the range label. The Execute button checks the tool, the force inputs, the
 * motors and the axes. It then stores the current position, resets the force sensor, deletes and
 * rebuilds a temporary force control, and hands the form itself to frmImpWizFGExec.Execute. Graph
 * redraws are requested through m_updateGraph and done by the 200 ms timer, which also closes the
 * form when the controller disconnects. m_step runs from 1 to NUM_OF_STEPS, and the selected tab
 * is always Tabs[m_step - 1].
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace beldaTo
{
    /// <summary>
    /// Summary description for frmImpWizFG.
    /// </summary>

    partial class frmImpWizFG : System.Windows.Forms.Form
    {

        public ecCore AppMain;
        /// <summary>
        /// The force-guide object being tuned; GetTrialParams reads its Sequence and
        /// btnExecute_Click reads its tool number and target-force units.
        /// </summary>
        public ecForce.CFGObject FGObject;
        /// <summary>
        /// Chooses the trial formula in GetTrialParams: the mass properties use one set of base
        /// constants and every other property uses another.
        /// </summary>
        public ecForce.EForceProps PropCode;
        public static int FGIMPWIZ_FCNUMBER = 1006;
        /// <summary>
        /// Used to build the "FDel FC" command in btnExecute_Click; it shares its value with
        /// FGIMPWIZ_FCNUMBER.
        /// </summary>
        public static int FGIMPWIZ_FTNUMBER = 1006;
        /// <summary>
        /// Passed, narrowed to short, when monitor data is stopped in StopRecvMonitorData.
        /// </summary>
        public static int FGIMPWIZ_FMNUMBER = 267;
        public static int FGIMPWIZ_FCSNUMBER = 69;

        /// <summary>
        /// Upper bound for m_step; btnNext_Click stops advancing once m_step reaches it.
        /// </summary>
        private static int NUM_OF_STEPS = 3;

        private enum EForceAxis 
        {
            Fx = 1,
            Fy = 2,
            Fz = 3,
            Tx = 4,
            Ty = 5,
            Tz = 6
        }
        private EForceAxis m_forceAxis;
        int m_currentTrial;
        int m_dataIndex;
        int m_fmObjIndex;

        double m_initMass;          // Stiffness gain: Tool.Mass, Stiffness axis: Tool.Damper
        double m_initDamper;        // Computed from m_initMass
        double m_maxForce;
        /// <summary>
        /// Bounds that btnExecute_Click applies to the target force.
        /// </summary>
        double m_minForce;
        double m_maxMaxForce;
        /// <summary>
        /// Bounds for the max force. For a negative target force they are compared the other way
        /// round, so m_maxMaxForce becomes the lower end.
        /// </summary>
        double m_minMaxForce;

        bool m_monitorForce;
        double m_selectedValue;

        int m_numberOfTrials;      // Range number of trials
        double m_rangeMax;          // Range values
        double m_rangeMin;
        int m_rangePos1;           // Current takbar values
        int m_rangePos2;           // for thumb1 and thumb2.
        /// <summary>
        /// Compared with FGObject.Force.ForceTargetUnits to pick the caption of the range error
        /// message.
        /// </summary>
        string m_rangeUnits;       // Displayed units shown for range.Could be mm/° or N/Nm

        bool m_receivingData;
        bool m_recording;

        int m_robotNumber;
        /// <summary>
        /// One-based wizard step; it also indexes m_stepsComplete.
        /// </summary>
        int m_step;
        bool[] m_stepsComplete;
        beldaNor.CRobotPoint m_startPoint;  // declared in beldaNor.dll
        bool m_stopRecording;

        int m_timePerTrial;
        /// <summary>
        /// Set by any code that changes graph data; tmrUpdate_Tick redraws once and clears it, so
        /// several changes in one 200 ms interval cost only one refresh.
        /// </summary>
        bool m_updateGraph;


        public frmImpWizFG()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public int CurrentTrial
        {
            get { return m_currentTrial; }
            // Writable so that code outside the form can move through the trials.
            set { m_currentTrial = value; }
        }

        public int NumberOfTrials
        {
            get { return m_numberOfTrials; }
        }

        public double RangeMax
        {
            get { return m_rangeMax; }
        }

        public double RangeMin
        {
            get { return m_rangeMin; }
        }

        public beldaNor.CRobotPoint StartPoint
        {
            get { return m_startPoint; }
        }

        public int Thumb1Pos
        {
            // Read straight from the trackbar, not from m_rangePos1, so the value is current even
            // if no thumb event has been handled.
            get { return (tbStiffGainRange.Thumb1Pos); }
        }

        public int Thumb2Pos
        {
            get { return (tbStiffGainRange.Thumb2Pos); }
        }

        public int TimePerTrial
        {
            get { return m_timePerTrial; }
        }

        //----------------------------
        //   Test segment functions  
        //-----------------------------


        public int GetTrialParams(int trialIndex, ref float mass, ref float damper, ref float gain)
		{
			//---------------------------------------------------------------------------
			// This function determines the gain and the corresponding mass and damper 
			// values for the current trial. Note that if this function is called multiple
			// times for the same trial, it returns the same gain, mass and damper values. 
			//
			// Parameter	Type		Description
			// trialIndex   int         Trial index ( 0 to m_numberOfTrials-1 )
			// mass			float(ref) Current selected mass
			// damper		float(ref) Current selected damper
			// gain			float(ref) Current selected gain
			//---------------------------------------------------------------------------
			
			ecForce.EForceProps			prop;
			float						BaseGain;
			float						BaseMass;
			float  						BaseDamper;
			double						IncrementValue;
			int  						VLossSet;
			float                       TempGain;
			double						fValue;
			int							iValue;	 	
			
			ecForce.CFGSequence			sequence = FGObject.Sequence;	
			prop = PropCode;	//To prevent warning on case statements below
			
			// VLossSet is 0 for the seven mass properties and 1 for all others; both the base
			// constants and the mass scaling below depend on it.
			switch (prop) {
				case ecForce.EForceProps.EFMASS: 
				case ecForce.EForceProps.EFMASSFX: 
				case ecForce.EForceProps.EFMASSFY: 
				case ecForce.EForceProps.EFMASSTX: 
				case ecForce.EForceProps.EFMASSFZ: 
				case ecForce.EForceProps.EFMASSTY: 
				case ecForce.EForceProps.EFMASSTZ: 
				{
					VLossSet = 0;	
					break;
				}
				default: {
					VLossSet = 1;	
					break;
				}
				
			}

            // Spreads the trials evenly between the thumbs, so the first trial falls on Thumb1Pos
            // and the last on Thumb2Pos. Example: thumbs 0 and 10 with 4 trials give an increment
            // of 10/3 ≈ 3.333.
            IncrementValue = (double)(tbStiffGainRange.Thumb2Pos - tbStiffGainRange.Thumb1Pos) / (m_numberOfTrials - 1);
			fValue = trialIndex * IncrementValue;
			
			// Adding or subtracting 0.5 by sign, followed by the truncating int cast, rounds half
			// away from zero. Example: 6.667 + 0.5 = 7.167 gives 7, and -2.6 - 0.5 = -3.1 gives
			// -3.
			if (tbStiffGainRange.Thumb1Pos + fValue > 0) {
				fValue = tbStiffGainRange.Thumb1Pos + fValue + 0.5;
			} else {
				fValue = tbStiffGainRange.Thumb1Pos + fValue - 0.5;
			}
			
			iValue = (int) fValue;

			//We need to know the robot type to select the base gain
			beldaNor.SolneLinSubType subType = sequence.Force.RCIF.get_RobotSubType(sequence.RobotNumber);

			if (VLossSet == 0) 
			{
				// Robots whose sub type is None get a different base gain and base mass than other
				// sub types; the damper bound is the same for both.
				if (subType == beldaNor.SolneLinSubType.None)
				{
					BaseGain = 9.255f;	
					BaseMass = 0.5f;	
					BaseDamper = 200f;	
				}
                else
				{
					BaseGain = 7.295f;	
					BaseMass = 0.1f;	
					BaseDamper = 200f;	
				}
            } else {
				BaseGain = 6.02f;	
				BaseMass = 100.0f;	
				BaseDamper = 1000000.0f;	
            }
			
			// Gain doubles every BaseGain trackbar steps from BaseMass. Example with VLossSet 1:
			// 100 × 2^(7/6.02) ≈ 100 × 2.24 ≈ 224 for iValue 7.
			TempGain = (float) (Math.Pow(Math.Pow(2, 1 / (double)BaseGain), iValue) * BaseMass);
			gain = TempGain;
            // Clamps the gain to the interval [BaseMass, BaseDamper], so negative steps end up at
            // BaseMass and very high steps end up at BaseDamper; the gain ref receives the clamped
            // value.
            if (TempGain < BaseMass)
            {
            	gain = BaseMass;
            }
            else if (TempGain > BaseDamper)
            {
                gain = BaseDamper;
            }

            if (VLossSet == 0) 
            {
				mass = (float)(gain);
			} else {
				// For the non-mass properties the mass is ten times the gain, so 224 gives 2240;
				// the damper always equals the gain.
				mass = (float) (gain * 10.0);
			}

            {
				damper = gain;
			}

            // Always returns 0; callers rely only on the ref outputs.
            return 0;
		}

        public int StartRecording()
        {
            // The sample index is reset before the monitor feed starts, so the first sample of a
            // trial lands at index 0.
            m_dataIndex = 0;
            //Start receiving data from the robot
            StartRecvMonitorData();
            m_recording = true;
            
            return 0;
        }

        public int StopRecording()
        {
            // The recording flag is cleared before the feed is stopped.
            m_recording = false;
            StopRecvMonitorData();
            return 0;
        }

        /// <summary>
        /// Checks only that both force boxes parse as numbers and warns about the first one that
        /// does not; range checks are done in btnExecute_Click.
        /// </summary>
        private bool CheckOKToExecute()
        {
            double dVal;

            if (!double.TryParse(txtPressForce.Text, out dVal))
            {
                beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(5416), MessageBoxIcon.Warning);
                return false;
            }
            if (!double.TryParse(txtMaxForce.Text, out dVal))
            {
                beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(5417), MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        private void ClearGraphData()
        {
            m_dataIndex = 0;
            // Empties every series, not just the visible ones, and does not redraw; callers set
            // m_updateGraph so the timer refreshes the plot.
            for (int i = 0; i < graphResults.Series.Count; i++)
            {
                graphResults.Series[i].DataCount = 0;
            }
        }

        private void InitTrialGrid()
        {
            Infragistics.Win.Appearance appearance;
            System.Data.DataTable dt;
            Infragistics.Win.UltraWinGrid.UltraGridBand band;

            beldaNor.Utils.InitGridAppearance(dgTrials);

            //Initialize the data table
            dt = new System.Data.DataTable("TableTrials");

            System.Data.DataColumn column;

            // Column order matters: dgTrials_CellChange treats index 2 as "View", and
            // dgTrials_AfterRowActivate parses "Value" as a string.
            column = new System.Data.DataColumn("Trial", typeof(System.Int32));
            dt.Columns.Add(column);

            column = new System.Data.DataColumn("Value", typeof(System.String));
            dt.Columns.Add(column);

            column = new System.Data.DataColumn("View", typeof(System.Boolean));
            dt.Columns.Add(column);

            //Set the data source
            dgTrials.DataSource = dt;

            //Store text appearance
            appearance = new Infragistics.Win.Appearance();
            appearance.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance.TextVAlign = Infragistics.Win.VAlign.Middle;

            //General column setup
            band = dgTrials.DisplayLayout.Bands[0];
            Infragistics.Win.UltraWinGrid.UltraGridColumn columnOld;
            columnOld = band.Columns[0];
            columnOld.CellAppearance = appearance;
            columnOld.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            columnOld.Header.Caption = beldaNor.CCaptions.GetCaption(5418);
            // Column widths depend on whether ecCore.LangID equals 1, so captions of different
            // lengths still fit.
            if (ecCore.LangID != 1)
                columnOld.Width = 40;
            else
                columnOld.Width = 32;

            columnOld = band.Columns[1];
            columnOld.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            columnOld.Header.Caption = beldaNor.CCaptions.GetCaption(5419);
            columnOld.CellAppearance = appearance;
            if (ecCore.LangID != 1)
                columnOld.Width = 60;
            else
                columnOld.Width = 68;

            columnOld = band.Columns[2];
            columnOld.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            columnOld.CellAppearance = appearance;
            columnOld.Header.Caption = beldaNor.CCaptions.GetCaption(5420);
            if (ecCore.LangID != 1)
                columnOld.Width = 80;
            else
                columnOld.Width = 62;
            
            //Column headers
            dgTrials.DisplayLayout.Override.HeaderAppearance =appearance;

            //Row selector headers
            dgTrials.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;

            //Limit the max region
            dgTrials.DisplayLayout.MaxColScrollRegions = 1;
            dgTrials.DisplayLayout.MaxRowScrollRegions = 1;

            //Give notion of selection by clearing other selections
            dgTrials.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            dgTrials.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            dgTrials.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            dgTrials.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            dgTrials.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;

            //Change the scrollbar behavior
            dgTrials.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Default;
            dgTrials.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
        }

        private void StopRecvMonitorData()
        {
            int iRetval;
            string sMsg;

            // On success both receiving flags are cleared. On a nonzero return they stay set and
            // the error is only logged, so the caller is not told of the failure.
            iRetval = AppMain.ForceGuide.StopRecvFMMonitorData(m_robotNumber, (short)FGIMPWIZ_FMNUMBER);
            if (iRetval == 0)
            {
                AppMain.ForceGuide.FGImpWizReceivingData = false;
                m_receivingData = false;
            }
            else
            {
                sMsg = string.Format("Impedance Wizard: StopRecvMonitorData, SpelSetForceMonitorState error = {0}", iRetval);
                AppMain.Debugger.LogMsg(sMsg, false, true);
            }
        }

        private void UpdateTrialData()
		{
			int				i;
			float 			TrialValue = default(float);
			DataTable 		dt = (DataTable)dgTrials.DataSource;
			float 			MaxTrialValue;
			float                fVal;
			float 			MinTrialValue;
			
			// Sentinels that the first trial value always replaces, as long as gains stay within
			// ±999999.
			MinTrialValue = 999999;
			MaxTrialValue = -999999;
			
			DataRow r;

            int count = m_numberOfTrials;
            float DamperValue = default(float), MassValue = default(float);
            //add the rows...or repopulate existing ones
            if (dt.Rows.Count != count)
            {
                // Recreate the rows if the count doesn't match
                dt.Rows.Clear();

                for (i = 0; i < m_numberOfTrials; i++)
                {
                    //create the row
                    r = dt.NewRow();

                    //Populate the trial column
                    r["Trial"] = (i + 1);

                    //Get the trial value to use
                    GetTrialParams(i, ref MassValue, ref DamperValue, ref TrialValue);
                    if (TrialValue < MinTrialValue)
                        MinTrialValue = TrialValue;
                    if (TrialValue > MaxTrialValue)
                        MaxTrialValue = TrialValue;

                    //Set the value column
                    fVal = TrialValue;
                    r["Value"] = fVal.ToString("0.00");

                    //Visibility (set to true)
                    r["View"] = true;

                    //Add the row
                    dt.Rows.Add(r);

                    //Refresh the color of the whole row (complicated because infragistics)
                    this.dgTrials.Rows[i].Cells[0].Appearance.ForeColor = graphResults.Series[i].LabelColor;
                }
            }
            else
            {
                //Refresh the value
                for (i = 0; i < count; i++)
                {
                    r = dt.Rows[i];

                    GetTrialParams(i, ref MassValue, ref DamperValue, ref TrialValue);
                    if (TrialValue < MinTrialValue)
                        MinTrialValue = TrialValue;
                    if (TrialValue > MaxTrialValue)
                        MaxTrialValue = TrialValue;

                    //Set the value column
                    fVal = TrialValue;
					r["Value"] = fVal.ToString("0.00");
				}
			}
			
			// Caption 5476 takes the lowest and highest gain as two-decimal strings, for example
			// 100.00 and 224.00.
			lblRange.Text = String.Format(beldaNor.CCaptions.GetCaption(5476), MinTrialValue.ToString("0.00"), MaxTrialValue.ToString("0.00"));
        }

       private void btnPrevious_Click(System.Object sender, System.EventArgs e)
        { 
            int step;
            int tabidx;

            step = m_step;
            // Going back from step 2 to step 1 selects Tabs[0]; InitStepData runs after m_step
            // changes, so it sets up the new step.
            if (step > 1) {
                tabidx = step - 1;
                m_step = tabidx;
                this.tabWizard.SelectedTab = this.tabWizard.Tabs[tabidx - 1];
                InitStepData();
            }
        }

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            //cancel wizard goes here
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnNext_Click(System.Object sender, System.EventArgs e)
        { 
            int step;
            int tabidx;
            step = m_step;
            // Moving from step 1 to step 2 selects Tabs[1]; Back is enabled because there is now a
            // previous step.
            if (step < NUM_OF_STEPS) {
                tabidx = step + 1;
                m_step = tabidx;
                this.tabWizard.SelectedTab = this.tabWizard.Tabs[tabidx - 1];
                InitStepData();
                btnPrevious.Enabled = true;
            }
        }
		
        private void btnTeach_Click(System.Object sender, System.EventArgs e)
        {
            string sMsg;
            beldaNor.CRobotPoint teachPt;
            int index;
			
            //copy the starting point prior to running
            teachPt = m_startPoint;
			
			//open the teach dialog
            sMsg = beldaNor.CCaptions.GetCaption(4190);
            var appmain = AppMain;
            index = -1;
            // On a successful teach the current step is marked complete, and the wizard advances
            // by calling the Next handler directly with a null event argument.
            if (appmain.TeachPoint(-1, sMsg, beldaNor.CCaptions.GetCaption(4191), -1, -1, 0, true, teachPt, null, ref index))
			{
				//Succeeded: Set next button enabled.
				m_stepsComplete[m_step] = true;
				btnNext_Click(this, null);
			}
		}
		
        private void btnExecute_Click(System.Object sender, System.EventArgs e)
        {
            int iRetval;
            CRobot robot;
            int valueOK;
            int bOK;
            int FCNumber;
            double fValue;
            double fPressForce;
            byte btn;
            string sCmd;
            string sCmd1;
            int sCmdRtn;
            double rangeMax;
            double rangeMin;
            int beginRangeMsg;

            string FSName = null;

            iRetval = 0;
            robot = AppMain.Robots.CurrRobot;

            //Check current tool against default.
            //Ask user to switch tools before finishing wizard.
            int CurrTool;
            CurrTool = robot.Tool.CurrentTool;
            FCNumber = FGObject.Sequence.RobotTool;
            // The wizard's tool number must be defined on the robot before anything else is
            // checked.
            if (!robot.Tool.Data[FCNumber].Defined)
            {
                beldaNor.Utils.MsgBox(String.Format(beldaNor.CCaptions.GetCaption(5510), FCNumber), MessageBoxIcon.Error);
                return;
            }
            if (CurrTool != FCNumber)
            {
				if (beldaNor.Utils.AskYesNo(String.Format(beldaNor.CCaptions.GetCaption(5511), CurrTool, FCNumber)) == DialogResult.No)
				{
					return;
				}
				else //Try to switch tools
				{
					// Switches the controller tool with a SPEL "Tool" command and a 2000 ms
					// timeout; any nonzero result aborts silently.
					iRetval = AppMain.Controller.ExecSPELCmd("Tool " + FCNumber, true, true, false, 2000);
					if (iRetval != 0)
					{
						return;
					}
				}
			}

		    //Test the target force value
            bOK = (double.TryParse(txtPressForce.Text, out fPressForce) ? 1 : 0);
            // The target-force range test applies only while the box is editable. When it is
            // read-only, bOK reflects only whether the text parses.
            if ((txtPressForce.ReadOnly == false))
            {
                if ((bOK != 0))
                {
                    if(fPressForce >= m_minForce && fPressForce <= m_maxForce)
                    {
                        btn = 1;
                    }
                    else
                    {
                        btn = 0;
                    }
                    bOK = ((btn != 0) ? 1 : 0);
                }

                //cannot proceed with bad value
                if ((bOK == 0))
                {
                    // The range message uses caption 5503 when the range units match the
                    // target-force units and 5504 otherwise.
                    if(m_rangeUnits==FGObject.Force.ForceTargetUnits)
                    {
                        beginRangeMsg = 5503;
                    }else
                    {
                        beginRangeMsg = 5504;
                    }
                    rangeMax = m_maxForce;
                    rangeMin = m_minForce;
                    beldaNor.Utils.MsgBox(String.Format(beldaNor.CCaptions.GetCaption(beginRangeMsg), rangeMin.ToString("0.0"),rangeMax.ToString("0.0"),m_rangeUnits), MessageBoxIcon.Error);
                    return;
                }
            }


            valueOK = 0;
            // If bOK is 0 here, valueOK stays 0 and the max-force error below is shown even though
            // the max force itself was not tested.
            if ((bOK != 0))
			{
                //Test the Maxforce value
			
                valueOK = (double.TryParse(txtMaxForce.Text, out fValue) ? 1 : 0);
                if ((valueOK != 0))
				{
                    // The sign of the target force decides which way the max-force bounds are
                    // compared. Example: with a target of -5, a max force of -8 passes only when
                    // m_maxMaxForce ≤ -8 ≤ m_minMaxForce.
                    if(fPressForce < 0)
                    {      
                       if(fValue <= m_minMaxForce && fValue >= m_maxMaxForce)
                        {
                            btn = 1;
                        }
                        else
                        {
                            btn = 0;
                        }
                        valueOK = ((btn != 0) ? 1 : 0);
                    }
                    else if(fPressForce >= 0)
                    {
                        if(fValue >= m_minMaxForce && fValue <= m_maxMaxForce)
                        {
                            btn = 1;
                        }
                        else
                        {
                            btn = 0;
                        }
                        valueOK = ((btn != 0) ? 1 : 0);
                    }
                }
            }

            //cannot proceed with bad value
            if ((valueOK == 0))
            {
                rangeMax = m_maxMaxForce;
                rangeMin = m_minMaxForce;
                beldaNor.Utils.MsgBox(String.Format(beldaNor.CCaptions.GetCaption(5495), rangeMin.ToString("0.0"),rangeMax.ToString("0.0"),m_rangeUnits), MessageBoxIcon.Error);
                return;
			}

			//Ask if this thing is stuck.. if so, can't execute!
            if ((beldaNor.Utils.AskYesNo(beldaNor.CCaptions.GetCaption(4189)) != DialogResult.No))
            {
                // A zero return from the motor and axis-lock checks is what allows execution.
                if ((AppMain.Controller.CheckMotorsOn(m_robotNumber, 1173) == 0))
                {
                    //Check axes locked
                    if ((AppMain.Controller.CheckAxesLocked(m_robotNumber, 1376) == 0))
                    {
                        //Clear the graph
                        ClearGraphData();
                        m_updateGraph = true;
							
                        //Now, since all is well: run it!
                        if (iRetval == 0)
                        {
                            //Check that the entered values are valid
                            if (!CheckOKToExecute())
                            {
                                return;
                            }

                            //Store the current position as the start point
                            iRetval = AppMain.Controller.GetCurrPos(m_robotNumber, robot.Arm.CurrentArm, robot.Tool.CurrentTool, robot.Local.CurrentLocal, m_startPoint);
                            if (iRetval == 0)
                            {
                                sCmd1 = "FSet FS" + robot.ForceSensor.Number + ".Reset";
                                iRetval = AppMain.Controller.ExecSPELCmd(m_robotNumber, sCmd1, ref FSName, false, false, false, 3000, false, 0);
                                if (iRetval == 0)
                                {
                                    // Waits 500 ms after the sensor reset before the force control
                                    // is deleted and rebuilt.
                                    beldaNor.Utils.Delay(500);
                                    sCmd = "FDel FC" + FGIMPWIZ_FTNUMBER;
                                    iRetval = AppMain.Controller.ExecSPELCmd(m_robotNumber, sCmd, ref FSName, false, false, false, 3000, false, 2);
                                    if (iRetval == 0)
                                    {
                                        //Set the temp FC values
                                        iRetval = SetTempFCValues();
                                        if (iRetval == 0)
                                        {
                                            //execute wizard
                                            iRetval = frmImpWizFGExec.Execute(this);
                                        }
                                    }
                                }
                            }
                        }

                        //Report errors from either source
                        sCmdRtn = 0;
                        // Error 10028 gets its own message, caption 4200. Other nonzero codes are
                        // shown with the controller's error text, and only a zero result marks the
                        // step complete.
                        if (iRetval == 10028)
                        {
                            beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(4200));
                        }
                        else if (iRetval != 0)
                        {
                            beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(1834), iRetval, AppMain.Controller.GetErrorMsg(iRetval)));
                        }
                        else
                        {
                            //Indicate this step is done
                            sCmdRtn = 1;
                        }
                        m_stepsComplete[m_step] = (sCmdRtn != 0);

                        btn = (byte)((iRetval == 0) ? 1 : 0);
                        // Next is enabled only after a run without errors, so the finish page
                        // cannot be reached after a failed run.
                        btnNext.Enabled = (btn != 0);
                        m_updateGraph = true;
                    }
                }
            }
        }

        private void txtValue_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            string input;

            //Let copy, backspace, paste and cut through
            switch (e.KeyChar)
            {
                // Ctrl+C, Backspace, Ctrl+V and Ctrl+X pass through unchanged.
                case '\u0003':
                case '\b':
                case '\u0016':
                case '\u0018':
                    return;
            }

            input = e.KeyChar.ToString();
            // Any other key that is not a digit, '.' or '-' is replaced with '\0', which
            // suppresses it. Pasted text does not pass through this filter, so the TryParse checks
            // remain necessary.
            if (!Char.IsDigit(e.KeyChar) && input != "." && input != "-")
            {
                e.KeyChar = (char)0;
            }
        }

        private void txtSpring_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            string input;

            //Let copy, backspace, paste and cut through
            switch (e.KeyChar)
            {
                case '\u0003':
                case '\b':
                case '\u0016':
                case '\u0018':
                    return;
            }

            input = e.KeyChar.ToString();
            // Same filter as txtValue_KeyPress, attached to the max-force box.
            if (!Char.IsDigit(e.KeyChar) && input != "." && input != "-")
            {
                e.KeyChar = (char)0;
            }
        }
		
        private void frmImpWizFG_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            //It is absolutely imperative that the program unloads the FM2NewData event
            //or else the controller will be unable to finish deconstructing!
            AppMain.Controller.FM2NewData -= FM2NewData;
        }
		
        /// <summary>
        /// Runs every 200 ms. It redraws only when a change was flagged, then closes the form if
        /// the controller has disconnected, which also runs the FormClosed handler.
        /// </summary>
        private void tmrUpdate_Tick(System.Object sender, System.EventArgs e)
        { 
            //Update the plot
            if (m_updateGraph)
            {
                graphResults.Refresh();
                m_updateGraph = false;
            }
			
            //check connected status
            if (!AppMain.Controller.GetConnectedStatus())
                Close();
        }

        private void frmImpWizFG_HelpButtonClicked(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops the form from entering the question-mark cursor mode and opens the
            // wizard's help topic directly.
            e.Cancel = true;
            AppMain.ShowHelp(EHelpID.ForceImpWiz);
        }

        private void frmImpWizFG_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppMain.ShowHelp(EHelpID.ForceImpWiz);

        }

        private void txtValue_TextChanged(System.Object sender, System.EventArgs e)
        {
        }

        private void frmImpWizFG_Shown(System.Object sender, System.EventArgs e)
        { 
            // The graph layout is updated only once the form is visible, and the cursor is
            // restored to Default.
            graphResults.UpdateLayout();
            beldaNor.Utils.SetCursor(Cursors.Default);
        }
		
        private void tbStiffGainRange_Thumb1PosChanged(System.Object sender, beldaNor.ecTrackbar.ThumbPosChangedEventArgs e)
        {
            // The stored position is kept for reference; UpdateTrialData reads the thumbs from the
            // trackbar itself.
            m_rangePos1 = e.Position;
            UpdateTrialData();
        }
		
        private void tbStiffGainRange_Thumb2PosChanged(System.Object sender, beldaNor.ecTrackbar.ThumbPosChangedEventArgs e)
        {
            m_rangePos2 = e.Position;
            UpdateTrialData();
        }
		
        private void cmbTrials_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            int vText;
            if (this.cmbTrials.SelectedIndex >= 0) {
                // The list only offers numbers, so int.Parse is given the selected text. Series at
                // or beyond the trial count are hidden.
                vText = int.Parse(this.cmbTrials.Text);
                m_numberOfTrials = vText;
                //Set visibility of graphs
                for (var i = 0; i < this.graphResults.Series.Count; i++)
                {
                    vText = (i < m_numberOfTrials ? 1 : 0);
                    this.graphResults.Series[i].Visible = (vText != 0);
                }
				
                // Called after m_numberOfTrials changes, so a different count rebuilds the grid
                // rows.
                UpdateTrialData();
                m_updateGraph = true;
            }
        }
		
        private void cmbTimePerTrial_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            int vText;
            if (this.cmbTimePerTrial.SelectedIndex >= 0) {
                vText = int.Parse(this.cmbTimePerTrial.Text);
                //Store new
                m_timePerTrial = vText;
                // The graph's x axis spans the chosen seconds per trial. Old samples are cleared
                // because they were taken under the previous time limit.
                graphResults.XAxis.RangeMax = vText;
                ClearGraphData();
                m_updateGraph = true;
            }
        }

        private void dgTrials_CellChange(System.Object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // Commits the active row's pending edit before the cell value is read.
            dgTrials.ActiveRow.Update();
            if (e.Cell.Column.Index == 2)
            {
                
                // Row index equals series index, because UpdateTrialData creates rows in series
                // order.
                var trial = e.Cell.Row.Index;
                var val = (bool)e.Cell.Value;
                this.graphResults.Series[trial].Visible = val;
                m_updateGraph = true;
            }
        }

        private void dgTrials_AfterRowActivate(object sender, System.EventArgs e)
        {
            System.Data.DataRow r = ((System.Data.DataTable)(this.dgTrials.DataSource)).Rows[dgTrials.ActiveRow.Index];
            // Parses back the two-decimal text written by UpdateTrialData, so "224.00" becomes
            // 224.0.
            m_selectedValue = double.Parse((string)r["Value"]);
        }

        private void txtPressForce_Leave(object sender, System.EventArgs e)
        {
			// Direction and max force are refreshed only when focus leaves the box, not on each
			// keystroke.
			lblDirection.Text = GetMotionDirection();
			UpdateMaxForce();
		}
        
    }
}

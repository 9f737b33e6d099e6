/*
 * Runs a four-step wizard that moves the current robot through a set of postures and then compares
 * the controller's mass data before and after. Step 1 picks one of 15 mass numbers and a label and
 * reads the existing mass data. Step 2 opens a robot manager dialog to teach a start posture and
 * stores its six joint angles. Step 3 moves the robot through eight postures that offset joints 4,
 * 5 and 6 by plus or minus 60 degrees from that start. Step 4 reads the mass again and shows the
 * old and new values side by side. m_step selects the tab, m_stepsComplete gates Next for steps 2
 * and 3, and the grid, picture and move commands all take their signs from the same three combo
 * boxes.
 */
using beldaNor;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace beldaTo
{
    internal partial class frmMassWizard : Form
    {
        #region		--- Public Data Members ; ---

        public ecCore AppMain;
        /// <summary>
        /// Selected mass number, 1 to 15, which is the combo index plus one. ShowMass and the label
        /// lookup index Data with it directly, so slot 0 is never shown here.
        /// </summary>
        public int MassNumber;
        /// <summary>
        /// Created in Load for the current robot and read again each time step 4 is entered.
        /// </summary>
        public CRobot.CMass NewMass;

        #region		--- Private Data Members ; ---

        /// <summary>
        /// m_stepsComplete has NUM_OF_STEPS + 1 slots so that step numbers 1 to 4 can index it
        /// directly.
        /// </summary>
        private static int NUM_OF_STEPS = 4;

        /// <summary>
        /// True while Load fills the controls. It keeps jointDirectionChanged from rebuilding the
        /// grid before InitPostureGrid has given the grid a table.
        /// </summary>
        private bool m_loading;
        /// <summary>
        /// Six joint angles of the start posture taught in step 2. Every move in btnStep_Click is
        /// built from these, and they stay zero until teaching succeeds.
        /// </summary>
        private float[] m_initAgl;
        /// <summary>
        /// Posture 1 to 8 of the active grid row. LoadRobotPicture chooses the picture from it.
        /// </summary>
        private int m_postureStep;
        /// <summary>
        /// Mass values read on the first entry to step 1 and kept for the before column on step 4.
        /// </summary>
        private CRobot.CMass m_prevMass;
        private frmRobotManager m_robotManager;
        /// <summary>
        /// Robot number taken in Load from the current robot. Teaching, the jog speed and the
        /// before mass use it.
        /// </summary>
        private int m_robotNumber;
        /// <summary>
        /// Current wizard step, 1 to 4. The tab index is m_step - 1.
        /// </summary>
        private int m_step;
        /// <summary>
        /// Completion flag per step number. Slot 0 is never used.
        /// </summary>
        private bool[] m_stepsComplete;

        #endregion

        #endregion

        #region			---- Constructor ; ---

        public frmMassWizard(ecCore appMain)
        {
            try
            {
                // If the designer setup throws, the partly built form is disposed before the
                // exception passes on to the caller.
                InitializeComponent();
                AppMain = appMain;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        #endregion

        #region		--- Overrided / Inherited Methods ; ---

        /// <summary>
        /// Designer components are disposed only on explicit disposal. The finally block makes sure
        /// the base form is disposed even when a component throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        #endregion
                                       

        #region		--- Private Methods ; ---

        private void InitPostureGrid()
        {
            // The entry value of NoScaling is saved here and put back at the end, so the grid
            // setup runs with NoScaling off.
            bool orgNoScaling = Utils.NoScaling;
            Utils.NoScaling = false;

            Utils.InitGridAppearance(dgPostures);

            // Four columns: the posture number and one text column per joint. UpdatePostureGrid
            // fills the joint columns by these names.
            DataTable table = new DataTable("TablePostures");
            table.Columns.Add(new DataColumn("Posture", typeof(Int32)));
            table.Columns.Add(new DataColumn("J4", typeof(System.String)));
            table.Columns.Add(new DataColumn("J5", typeof(System.String)));
            table.Columns.Add(new DataColumn("J6", typeof(System.String)));
            dgPostures.DataSource = table;

            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand band = dgPostures.DisplayLayout.Bands[0];

            appearance.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance.TextVAlign = Infragistics.Win.VAlign.Middle;

            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraColumn_Posture = band.Columns[0];
            ultraColumn_Posture.Header.Appearance = appearance;
            ultraColumn_Posture.CellAppearance = appearance;
            ultraColumn_Posture.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraColumn_Posture.Width = 60;
            ultraColumn_Posture.Header.Caption = CCaptions.GetCaption(4111);

            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraColumn_J4 = band.Columns[1];
            ultraColumn_J4.Header.Appearance = appearance;
            ultraColumn_J4.CellAppearance = appearance;
            ultraColumn_J4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraColumn_J4.Width = 60;
            ultraColumn_J4.LockedWidth = true;

            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraColumn_J5 = band.Columns[2];
            ultraColumn_J5.Header.Appearance = appearance;
            ultraColumn_J5.CellAppearance = appearance;
            ultraColumn_J5.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraColumn_J5.Width = 60;
            ultraColumn_J5.LockedWidth = true;

            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraColumn_J6 = band.Columns[3];
            ultraColumn_J6.Header.Appearance = appearance;
            ultraColumn_J6.CellAppearance = appearance;
            ultraColumn_J6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ultraColumn_J6.Width = 60;
            ultraColumn_J6.LockedWidth = true;

            // No scrollbars, row selectors, column moving, sizing or selection. The grid only
            // displays the posture table and its active row.
            dgPostures.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;
            dgPostures.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            dgPostures.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            dgPostures.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            dgPostures.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;

            dgPostures.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            dgPostures.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            dgPostures.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;

            dgPostures.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;

            // Exactly eight rows, for postures 1 to 8. UpdatePostureGrid and btnStep_Click index
            // rows 0 to 7 and rely on this count.
            for (int n = 1; n < 9; ++n)
            {
                DataRow row = table.NewRow();
                row["Posture"] = n;
                table.Rows.Add(row);
            }

            // The height is computed after the rows exist so that all eight fit, since the grid
            // has no scrollbars.
            dgPostures.Height = (Utils.CalcGridHeight(dgPostures) + 1);

            // Fills the joint cells and loads the picture for the first posture.
            UpdatePostureGrid();

            Utils.NoScaling = orgNoScaling;
        }

        /// <summary>
        /// Postures come in pairs that differ only in J6, so each pair shares a picture. Postures
        /// 1-2 move neither J4 nor J5, 3-4 move J5, 5-6 move J4, and 7-8 move both. For example,
        /// posture 7 with J4 "-" and J5 "+" gives J4-60_J5+60.jpg.
        /// </summary>
        private void LoadRobotPicture()
        {
            string pictureName = null;

            bool j4Plus = (cmbJ4.Text == "+");
            bool j5Plus = (cmbJ5.Text == "+");

            switch (m_postureStep)
            {
                case 1:
                case 2:
                    pictureName = "J4Init_J5Init.jpg";
                    break;

                case 3:
                case 4:
                    pictureName = "J4Init_J5" + ((j5Plus) ? "+60.jpg" : "-60.jpg");
                    break;

                case 5:
                case 6:
                    pictureName = "J4" + ((j4Plus) ? "+60_J5Init" : "-60_J5Init") + ".jpg";
                    break;

                case 7:
                case 8:
                    {
                        if (j4Plus)
                        {
                            pictureName = "J4+60_J5" + ((j5Plus) ? "+60" : "-60") + ".jpg";
                            break;
                        }
                        else
                        {
                            pictureName = "J4-60_J5" + ((j5Plus) ? "+60" : "-60") + ".jpg";
                            break;
                        }
                    }
            }
            // Robots of type N use their own picture set, marked by the N_ prefix.
            if (AppMain.Robots.CurrRobot.Type == SolneLinType.N)
            {
                pictureName = "N_" + pictureName;
            }

            string path = string.Format("{0}\\system\\english\\{1}", ecCore.AppDriveAndPath, pictureName);

            // If the file is absent, the picture box keeps its current image.
            if (System.IO.File.Exists(path))
            {
                picStep3.Load(path);
            }
        }

        /// <summary>
        /// Row n holds posture n + 1, and the three bits of n choose which joints are offset. Bit 2
        /// is J4, bit 1 is J5 and bit 0 is J6; unset bits show the init caption. For example, row 5
        /// (binary 101) offsets J4 and J6, matching posture 6 in btnStep_Click.
        /// </summary>
        private void UpdatePostureGrid()
        {
            string selJ4, selJ5, selJ6, initCaption;

            // The combo text supplies the sign, so "+" gives "+60 deg" and "-" gives "-60 deg".
            selJ4 = cmbJ4.Text + 60 + " deg";
            selJ5 = cmbJ5.Text + 60 + " deg";
            selJ6 = cmbJ6.Text + 60 + " deg";

            initCaption = CCaptions.GetCaption(4198);
            // Requires InitPostureGrid to have set the DataSource and added its eight rows.
            DataTable table = (DataTable)dgPostures.DataSource;
            for (int n = 0; n < 8; ++n)
            {
                DataRow row = (DataRow)table.Rows[n];

                switch (n)
                {
                    case 0:

                        row["J4"] = initCaption;
                        row["J5"] = initCaption;
                        row["J6"] = initCaption;
                        break;

                    case 1:
                        row["J4"] = initCaption;
                        row["J5"] = initCaption;
                        row["J6"] = selJ6;
                        break;

                    case 2:
                        row["J4"] = initCaption;
                        row["J5"] = selJ5;
                        row["J6"] = initCaption;
                        break;

                    case 3:
                        row["J4"] = initCaption;
                        row["J5"] = selJ5;
                        row["J6"] = selJ6;
                        break;

                    case 4:
                        row["J4"] = selJ4;
                        row["J5"] = initCaption;
                        row["J6"] = initCaption;
                        break;

                    case 5:
                        row["J4"] = selJ4;
                        row["J5"] = initCaption;
                        row["J6"] = selJ6;
                        break;

                    case 6:
                        row["J4"] = selJ4;
                        row["J5"] = selJ5;
                        row["J6"] = initCaption;
                        break;

                    case 7:
                        row["J4"] = selJ4;
                        row["J5"] = selJ5;
                        row["J6"] = selJ6;
                        break;
                }
            }

            // A change of joint sign can change the picture of the current posture, so the picture
            // is reloaded too.
            LoadRobotPicture();
        }

        #endregion

        #region		--- Event Handlers ; ---

        /// <summary>
        /// Steps are 1-based and tabs are 0-based, so going back from step 3 selects step 2 and tab
        /// index 1. On step 1 nothing happens.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            int curStep = m_step;

            if (curStep > 1)
            {
                int num1 = curStep - 1;
                m_step = num1;
                this.tabWizard.SelectedTab = this.tabWizard.Tabs[num1 - 1];
                InitStepData();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The robot manager dialog created in Load is closed before this wizard closes.
            AppMain.RobotManager.Close(m_robotManager, true);
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            // Index NUM_OF_STEPS is valid because the array has NUM_OF_STEPS + 1 slots.
            m_stepsComplete[NUM_OF_STEPS] = true;
            AppMain.RobotManager.Close(m_robotManager, true);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            int curStep = m_step;

            // On the last step Next does nothing. Any step reached here is at least 2, so Previous
            // can be enabled.
            if (curStep < NUM_OF_STEPS)
            {
                int newStep = curStep + 1;
                m_step = newStep;
                this.tabWizard.SelectedTab = this.tabWizard.Tabs[newStep - 1];
                InitStepData();
                this.btnPrevious.Enabled = true;
            }
        }

        /// <summary>
        /// Acts only on step 2. After the user confirms the robot manager dialog, the current
        /// position is read from the controller and its first six values become the start posture
        /// for all eight moves. The wizard then marks step 2 done and moves on to step 3 by itself.
        /// </summary>
        private void btnTeach_Click(object sender, EventArgs e)
        {
            if (m_step == 2)
            {
                m_robotManager.lblPrompt.Text = CCaptions.GetCaption(4117);

                if (m_robotManager.ShowDialog() == DialogResult.OK)
                {
                    // Buffer for the controller's position data. Only the first six entries are
                    // kept.
                    float[] cpos = new float[19];

                    int err = AppMain.Controller.GetCurrPos(m_robotNumber, 1, 0, 0, 0, cpos);

                    // On a controller error the message is shown and the step stays incomplete, so
                    // the state of Next is unchanged.
                    if (err != 0)
                    {
                        Utils.MsgBox(AppMain.Controller.GetErrorMsg(err));
                        return;
                    }

                    for (int n = 0; n < 6; ++n)
                    {
                        m_initAgl[n] = cpos[n];
                    }

                    m_stepsComplete[m_step] = true;

                    this.btnNext.Enabled = true;
                    this.btnNext_Click(this, null);

                }
            }
        }

        /// <summary>
        /// Sets the buttons for the current step. The Finish step shows the mass properties and
        /// gravity direction before and after the measurement.
        /// </summary>
        private void InitStepData()
        {
            // The three buttons are set from the step on every entry. Next is decided per step
            // below.
            btnPrevious.Enabled = m_step > 1;
            btnTeach.Enabled = m_step == 2;
            btnFinish.Enabled = m_step == NUM_OF_STEPS;
            switch (m_step)
            {
                case 1:
                    // The values before the measurement are kept to show them on the Finish step.
                    if (m_prevMass == null)
                    {
                        m_prevMass = new CRobot.CMass(AppMain.Robots[m_robotNumber]);
                        m_prevMass.Read();
                    }
                    btnNext.Enabled = true;
                    break;
                // Steps 2 and 3 allow Next only once teaching or the full posture run has set
                // their flag. Revisiting a finished step therefore keeps Next available.
                case 2:
                case 3:
                    btnNext.Enabled = m_stepsComplete[m_step];
                    break;
                // Step 4 turns Next off. NewMass is read again on every entry to step 4, with its
                // received flag cleared first.
                default:
                    btnNext.Enabled = false;
                    NewMass.DataRcvdFromController = false;
                    NewMass.Read();
                    ShowMass(m_prevMass, lblPrevLabel, lblPrevMass, lblPrevMassX, lblPrevMassY, lblPrevMassZ, lblPrevGravityX, lblPrevGravityY, lblPrevGravityZ);
                    ShowMass(NewMass, lblNewLabel, lblNewMass, lblNewMassX, lblNewMassY, lblNewMassZ, lblNewGravityX, lblNewGravityY, lblNewGravityZ);
                    // The after column shows the label typed in step 1, not the one just read for
                    // NewMass.
                    lblNewLabel.Text = txtMassLabel.Text;
                    break;
            }
        }

        /// <summary>
        /// Writes one mass slot, picked by MassNumber, and the gravity values of the mass object
        /// into the given labels with three decimals, so 1.5 becomes 1.500. Gravity belongs to the
        /// whole CMass, not to the slot.
        /// </summary>
        private void ShowMass(CRobot.CMass mass, ecLabel label, ecLabel value, ecLabel x, ecLabel y, ecLabel z, ecLabel gx, ecLabel gy, ecLabel gz)
        {
            CRobot.SMassData data = mass.Data[MassNumber];
            label.Text = data.Label;
            value.Text = data.Mass.ToString("0.000");
            x.Text = data.X.ToString("0.000");
            y.Text = data.Y.ToString("0.000");
            z.Text = data.Z.ToString("0.000");
            gx.Text = mass.GravityX.ToString("0.000");
            gy.Text = mass.GravityY.ToString("0.000");
            gz.Text = mass.GravityZ.ToString("0.000");
        }

        /// <summary>
        /// Moves through all eight postures from the first, as Step does one at a time.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            // The run always starts at posture 1, whatever row was active before.
            dgPostures.ActiveRow = dgPostures.Rows[0];
            for (int n = 0; n < 8; n++)
            {
                btnStep_Click(this, null);
                // The move of a posture makes the next row active; a refused or failed move
                // leaves the row and ends the run.
                if (n < 7 && dgPostures.ActiveRow.Index != n + 1)
                {
                    return;
                }
            }
            // Reached only if each of the first seven moves advanced the row. The eighth move is
            // not checked, because a successful posture 8 makes row 0 active, not row 8.
            m_stepsComplete[m_step] = true;
            btnNext.Enabled = true;
        }

        private void frmMassWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Cancelling the event stops the form's default help-button handling, and the wizard help
        /// topic opens instead.
        /// </summary>
        private void frmMassWizard_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            AppMain.ShowHelp(EHelpID.RobotMgrMassWizard);
        }

        private void frmMassWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppMain.ShowHelp(EHelpID.RobotMgrMassWizard);
        }

        /// <summary>
        /// Order matters here. m_loading guards the combo setup, m_robotNumber and m_stepsComplete
        /// must exist before InitStepData reads them, and InitPostureGrid needs the joint combos
        /// filled because UpdatePostureGrid reads their text.
        /// </summary>
        private void frmMassWizard_Load(object sender, EventArgs e)
        {
            m_loading = true;
            beldaNor.CCaptions.LoadCaptions(this.Controls);
            this.CancelButton = this.btnCancel;
            this.Text = CCaptions.GetCaption(4093);
            // Each language gets its own label positions. Spanish keeps the designer layout.
            switch (ecCore.LangID)
            {
                case CCaptions.CAPTION_ENGLISH:
                    {
                        this.lblSelectMass.Left = 118;
                        this.lblMassLabel.Left = 118;
                        break;
                    }
                case CCaptions.CAPTION_FRENCH:
                    {
                        this.lblSelectMass.Left = 98;
                        this.lblMassLabel.Left = 98;
                        break;
                    }
                case CCaptions.CAPTION_GERMAN:
                    {
                        this.lblSelectMass.Left = 88;
                        this.lblMassLabel.Left = 88;
                        // For German, the before and after value labels shift 12 to the right. The
                        // two label fields also shrink by 12 so their right edge stays put: Left
                        // 100 and Width 80 become 112 and 68, keeping the right edge at 180.
                        this.lblPrevLabel.Left = (this.lblPrevLabel.Left + 12);
                        this.lblPrevLabel.Width = (this.lblPrevLabel.Width - 12);
                        this.lblPrevMass.Left = (this.lblPrevMass.Left + 12);
                        this.lblPrevMassUnits.Left = (this.lblPrevMassUnits.Left + 12);
                        this.lblPrevMassX.Left = (this.lblPrevMassX.Left + 12);
                        this.lblPrevMassXUnits.Left = (this.lblPrevMassXUnits.Left + 12);
                        this.lblPrevMassY.Left = (this.lblPrevMassY.Left + 12);
                        this.lblPrevMassYUnits.Left = (this.lblPrevMassYUnits.Left + 12);
                        this.lblPrevMassZ.Left = (this.lblPrevMassZ.Left + 12);
                        this.lblPrevMassZUnits.Left = (this.lblPrevMassZUnits.Left + 12);
                        this.lblPrevGravityX.Left = (this.lblPrevGravityX.Left + 12);
                        this.lblPrevGravityY.Left = (this.lblPrevGravityY.Left + 12);
                        this.lblPrevGravityZ.Left = (this.lblPrevGravityZ.Left + 12);
                        this.lblNewLabel.Left = (this.lblNewLabel.Left + 12);
                        this.lblNewLabel.Width = (this.lblNewLabel.Width - 12);
                        this.lblNewMass.Left = (this.lblNewMass.Left + 12);
                        this.lblNewMassUnits.Left = (this.lblNewMassUnits.Left + 12);
                        this.lblNewMassX.Left = (this.lblNewMassX.Left + 12);
                        this.lblNewMassXUnits.Left = (this.lblNewMassXUnits.Left + 12);
                        this.lblNewMassY.Left = (this.lblNewMassY.Left + 12);
                        this.lblNewMassYUnits.Left = (this.lblNewMassYUnits.Left + 12);
                        this.lblNewMassZ.Left = (this.lblNewMassZ.Left + 12);
                        this.lblNewMassZUnits.Left = (this.lblNewMassZUnits.Left + 12);
                        this.lblNewGravityX.Left = (this.lblNewGravityX.Left + 12);
                        this.lblNewGravityY.Left = (this.lblNewGravityY.Left + 12);
                        this.lblNewGravityZ.Left = (this.lblNewGravityZ.Left + 12);
                        break;
                    }
                case (int)ecCore.ELanguages.SPANISH:
                    {
                        break;
                    }
                case (int)ecCore.ELanguages.ITALIAN:
                    {
                        this.lblSelectMass.Left = 90;
                        this.lblMassLabel.Left = 90;
                        break;
                    }
            }
            if (beldaNor.Utils.DefaultLangID == 1)
            {
                this.dgPostures.Top = 56;
            }
            // The robot manager dialog is set up once here for the current robot in mass mode.
            // btnTeach_Click reuses it for each teach.
            this.m_robotManager = new frmRobotManager();
            this.m_robotManager.MinimizeBox = false;
            this.m_robotManager.MaximizeBox = false;
            this.m_robotManager.Robot = this.AppMain.Robots.CurrRobot;
            ecCore appMain = this.AppMain;
            this.m_robotNumber = appMain.Robots.CurrRobotNum;
            this.m_robotManager.RobotManager = appMain.RobotManager;
            this.m_robotManager.AppMain = this.AppMain;
            this.m_robotManager.ShowJogCommands = true;
            this.m_robotManager.Mode = frmRobotManager.EMode.Mass;
            // The wizard always opens on step 1 with posture 1.
            m_step = 1;
            m_postureStep = 1;
            this.m_stepsComplete = new bool[NUM_OF_STEPS + 1];
            Array.Clear(m_stepsComplete, 0, NUM_OF_STEPS + 1);
            this.m_initAgl = new float[6];
            NewMass = new CRobot.CMass(this.AppMain.Robots.CurrRobot);
            this.cmbJ4.Items.Add("+");
            this.cmbJ4.Items.Add("-");
            this.cmbJ4.SelectedIndex = 0;
            this.cmbJ5.Items.Add("+");
            this.cmbJ5.Items.Add("-");
            this.cmbJ5.SelectedIndex = 0;
            this.cmbJ6.Items.Add("+");
            this.cmbJ6.Items.Add("-");
            this.cmbJ6.SelectedIndex = 0;
            this.cmbSpeed.Items.Add(CCaptions.GetCaption(2738));
            this.cmbSpeed.Items.Add(CCaptions.GetCaption(2739));
            this.cmbSpeed.SelectedIndex = 0;
            // Adds mass numbers 1 to 15. The loop stops when mNumb reaches 16.
            int mNumb = 1;
            do
            {
                this.cmbMassNumber.Items.Add(mNumb);
                ++mNumb;
            }
            while (mNumb < 16);
            this.cmbMassNumber.SelectedIndex = 0;
            this.InitPostureGrid();
            Utils.MyPerformScaling(this);
            AppMain.CenterOnMainForm(this);
            // Runs after scaling and centring, so step 1 reads the previous mass and sets the
            // buttons with every control in place.
            this.InitStepData();
            // Step 2 shows the start posture picture, chosen the same way as for postures 1 and 2
            // in LoadRobotPicture.
            string fileName = "J4Init_J5Init.jpg";
            if (AppMain.Robots.CurrRobot.Type == SolneLinType.N)
            {
                fileName = "N_" + fileName;
            }
            string str = string.Format("{0}\\system\\english\\{1}", ecCore.AppDriveAndPath, fileName);
            picStep2.Load(str);
            this.m_loading = false;

        }

        /// <summary>
        /// Moves the robot to the posture of the active grid row. Each joint offset in that posture
        /// gets its taught angle plus or minus 60, following its combo. For example, posture 4 with
        /// J5 "-", J6 "+", a taught J5 of 10 and a taught J6 of 0 sends J5 = -50 and J6 = 60, with
        /// the other joints as taught. On success the next row becomes active, so repeated clicks
        /// step through the postures.
        /// </summary>
        private void btnStep_Click(object sender, EventArgs e)
        {
            float joint4, joint5, joint6;

            if (cmbJ4.Text == "+")
            {
                joint4 = 60;
            }
            else
            {
                joint4 = -60;
            }
            if (cmbJ5.Text == "+")
            {
                joint5 = 60;
            }
            else
            {
                joint5 = -60;
            }
            if (cmbJ6.Text == "+")
            {
                joint6 = 60;
            }
            else
            {
                joint6 = -60;
            }

            int result, robotNum;
            ecCore appMain = this.AppMain;

            robotNum = appMain.Robots.CurrRobotNum;

            // Both controller checks must return zero, or the click does nothing. The active row
            // then stays where it is, which also ends a btnExecute_Click run.
            if ((appMain.Controller.CheckMotorsOn(robotNum, 1173) == 0) && (AppMain.Controller.CheckAxesLocked(robotNum, 4160) == 0))
            {
                int step = dgPostures.ActiveRow.Index + 1;
                m_postureStep = step;
                // Row index to activate after a successful move. Index step is the row of the next
                // posture.
                int reactivateGridRow = step;
                string txt = "Power Low; ";

                // The command text is built under the invariant culture so that angles use "." as
                // the decimal separator, both through ToString and through string.Format of the
                // float sums. The caller's culture is restored before any dialog appears.
                System.Globalization.CultureInfo orgCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                switch (step)
                {
                    case 1:
                        txt = txt + string.Format("Go AglToPls({0},{1},{2},{3},{4},{5})",
                            m_initAgl[0].ToString(),
                            m_initAgl[1].ToString(),
                            m_initAgl[2].ToString(),
                            m_initAgl[3].ToString(),
                            m_initAgl[4].ToString(),
                            m_initAgl[5].ToString());
                        break;

                    case 2:
                        txt = txt + string.Format("Go AglToPls({0},{1},{2},{3},{4},{5})",
                            m_initAgl[0].ToString(),
                            m_initAgl[1].ToString(),
                            m_initAgl[2].ToString(),
                            m_initAgl[3].ToString(),
                            m_initAgl[4].ToString(),
                            (float)(m_initAgl[5] + joint6));
                        break;

                    case 3:
                        txt = txt + string.Format("Go AglToPls({0},{1},{2},{3},{4},{5})",
                            m_initAgl[0].ToString(),
                            m_initAgl[1].ToString(),
                            m_initAgl[2].ToString(),
                            m_initAgl[3].ToString(),
                            (float)(m_initAgl[4] + joint5),
                            m_initAgl[5].ToString());
                        break;

                    case 4:
                        txt = txt + string.Format("Go AglToPls({0},{1},{2},{3},{4},{5})",
                            m_initAgl[0].ToString(),
                            m_initAgl[1].ToString(),
                            m_initAgl[2].ToString(),
                            m_initAgl[3].ToString(),
                            (float)(m_initAgl[4] + joint5),
                            (float)(m_initAgl[5] + joint6));
                        break;

                    case 5:
                        txt = txt + string.Format("Go AglToPls({0},{1},{2},{3},{4},{5})",
                            m_initAgl[0].ToString(),
                            m_initAgl[1].ToString(),
                            m_initAgl[2].ToString(),
                            (float)(m_initAgl[3] + joint4),
                            m_initAgl[4].ToString(),
                            m_initAgl[5].ToString());
                        break;

                    case 6:
                        txt = txt + string.Format("Go AglToPls({0},{1},{2},{3},{4},{5})",
                            m_initAgl[0].ToString(),
                            m_initAgl[1].ToString(),
                            m_initAgl[2].ToString(),
                            (float)(m_initAgl[3] + joint4),
                            m_initAgl[4].ToString(),
                            (float)(m_initAgl[5] + joint6));
                        break;

                    case 7:
                        txt = txt + string.Format("Go AglToPls({0},{1},{2},{3},{4},{5})",
                            m_initAgl[0].ToString(),
                            m_initAgl[1].ToString(),
                            m_initAgl[2].ToString(),
                            (float)(m_initAgl[3] + joint4),
                            (float)(m_initAgl[4] + joint5),
                            m_initAgl[5].ToString());
                        break;

                    case 8:
                        txt = txt + string.Format("Go AglToPls({0},{1},{2},{3},{4},{5})",
                            m_initAgl[0].ToString(),
                            m_initAgl[1].ToString(),
                            m_initAgl[2].ToString(),
                            (float)(m_initAgl[3] + joint4),
                            (float)(m_initAgl[4] + joint5),
                            (float)(m_initAgl[5] + joint6));

                        // After the last posture, the first row becomes active again.
                        reactivateGridRow = 0;
                        break;
                }
                System.Threading.Thread.CurrentThread.CurrentCulture = orgCulture;
                // The user confirms each move. Answering No leaves the row unchanged.
                if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(4115), m_postureStep.ToString())) != DialogResult.No)
                {
                    // The jog speed is set from the speed combo index before the command runs. A
                    // non-zero result skips the command.
                    result = AppMain.Controller.SetJogSpeed(m_robotNumber, cmbSpeed.SelectedIndex);
                    if (result == 0)
                    {
                        result = frmExecSpelCmd.ExecCommand(AppMain, string.Format(CCaptions.GetCaption(4116), m_postureStep.ToString()), txt);

                        if (result == 0)
                        {
                            dgPostures.ActiveRow = dgPostures.Rows[reactivateGridRow];
                        }
                    }

                    // This check applies to whichever call set result last, either the speed
                    // setting or the command.
                    if (result == 4001)
                    {
                        Utils.MsgBox(CCaptions.GetCaption(4239));
                    }
                }

            }
        }

        /// <summary>
        /// A change of sign in a combo refreshes the grid and the picture, except while Load is
        /// running.
        /// </summary>
        private void jointDirectionChanged(object sender, EventArgs e)
        {
            if (!m_loading)
            {
                UpdatePostureGrid();
            }
        }


        /// <summary>
        /// The combo index is 0-based and mass numbers are 1-based, so index 0 selects mass 1 and
        /// loads its stored label into the text box.
        /// </summary>
        private void cmbMassNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Get current selection
            int mNumb = this.cmbMassNumber.SelectedIndex + 1;
            this.MassNumber = mNumb;

            // Load existing label 
            this.txtMassLabel.Text = ((CRobot.SMassData)AppMain.Robots.CurrRobot.Mass.Data[mNumb]).Label;
        }

        /// <summary>
        /// Limits the label to letters, digits and underscores, at most 32 bytes. Control codes 8,
        /// 3 and 24 pass without checks. Code 22 checks the clipboard text, and one bad character
        /// blanks the whole key; any other key is checked as a single character.
        /// </summary>
        private void txtMassLabel_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar != 8) && (e.KeyChar != 3) && (e.KeyChar != 24))
            {
                string str;

                if (e.KeyChar == 22)
                {
                    str = Clipboard.GetText();
                }
                else
                {
                    str = e.KeyChar.ToString();
                }

                if (e.KeyChar == 22)
                {
                    for (int n = 0; n < str.Length; ++n)
                    {
                        char c = str[n];
                        string letter = c.ToString();

                        if (!Char.IsLetterOrDigit(c) && letter != "_")
                        {
                            e.KeyChar = '\0';
                            return;
                        }
                    }
                }
                else
                {
                    if (!Char.IsLetterOrDigit(e.KeyChar) && str != "_")
                    {
                        e.KeyChar = '\0';
                        return;
                    }
                }

                // The length counts the whole current text plus the new text, with no selected
                // text subtracted. With a 30-byte label, a 3-character paste gives 33 and is
                // refused.
                if (Utils.GetNumOfBytesInString(this.txtMassLabel.Text + str) > 32)
                {
                    e.KeyChar = '\0';
                    return;
                }                
            }
        }

        /// <summary>
        /// Keeps m_postureStep on the active row, so the picture follows both manual row changes
        /// and the moves made by btnStep_Click. With no active row, the picture of the last posture
        /// is reloaded.
        /// </summary>
        private void dgPostures_AfterRowActivate(object sender, EventArgs e)
        {
            if (dgPostures.ActiveRow != null)
            {
                m_postureStep = dgPostures.ActiveRow.Index + 1;
            }
            LoadRobotPicture();
        }

        /// <summary>
        /// Focus goes to the mass number once the form is visible.
        /// </summary>
        private void frmMassWizard_Shown(object sender, EventArgs e)
        {
            cmbMassNumber.Focus();
        }

        #endregion
    }
}

/*
 * Runs a step-by-step dialog that defines one robot pallet. Step 1 picks the pallet number, the
 * count of teach points (3 or 4) and the row and column counts, and each teach step captures one
 * robot position. The last step writes the new definition to the controller. Every move sets
 * m_step, selects tab m_step - 1 and calls InitStepData, which sets the buttons and, on the last
 * step, builds and writes the pallet. The previous definition is read on leaving step 1, so it can
 * be shown beside the new one and written back if the dialog closes without Finish.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Infragistics.Win;
using beldaNor;

namespace beldaTo
{
    internal partial class frmPalletWizard : Form
    {
        /// <summary>
        /// Counts step 1, the four teach steps and the final step; the tab index is step - 1, so
        /// step 6 selects the Finish tab.
        /// </summary>
        private static int NUM_OF_STEPS = 6;

        public ecCore AppMain;

        /// <summary>
        /// Set only after a successful write on the last step; with m_stepsComplete[NUM_OF_STEPS]
        /// it decides whether FormClosed restores the previous pallet.
        /// </summary>
        private bool m_palletChanged;
        private int m_palletNumber;

        private int m_step;
        /// <summary>
        /// Indexed by the 1-based step number itself; teaching marks indexes 2 to 5, and index
        /// NUM_OF_STEPS is set only by Finish.
        /// </summary>
        private bool[] m_stepsComplete;

        /// <summary>
        /// Taught positions: step 2 fills index 0, up to step 5 filling index 3.
        /// </summary>
        private CRobotPoint[] m_points;
        /// <summary>
        /// Boxed pallet as read on leaving step 1; each cast back yields a new struct copy, so
        /// edits like setting Changed never alter this stored value.
        /// </summary>
        private ValueType m_prevPalletData;

        private int m_numOfTeachPoints;

        private frmRobotManager m_robotManager;
        private int m_robotNumber;

        public frmPalletWizard(ecCore appMain)
        {
            InitializeComponent();
            AppMain = appMain;
        }

        private void btnPrevious_Click(object sender, System.EventArgs e)
        {
            if (m_step > 1)
            {
                // With three points, step 5 was skipped going forward, so Back from the last step
                // returns to step 4.
                if ((m_step == 6) && (m_numOfTeachPoints == 3))
                    m_step = 4;
                else
                    m_step = m_step - 1;

                tabWizard.SelectedTab = tabWizard.Tabs[m_step - 1];
                InitStepData();
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            AppMain.RobotManager.Close(m_robotManager, true);

            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnFinish_Click(object sender, System.EventArgs e)
        {
            // Must be set before Close so FormClosed treats the wizard as finished and keeps the
            // written pallet.
            m_stepsComplete[m_stepsComplete.Length - 1] = true;
            AppMain.RobotManager.Close(m_robotManager, true);

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnTeach_Click(object sender, System.EventArgs e)
        {
            // The prompt numbers points as step - 1, so step 2 asks for point 1.
            m_robotManager.lblPrompt.Text = string.Format(CCaptions
                .GetCaption(3845), m_step - 1);

            if (m_robotManager.ShowDialog() == DialogResult.OK)
            {
                m_stepsComplete[m_step] = true;

                CRobot Robot = m_robotManager.Robot;
                // Stores the position in slot m_step - 2; for example, step 3 fills m_points[1].
                AppMain.Controller.GetCurrPos(m_robotNumber, Robot.Arm.CurrentArm,
                    Robot.Tool.CurrentTool, Robot.Local.CurrentLocal, m_points[m_step - 2]);

                btnNext.Enabled = true;
                // Advances to the next step as soon as a point is taught.
                btnNext_Click(this, null);
            }
        }

        private void frmPalletWizard_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling stops the form from entering its click-for-help mode; the help page opens
            // directly instead.
            e.Cancel = true;
            AppMain.ShowHelp(EHelpID.RobotMgrPalletWizard);
        }

        private void frmPalletWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppMain.ShowHelp(EHelpID.RobotMgrPalletWizard);
        }

        private void frmPalletWizard_Load(object sender, EventArgs e)
        {
            beldaNor.CCaptions.LoadCaptions(Controls);
            CancelButton = btnCancel;
            Text = beldaNor.CCaptions.GetCaption(3880);

            // Moves the step 1 labels and inputs for language IDs 1 and 3; any other ID keeps the
            // designer layout.
            switch (ecCore.LangID)
            {
                case 1:
                    lblSelectPalletNumber.Left += 20;
                    lblNumTeachPoints.Left += 20;
                    lblRows.Left += 20;
                    lblColumns.Left += 20;
                    chkOutside.Left += 20;
                    break;
                case 3:
                    lblSelectPalletNumber.Left = 114;
                    lblNumTeachPoints.Left = 114;
                    lblRows.Left = 114;
                    lblColumns.Left = 114;
                    chkOutside.Left = 118;
                    cmbPalletNumber.Left = 320;
                    cmbNumTeachPoints.Left = 320;
                    txtRows.Left = 320;
                    txtColumns.Left = 320;
                    break;
            }

            m_step = 1;
            m_palletChanged = false;

            m_robotManager = new frmRobotManager();
            m_robotManager.MinimizeBox = m_robotManager.MaximizeBox = false;
            m_robotManager.Robot = AppMain.Robots.CurrRobot;
            m_robotNumber = AppMain.Robots.CurrRobotNum;
            m_robotManager.RobotManager = AppMain.RobotManager;
            m_robotManager.AppMain = AppMain;
            m_robotManager.Mode = 2;
            m_robotManager.Text = CCaptions.GetCaption(3897);

            // One extra slot so the array can be indexed by step number from 1 to NUM_OF_STEPS.
            m_stepsComplete = new bool[NUM_OF_STEPS + 1];
            Array.Clear(m_stepsComplete, 0, NUM_OF_STEPS + 1);

            // Four slots, enough for the largest teach count offered.
            m_points = new CRobotPoint[NUM_OF_STEPS - 2];
            for (int i = 0; i < (NUM_OF_STEPS - 2); i++)
            {
                m_points[i] = new CRobotPoint();
            }

            for (int nPalletNumber = 0; nPalletNumber < 16; nPalletNumber++)
            {
                cmbPalletNumber.Items.Add(nPalletNumber);
            }

            // Items are boxed ints, which is what the (int) casts in btnNext_Click rely on.
            cmbPalletNumber.SelectedIndex = 0;

            //init num. of teach points 
            cmbNumTeachPoints.Items.Add(3);
            cmbNumTeachPoints.Items.Add(4);
            cmbNumTeachPoints.SelectedIndex = 0;

            //init num of row and col
            txtRows.Text = "10";
            txtColumns.Text = "10";

            Utils.MyPerformScaling(this);
            AppMain.CenterOnMainForm(this);
            InitStepData();
        }

        /// <summary>
        /// Sets the buttons for the current step. Reaching the Finish step sends the new pallet to
        /// the controller, and closing the wizard without Finish puts the previous one back.
        /// </summary>
        private void InitStepData()
        {
            if (m_step == 1)
            {
                btnPrevious.Enabled = false;
                btnNext.Enabled = true;
                btnTeach.Enabled = false;
                btnFinish.Enabled = false;
            }
            else if (m_step < NUM_OF_STEPS)
            {
                btnPrevious.Enabled = true;
                // A teach step can be left only once its point is taught, so going back to a
                // taught step keeps Next enabled.
                btnNext.Enabled = m_stepsComplete[m_step];
                btnTeach.Enabled = true;
                btnFinish.Enabled = false;
            }
            else
            {
                // Last step: builds the new pallet from the step 1 inputs and taught points and
                // writes it at once, before Finish is pressed.
                CRobot robot = AppMain.Robots[m_robotNumber];
                CRobot.SPalletData pallet = new CRobot.SPalletData();
                pallet.Initialize(m_palletNumber);
                pallet.Defined = true;
                pallet.NumOfPoints = m_numOfTeachPoints;
                // Parsing is reached only after btnNext_Click validated these boxes on step 1.
                pallet.Rows = int.Parse(txtRows.Text);
                pallet.Columns = int.Parse(txtColumns.Text);
                pallet.Outside = chkOutside.Checked;
                // Only the first m_numOfTeachPoints points are copied; with 3, the fourth slot is
                // ignored.
                for (int i = 0; i < m_numOfTeachPoints; i++)
                {
                    pallet.Points[i].Copy(m_points[i]);
                }
                pallet.Changed = true;
                robot.Pallet.Data[m_palletNumber] = pallet;
                // Finish becomes enabled again only if the write succeeds.
                btnFinish.Enabled = false;
                if (robot.Pallet.Write(m_palletNumber))
                {
                    m_palletChanged = true;
                    CRobot.SPalletData prev = (CRobot.SPalletData)m_prevPalletData;
                    lblPalletDefined.Text = lblPalletDefined.Text.Replace("xx", m_palletNumber.ToString());
                    // Left blank when the pallet had no definition before.
                    lblPrevDef.Text = prev.Defined ? prev.ToString() : "";
                    lblNewDef.Text = pallet.ToString();
                    btnFinish.Enabled = true;
                }
                else
                {
                    // On a failed write the in-memory data goes back to the previous definition,
                    // and m_palletChanged is not set here.
                    robot.Pallet.Data[m_palletNumber] = (CRobot.SPalletData)m_prevPalletData;
                }
                btnPrevious.Enabled = true;
                btnNext.Enabled = false;
                btnTeach.Enabled = false;
            }
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            if (m_step == 1)
            {
                int rows;
                int columns;
                // Rows and columns must be whole numbers of at least 1.
                if (!int.TryParse(txtRows.Text, out rows) || !int.TryParse(txtColumns.Text, out columns) || rows < 1 || columns < 1)
                {
                    Utils.MsgBox(CCaptions.GetCaption(3083));
                    return;
                }
                m_palletNumber = (int)cmbPalletNumber.SelectedItem;
                m_numOfTeachPoints = (int)cmbNumTeachPoints.SelectedItem;
                CRobot robot = AppMain.Robots[m_robotNumber];
                // Reads the pallets from the controller before capturing the previous definition
                // of the chosen one.
                robot.Pallet.Read();
                m_prevPalletData = robot.Pallet.Data[m_palletNumber];
            }
            if (m_step < NUM_OF_STEPS)
            {
                // With three teach points the fourth-point step is skipped.
                m_step = (m_step == 4 && m_numOfTeachPoints == 3) ? NUM_OF_STEPS : m_step + 1;
                tabWizard.SelectedTab = tabWizard.Tabs[m_step - 1];
                InitStepData();
            }
        }

        private void frmPalletWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Restores only when a write happened and Finish was not pressed, whether closed by
            // Cancel, Escape or the close box.
            if (!m_stepsComplete[NUM_OF_STEPS] && m_palletChanged)
            {
                CRobot robot = AppMain.Robots[m_robotNumber];
                CRobot.SPalletData prev = (CRobot.SPalletData)m_prevPalletData;
                // Changed is set on the unboxed copy so that this restore is sent by Write.
                prev.Changed = true;
                robot.Pallet.Data[m_palletNumber] = prev;
                robot.Pallet.Write(m_palletNumber);
            }
        }

        /// <summary>
        /// Allows digits, backspace (8), Ctrl+C (3), Ctrl+V (22) and Ctrl+X (24); any other key is
        /// replaced by char 0 and not typed.
        /// </summary>
        private void txtRows_KeyPress(object sender, KeyPressEventArgs e)
        {
            //backspace, Ctrl+V, ctrl+C, Ctrl+X 
            if ((e.KeyChar != 3) && e.KeyChar != 8 && e.KeyChar != 22
                && e.KeyChar != 24 && (!char.IsDigit(e.KeyChar)))
                e.KeyChar = (char)0;
        }

        /// <summary>
        /// Same key filter as txtRows_KeyPress.
        /// </summary>
        private void txtColumns_KeyPress(object sender, KeyPressEventArgs e)
        {
            //backspace, Ctrl+V, ctrl+C, Ctrl+X 
            if ((e.KeyChar != 3) && e.KeyChar != 8 && e.KeyChar != 22
                && e.KeyChar != 24 && (!char.IsDigit(e.KeyChar)))
                e.KeyChar = (char)0;
        }
    }
}

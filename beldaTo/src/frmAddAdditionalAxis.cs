/*
 * Dialog that adds an additional axis to a robot, through either a Standard motion system (drive
 * unit and amplifier) or a PG motion system (a PG board channel). Load fills the motion-system
 * list and the drive-unit and PG-board lists from the controller's capabilities, then selects the
 * first motion system, which sets off the chain of selection handlers. For Standard, choosing a
 * drive unit builds a joint type code, asks the controller to enumerate robot info for it, and
 * fills the series list and then the model list from that info. OK sends the chosen model, the
 * ignore-amps flag, Axis and the joint type to SetAdditionalAxisInfo. The handlers share
 * m_jointType and m_robotInfo, and AppMain, RobotNumber and Axis must be set before the form is
 * shown.
 */
using System;
using System.Text;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
    internal partial class frmAddAdditionalAxis : Form
    {
        /// <summary>
        /// Load and every handler dereference this, so it has to be assigned before the form loads.
        /// </summary>
        public ecCore AppMain;

        public int RobotNumber;
        public int Axis;
        
        /// <summary>
        /// Set in Load; the controller may ignore amplifier state during enumeration and setup when
        /// this is true.
        /// </summary>
        bool m_ignoreAmps;
        /// <summary>
        /// Single-element array created in Load; element 0 holds the joint type code that is sent
        /// to both GetEnumRobotInfo and SetAdditionalAxisInfo.
        /// </summary>
        int[] m_jointType;
        /// <summary>
        /// Refilled by GetEnumRobotInfo through ref, then read by the series, model and PG model
        /// lookups.
        /// </summary>
        CController.SRobotInfo[] m_robotInfo;

        public frmAddAdditionalAxis()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the distinct series names in first-seen order with a linear scan: series A, B, A
        /// yield A, B. Selecting index 0 raises cmbSeries_SelectedIndexChanged, which then fills
        /// the model list.
        /// </summary>
        void LoadSeriesList()
        {
            cmbSeries.Items.Clear();

            foreach (CController.SRobotInfo rInfo in m_robotInfo)
            {
                string series = rInfo.series;
                int j;
                for (j = 0; j < cmbSeries.Items.Count; j++)
                    if (series == (string)cmbSeries.Items[j])
                        break;
                // j equals Count only when the inner loop found no match.
                if (j == cmbSeries.Items.Count)
                    cmbSeries.Items.Add(series);
            }
            if (cmbSeries.Items.Count > 0)
                cmbSeries.SelectedIndex = 0;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Value 1 is the Standard entry added in Load; 2 is PG.
            if (((SListItem)cmbMotionSystem.SelectedItem).Value == 1)
            {
                if (cmbModel.SelectedIndex < 0)
                {
                    Utils.MsgBox(CCaptions.GetCaption(688), MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    Utils.SetCursor(Cursors.WaitCursor);
                    // The joint type used here is the one built by the most recent drive-unit
                    // selection.
                    int status = AppMain.Controller.SetAdditionalAxisInfo(RobotNumber, cmbModel.Text, m_ignoreAmps, Axis, m_jointType[0]);
                    Utils.SetCursor(Cursors.Default);
                    if (status != 0)
                    {
                        Utils.MsgBox(AppMain.Controller.GetErrorMsg(status), MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            else
            {
                Utils.SetCursor(Cursors.WaitCursor);

                int pgBoardNum = ((SListItem)cmbPGBoard.SelectedItem).Value;

                // Recomputes the joint type for the PG path: the 1-based number of the first
                // unused channel, OR'd with the board's config flag; it stays 0 if every channel
                // is used.
                Array.Clear(m_jointType, 0, m_jointType.Length);
                int configFlag = CPGRobot.GetPGBoardConfigFlag(pgBoardNum);
                
                // List values are 1-based board numbers, while PGBoards is indexed from 0.
                CController.SPGBoard pgBoard = AppMain.Controller.PGBoards[pgBoardNum - 1];
                for (int j = 0; j < pgBoard.ChannelsUsed.Length; j++)
                    if (!pgBoard.ChannelsUsed[j])
                    {
                        m_jointType[0] = (j + 1) | configFlag;
                        break;
                    }

                int enumStatus = AppMain.Controller.GetEnumRobotInfo(RobotNumber, m_ignoreAmps, m_jointType, ref m_robotInfo);
                if (enumStatus != 0)
                {
                    Utils.SetCursor(Cursors.Default);
                    Utils.MsgBox(AppMain.Controller.GetErrorMsg(enumStatus), MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    string modelName = null;
                    // Takes the model name of the first enumerated entry whose type is 2; if there
                    // is no such entry, null is passed on.
                    foreach (CController.SRobotInfo rInfo in m_robotInfo)
                    {
                        if (rInfo.type == 2)
                        {
                            modelName = rInfo.modelName;
                            break;
                        }
                    }
                    
                    int status = AppMain.Controller.SetAdditionalAxisInfo(RobotNumber, modelName, m_ignoreAmps, Axis, m_jointType[0]);
                    if (status != 0)
                    {
                        // Each early return restores the cursor, because the wait cursor was set
                        // before the controller calls.
                        Utils.SetCursor(Cursors.Default);
                        Utils.MsgBox(AppMain.Controller.GetErrorMsg(status), MessageBoxIcon.Error);
                        return;
                    }
                }
                Utils.SetCursor(Cursors.Default);
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Joint type is the drive-unit code OR'd with the 1-based number of the first amplifier
        /// that is installed and unused, or 0 if there is none: unit 2, amp 3 gives 0x20000 | 3 =
        /// 0x20003.
        /// </summary>
        private void cmbDriveUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            int ampNum = 0, drvType = 0;
            int driveUnitNum = ((SListItem)cmbDriveUnit.SelectedItem).Value;
            // Indexed by the drive-unit number stored in the list item, which Load takes from a
            // loop that runs from 1 to Count.
            CDriveUnit driveUnit = AppMain.DriveUnits[driveUnitNum];
            for (int j = 0; j < driveUnit.Amplifiers.Length; j++)
                if (driveUnit.Amplifiers[j].Installed && (!driveUnit.Amplifiers[j].Used))
                {
                    ampNum = j + 1;
                    break;
                }
            switch (driveUnitNum)
            {
                case 1:
                    drvType = 0x10000;
                    break;

                case 2:
                    drvType = 0x20000;
                    break;

                case 3:
                    drvType = 0x30000;
                    break;

                case 4:
                    drvType = 0x40000;
                    break;
            }
            m_jointType[0] = drvType | ampNum;

            // On a nonzero status the series and model lists keep their previous contents.
            if (AppMain.Controller.GetEnumRobotInfo(RobotNumber, m_ignoreAmps, m_jointType, ref m_robotInfo) == 0)
            {
                LoadSeriesList();
            }
        }

        /// <summary>
        /// Leaves no model selected, so OK warns until the user picks one.
        /// </summary>
        private void cmbSeries_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbModel.Items.Clear();
            for (int j = 0; j < m_robotInfo.Length; j++)
            {
                string model = m_robotInfo[j].modelName;
                if (m_robotInfo[j].series == cmbSeries.Text)
                    cmbModel.Items.Add(model);
            }
        }

        private void cmbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void frmAddAdditionalAxis_Load(object sender, EventArgs e)
        {
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;

            Text = CCaptions.GetCaption(3314);
            CCaptions.LoadCaptions(Controls);

            if (ecCore.LangID == 1)
                cmbMotionSystem.Left = 116;

            // Amplifiers are ignored in dry run or when the machine registry value is true.
            m_ignoreAmps = AppMain.Controller.DryRun || Utils.GetMachineRegistryValue("Controller", "IgnoreAmps", false);
            m_jointType = new int[1];

            // Overlays the PG group on the Standard group's spot; the motion-system handler
            // toggles which of the two is visible.
            gboxPG.Parent = gboxStandard.Parent;
            gboxPG.Location = gboxStandard.Location;

            if (AppMain.Controller.CanAddStandardRobot)
            {
                cmbMotionSystem.Items.Add(new SListItem("Standard", 1));
                for (int j = 1; j <= AppMain.DriveUnits.Count; j++)
                    if (AppMain.DriveUnits[j].AmpsAvailable >= 1)
                        cmbDriveUnit.Items.Add(new SListItem(AppMain.DriveUnits[j].Name, j));
            }
            if (AppMain.Controller.CanAddPGRobot)
            {
                cmbMotionSystem.Items.Add(new SListItem("PG", 2));
                for (int j = 0; j < AppMain.Controller.PGBoards.Length; j++)
                {
                    CController.SPGBoard pgBoard = AppMain.Controller.PGBoards[j];
                    if (pgBoard.Installed && pgBoard.SystemType != CController.EPGSystemType.Encoder && (!pgBoard.AllChannelsUsed))
                    {
                        int i = j + 1;
                        cmbPGBoard.Items.Add(new SListItem(i.ToString(), i));
                    }
                }
            }

            AppMain.CenterOnMainForm(this);
            // Raises cmbMotionSystem_SelectedIndexChanged, which selects the first drive unit or
            // PG board.
            cmbMotionSystem.SelectedIndex = 0;
        }

        private void cmbMotionSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((SListItem)cmbMotionSystem.SelectedItem).Value == 1)
            {
                gboxStandard.Visible = true;
                gboxPG.Visible = false;
                // Raises cmbDriveUnit_SelectedIndexChanged, which runs the enumeration and fills
                // the series and model lists.
                cmbDriveUnit.SelectedIndex = 0;
            }
            else
            {
                gboxPG.Visible = true;
                gboxStandard.Visible = false;
                cmbPGBoard.SelectedIndex = 0;
            }
        }

        private void cmbPGBoard_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}

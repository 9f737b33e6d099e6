using System;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
    internal partial class frmAddRobot : Form
    {
        /// <summary>
        /// Lists the drive units that have a free amplifier, as "name" with the 1-based unit number
        /// as value. When changing a robot, its own drive unit (the upper bits of its first joint
        /// type) is listed and selected even when all its amplifiers are used.
        /// </summary>
        private void LoadDriveUnitList()
        {
            int currUnit = 0;
            this.cmbDriveUnit.Items.Clear();
            if (this.ChangeMode && this.m_currJointType != null && this.m_currJointType.Length > 0)
            {
                currUnit = this.m_currJointType[0] >> 16;
            }
            for (int i = 1; i <= this.AppMain.DriveUnits.Count; i++)
            {
                CDriveUnit driveUnit = this.AppMain.DriveUnits[i];
                if (i == currUnit || driveUnit.AmpsAvailable >= 1)
                {
                    this.cmbDriveUnit.Items.Add(new SListItem(driveUnit.Name, i));
                    if (i == currUnit)
                    {
                        this.cmbDriveUnit.SelectedIndex = this.cmbDriveUnit.Items.Count - 1;
                    }
                }
            }
        }

        private void cmbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbModel.SelectedIndex >= 0)
            {
                this.m_selectedRobotInfo = (CController.SRobotInfo)((SListItem)this.cmbModel.SelectedItem).Tag;
                this.m_robotTypeName = CRobot.GetRobotTypeName((SolneLinType)((CController.SRobotInfo)this.m_selectedRobotInfo).type);
            }
            else
            {
                this.m_selectedRobotInfo = null;
            }
            this.UpdateRobotDisplay();
        }

        /// <summary>
        /// Sets the robot up on the controller: the chosen model with its joints (amplifiers of the
        /// drive unit, or channels of the pulse generator boards), then its name and serial number.
        /// The caller restarts the controller when the dialog returns OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string modelName = null;
            int[] jointTypes;
            int status;

            if (((SListItem)this.cmbMotionSystem.SelectedItem).Value == 1)
            {
                if (this.cmbModel.SelectedIndex < 0)
                {
                    Utils.MsgBox(CCaptions.GetCaption(688), MessageBoxIcon.Warning);
                    return;
                }
                CController.SRobotInfo info = (CController.SRobotInfo)((SListItem)this.cmbModel.SelectedItem).Tag;
                modelName = info.modelName;
                jointTypes = info.jointType;
            }
            else
            {
                if (this.cmbPGJoints.SelectedIndex < 0)
                {
                    Utils.MsgBox(CCaptions.GetCaption(688), MessageBoxIcon.Warning);
                    return;
                }
                // The joints take the free channels of board A, then of board B, each channel
                // number (1-based) ORed with its board's config flag.
                int numJoints = int.Parse(this.cmbPGJoints.Text);
                jointTypes = new int[9];
                int joint = 0;
                int[] boards = { ((SListItem)this.cmbPGBoardA.SelectedItem).Value, ((SListItem)this.cmbPGBoardB.SelectedItem).Value };
                foreach (int board in boards)
                {
                    if (board <= 0)
                    {
                        continue;
                    }
                    bool[] channelsUsed = this.AppMain.Controller.PGBoards[board - 1].ChannelsUsed;
                    for (int channel = 0; channel < channelsUsed.Length && joint < numJoints; channel++)
                    {
                        bool ownChannel = this.ChangeMode && this.AppMain.Robots[this.m_robotNumber].NumOfPGJoints > channel + (board == boards[0] ? 0 : 4);
                        if (!channelsUsed[channel] || ownChannel)
                        {
                            jointTypes[joint] = (channel + 1) | CPGRobot.GetPGBoardConfigFlag(board);
                            joint++;
                        }
                    }
                }
                // The model of a PG robot is the first one the controller offers for these joints
                // with the chosen type (1 Joint, 2 Cartesian).
                int robotType = ((SListItem)this.cmbPGRobotType.SelectedItem).Value;
                CController.SRobotInfo[] robotInfo = null;
                status = this.AppMain.Controller.GetEnumRobotInfo(this.m_robotNumber, this.m_ignoreAmps, jointTypes, ref robotInfo);
                if (status != 0)
                {
                    Utils.MsgBox(this.AppMain.Controller.GetErrorMsg(status), MessageBoxIcon.Error);
                    return;
                }
                foreach (CController.SRobotInfo info in robotInfo)
                {
                    if (info.type == robotType)
                    {
                        modelName = info.modelName;
                        break;
                    }
                }
            }

            Utils.SetCursor(Cursors.WaitCursor);
            status = this.AppMain.Controller.SetRobotInfo(this.m_robotNumber, modelName, this.m_ignoreAmps, jointTypes);
            if (status == 0)
            {
                status = this.AppMain.Controller.SetRobotName(this.m_robotNumber, this.txtName.Text);
            }
            if (status == 0)
            {
                status = this.AppMain.Controller.SetRobotSerialNumber(this.m_robotNumber, this.txtSerial.Text);
            }
            Utils.SetCursor(Cursors.Default);
            if (status != 0)
            {
                Utils.MsgBox(this.AppMain.Controller.GetErrorMsg(status), MessageBoxIcon.Error);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}

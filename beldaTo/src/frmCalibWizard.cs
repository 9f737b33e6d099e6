using System;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
	/// <summary>
	/// Calibrates one joint of a robot: the joint is jogged to its calibration position in the
	/// robot manager, then Calibrate has the controller take that position as the joint's
	/// calibration pulses (Calib). OK is returned when the controller accepted it.
	/// </summary>
	internal class frmCalibWizard : Form
	{
		public ecCore AppMain;
		public int JointNumber;

		private int m_robotNumber;
		private Label lblPrompt;
		private Button btnJog;
		private Button btnCalibrate;
		private Button btnCancel;

		public frmCalibWizard(ecCore appMain, int robotNumber)
		{
			AppMain = appMain;
			m_robotNumber = robotNumber;
			JointNumber = 1;

			lblPrompt = new Label();
			lblPrompt.Location = new Point(12, 12);
			lblPrompt.Size = new Size(316, 48);
			btnJog = new Button();
			btnJog.Location = new Point(12, 72);
			btnJog.Size = new Size(96, 24);
			btnJog.Text = CCaptions.GetCaption(1645);
			btnJog.Click += new EventHandler(btnJog_Click);
			btnCalibrate = new Button();
			btnCalibrate.Location = new Point(122, 72);
			btnCalibrate.Size = new Size(96, 24);
			btnCalibrate.Text = "Calib";
			btnCalibrate.Click += new EventHandler(btnCalibrate_Click);
			btnCancel = new Button();
			btnCancel.Location = new Point(232, 72);
			btnCancel.Size = new Size(96, 24);
			btnCancel.Text = CCaptions.GetCaption(2);
			btnCancel.DialogResult = DialogResult.Cancel;
			ClientSize = new Size(340, 108);
			Controls.Add(lblPrompt);
			Controls.Add(btnJog);
			Controls.Add(btnCalibrate);
			Controls.Add(btnCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			CancelButton = btnCancel;
			Load += new EventHandler(frmCalibWizard_Load);
		}

		private void frmCalibWizard_Load(object sender, EventArgs e)
		{
			Text = string.Format(CCaptions.GetCaption(1557), m_robotNumber) + ", J" + JointNumber;
			lblPrompt.Text = string.Format(CCaptions.GetCaption(1562), JointNumber);
			Utils.MyPerformScaling(this);
			AppMain.CenterOnMainForm(this);
		}

		/// <summary>
		/// Shows the robot manager's jog page as a dialog to move the joint.
		/// </summary>
		private void btnJog_Click(object sender, EventArgs e)
		{
			frmRobotManager robotManager = new frmRobotManager();
			robotManager.MinimizeBox = false;
			robotManager.MaximizeBox = false;
			robotManager.Robot = AppMain.Robots[m_robotNumber];
			robotManager.RobotManager = AppMain.RobotManager;
			robotManager.AppMain = AppMain;
			robotManager.Mode = 3;
			robotManager.ShowDialog();
			AppMain.RobotManager.Close(robotManager, true);
		}

		private void btnCalibrate_Click(object sender, EventArgs e)
		{
			if (AppMain.Controller.CheckMotorsOn(m_robotNumber, 1173) != 0)
				return;
			string reply = null;
			int err = AppMain.Controller.ExecSPELCmd(m_robotNumber, "Calib " + JointNumber, ref reply, false, false, false, 10000, false, 0);
			if (err != 0)
			{
				Utils.MsgBox(AppMain.Controller.MakeErrMsg(err), MessageBoxIcon.Error);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}

/*
 * Reads the robot's current position when the dialog loads, shows that point's hand, elbow, wrist
 * and J4/J6 flag values in five drop-down lists, and on OK writes the choices back into the same
 * point and sends a Go command to it. The point read in the Load handler is kept in m_point and
 * reused by the OK handler, so Load must succeed before OK can run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
	/// <summary>
	/// Dialog of the robot manager's jog page that moves the robot to its current position with
	/// another arm orientation: hand, and for six-axis robots elbow, wrist and the J4 and J6 flags.
	/// </summary>
	internal class frmRobotMgrChangeOrient : System.Windows.Forms.Form
	{
		private beldaNor.ecGroupBox gboxOrient;
		private beldaNor.ecLabel lblHand;
		private beldaNor.ecComboBox cmbHand;
		private beldaNor.ecLabel lblElbow;
		private beldaNor.ecComboBox cmbElbow;
		private beldaNor.ecLabel lblWrist;
		private beldaNor.ecComboBox cmbWrist;
		private beldaNor.ecLabel lblJ4Flag;
		private beldaNor.ecComboBox cmbJ4Flag;
		private beldaNor.ecLabel lblJ6Flag;
		private beldaNor.ecComboBox cmbJ6Flag;
		private beldaNor.ecButton btnOK;
		private beldaNor.ecButton btnCancel;
		private ecCore AppMain;
		/// <summary>
		/// Filled by the Load handler from the controller and changed in place by the OK handler;
		/// only its orientation fields and Local are overwritten.
		/// </summary>
		private CRobotPoint m_point;

		public frmRobotMgrChangeOrient(ecCore appMain)
		{
			AppMain = appMain;
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.gboxOrient = new beldaNor.ecGroupBox();
			this.lblHand = new beldaNor.ecLabel();
			this.cmbHand = new beldaNor.ecComboBox();
			this.lblElbow = new beldaNor.ecLabel();
			this.cmbElbow = new beldaNor.ecComboBox();
			this.lblWrist = new beldaNor.ecLabel();
			this.cmbWrist = new beldaNor.ecComboBox();
			this.lblJ4Flag = new beldaNor.ecLabel();
			this.cmbJ4Flag = new beldaNor.ecComboBox();
			this.lblJ6Flag = new beldaNor.ecLabel();
			this.cmbJ6Flag = new beldaNor.ecComboBox();
			this.btnOK = new beldaNor.ecButton();
			this.btnCancel = new beldaNor.ecButton();
			this.gboxOrient.SuspendLayout();
			this.SuspendLayout();
			// 
			// gboxOrient
			// 
			this.gboxOrient.Location = new System.Drawing.Point(8, 4);
			this.gboxOrient.Name = "gboxOrient";
			this.gboxOrient.Size = new System.Drawing.Size(220, 164);
			this.gboxOrient.TabIndex = 0;
			this.gboxOrient.TabStop = false;
			this.gboxOrient.Text = "Arm Orientation";
			this.InitChoice(this.lblHand, "Hand:", this.cmbHand, new string[] { "Righty", "Lefty" }, 0);
			this.InitChoice(this.lblElbow, "Elbow:", this.cmbElbow, new string[] { "Above", "Below" }, 1);
			this.InitChoice(this.lblWrist, "Wrist:", this.cmbWrist, new string[] { "NoFlip", "Flip" }, 2);
			this.InitChoice(this.lblJ4Flag, "J4Flag:", this.cmbJ4Flag, new string[] { "0", "1" }, 3);
			this.InitChoice(this.lblJ6Flag, "J6Flag:", this.cmbJ6Flag, new string[] { "0", "1", "2", "3" }, 4);
			// 
			// btnOK
			// 
			this.btnOK.CaptionID = 1;
			this.btnOK.Location = new System.Drawing.Point(32, 176);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(124, 176);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmRobotMgrChangeOrient
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(236, 208);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gboxOrient);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRobotMgrChangeOrient";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Arm Orientation";
			this.Load += new System.EventHandler(this.frmRobotMgrChangeOrient_Load);
			this.gboxOrient.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Places one label and drop-down pair on a given row of the group box, 28 pixels apart:
		/// row 4 puts the label at y 136 and the list at y 132. Tab order runs label then list (8
		/// and 9 for row 4). Control names come from the caption without its colon, so "Hand:"
		/// gives lblHand and cmbHand.
		/// </summary>
		private void InitChoice(ecLabel label, string text, ecComboBox choice, string[] items, int row)
		{
			label.AutoSize = true;
			label.Location = new System.Drawing.Point(16, 24 + row * 28);
			label.Name = "lbl" + text.TrimEnd(':');
			label.TabIndex = row * 2;
			label.Text = text;
			choice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			choice.Items.AddRange(items);
			choice.Location = new System.Drawing.Point(96, 20 + row * 28);
			choice.Name = "cmb" + text.TrimEnd(':');
			choice.Size = new System.Drawing.Size(100, 21);
			choice.TabIndex = row * 2 + 1;
			this.gboxOrient.Controls.Add(label);
			this.gboxOrient.Controls.Add(choice);
		}

		/// <summary>
		/// Shows the orientation of the current position. Elbow, wrist and the flags apply to
		/// six-axis robots only.
		/// </summary>
		private void frmRobotMgrChangeOrient_Load(object sender, EventArgs e)
		{
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			CCaptions.LoadCaptions(this.Controls);
			CRobot robot = AppMain.Robots.CurrRobot;
			m_point = new CRobotPoint();
			// A nonzero status means the position could not be read; the dialog then shows the
			// error and closes itself as cancelled.
			int status = AppMain.Controller.GetCurrPos(robot.RobotNumber, robot.Arm.CurrentArm, robot.Tool.CurrentTool, robot.Local.CurrentLocal, m_point);
			if (status != 0)
			{
				Utils.MsgBox(AppMain.Controller.GetErrorMsg(status));
				this.DialogResult = DialogResult.Cancel;
				this.Close();
				return;
			}
			this.cmbHand.SelectedIndex = m_point.Lefty ? 1 : 0;
			this.cmbElbow.SelectedIndex = m_point.Below ? 1 : 0;
			this.cmbWrist.SelectedIndex = m_point.Flip ? 1 : 0;
			// The flags are clamped to the index range of their lists: a J6Flag of 5 selects 3,
			// and a negative value selects 0.
			this.cmbJ4Flag.SelectedIndex = Math.Max(0, Math.Min(1, m_point.J4Flag));
			this.cmbJ6Flag.SelectedIndex = Math.Max(0, Math.Min(3, m_point.J6Flag));
			// Only the hand choice stays editable on robots that are not six-axis.
			bool sixAxis = robot.IsSixAxis;
			this.cmbElbow.Enabled = sixAxis;
			this.cmbWrist.Enabled = sixAxis;
			this.cmbJ4Flag.Enabled = sixAxis;
			this.cmbJ6Flag.Enabled = sixAxis;
		}

		/// <summary>
		/// Moves to the current position with the chosen orientation, as the motion commands of
		/// the robot manager are run.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			CRobot robot = AppMain.Robots.CurrRobot;
			m_point.Lefty = this.cmbHand.SelectedIndex == 1;
			m_point.Below = this.cmbElbow.SelectedIndex == 1;
			m_point.Flip = this.cmbWrist.SelectedIndex == 1;
			m_point.J4Flag = this.cmbJ4Flag.SelectedIndex;
			m_point.J6Flag = this.cmbJ6Flag.SelectedIndex;
			m_point.Local = robot.Local.CurrentLocal;
			// The point is sent in the current local, and the dialog stays open when the command
			// returns nonzero.
			string cmd = "Go " + m_point.GetXYString(true, robot.Type);
			if (frmExecSpelCmd.ExecCommand(AppMain, cmd, cmd) == 0)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
	}
}

using System;
using System.Data;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
	internal partial class frmControllerAlarms2 : Form
	{
		/// <summary>
		/// The tree names the pages treeAlarms_AfterSelect and dgSummary_DoubleClickRow look for:
		/// Summary, Controller/ControllerGeneral and Robots/Robot&lt;n&gt;/RobotGeneral or
		/// Joint&lt;j&gt;. Only robots with a standard motion system have maintenance data.
		/// </summary>
		private void InitTree()
		{
			treeAlarms.BeginUpdate();
			treeAlarms.Nodes.Clear();
			treeAlarms.Nodes.Add("Summary", tabAlarms.Tabs["Summary"].Text);
			TreeNode controller = treeAlarms.Nodes.Add("Controller", beldaNor.CCaptions.GetCaption(3966));
			controller.Nodes.Add("ControllerGeneral", tabAlarms.Tabs["ControllerGeneral"].Text);
			TreeNode robots = null;
			for (int i = 1; i <= AppMain.Robots.Count; i++)
			{
				CRobot robot = AppMain.Robots[i];
				if (robot.MotionSystemType != CRobot.EMotionSystemType.Standard)
				{
					continue;
				}
				if (robots == null)
				{
					robots = treeAlarms.Nodes.Add("Robots", tabAlarms.Tabs["RobotGeneral"].Text);
				}
				TreeNode robotNode = robots.Nodes.Add("Robot" + i.ToString(), string.Format(beldaNor.CCaptions.GetCaption(3967), i));
				if (AppMain.Controller.ControllerType != CController.EControllerType.TorVT)
				{
					robotNode.Nodes.Add("RobotGeneral", tabAlarms.Tabs["RobotGeneral"].Text);
				}
				for (int j = 1; j <= robot.NumOfJoints; j++)
				{
					robotNode.Nodes.Add("Joint" + j.ToString(), "J" + j.ToString());
				}
			}
			treeAlarms.ExpandAll();
			treeAlarms.EndUpdate();
			treeAlarms.SelectedNode = treeAlarms.Nodes["Summary"];
			// The grids are built after the tree, so the summary is filled by the first pass of
			// the refresh loop in Shown.
			m_refreshPage = true;
		}

		/// <summary>
		/// One row for the controller, one for each robot's battery and one for each joint, with
		/// the worst status of their enabled parts. Robot and Joint are the keys the double-click
		/// uses.
		/// </summary>
		private void LoadSummary()
		{
			DataTable table = (DataTable)dgSummary.DataSource;
			if (table == null)
			{
				return;
			}
			table.Rows.Clear();

			CController.SControllerHealthInfo[] controllerInfo = null;
			int retVal = AppMain.Controller.GetAllControllerHealthInfo(ref controllerInfo);
			if (retVal != 0)
			{
				beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(retVal));
				return;
			}
			if (controllerInfo != null && controllerInfo.Length > 0)
			{
				AddSummaryRow(table, beldaNor.CCaptions.GetCaption(3966), controllerInfo[0].Status, 0, 0);
			}

			for (int i = 1; i <= AppMain.Robots.Count; i++)
			{
				CRobot robot = AppMain.Robots[i];
				if (robot.MotionSystemType != CRobot.EMotionSystemType.Standard)
				{
					continue;
				}
				CController.SRobotJointHealthInfo[] robotInfo = null;
				if (AppMain.Controller.GetAllRobotHealthInfo(i, ref robotInfo) != 0 || robotInfo == null || robotInfo.Length == 0)
				{
					continue;
				}
				AddSummaryRow(table, string.Format(beldaNor.CCaptions.GetCaption(3967), i), robotInfo[0].Battery.Status, i, 0);
				for (int j = 1; j <= robotInfo.Length && j <= robot.NumOfJoints; j++)
				{
					CController.SRobotJointHealthInfo joint = robotInfo[j - 1];
					CController.EHealthStatus status = CController.EHealthStatus.NotSet;
					status = WorstStatus(status, joint.Gear);
					status = WorstStatus(status, joint.Belt);
					status = WorstStatus(status, joint.Motor);
					status = WorstStatus(status, joint.Ballspline);
					status = WorstStatus(status, joint.Grease);
					AddSummaryRow(table, string.Format(beldaNor.CCaptions.GetCaption(4344), i, j), status, i, j);
				}
			}
		}

		private static CController.EHealthStatus WorstStatus(CController.EHealthStatus status, CController.SRobotHealthInfo part)
		{
			if (part.Enabled && part.Status > status && part.Status != CController.EHealthStatus.Reserved)
			{
				return part.Status;
			}
			return status;
		}

		private static void AddSummaryRow(DataTable table, string component, CController.EHealthStatus status, int robot, int joint)
		{
			DataRow row = table.NewRow();
			row["Component"] = component;
			row["Status"] = status.ToString();
			row["Robot"] = robot;
			row["Joint"] = joint;
			table.Rows.Add(row);
		}
	}
}

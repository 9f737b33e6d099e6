using System;
using System.Data;
using System.Windows.Forms;

namespace beldaTo
{
	/// <summary>
	/// frmProjectProps: saving the operator window pages.
	/// </summary>
	internal partial class frmProjectProps
	{
		/// <summary>
		/// Stores the operator window buttons and the caption and state of each main function,
		/// read from the programs grid whose rows share their index with the programs.
		/// </summary>
		private bool SaveOprWinControls()
		{
			CProject.SOprWinSettings settings = AppMain.Project.OprWinSettings;
			settings.PauseContButtons = chkPauseContinue.Checked;
			settings.RobotMgrButton = chkRobotManager.Checked;
			settings.IOMonitorButton = chkIOMonitor.Checked;
			settings.SysHistButton = chkSystemHistory.Checked;
			settings.SimulatorButton = chkSimulator.Checked;
			settings.ConfigVideoButton = chkConfigVideo.Checked;
			dgOperatorPrograms.UpdateData();
			DataTable table = dgOperatorPrograms.DataSource as DataTable;
			if (table != null)
			{
				for (int i = 0; i < table.Rows.Count && i < settings.Programs.Length; i++)
				{
					settings.Programs[i].Name = table.Rows[i]["Caption"] as string ?? "";
					settings.Programs[i].Enabled = table.Rows[i]["Enabled"] is bool && (bool)table.Rows[i]["Enabled"];
				}
			}
			AppMain.Project.SaveProjectFile();
			return true;
		}

		/// <summary>
		/// Stores the robot manager pages and rights checked in the tree. Pages are found by their
		/// node keys, so pages not shown keep their stored setting.
		/// </summary>
		private bool SaveRobotMgr()
		{
			CProject.SOprRobotMgr robotMgr = AppMain.Project.OprRobotMgr;
			string[] tabKeys = { "ControlPanelTab", "JogTab", "PointsTab", "ForceTab", "ArchTab", "LocalsTab",
				"ToolsTab", "ArmsTab", "PalletsTab", "ECPTab", "BoxesTab", "PlanesTab", "WeightTab", "InertiaTab",
				"MassTab", "ForceSensorTab", "VRTTab", "XYZLimTab", "RangeTab", "HomeConfigTab", "McorderTab" };
			for (int i = 0; i < tabKeys.Length && i < robotMgr.Tabs.Length; i++)
			{
				TreeNode[] nodes = treeRobotMgr.Nodes.Find(tabKeys[i], false);
				if (nodes.Length > 0)
					robotMgr.Tabs[i] = nodes[0].Checked;
			}
			robotMgr.AllowReset = RobotMgrRight("AllowReset", robotMgr.AllowReset);
			robotMgr.AllowSFree = RobotMgrRight("AllowSFree", robotMgr.AllowSFree);
			robotMgr.AllowHome = RobotMgrRight("AllowHome", robotMgr.AllowHome);
			robotMgr.AllowTeach = RobotMgrRight("AllowTeach", robotMgr.AllowTeach);
			robotMgr.TeachDefinedOnly = RobotMgrRight("TeachDefinedOnly", robotMgr.TeachDefinedOnly);
			robotMgr.PromptNewPointInfo = RobotMgrRight("PromptNewPointInfo", robotMgr.PromptNewPointInfo);
			robotMgr.AllowMotionCmds = RobotMgrRight("AllowMotionCmds", robotMgr.AllowMotionCmds);
			robotMgr.AllowEditPoints = RobotMgrRight("AllowEditPoints", robotMgr.AllowEditPoints);
			robotMgr.AllowDeletePoints = RobotMgrRight("AllowDeletePoints", robotMgr.AllowDeletePoints);
			AppMain.Project.SaveProjectFile();
			return true;
		}

		private bool RobotMgrRight(string key, bool current)
		{
			TreeNode[] nodes = treeRobotMgr.Nodes.Find(key, true);
			return (nodes.Length > 0) ? nodes[0].Checked : current;
		}

		private bool SaveIOMonitor()
		{
			for (int i = 0; i < AppMain.Project.OprIOMonitor.Tabs.Length && i < chkListIOMonitorTabs.Items.Count; i++)
				AppMain.Project.OprIOMonitor.Tabs[i] = chkListIOMonitorTabs.GetItemChecked(i);
			AppMain.Project.OprIOMonitor.AllowChangeOutputs = chkAllowChangeOutputs.Checked;
			AppMain.Project.SaveProjectFile();
			return true;
		}
	}
}

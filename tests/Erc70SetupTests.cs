using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using beldaNor;
using beldaTo;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// The task manager, system configuration, preferences and controller tools (jobs 17 to 19),
	/// on the fixture of Erc70RobotTests.
	/// </summary>
	public partial class Erc70RobotTests
	{
		[Fact]
		public void TaskIsHaltedAndResumedFromTheTaskManager()
		{
			CProject project = Connected("tasks");
			CProgramFile main = project.ProgramFiles[0];
			File.WriteAllText(main.Path, "Function main\r\n  Wait 30\r\nFend\r\n");
			main.IsCompiled = false;
			Assert.True(project.Build(false));
			Assert.Equal(0, m_app.Controller.StartTask("main"));
			m_app.TaskManager.Show(m_app.MainForm, 0);
			Pump();
			frmTaskManager manager = Application.OpenForms.OfType<frmTaskManager>().Single();
			UltraGrid grid = (UltraGrid)Find(manager, "dgTasks");
			DataTable tasks = (DataTable)grid.DataSource;
			// The update pass shows each new state in the open window.
			Assert.Equal("main", tasks.Rows[0]["Name"]);
			Assert.Equal("Run", tasks.Rows[0]["Status"]);

			grid.ActiveRow = grid.Rows[0];
			Click(manager, "btnHalt");
			Pump();
			Assert.Equal("Halt", tasks.Rows[0]["Status"]);
			Click(manager, "btnResume");
			Pump();
			Assert.Equal("Run", tasks.Rows[0]["Status"]);
			Click(manager, "btnPause");
			Pump();
			Assert.Equal("Pause", tasks.Rows[0]["Status"]);
			Assert.True(Find(manager, "btnContinue").Enabled);
			Click(manager, "btnContinue");
			Pump();
			Assert.Equal("Run", tasks.Rows[0]["Status"]);
			Assert.Empty(m_messages);
		}

		[Fact]
		public void PreferenceAndControllerSettingAreKeptAfterRestart()
		{
			// A preference changed and applied on the jogging page of the preferences dialog is
			// read back by the next session. The preferences are loaded as InitApplication loads
			// them; the robot manager pages are there while robots are.
			Connected("config");
			m_app.Preferences.Load();
			bool confirm = m_app.Preferences.RobotMgr.ConfirmTeach;
			bool applied = false;
			Drive(() => m_app.Preferences.ShowDialog(), form =>
			{
				if (!(form is frmPreferences) || applied)
					return false;
				TreeView tree = (TreeView)Find(form, "treePreferences");
				tree.SelectedNode = tree.Nodes.Find("RobotMgrJogging", true).Single();
				Click(form, "chkConfirmTeach");
				Click(form, "btnApply");
				applied = true;
				form.BeginInvoke((Action)(() => Click(form, "btnClose")));
				return true;
			});
			CPreferences next = new CPreferences();
			next.AppMain = m_app;
			next.Load();
			m_app.Preferences.RobotMgr.ConfirmTeach = confirm;
			m_app.Preferences.RobotMgr.Save();
			Assert.Equal(!confirm, next.RobotMgr.ConfirmTeach);

			// A controller preference applied in the system configuration restarts the controller
			// and is read back from it.
			bool resetOutputsOff = m_app.Controller.ResetOutputsOff;
			int stage = 0;
			Drive(() => m_app.MainForm.ShowSystemConfiguration(0), form =>
			{
				if (!(form is frmSysConfig))
					return false;
				TreeView tree = (TreeView)Find(form, "treeController");
				if (stage == 0)
				{
					tree.SelectedNode = tree.Nodes.Find("SPELController", true).Single();
					tree.SelectedNode = tree.Nodes.Find("ControllerPrefs", true).Single();
					CheckedListBox prefs = (CheckedListBox)Find(form, "chkListControllerPrefs");
					prefs.SetItemChecked(0, !prefs.GetItemChecked(0));
					stage = 1;
					form.BeginInvoke((Action)(() => Click(form, "btnApply")));
				}
				else if (stage == 1 && !Find(form, "btnApply").Enabled && !Application.OpenForms.OfType<frmRestartController>().Any())
				{
					stage = 2;
					form.BeginInvoke((Action)(() => Click(form, "btnClose")));
				}
				return true;
			});
			m_app.Controller.Disconnect();
			CController restarted = new CController();
			restarted.AppMain = m_app;
			Assert.Equal(0, restarted.ConnectFromGUI());
			bool kept = restarted.ResetOutputsOff;
			restarted.ResetOutputsOff = resetOutputsOff;
			restarted.SaveControllerPrefs();
			restarted.Disconnect();
			Assert.Equal(!resetOutputsOff, kept);
		}

		[Fact]
		public void AnEmptyGridBoxOfTheGUIBuilderPageIsNotApplied()
		{
			// Apply with a grid box emptied on the GUI Builder page keeps the page unapplied and
			// the saved grid size; Restore then lets the dialog close.
			Connected("guiprefs");
			m_app.Preferences.Load();
			int height = m_app.Preferences.GUIBuilder.GridHeight;
			bool applied = false, pending = false;
			Drive(() => m_app.Preferences.ShowDialog(), form =>
			{
				if (!(form is frmPreferences) || applied)
					return false;
				TreeView tree = (TreeView)Find(form, "treePreferences");
				tree.SelectedNode = tree.Nodes.Find("GUIBuilder", true).Single();
				Click(form, "optSnapToGrid");
				Find(form, "txtGridHeight").Text = "";
				applied = true;
				try
				{
					Click(form, "btnApply");
					pending = Find(form, "btnApply").Enabled;
				}
				finally
				{
					Click(form, "btnRestore");
					form.BeginInvoke((Action)(() => Click(form, "btnClose")));
				}
				return true;
			});
			Assert.True(pending);
			Assert.Equal(height, m_app.Preferences.GUIBuilder.GridHeight);
		}

		[Fact]
		public void ControllerIsBackedUpRestoredAndItsStatusViewed()
		{
			Connected("backup");
			string backupFolder = null;
			string statusFolder = null;
			int stage = 0;
			Drive(() => m_app.ShowControllerTools(0), form =>
			{
				if (form is frmMaintenance)
				{
					string folder = Directory.GetDirectories(m_work + "backup").SingleOrDefault();
					if (stage == 0)
					{
						stage = 1;
						form.BeginInvoke((Action)(() => Click(form, "btnBackupSystem")));
					}
					else if (stage == 1 && folder != null && !Application.OpenForms.OfType<frmRestartController>().Any())
					{
						backupFolder = folder;
						stage = 2;
						form.BeginInvoke((Action)(() => Click(form, "btnRestoreSystem")));
					}
					else if (stage == 3 && !Application.OpenForms.OfType<frmRestartController>().Any())
					{
						stage = 4;
						form.BeginInvoke((Action)(() => Click(form, "btnViewStatus")));
					}
					else if (stage == 6)
					{
						stage = 7;
						form.BeginInvoke((Action)(() => Click(form, "btnClose")));
					}
					return false;
				}
				if (form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm")
				{
					// The folder browser: the backup goes into the backup folder, the restore and
					// the status viewer take the backup made.
					ChooseFolder(form, stage == 1 ? m_work + "backup" : backupFolder);
					return true;
				}
				if (form is frmRestoreController)
				{
					((CheckBox)Find(form, "chkRestoreProject")).Checked = true;
					stage = 3;
					form.BeginInvoke((Action)(() => Click(form, "btnOK")));
					return true;
				}
				if (form is frmViewStatus && stage == 4)
				{
					statusFolder = Find(form, "txtStatusFolder").Text;
					stage = 6;
					form.BeginInvoke((Action)(() => form.Close()));
					return true;
				}
				return false;
			}, () => "stage " + stage + "; " + string.Join(" | ", m_messages));
			Assert.Equal(7, stage);
			Assert.True(File.Exists(Path.Combine(backupFolder, "CurrentStatus.txt")));
			Assert.Equal(Path.GetFileName(backupFolder), Path.GetFileName(statusFolder));
		}

		[Fact]
		public void HistoryFileEntriesAreReadInTheirTimeOrderRange()
		{
			// The controller's error history: one entry a line, times in UTC; comments and lines
			// without a time are skipped, and the range runs from the earliest to the latest entry.
			string file = m_work + "ErrorHist.csv";
			File.WriteAllLines(file, new[]
			{
				"# error history",
				"2026/12/14 08:30:00.500,4001,12,1,2,main,1,7,0",
				"not a time,1,2,3,4,f,5,6,7",
				"2026/12/13 23:59:59.000,2200,0,1,0,pick,2,0,0"
			});
			frmSystemHistory.SErrHist[] history = null;
			DateTime start = default(DateTime), end = default(DateTime);
			frmSystemHistory.ReadHistoryFile(file, ref history, ref start, ref end);
			Assert.Equal(new[] { 4001, 2200 }, history.Select(h => h.errorNumber).ToArray());
			Assert.Equal("main", history[0].funcName);
			Assert.Equal(new DateTime(2026, 12, 13, 23, 59, 59, DateTimeKind.Utc), start);
			Assert.Equal(new DateTime(2026, 12, 14, 8, 30, 0, 500, DateTimeKind.Utc), end);
		}
	}
}

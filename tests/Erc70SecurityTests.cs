using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using beldaNor;
using beldaTo;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// erc70's security (job 24) through the IDE's own classes: users, logout and login with the
	/// login dialog, and the audit log the audit viewer shows, on an install folder made for the
	/// test with the blank audit database of the build.
	/// </summary>
	public class Erc70SecurityTests
	{
		[Fact]
		public void AUserLogsInAfterAWrongPasswordAndBothSessionsShowInTheAuditViewer()
		{
			string work = ProgramRunner.NewFolder() + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(work + "security");
			File.Copy(Path.Combine(ProgramRunner.RepoRoot, "out", "security", "blankaudit.mdb"), work + Path.Combine("security", "blankaudit.mdb"));
			if (!CCaptions.Initialized)
			{
				File.WriteAllBytes(work + "captions.dat", new byte[2]);
				CCaptions.File = work + "captions";
				Assert.True(CCaptions.Initialize());
			}
			ecCore.AppDriveAndPath = work;
			ecCore.AppConfigPath = work;
			ecCore.AppTempPath = work;
			ecCore app = new ecCore();
			app.FirstSession = true;
			app.StartMode = EStartMode.Program;
			app.Preferences = new CPreferences();
			app.Preferences.AppMain = app;
			app.CmdQue = new CGuiCmdQue();
			app.CmdQue.AppMain = app;
			app.CmdQue.Initialize();
			app.Security = new CSecurity(app);
			app.Controller = new CController();
			app.Controller.AppMain = app;
			app.Robots = new CRobots();
			app.Robots.Controller = app.Controller;
			app.DriveUnits = new CDriveUnits();
			app.DriveUnits.Controller = app.Controller;
			app.IOStatus = new CIOStatus(app.Controller);
			app.Options = new COptions(app);
			app.Parser = new CParser(app);
			app.Project = new CProject(app, false);
			app.ProjectSync = new CProjectSync();
			app.ProjectSync.AppMain = app;
			app.Debugger = new CDebugger();
			app.Debugger.AppMain = app;
			app.FindReplace = new CFindReplace();
			app.FindReplace.AppMain = app;
			app.CommandWindow = new CCommandWindow();
			app.CommandWindow.AppMain = app;
			app.MacroWindow = new CMacroWindow();
			app.MacroWindow.AppMain = app;
			app.DisplayVars = new CDisplayVars(app);
			app.RunWindow = new CRunWindow();
			app.RunWindow.AppMain = app;
			app.OperatorWindow = new COperatorWindow();
			app.OperatorWindow.AppMain = app;
			app.RobotManager = new CRobotManager();
			app.RobotManager.AppMain = app;
			app.IOMonitor = new CIOMonitor();
			app.IOMonitor.AppMain = app;
			app.IOLabelEditor = new CIOLabelEditor(app);
			app.UserErrorEditor = new CUserErrorEditor(app);
			app.TaskManager = new CTaskManager(app);
			app.SystemHistory = new CSystemHistory(app);
			app.Simulator = new CSimulator(app);
			app.VisionGuide = new CVisionGuide(app);
			app.ForceGuide = new CForceGuide(app);
			app.LegacyForceSensing = new CLegacyForceSensing(app);
			app.GUIBuilder = new CRCGUIBuilder(app);
			app.ConveyorTracking = new CConveyorTracking(app);
			app.PartFeeding = new CPartFeeding(app);
			app.FieldbusMaster = new CFieldbusMaster(app);
			// The main window stays hidden: shown, it would run the program's start-up login too.
			app.MainForm = new frmMain();
			app.MainForm.AppMain = app;
			app.Security.Enabled = true;
			try
			{
				// The administrator adds an operator (in the administrators' group, who may view
				// the audit), logs out and the operator logs in through the login dialog: first
				// with a wrong password, which is refused with a message, then with the right one.
				Assert.Equal(0, app.Security.Login("Admin", ""));
				app.Security.AddUser(-1, "Operator", "op", "secret", (int)ESecurityGroup.Admin);
				Assert.True(app.Security.Save());
				int tries = 0;
				var messages = new List<string>();
				bool clicking = false;
				DataTable audit = null;
				var timer = new Timer { Interval = 50 };
				timer.Tick += (sender, e) =>
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
					{
						if (form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
						{
							// The logout question is answered yes; the wrong password's message closed.
							if (Application.OpenForms.OfType<frmLogin>().Any())
							{
								messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
								form.Close();
							}
							else
								form.DialogResult = DialogResult.Yes;
						}
						else if (form is frmLogin login && login.Visible && !clicking)
						{
							// Clicked from the dialog's own loop, where the wrong password's message
							// shows while this timer goes on.
							clicking = true;
							login.LoginID = "op";
							login.Controls["txtPassword"].Text = tries++ == 0 ? "wrong" : "secret";
							login.BeginInvoke((Action)(() =>
							{
								((Button)login.Controls["btnOK"]).PerformClick();
								clicking = false;
							}));
						}
						else if (form is frmAuditViewer viewer && viewer.Visible)
						{
							// The viewer reads the log once it shows; its grid is read a tick later.
							if (audit != null)
								viewer.Close();
							audit = (DataTable)((UltraGrid)viewer.Controls.Find("dgAudit", true).Single()).DataSource;
						}
					}
				};
				timer.Start();
				try
				{
					Assert.True(app.Logout());
					Assert.Equal(2, tries);
					Assert.Equal(new[] { CCaptions.GetCaption((int)EMsgID.InvalidPassword) }, messages);
					Assert.Equal("op", app.Security.CurrLoginID);
					app.Security.ShowAuditViewer();
				}
				finally
				{
					timer.Dispose();
				}

				// Both sessions: the administrator's, closed at the logout, and the operator's.
				var rows = audit.Rows.Cast<DataRow>().OrderBy(r => (int)r["AuditID"]).ToList();
				Assert.Equal(new[] { "Administrator", "Operator" }, rows.Select(r => (string)r["User"]));
				Assert.NotEqual("", rows[0]["LogoutTime"]);
				Assert.Matches(@"^\d\d:\d\d:\d\d$", (string)rows[0]["SessionTime"]);
				Assert.Equal("", rows[1]["LogoutTime"]);
			}
			finally
			{
				app.Security.Enabled = false;
				app.MainForm.Dispose();
			}
		}
	}
}

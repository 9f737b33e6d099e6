using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using beldaNor;
using beldaTo;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// erc70's parts wired as ecCore.InitApplication wires them, on an install folder made for the
	/// test, without the start-up login, the splash or a process server.
	/// </summary>
	internal static class Erc70App
	{
		/// <summary>A new install folder (with the paths ecCore reads) and the caption file.</summary>
		public static string NewInstallFolder()
		{
			string work = ProgramRunner.NewFolder() + Path.DirectorySeparatorChar;
			foreach (string dir in new[] { "security", "config", "temp", "backup", "Projects", Path.Combine("Virtual", "EPR") })
				Directory.CreateDirectory(work + dir);
			File.Copy(Path.Combine(ProgramRunner.RepoRoot, "out", "security", "blankaudit.mdb"), work + Path.Combine("security", "blankaudit.mdb"));
			// The caption file of the install folder: the one of an earlier test may be gone.
			File.WriteAllBytes(work + "captions.dat", new byte[2]);
			CCaptions.File = work + "captions";
			Assert.True(CCaptions.Initialize());
			ecCore.AppDriveAndPath = work;
			ecCore.AppConfigPath = work + "config" + Path.DirectorySeparatorChar;
			ecCore.AppTempPath = work + "temp" + Path.DirectorySeparatorChar;
			ecCore.AppBackupPath = work + "backup" + Path.DirectorySeparatorChar;
			return work;
		}

		/// <summary>The application's parts and its main window, not shown.</summary>
		public static ecCore Create(bool firstSession)
		{
			ecCore app = new ecCore();
			app.FirstSession = firstSession;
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
			// The program makes one main window a process; its menus are built in full only while
			// this flag is unset, as at a program's start.
			Module1.EC_ACTIVEX_ONLY = false;
			app.MainForm = new frmMain();
			app.MainForm.AppMain = app;
			return app;
		}

		/// <summary>
		/// Runs action, closing each message box it shows; returns their texts.
		/// </summary>
		public static List<string> AnswerMessages(Action action)
		{
			var texts = new List<string>();
			var timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (sender, e) =>
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				{
					if (MessageText(form) != null)
					{
						texts.Add(MessageText(form));
						form.Close();
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			return texts;
		}

		/// <summary>The text of a message box, null for any other form.</summary>
		public static string MessageText(Form form)
		{
			if (form.GetType().FullName != "System.Windows.Forms.MessageBox+MessageBoxForm")
				return null;
			return (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		/// <summary>Answers a message box yes where it asks, else OK.</summary>
		public static void AnswerYesOrOK(Form form)
		{
			form.DialogResult = form.Controls.OfType<Button>().Any(b => b.DialogResult == DialogResult.Yes) ? DialogResult.Yes : DialogResult.OK;
		}
	}
}

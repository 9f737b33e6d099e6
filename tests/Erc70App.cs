using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using beldaNor;
using beldaTo;
using Microsoft.Win32;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// erc70's parts joined by the program's own start (ecCore.InitApplication) on an install folder
	/// made for the test, without the splash or a process server.
	/// </summary>
	internal static class Erc70App
	{
		private const string MachineKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Ixvomex Mivolix Corporation\MIVOLIX RC+ 7.0\";
		private const string UserKey = @"HKEY_CURRENT_USER\Software\Ixvomex Mivolix Corporation\MIVOLIX RC+ 7.0\";

		/// <summary>A new install folder (with the paths ecCore reads) and the caption file.</summary>
		public static string NewInstallFolder()
		{
			string work = ProgramRunner.NewFolder() + Path.DirectorySeparatorChar;
			foreach (string dir in new[] { "security", "config", "temp", "backup", "Projects", Path.Combine("Virtual", "EPR"), Path.Combine("System", "English") })
				Directory.CreateDirectory(work + dir);
			File.Copy(Path.Combine(ProgramRunner.RepoRoot, "out", "security", "blankaudit.mdb"), work + Path.Combine("security", "blankaudit.mdb"));
			File.WriteAllBytes(work + Path.Combine("System", "English", "CaptionsE.dat"), new byte[2]);
			ecCore.AppDriveAndPath = work;
			ecCore.AppConfigPath = work + "config" + Path.DirectorySeparatorChar;
			ecCore.AppTempPath = work + "temp" + Path.DirectorySeparatorChar;
			ecCore.AppBackupPath = work + "backup" + Path.DirectorySeparatorChar;
			return work;
		}

		/// <summary>
		/// The application started as erc70 starts it (ecCore.InitApplication) on the install folder
		/// NewInstallFolder made, and its main window, not shown. For the start only, the settings
		/// point it at that folder (Misc\AppPath), keep it from starting a process server
		/// (Misc\AllowProcessServer), give it no last project (Projects\LastProject) and, in a later
		/// session, no fieldbus master (Misc\FbusMasterDisabled); the splash is left out (/HIDE).
		/// </summary>
		public static ecCore Create(bool firstSession)
		{
			ecCore app = new ecCore();
			string[,] settings =
			{
				{ MachineKey + "Misc", "AppPath", ecCore.AppDriveAndPath.TrimEnd(Path.DirectorySeparatorChar) },
				{ MachineKey + "Misc", "AllowProcessServer", "False" },
				{ UserKey + "Projects", "LastProject", "" },
				{ MachineKey + "Misc", "FbusMasterDisabled", firstSession ? "False" : "True" }
			};
			var before = new object[settings.GetLength(0)];
			for (int i = 0; i < before.Length; i++)
			{
				before[i] = Registry.GetValue(settings[i, 0], settings[i, 1], null);
				Registry.SetValue(settings[i, 0], settings[i, 1], settings[i, 2]);
			}
			try
			{
				Assert.True(app.InitApplication("erc70.exe /HIDE"));
			}
			finally
			{
				// An empty value reads as an unset one for each of these settings.
				for (int i = 0; i < before.Length; i++)
					Registry.SetValue(settings[i, 0], settings[i, 1], before[i] ?? "");
			}
			// The legacy force sensing takes FirstSession when made: only the first session scans.
			app.FirstSession = firstSession;
			app.LegacyForceSensing.Enabled = firstSession;
			// The program makes one main window a process; its menus are built in full only while
			// this flag is unset, as at a program's start.
			Module1.EC_ACTIVEX_ONLY = false;
			app.MainForm = new frmMain();
			app.MainForm.AppMain = app;
			return app;
		}

		/// <summary>
		/// Shows the main window and lets its start run (login, connection, the last project), as
		/// it does before a user can act.
		/// </summary>
		public static void ShowMainWindow(ecCore app)
		{
			app.MainForm.Show();
			for (int i = 0; app.MainForm.tmrOpenProject.Enabled; i++)
			{
				Assert.True(i < 500, "the main window did not start");
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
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

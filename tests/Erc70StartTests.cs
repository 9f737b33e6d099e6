using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// erc70 started as a user starts it, `mono erc70.exe`, on an install folder made for the test
	/// (settings in a registry of the test, the controller stand-in keeping its memory in the
	/// install folder). The windows it shows are read from the X display the tests run on.
	/// </summary>
	public class Erc70StartTests
	{
		[Fact]
		public void StartsLogsInAndShowsTheMainWindowConnectedToTheController()
		{
			string work = NewInstall(null);
			int mainWindows = MainWindows();
			DateTime started = DateTime.Now;
			var output = new StringBuilder();
			using (Process erc70 = Start(work, output))
			{
				try
				{
					// The first session connects to the controller on USB before the main window
					// shows; the controller stand-in then keeps its memory in Controllers\USB.
					WaitFor(erc70, output, () => File.Exists(Path.Combine(work, "Controllers", "USB", "controller.dat")) &&
						MainWindows() > mainWindows, "a connected main window");
					// Started with its process server, erc70 (and the server) print no error.
					lock (output)
						Assert.DoesNotContain("Exception", output.ToString());
				}
				finally
				{
					Stop(erc70, started);
				}
			}
		}

		[Fact]
		public void AFailedConnectionAsksToRetryOrCancel()
		{
			// Operator mode connects to the one connection, an Ethernet controller nobody answers at.
			string work = NewInstall(new Dictionary<string, Dictionary<string, object>>
			{
				["Startup"] = new Dictionary<string, object> { ["StartMode"] = 1 },
				["Connections"] = new Dictionary<string, object>
				{
					["Count"] = 1, ["Connection1Name"] = "Ethernet 1", ["Connection1Type"] = 2,
					["Connection1IPAddress"] = "192.0.2.1", ["Connection1Port"] = -1, ["CurrConnection"] = 1
				}
			});
			int mainWindows = MainWindows();
			DateTime started = DateTime.Now;
			var output = new StringBuilder();
			using (Process erc70 = Start(work, output))
			{
				try
				{
					// The question's buttons are windows of their own; the main window stays hidden
					// in operator mode.
					WaitFor(erc70, output, () => Windows().Contains("Retry") && Windows().Contains("Cancel"), "the retry/cancel question");
					Assert.Equal(mainWindows, MainWindows());
					Assert.False(Directory.Exists(Path.Combine(work, "Controllers")));
				}
				finally
				{
					Stop(erc70, started);
				}
			}
		}

		/// <summary>
		/// An install folder as the build makes out/: the English caption file (all captions
		/// empty), the security, vision and simulator's robot folders, and its exe folder the
		/// build's (out/exe), and the machine setting pointing at it.
		/// </summary>
		private static string NewInstall(Dictionary<string, Dictionary<string, object>> settings)
		{
			string work = ProgramRunner.NewFolder();
			Directory.CreateDirectory(Path.Combine(work, "System", "English"));
			File.WriteAllBytes(Path.Combine(work, "System", "English", "CaptionsE.dat"), new byte[2]);
			Directory.CreateDirectory(Path.Combine(work, "security"));
			Directory.CreateDirectory(Path.Combine(work, "Vision"));
			Directory.CreateDirectory(Path.Combine(work, "Virtual", "EPR"));
			Directory.CreateDirectory(Path.Combine(work, "home"));
			Assert.Equal(0, symlink(ProgramRunner.ExeFolder, Path.Combine(work, "exe")));
			settings = settings ?? new Dictionary<string, Dictionary<string, object>>();
			settings["Misc"] = new Dictionary<string, object> { ["AppPath"] = work };
			foreach (var section in settings)
			{
				string key = Path.Combine(work, "registry", "LocalMachine", "software", "ixvomex mivolix corporation", "mivolix rc+ 7.0", section.Key.ToLowerInvariant());
				Directory.CreateDirectory(key);
				var xml = new StringBuilder("<values>\n");
				foreach (var value in section.Value)
				{
					xml.Append("<value name=\"").Append(value.Key).Append("\"\ntype=\"").Append(value.Value is int ? "int" : "string").Append("\">")
						.Append(System.Security.SecurityElement.Escape(value.Value.ToString())).Append("</value>\n");
				}
				File.WriteAllText(Path.Combine(key, "values.xml"), xml.Append("</values>\n").ToString());
			}
			return work;
		}

		[System.Runtime.InteropServices.DllImport("libc")]
		private static extern int symlink(string target, string linkPath);

		/// <summary>
		/// Starts erc70; what it prints is collected in output while it runs.
		/// </summary>
		private static Process Start(string work, StringBuilder output)
		{
			Process erc70 = ProgramRunner.Start("erc70.exe", "", work, new Dictionary<string, string>
			{
				["MONO_REGISTRY_PATH"] = Path.Combine(work, "registry"),
				["HOME"] = Path.Combine(work, "home")
			});
			DataReceivedEventHandler collect = (sender, e) =>
			{
				lock (output)
					output.AppendLine(e.Data);
			};
			erc70.OutputDataReceived += collect;
			erc70.ErrorDataReceived += collect;
			erc70.BeginOutputReadLine();
			erc70.BeginErrorReadLine();
			return erc70;
		}

		/// <summary>
		/// Ends erc70 and the process server it started (which may run under mono's name).
		/// </summary>
		private static void Stop(Process erc70, DateTime started)
		{
			if (!erc70.HasExited)
				erc70.Kill();
			erc70.WaitForExit(10000);
			foreach (Process server in Process.GetProcesses().Where(p => p.StartTime >= started && IsProcessServer(p)))
				server.Kill();
		}

		private static bool IsProcessServer(Process p)
		{
			try
			{
				return p.ProcessName == "erc70PServer" || File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("erc70PServer.exe");
			}
			catch (Exception)
			{
				return false;
			}
		}

		private static void WaitFor(Process erc70, StringBuilder output, Func<bool> done, string what)
		{
			for (int i = 0; i < 1200; i++)
			{
				if (done())
					return;
				if (erc70.HasExited)
				{
					lock (output)
						Assert.Fail("erc70 ended before " + what + ": " + output);
				}
				Thread.Sleep(100);
			}
			Assert.Fail("erc70 showed no " + what + "; windows: " + string.Join(", ", Windows()));
		}

		/// <summary>
		/// The names of the windows on the X display.
		/// </summary>
		/// <summary>The main windows on the display, counting those of earlier tests.</summary>
		private static int MainWindows()
		{
			return Windows().Count(t => t.StartsWith("MIVOLIX RC+ 7.4.3"));
		}

		private static List<string> Windows()
		{
			var info = new ProcessStartInfo("xwininfo", "-root -tree")
			{
				UseShellExecute = false,
				RedirectStandardOutput = true
			};
			using (Process p = Process.Start(info))
			{
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return output.Split('\n').Select(l => l.IndexOf('"') >= 0 ? l.Substring(l.IndexOf('"') + 1) : null)
					.Where(l => l != null && l.IndexOf('"') > 0).Select(l => l.Substring(0, l.IndexOf('"'))).ToList();
			}
		}
	}
}

/*
 * Runs CVMonitor.exe as a separate process and checks it through CCVMonIF. Monitor picks a free
 * loopback port, writes it and the ShowDebugLog flag as machine settings in a private registry
 * folder, and seeds the pin file named by SUSI4_STATE. It then starts the program and retries
 * Initialize until the connection answers. Each test calls interface methods and compares the
 * replies and the files the program writes, the pin file and the netsh log. Dispose shuts the
 * interface down before ending the process, so every test wraps Monitor in using.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using beldaNor;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// CVMonitor as erc70 reaches it: started as a program, talked to through beldaNor's CCVMonIF
	/// and the erc70PIF stand-in, with the board's GPIO stand-in keeping its pins in a file.
	/// </summary>
	public class CVMonitorTests
	{
		[Fact]
		public void AnswersStatusLedsButtonAndUnknownCommands()
		{
			// Button pressed (active-low), board values all well but a low battery.
			using (var monitor = new Monitor(false, "gpio 9 0\nvalue 0x20000 3231\nvalue 0x22000 3000\nvalue 0x22001 3000\nvalue 0x21008 2700\n"))
			{
				string reply = null;
				bool statusLED = false, errorLED = false, shutdown = true, pressed = false;
				int hwErr = 0, export = -1;

				// GetHardwareStatus returns 0 on success and its text in reply; the 7 expected
				// here is the same value GetStatus reports as hwErr below.
				Assert.Equal(0, monitor.IF.GetHardwareStatus(ref reply));
				Assert.Equal("7", reply);
				Assert.Equal(0, monitor.IF.SetStatusLEDOn(true));
				Assert.Equal(0, monitor.IF.SetErrorLEDOn(true));
				Assert.Equal(0, monitor.IF.SetStatusLEDOn(false));
				// After the three LED calls the status LED must be off and the error LED on, so
				// each setter changes only its own LED.
				Assert.Equal(0, monitor.IF.GetStatus(ref statusLED, ref errorLED, ref shutdown, ref hwErr, ref export));
				Assert.Equal(new object[] { false, true, false, 7, 0 }, new object[] { statusLED, errorLED, shutdown, hwErr, export });
				// Setting the LEDs rewrites the pin file, which the test reads directly; a gpio 11
				// line at 0 is expected there.
				Assert.Contains("gpio 11 0", File.ReadAllText(monitor.SusiState));
				// Pin 9 was seeded at 0, so pressed comes back true.
				Assert.Equal(0, monitor.IF.GetTriggerBtnStatus(ref pressed));
				Assert.True(pressed);

				// ExecIFCommand is not public, so reflection calls it; the third element of args
				// is filled by reference during Invoke and carries the reply text.
				object[] args = { 99, "", null, 2000 };
				Assert.NotEqual(0, (int)typeof(CCVMonIF).GetMethod("ExecIFCommand", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(monitor.IF, args));
				Assert.Equal("Unknown command 99", args[2]);

				// A zero gateway is accepted, and the netsh line carries none in its place.
				Assert.Equal(0, monitor.IF.SetNetParams("192.168.0.5", "255.255.255.0", "0.0.0.0"));
				Assert.Equal(new[] { "interface ip set address Network Bridge static 192.168.0.5 255.255.255.0 none" }, File.ReadAllLines(monitor.NetshLog));
			}
		}

		[Fact]
		public void RefusesMalformedNetworkParameters()
		{
			using (var monitor = new Monitor(false, ""))
			{
				// An octet of 300 is out of range, so SetNetParams returns 2 and netsh never runs,
				// which is why no log file exists.
				Assert.Equal(2, monitor.IF.SetNetParams("192.168.0.300", "255.255.255.0", "0.0.0.0"));
				Assert.False(File.Exists(monitor.NetshLog));
			}
		}

		[Fact]
		public void DebugLogWindowStartsTheMonitorWhenShown()
		{
			// With the window the monitor only starts from the window's Shown event.
			using (var monitor = new Monitor(true, ""))
			{
				// pressed starts true so the assertion shows the call overwrote it; with an empty
				// pin file the button reads as not pressed.
				bool pressed = true;

				Assert.Equal(0, monitor.IF.GetTriggerBtnStatus(ref pressed));
				Assert.False(pressed);
			}
		}

		/// <summary>CVMonitor.exe on a free port, with CCVMonIF connected to it.</summary>
		private sealed class Monitor : IDisposable
		{
			/// <summary>
			/// Usable only once the constructor's Initialize loop has returned 0.
			/// </summary>
			internal readonly CCVMonIF IF = new CCVMonIF();
			internal readonly string SusiState;
			internal readonly string NetshLog;
			private readonly Process m_process;

			internal Monitor(bool showDebugLog, string susiState)
			{
				string work = ProgramRunner.NewFolder();
				// Binding port 0 lets the system pick a free port; the listener is stopped at once
				// so CVMonitor can bind that port itself.
				var listener = new TcpListener(IPAddress.Loopback, 0);
				listener.Start();
				int port = ((IPEndPoint)listener.LocalEndpoint).Port;
				listener.Stop();
				// MONO_REGISTRY_PATH below points Mono's registry at this folder, so CVMonitor
				// reads these values as machine settings.
				ProgramRunner.SetMachineSetting(Path.Combine(work, "registry"), "CVMonitor", "Port", port.ToString());
				ProgramRunner.SetMachineSetting(Path.Combine(work, "registry"), "CVMonitor", "ShowDebugLog", showDebugLog ? "1" : "0");
				SusiState = Path.Combine(work, "susi.state");
				File.WriteAllText(SusiState, susiState);
				NetshLog = Path.Combine(work, "netsh.log");
				// The repository's stubs/netsh folder comes first on PATH so its netsh is the one
				// run, and NETSH_LOG names the file where the tests later find each netsh command
				// line.
				m_process = ProgramRunner.Start("CVMonitor.exe", "", work, new Dictionary<string, string>
				{
					["MONO_REGISTRY_PATH"] = Path.Combine(work, "registry"),
					["SUSI4_STATE"] = SusiState,
					["PATH"] = Path.Combine(ProgramRunner.RepoRoot, "stubs", "netsh") + ":" + Environment.GetEnvironmentVariable("PATH"),
					["NETSH_LOG"] = NetshLog
				});
				// Set in the test's own process so the interface side created here can find the
				// port chosen above.
				Environment.SetEnvironmentVariable("ERC70PIF_PORT", port.ToString());
				// Initialize is retried every 100 ms until it returns 0; after 300 tries, about 30
				// seconds, or once the program has exited, the process is cleaned up and the
				// constructor throws.
				for (int i = 0; IF.Initialize() != 0; i++)
				{
					if (i == 300 || m_process.HasExited)
					{
						Dispose();
						throw new TimeoutException("CVMonitor did not come up");
					}
					Thread.Sleep(100);
				}
			}

			public void Dispose()
			{
				// The interface is shut down first so it lets go of the connection; Kill only runs
				// if the program is still up, and WaitForExit makes sure it is gone before the
				// test returns.
				IF.Shutdown();
				if (!m_process.HasExited)
				{
					m_process.Kill();
				}
				m_process.WaitForExit();
			}
		}
	}
}

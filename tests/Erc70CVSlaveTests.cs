using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using beldaNor;
using beldaTo;
using ProcessClient;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// erc70 in CV slave mode (job 25): frmCVMain with CVMonitor started as a program and reached
	/// through beldaNor's CCVMonIF. The window's controller check stays in force and refuses on this
	/// machine; the status polling that runs behind it is run as the window's Shown loop runs it.
	/// </summary>
	public class Erc70CVSlaveTests
	{
		[Fact]
		public void ControllerCheckRefusesHereAndBehindItTheWindowShowsTheMonitorStatus()
		{
			// CVMonitor on a free port; the board reports a low battery.
			string work = Erc70App.NewInstallFolder();
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
			listener.Stop();
			ProgramRunner.SetMachineSetting(work + "registry", "CVMonitor", "Port", port);
			File.WriteAllText(work + "susi.state", "value 0x20000 3231\nvalue 0x22000 3000\nvalue 0x22001 3000\nvalue 0x21008 2700\n");
			Process monitor = ProgramRunner.Start("CVMonitor.exe", "", work, new Dictionary<string, string>
			{
				["MONO_REGISTRY_PATH"] = work + "registry",
				["SUSI4_STATE"] = work + "susi.state"
			});
			Environment.SetEnvironmentVariable("ERC70PIF_PORT", port);
			bool cvSlave = Utils.CVSlave;
			CCVMonIF monitorIF = new CCVMonIF();
			frmCVMain cvMain = null;
			try
			{
				for (int i = 0; monitorIF.Initialize() != 0; i++)
				{
					Assert.True(i < 300 && !monitor.HasExited, "CVMonitor did not come up");
					Thread.Sleep(100);
				}

				Utils.CVSlave = true;
				ecCore app = Erc70App.Create(true);
				// The box's drive, which holds opt\VG with its two vision projects, as a folder of
				// the test.
				ecCore.AppDrive = work + "box";
				Directory.CreateDirectory(Path.Combine(ecCore.AppDrive, "opt", "VG", "Projects", "Project1"));
				Directory.CreateDirectory(Path.Combine(ecCore.AppDrive, "opt", "VG", "Projects", "Project2"));
				app.ServerIF = new ClientIF();
				app.VisionGuide.Vision.AppDriveAndPath = Path.Combine(ecCore.AppDrive, "MivolixRC70") + Path.DirectorySeparatorChar;
				cvMain = new frmCVMain();
				cvMain.AppMain = app;

				// The window's Shown handler first checks for the vision box's controller: here it
				// refuses, and the window would end the application.
				Assert.False((bool)Call(cvMain, "CheckValidController"));

				// Behind the check: the window loaded, and the Shown loop's status passes.
				Call(cvMain, "OnLoad", EventArgs.Empty);
				typeof(frmCVMain).GetField("m_msgTimer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cvMain, new Stopwatch());
				typeof(frmCVMain).GetField("m_updateStatusTimer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cvMain, Stopwatch.StartNew());
				Assert.Equal(0, cvMain.CVMonIF.SetStatusLEDOn(true));
				Control status = cvMain.Controls.Find("lblStatus", true)[0];
				Control error = cvMain.Controls.Find("lblError", true)[0];
				Control msg = cvMain.Controls.Find("lblMsg", true)[0];
				RunStatusLoop(cvMain, () => status.BackColor == Color.LightGreen);
				Assert.Equal(Color.White, error.BackColor);
				Assert.Equal("Warning: Battery voltage too low", msg.Text);
				// A pass between two reads of the monitor keeps the warning.
				cvMain.UpdateStatus();
				Assert.Equal("Warning: Battery voltage too low", msg.Text);
				Assert.Equal(0, cvMain.CVMonIF.SetErrorLEDOn(true));
				RunStatusLoop(cvMain, () => error.BackColor == Color.Red);
			}
			finally
			{
				Utils.CVSlave = cvSlave;
				// The monitor channel is one for the process: closed for the tests after this one.
				monitorIF.Shutdown();
				cvMain?.Dispose();
				if (!monitor.HasExited)
					monitor.Kill();
				monitor.WaitForExit();
			}
		}

		/// <summary>Passes of frmCVMain's Shown loop until done holds (at most 5 s).</summary>
		private static void RunStatusLoop(frmCVMain cvMain, Func<bool> done)
		{
			for (int i = 0; !done(); i++)
			{
				Assert.True(i < 500, "frmCVMain did not show the monitor status");
				cvMain.UpdateStatus();
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		private static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
		}
	}
}

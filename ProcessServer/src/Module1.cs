/*
 * Starts the process server: it applies culture and mode settings, optionally raises the system
 * timer resolution and sets a native DLL directory from machine registry values, then runs a
 * server-mode CVision behind a ServerIF, with either a debug form or a formless message loop, and
 * shuts down when the loop ends.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using beldaNor;
using jalmeTix;
using ProcessServer;

internal class Module1
{
	[STAThread]
	internal static int Main(string[] args)
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		Thread.CurrentThread.CurrentCulture = Utils.RCCulture;
		Utils.RCMode = Utils.ERCMode.RCPLUS_70;
		Utils.Initialize();
		int timePeriod = Utils.GetMachineRegistryValue("Misc", "TimePeriod", 0);
		string appPath;
		if (timePeriod > 0)
		{
			global::ProcessServer.Api.timeBeginPeriod((uint)timePeriod);
		}
		appPath = Utils.GetMachineRegistryValue("Misc", "AppPath", "");
		if (!string.IsNullOrEmpty(appPath))
		{
			appPath += "\\exe";
			Utils.SetDllDirectory(appPath);
		}
		CVision vision = new CVision
		{
			ServerMode = true
		};
		vision.Initialize();
		ServerIF serverIF = new ServerIF(vision);
		if (ServerIF.ShowDebugLog)
		{
			frmMain mainForm = new frmMain();
			ServerIF.MainForm = mainForm;
			mainForm.Server = serverIF;
			Application.Run((Form)mainForm);
		}
		else
		{
			serverIF.Start();
			Application.Run();
		}
		vision.Shutdown();
		// Matches the earlier timeBeginPeriod with the same value, as winmm requires, to restore
		// the timer resolution.
		if (timePeriod > 0)
		{
			global::ProcessServer.Api.timeEndPeriod((uint)timePeriod);
		}
		return 0;
	}
}

/*
 * Sets the beldaNor global modes before Utils.Initialize, then builds the monitor. With
 * ShowDebugLog it runs frmMain, linked to the monitor both ways. Otherwise Start must succeed, and
 * a message loop runs without a form until the application exits.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using beldaNor;
using CVMonitor;

internal sealed class Module1
{
	[STAThread]
	internal static int Main(string[] args)
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		Thread.CurrentThread.CurrentCulture = Utils.RCCulture;
		Utils.RCMode = (Utils.ERCMode)3;
		Utils.CVMode = true;
		Utils.CVSlave = true;
		Utils.Initialize();
		CCVMonitor monitor = new CCVMonitor();
		if (monitor.ShowDebugLog)
		{
			frmMain mainForm = new frmMain();
			monitor.MainForm = mainForm;
			mainForm.Server = monitor;
			Application.Run(mainForm);
		}
		else
		{
			if (!monitor.Start())
			{
				return -1;
			}
			Application.Run();
		}
		monitor.Shutdown();
		return 0;
	}
}

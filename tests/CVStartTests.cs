/*
 * Runs CVStart.exe as a process against an install folder made per test, then checks what it
 * leaves behind. Settings come from a registry folder under the work folder, named by
 * MONO_REGISTRY_PATH. A netsh found first on the PATH logs each call's arguments to NETSH_LOG, so
 * the expected address commands can be compared line by line. One test calls CVStart's private
 * AdjustChannelSubnet directly by reflection.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace MivolixRC70.Tests
{
	public class CVStartTests
	{
		/// <summary>
		/// The install folder MivolixRC70 in work, set as the machine's AppPath under work/registry;
		/// its programs are the ones built into out/exe.
		/// </summary>
		private static string NewInstall(string work)
		{
			string appPath = Path.Combine(work, "MivolixRC70");
			Directory.CreateDirectory(appPath);
			// The install folder's exe entry is a symbolic link to the built programs, so they run
			// from inside the install folder. The wait makes sure the link exists before CVStart
			// starts.
			System.Diagnostics.Process.Start("ln", "-s \"" + ProgramRunner.ExeFolder + "\" \"" + Path.Combine(appPath, "exe") + "\"").WaitForExit();
			ProgramRunner.SetMachineSetting(Path.Combine(work, "registry"), "Misc", "AppPath", appPath);
			return appPath;
		}

		[Fact]
		public void RepairsSysconfigSetsTheCameraNetworkThenStartsTheMonitor()
		{
			string work = ProgramRunner.NewFolder();
			string appPath = NewInstall(work);
			string sysconfig = Path.Combine(work, "opt", "VG", "sysconfig.dat");
			Directory.CreateDirectory(Path.GetDirectoryName(sysconfig));
			// The file has no sCH1 or sCH3 line at first, and the test expects CVStart to write
			// both.
			File.WriteAllLines(sysconfig, new[] {
				"ENVT0100,",
				"sBridge=\"192.168.11.3 255.255.255.0 0.0.0.0\"",
				"sCH2=\"192.168.12.1 255.255.255.0\"",
				"nPreNetworkDelay=\"0\"",
				"nPostNetworkDelay=\"0\"" });
			// PATH puts the repository's netsh stub ahead of any real netsh, so no adapter on the
			// machine is changed.
			var env = new Dictionary<string, string>
			{
				["MONO_REGISTRY_PATH"] = Path.Combine(work, "registry"),
				["PATH"] = Path.Combine(ProgramRunner.RepoRoot, "stubs", "netsh") + ":" + System.Environment.GetEnvironmentVariable("PATH"),
				["NETSH_LOG"] = Path.Combine(work, "netsh.log")
			};

			int programsRunning = 0;
			// The callback runs after CVStart exits and keeps the count that KillProgramsUnder
			// returns for the install folder. The assertions below read that count.
			int exitCode = ProgramRunner.Run("CVStart.exe", "", work, out string output, env,
				afterExit: () => programsRunning = ProgramRunner.KillProgramsUnder(appPath));

			string[] written = File.ReadAllLines(sysconfig);
			Assert.Contains("sCH1=\"192.168.31.1 255.255.255.0\"", written);
			Assert.Contains("sCH3=\"192.168.13.1 255.255.255.0\"", written);
			// The expected calls set the bridge first, then CH1 to CH4 in order.
			Assert.Equal(new[] {
				"interface ip set address Network Bridge static 192.168.11.3 255.255.255.0 none",
				"interface ip set address CH1 static 192.168.31.1 255.255.255.0",
				"interface ip set address CH2 static 192.168.12.1 255.255.255.0",
				"interface ip set address CH3 static 192.168.13.1 255.255.255.0",
				"interface ip set address CH4 static 192.168.14.1 255.255.255.0" }, File.ReadAllLines(env["NETSH_LOG"]));
			// CVMonitor, then erc70 came up from the install folder.
			Assert.True(programsRunning >= 2, output);
			Assert.Equal(0, exitCode);
		}

		[Fact]
		public void NetworkSettingThatKeepsFailingEndsStartupWithItsError()
		{
			string work = ProgramRunner.NewFolder();
			string appPath = NewInstall(work);
			Directory.CreateDirectory(Path.Combine(work, "opt", "VG"));
			File.WriteAllLines(Path.Combine(work, "opt", "VG", "sysconfig.dat"), new[] {
				"ENVT0100,", "nPreNetworkDelay=\"0\"", "nRetryNetworkDelay=\"0\"", "nPostNetworkDelay=\"0\"" });
			// A netsh that cannot set the adapter, found first on the PATH.
			string failing = Path.Combine(work, "failing");
			Directory.CreateDirectory(failing);
			// This script appends its arguments to NETSH_LOG and always exits with 1, so every
			// attempt to set an address fails.
			File.WriteAllText(Path.Combine(failing, "netsh"), "#!/bin/sh\necho \"$*\" >> \"$NETSH_LOG\"\nexit 1\n");
			System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(failing, "netsh") + "\"").WaitForExit();
			var env = new Dictionary<string, string>
			{
				["MONO_REGISTRY_PATH"] = Path.Combine(work, "registry"),
				["PATH"] = failing + ":" + System.Environment.GetEnvironmentVariable("PATH"),
				["NETSH_LOG"] = Path.Combine(work, "netsh.log")
			};

			int programsRunning = 0;
			int exitCode = ProgramRunner.Run("CVStart.exe", "", work, out string output, env, 20000,
				() => programsRunning = ProgramRunner.KillProgramsUnder(appPath));

			Assert.Equal(1, exitCode);
			Assert.Contains("Cannot set network address for interface 'Network Bridge', errCode = 1", output);
			// CVStart is expected to have called netsh exactly ten times before giving up.
			Assert.Equal(10, File.ReadAllLines(env["NETSH_LOG"]).Length);
			Assert.Equal(0, programsRunning);
		}

		[Fact]
		public void MovesOnlyAChannelOnTheBridgeSubnet()
		{
			// The method is private and static, so it is looked up with NonPublic and Static
			// binding flags.
			MethodInfo adjust = Assembly.LoadFrom(Path.Combine(ProgramRunner.ExeFolder, "CVStart.exe"))
				.GetType("CVStart.Program").GetMethod("AdjustChannelSubnet", BindingFlags.NonPublic | BindingFlags.Static);
			object[] onBridge = { "192.168.30.3 255.255.255.0 0.0.0.0", "192.168.30.7 255.255.255.0" };
			object[] offBridge = { "192.168.30.3 255.255.255.0 0.0.0.0", "192.168.12.1 255.255.255.0" };

			Assert.True((bool)adjust.Invoke(null, onBridge));
			Assert.Equal("192.168.10.7 255.255.255.0", onBridge[1]);
			Assert.False((bool)adjust.Invoke(null, offBridge));
			Assert.Equal("192.168.12.1 255.255.255.0", offBridge[1]);
		}
	}
}

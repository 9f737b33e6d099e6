using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// Starts a program of the suite as a user does, `mono PROGRAM.exe ARGS`, with its own settings
	/// (Mono's registry in a folder of the test) and working folder.
	/// </summary>
	internal static class ProgramRunner
	{
		/// <summary>The folder the suite is built into, where a user starts its programs.</summary>
		internal static string ExeFolder => Path.Combine(RepoRoot, "out", "exe");

		internal static string RepoRoot
		{
			get
			{
				string dir = AppDomain.CurrentDomain.BaseDirectory;
				while (!File.Exists(Path.Combine(dir, "MivolixRC70.sln")))
				{
					dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
				}
				return dir;
			}
		}

		internal static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "rc70test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>Writes a machine setting where Mono's registry under registryFolder keeps it.</summary>
		internal static void SetMachineSetting(string registryFolder, string section, string name, string value)
		{
			string key = Path.Combine(registryFolder, "LocalMachine", "software", "ixvomex mivolix corporation", "mivolix rc+ 7.0", section.ToLowerInvariant());
			string file = Path.Combine(key, "values.xml");
			Directory.CreateDirectory(key);
			XElement values = File.Exists(file) ? XElement.Load(file) : new XElement("values");
			values.Elements("value").Where(v => (string)v.Attribute("name") == name).Remove();
			values.Add(new XElement("value", new XAttribute("name", name), new XAttribute("type", "string"), value));
			values.Save(file);
		}

		/// <summary>Kills the programs running from folder (as Mono runs them) and returns how many there were.</summary>
		internal static int KillProgramsUnder(string folder)
		{
			int killed = 0;
			foreach (Process p in Process.GetProcessesByName("mono-sgen"))
			{
				string cmdLine;
				try
				{
					cmdLine = File.ReadAllText("/proc/" + p.Id + "/cmdline");
				}
				catch (IOException)
				{
					continue;
				}
				if (cmdLine.Contains(folder + Path.DirectorySeparatorChar))
				{
					p.Kill();
					p.WaitForExit();
					killed++;
				}
			}
			return killed;
		}

		internal static Process Start(string exe, string args, string workFolder, IDictionary<string, string> env = null)
		{
			var info = new ProcessStartInfo("mono", "\"" + Path.Combine(ExeFolder, exe) + "\" " + args)
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				WorkingDirectory = workFolder
			};
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			if (env != null)
			{
				foreach (var pair in env)
				{
					info.EnvironmentVariables[pair.Key] = pair.Value;
				}
			}
			return Process.Start(info);
		}

		/// <summary>
		/// Runs a program to its end. afterExit runs once it has ended, before the rest of its output
		/// is read: programs it started keep its output open until they end.
		/// </summary>
		internal static int Run(string exe, string args, string workFolder, out string output, IDictionary<string, string> env = null, int timeoutMs = 60000, Action afterExit = null)
		{
			using (Process p = Start(exe, args, workFolder, env))
			{
				var text = new System.Text.StringBuilder();
				var ended = new System.Threading.CountdownEvent(2);
				DataReceivedEventHandler collect = (sender, e) =>
				{
					if (e.Data == null)
					{
						ended.Signal();
						return;
					}
					lock (text)
					{
						text.AppendLine(e.Data);
					}
				};
				p.OutputDataReceived += collect;
				p.ErrorDataReceived += collect;
				p.BeginOutputReadLine();
				p.BeginErrorReadLine();
				if (!p.WaitForExit(timeoutMs))
				{
					p.Kill();
					throw new TimeoutException(exe + " did not end: " + text);
				}
				afterExit?.Invoke();
				ended.Wait(10000);
				lock (text)
				{
					output = text.ToString();
				}
				return p.ExitCode;
			}
		}
	}
}

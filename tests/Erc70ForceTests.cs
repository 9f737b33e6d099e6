using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using beldaNor;
using beldaTo;
using ecForce;
using ProcessClient;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// erc70's force guide and force monitors (job 21), through the IDE's own classes: the force
	/// guide data with its sequences and objects and the force file editor, saved and read back;
	/// the legacy force monitor showing the forces of the stand-in sensor that erc70PServer reads.
	/// </summary>
	public class Erc70ForceTests
	{
		[Fact]
		public void ForceGuideSequenceAndForceFileAreSavedAndLoaded()
		{
			string dir = ProgramRunner.NewFolder() + Path.DirectorySeparatorChar;
			InitCaptions(dir);

			CForce force = new CForce();
			force.ProjectDir = dir;
			force.ProjectName = "cell";
			int number = 0;
			CFGSequence seq = force.CreateSequence(1, "Insert", null, ref number);
			CFGObject press = seq.AddObject(EFGObjectType.Press);
			press.Fz_PressForce = -12.5;
			press.SetPropValue(EForceProps.EFMASSFZ, 3.5);
			Assert.True(force.Changed);
			Assert.True(force.Save());
			Assert.False(force.Changed);

			CForce loaded = new CForce();
			loaded.ProjectDir = dir;
			loaded.ProjectName = "cell";
			Assert.True(loaded.Load());
			CFGObject obj = loaded.get_Sequences("Insert").get_Objects(1);
			Assert.Equal("Press1", obj.Name);
			Assert.Equal(EFGObjectType.Press, obj.ObjectType);
			Assert.Equal(-12.5, obj.Fz_PressForce);
			Assert.Equal(3.5, obj.Fz_Firmness);

			ctlForceEditor editor = new ctlForceEditor();
			editor.Force = loaded;
			editor.Initialize();
			editor.Forces[5].Label = "Grip";
			editor.Forces[5].Fz_TargetForce = 7;
			editor.UpdateData(0, 5);
			editor.ForceMonitors[2].ForceSensor = 2;
			editor.UpdateData(3, 2);
			Assert.Equal(0, editor.SaveFile(dir + "robot1.frc"));

			ctlForceEditor reader = new ctlForceEditor();
			reader.Force = loaded;
			reader.Initialize();
			reader.LoadFile(dir + "robot1.frc");
			Assert.True(reader.Forces[5].Defined);
			Assert.Equal("Grip", reader.Forces[5].Label);
			Assert.Equal(7, reader.Forces[5].Fz_TargetForce);
			Assert.False(reader.Forces[4].Defined);
			Assert.Equal(2, reader.ForceMonitors[2].ForceSensor);
		}

		[Fact]
		public void LegacyForceMonitorShowsTheStandInSensorForces()
		{
			string work = ProgramRunner.NewFolder();
			InitCaptions(work + Path.DirectorySeparatorChar);
			File.WriteAllText(Path.Combine(work, "forces.txt"), "dev1,1.5,-2,3,0.1,0.2,0.3\n");
			File.WriteAllText(Path.Combine(work, "ft.cal"),
				"<FTSensor Serial=\"FT01234\" BodyStyle=\"Mini45\"><Calibration ForceUnits=\"N\" TorqueUnits=\"N-m\">" +
				"<Axis Name=\"Fx\" max=\"290\"/><Axis Name=\"Fy\" max=\"290\"/><Axis Name=\"Fz\" max=\"580\"/>" +
				"<Axis Name=\"Tx\" max=\"10\"/><Axis Name=\"Ty\" max=\"10\"/><Axis Name=\"Tz\" max=\"10\"/></Calibration></FTSensor>");
			ProgramRunner.SetMachineSetting(Path.Combine(work, "registry"), "Force Sensing", "ATI_InputFile", Path.Combine(work, "forces.txt"));

			var client = new ClientIF();
			Process server = ProgramRunner.Start("erc70PServer.exe", "", work,
				new Dictionary<string, string> { ["MONO_REGISTRY_PATH"] = Path.Combine(work, "registry") });
			Form owner = new Form();
			try
			{
				client.Initialize();
				for (int i = 0; client.SetAppPaths(work + Path.DirectorySeparatorChar, work + Path.DirectorySeparatorChar) != 0; i++)
				{
					Assert.True(i < 300 && !server.HasExited, "erc70PServer did not answer");
					Thread.Sleep(100);
				}

				// The setup of System Configuration: a sensor added and saved to the server.
				ecCore app = new ecCore();
				app.ServerIF = client;
				app.FirstSession = true;
				app.StartMode = EStartMode.Auto;
				app.LegacyForceSensing = new CLegacyForceSensing(app);
				CLegacyForceSensor sensor = app.LegacyForceSensing.AddSensor();
				sensor.NIDAQDevice = "dev1";
				sensor.CalFile = Path.Combine(work, "ft.cal");
				sensor.ForceUnits = "N";
				sensor.TorqueUnits = "N-m";
				Assert.True(app.LegacyForceSensing.Save());
				Assert.Single(app.LegacyForceSensing.Sensors);

				// Tools | Force Monitor, then the IDE's update pass.
				owner.Show();
				app.LegacyForceSensing.ShowMonitor(owner, owner.Handle.ToInt32());
				app.LegacyForceSensing.Update();
				Form monitor = owner.OwnedForms[0];
				Assert.Equal("1.500", monitor.Controls.Find("lblX", true)[0].Text);
				Assert.Equal("-2.000", monitor.Controls.Find("lblY", true)[0].Text);
				Assert.Equal("0.300", monitor.Controls.Find("lblTZ", true)[0].Text);
				Assert.Equal(2, ((ProgressBar)monitor.Controls.Find("pbY", true)[0]).Value);
				Assert.Equal(580, ((ProgressBar)monitor.Controls.Find("pbZ", true)[0]).Maximum);
				app.LegacyForceSensing.CloseMonitor();

				Assert.Equal(0, client.Shutdown());
				Assert.True(server.WaitForExit(20000), "erc70PServer did not end");
			}
			finally
			{
				owner.Close();
				client.Dispose();
				if (!server.HasExited)
					server.Kill();
			}
		}

		private static void InitCaptions(string dir)
		{
			if (!CCaptions.Initialized)
			{
				File.WriteAllBytes(dir + "captions.dat", new byte[2]);
				CCaptions.File = dir + "captions";
				Assert.True(CCaptions.Initialize());
			}
		}
	}
}

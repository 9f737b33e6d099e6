using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using beldaTo;
using ecForce;
using Microsoft.Win32;
using ProcessClient;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// erc70's force guide and force monitors (job 21), through the IDE's own classes joined by
	/// ecCore.InitApplication: the force guide window opened on a project, its sequences
	/// and objects and the force file editor, saved and read back; the legacy force monitor showing,
	/// on the IDE's update pass, the forces of the stand-in sensor that erc70PServer reads.
	/// </summary>
	public class Erc70ForceTests
	{
		[Fact]
		public void ForceGuideWindowOpensAndItsSequenceAndForceFileAreSavedAndLoaded()
		{
			WithProject((app, dir) =>
			{
				// A force sensor on robot 1 (System Configuration's force sensor I/F page), then
				// Tools | Force Guide.
				Assert.Equal(0, app.Controller.SetForceSensorIFPortInfo(1,
					new CController.SForceSensorIFPortInfo { Enabled = true, Name = "S1", RobotNumber = 1 }));
				Assert.True(app.ForceGuide.Show(app.MainForm));
				Assert.True(app.ForceGuide.IsVisible());
				Assert.Contains(app.MainForm.MdiChildren, f => f is frmForceGuide);

				CForce force = app.ForceGuide.Force;
				int number = 0;
				CFGSequence seq = force.CreateSequence(1, "Insert", "Main", ref number);
				CFGObject press = seq.AddObject(EFGObjectType.Press);
				press.Fz_PressForce = -12.5;
				press.SetPropValue(EForceProps.EFMASSFZ, 3.5);
				Assert.True(force.Changed);
				Assert.True(app.Project.Save(true));
				Assert.False(force.Changed);
				// The function the IDE wrote to run the sequence builds; Tools | Force Monitor.
				Assert.Equal(0, force.RCIF.ProcessFGFile(number));
				Assert.Equal(0, app.ShowForceMonitor(app.MainForm, 0, true));
				Assert.Contains(app.MainForm.OwnedForms, f => f is frmForceMonitor2 && f.Visible);
				app.Project.Close(false, false);

				Assert.Equal(0, app.Project.Open(dir + Path.DirectorySeparatorChar + "cell.sprj"));
				CForce loaded = app.ForceGuide.Force;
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
				Assert.Equal(0, editor.SaveFile(dir + Path.DirectorySeparatorChar + "robot1.frc"));

				ctlForceEditor reader = new ctlForceEditor();
				reader.Force = loaded;
				reader.Initialize();
				reader.LoadFile(dir + Path.DirectorySeparatorChar + "robot1.frc");
				Assert.True(reader.Forces[5].Defined);
				Assert.Equal("Grip", reader.Forces[5].Label);
				Assert.Equal(7, reader.Forces[5].Fz_TargetForce);
				Assert.False(reader.Forces[4].Defined);
				Assert.Equal(2, reader.ForceMonitors[2].ForceSensor);
			});
		}

		[Fact]
		public void RenamedForceGuideSequenceRunsUnderItsNewName()
		{
			WithProject((app, dir) =>
			{
				CForce force = app.ForceGuide.Force;
				int number = 0;
				CFGSequence seq = force.CreateSequence(1, "Sequence1", "Main", ref number);
				// The sequence's Name in the force guide's property grid.
				seq.Name = "Insert";
				string main = File.ReadAllText(dir + Path.DirectorySeparatorChar + "Main.prg");
				Assert.DoesNotContain("Sequence1", main);
				// The force guide's Run: build, then start the sequence's function.
				Assert.Equal(0, force.RCIF.ProcessFGFile(number));
				Assert.Equal(0, force.RCIF.StartFGSequence("Insert"));
			});
		}

		[Fact]
		public void ClosingAForceFileWindowLeavesSaveAndRestoreDisabled()
		{
			WithProject((app, dir) =>
			{
				CForceFile file = app.Project.AddForceFile(1, "grip", true, false);
				// The window's close box.
				Array.Find(app.MainForm.MdiChildren, f => f is frmForceEditor).Close();
				Application.DoEvents();
				Assert.False(file.IsOpen);
				Assert.False(app.MainForm.tbarMgrMain.Tools["FileSave"].SharedProps.Enabled);
				Assert.False(app.MainForm.tbarMgrMain.Tools["FileRestore"].SharedProps.Enabled);
			});
		}

		/// <summary>
		/// erc70 started as the first session, with a new project "cell" open and the controller
		/// connected; job gets the application and the project's folder.
		/// </summary>
		private static void WithProject(Action<ecCore, string> job)
		{
			string dir = Erc70App.NewInstallFolder() + "Projects" + Path.DirectorySeparatorChar + "cell";
			ecCore app = Erc70App.Create(true);
			Erc70App.ShowMainWindow(app);
			try
			{
				Assert.True(CProject.CreateProject(app, ecCore.AppDriveAndPath, dir, "cell", ""));
				Assert.Equal(0, app.Project.Open(dir + Path.DirectorySeparatorChar + "cell.sprj"));
				Assert.Equal(0, app.Controller.ConnectFromGUI());
				job(app, dir);
			}
			finally
			{
				if (app.Controller.IsConnected)
					app.Controller.StopAllTasks(CController.EStopType.StopAll);
				if (app.Project.IsOpen)
					app.Project.Close(false, false);
				app.Controller.Disconnect();
				app.MainForm.Dispose();
			}
		}

		[Fact]
		public void ForceGuideMonitorDrawsTheControllerSensorReadingsLive()
		{
			string work = Erc70App.NewInstallFolder();
			File.WriteAllText(work + "fs.txt", "FS1,1.5,-2,3,0.1,0.2,0.3\n");
			Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Ixvomex Mivolix Corporation\MIVOLIX RC+ 7.0\Force Sensing", "Controller_InputFile", work + "fs.txt");
			ecCore app = Erc70App.Create(true);
			Erc70App.ShowMainWindow(app);
			try
			{
				Assert.Equal(0, app.Controller.ConnectFromGUI());
				Assert.Equal(0, app.Controller.SetForceSensorIFPortInfo(1,
					new CController.SForceSensorIFPortInfo { Enabled = true, Name = "S1", RobotNumber = 1 }));
				// Tools | Force Monitor, then its Live start; the current row of the force grid
				// shows the readings, and follows a change of the file.
				Assert.Equal(0, app.ShowForceMonitor(app.MainForm, 0, true));
				Form monitor = Array.Find(app.MainForm.OwnedForms, f => f is frmForceMonitor2);
				((Button)monitor.Controls.Find("btnStartLive", true)[0]).PerformClick();
				DataGridView grid = (DataGridView)monitor.Controls.Find("dgForce", true)[0];
				Action<string, string> waitFor = (fx, tz) =>
				{
					for (int i = 0; (string)grid.Rows[0].Cells[1].Value != fx || (string)grid.Rows[0].Cells[6].Value != tz; i++)
					{
						Assert.True(i < 500, "the monitor did not show FX " + fx);
						Application.DoEvents();
						Thread.Sleep(20);
					}
				};
				waitFor("1.500", "0.300");
				File.WriteAllText(work + "fs.txt", "FS1,-4,5.5,-1,0.6,-0.4,0.05\n");
				waitFor("-4.000", "0.050");
				((Button)monitor.Controls.Find("btnStartLive", true)[0]).PerformClick();
			}
			finally
			{
				app.Controller.Disconnect();
				app.MainForm.Dispose();
			}
		}

		[Fact]
		public void LegacyForceMonitorShowsTheStandInSensorForces()
		{
			string work = Erc70App.NewInstallFolder();
			File.WriteAllText(work + "forces.txt", "dev1,1.5,-2,3,0.1,0.2,0.3\n");
			File.WriteAllText(work + "ft.cal",
				"<FTSensor Serial=\"FT01234\" BodyStyle=\"Mini45\"><Calibration ForceUnits=\"N\" TorqueUnits=\"N-m\">" +
				"<Axis Name=\"Fx\" max=\"290\"/><Axis Name=\"Fy\" max=\"290\"/><Axis Name=\"Fz\" max=\"580\"/>" +
				"<Axis Name=\"Tx\" max=\"10\"/><Axis Name=\"Ty\" max=\"10\"/><Axis Name=\"Tz\" max=\"10\"/></Calibration></FTSensor>");
			ProgramRunner.SetMachineSetting(work + "registry", "Force Sensing", "ATI_InputFile", work + "forces.txt");

			var client = new ClientIF();
			Process server = ProgramRunner.Start("erc70PServer.exe", "", work,
				new Dictionary<string, string> { ["MONO_REGISTRY_PATH"] = work + "registry" });
			ecCore app = Erc70App.Create(true);
			try
			{
				client.Initialize();
				for (int i = 0; client.SetAppPaths(work, work) != 0; i++)
				{
					Assert.True(i < 300 && !server.HasExited, "erc70PServer did not answer");
					Thread.Sleep(100);
				}
				app.ServerIF = client;
				Erc70App.ShowMainWindow(app);

				// The setup of System Configuration: a sensor added and saved to the server.
				CLegacyForceSensor sensor = app.LegacyForceSensing.AddSensor();
				sensor.NIDAQDevice = "dev1";
				sensor.CalFile = work + "ft.cal";
				sensor.ForceUnits = "N";
				sensor.TorqueUnits = "N-m";
				Assert.True(app.LegacyForceSensing.Save());
				Assert.Single(app.LegacyForceSensing.Sensors);

				// Tools | Force Monitor, then the main form's command timer's update pass.
				Assert.Equal(0, app.ShowForceMonitor(app.MainForm, 0, true));
				app.ProcessCmdsAndUpdate();
				Form monitor = Array.Find(app.MainForm.OwnedForms, f => f is frmLegacyForceMonitor);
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
				app.MainForm.Dispose();
				client.Dispose();
				if (!server.HasExited)
					server.Kill();
			}
		}
	}
}

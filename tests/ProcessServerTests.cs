using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using beldaNor;
using jalmeTix;
using ProcessClient;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// erc70PServer started as a user (or erc70) starts it and driven through ProcessClient.ClientIF on
	/// loopback, on the default ports; the tests of this class run one after another.
	/// </summary>
	public class ProcessServerTests
	{
		private const string CalFile =
			"<FTSensor Serial=\"FT01234\" BodyStyle=\"Mini45\"><Calibration ForceUnits=\"N\" TorqueUnits=\"N-m\">" +
			"<Axis Name=\"Fx\" max=\"290\"/><Axis Name=\"Fy\" max=\"290\"/><Axis Name=\"Fz\" max=\"580\"/>" +
			"<Axis Name=\"Tx\" max=\"10\"/><Axis Name=\"Ty\" max=\"10\"/><Axis Name=\"Tz\" max=\"10\"/></Calibration></FTSensor>";

		[Fact]
		public void SequenceRunOnAnImageFileReturnsItsResults()
		{
			string work = NewWork();
			WriteVisionSetup(work);
			string[] results = null;
			int sent = 0;

			WithServer(work, client =>
			{
				// What erc70 sends when it starts the server, opens a project and builds a sequence.
				Assert.Equal(0, client.SetCaptionInfo(Path.Combine(work, "captions"), 0));
				Assert.Equal(0, client.LoadConfig());
				Assert.Equal(0, client.Load(1, work + Path.DirectorySeparatorChar, "parts", false));
				Assert.Equal(0, client.SetCurrentProject(1));
				Assert.Equal(0, client.CreateSequence(0, 1, 1, "FindPart"));
				Assert.Equal(0, client.VSet(0, 1, "FindPart", "", (int)EVisionProps.VP_IMAGEFILE, Path.Combine(work, "part.bmp"), ref sent));
				Assert.Equal(0, client.VSet(0, 1, "FindPart", "", (int)EVisionProps.VP_IMAGESRC, "File", ref sent));
				Assert.Equal(0, client.CreateObject(0, 1, "FindPart", "Blob01", (int)EObjectTypes.V_BLOB));
				Assert.Equal(0, client.VSet(0, 1, "FindPart", "Blob01", 20500, "640", ref sent));
				Assert.Equal(0, client.VSet(0, 1, "FindPart", "Blob01", 20200, "480", ref sent));
				Assert.Equal(0, client.RunSequence("FindPart", 0, 0, 0, 0, 0, 0, 3, ref results));
			});
			// The sequence's line, the blob's line and its one result: found, centred at 170, 115.
			Assert.Equal(3, results.Length);
			string[] blob = results[2].Split(',');
			var fields = new List<string>(Array.ConvertAll(typeof(CVisionObject.SResults).GetFields(), f => f.Name));
			Assert.Equal("1", blob[fields.IndexOf("Found")]);
			Assert.Equal(170, double.Parse(blob[fields.IndexOf("PixelX")], CultureInfo.InvariantCulture), 3);
			Assert.Equal(115, double.Parse(blob[fields.IndexOf("PixelY")], CultureInfo.InvariantCulture), 3);
		}

		[Fact]
		public void CVSlaveServesThePCsNetworkCameraWhichRunsASequence()
		{
			string work = NewWork();
			string registry = Path.Combine(work, "registry");
			// The box: its USB camera and firmware version; the camera's project folder lies on the box's
			// drive, the install folder's parent.
			WriteVisionSetup(work, "NET 4133 BU");
			ProgramRunner.SetMachineSetting(registry, "CV", "Version", "3.0.0.0");
			string folder = Path.Combine(Path.GetDirectoryName(work), "opt", "VG", "Projects", "Project1");
			Directory.CreateDirectory(Path.Combine(folder, "images"));
			// The PC: a compact vision camera on channel 1 of the box, and the project file it sends.
			string pc = Path.Combine(work, "pc") + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(Path.Combine(pc, "Vision"));
			WriteSettings(Path.Combine(pc, "Vision", "CameraDefs.dat"), "NumOfDefs", 1, "Def1/Model", "CV2", "Def1/Type", "Compact Vision");
			WriteSettings(Path.Combine(pc, "Vision", "VisHWConfig.dat"), "NumOfCameras", 1, "Camera1/Model", "CV2", "Camera1/Type", "NetworkCamera",
				"Camera1/IPAddress", "127.0.0.1", "Camera1/Channel", 1);
			WriteSettings(Path.Combine(pc, "parts.vtp"), "GUID", "{5A1E}", "Channel1", 1);
			string[] lines = null;
			string pixelX = null;

			WithServer(work, client =>
			{
				// As erc70 starts on the box in CV slave mode.
				Assert.Equal(0, client.SetCaptionInfo(Path.Combine(work, "captions"), 0));
				Assert.Equal(0, client.SetCVParams(true, true, "", "", "", ""));
				Assert.Equal(0, client.LoadConfig());
				Assert.Equal(0, client.StartCVSlave());

				CVision vision = new CVision { AppDriveAndPath = pc, RCIF = (IRCIF)new VisionTests.NoController().GetTransparentProxy() };
				Assert.Equal(0, vision.LoadConfig());
				CNetworkCamera camera = vision.Cameras[1].NetworkCamera;
				Assert.True(camera.Connect(true, false));
				Assert.Equal("3.0.0.0", camera.FirmwareVersion);
				// As the PC sends its project to the camera and builds a sequence there.
				Assert.Equal(0, camera.PrepareProject("{5A1E}", false));
				Assert.Equal(0, camera.PutFile(pc + "parts.vtp", "/opt/VG/Projects/Project1/parts.vis", false));
				Assert.Equal(0, camera.PutFile(Path.Combine(work, "part.bmp"), "/opt/VG/Projects/Project1/images/part.bmp", false));
				Assert.Equal(0, camera.LoadProject(false));
				Assert.Equal(0, camera.CreateSequence("FindPart"));
				Assert.Equal(0, camera.VSet(0, "FindPart", EVisionProps.VP_IMAGEFILE, "part.bmp"));
				Assert.Equal(0, camera.CreateObject("FindPart", "Blob01", EObjectTypes.V_BLOB));
				Assert.Equal(0, camera.VSet(0, "FindPart", "Blob01", (EVisionProps)20500, "640"));
				Assert.Equal(0, camera.VSet(0, "FindPart", "Blob01", (EVisionProps)20200, "480"));
				Assert.Equal(0, camera.RunSequence("FindPart", 0, 0, 0, 0, 0, 0, ref lines, 0));
				Assert.Equal(0, camera.VGet(0, "FindPart", "Blob01", 1, EVisionProps.VP_PIXELX, ref pixelX));
				camera.Disconnect();
			});
			// The sequence's line, the blob's line and its one result.
			Assert.Equal(3, lines.Length);
			Assert.Equal(170, double.Parse(pixelX, CultureInfo.InvariantCulture), 3);
		}

		[Fact]
		public void ForceSensorsReadTheInputAreBiasedAndTrigger()
		{
			string work = NewWork();
			string forces = Path.Combine(work, "forces.txt");
			File.WriteAllText(forces, "dev1,1.5,2,3,0.1,0.2,0.3\n");
			ProgramRunner.SetMachineSetting(Path.Combine(work, "registry"), "Force Sensing", "ATI_InputFile", forces);
			double[] values = new double[6];
			string config = null;

			WithServer(work, client =>
			{
				// As erc70 does: the saved setup is loaded first, then the new one sent.
				Assert.Equal(0, client.InitForceSensing());
				Assert.Equal(0, client.SetFSConfig("dev1," + Path.Combine(work, "ft.cal") + ",N,N-m,False\n"));
				Assert.Equal(0, client.GetFSConfig(ref config));
				Assert.Equal("dev1," + Path.Combine(work, "ft.cal") + ",N,N-m,290,290,580,10,10,10,False,False\n", config);
				Assert.Equal(0, client.SetFSCurrSensor(1));
				Assert.Equal(0, client.GetForces(values));
				Assert.Equal(new[] { 1.5, 2, 3, 0.1, 0.2, 0.3 }, values);
				Assert.Equal(0, client.CalibrateForceSensor());
				File.WriteAllText(forces, "dev1,1.5,2,9,0.1,0.2,0.3\n");
				Assert.Equal(0, client.GetForces(values));
				Assert.Equal(new[] { 0, 0, 6.0, 0, 0, 0 }, values);
				Assert.Equal(7951, client.SetFSTrigger(7, 5.0, 1));
				Assert.Equal(0, client.SetFSTrigger(3, 5.0, 1));
				Assert.Equal(0, client.EnableForceSensingScan(true));
				WaitForController(work, "FS1.Threshold=1");
				Assert.Equal(0, client.SetFSCurrSensor(0));
				Assert.Equal(7950, client.GetForces(values));
			});
		}

		[Fact]
		public void ForceTriggerIsNotReachedWhileTheSensorGivesNoReading()
		{
			string work = NewWork();
			string forces = Path.Combine(work, "forces.txt");
			File.WriteAllText(forces, "dev1,0,0,6,0,0,0\n");
			ProgramRunner.SetMachineSetting(Path.Combine(work, "registry"), "Force Sensing", "ATI_InputFile", forces);
			string controller = Path.Combine(work, "Controllers", "USB", "controller.dat");

			WithServer(work, client =>
			{
				Assert.Equal(0, client.InitForceSensing());
				Assert.Equal(0, client.SetFSConfig("dev1," + Path.Combine(work, "ft.cal") + ",N,N-m,False\n"));
				Assert.Equal(0, client.SetFSCurrSensor(1));
				// Fz 6 stays below a trigger at 10 while the scan reads it.
				Assert.Equal(0, client.SetFSTrigger(3, 10.0, 1));
				Assert.Equal(0, client.EnableForceSensingScan(true));
				Thread.Sleep(500);
				// The sensor is gone from the DAQ, so nothing reaches the lower trigger until it is back.
				File.WriteAllText(forces, "");
				Assert.Equal(0, client.SetFSTrigger(3, 5.0, 1));
				Thread.Sleep(500);
				Assert.DoesNotContain("FS1.Threshold=1\n", File.Exists(controller) ? File.ReadAllText(controller) : "");
				File.WriteAllText(forces, "dev1,0,0,6,0,0,0\n");
				WaitForController(work, "FS1.Threshold=1");
			});
		}

		[Fact]
		public void ForceSensorSetupIsSavedAndLoadedAgain()
		{
			string work = NewWork();
			File.WriteAllText(Path.Combine(work, "forces.txt"), "dev2,0,0,0,0,0,0\n");
			ProgramRunner.SetMachineSetting(Path.Combine(work, "registry"), "Force Sensing", "ATI_InputFile", Path.Combine(work, "forces.txt"));
			string config = null;
			WithServer(work, client =>
			{
				Assert.Equal(0, client.InitForceSensing());
				Assert.Equal(0, client.SetFSConfig("dev2," + Path.Combine(work, "ft.cal") + ",lb,in-lb,False\n"));
			});

			WithServer(work, client =>
			{
				Assert.Equal(0, client.InitForceSensing());
				Assert.Equal(0, client.GetFSConfig(ref config));
			});
			Assert.Equal("dev2," + Path.Combine(work, "ft.cal") + ",lb,in-lb,290,290,580,10,10,10,False,False\n", config);
		}

		[Fact]
		public void FieldbusDataGoesThroughTheMasterWithTheDebugWindowShown()
		{
			string work = NewWork();
			File.WriteAllText(Path.Combine(work, "board.txt"), "1,4,2\n2,2,4\n");
			ProgramRunner.SetMachineSetting(Path.Combine(work, "registry"), "Fieldbus Master", "BoardFile", Path.Combine(work, "board.txt"));
			// The server only starts from the debug window's Shown handler.
			ProgramRunner.SetMachineSetting(Path.Combine(work, "registry"), "Process Server", "ShowDebugLog", "1");
			Directory.CreateDirectory(Path.Combine(work, "Controllers", "USB"));
			// A controller whose fieldbus master has 6 input and 6 output bytes from bit 768, with output 768 on
			// (the I/O bits are hex digits, four bits each, lowest first).
			string bit768 = new string('0', 768 / 4) + "1";
			File.WriteAllText(Path.Combine(work, "Controllers", "USB", "controller.dat"),
				"FbusMaster.InputBytes=6\nFbusMaster.OutputBytes=6\nIO.Out=" + bit768 + "\n");
			string config = null;

			WithServer(work, client =>
			{
				Assert.Equal(0, client.InitFieldbus());
				Assert.Equal(0, client.GetFbusConfig(ref config));
				Assert.Equal("6,6\n1,4,2\n2,2,4\n", config);
				Assert.Equal(0, client.SetFbusMasterConfig(6, 6, 10));
				Assert.Equal(0, client.EnableFbusMasterScan(true));
				// The controller's fieldbus outputs reach the master's outputs, which are wired back to its
				// inputs, and so the controller's fieldbus inputs: input 768 is on.
				WaitForController(work, "IO.In=" + bit768);
				Assert.Equal(0, client.EnableFbusMasterScan(false));
			});
		}

		/// <summary>
		/// A test folder holding the settings (Misc\AppPath is the folder, where the controller
		/// stand-in keeps its memory) and the force sensor's calibration file.
		/// </summary>
		private static string NewWork()
		{
			string work = Path.Combine(ProgramRunner.NewFolder(), "MivolixRC70");
			Directory.CreateDirectory(work);
			ProgramRunner.SetMachineSetting(Path.Combine(work, "registry"), "Misc", "AppPath", work);
			File.WriteAllText(Path.Combine(work, "ft.cal"), CalFile);
			return work;
		}

		/// <summary>
		/// One virtual 640 x 480 camera in the vision folder, an (empty) caption file and a 640 x 480
		/// grey image with a dark 40 x 30 part from 150, 100.
		/// </summary>
		private static void WriteVisionSetup(string work, string model = "TestCam")
		{
			Directory.CreateDirectory(Path.Combine(work, "Vision"));
			WriteSettings(Path.Combine(work, "Vision", "CameraDefs.dat"), "NumOfDefs", 1, "Def1/Model", model, "Def1/VideoWidth", 640, "Def1/VideoHeight", 480);
			WriteSettings(Path.Combine(work, "Vision", "VisHWConfig.dat"), "NumOfCameras", 1, "Camera1/Model", model, "Camera1/Type", "Local",
				"Camera1/IsVirtual", true);
			File.WriteAllBytes(Path.Combine(work, "captions.dat"), new byte[2]);
			using (BinaryWriter bmp = new BinaryWriter(File.Create(Path.Combine(work, "part.bmp"))))
			{
				bmp.Write(new byte[] { (byte)'B', (byte)'M' });
				foreach (int value in new[] { 54 + 1024 + 640 * 480, 0, 54 + 1024, 40, 640, 480 })
					bmp.Write(value);
				bmp.Write((short)1);
				bmp.Write((short)8);
				foreach (int value in new[] { 0, 640 * 480, 2835, 2835, 256, 0 })
					bmp.Write(value);
				for (int i = 0; i < 256; i++)
					bmp.Write(new byte[] { (byte)i, (byte)i, (byte)i, 0 });
				for (int y = 479; y >= 0; y--)
					for (int x = 0; x < 640; x++)
						bmp.Write(x >= 150 && x < 190 && y >= 100 && y < 130 ? (byte)30 : (byte)200);
			}
		}

		/// <summary>
		/// A settings file of the given keys and values.
		/// </summary>
		private static void WriteSettings(string path, params object[] keysAndValues)
		{
			CWBCommon wb = new CWBCommon();
			wb.EnvOpenFile(path);
			for (int i = 0; i < keysAndValues.Length; i += 2)
			{
				if (keysAndValues[i + 1] is int)
					wb.EnvSetValue((string)keysAndValues[i], (int)keysAndValues[i + 1]);
				else if (keysAndValues[i + 1] is bool)
					wb.EnvSetValue((string)keysAndValues[i], (bool)keysAndValues[i + 1]);
				else
					wb.EnvSetValue((string)keysAndValues[i], (string)keysAndValues[i + 1]);
			}
			wb.EnvFlushFile();
			wb.EnvCloseFile();
		}

		/// <summary>
		/// Starts the server on the install folder work (its settings in work's registry folder), connects
		/// as erc70 does (repeating SetAppPaths until the server answers), runs the job and shuts the
		/// server down.
		/// </summary>
		internal static void WithServer(string work, Action<ClientIF> job)
		{
			var client = new ClientIF();
			Process server = ProgramRunner.Start("erc70PServer.exe", "", work,
				new Dictionary<string, string> { ["MONO_REGISTRY_PATH"] = Path.Combine(work, "registry") });
			string appPath = work.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			try
			{
				client.Initialize();
				for (int i = 0; client.SetAppPaths(appPath, appPath) != 0; i++)
				{
					Assert.True(i < 300 && !server.HasExited, "erc70PServer did not answer");
					Thread.Sleep(100);
				}
				job(client);
				Assert.Equal(0, client.Shutdown());
				Assert.True(server.WaitForExit(20000), "erc70PServer did not end");
			}
			finally
			{
				client.Dispose();
				if (!server.HasExited)
					server.Kill();
			}
		}

		/// <summary>
		/// Waits until the controller stand-in's memory holds the line.
		/// </summary>
		private static void WaitForController(string work, string line)
		{
			string file = Path.Combine(work, "Controllers", "USB", "controller.dat");
			for (int i = 0; i < 100; i++)
			{
				try
				{
					if (File.Exists(file) && File.ReadAllText(file).Contains(line + "\n"))
						return;
				}
				catch (IOException)
				{
				}
				Thread.Sleep(100);
			}
			Assert.Fail("The controller never got " + line);
		}
	}
}

using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using beldaNor;
using jalmeTix;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// The vision library as the process server holds it (CVision with ServerMode): a
	/// calibration turning pixels into robot coordinates, and a sequence written by its own Save
	/// and read back when the server loads the project.
	/// </summary>
	public class VisionCalibTests : IDisposable
	{
		private readonly string m_dir;

		public VisionCalibTests()
		{
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			m_dir = Path.Combine(Path.GetTempPath(), "VisionCalibTests_" + Guid.NewGuid().ToString("N")) + "/";
			Directory.CreateDirectory(m_dir);
		}

		public void Dispose()
		{
			Directory.Delete(m_dir, true);
		}

		private static CVision NewServerVision()
		{
			CVision vision = new CVision { ServerMode = true };
			vision.Initialize();
			return vision;
		}

		/// <summary>
		/// Calibration data in the layout SaveCalData and SaveExtendedCalData write: pixels map to
		/// camera millimetres through the surface fit (x = x0 + xScale * px, y = y0 + yScale * py),
		/// then through the camera-to-robot matrix.
		/// </summary>
		private static byte[] CalData(double[,] camToLink, double x0, double xScale, double y0, double yScale)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			int i, j;
			for (i = 0; i < 4; i++)
				w.Write(0.0);                               // max/avg errors
			w.Write(xScale);
			w.Write(yScale);
			for (i = 0; i < 3; i++)
				for (j = 0; j < 3; j++)
					w.Write(camToLink[i, j]);
			for (i = 0; i < 11; i++)
			{
				for (j = 0; j < 6; j++)
					w.Write(0.0);                           // taught point X..W
				for (j = 0; j < 6; j++)
					w.Write(0);                             // its flags and local
			}
			w.Write(0.0);                                   // link angle
			for (i = 0; i < 12; i++)
				for (j = 0; j < 12; j++)
					w.Write((i == 1 && j == 1) ? x0 : (i == 1 && j == 2) ? xScale : 0.0);
			for (i = 0; i < 12; i++)
				for (j = 0; j < 12; j++)
					w.Write((i == 1 && j == 1) ? y0 : (i == 2 && j == 1) ? yScale : 0.0);
			w.Write(0.0);                                   // tilts
			w.Write(0.0);
			w.Write(new byte[20]);
			w.Write(1);                                     // calibration complete
			w.Write(0);                                     // no distortion correction
			for (i = 0; i < 14; i++)
				w.Write(0.0);
			w.Write(52);
			for (i = 0; i < 6; i++)
				w.Write(0.0);
			w.Write(0);                                     // no reverse Z
			w.Write(0);
			w.Flush();
			return ms.ToArray();
		}

		[Fact]
		public void CalibrationTurnsPixelsIntoRobotWorld()
		{
			CVision vision = NewServerVision();
			try
			{
				Assert.True(vision.CurrentProject.Load(m_dir, "Test"));
				CCalib calib = vision.CreateCalib(1, vision.CurrentProject, "cal1", null, true);
				calib.CameraOrientation = CCalib.ECameraOrientation.FixedDownward;
				// Camera frame turned 90 degrees to the robot's and shifted by (100, 200) mm.
				double[,] camToLink = { { 0, -1, 100 }, { 1, 0, 200 }, { 0, 0, 1 } };
				Assert.Equal(0, calib.ReadCalData(CalData(camToLink, 10, 0.5, 20, 0.5)));

				double x = 0, y = 0;
				Assert.Equal(0, calib.PixelToRobotWorld(100, 50, null, ref x, ref y));
				// 60 / 45 mm in the camera frame
				Assert.Equal(55.0, x, 6);
				Assert.Equal(260.0, y, 6);

				// A standalone camera has no robot frame.
				calib.CameraOrientation = CCalib.ECameraOrientation.Standalone;
				Assert.Equal((int)EErrorCode.ecError_InvalidCalibration, calib.PixelToRobotWorld(100, 50, null, ref x, ref y));
			}
			finally
			{
				vision.Shutdown();
			}
		}

		private void InitCaptions()
		{
			if (!CCaptions.Initialized)
			{
				File.WriteAllBytes(m_dir + "captions.dat", new byte[2]);
				CCaptions.File = m_dir + "captions";
				Assert.True(CCaptions.Initialize());
			}
		}

		[Fact]
		public void SequenceSavedIsLoadedBackByTheServer()
		{
			// Sequence.Save names its properties through the captions, as in the GUI.
			InitCaptions();

			CVision vision = NewServerVision();
			try
			{
				Assert.True(vision.CurrentProject.Load(m_dir, "Test"));
				CVisionSequence seq = vision.CreateSequence(1, vision.CurrentProject, "seq1", null);
				CVisionObject blob = seq.CreateObject("Blob01", EObjectTypes.V_BLOB, 1);
				seq.CreateObject("Corr01", EObjectTypes.V_CORR, 2);
				blob.NumberToFind = 3;
				blob.ThresholdLow = 40;
				blob.SearchWinLeft = 20;
				seq.ImageSource = CVisionSequence.EImageSource.File;

				CWBCommon wb = new CWBCommon();
				Assert.True(wb.EnvOpenFile(m_dir + "Test.vis"));
				wb.EnvSetValue("SequenceCount", 1);
				Assert.True(seq.Save(wb));
				wb.EnvFlushFile();
				wb.EnvCloseFile();
			}
			finally
			{
				vision.Shutdown();
			}

			CVision server = NewServerVision();
			try
			{
				Assert.True(server.CurrentProject.Load(m_dir, "Test"));
				CVisionSequence loaded = server.CurrentProject["seq1"];
				Assert.NotNull(loaded);
				Assert.Equal(CVisionSequence.EImageSource.File, loaded.ImageSource);
				Assert.Equal(2, loaded.Objects.Count);
				Assert.Equal("Blob01", loaded[1].Name);
				Assert.Equal(3, loaded[1].NumberToFind);
				Assert.Equal(40, loaded[1].ThresholdLow);
				Assert.Equal(20, loaded[1].SearchWinLeft);
				Assert.Equal(EObjectTypes.V_CORR, loaded[2].ObjectType);
				Assert.Equal("Corr01", loaded[2].Name);
			}
			finally
			{
				server.Shutdown();
			}
		}

		/// <summary>
		/// The server reloads a project (its Load command with reloading set) whose file holds more
		/// sequences, and a sequence more steps, than it has in memory: the reload takes them all.
		/// </summary>
		[Fact]
		public void ReloadTakesTheSequencesAndStepsTheFileGained()
		{
			InitCaptions();

			CVision vision = NewServerVision();
			try
			{
				vision.RCIF = (IRCIF)new VisionTests.NoController().GetTransparentProxy();
				CVisionProject project = vision.CurrentProject;
				Assert.True(project.Load(m_dir, "Test"));
				CVisionSequence seq = vision.CreateSequence(1, project, "seq1", null);
				seq.CreateObject("Blob01", EObjectTypes.V_BLOB, 1);
				seq.CreateObject("Corr01", EObjectTypes.V_CORR, 2);
				vision.CreateSequence(1, project, "seq2", null);
				Assert.True(project.Save());
				Assert.Equal(0, seq.DeleteObject(2));
				Assert.Equal(0, vision.DeleteSequence("seq2"));

				project.Reloading = true;
				Assert.True(project.Load(m_dir, "Test"));
				project.Reloading = false;
				Assert.Equal(new[] { "seq1", "seq2" }, project.Sequences.Select(s => s.Name));
				Assert.Equal(new[] { "Blob01", "Corr01" }, project[1].Objects.Select(o => o.Name));
			}
			finally
			{
				vision.Shutdown();
			}
		}
	}
}

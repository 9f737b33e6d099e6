using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using beldaNor;
using beldaTo;
using ecGUIBuilder;
using jalmeTix;
using ProcessClient;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// erc70's vision guide, conveyor tracking and part feeding, and GUI Builder (jobs 20, 22 and
	/// 23), through the IDE's own classes joined by ecCore.InitApplication, with the
	/// main window, on an install folder made for the test and the controller stand-in on USB.
	/// </summary>
	public class Erc70VisionGuiTests : IDisposable
	{
		private readonly string m_work;
		private readonly ecCore m_app;

		public Erc70VisionGuiTests()
		{
			m_work = Erc70App.NewInstallFolder();

			ecCore app = Erc70App.Create(true);
			Erc70App.ShowMainWindow(app);
			m_app = app;
		}

		public void Dispose()
		{
			if (m_app.Project.IsOpen)
				m_app.Project.Close(false, false);
			m_app.Controller.Disconnect();
			m_app.MainForm.Dispose();
		}

		/// <summary>A new project made and opened as Project | New does.</summary>
		private CProject NewProject(string name)
		{
			string dir = m_work + "Projects" + Path.DirectorySeparatorChar + name;
			Assert.True(CProject.CreateProject(m_app, m_work, dir, name, ""));
			Assert.Equal(0, m_app.Project.Open(dir + Path.DirectorySeparatorChar + name + ".sprj"));
			return m_app.Project;
		}

		private T Child<T>() where T : Form
		{
			return (T)Array.Find(m_app.MainForm.MdiChildren, f => f is T);
		}

		[Fact]
		public void GuiBuilderBuildsAFormWithAButtonAndRunsIt()
		{
			CProject project = NewProject("cell");
			File.WriteAllText(project.ProgramFiles[0].Path, "Function main\r\nFend\r\nFunction StartCell\r\n  Print \"cell started\"\r\nFend\r\n");
			Assert.True(m_app.GUIBuilder.Show(m_app.MainForm));
			frmGUIBuilder window = Child<frmGUIBuilder>();
			window.ctlGUIBuilder.NewForm();
			CGUIControl button = window.ctlGUIBuilder.AddControl(EGUIControlType.Button);
			button.Text = "Start";
			button.Event = "StartCell";
			Assert.True(m_app.GUIBuilder.Changed);
			Assert.True(window.Save());
			window.Close();
			string file = project.ProjectFile;
			project.Close(false, true);

			// The project is opened again, built on the controller and its form run, as the Run
			// window starts a form; the button runs its event function on the controller.
			Assert.Equal(0, project.Open(file));
			Assert.Equal("StartCell", m_app.GUIBuilder.GUI.Forms["Form1"]["Button1"].Event);
			Assert.Equal(0, m_app.Controller.ConnectFromGUI());
			Assert.True(project.Build(false));
			m_app.RunWindow.Show(m_app.MainForm, true);
			m_app.GUIBuilder.GShowDialog("Form1");
			Application.DoEvents();
			Assert.True(m_app.GUIBuilder.GUI.DialogsOpened);
			Form form = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Form1");
			Button start = form.Controls.OfType<Button>().Single();
			Assert.Equal("Start", start.Text);
			start.PerformClick();
			for (int i = 0; i < 25; i++)
			{
				Application.DoEvents();
				m_app.ProcessCmdsAndUpdate();
				Thread.Sleep(20);
			}
			string output = "";
			foreach (Control c in Child<frmRun>().Controls.Find("txtRunNoVision", true))
				output += c.Text;
			Assert.Contains("cell started", output);
			form.Close();
			Application.DoEvents();
			Assert.False(m_app.GUIBuilder.GUI.DialogsOpened);
		}

		/// <summary>
		/// One virtual camera that grabs the image file cameraImage, the process server erc70
		/// starts, which runs the sequences, and a new project; job runs with Tools | Vision Guide
		/// open.
		/// </summary>
		private void WithVisionGuide(string cameraImage, Action<CVision, frmVision> job)
		{
			VisionTests.WriteHardwareConfig(m_work);
			string registry = m_work + "registry";
			ProgramRunner.SetMachineSetting(registry, "Misc", "AppPath", m_work);
			ProgramRunner.SetMachineSetting(registry, "Vision", "CameraImageFile", cameraImage);
			ProcessServerTests.WithServer(m_work, client =>
			{
				Assert.Equal(0, client.SetCaptionInfo(CCaptions.File, 0));
				m_app.ServerIF = client;
				m_app.VisionGuide = new CVisionGuide(m_app);
				NewProject("vision");
				Assert.True(m_app.VisionGuide.Show(m_app.MainForm));
				job(m_app.VisionGuide.Vision, Child<frmVision>());
			});
		}

		[Fact]
		public void VisionGuideRunsABlobSequenceOnAnImageFileAndShowsTheResult()
		{
			VisionTests.WriteBmp(m_work + "part.bmp", (x, y) => x >= 150 && x < 190 && y >= 100 && y < 130);
			WithVisionGuide(m_work + "part.bmp", (vision, window) =>
			{
				// A sequence on the image file with a blob step, then Run.
				CVisionSequence seq = vision.CreateSequence(1, vision.CurrentProject, "FindPart", "");
				seq.ImageFile = m_work + "part.bmp";
				seq.ImageSource = CVisionSequence.EImageSource.File;
				CBlob blob = (CBlob)seq.CreateObject("Blob01", EObjectTypes.V_BLOB, 0);
				blob.SearchWinLeft = 0;
				blob.SearchWinTop = 0;
				blob.SearchWinWidth = 640;
				blob.SearchWinHeight = 480;
				m_app.VisionGuide.ReloadGUI();
				m_app.VisionGuide.SetCurrSeqObj("FindPart", "Blob01", true);
				((Button)window.VGControl.Controls.Find("btnRunSequence", true).Single()).PerformClick();
				// The window's result grid shows the part: found, 40 x 30 pixels, centred at 170.
				AxPropGrid70.AxPropGrid results = (AxPropGrid70.AxPropGrid)window.VGControl.Controls.Find("dgObjResults", true).Single();
				var rows = new List<string>();
				try
				{
					for (int row = 0; ; row++)
						rows.Add(results.get_Name(row) + "=" + results.get_Value(row));
				}
				catch (ArgumentOutOfRangeException)
				{
				}
				Assert.Contains("Found=True", rows);
				Assert.Contains("Area=1200.0", rows);
				Assert.Contains(rows, r => r.StartsWith("PixelX=170.0"));
			});
		}

		[Fact]
		public void VisionGuideShowsTheCamerasLiveVideoAfterARun()
		{
			string image = m_work + "camera.bmp";
			VisionTests.WriteBmp(image, (x, y) => x >= 150 && x < 190 && y >= 100 && y < 130);
			WithVisionGuide(image, (vision, window) =>
			{
				vision.CreateSequence(1, vision.CurrentProject, "Live", "");
				m_app.VisionGuide.ReloadGUI();
				m_app.VisionGuide.SetCurrSeqObj("Live", "", true);
				m_app.VisionGuide.EnableVideo(true);
				((Button)window.VGControl.Controls.Find("btnRunSequence", true).Single()).PerformClick();
				// Back in live video, the picture shows what the camera grabs on the main form's
				// update passes (ten make one video pass): the part, then the new image of the
				// camera without it.
				ctlVideoDisplay picture = window.VGControl.Controls.Find("picVision", true).OfType<ctlVideoDisplay>().Single();
				Action passes = () => { for (int i = 0; i < 10; i++) m_app.ProcessCmdsAndUpdate(); };
				passes();
				Assert.Contains((byte)30, picture.VideoData);
				VisionTests.WriteBmp(image, (x, y) => false);
				passes();
				Assert.DoesNotContain((byte)30, picture.VideoData);
				Assert.Contains((byte)200, picture.VideoData);
			});
		}

		[Fact]
		public void ConveyorTrackingAndPartFeedingStopAtTheirOptionLicence()
		{
			NewProject("line");
			Assert.Equal(new[] { CCaptions.GetCaption(1930) }, Erc70App.AnswerMessages(() => m_app.ConveyorTracking.Configure()));
			Assert.Equal(new[] { CCaptions.GetCaption(5711) }, Erc70App.AnswerMessages(() => m_app.PartFeeding.Configure()));
		}
	}
}

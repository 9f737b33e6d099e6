using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using beldaNor;
using jalmeTix;
using ProcessClient;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// The vision library as erc70PServer runs it (a CVision in server mode, over a camera of the
	/// hardware configuration): a sequence that takes its image from a file, with a blob step and a
	/// correlation step, run step by step as the server runs a sequence.
	/// </summary>
	public class VisionTests
	{
		[Fact]
		public void BlobAndCorrelationFindThePartInAnImageFileAndNothingInAnEmptyOne()
		{
			string work = ProgramRunner.NewFolder();
			// a dark 40 x 30 part on a light background; pixel edges count from 0, so the part
			// whose pixels run from 300 to 339 has its centre at 320
			WriteBmp(Path.Combine(work, "teach.bmp"), (x, y) => x >= 300 && x < 340 && y >= 200 && y < 230);
			WriteBmp(Path.Combine(work, "moved.bmp"), (x, y) => x >= 150 && x < 190 && y >= 100 && y < 130);
			WriteBmp(Path.Combine(work, "empty.bmp"), (x, y) => false);
			WriteHardwareConfig(work);
			CVision vision = new CVision { ServerMode = true };
			vision.Initialize();
			vision.AppDriveAndPath = work + Path.DirectorySeparatorChar;
			Assert.Equal(0, vision.LoadConfig());
			CVisionProject project = vision.CurrentProject;
			Assert.True(project.Load(work + Path.DirectorySeparatorChar, "parts"));
			int err = 0;
			CVisionSequence seq = project.CreateSequence(1, "FindPart", "", ref err);
			Assert.Equal(0, err);
			seq.ImageFile = Path.Combine(work, "teach.bmp");
			seq.ImageSource = CVisionSequence.EImageSource.File;
			CBlob blob = (CBlob)seq.CreateObject("Blob01", EObjectTypes.V_BLOB, 0);
			blob.SearchWinLeft = 0;
			blob.SearchWinTop = 0;
			blob.SearchWinWidth = 640;
			blob.SearchWinHeight = 480;
			CCorrelation corr = (CCorrelation)seq.CreateObject("Corr01", EObjectTypes.V_CORR, 0);
			corr.SearchWinLeft = 0;
			corr.SearchWinTop = 0;
			corr.SearchWinWidth = 640;
			corr.SearchWinHeight = 480;
			corr.ModelWinLeft = 290;
			corr.ModelWinTop = 190;
			corr.ModelWinWidth = 60;
			corr.ModelWinHeight = 50;
			Assert.Equal(0, seq.Snapshot());
			Assert.Equal(0, corr.Teach());

			seq.ImageFile = Path.Combine(work, "moved.bmp");
			RunSequence(seq);
			Assert.Equal(1, blob.NumberFound);
			Assert.Equal(1200, blob.get_Area(1));
			Assert.Equal(170, blob.get_PixelX(1), 3);
			Assert.Equal(115, blob.get_PixelY(1), 3);
			Assert.Equal(1, corr.NumberFound);
			Assert.Equal(170, corr.get_PixelX(1), 1);
			Assert.Equal(115, corr.get_PixelY(1), 1);
			Assert.True(corr.get_Score(1) > 950);

			seq.ImageFile = Path.Combine(work, "empty.bmp");
			RunSequence(seq);
			Assert.Equal(0, blob.NumberFound);
			Assert.False(blob.get_Found(1));
			Assert.Equal(0, corr.NumberFound);
			Assert.False(corr.get_Found(1));
			vision.Shutdown();
		}

		/// <summary>
		/// erc70's vision guide: a client-mode CVision forwarding its work through ClientIF to the started
		/// erc70PServer (default ports) builds a sequence with a blob on an image file, its window placed
		/// as the mouse places it, runs it and reads the result back as the window and the statistics do;
		/// a sequence on the camera ends in the camera's own error once its image file is gone.
		/// </summary>
		[Fact]
		public void ClientVisionRunsASequenceInTheProcessServer()
		{
			WithClientVision((vision, work) =>
			{
				WriteBmp(Path.Combine(work, "moved.bmp"), (x, y) => x >= 150 && x < 190 && y >= 100 && y < 130);
				CVisionSequence seq = vision.CreateSequence(1, vision.CurrentProject, "FindPart", "");
				seq.ImageFile = Path.Combine(work, "moved.bmp");
				seq.ImageSource = CVisionSequence.EImageSource.File;
				CBlob blob = (CBlob)seq.CreateObject("Blob01", EObjectTypes.V_BLOB, 0);
				blob.SearchWin.Left = 0;
				blob.SearchWin.Top = 0;
				blob.SearchWin.Width = 640;
				blob.SearchWin.Height = 480;
				blob.UpdateSearchWin();
				Assert.Equal(0, vision.RunSequence(seq));
				Assert.Equal(1, blob.NumberFound);
				Assert.Equal(170, blob.get_PixelX(1), 3);
				double area = 0;
				Assert.Equal(0, vision.VGet("FindPart", "Blob01", EVisionProps.VP_AREA, 1, ref area));
				Assert.Equal(1200, area);
				int totalFound = 0;
				Assert.Equal(0, blob.VGet(EVisionProps.VP_TOTALFOUND, ref totalFound));
				Assert.Equal(1, totalFound);

				CVisionSequence live = vision.CreateSequence(1, vision.CurrentProject, "Live", "");
				Assert.Equal(0, vision.RunSequence(live));
				File.Delete(Path.Combine(work, "camera.bmp"));
				Assert.Equal(6501, vision.RunSequence(live));
			});
		}

		/// <summary>
		/// A correlation taught in erc70's vision guide, whose model the process server holds: the
		/// guide's object has the model and the server's origin, and the saved and reopened project
		/// finds the part where it lies.
		/// </summary>
		[Fact]
		public void ClientCorrelationKeepsTheServersModelThroughSaveAndReopen()
		{
			WithClientVision((vision, work) =>
			{
				WriteBmp(Path.Combine(work, "part.bmp"), (x, y) => x >= 250 && x < 290 && y >= 60 && y < 90);
				CVisionSequence seq = vision.CreateSequence(1, vision.CurrentProject, "FindPart", "");
				seq.ImageFile = Path.Combine(work, "part.bmp");
				seq.ImageSource = CVisionSequence.EImageSource.File;
				CCorrelation corr = (CCorrelation)seq.CreateObject("Corr01", EObjectTypes.V_CORR, 0);
				corr.SearchWin.Left = 0;
				corr.SearchWin.Top = 0;
				corr.SearchWin.Width = 640;
				corr.SearchWin.Height = 480;
				corr.UpdateSearchWin();
				corr.ModelWin.Left = 240;
				corr.ModelWin.Top = 50;
				corr.ModelWin.Width = 60;
				corr.ModelWin.Height = 50;
				corr.UpdateModelWin();
				Assert.Equal(0, corr.Teach());
				Assert.True(corr.ModelOK);
				Assert.Equal(30, corr.ModelOrgX);
				Assert.Equal(25, corr.ModelOrgY);
				// Show Model at 200%: the picture holds the 120 x 100 zoomed model, centred, black around it;
				// its don't-care pixels go to the client and back.
				byte[] video = new byte[640 * 480];
				Assert.Equal(0, vision.ShowModel(seq.Camera, "FindPart", "Corr01", 2.0, 0, 0));
				Assert.Equal(0, vision.CurrentProject.get_Cameras(seq.Camera).GetVideo(vision.CurrentProject.ProjectNumber, "FindPart", false, 640, 480, 0, 0, 1.0, false, video));
				Assert.Equal(new byte[] { 30, 200, 0 }, new[] { video[240 * 640 + 320], video[195 * 640 + 265], video[185 * 640 + 265] });
				Assert.Equal(0, vision.GetDontCarePixels(seq.Camera, "FindPart", "Corr01"));
				Assert.Equal(0, vision.ServerIF.SetDontCarePixels("FindPart", "Corr01", vision.ModelDontCareMask));

				Assert.True(vision.Save());
				Assert.True(vision.OpenProject(work, "parts", ""));
				seq = vision["FindPart"];
				Assert.True(seq["Corr01"].ModelOK);
				Assert.Equal(0, vision.RunSequence(seq));
				Assert.Equal(270, seq["Corr01"].get_PixelX(1), 1);
				Assert.Equal(75, seq["Corr01"].get_PixelY(1), 1);
			});
		}

		/// <summary>
		/// A colour match taught in erc70's vision guide, through its colour-model window's calls, on a
		/// colour camera: each model the window adds, teaches and names reaches the process server, so
		/// its run finds each patch with its own model, also after a model is deleted and after the
		/// project is saved and reopened.
		/// </summary>
		[Fact]
		public void ClientColorMatchModelsReachTheServerAndFindEachColour()
		{
			WithClientVision((vision, work) =>
			{
				WriteColorBmp(Path.Combine(work, "camera.bmp"), (x, y) => y < 100 || y >= 200 ? 0x808080 : x >= 100 && x < 200 ? 0xff8000 : x >= 400 && x < 500 ? 0x008080 : 0x808080);
				CVisionSequence seq = vision.CreateSequence(1, vision.CurrentProject, "Colors", "");
				CColorMatch match = (CColorMatch)seq.CreateObject("ColorMatch01", EObjectTypes.V_COLORMATCH, 0);
				Action<int> place = left =>
				{
					match.SearchWin.Left = left;
					match.SearchWin.Top = 120;
					match.SearchWin.Width = 60;
					match.SearchWin.Height = 60;
					match.UpdateSearchWin();
				};
				Func<int> run = () =>
				{
					Assert.Equal(0, vision.RunSequence(seq));
					Assert.True(match.get_Found(1));
					return match.get_ColorIndex(1);
				};
				foreach (int left in new[] { 120, 420 })
				{
					// Add, then Teach on the row
					place(left);
					int num = match.NumOfModels + 1;
					match.NumOfModels = num;
					match.CurrentModel = num;
					match.ModelColor = 0;
					match.ModelColorTol = match.DefaultModelColorTol;
					match.CurrentModel = num;
					Assert.Equal(0, match.Teach(false, false));
				}
				Assert.Equal(new[] { 0xff8000, 0x008080 }, new[] { match.get_ModelColor(1), match.get_ModelColor(2) });
				// Close writes the names back
				match.CurrentModel = 2;
				match.ModelName = "Teal";
				Assert.Equal("Teal", match[2]);
				place(420);
				Assert.Equal(2, run());
				place(120);
				Assert.Equal(1, run());

				match.DeleteModel(1);
				place(420);
				Assert.Equal(1, run());
				Assert.True(vision.Save());
				Assert.True(vision.OpenProject(work, "parts", ""));
				seq = vision["Colors"];
				match = (CColorMatch)seq["ColorMatch01"];
				Assert.Equal(1, run());
				Assert.Equal("Teal", match.get_ColorName(1));
			}, true);
		}

		/// <summary>
		/// The calibration cycle of a fixed downward camera in erc70's vision guide: its target sequence
		/// has a blob on each of nine marks 100 pixels apart, and the robot points taught over them lie
		/// 20 mm apart, so it gives 0.2 mm per pixel; with a mark gone it ends in its own message.
		/// </summary>
		[Fact]
		public void FixedCameraCalibrationGivesItsScaleOrItsOwnMessage()
		{
			WithClientVision((vision, work) =>
			{
				Func<int, int, bool> marks = (x, y) => x >= 212 && x < 428 && y >= 132 && y < 348 && (x - 212) % 100 < 16 && (y - 132) % 100 < 16;
				WriteBmp(Path.Combine(work, "marks.bmp"), marks);
				CVisionSequence seq = vision.CreateSequence(1, vision.CurrentProject, "Marks", "");
				seq.ImageFile = Path.Combine(work, "marks.bmp");
				seq.ImageSource = CVisionSequence.EImageSource.File;
				for (int i = 0; i < 9; i++)
				{
					CVisionObject blob = seq.CreateObject("", EObjectTypes.V_BLOB, 0);
					blob.SearchWinLeft = 170 + 100 * (i % 3);
					blob.SearchWinTop = 90 + 100 * (i / 3);
				}
				CCalib calib = vision.CreateCalib(1, vision.CurrentProject, "cal1", "", true);
				calib.CameraOrientation = CCalib.ECameraOrientation.FixedDownward;
				calib.ReferenceType = CCalib.EReferenceType.TaughtPoint;
				calib.TargetSequence = "Marks";
				// Teach Points' order over the marks: upper left to right, middle right to left, lower left to right.
				int[] column = { 1, 0, 1, 2, 2, 1, 0, 0, 1, 2 }, row = { 1, 0, 0, 0, 1, 1, 1, 2, 2, 2 };
				for (int i = 0; i <= 9; i++)
				{
					calib[i].X = 180 + 20 * column[i];
					calib[i].Y = 120 - 20 * row[i];
					calib[i].Defined = true;
				}
				calib.SaveCalPoints();
				Assert.Equal(0, calib.RunCalibration(false));
				Assert.Equal(0.2, calib.XmmPerPixel, 6);
				Assert.Equal(0.2, calib.YmmPerPixel, 6);

				WriteBmp(Path.Combine(work, "marks.bmp"), (x, y) => marks(x, y) && (x > 300 || y > 200));
				Assert.Equal(new[] { CCaptions.GetCaption((int)ECaptions.CalOneDotNotFoundMsg) },
					Erc70App.AnswerMessages(() => Assert.NotEqual(0, calib.RunCalibration(true))));
			});
		}

		/// <summary>
		/// The windows the vision guide's mouse shapes: a circle dragged by a corner handle keeps its
		/// place and size, and an arc window written and read back on a system whose culture writes a
		/// decimal comma keeps its radii and angles.
		/// </summary>
		[Fact]
		public void CircleAndArcWindowsKeepTheirShape()
		{
			CVisWindow circle = new CVisWindow(100, 80, 60, 60);
			circle.WindowType = EWindowType.Circle;
			circle.Radius = 30;
			int left = circle.Left, top = circle.Top;
			circle.Resize(0, 5, 5);
			Assert.Equal(left, circle.Left);
			Assert.Equal(top, circle.Top);
			Assert.Equal(30, circle.Radius);

			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				CVisWindow arc = new CVisWindow();
				arc.WindowType = EWindowType.Arc;
				arc.RadiusInner = 20.5;
				arc.RadiusOuter = 40.25;
				arc.AngleStart = 10.5;
				arc.AngleEnd = 200.75;
				CVisWindow read = new CVisWindow();
				read.Parse(arc.ToString());
				Assert.Equal(20.5, read.RadiusInner);
				Assert.Equal(40.25, read.RadiusOuter);
				Assert.Equal(10.5, read.AngleStart);
				Assert.Equal(200.75, read.AngleEnd);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		/// <summary>
		/// A camera's grab library disposed twice is released once: two libraries made after it get
		/// storage of their own.
		/// </summary>
		[Fact]
		public void GrabLibDisposedTwiceIsReleasedOnce()
		{
			SLocalGrabLib lib = new SLocalGrabLib("eilgrbpylongige.dll", ECameraInterfaces.GigE);
			lib.Dispose();
			lib.Dispose();
			DynamicMethod address = new DynamicMethod("GrabLibAddress", typeof(long), new[] { typeof(SLocalGrabLib) }, typeof(SLocalGrabLib).Module);
			ILGenerator il = address.GetILGenerator();
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Ldfld, typeof(SLocalGrabLib).GetField("GrabLib"));
			il.Emit(OpCodes.Conv_I8);
			il.Emit(OpCodes.Ret);
			SLocalGrabLib first = new SLocalGrabLib("a.dll", ECameraInterfaces.USB), second = new SLocalGrabLib("b.dll", ECameraInterfaces.USB);
			Assert.NotEqual(address.Invoke(null, new object[] { first }), address.Invoke(null, new object[] { second }));
			first.Dispose();
			second.Dispose();
		}

		/// <summary>
		/// Saving the camera configuration where its file cannot be written (no vision folder)
		/// reports an error.
		/// </summary>
		[Fact]
		public void HardwareConfigThatCannotBeWrittenGivesAnError()
		{
			CVision vision = new CVision { ServerMode = true };
			vision.Initialize();
			vision.AppDriveAndPath = ProgramRunner.NewFolder() + Path.DirectorySeparatorChar;
			Assert.NotEqual(0, vision.SaveHardwareConfig());
			vision.Shutdown();
		}

		/// <summary>
		/// The edge tuning window: OK writes the values typed into it back to the edge and closes,
		/// Cancel closes and keeps them.
		/// </summary>
		[Fact]
		public void EdgeTuneOKWritesBackAndCancelKeeps()
		{
			string work = ProgramRunner.NewFolder();
			WriteHardwareConfig(work);
			File.WriteAllBytes(Path.Combine(work, "captions.dat"), new byte[2]);
			CCaptions.File = Path.Combine(work, "captions");
			Assert.True(CCaptions.Initialize());
			CVision vision = new CVision { ServerMode = true };
			vision.Initialize();
			vision.AppDriveAndPath = work + Path.DirectorySeparatorChar;
			Assert.Equal(0, vision.LoadConfig());
			Assert.True(vision.CurrentProject.Load(work + Path.DirectorySeparatorChar, "parts"));
			int err = 0;
			CVisionSequence seq = vision.CurrentProject.CreateSequence(1, "Edges", "", ref err);
			CEdge edge = (CEdge)seq.CreateObject("Edge01", EObjectTypes.V_EDGE, 0);
			Func<string, bool> tune = button =>
			{
				bool pressed = false, closed = true;
				var timer = new System.Windows.Forms.Timer { Interval = 50 };
				timer.Tick += (sender, e) =>
				{
					System.Windows.Forms.Form form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Name == "frmEdgeTune");
					if (form == null || !form.Visible)
						return;
					if (pressed)
					{
						closed = false;
						form.Close();
						return;
					}
					form.Controls.Find("txtContrastTarget", true)[0].Text = "40";
					form.Controls.Find("txtStrengthVar", true)[0].Text = "7";
					((System.Windows.Forms.Button)form.Controls.Find(button, true)[0]).PerformClick();
					pressed = true;
				};
				timer.Start();
				try
				{
					edge.Tune();
				}
				finally
				{
					timer.Dispose();
				}
				return pressed && closed;
			};
			Assert.True(tune("btnCancel"));
			Assert.NotEqual(40, edge.ContrastTarget);
			Assert.True(tune("btnOK"));
			Assert.Equal(40, edge.ContrastTarget);
			Assert.Equal(7, edge.StrengthVariation);
			vision.Shutdown();
		}

		/// <summary>
		/// Starts erc70PServer on an install folder with one camera, whose image file is camera.bmp, and
		/// runs job with a client-mode CVision that works through it, as erc70 starts its vision guide.
		/// </summary>
		private static void WithClientVision(Action<CVision, string> job, bool colorCamera = false)
		{
			// The vision box's opt folder lies beside the install folder.
			string work = Path.Combine(ProgramRunner.NewFolder(), "rc") + Path.DirectorySeparatorChar;
			string registry = Path.Combine(work, "registry");
			ProgramRunner.SetMachineSetting(registry, "Misc", "AppPath", work);
			ProgramRunner.SetMachineSetting(registry, "Vision", "Camera1ImageFile", Path.Combine(work, "camera.bmp"));
			WriteBmp(Path.Combine(work, "camera.bmp"), (x, y) => false);
			WriteHardwareConfig(work, colorCamera);
			File.WriteAllBytes(Path.Combine(work, "captions.dat"), new byte[2]);
			ProcessServerTests.WithServer(work, client =>
			{
				// As erc70 starts its vision guide.
				CCaptions.File = Path.Combine(work, "captions");
				Assert.True(CCaptions.Initialize());
				Assert.Equal(0, client.SetCaptionInfo(CCaptions.File, 0));
				CVision vision = new CVision { AppDriveAndPath = work, AppLogPath = work };
				vision.RCIF = (IRCIF)new NoController().GetTransparentProxy();
				vision.ServerIF = client;
				Assert.Equal(0, vision.Initialize());
				Assert.Equal(0, vision.LoadConfig());
				Assert.True(vision.OpenProject(work, "parts", ""));
				job(vision, work);
			});
		}

		/// <summary>
		/// erc70's controller interface with no controller: every call answers its type's default.
		/// </summary>
		internal class NoController : RealProxy
		{
			public NoController() : base(typeof(IRCIF))
			{
			}

			public override IMessage Invoke(IMessage msg)
			{
				IMethodCallMessage call = (IMethodCallMessage)msg;
				Type type = ((MethodInfo)call.MethodBase).ReturnType;
				object value = type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
				return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
			}
		}

		/// <summary>
		/// What the server does for a sequence run: an image, then every step in order.
		/// </summary>
		private static void RunSequence(CVisionSequence seq)
		{
			Assert.Equal(0, seq.Snapshot());
			for (int i = 1; i <= seq.Objects.Count; i++)
			{
				Assert.Equal(0, seq[i].Run(0, 0, 0, 0, 0, 0, false));
			}
		}

		/// <summary>
		/// One virtual 640 x 480 local camera, in the vision folder of the install folder.
		/// </summary>
		internal static void WriteHardwareConfig(string work, bool colorCamera = false)
		{
			string folder = Path.Combine(work, "Vision");
			Directory.CreateDirectory(folder);
			CWBCommon wb = new CWBCommon();
			wb.EnvOpenFile(Path.Combine(folder, "CameraDefs.dat"));
			wb.EnvSetValue("NumOfDefs", 1);
			wb.EnvSetValue("Def1/Model", "TestCam");
			wb.EnvSetValue("Def1/VideoWidth", 640);
			wb.EnvSetValue("Def1/VideoHeight", 480);
			wb.EnvSetValue("Def1/IsColor", colorCamera);
			wb.EnvFlushFile();
			wb.EnvCloseFile();
			wb = new CWBCommon();
			wb.EnvOpenFile(Path.Combine(folder, "VisHWConfig.dat"));
			wb.EnvSetValue("NumOfCameras", 1);
			wb.EnvSetValue("Camera1/Model", "TestCam");
			wb.EnvSetValue("Camera1/Type", "Local");
			wb.EnvSetValue("Camera1/IsVirtual", true);
			wb.EnvFlushFile();
			wb.EnvCloseFile();
		}

		/// <summary>
		/// A 640 x 480 24-bit BMP of the colours (0xRRGGBB) that colorAt gives.
		/// </summary>
		private static void WriteColorBmp(string path, Func<int, int, int> colorAt)
		{
			const int width = 640, height = 480;
			using (BinaryWriter bmp = new BinaryWriter(File.Create(path)))
			{
				bmp.Write(new byte[] { (byte)'B', (byte)'M' });
				bmp.Write(54 + width * height * 3);
				bmp.Write(0);
				bmp.Write(54);
				bmp.Write(40);
				bmp.Write(width);
				bmp.Write(height);
				bmp.Write((short)1);
				bmp.Write((short)24);
				bmp.Write(0);
				bmp.Write(width * height * 3);
				bmp.Write(new[] { 2835, 2835, 0, 0 }.SelectMany(BitConverter.GetBytes).ToArray());
				for (int y = height - 1; y >= 0; y--)
				{
					for (int x = 0; x < width; x++)
					{
						int color = colorAt(x, y);
						bmp.Write(new[] { (byte)color, (byte)(color >> 8), (byte)(color >> 16) });
					}
				}
			}
		}

		/// <summary>
		/// A 640 x 480 8-bit grey BMP: grey 30 where isPart holds, 200 elsewhere.
		/// </summary>
		internal static void WriteBmp(string path, Func<int, int, bool> isPart)
		{
			const int width = 640, height = 480;
			using (BinaryWriter bmp = new BinaryWriter(File.Create(path)))
			{
				bmp.Write((byte)'B');
				bmp.Write((byte)'M');
				bmp.Write(54 + 1024 + width * height);
				bmp.Write(0);
				bmp.Write(54 + 1024);
				bmp.Write(40);
				bmp.Write(width);
				bmp.Write(height);
				bmp.Write((short)1);
				bmp.Write((short)8);
				bmp.Write(0);
				bmp.Write(width * height);
				bmp.Write(2835);
				bmp.Write(2835);
				bmp.Write(256);
				bmp.Write(0);
				for (int i = 0; i < 256; i++)
				{
					bmp.Write(new byte[] { (byte)i, (byte)i, (byte)i, 0 });
				}
				for (int y = height - 1; y >= 0; y--)
				{
					for (int x = 0; x < width; x++)
					{
						bmp.Write(isPart(x, y) ? (byte)30 : (byte)200);
					}
				}
			}
		}
	}
}

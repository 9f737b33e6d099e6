/*
 * Checks the robot-point and settings classes from outside by writing inputs, reading the results
 * back and comparing them with worked numbers. Point text is parsed and re-formatted, and local,
 * tool and arm transforms are traced by hand. A settings file is written, read, encrypted and
 * decrypted. Caption and error-message files are built byte by byte and then looked up. A point
 * editor saves and loads a file and cuts a selected grid row. CCaptions and CErrorMessages are set
 * through static members, so their state outlives a single test.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using beldaNor;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace MivolixRC70.Tests
{
	public class BeldaNorTests
	{
		public BeldaNorTests()
		{
			// Invariant culture makes numbers parse and print with a '.' decimal point on any
			// machine, which the expected strings such as "100.500" need. xUnit builds a new
			// instance for each test, so this runs before every one.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		}

		[Fact]
		public void PointTextLineParsesIntoTheControllerCommand()
		{
			CRobotPoint point = new CRobotPoint();

			// A return of 0 means the line was accepted: number, four coordinates and flags come
			// first, then the name and description, each after a semicolon.
			Assert.Equal(0, point.ParseLine("P3 = 100.5, -20, 30, 45 /2 /L /B /F /J4F1 ; pick ; the pick point"));

			Assert.Equal(3, point.Number);
			Assert.Equal("pick", point.Name);
			Assert.Equal("the pick point", point.Description);
			// The two coordinates not given come out as 0.000. In six-axis form the J1 and J6
			// flags are written as 0 beside the parsed J4F1.
			Assert.Equal("XY(100.500, -20.000, 30.000, 45.000, 0.000, 0.000) /2 /L /B /F /J1F0 /J4F1 /J6F0",
				point.GetXYString(true, SolneLinType.SixAxis));
			// An unknown flag such as /Q makes ParseLine return the nonzero code 10002 instead of
			// 0.
			Assert.Equal(10002, new CRobotPoint().ParseLine("P4 = 1, 2, 3, 4 /Q"));
		}

		[Fact]
		public void LocalToolAndArmTransformsWorkInDegrees()
		{
			CRobotLocal local = new CRobotLocal();
			local.Define(new CRobotPoint(100, 0, 0, 90, 0, 0));
			CRobotPoint world = new CRobotPoint();
			// With U at 90, local (10, 0) turns to (0, 10), and adding the origin X of 100 gives
			// world (100, 10). Z passes through as 5, and U gains the local's 90.
			local.ReverseTranslate(new CRobotPoint(10, 0, 5, 0, 0, 0), world);
			Assert.Equal(100, world.X, 6);
			Assert.Equal(10, world.Y, 6);
			Assert.Equal(5, world.Z, 6);
			Assert.Equal(90, world.U, 6);
			CRobotPoint back = new CRobotPoint();
			// ForwardTranslate undoes ReverseTranslate and brings back the local point (10, 0)
			// with U 0.
			local.ForwardTranslate(world, back);
			Assert.Equal(10, back.X, 6);
			Assert.Equal(0, back.Y, 6);
			Assert.Equal(0, back.U, 6);

			CRobotTool tool = new CRobotTool();
			tool.Define(new CRobotPoint(10, 0, 0, 0, 0, 0));
			CRobotPoint tip = new CRobotPoint();
			// The 10 mm X offset turns with the flange's U of 90 into +Y, so the tip is at (100,
			// 10).
			tool.ForwardTranslate(new CRobotPoint(100, 0, 0, 90, 0, 0), tip);
			Assert.Equal(100, tip.X, 6);
			Assert.Equal(10, tip.Y, 6);
			CRobotPoint flange = new CRobotPoint();
			tool.ReverseTranslate(new CRobotPoint(100, 10, 0, 90, 0, 0), flange);
			Assert.Equal(100, flange.X, 6);
			Assert.Equal(0, flange.Y, 6);

			CRobotArm arm = new CRobotArm();
			arm.Define(SolneLinType.Scara, 100, 50, 0, new CRobotPoint());
			CRobotPoint reached = new CRobotPoint();
			// The arm is defined with 100 and 50. Joints at 90 and 0 lay both lengths along Y: 100
			// + 50 = 150, with X 0.
			arm.ForwardTranslate(90, 0, new CRobotPoint(), reached);
			Assert.Equal(0, reached.X, 6);
			Assert.Equal(150, reached.Y, 6);
		}

		[Fact]
		public void LocalDefinedByThreePointsTurnsToAnXPointOnTheNegativeSide()
		{
			CRobotLocal local = new CRobotLocal();
			// The X point at -10 and the plane point at -10 Y flip both axes, so world (-5, -3)
			// maps to local (5, 3).
			local.Define(new CRobotPoint(), new CRobotPoint(-10, 0, 0, 0, 0, 0), new CRobotPoint(0, -10, 0, 0, 0, 0));
			CRobotPoint inLocal = new CRobotPoint();
			local.ForwardTranslate(new CRobotPoint(-5, -3, 0, 0, 0, 0), inLocal);
			Assert.Equal(5, inLocal.X, 6);
			Assert.Equal(3, inLocal.Y, 6);
		}

		[Fact]
		public void SettingsFileRoundTripsThroughCWBCommon()
		{
			string path = Path.Combine(ProgramRunner.NewFolder(), "Settings.dat");
			CWBCommon writer = new CWBCommon();
			Assert.True(writer.EnvOpenFile(path));
			// Backslashes and quotes in the value check that they survive writing and reading.
			writer.EnvSetValue("Name", "C:\\Projects\\\"A\"");
			writer.EnvSetValue("Sequence1/Count", 42);
			writer.EnvSetValue("Pitch", 2.5);
			writer.EnvSetValue("Show", true);
			Assert.True(writer.EnvFlushFile());
			writer.EnvCloseFile();
			Assert.StartsWith("ENVT0100,", File.ReadAllText(path));

			CWBCommon reader = new CWBCommon();
			Assert.True(reader.EnvOpenFile(path));
			string name = null;
			// The key was written as "Name", so this lookup shows that key matching ignores case.
			reader.EnvGetValue("name", "", ref name);
			Assert.Equal("C:\\Projects\\\"A\"", name);
			Assert.Equal(42, reader.EnvGetValue("Sequence1/Count", 0));
			Assert.Equal(2.5, reader.EnvGetValue("Pitch", 0.0));
			Assert.True(reader.EnvGetValue("Show", false));
			// A value is read back only as the type it was written as.
			Assert.Equal(7.0, reader.EnvGetValue("Sequence1/Count", 7.0));
			Assert.False(reader.EnvItemExists("Missing"));
			reader.EnvCloseFile();

			Assert.Equal(0, reader.EncryptFile(path, "secret"));
			Assert.True(reader.IsFileEncrypted(path));
			// A wrong password makes the open fail. Later, DecryptFile with that password returns
			// -1 and leaves the file encrypted.
			Assert.False(reader.EnvOpenEncryptedFile(path, "wrong", false));
			Assert.True(reader.EnvOpenEncryptedFile(path, "secret", false));
			Assert.Equal(42, reader.EnvGetValue("Sequence1/Count", 0));
			reader.EnvCloseFile();
			Assert.Equal(-1, reader.DecryptFile(path, "wrong"));
			Assert.Equal(0, reader.DecryptFile(path, "secret"));
			Assert.False(reader.IsFileEncrypted(path));
		}

		[Fact]
		public void CaptionAndErrorMessageFilesAreRead()
		{
			string folder = ProgramRunner.NewFolder();
			Encoding ansi = Encoding.GetEncoding(1252);
			// Each caption is a 16-bit length followed by that many bytes. The zero-length entry
			// is caption 2, so "Save as" is caption 3.
			using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(folder, "Captions.dat"))))
			{
				byte[] first = ansi.GetBytes("Open");
				w.Write((short)first.Length);
				w.Write(first);
				w.Write((short)0);
				byte[] third = ansi.GetBytes("Save as");
				w.Write((short)third.Length);
				w.Write(third);
			}
			// Each line holds a code, a comma and the text. A line starting with ';' is skipped,
			// and an unlisted code such as 10011 yields "".
			File.WriteAllText(Path.Combine(folder, "ErrMsgE.txt"), "; messages\n10010,Cannot open the file\n7519,No reply\n", ansi);

			// The name is given without ".dat", and with LangID 0 the test expects Captions.dat to
			// be found.
			CCaptions.File = Path.Combine(folder, "Captions");
			CCaptions.LangID = 0;
			Assert.True(CCaptions.Initialize());
			Assert.Equal("Open", CCaptions.GetCaption(1));
			Assert.Equal("Save as", CCaptions.GetCaption(3));

			Assert.True(CErrorMessages.Initialize(Path.Combine(folder, "ErrMsgE.txt"), 0));
			Assert.Equal("Cannot open the file", CErrorMessages.GetErrorMessage(10010));
			Assert.Equal("", CErrorMessages.GetErrorMessage(10011));
		}

		[Fact]
		public void PointEditorLoadsWhatItSaved()
		{
			string path = Path.Combine(ProgramRunner.NewFolder(), "robot1.pts");
			ecPointEditor editor = new ecPointEditor();
			// Created as a form creates it, which builds its grid.
			editor.CreateControl();
			CRobotPoint point = new CRobotPoint(12.5, -3, 40, 90, 0, 0);
			point.Number = 5;
			point.Defined = true;
			point.Name = "place";
			point.Description = "above the tray";
			point.Lefty = true;
			point.J4Flag = 1;
			editor[5] = point;
			Assert.Equal(0, editor.SaveFile(path));

			ecPointEditor loaded = new ecPointEditor();
			Assert.Equal(0, loaded.LoadFile(path));
			CRobotPoint read = loaded[5];
			Assert.True(read.Defined);
			Assert.Equal("place", read.Name);
			Assert.Equal("above the tray", read.Description);
			Assert.Equal(12.5, read.X, 3);
			Assert.Equal(-3, read.Y, 3);
			Assert.Equal(90, read.U, 3);
			Assert.True(read.Lefty);
			Assert.Equal(1, read.J4Flag);
			// Point 4 was never set, so after loading it stays undefined.
			Assert.False(loaded[4].Defined);
		}

		[Fact]
		public void PointCutFromAGridNumberedFromOneUndefinesThatPoint()
		{
			ecPointEditor editor = new ecPointEditor();
			editor.CreateControl();
			// Because numbering starts from 1, grid row 1 holds point 2, and the editor's index is
			// the row.
			editor.FirstPointNumber = 1;
			for (int row = 0; row < 3; row++)
			{
				CRobotPoint point = new CRobotPoint(row, 0, 0, 0, 0, 0);
				point.Number = row + 1;
				point.Defined = true;
				editor[row] = point;
			}
			// Point 2 alone selected, as a click on its row selector does.
			UltraGrid grid = (UltraGrid)editor.Controls.Find("dgPoints", true)[0];
			// Clearing the selection first means only row 1 is cut, so the points on either side
			// stay defined.
			grid.Selected.Rows.Clear();
			grid.Selected.Rows.Add(grid.Rows[1]);
			editor.Cut();
			Assert.True(editor[0].Defined);
			Assert.False(editor[1].Defined);
			Assert.True(editor[2].Defined);
		}
	}
}

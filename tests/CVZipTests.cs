/*
 * Runs CVZip.exe in its two modes, -c to build a zip from a folder and -x to extract one, and
 * checks the archive or folder it leaves. Exit code 255 marks a refused call.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

namespace MivolixRC70.Tests
{
	public class CVZipTests
	{
		[Fact]
		public void ZipsAFolderOverAnExistingZip()
		{
			string work = ProgramRunner.NewFolder();
			Directory.CreateDirectory(Path.Combine(work, "src", "sub"));
			File.WriteAllText(Path.Combine(work, "src", "a.txt"), "alpha");
			File.WriteAllText(Path.Combine(work, "src", "sub", "b.txt"), "beta");
			// A file that is not a zip sits at the target, so creating must replace it rather than
			// open it.
			File.WriteAllText(Path.Combine(work, "out.zip"), "not a zip");

			Assert.Equal(0, ProgramRunner.Run("CVZip.exe", "-c src out.zip", work, out string output));

			using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(work, "out.zip")))
			{
				// Backslashes become slashes so entry names compare the same whichever separator
				// was written.
				Assert.Equal(new[] { "a.txt", "sub/b.txt" }, zip.Entries.Select(e => e.FullName.Replace('\\', '/')).OrderBy(n => n));
			}
			// Without the zip name the command is refused with 255.
			Assert.Equal(255, ProgramRunner.Run("CVZip.exe", "-c src", work, out output));
		}

		[Fact]
		public void ExtractsNestedFoldersAndRefusesEntriesOutsideTheTarget()
		{
			string work = ProgramRunner.NewFolder();
			using (ZipArchive zip = ZipFile.Open(Path.Combine(work, "good.zip"), ZipArchiveMode.Create))
			{
				using (var w = new StreamWriter(zip.CreateEntry("one/two/c.txt").Open())) w.Write("gamma");
			}
			using (ZipArchive zip = ZipFile.Open(Path.Combine(work, "bad.zip"), ZipArchiveMode.Create))
			{
				// This entry name climbs out of the target folder.
				using (var w = new StreamWriter(zip.CreateEntry("../escaped.txt").Open())) w.Write("x");
			}

			Assert.Equal(0, ProgramRunner.Run("CVZip.exe", "-x good.zip dst", work, out string output));
			Assert.Equal("gamma", File.ReadAllText(Path.Combine(work, "dst", "one", "two", "c.txt")));

			// Extracting it fails with 255, and nothing is written beside dst.
			Assert.Equal(255, ProgramRunner.Run("CVZip.exe", "-x bad.zip dst", work, out output));
			Assert.False(File.Exists(Path.Combine(work, "escaped.txt")));
		}
	}
}

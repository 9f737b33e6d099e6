/*
 * Exercises the IDE's project workflow in xUnit tests: project files, program editing, find and
 * replace, builds, the Run window, the debugger, printing, the command and macro windows, the
 * project dialogs and the project explorer. The constructor gives each test a fresh install folder
 * and application, and each test opens a project through NewProject before acting on it. Every
 * helper and test works through the one shared ecCore, whose Project object is reused whenever a
 * project opens. Dialog and StartFromRunWindow answer message boxes while a click blocks. Pump
 * runs the window messages and the app's command processing so controller replies arrive before
 * the assertions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using beldaNor;
using beldaTo;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// erc70's projects, program files, build, run window and command window (jobs 10 to 14),
	/// through the IDE's own classes joined by ecCore.InitApplication, with the main
	/// window, on an install folder made for the test and the controller stand-in on USB.
	/// </summary>
	public class Erc70ProjectTests : IDisposable
	{
		/// <summary>
		/// Install folder made for this test. Paths are built by appending "Projects" to it
		/// directly, so the string is expected to end with a separator.
		/// </summary>
		private readonly string m_work;
		/// <summary>
		/// The only application instance. Its Project is one object that each Open reloads, so a
		/// reference a test keeps shows whichever project was opened last.
		/// </summary>
		private readonly ecCore m_app;

		public Erc70ProjectTests()
		{
			m_work = Erc70App.NewInstallFolder();

			ecCore app = Erc70App.Create(true);
			// The main window is shown before any test because tool clicks, MDI children and owned
			// forms all hang from it.
			Erc70App.ShowMainWindow(app);
			m_app = app;
		}

		public void Dispose()
		{
			// The project is closed while the controller is still connected; only then is the
			// controller disconnected and the window disposed.
			if (m_app.Project.IsOpen)
				m_app.Project.Close(false, false);
			m_app.Controller.Disconnect();
			m_app.MainForm.Dispose();
		}

		/// <summary>A new project made and opened as Project | New does.</summary>
		private CProject NewProject(string name)
		{
			// Projects folder, then name; the project file inside it is name plus ".sprj".
			string dir = m_work + "Projects" + Path.DirectorySeparatorChar + name;
			// CreateProject reports success as true and Open as 0, so a failed setup stops the
			// test here rather than later.
			Assert.True(CProject.CreateProject(m_app, m_work, dir, name, ""));
			Assert.Equal(0, m_app.Project.Open(dir + Path.DirectorySeparatorChar + name + ".sprj"));
			return m_app.Project;
		}

		/// <summary>
		/// Clicks a tool of the main window; the dialog it shows takes one step a tick once it is up,
		/// and message boxes on the way are answered.
		/// </summary>
		private List<string> Dialog<T>(string tool, params Action<T>[] steps) where T : Form
		{
			// The dialog that ToolClick shows is modal and blocks the call, but a Windows Forms
			// timer still ticks inside its message loop, so the steps run from the tick.
			T dialog = null;
			int step = 0, ticks = 0;
			bool busy = false;
			Exception failure = null;
			var timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (sender, e) =>
			{
				// A step can itself pump messages (a message box, a nested dialog), and then the
				// timer ticks again; busy keeps those ticks from running a second step meanwhile.
				if (busy)
					return;
				busy = true;
				try
				{
					// Steps start only after a visible T exists. Once every step has run, the
					// dialog gets 50 more ticks (about 10 s at 200 ms) to close by itself before
					// it is closed here.
					if (dialog == null)
						dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
					else if (step < steps.Length)
						steps[step++](dialog);
					else if (++ticks > 50)
						dialog.Close();
				}
				catch (Exception ex)
				{
					// The error is kept and the dialog closed, so that ToolClick returns and the
					// failure is reported from the test's own thread.
					failure = ex;
					dialog.Close();
				}
				busy = false;
			};
			timer.Start();
			List<string> messages;
			try
			{
				// AnswerMessages answers the message boxes raised during the click and returns
				// their texts; callers assert on these, such as the refusal caption.
				messages = Erc70App.AnswerMessages(() => m_app.MainForm.ToolClick(new ToolClickEventArgs(m_app.MainForm.tbarMgrMain.Tools[tool])));
			}
			finally
			{
				// Disposed in finally so the timer never ticks into a later test.
				timer.Dispose();
			}
			Assert.Null(failure);
			// Fails when the dialog closed before every step ran. The copy test, for example,
			// expects its dialog still open after OK, so its third step is a Close.
			Assert.Equal(steps.Length, step);
			return messages;
		}

		private static void Choose(Form dialog, string project)
		{
			// The project names are children of the tree's first root node. Single throws when the
			// name is missing or appears twice.
			TreeView tree = dialog.Controls.Find("projectList", true)[0].Controls.OfType<TreeView>().Single();
			tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == project);
		}

		private static void Press(Form dialog, string button)
		{
			((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
		}

		/// <summary>The Run window's Start (its click, the start confirmed); returns what the run printed.</summary>
		private string StartFromRunWindow()
		{
			// Showing the Run window makes it an MDI child of the main window, which is where it
			// is looked up next.
			m_app.RunWindow.Show(m_app.MainForm, true);
			frmRun run = (frmRun)Array.Find(m_app.MainForm.MdiChildren, f => f is frmRun);
			// The handler is not public, so it is invoked by reflection; AnswerMessages confirms
			// the start prompt it raises.
			Erc70App.AnswerMessages(() => typeof(frmRun).GetMethod("btnStart_Click", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(run, new object[] { null, EventArgs.Empty }));
			// The task runs on the controller, so its printed lines arrive only after pumping.
			Pump();
			string output = "";
			// Concatenates every control named txtRunNoVision, so the result is empty if the
			// window has no such control.
			foreach (Control c in run.Controls.Find("txtRunNoVision", true))
				output += c.Text;
			return output;
		}

		/// <summary>
		/// A new project whose main program is text, built, with a breakpoint at line, started from
		/// main: its editor once the task halts there.
		/// </summary>
		private frmEditor StartToBreakpoint(string name, string text, int line)
		{
			CProject project = NewProject(name);
			Assert.Equal(0, m_app.Controller.ConnectFromGUI());
			CProgramFile main = project.ProgramFiles[0];
			// The text goes to disk before Build, so the build compiles it, and the editor opened
			// afterwards loads it.
			File.WriteAllText(main.Path, text);
			Assert.True(project.Build(false));
			Assert.True(main.Open());
			frmEditor editor = main.m_frmEditors[0];
			m_app.MainForm.MyActivateMdiChild(editor);
			// Column 1 of the given line; ToggleBreakPoint acts on the caret's line.
			editor.txtEdit.SetCurrLineCol(line, 1);
			editor.txtEdit.ToggleBreakPoint();
			// Leaving the editor for the Run window hands its breakpoints to the controller.
			m_app.RunWindow.Show(m_app.MainForm, true);
			// StartTask returns 0 on success; main runs until it halts at the breakpoint.
			Assert.Equal(0, m_app.Controller.StartTask("main"));
			Pump();
			// StepLine is the editor's halted line. Matching the requested line shows the halt was
			// at the breakpoint and not elsewhere.
			Assert.Equal(line, editor.StepLine);
			return editor;
		}

		private void Pump()
		{
			// 25 rounds of 20 ms sleep is about half a second. Each round dispatches window
			// messages, then lets the app process controller commands and refresh its windows.
			for (int i = 0; i < 25; i++)
			{
				Application.DoEvents();
				m_app.ProcessCmdsAndUpdate();
				Thread.Sleep(20);
			}
		}

		[Fact]
		public void ProgramIsAddedTypedSavedAndFoundAgainAfterReopening()
		{
			CProject project = NewProject("cell");
			// Passing true leaves the new program open, so its editor is at index 0.
			CProgramFile program = project.AddProgramFile("pick", true);
			frmEditor editor = program.m_frmEditors[0];
			editor.txtEdit.Text = "function pick\r\n  print \"picked\"\r\nfend\r\n";
			// Setting Changed marks the text as dirty, so that Save writes the editor text set
			// directly above.
			program.Changed = true;
			// The parser puts the keywords in their case as lines are shown.
			Assert.Equal("Function pick", editor.txtEdit.GetLine(1));
			Assert.True(editor.Save());
			Assert.True(project.SaveProjectFile());
			string file = project.ProjectFile;
			project.Close(false, true);
			Assert.False(project.IsOpen);

			Assert.Equal(0, project.Open(file));
			// Program files keep the order they were added: the default Main.prg first, then
			// pick.prg.
			Assert.Equal(new[] { "Main.prg", "pick.prg" }, project.ProgramFiles.ConvertAll(p => p.FileName).ToArray());
			Assert.Equal(1, project.PointFiles[0].RobotNumber);
			CProgramFile reopened = project.ProgramFiles[1];
			// pick was open when the project closed and comes back open with it, showing the saved
			// text with its keyword cased.
			Assert.True(reopened.IsOpen);
			Assert.Equal("  Print \"picked\"", reopened.m_frmEditors[0].txtEdit.GetLine(2));
			Assert.Equal(new[] { "main", "pick" }, project.GetFunctionNames(false));

			// Find runs through the closed program file and opens it at the match.
			CProgramFile main = project.ProgramFiles[0];
			Assert.False(main.IsOpen);
			int line = 1, col = 1;
			Assert.True(main.Find("fend", ref line, ref col, false, true, true, false));
			Assert.True(main.IsOpen);
			Assert.Equal(3, line);
		}

		[Fact]
		public void EncryptedProgramOpenedWithTheDefaultPasswordIsSavedWithIt()
		{
			CProject project = NewProject("locked");
			CProgramFile main = project.ProgramFiles[0];
			File.WriteAllText(main.Path, "Function main\r\nFend\r\n");
			// EncryptFile returns 0 on success. IsEncrypted makes Open use the password path.
			Assert.Equal(0, new CWBCommon().EncryptFile(main.Path, "secret"));
			main.IsEncrypted = true;
			project.DefaultEncryptionPassword = "secret";
			// The default password opens the file at once, and the save encrypts it with that password.
			Assert.True(main.Open());
			main.m_frmEditors[0].txtEdit.Text = "Function main\r\n  Print \"x\"\r\nFend\r\n";
			main.Changed = true;
			Assert.True(main.Save());
			// Decrypting with the same password succeeds only if the save wrote the file encrypted
			// with it.
			Assert.Equal(0, new CWBCommon().DecryptFile(main.Path, "secret"));
		}

		[Fact]
		public void ReplaceAllReplacesInEveryProgramFile()
		{
			CProject project = NewProject("swap");
			CProgramFile pick = project.AddProgramFile("pick", true);
			pick.m_frmEditors[0].txtEdit.Text = "Function pick\r\n  Print \"old\"\r\nFend\r\n";
			CProgramFile place = project.AddProgramFile("place", true);
			place.m_frmEditors[0].txtEdit.Text = "Function place\r\n  Print \"old\"\r\n  Print \"old\"\r\nFend\r\n";
			// The window opens with "old" as the search text. optAllFiles below widens the search
			// from the active editor to every program file.
			m_app.FindReplace.Show(m_app.MainForm, 1, "old");
			Form form = Array.Find(m_app.MainForm.OwnedForms, f => f is frmFindReplace);
			form.Controls.Find("cmbReplaceWith", true)[0].Text = "new";
			((RadioButton)form.Controls.Find("optAllFiles", true)[0]).Checked = true;
			// The search ends, after the last match, with its message.
			Assert.Equal(new[] { string.Format(CCaptions.GetCaption(2227), "old") },
				Erc70App.AnswerMessages(((Button)form.Controls.Find("btnReplaceAll", true)[0]).PerformClick));
			Assert.Equal("  Print \"new\"", pick.m_frmEditors[0].txtEdit.GetLine(2));
			Assert.Equal(new[] { "  Print \"new\"", "  Print \"new\"" }, new[] { place.m_frmEditors[0].txtEdit.GetLine(2), place.m_frmEditors[0].txtEdit.GetLine(3) });
		}

		[Fact]
		public void ReplaceAllWithNothingRemovesMatchesThatTouch()
		{
			CProject project = NewProject("trim");
			CProgramFile pick = project.AddProgramFile("pick", true);
			pick.m_frmEditors[0].txtEdit.Text = "Function pick\r\n  Print \"oldold\"\r\nFend\r\n";
			m_app.FindReplace.Show(m_app.MainForm, 1, "old");
			Form form = Array.Find(m_app.MainForm.OwnedForms, f => f is frmFindReplace);
			form.Controls.Find("cmbReplaceWith", true)[0].Text = "";
			((RadioButton)form.Controls.Find("optAllFiles", true)[0]).Checked = true;
			Erc70App.AnswerMessages(((Button)form.Controls.Find("btnReplaceAll", true)[0]).PerformClick);
			// "oldold" holds two adjacent matches. Once the first is replaced with nothing, the
			// second starts where the first began, and it is still removed, leaving an empty
			// string.
			Assert.Equal("  Print \"\"", pick.m_frmEditors[0].txtEdit.GetLine(2));
		}

		[Fact]
		public void BuildListsTheErrorLineThenSucceedsAndRunsTheFunction()
		{
			CProject project = NewProject("build");
			Assert.Equal(0, m_app.Controller.ConnectFromGUI());
			CProgramFile main = project.ProgramFiles[0];
			File.WriteAllText(main.Path, "Function main\r\n  Print \"ran main\"\r\n  If 1 Then\r\nFend\r\n");
			Assert.False(project.Build(false));
			Assert.False(project.BuildComplete);
			string status = m_app.MainForm.txtStatus.Text;
			Assert.Contains("Main.prg 3", status);
			// The status line keeps the error's program and line for a double-click.
			int err = 0, index = 0;
			string fileName = null;
			// Entry 1 of the status errors gives the error's line (index) and the program file
			// name, which a double-click uses to go to it.
			m_app.MainForm.txtStatus.GetErrorInfo(1, ref err, ref index, ref fileName);
			Assert.Equal(3, index);
			Assert.Equal("Main.prg", fileName);

			File.WriteAllText(main.Path, "Function main\r\n  Print \"ran main\"\r\n  Print \"done\"\r\nFend\r\n");
			// The file was rewritten on disk behind the editor's back. Clearing IsCompiled makes
			// Build compile it again.
			main.IsCompiled = false;
			Assert.True(project.Build(false));
			Assert.True(project.BuildComplete);
			// The object file is named after the project and lies in its folder.
			Assert.True(File.Exists(project.ProjectDir + "build.obj"));

			// The Run window's Start runs main; each Print shows on its own line.
			Assert.Contains("ran main\r\ndone\r\n", StartFromRunWindow());
		}

		[Fact]
		public void ASavedEditOfABuiltProjectEnablesBuildAndStartRunsTheNewText()
		{
			CProject project = NewProject("edit");
			Assert.Equal(0, m_app.Controller.ConnectFromGUI());
			CProgramFile main = project.ProgramFiles[0];
			File.WriteAllText(main.Path, "Function main\r\n  Print \"old\"\r\nFend\r\n");
			Assert.True(project.Build(false));
			UltraToolbarsManager tools = m_app.MainForm.tbarMgrMain;
			// After a successful build, Build is disabled until something changes.
			Assert.False(tools.Tools["ProjectBuild"].SharedProps.Enabled);

			// The program edited in its editor and saved.
			Assert.True(main.Open());
			main.m_frmEditors[0].txtEdit.Text = "Function main\r\n  Print \"new\"\r\nFend\r\n";
			main.Changed = true;
			Assert.True(main.Save());
			// Saving an edit clears BuildComplete, which enables Build again; Start then rebuilds,
			// since it prints "new".
			Assert.False(project.BuildComplete);
			Assert.True(tools.Tools["ProjectBuild"].SharedProps.Enabled);
			Assert.Contains("new\r\n", StartFromRunWindow());

			// Opened again once the controller holds another built project, it needs a build, and
			// Start runs its own program.
			string file = project.ProjectFile;
			// NewProject reloads the shared Project with "other", and the build puts other's
			// program on the controller.
			File.WriteAllText(NewProject("other").ProgramFiles[0].Path, "Function main\r\n  Print \"other\"\r\nFend\r\n");
			Assert.True(project.Build(false));
			Assert.Equal(0, project.Open(file));
			// Reopened, the first project needs a build because the controller holds other's
			// build. EndsWith checks that the run's last output is this project's "new".
			Assert.True(tools.Tools["ProjectBuild"].SharedProps.Enabled);
			Assert.EndsWith("new\r\n", StartFromRunWindow());
		}

		[Fact]
		public void AProgramNewerOnThePCIsToBeSentThoughItsObjectFileIsTheSame()
		{
			CProject project = NewProject("sync");
			Assert.Equal(0, m_app.Controller.ConnectFromGUI());
			CProgramFile main = project.ProgramFiles[0];
			File.WriteAllText(main.Path, "Function main\r\n  Print \"sent\"\r\nFend\r\n");
			Assert.True(project.Build(false));
			// The program is saved again on the PC after the build; its object file is unchanged.
			File.SetLastWriteTime(main.Path, DateTime.Now.AddMinutes(1));
			// The source is now a minute newer than its build, so the sync check reports that the
			// PC copy is newer, and the file is marked to be sent.
			Assert.Equal(CProjectSync.ESyncStatus.NewerInPC, m_app.ProjectSync.GetProjectSync());
			Assert.True(main.SendToController);
		}

		[Fact]
		public void TaskHaltsAtTheBreakpointStepsAndShowsTheVariable()
		{
			frmEditor editor = StartToBreakpoint("debug", "Global Integer count\r\n\r\nFunction main\r\n  count = 1\r\n  count = 2\r\n  Call pick\r\nFend\r\n\r\nFunction pick\r\n  count = 3\r\nFend\r\n", 5);
			// Controller[1] is task 1, the task that runs main.
			Assert.Equal(CController.ETaskStatus.Halt, m_app.Controller[1].Status);
			Assert.Equal(1, editor.TaskID);
			Assert.True(m_app.MainForm.tbarMgrMain.Tools["RunResume"].SharedProps.Enabled);

			m_app.Debugger.StepInto(editor);
			Pump();
			Assert.Equal(6, editor.StepLine);
			// Stepping into the call halts at the called function's first statement.
			m_app.Debugger.StepInto(editor);
			Pump();
			Assert.Equal(10, editor.StepLine);
			string[] functions = null;
			int[] lines = null;
			Assert.Equal(0, m_app.Controller.GetCallStack(1, ref functions, ref lines));
			Assert.Equal(new[] { "pick", "main" }, functions);
			Assert.Equal(new[] { 10, 6 }, lines);

			m_app.DisplayVars.Show(m_app.MainForm);
			// The variables window is found by its form name; its first control is the list.
			ListView vars = (ListView)Array.Find(Application.OpenForms.Cast<Form>().ToArray(), f => f.Name == "frmDisplayVars").Controls[0];
			Assert.Equal("count", vars.Items[0].Text);
			Assert.Equal("2", vars.Items[0].SubItems[1].Text);
			m_app.DisplayVars.Close();
			// Task 1 is ended so that Dispose does not close a project with a halted task.
			m_app.Controller.Quit(1);
		}

		[Fact]
		public void StepOverRunsOverTheCallAndWalkHaltsAtTheNextMotion()
		{
			frmEditor editor = StartToBreakpoint("walk", "Function main\r\n  P1 = XY(300, 0, 400, 0)\r\n  Call place\r\n  Call place\r\nFend\r\n\r\nFunction place\r\n  Print \"placing\"\r\n  On 1\r\n  Go P1\r\nFend\r\n", 3);

			// Step Over runs the whole call and halts at the caller's next line.
			m_app.Debugger.StepOver(editor);
			Pump();
			Assert.Equal(4, editor.StepLine);
			// Run | Walk enters the call and runs on past the output to the motion statement.
			m_app.MainForm.MyActivateMdiChild(editor);
			m_app.MainForm.ToolClick(new ToolClickEventArgs(m_app.MainForm.tbarMgrMain.Tools["RunWalk"]));
			Pump();
			Assert.Equal(10, editor.StepLine);
			string[] functions = null;
			int[] lines = null;
			Assert.Equal(0, m_app.Controller.GetCallStack(1, ref functions, ref lines));
			Assert.Equal(new[] { "place", "main" }, functions);
			m_app.Controller.Quit(1);
		}

		[Fact]
		public void ProgramIsPrintedToAFile()
		{
			// The print font comes from the preferences the start loads.
			m_app.Preferences.Load();
			CProject project = NewProject("print");
			Assert.True(project.ProgramFiles[0].Open());
			string file = m_work + "Main.ps";
			frmFilePrint print = new frmFilePrint();
			print.AppMain = m_app;
			// File | Print with the open program checked; the print dialog prints to a file,
			// whose name the printing asks for.
			int stage = 0, ticks = 0;
			// A stage machine driven by the timer: print window, then the Print dialog, then Save
			// As. Each click is posted with BeginInvoke, so the dialog it opens does not block the
			// tick that posted it.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				// The last open form is taken as the one on top.
				Form top = Application.OpenForms.Cast<Form>().Last();
				if (stage == 0 && top == print)
				{
					stage = 1;
					top.BeginInvoke((Action)(() => ((Button)print.Controls["btnPrint"]).PerformClick()));
				}
				else if (stage == 1 && top.Text == "Print")
				{
					stage = 2;
					// The Print dialog's single check box is checked so that printing goes to a
					// file, which then asks for the name.
					top.Controls[0].Controls.OfType<CheckBox>().Single().Checked = true;
					top.BeginInvoke((Action)(() => top.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick()));
				}
				else if (stage == 2 && top.Text == "Save As")
				{
					stage = 3;
					// The editable combo box of Save As takes the path; the drop-down-only box is
					// skipped.
					top.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = file;
					top.BeginInvoke((Action)(() => top.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick()));
				}
				else if (++ticks > 150)
				{
					top.Close();
				}
			};
			timer.Start();
			print.ShowDialog();
			timer.Dispose();
			Assert.Equal(3, stage);
			// PostScript output begins with "%!PS".
			Assert.StartsWith("%!PS", File.ReadAllText(file));
		}

		[Fact]
		public void CommandWindowShowsTheControllersReply()
		{
			NewProject("cmd");
			m_app.CommandWindow.Show(m_app.MainForm);
			m_app.CommandWindow.ExecCmd("Print \"hello\"");
			frmCommandWindow window = (frmCommandWindow)Array.Find(m_app.MainForm.MdiChildren, f => f is frmCommandWindow);
			// Line breaks become "|" so the echoed command, the reply and the next prompt compare
			// as one string.
			string text = window.Controls[0].Text.Replace("\r\n", "|");
			Assert.Equal(">Print \"hello\"|hello|>", text);
		}

		[Fact]
		public void MacroIsAppliedExecutedWithItsOutputAndKeptInTheProject()
		{
			CProject project = NewProject("mac");
			string file = project.ProjectFile;
			m_app.MacroWindow.Show(m_app.MainForm, 113);
			frmMacros form = (frmMacros)Array.Find(m_app.MainForm.OwnedForms, f => f is frmMacros);
			form.Controls.Find("txtMacroName", true)[0].Text = "sum";
			form.Controls.Find("txtMacro", true)[0].Text = "On 3\r\nPrint Oport(3)";
			((Button)form.Controls.Find("btnApply", true)[0]).PerformClick();
			((Button)form.Controls.Find("btnExecute", true)[0]).PerformClick();
			// Each macro line is echoed after "> ". On 3 sets output 3, so Oport(3) prints 1, and
			// the completion caption follows.
			Assert.Equal("> On 3|> Print Oport(3)|1|" + CCaptions.GetCaption(0x1e6), form.Controls.Find("txtOutput", true)[0].Text.Replace("\r\n", "|"));
			project.Close(false, false);
			Assert.Equal(0, project.Open(file));
			Assert.Equal("sum", project.Macros[1].Name);
			// Reopening proves Apply saved the macro into the project's file, at index 1.
			Assert.Equal("On 3\r\nPrint Oport(3)", project.Macros[1].Code);
		}

		[Fact]
		public void ExportedProjectImportsAndOpensWithItsFiles()
		{
			CProject project = NewProject("source");
			project.AddProgramFile("extra", false);
			// Saving first makes the project file list extra.prg, so the copy lists it too.
			Assert.True(project.SaveProjectFile());
			string export = m_work + "Projects" + Path.DirectorySeparatorChar + "copy";
			// Copies the project folder to Projects, naming the copy "copy".
			Assert.True(project.CopyProjectFiles(project.ProjectDir, project.Name, export, "copy", false));
			project.Close(false, true);

			Assert.Equal(0, project.Open(export + Path.DirectorySeparatorChar + "copy.sprj"));
			Assert.Equal("copy", project.Name);
			Assert.Equal(new[] { "Main.prg", "extra.prg" }, project.ProgramFiles.ConvertAll(p => p.FileName).ToArray());
		}

		[Fact]
		public void ProjectDialogsActOnTheProjectsOfThisInstall()
		{
			// The dialogs list the Projects folder of the install: the drive it hangs from and its folder.
			ecCore.AppDrive = Path.GetDirectoryName(m_work.TrimEnd(Path.DirectorySeparatorChar));
			ecCore.AppDir = "\\" + Path.GetFileName(m_work.TrimEnd(Path.DirectorySeparatorChar));
			string projects = m_work + "Projects" + Path.DirectorySeparatorChar;
			NewProject("one");
			CProject project = NewProject("two");

			// Opening "one" reloads the shared object that project refers to, so its Name changes.
			Dialog<frmProjectOpen>("ProjectOpen", f => Choose(f, "one"), f => Press(f, "btnOpen"));
			Assert.Equal("one", project.Name);
			Dialog<frmProjectRename>("ProjectRename", f => { f.Controls.Find("txtNewProjectName", true)[0].Text = "uno"; Press(f, "btnOK"); });
			Assert.Equal("uno", project.Name);
			// Renaming also renames the folder, leaving the folders two and uno.
			Assert.Equal(new[] { "two", "uno" }, Directory.GetDirectories(projects).Select(Path.GetFileName).OrderBy(d => d).ToArray());
			Dialog<frmProjectDelete>("ProjectDelete", f => Choose(f, "two"), f => Press(f, "btnDelete"));
			Assert.False(Directory.Exists(projects + "two"));
			Dialog<frmProjectEdit>("ProjectEdit", f => { f.Controls.Find("txtFileName", true)[0].Text = "weld"; Press(f, "btnAdd"); }, f => Press(f, "btnOK"));
			Assert.Equal(new[] { "Main.prg", "weld.prg" }, project.ProgramFiles.ConvertAll(p => p.FileName).ToArray());

			// A project of this install imported (7.x) as another opens with its files.
			Dialog<frmProjectImport>("ProjectImport", f => { ((RadioButton)f.Controls.Find("optPC", true)[0]).PerformClick(); Press(f, "btnNext"); }, f => { Choose(f, "uno"); Press(f, "btnNext"); },
				f => { f.Controls.Find("txtProjectName", true)[0].Text = "three"; Press(f, "btnNext"); }, f => Press(f, "btnImport"));
			Assert.Equal("three", project.Name);
			Assert.True(File.Exists(Path.Combine(projects, "three", "three.sprj")));
			Assert.Equal(new[] { "Main.prg", "weld.prg" }, project.ProgramFiles.ConvertAll(p => p.FileName).OrderBy(p => p).ToArray());
		}

		private static void Select(Form dialog, string robots, string node)
		{
			// tree.Nodes[robots] looks up a root by key, then Find searches its whole subtree by
			// key.
			TreeView tree = (TreeView)dialog.Controls.Find("treeMake", true)[0];
			tree.SelectedNode = tree.Nodes[robots].Nodes.Find(node, true)[0];
		}

		[Fact]
		public void RemovingTheLastRobotInProjectEditRemovesAllItsFiles()
		{
			CProject project = NewProject("robots");
			project.AddPointFile(2, "left", false, false);
			project.AddPointFile(2, "right", false, false);
			project.AddForceFile(2, "press", false, false);
			// Removing robot 2's node drops both of its point files and its force file, and the
			// robot count falls to 1.
			Dialog<frmProjectEdit>("ProjectEdit", f => { Select(f, "RobotPoints", "rbt2"); Press(f, "btnRemove"); }, f => Press(f, "btnOK"));
			Assert.Equal(new[] { "robot1.pts" }, project.PointFiles.ConvertAll(p => p.FileName).ToArray());
			Assert.Empty(project.ForceFiles);
			Assert.Equal(1, project.NumberOfRobots);
		}

		[Fact]
		public void ProjectEditButtonsNeedANewSelectionAfterTheTreeIsRebuilt()
		{
			CProject project = NewProject("buttons");
			project.AddPointFile(1, "left", false, false);
			project.AddPointFile(1, "right", false, false);
			Func<Form, string, bool> enabled = (f, button) => f.Controls.Find(button, true)[0].Enabled;
			// Each step's action rebuilds the tree, so buttons that act on a selection stay
			// disabled until a node is selected again; each step selects anew before acting.
			Dialog<frmProjectEdit>("ProjectEdit",
				f => { Select(f, "RobotPoints", "ptsleft"); ((ComboBox)f.Controls.Find("cmbFileType", true)[0]).SelectedIndex = 2; f.Controls.Find("txtFileName", true)[0].Text = "extra"; Press(f, "btnAdd"); Assert.False(enabled(f, "btnSetDefault")); },
				f => { Select(f, "RobotPoints", "ptsleft"); Press(f, "btnRemove"); Assert.False(enabled(f, "btnSetDefault")); },
				f => { Select(f, "RobotPoints", "ptsright"); Press(f, "btnSetDefault"); Assert.False(enabled(f, "btnRemove")); },
				f => { Select(f, "RobotPoints", "ptsrobot1"); Press(f, "btnNewRobot"); Assert.False(enabled(f, "btnRemove") || enabled(f, "btnSetDefault")); },
				f => Press(f, "btnCancel"));
		}

		[Fact]
		public void ProjectEditCancelledKeepsTheDefaultPointFile()
		{
			CProject project = NewProject("cancel");
			project.AddPointFile(1, "spare", false, false);
			// Cancel discards the Set Default, so the first point file stays the default.
			Dialog<frmProjectEdit>("ProjectEdit", f => { Select(f, "RobotPoints", "ptsspare"); Press(f, "btnSetDefault"); }, f => Press(f, "btnCancel"));
			Assert.Equal(new[] { true, false }, project.PointFiles.ConvertAll(p => p.IsDefault).ToArray());
		}

		[Fact]
		public void CopyDeleteAndSaveAsOntoTheOpenProjectAreRefused()
		{
			ecCore.AppDrive = Path.GetDirectoryName(m_work.TrimEnd(Path.DirectorySeparatorChar));
			ecCore.AppDir = "\\" + Path.GetFileName(m_work.TrimEnd(Path.DirectorySeparatorChar));
			string folder = m_work + "Projects" + Path.DirectorySeparatorChar + "open";
			CProject project = NewProject("open");
			string[] files = Directory.GetFiles(folder);
			// The caption with which every refusal below must match.
			string refused = CCaptions.GetCaption(359);

			// After the refusal the dialog is still open, so the third step closes it.
			Assert.Equal(new[] { refused }, Dialog<frmProjectCopy>("ProjectCopy", f => Choose(f, "open"), f => Press(f, "btnOK"), f => f.Close()));
			// Delete asks first, then refuses.
			Assert.Equal(refused, Dialog<frmProjectDelete>("ProjectDelete", f => Choose(f, "open"), f => Press(f, "btnDelete")).Last());
			Assert.Equal(new[] { refused }, Dialog<frmProjectSaveAs>("ProjectSaveAs", f => Choose(f, "open"),
				f => { f.Controls.Find("txtProjectName", true)[0].Text = "open"; Press(f, "btnOK"); }, f => f.Close()));
			// The folder's file list is unchanged and the project is still open.
			Assert.Equal(files, Directory.GetFiles(folder));
			Assert.True(project.IsOpen);
		}

		[Fact]
		public void ExplorerOpensAProgramOnADoubleClickAndItsMenuRemovesTheChosenFile()
		{
			CProject project = NewProject("tree");
			project.AddProgramFile("weld", false);
			m_app.MainForm.UpdateProjectExplorer();
			TreeView tree = (TreeView)m_app.MainForm.Controls.Find("treeExplorer", true)[0];
			// The file nodes sit one level under the group nodes. The function returns null once a
			// file is gone from the tree.
			Func<string, TreeNode> file = text => tree.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).FirstOrDefault(n => n.Text == text);

			tree.SelectedNode = file("Main.prg");
			// OnDoubleClick is protected, so it is raised by reflection on the selected node.
			typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { EventArgs.Empty });
			Assert.Equal(new[] { true, false }, project.ProgramFiles.ConvertAll(p => p.IsOpen).ToArray());

			tree.SelectedNode = file("weld.prg");
			// The remove tool acts on the selected node, and its confirmation is answered.
			Erc70App.AnswerMessages(() => m_app.MainForm.ToolClick(new ToolClickEventArgs(m_app.MainForm.tbarMgrMain.Tools["prjExRemove"])));
			Assert.Equal(new[] { "Main.prg" }, project.ProgramFiles.ConvertAll(p => p.FileName).ToArray());
			Assert.Null(file("weld.prg"));
		}
	}
}

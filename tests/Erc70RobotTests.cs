using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using beldaNor;
using beldaTo;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Microsoft.Win32;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// erc70's robot manager, I/O monitor and labels, task manager, system configuration,
	/// preferences and controller tools (jobs 15 to 19), through the IDE's own classes joined by
	/// ecCore.InitApplication, with the main window, on an install folder made for the
	/// test and the controller stand-in on USB. No process server runs, so the session is a second
	/// one (force sensing and the fieldbus master stay with the first).
	/// </summary>
	public partial class Erc70RobotTests : IDisposable
	{
		private readonly string m_work;
		private readonly ecCore m_app;
		private readonly System.Windows.Forms.Timer m_messageBoxes;
		private readonly List<string> m_messages = new List<string>();
		// While Drive runs, its own timer answers the message boxes.
		private static bool s_driving;

		public Erc70RobotTests()
		{
			m_work = Erc70App.NewInstallFolder();
			// A message box the test does not expect is answered, and its text kept for the
			// assertion that follows, rather than left waiting.
			m_messageBoxes = new System.Windows.Forms.Timer { Interval = 200 };
			m_messageBoxes.Tick += (sender, e) =>
			{
				if (s_driving)
					return;
				foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && Erc70App.MessageText(f) != null).ToList())
				{
					m_messages.Add(Erc70App.MessageText(form));
					Erc70App.AnswerYesOrOK(form);
				}
			};
			m_messageBoxes.Start();

			ecCore app = Erc70App.Create(false);
			Erc70App.ShowMainWindow(app);
			m_app = app;
		}

		public void Dispose()
		{
			m_messageBoxes.Dispose();
			if (m_app.Controller.IsConnected)
				m_app.Controller.StopAllTasks();
			if (m_app.Project.IsOpen)
				m_app.Project.Close(false, false);
			m_app.Controller.Disconnect();
			m_app.MainForm.Dispose();
		}

		[Fact]
		public void RobotIsJoggedThenPointsTaughtAndTypedAreSavedAndLoadedByTheController()
		{
			CProject project = Connected("cell");
			m_app.Preferences.RobotMgr.ConfirmTeach = false;
			m_app.Preferences.RobotMgr.PromptNewPointInfo = false;
			m_app.RobotManager.Show(m_app.MainForm);
			Pump();
			frmRobotManager rm = m_app.RobotManager.m_theForm;
			Click(rm, "btnMotorOn");
			Pump();
			// Motor on is asked first, and answered Yes.
			Assert.True(rm.Robot.MotorsOn, string.Join(" | ", m_messages));
			Assert.Equal(new[] { CCaptions.GetCaption(539) }, m_messages);
			m_messages.Clear();

			// One long step along X on the jog page moves X by the step shown for X.
			UltraTabControl tabs = (UltraTabControl)Find(rm, "tabRobotManager");
			tabs.SelectedTab = tabs.Tabs[1];
			Click(rm, "optJogDistLong");
			Pump();
			double x = Number(Find(rm, "lblCurrPos1").Text);
			double step = Number(Find(rm, "txtJogDist1").Text);
			Button jogX = (Button)Find(rm, "btnJogLeft");
			// Steps repeat while the button is held, so it is pressed and released before the
			// queued jog runs, as a click does.
			Raise(jogX, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Raise(jogX, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Pump();
			Assert.Equal(step, Math.Abs(Number(Find(rm, "lblCurrPos1").Text) - x), 3);

			// P1 taught there and P2 typed into the Points grid (its R, S and T left undefined) are
			// saved in the project's point file, which the controller then loads, so it holds P2.
			((ComboBox)Find(rm, "cmbTeachPoints")).SelectedIndex = 1;
			Click(rm, "btnTeach");
			Pump();
			tabs.SelectedTab = tabs.Tabs[2];
			UltraGrid cells = (UltraGrid)Find(Find(rm, "dgPoints"), "dgPoints");
			cells.ActiveCell = cells.Rows[2].Cells[2];
			cells.PerformAction(UltraGridAction.EnterEditMode);
			cells.Controls.OfType<TextBox>().First().Text = "120";
			cells.PerformAction(UltraGridAction.ExitEditMode);
			Pump();
			// P1 given a label and taught again keeps its label.
			cells.Rows[1].Cells[1].Value = "park";
			Click(rm, "btnTeach");
			Pump();
			Click(rm, "btnSavePoints");
			Pump();
			string points = File.ReadAllText(Path.Combine(project.ProjectDir, "robot1.pts"));
			Assert.Contains("nNumberOfPoints=2", points);
			Assert.Contains("nPoint2/Undefined=448", points);
			Assert.Contains("sPoint1/Label=\"park\"", points);
			string reply = "";
			Assert.Equal(0, m_app.Controller.ExecSPELCmd("Print P2", ref reply, false, false, false, 3000));
			Assert.Equal(120, Number(reply.Split(',')[0]), 3);
			Assert.Empty(m_messages);
		}

		[Fact]
		public void JogStepOverTheLimitOfItsRangeIsRefused()
		{
			Connected("jog");
			m_app.RobotManager.Show(m_app.MainForm);
			Pump();
			frmRobotManager rm = m_app.RobotManager.m_theForm;
			Click(rm, "optJogDistLong");
			Pump();
			MethodInfo setJogDist = typeof(frmRobotManager).GetMethod("SetJogDist", BindingFlags.NonPublic | BindingFlags.Instance);
			float[] dist = new float[9];

			// A long step may be up to 180; more is refused with a message and not sent.
			Find(rm, "txtJogDist1").Text = "200";
			bool sent = true;
			List<string> messages = Drive(() => sent = (bool)setJogDist.Invoke(rm, null), form => false);
			Assert.False(sent);
			Assert.Equal(new[] { string.Format(CCaptions.GetCaption(470), CCaptions.GetCaption(493), 180f) }, messages);
			Find(rm, "txtJogDist1").Text = "150";
			Assert.True((bool)setJogDist.Invoke(rm, null));
			m_app.Controller.GetJogDistValues(1, dist);
			Assert.Equal(150f, dist[0]);
		}

		[Fact]
		public void ToolWizardFindsTheToolThatKeepsTheTipOnOnePoint()
		{
			// The wizard of the robot manager, taught in its teach window at two poses turned half
			// a turn about one tip, defines the tool that keeps the tip there.
			Connected("tool");
			m_app.RobotManager.Show(m_app.MainForm);
			Pump();
			frmRobotManager rm = m_app.RobotManager.m_theForm;
			Click(rm, "btnMotorOn");
			Pump();
			// The first pose at the origin of U; the second turns U half a turn about a tip 10 along X.
			Assert.Equal(0, m_app.Controller.ExecSPELCmd("Go XY(0, 300, 0, 0)", true, false, false, 5000));
			int step = -1, teachClicks = 0, teaches = 0;
			Drive(() => Click(rm, "btnToolWizard"), form =>
			{
				if (form is frmRobotManager && form.Modal)
				{
					if (teaches < teachClicks)
					{
						if (teaches++ == 1)
							Assert.Equal(0, m_app.Controller.ExecSPELCmd("Go XY(-20, 300, 0, 180)", true, false, false, 5000));
						form.BeginInvoke((Action)(() => Click(form, "btnTeachPoint")));
					}
					return true;
				}
				// One click on each step of the wizard: Next, Teach (a taught pose moves on), Finish.
				if (!(form is frmToolWizard))
					return false;
				int at = (int)typeof(frmToolWizard).GetField("m_stepIndex", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				if (at == step)
					return false;
				step = at;
				string button = Find(form, "btnFinish").Enabled ? "btnFinish" : Find(form, "btnNext").Enabled ? "btnNext" : "btnTeach";
				if (button == "btnTeach")
					teachClicks++;
				form.BeginInvoke((Action)(() => Click(form, button)));
				return true;
			});
			Assert.Equal(2, teaches);
			m_app.Robots.CurrRobot.Tool.Read();
			CRobotPoint taught = m_app.Robots.CurrRobot.Tool.GetPoint(1);
			Assert.Equal(-10, taught.X, 3);
			Assert.Equal(0, taught.Y, 3);

			// Taught flange poses around one tip: the tool offset is the one that puts every pose's
			// tip on the same point.
			MethodInfo calc = typeof(frmToolWizard).GetMethod("CalcToolFromPoints", BindingFlags.NonPublic | BindingFlags.Static);
			CRobotPoint[] poses = { Pose(90, 0, 50, 0), Pose(100, -10, 50, 90), Pose(110, 0, 50, 180) };
			CRobotPoint tool = new CRobotPoint();
			Assert.True((bool)calc.Invoke(null, new object[] { poses, 3, false, tool }));
			Assert.Equal(10, tool.X, 6);
			Assert.Equal(0, tool.Y, 6);

			// Poses that do not turn cannot tell the tool.
			CRobotPoint[] still = { Pose(90, 0, 50, 0), Pose(90, 0, 50, 0) };
			Assert.False((bool)calc.Invoke(null, new object[] { still, 2, false, tool }));
		}

		[Fact]
		public void ToolsSetOnTheControllerShowAtOnceInTheOpenRobotManager()
		{
			// Tools set one after the other (the first with its last coordinates left out) and
			// cleared, as the command window sends them, show in the open robot manager's Tools
			// grid, each in its own row.
			Connected("tools");
			m_app.RobotManager.Show(m_app.MainForm);
			Pump();
			frmRobotManager rm = m_app.RobotManager.m_theForm;
			UltraTabControl tabs = (UltraTabControl)Find(rm, "tabRobotManager");
			tabs.SelectedTab = tabs.Tabs[6];
			ecPointEditor grid = (ecPointEditor)Find(rm, "dgTools");
			Assert.Equal(0, m_app.Controller.ExecSPELCmd("TLSet 2, XY(10, 20, 30, 0)", true, false, false, 5000));
			Assert.Equal(0, m_app.Controller.ExecSPELCmd("TLSet 3, XY(40, 0, 0, 90, 0, 0)", true, false, false, 5000));
			Pump();
			Assert.Equal(20, grid.get_Points(1).Y, 3);
			Assert.Equal(90, grid.get_Points(2).U, 3);
			Assert.Equal(0, m_app.Controller.ExecSPELCmd("TLClr 2", true, false, false, 5000));
			Pump();
			Assert.False(grid.get_Points(1).Defined);
			Assert.True(grid.get_Points(2).Defined);
			Assert.Empty(m_messages);
		}

		[Fact]
		public void OutputSwitchedOnInTheMonitorReadsBackAndShowsItsLabel()
		{
			CProject project = Connected("io");
			// The controller keeps its outputs from earlier sessions.
			Assert.Equal(0, m_app.Controller.SetIO_OutBit(3, 0));
			m_app.IOMonitor.Show(m_app.MainForm, false, 0);
			Pump();
			frmIOMon monitor = Application.OpenForms.OfType<frmIOMon>().Single();
			ComboBox view = (ComboBox)Find(monitor, "cmbStandard2");
			view.SelectedItem = view.Items.Cast<SListItem>().Single(i => i.Value == (int)CController.IOTypeItem.StandardOutputs);
			m_app.IOMonitor.UpdateIOMonitor();
			UltraGrid grid = (UltraGrid)Find(monitor, "dgStandard2");

			// A double-click on output 3's status switches it on; the monitor reads it back.
			DoubleClickCell(grid, grid.Rows[3].Cells[1]);
			Pump();
			m_app.IOMonitor.UpdateIOMonitor();
			string reply = null;
			Assert.Equal(0, m_app.Controller.ExecSPELCmd("Print Oport(3)", ref reply, false, true, false, 3000));
			Assert.Equal("1", reply);
			Assert.NotEqual(0, Convert.ToInt32(grid.Rows[3].Cells[3].Value));

			// A label given to output 3 in the label editor is saved with the project and shown in
			// the open monitor. The editor, like the user errors and vision, is a tool of the project.
			Assert.All(new[] { "ToolsIOLabelEditor", "ToolsUserErrors", "ToolsVision" }, k => Assert.True(m_app.MainForm.tbarMgrMain.Tools[k].SharedProps.Enabled));
			m_app.IOLabelEditor.Show(m_app.MainForm);
			Pump();
			frmIOLabels editor = Application.OpenForms.OfType<frmIOLabels>().Single();
			TreeView tree = (TreeView)Find(editor, "treeIO");
			tree.SelectedNode = tree.Nodes.Find("stdOutputBit", true).Single();
			((UltraGrid)Find(editor, "dgLabels")).Rows[3].Cells["Label"].Value = "Gripper";
			Assert.True(editor.Save());
			Assert.Contains(project.OutputBitLabels, l => l.Index == 3 && l.Label == "Gripper");
			m_app.IOMonitor.UpdateIOMonitor();
			Assert.Equal("Gripper", grid.Rows[3].Cells[2].Value);
			Assert.Empty(m_messages);
		}

		[Fact]
		public void MonitorWithChangesToApplyStaysTheOneCheckedWhenAskedForAgain()
		{
			Connected("iocustom");
			m_app.IOMonitor.Show(m_app.MainForm, false, 0);
			Pump();
			frmIOMon monitor = Application.OpenForms.OfType<frmIOMon>().Single();
			UltraTabControl tabs = (UltraTabControl)Find(monitor, "tabIOMon");
			tabs.SelectedTab = tabs.Tabs[1];
			Click(monitor, "btnAddCustom");

			// Asked for again (as vision calibration's I/O button does), the monitor warns of the
			// row to apply; it still holds Close back until the row is applied or restored.
			List<string> messages = Drive(() => m_app.IOMonitor.ShowDialog(false), form =>
			{
				if (form is frmIOMon && form.Modal)
					form.Close();
				return form is frmIOMon && form.Modal;
			});
			Assert.Equal(new[] { CCaptions.GetCaption(321) }, messages);
			Assert.False(m_app.IOMonitor.Close(true, false));
			Click(monitor, "btnRestore");
			Assert.True(m_app.IOMonitor.Close(true, false));
		}

		/// <summary>A straight conveyor 1 on robot 1 of the project, saved, calibrated or not.</summary>
		private CConveyor NewConveyor(bool calibrated, EConveyorOrientation orientation)
		{
			CConveyor conveyor = new CConveyor { ConveyorNumber = 1, RobotNumber = 1, EncoderNumber = 1, Name = "belt", Calibrated = calibrated, Orientation = orientation };
			m_app.ConveyorTracking.Conveyors.Add(conveyor);
			Assert.True(m_app.ConveyorTracking.Save());
			return conveyor;
		}

		/// <summary>
		/// The conveyor wizard for conveyor in mode, shown as the conveyor window shows it and used
		/// as a user does: Teach on each page (in the robot manager it opens, the robot goes to the
		/// next of poses and that position is taught), then Finish; a teach the wizard refuses, or
		/// a Finish that leaves it open, cancels it. act may act on the wizard first (it returns
		/// true then). Its message boxes' texts go to messages, but for the warnings that the
		/// instruction pictures (art that is not here) are missing.
		/// </summary>
		private DialogResult TeachConveyor(CConveyor conveyor, EConveyorCalibModes mode, List<string> messages, Func<frmConveyorCalib, bool> act, params string[] poses)
		{
			frmConveyorCalib wizard = new frmConveyorCalib { AppMain = m_app, Conveyor = conveyor, Mode = mode };
			FieldInfo stepIndex = typeof(frmConveyorCalib).GetField("m_stepIndex", BindingFlags.NonPublic | BindingFlags.Instance);
			Assert.Equal(0, m_app.Controller.ExecSPELCmd("Motor On", true, false, false, 5000));
			int pose = 0, taughtAt = -1;
			bool finished = false, answered = true;
			DialogResult result = DialogResult.None;
			List<string> texts = Drive(() => result = wizard.ShowDialog(m_app.MainForm), form =>
			{
				if (form is frmRobotManager && form.Modal)
				{
					if (!answered && pose < poses.Length)
						Assert.Equal(0, m_app.Controller.ExecSPELCmd("Go " + poses[pose++], true, false, false, 5000));
					if (!answered)
						form.BeginInvoke((Action)(() => Click(form, "btnTeachPoint")));
					answered = true;
					return true;
				}
				if (form != wizard)
					return false;
				if (act != null && act(wizard))
					return true;
				int at = (int)stepIndex.GetValue(wizard);
				if (finished || at == taughtAt)
					Click(wizard, "btnCancel");
				else if (Find(wizard, "btnFinish").Enabled)
				{
					finished = true;
					wizard.BeginInvoke((Action)(() => Click(wizard, "btnFinish")));
				}
				else
				{
					taughtAt = at;
					answered = false;
					wizard.BeginInvoke((Action)(() => Click(wizard, "btnTeach")));
				}
				return true;
			});
			messages.AddRange(texts.Where(t => t != string.Format(CCaptions.GetCaption(1867), "")));
			return result;
		}

		[Fact]
		public void ConveyorFullCalibrationWithADiagonalUpstreamLimitIsFinished()
		{
			// A new level sensor conveyor with a diagonal upstream limit; the pulses are simulated.
			Connected("conveyor");
			CConveyor conveyor = NewConveyor(false, EConveyorOrientation.Level);
			conveyor.DiagonalUpstreamExists = true;
			const string misc = @"HKEY_LOCAL_MACHINE\SOFTWARE\Ixvomex Mivolix Corporation\MIVOLIX RC+ 7.0\Misc";
			Registry.SetValue(misc, "CnvSimulatePulses", "True");
			var messages = new List<string>();
			DialogResult result;
			try
			{
				// Part at the robot, upstream, downstream, then the diagonal upstream pair.
				result = TeachConveyor(conveyor, EConveyorCalibModes.All, messages, null,
					"XY(100, 300, 0, 0)", "XY(0, 300, 0, 0)", "XY(500, 300, 0, 0)", "XY(10, 250, 0, 0)", "XY(30, 350, 0, 0)");
			}
			finally
			{
				Registry.SetValue(misc, "CnvSimulatePulses", "");
			}
			Assert.Empty(messages);
			Assert.Equal(DialogResult.OK, result);
			Assert.True(conveyor.Calibrated);
			// Upstream (0) to downstream (500) took 10000 pulses, and the part taught at 100 had run
			// 10000 pulses from the sensor: the origin, where it passed the sensor, lies at -400.
			Assert.Equal(400, conveyor.UpstreamLimit, 3);
			Assert.Equal(900, conveyor.DownstreamLimit, 3);
			Assert.Equal(410, Math.Min(conveyor.Upstream1X, conveyor.Upstream2X), 3);
		}

		[Fact]
		public void ConveyorOrientationTeachGoesBackFromFinishToItsTeachPage()
		{
			Connected("conveyor");
			CConveyor conveyor = NewConveyor(true, EConveyorOrientation.Tilted);
			var messages = new List<string>();
			bool back = false;
			Exception error = null;
			TeachConveyor(conveyor, EConveyorCalibModes.ScaraOrientation, messages, wizard =>
			{
				if (back)
				{
					// Back on the taught page: Next leads to Finish again.
					Assert.Null(error);
					Assert.Equal(CCaptions.GetCaption(3821), Find(wizard, "lblMsg").Text);
					Assert.True(Find(wizard, "btnNext").Enabled);
					Assert.False(Find(wizard, "btnBack").Enabled);
					Click(wizard, "btnCancel");
					return true;
				}
				if (!Find(wizard, "btnFinish").Enabled)
					return false;
				back = true;
				wizard.BeginInvoke((Action)(() =>
				{
					try
					{
						Click(wizard, "btnBack");
					}
					catch (Exception ex)
					{
						error = ex;
					}
				}));
				return true;
			}, "XY(100, 300, 0, 0)");
			Assert.True(back);
			Assert.Empty(messages);
		}

		[Fact]
		public void ConveyorDownstreamReteachIsCheckedAgainstTheStoredAbortLine()
		{
			Connected("conveyor");
			CConveyor conveyor = NewConveyor(true, EConveyorOrientation.Tilted);
			conveyor.UpstreamLimit = -100;
			conveyor.DownstreamLimit = 200;
			conveyor.AbortLineExists = true;
			conveyor.ParallelTrackAbortLine = 400;
			MethodInfo abortX = typeof(frmConveyorCalib).GetMethod("GetMinTrackAbortX", BindingFlags.NonPublic | BindingFlags.Instance);
			double limit = 0;
			// The limit the wizard checks a new downstream limit against.
			TeachConveyor(conveyor, EConveyorCalibModes.Downstream, new List<string>(), wizard =>
			{
				limit = (double)abortX.Invoke(wizard, null);
				Click(wizard, "btnCancel");
				return true;
			});
			Assert.Equal(400, limit);
		}

		[Fact]
		public void ConveyorLimitTeachIsNotStoredWhenTheControllerCannotConvertIt()
		{
			// The controller here has no conveyor frame to convert a taught point into (its
			// conversion command fails): the wizard says so and keeps the old limit.
			Connected("conveyor");
			CConveyor conveyor = NewConveyor(true, EConveyorOrientation.Tilted);
			conveyor.UpstreamLimit = -50;
			conveyor.DownstreamLimit = 300;
			var messages = new List<string>();
			DialogResult result = TeachConveyor(conveyor, EConveyorCalibModes.Upstream, messages, null, "XY(120, 300, 0, 0)");
			Assert.NotEqual(DialogResult.OK, result);
			Assert.Equal(-50, conveyor.UpstreamLimit);
			Assert.NotEmpty(messages);
		}

		[Fact]
		public void ConveyorLimitPastedIntoItsBoxIsApplied()
		{
			Connected("conveyor");
			m_app.Controller.ConveyorEncoders.Add(new CController.SConveyorEncoder { PGBoard = 1, Channel = 1 });
			NewConveyor(true, EConveyorOrientation.Tilted).DownstreamLimit = 300;
			Assert.True(m_app.ConveyorTracking.Save());
			frmConveyorConfig window = new frmConveyorConfig { AppMain = m_app };
			window.Show(m_app.MainForm);
			try
			{
				TreeView tree = (TreeView)Find(window, "treeConveyors");
				tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes["UpstreamLimit"];
				// Ctrl+V: the box takes the text, then the key comes as a character.
				TextBox upX = (TextBox)Find(window, "txtUpX1");
				upX.SelectAll();
				upX.Paste("-75.5");
				Raise(upX, "OnKeyPress", new KeyPressEventArgs((char)22));
				Click(window, "btnApply");
				Assert.Equal("-75.500", upX.Text);
				m_app.ConveyorTracking.Load();
				Assert.Equal(-75.5, m_app.ConveyorTracking.Conveyors[1].UpstreamLimit);
			}
			finally
			{
				window.Dispose();
			}
			Assert.Empty(m_messages);
		}

		/// <summary>A new project made and opened as Project | New does, built while connected.</summary>
		private CProject Connected(string name)
		{
			string dir = m_work + "Projects" + Path.DirectorySeparatorChar + name;
			Assert.True(CProject.CreateProject(m_app, m_work, dir, name, ""));
			Assert.Equal(0, m_app.Project.Open(dir + Path.DirectorySeparatorChar + name + ".sprj"));
			Assert.Equal(0, m_app.Controller.ConnectFromGUI());
			Assert.True(m_app.Project.Build(false));
			return m_app.Project;
		}

		private void Pump()
		{
			for (int i = 0; i < 25; i++)
			{
				Application.DoEvents();
				m_app.ProcessCmdsAndUpdate();
				Thread.Sleep(20);
			}
		}

		/// <summary>A control of a window by its field, or else by its name.</summary>
		private static Control Find(Control parent, string name)
		{
			FieldInfo field = parent.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
			return field?.GetValue(parent) as Control ?? parent.Controls.Find(name, true).First();
		}

		private static void Raise(Control control, string method, EventArgs e)
		{
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		/// <summary>A click on a control, also on a page of a tab control that is not shown.</summary>
		private static void Click(Control parent, string name)
		{
			Raise(Find(parent, name), "OnClick", EventArgs.Empty);
		}

		private static void DoubleClickCell(UltraGrid grid, UltraGridCell cell)
		{
			FieldInfo handler = typeof(UltraGrid).GetField("DoubleClickCell", BindingFlags.NonPublic | BindingFlags.Instance);
			((DoubleClickCellEventHandler)handler.GetValue(grid))(grid, new DoubleClickCellEventArgs(cell));
		}

		/// <summary>Chooses folder in Mono's folder browser and closes it with OK.</summary>
		private static void ChooseFolder(Form browser, string folder)
		{
			FolderBrowserDialog dialog = (FolderBrowserDialog)browser.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(browser);
			dialog.GetType().GetField("selectedPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, folder);
			browser.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Runs show, which opens modal windows, while a timer hands each visible window to step;
		/// message boxes are answered Yes (or OK) and their texts returned. An exception thrown in
		/// a step, or windows still open after two minutes, end the windows and fail.
		/// </summary>
		private static List<string> Drive(Action show, Func<Form, bool> step, Func<string> state = null)
		{
			var texts = new List<string>();
			Exception failure = null;
			bool busy = false;
			DateTime deadline = DateTime.Now.AddMinutes(2);
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (sender, e) =>
			{
				if (busy)
					return;
				busy = true;
				try
				{
					if (failure == null && DateTime.Now > deadline)
						failure = new TimeoutException("windows still open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)) +
							"; messages: " + string.Join(" | ", texts) + "; " + state?.Invoke());
					foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).Reverse().ToList())
					{
						if (failure != null)
						{
							if (form.Modal)
								form.DialogResult = DialogResult.Cancel;
							continue;
						}
						if (Erc70App.MessageText(form) != null)
						{
							texts.Add(Erc70App.MessageText(form));
							Erc70App.AnswerYesOrOK(form);
							break;
						}
						if (step(form))
							break;
					}
				}
				catch (Exception ex)
				{
					failure = ex;
				}
				finally
				{
					busy = false;
				}
			};
			timer.Start();
			s_driving = true;
			try
			{
				show();
			}
			catch (Exception) when (failure != null)
			{
				// The window closed by the failed step; the step's exception is the one to tell.
			}
			finally
			{
				s_driving = false;
				timer.Dispose();
			}
			if (failure != null)
				throw new Exception("a window step failed", failure);
			return texts;
		}

		private static double Number(string text)
		{
			return double.Parse(text, CultureInfo.InvariantCulture);
		}

		private static CRobotPoint Pose(double x, double y, double z, double u)
		{
			CRobotPoint p = new CRobotPoint();
			p.X = x;
			p.Y = y;
			p.Z = z;
			p.U = u;
			p.Defined = true;
			return p;
		}
	}
}

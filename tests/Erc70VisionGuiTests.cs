using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ecGUIBuilder;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// erc70's GUI Builder as its window drives it: the editor control builds a form with a button
	/// in the project's .gui file, and the runtime shows that form as a window.
	/// </summary>
	public class Erc70VisionGuiTests
	{
		[Fact]
		public void GuiBuilderBuildsAFormWithAButtonAndRunsIt()
		{
			string work = ProgramRunner.NewFolder() + Path.DirectorySeparatorChar;
			CGUIBuilder gui = new CGUIBuilder { ProjectDir = work, ProjectName = "cell" };
			gui.Load();
			using (Form host = new Form())
			{
				ctlGUIBuilder editor = new ctlGUIBuilder { GUIBuilder = gui, Dock = DockStyle.Fill };
				host.Controls.Add(editor);
				host.Show();
				editor.Initialize();
				editor.NewForm();
				CGUIControl button = editor.AddControl(EGUIControlType.Button);
				button.Text = "Start";
				button.Event = "StartCell";
				Assert.True(gui.Changed);
				Assert.True(editor.OKToSave());
				Assert.True(gui.Save());
			}

			// The project is opened again, as at the next start, and its form is run.
			CGUIBuilder project = new CGUIBuilder { ProjectDir = work, ProjectName = "cell" };
			project.Load();
			Assert.Equal("StartCell", project.Forms["Form1"]["Button1"].Event);
			project.GShowDialog(0, "Form1");
			Application.DoEvents();
			Assert.True(project.DialogsOpened);
			Form window = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Form1");
			Assert.Equal("Start", window.Controls.OfType<Button>().Single().Text);
			window.Close();
			Application.DoEvents();
			Assert.False(project.DialogsOpened);
		}
	}
}

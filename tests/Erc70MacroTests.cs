using System;
using System.IO;
using System.Windows.Forms;
using beldaNor;
using beldaTo;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// erc70's macros (job 14): a macro typed for a function key in the macro window, applied,
	/// executed on the controller stand-in with its output, and found again in the reopened project.
	/// </summary>
	public class Erc70MacroTests
	{
		[Fact]
		public void MacroIsAppliedKeptAndExecutedWithItsOutput()
		{
			string work = Erc70App.NewInstallFolder();
			ecCore app = Erc70App.Create(true);
			app.MainForm.Show();
			try
			{
				string dir = work + "Projects" + Path.DirectorySeparatorChar + "mac";
				Assert.True(CProject.CreateProject(app, work, dir, "mac", ""));
				Assert.Equal(0, app.Project.Open(dir + Path.DirectorySeparatorChar + "mac.sprj"));
				app.MacroWindow.Show(app.MainForm, 113);
				frmMacros form = (frmMacros)Array.Find(app.MainForm.OwnedForms, f => f is frmMacros);
				form.Controls.Find("txtMacroName", true)[0].Text = "sum";
				AxProgEdit70.AxProgedit macro = (AxProgEdit70.AxProgedit)form.Controls.Find("txtMacro", true)[0];
				macro.Text = "On 3\r\nPrint Oport(3)";
				((Button)form.Controls.Find("btnApply", true)[0]).PerformClick();
				((Button)form.Controls.Find("btnExecute", true)[0]).PerformClick();
								Assert.Equal("> On 3|> Print Oport(3)|1|" + CCaptions.GetCaption(0x1e6), form.Controls.Find("txtOutput", true)[0].Text.Replace("\r\n", "|"));
				app.Project.Close(false, false);
				Assert.Equal(0, app.Project.Open(dir + Path.DirectorySeparatorChar + "mac.sprj"));
				Assert.Equal("sum", app.Project.Macros[1].Name);
				Assert.Equal("On 3\r\nPrint Oport(3)", app.Project.Macros[1].Code);
			}
			finally
			{
				if (app.Project.IsOpen)
					app.Project.Close(false, false);
				app.Controller.Disconnect();
				app.MainForm.Dispose();
			}
		}
	}
}

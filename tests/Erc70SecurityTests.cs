using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using beldaNor;
using beldaTo;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace MivolixRC70.Tests
{
	/// <summary>
	/// erc70's security (job 24) through the IDE's own classes: users, logout and login with the
	/// login dialog, and the audit log the audit viewer shows, on an install folder made for the
	/// test with the blank audit database of the build.
	/// </summary>
	public class Erc70SecurityTests
	{
		[Fact]
		public void AUserLogsInAfterAWrongPasswordAndBothSessionsShowInTheAuditViewer()
		{
			Erc70App.NewInstallFolder();
			ecCore app = Erc70App.Create(true);
			// The main window stays hidden: shown, it would run the program's start-up login too.
			app.Security.Enabled = true;
			try
			{
				// The administrator adds an operator (in the administrators' group, who may view
				// the audit), logs out and the operator logs in through the login dialog: first
				// with a wrong password, which is refused with a message, then with the right one.
				Assert.Equal(0, app.Security.Login("Admin", ""));
				app.Security.AddUser(-1, "Operator", "op", "secret", (int)ESecurityGroup.Admin);
				Assert.True(app.Security.Save());
				int tries = 0;
				var messages = new List<string>();
				bool clicking = false;
				DataTable audit = null;
				var timer = new Timer { Interval = 50 };
				timer.Tick += (sender, e) =>
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
					{
						if (Erc70App.MessageText(form) != null)
						{
							// The logout question is answered yes; the wrong password's message closed.
							if (Application.OpenForms.OfType<frmLogin>().Any())
							{
								messages.Add(Erc70App.MessageText(form));
								form.Close();
							}
							else
								form.DialogResult = DialogResult.Yes;
						}
						else if (form is frmLogin login && login.Visible && !clicking)
						{
							// Clicked from the dialog's own loop, where the wrong password's message
							// shows while this timer goes on.
							clicking = true;
							login.LoginID = "op";
							login.Controls["txtPassword"].Text = tries++ == 0 ? "wrong" : "secret";
							login.BeginInvoke((Action)(() =>
							{
								((Button)login.Controls["btnOK"]).PerformClick();
								clicking = false;
							}));
						}
						else if (form is frmAuditViewer viewer && viewer.Visible)
						{
							// The viewer reads the log once it shows; its grid is read a tick later.
							if (audit != null)
								viewer.Close();
							audit = (DataTable)((UltraGrid)viewer.Controls.Find("dgAudit", true).Single()).DataSource;
						}
					}
				};
				timer.Start();
				try
				{
					Assert.True(app.Logout());
					Assert.Equal(2, tries);
					Assert.Equal(new[] { CCaptions.GetCaption((int)EMsgID.InvalidPassword) }, messages);
					Assert.Equal("op", app.Security.CurrLoginID);
					app.Security.ShowAuditViewer();
				}
				finally
				{
					timer.Dispose();
				}

				// Both sessions: the administrator's, closed at the logout, and the operator's.
				var rows = audit.Rows.Cast<DataRow>().OrderBy(r => (int)r["AuditID"]).ToList();
				Assert.Equal(new[] { "Administrator", "Operator" }, rows.Select(r => (string)r["User"]));
				Assert.NotEqual("", rows[0]["LogoutTime"]);
				Assert.Matches(@"^\d\d:\d\d:\d\d$", (string)rows[0]["SessionTime"]);
				Assert.Equal("", rows[1]["LogoutTime"]);
			}
			finally
			{
				app.Security.Enabled = false;
				app.MainForm.Dispose();
			}
		}
	}
}

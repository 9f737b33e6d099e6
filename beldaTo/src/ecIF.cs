/*
 * Starts the application from its command line: it builds the core object, initializes it, and
 * then picks a user interface path. If initialization fails, it closes the about window and ends
 * the application. Outside slave mode, it either hands control to the EZ GUI and returns, or
 * creates the main form. In Auto start mode it connects, retrying on request, and may switch to
 * Program mode after a password check. Program mode then runs the main form's message loop, while
 * any other mode runs a loop with no form.
 */
using System;
using System.Windows.Forms;
using beldaTo;
using beldaNor;

namespace beldaTo
{
    public class ecIF
    {
        /*
         This function runs the program
         */
        public static void RunGUI(string commandLine)
        {
            ecCore         app;
            // The uppercased copy lets the /HIDE, /AUTO and /NOSESSIONWARNING switches match in
            // any case, while InitApplication still gets the original text.
            string         sCmdLine = commandLine.ToUpper();
            CController    controller;

            app = new ecCore();

            Cursor.Current = Cursors.WaitCursor;
            if (!app.InitApplication(commandLine))
            {
                frmAbout.CloseWindow();
                app.EndApplication();
                return;
            }

            // Cleared before branching, so it is set only when the EZ path is taken.
            app.RCEZGUI = null;

            if (!Utils.CVSlave)
            {
                if (app.GUIMode == EGUIMode.EZ)
                {
                    CRCEZGUI EZGUI = new CRCEZGUI();
                    app.RCEZGUI = EZGUI;
                    EZGUI.Run(app);
                    return;
                }
                else
                {
                    // The form and the core are linked both ways before later steps reach the form
                    // through app.MainForm.
                    frmMain mainForm = new frmMain();
                    app.MainForm = mainForm;
                    mainForm.AppMain = app;
                    if (sCmdLine.IndexOf("/HIDE") >= 0)
                        app.MainForm.Visible = false;
                }
            }

            if (app.StartMode == EStartMode.Auto)
            {
                if (Utils.CVSlave)
                {
                    // The slave auto path runs its own form loop and ends the application once
                    // that form closes.
                    frmCVMain      cvMain = new frmCVMain();
                    cvMain.AppMain = app;
                    Application.UseWaitCursor = false;
                    Application.Run(cvMain);
                    app.EndApplication();
                    return;
                }
                else
                {
                    app.MainForm.UpdateConnectionList();
                    controller = app.Controller;
                    // A nonzero result counts as failure. The loop refreshes the connection list
                    // and fetches the controller again on each attempt, until Connect returns 0 or
                    // the user cancels.
                    if (controller.Connect(false, false, false, false, false, controller.CurrConnection) != 0)
                    {
                        while (true)
                        {
                            if (Utils.AskRetryCancel(CCaptions.GetCaption(2912)) == DialogResult.Cancel)
                                break;
                            app.MainForm.UpdateConnectionList();
                            controller = app.Controller;
                            if (controller.Connect(false, false, false, false, false, controller.CurrConnection) == 0)
                                break;
                        }
                    }

                    // Checked after the loop, so this also covers the case where the user
                    // cancelled the retries.
                    if (!app.Controller.IsConnected)
                    {
                        Application.UseWaitCursor = false;
                        frmAbout.CloseWindow();
                        if(Utils.AskYesNo(CCaptions.GetCaption(437)) == DialogResult.Yes)
                        {
                            // A correct password switches to Program mode. Otherwise StartMode
                            // stays Auto and control falls to the formless branch below.
                            if(frmGetPassword.GetExistingPassword(CCaptions.GetCaption(398), app.Preferences.Startup.Password) == DialogResult.OK)
                                app.StartMode = EStartMode.Program;
                        }
                        else
                        {
                            Application.Exit();
                            return;
                        }
                    }
                    else if (sCmdLine.IndexOf("/AUTO") < 0)
                    {
                        // Reached only when connected; the auto-start dialog is skipped when /AUTO
                        // is given.
                        Application.UseWaitCursor = false;
                        frmAbout.CloseWindow();
                        frmAutoStart autoStart = new frmAutoStart();
                        autoStart.AppMain = app;
                        autoStart.ShowDialog();
                    }
                }
            }

            if (app.StartMode == EStartMode.Program)
            {
                // A session warning appears unless this is the first session or the switch
                // suppresses it; answering No ends the application.
                if (!app.FirstSession && sCmdLine.IndexOf("/NOSESSIONWARNING") < 0)
                {
                    frmAbout.CloseWindow();
                    if(Utils.AskYesNo(CCaptions.GetCaption(425)) == DialogResult.No)
                    {
                        app.EndApplication();
                        Application.Exit();
                        return;
                    }
                }

                // A registry value takes priority; an empty one falls back to the help folder
                // under the application path.
                ecCore.AppHelpFile = Utils.GetUserRegistryValue("Misc", "AppHelpFile", "");
                if (ecCore.AppHelpFile == "")
                    ecCore.AppHelpFile = ecCore.AppDriveAndPath + @"help\" + CCaptions.GetCaption(2484);

                app.Simulator.HelpFile = ecCore.AppHelpFile;

                Utils.MyDoEvents();
                Application.Run(app.MainForm);
            }
            else
            {
                // The operator help file is used here, with a fallback path relative to the
                // startup folder.
                ecCore.AppHelpFile = Utils.GetUserRegistryValue("Misc", "AppHelpFileOperator", "");
                if (ecCore.AppHelpFile == "")
                    ecCore.AppHelpFile = System.Windows.Forms.Application.StartupPath + @"\..\help\" + CCaptions.GetCaption(2875);

                app.Simulator.HelpFile = ecCore.AppHelpFile;

                // The timer is enabled before the formless loop starts, so its tick handler runs
                // inside that loop.
                app.MainForm.tmrOpenProject.Enabled = true;
                Application.Run();
            }
        }
    }
}

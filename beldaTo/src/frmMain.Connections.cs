/*
 * Keeps the main window's toolbar in step with the controller's connection list, connection state,
 * display mode and force-sensing setup, and reacts to Windows session-end messages and a
 * registered remote shutdown message. UpdateConnectionList rebuilds the Connection combo and then
 * calls UpdateCurrConnection to select an entry. Both set the combo's Tag to true while they
 * change it and back to false afterwards. When a session ends, the window disconnects and releases
 * the controller and parser interfaces; if the end is cancelled, it rebuilds them.
 */
using System;
using System.Windows.Forms;
using System.EnterpriseServices;
using Infragistics.Win.UltraWinToolbars;
using beldaNor;
using SpelParser70Lib;
using Infragistics.Win;


namespace beldaTo {
	internal partial class frmMain : System.Windows.Forms.Form {
		
		public void UpdateConnectionList() {
            int i;
            ComboBoxTool cConnection;

            cConnection = (ComboBoxTool)tbarMgrMain.Tools["Connection"];
            cConnection.Tag = true;
            cConnection.ValueList.ValueListItems.Clear();
            // Index 0 always holds this fixed caption, so connection i lands at combo index i+1;
            // for example, Connections[0] shows at index 1.
            cConnection.ValueList.ValueListItems.Add(CCaptions.GetCaption(458));

            for (i = 0; i < AppMain.Controller.Connections.Count; i++) {
                string m;
                m = AppMain.Controller.Connections[i].Name;
                // An empty name falls back to the connection's IP address, so unnamed entries
                // still get readable text.
                if (m == "") {
                    m = AppMain.Controller.Connections[i].IPAddress;
                }
                cConnection.ValueList.ValueListItems.Add(m);
            }
            cConnection.Tag = false;
            UpdateCurrConnection();
		}
		
		public void UpdateConnectionToolbarButtons() {
            bool visible;
            // The byte conversion maps false to 1, so visible is true exactly when CVMode is off.
            visible = (byte)(Utils.CVMode ? 0 : 1) != 0;

            tbarMgrMain.Tools["Connection"].SharedProps.Visible = visible;
            tbarMgrMain.Tools["SetupCommTbar"].SharedProps.Visible = visible;
		}
		
		public void UpdateCurrConnection() {
            ComboBoxTool cConnection;

            cConnection = (ComboBoxTool)tbarMgrMain.Toolbars["tbarMain"].Tools["Connection"];
            // An empty list returns early, leaving Tag and m_lastConnectionIndex unchanged.
            if (cConnection.ValueList.ValueListItems.Count == 0) {
                return;
            }
            cConnection.Tag = true;
            if (AppMain.Controller.IsConnected) {
                cConnection.SelectedIndex = AppMain.Controller.CurrConnection;
            } else {
                // When not connected, the fixed caption entry at index 0 is selected.
                cConnection.SelectedIndex = 0;
            }
            // Records the index chosen here, whichever branch set it.
            m_lastConnectionIndex = cConnection.SelectedIndex;
            cConnection.Tag = false;
		}
		
		public void UpdateFonts() {
            // For language 1, the font name and size come from captions; int.Parse throws if
            // caption 1647 is not integer text.
            if (ecCore.LangID == 1) {
                txtStatus.FontName = CCaptions.GetCaption(1646);
                txtStatus.FontSize = int.Parse(CCaptions.GetCaption(1647));
                txtStatus.FontCharSet = 128;
            } else {
                txtStatus.FontName = "MS Sans Serif";
                txtStatus.FontSize = 10;
            }
            txtStatus.FontBold = false;
            txtStatus.FontItalic = false;
            txtStatus.Refresh();
		}
		
		public void UpdateForceMenu() {
            bool visible;

            // The Force Monitor tool shows if the force guide is enabled or at least one legacy
            // sensor exists, and never in CV mode.
            visible = (AppMain.ForceGuide.Enabled ||
                       AppMain.LegacyForceSensing.Sensors.Count > 0) &&
                      ! Utils.CVMode;

            tbarMgrMain.Tools["ToolsForceMonitor"].SharedProps.Visible = visible;
		}



		protected override void WndProc(ref Message m) {
            switch (m.Msg) {
                case 0x11: { // WM_QUERYENDSESSION
                    // Both branches answer 1 to allow the session to end and then close the form;
                    // Vista and Windows 7 first tear down the connection and COM-side objects.
                    ecCore.ShutdownBySystem = true;
                    // check for Windows XP/2000
                    if (ecCore.OperatingSystem != EOperatingSystem.WindowsVista &&
                        ecCore.OperatingSystem != EOperatingSystem.Windows7) {
                        m.Result = new System.IntPtr(1);
                        this.Close();
                    } else {
                        ecCore.WindowsSessionEnding = true;
                        AppMain.Controller.Disconnect();
                        this.UpdateCurrConnection();
                        // The interfaces are disposed only if they implement IDisposable, but both
                        // references are set to null either way.
                        if (AppMain.Controller.SpelIF != null) {
                            if (AppMain.Controller.SpelIF is IDisposable) {
                                ((System.IDisposable)(AppMain.Controller.SpelIF)).Dispose();
                            }
                        }
                        AppMain.Controller.SpelIF = null;

                        if (AppMain.Parser.SpelParser != null) {
                            if (AppMain.Parser.SpelParser is IDisposable) {
                                ((System.IDisposable)AppMain.Parser.SpelParser).Dispose();
                            }
                        }
                        AppMain.Parser.SpelParser = null;
                        m.Result = new System.IntPtr(1);
                        this.Close();
                    }
                    break;
                }
                case 0x16: { // WM_ENDSESSION
                    // check for Windows XP/2000
                    if (ecCore.OperatingSystem != EOperatingSystem.WindowsVista &&
                        ecCore.OperatingSystem != EOperatingSystem.Windows7) {
                        base.WndProc(ref m);
                    } else {
                        // A zero WParam means the session is not ending after all, so the flags
                        // are reset and the controller, event handlers and parser are rebuilt to
                        // undo the teardown above.
                        if (m.WParam == System.IntPtr.Zero) {
                            ecCore.ShutdownBySystem = false;
                            ecCore.WindowsSessionEnding = false;
                            AppMain.Controller.Initialize();
                            AppMain.Controller.InitEventHandlers(true);

                            AppMain.Parser.SpelParser = new SpelParserClass();
                            AppMain.Project.RestoreParser();

                            AppMain.DisconnectClose(true);
                        }
                    }
                    break;
                }
                default: {
                    // The registered message number is only known at run time, so it is tested
                    // here rather than as a case label.
                    if (m.Msg == AppMain.ShutDownRCMessage) {
                        ecCore.ShutdownBySystem = true;
                        if (AppMain.SpelCom != null) {
                            // Event 17 is sent only when the Shutdown event is enabled on the
                            // connection.
                            if (AppMain.SpelCom.IsEventEnabled(ecSpelCom.SpelEvent.Shutdown)) {
                                AppMain.SpelCom.SendEvent(17, "SHUTDOWN");
                            }
                        }
                        this.Close();
                    }
                    // Every message reaching default, including the shutdown message, still goes
                    // to the base handler.
                    base.WndProc(ref m);
                    break;
                }
            }
		}
        
		protected override void SetVisibleCore(bool visible) {
			base.SetVisibleCore(visible);
		}

        private void DisplayManual(int captionID) {
            string capt;
            capt = CCaptions.GetCaption(captionID);
            // The path is built by plain concatenation, so AppDriveAndPath must end with a
            // separator; the caption supplies the manual's file name.
            System.Diagnostics.Process.Start(ecCore.AppDriveAndPath + "manuals\\" + capt);
        }
    }
}

/*
 * Coordinates the robot manager windows: one main window kept in m_theForm and a list of
 * frmRobotManager forms in Instances. Many methods forward a call to a given form, to the main
 * form when it exists, or to each form in Instances, so controller events, settings, positions and
 * file changes reach the open windows. Show connects to the controller, checks that robots exist
 * and that the project is built or its point files current, then creates or reinitializes the main
 * form and shows it as an MDI child or a modal dialog. SetClosed drops a closed form from both
 * references.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
    class CRobotManager
    {
        /// <summary>
        /// Jog modes as the controller numbers them; 3 is the jog in a local, 4 in an ECP.
        /// </summary>
        public enum EJogModes
        {
            /// <summary>
            /// FillJogModeCombo adds this mode for every robot type, so it is the only entry a
            /// Cartesian robot gets.
            /// </summary>
            WORLD = 0,
            JOINT = 1,
            TOOL = 2,
            CYLINDER = 3,
            EXTERNAL = 4
        }

        /// <summary>Values of frmRobotManager.Mode for the main and the operator window.</summary>
        public enum EDisplayMode
        {
            MDICHILD = 0,
            FOR_OPERATOR = 1
        }

        /// <summary>Mode of a robot manager shown to teach one point of a point file.</summary>
        public static class EMode
        {
            public const int TeachPointMode = 2;
        }

        public enum SolneLinManagerTabs
        {
            /// <summary>
            /// Tab index that Show passes to IsTabVisible to learn whether the force sensor tab is
            /// currently shown.
            /// </summary>
            FORCE_SENSOR = 15
        }

        /// <summary>Preferences.RobotMgr.DisplayMode: an MDI child window or a dialog.</summary>
        public enum SolneLinManagerDisplay
        {
            MDICHILD = 0,
            /// <summary>
            /// Show compares Preferences.RobotMgr.DisplayMode only with this value; any other
            /// value, MDICHILD included, puts the main form under the MDI parent instead of showing
            /// it modally.
            /// </summary>
            DIALOG = 1
        }

        /// <summary>
        /// Left null by the constructor and must be assigned before FillJogModeCombo, Show,
        /// ShowForOperator, SetClosed, SetCurrRobot or the reload methods run, as they dereference
        /// it.
        /// </summary>
        public ecCore AppMain = null;
        /// <summary>
        /// Main window built by Show; null before the first Show and again after SetClosed or Close
        /// drops it, and then the single-form methods do nothing, while Save, SavePoints and
        /// SaveForces require it to be set.
        /// </summary>
        public frmRobotManager m_theForm = null;

        /// <summary>
        /// Forms that receive the broadcast calls, walked in list order; the constructor creates it
        /// empty, and SetClosed, and Close for a hidden form, remove entries.
        /// </summary>
        public List<frmRobotManager> Instances = null;

        private bool m_pointsChanged;
        /// <summary>
        /// Set by ReloadForceFile when a form could not reload at once and cleared when one did.
        /// </summary>
        private bool m_reloadForceAtShow;
        /// <summary>
        /// Counterpart for ReloadPointFile; Show reads it after showing an existing main form again
        /// and then calls ReloadPointFile with a null file name.
        /// </summary>
        private bool m_reloadPointsAtShow;
        /// <summary>
        /// Guards Show against re-entry: set for the whole run of Show, including a modal
        /// ShowDialog, and reset at its end even after a logged exception.
        /// </summary>
        private bool m_showInCycle;

        public CRobotManager()
        {
            m_theForm = null;
            Instances = new List<frmRobotManager>();
            m_pointsChanged = false;
            m_reloadForceAtShow = false;
            m_reloadPointsAtShow = false;
            m_showInCycle = false;
        }

        //********** Properties **********
        public bool IsActivated
        {
            get
            {
                // Only the main form is asked; other forms in Instances are ignored, and without a
                // main form the answer is false, as for IsVideoDisplayed.
                if (m_theForm != null)
                {
                    return m_theForm.IsActivated;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool IsVideoDisplayed
        {
            get
            {
                if (m_theForm != null)
                {
                    return m_theForm.IsVideoDisplayed;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool PointsChanged
        {
            get
            {
                return m_pointsChanged;
            }
            set
            {
                m_pointsChanged = value;
            }
        }

        //********** Methods **********
        public void AbortJog()
        {
            // Only visible forms get AbortJog; an exception from one form is logged by LogGUIError
            // and ends the loop, so forms after it are not reached.
            try
            {
                foreach (frmRobotManager f in Instances)
                {
                    if (f.Visible)
                    {
                        f.AbortJog();
                    }
                }
            }
            catch (Exception excp)
            {
                ecCore.LogGUIError(excp);
            }
        }

        public void Activate(int tabIndex)
        {
            // Does nothing until Show has created the main form.
            if (m_theForm != null)
            {
                m_theForm.Activate(tabIndex);
            }
        }

        public void ApplyChanges(frmRobotManager f)
        {
            // Like the other per-form commands here, it forwards straight to f, which must not be
            // null.
            f.ApplyChanges();
        }

        public void Close(frmRobotManager f, bool forceUnload)
        {
            // A null argument means the main form; if that is also null nothing happens.
            if (f == null)
            {
                f = m_theForm;
            }
            if (f != null)
            {
                // A visible form is asked to close itself with forceUnload; a hidden one is
                // removed from Instances, unlinked from m_theForm and disposed right here.
                if (f.Visible)
                {
                    f.Close(forceUnload);
                }
                else
                {
                    Instances.Remove(f);
                    if (f == m_theForm)
                    {
                        m_theForm = null;
                    }
                    f.Dispose();
                }
            }
        }

        public void EnableControls(bool enable)
        {
            if (m_theForm != null)
            {
                // Layout is suspended while the controls change state, and ResumeLayout(true) then
                // performs the pending layout once.
                m_theForm.SuspendLayout();
                m_theForm.EnableControls(enable);
                m_theForm.ResumeLayout(true);
            }
        }

        public void EnableVideo(bool enable)
        {
            if (m_theForm != null)
            {
                m_theForm.EnableVideo(enable);
            }
        }

        public void ExecMotionCmd(frmRobotManager f)
        {
            f.ExecMotionCmd();
        }

        public void FillJogModeCombo(ComboBox cmb)
        {
            // The list depends on the current robot: Cartesian robots get only WORLD, and EXTERNAL
            // also needs the ECP option. If the robot's jog mode is not in the list, no item is
            // selected.
            cmb.Items.Clear();
            CRobot robot = AppMain.Robots.CurrRobot;
            // Items are added as JOINT, CYLINDER, TOOL, WORLD, EXTERNAL: a non-Cartesian robot
            // with the ECP option gets all five in that order, one without it the first four, and
            // a Cartesian robot only WORLD.
            if (robot.Type != SolneLinType.Cartesian)
            {
                cmb.Items.Add(new SListItem(robot.GetJogModeName((int)EJogModes.JOINT), (int)EJogModes.JOINT));
                cmb.Items.Add(new SListItem(robot.GetJogModeName((int)EJogModes.CYLINDER), (int)EJogModes.CYLINDER));
                cmb.Items.Add(new SListItem(robot.GetJogModeName((int)EJogModes.TOOL), (int)EJogModes.TOOL));
            }
            cmb.Items.Add(new SListItem(robot.GetJogModeName((int)EJogModes.WORLD), (int)EJogModes.WORLD));
            if (AppMain.Options.IsOptionActive(EOptions.ECP) && robot.Type != SolneLinType.Cartesian)
            {
                cmb.Items.Add(new SListItem(robot.GetJogModeName((int)EJogModes.EXTERNAL), (int)EJogModes.EXTERNAL));
            }
            int i;
            // i stops at the first item whose Value equals robot.JogMode, or ends at Items.Count;
            // e.g. a Cartesian robot with JogMode 1 yields the list [WORLD], i ends at 1, which is
            // the count, and no index is set.
            for (i = 0; i < cmb.Items.Count; i++)
            {
                if (((SListItem)cmb.Items[i]).Value == robot.JogMode)
                {
                    break;
                }
            }
            if (i < cmb.Items.Count)
            {
                cmb.SelectedIndex = i;
            }
        }

        public void FreeAxes(frmRobotManager f, bool free, int axis)
        {
            f.FreeAxes(free, axis);
        }

        public void Home(frmRobotManager f)
        {
            // After the given form homes the robot, every form in Instances refreshes its current
            // position, f included if it is in the list.
            f.Home();

            foreach (frmRobotManager child in Instances)
            {
                child.UpdateCurrPos();
            }
        }

        public bool IsDataChanged()
        {
            // Only a visible main form counts; hidden forms and other instances are never reported
            // as changed.
            if ((m_theForm != null) && m_theForm.Visible && m_theForm.IsDataChanged)
            {
                return true;
            }
            return false;
        }

        public bool IsJogInCycle()
        {
            // Hidden forms are checked too; the first form reporting a jog in cycle gives true,
            // and an exception is logged and yields false.
            try
            {
                foreach (frmRobotManager f in Instances)
                {
                    if (f.IsJogInCycle)
                    {
                        return true;
                    }
                }
            }
            catch (Exception excp)
            {
                ecCore.LogGUIError(excp);
            }
            return false;
        }

        public bool IsVisible()
        {
            if (m_theForm != null)
            {
                return m_theForm.Visible;
            }
            return false;
        }

        public void JogButtonDown(frmRobotManager f, string cmd)
        {
            f.JogButtonDown(cmd);
        }

        public void Mcal(frmRobotManager f)
        {
            // As with Home, each form in Instances refreshes its position after the calibration
            // command.
            f.Mcal();

            foreach (frmRobotManager child in Instances)
            {
                child.UpdateCurrPos();
            }
        }

        public void Motor(frmRobotManager f, bool on)
        {
            f.Motor(on);
        }

        public bool OKToDisconnect()
        {
            // Same test as IsDataChanged; when it holds, caption 3112 is shown and disconnecting
            // is refused.
            if ((m_theForm != null) && m_theForm.Visible && m_theForm.IsDataChanged)
            {
                beldaNor.Utils.MsgBox(CCaptions.GetCaption(3112));
                return false;
            }
            return true;
        }

        public void Power(frmRobotManager f, bool high)
        {
            f.Power(high);
        }

        public void ProcessControllerEvent(CController.ControllerEventArgs e)
        {
            // Every instance gets the event whether visible or not.
            if ((Instances != null) && (Instances.Count > 0))
            {
                foreach (frmRobotManager f in Instances)
                {
                    f.ProcessControllerEvent(e);
                }
            }
        }

        public void RefreshSettings()
        {
            if ((Instances != null) && (Instances.Count > 0))
            {
                foreach (frmRobotManager f in Instances)
                {
                    f.RefreshSettings();
                }
            }
        }

        public void RefreshSettingsOnActivate()
        {
            if ((Instances != null) && (Instances.Count > 0))
            {
                frmRobotManager f;

                foreach (frmRobotManager child in Instances)
                {
                    f = child;

                    // An activated form refreshes now; any other form only gets its
                    // RefreshSettingsOnActivate flag set, so its refresh is left to that form.
                    if (f.IsActivated)
                    {
                        f.RefreshSettings();
                    }
                    else
                    {
                        f.RefreshSettingsOnActivate = true;
                    }
                }
            }
        }

        public void ReloadForceFile(string fileName)
        {
            if ((Instances != null) && (Instances.Count > 0))
            {
                foreach (frmRobotManager f in Instances)
                {
                    // A form reloads only if it is visible and AppMain.RunningGUI is false; the
                    // flag is rewritten for each form, so after the loop it reflects the last form
                    // in Instances, e.g. a visible first form and a hidden second one leave it
                    // true.
                    if (f.Visible && !AppMain.RunningGUI)
                    {
                        f.ReloadForceFile(fileName);
                        m_reloadForceAtShow = false;
                    }
                    else
                    {
                        m_reloadForceAtShow = true;
                    }
                }
            }
        }

        public void ReloadPointFile(string fileName)
        {
            if ((Instances != null) && (Instances.Count > 0))
            {
                foreach (frmRobotManager f in Instances)
                {
                    // Same rule as ReloadForceFile; fileName may be null, as when Show calls it
                    // for a pending reload.
                    if (f.Visible && !AppMain.RunningGUI)
                    {
                        f.ReloadPointFile(fileName);
                        m_reloadPointsAtShow = false;
                    }
                    else
                    {
                        m_reloadPointsAtShow = true;
                    }
                }
            }
        }

        public void Reset(frmRobotManager f)
        {
            // After the reset each form rebuilds its control panel rather than its position.
            f.Reset();

            foreach (frmRobotManager child in Instances)
            {
                child.UpdateControlPanel();
            }
        }

        public void RestoreChanges(frmRobotManager f)
        {
            f.RestoreChanges();
        }

        public void RunVisSequence()
        {
            if (m_theForm != null)
            {
                m_theForm.RunVisSequence();
            }
        }

        public bool Save()
        {
            // Uses the main form directly; Show must have created it.
            return m_theForm.Save();
        }

        public bool SavePoints()
        {
            return m_theForm.SavePoints();
        }

        public bool SaveForces()
        {
            return m_theForm.SaveForces();
        }

        public void SetClosed(frmRobotManager f)
        {
            // Called for a form that has closed; the main reference is cleared only when f is that
            // form, and Remove ignores a form not in the list.
            if (f == m_theForm)
            {
                m_theForm = null;
            }

            Instances.Remove(f);

            // Runs after the form is gone from both references.
            AppMain.CheckDisconnectNetworkCameras();
        }

        public int SetCurrRobot(int robotNumber)
        {
            CController controller = AppMain.Controller;

            // Valid numbers run from 1 to Robots.Count; e.g. with 3 robots, 4 or 0 return 7715
            // without contacting the controller.
            if ((robotNumber >= 1) && (robotNumber <= AppMain.Robots.Count))
            {
                // The controller is told to switch robots with a "Robot n" command, e.g. "Robot
                // 2".
                int r = controller.ExecSPELCmd(String.Format("Robot {0}", robotNumber), false, true, false, 4000);

                // Only a result of 0 moves the application's and the controller's current robot
                // and updates the status; any other result is returned unchanged and leaves them
                // as they were.
                if (r == 0)
                {
                    AppMain.Robots.CurrRobotNum = robotNumber;
                    controller.CurrRobot = robotNumber;
                    AppMain.UpdateCurrRobotStatus();
                }
                return r;
            }
            else
            {
                return 7715;
            }
        }

        public void SetPoint(frmRobotManager f, CRobotPoint point)
        {
            f.SetPoint(point);
        }

        public void Show(Form parent)
        {
            if (!m_showInCycle)
            {
                try
                {
                    Utils.SetCursor(Cursors.WaitCursor);
                    m_showInCycle = true;

                    // The command timer is off while the window is prepared and is turned back on
                    // after the try block, even if an exception was logged.
                    AppMain.MainForm.EnableCmdTimer(false);

                    // An already visible main form is only brought to the front; nothing is
                    // reloaded.
                    if ((m_theForm != null) && m_theForm.Visible)
                    {
                        AppMain.MainForm.MyActivateMdiChild(m_theForm);
                    }
                    else
                    {
                        SWindow windowInfo;

                        CController controller = AppMain.Controller;
                        CProject project = AppMain.Project;

                        // Saved window geometry comes from an open project; without one, the form
                        // keeps its default placement.
                        if (project.IsOpen)
                        {
                            windowInfo = project.RobotMgrWindow;
                        }
                        else
                        {
                            windowInfo = null;
                        }

                        AppMain.MainForm.StatusWindowClear();

                        // Everything below needs ConnectFromGUI to return 0; any other result ends
                        // Show with nothing shown.
                        if (controller.ConnectFromGUI() == 0)
                        {
                            ecCore t = AppMain;

                            // In monitor mode nothing is shown and no message is given.
                            if (!t.Controller.MonitorMode)
                            {
                                if (!t.Robots.Exist)
                                {
                                    Utils.SetCursor(Cursors.Default);
                                    Utils.MsgBox(beldaNor.CCaptions.GetCaption(624),
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    project = AppMain.Project;

                                    // Evaluation stops at the first true term, so Build(true) runs
                                    // only when the build is incomplete and PointFilesUpToDate
                                    // returns false; if Build returns false the window is not
                                    // shown.
                                    if (project.BuildComplete
                                        || project.PointFilesUpToDate()
                                        || AppMain.Project.Build(true))
                                    {
                                        bool firstOpen = false;

                                        // A first show builds the form for the current robot; a
                                        // later show reuses the hidden form and reinitializes its
                                        // tabs.
                                        if (m_theForm == null)
                                        {
                                            m_theForm = new frmRobotManager();
                                            m_theForm.Robot = AppMain.Robots.CurrRobot;
                                            m_theForm.AppMain = AppMain;
                                            m_theForm.RobotManager = this;
                                            m_theForm.Mode = (int)EDisplayMode.MDICHILD;
                                            firstOpen = true;
                                        }
                                        else
                                        {
                                            // An open point file is saved and closed before the
                                            // tab is rebuilt with IsOpenInRobotManager set.
                                            if (m_theForm.PointFile.IsOpen)
                                            {
                                                m_theForm.PointFile.Save();
                                                m_theForm.PointFile.Close();
                                            }
                                            m_theForm.PointFile.IsOpenInRobotManager = true;
                                            m_theForm.InitPointsTab();

                                            // Force data is rebuilt only when the robot has both
                                            // force files and a force sensor; a null ForceFile
                                            // skips the file steps but the tab is still
                                            // initialized.
                                            if (m_theForm.Robot.HasForceFiles && m_theForm.Robot.HasForceSensor)
                                            {
                                                if (m_theForm.ForceFile != null)
                                                {
                                                    if (m_theForm.ForceFile.IsOpen)
                                                    {
                                                        m_theForm.ForceFile.Save();
                                                        m_theForm.ForceFile.Close();
                                                    }
                                                    m_theForm.ForceFile.IsOpenInRobotManager = true;
                                                }
                                                m_theForm.InitForceTab();
                                            }

                                            // The force sensor tab is rebuilt only when sensor and
                                            // tab disagree, e.g. a robot with a sensor and the tab
                                            // hidden gives true != false.
                                            if (m_theForm.Robot.HasForceSensor != m_theForm.IsTabVisible((int)SolneLinManagerTabs.FORCE_SENSOR))
                                            {
                                                m_theForm.InitForceSensorTab();
                                            }
                                        }
                                        if (AppMain.Preferences.RobotMgr.DisplayMode == (int)SolneLinManagerDisplay.DIALOG)
                                        {
                                            m_theForm.MinimizeBox = false;
                                            m_theForm.MaximizeBox = false;
                                            m_theForm.HelpButton = true;
                                            m_theForm.FormBorderStyle = FormBorderStyle.FixedDialog;

                                            // ShowDialog blocks until the window closes, so the
                                            // timer, the cursor and m_showInCycle are restored
                                            // only afterwards.
                                            m_theForm.ShowDialog();
                                        }
                                        else if (firstOpen)
                                        {
                                            m_theForm.FormBorderStyle = FormBorderStyle.Sizable;
                                            m_theForm.MdiParent = parent;

                                            // The saved position is applied only when the stored
                                            // width and height are both positive; e.g. a stored
                                            // width of 0 keeps the default location.
                                            if (windowInfo != null)
                                            {
                                                if ((windowInfo.Width > 0) && (windowInfo.Height > 0))
                                                {
                                                    m_theForm.Location = new System.Drawing.Point(windowInfo.Left, windowInfo.Top);
                                                }
                                                // The saved window state is applied only when no
                                                // other MDI child is visible, and a saved Minimized
                                                // state is never applied.
                                                if (!(AppMain.MainForm.HasVisibleMDIChildren))
                                                {
                                                    FormWindowState winState = windowInfo.WinState;
                                                    if (winState != FormWindowState.Minimized)
                                                    {
                                                        m_theForm.WindowState = winState;
                                                    }
                                                }
                                            }
                                            m_theForm.Show();
                                        }
                                        else
                                        {
                                            m_theForm.Show();

                                            // A point reload that could not happen earlier is done
                                            // now, with a null file name.
                                            if (m_reloadPointsAtShow)
                                            {
                                                ReloadPointFile(null);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception excp)
                {
                    ecCore.LogGUIError(excp);
                }

                AppMain.MainForm.EnableCmdTimer(true);
                beldaNor.Utils.SetCursor(Cursors.Default);
                m_showInCycle = false;
            }
        }

        public int ShowForOperator(int newParentHwnd, int robotsAllowed)
        {
            int r = 0;
            // Without robots no window is built and 7716 is returned; RefreshSettings still runs
            // for Instances either way.
            if (AppMain.Robots.Count > 0)
            {
                beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.WaitCursor);

                // A new modal form is built on each call; it is not stored in m_theForm or added
                // to Instances here.
                frmRobotManager frm = new frmRobotManager();

                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.Mode = (int)EDisplayMode.FOR_OPERATOR;
                frm.RobotsAllowed = robotsAllowed;
                frm.Robot = AppMain.Robots.CurrRobot;
                frm.AppMain = AppMain;
                frm.RobotManager = this;
                frm.ParentHwnd = newParentHwnd;

                // Blocks until the operator window closes, so RefreshSettings runs afterwards.
                frm.ShowDialog();
            }
            else
            {
                r = 7716;
            }

            RefreshSettings();
            return r;
        }

        public void TeachForce(frmRobotManager f)
        {
            f.TeachForce();
        }

        public void TeachPoint(frmRobotManager f)
        {
            f.TeachPoint();
        }

        public void UpdateCameras(bool preserveSelection)
        {
            // Only the main form's camera list is updated.
            if (m_theForm != null)
            {
                m_theForm.UpdateCameras(preserveSelection);
            }
        }

        public void UpdateControlPanel()
        {
            if ((Instances != null) && (Instances.Count > 0))
            {
                foreach (frmRobotManager f in Instances)
                {
                    f.UpdateControlPanel();
                }
            }
        }

        public void UpdateGrippers()
        {
            if ((Instances != null) && (Instances.Count > 0))
            {
                foreach (frmRobotManager f in Instances)
                {
                    f.UpdateGrippers();
                }
            }
        }

        public void UpdateForceFiles()
        {
            if ((Instances != null) && (Instances.Count > 0))
            {
                foreach (frmRobotManager f in Instances)
                {
                    f.InitForceTab();
                }
            }
        }

        public void UpdateForceSensor()
        {
            if ((Instances != null) && (Instances.Count > 0))
            {
                foreach (frmRobotManager f in Instances)
                {
                    f.InitForceSensorTab();
                }
            }
        }

        public void UpdatePointFiles()
        {
            if ((Instances != null) && (Instances.Count > 0))
            {
                foreach (frmRobotManager f in Instances)
                {
                    // Hidden forms keep their current points tab.
                    if (f.Visible)
                    {
                        f.InitPointsTab();
                    }
                }
            }
        }

        public void UpdatePosition()
        {
            frmRobotManager f;

            foreach (frmRobotManager child in Instances)
            {
                f = child;

                // Only visible forms refresh their position.
                if (f.Visible)
                {
                    f.UpdateCurrPos();
                }
            }
        }

        public void UpdatePreferences()
        {
            if ((Instances != null) && (Instances.Count > 0))
            {
                foreach (frmRobotManager f in Instances)
                {
                    // Each form, visible or not, reloads its jog preferences.
                    f.UpdateJogPrefs();
                }
            }
        }

        public void UpdateRobotManager()
        {
            if ((Instances != null) && (Instances.Count > 0))
            {
                foreach (frmRobotManager f in Instances)
                {
                    f.Update(false);
                }
            }
        }

        public void UpdateRobotNames()
        {
            if ((Instances != null) && (Instances.Count > 0))
            {
                foreach (frmRobotManager f in Instances)
                {
                    f.UpdateRobotNames();
                }
            }
        }

        public void UpdateRobotType()
        {
            if ((Instances != null) && (Instances.Count > 0))
            {
                foreach (frmRobotManager f in Instances)
                {
                }
            }
        }
    }
}

/*
 * Exposes the robot manager form's public state and the operations its host calls on it. Property
 * setters either store a value or, for cameras and teaching mode, push the change at once to the
 * toolbar, the camera view or the controller. Clipboard commands, saving and motion commands are
 * routed by the selected tab index or by Mode. InitForceTab, InitForceSensorTab and InitPointsTab
 * rebuild their tabs, and they act differently before and after the form is loaded, as shown by
 * m_loading and m_loaded. Motion, free/lock, home and teaching changes are sent to the controller
 * as command strings.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Collections.Generic;
using beldaNor;
using static beldaNor.ecPointEditor;
using ecForce;

namespace beldaTo
{
    internal partial class frmRobotManager : CMyMdiChild
    {
        /// <summary>
        /// Camera to select by default; only a positive value set after the form has loaded
        /// triggers a camera refresh.
        /// </summary>
        public int DefaultCamera
        {
            get
            {
                return this.m_defaultCamera;
            }
            set
            {
                // The value is stored before the check, so a value set before loading is kept for
                // the form's own setup to use.
                this.m_defaultCamera = value;
                if (this.m_loaded && value > 0)
                {
                    this.UpdateCameras(false);
                }
            }
        }

        /// <summary>
        /// Name of the vision sequence to select by default.
        /// </summary>
        public string DefaultVisSeq
        {
            get
            {
                return this.m_defaultVisSeq;
            }
            set
            {
                this.m_defaultVisSeq = value;
                // Once the form is loaded, a non-empty name reruns the camera selection handler
                // directly, so the sequence list is rebuilt and the new default can be picked up.
                // Null or empty values are only stored.
                if (this.m_loaded && !string.IsNullOrEmpty(value))
                {
                    this.cmbCamera_SelectedIndexChanged(this, null);
                }
            }
        }

        /// <summary>
        /// Force file currently open in the force tab. InitForceTab closes it and sets this back to
        /// null when the tab is hidden.
        /// </summary>
        public CForceFile ForceFile
        {
            get
            {
                return this.m_currForceFile;
            }
            set
            {
                this.m_currForceFile = value;
            }
        }

        /// <summary>
        /// MarshalAs U1 makes this bool marshal as a single byte for interop callers; the same
        /// attribute is used on the other bool members below.
        /// </summary>
        public bool IsActivated
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_activated;
            }
        }

        public bool IsDataChanged
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_dataChanged;
            }
        }

        public bool IsJogInCycle
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_jogInCycle;
            }
        }

        /// <summary>
        /// True only while the form is open and not closing, is visible, shows the vision panel and
        /// has tab index 1 selected.
        /// </summary>
        public bool IsVideoDisplayed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                // m_closing is tested first, so a form that is closing reports false even if its
                // controls still report visible.
                if (!this.m_closing && this.Visible && this.panVision.Visible && this.tabRobotManager.SelectedTab.Index == 1)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }

        public CPointFile PointFile
        {
            get
            {
                return this.m_currPointFile;
            }
            set
            {
                this.m_currPointFile = value;
            }
        }

        public bool ShowCloseButton
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_showCloseButton;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_showCloseButton = value;
            }
        }

        public bool ShowJogCommands
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_showJogCommands;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_showJogCommands = value;
            }
        }

        /// <summary>
        /// Switches teaching mode: the toolbar enable states change with it, and turning it on also
        /// resets settings on the controller.
        /// </summary>
        public bool TeachingTool
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_teachingTool;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // The value is stored first; the controller commands below are sent on every set
                // to true, even if the value was already true.
                this.m_teachingTool = value;
                if (value)
                {
                    // In teaching mode only the local selector stays enabled; tool, ECP and VRT
                    // are disabled, and the arm selector depends on Arm.Valid in both branches.
                    this.tbarMgr.Tools["lblLocal"].SharedProps.Enabled = true;
                    this.tbarMgr.Tools["cmbLocal"].SharedProps.Enabled = true;
                    this.tbarMgr.Tools["lblTool"].SharedProps.Enabled = false;
                    this.tbarMgr.Tools["cmbTool"].SharedProps.Enabled = false;
                    this.tbarMgr.Tools["lblArm"].SharedProps.Enabled = this.Robot.Arm.Valid;
                    this.tbarMgr.Tools["cmbArm"].SharedProps.Enabled = this.Robot.Arm.Valid;
                    this.tbarMgr.Tools["lblECP"].SharedProps.Enabled = false;
                    this.tbarMgr.Tools["cmbECP"].SharedProps.Enabled = false;
                    this.tbarMgr.Tools["lblVRT"].SharedProps.Enabled = false;
                    this.tbarMgr.Tools["cmbVRT"].SharedProps.Enabled = false;
                    ecCore appMain = this.AppMain;
                    // "ECP 0" is sent only when the ECP option is active; "TOOL 0" is always sent,
                    // to the current robot number, with a 5000 timeout.
                    if (appMain.Options.IsOptionActive(EOptions.ECP))
                    {
                        appMain.Controller.ExecSPELCmd("ECP 0", false, false, false, 5000);
                    }
                    CController controller = this.AppMain.Controller;
                    string text = null;
                    controller.ExecSPELCmd(controller.AppMain.Robots.CurrRobotNum, "TOOL 0", ref text, false, false, false, 5000, false, 0);
                }
                else
                {
                    // Leaving teaching mode re-enables every selector except the arm pair, which
                    // still follows Arm.Valid. Nothing is sent to the controller.
                    this.tbarMgr.Tools["lblLocal"].SharedProps.Enabled = true;
                    this.tbarMgr.Tools["cmbLocal"].SharedProps.Enabled = true;
                    this.tbarMgr.Tools["lblTool"].SharedProps.Enabled = true;
                    this.tbarMgr.Tools["cmbTool"].SharedProps.Enabled = true;
                    this.tbarMgr.Tools["lblArm"].SharedProps.Enabled = this.Robot.Arm.Valid;
                    this.tbarMgr.Tools["cmbArm"].SharedProps.Enabled = this.Robot.Arm.Valid;
                    this.tbarMgr.Tools["lblECP"].SharedProps.Enabled = true;
                    this.tbarMgr.Tools["cmbECP"].SharedProps.Enabled = true;
                    this.tbarMgr.Tools["lblVRT"].SharedProps.Enabled = true;
                    this.tbarMgr.Tools["cmbVRT"].SharedProps.Enabled = true;
                }
            }
        }

        public int TeachPointNumber
        {
            get
            {
                return this.m_teachPointNumber;
            }
            set
            {
                this.m_teachPointNumber = value;
            }
        }

        /// <summary>
        /// Stops the current jog: the command is aborted on the controller, the jog button's image
        /// is reset and the jog-cycle flag is cleared.
        /// </summary>
        public void AbortJog()
        {
            this.Robot.Controller.AbortCommand(true);
            // Image indexes 6 and above are mapped back to the 0..5 range by subtracting 6, so 8
            // becomes 2; lower indexes are left as they are.
            if (this.m_currJogButton.ImageIndex > 5)
            {
                this.m_currJogButton.ImageIndex -= 6;
            }
            this.m_jogInCycle = false;
        }

        /// <summary>
        /// Hides the base Activate with a variant that also selects a tab; tabIndex must be a valid
        /// index into Tabs, or the indexer throws.
        /// </summary>
        public new void Activate(int tabIndex)
        {
            base.Activate();
            this.tabRobotManager.SelectedTab = this.tabRobotManager.Tabs[tabIndex];
        }

        /// <summary>
        /// Saves the data of the selected tab and updates the changed flag and the Apply/Restore
        /// buttons from the result.
        /// </summary>
        public void ApplyChanges()
        {
            bool flag = false;
            Utils.SetCursor(Cursors.WaitCursor);
            Utils.MyDoEvents();
            // Tabs are offset by 4: tab 4 maps to case 0 (SaveArch) and tab 20 to case 16
            // (SaveMcordr). For example, tab 9 gives case 5 and calls SaveECPs.
            switch (this.tabRobotManager.SelectedTab.Index - 4)
            {
                case 0:
                    flag = this.SaveArch();
                    break;
                case 1:
                    flag = this.SaveLocals();
                    break;
                case 2:
                    flag = this.SaveTools();
                    break;
                case 3:
                    flag = this.SaveArms();
                    break;
                case 4:
                    flag = this.SavePallets();
                    break;
                case 5:
                    flag = this.SaveECPs();
                    break;
                case 6:
                    flag = this.SaveBoxes();
                    break;
                case 7:
                    flag = this.SavePlanes();
                    break;
                case 8:
                    flag = this.SaveWeight();
                    break;
                case 9:
                    flag = this.SaveInertia();
                    break;
                case 10:
                    flag = this.SaveMasses();
                    break;
                case 11:
                    flag = this.SaveForceSensor();
                    break;
                case 12:
                    flag = this.SaveVRT();
                    break;
                case 13:
                    flag = this.SaveXYZLim();
                    break;
                case 14:
                    flag = this.SaveRange();
                    break;
                case 15:
                    flag = this.SaveHomeConfig();
                    break;
                case 16:
                    flag = this.SaveMcordr();
                    break;
            }
            // A true result means the save succeeded, so the data counts as unchanged and both
            // buttons are disabled. Tabs with no case leave flag false, so the data stays marked
            // as changed and the buttons are enabled.
            this.m_dataChanged = !flag;
            this.btnApply.Enabled = !flag;
            this.btnRestore.Enabled = !flag;
            Utils.SetCursor(Cursors.Default);
        }

        /// <summary>
        /// Stores forceUnload in m_unloading before closing, so the value is already set while the
        /// base close runs.
        /// </summary>
        public void Close([MarshalAs(UnmanagedType.U1)] bool forceUnload)
        {
            this.m_unloading = forceUnload;
            base.Close();
        }

        /// <summary>
        /// Copies from the points grid on tab 2 or from the force editor on tab 3; other tabs copy
        /// nothing, but the command states are still refreshed.
        /// </summary>
        public override void Copy()
        {
            int index = this.tabRobotManager.SelectedTab.Index;
            switch (index)
            {
                case 2:
                    this.dgPoints.Copy();
                    break;
                default:
                    if (index == 3)
                    {
                        this.ctlForceEditor.Copy();
                    }
                    break;
            }
            this.UpdateGuiCmds();
        }

        /// <summary>
        /// Cuts from the points grid on tab 2 or from the force editor on tab 3, then refreshes the
        /// command states.
        /// </summary>
        public override void Cut()
        {
            int index = this.tabRobotManager.SelectedTab.Index;
            switch (index)
            {
                case 2:
                    {
                        // In Mode 1 a cut is blocked when the operator settings forbid deleting
                        // points; the early return also skips UpdateGuiCmds.
                        if (this.Mode == 1 && !this.AppMain.Project.OprRobotMgr.AllowDeletePoints)
                        {
                            return;
                        }
                        this.dgPoints.Cut();
                        // The cut may have removed the last point, so the motion and delete-all
                        // buttons are recalculated from PointsDefined.
                        bool pointsDefined = this.dgPoints.PointsDefined;
                        // Mode 1 gates motion on the project's operator setting, while other modes
                        // use the user's preferences.
                        if (this.Mode == 1)
                        {
                            this.btnExecuteMotion.Enabled = (pointsDefined && this.AppMain.Project.OprRobotMgr.AllowMotionCmds);
                        }
                        else
                        {
                            this.btnExecuteMotion.Enabled = (pointsDefined && this.AppMain.Preferences.RobotMgr.EnableMotionCommands);
                        }
                        this.btnDeleteAllPoints.Enabled = pointsDefined;
                        break;
                    }
                default:
                    if (index == 3)
                    {
                        this.ctlForceEditor.Cut();
                    }
                    break;
            }
            this.UpdateGuiCmds();
        }

        /// <summary>
        /// Enables or disables both the tab control and the toolbar together.
        /// </summary>
        public void EnableControls([MarshalAs(UnmanagedType.U1)] bool enable)
        {
            this.tabRobotManager.Enabled = enable;
            this.tbarMgr.Enabled = enable;
        }

        /// <summary>
        /// Turns the form's live video on or off. Turning it on needs a visible vision panel and at
        /// least one camera; otherwise the branch below suspends video.
        /// </summary>
        public void EnableVideo([MarshalAs(UnmanagedType.U1)] bool enable)
        {
            if (enable && this.panVision.Visible && this.cmbCamera.Items.Count > 0)
            {
                // Video is turned off in the run window before this form takes over the primary
                // video display.
                this.AppMain.RunWindow.EnableVideo(false);
                if (!this.AppMain.VisionGuide.IsVisible())
                {
                    // When the vision guide is not visible, the network camera files are updated
                    // at most once per form, as recorded by m_networkCamerasUpdated. When it is
                    // visible, its own video is disabled instead.
                    if (!this.m_networkCamerasUpdated)
                    {
                        this.AppMain.VisionGuide.UpdateNetworkCameraFiles(false, false);
                        this.m_networkCamerasUpdated = true;
                    }
                }
                else
                {
                    this.AppMain.VisionGuide.EnableVideo(false);
                }
                this.m_videoEnabled = true;
                this.picVision.VideoEnabled = true;
                this.picVision.SuspendNewVideo = false;
                // picVision becomes the primary video display, so later camera and sequence
                // selection draws into this form.
                this.AppMain.VisionGuide.Vision.VideoDisplays.Primary = this.picVision;
                if (this.cmbCamera.Items.Count > 0)
                {
                    // Setting SelectedIndex from -1 to 0 raises SelectedIndexChanged. When a
                    // camera is already selected, the handler is called directly so the selection
                    // is still reapplied.
                    if (this.cmbCamera.SelectedIndex == -1)
                    {
                        this.cmbCamera.SelectedIndex = 0;
                    }
                    else
                    {
                        this.cmbCamera_SelectedIndexChanged(this, null);
                    }
                    // Live display is switched on only when no controller tasks are running.
                    if (!this.AppMain.Controller.TasksRunning)
                    {
                        this.picVision.ShowLive = true;
                    }
                }
                // The sequence combo uses the same pattern: select the first item if none is
                // selected, otherwise rerun its handler.
                if (this.cmbSequence.Items.Count > 0)
                {
                    if (this.cmbSequence.SelectedIndex == -1)
                    {
                        this.cmbSequence.SelectedIndex = 0;
                    }
                    else
                    {
                        this.cmbSequence_SelectedIndexChanged(this, null);
                    }
                }
            }
            else
            {
                // Disabling only suspends new video and clears the flag; the primary display and
                // the camera selection are left as they are.
                this.picVision.SuspendNewVideo = true;
                this.m_videoEnabled = false;
            }
        }

        /// <summary>
        /// Confirms a motion command with the user, then queues it for execution after motor,
        /// axis-lock and jog-speed checks.
        /// </summary>
        public void ExecMotionCmd()
        {
            bool flag = false;
            bool flag2 = false;
            int num = 0;
            string text = null;
            // motionCmd is built without the alternate form and is the text shown in the
            // confirmation prompt.
            string motionCmd = this.GetMotionCmd(false);
            if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(503), motionCmd)) == DialogResult.Yes)
            {
                // On RC712 controllers the AutoLJM value is read, and flag is true when the
                // trimmed reply is anything other than "0".
                if (this.AppMain.Controller.SupportedVersions.RC712)
                {
                    CRobot robot = this.Robot;
                    string text2 = null;
                    num = robot.Controller.ExecSPELCmd(robot.RobotNumber, "Print AutoLJM", ref text2, false, false, false, 3000, false, 0);
                    if (num == 0)
                    {
                        flag = (text2.Trim() != "0");
                    }
                    // flag2 is true exactly when the chkUseLJM checkbox disagrees with the
                    // controller value. For example, a checked box with a reply of "0" gives flag
                    // false and flag2 true.
                    if (!this.chkUseLJM.Checked && flag)
                    {
                        flag2 = true;
                    }
                    else
                    {
                        if (this.chkUseLJM.Checked && !flag)
                        {
                            flag2 = true;
                        }
                    }
                }
                // num stays 0 when the controller is not RC712, so text is then built with false.
                // If the Print command fails, text stays null.
                if (num == 0)
                {
                    text = this.GetMotionCmd(flag2);
                }
                // Motion goes ahead only when both the motors-on check and the axes-locked check
                // return 0.
                if (this.AppMain.Controller.CheckMotorsOn(this.Robot.RobotNumber, 1173) == 0 && this.AppMain.Controller.CheckAxesLocked(this.Robot.RobotNumber, 3922) == 0)
                {
                    CRobot robot2 = this.Robot;
                    // The jog speed is set from the speed combo's index; a nonzero result is shown
                    // as an error message and nothing is queued.
                    int num2 = robot2.Controller.SetJogSpeed(robot2.RobotNumber, this.cmbSpeed.SelectedIndex);
                    if (num2 != 0)
                    {
                        Utils.MsgBox(this.Robot.Controller.MakeErrMsg(num2));
                    }
                    else
                    {
                        // Both command strings are passed to the command queue, which shows the
                        // exec dialog; this method does not execute the motion itself.
                        object[] array = new object[]
                        {
                            motionCmd,
                            text
                        };
                        this.AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.ShowExecSpelCmd, array);
                    }
                }
            }
        }

        /// <summary>
        /// Sends "SFREE" when free is true and "SLOCK" otherwise; a positive axis is appended, so
        /// free=true with axis=3 gives "SFREE 3", while an axis of 0 or less sends the bare
        /// command.
        /// </summary>
        public void FreeAxes([MarshalAs(UnmanagedType.U1)] bool free, int axis)
        {
            string text;
            if (free)
            {
                text = "SFREE";
            }
            else
            {
                text = "SLOCK";
            }
            if (axis > 0)
            {
                text = text + " " + axis.ToString();
            }
            CController controller = this.Robot.Controller;
            string text2 = null;
            // The command is sent to the current robot number from the robot list, not to
            // Robot.RobotNumber, with a 5000 timeout.
            controller.ExecSPELCmd(controller.AppMain.Robots.CurrRobotNum, text, ref text2, true, true, false, 5000, false, 0);
        }

        /// <summary>
        /// Runs "HOME" through the exec dialog, passing it as both arguments, then enables the Home
        /// button only if the motors are on.
        /// </summary>
        public void Home()
        {
            string text = "HOME";
            frmExecSpelCmd.ExecCommand(this.AppMain, text, text);
            this.btnHome.Enabled = this.Robot.MotorsOn;
        }

        /// <summary>
        /// Sets up the force editor once, then shows or hides force tab 3 and refills both force
        /// file combos, keeping or choosing a selection.
        /// </summary>
        public void InitForceTab()
        {
            // The editor is initialized and its events are subscribed only once per form, so
            // repeat calls do not add duplicate handlers. If force is unavailable at the first
            // call, this is tried again on the next call.
            if (!this.m_forceEditorInitialized)
            {
                ecCore appMain = this.AppMain;
                CForceGuide forceGuide = appMain.ForceGuide;
                if (forceGuide.Enabled && appMain.Controller.SupportedVersions.RC713)
                {
                    this.ctlForceEditor.Force = forceGuide.Force;
                    this.ctlForceEditor.RobotNumber = this.Robot.RobotNumber;
                    this.ctlForceEditor.Initialize();
                    this.ctlForceEditor.DataChanged += new ecForce.ctlForceEditor.DataChangedEventHandler(this.ctlForceEditor_DataChanged);
                    this.ctlForceEditor.SelectionChanged += new ecForce.ctlForceEditor.SelectionChangedEventHandler(this.ctlForceEditor_SelectionChanged);
                    this.ctlForceEditor.TabRowChanged += new ecForce.ctlForceEditor.TabRowChangedEventHandler(this.ctlForceEditor_TabRowChanged);
                    this.m_forceEditorInitialized = true;
                }
            }
            // Modes 2 and 3 leave the tab and the combos untouched.
            switch (this.Mode)
            {
                case 2:
                case 3:
                    break;
                default:
                    // The tab needs force enabled, force files, a force sensor and RC713 support;
                    // in Mode 1 the operator setting for tab 3 must also be on.
                    if ((this.AppMain.ForceGuide.Enabled && this.Robot.HasForceFiles && this.Robot.HasForceSensor && this.AppMain.Controller.SupportedVersions.RC713) && (this.Mode != 1 || this.AppMain.Project.OprRobotMgr.Tabs[3]))
                    {
                        this.tabRobotManager.Tabs[3].Visible = true;
                        string text;
                        string defaultFile = null;
                        // After loading, the current file name is kept so it can be selected
                        // again. On the first run, the name is empty and the combo position is
                        // adjusted by language ID instead.
                        if (this.m_loaded)
                        {
                            text = this.cmbForceFile.Text;
                        }
                        else
                        {
                            text = "";
                            switch (ecCore.LangID)
                            {
                                case 1:
                                    this.cmbForceFile.Left = 86;
                                    break;
                                case 3:
                                    this.gboxForceSensor.Text = CCaptions.GetCaption(4076).Replace("\r\n", " ");
                                    this.cmbForceFile.Left = 90;
                                    break;
                                case 5:
                                    this.cmbForceFile.Left = 80;
                                    break;
                            }
                        }
                        this.cmbForceFile.Items.Clear();
                        this.cmbJogForceFile.Items.Clear();
                        // Sorted is set before the items are added, so both combos hold the same
                        // names in the same order and one index selects the same file in each.
                        this.cmbForceFile.Sorted = true;
                        this.cmbJogForceFile.Sorted = true;
                        IEnumerator<CForceFile> enumerator = this.AppMain.Project.ForceFiles.GetEnumerator();
                        if (enumerator.MoveNext())
                        {
                            do
                            {
                                CForceFile current = enumerator.Current;
                                int robotNumber = current.RobotNumber;
                                // Files with robot number 0 are listed for every robot; others are
                                // listed only for the current robot. If several are marked
                                // default, the last one listed wins.
                                if (robotNumber == 0 || robotNumber == this.AppMain.Robots.CurrRobotNum)
                                {
                                    this.cmbForceFile.Items.Add(current.FileName);
                                    this.cmbJogForceFile.Items.Add(current.FileName);
                                    if (current.IsDefault)
                                    {
                                        defaultFile = current.FileName;
                                    }
                                }
                            }
                            while (enumerator.MoveNext());
                        }
                        if (this.cmbForceFile.Items.Count > 0)
                        {
                            // The previous name is matched case-insensitively; if it no longer
                            // exists, SelectedIndex stays below 0 and the fallback below runs.
                            if (text.Length > 0)
                            {
                                for (int index = 0; index < this.cmbForceFile.Items.Count; index++)
                                {
                                    if (string.Compare((string)this.cmbForceFile.Items[index], text, true) == 0)
                                    {
                                        this.cmbForceFile.SelectedIndex = index;
                                        this.cmbJogForceFile.SelectedIndex = index;
                                        break;
                                    }
                                }
                            }
                            if (this.cmbForceFile.SelectedIndex < 0)
                            {
                                // The fallback selects the default file if there is one, otherwise
                                // the first file. A default name was added above, so the search
                                // finds it.
                                if (defaultFile == null)
                                {
                                    this.cmbForceFile.SelectedIndex = 0;
                                    this.cmbJogForceFile.SelectedIndex = 0;
                                }
                                else
                                {
                                    for (int index = 0; index < this.cmbForceFile.Items.Count; index++)
                                    {
                                        if (string.Compare((string)this.cmbForceFile.Items[index], defaultFile, true) == 0)
                                        {
                                            this.cmbForceFile.SelectedIndex = index;
                                            this.cmbJogForceFile.SelectedIndex = index;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // A fresh file list counts as unchanged.
                        this.m_forceChanged = false;
                    }
                    else
                    {
                        // When the tab is hidden, the open force file is closed and released, so
                        // ForceFile returns null afterwards.
                        this.tabRobotManager.Tabs[3].Visible = false;
                        if (this.m_currForceFile != null)
                        {
                            this.m_currForceFile.Close();
                            this.m_currForceFile.IsOpenInRobotManager = false;
                            this.m_currForceFile = null;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows force sensor tab 15 when force is enabled, a sensor exists and RC713 is supported,
        /// then reads the sensor and fills the offset and calibration boxes.
        /// </summary>
        public void InitForceSensorTab()
        {
            // The current m_loading value is saved and restored afterwards rather than cleared, so
            // a call made during loading leaves it set.
            bool loading = this.m_loading;
            // All values are shown with three decimals, so 12.3456 is displayed as "12.346".
            string format = "0.000";
            switch (this.Mode)
            {
                case 2:
                case 3:
                    break;
                default:
                    // The calibration position group is hidden in every mode except 2 and 3, even
                    // when the tab is shown.
                    this.gboxCalPos.Visible = false;
                    if (this.AppMain.ForceGuide.Enabled && this.Robot.HasForceSensor && this.AppMain.Controller.SupportedVersions.RC713 && (this.Mode != 1 || this.AppMain.Project.OprRobotMgr.Tabs[15]))
                    {
                        this.m_loading = true;
                        this.tabRobotManager.Tabs[15].Visible = true;
                        this.lblForceSensor.Text = string.Format(CCaptions.GetCaption(4077), this.Robot.ForceSensor.Number);
                        // Read refreshes the sensor data before the flange offsets and calibration
                        // values are copied into the text boxes.
                        this.Robot.ForceSensor.Read();
                        float flangeOffsetX = this.Robot.ForceSensor.FlangeOffsetX;
                        this.txtFlangeX.Text = flangeOffsetX.ToString(format);
                        float flangeOffsetY = this.Robot.ForceSensor.FlangeOffsetY;
                        this.txtFlangeY.Text = flangeOffsetY.ToString(format);
                        float flangeOffsetZ = this.Robot.ForceSensor.FlangeOffsetZ;
                        this.txtFlangeZ.Text = flangeOffsetZ.ToString(format);
                        float flangeOffsetU = this.Robot.ForceSensor.FlangeOffsetU;
                        this.txtFlangeU.Text = flangeOffsetU.ToString(format);
                        float flangeOffsetV = this.Robot.ForceSensor.FlangeOffsetV;
                        this.txtFlangeV.Text = flangeOffsetV.ToString(format);
                        float flangeOffsetW = this.Robot.ForceSensor.FlangeOffsetW;
                        this.txtFlangeW.Text = flangeOffsetW.ToString(format);
                        float calPosU = this.Robot.ForceSensor.CalPosU;
                        this.txtCalPosU.Text = calPosU.ToString(format);
                        float calPosV = this.Robot.ForceSensor.CalPosV;
                        this.txtCalPosV.Text = calPosV.ToString(format);
                        float calPosW = this.Robot.ForceSensor.CalPosW;
                        this.txtCalPosW.Text = calPosW.ToString(format);
                        this.m_loading = loading;
                    }
                    else
                    {
                        this.tabRobotManager.Tabs[15].Visible = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets up the points tab: one-time layout and edit rights, a grid layout that matches the
        /// robot, and a point file list with the previous or default file selected.
        /// </summary>
        public void InitPointsTab()
        {
            // Modes 2 and 3 skip this setup entirely unless jog commands are shown.
            if (!this.m_showJogCommands && (this.Mode == 2 || this.Mode == 3))
            {
                return;
            }
            this.chkShowDefinedPoints.Visible = false;
            // Layout and permissions are applied only during loading; later calls keep them.
            if (this.m_loading)
            {
                switch (ecCore.LangID)
                {
                    case 1:
                        this.cmbPointFile.Left = 116;
                        this.btnRestorePoints.Left = 488;
                        this.btnSavePoints.Left = 384;
                        break;
                    case 2:
                        this.cmbPointFile.Left = 88;
                        this.btnSavePoints.Left = 376;
                        this.btnRestorePoints.Left = 480;
                        this.btnRestorePoints.Width = 94;
                        break;
                    case 3:
                        this.cmbPointFile.Left = 90;
                        this.btnDeleteAllPoints.Width = 110;
                        break;
                    case 4:
                    case 5:
                        this.cmbPointFile.Left = 84;
                        break;
                }
                this.dgPoints.NumberCaption = CCaptions.GetCaption(543);
                if (this.Mode == 1)
                {
                    CProject project = this.AppMain.Project;
                    // In Mode 1 the grid is editable only when the operator settings allow editing
                    // and the project is not read-only. Other modes need the EditPoints right
                    // instead, and deleting is allowed exactly when editing is.
                    this.dgPoints.ReadOnly = (!(project.OprRobotMgr.AllowEditPoints && !project.ReadOnly));
                    this.dgPoints.AllowDeletePoint = this.AppMain.Project.OprRobotMgr.AllowDeletePoints;
                }
                else
                {
                    ecCore appMain = this.AppMain;
                    this.dgPoints.ReadOnly = (!(!appMain.Project.ReadOnly && appMain.Security.UserHasRight(EUserRights.EditPoints, true)));
                    this.dgPoints.AllowDeletePoint = !this.dgPoints.ReadOnly;
                }
            }
            SolneLinType type = this.Robot.Type;
            // The robot type number chooses the grid's display mode; any type not listed falls
            // back to Scara.
            switch ((int)type)
            {
                case 1:
                    this.dgPoints.DisplayMode = EDisplayModes.Joint;
                    break;
                case 2:
                    this.dgPoints.DisplayMode = EDisplayModes.Cartesian;
                    break;
                case 5:
                    this.dgPoints.DisplayMode = EDisplayModes.SixAxis;
                    break;
                case 6:
                    this.dgPoints.DisplayMode = EDisplayModes.Scara;
                    break;
                case 7:
                    this.dgPoints.DisplayMode = EDisplayModes.N;
                    break;
                case 8:
                    this.dgPoints.DisplayMode = EDisplayModes.SevenAxis;
                    break;
                default:
                    this.dgPoints.DisplayMode = EDisplayModes.Scara;
                    break;
            }
            // The R, S and T columns follow whether joints 6, 7 and 8 are installed.
            this.dgPoints.ShowR = this.Robot.Joints[6].Installed;
            this.dgPoints.ShowS = this.Robot.Joints[7].Installed;
            this.dgPoints.ShowT = this.Robot.Joints[8].Installed;
            this.dgPoints.NumberOfJoints = this.Robot.NumOfJoints;
            this.dgPoints.UpdateDisplay();
            int rowIndex = 0;
            string bstrPoints;
            string defaultFile = null;
            // After loading, the file to select again comes from the current robot's stored point
            // file. The active row is kept only if that file is the one already shown, and
            // otherwise starts at 0.
            if (this.m_loaded)
            {
                bstrPoints = this.AppMain.Robots.CurrRobot.RobotMgrPointFile;
                if (bstrPoints == this.cmbPointFile.Text)
                {
                    rowIndex = this.dgPoints.ActiveRowIndex;
                }
            }
            else
            {
                bstrPoints = "";
                rowIndex = 0;
            }
            this.cmbPointFile.Items.Clear();
            this.cmbJogPointFile.Items.Clear();
            // Sorted is set before filling, as in InitForceTab, so both point combos share
            // indexes.
            this.cmbPointFile.Sorted = true;
            this.cmbJogPointFile.Sorted = true;
            IEnumerator<CPointFile> enumerator = this.AppMain.Project.PointFiles.GetEnumerator();
            if (enumerator.MoveNext())
            {
                do
                {
                    CPointFile current = enumerator.Current;
                    int robotNumber = current.RobotNumber;
                    if (robotNumber == 0 || robotNumber == this.AppMain.Robots.CurrRobotNum)
                    {
                        this.cmbPointFile.Items.Add(current.FileName);
                        this.cmbJogPointFile.Items.Add(current.FileName);
                        if (current.IsDefault)
                        {
                            defaultFile = current.FileName;
                        }
                    }
                }
                while (enumerator.MoveNext());
            }
            if (this.cmbPointFile.Items.Count > 0)
            {
                if (bstrPoints.Length > 0)
                {
                    for (int index = 0; index < this.cmbPointFile.Items.Count; index++)
                    {
                        // A case-insensitive match selects the file in both combos and restores
                        // the saved row.
                        if (string.Compare((string)this.cmbPointFile.Items[index], bstrPoints, true) == 0)
                        {
                            this.cmbPointFile.SelectedIndex = index;
                            this.cmbJogPointFile.SelectedIndex = index;
                            this.dgPoints.ActiveRowIndex = rowIndex;
                            break;
                        }
                    }
                }
                if (this.cmbPointFile.SelectedIndex < 0)
                {
                    // With no match, the default point file is selected, or the first file if none
                    // is marked default.
                    if (defaultFile == null)
                    {
                        this.cmbPointFile.SelectedIndex = 0;
                        this.cmbJogPointFile.SelectedIndex = 0;
                    }
                    else
                    {
                        for (int index = 0; index < this.cmbPointFile.Items.Count; index++)
                        {
                            if (string.Compare((string)this.cmbPointFile.Items[index], defaultFile, true) == 0)
                            {
                                this.cmbPointFile.SelectedIndex = index;
                                this.cmbJogPointFile.SelectedIndex = index;
                                break;
                            }
                        }
                    }
                }
            }
            // Delete-all is enabled only when points exist and the grid is editable; the points
            // are then marked as unchanged.
            this.btnDeleteAllPoints.Enabled = (this.dgPoints.PointsDefined && !this.dgPoints.ReadOnly);
            this.m_pointsChanged = false;
        }

        /// <summary>
        /// Hides the base IsTabVisible and reports the Visible flag of the tab at tabIndex.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public new bool IsTabVisible(int tabIndex)
        {
            return this.tabRobotManager.Tabs[tabIndex].Visible;
        }
    }
}

/*
 * Provides a debug log window whose editor control holds the session log, with switches that
 * simulate controller conditions. The EStop and Safeguard switch handlers write a flag on
 * AppMain.Controller, and every switch handler queues commands on AppMain.CmdQue, so AppMain must
 * be assigned before any switch changes. A user close only hides the form. Any other close writes
 * the log text to a timestamped file, but only when a machine registry setting enables it. At load
 * the form is scaled, then placed at the top right of the primary screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace beldaTo
{
    /// <summary>
    /// Debug log window with test switches that simulate controller states; closing it by the user
    /// only hides it, so the log text survives.
    /// </summary>
    internal class frmDebug : Form
    {
        private CheckBox chkTeach;
        private CheckBox chkSafeguard;
        private Timer timer1;
        /// <summary>
        /// Public editor control that holds the log; its Text is what the close handler writes to
        /// disk, and the Clear button empties it.
        /// </summary>
        public AxProgEdit70.AxProgedit txtDebug;
        private CheckBox chkTestMode;
        private CheckBox chkEstop;
        private beldaNor.ecPanel panDebug;
        private beldaNor.ecButton btnClear;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Supplies Controller and CmdQue to every switch handler; a switch change while this is
        /// null throws.
        /// </summary>
        public ecCore AppMain;

        private static frmDebug m_theForm;
        private static bool m_init = false;
        /// <summary>
        /// Written only when Test Mode is checked and read when it is unchecked. The box starts
        /// unchecked and CheckedChanged fires only on a change, so every restore follows a save.
        /// </summary>
        private CController.EOperationMode m_savedOperationMode;
        public frmDebug()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel is docked to the top at 44 pixels and the editor fills the rest, so the layout
        /// follows the form when the load handler resizes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDebug));
            this.panDebug = new beldaNor.ecPanel();
            this.chkTeach = new System.Windows.Forms.CheckBox();
            this.chkSafeguard = new System.Windows.Forms.CheckBox();
            this.chkEstop = new System.Windows.Forms.CheckBox();
            this.btnClear = new beldaNor.ecButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.txtDebug = new AxProgEdit70.AxProgedit();
            this.chkTestMode = new System.Windows.Forms.CheckBox();
            this.panDebug.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDebug)).BeginInit();
            this.SuspendLayout();
            // 
            // panDebug
            // 
            this.panDebug.Controls.Add(this.chkTestMode);
            this.panDebug.Controls.Add(this.chkTeach);
            this.panDebug.Controls.Add(this.chkSafeguard);
            this.panDebug.Controls.Add(this.chkEstop);
            this.panDebug.Controls.Add(this.btnClear);
            this.panDebug.Dock = System.Windows.Forms.DockStyle.Top;
            this.panDebug.Location = new System.Drawing.Point(0, 0);
            this.panDebug.Name = "panDebug";
            this.panDebug.Size = new System.Drawing.Size(549, 44);
            this.panDebug.TabIndex = 0;
            // 
            // chkTeach
            // 
            this.chkTeach.AutoSize = true;
            this.chkTeach.Location = new System.Drawing.Point(280, 16);
            this.chkTeach.Name = "chkTeach";
            this.chkTeach.Size = new System.Drawing.Size(87, 17);
            this.chkTeach.TabIndex = 3;
            this.chkTeach.Text = "Teach Mode";
            this.chkTeach.UseVisualStyleBackColor = true;
            this.chkTeach.CheckedChanged += new System.EventHandler(this.chkTeach_CheckedChanged);
            // 
            // chkSafeguard
            // 
            this.chkSafeguard.AutoSize = true;
            this.chkSafeguard.Location = new System.Drawing.Point(188, 16);
            this.chkSafeguard.Name = "chkSafeguard";
            this.chkSafeguard.Size = new System.Drawing.Size(75, 17);
            this.chkSafeguard.TabIndex = 2;
            this.chkSafeguard.Text = "Safeguard";
            this.chkSafeguard.UseVisualStyleBackColor = true;
            this.chkSafeguard.CheckedChanged += new System.EventHandler(this.chkSafeguard_CheckedChanged);
            // 
            // chkEstop
            // 
            this.chkEstop.AutoSize = true;
            this.chkEstop.Location = new System.Drawing.Point(116, 16);
            this.chkEstop.Name = "chkEstop";
            this.chkEstop.Size = new System.Drawing.Size(55, 17);
            this.chkEstop.TabIndex = 1;
            this.chkEstop.Text = "EStop";
            this.chkEstop.UseVisualStyleBackColor = true;
            this.chkEstop.CheckedChanged += new System.EventHandler(this.chkEstop_CheckedChanged);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(12, 8);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(76, 28);
            this.btnClear.TabIndex = 0;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // txtDebug
            // 
            this.txtDebug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDebug.Location = new System.Drawing.Point(0, 44);
            this.txtDebug.Name = "txtDebug";
            this.txtDebug.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("txtDebug.OcxState")));
            this.txtDebug.Size = new System.Drawing.Size(549, 419);
            this.txtDebug.TabIndex = 1;
            // 
            // chkTestMode
            // 
            this.chkTestMode.AutoSize = true;
            this.chkTestMode.Location = new System.Drawing.Point(380, 16);
            this.chkTestMode.Name = "chkTestMode";
            this.chkTestMode.Size = new System.Drawing.Size(77, 17);
            this.chkTestMode.TabIndex = 4;
            this.chkTestMode.Text = "Test Mode";
            this.chkTestMode.UseVisualStyleBackColor = true;
            this.chkTestMode.CheckedChanged += new System.EventHandler(this.chkTestMode_CheckedChanged);
            // 
            // frmDebug
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(549, 463);
            this.Controls.Add(this.txtDebug);
            this.Controls.Add(this.panDebug);
            this.MaximizeBox = false;
            this.Name = "frmDebug";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MIVOLIX RC+ 7.0 Debug";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDebug_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDebug_FormClosed);
            this.Load += new System.EventHandler(this.frmDebug_Load);
            this.panDebug.ResumeLayout(false);
            this.panDebug.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDebug)).EndInit();
            this.ResumeLayout(false);
        }

        private void frmDebug_Load(object sender, EventArgs e)
        {
            // Gives the same title text the designer sets.
            Text = string.Format("{0} Debug", "MIVOLIX RC+ 7.0");
            txtDebug.MarginIndicator = false;
            // Only the Test Mode switch stays visible.
            chkTeach.Visible = false;
            chkEstop.Visible = false;
            chkSafeguard.Visible = false;
            // Scaling runs first because the position below uses the scaled Width.
            beldaNor.Utils.MyPerformScaling(this);

            //Set the position to the top right
            Rectangle workingRectangle = Screen.PrimaryScreen.Bounds;
            // Right-aligns the form: a 1920-pixel-wide screen and a 549-pixel form give Left =
            // 1371.
            this.Left = workingRectangle.Right - this.Width;
            this.Top = 0;
            // Bounds covers the whole primary screen, taskbar included, so the height below is a
            // share of the full screen height.
            workingRectangle = Screen.PrimaryScreen.Bounds;
            // Three quarters of the screen height, e.g. 1080 gives 810.
            this.Height = (int)(workingRectangle.Height * 0.75);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Only the displayed text is cleared, so a later save on close writes just the lines
            // added after this.
            txtDebug.DeleteAllLines();
        }

        private void frmDebug_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling a user close keeps this instance alive so it can be shown again with
                // its log intact; any other close reason, such as application exit, falls through
                // to the optional save.
                e.Cancel = true;
                this.Hide();
            }
            else
            {
                // Defaults to false, so the log is written only when the registry setting is
                // present and true.
                bool autoSave = beldaNor.Utils.GetMachineRegistryValue("Misc", "SaveSessionDebugLog", false);
                if (autoSave)
                {
                    DateTime now;
                    string logFolder;
                    string logPath;

                    // The Debug subfolder under the application path is created on first use, so
                    // the StreamWriter below always has an existing directory.
                    logFolder = ecCore.AppDriveAndPath + @"\Debug";

                    if (!Directory.Exists(logFolder))
                        Directory.CreateDirectory(logFolder);

                    now = DateTime.Now;
                    // Month and day are not zero-padded and the time is 24-hour HHmmss. Two saves
                    // in the same second get the same name, and StreamWriter overwrites the older
                    // file.
                    logPath = logFolder + string.Format(@"\debug_{0}_{1}_{2}_{3}.txt", now.Year, now.Month, now.Day, now.ToString("HHmmss"));
                    // The file is written as one block from the editor's current text, then closed
                    // to flush it.
                    StreamWriter sw = new StreamWriter(logPath);
                    sw.Write(txtDebug.Text);
                    sw.Close();
                }
            }
        }

        private void frmDebug_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void txtDebug_KeyPressEvent(object sender, AxProgEdit70._DProgeditEvents_KeyPressEvent e)
        {
            // Key code 3 is Ctrl+C.
            if (e.keyAscii == 3)
                txtDebug.CopySelection();
        }

        private void chkEstop_CheckedChanged(object sender, EventArgs e)
        {
            //EstopOn
            CController.ControllerEventArgs eventData = new CController.ControllerEventArgs();
            // The controller flag is updated before any command is queued for this change.
            AppMain.Controller.EstopOn = chkEstop.Checked;
            // Commands go out in this order: the main estop and safeguard display refresh, then
            // the SpelCom event with its text, then the controller event.
            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.UpdateMainEstopSafeguard);
            if (chkEstop.Checked)
            {
                AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.SpelComEvent, ecSpelCom.SpelEvent.EstopOn, "ESTOP ON");
                eventData.EventID = CController.EControllerEvent.EStopOn;
            }
            else
            {
                AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.SpelComEvent, ecSpelCom.SpelEvent.EstopOff, "ESTOP OFF");
                eventData.EventID = CController.EControllerEvent.EStopOff;
            }
            // Both branches set EventID first, so the queued controller event always carries
            // EStopOn or EStopOff.
            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.ControllerEvent, eventData);
        }

        private void chkSafeguard_CheckedChanged(object sender, EventArgs e)
        {
            //SafeguardOpen
            CController.ControllerEventArgs eventData = new CController.ControllerEventArgs();
            // Mirrors the EStop handler, with the same three commands in the same queue order.
            // Here EventID is set before the SpelCom command rather than after, which does not
            // change what is queued.
            AppMain.Controller.SafeguardOn = chkSafeguard.Checked;
            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.UpdateMainEstopSafeguard);
            if (chkSafeguard.Checked)
            {
                eventData.EventID = CController.EControllerEvent.SafeguardOpened;
                AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.SpelComEvent, ecSpelCom.SpelEvent.SafeguardOpen, "SAFEGUARD OPEN");
            }
            else
            {
                eventData.EventID = CController.EControllerEvent.SafeguardClosed;
                AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.SpelComEvent, ecSpelCom.SpelEvent.SafeguardClose, "SAFEGUARD CLOSE");
            }
            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.ControllerEvent, eventData);
        }

        /// <summary>
        /// Has no body, so toggling this switch has no effect.
        /// </summary>
        private void chkTeach_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Has no body, so a tick does nothing.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {

        }

        private void chkTestMode_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTestMode.Checked)
            {
                CController controller1 = AppMain.Controller;
                // Keeps the mode in force before switching to Test, so unchecking restores it
                // rather than a fixed mode.
                m_savedOperationMode = controller1.OperationMode;
                controller1.DebugSetOperationMode(CController.EOperationMode.Test);
            }
            else
            {
                // Brings back the mode saved at the last check, whatever it was, so a mode change
                // made while Test was active is overwritten.
                AppMain.Controller.DebugSetOperationMode(m_savedOperationMode);
            }

            CController.ControllerEventArgs eventData = new CController.ControllerEventArgs();
            // Queued in both directions so listeners see the switch into Test and the restore.
            eventData.EventID = CController.EControllerEvent.OperationModeChanged;
            AppMain.CmdQue.AddCmd(CGuiCmdQue.EGuiCmds.ControllerEvent, eventData);
        }
    }
}

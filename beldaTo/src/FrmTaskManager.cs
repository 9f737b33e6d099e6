/*
 * Shows a grid of controller tasks (numbered task indexes 1–48 plus eleven trap tasks, 49–59) and
 * lets the user halt, resume, quit, pause, continue or stop them. Load builds the grid and sets
 * the buttons from the controller state. ProcessControllerEvent and Update then keep the buttons
 * and the status columns current. RowToTaskIndex converts a grid row back to a task index for
 * every per-task action, because background-task rows may be left out of the grid. Window geometry
 * is written to the project's TaskMgrWindow on move and resize. Closing is routed through the GUI
 * command queue before the form really closes or hides.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using beldaNor;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
namespace beldaTo
{
    internal partial class frmTaskManager : Form
    {
        /// <summary>
        /// Window handle of an owner form; 0 means no owner. Load reads it: 0 brings the form to
        /// the foreground when an event form exists, anything else is passed to SetWindowLong with
        /// this form's handle.
        /// </summary>
        public int OwnerHwnd;
        private UltraGrid dgTasks;
        private ecButton btnHalt;
        private ecButton btnResume;
        private ecButton btnQuit;
        private ecButton btnPause;
        private ecButton btnContinue;
        private ecButton btnStop;
        /// <summary>
        /// Set on the first user close, which is then cancelled and queued as a TaskMgrClose
        /// command; the next user close while set either hides the form or lets it close.
        /// </summary>
        private bool m_closing;
        /// <summary>
        /// Backing table for dgTasks. Row order matches the task indexes kept by InitTaskGrid, so
        /// Update and RowToTaskIndex depend on the same skip rule.
        /// </summary>
        private DataTable m_dataTable;
        /// <summary>
        /// True from construction until the end of Load, so the Move and Resize handlers don't
        /// overwrite the saved window geometry while the form is being placed.
        /// </summary>
        private bool m_loading;
        /// <summary>
        /// When true, a repeated user close lets the form actually close instead of hiding it; also
        /// sent as Param1 of the queued close command.
        /// </summary>
        private bool m_unloading;
        private System.ComponentModel.Container components;
        public ecCore AppMain;
        /// <summary>
        /// Must be assigned before the form closes, since FormClosed calls SetClosed on it
        /// unconditionally.
        /// </summary>
        public CTaskManager TaskManager;
        /// <summary>
        /// Created in Load; holds the right-click popup with the single "btnGotoLine" tool handled
        /// by tbarMgr_ToolClick.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager m_tbarMgr;

        #region "Constructor"

        public frmTaskManager(ecCore appMain)
        {
            // If InitializeComponent throws, success stays false and the finally block releases
            // the partly built form before the exception propagates.
            bool success = false;

            try
            {
                AppMain = appMain;
                OwnerHwnd = 0;
                m_loading = true;
                InitializeComponent();
                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion

        #region "Destructor"

        // Overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed first; base.Dispose sits in a finally so the
            // form itself is still released if that throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region "Designer"

        /// <summary>
        /// Builds the grid and six buttons at fixed design positions; Resize later moves them. All
        /// six buttons start disabled, and Load or the event handlers enable them as the controller
        /// state allows.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTaskManager));
            dgTasks = new UltraGrid();
            btnHalt = new ecButton();
            btnResume = new ecButton();
            btnQuit = new ecButton();
            btnPause = new ecButton();
            btnContinue = new ecButton();
            btnStop = new ecButton();
            ((System.ComponentModel.ISupportInitialize)dgTasks).BeginInit();
            SuspendLayout();
            //
            // dgTasks
            //
            appearance1.BackColor = SystemColors.Window;
            appearance1.BorderColor = SystemColors.InactiveCaption;
            dgTasks.DisplayLayout.Appearance = appearance1;
            dgTasks.DisplayLayout.BorderStyle = UIElementBorderStyle.Solid;
            dgTasks.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
            appearance2.BackColor = SystemColors.ActiveBorder;
            appearance2.BackColor2 = SystemColors.ControlDark;
            appearance2.BackGradientStyle = GradientStyle.Vertical;
            appearance2.BorderColor = SystemColors.Window;
            dgTasks.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = SystemColors.GrayText;
            dgTasks.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            dgTasks.DisplayLayout.GroupByBox.BorderStyle = UIElementBorderStyle.Solid;
            appearance4.BackColor = SystemColors.ControlLightLight;
            appearance4.BackColor2 = SystemColors.Control;
            appearance4.BackGradientStyle = GradientStyle.Horizontal;
            appearance4.ForeColor = SystemColors.GrayText;
            dgTasks.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            appearance5.BackColor = SystemColors.Window;
            appearance5.ForeColor = SystemColors.ControlText;
            dgTasks.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = SystemColors.Highlight;
            appearance6.ForeColor = SystemColors.HighlightText;
            dgTasks.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            dgTasks.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
            dgTasks.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
            appearance7.BackColor = SystemColors.Window;
            dgTasks.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = Color.Silver;
            appearance8.TextTrimming = TextTrimming.EllipsisCharacter;
            dgTasks.DisplayLayout.Override.CellAppearance = appearance8;
            dgTasks.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = SystemColors.Control;
            appearance9.BackColor2 = SystemColors.ControlDark;
            appearance9.BackGradientAlignment = GradientAlignment.Element;
            appearance9.BackGradientStyle = GradientStyle.Horizontal;
            appearance9.BorderColor = SystemColors.Window;
            dgTasks.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            dgTasks.DisplayLayout.Override.HeaderAppearance = appearance10;
            dgTasks.DisplayLayout.Override.HeaderStyle = HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = SystemColors.Window;
            appearance11.BorderColor = Color.Silver;
            dgTasks.DisplayLayout.Override.RowAppearance = appearance11;
            appearance12.BackColor = SystemColors.ControlLight;
            dgTasks.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            dgTasks.Font = new Font("Microsoft Sans Serif", 8.25f);
            dgTasks.Location = new Point(8, 8);
            dgTasks.Name = "dgTasks";
            dgTasks.Size = new Size(310, 204);
            dgTasks.TabIndex = 0;
            dgTasks.Text = "ultraGrid2";
            dgTasks.MouseDown += dgTasks_MouseDown;
            dgTasks.AfterRowActivate += dgTasks_AfterRowActivate;
            //
            // btnHalt
            //
            btnHalt.CaptionID = 2308;
            btnHalt.Enabled = false;
            btnHalt.Location = new Point(324, 8);
            btnHalt.Name = "btnHalt";
            btnHalt.Size = new Size(80, 24);
            btnHalt.TabIndex = 1;
            btnHalt.Text = "Halt";
            btnHalt.UseVisualStyleBackColor = true;
            btnHalt.Click += btnHalt_Click;
            //
            // btnResume
            //
            btnResume.CaptionID = 2309;
            btnResume.Enabled = false;
            btnResume.Location = new Point(324, 44);
            btnResume.Name = "btnResume";
            btnResume.Size = new Size(80, 24);
            btnResume.TabIndex = 2;
            btnResume.Text = "Resume";
            btnResume.UseVisualStyleBackColor = true;
            btnResume.Click += btnResume_Click;
            //
            // btnQuit
            //
            btnQuit.CaptionID = 2310;
            btnQuit.Enabled = false;
            btnQuit.Location = new Point(324, 80);
            btnQuit.Name = "btnQuit";
            btnQuit.Size = new Size(80, 24);
            btnQuit.TabIndex = 3;
            btnQuit.Text = "Quit";
            btnQuit.UseVisualStyleBackColor = true;
            btnQuit.Click += btnQuit_Click;
            //
            // btnPause
            //
            btnPause.CaptionID = 2311;
            btnPause.Enabled = false;
            btnPause.Location = new Point(324, 116);
            btnPause.Name = "btnPause";
            btnPause.Size = new Size(80, 24);
            btnPause.TabIndex = 4;
            btnPause.Text = "Pause";
            btnPause.UseVisualStyleBackColor = true;
            btnPause.Click += btnPause_Click;
            //
            // btnContinue
            //
            btnContinue.CaptionID = 21;
            btnContinue.Enabled = false;
            btnContinue.Location = new Point(324, 152);
            btnContinue.Name = "btnContinue";
            btnContinue.Size = new Size(80, 24);
            btnContinue.TabIndex = 5;
            btnContinue.Text = "Continue";
            btnContinue.UseVisualStyleBackColor = true;
            btnContinue.Click += btnContinue_Click;
            //
            // btnStop
            //
            btnStop.CaptionID = 41;
            btnStop.Enabled = false;
            btnStop.Location = new Point(324, 188);
            btnStop.Name = "btnStop";
            btnStop.Size = new Size(80, 24);
            btnStop.TabIndex = 6;
            btnStop.Text = "Stop";
            btnStop.UseVisualStyleBackColor = true;
            btnStop.Click += btnStop_Click;
            //
            // frmTaskManager
            //
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(462, 220);
            Controls.Add(btnStop);
            Controls.Add(btnContinue);
            Controls.Add(btnPause);
            Controls.Add(btnQuit);
            Controls.Add(btnResume);
            Controls.Add(btnHalt);
            Controls.Add(dgTasks);
            HelpButton = true;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MaximumSize = new Size(970, 2000);
            MinimizeBox = false;
            MinimumSize = new Size(420, 254);
            Name = "frmTaskManager";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Task Manager";
            Load += frmTaskManager_Load;
            HelpButtonClicked += frmTaskManager_HelpButtonClicked;
            Activated += frmTaskManager_Activated;
            FormClosed += frmTaskManager_FormClosed;
            Move += frmTaskManager_Move;
            FormClosing += frmTaskManager_FormClosing;
            Resize += frmTaskManager_Resize;
            HelpRequested += frmTaskManager_HelpRequested;
            ((System.ComponentModel.ISupportInitialize)dgTasks).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Creates the nine string columns, binds them to dgTasks, sets widths, captions and
        /// read-only activation, then adds one row per shown task with only the Task cell filled.
        /// Other columns are filled by Update.
        /// </summary>
        private void InitTaskGrid()
        {
            UltraGridBand tmpBand;
            UltraGridColumn tmpCol;
            Infragistics.Win.Appearance tmpApp = new();
            Infragistics.Win.Appearance tmpRowHdrApp = new();

            Utils.InitGridAppearance(dgTasks);
            // Column order here is relied on by Columns[0]..Columns[8] below and by the column
            // names Update writes to.
            m_dataTable = new("TableTasks");
            m_dataTable.Columns.Add(new DataColumn("Task", typeof(string)));
            m_dataTable.Columns.Add(new DataColumn("Name", typeof(string)));
            m_dataTable.Columns.Add(new DataColumn("Status", typeof(string)));
            m_dataTable.Columns.Add(new DataColumn("Type", typeof(string)));
            m_dataTable.Columns.Add(new DataColumn("Line", typeof(string)));
            m_dataTable.Columns.Add(new DataColumn("Function", typeof(string)));
            m_dataTable.Columns.Add(new DataColumn("Program", typeof(string)));
            m_dataTable.Columns.Add(new DataColumn("Start", typeof(string)));
            m_dataTable.Columns.Add(new DataColumn("CPU", typeof(string)));

            dgTasks.DataSource = m_dataTable;

            tmpBand = dgTasks.DisplayLayout.Bands[0];

            tmpCol = tmpBand.Columns[0];
            tmpRowHdrApp.TextHAlign = HAlign.Center;
            tmpRowHdrApp.TextVAlign = VAlign.Middle;
            tmpApp.TextHAlign = HAlign.Left;
            tmpApp.TextVAlign = VAlign.Middle;
            tmpCol.CellAppearance = tmpApp;
            // Widths go through Utils.ScaleX except the CPU column, which is set to a fixed 40.
            tmpCol.Width = Utils.ScaleX(98);
            tmpCol.CellActivation = Activation.NoEdit;
            tmpCol.Header.Caption = CCaptions.GetCaption(1613);

            tmpCol = tmpBand.Columns[1];
            // The Name column is 10 units wider when LangID is 1 (170 against 160 before scaling).
            if (ecCore.LangID == 1)
            {
                tmpCol.Width = Utils.ScaleX(170);
            }
            else
            {
                tmpCol.Width = Utils.ScaleX(160);
            }
            tmpCol.CellAppearance = tmpApp;
            tmpCol.CellActivation = Activation.NoEdit;
            tmpCol.Header.Caption = CCaptions.GetCaption(1614);

            tmpCol = tmpBand.Columns[2];
            tmpCol.Width = Utils.ScaleX(80);
            tmpCol.CellAppearance = tmpRowHdrApp;
            tmpCol.CellActivation = Activation.NoEdit;
            tmpCol.Header.Caption = CCaptions.GetCaption(1615);

            tmpCol = tmpBand.Columns[3];
            tmpCol.Width = Utils.ScaleX(80);
            tmpCol.CellAppearance = tmpRowHdrApp;
            tmpCol.CellActivation = Activation.NoEdit;
            tmpCol.Header.Caption = CCaptions.GetCaption(3231);

            tmpCol = tmpBand.Columns[4];
            tmpCol.Width = Utils.ScaleX(80);
            tmpCol.CellAppearance = tmpRowHdrApp;
            tmpCol.CellActivation = Activation.NoEdit;
            tmpCol.Header.Caption = CCaptions.GetCaption(1604);

            tmpCol = tmpBand.Columns[5];
            tmpCol.Width = Utils.ScaleX(80);
            tmpCol.CellAppearance = tmpRowHdrApp;
            tmpCol.CellActivation = Activation.NoEdit;
            tmpCol.Header.Caption = CCaptions.GetCaption(2872);

            tmpCol = tmpBand.Columns[6];
            tmpCol.Width = Utils.ScaleX(80);
            tmpCol.CellAppearance = tmpRowHdrApp;
            tmpCol.CellActivation = Activation.NoEdit;
            tmpCol.Header.Caption = CCaptions.GetCaption(2873);

            tmpCol = tmpBand.Columns[7];
            tmpCol.Width = Utils.ScaleX(120);
            tmpCol.CellAppearance = tmpRowHdrApp;
            tmpCol.CellActivation = Activation.NoEdit;
            tmpCol.Header.Caption = CCaptions.GetCaption(1616);
            // The Start column is shown only when the controller reports RC71 in its supported
            // versions.
            tmpCol.Hidden = !AppMain.Controller.SupportedVersions.RC71;

            tmpCol = tmpBand.Columns[8];
            tmpCol.Width = 40;
            tmpCol.CellAppearance = tmpRowHdrApp;
            tmpCol.CellActivation = Activation.NoEdit;
            tmpCol.Header.Caption = "CPU";

            // The centered appearance used for most cells is also applied to all headers,
            // replacing the left alignment set in the designer.
            dgTasks.DisplayLayout.Override.HeaderAppearance = tmpRowHdrApp;
            dgTasks.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            dgTasks.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            dgTasks.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            dgTasks.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
            dgTasks.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
            dgTasks.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            dgTasks.DisplayLayout.Override.SelectTypeRow = SelectType.None;
            dgTasks.DisplayLayout.Override.SelectTypeCell = SelectType.None;
            dgTasks.DisplayLayout.MaxColScrollRegions = 1;
            dgTasks.DisplayLayout.MaxRowScrollRegions = 3;
            dgTasks.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
            Color withBlock = Color.LightYellow;
            dgTasks.DisplayLayout.Override.ActiveRowAppearance.BackColor = withBlock;
            dgTasks.DisplayLayout.Override.ActiveRowAppearance.ForeColor = Color.Black;
            dgTasks.DisplayLayout.Override.ActiveCellAppearance.BackColor = Color.LightYellow;
            dgTasks.DisplayLayout.Override.ActiveCellAppearance.ForeColor = Color.Black;
            dgTasks.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;

            // Same skip rule as Update and RowToTaskIndex: without background-task support, task
            // indexes 33–48 get no row.
            bool BGTasksSupported = AppMain.Controller.AllowBGTasks;

            // TaskCount = 59
            int numRows = 0;
            // Example: with background tasks disallowed, indexes 1–32 fill rows 0–31, 33–48 are
            // skipped, and 49–59 fill rows 32–42, giving 43 rows; with them allowed there are 59
            // rows.
            for (int i = 1; i <= 59; i++)
            {
                if (i >= 33 && !BGTasksSupported && i <= 48)
                    continue;
                DataRow tmpRow = m_dataTable.NewRow();
                tmpRow["Task"] = GetTaskName(i, AppMain.Controller[i].SpelTaskID);
                m_dataTable.Rows.Add(tmpRow);
                // Numbered tasks (index 48 or less) get a centered Task cell, and trap rows
                // (49–59) a left-aligned one. numRows is the grid row just added, not the task
                // index.
                if (i <= 48)
                {
                    dgTasks.Rows[numRows].Cells[0].Appearance = tmpRowHdrApp;
                }
                else
                {
                    dgTasks.Rows[numRows].Cells[0].Appearance = tmpApp;
                }
                numRows += 1;
            }

            // Clears the row activated by the inserts so no task is selected and the per-task
            // buttons stay as set. The height computed here is replaced when Load calls the Resize
            // handler.
            dgTasks.ActiveRow = null;
            dgTasks.Height = Utils.CalcGridHeight(dgTasks);

            int langID = ecCore.LangID;

        }

        /// <summary>
        /// Indexes up to 48 show the controller's task number, not the index. Above 48 the offset
        /// picks a trap label: index 52 gives trapNo 4 and "Trap 4", index 53 gives "Trap Finish",
        /// and index 59 gives "Trap Emergency".
        /// </summary>
        public static string GetTaskName(int taskIndex, int spelTaskNumber)
        {
            string taskName;

            if (taskIndex <= 48)
            {
                taskName = spelTaskNumber.ToString();
            }
            else
            {
                // trapNo is 1 for index 49. Any index above 59 falls to the default and shows the
                // index itself.
                int trapNo = taskIndex - 48;
                switch (trapNo)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        taskName = "Trap " + trapNo.ToString();
                        break;
                    case 5:
                        taskName = "Trap Finish";
                        break;
                    case 6:
                        taskName = "Trap Abort";
                        break;
                    case 7:
                        taskName = "Trap Pause";
                        break;
                    case 8:
                        taskName = "Trap SGOpen";
                        break;
                    case 9:
                        taskName = "Trap SGClose";
                        break;
                    case 10:
                        taskName = "Trap Error";
                        break;
                    case 11:
                        taskName = "Trap Emergency";
                        break;
                    default:
                        taskName = taskIndex.ToString();
                        break;
                }
            }

            return taskName;
        }

        /// <summary>
        /// Records whether the close should really unload before starting the normal close, which
        /// FormClosing then handles; WinForms reports a Close call as UserClosing.
        /// </summary>
        public void Close(bool forceUnload)
        {
            m_unloading = forceUnload;

            Close();
        }

        /// <summary>
        /// Resets the re-entry flag and tells the owning task manager object that the window is
        /// gone.
        /// </summary>
        private void frmTaskManager_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_closing = false;

            TaskManager.SetClosed();
        }

        /// <summary>
        /// Only user closes are intercepted; closes for other reasons, such as application exit, go
        /// through unchanged.
        /// </summary>
        private void frmTaskManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (!m_closing)
                {
                    // The first close is cancelled and handed to the GUI command queue with the
                    // unload flag, so the command handler decides when the window really closes.
                    m_closing = true;
                    AppMain.CmdQue.AddQueCmd(new CGuiCmdQue
                    {
                        Command = CGuiCmdQue.EGuiCmds.TaskMgrClose,
                        Param1 = m_unloading 
                    });
                    e.Cancel = true;
                }
                else if (!m_unloading)
                {
                    // A repeated close without unloading keeps the form alive but hidden and
                    // clears the flag, so a later close queues the command again.
                    e.Cancel = true;
                    Hide();
                    m_closing = false;
                }
            }
        }

        /// <summary>
        /// The order matters: the grid must exist before captions and button states are applied,
        /// and m_loading stays true until positioning and the resize pass are done.
        /// </summary>
        private void frmTaskManager_Load(object sender, EventArgs e)
        {
            m_closing = false;
            m_unloading = false;

            // The close flags are reset above because a hidden form can be loaded again.
            InitTaskGrid();

            CCaptions.LoadCaptions(Controls);
            Text = CCaptions.GetCaption(334);
            // The popup toolbar copies the main form's toolbar style so the context menu looks the
            // same.
            m_tbarMgr = new()
            {
                Style = AppMain.MainForm.tbarMgrMain.Style
            };
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenu = new("menu");
            _ = m_tbarMgr.Tools.Add(popupMenu);
            Infragistics.Win.UltraWinToolbars.ButtonTool tmpButton = new("btnGotoLine");
            tmpButton.SharedProps.Caption = CCaptions.GetCaption(3003);
            _ = m_tbarMgr.Tools.Add(tmpButton);
            _ = popupMenu.Tools.AddTool("btnGotoLine");
            m_tbarMgr.ToolClick += tbarMgr_ToolClick;

            // In monitor mode every run control is disabled. Otherwise the buttons are enabled
            // only when the controller is in Program mode or is driven from the PC, and some task
            // is running.
            CController tmpController = AppMain.Controller;
            if (!tmpController.MonitorMode)
            {
                // If this condition fails, the buttons keep their designer state, which is
                // disabled.
                if ((tmpController.OperationMode == CController.EOperationMode.Program || tmpController.ControlDevice == CController.EControlDevice.PC) && (tmpController.NormalTasksRunning || tmpController.BGTasksRunning))
                {
                    btnStop.Enabled = true;
                    if (tmpController.ControlDevice == CController.EControlDevice.PC)
                    {
                        // Pause and Continue are decided only when the PC is the control device.
                        // Safeguard on disables both, a paused controller allows Continue unless
                        // an error is on, and a running one allows Pause only if pausable tasks
                        // run.
                        if (tmpController.SafeguardOn)
                        {
                            btnPause.Enabled = false;
                            btnContinue.Enabled = false;
                        }
                        else if (tmpController.Paused)
                        {
                            btnPause.Enabled = false;
                            btnContinue.Enabled = !AppMain.Controller.ErrorOn; ;
                        }
                        else
                        {
                            btnPause.Enabled = tmpController.PausableTasksRunning;
                            btnContinue.Enabled = false;
                        }
                    }
                }
            }
            else
            {
                // Halt, Resume and Quit are already disabled from the designer and are enabled
                // later from the selected row.
                btnStop.Enabled = false;
                btnPause.Enabled = false;
                btnContinue.Enabled = false;
            }

            Utils.MyPerformScaling(this);

            // Saved geometry is used only when no GUI event form exists; otherwise the window is
            // just centered on the screen.
            if (AppMain.GUIBuilder.GUI.LastEventForm is null)
            {
                ecCore tmpAppMain = AppMain;
                CProject tmpProject = tmpAppMain.Project;
                SWindow windowInfo;
                if (tmpProject.IsOpen)
                {
                    windowInfo = tmpProject.TaskMgrWindow;
                }
                else
                {
                    windowInfo = null;
                }
                // A saved window with zero or negative width or height counts as missing, as does
                // a closed project.
                if (windowInfo is { Width: > 0, Height: > 0 })
                {
                    Location = new Point(windowInfo.Left, windowInfo.Top);
                    Size = new Size(windowInfo.Width, windowInfo.Height);
                }
                else
                {
                    // Centers on the main form when that is visible, and on the screen otherwise.
                    if (tmpAppMain.MainForm.Visible)
                    {
                        tmpAppMain.CenterOnMainForm(this);
                    }
                    else
                    {
                        Utils.CenterOnScreen(this);
                    }
                }
            }
            else
            {
                Utils.CenterOnScreen(this);
            }

            // Called directly so the buttons and grid fit the final size. It does not save
            // geometry yet because m_loading is still true.
            frmTaskManager_Resize(this, null);

            // With no owner handle, the form is forced to the foreground only when a GUI event
            // form exists. With one, OwnerHwnd is passed to SetWindowLong together with this
            // form's handle.
            if (OwnerHwnd == 0)
            {
                if (AppMain.GUIBuilder.GUI.LastEventForm != null)
                {
                    Utils.SetForegroundWindow((int)Handle);
                }
            }
            else
            {
                _ = Utils.SetWindowLong((int)Handle, -8, OwnerHwnd);
            }


            // From here on, Move and Resize record the window geometry into the project.
            m_loading = false;

        }

        /// <summary>
        /// The help button is cancelled so WinForms doesn't enter its own help mode; the topic is
        /// shown directly.
        /// </summary>
        private void frmTaskManager_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            AppMain.ShowHelp(EHelpID.ToolsTaskMgr);
        }

        private void frmTaskManager_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppMain.ShowHelp(EHelpID.ToolsTaskMgr);
        }

        /// <summary>
        /// Keeps Stop, Pause, Continue and the per-task buttons in line with controller events.
        /// Nothing changes unless the PC is the control device or the controller is in Program
        /// mode.
        /// </summary>
        public void ProcessControllerEvent(CController.ControllerEventArgs e)
        {
            CController tmpController = AppMain.Controller;
            if (tmpController.ControlDevice == CController.EControlDevice.PC || tmpController.OperationMode == CController.EOperationMode.Program)
            {
                switch (e.EventID)
                {
                    case CController.EControllerEvent.mTCtrlScriptQuit:
                    case CController.EControllerEvent.mTCtrlQuit:
                    case CController.EControllerEvent.mTCtrlScriptSelect:
                    case CController.EControllerEvent.mTCtrlSelect:
                        // Selecting or quitting a program resets the per-task buttons and derives
                        // Stop, Pause and Continue from the running tasks. Example: pausable tasks
                        // running and not paused enables Pause and disables Continue.
                        btnStop.Enabled = tmpController.NormalTasksRunning || tmpController.BGTasksRunning;
                        btnPause.Enabled = tmpController.PausableTasksRunning && !tmpController.Paused;
                        btnContinue.Enabled = tmpController.PausableTasksRunning && tmpController.Paused;
                        btnHalt.Enabled = false;
                        btnResume.Enabled = false;
                        btnQuit.Enabled = false;
                        break;
                    // On start from the PC, only Continue can be enabled, and only with neither
                    // safeguard nor error on.
                    case CController.EControllerEvent.mMCtrlStart:
                        if (tmpController.ControlDevice == CController.EControlDevice.PC)
                        {
                            btnPause.Enabled = false;
                            btnContinue.Enabled = !tmpController.SafeguardOn && !tmpController.ErrorOn;
                            btnResume.Enabled = false;
                            btnHalt.Enabled = false;
                        }
                        break;
                    // PC control only: Pause and Continue are recomputed as opposites whenever
                    // pausable tasks run; with none running, both are disabled.
                    case CController.EControllerEvent.tTaskStateChanged:
                        if (tmpController.ControlDevice == CController.EControlDevice.PC)
                        {
                            btnPause.Enabled = tmpController.PausableTasksRunning && !tmpController.Paused;
                            btnContinue.Enabled = tmpController.PausableTasksRunning && tmpController.Paused;
                        }
                        break;
                    // A new task state or a reset disables only Continue.
                    case CController.EControllerEvent.tTaskNewState:
                    case CController.EControllerEvent.mMCtrlReset:
                        btnContinue.Enabled = false;
                        break;
                    case CController.EControllerEvent.tTaskAborted:
                        break;
                    // After a stop event Stop is re-enabled; under PC control, Pause follows
                    // whether pausable tasks run.
                    case CController.EControllerEvent.mMCtrlStop:
                        btnStop.Enabled = true;
                        if (tmpController.ControlDevice == CController.EControlDevice.PC)
                        {
                            btnPause.Enabled = tmpController.PausableTasksRunning;
                        }
                        break;
                    case CController.EControllerEvent.mMCtrlZeroReset:
                        break;
                    case CController.EControllerEvent.mMCtrlEmgError:
                        break;
                    case CController.EControllerEvent.mMCtrlMotorsOff:
                        break;
                    case CController.EControllerEvent.mMCtrlMotorsOn:
                        break;
                    // Under PC control with tasks running, a safeguard error enables Continue only
                    // if the controller is paused.
                    case CController.EControllerEvent.mMCtrlSafeguardError:
                        if (tmpController.TasksRunning && tmpController.ControlDevice == CController.EControlDevice.PC)
                        {
                            btnContinue.Enabled = tmpController.Paused;
                        }
                        break;

                    // These events leave every button unchanged.
                    case CController.EControllerEvent.mErrorCleared:
                    case CController.EControllerEvent.mErrorOccurred:
                    case CController.EControllerEvent.mGuardFailed:
                    case CController.EControllerEvent.mGuardReset:
                    case CController.EControllerEvent.mHomeReturningChanged:
                    case CController.EControllerEvent.mInitial:
                    case CController.EControllerEvent.mMCMasterInvalidated:
                    case CController.EControllerEvent.mMCtrlDebugChanged:
                    case CController.EControllerEvent.mMCtrlDetectError:
                    case CController.EControllerEvent.mMotorsOnChanged:
                    case CController.EControllerEvent.mOperationModeChanged:
                    case CController.EControllerEvent.mPauseChanged:
                    case CController.EControllerEvent.mSetAutoErrorReset:
                    case CController.EControllerEvent.mSetDebug:
                    case CController.EControllerEvent.mSetError:
                    case CController.EControllerEvent.mSetInitial:
                    case CController.EControllerEvent.mSetOrgReturn:
                    case CController.EControllerEvent.mSetPause:
                    case CController.EControllerEvent.mSetPowerOn:
                    case CController.EControllerEvent.mSetProgram:
                    case CController.EControllerEvent.mSetProgramEnable:
                    case CController.EControllerEvent.mSetRun:
                    case CController.EControllerEvent.mSetSafeguardError:
                    case CController.EControllerEvent.mSetSync:
                    case CController.EControllerEvent.mSetTeach:
                    case CController.EControllerEvent.mSetTeach2:
                    case CController.EControllerEvent.mSetTeachLock:
                    case CController.EControllerEvent.mSetVerOK:
                    case CController.EControllerEvent.mSetWarning:
                    case CController.EControllerEvent.mStateChanged:
                    case CController.EControllerEvent.mSysBreakChanged:
                    case CController.EControllerEvent.mTeachLockChanged:
                    case CController.EControllerEvent.tTaskPauseChanged:
                    case CController.EControllerEvent.mCtrlStarting:
                    case CController.EControllerEvent.mCtrlStopping:
                    case CController.EControllerEvent.tBGTaskManuallyAborting:
                        break;
                }
            }
        }

        #endregion

        /// <summary>
        /// Stores position and size in the project's TaskMgrWindow, which Load reads back the next
        /// time the form is shown.
        /// </summary>
        private void frmTaskManager_Move(object sender, EventArgs e)
        {
            if (!m_loading)
            {
                AppMain.Project.TaskMgrWindow.Left = Left;
                AppMain.Project.TaskMgrWindow.Top = Top;
                AppMain.Project.TaskMgrWindow.Width = Width;
                AppMain.Project.TaskMgrWindow.Height = Height;
            }
        }

        // New scaling proc.
        private void frmTaskManager_Resize(object sender, EventArgs e)
        {
            // Keeps the buttons 8 pixels from the right edge. Example at the design size of 462 by
            // 220: newLeft = 462 - 80 - 8 = 374.
            int newLeft = ClientRectangle.Width - btnHalt.Width - 8;
            btnHalt.Left = newLeft;
            btnResume.Left = newLeft;
            btnQuit.Left = newLeft;
            btnPause.Left = newLeft;
            btnContinue.Left = newLeft;
            btnStop.Left = newLeft;
            // Grid fills the height and stops 6 pixels left of the buttons. With the design size
            // and grid origin (8, 8), height = 220 - 8 - 8 = 204 and width = 374 - 8 - 6 = 360.
            int newHeight = ClientRectangle.Height - dgTasks.Top - 8;
            dgTasks.Height = newHeight;
            dgTasks.Width = newLeft - dgTasks.Left - 6;

            // Same geometry save as the Move handler, since a resize can change size without a
            // Move event.
            if (!m_loading)
            {
                AppMain.Project.TaskMgrWindow.Left = Left;
                AppMain.Project.TaskMgrWindow.Top = Top;
                AppMain.Project.TaskMgrWindow.Width = Width;
                AppMain.Project.TaskMgrWindow.Height = Height;
            }

        }

        /// <summary>
        /// Halts only the selected task. Success leaves it resumable or quittable; a nonzero result
        /// is shown as the controller's error message and the buttons stay as they were.
        /// </summary>
        private void btnHalt_Click(object _sender, EventArgs _e)
        {
            // Same task mapping as Quit.
            int t = RowToTaskIndex(dgTasks.ActiveRow.Index);
            // The controller is indexed by task index, and Halt takes that entry's SpelTaskID.
            int errValue = AppMain.Controller.Halt(AppMain.Controller[t].SpelTaskID);
            if (errValue == 0)
            {
                btnHalt.Enabled = false;
                btnResume.Enabled = true;
                btnQuit.Enabled = true;
            }
            else
            {
                _ = Utils.MsgBox(AppMain.Controller.MakeErrMsg(errValue));
            }
        }

        /// <summary>
        /// Shows each task's name, status, line, function and program as the controller reports
        /// them. The rows follow the task indexes as InitTaskGrid laid them out.
        /// </summary>
        public new void Update()
        {
            // Rows are walked in step with task indexes, using the same skip as InitTaskGrid, so
            // row and i stay paired.
            bool BGTasksSupported = AppMain.Controller.AllowBGTasks;
            int row = 0;
            // Also stops when the table runs out of rows.
            for (int i = 1; i <= 59 && row < m_dataTable.Rows.Count; i++)
            {
                if (i >= 33 && !BGTasksSupported && i <= 48)
                    continue;
                DataRow tmpRow = m_dataTable.Rows[row];
                row += 1;
                // A quit task shows blank name, status, line, function and program columns; Task,
                // Type, Start and CPU are not touched here.
                if (AppMain.Controller[i].Status == CController.ETaskStatus.Quit)
                {
                    tmpRow["Name"] = "";
                    tmpRow["Status"] = "";
                    tmpRow["Line"] = "";
                    tmpRow["Function"] = "";
                    tmpRow["Program"] = "";
                    continue;
                }
                string funcName = "", moduleName = "";
                int lineNo = AppMain.Controller[i].LineNumber;
                // Function and program names are looked up only for a positive line number;
                // otherwise both stay empty and the Line cell is blank.
                if (lineNo > 0)
                    AppMain.Parser.GetFuncInfo(AppMain.Controller[i].FuncID, ref funcName, ref moduleName);
                tmpRow["Name"] = AppMain.Controller[i].Name;
                tmpRow["Status"] = AppMain.Controller[i].Status.ToString();
                tmpRow["Line"] = lineNo > 0 ? lineNo.ToString() : "";
                tmpRow["Function"] = funcName;
                tmpRow["Program"] = moduleName;
            }
            // The buttons follow the state of the active task.
            if (dgTasks.ActiveRow != null)
                dgTasks_AfterRowActivate(this, null);
            // Calls Control.Update to repaint invalidated areas after the table changes.
            base.Update();
        }

        /// <summary>
        /// Inverse of the row layout. Example: without background tasks, row 31 gives task 32, but
        /// row 32 gives 33 + 16 = 49, the first trap. With them allowed, row r is task r + 1.
        /// </summary>
        private int RowToTaskIndex(int rowIndex)
        {
            int t = rowIndex + 1;
            if (!AppMain.Controller.AllowBGTasks && t >= 33)
            {
                t += 16;
            }
            return t;
        }

        /// <summary>
        /// Resume is queued rather than called, and passes the task index, not the SpelTaskID used
        /// by Halt and Quit.
        /// </summary>
        private void btnResume_Click(object _sender, EventArgs _e)
        {
            // Resume
            AppMain.CmdQue.AddQueCmd(new CGuiCmdQue
            {
                Command = CGuiCmdQue.EGuiCmds.RunResume,
                Param1 = RowToTaskIndex(dgTasks.ActiveRow.Index)
            });
        }

        /// <summary>
        /// Quits only the selected task. On success all three per-task buttons are disabled; on
        /// error the buttons are left as they were.
        /// </summary>
        private void btnQuit_Click(object _sender, EventArgs _e)
        {
            int errValue;

            // The task number is mapped from the grid row index, skipping the background task
            // indexes when those rows are not shown.
            int t = RowToTaskIndex(dgTasks.ActiveRow.Index);
            int spelTaskId = AppMain.Controller[t].SpelTaskID;
            errValue = AppMain.Controller.Quit(spelTaskId);
            if (errValue == 0)
            {
                btnResume.Enabled = false;
                btnHalt.Enabled = false;
                btnQuit.Enabled = false;
            }
            else
            {
                _ = Utils.MsgBox(AppMain.Controller.MakeErrMsg(errValue));
            }

        }

        /// <summary>
        /// Pause and Continue act on the controller as a whole, not the selected row. On success
        /// only the button just pressed is disabled; the other is set again by later controller
        /// events.
        /// </summary>
        private void btnPause_Click(object _sender, EventArgs _e)
        {
            int errVal = AppMain.Controller.Pause();
            if (errVal != 0)
            {
                _ = Utils.MsgBox(AppMain.Controller.MakeErrMsg(errVal));
            }
            else
            {
                btnPause.Enabled = false;
            }
        }

        /// <summary>
        /// On success Continue is disabled until an event such as tTaskStateChanged enables it
        /// again.
        /// </summary>
        private void btnContinue_Click(object _sender, EventArgs _e)
        {
            int errVal = AppMain.Controller.Continue();
            if (errVal != 0)
            {
                _ = Utils.MsgBox(AppMain.Controller.MakeErrMsg(errVal));
            }
            else
            {
                btnContinue.Enabled = false;
            }
        }

        /// <summary>
        /// Marks the stop on the run window first, then stops in one of two ways, disables remote
        /// control and shows the wait cursor.
        /// </summary>
        private void btnStop_Click(object _sender, EventArgs _e)
        {
            AppMain.RunWindow.StopButtonPressed = true;
            ecCore tmpAppMain = AppMain;
            // ProcessStop is used when the run GUI is active but no controller tasks run;
            // otherwise all tasks are stopped through the controller.
            if (tmpAppMain.RunningGUI && !tmpAppMain.Controller.TasksRunning) // workaround for panel....
            {
                tmpAppMain.RunWindow.ProcessStop();
            }
            else
            {
                tmpAppMain.Controller.StopAllTasks(CController.EStopType.StopAll);
            }
            AppMain.RunWindow.DisableRemote();
            btnStop.Enabled = false;
            Utils.SetCursor(Cursors.WaitCursor);
        }

        /// <summary>
        /// Sets Halt, Resume and Quit from the selected task's status. Update also calls it, so the
        /// buttons follow status changes of the active row.
        /// </summary>
        private void dgTasks_AfterRowActivate(object sender, EventArgs e)
        {
            CController tmpController;

            int t = RowToTaskIndex(dgTasks.ActiveRow.Index);

            tmpController = AppMain.Controller;
            // In monitor mode, or when the controller is neither in Program mode nor
            // PC-controlled, the buttons are left as they are.
            if (tmpController.OperationMode == CController.EOperationMode.Program || tmpController.ControlDevice == CController.EControlDevice.PC)
            {

                if (!tmpController.MonitorMode)
                {
                    // Running states (Run, Step, Walk, Waiting) allow Halt and Quit; Breakpoint
                    // and Halt allow Resume and Quit; Quit, Aborted, Finished, Pause and Error
                    // fall through and disable all three. Any other status leaves them unchanged.
                    switch (tmpController[t].Status)
                    {
                        case CController.ETaskStatus.Quit:
                            break;
                        case CController.ETaskStatus.Run:
                        case CController.ETaskStatus.Step:
                        case CController.ETaskStatus.Walk:
                        case CController.ETaskStatus.Waiting:
                            btnHalt.Enabled = true;
                            btnResume.Enabled = false;
                            btnQuit.Enabled = true;
                            return;
                        case CController.ETaskStatus.Aborted:
                            break;
                        case CController.ETaskStatus.Finished:
                            break;
                        case CController.ETaskStatus.Breakpoint:
                            btnHalt.Enabled = false;
                            btnResume.Enabled = true;
                            btnQuit.Enabled = true;
                            return;
                        case CController.ETaskStatus.Halt:
                            btnHalt.Enabled = false;
                            btnResume.Enabled = true;
                            btnQuit.Enabled = true;
                            return;
                        case CController.ETaskStatus.Pause:
                            break;
                        case CController.ETaskStatus.Error:
                            break;
                        default:
                            return;
                    }
                    btnHalt.Enabled = false;
                    btnResume.Enabled = false;
                    btnQuit.Enabled = false;
                }
            }
        }

        // Processes toolbar item click.
        private void tbarMgr_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Goes to the source line of the selected task. Nothing happens unless the line number
            // is positive and a project file name matches the module name from the parser.
            if (string.Compare(e.Tool.Key, "btnGotoLine") == 0)
            {
                string moduleName = "", funcName = "";
                int t = RowToTaskIndex(dgTasks.ActiveRow.Index);
                int lineNo = AppMain.Controller[t].LineNumber;

                if (lineNo > 0)
                {
                    int funcID = AppMain.Controller[t].FuncID;
                    AppMain.Parser.GetFuncInfo(funcID, ref funcName, ref moduleName);

                    // Locate the file with name moduleName
                    foreach (CProgramFile currentFile in AppMain.Project.ProgramFiles)
                    {
                        // The name is compared exactly; the first match is opened and its first
                        // editor gets the caret at column 1 of the line, scrolled to the middle.
                        if (currentFile.FileName == moduleName)
                        {
                            _ = currentFile.Open();
                            _ = currentFile.m_frmEditors[0].txtEdit.Focus();
                            currentFile.m_frmEditors[0].txtEdit.SetCurrLineCol(lineNo, 1);
                            currentFile.m_frmEditors[0].txtEdit.CaretToMiddle();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The context menu appears only on a right click with the main form visible, a project
        /// open, an active row, and the task at a positive line and not finished. These are the
        /// conditions under which Go to line can act.
        /// </summary>
        private void dgTasks_MouseDown(object sender, MouseEventArgs e)
        {
            if (AppMain.MainForm.Visible && dgTasks.ActiveRow is not null)
            {
                if (AppMain.Project.IsOpen)
                {
                    int t = RowToTaskIndex(dgTasks.ActiveRow.Index);
                    if (AppMain.Controller[t].LineNumber > 0 && AppMain.Controller[t].Status != CController.ETaskStatus.Finished)
                    {
                        if (e.Button == MouseButtons.Right)
                        {
                            m_tbarMgr.ShowPopup("menu", this);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flags that a modeless window is active and aborts a jog cycle that is in progress when
        /// the window gains focus.
        /// </summary>
        private void frmTaskManager_Activated(object sender, EventArgs e)
        {
            ecCore.NonModalActive = true;
            if (AppMain.RobotManager.IsJogInCycle())
                AppMain.RobotManager.AbortJog();
        }
    }
}

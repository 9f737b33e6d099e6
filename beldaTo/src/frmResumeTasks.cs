/*
 * Shows the controller tasks that are halted or stopped at a breakpoint and lets the user resume a
 * chosen subset. On load it scans task slots 1 to 59 and adds a list item for each halted task,
 * with a label from GetTaskName and the task's SpelTaskID as the item value. Resume stays disabled
 * until something is selected. Clicking it hides the dialog, disables the stepping commands,
 * passes each selected value to the debugger, then asks the controller to resume each one,
 * stopping at the first nonzero return code. Load and every handler dereference AppMain, so it
 * must be assigned before the form is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
    class frmResumeTasks : Form
    {
        /// <summary>
        /// Supplies the controller, debugger, help, GUI command switching and main windows that
        /// this dialog works through.
        /// </summary>
        public ecCore AppMain;

        public frmResumeTasks()
        {
            InitializeComponent();
        }

        private System.ComponentModel.Container components = null;
        private beldaNor.ecLabel lblSelectTasks;
        private beldaNor.ecGroupBox gboxResumeTasks;
        private System.Windows.Forms.ListBox lstTasks;
        private beldaNor.ecButton btnResume;
        private beldaNor.ecButton btnCancel;
        private beldaNor.ecButton btnSelectAll;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblSelectTasks = new beldaNor.ecLabel();
            this.gboxResumeTasks = new beldaNor.ecGroupBox();
            this.lstTasks = new System.Windows.Forms.ListBox();
            this.btnResume = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.btnSelectAll = new beldaNor.ecButton();
            this.gboxResumeTasks.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSelectTasks
            // 
            this.lblSelectTasks.AutoSize = true;
            this.lblSelectTasks.CaptionID = 1653;
            this.lblSelectTasks.Location = new System.Drawing.Point(8, 16);
            this.lblSelectTasks.Name = "lblSelectTasks";
            this.lblSelectTasks.Size = new System.Drawing.Size(117, 13);
            this.lblSelectTasks.TabIndex = 0;
            this.lblSelectTasks.Text = "&Select tasks to resume:";
            // 
            // gboxResumeTasks
            // 
            this.gboxResumeTasks.Controls.Add(this.lstTasks);
            this.gboxResumeTasks.Controls.Add(this.lblSelectTasks);
            this.gboxResumeTasks.Location = new System.Drawing.Point(8, 4);
            this.gboxResumeTasks.Name = "gboxResumeTasks";
            this.gboxResumeTasks.Size = new System.Drawing.Size(256, 204);
            this.gboxResumeTasks.TabIndex = 0;
            this.gboxResumeTasks.TabStop = false;
            // 
            // lstTasks
            // 
            this.lstTasks.FormattingEnabled = true;
            this.lstTasks.Location = new System.Drawing.Point(12, 32);
            this.lstTasks.Name = "lstTasks";
            this.lstTasks.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstTasks.Size = new System.Drawing.Size(228, 160);
            this.lstTasks.TabIndex = 1;
            this.lstTasks.Click += new System.EventHandler(this.lstTasks_Click);
            // 
            // btnResume
            // 
            this.btnResume.CaptionID = 1654;
            this.btnResume.Enabled = false;
            this.btnResume.Location = new System.Drawing.Point(272, 12);
            this.btnResume.Name = "btnResume";
            this.btnResume.Size = new System.Drawing.Size(80, 24);
            this.btnResume.TabIndex = 1;
            this.btnResume.Text = "&Resume";
            this.btnResume.UseVisualStyleBackColor = true;
            this.btnResume.Click += new System.EventHandler(this.btnResume_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(272, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.CaptionID = 1655;
            this.btnSelectAll.Location = new System.Drawing.Point(272, 100);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(80, 24);
            this.btnSelectAll.TabIndex = 3;
            this.btnSelectAll.Text = "Select &All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // frmResumeTasks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(361, 217);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnResume);
            this.Controls.Add(this.gboxResumeTasks);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmResumeTasks";
            this.ShowInTaskbar = false;
            this.Text = "Resume Tasks";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmResumeTasks_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmResumeTasks_HelpRequested);
            this.Load += new System.EventHandler(this.frmResumeTasks_Load);
            this.gboxResumeTasks.ResumeLayout(false);
            this.gboxResumeTasks.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Maps a slot number to a display label. Slots up to 32 are plain tasks, 33 to 48 are
        /// background tasks labelled by SpelTaskID, and higher slots are traps.
        /// </summary>
        private string GetTaskName(int task)
        {
            string retName;

            if (task <= 32)
            {
                retName = string.Format("Task {0}, {1}", task, AppMain.Controller[task].Name);
            }
            else if (task <= 48)
            {
                retName = string.Format("Background Task {0}, {1}",
                    AppMain.Controller[task].SpelTaskID, AppMain.Controller[task].Name);
            }
            else
            {
                // Trap slots are counted from 49, so task 50 gives 2 and the label "Trap 2", and
                // task 55 gives 7 and "Trap Pause". Any offset without a case falls back to the
                // bare slot number.
                switch (task - 48)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        retName = "Trap " + (task - 48).ToString();
                        break;
                    case 5:
                        retName = "Trap Finish";
                        break;
                    case 6:
                        retName = "Trap Abort";
                        break;
                    case 7:
                        retName = "Trap Pause";
                        break;
                    case 8:
                        retName = "Trap SGOpen";
                        break;
                    case 9:
                        retName = "Trap SGClose";
                        break;
                    case 10:
                        retName = "Trap Error";
                        break;
                    case 11:
                        retName = "Trap Emergency";
                        break;
                    default:
                        retName = task.ToString();
                        break;
                }
            }

            return retName;
        }

        private void frmResumeTasks_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling skips the built-in context-help cursor mode and opens the RunResume help
            // page at once.
            e.Cancel = true;
            AppMain.ShowHelp(EHelpID.RunResume);
        }

        private void frmResumeTasks_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppMain.ShowHelp(EHelpID.RunResume);
        }

        private void lstTasks_Click(object sender, EventArgs e)
        {
            // Resume is only clickable while at least one task is selected.
            btnResume.Enabled = lstTasks.SelectedItems.Count > 0;
        }

        private void btnResume_Click(object sender, EventArgs e)
        {
            Utils.SetCursor(Cursors.WaitCursor);

            this.Hide();

            AppMain.EnableGUICommand("RunStepInto", false);
            AppMain.EnableGUICommand("RunStepOver", false);
            AppMain.EnableGUICommand("RunWalk", false);

            // First switch all tasks
            for (int i = 0; i < lstTasks.SelectedItems.Count; i++)
            {
                SListItem selItem = (SListItem)lstTasks.SelectedItems[i];
                // The value passed here is the SpelTaskID stored when the list was filled, not the
                // slot number.
                AppMain.Debugger.Resume(selItem.Value);
            }

            // Then run the tasks
            int vntRC = 0;
            for (int i = 0; i < lstTasks.SelectedItems.Count; i++)
            {
                SListItem selItem = (SListItem)lstTasks.SelectedItems[i];
                // A nonzero code is an error. Its message is shown and the remaining selected
                // tasks are not resumed.
                vntRC = AppMain.Controller.Resume(selItem.Value);
                if (vntRC != 0)
                {
                    Utils.MsgBox(AppMain.Controller.MakeErrMsg(vntRC));
                    break;
                }
            }

            if (vntRC == 0)
            {
                // RunResume stays available only if some listed tasks were left unselected. For
                // example, with three listed and two selected it remains enabled. After an error
                // its state is left unchanged.
                AppMain.EnableGUICommand("RunResume", lstTasks.SelectedItems.Count != lstTasks.Items.Count);
            }

            Close();

            // Focus goes back to the main form and the run window once the dialog is closed.
            AppMain.MainForm.Focus();
            AppMain.RunWindow.Activate();

            Utils.SetCursor(Cursors.Default);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int idx = 0; idx < lstTasks.Items.Count; idx++)
            {
                lstTasks.SetSelected(idx, true);
            }
            // Same enable rule as a list click, so Select All on an empty list leaves Resume
            // disabled.
            btnResume.Enabled = lstTasks.SelectedItems.Count > 0;
        }

        private void frmResumeTasks_Load(object sender, EventArgs e)
        {
            AcceptButton = btnResume;
            CancelButton = btnCancel;
            StartPosition = FormStartPosition.Manual;

            CCaptions.LoadCaptions(Controls);
            Text = CCaptions.GetCaption(1652);

            if (ecCore.LangID == ELanguage.Swedish)
            {
                // Swedish captions are wider, so each button and the form grow by 20 pixels before
                // scaling is applied.
                btnResume.Width += 20;
                btnCancel.Width += 20;
                btnSelectAll.Width += 20;
                Width += 20;
            }

            for (int task = 1; task <= 59; task++)
            {
                if ((AppMain.Controller[task].Status == CController.ETaskStatus.Halt) ||
                    (AppMain.Controller[task].Status == CController.ETaskStatus.Breakpoint))
                {
                    // The SpelTaskID is kept as the item's value so both resume loops can read it
                    // back from the selection.
                    int order = AppMain.Controller[task].SpelTaskID;

                    lstTasks.Items.Add(new SListItem(GetTaskName(task), order));
                }
            }

            // A lone halted task is preselected so that Enter, bound to Resume through
            // AcceptButton, acts on it right away.
            if (lstTasks.Items.Count == 1)
            {
                lstTasks.SetSelected(0, true);
                btnResume.Enabled = true;
            }

            // Scaling runs after the width changes so those changes are scaled too. The dialog is
            // then centred on the main form, since StartPosition is Manual.
            Utils.MyPerformScaling(this);

            AppMain.CenterOnMainForm(this);
        }
    }
}

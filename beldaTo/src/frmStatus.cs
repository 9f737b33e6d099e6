/*
 * Shows a small modal dialog that keeps trying to connect to the controller from its Shown handler
 * until a call succeeds, a limit is reached, or the user cancels. The loop calls Connect about
 * every 300 ms. A one-second timer moves a progress bar and counts m_abortSeconds, which the loop
 * compares with AbortTime. The Close button only sets m_abort, and the loop reads that flag. The
 * caller must set ConnectInProgramMode, ConnectInitOnly, AbortTime and AbortMsg before showing the
 * form. It reads the outcome as DialogResult.OK or DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
    internal class frmStatus : Form
    {
        private System.Windows.Forms.ProgressBar pbStatus;
        private beldaNor.ecLabel lblMsg;
        private beldaNor.ecButton btnClose;
        private System.Windows.Forms.Timer tmrStatus;
        private System.ComponentModel.IContainer components;

        public frmStatus(ecCore appMain)
        {
            //This call is required by the designer.
            InitializeComponent();

            AppMain = appMain;
            AbortMsg = null;
            // The limit is counted in timer ticks of 1000 ms, so 180 allows about three minutes of
            // retrying.
            m_abortTime = 180;
            ConnectInProgramMode = false;
            ConnectInitOnly = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbStatus = new System.Windows.Forms.ProgressBar();
            this.lblMsg = new beldaNor.ecLabel();
            this.btnClose = new beldaNor.ecButton();
            this.tmrStatus = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // pbStatus
            // 
            this.pbStatus.Location = new System.Drawing.Point(4, 72);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new System.Drawing.Size(296, 20);
            this.pbStatus.TabIndex = 7;
            // 
            // lblMsg
            // 
            this.lblMsg.Location = new System.Drawing.Point(5, 12);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(296, 52);
            this.lblMsg.TabIndex = 6;
            this.lblMsg.Text = "Connecting with SPEL Controller";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnClose
            // 
            this.btnClose.CaptionID = 14;
            this.btnClose.Location = new System.Drawing.Point(112, 100);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tmrStatus
            // 
            this.tmrStatus.Interval = 1000;
            this.tmrStatus.Tick += new System.EventHandler(this.tmrStatus_Tick);
            // 
            // frmStatus
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(306, 130);
            this.ControlBox = false;
            this.Controls.Add(this.pbStatus);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStatus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MIVOLIX RC+ 7.0";
            this.Load += new System.EventHandler(this.frmStatus_Load);
            this.Shown += new System.EventHandler(this.frmStatus_Shown);
            this.ResumeLayout(false);
        }

        public ecCore AppMain;

        private bool m_abort;
        private int m_abortSeconds;
        private int m_abortTime;
        private int m_maxTime;
        private int m_seconds;

        /// <summary>
        /// Message to display if abort is requested.  Message is not displayed if null or empty.
        /// </summary>
        public string AbortMsg;

        public bool ConnectInitOnly;

        /// <summary>
        /// Specifies PC will connect to controller instead of requesting controller to start PC.
        /// </summary>
        public bool ConnectInProgramMode;

        public int AbortTime
        {
            get { return m_abortTime; }
            set { m_abortTime = value; }
        }

        private void frmStatus_Load(System.Object eventSender, System.EventArgs eventArgs)
        {
            CancelButton = btnClose;
            CCaptions.LoadCaptions(Controls);
            lblMsg.Text = CCaptions.GetCaption(2059);    //Connecting to SPEL+ Controller

            beldaNor.Utils.MyPerformScaling(this);
            CenterToScreen();
            TopMost = true;
        }

        private void btnClose_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            // The timer is stopped while the question is open, so the wait does not count toward
            // the timeout.
            tmrStatus.Enabled = false;
            if (Utils.AskYesNo(CCaptions.GetCaption(3295)) == System.Windows.Forms.DialogResult.Yes)    //Are you sure you want to cancel?
            {
                m_abort = true;
                return;
            }
            // Answering No restarts the timeout count from zero and resumes the timer.
            m_abortSeconds = 0;
            tmrStatus.Enabled = true;
        }

        private void frmStatus_Shown(System.Object eventSender, System.EventArgs eventArgs)
        {
            int retCode = 0;
            Utils.MyDoEvents();

            // The progress bar runs from 0 to 60 and wraps around (see tmrStatus_Tick). It shows
            // activity, not real progress.
            m_maxTime = 60;
            m_seconds = 0;
            m_abortSeconds = 0;
            pbStatus.Minimum = 0;
            pbStatus.Maximum = m_maxTime;
            tmrStatus.Enabled = true;
            m_abort = false;

            while (true)
            {
                Utils.MyDoEvents();
                Utils.Delay(300);

                if (m_abort)
                {
                    break;
                }

                // A return of 0 ends the loop as a success. Codes 1805, 1806 and 1807 are retried
                // until m_abortSeconds reaches m_abortTime. Any other code shows the controller's
                // error text and aborts.
                retCode = AppMain.Controller.Connect(false, true, ConnectInProgramMode, ConnectInitOnly, false, AppMain.Controller.CurrConnection);
                if (retCode == 0)
                {
                    break;
                }
                else if (retCode == 1805 || (retCode == 1806) || (retCode == 1807))
                {
                    if ((m_abortSeconds >= m_abortTime))
                    {
                        tmrStatus.Enabled = false;
                        Utils.MsgBox(CCaptions.GetCaption(3103), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxOptions.ServiceNotification);   //The controller did not boot after several minutes.  Please check that the power is on and that the controller and PC are connected.
                        m_abort = true;
                        break;
                    }

                    if (m_abort)
                    {
                        break;
                    }
                }
                else
                {
                    tmrStatus.Enabled = false;
                    beldaNor.Utils.MsgBox(AppMain.Controller.MakeErrMsg(retCode), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxOptions.ServiceNotification);
                    m_abort = true;
                    break;
                }
            }

            tmrStatus.Enabled = false;
            if (m_abort)
            {
                if (!string.IsNullOrEmpty(AbortMsg))
                {
                    beldaNor.Utils.MsgBox(AbortMsg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxOptions.ServiceNotification);
                }
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            else
            {
                // Setting the count to one below the maximum means the forced tick fills the bar
                // to 60. The 200 ms delay leaves the full bar on screen before the form closes.
                m_seconds = m_maxTime - 1;
                tmrStatus_Tick(this, null);

                Utils.Delay(200);
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            Close();
        }

        private void tmrStatus_Tick(System.Object eventSender, System.EventArgs eventArgs)
        {
            // m_abortSeconds counts ticks, not loop passes, so the timeout is measured in elapsed
            // timer seconds.
            m_abortSeconds += 1;

            m_seconds += 1;
            // The count wraps after the maximum. With m_maxTime 60, tick 60 shows a full bar and
            // tick 61 sets it back to 0.
            if ( (m_seconds) > (m_maxTime) )
            {
                m_seconds = 0;
            }

            pbStatus.Value = m_seconds;
        }
    }
}

/*
 * Runs a small standalone operator window with Start, Stop and Exit buttons, a status label and,
 * when a vision object is given, a live camera view. Run builds the window, connects through RCIF,
 * starts a 100 ms timer and blocks in Application.Run until the window closes. On each tick the
 * timer polls RCIF for the connection and run state, sets the buttons from them and refreshes the
 * video. The FormClosed handler stops the timer and unregisters the video display. RCIF must be
 * set before Run; Vision is optional.
 */
namespace ecEZGUI
{
    using beldaNor;
    using jalmeTix;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The Easy GUI start mode's operator window: live video of the current camera, Start and
    /// Stop of the project's main function on the controller, and the controller's state. Run
    /// connects to the controller through RCIF and returns when the window is closed.
    /// </summary>
    public class CEZGUI
    {
        /// <summary>
        /// Must be assigned before Run; the buttons, the connection and every timer tick call
        /// through it.
        /// </summary>
        public IRCIF RCIF;
        /// <summary>
        /// Optional; when null no video display is created and the timer skips the vision update.
        /// </summary>
        public CVision Vision;

        private Form m_form;
        private ctlVideoDisplay m_video;
        private Label m_lblStatus;
        private Button m_btnStart;
        private Button m_btnStop;
        private Timer m_timer;

        public void Run()
        {
            this.m_form = new Form();
            this.m_form.Text = "EZ GUI";
            this.m_form.ClientSize = new Size(680, 560);
            this.m_form.StartPosition = FormStartPosition.CenterScreen;
            // The buttons sit at x 16, 112 and 208, each 88 pixels wide with an 8-pixel gap.
            this.m_btnStart = this.AddButton("Start", 16);
            this.m_btnStop = this.AddButton("Stop", 112);
            Button btnExit = this.AddButton("Exit", 208);
            this.m_lblStatus = new Label();
            this.m_lblStatus.Location = new Point(320, 20);
            this.m_lblStatus.AutoSize = true;
            this.m_form.Controls.Add(this.m_lblStatus);
            // Start and Stop results go through ShowError, which reports only nonzero codes.
            this.m_btnStart.Click += (sender, e) => this.ShowError(this.RCIF.Start(0));
            this.m_btnStop.Click += (sender, e) => this.ShowError(this.RCIF.Stop());
            btnExit.Click += (sender, e) => this.m_form.Close();
            if (this.Vision != null)
            {
                this.m_video = new ctlVideoDisplay();
                this.m_video.Location = new Point(16, 56);
                this.m_video.Size = new Size(640, 480);
                this.m_video.BorderStyle = BorderStyle.FixedSingle;
                this.m_video.ControlPanelVisible = false;
                this.m_video.Vision = this.Vision;
                this.m_form.Controls.Add(this.m_video);
                // The control is registered with Vision and made its primary display before live
                // video is switched on.
                this.Vision.VideoDisplays.Add(this.m_video);
                this.Vision.VideoDisplays.Primary = this.m_video;
                this.m_video.VideoEnabled = true;
                this.m_video.GraphicsEnabled = true;
                this.m_video.ShowLive = true;
            }
            this.m_timer = new Timer();
            // Polls every 100 ms; each tick drives both the button states and Vision.Update.
            this.m_timer.Interval = 100;
            this.m_timer.Tick += new EventHandler(this.m_timer_Tick);
            this.m_form.FormClosed += (sender, e) =>
            {
                this.m_timer.Stop();
                if (this.m_video != null)
                {
                    // Removed by ID so Vision no longer drives the control once the window has
                    // closed.
                    this.Vision.VideoDisplays.Remove(this.m_video.ID);
                }
            };
            // Connects before the timer starts, so the first tick already sees the connection
            // state.
            this.RCIF.ConnectToController(true);
            this.m_timer.Start();
            // Blocks until the window closes.
            Application.Run(this.m_form);
        }

        private Button AddButton(string text, int left)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new Point(left, 14);
            button.Size = new Size(88, 28);
            this.m_form.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Zero means success and shows nothing; any other code is shown with the text RCIF gives
        /// for it.
        /// </summary>
        private void ShowError(int err)
        {
            if (err != 0)
            {
                Utils.MsgBox(this.RCIF.GetErrorMsg(err), MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Keeps the video and the buttons current: Start while connected and stopped, Stop while
        /// running.
        /// </summary>
        private void m_timer_Tick(object sender, EventArgs e)
        {
            bool connected = this.RCIF.IsControllerConnected;
            bool running = this.RCIF.RunMode;
            // Disconnected disables both buttons; connected and stopped enables only Start;
            // running enables only Stop.
            this.m_btnStart.Enabled = connected && !running;
            this.m_btnStop.Enabled = connected && running;
            string status = !connected ? "Not connected" : (running ? "Running" : "Ready");
            // Set only when it changes, so the label isn't reassigned ten times a second.
            if (this.m_lblStatus.Text != status)
            {
                this.m_lblStatus.Text = status;
            }
            if (this.Vision != null)
            {
                this.Vision.Update();
            }
        }
    }
}

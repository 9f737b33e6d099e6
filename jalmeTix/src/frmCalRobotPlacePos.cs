/*
 * A three-step wizard dialog that calibrates where a robot places a part, using a vision object's
 * sequence and its calibration. In step 1 the user jogs and teaches a point. The sequence then
 * runs, and if the object is found the robot's AGL(4) and AGL(6) values are read into the sequence
 * frame. In step 2 the user teaches the place point, which is formatted into a reply string, and
 * Finish in step 3 writes that string to the object. The Shown handler runs a polling loop that
 * keeps the video updated until a button or FormClosing sets m_close, then it detaches the display
 * and closes with m_result.
 */
namespace jalmeTix
{
    using beldaNor;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    public class frmCalRobotPlacePos : Form
    {
        /// <summary>
        /// Steps are numbered 1 to 3; the navigation handlers use the literal 3.
        /// </summary>
        private static int MAX_STEPS = 3;
        private ecButton btnIOMon;
        private ecLabel lblVision;
        private ecLabel lblInstructs;
        private ecPictureBox picInstructs;
        private ecButton btnCancel;
        private ecLabel lblMsg;
        private ecGroupBox gboxCal;
        private ecButton btnBack;
        private ecButton btnNext;
        private ecButton btnTeach;
        private ecButton btnFinish;
        private ctlVideoDisplay picVision;
        private Container components;
        /// <summary>
        /// Comma-separated reply built in step 2 and copied to the object only by Finish; it stays
        /// null if Finish is reached without teaching step 2.
        /// </summary>
        private string m_calReply;
        /// <summary>
        /// Exit flag for the Shown polling loop; it is set by Cancel, Finish and FormClosing, and
        /// cleared again by EnableVideo(true).
        /// </summary>
        private bool m_close;
        private CVisionObject m_object;
        /// <summary>
        /// Becomes the DialogResult when the polling loop ends; it is Cancel unless Finish was
        /// pressed.
        /// </summary>
        private DialogResult m_result;
        /// <summary>
        /// Current wizard step, always 1 to 3 once the form has loaded.
        /// </summary>
        private int m_step;
        /// <summary>
        /// Indexed directly by step number, so entry 0 is never read; it is allocated in Load with
        /// four entries.
        /// </summary>
        private bool[] m_stepsTaught;
        private CVision m_vision;

        /// <summary>
        /// If InitializeComponent throws, flag stays false and the finally block disposes the
        /// half-built form before the exception propagates.
        /// </summary>
        public frmCalRobotPlacePos(CVisionObject obj)
        {
            bool flag = false;
            try
            {
                this.m_object = obj;
                this.m_vision = obj.Vision;
                this.InitializeComponent();
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Enabling switches the display to live, runtime-only graphics on the sequence's camera
        /// and clears the vision overlay; disabling only turns video off.
        /// </summary>
        private void EnableVideo(bool enable)
        {
            if (enable)
            {
                this.picVision.HideSizeHandles();
                this.picVision.ShowLive = true;
                // Resetting the flag here keeps the Shown loop running after video is re-enabled.
                this.m_close = false;
                this.picVision.VideoEnabled = true;
                this.picVision.RuntimeGraphicsOnly = true;
                this.picVision.CurrentCamera = this.m_object.Sequence.Camera;
                this.m_vision.VCls();
            }
            else
            {
                this.picVision.VideoEnabled = false;
            }
        }

        /// <summary>
        /// Sets the step's prompt and the Teach/Finish enable state, then loads the step's
        /// instruction picture from AppImagePath. It tries .wmf, then .jpg, then .bmp and loads the
        /// first file that exists; for step 2 the first try is AppImagePath\RobotPlacePosStep2.wmf.
        /// </summary>
        private void UpdateStepData()
        {
            string fileName = null;
            bool flag;
            string str3 = null;
            int index = this.m_step;
            switch (index)
            {
                case 1:
                    this.lblMsg.Text = CCaptions.GetCaption(0xeba);
                    fileName = "RobotPlacePosStep1";
                    this.btnTeach.Enabled = true;
                    this.btnFinish.Enabled = false;
                    break;

                case 2:
                    this.lblMsg.Text = CCaptions.GetCaption(0xebb);
                    fileName = "RobotPlacePosStep2";
                    this.btnTeach.Enabled = true;
                    this.btnFinish.Enabled = false;
                    break;

                case 3:
                    this.lblMsg.Text = CCaptions.GetCaption(0xebc);
                    fileName = "RobotPlacePosStep3";
                    this.btnTeach.Enabled = false;
                    this.btnFinish.Enabled = true;
                    break;
            }
            if (!string.IsNullOrEmpty(fileName))
            {
                str3 = ".wmf";
                string str5 = string.Format("{0}\\{1}", this.m_vision.RCIF.AppImagePath, fileName);
                string path = str5 + str3;
                string fileSpec = str5 + str3;
                flag = File.Exists(fileSpec);
                if (!flag)
                {
                    fileSpec = str5 + ".jpg";
                    flag = File.Exists(fileSpec);
                }
                if (!flag)
                {
                    fileSpec = str5 + ".bmp";
                    flag = File.Exists(fileSpec);
                }
                if (flag)
                {
                    this.picInstructs.Load(fileSpec);
                }
                else
                {
                    // When no picture exists, the message shows the .wmf path, not the later
                    // alternatives.
                    Utils.MsgBox(string.Format(CCaptions.GetCaption(0x74b), path), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Steps back without going below 1, then overrides UpdateStepData's button states: Finish
        /// off, Teach on, and Next only if the step now shown was taught. For example, backing from
        /// 3 to 2 enables Next only when m_stepsTaught[2] is true.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (this.m_step > 1)
            {
                this.m_step--;
            }
            if (this.m_step == 1)
            {
                this.btnBack.Enabled = false;
            }
            this.UpdateStepData();
            this.btnFinish.Enabled = false;
            this.btnNext.Enabled = this.m_stepsTaught[this.m_step];
            this.btnTeach.Enabled = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.m_result = DialogResult.Cancel;
            this.m_close = true;
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
            this.m_object.CalRobotPlacePos = this.m_calReply;
            this.m_result = DialogResult.OK;
            this.m_close = true;
        }

        /// <summary>
        /// Advances at most to step 3. Reaching 3 turns Finish on and Next and Teach off; otherwise
        /// Next is enabled only if the new step was already taught, so the user cannot skip past an
        /// untaught step.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (this.m_step < 3)
            {
                this.m_step++;
                this.btnBack.Enabled = true;
                if (this.m_step == 3)
                {
                    this.btnFinish.Enabled = true;
                    this.btnNext.Enabled = false;
                    this.btnTeach.Enabled = false;
                }
                else
                {
                    this.btnNext.Enabled = this.m_stepsTaught[this.m_step];
                }
                this.UpdateStepData();
            }
        }

        /// <summary>
        /// Teach is acted on only in steps 1 and 2; a successful teach marks the step taught and
        /// advances by calling btnNext_Click directly.
        /// </summary>
        private void btnTeach_Click(object sender, EventArgs e)
        {
            string[] strArray;
            char[] separator = null;
            CRobotPoint point = null;
            CVisionSequence sequence = null;
            object[] args = null;
            CCalib calib = null;
            int num2;
            double num3;
            double num4;
            string Result = null;
            strArray = null;
            num2 = 0;
            separator = new char[1];
            separator[0] = ' ';
            point = new CRobotPoint();
            int index = this.m_step;
            switch (index)
            {
                case 1:
                    sequence = this.m_object.Sequence;
                    calib = this.m_vision.get_Calibs(sequence.CalIndex);
                    // Step 1 teaches in the calibration's robot local. If TeachPoint returns
                    // false, nothing else happens.
                    if (this.m_vision.RCIF.TeachPoint(calib.RobotNumber, CCaptions.GetCaption(0xf3c), CCaptions.GetCaption(0xf3d), 0, 0, calib.RobotLocal, point))
                    {
                        this.btnTeach.Enabled = false;
                        Utils.SetCursor(Cursors.WaitCursor);
                        this.EnableVideo(true);
                        // The sequence is made current, erased, repainted and run before checking
                        // get_Found(1), so the result comes from a fresh run.
                        sequence = this.m_object.Sequence;
                        this.m_vision.CurrentSequence = sequence;
                        this.m_vision.CurrentCamera = sequence.Camera;
                        sequence.Erase();
                        this.m_vision.PaintImage();
                        sequence.Run();
                        this.m_vision.NewVideoReady = true;
                        Utils.SetCursor(Cursors.Default);
                        if (this.m_object.get_Found(1))
                        {
                            // Asks the robot for two values on one line; Result is split on spaces
                            // with empty entries removed.
                            num2 = this.m_vision.RCIF.ExecRobotCmd(calib.RobotNumber, "PRINT AGL(4),AGL(6)", ref Result, false, true, 0x1388);
                            if (num2 == 0)
                            {
                                strArray = Result.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                                // A token that fails to parse leaves its value at 0. The first
                                // token becomes the fifth UpdateFrame argument and the second the
                                // sixth, after the taught X, Y, Z and U.
                                double.TryParse(strArray[0], out num4);
                                double.TryParse(strArray[1], out num3);
                                sequence.UpdateFrame(point.X, point.Y, point.Z, point.U, num4, num3, false);
                                this.m_stepsTaught[1] = true;
                                this.btnNext_Click(this, null);
                            }
                            else
                            {
                                Utils.MsgBox(this.m_vision.RCIF.GetErrorMsg(num2), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                        else
                        {
                            Utils.MsgBox(CCaptions.GetCaption(0x525), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            // If the object is not found, step 1 is not marked taught and Next
                            // stays off.
                            this.btnNext.Enabled = false;
                        }
                        this.btnTeach.Enabled = true;
                    }
                    break;

                case 2:
                    // Step 2 shows the erased live image before the teach prompt and teaches with
                    // local 0.
                    this.EnableVideo(true);
                    sequence = this.m_object.Sequence;
                    sequence.Erase();
                    this.m_vision.PaintImage();
                    calib = this.m_vision.get_Calibs(sequence.CalIndex);
                    if (this.m_vision.RCIF.TeachPoint(calib.RobotNumber, CCaptions.GetCaption(0xf3c), CCaptions.GetCaption(0xf3e), 0, 0, 0, point))
                    {
                        args = new object[] { this.m_vision.GetSpelBoolStr(true), point.X, point.Y, point.Z, point.U, point.V, point.W };
                        // The boolean string comes first, followed by X, Y, Z, U, V and W rounded
                        // to three decimals, so 12.3456 becomes 12.346.
                        this.m_calReply = string.Format("{0},{1:0.000},{2:0.000},{3:0.000},{4:0.000},{5:0.000},{6:0.000}", args);
                        this.m_stepsTaught[2] = true;
                        this.btnNext_Click(this, null);
                    }
                    else
                    {
                        // A cancelled teach disables Next even when this step was taught before.
                        this.btnNext.Enabled = false;
                    }
                    break;
            }
        }

        private void btnIOMon_Click(object sender, EventArgs e)
        {
            this.m_vision.RCIF.ShowIOMonitor();
        }

        private void frmCalRobotPlacePos_Load(object sender, EventArgs e)
        {
            // Escape triggers btnCancel, which only sets flags; the Shown loop does the actual
            // closing.
            base.CancelButton = this.btnCancel;
            CCaptions.LoadCaptions(this.Controls);
            this.m_stepsTaught = new bool[4];
            Array.Clear(this.m_stepsTaught, 0, this.m_stepsTaught.Length);
            this.btnBack.Enabled = false;
            this.btnFinish.Enabled = false;
            this.btnNext.Enabled = false;
            // Defaulting to Cancel means any close without Finish reports Cancel.
            this.m_result = DialogResult.Cancel;
            this.m_step = 1;
            this.UpdateStepData();
            Utils.MyPerformScaling(this);
            this.m_vision.Zoom = -1.0;
            this.picVision.Left = Utils.ScaleX(this.picVision.Left);
            this.picVision.Top = Utils.ScaleY(this.picVision.Top);
            this.m_vision.CurrentSequence = this.m_object.Sequence;
            // The display is registered with the vision system here and removed by ID after the
            // Shown loop ends.
            this.m_vision.VideoDisplays.Add(this.picVision);
            this.CenterToParent();
        }

        private void frmCalRobotPlacePos_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling the event stops the standard help-cursor mode and opens the topic
            // directly.
            e.Cancel = true;
            this.m_vision.ShowHelp(EVisionHelpIDs.RobotPlacePos);
        }

        private void frmCalRobotPlacePos_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.m_vision.ShowHelp(EVisionHelpIDs.RobotPlacePos);
        }

        /// <summary>
        /// Runs the form's working loop inside the Shown event: it calls m_vision.Update, pumps
        /// messages through MyDoEvents and sleeps 10 ms per pass until m_close is set. Only then
        /// does it clean up video and close with m_result.
        /// </summary>
        private void frmCalRobotPlacePos_Shown(object sender, EventArgs e)
        {
            this.EnableVideo(true);
            Utils.SetCursor(Cursors.Default);
            do
            {
                if (this.m_vision != null)
                {
                    this.m_vision.Update();
                }
                Utils.MyDoEvents();
                Thread.Sleep(10);
            }
            while (!this.m_close);
            this.EnableVideo(false);
            this.m_vision.VideoDisplays.Remove(this.picVision.ID);
            base.DialogResult = this.m_result;
            base.Close();
        }

        /// <summary>
        /// Setting the flag lets the Shown loop finish.
        /// </summary>
        private void frmCalRobotPlacePos_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.m_close = true;
        }

        /// <summary>
        /// Builds and lays out the controls and wires every event handler used above; the Text
        /// values set here are design-time defaults.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCalRobotPlacePos));
            this.btnIOMon = new ecButton();
            this.lblVision = new ecLabel();
            this.lblInstructs = new ecLabel();
            this.picInstructs = new ecPictureBox();
            this.btnCancel = new ecButton();
            this.lblMsg = new ecLabel();
            this.gboxCal = new ecGroupBox();
            this.btnBack = new ecButton();
            this.btnNext = new ecButton();
            this.btnTeach = new ecButton();
            this.btnFinish = new ecButton();
            this.picVision = new ctlVideoDisplay();
            ((ISupportInitialize) this.picInstructs).BeginInit();
            this.gboxCal.SuspendLayout();
            base.SuspendLayout();
            this.btnIOMon.CaptionID = 0x51;
            Point point = new Point(0x184, 0x40);
            this.btnIOMon.Location = point;
            this.btnIOMon.Name = "btnIOMon";
            Size size = new Size(80, 0x18);
            this.btnIOMon.Size = size;
            this.btnIOMon.TabIndex = 14;
            this.btnIOMon.Text = "I/O Monitor";
            this.btnIOMon.UseVisualStyleBackColor = true;
            this.btnIOMon.Click += new EventHandler(this.btnIOMon_Click);
            this.lblVision.AutoSize = true;
            this.lblVision.CaptionID = 0x35c;
            point = new Point(500, 4);
            this.lblVision.Location = point;
            this.lblVision.Name = "lblVision";
            size = new Size(0x23, 13);
            this.lblVision.Size = size;
            this.lblVision.TabIndex = 13;
            this.lblVision.Text = "Vision";
            this.lblInstructs.AutoSize = true;
            this.lblInstructs.CaptionID = 0x35b;
            point = new Point(8, 4);
            this.lblInstructs.Location = point;
            this.lblInstructs.Name = "lblInstructs";
            size = new Size(0x3d, 13);
            this.lblInstructs.Size = size;
            this.lblInstructs.TabIndex = 12;
            this.lblInstructs.Text = "Instructions";
            this.picInstructs.BorderStyle = BorderStyle.Fixed3D;
            this.picInstructs.Image = (Image) resources.GetObject("picInstructs.Image");
            point = new Point(8, 0x14);
            this.picInstructs.Location = point;
            this.picInstructs.Name = "picInstructs";
            size = new Size(480, 360);
            this.picInstructs.Size = size;
            this.picInstructs.SizeMode = PictureBoxSizeMode.Zoom;
            this.picInstructs.TabIndex = 9;
            this.picInstructs.TabStop = false;
            this.btnCancel.CaptionID = 2;
            point = new Point(0x1fc, 0x40);
            this.btnCancel.Location = point;
            this.btnCancel.Name = "btnCancel";
            size = new Size(80, 0x18);
            this.btnCancel.Size = size;
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            Color white = Color.White;
            this.lblMsg.BackColor = white;
            this.lblMsg.BorderStyle = BorderStyle.Fixed3D;
            this.lblMsg.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0x80);
            point = new Point(4, 0x10);
            this.lblMsg.Location = point;
            this.lblMsg.Name = "lblMsg";
            size = new Size(0x3bc, 40);
            this.lblMsg.Size = size;
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "Message";
            this.lblMsg.TextAlign = ContentAlignment.MiddleCenter;
            this.gboxCal.Controls.Add(this.btnIOMon);
            this.gboxCal.Controls.Add(this.btnCancel);
            this.gboxCal.Controls.Add(this.btnBack);
            this.gboxCal.Controls.Add(this.btnNext);
            this.gboxCal.Controls.Add(this.btnTeach);
            this.gboxCal.Controls.Add(this.btnFinish);
            this.gboxCal.Controls.Add(this.lblMsg);
            point = new Point(8, 380);
            this.gboxCal.Location = point;
            this.gboxCal.Name = "gboxCal";
            size = new Size(0x3c8, 0x60);
            this.gboxCal.Size = size;
            this.gboxCal.TabIndex = 10;
            this.gboxCal.TabStop = false;
            this.btnBack.CaptionID = 0x355;
            point = new Point(600, 0x40);
            this.btnBack.Location = point;
            this.btnBack.Name = "btnBack";
            size = new Size(80, 0x18);
            this.btnBack.Size = size;
            this.btnBack.TabIndex = 4;
            this.btnBack.Text = "<< &Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            this.btnNext.CaptionID = 0x356;
            point = new Point(0x2b4, 0x40);
            this.btnNext.Location = point;
            this.btnNext.Name = "btnNext";
            size = new Size(80, 0x18);
            this.btnNext.Size = size;
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "&Next >>";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnTeach.CaptionID = 0xd84;
            point = new Point(0x310, 0x40);
            this.btnTeach.Location = point;
            this.btnTeach.Name = "btnTeach";
            size = new Size(80, 0x18);
            this.btnTeach.Size = size;
            this.btnTeach.TabIndex = 2;
            this.btnTeach.Text = "Jog &&Teach";
            this.btnTeach.UseVisualStyleBackColor = true;
            this.btnTeach.Click += new EventHandler(this.btnTeach_Click);
            this.btnFinish.CaptionID = 0x4b7;
            point = new Point(0x36c, 0x40);
            this.btnFinish.Location = point;
            this.btnFinish.Name = "btnFinish";
            size = new Size(80, 0x18);
            this.btnFinish.Size = size;
            this.btnFinish.TabIndex = 1;
            this.btnFinish.Text = "&Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new EventHandler(this.btnFinish_Click);
            this.picVision.BorderStyle = BorderStyle.Fixed3D;
            this.picVision.Camera = 0;
            this.picVision.ControlPanelVisible = false;
            this.picVision.GraphicsEnabled = false;
            point = new Point(500, 20);
            this.picVision.Location = point;
            this.picVision.Name = "picVision";
            size = new Size(480, 360);
            this.picVision.Size = size;
            this.picVision.TabIndex = 14;
            this.picVision.ToolTipText = "";
            this.picVision.VideoEnabled = false;
            base.AutoScaleMode = AutoScaleMode.None;
            size = new Size(0x3da, 0x1e3);
            base.ClientSize = size;
            base.Controls.Add(this.picVision);
            base.Controls.Add(this.lblVision);
            base.Controls.Add(this.lblInstructs);
            base.Controls.Add(this.picInstructs);
            base.Controls.Add(this.gboxCal);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.HelpButton = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmCalRobotPlacePos";
            base.ShowInTaskbar = false;
            this.Text = "Calibrate Robot Place Position";
            base.HelpButtonClicked += new CancelEventHandler(this.frmCalRobotPlacePos_HelpButtonClicked);
            base.FormClosing += new FormClosingEventHandler(this.frmCalRobotPlacePos_FormClosing);
            base.Load += new EventHandler(this.frmCalRobotPlacePos_Load);
            base.Shown += new EventHandler(this.frmCalRobotPlacePos_Shown);
            base.HelpRequested += new HelpEventHandler(this.frmCalRobotPlacePos_HelpRequested);
            ((ISupportInitialize) this.picInstructs).EndInit();
            this.gboxCal.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Disposes the component container if one exists; the finally block makes sure the base
        /// form is disposed even if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}

namespace jalmeTix
{
    partial class frmCalCycle
    {
        private global::beldaNor.ecButton btnAbort;
        private global::jalmeTix.ctlVideoDisplay picVision;
        private System.ComponentModel.IContainer components = null;
        private void ReleaseComponents() { if (components != null) { components.Dispose(); } }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseComponents();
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
        private void InitializeComponent()
        {
            this.btnAbort = new global::beldaNor.ecButton();
            this.picVision = new jalmeTix.ctlVideoDisplay();
            this.SuspendLayout();
            // 
            // btnAbort
            // 
            this.btnAbort.CaptionID = 13;
            this.btnAbort.Location = new System.Drawing.Point(284, 488);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(80, 24);
            this.btnAbort.TabIndex = 1;
            this.btnAbort.Text = "&Abort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // picVision
            // 
            this.picVision.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picVision.Camera = 0;
            this.picVision.ControlPanelVisible = false;
            this.picVision.CurrentCamera = 0;
            this.picVision.CurrentSequence = null;
            this.picVision.DisplayScrollBarWidth = 0;
            this.picVision.DisplayXOffset = 0;
            this.picVision.DisplayYOffset = 0;
            this.picVision.EnableExtGraphics = false;
            this.picVision.GraphicsEnabled = false;
            this.picVision.ID = -1;
            this.picVision.Location = new System.Drawing.Point(4, 4);
            this.picVision.Message = "";
            this.picVision.ModelZoom = 0;
            this.picVision.Name = "picVision";
            this.picVision.NewVideoReady = false;
            this.picVision.NoPaint = false;
            this.picVision.PaintBlackVideo = false;
            this.picVision.ProjectNumber = 1;
            this.picVision.RefreshVideo = false;
            this.picVision.RuntimeGraphicsOnly = false;
            this.picVision.ShowColor = true;
            this.picVision.ShowGrayscale = false;
            this.picVision.ShowingModel = false;
            this.picVision.ShowLive = false;
            this.picVision.Size = new System.Drawing.Size(640, 480);
            this.picVision.SuspendNewVideo = false;
            this.picVision.TabIndex = 2;
            this.picVision.TeachingCalPoints = false;
            this.picVision.ToolTipText = "";
            this.picVision.VideoDataReceived = false;
            this.picVision.VideoEnabled = false;
            this.picVision.Vision = null;
            this.picVision.Zoom = -1;
            // 
            // frmCalCycle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(648, 517);
            this.Controls.Add(this.picVision);
            this.Controls.Add(this.btnAbort);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCalCycle";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Calibration Cycle";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCalCycle_FormClosing);
            this.Load += new System.EventHandler(this.frmCalCycle_Load);
            this.Shown += new System.EventHandler(this.frmCalCycle_Shown);
            this.ResumeLayout(false);

        }
    }
}

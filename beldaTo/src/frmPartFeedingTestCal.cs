/*
 * A dialog for testing one of eight feeding calibrations of a part on the controller while live
 * video is shown. Load enables each option from the part's calibration status bits and flags.
 * Choosing any option enables Run, which formats a test command from the part's values for that
 * calibration and hands it to PartFeeding.RunCal. Shown takes over the shared vision object's
 * primary display and pumps vision updates until FormClosing raises m_close, then hands the
 * display back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;
using jalmeTix;

namespace beldaTo
{
	internal class frmPartFeedingTestCal : System.Windows.Forms.Form
	{
				#region Windows Form Designer generated code
		private ctlVideoDisplay picVision;
		private beldaNor.ecGroupBox gboxTestCal;
		private beldaNor.ecRadioButton optCenterShort;
		private beldaNor.ecRadioButton optCenterLong;
		private beldaNor.ecRadioButton optPreSepShort;
		private beldaNor.ecRadioButton optSeparation;
		private beldaNor.ecRadioButton optPreSepLong;
		private beldaNor.ecRadioButton optFlip;
		private beldaNor.ecRadioButton optShiftBackward;
		private beldaNor.ecRadioButton optShiftForward;
		private beldaNor.ecLabel lblSelect;
		private beldaNor.ecButton btnRun;
		private beldaNor.ecButton btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// The part whose calibrations are tested; its status bits, CenteringAction, FlipRequired
        /// and PickArea decide which options are enabled, and its calibration values fill each
        /// command.
        /// </summary>
        public CPartFeedPart Part;
        public ecCore AppMain;

		/// <summary>
		/// Stores the core and part before InitializeComponent. Load and Run dereference both
		/// without checks, so neither may be null when the form loads.
		/// </summary>
		public frmPartFeedingTestCal(ecCore appMain, CPartFeedPart part)
		{
            AppMain = appMain;
            Part = part;

			InitializeComponent();
		}

		#endregion

        /// <summary>
        /// Shared by Shown and FormClosing: Shown clears it before its loop, FormClosing sets it,
        /// and the loop tests it once per pass.
        /// </summary>
        private bool m_close = false;
        /// <summary>
        /// Taken from AppMain.VisionGuide in Load and used in Shown, so Load must run first; the
        /// display list and primary display changed in Shown belong to this object, not to the
        /// form.
        /// </summary>
        private CVision m_vision;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // The finally makes base.Dispose run even if disposing the components throws.
            try
            {
			if( disposing )
			{
                    if(components != null)
                    {
                        components.Dispose();
                    }
				}
			}
            finally
            {
                base.Dispose(disposing);
            }
        }

		#region Windows Form Designer generated code
		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPartFeedingTestCal));
            this.picVision = new ctlVideoDisplay();
            this.gboxTestCal = new beldaNor.ecGroupBox();
            this.lblSelect = new beldaNor.ecLabel();
            this.optFlip = new beldaNor.ecRadioButton();
            this.optShiftBackward = new beldaNor.ecRadioButton();
            this.optShiftForward = new beldaNor.ecRadioButton();
            this.optSeparation = new beldaNor.ecRadioButton();
            this.optPreSepLong = new beldaNor.ecRadioButton();
            this.optPreSepShort = new beldaNor.ecRadioButton();
            this.optCenterLong = new beldaNor.ecRadioButton();
            this.optCenterShort = new beldaNor.ecRadioButton();
            this.btnRun = new beldaNor.ecButton();
            this.btnClose = new beldaNor.ecButton();
            this.gboxTestCal.SuspendLayout();
            this.SuspendLayout();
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
            this.picVision.EnableCaptionChanged = false;
            this.picVision.EnableExtGraphics = false;
            this.picVision.GraphicsEnabled = false;
            this.picVision.ID = -1;
            this.picVision.Location = new System.Drawing.Point(288, 12);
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
            this.picVision.ShowLiveCV = false;
            this.picVision.Size = new System.Drawing.Size(480, 360);
            this.picVision.SuspendNewVideo = false;
            this.picVision.TabIndex = 4;
            this.picVision.TeachingCalPoints = false;
            this.picVision.ToolTipText = "";
            this.picVision.VideoDataReceived = false;
            this.picVision.VideoDisplays = null;
            this.picVision.VideoEnabled = false;
            this.picVision.Vision = null;
            this.picVision.Zoom = -1;
            // 
            // gboxTestCal
            // 
            this.gboxTestCal.Controls.Add(this.lblSelect);
            this.gboxTestCal.Controls.Add(this.optFlip);
            this.gboxTestCal.Controls.Add(this.optShiftBackward);
            this.gboxTestCal.Controls.Add(this.optShiftForward);
            this.gboxTestCal.Controls.Add(this.optSeparation);
            this.gboxTestCal.Controls.Add(this.optPreSepLong);
            this.gboxTestCal.Controls.Add(this.optPreSepShort);
            this.gboxTestCal.Controls.Add(this.optCenterLong);
            this.gboxTestCal.Controls.Add(this.optCenterShort);
            this.gboxTestCal.Location = new System.Drawing.Point(12, 4);
            this.gboxTestCal.Name = "gboxTestCal";
            this.gboxTestCal.Size = new System.Drawing.Size(264, 368);
            this.gboxTestCal.TabIndex = 5;
            this.gboxTestCal.TabStop = false;
            // 
            // lblSelect
            // 
            this.lblSelect.AutoSize = true;
            this.lblSelect.Location = new System.Drawing.Point(32, 48);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(189, 13);
            this.lblSelect.TabIndex = 8;
            this.lblSelect.Text = "Select calibration to test and click Run";
            // 
            // optFlip
            // 
            this.optFlip.AutoSize = true;
            this.optFlip.Location = new System.Drawing.Point(60, 296);
            this.optFlip.Name = "optFlip";
            this.optFlip.Size = new System.Drawing.Size(41, 17);
            this.optFlip.TabIndex = 7;
            this.optFlip.TabStop = true;
            this.optFlip.Text = "Flip";
            this.optFlip.UseVisualStyleBackColor = true;
            this.optFlip.CheckedChanged += new System.EventHandler(this.optSelect_CheckChanged);
            // 
            // optShiftBackward
            // 
            this.optShiftBackward.AutoSize = true;
            this.optShiftBackward.Location = new System.Drawing.Point(60, 264);
            this.optShiftBackward.Name = "optShiftBackward";
            this.optShiftBackward.Size = new System.Drawing.Size(96, 17);
            this.optShiftBackward.TabIndex = 6;
            this.optShiftBackward.TabStop = true;
            this.optShiftBackward.Text = "Shift backward";
            this.optShiftBackward.UseVisualStyleBackColor = true;
            this.optShiftBackward.CheckedChanged += new System.EventHandler(this.optSelect_CheckChanged);
            // 
            // optShiftForward
            // 
            this.optShiftForward.AutoSize = true;
            this.optShiftForward.Location = new System.Drawing.Point(60, 236);
            this.optShiftForward.Name = "optShiftForward";
            this.optShiftForward.Size = new System.Drawing.Size(84, 17);
            this.optShiftForward.TabIndex = 5;
            this.optShiftForward.TabStop = true;
            this.optShiftForward.Text = "Shift forward";
            this.optShiftForward.UseVisualStyleBackColor = true;
            this.optShiftForward.CheckedChanged += new System.EventHandler(this.optSelect_CheckChanged);
            // 
            // optSeparation
            // 
            this.optSeparation.AutoSize = true;
            this.optSeparation.Location = new System.Drawing.Point(60, 204);
            this.optSeparation.Name = "optSeparation";
            this.optSeparation.Size = new System.Drawing.Size(76, 17);
            this.optSeparation.TabIndex = 4;
            this.optSeparation.TabStop = true;
            this.optSeparation.Text = "Separation";
            this.optSeparation.UseVisualStyleBackColor = true;
            this.optSeparation.CheckedChanged += new System.EventHandler(this.optSelect_CheckChanged);
            // 
            // optPreSepLong
            // 
            this.optPreSepLong.AutoSize = true;
            this.optPreSepLong.Location = new System.Drawing.Point(60, 172);
            this.optPreSepLong.Name = "optPreSepLong";
            this.optPreSepLong.Size = new System.Drawing.Size(140, 17);
            this.optPreSepLong.TabIndex = 3;
            this.optPreSepLong.TabStop = true;
            this.optPreSepLong.Text = "Long axis pre-separation";
            this.optPreSepLong.UseVisualStyleBackColor = true;
            this.optPreSepLong.CheckedChanged += new System.EventHandler(this.optSelect_CheckChanged);
            // 
            // optPreSepShort
            // 
            this.optPreSepShort.AutoSize = true;
            this.optPreSepShort.Location = new System.Drawing.Point(60, 144);
            this.optPreSepShort.Name = "optPreSepShort";
            this.optPreSepShort.Size = new System.Drawing.Size(141, 17);
            this.optPreSepShort.TabIndex = 2;
            this.optPreSepShort.TabStop = true;
            this.optPreSepShort.Text = "Short axis pre-separation";
            this.optPreSepShort.UseVisualStyleBackColor = true;
            this.optPreSepShort.CheckedChanged += new System.EventHandler(this.optSelect_CheckChanged);
            // 
            // optCenterLong
            // 
            this.optCenterLong.AutoSize = true;
            this.optCenterLong.Location = new System.Drawing.Point(60, 112);
            this.optCenterLong.Name = "optCenterLong";
            this.optCenterLong.Size = new System.Drawing.Size(117, 17);
            this.optCenterLong.TabIndex = 1;
            this.optCenterLong.TabStop = true;
            this.optCenterLong.Text = "Long axis centering";
            this.optCenterLong.UseVisualStyleBackColor = true;
            this.optCenterLong.CheckedChanged += new System.EventHandler(this.optSelect_CheckChanged);
            // 
            // optCenterShort
            // 
            this.optCenterShort.AutoSize = true;
            this.optCenterShort.Location = new System.Drawing.Point(60, 80);
            this.optCenterShort.Name = "optCenterShort";
            this.optCenterShort.Size = new System.Drawing.Size(118, 17);
            this.optCenterShort.TabIndex = 0;
            this.optCenterShort.TabStop = true;
            this.optCenterShort.Text = "Short axis centering";
            this.optCenterShort.UseVisualStyleBackColor = true;
            this.optCenterShort.CheckedChanged += new System.EventHandler(this.optSelect_CheckChanged);
            // 
            // btnRun
            // 
            this.btnRun.CaptionID = 5683;
            this.btnRun.Location = new System.Drawing.Point(300, 384);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(80, 24);
            this.btnRun.TabIndex = 9;
            this.btnRun.Text = "&Run";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(400, 384);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmPartFeedingTestCal
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(778, 417);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.gboxTestCal);
            this.Controls.Add(this.picVision);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPartFeedingTestCal";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmPartFeedingTestCal";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPartFeedingTestCal_FormClosing);
            this.Load += new System.EventHandler(this.frmPartFeedingTestCal_Load);
            this.Shown += new System.EventHandler(this.frmPartFeedingTestCal_Shown);
            this.gboxTestCal.ResumeLayout(false);
            this.gboxTestCal.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private void btnClose_Click(System.Object sender, System.EventArgs e)
        {
            // Raises FormClosing, which only sets the flag that stops the pump loop in Shown.
            Close();
        }

        private void btnRun_Click(System.Object sender, System.EventArgs e)
        {
            // Each test command carries the part number and the selected calibration's amplitude,
            // frequency and duration, in that order.
            string cmd;
            // At most one branch can match, because these radio buttons share one group box. The
            // else branch runs only if none is checked.
            if (optCenterLong.Checked)
            {
                // For example, part 3 with long centering amplitude 50, frequency 60 and duration
                // 2 gives "PF__Sub_Test_CenteringL(3, 50, 60, 2)".
                cmd = string.Format("PF__Sub_Test_CenteringL({0}, {1}, {2}, {3})", Part.PartNumber, Part.CalCenteringLong.Amplitude, Part.CalCenteringLong.Frequency, Part.CalCenteringLong.Duration);
            }
            else if (optCenterShort.Checked)
            {
                cmd = string.Format("PF__Sub_Test_CenteringS({0}, {1}, {2}, {3})", Part.PartNumber, Part.CalCenteringShort.Amplitude, Part.CalCenteringShort.Frequency, Part.CalCenteringShort.Duration);
            }
            else if (optFlip.Checked)
            {
                cmd = string.Format("PF__Sub_Test_Flip({0}, {1}, {2}, {3})", Part.PartNumber, Part.CalFlip.Amplitude, Part.CalFlip.Frequency, Part.CalFlip.Duration);
            }
            else if (optPreSepLong.Checked)
            {
                cmd = string.Format("PF__Sub_Test_PreSeparationL({0}, {1}, {2}, {3})", Part.PartNumber, Part.CalPreSeparationLong.Amplitude, Part.CalPreSeparationLong.Frequency, Part.CalPreSeparationLong.Duration);
            }
            else if (optPreSepShort.Checked)
            {
                cmd = string.Format("PF__Sub_Test_PreSeparationS({0}, {1}, {2}, {3})", Part.PartNumber, Part.CalPreSeparationShort.Amplitude, Part.CalPreSeparationShort.Frequency, Part.CalPreSeparationShort.Duration);
            }
            else if (optSeparation.Checked)
            {
                cmd = string.Format("PF__Sub_Test_Separation({0}, {1}, {2}, {3})", Part.PartNumber, Part.CalSeparation.Amplitude, Part.CalSeparation.Frequency, Part.CalSeparation.Duration);
            }
            else if (optShiftBackward.Checked)
            {
                cmd = string.Format("PF__Sub_Test_ShiftBackward({0}, {1}, {2}, {3})", Part.PartNumber, Part.CalShiftBackward.Amplitude, Part.CalShiftBackward.Frequency, Part.CalShiftBackward.Duration);
            }
            else if (optShiftForward.Checked)
            {
                cmd = string.Format("PF__Sub_Test_ShiftForward({0}, {1}, {2}, {3})", Part.PartNumber, Part.CalShiftForward.Amplitude, Part.CalShiftForward.Frequency, Part.CalShiftForward.Duration);
            }
            else
            {
                beldaNor.Utils.MsgBox("Invalid calibration was specified");
                return;
            }
            int ret;
            // The feeder number comes from the part, so the disconnect targets the feeder that
            // this part's calibration runs on.
            int fdrNum = Part.FeederNumber;
            {
                CPartFeeding withBlock = AppMain.PartFeeding;
                // On a real controller connection the feeder is disconnected before RunCal; on a
                // virtual connection this step is skipped.
                if (!withBlock.AppMain.Controller.IsVirtualConnection)
                    withBlock.AppMain.Controller.DisconnectPartFeeder(fdrNum);
            }
            // The dialog is not closed after a run, so the operator can select and run another
            // calibration in the same session.
            ret = AppMain.PartFeeding.RunCal(Part, cmd);
            // RunCal returns 0 on success; any other value is a controller error code translated
            // by GetErrorMsg.
            if (ret != 0)
            {
                // Only a nonzero code reaches here; the message uses the Hand icon and the form
                // stays open.
                beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(ret), MessageBoxIcon.Hand);
            }
        }

        private void frmPartFeedingTestCal_Load(object sender, System.EventArgs e)
        {
            // Escape maps to Close, which routes through FormClosing and ends the video loop.
            CancelButton = btnClose;
            // Captions are loaded for the form's controls first; the window title is then set from
            // its own caption id.
            CCaptions.LoadCaptions(Controls);
            Text = CCaptions.GetCaption(5722);
            m_vision = AppMain.VisionGuide.Vision;
            // Run stays disabled until a radio button's CheckedChanged fires, so a run always has
            // a selection.
            btnRun.Enabled = false;
            // CalibrationStatus is a bit set of completed calibrations; bit 7 gates centering, bit
            // 6 pre-separation and separation, bit 5 flip, bit 4 shifting. For example, a status
            // of 0xC0 enables centering (if CenteringAction is set) and the three separation
            // options only.
            optCenterLong.Enabled = Part.CenteringAction && (Part.CalibrationStatus >> 7 & 1) != 0;
            optCenterShort.Enabled = Part.CenteringAction && (Part.CalibrationStatus >> 7 & 1) != 0;
            optFlip.Enabled = Part.FlipRequired && (Part.CalibrationStatus >> 5 & 1) != 0;
            optPreSepLong.Enabled = (Part.CalibrationStatus >> 6 & 1) != 0;
            optPreSepShort.Enabled = (Part.CalibrationStatus >> 6 & 1) != 0;
            optSeparation.Enabled = (Part.CalibrationStatus >> 6 & 1) != 0;
            // Shift options also need a nonzero PickArea, even when bit 4 is set.
            optShiftBackward.Enabled = Part.PickArea != 0 && (Part.CalibrationStatus >> 4 & 1) != 0;
            optShiftForward.Enabled = Part.PickArea != 0 && (Part.CalibrationStatus >> 4 & 1) != 0;
            // Scaling and centering run last in Load, after every option's enabled state is set,
            // so the form is positioned before Shown runs.
            beldaNor.Utils.MyPerformScaling(this);
            AppMain.CenterOnMainForm(this);
        }

        private void optSelect_CheckChanged(System.Object sender, System.EventArgs e)
        {
            // Any CheckedChanged enables Run, including the event a button raises when it is
            // unchecked. Nothing in the form disables Run again.
            btnRun.Enabled = true;
        }

        private void frmPartFeedingTestCal_Shown(System.Object sender, System.EventArgs e)
        {
            m_vision.VideoDisplays.Add(picVision);
            // SavePrimary must come before Primary is replaced so RestorePrimary can return the
            // previous display when the dialog ends.
            m_vision.VideoDisplays.SavePrimary();
            m_vision.VideoDisplays.Primary = picVision;
            m_vision.Zoom = -1;
            picVision.VideoEnabled = true;
            picVision.GraphicsEnabled = true;
            // Video, graphics and runtime-only graphics all start false in the designer, so they
            // are switched on only once the control is the primary display.
            picVision.RuntimeGraphicsOnly = true;
            // The part's vision calibration sequence picks the camera that is shown live.
            CVisionSequence seq = m_vision[Part.VisCalSeqName];
            m_vision.CurrentCamera = seq.Camera;
            m_vision.CurrentSequence = seq;
            m_vision.UpdateImageSizeDisplay = true;
            // Live video is turned on only after camera and sequence are set, so the first live
            // frames come from the sequence's camera.
            picVision.ShowLive = true;
            // Cleared before the loop, so a flag left set by an earlier showing cannot end the
            // loop at once.
            m_close = false;
            beldaNor.Utils.SetCursor(Cursors.Default);
            // Pumps vision updates and UI messages on the UI thread until FormClosing sets
            // m_close, so Shown does not return while the dialog is live. Without MyDoEvents the
            // form would freeze and the flag could never be set.
            do
            {
                m_vision.Update();
                beldaNor.Utils.MyDoEvents();
            }
            while (!(m_close));
            // Runs only after the loop exits, so the display list and primary display are handed
            // back to the shared vision object once per showing, undoing the SavePrimary/Add done
            // on entry.
            m_vision.VideoDisplays.RestorePrimary();
            m_vision.VideoDisplays.Remove(picVision.ID);
            // Close is called again after the loop; FormClosing only sets the flag, so the first
            // close request ends the loop and this call finishes closing the form.
            Close();
        }

        private void frmPartFeedingTestCal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The only way out of the pump loop in Shown; the form is not torn down until that
            // loop unwinds.
            m_close = true;
        }
    }
}

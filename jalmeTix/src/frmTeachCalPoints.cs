/*
 * Shows a modal window for teaching the points of the vision system's current calibration. Load
 * builds a ctlVisionGuide that fills the client area in TeachPoints mode. Shown then runs a loop
 * that calls m_vision.Update and pumps window messages until m_close is set. The flag is set
 * either by the control's UserClose event or by the user closing the window. The result carried by
 * UserClose becomes the dialog result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

namespace jalmeTix
{
	public class frmTeachCalPoints : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;

    public int OwnerHwnd = 0;            // used for owner window when running modally

    bool m_close = false;                   // true when closing visionguide
    ctlVisionGuide m_ctlVG = null;
    CVision m_vision = null;
    /// <summary>
    /// Stays at its default value when the loop ends because the user closed the window from the
    /// title bar rather than through UserClose.
    /// </summary>
    DialogResult m_result;
    
    public frmTeachCalPoints(CVision vision)
		{
      try
      {
        // Required for Windows Form Designer support
        //
        m_vision = vision;
        InitializeComponent();
      }
      catch
      {
        Dispose();
        throw;
      }

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.SuspendLayout();
      // 
      // frmTeachCalPoints
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(852, 560);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmTeachCalPoints";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Teach Calibration Points";
      this.Load += new System.EventHandler(this.frmTeachCalPoints_Load);
      this.Shown += new System.EventHandler(this.frmTeachCalPoints_Shown);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTeachCalPoints_FormClosing);
      this.ResumeLayout(false);

		}
		#endregion

    private void frmTeachCalPoints_Load(object sender, System.EventArgs e)
    {
      CCalib calib = null;

      // save this calibration
      calib = m_vision.CurrentCalib;

      this.Text = String.Format(CCaptions.GetCaption(1367), calib.Name);

      m_ctlVG = new ctlVisionGuide();
      m_ctlVG.UserClose += new ctlVisionGuideBase.UserCloseEventHandler(ctlVG_UserClose);
      m_ctlVG.Location = new Point(0, 0);
      m_ctlVG.Name = "ctlVG";
      this.Controls.Add(m_ctlVG);
      m_ctlVG.Vision = m_vision;
      m_ctlVG.Initialize();
      // Writes back the calibration read before Initialize, so the calibration being taught stays
      // the one named in the title.
      m_vision.CurrentCalib = calib;
      m_ctlVG.VideoEnabled = true;
      // Scaling comes before the control is sized to the client area and before centering, so both
      // use the scaled size.
      Width = Utils.ScaleX(Width);
      Height = Utils.ScaleY(Height);
      m_ctlVG.Width = this.ClientRectangle.Width;
      m_ctlVG.Height = this.ClientRectangle.Height;
      m_ctlVG.Mode = ctlVisionGuideBase.EModes.TeachPoints;
      if (OwnerHwnd != 0)
      {
        Utils.SetWindowLong((int)this.Handle, 
          Win32API.GWL_HWNDPARENT, OwnerHwnd);
      }
      this.CenterToScreen();
    }

    private void ctlVG_UserClose(object sender, 
      ctlVisionGuideBase.UserCloseEventArgs e)
    {
      m_result = e.Result;
      m_close = true;
    }

    private void frmTeachCalPoints_FormClosing(object sender, 
      System.Windows.Forms.FormClosingEventArgs e)
    {
      if (e.CloseReason == CloseReason.UserClosing)
      {
        m_close = true;
      }
    }

    private void frmTeachCalPoints_Shown(object sender, System.EventArgs e)
    {
      m_close = false;
      m_ctlVG.Activate();
      // Keeps the vision system updating between user interface events; the handler returns only
      // after m_close is set, so cleanup, the dialog result and Close all wait for the loop.
      do
      {
        m_vision.Update();

        // allow user interface events to proceed
        Application.DoEvents();
      } while (!m_close);
      m_ctlVG.CleanUpForClosing();
      this.DialogResult = m_result;
      this.Close();
    }
  }
}

/*
 * Modal window that shows the model of the vision system's current sequence and object through a
 * hosted ctlVisionGuide. Load creates, initializes and sizes the control, sets its show-model mode
 * and, if OwnerHwnd is set, assigns the window's owner. Shown then loops on m_vision.Update and
 * DoEvents until m_close is set. The control's UserClose sets it and supplies the result, or the
 * user closing the window sets it. After the loop, it cleans up the control, sets DialogResult and
 * closes.
 */
namespace jalmeTix
{
  
  public class frmShowModel : System.Windows.Forms.Form
  {
    /// <summary>
    /// Zero means no owner is assigned; otherwise it is written into the GWL_HWNDPARENT slot during
    /// Load.
    /// </summary>
    public int OwnerHwnd;

    

    public frmShowModel(CVision vision)
    {
      try
      {
        m_vision = vision;
        InitializeComponent();
      }
      catch
      {
        Dispose();
        throw;
      }
    }
    
    protected override void Dispose(bool disposing)
    {
      try
      {
        if (disposing)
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
    private void InitializeComponent()
    {
      //
      // frmShowModel
      //
      this.SuspendLayout();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(852, 517);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmShowModel";
      this.ShowInTaskbar = false;
      this.Text = "Show Model";
      this.Load += new System.EventHandler(this.frmShowModel_Load);
      this.Shown += new System.EventHandler(this.frmShowModel_Shown);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmShowModel_FormClosing);
      this.ResumeLayout(false);

    }
    #endregion
    /// <summary>
    /// Records the control's result before ending the Shown loop, so that result becomes the
    /// dialog's DialogResult.
    /// </summary>
    private void ctlVG_UserClose(object sender, jalmeTix.ctlVisionGuideBase.UserCloseEventArgs e)
    {
      m_result = e.Result;
      m_close = true;
    }
    private void frmShowModel_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      // A user close leaves m_result at its default, DialogResult.None, so the cleanup call
      // receives false.
      if(e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
      {
        m_close = true;
      }
    }

    private void frmShowModel_Load(object sender, System.EventArgs e)
    {
      CVisionSequence seq = null;
      CVisionObject obj = null;

      seq = m_vision.CurrentSequence;
      obj = seq.CurrentObject;

      this.Text = string.Format(beldaNor.CCaptions.GetCaption(2338), seq.Name, obj.Name);

      //Create VG control, add, and position
      m_ctlVG = new ctlVisionGuide();
      m_ctlVG.UserClose += new jalmeTix.ctlVisionGuideBase.UserCloseEventHandler(this.ctlVG_UserClose);
      m_ctlVG.Location = new System.Drawing.Point(0, 0);
      m_ctlVG.Name = "ctlVG";
      m_ctlVG.Size = new System.Drawing.Size(852, 536);

      this.Controls.Add(m_ctlVG);

      //Initialize
      m_ctlVG.Vision = m_vision;
      m_ctlVG.Initialize();
      m_ctlVG.SetCurrSeqObj(seq.Name, obj.Name, false);
      m_ctlVG.VideoEnabled = true;

      // The window is scaled first, then the control is resized to the scaled client area,
      // replacing its initial 852x536 size.
      this.Width = beldaNor.Utils.ScaleX(this.Width);
      this.Height = beldaNor.Utils.ScaleY(this.Height);

      //Resize control to window
      m_ctlVG.Width = this.ClientRectangle.Width;
      m_ctlVG.Height = this.ClientRectangle.Height;

      m_ctlVG.Mode = jalmeTix.ctlVisionGuideBase.EModes.ShowModel;
      m_ctlVG.ShowModel(true, false);

      if(OwnerHwnd != 0)
      {
        beldaNor.Utils.SetWindowLong((int)this.Handle, Win32API.GWL_HWNDPARENT, OwnerHwnd);
      }

      this.CenterToScreen();
    }

    private void frmShowModel_Shown(object sender, System.EventArgs e)
    {
      m_close = false;
      beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.Default);

      // Runs until m_close is set; DoEvents lets the close events that set it be processed.
      do
      {
        m_vision.Update();
        System.Windows.Forms.Application.DoEvents();
      }while(!m_close);

      // Passes true only when the control reported Cancel.
      m_ctlVG.CleanUpForClosing(m_result == System.Windows.Forms.DialogResult.Cancel);
      this.DialogResult = m_result;
      this.Close();
    }

    private System.ComponentModel.Container components;
    private bool m_close;
    private System.Windows.Forms.DialogResult m_result;
    private jalmeTix.ctlVisionGuide m_ctlVG;
    private CVision m_vision;
  }
}

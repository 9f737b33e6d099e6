/*
 * Restarts a network camera from a modal progress dialog and waits until the camera can be reached
 * again. When the form is shown, it disconnects and opens a telnet session. It then sends a
 * restart command and, if the caller set NewIPAddress, points the camera at that address. It then
 * blocks in 100 ms delay loops: a fixed 70 s wait, then a connection attempt every 2 s until one
 * succeeds or m_abort is set. Meanwhile tmrReboot advances the progress bar once a second, and
 * btnClose_Click can set m_abort and ErrorCode, which the caller reads after the dialog closes.
 */
namespace jalmeTix
{
  
  public class frmRebootCamera : System.Windows.Forms.Form
  {
    private beldaNor.ecLabel lblMsg;
    private beldaNor.ecButton btnClose;
    private System.Windows.Forms.ProgressBar pbStatus;
    private System.Windows.Forms.Timer tmrReboot;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Stays 0 on success; set to 10507 when the user confirms the abort and to 10508 when the
    /// telnet connection fails.
    /// </summary>
    public int ErrorCode;
    /// <summary>
    /// Null or empty keeps the camera's current address; otherwise it is applied after the restart
    /// command, so reconnect attempts target the new address.
    /// </summary>
    public string NewIPAddress;
    /// <summary>
    /// Set only by btnClose_Click and checked after every 100 ms delay, so an abort takes effect
    /// within about 100 ms.
    /// </summary>
    private bool m_abort;
    private int m_seconds;
    /// <summary>
    /// Camera this dialog drives; it must be non-null because Shown and the button handler
    /// dereference it without checks.
    /// </summary>
    private CNetworkCamera m_networkCamera;

    

    public frmRebootCamera(CNetworkCamera networkCamera)
    {
      try
      {

        ErrorCode = 0;
        NewIPAddress = null;
        m_networkCamera = networkCamera;
        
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
      this.components = new System.ComponentModel.Container();
      this.lblMsg = new beldaNor.ecLabel();
      this.btnClose = new beldaNor.ecButton();
      this.pbStatus = new System.Windows.Forms.ProgressBar();
      this.tmrReboot = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // lblMsg
      // 
      this.lblMsg.CaptionID = 3202;
      this.lblMsg.Location = new System.Drawing.Point(4, 12);
      this.lblMsg.Name = "lblMsg";
      this.lblMsg.Size = new System.Drawing.Size(296, 52);
      this.lblMsg.TabIndex = 0;
      this.lblMsg.Text = "Restarting Smart Camera\r\n\r\nThis will take approximately one minute\r\n";
      this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnClose
      // 
      this.btnClose.CaptionID = 14;
      this.btnClose.Location = new System.Drawing.Point(112, 100);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(80, 24);
      this.btnClose.TabIndex = 2;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // pbStatus
      // 
      this.pbStatus.Location = new System.Drawing.Point(5, 72);
      this.pbStatus.Name = "pbStatus";
      this.pbStatus.Size = new System.Drawing.Size(296, 20);
      this.pbStatus.TabIndex = 3;
      // 
      // tmrReboot
      // 
      this.tmrReboot.Interval = 1000;
      this.tmrReboot.Tick += new System.EventHandler(this.tmrReboot_Tick);
      // 
      // frmRebootCamera
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(306, 130);
      this.ControlBox = false;
      this.Controls.Add(this.pbStatus);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.lblMsg);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmRebootCamera";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "MIVOLIX RC+ 7.0";
      this.Shown += new System.EventHandler(this.frmRebootCamera_Shown);
      this.Load += new System.EventHandler(this.frmRebootCamera_Load);
      this.ResumeLayout(false);

    }
    #endregion

    private void frmRebootCamera_Shown(object sender, System.EventArgs e)
    {
      bool boolTemp;
      m_networkCamera.Disconnect();
      boolTemp = m_networkCamera.ConnectTelnet(true);
      if(boolTemp)
      {
        m_seconds = 0;
        pbStatus.Minimum = 0;
        pbStatus.Maximum = 90;
        tmrReboot.Enabled = true;
        m_networkCamera.SendTelnetCmd("Restart 2");
        m_networkCamera.CloseTelnet(true);
  
        if(!string.IsNullOrEmpty(NewIPAddress))
        {
          m_networkCamera.Camera.IPAddress = NewIPAddress;
        }
        
        //wait 70 seconds for camera to reboot before trying to connect
         
        int count;
        int waitCount;
        int maxCount;

        // 700 delays of 100 ms give the 70 s initial wait; 20 delays give 2 s between connection
        // attempts.
        waitCount = 700;
        maxCount = 20;    

        m_abort = false;
        count = 0;

        for(count = 0; count < waitCount; count++)
        {
          beldaNor.Utils.Delay(100);
          if(m_abort) break;
        }

        //try until connection is made
        if(!m_abort)
        {
          do
          {
            for(count = 0; count < maxCount; count++)
            {
              beldaNor.Utils.Delay(100);
              if(m_abort) break;
            }
            
            // The connection only proves the camera is back, so it is closed again straight away.
            if(!m_abort && m_networkCamera.Connect(false, false))
            {
              m_networkCamera.Disconnect();
              break;
            }

          }while(!m_abort);
        }

        tmrReboot.Enabled = false;

        if(!m_abort)
        {
          // Tick increments this to 90, which equals pbStatus.Maximum, so the bar shows full
          // before the 200 ms pause and Close.
          m_seconds = 89;
          tmrReboot_Tick(this, null);
          beldaNor.Utils.Delay(200);
        }
      }
      else
      {
        tmrReboot.Enabled = false;
        ErrorCode = 10508;  //unable to connect to camera
        beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(3214), m_networkCamera.Camera.CameraNumber));
      }
      Close();
    }

    private void frmRebootCamera_Load(object sender, System.EventArgs e)
    {
      beldaNor.CCaptions.LoadCaptions(this.Controls);
      this.CancelButton = this.btnClose;

      beldaNor.Utils.MyPerformScaling(this);

      CenterToParent();
    }

    /// <summary>
    /// Answering No records the abort; any other answer leaves the wait running.
    /// </summary>
    private void btnClose_Click(object sender, System.EventArgs e)
    {
      System.Windows.Forms.DialogResult result;

      result = beldaNor.Utils.AskYesNo(string.Format(beldaNor.CCaptions.GetCaption(3294), m_networkCamera.Camera.CameraNumber));

      if(result == System.Windows.Forms.DialogResult.No)
      {
        ErrorCode = 10507;
        m_abort = true;
      }

    }

    /// <summary>
    /// Counts 1 through 90, then the 91st tick wraps to 0, so the bar restarts if the wait runs
    /// past 90 s.
    /// </summary>
    private void tmrReboot_Tick(object sender, System.EventArgs e)
    {
      m_seconds++;

      if(m_seconds > 90)
      {
        m_seconds = 0;
      }
      pbStatus.Value = m_seconds;
    }
  }
}

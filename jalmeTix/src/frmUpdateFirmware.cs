/*
 * Uploads a firmware image to a network camera and unpacks it there, while a small dialog shows
 * progress. Shown sets the paths and the time estimate, then starts FTPUploadThread in the
 * background along with a one-second timer. The thread connects by Telnet and, when enabled,
 * checks the file against the camera model. It then deletes the old copy, uploads by FTP, checks
 * the listing and runs the unpacker, recording the outcome in m_success and m_errorCaption before
 * setting m_ftpUploadComplete. The timer polls that flag, reports any failure and closes the
 * dialog with OK or Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using beldaNor;


namespace jalmeTix
{
  public partial class frmUpdateFirmware : System.Windows.Forms.Form
  {
    private beldaNor.ecButton btnClose;
    private beldaNor.ecLabel lblMsg;
    private System.Windows.Forms.ProgressBar pbStatus;
    private System.Windows.Forms.Timer tmrProgress;
    private System.ComponentModel.Container components = null;
    bool m_abort = false;                                 // set true when user closes dialog
    string m_destPath = null;
    string m_errorCaption = null;
    string m_fileName = null;
    /// <summary>
    /// Written last by the upload thread, after m_success and m_errorCaption, so the timer reads
    /// their final values once it sees true.
    /// </summary>
    bool m_ftpUploadComplete = false;
    int m_seconds = 0;
    bool m_success = false;
    CNetworkCamera m_networkCamera = null;
    string m_sourceFile = null;
    int m_totalSeconds = 0;

    public frmUpdateFirmware(CNetworkCamera networkCamera)
    {
      try
      {
        // Required for Windows Form Designer support
        //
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
      this.components = new System.ComponentModel.Container();
      this.btnClose = new beldaNor.ecButton();
      this.lblMsg = new beldaNor.ecLabel();
      this.pbStatus = new System.Windows.Forms.ProgressBar();
      this.tmrProgress = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // btnClose
      // 
      this.btnClose.CaptionID = 14;
      this.btnClose.Location = new System.Drawing.Point(112, 100);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(80, 24);
      this.btnClose.TabIndex = 4;
      this.btnClose.Text = "Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // lblMsg
      // 
      this.lblMsg.CaptionID = 3203;
      this.lblMsg.Location = new System.Drawing.Point(4, 12);
      this.lblMsg.Name = "lblMsg";
      this.lblMsg.Size = new System.Drawing.Size(296, 52);
      this.lblMsg.TabIndex = 3;
      this.lblMsg.Text = "Updating Firmware";
      this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // pbStatus
      // 
      this.pbStatus.Location = new System.Drawing.Point(5, 72);
      this.pbStatus.Name = "pbStatus";
      this.pbStatus.Size = new System.Drawing.Size(296, 20);
      this.pbStatus.TabIndex = 5;
      // 
      // tmrProgress
      // 
      this.tmrProgress.Interval = 1000;
      this.tmrProgress.Tick += new System.EventHandler(this.tmrProgress_Tick);
      // 
      // frmUpdateFirmware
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
      this.Name = "frmUpdateFirmware";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "MIVOLIX RC+ 7.0";
      this.Shown += new System.EventHandler(this.frmUpdateFirmware_Shown);
      this.Load += new System.EventHandler(this.frmUpdateFirmware_Load);
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Holds the final outcome once the timer has closed the dialog.
    /// </summary>
    public bool Success
    {
      get
      {
        return m_success;
      }
    }

    /// <summary>
    /// Must be set before the dialog is shown; Shown takes the file name, the destination path and
    /// the size estimate from it.
    /// </summary>
    public string SourceFile
    {
      get
      {
        return m_sourceFile;
      }
      set
      {
        m_sourceFile = value;
      }
    }
    //
    // Thread functions
    //
    private void FTPUploadThread()
    {
      string cmd = null;
      int date;
      string result = null;
      string fileName = null;
      CNetworkCamera.ECVModelType modelType;
      bool validImageFile = false;
      bool telnetConnected = false;
      date = 0;

      m_errorCaption = "";

      // connect to the network camera with TELNET
      if (!m_networkCamera.ConnectTelnet(true))
      {
        // m_success starts true from Shown, so clearing it here skips every later step.
        m_success = false;
        m_errorCaption = CCaptions.GetCaption(3166);
      }
      else
      {
        telnetConnected = true;
      }

      // make sure the new firmware is for this type of vision board
      if (m_success && Utils.GetMachineRegistryValue(
        "Vision\\NetworkCameras", "CheckValidFirmware", true) == true)
      {
        // This check runs only when the machine registry value CheckValidFirmware reads true; true
        // is passed as its default.
        fileName = Utils.ExtractFileName(m_sourceFile);
        // CV2A is assumed unless a listing of /etc/local.2* or /etc/local.1* contains "1 Dir",
        // which selects CV2 or CV1, tested in that order.
        modelType = CNetworkCamera.ECVModelType.CV2A;
        // Characters 4 to 7 of the file name are read as a number; if they do not parse, the model
        // check is skipped and the upload goes ahead.
        if (Int32.TryParse(fileName.Substring(4, 4), out date))
        {
          cmd = "dir /etc/local.2*";
          m_networkCamera.ExecTelnetCmd(cmd, ref result);
          if (result.Contains("1 Dir"))
          {
            modelType = CNetworkCamera.ECVModelType.CV2;
          }
          else
          {
            cmd = "dir /etc/local.1*";
            m_networkCamera.ExecTelnetCmd(cmd, ref result);
            if (result.Contains("1 Dir"))
            {
              modelType = CNetworkCamera.ECVModelType.CV1;
            }
          }
          // Accepted ranges are CV1 below 3000, CV2 from 2300 to 2999, and CV2A from 3000 up. For
          // example, date 2310 passes on CV2 but fails on CV2A with caption 2364.
          switch (modelType)
          {
            case CNetworkCamera.ECVModelType.CV1:
              if (date >= 3000)
              {
                m_errorCaption = String.Format(
                  CCaptions.GetCaption(2365), "v3.0.0.0", "CV1");
                m_success = false;
              }
              break;
            case CNetworkCamera.ECVModelType.CV2:
              if (date < 2300)
              {
                m_errorCaption = String.Format(
                  CCaptions.GetCaption(2364), "v2.3.0.0", "CV2");
                m_success = false;
              }
              else if (date >= 3000)
              {
                m_errorCaption = String.Format(
                  CCaptions.GetCaption(2365), "v3.0.0.0", "CV2");
                m_success = false;
              }
              break;
           default:
              if (date < 3000)
              {
                m_errorCaption = String.Format(
                  CCaptions.GetCaption(2364), "v3.0.0.0", "CV2A");
                m_success = false;
              }
              break;
          }
        }
      }

      // upload the file using FTP
      if (m_success)
      {
        // Delete the old file in case there isn't enough free space
        cmd = String.Format("del {0}", m_destPath);
        m_networkCamera.ExecTelnetCmd(cmd);

        // Only a return of 0 counts as success; any other value fails without setting an error
        // caption, so the timer falls back to caption 3166.
        if (m_networkCamera.FtpUpload(true, m_sourceFile, m_destPath) == 0)
        {
          m_success = true;
        }
        else
        {
          m_success = false;
        }
      }

      // check the file size
      if (m_success)
      {
        cmd = String.Format("dir {0}", m_destPath);
        m_networkCamera.ExecTelnetCmd(cmd, ref result);
        // If the listing of the destination lacks "1 Dir", the upload counts as failed and the
        // caption names the file.
        if (!result.Contains("1 Dir"))
        {
          m_success = false;
          m_errorCaption = String.Format(CCaptions.GetCaption(3216), m_fileName);
        }
      }

      // unpack the image file
      if (m_success)
      {
        cmd = String.Format(
          @"\cedisk\tools\FileDepacker \cedisk\{0} \cedisk NOCLEAN", m_fileName);
        // Set ahead of the unpack command, whose reply must contain the restore message for the
        // image to count as valid.
        m_networkCamera.TelnetCommTimeout = 60000;
        m_networkCamera.ExecTelnetCmd(cmd, ref result);
        validImageFile 
          = result.Contains("Source BIN File restore succeded");

        // delete the .img file for space reasons
        // We can only store 1 .img on the drive at a time (400MB drive)
        if (validImageFile)
        {
          cmd = String.Format(@"del \cedisk\{0}", m_fileName);
          m_networkCamera.ExecTelnetCmd(cmd);
        }
        
        if (!validImageFile)
        {
          m_success = false;
          m_errorCaption = String.Format(
            CCaptions.GetCaption(3215), m_fileName);
          m_networkCamera.CloseTelnet(false);     // get rid of cmd window
        }
      }
      else if (telnetConnected == true)
      {
        m_networkCamera.CloseTelnet(false);        // get rid of dos window
      }
      // After a successful unpack the Telnet session is left open here; this flag is what lets the
      // timer stop and close the dialog.
      m_ftpUploadComplete = true;
    }

    /// <summary>
    /// Starts the upload on its own thread: the firmware file goes to \cedisk on the camera. The
    /// progress bar counts seconds up to an estimate from the file size; the timer watches the
    /// thread.
    /// </summary>
    private void frmUpdateFirmware_Shown(object sender, System.EventArgs e)
    {
      System.Threading.Thread thread = null;

      m_fileName = Utils.ExtractFileName(m_sourceFile);
      m_destPath = "/cedisk/" + m_fileName;
      // Each step in the thread can only clear this, so it stays true only if every step that ran
      // passed.
      m_success = true;
      m_ftpUploadComplete = false;
      m_seconds = 0;
      // About one second per 100 KB, with a minute for the unpacking.
      m_totalSeconds = (int)(new System.IO.FileInfo(m_sourceFile).Length / 100000) + 60;
      pbStatus.Minimum = 0;
      pbStatus.Maximum = m_totalSeconds;
      pbStatus.Value = 0;
      lblMsg.Text = m_fileName;
      // The close button, disabled in Load, becomes usable only once the upload is about to start.
      btnClose.Enabled = true;

      thread = new System.Threading.Thread(new System.Threading.ThreadStart(FTPUploadThread));
      // As a background thread it does not keep the process alive if the application exits
      // mid-upload.
      thread.IsBackground = true;
      thread.Start();
      tmrProgress.Start();
    }

    /// <summary>
    /// Advances the progress bar each second. When the upload thread has finished, the result
    /// is shown and the dialog closes; an abort asked for closes it too once the thread ends.
    /// </summary>
    private void tmrProgress_Tick(object sender, System.EventArgs e)
    {
      m_seconds++;
      // Clamped because the real upload can outrun the estimate; with Maximum 310, tick 400 still
      // shows 310.
      pbStatus.Value = Math.Min(m_seconds, pbStatus.Maximum);
      if (!m_ftpUploadComplete)
      {
        return;
      }
      tmrProgress.Stop();
      pbStatus.Value = pbStatus.Maximum;
      // After an abort was asked for, a failure closes the dialog without a message.
      if (!m_success && !m_abort)
      {
        Utils.MsgBox(String.IsNullOrEmpty(m_errorCaption) ? CCaptions.GetCaption(3166) : m_errorCaption);
      }
      DialogResult = m_success ? DialogResult.OK : DialogResult.Cancel;
      Close();
    }

    private void frmUpdateFirmware_Load(object sender, System.EventArgs e)
    {
      // Runs before Shown, so the close button stays disabled until Shown enables it.
      CCaptions.LoadCaptions(Controls);
      // Escape triggers btnClose, since the window has no control box.
      this.CancelButton = btnClose;
      btnClose.Enabled = false;
      Utils.MyPerformScaling(this);
      this.CenterToParent();
    }

    private void btnClose_Click(object sender, System.EventArgs e)
    {
      // Answering No sets m_abort and disables the button. m_abort is read only in
      // tmrProgress_Tick, where it suppresses the failure message, and the upload thread runs on
      // until it finishes.
      DialogResult result
        = Utils.AskYesNo(String.Format(
        CCaptions.GetCaption(3294), m_networkCamera.Camera.CameraNumber));
      if (result == DialogResult.No)
      {
        m_abort = true;
        btnClose.Enabled = false;
      }
    }
	}
}

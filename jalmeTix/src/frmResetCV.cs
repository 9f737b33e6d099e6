/*
 * Dialog that collects reset options before a restart. The caller sets ShowClearPasscode and
 * ShowResetToFactory beforehand, and Load applies them to checkbox visibility. Pressing OK copies
 * every checkbox state into the public bools and returns OK, while Cancel returns Cancel and
 * leaves the bools unchanged. Checking the factory-reset box disables the other four boxes without
 * clearing them, so their checked states are still copied on OK.
 */
namespace jalmeTix
{
  
  public class frmResetCV : System.Windows.Forms.Form
  {
    private beldaNor.ecButton btnCancel;
    private beldaNor.ecButton btnOK;
    private beldaNor.ecGroupBox gboxResetCV;
    private beldaNor.ecCheckBox chkClearPasscode;
    private beldaNor.ecLabel lblMsg;
    private beldaNor.ecCheckBox chkClearProjects;
    private beldaNor.ecCheckBox chkResetGUIConfig;
    private beldaNor.ecCheckBox chkResetCamConfig;
    private beldaNor.ecCheckBox chkResetToFactory;
    private System.ComponentModel.Container components;
    public bool ClearProjects;
    public bool ClearPasscode;
    public bool ResetCamConfig;
    public bool ResetGUIConfig;
    public bool ResetToFactory;
    /// <summary>
    /// Read only in Load, so it must be set before the form is shown; hidden boxes are still copied
    /// on OK.
    /// </summary>
    public bool ShowClearPasscode;
    public bool ShowResetToFactory;

    

    public frmResetCV()
    {
      try
      {
        InitializeComponent();

        ClearProjects = false;
        ClearPasscode = false;
        ShowClearPasscode = false;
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
      this.btnCancel = new beldaNor.ecButton();
      this.btnOK = new beldaNor.ecButton();
      this.gboxResetCV = new beldaNor.ecGroupBox();
      this.chkResetGUIConfig = new beldaNor.ecCheckBox();
      this.chkResetCamConfig = new beldaNor.ecCheckBox();
      this.chkResetToFactory = new beldaNor.ecCheckBox();
      this.chkClearPasscode = new beldaNor.ecCheckBox();
      this.lblMsg = new beldaNor.ecLabel();
      this.chkClearProjects = new beldaNor.ecCheckBox();
      this.gboxResetCV.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnCancel
      // 
      this.btnCancel.CaptionID = 2;
      this.btnCancel.Location = new System.Drawing.Point(152, 252);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(80, 24);
      this.btnCancel.TabIndex = 4;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOK
      // 
      this.btnOK.CaptionID = 1;
      this.btnOK.Location = new System.Drawing.Point(44, 252);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(80, 24);
      this.btnOK.TabIndex = 3;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // gboxResetCV
      // 
      this.gboxResetCV.Controls.Add(this.chkResetGUIConfig);
      this.gboxResetCV.Controls.Add(this.chkResetCamConfig);
      this.gboxResetCV.Controls.Add(this.chkResetToFactory);
      this.gboxResetCV.Controls.Add(this.chkClearPasscode);
      this.gboxResetCV.Controls.Add(this.lblMsg);
      this.gboxResetCV.Controls.Add(this.chkClearProjects);
      this.gboxResetCV.Location = new System.Drawing.Point(8, 4);
      this.gboxResetCV.Name = "gboxResetCV";
      this.gboxResetCV.Size = new System.Drawing.Size(260, 240);
      this.gboxResetCV.TabIndex = 5;
      this.gboxResetCV.TabStop = false;
      // 
      // chkResetGUIConfig
      // 
      this.chkResetGUIConfig.AutoSize = true;
      this.chkResetGUIConfig.IgnoreChange = false;
      this.chkResetGUIConfig.Location = new System.Drawing.Point(52, 140);
      this.chkResetGUIConfig.Name = "chkResetGUIConfig";
      this.chkResetGUIConfig.Size = new System.Drawing.Size(179, 17);
      this.chkResetGUIConfig.TabIndex = 5;
      this.chkResetGUIConfig.Text = "Reset Monitor GUI Configuration";
      this.chkResetGUIConfig.UseVisualStyleBackColor = true;
      // 
      // chkResetCamConfig
      // 
      this.chkResetCamConfig.AutoSize = true;
      this.chkResetCamConfig.IgnoreChange = false;
      this.chkResetCamConfig.Location = new System.Drawing.Point(52, 108);
      this.chkResetCamConfig.Name = "chkResetCamConfig";
      this.chkResetCamConfig.Size = new System.Drawing.Size(158, 17);
      this.chkResetCamConfig.TabIndex = 4;
      this.chkResetCamConfig.Text = "Reset Camera Configuration";
      this.chkResetCamConfig.UseVisualStyleBackColor = true;
      // 
      // chkResetToFactory
      // 
      this.chkResetToFactory.AutoSize = true;
      this.chkResetToFactory.IgnoreChange = false;
      this.chkResetToFactory.Location = new System.Drawing.Point(52, 76);
      this.chkResetToFactory.Name = "chkResetToFactory";
      this.chkResetToFactory.Size = new System.Drawing.Size(150, 17);
      this.chkResetToFactory.TabIndex = 3;
      this.chkResetToFactory.Text = "Reset To Factory Defaults";
      this.chkResetToFactory.UseVisualStyleBackColor = true;
      this.chkResetToFactory.CheckedChanged += new System.EventHandler(this.chkResetToFactory_CheckedChanged);
      // 
      // chkClearPasscode
      // 
      this.chkClearPasscode.AutoSize = true;
      this.chkClearPasscode.IgnoreChange = false;
      this.chkClearPasscode.Location = new System.Drawing.Point(52, 204);
      this.chkClearPasscode.Name = "chkClearPasscode";
      this.chkClearPasscode.Size = new System.Drawing.Size(165, 17);
      this.chkClearPasscode.TabIndex = 2;
      this.chkClearPasscode.Text = "Clear Configuration Passcode";
      this.chkClearPasscode.UseVisualStyleBackColor = true;
      // 
      // lblMsg
      // 
      this.lblMsg.Location = new System.Drawing.Point(20, 20);
      this.lblMsg.Name = "lblMsg";
      this.lblMsg.Size = new System.Drawing.Size(228, 44);
      this.lblMsg.TabIndex = 1;
      this.lblMsg.Text = "The Compact Vision system will be restarted.\r\n\r\nIn addition, the following can be" +
          " performed:";
      // 
      // chkClearProjects
      // 
      this.chkClearProjects.AutoSize = true;
      this.chkClearProjects.IgnoreChange = false;
      this.chkClearProjects.Location = new System.Drawing.Point(52, 172);
      this.chkClearProjects.Name = "chkClearProjects";
      this.chkClearProjects.Size = new System.Drawing.Size(112, 17);
      this.chkClearProjects.TabIndex = 0;
      this.chkClearProjects.Text = "Clear Project Data";
      this.chkClearProjects.UseVisualStyleBackColor = true;
      // 
      // frmResetCV
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(275, 284);
      this.Controls.Add(this.gboxResetCV);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmResetCV";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Reset Compact Vision";
      this.Load += new System.EventHandler(this.frmResetCV_Load);
      this.gboxResetCV.ResumeLayout(false);
      this.gboxResetCV.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion

    private void frmResetCV_Load(object sender, System.EventArgs e)
    {
      beldaNor.CCaptions.LoadCaptions(this.Controls);

      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;

      this.chkClearPasscode.Visible = ShowClearPasscode;
      this.chkResetToFactory.Visible = ShowResetToFactory;
      
      beldaNor.Utils.MyPerformScaling(this);

      CenterToParent();
    }

    private void btnOK_Click(object sender, System.EventArgs e)
    {
      // The public fields change only here, so after Cancel they keep their prior values.
      this.ClearProjects = this.chkClearProjects.Checked;
      this.ClearPasscode = this.chkClearPasscode.Checked;
      this.ResetCamConfig = this.chkResetCamConfig.Checked;
      this.ResetGUIConfig = this.chkResetGUIConfig.Checked;
      this.ResetToFactory = this.chkResetToFactory.Checked;

      this.DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    }

    private void chkResetToFactory_CheckedChanged(object sender, System.EventArgs e)
    {
      bool enabled;
      // Enabled is the inverse of the factory-reset box, so checking it greys out the other
      // options and unchecking restores them.
      enabled = this.chkResetToFactory.Checked ? false : true;
      this.chkResetCamConfig.Enabled = enabled;
      this.chkResetGUIConfig.Enabled = enabled;
      this.chkClearProjects.Enabled = enabled;
      this.chkClearPasscode.Enabled = enabled;
    }

  }
}

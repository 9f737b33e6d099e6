/*
 * Shows the server's status log in a window and starts the server the first time the window is
 * shown. The caller must set Server before showing the form, because the Shown handler calls
 * Server.Start on it. When the user closes the window it is only hidden, and ServerIF debug
 * logging is switched off.
 */
namespace ProcessServer
{
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

internal class frmMain : System.Windows.Forms.Form
{
	
	#region Vars
	
	/// <summary>
	/// Kept equal to the Show Video Commands checkbox. Load resets it to false, which matches the
	/// checkbox's default unchecked state.
	/// </summary>
	public bool ShowVideoCmds;
	public ServerIF Server;
	
	#endregion
	
	
	#region Windows Form Designer generated code
	
	public frmMain() : base()
	{
		
		//This call is required by the Windows Form Designer.
		InitializeComponent();
		
	}
	
	//Form overrides dispose to clean up the component list.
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
	
	
	//Required by the Windows Form Designer
	private System.ComponentModel.Container components = null;
	private System.Windows.Forms.TextBox txtStatus;
	private System.Windows.Forms.Panel panControl;
	private System.Windows.Forms.Button btnClear;
	private System.Windows.Forms.CheckBox chkAlwaysOnTop;
	private System.Windows.Forms.CheckBox chkShowVideoCmds;
	//NOTE: The following procedure is required by the Windows Form Designer
	//It can be modified using the Windows Form Designer.
	//Do not modify it using the code editor.
	[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
		txtStatus = new System.Windows.Forms.TextBox();
		panControl = new System.Windows.Forms.Panel();
		chkShowVideoCmds = new System.Windows.Forms.CheckBox();
		chkAlwaysOnTop = new System.Windows.Forms.CheckBox();
		btnClear = new System.Windows.Forms.Button();
		panControl.SuspendLayout();
		SuspendLayout();
		//
		//txtStatus
		//
		txtStatus.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
		txtStatus.Location = new System.Drawing.Point(0, 40);
		txtStatus.Multiline = true;
		txtStatus.Name = "txtStatus";
		txtStatus.ScrollBars = System.Windows.Forms.ScrollBars.Both;
		txtStatus.Size = new System.Drawing.Size(472, 300);
		txtStatus.TabIndex = 1;
		txtStatus.WordWrap = false;
		//
		//panControl
		//
		panControl.Controls.Add(chkShowVideoCmds);
		panControl.Controls.Add(chkAlwaysOnTop);
		panControl.Controls.Add(btnClear);
		panControl.Dock = System.Windows.Forms.DockStyle.Top;
		panControl.Location = new System.Drawing.Point(0, 0);
		panControl.Name = "panControl";
		panControl.Size = new System.Drawing.Size(487, 40);
		panControl.TabIndex = 0;
		//
		//chkShowVideoCmds
		//
		chkShowVideoCmds.AutoSize = true;
		chkShowVideoCmds.Location = new System.Drawing.Point(132, 12);
		chkShowVideoCmds.Name = "chkShowVideoCmds";
		chkShowVideoCmds.Size = new System.Drawing.Size(138, 17);
		chkShowVideoCmds.TabIndex = 2;
		chkShowVideoCmds.Text = "Show &Video Commands";
		chkShowVideoCmds.UseVisualStyleBackColor = true;
		chkShowVideoCmds.CheckedChanged += new System.EventHandler(chkShowVideoCmds_CheckedChanged);
		//
		//chkAlwaysOnTop
		//
		chkAlwaysOnTop.AutoSize = true;
		chkAlwaysOnTop.Location = new System.Drawing.Point(12, 12);
		chkAlwaysOnTop.Name = "chkAlwaysOnTop";
		chkAlwaysOnTop.Size = new System.Drawing.Size(98, 17);
		chkAlwaysOnTop.TabIndex = 0;
		chkAlwaysOnTop.Text = "&Always On Top";
		chkAlwaysOnTop.UseVisualStyleBackColor = true;
		chkAlwaysOnTop.CheckedChanged += new System.EventHandler(chkAlwaysOnTop_CheckedChanged);
		//
		//btnClear
		//
		btnClear.Location = new System.Drawing.Point(388, 8);
		btnClear.Name = "btnClear";
		btnClear.Size = new System.Drawing.Size(84, 24);
		btnClear.TabIndex = 1;
		btnClear.Text = "&Clear";
		btnClear.UseVisualStyleBackColor = true;
		btnClear.Click += new System.EventHandler(btnClear_Click);
		//
		//frmMain
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(487, 353);
		Controls.Add(panControl);
		Controls.Add(txtStatus);
		Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
		MaximizeBox = false;
		Name = "frmMain";
		StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		Text = "MIVOLIX RC+ 7.0 Process Server";
		Load += new System.EventHandler(frmMain_Load);
		Shown += new System.EventHandler(frmMain_Shown);
		FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmMain_FormClosing);
		Resize += new System.EventHandler(frmMain_Resize);
		panControl.ResumeLayout(false);
		panControl.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}
	#endregion
	
	public void LogMsg(string msg)
	{
		// While the window is hidden, messages are dropped, not buffered.
		if (this.Visible)
			{
			txtStatus.AppendText(msg + "\r\n");
			}
	}
	private void btnClear_Click(System.Object sender, System.EventArgs e)
	{
		txtStatus.Text = "";
	}
	
	private void chkAlwaysOnTop_CheckedChanged(System.Object sender, System.EventArgs e)
	{
		this.TopMost = chkAlwaysOnTop.Checked;
	}
	
	private void frmMain_Load(System.Object sender, System.EventArgs e)
	{
		// With this check off, LogMsg can be called from other threads without raising the
		// cross-thread exception.
		Control.CheckForIllegalCrossThreadCalls = false;
		chkAlwaysOnTop.Checked = true;
		ShowVideoCmds = false;
		// Right-aligns the button 10 pixels from the panel edge. For example, 487 - 10 - 84 = 393.
		btnClear.Left = panControl.Width - 10 - btnClear.Width;
		txtStatus.Location = new Point(0, panControl.Height);
		txtStatus.Size = new Size(this.ClientRectangle.Width, this.ClientRectangle.Height - panControl.Height);
		
		// Puts the window in the bottom-right corner of the primary screen's full bounds.
		this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width);
		this.Top = (Screen.PrimaryScreen.Bounds.Height - this.Height);
	}
	
	private void chkShowVideoCmds_CheckedChanged(System.Object sender, System.EventArgs e)
	{
		ShowVideoCmds = chkShowVideoCmds.Checked;
	}
	
	private void frmMain_Resize(System.Object sender, System.EventArgs e)
	{
		// A minimized window has a zero-height client area, which would give the textbox a height
		// of 0 - 40.
		if (this.WindowState != FormWindowState.Minimized)
			{
				btnClear.Left = panControl.Width - 10 - btnClear.Width;
				txtStatus.Size = new Size(this.ClientRectangle.Width, this.ClientRectangle.Height - panControl.Height);
			}
	}
	
	private void frmMain_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
		// Any other close reason, such as Windows shutting down, is not cancelled and closes the
		// form.
		if (e.CloseReason == CloseReason.UserClosing)
			{
			ServerIF.ShowDebugLog = false;
			Hide();
			e.Cancel = true;
			}
	}
	
	private void frmMain_Shown(System.Object sender, System.EventArgs e)
	{
		Server.Start();
	}
}
}

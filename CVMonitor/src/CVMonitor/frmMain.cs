/*
 * Keeps a log view of the monitor: a text box fills the window under a top panel holding an
 * always-on-top toggle and a clear button. Loading turns the toggle on, lays out both controls and
 * moves the window to the bottom right of the primary screen. Each resize that is not a minimize
 * redoes the layout. Showing the window starts the monitor in Server.
 */
namespace CVMonitor
{
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The monitor's debug log window: shows what the monitor receives and answers, and starts the
/// monitor when first shown.
/// </summary>
internal class frmMain : System.Windows.Forms.Form
{
	
	#region Vars
	
	public CCVMonitor Server;
	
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
	[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
	{
		txtStatus = new System.Windows.Forms.TextBox();
		panControl = new System.Windows.Forms.Panel();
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
		panControl.Controls.Add(chkAlwaysOnTop);
		panControl.Controls.Add(btnClear);
		panControl.Dock = System.Windows.Forms.DockStyle.Top;
		panControl.Location = new System.Drawing.Point(0, 0);
		panControl.Name = "panControl";
		panControl.Size = new System.Drawing.Size(487, 40);
		panControl.TabIndex = 0;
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
		MaximizeBox = false;
		Name = "frmMain";
		StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		Text = "MIVOLIX RC+ 7.0 CV Monitor";
		Load += new System.EventHandler(frmMain_Load);
		Shown += new System.EventHandler(frmMain_Shown);
		Resize += new System.EventHandler(frmMain_Resize);
		panControl.ResumeLayout(false);
		panControl.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}
	#endregion
	
	/// <summary>
	/// Called from the monitor's threads: the line is added on the window's own thread.
	/// </summary>
	public void LogMsg(string msg)
	{
		if (this.InvokeRequired)
			{
			// BeginInvoke queues the call without waiting, so monitor threads never block on the
			// UI; the queued call re-enters LogMsg, where InvokeRequired is then false.
			this.BeginInvoke(new Action<string>(LogMsg), msg);
			return;
			}
		// Lines logged while the window is hidden are dropped, not kept.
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
		chkAlwaysOnTop.Checked = true;
		// Right-aligns the button 10 pixels from the panel edge; with the designer sizes, 487 - 10
		// - 84 = 393.
		btnClear.Left = panControl.Width - 10 - btnClear.Width;
		txtStatus.Location = new Point(0, panControl.Height);
		txtStatus.Size = new Size(this.ClientRectangle.Width, this.ClientRectangle.Height - panControl.Height);
		
		this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width);
		this.Top = (Screen.PrimaryScreen.Bounds.Height - this.Height);
	}
	
	private void frmMain_Resize(System.Object sender, System.EventArgs e)
	{
		// Layout is skipped while minimized and redone on the next normal or maximized resize.
		if (this.WindowState != FormWindowState.Minimized)
			{
				btnClear.Left = panControl.Width - 10 - btnClear.Width;
				txtStatus.Size = new Size(this.ClientRectangle.Width, this.ClientRectangle.Height - panControl.Height);
			}
	}
	
	private void frmMain_Shown(System.Object sender, System.EventArgs e)
	{
		// Server must be set before the form is first shown.
		Server.Start();
	}
}
}

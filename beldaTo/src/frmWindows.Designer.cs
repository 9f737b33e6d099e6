using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;
using System.Runtime.InteropServices;
namespace beldaTo
{
    internal class frmWindows:Form
    {
        public ecCore AppMain;
        private beldaNor.ecGroupBox gboxWindows;
        private System.Windows.Forms.ListBox lstWindows;
        private beldaNor.ecButton btnOK;
        private beldaNor.ecButton btnClose;
        private beldaNor.ecButton btnSave;
        private beldaNor.ecButton btnActivate;
        private System.ComponentModel.Container components;

	public frmWindows()
		{
			bool bInitialized = false;
			try 
			{
				InitializeComponent();
				bInitialized = true;
			}
			finally 
			{
				if (!bInitialized) base.Dispose(true);
			}
		}
        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        private void LoadList()
{
	lstWindows.Items.Clear();
	for (int i = 0; i < AppMain.MainForm.MdiChildren.Length; ++i)
	{
		if (AppMain.MainForm.MdiChildren[i].Visible)
		{
			lstWindows.Items.Add(new SListItem(AppMain.MainForm.MdiChildren[i].Text, i));
		}
	}
	btnActivate.Enabled = false;
	btnSave.Enabled = false;
	btnClose.Enabled = false;
}
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.gboxWindows = new beldaNor.ecGroupBox();
            this.btnClose = new beldaNor.ecButton();
            this.btnSave = new beldaNor.ecButton();
            this.btnActivate = new beldaNor.ecButton();
            this.lstWindows = new System.Windows.Forms.ListBox();
            this.btnOK = new beldaNor.ecButton();
            this.gboxWindows.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxWindows
            // 
            this.gboxWindows.Controls.Add(this.btnClose);
            this.gboxWindows.Controls.Add(this.btnSave);
            this.gboxWindows.Controls.Add(this.btnActivate);
            this.gboxWindows.Controls.Add(this.lstWindows);
            this.gboxWindows.Location = new System.Drawing.Point(8, 4);
            this.gboxWindows.Name = "gboxWindows";
            this.gboxWindows.Size = new System.Drawing.Size(344, 220);
            this.gboxWindows.TabIndex = 0;
            this.gboxWindows.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.CaptionID = 14;
            this.btnClose.Enabled = false;
            this.btnClose.Location = new System.Drawing.Point(248, 84);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.CaptionID = 339;
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(248, 52);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 24);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnActivate
            // 
            this.btnActivate.CaptionID = 338;
            this.btnActivate.Enabled = false;
            this.btnActivate.Location = new System.Drawing.Point(248, 20);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(80, 24);
            this.btnActivate.TabIndex = 4;
            this.btnActivate.Text = "Activate";
            this.btnActivate.UseVisualStyleBackColor = true;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // lstWindows
            // 
            this.lstWindows.FormattingEnabled = true;
            this.lstWindows.Location = new System.Drawing.Point(12, 20);
            this.lstWindows.Name = "lstWindows";
            this.lstWindows.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstWindows.Size = new System.Drawing.Size(220, 186);
            this.lstWindows.TabIndex = 0;
            this.lstWindows.SelectedIndexChanged += new System.EventHandler(this.lstWindows_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.CaptionID = 1;
            this.btnOK.Location = new System.Drawing.Point(144, 232);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // frmWindows
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(361, 264);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gboxWindows);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWindows";
            this.ShowInTaskbar = false;
            this.Text = "Windows";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmWindows_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmWindows_HelpRequested);
            this.Load += new System.EventHandler(this.frmWindows_Load);
            this.gboxWindows.ResumeLayout(false);
            this.ResumeLayout(false);
}

private void frmWindows_Load(object sender, EventArgs e)
{
	this.CancelButton = btnOK;
	beldaNor.Utils.MyPerformScaling(this);
	AppMain.CenterOnMainForm(this);
	CCaptions.LoadCaptions(this.Controls);
	Text = CCaptions.GetCaption(1803); //"Windows"
	LoadList();
}

private void btnActivate_Click(object sender, EventArgs e)
{
	SListItem lstWin = (SListItem)lstWindows.SelectedItem;
	AppMain.MainForm.MyActivateMdiChild(AppMain.MainForm.MdiChildren[lstWin.Value]);
	Close();
}

private void btnSave_Click(object sender, EventArgs e)
{
	for (int i = 0; i < lstWindows.SelectedItems.Count; ++i)
	{
		SListItem lstCurrent = (SListItem)lstWindows.SelectedItems[i];
		((CMyMdiChild)AppMain.MainForm.MdiChildren[lstCurrent.Value]).Save();
	}
	LoadList();
}

private void btnClose_Click(object sender, EventArgs e)
{
	for (int i = lstWindows.SelectedItems.Count - 1; i >= 0; --i)
	{
		SListItem lstCurrent = (SListItem)lstWindows.SelectedItems[i];
		AppMain.MainForm.MdiChildren[lstCurrent.Value].Close();
	}
	Close();
}

private void lstWindows_SelectedIndexChanged(object sender, EventArgs e)
{
	btnActivate.Enabled = lstWindows.SelectedItems.Count > 0;
	btnClose.Enabled = true;
	bool bSaveEnabled = false;
	for (int i = lstWindows.SelectedItems.Count - 1; i >= 0; --i)
	{
		if (((SListItem)lstWindows.SelectedItems[i]).Text.IndexOf("*") >= 0) bSaveEnabled = true;
	}
	btnSave.Enabled = bSaveEnabled;
}

private void frmWindows_HelpButtonClicked(object sender, CancelEventArgs e)
{
	e.Cancel = true;
	AppMain.ShowHelp(EHelpID.WindowWindows);
}

private void frmWindows_HelpRequested(object sender, HelpEventArgs hlpevent)
{
	AppMain.ShowHelp(EHelpID.WindowWindows);
}
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bNativeClose)
        {
            if (bNativeClose)
            {
                try
                {
                    {
                        DisposeComponents(); 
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

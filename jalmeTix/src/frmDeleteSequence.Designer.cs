namespace jalmeTix
{
	using System.Runtime.InteropServices;

	public class frmDeleteSequence : global::System.Windows.Forms.Form
	{
		// Fields
		private beldaNor.ecButton btnCancel;
		private beldaNor.ecButton btnDelete;
		private beldaNor.ecGroupBox gboxDeleteSequence;
		public global::System.Windows.Forms.ListBox lstSeqs;
		private beldaNor.ecLabel lblSelectSequence;
		private global::System.ComponentModel.Container components;
		public string SequenceToDelete;
		private CVision m_vision;

		// Methods
		public frmDeleteSequence(CVision vision)
		{
			bool initialized = false;
			try
			{
				this.m_vision = vision;
				this.SequenceToDelete = null;
				this.InitializeComponent();
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		private void InitializeComponent()
		{
			this.btnCancel = new beldaNor.ecButton();
			this.btnDelete = new beldaNor.ecButton();
			this.gboxDeleteSequence = new beldaNor.ecGroupBox();
			this.lstSeqs = new global::System.Windows.Forms.ListBox();
			this.lblSelectSequence = new beldaNor.ecLabel();
			((global::System.Windows.Forms.Control) this.gboxDeleteSequence).SuspendLayout();
			base.SuspendLayout();
			this.btnCancel.CaptionID = 2;
			global::System.Drawing.Size size = new global::System.Drawing.Size(80, 0x18);
			((global::System.Windows.Forms.Control) this.btnCancel).Location = new global::System.Drawing.Point(0xe8, 0x31);
			((global::System.Windows.Forms.Control) this.btnCancel).Name = "btnCancel";
			((global::System.Windows.Forms.Control) this.btnCancel).Size = size;
			((global::System.Windows.Forms.Control) this.btnCancel).TabIndex = 2;
			((global::System.Windows.Forms.ButtonBase) this.btnCancel).Text = "Cancel";
			((global::System.Windows.Forms.ButtonBase) this.btnCancel).UseVisualStyleBackColor = true;
			((global::System.Windows.Forms.Control) this.btnCancel).Click += new global::System.EventHandler(this.btnCancel_Click);
			this.btnDelete.CaptionID = 5;
			size = new global::System.Drawing.Size(80, 0x18);
			((global::System.Windows.Forms.Control) this.btnDelete).Location = new global::System.Drawing.Point(0xe8, 13);
			((global::System.Windows.Forms.Control) this.btnDelete).Name = "btnDelete";
			((global::System.Windows.Forms.Control) this.btnDelete).Size = size;
			((global::System.Windows.Forms.Control) this.btnDelete).TabIndex = 1;
			((global::System.Windows.Forms.ButtonBase) this.btnDelete).Text = "Delete";
			((global::System.Windows.Forms.ButtonBase) this.btnDelete).UseVisualStyleBackColor = true;
			((global::System.Windows.Forms.Control) this.btnDelete).Click += new global::System.EventHandler(this.btnDelete_Click);
			((global::System.Windows.Forms.Control) this.gboxDeleteSequence).Controls.Add(this.lstSeqs);
			((global::System.Windows.Forms.Control) this.gboxDeleteSequence).Controls.Add(this.lblSelectSequence);
			((global::System.Windows.Forms.Control) this.gboxDeleteSequence).Location = new global::System.Drawing.Point(4, 0);
			((global::System.Windows.Forms.Control) this.gboxDeleteSequence).Name = "gboxDeleteSequence";
			size = new global::System.Drawing.Size(0xd8, 0xc4);
			((global::System.Windows.Forms.Control) this.gboxDeleteSequence).Size = size;
			((global::System.Windows.Forms.Control) this.gboxDeleteSequence).TabIndex = 0;
			((global::System.Windows.Forms.GroupBox) this.gboxDeleteSequence).TabStop = false;
			this.lstSeqs.FormattingEnabled = true;
			this.lstSeqs.Location = new global::System.Drawing.Point(0x10, 0x24);
			this.lstSeqs.Name = "lstSeqs";
			this.lstSeqs.Size = new global::System.Drawing.Size(0xb8, 0x93);
			this.lstSeqs.TabIndex = 1;
			this.lstSeqs.SelectedIndexChanged += new global::System.EventHandler(this.lstSeqs_SelectedIndexChanged);
			((global::System.Windows.Forms.Label) this.lblSelectSequence).AutoSize = true;
			this.lblSelectSequence.CaptionID = 0x49e;
			((global::System.Windows.Forms.Control) this.lblSelectSequence).Location = new global::System.Drawing.Point(12, 20);
			((global::System.Windows.Forms.Control) this.lblSelectSequence).Name = "lblSelectSequence";
			((global::System.Windows.Forms.Control) this.lblSelectSequence).Size = new global::System.Drawing.Size(0x86, 13);
			((global::System.Windows.Forms.Control) this.lblSelectSequence).TabIndex = 0;
			((global::System.Windows.Forms.Label) this.lblSelectSequence).Text = "&Select sequence to delete:";
			((global::System.Windows.Forms.ContainerControl) this).AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
			size = new global::System.Drawing.Size(0x143, 0xcb);
			((global::System.Windows.Forms.Form) this).ClientSize = size;
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnDelete);
			base.Controls.Add(this.gboxDeleteSequence);
			((global::System.Windows.Forms.Form) this).FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
			((global::System.Windows.Forms.Form) this).HelpButton = true;
			((global::System.Windows.Forms.Form) this).MaximizeBox = false;
			((global::System.Windows.Forms.Form) this).MinimizeBox = false;
			base.Name = "frmDeleteSequence";
			((global::System.Windows.Forms.Form) this).ShowInTaskbar = false;
			((global::System.Windows.Forms.Form) this).StartPosition = global::System.Windows.Forms.FormStartPosition.Manual;
			((global::System.Windows.Forms.Form) this).Text = "Delete Vision Sequence";
			((global::System.Windows.Forms.Form) this).HelpButtonClicked += new global::System.ComponentModel.CancelEventHandler(this.frmDeleteSequence_HelpButtonClicked);
			((global::System.Windows.Forms.Form) this).Load += new global::System.EventHandler(this.frmDeleteSequence_Load);
			base.HelpRequested += new global::System.Windows.Forms.HelpEventHandler(this.frmDeleteSequence_HelpRequested);
			((global::System.Windows.Forms.Control) this.gboxDeleteSequence).ResumeLayout(false);
			((global::System.Windows.Forms.Control) this.gboxDeleteSequence).PerformLayout();
			base.ResumeLayout(false);
		}

		private void frmDeleteSequence_Load(object sender, global::System.EventArgs e)
		{
			int num;
			CVisionSequence sequence = null;
			beldaNor.CCaptions.LoadCaptions(this.Controls);
			((global::System.Windows.Forms.Form) this).Text = beldaNor.CCaptions.GetCaption(0x4bc);
			((global::System.Windows.Forms.Form) this).AcceptButton = this.btnDelete;
			((global::System.Windows.Forms.Form) this).CancelButton = this.btnCancel;
			beldaNor.Utils.MyPerformScaling(this);
			base.CenterToParent();
			((global::System.Windows.Forms.Control) this.btnDelete).Enabled = false;
			this.lstSeqs.Sorted = true;
			for (num = 1; num <= this.m_vision.Sequences.Count; num++)
			{
				sequence = this.m_vision[num];
				if (!sequence.Hidden)
				{
					this.lstSeqs.Items.Add(sequence.Name);
				}
			}
			if (this.SequenceToDelete != null)
			{
				for (num = 0; num < this.lstSeqs.Items.Count; num++)
				{
					if (string.Compare(this.SequenceToDelete, (string) this.lstSeqs.Items[num], true) == 0)
					{
						this.lstSeqs.SelectedIndex = num;
						return;
					}
				}
			}
		}

		private void frmDeleteSequence_HelpButtonClicked(object sender, global::System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			this.m_vision.ShowHelp(EVisionHelpIDs.DeleteSequence);
		}

		private void frmDeleteSequence_HelpRequested(object sender, global::System.Windows.Forms.HelpEventArgs hlpevent)
		{
			this.m_vision.ShowHelp(EVisionHelpIDs.DeleteSequence);
		}

		private void btnCancel_Click(object sender, global::System.EventArgs e)
		{
			((global::System.Windows.Forms.Form) this).DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
		}

		private void btnDelete_Click(object sender, global::System.EventArgs e)
		{
			string str = null;
			str = string.Format(beldaNor.CCaptions.GetCaption(0x473), this.lstSeqs.SelectedItem);
			global::System.Windows.Forms.DialogResult ret = beldaNor.Utils.AskYesNo(str);
			if (ret != global::System.Windows.Forms.DialogResult.No)
			{
				((global::System.Windows.Forms.Form) this).DialogResult = global::System.Windows.Forms.DialogResult.OK;
			}
		}

		private void lstSeqs_SelectedIndexChanged(object sender, global::System.EventArgs e)
		{
			((global::System.Windows.Forms.Control) this.btnDelete).Enabled = this.lstSeqs.SelectedIndex >= 0;
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (this.components != null)
					{
						this.components.Dispose();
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

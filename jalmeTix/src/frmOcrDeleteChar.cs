/*
 * A modal dialog that asks which stored samples of one character to delete. Before showing it, the
 * caller sets CharToDelete, NumOfSamples and optionally SampleToDelete. On load, the form fills
 * the sample list with the numbers 1 to NumOfSamples and preselects one of them. When the user
 * presses OK, it writes back DeleteAllSamples and a 1-based SampleToDelete for the caller to read.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace jalmeTix
{
	public class frmOcrDeleteChar : System.Windows.Forms.Form
	{

		/// <summary>
		/// Inputs set by the caller before showing; SampleToDelete and DeleteAllSamples are also
		/// outputs read after OK.
		/// </summary>
		public string CharToDelete;
		public bool DeleteAllSamples;
		public int NumOfSamples;
		public int SampleToDelete;


		#region Windows Form Designer generated code
		public frmOcrDeleteChar()
		{
			InitializeComponent();

			CharToDelete = "";
			DeleteAllSamples = false;
			NumOfSamples = 0;
			SampleToDelete = 0;

		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{

					if (components != null)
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

		private beldaNor.ecButton btnCancel;
		private beldaNor.ecButton btnOK;
		private beldaNor.ecGroupBox gboxOCRDelete;
		private beldaNor.ecRadioButton optDeleteAll;
		private beldaNor.ecRadioButton optDeleteSample;
        public beldaNor.ecComboBox cmbSamples;
		private beldaNor.ecLabel lblSample;
		private beldaNor.ecLabel lblCharacter;
		private System.ComponentModel.Container components;

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.btnCancel = new beldaNor.ecButton();
			this.btnOK = new beldaNor.ecButton();
			this.gboxOCRDelete = new beldaNor.ecGroupBox();
			this.lblCharacter = new beldaNor.ecLabel();
			this.lblSample = new beldaNor.ecLabel();
            this.cmbSamples = new beldaNor.ecComboBox();
			this.optDeleteAll = new beldaNor.ecRadioButton();
			this.optDeleteSample = new beldaNor.ecRadioButton();
			this.gboxOCRDelete.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(132, 168);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.CaptionID = 1;
			this.btnOK.Location = new System.Drawing.Point(20, 168);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// gboxOCRDelete
			// 
			this.gboxOCRDelete.Controls.Add(this.lblCharacter);
			this.gboxOCRDelete.Controls.Add(this.lblSample);
			this.gboxOCRDelete.Controls.Add(this.cmbSamples);
			this.gboxOCRDelete.Controls.Add(this.optDeleteAll);
			this.gboxOCRDelete.Controls.Add(this.optDeleteSample);
			this.gboxOCRDelete.Location = new System.Drawing.Point(8, 4);
			this.gboxOCRDelete.Name = "gboxOCRDelete";
			this.gboxOCRDelete.Size = new System.Drawing.Size(220, 156);
			this.gboxOCRDelete.TabIndex = 5;
			this.gboxOCRDelete.TabStop = false;
			// 
			// lblCharacter
			// 
			this.lblCharacter.AutoSize = true;
			this.lblCharacter.Location = new System.Drawing.Point(48, 28);
			this.lblCharacter.Name = "lblCharacter";
			this.lblCharacter.Size = new System.Drawing.Size(56, 13);
			this.lblCharacter.TabIndex = 6;
			this.lblCharacter.Text = "Character:";
			// 
			// lblSample
			// 
			this.lblSample.AutoSize = true;
			this.lblSample.CaptionID = 3736;
			this.lblSample.Location = new System.Drawing.Point(68, 88);
			this.lblSample.Name = "lblSample";
			this.lblSample.Size = new System.Drawing.Size(45, 13);
			this.lblSample.TabIndex = 5;
			this.lblSample.Text = "Sample:";
			// 
			// cmbSamples
			// 
			this.cmbSamples.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbSamples.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSamples.FormattingEnabled = true;
            this.cmbSamples.IgnoreSelectionChange = false;
			this.cmbSamples.Location = new System.Drawing.Point(116, 84);
			this.cmbSamples.Name = "cmbSamples";
			this.cmbSamples.Size = new System.Drawing.Size(52, 21);
			this.cmbSamples.TabIndex = 4;
			// 
			// optDeleteAll
			// 
			this.optDeleteAll.AutoSize = true;
			this.optDeleteAll.CaptionID = 3737;
			this.optDeleteAll.Location = new System.Drawing.Point(48, 120);
			this.optDeleteAll.Name = "optDeleteAll";
			this.optDeleteAll.Size = new System.Drawing.Size(110, 17);
			this.optDeleteAll.TabIndex = 1;
			this.optDeleteAll.TabStop = true;
			this.optDeleteAll.Text = "Delete all samples";
			this.optDeleteAll.UseVisualStyleBackColor = true;
			this.optDeleteAll.CheckedChanged += new EventHandler(this.optAddSample_CheckedChanged);
			// 
			// optDeleteSample
			// 
			this.optDeleteSample.AutoSize = true;
			this.optDeleteSample.CaptionID = 3735;
			this.optDeleteSample.Location = new System.Drawing.Point(48, 60);
			this.optDeleteSample.Name = "optDeleteSample";
			this.optDeleteSample.Size = new System.Drawing.Size(92, 17);
			this.optDeleteSample.TabIndex = 0;
			this.optDeleteSample.TabStop = true;
			this.optDeleteSample.Text = "Delete sample";
			this.optDeleteSample.UseVisualStyleBackColor = true;
			this.optDeleteSample.CheckedChanged += new EventHandler(this.optDeleteSample_CheckedChanged);
			// 
			// frmOcrDeleteChar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(237, 201);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gboxOCRDelete);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOcrDeleteChar";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Delete Character";
			this.Load += new EventHandler(this.frmOcrDeleteChar_Load);
			this.gboxOCRDelete.ResumeLayout(false);
			this.gboxOCRDelete.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(System.Object sender, System.EventArgs e)
		{
            DeleteAllSamples = optDeleteAll.Checked;
            if (!DeleteAllSamples)
            {
                // Converts the 0-based list index to the sample number shown, for example index 2
                // (item "3") gives 3. When all samples are chosen, the incoming value is left
                // unchanged.
                SampleToDelete = cmbSamples.SelectedIndex + 1;
            }
            // Setting DialogResult on a modal form closes it and returns this value to the caller.
            this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void frmOcrDeleteChar_Load(System.Object sender, System.EventArgs e)
		{
			beldaNor.CCaptions.LoadCaptions(this.Controls);
			this.Text = beldaNor.CCaptions.GetCaption(3733);

			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;

			beldaNor.Utils.MyPerformScaling(this);

			CenterToParent();

			lblCharacter.Text = string.Format(beldaNor.CCaptions.GetCaption(3734), CharToDelete);

			for (int i=1; i<=NumOfSamples; i++)
			{
				cmbSamples.Items.Add(i.ToString());
			}

			// A positive SampleToDelete preselects that sample's item, for example 3 selects index
			// 2; otherwise the first sample is selected.
			if (SampleToDelete > 0)
			{
				cmbSamples.SelectedIndex = SampleToDelete-1;
			}
			else
			{
                cmbSamples.SelectedIndex = 0;
			}

			// Checking this option raises its CheckedChanged handler, which enables the sample
			// list.
			optDeleteSample.Checked = true;
		}

		private void optDeleteSample_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// Both options raise CheckedChanged when the choice switches, so each handler acts
			// only for the option that became checked.
			if (optDeleteSample.Checked)
			{
				lblSample.Enabled = true;
				cmbSamples.Enabled = true;
			}
		}

		private void optAddSample_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (optDeleteAll.Checked)
			{
				lblSample.Enabled = false;
				cmbSamples.Enabled = false;
			}
		}
	}
}

/*
 * Asks whether to teach a new model or add a sample to the existing one, and whether to keep the
 * previous don't care pixels. The choices come back only through the public fields. Both help
 * paths open the TeachModel topic through the CVision passed in, while the CVisionObject is only
 * stored.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using ProcessClient;
using beldaNor;

namespace jalmeTix
{
	public class frmTeachModel : Form
	{
        private ecGroupBox gboxTeachModel;
		/// <summary>
		/// The caller sets the *Enabled fields before showing the dialog. After OK, the caller
		/// reads AddSample and KeepDontCares.
		/// </summary>
		public bool      AddSample;
		public bool      AddSampleEnabled;
        public bool      KeepDontCares;
        public bool      KeepDontCaresEnabled;
        private ecCheckBox chkDontCares;
        private ecRadioButton optAddSample;
        private ecRadioButton optTeachNew;
        private ecButton btnCancel;
        private ecButton btnOK;
        private System.ComponentModel.Container components;

		// Custom Variables
		private CVision m_vision;
		private CVisionObject m_object;

		public frmTeachModel(CVision vision, CVisionObject vObject)
		{
			// The fields are reset here, but Load reads them only when the dialog is shown, so the
			// caller can set them between construction and ShowDialog.
			InitializeComponent();
			m_vision = vision;
			m_object = vObject;
			AddSample        = false;
			AddSampleEnabled = false;
			KeepDontCares    = false;
			KeepDontCaresEnabled = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.gboxTeachModel = new beldaNor.ecGroupBox();
            this.chkDontCares = new beldaNor.ecCheckBox();
            this.optAddSample = new beldaNor.ecRadioButton();
            this.optTeachNew = new beldaNor.ecRadioButton();
            this.btnCancel = new beldaNor.ecButton();
            this.btnOK = new beldaNor.ecButton();
            this.gboxTeachModel.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxTeachModel
            // 
            this.gboxTeachModel.Controls.Add(this.chkDontCares);
            this.gboxTeachModel.Controls.Add(this.optAddSample);
            this.gboxTeachModel.Controls.Add(this.optTeachNew);
            this.gboxTeachModel.Location = new System.Drawing.Point(8, 4);
            this.gboxTeachModel.Name = "gboxTeachModel";
            this.gboxTeachModel.Size = new System.Drawing.Size(256, 136);
            this.gboxTeachModel.TabIndex = 0;
            this.gboxTeachModel.TabStop = false;
            // 
            // chkDontCares
            // 
            this.chkDontCares.AutoSize = true;
            this.chkDontCares.CaptionID = 2379;
            this.chkDontCares.IgnoreChange = false;
            this.chkDontCares.Location = new System.Drawing.Point(48, 96);
            this.chkDontCares.Name = "chkDontCares";
            this.chkDontCares.Size = new System.Drawing.Size(173, 17);
            this.chkDontCares.TabIndex = 2;
            this.chkDontCares.Text = "Keep previous don\'t care pixels";
            this.chkDontCares.UseVisualStyleBackColor = true;
            // 
            // optAddSample
            // 
            this.optAddSample.AutoSize = true;
            this.optAddSample.CaptionID = 2378;
            this.optAddSample.Location = new System.Drawing.Point(48, 60);
            this.optAddSample.Name = "optAddSample";
            this.optAddSample.Size = new System.Drawing.Size(119, 17);
            this.optAddSample.TabIndex = 1;
            this.optAddSample.TabStop = true;
            this.optAddSample.Text = "Add another sample";
            this.optAddSample.UseVisualStyleBackColor = true;
            // 
            // optTeachNew
            // 
            this.optTeachNew.AutoSize = true;
            this.optTeachNew.CaptionID = 2377;
            this.optTeachNew.Location = new System.Drawing.Point(48, 28);
            this.optTeachNew.Name = "optTeachNew";
            this.optTeachNew.Size = new System.Drawing.Size(110, 17);
            this.optTeachNew.TabIndex = 0;
            this.optTeachNew.TabStop = true;
            this.optTeachNew.Text = "&Teach new model";
            this.optTeachNew.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(152, 148);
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
            this.btnOK.Location = new System.Drawing.Point(40, 148);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmTeachModel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(272, 179);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gboxTeachModel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTeachModel";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Teach Model";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmTeachModel_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmTeachModel_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmTeachModel_HelpRequested);
            this.gboxTeachModel.ResumeLayout(false);
            this.gboxTeachModel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Helper Functions
        #endregion
        #region Button OnClick Events

        private void btnCancel_Click(object sender, EventArgs e)
		{
            // btnCancel has no DialogResult of its own, so this sets it, which closes a modal
            // dialog.
            this.DialogResult = DialogResult.Cancel;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
            // These fields are only written on OK. After Cancel they keep whatever value they had
            // before.
            AddSample = this.optAddSample.Checked;
            KeepDontCares = this.chkDontCares.Checked;
            this.DialogResult = DialogResult.OK;
		}
		#endregion

		#region Window management
		private void frmTeachModel_Load(object sender, EventArgs e)
		{
			// localize
			beldaNor.CCaptions.LoadCaptions(this.Controls);
			this.Text = beldaNor.CCaptions.GetCaption(2376);
            // Set at Load, so Enter runs btnOK_Click and Esc runs btnCancel_Click.
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            beldaNor.Utils.MyPerformScaling(this);
			// StartPosition is Manual, so this call alone decides where the dialog appears.
			this.CenterToParent();

			// Teach new is always the initial choice, so AddSample is only true if the user picks
			// the other option.
			this.optTeachNew.Checked = true;
			// When this is disabled, Teach new stays checked and AddSample comes back false.
			this.optAddSample.Enabled     = AddSampleEnabled;
            // When the checkbox is disabled it stays unchecked, so KeepDontCares comes back false.
            // When it is enabled, keeping the pixels is the default.
            this.chkDontCares.Enabled = KeepDontCaresEnabled;
            if (KeepDontCaresEnabled)
                this.chkDontCares.Checked = true;
        }
		#endregion

		#region Help

		private void frmTeachModel_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling stops WinForms from entering its what's-this help mode. The topic is
			// shown directly, the same one F1 opens through HelpRequested.
			e.Cancel = true;
			m_vision.ShowHelp(EVisionHelpIDs.TeachModel);
		}

		private void frmTeachModel_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			m_vision.ShowHelp(EVisionHelpIDs.TeachModel);
		}
		#endregion
	}
}

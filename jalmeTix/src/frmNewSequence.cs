/*
 * Dialog that gathers a name, a camera and, optionally, an existing sequence to copy for a new
 * vision sequence. On load it fills the camera list from the vision's cameras and selects the
 * first. It fills the copy list with the sorted names of sequences that are not hidden. OK stores
 * the chosen camera number in CameraNumber and closes only when CheckNewSequenceValid returns 0;
 * txtName, cmbCopySeq and CameraNumber are public so the caller can read the choices. Key handlers
 * limit the name to letters, digits and underscores, and pastes are filtered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using jalmeTix;
using beldaNor;

namespace jalmeTix
{
	public class frmNewSequence : System.Windows.Forms.Form
	{
		private ecGroupBox gboxNewSequence;
		public ecTextBox txtName;
		private ecLabel lblName;
		private ecButton btnOK;
		private ecButton btnCancel;
		private ecLabel lblCopyFromExisting;
		public ecComboBox cmbCopySeq;
		public ecComboBox cmbCamera;
		private ecLabel lblCamera;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Set only when OK is clicked, from the selected camera item's Value.
        /// </summary>
        public int CameraNumber;
        /// <summary>
        /// Used by the load, OK, help and paste-check handlers.
        /// </summary>
        private CVision m_vision;

		public frmNewSequence(CVision vision)
		{
			//
			// Required for Windows Form Designer support
			//
            m_vision = vision;
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.gboxNewSequence = new beldaNor.ecGroupBox();
            this.cmbCamera = new beldaNor.ecComboBox();
            this.lblCamera = new beldaNor.ecLabel();
            this.cmbCopySeq = new beldaNor.ecComboBox();
            this.lblCopyFromExisting = new beldaNor.ecLabel();
            this.txtName = new beldaNor.ecTextBox();
            this.lblName = new beldaNor.ecLabel();
            this.btnOK = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.gboxNewSequence.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxNewSequence
            // 
            this.gboxNewSequence.Controls.Add(this.cmbCamera);
            this.gboxNewSequence.Controls.Add(this.lblCamera);
            this.gboxNewSequence.Controls.Add(this.cmbCopySeq);
            this.gboxNewSequence.Controls.Add(this.lblCopyFromExisting);
            this.gboxNewSequence.Controls.Add(this.txtName);
            this.gboxNewSequence.Controls.Add(this.lblName);
            this.gboxNewSequence.Location = new System.Drawing.Point(4, 0);
            this.gboxNewSequence.Name = "gboxNewSequence";
            this.gboxNewSequence.Size = new System.Drawing.Size(228, 180);
            this.gboxNewSequence.TabIndex = 0;
            this.gboxNewSequence.TabStop = false;
            // 
            // cmbCamera
            // 
            this.cmbCamera.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCamera.FormattingEnabled = true;
            this.cmbCamera.IgnoreSelectionChange = false;
            this.cmbCamera.Location = new System.Drawing.Point(20, 96);
            this.cmbCamera.Name = "cmbCamera";
            this.cmbCamera.Size = new System.Drawing.Size(176, 21);
            this.cmbCamera.TabIndex = 3;
            // 
            // lblCamera
            // 
            this.lblCamera.AutoSize = true;
            this.lblCamera.CaptionID = ((int)(1222));
            this.lblCamera.Location = new System.Drawing.Point(20, 80);
            this.lblCamera.Name = "lblCamera";
            this.lblCamera.Size = new System.Drawing.Size(166, 13);
            this.lblCamera.TabIndex = 2;
            this.lblCamera.Text = "&Select camera for new sequence:";
            // 
            // cmbCopySeq
            // 
            this.cmbCopySeq.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCopySeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCopySeq.FormattingEnabled = true;
            this.cmbCopySeq.IgnoreSelectionChange = false;
            this.cmbCopySeq.Location = new System.Drawing.Point(20, 144);
            this.cmbCopySeq.Name = "cmbCopySeq";
            this.cmbCopySeq.Size = new System.Drawing.Size(176, 21);
            this.cmbCopySeq.TabIndex = 5;
            // 
            // lblCopyFromExisting
            // 
            this.lblCopyFromExisting.AutoSize = true;
            this.lblCopyFromExisting.CaptionID = ((int)(2698));
            this.lblCopyFromExisting.Location = new System.Drawing.Point(20, 128);
            this.lblCopyFromExisting.Name = "lblCopyFromExisting";
            this.lblCopyFromExisting.Size = new System.Drawing.Size(145, 13);
            this.lblCopyFromExisting.TabIndex = 4;
            this.lblCopyFromExisting.Text = "&Copy from existing sequence:";
            // 
            // txtName
            // 
            this.txtName.IgnoreChange = false;
            this.txtName.Location = new System.Drawing.Point(20, 48);
            this.txtName.MaxLength = 16;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(172, 20);
            this.txtName.TabIndex = 1;
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtName_KeyPress);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.CaptionID = ((int)(1219));
            this.lblName.Location = new System.Drawing.Point(20, 32);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(152, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Enter &name for new sequence:";
            // 
            // btnOK
            // 
            this.btnOK.CaptionID = ((int)(1));
            this.btnOK.Location = new System.Drawing.Point(244, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = ((int)(2));
            this.btnCancel.Location = new System.Drawing.Point(244, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmNewSequence
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(333, 189);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gboxNewSequence);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewSequence";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "New Sequence";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmNewSequence_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmNewSequence_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmNewSequence_HelpRequested);
            this.gboxNewSequence.ResumeLayout(false);
            this.gboxNewSequence.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion


        private void btnOK_Click(object sender, System.EventArgs e)
        {
            int rc;

            CameraNumber = ((beldaNor.SListItem)cmbCamera.SelectedItem).Value;
            // A nonzero result keeps the dialog open so the user can correct the entry.
            rc = m_vision.CheckNewSequenceValid(-1, CameraNumber, txtName.Text, true);
            if (rc != 0)
            {
                return;
            }

            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            DialogResult = DialogResult.Cancel;
		}

		private void frmNewSequence_Load(object sender, System.EventArgs e)
		{
			int i,
				count;
			CCamera cam = null;
            CVisionSequence thisSeq = null;
            
            // Captions are loaded before scaling and centering, so the layout uses the translated
            // text.
            beldaNor.CCaptions.LoadCaptions(Controls);

            this.Text = beldaNor.CCaptions.GetCaption(1220);		    // New Sequence

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            txtName.MaxLength = 16;

            beldaNor.Utils.MyPerformScaling(this);
			this.CenterToParent();

			// Cameras

            count = m_vision.Cameras.Count;
			// The cameras collection is read from index 1 through Count.
			for (i = 1; i <= count; i++)
			{
                cam = m_vision.Cameras[i];
                cmbCamera.Items.Add(new beldaNor.SListItem(string.Format("{0}, {1}", cam.CameraNumber, cam.Name), cam.CameraNumber));
			}
			// Selecting index 0 gives OK a camera item to read even if the user never touches the
			// list.
			cmbCamera.SelectedIndex = 0;

            // Copy from existing sequences

            count = m_vision.Sequences.Count;
            // Sorted is set before adding, so the names appear in alphabetical order.
            cmbCopySeq.Sorted = true;
            for (i = 1; i <= count; i++)
            {
                thisSeq = m_vision[i];
                if (!thisSeq.Hidden)
                {
                    cmbCopySeq.Items.Add(thisSeq.Name);
                }
            }
            
            // IME is disabled so the next key ENTER will not be consumed by it.
            txtName.ImeMode = ImeMode.Disable;
        }

        private void frmNewSequence_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling stops the question-mark cursor mode and opens the help topic directly.
            e.Cancel = true;
            m_vision.ShowHelp(EVisionHelpIDs.NewSequence);
        }

        private void frmNewSequence_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            m_vision.ShowHelp(EVisionHelpIDs.NewSequence);
        }

        /// <summary>
        /// Setting KeyChar to '\0' drops the key; editing controls pass through, and Ctrl-V is
        /// allowed only if the paste check accepts the caret position.
        /// </summary>
        private void txtName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case '\u0003':                                          // Ctrl-C
                case '\b':                                              // Backspace
                case '\u0018':                                          // Ctrl-X
                case '\u001A':                                          // Ctrl-Z
                    break;
                case '\u0016':                                          // Ctrl-V
                    if (!m_vision.CheckSeqOrCalPasteText(txtName.SelectionStart))
                    {
                        e.KeyChar = '\0';
                    }
                    break;
                default:
                    string ch = e.KeyChar.ToString();
                    // Any other character must be a letter, a digit or an underscore, so a space
                    // or '-' is dropped.
                    if (!beldaNor.Utils.IsAlphaNumeric(e.KeyChar) && ch != "_")
                    {
                        e.KeyChar = '\0';
                    }
                    break;
            }
        }

        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift+Insert would paste without going through the Ctrl-V check in KeyPress, so that
            // key is suppressed.
            if (e.KeyCode == Keys.Insert && e.Shift)
            {
                e.SuppressKeyPress = true;
            }
        }
	}
}

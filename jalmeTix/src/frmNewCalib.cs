/*
 * Dialog that collects a name, a camera and an optional existing calibration to copy from, for a
 * new calibration in a CVision object. The constructor stores the vision object before it builds
 * the controls. The Load handler fills the camera list from the 1-based Cameras collection and a
 * sorted list of calibration names. OK closes the dialog only when CheckNewCalibValid returns 0,
 * after which callers read CameraNumber and the public controls. Keystrokes in the name box are
 * filtered, and pastes are routed through a check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using beldaNor;

namespace jalmeTix
{
	public class frmNewCalib : Form
	{
		private ecButton btnCancel;
		private ecButton btnOK;
		private ecGroupBox gboxNewSequence;
		public ecTextBox txtName;
		private ecLabel lblName;
		public ecComboBox cmbCamera;
		private ecLabel lblCamera;
		public ecComboBox cmbCopyCal;
		private ecLabel lblCopyFromExisting;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Set only in btnOK_Click, from the Value of the selected camera item, so it stays 0 until
		/// OK is pressed.
		/// </summary>
		public int CameraNumber = 0;

		private CVision m_vision;

		public frmNewCalib(CVision vision)
		{
			try
			{
				m_vision = vision;
				InitializeComponent();
			}
			catch
			{
				// Releases whatever InitializeComponent had created before the exception is
				// rethrown.
				Dispose();
				throw;
			}
		}

		// Cleanup any resources being used.
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (components != null)
						components.Dispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		#region Windows Form Designer generated code

		// Required method for Designer support
		// Do not use the code editor to modify the contents of this method.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnCancel = new ecButton();
			this.btnOK = new ecButton();
			this.gboxNewSequence = new ecGroupBox();
			this.cmbCamera = new ecComboBox();
			this.lblCamera = new ecLabel();
			this.cmbCopyCal = new ecComboBox();
			this.lblCopyFromExisting = new ecLabel();
			this.txtName = new ecTextBox();
			this.lblName = new ecLabel();
			this.gboxNewSequence.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(244, 44);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.CaptionID = 1;
			this.btnOK.Location = new System.Drawing.Point(244, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// gboxNewSequence
			// 
			this.gboxNewSequence.Controls.Add(this.cmbCamera);
			this.gboxNewSequence.Controls.Add(this.lblCamera);
			this.gboxNewSequence.Controls.Add(this.cmbCopyCal);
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
			this.lblCamera.CaptionID = 2786;
			this.lblCamera.Location = new System.Drawing.Point(20, 80);
			this.lblCamera.Name = "lblCamera";
			this.lblCamera.Size = new System.Drawing.Size(167, 13);
			this.lblCamera.TabIndex = 2;
			this.lblCamera.Text = "&Select camera for new calibration:";
			// 
			// cmbCopyCal
			// 
			this.cmbCopyCal.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbCopyCal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCopyCal.FormattingEnabled = true;
			this.cmbCopyCal.IgnoreSelectionChange = false;
			this.cmbCopyCal.Location = new System.Drawing.Point(20, 144);
			this.cmbCopyCal.Name = "cmbCopyCal";
			this.cmbCopyCal.Size = new System.Drawing.Size(176, 21);
			this.cmbCopyCal.TabIndex = 5;
			// 
			// lblCopyFromExisting
			// 
			this.lblCopyFromExisting.AutoSize = true;
			this.lblCopyFromExisting.CaptionID = 2787;
			this.lblCopyFromExisting.Location = new System.Drawing.Point(20, 128);
			this.lblCopyFromExisting.Name = "lblCopyFromExisting";
			this.lblCopyFromExisting.Size = new System.Drawing.Size(146, 13);
			this.lblCopyFromExisting.TabIndex = 4;
			this.lblCopyFromExisting.Text = "&Copy from existing calibration:";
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
			this.lblName.CaptionID = 1218;
			this.lblName.Location = new System.Drawing.Point(20, 32);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(153, 13);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Enter &name for new calibration:";
			// 
			// frmNewCalib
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
			this.Name = "frmNewCalib";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "New Calibration";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmNewCalib_HelpButtonClicked);
			this.Load += new System.EventHandler(this.frmNewCalib_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmNewCalib_HelpRequested);
			this.gboxNewSequence.ResumeLayout(false);
			this.gboxNewSequence.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		private void frmNewCalib_Load(object sender, EventArgs e)
		{
			int			n;
			CCamera		cam = null;

			// Load the captions...
			CCaptions.LoadCaptions(this.Controls);
			this.Text = CCaptions.GetCaption(1217);

			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;

			this.txtName.MaxLength = 16;
			Utils.MyPerformScaling(this);

			CenterToParent();

			if (m_vision.LangID == (int)ELangIDs.Japanese)
			{
				// Auto sizing makes the controls above and left of the label move
				this.lblCamera.AutoSize = false;
				// Moves the label up by its height minus 2 and doubles its height so the text can
				// wrap while its bottom stays near the combo box. For example, Top 80 and Height
				// 13 become Top 69 and Height 26.
				this.lblCamera.Top = this.lblCamera.Top - this.lblCamera.Height + 2;
				this.lblCamera.Height = this.lblCamera.Height * 2;
				this.lblCamera.Width = this.cmbCamera.Width;
			}

			// Load the camera combobox...
			//
			for (n = 1; n <= m_vision.Cameras.Count; n++)
			{
				cam = m_vision.Cameras[n];
				cmbCamera.Items.Add(new SListItem(
					string.Format("{0}, {1}", cam.CameraNumber, cam.Name), cam.CameraNumber));
			}
			// Preselecting the first camera gives btnOK_Click a SelectedItem to cast, which
			// requires at least one camera in the list.
			cmbCamera.SelectedIndex = 0;

			// Sorting is turned on before the items are added, so the names appear in alphabetical
			// order rather than collection order.
			cmbCopyCal.Sorted = true;
			for (n = 1; n <= m_vision.Calibs.Count; n++)
				cmbCopyCal.Items.Add(m_vision.get_Calibs(n).Name);

			txtName.ImeMode = System.Windows.Forms.ImeMode.Disable;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			CameraNumber = ((SListItem)cmbCamera.SelectedItem).Value;

			// Any nonzero result leaves the dialog open so the user can correct the name or the
			// camera.
			if (m_vision.CheckNewCalibValid(-1, CameraNumber, txtName.Text, true) == 0)
				DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void frmNewCalib_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Avoid calling Application.ShowHelp since that has re-opening problems
			e.Cancel = true;
			m_vision.ShowHelp(EVisionHelpIDs.NewCalib);
		}

		private void frmNewCalib_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			m_vision.ShowHelp(EVisionHelpIDs.NewCalib);
		}

		private void txtName_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				case '\u0003':		// CTRL-C (copy)
				case '\b':			// backspace
				case '\u0018':		// CTRL-X (cut)
				case '\u001A':		// CTRL-Z (undo)
					break;
				// A paste keystroke is kept only if CheckSeqOrCalPasteText approves it at the
				// current caret position.
				case '\u0016':
					// CTRL-V (paste) - only allow one line of valid text
					if (! m_vision.CheckSeqOrCalPasteText(txtName.SelectionStart))
						e.KeyChar = '\0';
					break;
				default:
					// Any other character is replaced with '\0' unless Utils.IsAlphaNumeric
					// accepts it or it is an underscore.
					if (! Utils.IsAlphaNumeric(e.KeyChar) && e.KeyChar.ToString() != "_")
						e.KeyChar = '\0';
					break;
			}
		}

		private void txtName_KeyDown(object sender, KeyEventArgs e)
		{
			// Shift+Insert pastes without passing through the KeyPress filter, so it is suppressed
			// here.
			if ((e.KeyCode == Keys.Insert) && e.Shift)		// disable shift+insert (paste)
				e.SuppressKeyPress = true;
		}
	}
}

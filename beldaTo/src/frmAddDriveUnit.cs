/*
 * Asks how many amplifier slots a new drive unit has and hands the answer back through public
 * fields. DriveUnitName must be set before the form loads, because Load formats it into the
 * message. Load also fills the combo box with 4 and 6 and selects the first entry. On OK, the
 * selected index is mapped to NumberOfAmps and DialogResult closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo {
	/// <summary>
	/// Summary description for frmAddDriveUnit.
	/// </summary>
	internal class frmAddDriveUnit : Form {
		private ecGroupBox gboxDriveUnit;
		private ecLabel lblMsg;
		private ecLabel lblNumOfAmps;
		private ecButton btnCancel;
		private ecButton btnOK;
		private ecComboBox cmbNumOfAmps;
		private System.ComponentModel.Container components;
		public ecCore AppMain;
		public string DriveUnitName;
		public int NumberOfAmps;

		public frmAddDriveUnit(ecCore appMain) {
			//
			// Required for Windows Form Designer support
			//
			AppMain = appMain;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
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
			this.gboxDriveUnit = new beldaNor.ecGroupBox();
			this.cmbNumOfAmps = new beldaNor.ecComboBox();
			this.lblMsg = new beldaNor.ecLabel();
			this.lblNumOfAmps = new beldaNor.ecLabel();
			this.btnCancel = new beldaNor.ecButton();
			this.btnOK = new beldaNor.ecButton();
			this.gboxDriveUnit.SuspendLayout();
			this.SuspendLayout();
			// 
			// gboxDriveUnit
			// 
			this.gboxDriveUnit.Controls.Add(this.cmbNumOfAmps);
			this.gboxDriveUnit.Controls.Add(this.lblMsg);
			this.gboxDriveUnit.Controls.Add(this.lblNumOfAmps);
			this.gboxDriveUnit.Location = new System.Drawing.Point(4, 0);
			this.gboxDriveUnit.Name = "gboxDriveUnit";
			this.gboxDriveUnit.Size = new System.Drawing.Size(272, 160);
			this.gboxDriveUnit.TabIndex = 0;
			this.gboxDriveUnit.TabStop = false;
			// 
			// cmbNumOfAmps
			// 
			this.cmbNumOfAmps.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbNumOfAmps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNumOfAmps.FormattingEnabled = true;
			this.cmbNumOfAmps.IgnoreSelectionChange = false;
			this.cmbNumOfAmps.Location = new System.Drawing.Point(112, 120);
			this.cmbNumOfAmps.Name = "cmbNumOfAmps";
			this.cmbNumOfAmps.Size = new System.Drawing.Size(40, 21);
			this.cmbNumOfAmps.TabIndex = 2;
			// 
			// lblMsg
			// 
			this.lblMsg.Location = new System.Drawing.Point(24, 24);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new System.Drawing.Size(228, 64);
			this.lblMsg.TabIndex = 1;
			this.lblMsg.Text = "Adding drive unit DU1\r\n\r\nEnsure that the drive unit is connected properly before" +
				" continuing.\r\n";
			// 
			// lblNumOfAmps
			// 
			this.lblNumOfAmps.CaptionID = 3322;
			this.lblNumOfAmps.Location = new System.Drawing.Point(28, 100);
			this.lblNumOfAmps.Name = "lblNumOfAmps";
			this.lblNumOfAmps.Size = new System.Drawing.Size(220, 16);
			this.lblNumOfAmps.TabIndex = 0;
			this.lblNumOfAmps.Text = "Number of Amplifier Slots:";
			this.lblNumOfAmps.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(152, 172);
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
			this.btnOK.Location = new System.Drawing.Point(44, 172);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// frmAddDriveUnit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(281, 204);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.gboxDriveUnit);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddDriveUnit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Add Drive Unit";
			this.Load += new System.EventHandler(this.frmAddDriveUnit_Load);
			this.gboxDriveUnit.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e) {

		}

		private void btnOK_Click(object sender, System.EventArgs e) {
			// Index 0 is the item 4 added in Load, and any other index means 6. Only index 1
			// exists, so an added item would also map to 6.
			if(cmbNumOfAmps.SelectedIndex == 0)
				NumberOfAmps = 4;
			else
				NumberOfAmps = 6;
			DialogResult = DialogResult.OK;
		}

		private void frmAddDriveUnit_Load(object sender, System.EventArgs e) {
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;

			AppMain.CenterOnMainForm(this);

			this.Text = CCaptions.GetCaption(3320);

			beldaNor.CCaptions.LoadCaptions(this.Controls);
			
			// Caption 3321 acts as a format string whose {0} receives DriveUnitName, replacing the
			// designer text. A null name formats as empty text.
			lblMsg.Text = String.Format(CCaptions.GetCaption(3321),DriveUnitName);

			cmbNumOfAmps.Items.Add(4);
			cmbNumOfAmps.Items.Add(6);

			cmbNumOfAmps.SelectedIndex = 0;
			beldaNor.Utils.MyPerformScaling(this);
		}
	}
}

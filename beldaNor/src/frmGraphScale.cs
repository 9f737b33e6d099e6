/*
 * A fixed-size dialog for choosing the X and Y axis scales from two drop-down lists, with labels
 * that show the units. The combo boxes and unit labels are internal, so code in the same assembly
 * can fill them and read the choices. OK and Cancel set the DialogResult that ShowDialog returns,
 * then close the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace beldaNor
{
	internal class frmGraphScale : System.Windows.Forms.Form
	{
		private ecGroupBox gboxScale;
		private ecButton btnOK;
		private ecButton btnCancel;
		private System.ComponentModel.Container components = null;
		internal ecComboBox cmbYScale;
		private ecLabel lblYAxisScale;
		internal ecComboBox cmbXScale;
		private ecLabel lblXAxisScale;
		internal ecLabel lblYUnits;
		internal ecLabel lblXUnits;

		public frmGraphScale()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.gboxScale = new ecGroupBox();
			this.lblYUnits = new ecLabel();
			this.lblXUnits = new ecLabel();
			this.cmbYScale = new ecComboBox();
			this.lblYAxisScale = new ecLabel();
			this.cmbXScale = new ecComboBox();
			this.lblXAxisScale = new ecLabel();
			this.btnOK = new ecButton();
			this.btnCancel = new ecButton();
			this.gboxScale.SuspendLayout();
			this.SuspendLayout();
			// 
			// gboxScale
			// 
			this.gboxScale.Controls.Add(this.lblYUnits);
			this.gboxScale.Controls.Add(this.lblXUnits);
			this.gboxScale.Controls.Add(this.cmbYScale);
			this.gboxScale.Controls.Add(this.lblYAxisScale);
			this.gboxScale.Controls.Add(this.cmbXScale);
			this.gboxScale.Controls.Add(this.lblXAxisScale);
			this.gboxScale.Location = new System.Drawing.Point(4, 0);
			this.gboxScale.Name = "gboxScale";
			this.gboxScale.Size = new System.Drawing.Size(252, 136);
			this.gboxScale.TabIndex = 0;
			this.gboxScale.TabStop = false;
			// 
			// lblYUnits
			// 
			this.lblYUnits.AutoSize = true;
			this.lblYUnits.Location = new System.Drawing.Point(188, 88);
			this.lblYUnits.Name = "lblYUnits";
			this.lblYUnits.Size = new System.Drawing.Size(23, 13);
			this.lblYUnits.TabIndex = 5;
			this.lblYUnits.Text = "mm";
			// 
			// lblXUnits
			// 
			this.lblXUnits.AutoSize = true;
			this.lblXUnits.Location = new System.Drawing.Point(188, 40);
			this.lblXUnits.Name = "lblXUnits";
			this.lblXUnits.Size = new System.Drawing.Size(47, 13);
			this.lblXUnits.TabIndex = 4;
			this.lblXUnits.Text = "seconds";
			// 
			// cmbYScale
			// 
			this.cmbYScale.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbYScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbYScale.FormattingEnabled = true;
			this.cmbYScale.IgnoreSelectionChange = false;
			this.cmbYScale.Location = new System.Drawing.Point(96, 84);
			this.cmbYScale.Name = "cmbYScale";
			this.cmbYScale.Size = new System.Drawing.Size(88, 21);
			this.cmbYScale.TabIndex = 3;
			this.cmbYScale.SelectedIndexChanged += new System.EventHandler(this.cmbYScale_SelectedIndexChanged);
			// 
			// lblYAxisScale
			// 
			this.lblYAxisScale.AutoSize = true;
			this.lblYAxisScale.Location = new System.Drawing.Point(24, 88);
			this.lblYAxisScale.Name = "lblYAxisScale";
			this.lblYAxisScale.Size = new System.Drawing.Size(69, 13);
			this.lblYAxisScale.TabIndex = 2;
			this.lblYAxisScale.Text = "Y Axis Scale:";
			// 
			// cmbXScale
			// 
			this.cmbXScale.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbXScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbXScale.FormattingEnabled = true;
			this.cmbXScale.IgnoreSelectionChange = false;
			this.cmbXScale.Location = new System.Drawing.Point(96, 36);
			this.cmbXScale.Name = "cmbXScale";
			this.cmbXScale.Size = new System.Drawing.Size(88, 21);
			this.cmbXScale.TabIndex = 1;
			this.cmbXScale.SelectedIndexChanged += new System.EventHandler(this.cmbXScale_SelectedIndexChanged);
			// 
			// lblXAxisScale
			// 
			this.lblXAxisScale.AutoSize = true;
			this.lblXAxisScale.Location = new System.Drawing.Point(24, 40);
			this.lblXAxisScale.Name = "lblXAxisScale";
			this.lblXAxisScale.Size = new System.Drawing.Size(69, 13);
			this.lblXAxisScale.TabIndex = 0;
			this.lblXAxisScale.Text = "X Axis Scale:";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(36, 144);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(140, 144);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmGraphScale
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(262, 176);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gboxScale);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmGraphScale";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set Graph Axis Scales";
			this.Load += new System.EventHandler(this.frmGraphScale_Load);
			this.gboxScale.ResumeLayout(false);
			this.gboxScale.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmGraphScale_Load(object sender, System.EventArgs e)
		{

		}

		private void cmbXScale_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void cmbYScale_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

	    private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Returning OK leaves the chosen entries in cmbXScale and cmbYScale for the caller to
		/// read.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}

namespace beldaTo
{
	partial class frmLegacyForceMonitor
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmLegacyForceMonitor ) );
			this.gboxForce = new beldaNor.ecGroupBox();
			this.lblTZUnits = new beldaNor.ecLabel();
			this.lblTYUnits = new beldaNor.ecLabel();
			this.lblTXUnits = new beldaNor.ecLabel();
			this.lblZUnits = new beldaNor.ecLabel();
			this.lblYUnits = new beldaNor.ecLabel();
			this.lblXUnits = new beldaNor.ecLabel();
			this.pbTZ = new System.Windows.Forms.ProgressBar();
			this.lblTZ = new beldaNor.ecLabel();
			this.lblTZLabel = new beldaNor.ecLabel();
			this.pbTY = new System.Windows.Forms.ProgressBar();
			this.lblTY = new beldaNor.ecLabel();
			this.lblTYLabel = new beldaNor.ecLabel();
			this.pbTX = new System.Windows.Forms.ProgressBar();
			this.lblTX = new beldaNor.ecLabel();
			this.lblTXLabel = new beldaNor.ecLabel();
			this.pbZ = new System.Windows.Forms.ProgressBar();
			this.lblZ = new beldaNor.ecLabel();
			this.lblZLabel = new beldaNor.ecLabel();
			this.pbY = new System.Windows.Forms.ProgressBar();
			this.lblY = new beldaNor.ecLabel();
			this.lblYLabel = new beldaNor.ecLabel();
			this.pbX = new System.Windows.Forms.ProgressBar();
			this.lblX = new beldaNor.ecLabel();
			this.lblXLabel = new beldaNor.ecLabel();
			this.btnCalibrate = new beldaNor.ecButton();
			this.cmbSensor = new beldaNor.ecComboBox();
			this.lblSensor = new beldaNor.ecLabel();
			this.gboxForce.SuspendLayout();
			this.SuspendLayout();
			// 
			// gboxForce
			// 
			this.gboxForce.Controls.Add( this.lblTZUnits );
			this.gboxForce.Controls.Add( this.lblTYUnits );
			this.gboxForce.Controls.Add( this.lblTXUnits );
			this.gboxForce.Controls.Add( this.lblZUnits );
			this.gboxForce.Controls.Add( this.lblYUnits );
			this.gboxForce.Controls.Add( this.lblXUnits );
			this.gboxForce.Controls.Add( this.pbTZ );
			this.gboxForce.Controls.Add( this.lblTZ );
			this.gboxForce.Controls.Add( this.lblTZLabel );
			this.gboxForce.Controls.Add( this.pbTY );
			this.gboxForce.Controls.Add( this.lblTY );
			this.gboxForce.Controls.Add( this.lblTYLabel );
			this.gboxForce.Controls.Add( this.pbTX );
			this.gboxForce.Controls.Add( this.lblTX );
			this.gboxForce.Controls.Add( this.lblTXLabel );
			this.gboxForce.Controls.Add( this.pbZ );
			this.gboxForce.Controls.Add( this.lblZ );
			this.gboxForce.Controls.Add( this.lblZLabel );
			this.gboxForce.Controls.Add( this.pbY );
			this.gboxForce.Controls.Add( this.lblY );
			this.gboxForce.Controls.Add( this.lblYLabel );
			this.gboxForce.Controls.Add( this.pbX );
			this.gboxForce.Controls.Add( this.lblX );
			this.gboxForce.Controls.Add( this.lblXLabel );
			this.gboxForce.Controls.Add( this.btnCalibrate );
			this.gboxForce.Controls.Add( this.cmbSensor );
			this.gboxForce.Controls.Add( this.lblSensor );
			this.gboxForce.Location = new System.Drawing.Point( 4, 0 );
			this.gboxForce.Name = "gboxForce";
			this.gboxForce.Size = new System.Drawing.Size( 340, 268 );
			this.gboxForce.TabIndex = 0;
			this.gboxForce.TabStop = false;
			// 
			// lblTZUnits
			// 
			this.lblTZUnits.AutoSize = true;
			this.lblTZUnits.Location = new System.Drawing.Point( 292, 232 );
			this.lblTZUnits.Name = "lblTZUnits";
			this.lblTZUnits.Size = new System.Drawing.Size( 41, 13 );
			this.lblTZUnits.TabIndex = 26;
			this.lblTZUnits.Text = "Lbs - in";
			// 
			// lblTYUnits
			// 
			this.lblTYUnits.AutoSize = true;
			this.lblTYUnits.Location = new System.Drawing.Point( 292, 200 );
			this.lblTYUnits.Name = "lblTYUnits";
			this.lblTYUnits.Size = new System.Drawing.Size( 41, 13 );
			this.lblTYUnits.TabIndex = 25;
			this.lblTYUnits.Text = "Lbs - in";
			// 
			// lblTXUnits
			// 
			this.lblTXUnits.AutoSize = true;
			this.lblTXUnits.Location = new System.Drawing.Point( 292, 168 );
			this.lblTXUnits.Name = "lblTXUnits";
			this.lblTXUnits.Size = new System.Drawing.Size( 41, 13 );
			this.lblTXUnits.TabIndex = 24;
			this.lblTXUnits.Text = "Lbs - in";
			// 
			// lblZUnits
			// 
			this.lblZUnits.AutoSize = true;
			this.lblZUnits.Location = new System.Drawing.Point( 292, 136 );
			this.lblZUnits.Name = "lblZUnits";
			this.lblZUnits.Size = new System.Drawing.Size( 24, 13 );
			this.lblZUnits.TabIndex = 23;
			this.lblZUnits.Text = "Lbs";
			// 
			// lblYUnits
			// 
			this.lblYUnits.AutoSize = true;
			this.lblYUnits.Location = new System.Drawing.Point( 292, 104 );
			this.lblYUnits.Name = "lblYUnits";
			this.lblYUnits.Size = new System.Drawing.Size( 24, 13 );
			this.lblYUnits.TabIndex = 22;
			this.lblYUnits.Text = "Lbs";
			// 
			// lblXUnits
			// 
			this.lblXUnits.AutoSize = true;
			this.lblXUnits.Location = new System.Drawing.Point( 292, 72 );
			this.lblXUnits.Name = "lblXUnits";
			this.lblXUnits.Size = new System.Drawing.Size( 24, 13 );
			this.lblXUnits.TabIndex = 21;
			this.lblXUnits.Text = "Lbs";
			// 
			// pbTZ
			// 
			this.pbTZ.Location = new System.Drawing.Point( 116, 228 );
			this.pbTZ.Name = "pbTZ";
			this.pbTZ.Size = new System.Drawing.Size( 172, 20 );
			this.pbTZ.TabIndex = 20;
			// 
			// lblTZ
			// 
			this.lblTZ.BackColor = System.Drawing.Color.White;
			this.lblTZ.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTZ.Location = new System.Drawing.Point( 40, 228 );
			this.lblTZ.Name = "lblTZ";
			this.lblTZ.Size = new System.Drawing.Size( 64, 20 );
			this.lblTZ.TabIndex = 19;
			this.lblTZ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTZLabel
			// 
			this.lblTZLabel.AutoSize = true;
			this.lblTZLabel.Location = new System.Drawing.Point( 16, 232 );
			this.lblTZLabel.Name = "lblTZLabel";
			this.lblTZLabel.Size = new System.Drawing.Size( 24, 13 );
			this.lblTZLabel.TabIndex = 18;
			this.lblTZLabel.Text = "TZ:";
			// 
			// pbTY
			// 
			this.pbTY.Location = new System.Drawing.Point( 116, 196 );
			this.pbTY.Name = "pbTY";
			this.pbTY.Size = new System.Drawing.Size( 172, 20 );
			this.pbTY.TabIndex = 17;
			// 
			// lblTY
			// 
			this.lblTY.BackColor = System.Drawing.Color.White;
			this.lblTY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTY.Location = new System.Drawing.Point( 40, 196 );
			this.lblTY.Name = "lblTY";
			this.lblTY.Size = new System.Drawing.Size( 64, 20 );
			this.lblTY.TabIndex = 16;
			this.lblTY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTYLabel
			// 
			this.lblTYLabel.AutoSize = true;
			this.lblTYLabel.Location = new System.Drawing.Point( 16, 200 );
			this.lblTYLabel.Name = "lblTYLabel";
			this.lblTYLabel.Size = new System.Drawing.Size( 24, 13 );
			this.lblTYLabel.TabIndex = 15;
			this.lblTYLabel.Text = "TY:";
			// 
			// pbTX
			// 
			this.pbTX.Location = new System.Drawing.Point( 116, 164 );
			this.pbTX.Name = "pbTX";
			this.pbTX.Size = new System.Drawing.Size( 172, 20 );
			this.pbTX.TabIndex = 14;
			// 
			// lblTX
			// 
			this.lblTX.BackColor = System.Drawing.Color.White;
			this.lblTX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTX.Location = new System.Drawing.Point( 40, 164 );
			this.lblTX.Name = "lblTX";
			this.lblTX.Size = new System.Drawing.Size( 64, 20 );
			this.lblTX.TabIndex = 13;
			this.lblTX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTXLabel
			// 
			this.lblTXLabel.AutoSize = true;
			this.lblTXLabel.Location = new System.Drawing.Point( 16, 168 );
			this.lblTXLabel.Name = "lblTXLabel";
			this.lblTXLabel.Size = new System.Drawing.Size( 24, 13 );
			this.lblTXLabel.TabIndex = 12;
			this.lblTXLabel.Text = "TX:";
			// 
			// pbZ
			// 
			this.pbZ.Location = new System.Drawing.Point( 116, 132 );
			this.pbZ.Name = "pbZ";
			this.pbZ.Size = new System.Drawing.Size( 172, 20 );
			this.pbZ.TabIndex = 11;
			// 
			// lblZ
			// 
			this.lblZ.BackColor = System.Drawing.Color.White;
			this.lblZ.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblZ.Location = new System.Drawing.Point( 40, 132 );
			this.lblZ.Name = "lblZ";
			this.lblZ.Size = new System.Drawing.Size( 64, 20 );
			this.lblZ.TabIndex = 10;
			this.lblZ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblZLabel
			// 
			this.lblZLabel.AutoSize = true;
			this.lblZLabel.Location = new System.Drawing.Point( 16, 136 );
			this.lblZLabel.Name = "lblZLabel";
			this.lblZLabel.Size = new System.Drawing.Size( 17, 13 );
			this.lblZLabel.TabIndex = 9;
			this.lblZLabel.Text = "Z:";
			// 
			// pbY
			// 
			this.pbY.Location = new System.Drawing.Point( 116, 100 );
			this.pbY.Name = "pbY";
			this.pbY.Size = new System.Drawing.Size( 172, 20 );
			this.pbY.TabIndex = 8;
			// 
			// lblY
			// 
			this.lblY.BackColor = System.Drawing.Color.White;
			this.lblY.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblY.Location = new System.Drawing.Point( 40, 100 );
			this.lblY.Name = "lblY";
			this.lblY.Size = new System.Drawing.Size( 64, 20 );
			this.lblY.TabIndex = 7;
			this.lblY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblYLabel
			// 
			this.lblYLabel.AutoSize = true;
			this.lblYLabel.Location = new System.Drawing.Point( 16, 104 );
			this.lblYLabel.Name = "lblYLabel";
			this.lblYLabel.Size = new System.Drawing.Size( 17, 13 );
			this.lblYLabel.TabIndex = 6;
			this.lblYLabel.Text = "Y:";
			// 
			// pbX
			// 
			this.pbX.Location = new System.Drawing.Point( 116, 68 );
			this.pbX.Name = "pbX";
			this.pbX.Size = new System.Drawing.Size( 172, 20 );
			this.pbX.TabIndex = 5;
			// 
			// lblX
			// 
			this.lblX.BackColor = System.Drawing.Color.White;
			this.lblX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblX.Location = new System.Drawing.Point( 40, 68 );
			this.lblX.Name = "lblX";
			this.lblX.Size = new System.Drawing.Size( 64, 20 );
			this.lblX.TabIndex = 4;
			this.lblX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblXLabel
			// 
			this.lblXLabel.AutoSize = true;
			this.lblXLabel.Location = new System.Drawing.Point( 16, 72 );
			this.lblXLabel.Name = "lblXLabel";
			this.lblXLabel.Size = new System.Drawing.Size( 17, 13 );
			this.lblXLabel.TabIndex = 3;
			this.lblXLabel.Text = "X:";
			// 
			// btnCalibrate
			// 
			this.btnCalibrate.CaptionID = 218;
			this.btnCalibrate.Location = new System.Drawing.Point( 180, 16 );
			this.btnCalibrate.Name = "btnCalibrate";
			this.btnCalibrate.Size = new System.Drawing.Size( 108, 28 );
			this.btnCalibrate.TabIndex = 2;
			this.btnCalibrate.Text = "&Calibrate";
			this.btnCalibrate.UseVisualStyleBackColor = true;
			this.btnCalibrate.Click += new System.EventHandler( this.btnCalibrate_Click );
			// 
			// cmbSensor
			// 
			this.cmbSensor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbSensor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSensor.FormattingEnabled = true;
			this.cmbSensor.IgnoreSelectionChange = false;
			this.cmbSensor.Location = new System.Drawing.Point( 64, 20 );
			this.cmbSensor.Name = "cmbSensor";
			this.cmbSensor.Size = new System.Drawing.Size( 44, 21 );
			this.cmbSensor.TabIndex = 1;
			this.cmbSensor.SelectedIndexChanged += new System.EventHandler( this.cmbSensor_SelectedIndexChanged );
			// 
			// lblSensor
			// 
			this.lblSensor.AutoSize = true;
			this.lblSensor.CaptionID = 217;
			this.lblSensor.Location = new System.Drawing.Point( 16, 24 );
			this.lblSensor.Name = "lblSensor";
			this.lblSensor.Size = new System.Drawing.Size( 43, 13 );
			this.lblSensor.TabIndex = 0;
			this.lblSensor.Text = "&Sensor:";
			// 
			// frmLegacyForceMonitor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 348, 272 );
			this.Controls.Add( this.gboxForce );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject( "$this.Icon" )));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLegacyForceMonitor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Force Monitor";
			this.Load += new System.EventHandler( this.frmForceMonitor_Load );
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.frmForceMonitor_FormClosed );
			this.gboxForce.ResumeLayout( false );
			this.gboxForce.PerformLayout();
			this.ResumeLayout( false );

		}
		#endregion

		private beldaNor.ecGroupBox gboxForce;
		private beldaNor.ecButton btnCalibrate;
		private beldaNor.ecComboBox cmbSensor;
		private beldaNor.ecLabel lblSensor;
		private System.Windows.Forms.ProgressBar pbX;
		private beldaNor.ecLabel lblX;
		private beldaNor.ecLabel lblXLabel;
		private System.Windows.Forms.ProgressBar pbTZ;
		private beldaNor.ecLabel lblTZ;
		private beldaNor.ecLabel lblTZLabel;
		private System.Windows.Forms.ProgressBar pbTY;
		private beldaNor.ecLabel lblTY;
		private beldaNor.ecLabel lblTYLabel;
		private System.Windows.Forms.ProgressBar pbTX;
		private beldaNor.ecLabel lblTX;
		private beldaNor.ecLabel lblTXLabel;
		private System.Windows.Forms.ProgressBar pbZ;
		private beldaNor.ecLabel lblZ;
		private beldaNor.ecLabel lblZLabel;
		private System.Windows.Forms.ProgressBar pbY;
		private beldaNor.ecLabel lblY;
		private beldaNor.ecLabel lblYLabel;
		private beldaNor.ecLabel lblXUnits;
		private beldaNor.ecLabel lblTZUnits;
		private beldaNor.ecLabel lblTYUnits;
		private beldaNor.ecLabel lblTXUnits;
		private beldaNor.ecLabel lblZUnits;
		private beldaNor.ecLabel lblYUnits;
	}
}

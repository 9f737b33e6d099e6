/*
 * Builds a fixed-size dialog holding one group box with a three-tab control. The General tab has
 * name, robot, encoder, type, vision-sequence and downstream fields, Preferences has one checkbox,
 * and Limits is empty.
 */
namespace beldaTo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Infragistics.Win.UltraWinTabControl;
    using beldaNor;

    internal class frmConveyorEditLimits : System.Windows.Forms.Form
	{
		private beldaNor.ecGroupBox gboxLimits;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabConveyor;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private beldaNor.ecComboBox cmbDownstream;
		private beldaNor.ecLabel lblDownstream;
		private beldaNor.ecComboBox cmbVisionSequence;
		private beldaNor.ecLabel lblVisionSequence;
		/// <summary>
		/// optVision and optSensor share the General page as their parent, so selecting one clears
		/// the other.
		/// </summary>
		private beldaNor.ecRadioButton optSensor;
		private beldaNor.ecRadioButton optVision;
		private beldaNor.ecLabel lblType;
		private beldaNor.ecComboBox cmbEncoder;
		private beldaNor.ecLabel lblEncoder;
		private beldaNor.ecComboBox cmbRobot;
		private beldaNor.ecLabel lblRobot;
		private beldaNor.ecTextBox txtName;
		private beldaNor.ecLabel lblName;
		private beldaNor.ecCheckBox chkSorted;
		private System.ComponentModel.Container components;

		public frmConveyorEditLimits()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					// Runs in finally so base cleanup still happens if disposing components
					// throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// Layout is suspended on each container before its children are added and resumed at the
		/// end, so the form is laid out once; BeginInit/EndInit wraps the tab control's setup.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinTabControl.UltraTab UltraTab1;
            Infragistics.Win.UltraWinTabControl.UltraTab UltraTab2;
			Infragistics.Win.UltraWinTabControl.UltraTab UltraTab3;

			this.gboxLimits = new beldaNor.ecGroupBox();
			this.tabConveyor = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			UltraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.lblName = new beldaNor.ecLabel();
			this.txtName = new beldaNor.ecTextBox();
			this.lblRobot = new beldaNor.ecLabel();
			this.cmbRobot = new beldaNor.ecComboBox();
			this.lblEncoder = new beldaNor.ecLabel();
			this.cmbEncoder = new beldaNor.ecComboBox();
			this.lblType = new beldaNor.ecLabel();
			this.optVision = new beldaNor.ecRadioButton();
			this.optSensor = new beldaNor.ecRadioButton();
			this.lblVisionSequence = new beldaNor.ecLabel();
			this.cmbVisionSequence = new beldaNor.ecComboBox();
			this.lblDownstream = new beldaNor.ecLabel();
			this.cmbDownstream = new beldaNor.ecComboBox();
			UltraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.chkSorted = new beldaNor.ecCheckBox();
			UltraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxLimits.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.tabConveyor).BeginInit();
			this.tabConveyor.SuspendLayout();
			this.ultraTabPageControl1.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			this.SuspendLayout();
			//
			//gboxLimits
			//
            this.gboxLimits.Controls.Add(this.tabConveyor);
			this.gboxLimits.Location = new System.Drawing.Point(8, 0);
			this.gboxLimits.Name = "gboxLimits";
			this.gboxLimits.Size = new System.Drawing.Size(396, 352);
			this.gboxLimits.TabIndex = 0;
			this.gboxLimits.TabStop = false;
			//
			//tabConveyor
			//
            this.tabConveyor.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabConveyor.Controls.Add(this.ultraTabPageControl1);
            this.tabConveyor.Controls.Add(this.ultraTabPageControl2);
            this.tabConveyor.Controls.Add(this.ultraTabPageControl3);
            this.tabConveyor.Location = new System.Drawing.Point(20, 24);
        this.tabConveyor.Name = "tabConveyor";
            this.tabConveyor.SharedControlsPage = this.ultraTabSharedControlsPage1;
        this.tabConveyor.Size = new System.Drawing.Size(352, 292);
        this.tabConveyor.TabIndex = 0;
            UltraTab1.Key = "General";
            UltraTab1.TabPage = this.ultraTabPageControl1;
            UltraTab1.Text = "General";
            UltraTab2.Key = "Preferences";
            UltraTab2.TabPage = this.ultraTabPageControl2;
            UltraTab2.Text = "Preferences";
            UltraTab3.Key = "Limits";
            UltraTab3.TabPage = this.ultraTabPageControl3;
            UltraTab3.Text = "Limits";
            Infragistics.Win.UltraWinTabControl.UltraTab[] tempTbTabArray = new Infragistics.Win.UltraWinTabControl.UltraTab[] { UltraTab1, UltraTab2, UltraTab3 };
            this.tabConveyor.Tabs.AddRange(tempTbTabArray);

            //
            //ultraTabSharedControlsPage1
            //
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(348, 266);
            //
            //ultraTabPageControl1
            //
            this.ultraTabPageControl1.Controls.Add(this.cmbDownstream);
            this.ultraTabPageControl1.Controls.Add(this.lblDownstream);
            this.ultraTabPageControl1.Controls.Add(this.cmbVisionSequence);
            this.ultraTabPageControl1.Controls.Add(this.lblVisionSequence);
            this.ultraTabPageControl1.Controls.Add(this.optSensor);
            this.ultraTabPageControl1.Controls.Add(this.optVision);
            this.ultraTabPageControl1.Controls.Add(this.lblType);
            this.ultraTabPageControl1.Controls.Add(this.cmbEncoder);
            this.ultraTabPageControl1.Controls.Add(this.lblEncoder);
            this.ultraTabPageControl1.Controls.Add(this.cmbRobot);
            this.ultraTabPageControl1.Controls.Add(this.lblRobot);
            this.ultraTabPageControl1.Controls.Add(this.txtName);
            this.ultraTabPageControl1.Controls.Add(this.lblName);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(348, 266);
            //
            //lblName
            //
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.AutoSize = true;
            this.lblName.CaptionID = 839;
            this.lblName.Location = new System.Drawing.Point(34, 37);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 13;
            this.lblName.Text = "&Name:";
            //
            //txtName
            //
			this.txtName.Location = new System.Drawing.Point(118, 33);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(132, 20);
			this.txtName.TabIndex = 14;
            //
            //lblRobot
            //
            this.lblRobot.BackColor = System.Drawing.Color.Transparent;
            this.lblRobot.AutoSize = true;
            this.lblRobot.CaptionID = 849;
            this.lblRobot.Location = new System.Drawing.Point(34, 73);
            this.lblRobot.Name = "lblRobot";
            this.lblRobot.Size = new System.Drawing.Size(49, 13);
            this.lblRobot.TabIndex = 15;
            this.lblRobot.Text = "&Robot #:";
            //
            //cmbRobot
            //
            this.cmbRobot.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRobot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRobot.FormattingEnabled = true;
            this.cmbRobot.IgnoreSelectionChange = false;
            this.cmbRobot.Location = new System.Drawing.Point(118, 69);
            this.cmbRobot.Name = "cmbRobot";
            this.cmbRobot.Size = new System.Drawing.Size(68, 21);
            this.cmbRobot.TabIndex = 16;
            //
            //lblEncoder
            //
            this.lblEncoder.BackColor = System.Drawing.Color.Transparent;
            this.lblEncoder.AutoSize = true;
            this.lblEncoder.CaptionID = 850;
            this.lblEncoder.Location = new System.Drawing.Point(34, 109);
            this.lblEncoder.Name = "lblEncoder";
            this.lblEncoder.Size = new System.Drawing.Size(60, 13);
            this.lblEncoder.TabIndex = 17;
            this.lblEncoder.Text = "&Encoder #:";
            //
            //cmbEncoder
            //
            this.cmbEncoder.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbEncoder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEncoder.FormattingEnabled = true;
            this.cmbEncoder.IgnoreSelectionChange = false;
            this.cmbEncoder.Location = new System.Drawing.Point(118, 105);
            this.cmbEncoder.Name = "cmbEncoder";
            this.cmbEncoder.Size = new System.Drawing.Size(68, 21);
            this.cmbEncoder.TabIndex = 18;
            //
            //lblType
            //
            this.lblType.BackColor = System.Drawing.Color.Transparent;
            this.lblType.AutoSize = true;
            this.lblType.CaptionID = 840;
            this.lblType.Location = new System.Drawing.Point(34, 145);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(34, 13);
            this.lblType.TabIndex = 19;
            this.lblType.Text = "Type:";
            //
            //optVision
            //
            this.optVision.BackColor = System.Drawing.Color.Transparent;
            this.optVision.AutoSize = true;
            this.optVision.CaptionID = 841;
            this.optVision.Location = new System.Drawing.Point(122, 145);
            this.optVision.Name = "optVision";
            this.optVision.Size = new System.Drawing.Size(53, 17);
            this.optVision.TabIndex = 20;
            this.optVision.TabStop = true;
            this.optVision.Text = "&Vision";
            this.optVision.UseVisualStyleBackColor = false;
            //
            //optSensor
            //
            this.optSensor.BackColor = System.Drawing.Color.Transparent;
            this.optSensor.AutoSize = true;
            this.optSensor.CaptionID = 842;
            this.optSensor.Location = new System.Drawing.Point(206, 145);
            this.optSensor.Name = "optSensor";
            this.optSensor.Size = new System.Drawing.Size(58, 17);
            this.optSensor.TabIndex = 21;
            this.optSensor.TabStop = true;
            this.optSensor.Text = "&Sensor";
            this.optSensor.UseVisualStyleBackColor = false;
            //
            //lblVisionSequence
            //
            this.lblVisionSequence.BackColor = System.Drawing.Color.Transparent;
            this.lblVisionSequence.AutoSize = true;
            this.lblVisionSequence.CaptionID = 836;
            this.lblVisionSequence.Location = new System.Drawing.Point(34, 181);
            this.lblVisionSequence.Name = "lblVisionSequence";
            this.lblVisionSequence.Size = new System.Drawing.Size(90, 13);
            this.lblVisionSequence.TabIndex = 22;
            this.lblVisionSequence.Text = "Visi&on Sequence:";
            //
            //cmbVisionSequence
            //
            this.cmbVisionSequence.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbVisionSequence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVisionSequence.FormattingEnabled = true;
            this.cmbVisionSequence.IgnoreSelectionChange = false;
            this.cmbVisionSequence.Location = new System.Drawing.Point(158, 177);
            this.cmbVisionSequence.Name = "cmbVisionSequence";
            this.cmbVisionSequence.Size = new System.Drawing.Size(156, 21);
            this.cmbVisionSequence.TabIndex = 23;
            //
            //lblDownstream
            //
            this.lblDownstream.BackColor = System.Drawing.Color.Transparent;
            this.lblDownstream.AutoSize = true;
            this.lblDownstream.CaptionID = 843;
            this.lblDownstream.Location = new System.Drawing.Point(34, 217);
            this.lblDownstream.Name = "lblDownstream";
            this.lblDownstream.Size = new System.Drawing.Size(117, 13);
            this.lblDownstream.TabIndex = 24;
            this.lblDownstream.Text = "&Downstream Conveyor:";
            //
            //cmbDownstream
            //
            this.cmbDownstream.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDownstream.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDownstream.FormattingEnabled = true;
            this.cmbDownstream.IgnoreSelectionChange = false;
            this.cmbDownstream.Location = new System.Drawing.Point(158, 213);
            this.cmbDownstream.Name = "cmbDownstream";
            this.cmbDownstream.Size = new System.Drawing.Size(68, 21);
            this.cmbDownstream.TabIndex = 25;
            //
            //ultraTabPageControl2
            //
            this.ultraTabPageControl2.Controls.Add(this.chkSorted);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(348, 266);
            //
            //chkSorted
            //
            this.chkSorted.AutoSize = true;
            this.chkSorted.CaptionID = 2256;
            this.chkSorted.Location = new System.Drawing.Point(32, 80);
            this.chkSorted.Name = "chkSorted";
            this.chkSorted.Size = new System.Drawing.Size(199, 17);
            this.chkSorted.TabIndex = 22;
            this.chkSorted.Text = "&Queue position data sorted on X axis";
            this.chkSorted.UseVisualStyleBackColor = true;
            //
            //ultraTabPageControl3
            //
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(348, 266);
            //
            //frmConveyorEditLimits
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 356);
            this.Controls.Add(this.gboxLimits);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConveyorEditLimits";
            this.Text = "Edit Conveyor Limits";
            this.gboxLimits.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.tabConveyor).EndInit();
            this.tabConveyor.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl2.PerformLayout();
            this.ResumeLayout(false);

		}

	}
}

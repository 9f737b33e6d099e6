using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using beldaNor;

namespace jalmeTix
{
	public partial class frmCalRobotUOffset : System.Windows.Forms.Form
	{

		// **************************
		// * Public Methods         *
		// **************************
		public frmCalRobotUOffset(CCalib calib)
		{

			// **************************
			// * Designer: Required     *
			// **************************
			m_calib = calib;
			m_vision = m_calib.Vision;
			InitializeComponent();

		}

		// Clean up any resources being used.
		// **************************
		// * Designer Methods       *
		// **************************
		protected override void Dispose(bool disposing)
		{
			if(disposing == true)
			{
				try
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}


		// **************************
		// * Designer Variables     *
		// **************************
        private beldaNor.ecButton btnIOMon;
        private beldaNor.ecLabel lblVision;
		private beldaNor.ecLabel lblInstructs;
		private beldaNor.ecPictureBox picInstructs;

		// Required by the Windows Form Designer
		private System.ComponentModel.Container components;
		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.



        private beldaNor.ecGroupBox gboxCal;
		private beldaNor.ecButton btnCancel;
		private beldaNor.ecButton btnBack;
		private beldaNor.ecButton btnNext;
		private beldaNor.ecButton btnTeach;
		private beldaNor.ecButton btnFinish;
		private beldaNor.ecLabel lblMsg;
        private beldaNor.ecGroupBox gboxSeqObj;
        private beldaNor.ecComboBox cmbObj;
        private ecLabel lblSelectObj;
        private ecComboBox cmbSeq;
        private ecLabel lblSelectSeq;
        private ctlVideoDisplay picVision;

		//**************************************************
		//* Designer Methods
		//**************************************************
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalRobotUOffset));
            this.btnIOMon = new beldaNor.ecButton();
            this.lblVision = new beldaNor.ecLabel();
            this.lblInstructs = new beldaNor.ecLabel();
            this.picInstructs = new beldaNor.ecPictureBox();
            this.gboxCal = new beldaNor.ecGroupBox();
            this.btnCancel = new beldaNor.ecButton();
            this.btnBack = new beldaNor.ecButton();
            this.btnNext = new beldaNor.ecButton();
            this.btnTeach = new beldaNor.ecButton();
            this.btnFinish = new beldaNor.ecButton();
            this.lblMsg = new beldaNor.ecLabel();
            this.gboxSeqObj = new beldaNor.ecGroupBox();
            this.cmbObj = new beldaNor.ecComboBox();
            this.lblSelectObj = new beldaNor.ecLabel();
            this.cmbSeq = new beldaNor.ecComboBox();
            this.lblSelectSeq = new beldaNor.ecLabel();
            this.picVision = new ctlVideoDisplay();
            ((System.ComponentModel.ISupportInitialize)(this.picInstructs)).BeginInit();
            this.gboxCal.SuspendLayout();
            this.gboxSeqObj.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnIOMon
            // 
            this.btnIOMon.CaptionID = 81;
            this.btnIOMon.Location = new System.Drawing.Point(396, 64);
            this.btnIOMon.Name = "btnIOMon";
            this.btnIOMon.Size = new System.Drawing.Size(80, 24);
            this.btnIOMon.TabIndex = 20;
            this.btnIOMon.Text = "I/O Monitor";
            this.btnIOMon.UseVisualStyleBackColor = true;
            this.btnIOMon.Click += new System.EventHandler(this.btnIOMon_Click);
            // 
            // lblVision
            // 
            this.lblVision.AutoSize = true;
            this.lblVision.CaptionID = 860;
            this.lblVision.Location = new System.Drawing.Point(500, 8);
            this.lblVision.Name = "lblVision";
            this.lblVision.Size = new System.Drawing.Size(35, 13);
            this.lblVision.TabIndex = 19;
            this.lblVision.Text = "Vision";
            this.lblVision.Visible = false;
            // 
            // lblInstructs
            // 
            this.lblInstructs.AutoSize = true;
            this.lblInstructs.CaptionID = 859;
            this.lblInstructs.Location = new System.Drawing.Point(8, 8);
            this.lblInstructs.Name = "lblInstructs";
            this.lblInstructs.Size = new System.Drawing.Size(61, 13);
            this.lblInstructs.TabIndex = 18;
            this.lblInstructs.Text = "Instructions";
            // 
            // picInstructs
            // 
            this.picInstructs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picInstructs.Image = ((System.Drawing.Image)(resources.GetObject("picInstructs.Image")));
            this.picInstructs.Location = new System.Drawing.Point(8, 24);
            this.picInstructs.Name = "picInstructs";
            this.picInstructs.Size = new System.Drawing.Size(480, 360);
            this.picInstructs.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picInstructs.TabIndex = 15;
            this.picInstructs.TabStop = false;
            // 
            // gboxCal
            // 
            this.gboxCal.Controls.Add(this.btnCancel);
            this.gboxCal.Controls.Add(this.btnIOMon);
            this.gboxCal.Controls.Add(this.btnBack);
            this.gboxCal.Controls.Add(this.btnNext);
            this.gboxCal.Controls.Add(this.btnTeach);
            this.gboxCal.Controls.Add(this.btnFinish);
            this.gboxCal.Controls.Add(this.lblMsg);
            this.gboxCal.Location = new System.Drawing.Point(8, 388);
            this.gboxCal.Name = "gboxCal";
            this.gboxCal.Size = new System.Drawing.Size(976, 96);
            this.gboxCal.TabIndex = 16;
            this.gboxCal.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(520, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBack
            // 
            this.btnBack.CaptionID = 853;
            this.btnBack.Location = new System.Drawing.Point(612, 64);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(80, 24);
            this.btnBack.TabIndex = 4;
            this.btnBack.Text = "<< &Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.CaptionID = 854;
            this.btnNext.Location = new System.Drawing.Point(704, 64);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 24);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "&Next >>";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnTeach
            // 
            this.btnTeach.CaptionID = 3460;
            this.btnTeach.Location = new System.Drawing.Point(796, 64);
            this.btnTeach.Name = "btnTeach";
            this.btnTeach.Size = new System.Drawing.Size(80, 24);
            this.btnTeach.TabIndex = 2;
            this.btnTeach.Text = "Jog &&Teach";
            this.btnTeach.UseVisualStyleBackColor = true;
            this.btnTeach.Click += new System.EventHandler(this.btnTeach_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.CaptionID = 1207;
            this.btnFinish.Location = new System.Drawing.Point(888, 64);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(80, 24);
            this.btnFinish.TabIndex = 1;
            this.btnFinish.Text = "&Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.White;
            this.lblMsg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMsg.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMsg.Location = new System.Drawing.Point(4, 16);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(964, 40);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "Message";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gboxSeqObj
            // 
            this.gboxSeqObj.Controls.Add(this.cmbObj);
            this.gboxSeqObj.Controls.Add(this.lblSelectObj);
            this.gboxSeqObj.Controls.Add(this.cmbSeq);
            this.gboxSeqObj.Controls.Add(this.lblSelectSeq);
            this.gboxSeqObj.Location = new System.Drawing.Point(500, 16);
            this.gboxSeqObj.Name = "gboxSeqObj";
            this.gboxSeqObj.Size = new System.Drawing.Size(484, 368);
            this.gboxSeqObj.TabIndex = 21;
            this.gboxSeqObj.TabStop = false;
            // 
            // cmbObj
            // 
            this.cmbObj.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbObj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbObj.FormattingEnabled = true;
            this.cmbObj.IgnoreSelectionChange = false;
            this.cmbObj.Location = new System.Drawing.Point(148, 212);
            this.cmbObj.Name = "cmbObj";
            this.cmbObj.Size = new System.Drawing.Size(172, 21);
            this.cmbObj.TabIndex = 3;
            this.cmbObj.SelectedIndexChanged += new System.EventHandler(this.cmbObj_SelectedIndexChanged);
            // 
            // lblSelectObj
            // 
            this.lblSelectObj.AutoSize = true;
            this.lblSelectObj.CaptionID = 3974;
            this.lblSelectObj.Location = new System.Drawing.Point(148, 196);
            this.lblSelectObj.Name = "lblSelectObj";
            this.lblSelectObj.Size = new System.Drawing.Size(196, 13);
            this.lblSelectObj.TabIndex = 2;
            this.lblSelectObj.Text = "Select object that returns RobotU result:";
            // 
            // cmbSeq
            // 
            this.cmbSeq.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSeq.FormattingEnabled = true;
            this.cmbSeq.IgnoreSelectionChange = false;
            this.cmbSeq.Location = new System.Drawing.Point(148, 148);
            this.cmbSeq.Name = "cmbSeq";
            this.cmbSeq.Size = new System.Drawing.Size(172, 21);
            this.cmbSeq.TabIndex = 1;
            this.cmbSeq.SelectedIndexChanged += new System.EventHandler(this.cmbSeq_SelectedIndexChanged);
            // 
            // lblSelectSeq
            // 
            this.lblSelectSeq.AutoSize = true;
            this.lblSelectSeq.Location = new System.Drawing.Point(148, 132);
            this.lblSelectSeq.Name = "lblSelectSeq";
            this.lblSelectSeq.Size = new System.Drawing.Size(187, 13);
            this.lblSelectSeq.TabIndex = 0;
            this.lblSelectSeq.Text = "Select sequence using the calibration:";
            // 
            // picVision
            // 
            this.picVision.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picVision.Camera = 0;
            this.picVision.ControlPanelVisible = false;
            this.picVision.GraphicsEnabled = false;
            this.picVision.Location = new System.Drawing.Point(500, 24);
            this.picVision.Name = "picVision";
            this.picVision.Size = new System.Drawing.Size(480, 360);
            this.picVision.TabIndex = 22;
            this.picVision.ToolTipText = "";
            this.picVision.VideoEnabled = false;
            // 
            // frmCalRobotUOffset
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(991, 488);
            this.Controls.Add(this.gboxSeqObj);
            this.Controls.Add(this.picVision);
            this.Controls.Add(this.lblVision);
            this.Controls.Add(this.lblInstructs);
            this.Controls.Add(this.picInstructs);
            this.Controls.Add(this.gboxCal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCalRobotUOffset";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Calibrate RobotUOffset";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmCalRobotUOffset_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCalRobotUOffset_FormClosing);
            this.Load += new System.EventHandler(this.frmCalRobotUOffset_Load);
            this.Shown += new System.EventHandler(this.frmCalRobotUOffset_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmCalRobotUOffset_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.picInstructs)).EndInit();
            this.gboxCal.ResumeLayout(false);
            this.gboxSeqObj.ResumeLayout(false);
            this.gboxSeqObj.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}

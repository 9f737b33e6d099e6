/*
 * Runs a tabbed wizard that names, checks and creates a new vision sequence through the CVision
 * object handed to the constructor. Load fills the camera list and the copy-from list from that
 * object. Typing in the name box is filtered key by key, and Next and Finish are enabled once the
 * name is non-empty. Next validates the name and camera on the first step, then advances
 * m_stepIndex and the selected tab together, while Back undoes one step. Finish asks the vision
 * object to create the sequence and closes with OK only when it reports no error.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a wizard dialog that creates a vision sequence in the current project. It returns OK
	/// only after creation succeeds.
	/// </summary>
	public class frmSeqWizard: System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private beldaNor.ecButton btnCancel;
		private beldaNor.ecButton btnPrevious;
		private beldaNor.ecButton btnNext;
		private beldaNor.ecButton btnFinish;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabWizard;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private beldaNor.ecGroupBox gboxStep1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private beldaNor.ecGroupBox gboxStep2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private beldaNor.ecGroupBox gboxStep3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private beldaNor.ecGroupBox gboxFinish;
		private beldaNor.ecLabel lblToolFinish;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private beldaNor.ecGroupBox gboxStep4;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
		private beldaNor.ecGroupBox gboxStep5;
		private beldaNor.ecLabel lblStep5;
		private beldaNor.ecPictureBox picStep5;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
		private beldaNor.ecGroupBox gboxStep6;
		private beldaNor.ecLabel lblStep6;
		private beldaNor.ecPictureBox picStep6;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
		private beldaNor.ecGroupBox gboxStep0;
		public beldaNor.ecComboBox cmbCamera;
		private beldaNor.ecLabel lblCamera;
		public beldaNor.ecComboBox cmbCopySeq;
		private beldaNor.ecLabel lblCopyFromExisting;
		public beldaNor.ecTextBox txtName;
		private beldaNor.ecLabel lblName;
		private beldaNor.ecTextBox txtExposureDelay;
		private beldaNor.ecLabel lblExposureDelay;
		private beldaNor.ecTextBox txtExposureTime;
		private beldaNor.ecLabel lblExposureTime;
		private beldaNor.ecLabel lblTriggerType;
		public beldaNor.ecComboBox cmbImageAcqType;
		private beldaNor.ecLabel lblImageAcqType;
		private beldaNor.ecComboBox cmbTriggerType;
		private beldaNor.ecTextBox ecTextBox1;
		private beldaNor.ecLabel ecLabel1;
		private beldaNor.ecTextBox ecTextBox2;
		private beldaNor.ecLabel lblStrobeTime;
		private beldaNor.ecTextBox txtTriggerDebounce;
		private beldaNor.ecLabel lblTriggerDebounce;

		/// <summary>
		/// Camera number chosen on step 0, stored when Next is clicked there; Finish reads the
		/// combo again instead of this field.
		/// </summary>
		private int m_cameraNumber;
		/// <summary>
		/// Index of the current step, kept equal to the index of the selected tab in tabWizard by
		/// both Next and Back.
		/// </summary>
		private int m_stepIndex;
		/// <summary>
		/// Supplies cameras, sequences, name checks, sequence creation and help; it is set once by
		/// the constructor and used from Load onward.
		/// </summary>
		private CVision m_vision;

		/// <summary>
		/// The vision object must be non-null, since Load reads its cameras and sequences without a
		/// check.
		/// </summary>
		public frmSeqWizard(CVision vision)
		{
			m_vision = vision;
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: tabWizard receives the five tabs Step0, Step1, Step2, Step3 and Finish,
		/// Next, Back and Finish start disabled, and the txtName handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinTabControl.UltraTab Step0 = null;
			Infragistics.Win.UltraWinTabControl.UltraTab Step1 = null;
			Infragistics.Win.UltraWinTabControl.UltraTab Step2 = null;
			Infragistics.Win.UltraWinTabControl.UltraTab Step3 = null;
			Infragistics.Win.UltraWinTabControl.UltraTab Finish = null;
			Step0 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Step1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Step2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Step3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Finish = new Infragistics.Win.UltraWinTabControl.UltraTab();
			ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			gboxStep0 = new beldaNor.ecGroupBox();
			cmbCamera = new beldaNor.ecComboBox();
			lblCamera = new beldaNor.ecLabel();
			cmbCopySeq = new beldaNor.ecComboBox();
			lblCopyFromExisting = new beldaNor.ecLabel();
			txtName = new beldaNor.ecTextBox();
			lblName = new beldaNor.ecLabel();
			ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			gboxStep1 = new beldaNor.ecGroupBox();
			ecTextBox1 = new beldaNor.ecTextBox();
			ecLabel1 = new beldaNor.ecLabel();
			ecTextBox2 = new beldaNor.ecTextBox();
			lblStrobeTime = new beldaNor.ecLabel();
			txtTriggerDebounce = new beldaNor.ecTextBox();
			lblTriggerDebounce = new beldaNor.ecLabel();
			txtExposureDelay = new beldaNor.ecTextBox();
			lblExposureDelay = new beldaNor.ecLabel();
			txtExposureTime = new beldaNor.ecTextBox();
			lblExposureTime = new beldaNor.ecLabel();
			lblTriggerType = new beldaNor.ecLabel();
			cmbTriggerType = new beldaNor.ecComboBox();
			cmbImageAcqType = new beldaNor.ecComboBox();
			lblImageAcqType = new beldaNor.ecLabel();
			ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			gboxStep2 = new beldaNor.ecGroupBox();
			ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			gboxStep3 = new beldaNor.ecGroupBox();
			ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			gboxFinish = new beldaNor.ecGroupBox();
			lblToolFinish = new beldaNor.ecLabel();
			btnCancel = new beldaNor.ecButton();
			btnPrevious = new beldaNor.ecButton();
			btnNext = new beldaNor.ecButton();
			btnFinish = new beldaNor.ecButton();
			tabWizard = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			gboxStep4 = new beldaNor.ecGroupBox();
			ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			gboxStep5 = new beldaNor.ecGroupBox();
			lblStep5 = new beldaNor.ecLabel();
			picStep5 = new beldaNor.ecPictureBox();
			ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			gboxStep6 = new beldaNor.ecGroupBox();
			lblStep6 = new beldaNor.ecLabel();
			picStep6 = new beldaNor.ecPictureBox();
			this.ultraTabPageControl8.SuspendLayout();
			this.gboxStep0.SuspendLayout();
			this.ultraTabPageControl1.SuspendLayout();
			this.gboxStep1.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			this.ultraTabPageControl3.SuspendLayout();
			this.ultraTabPageControl4.SuspendLayout();
			this.gboxFinish.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabWizard)).BeginInit();
			this.tabWizard.SuspendLayout();
			this.ultraTabPageControl5.SuspendLayout();
			this.ultraTabPageControl6.SuspendLayout();
			this.gboxStep5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picStep5)).BeginInit();
			this.ultraTabPageControl7.SuspendLayout();
			this.gboxStep6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picStep6)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraTabPageControl8
			// 
			this.ultraTabPageControl8.Controls.Add(this.gboxStep0);
			this.ultraTabPageControl8.Location = new System.Drawing.Point(0, 0);
			this.ultraTabPageControl8.Name = "ultraTabPageControl8";
			this.ultraTabPageControl8.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxStep0
			// 
			this.gboxStep0.Controls.Add(this.cmbCamera);
			this.gboxStep0.Controls.Add(this.lblCamera);
			this.gboxStep0.Controls.Add(this.cmbCopySeq);
			this.gboxStep0.Controls.Add(this.lblCopyFromExisting);
			this.gboxStep0.Controls.Add(this.txtName);
			this.gboxStep0.Controls.Add(this.lblName);
			this.gboxStep0.Location = new System.Drawing.Point(0, 0);
			this.gboxStep0.Name = "gboxStep0";
			this.gboxStep0.Size = new System.Drawing.Size(508, 284);
			this.gboxStep0.TabIndex = 0;
			this.gboxStep0.TabStop = false;
			this.gboxStep0.Text = "Step 1: General";
			// 
			// cmbCamera
			// 
			this.cmbCamera.DrawMode = DrawMode.OwnerDrawFixed;
			this.cmbCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCamera.FormattingEnabled = true;
			this.cmbCamera.IgnoreSelectionChange = false;
			this.cmbCamera.Location = new System.Drawing.Point(166, 140);
			this.cmbCamera.Name = "cmbCamera";
			this.cmbCamera.Size = new System.Drawing.Size(176, 21);
			this.cmbCamera.TabIndex = 3;
			// 
			// lblCamera
			// 
			this.lblCamera.AutoSize = true;
			this.lblCamera.CaptionID = 1222;
			this.lblCamera.Location = new System.Drawing.Point(166, 124);
			this.lblCamera.Name = "lblCamera";
			this.lblCamera.Size = new System.Drawing.Size(166, 13);
			this.lblCamera.TabIndex = 2;
			this.lblCamera.Text = "&Select camera for new sequence:";
			// 
			// cmbCopySeq
			// 
			this.cmbCopySeq.DrawMode = DrawMode.OwnerDrawFixed;
			this.cmbCopySeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCopySeq.FormattingEnabled = true;
			this.cmbCopySeq.IgnoreSelectionChange = false;
			this.cmbCopySeq.Location = new System.Drawing.Point(166, 188);
			this.cmbCopySeq.Name = "cmbCopySeq";
			this.cmbCopySeq.Size = new System.Drawing.Size(176, 21);
			this.cmbCopySeq.TabIndex = 5;
			// 
			// lblCopyFromExisting
			// 
			this.lblCopyFromExisting.AutoSize = true;
			this.lblCopyFromExisting.CaptionID = 2698;
			this.lblCopyFromExisting.Location = new System.Drawing.Point(166, 172);
			this.lblCopyFromExisting.Name = "lblCopyFromExisting";
			this.lblCopyFromExisting.Size = new System.Drawing.Size(145, 13);
			this.lblCopyFromExisting.TabIndex = 4;
			this.lblCopyFromExisting.Text = "&Copy from existing sequence:";
			// 
			// txtName
			// 
			this.txtName.IgnoreChange = false;
			this.txtName.Location = new System.Drawing.Point(166, 92);
			this.txtName.MaxLength = 16;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(172, 20);
			this.txtName.TabIndex = 1;
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtName_KeyPress);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.CaptionID = 1219;
			this.lblName.Location = new System.Drawing.Point(166, 76);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(152, 13);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Enter &name for new sequence:";
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.gboxStep1);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxStep1
			// 
			this.gboxStep1.CaptionID = 2806;
			this.gboxStep1.Controls.Add(this.ecTextBox1);
			this.gboxStep1.Controls.Add(this.ecLabel1);
			this.gboxStep1.Controls.Add(this.ecTextBox2);
			this.gboxStep1.Controls.Add(this.lblStrobeTime);
			this.gboxStep1.Controls.Add(this.txtTriggerDebounce);
			this.gboxStep1.Controls.Add(this.lblTriggerDebounce);
			this.gboxStep1.Controls.Add(this.txtExposureDelay);
			this.gboxStep1.Controls.Add(this.lblExposureDelay);
			this.gboxStep1.Controls.Add(this.txtExposureTime);
			this.gboxStep1.Controls.Add(this.lblExposureTime);
			this.gboxStep1.Controls.Add(this.cmbTriggerType);
			this.gboxStep1.Controls.Add(this.lblTriggerType);
			this.gboxStep1.Controls.Add(this.cmbImageAcqType);
			this.gboxStep1.Controls.Add(this.lblImageAcqType);
			this.gboxStep1.Location = new System.Drawing.Point(0, 0);
			this.gboxStep1.Name = "gboxStep1";
			this.gboxStep1.Size = new System.Drawing.Size(508, 284);
			this.gboxStep1.TabIndex = 0;
			this.gboxStep1.TabStop = false;
			this.gboxStep1.Text = "Step 1: Configure Image Acquisition";
			// 
			// ecTextBox1
			// 
			this.ecTextBox1.IgnoreChange = false;
			this.ecTextBox1.Location = new System.Drawing.Point(272, 244);
			this.ecTextBox1.Name = "ecTextBox1";
			this.ecTextBox1.Size = new System.Drawing.Size(104, 20);
			this.ecTextBox1.TabIndex = 13;
			// 
			// ecLabel1
			// 
			this.ecLabel1.AutoSize = true;
			this.ecLabel1.Location = new System.Drawing.Point(100, 248);
			this.ecLabel1.Name = "ecLabel1";
			this.ecLabel1.Size = new System.Drawing.Size(71, 13);
			this.ecLabel1.TabIndex = 12;
			this.ecLabel1.Text = "Strobe Delay:";
			// 
			// ecTextBox2
			// 
			this.ecTextBox2.IgnoreChange = false;
			this.ecTextBox2.Location = new System.Drawing.Point(272, 212);
			this.ecTextBox2.Name = "ecTextBox2";
			this.ecTextBox2.Size = new System.Drawing.Size(104, 20);
			this.ecTextBox2.TabIndex = 11;
			// 
			// lblStrobeTime
			// 
			this.lblStrobeTime.AutoSize = true;
			this.lblStrobeTime.Location = new System.Drawing.Point(100, 216);
			this.lblStrobeTime.Name = "lblStrobeTime";
			this.lblStrobeTime.Size = new System.Drawing.Size(67, 13);
			this.lblStrobeTime.TabIndex = 10;
			this.lblStrobeTime.Text = "Strobe Time:";
			// 
			// txtTriggerDebounce
			// 
			this.txtTriggerDebounce.IgnoreChange = false;
			this.txtTriggerDebounce.Location = new System.Drawing.Point(272, 164);
			this.txtTriggerDebounce.Name = "txtTriggerDebounce";
			this.txtTriggerDebounce.Size = new System.Drawing.Size(84, 20);
			this.txtTriggerDebounce.TabIndex = 9;
			// 
			// lblTriggerDebounce
			// 
			this.lblTriggerDebounce.AutoSize = true;
			this.lblTriggerDebounce.Location = new System.Drawing.Point(100, 168);
			this.lblTriggerDebounce.Name = "lblTriggerDebounce";
			this.lblTriggerDebounce.Size = new System.Drawing.Size(96, 13);
			this.lblTriggerDebounce.TabIndex = 8;
			this.lblTriggerDebounce.Text = "Trigger Debounce:";
			// 
			// txtExposureDelay
			// 
			this.txtExposureDelay.IgnoreChange = false;
			this.txtExposureDelay.Location = new System.Drawing.Point(272, 100);
			this.txtExposureDelay.Name = "txtExposureDelay";
			this.txtExposureDelay.Size = new System.Drawing.Size(104, 20);
			this.txtExposureDelay.TabIndex = 5;
			// 
			// lblExposureDelay
			// 
			this.lblExposureDelay.AutoSize = true;
			this.lblExposureDelay.Location = new System.Drawing.Point(100, 104);
			this.lblExposureDelay.Name = "lblExposureDelay";
			this.lblExposureDelay.Size = new System.Drawing.Size(84, 13);
			this.lblExposureDelay.TabIndex = 4;
			this.lblExposureDelay.Text = "Exposure Delay:";
			// 
			// txtExposureTime
			// 
			this.txtExposureTime.IgnoreChange = false;
			this.txtExposureTime.Location = new System.Drawing.Point(272, 68);
			this.txtExposureTime.Name = "txtExposureTime";
			this.txtExposureTime.Size = new System.Drawing.Size(104, 20);
			this.txtExposureTime.TabIndex = 3;
			// 
			// lblExposureTime
			// 
			this.lblExposureTime.AutoSize = true;
			this.lblExposureTime.Location = new System.Drawing.Point(100, 72);
			this.lblExposureTime.Name = "lblExposureTime";
			this.lblExposureTime.Size = new System.Drawing.Size(80, 13);
			this.lblExposureTime.TabIndex = 2;
			this.lblExposureTime.Text = "Exposure Time:";
			// 
			// cmbTriggerType
			// 
			this.cmbTriggerType.DrawMode = DrawMode.OwnerDrawFixed;
			this.cmbTriggerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTriggerType.FormattingEnabled = true;
			this.cmbTriggerType.IgnoreSelectionChange = false;
			this.cmbTriggerType.Location = new System.Drawing.Point(272, 132);
			this.cmbTriggerType.Name = "cmbTriggerType";
			this.cmbTriggerType.Size = new System.Drawing.Size(116, 21);
			this.cmbTriggerType.TabIndex = 7;
			// 
			// lblTriggerType
			// 
			this.lblTriggerType.AutoSize = true;
			this.lblTriggerType.Location = new System.Drawing.Point(100, 136);
			this.lblTriggerType.Name = "lblTriggerType";
			this.lblTriggerType.Size = new System.Drawing.Size(70, 13);
			this.lblTriggerType.TabIndex = 6;
			this.lblTriggerType.Text = "&Trigger Type:";
			// 
			// cmbImageAcqType
			// 
			this.cmbImageAcqType.DrawMode = DrawMode.OwnerDrawFixed;
			this.cmbImageAcqType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbImageAcqType.FormattingEnabled = true;
			this.cmbImageAcqType.IgnoreSelectionChange = false;
			this.cmbImageAcqType.Location = new System.Drawing.Point(272, 36);
			this.cmbImageAcqType.Name = "cmbImageAcqType";
			this.cmbImageAcqType.Size = new System.Drawing.Size(152, 21);
			this.cmbImageAcqType.TabIndex = 1;
			// 
			// lblImageAcqType
			// 
			this.lblImageAcqType.AutoSize = true;
			this.lblImageAcqType.Location = new System.Drawing.Point(100, 40);
			this.lblImageAcqType.Name = "lblImageAcqType";
			this.lblImageAcqType.Size = new System.Drawing.Size(115, 13);
			this.lblImageAcqType.TabIndex = 0;
			this.lblImageAcqType.Text = "&Image acquisition type:";
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.gboxStep2);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxStep2
			// 
			this.gboxStep2.CaptionID = 2808;
			this.gboxStep2.Location = new System.Drawing.Point(0, 0);
			this.gboxStep2.Name = "gboxStep2";
			this.gboxStep2.Size = new System.Drawing.Size(508, 284);
			this.gboxStep2.TabIndex = 0;
			this.gboxStep2.TabStop = false;
			this.gboxStep2.Text = "Step 2: ";
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.gboxStep3);
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxStep3
			// 
			this.gboxStep3.CaptionID = 2809;
			this.gboxStep3.Location = new System.Drawing.Point(0, 0);
			this.gboxStep3.Name = "gboxStep3";
			this.gboxStep3.Size = new System.Drawing.Size(508, 284);
			this.gboxStep3.TabIndex = 1;
			this.gboxStep3.TabStop = false;
			this.gboxStep3.Text = "Step 3:";
			// 
			// ultraTabPageControl4
			// 
			this.ultraTabPageControl4.Controls.Add(this.gboxFinish);
			this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl4.Name = "ultraTabPageControl4";
			this.ultraTabPageControl4.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxFinish
			// 
			this.gboxFinish.CaptionID = 1892;
			this.gboxFinish.Controls.Add(this.lblToolFinish);
			this.gboxFinish.Location = new System.Drawing.Point(0, 0);
			this.gboxFinish.Name = "gboxFinish";
			this.gboxFinish.Size = new System.Drawing.Size(508, 284);
			this.gboxFinish.TabIndex = 0;
			this.gboxFinish.TabStop = false;
			this.gboxFinish.Text = "Finish";
			// 
			// lblToolFinish
			// 
			this.lblToolFinish.CaptionID = 1550;
			this.lblToolFinish.Location = new System.Drawing.Point(68, 228);
			this.lblToolFinish.Name = "lblToolFinish";
			this.lblToolFinish.Size = new System.Drawing.Size(368, 48);
			this.lblToolFinish.TabIndex = 5;
			this.lblToolFinish.Text = "Click Finish to save the new definition or click Cancel";
			this.lblToolFinish.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(112, 300);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnPrevious
			// 
			this.btnPrevious.CaptionID = 853;
			this.btnPrevious.Enabled = false;
			this.btnPrevious.Location = new System.Drawing.Point(228, 300);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(80, 24);
			this.btnPrevious.TabIndex = 1;
			this.btnPrevious.Text = "< Back";
			this.btnPrevious.UseVisualStyleBackColor = true;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnNext
			// 
			this.btnNext.CaptionID = 854;
			this.btnNext.Enabled = false;
			this.btnNext.Location = new System.Drawing.Point(324, 300);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 24);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "Next >";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnFinish
			// 
			this.btnFinish.CaptionID = 1207;
			this.btnFinish.Enabled = false;
			this.btnFinish.Location = new System.Drawing.Point(432, 300);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(80, 24);
			this.btnFinish.TabIndex = 3;
			this.btnFinish.Text = "Finish";
			this.btnFinish.UseVisualStyleBackColor = true;
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			// 
			// tabWizard
			// 
			this.tabWizard.Controls.Add(this.ultraTabSharedControlsPage1);
			this.tabWizard.Controls.Add(this.ultraTabPageControl1);
			this.tabWizard.Controls.Add(this.ultraTabPageControl2);
			this.tabWizard.Controls.Add(this.ultraTabPageControl3);
			this.tabWizard.Controls.Add(this.ultraTabPageControl4);
			this.tabWizard.Controls.Add(this.ultraTabPageControl8);
			this.tabWizard.Location = new System.Drawing.Point(4, 8);
			this.tabWizard.Name = "tabWizard";
			this.tabWizard.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tabWizard.Size = new System.Drawing.Size(512, 284);
			this.tabWizard.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
			this.tabWizard.TabIndex = 5;
			Step0.Key = "Step0";
			Step0.TabPage = this.ultraTabPageControl8;
			Step0.Text = "Step0";
			Step1.Key = "Step1";
			Step1.TabPage = this.ultraTabPageControl1;
			Step1.Text = "Step1";
			Step2.Key = "Step2";
			Step2.TabPage = this.ultraTabPageControl2;
			Step2.Text = "Step2";
			Step3.Key = "Step3";
			Step3.TabPage = this.ultraTabPageControl3;
			Step3.Text = "Step3";
			Finish.Key = "Finish";
			Finish.TabPage = this.ultraTabPageControl4;
			Finish.Text = "Finish";
			this.tabWizard.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            Step0,
            Step1,
            Step2,
            Step3,
            Finish});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(512, 284);
			// 
			// ultraTabPageControl5
			// 
			this.ultraTabPageControl5.Controls.Add(this.gboxStep4);
			this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl5.Name = "ultraTabPageControl5";
			this.ultraTabPageControl5.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxStep4
			// 
			this.gboxStep4.CaptionID = 3061;
			this.gboxStep4.Location = new System.Drawing.Point(0, 0);
			this.gboxStep4.Name = "gboxStep4";
			this.gboxStep4.Size = new System.Drawing.Size(508, 284);
			this.gboxStep4.TabIndex = 2;
			this.gboxStep4.TabStop = false;
			this.gboxStep4.Text = "Step 4: Teach third reference point";
			// 
			// ultraTabPageControl6
			// 
			this.ultraTabPageControl6.Controls.Add(this.gboxStep5);
			this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl6.Name = "ultraTabPageControl6";
			this.ultraTabPageControl6.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxStep5
			// 
			this.gboxStep5.Controls.Add(this.lblStep5);
			this.gboxStep5.Controls.Add(this.picStep5);
			this.gboxStep5.Location = new System.Drawing.Point(0, 0);
			this.gboxStep5.Name = "gboxStep5";
			this.gboxStep5.Size = new System.Drawing.Size(508, 284);
			this.gboxStep5.TabIndex = 3;
			this.gboxStep5.TabStop = false;
			this.gboxStep5.Text = "Step 5: Teach fourth reference point";
			// 
			// lblStep5
			// 
			this.lblStep5.Location = new System.Drawing.Point(304, 40);
			this.lblStep5.Name = "lblStep5";
			this.lblStep5.Size = new System.Drawing.Size(184, 216);
			this.lblStep5.TabIndex = 3;
			this.lblStep5.Text = "Click the Teach button and align the tool with the same reference point used in " +
				"the previous step using a different orientation.";
			this.lblStep5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// picStep5
			// 
			this.picStep5.BackColor = System.Drawing.Color.White;
			this.picStep5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picStep5.Location = new System.Drawing.Point(16, 40);
			this.picStep5.Name = "picStep5";
			this.picStep5.Size = new System.Drawing.Size(268, 216);
			this.picStep5.SizeMode = PictureBoxSizeMode.Zoom;
			this.picStep5.TabIndex = 2;
			this.picStep5.TabStop = false;
			// 
			// ultraTabPageControl7
			// 
			this.ultraTabPageControl7.Controls.Add(this.gboxStep6);
			this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl7.Name = "ultraTabPageControl7";
			this.ultraTabPageControl7.Size = new System.Drawing.Size(512, 284);
			// 
			// gboxStep6
			// 
			this.gboxStep6.Controls.Add(this.lblStep6);
			this.gboxStep6.Controls.Add(this.picStep6);
			this.gboxStep6.Location = new System.Drawing.Point(0, 0);
			this.gboxStep6.Name = "gboxStep6";
			this.gboxStep6.Size = new System.Drawing.Size(508, 284);
			this.gboxStep6.TabIndex = 4;
			this.gboxStep6.TabStop = false;
			this.gboxStep6.Text = "Step 6: Teach fifth reference point";
			// 
			// lblStep6
			// 
			this.lblStep6.Location = new System.Drawing.Point(304, 40);
			this.lblStep6.Name = "lblStep6";
			this.lblStep6.Size = new System.Drawing.Size(184, 216);
			this.lblStep6.TabIndex = 3;
			this.lblStep6.Text = "Click the Teach button and align the tool with the same reference point used in " +
				"the previous step using a different orientation.";
			this.lblStep6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// picStep6
			// 
			this.picStep6.BackColor = System.Drawing.Color.White;
			this.picStep6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picStep6.Location = new System.Drawing.Point(16, 40);
			this.picStep6.Name = "picStep6";
			this.picStep6.Size = new System.Drawing.Size(268, 216);
			this.picStep6.SizeMode = PictureBoxSizeMode.Zoom;
			this.picStep6.TabIndex = 2;
			this.picStep6.TabStop = false;
			// 
			// frmSeqWizard
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(521, 331);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnFinish);
			this.Controls.Add(this.tabWizard);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSeqWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Sequence Wizard";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmSeqWizard_HelpButtonClicked);
			this.Load += new System.EventHandler(this.frmSeqWizard_Load);
			this.Shown += new System.EventHandler(this.frmSeqWizard_Shown);
			this.HelpRequested += new HelpEventHandler(this.frmSeqWizard_HelpRequested);
			this.ultraTabPageControl8.ResumeLayout(false);
			this.gboxStep0.ResumeLayout(false);
			this.gboxStep0.PerformLayout();
			this.ultraTabPageControl1.ResumeLayout(false);
			this.gboxStep1.ResumeLayout(false);
			this.gboxStep1.PerformLayout();
			this.ultraTabPageControl2.ResumeLayout(false);
			this.ultraTabPageControl3.ResumeLayout(false);
			this.ultraTabPageControl4.ResumeLayout(false);
			this.gboxFinish.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabWizard)).EndInit();
			this.tabWizard.ResumeLayout(false);
			this.ultraTabPageControl5.ResumeLayout(false);
			this.ultraTabPageControl6.ResumeLayout(false);
			this.gboxStep5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picStep5)).EndInit();
			this.ultraTabPageControl7.ResumeLayout(false);
			this.gboxStep6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picStep6)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Only Back is managed here. It is disabled on the first step and enabled from the second.
		/// </summary>
		private void InitStepData()
		{
			switch (m_stepIndex)
			{
				case 0:
					btnPrevious.Enabled = false;
					break;
				case 1:
					btnPrevious.Enabled = true;
					break;
				// Steps above 1 leave Back unchanged, and it is already enabled there because
				// every path to them passes through step 1.
				default:
					break;
			}
		}

		private void frmSeqWizard_Load(object sender, EventArgs e)
		{
			// Captions are loaded before scaling and centring, so sizes reflect the loaded text.
			beldaNor.CCaptions.LoadCaptions(this.Controls);

			// Esc then acts as a click on Cancel, which closes the dialog with a Cancel result.
			CancelButton = btnCancel;
			txtName.MaxLength = 16;
			m_stepIndex = 0;
			beldaNor.Utils.MyPerformScaling(this);
			CenterToParent();

			// Camera entries are read by index from 1 to Count inclusive, so the collection is
			// 1-based. Each item shows "number, name" and carries the camera number as its value.
			for (int i = 1; i <= m_vision.Cameras.Count; ++i)
			{
				CCamera camera = m_vision.Cameras[i];
				cmbCamera.Items.Add(new beldaNor.SListItem(string.Format("{0}, {1}", camera.CameraNumber, camera.Name), camera.CameraNumber));
			}
			// This needs at least one camera: with an empty list, selecting index 0 throws before
			// the dialog appears.
			cmbCamera.SelectedIndex = 0;
			// Sorted is set before the items are added, so the list is alphabetical and a combo
			// index does not match a sequence index.
			cmbCopySeq.Sorted = true;
			for (int j = 1; j <= m_vision.Sequences.Count; ++j)
			{
				// Sequence names come through the vision object's own indexer, with j running from
				// 1 to Sequences.Count; with no sequences the list stays empty and the copy source
				// is blank.
				cmbCopySeq.Items.Add(m_vision[j].Name);
			}
			// With IME input turned off, characters arrive as single key presses that
			// txtName_KeyPress can filter.
			txtName.ImeMode = ImeMode.Disable;

		}

		private void txtName_TextChanged(object sender, EventArgs e)
		{
			// Next and Finish start disabled and become usable only once the name is non-empty.
			btnFinish.Enabled = (!string.IsNullOrEmpty(txtName.Text)) ? true : false;
			btnNext.Enabled = (!string.IsNullOrEmpty(txtName.Text)) ? true : false;
		}

		private void btnPrevious_Click(object sender, EventArgs e)
		{
			// This guard keeps the index from going below the first tab.
			if (m_stepIndex > 0)
			{
				m_stepIndex = m_stepIndex - 1;
				tabWizard.SelectedTab = tabWizard.Tabs[m_stepIndex];
				InitStepData();
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Setting DialogResult on a modal form closes it, and nothing is created.
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			switch (m_stepIndex)
			{
				case 0:
					// The cast holds because every camera item is an SListItem, and Load selects
					// index 0 in a drop-down list, so SelectedItem is set.
					m_cameraNumber = ((beldaNor.SListItem)(cmbCamera.SelectedItem)).Value;
					// A nonzero result keeps the wizard on step 0. The camera number is stored
					// before the check so later steps can use it.
					if (m_vision.CheckNewSequenceValid(-1, m_cameraNumber, txtName.Text, true) != 0)
					{
						return;
					}
					break;
				default:
					break;
			}
			// Tabs were added in the order Step0, Step1, Step2, Step3, Finish, so the step index
			// is also the tab index.
			if (m_stepIndex < tabWizard.Tabs.Count - 1)
			{
				m_stepIndex = m_stepIndex + 1;
				tabWizard.SelectedTab = tabWizard.Tabs[m_stepIndex];
				InitStepData();
			}
		}

		private void btnFinish_Click(object sender, EventArgs e)
		{
			int err = 0;
			CVisionSequence vss = null;
			// The camera is read straight from the combo because Finish is enabled as soon as the
			// name is non-empty and can be clicked on step 0 before Next has stored
			// m_cameraNumber.
			int camNum = ((beldaNor.SListItem)(cmbCamera.SelectedItem)).Value;
			// The name is sent as typed, and the copy source is the combo text, which may be
			// empty. On a nonzero error the dialog stays open.
			vss = m_vision.CreateSequence(camNum, m_vision.CurrentProject, txtName.Text, cmbCopySeq.Text, ref err);
			// Any nonzero err keeps the form open with the entered values, so the user can change
			// them and click Finish again.
			if (err != 0)
			{
				return;
			}
			// This closes the modal dialog, so callers see OK only after CreateSequence set err to
			// 0.
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void frmSeqWizard_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling stops the standard context-help cursor mode, so the button opens the help
			// topic directly.
			e.Cancel = true;
			m_vision.ShowHelp(EVisionHelpIDs.VPhid_MAXMOVEDIST);
		}

		private void frmSeqWizard_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// The F1 path opens the same help topic as the title-bar help button.
			m_vision.ShowHelp(EVisionHelpIDs.VPhid_MAXMOVEDIST);
		}

		private void frmSeqWizard_Shown(object sender, EventArgs e)
		{
			// Focus is set on Shown rather than Load because the form is not yet visible while
			// Load runs.
			txtName.Focus();
		}

		private void txtName_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Control characters arrive as their codes. Replacing KeyChar with '\0' drops the
			// keystroke.
			switch ((int)e.KeyChar)
			{
				// These keys pass unchanged, so copy, backspace, cut and undo keep working in the
				// box.
				case 3: //Ctrl+c
				case 8: //Backspace
				case 24: //Ctrl+x
				case 26: //Ctrl+z
					break;
				case 22: //Ctrl+v
					// A paste goes through only if the vision object accepts it at the current
					// caret position.
					if (!m_vision.CheckSeqOrCalPasteText(txtName.SelectionStart))
					{
						e.KeyChar = '\0';
					}
					break;
				default:
					// An underscore passes by the explicit test whatever IsAlphaNumeric returns
					// for it. Any other key that IsAlphaNumeric rejects is replaced by '\0' and
					// never reaches the box.
					string szKey = e.KeyChar.ToString();
					// Other than the allowed control keys, only alphanumerics and underscore get
					// through. The length limit is 16.
					if (!beldaNor.Utils.IsAlphaNumeric(e.KeyChar) && szKey != "_")
					{
						e.KeyChar = '\0';
					}
					break;
			}
		}
	}
}

/*
 * Runs a five-step dialog that defines one of 15 boxes for the current robot. The user picks a box
 * number and local, teaches two opposite corners through a shared robot manager dialog, picks a
 * polarity, and then the box is written to the controller. m_step drives the flow: Next, Back and
 * Teach change it, select tab m_step - 1, and call InitStepData to set the buttons. Next on step 1
 * reads the box table and keeps the old definition. Reaching step 5 writes a box built from the
 * two taught points, and FormClosed writes the old definition back if the dialog closes without
 * Finish after that write. Load must run first, since it creates the robot manager, the step flags
 * and the points.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using beldaTo;
using beldaNor;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;

namespace beldaTo
{
    internal partial class frmBoxWizard : Form
    {
        // --- Designer Varables ---
        private UltraTabControl tabWizard;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private ecGroupBox gboxStep1;
        private ecComboBox cmbBoxNumber;
        private ecLabel lblSelectBoxNumber;
        private UltraTabPageControl ultraTabPageControl2;
        private ecGroupBox gboxStep2;
        private ecLabel lblStep2;
        private ecPictureBox picStep2;
        private UltraTabPageControl ultraTabPageControl3;
        private ecGroupBox gboxStep3;
        private ecLabel lblStep3;
        private ecPictureBox picStep3;
        private UltraTabPageControl ultraTabPageControl4;
        private ecGroupBox gboxFinish;
        private ecLabel lblBoxFinish;
        private ecLabel lblNewDef;
        private ecLabel lblPrevDef;
        private ecLabel lblNewDefLabel;
        private ecLabel lblPrevDefLabel;
        private ecLabel lblBoxDefined;
        private UltraTabPageControl ultraTabPageControl5;
        private ecGroupBox gboxStep4;
        private UltraTabPageControl ultraTabPageControl6;
        private ecGroupBox gboxStep5;
        private ecLabel lblStep5;
        private ecPictureBox picStep5;
        private UltraTabPageControl ultraTabPageControl7;
        private ecGroupBox ecGroupBox1;
        private ecLabel lblStep6;
        private ecPictureBox picStep6;
        private ecButton btnTeach;
        private ecButton btnCancel;
        private ecButton btnPrevious;
        private ecButton btnNext;
        private ecButton btnFinish;
        private ecComboBox cmbPolarity;
        private ecLabel lblPolarity;
        private ecComboBox cmbLocal;
        private ecLabel lblSelectLocal;
        private System.ComponentModel.Container components;
        
        // --- User Variables ---
        public ecCore AppMain;
        
        // --- Class Variables ---
        private bool m_boxChanged;
        /// <summary>
        /// Index into the robot's box table, taken from cmbBoxNumber (1..15) when Next leaves step
        /// 1, so it is valid from step 2 onward.
        /// </summary>
        private int m_boxNumber;
        
        /// <summary>
        /// Boxed CRobot.SBoxData holding the definition read before the new box is written. It is
        /// cast back to show it on the Finish page or to restore it.
        /// </summary>
        private ValueType m_prevBoxData;

        /// <summary>
        /// Current wizard step, 1..NUM_OF_STEPS. The matching tab index is m_step - 1.
        /// </summary>
        private int m_step;
        
        /// <summary>
        /// Steps are box number, corner 1, corner 2, polarity, and Finish as step 5.
        /// </summary>
        private const int NUM_OF_STEPS = 5;
        /// <summary>
        /// Sized NUM_OF_STEPS + 1 so that step numbers 1..NUM_OF_STEPS can be used as indexes
        /// directly.
        /// </summary>
        private bool[] m_stepsComplete;
        
        /// <summary>
        /// Holds the two opposite box corners, in the order they are taught.
        /// </summary>
        private CRobotPoint[] m_points;
        
        /// <summary>
        /// One robot manager dialog is shown for each teach. It is closed through
        /// AppMain.RobotManager on Finish or Cancel.
        /// </summary>
        private frmRobotManager m_robotManager;
        /// <summary>
        /// Captured at load. Later lookups use AppMain.Robots[m_robotNumber], not CurrRobot, so
        /// they stay on the robot that was current when the wizard opened.
        /// </summary>
        private int m_robotNumber;

        //--- Constructor ---
        public frmBoxWizard(ecCore appMain)
        {
            InitializeComponent();

            AppMain = appMain;
        }
        
        //--- Disposer ---
        protected override void Dispose(bool disposing)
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
                    // Base disposal runs even if disposing the components throws.
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }

        /// <summary>
        /// Tab order is Step1, Step2, Step3, Step4 and Finish. Step4 uses ultraTabPageControl5
        /// (polarity) and Finish uses ultraTabPageControl4, so the tab index, not the page name,
        /// matches m_step - 1. Back, Next, Teach and Finish start disabled until InitStepData sets
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            UltraTab ultraTab1 = new UltraTab();
            UltraTab ultraTab2 = new UltraTab();
            UltraTab ultraTab3 = new UltraTab();
            UltraTab ultraTab4 = new UltraTab();
            UltraTab ultraTab5 = new UltraTab();
            this.ultraTabPageControl1 = new UltraTabPageControl();
            this.gboxStep1 = new ecGroupBox();
            this.cmbLocal = new ecComboBox();
            this.lblSelectLocal = new ecLabel();
            this.cmbBoxNumber = new ecComboBox();
            this.lblSelectBoxNumber = new ecLabel();
            this.ultraTabPageControl2 = new UltraTabPageControl();
            this.gboxStep2 = new ecGroupBox();
            this.lblStep2 = new ecLabel();
            this.picStep2 = new ecPictureBox();
            this.ultraTabPageControl3 = new UltraTabPageControl();
            this.gboxStep3 = new ecGroupBox();
            this.lblStep3 = new ecLabel();
            this.picStep3 = new ecPictureBox();
            this.ultraTabPageControl5 = new UltraTabPageControl();
            this.gboxStep4 = new ecGroupBox();
            this.cmbPolarity = new ecComboBox();
            this.lblPolarity = new ecLabel();
            this.ultraTabPageControl4 = new UltraTabPageControl();
            this.gboxFinish = new ecGroupBox();
            this.lblBoxFinish = new ecLabel();
            this.lblNewDef = new ecLabel();
            this.lblPrevDef = new ecLabel();
            this.lblNewDefLabel = new ecLabel();
            this.lblPrevDefLabel = new ecLabel();
            this.lblBoxDefined = new ecLabel();
            this.ultraTabPageControl6 = new UltraTabPageControl();
            this.gboxStep5 = new ecGroupBox();
            this.lblStep5 = new ecLabel();
            this.picStep5 = new ecPictureBox();
            this.ultraTabPageControl7 = new UltraTabPageControl();
            this.ecGroupBox1 = new ecGroupBox();
            this.lblStep6 = new ecLabel();
            this.picStep6 = new ecPictureBox();
            this.tabWizard = new UltraTabControl();
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this.btnTeach = new ecButton();
            this.btnCancel = new ecButton();
            this.btnPrevious = new ecButton();
            this.btnNext = new ecButton();
            this.btnFinish = new ecButton();
            this.ultraTabPageControl1.SuspendLayout();
            this.gboxStep1.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.gboxStep2.SuspendLayout();
            ((ISupportInitialize)this.picStep2).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            this.gboxStep3.SuspendLayout();
            ((ISupportInitialize)this.picStep3).BeginInit();
            this.ultraTabPageControl5.SuspendLayout();
            this.gboxStep4.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.gboxFinish.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            this.gboxStep5.SuspendLayout();
            ((ISupportInitialize)this.picStep5).BeginInit();
            this.ultraTabPageControl7.SuspendLayout();
            this.ecGroupBox1.SuspendLayout();
            ((ISupportInitialize)this.picStep6).BeginInit();
            ((ISupportInitialize)this.tabWizard).BeginInit();
            this.tabWizard.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.gboxStep1);
            this.ultraTabPageControl1.Location = new Point(0, 0);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new Size(512, 284);
            // 
            // gboxStep1
            // 
            this.gboxStep1.CaptionID = 3854;
            this.gboxStep1.Controls.Add(this.cmbLocal);
            this.gboxStep1.Controls.Add(this.lblSelectLocal);
            this.gboxStep1.Controls.Add(this.cmbBoxNumber);
            this.gboxStep1.Controls.Add(this.lblSelectBoxNumber);
            this.gboxStep1.Location = new Point(0, 0);
            this.gboxStep1.Name = "gboxStep1";
            this.gboxStep1.Size = new Size(508, 284);
            this.gboxStep1.TabIndex = 0;
            this.gboxStep1.TabStop = false;
            this.gboxStep1.Text = "Step 1: Select Box Number";
            // 
            // cmbLocal
            // 
            this.cmbLocal.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbLocal.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLocal.FormattingEnabled = true;
            this.cmbLocal.IgnoreSelectionChange = false;
            this.cmbLocal.Location = new Point(292, 160);
            this.cmbLocal.Name = "cmbLocal";
            this.cmbLocal.Size = new Size(44, 21);
            this.cmbLocal.TabIndex = 3;
            // 
            // lblSelectLocal
            // 
            this.lblSelectLocal.AutoSize = true;
            this.lblSelectLocal.CaptionID = 5797;
            this.lblSelectLocal.Location = new Point(140, 164);
            this.lblSelectLocal.Name = "lblSelectLocal";
            this.lblSelectLocal.Size = new Size(153, 13);
            this.lblSelectLocal.TabIndex = 2;
            this.lblSelectLocal.Text = "S&elect local coordinate system:";
            // 
            // cmbBoxNumber
            // 
            this.cmbBoxNumber.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbBoxNumber.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBoxNumber.FormattingEnabled = true;
            this.cmbBoxNumber.IgnoreSelectionChange = false;
            this.cmbBoxNumber.Location = new Point(292, 120);
            this.cmbBoxNumber.Name = "cmbBoxNumber";
            this.cmbBoxNumber.Size = new Size(44, 21);
            this.cmbBoxNumber.TabIndex = 1;
            // 
            // lblSelectBoxNumber
            // 
            this.lblSelectBoxNumber.AutoSize = true;
            this.lblSelectBoxNumber.CaptionID = 3855;
            this.lblSelectBoxNumber.Location = new Point(140, 124);
            this.lblSelectBoxNumber.Name = "lblSelectBoxNumber";
            this.lblSelectBoxNumber.Size = new Size(142, 13);
            this.lblSelectBoxNumber.TabIndex = 0;
            this.lblSelectBoxNumber.Text = "&Select box number to define:";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.gboxStep2);
            this.ultraTabPageControl2.Location = new Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new Size(512, 284);
            // 
            // gboxStep2
            // 
            this.gboxStep2.CaptionID = 3856;
            this.gboxStep2.Controls.Add(this.lblStep2);
            this.gboxStep2.Controls.Add(this.picStep2);
            this.gboxStep2.Location = new Point(0, 0);
            this.gboxStep2.Name = "gboxStep2";
            this.gboxStep2.Size = new Size(508, 284);
            this.gboxStep2.TabIndex = 0;
            this.gboxStep2.TabStop = false;
            this.gboxStep2.Text = "Step 2: Teach first corner of box";
            // 
            // lblStep2
            // 
            this.lblStep2.Location = new Point(304, 40);
            this.lblStep2.Name = "lblStep2";
            this.lblStep2.Size = new Size(184, 216);
            this.lblStep2.TabIndex = 1;
            this.lblStep2.Text = "Click the Teach button and align the tool with corner 1 of the box";
            this.lblStep2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // picStep2
            // 
            this.picStep2.BackColor = Color.White;
            this.picStep2.BorderStyle = BorderStyle.Fixed3D;
            this.picStep2.Location = new Point(16, 40);
            this.picStep2.Name = "picStep2";
            this.picStep2.Size = new Size(268, 216);
            this.picStep2.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picStep2.TabIndex = 0;
            this.picStep2.TabStop = false;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.gboxStep3);
            this.ultraTabPageControl3.Location = new Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new Size(512, 284);
            // 
            // gboxStep3
            // 
            this.gboxStep3.CaptionID = 3857;
            this.gboxStep3.Controls.Add(this.lblStep3);
            this.gboxStep3.Controls.Add(this.picStep3);
            this.gboxStep3.Location = new Point(0, 0);
            this.gboxStep3.Name = "gboxStep3";
            this.gboxStep3.Size = new Size(508, 284);
            this.gboxStep3.TabIndex = 1;
            this.gboxStep3.TabStop = false;
            this.gboxStep3.Text = "Step 3: Teach second corner of box";
            // 
            // lblStep3
            // 
            this.lblStep3.Location = new Point(304, 40);
            this.lblStep3.Name = "lblStep3";
            this.lblStep3.Size = new Size(184, 216);
            this.lblStep3.TabIndex = 3;
            this.lblStep3.Text = "Click the Teach button and align the tool with corner 2 of the box";
            this.lblStep3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // picStep3
            // 
            this.picStep3.BackColor = Color.White;
            this.picStep3.BorderStyle = BorderStyle.Fixed3D;
            this.picStep3.Location = new Point(16, 40);
            this.picStep3.Name = "picStep3";
            this.picStep3.Size = new Size(268, 216);
            this.picStep3.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picStep3.TabIndex = 2;
            this.picStep3.TabStop = false;
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.gboxStep4);
            this.ultraTabPageControl5.Location = new Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new Size(512, 284);
            // 
            // gboxStep4
            // 
            this.gboxStep4.CaptionID = 3858;
            this.gboxStep4.Controls.Add(this.cmbPolarity);
            this.gboxStep4.Controls.Add(this.lblPolarity);
            this.gboxStep4.Location = new Point(0, 0);
            this.gboxStep4.Name = "gboxStep4";
            this.gboxStep4.Size = new Size(508, 284);
            this.gboxStep4.TabIndex = 2;
            this.gboxStep4.TabStop = false;
            this.gboxStep4.Text = "Step 4: Select Polarity";
            // 
            // cmbPolarity
            // 
            this.cmbPolarity.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbPolarity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPolarity.FormattingEnabled = true;
            this.cmbPolarity.IgnoreSelectionChange = false;
            this.cmbPolarity.Location = new Point(308, 132);
            this.cmbPolarity.Name = "cmbPolarity";
            this.cmbPolarity.Size = new Size(44, 21);
            this.cmbPolarity.TabIndex = 5;
            // 
            // lblPolarity
            // 
            this.lblPolarity.AutoSize = true;
            this.lblPolarity.CaptionID = 3859;
            this.lblPolarity.Location = new Point(156, 136);
            this.lblPolarity.Name = "lblPolarity";
            this.lblPolarity.Size = new Size(140, 13);
            this.lblPolarity.TabIndex = 4;
            this.lblPolarity.Text = "&Select polarity for InsideBox:";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.gboxFinish);
            this.ultraTabPageControl4.Location = new Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new Size(512, 284);
            // 
            // gboxFinish
            // 
            this.gboxFinish.CaptionID = 1892;
            this.gboxFinish.Controls.Add(this.lblBoxFinish);
            this.gboxFinish.Controls.Add(this.lblNewDef);
            this.gboxFinish.Controls.Add(this.lblPrevDef);
            this.gboxFinish.Controls.Add(this.lblNewDefLabel);
            this.gboxFinish.Controls.Add(this.lblPrevDefLabel);
            this.gboxFinish.Controls.Add(this.lblBoxDefined);
            this.gboxFinish.Location = new Point(0, 0);
            this.gboxFinish.Name = "gboxFinish";
            this.gboxFinish.Size = new Size(508, 284);
            this.gboxFinish.TabIndex = 0;
            this.gboxFinish.TabStop = false;
            this.gboxFinish.Text = "Finish";
            // 
            // lblBoxFinish
            // 
            this.lblBoxFinish.CaptionID = 1550;
            this.lblBoxFinish.Location = new Point(68, 228);
            this.lblBoxFinish.Name = "lblBoxFinish";
            this.lblBoxFinish.Size = new Size(368, 48);
            this.lblBoxFinish.TabIndex = 5;
            this.lblBoxFinish.Text = "Click Finish to save the new definition or click Cancel";
            this.lblBoxFinish.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblNewDef
            // 
            this.lblNewDef.AutoSize = true;
            this.lblNewDef.Location = new Point(36, 188);
            this.lblNewDef.Name = "lblNewDef";
            this.lblNewDef.Size = new Size(157, 13);
            this.lblNewDef.TabIndex = 4;
            this.lblNewDef.Text = "-10, 10, -20, 20, -30, 30, -40, 40";
            // 
            // lblPrevDef
            // 
            this.lblPrevDef.AutoSize = true;
            this.lblPrevDef.Location = new Point(36, 136);
            this.lblPrevDef.Name = "lblPrevDef";
            this.lblPrevDef.Size = new Size(441, 13);
            this.lblPrevDef.TabIndex = 3;
            this.lblPrevDef.Text = "-100.000, 100.000, -200.000, 200.000, -300.000, 300.000, -400.000, 400.000, Off /LOCAL0";
            // 
            // lblNewDefLabel
            // 
            this.lblNewDefLabel.AutoSize = true;
            this.lblNewDefLabel.CaptionID = 1549;
            this.lblNewDefLabel.Location = new Point(36, 172);
            this.lblNewDefLabel.Name = "lblNewDefLabel";
            this.lblNewDefLabel.Size = new Size(79, 13);
            this.lblNewDefLabel.TabIndex = 2;
            this.lblNewDefLabel.Text = "New Definition:";
            // 
            // lblPrevDefLabel
            // 
            this.lblPrevDefLabel.AutoSize = true;
            this.lblPrevDefLabel.CaptionID = 1548;
            this.lblPrevDefLabel.Location = new Point(36, 116);
            this.lblPrevDefLabel.Name = "lblPrevDefLabel";
            this.lblPrevDefLabel.Size = new Size(98, 13);
            this.lblPrevDefLabel.TabIndex = 1;
            this.lblPrevDefLabel.Text = "Previous Definition:";
            // 
            // lblBoxDefined
            // 
            this.lblBoxDefined.Location = new Point(92, 68);
            this.lblBoxDefined.Name = "lblBoxDefined";
            this.lblBoxDefined.Size = new Size(316, 24);
            this.lblBoxDefined.TabIndex = 0;
            this.lblBoxDefined.Text = "Box xx has been sucessfully defined";
            this.lblBoxDefined.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.gboxStep5);
            this.ultraTabPageControl6.Location = new Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new Size(512, 284);
            // 
            // gboxStep5
            // 
            this.gboxStep5.Controls.Add(this.lblStep5);
            this.gboxStep5.Controls.Add(this.picStep5);
            this.gboxStep5.Location = new Point(0, 0);
            this.gboxStep5.Name = "gboxStep5";
            this.gboxStep5.Size = new Size(508, 284);
            this.gboxStep5.TabIndex = 3;
            this.gboxStep5.TabStop = false;
            this.gboxStep5.Text = "Step 5: Teach fourth reference point";
            // 
            // lblStep5
            // 
            this.lblStep5.Location = new Point(304, 40);
            this.lblStep5.Name = "lblStep5";
            this.lblStep5.Size = new Size(184, 216);
            this.lblStep5.TabIndex = 3;
            this.lblStep5.Text = "Click the Teach button and align the tool with the same reference point used in the previous step using a different orientation.";
            this.lblStep5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // picStep5
            // 
            this.picStep5.BackColor = Color.White;
            this.picStep5.BorderStyle = BorderStyle.Fixed3D;
            this.picStep5.Location = new Point(16, 40);
            this.picStep5.Name = "picStep5";
            this.picStep5.Size = new Size(268, 216);
            this.picStep5.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picStep5.TabIndex = 2;
            this.picStep5.TabStop = false;
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.ecGroupBox1);
            this.ultraTabPageControl7.Location = new Point(-10000, -10000);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new Size(512, 284);
            // 
            // ecGroupBox1
            // 
            this.ecGroupBox1.Controls.Add(this.lblStep6);
            this.ecGroupBox1.Controls.Add(this.picStep6);
            this.ecGroupBox1.Location = new Point(0, 0);
            this.ecGroupBox1.Name = "ecGroupBox1";
            this.ecGroupBox1.Size = new Size(508, 284);
            this.ecGroupBox1.TabIndex = 4;
            this.ecGroupBox1.TabStop = false;
            this.ecGroupBox1.Text = "Step 6: Teach fifth reference point";
            // 
            // lblStep6
            // 
            this.lblStep6.Location = new Point(304, 40);
            this.lblStep6.Name = "lblStep6";
            this.lblStep6.Size = new Size(184, 216);
            this.lblStep6.TabIndex = 3;
            this.lblStep6.Text = "Click the Teach button and align the tool with the same reference point used in the previous step using a different orientation.";
            this.lblStep6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // picStep6
            // 
            this.picStep6.BackColor = Color.White;
            this.picStep6.BorderStyle = BorderStyle.Fixed3D;
            this.picStep6.Location = new Point(16, 40);
            this.picStep6.Name = "picStep6";
            this.picStep6.Size = new Size(268, 216);
            this.picStep6.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picStep6.TabIndex = 2;
            this.picStep6.TabStop = false;
            // 
            // tabWizard
            // 
            this.tabWizard.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabWizard.Controls.Add(this.ultraTabPageControl1);
            this.tabWizard.Controls.Add(this.ultraTabPageControl2);
            this.tabWizard.Controls.Add(this.ultraTabPageControl3);
            this.tabWizard.Controls.Add(this.ultraTabPageControl4);
            this.tabWizard.Controls.Add(this.ultraTabPageControl5);
            this.tabWizard.Location = new Point(8, 8);
            this.tabWizard.Name = "tabWizard";
            this.tabWizard.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabWizard.Size = new Size(512, 284);
            this.tabWizard.Style = UltraTabControlStyle.Wizard;
            this.tabWizard.TabIndex = 21;
            ultraTab1.Key = "Step1";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Step1";
            ultraTab2.Key = "Step2";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Step2";
            ultraTab3.Key = "Step3";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "Step3";
            ultraTab4.Key = "Step4";
            ultraTab4.TabPage = this.ultraTabPageControl5;
            ultraTab4.Text = "Step4";
            ultraTab5.Key = "Finish";
            ultraTab5.TabPage = this.ultraTabPageControl4;
            ultraTab5.Text = "Finish";
            this.tabWizard.Tabs.AddRange(new UltraTab[] {
                ultraTab1,
                ultraTab2,
                ultraTab3,
                ultraTab4,
                ultraTab5});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new Size(512, 284);
            // 
            // btnTeach
            // 
            this.btnTeach.CaptionID = 1645;
            this.btnTeach.Enabled = false;
            this.btnTeach.Location = new Point(340, 304);
            this.btnTeach.Name = "btnTeach";
            this.btnTeach.Size = new Size(80, 24);
            this.btnTeach.TabIndex = 20;
            this.btnTeach.Text = "Teach...";
            this.btnTeach.UseVisualStyleBackColor = true;
            this.btnTeach.Click += new EventHandler(this.btnTeach_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new Point(32, 304);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.CaptionID = 853;
            this.btnPrevious.Enabled = false;
            this.btnPrevious.Location = new Point(148, 304);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new Size(80, 24);
            this.btnPrevious.TabIndex = 18;
            this.btnPrevious.Text = "< Back";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.CaptionID = 854;
            this.btnNext.Enabled = false;
            this.btnNext.Location = new Point(244, 304);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(80, 24);
            this.btnNext.TabIndex = 17;
            this.btnNext.Text = "Next >";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.CaptionID = 1207;
            this.btnFinish.Enabled = false;
            this.btnFinish.Location = new Point(436, 304);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new Size(80, 24);
            this.btnFinish.TabIndex = 16;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new EventHandler(this.btnFinish_Click);
            // 
            // frmBoxWizard
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(526, 335);
            this.Controls.Add(this.tabWizard);
            this.Controls.Add(this.btnTeach);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnFinish);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBoxWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Box Wizard";
            this.HelpButtonClicked += new CancelEventHandler(this.frmBoxWizard_HelpButtonClicked);
            this.FormClosed += new FormClosedEventHandler(this.frmBoxWizard_FormClosed);
            this.Load += new EventHandler(this.frmBoxWizard_Load);
            this.HelpRequested += new HelpEventHandler(this.frmBoxWizard_HelpRequested);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.gboxStep1.ResumeLayout(false);
            this.gboxStep1.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.gboxStep2.ResumeLayout(false);
            ((ISupportInitialize)this.picStep2).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.gboxStep3.ResumeLayout(false);
            ((ISupportInitialize)this.picStep3).EndInit();
            this.ultraTabPageControl5.ResumeLayout(false);
            this.gboxStep4.ResumeLayout(false);
            this.gboxStep4.PerformLayout();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.gboxFinish.ResumeLayout(false);
            this.gboxFinish.PerformLayout();
            this.ultraTabPageControl6.ResumeLayout(false);
            this.gboxStep5.ResumeLayout(false);
            ((ISupportInitialize)this.picStep5).EndInit();
            this.ultraTabPageControl7.ResumeLayout(false);
            this.ecGroupBox1.ResumeLayout(false);
            ((ISupportInitialize)this.picStep6).EndInit();
            ((ISupportInitialize)this.tabWizard).EndInit();
            this.tabWizard.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
        //--- Form Level Events ---
        void frmBoxWizard_Load(object sender, EventArgs e)
        {
            Exception ex;
            
            int i, j;
            bool rc530;
            
            CRobot rbt;
            
            bool[] newSetsComplete;

            // --- Load Form ---
            CCaptions.LoadCaptions(Controls);
            
            // Escape goes through btnCancel_Click, so it also closes the robot manager.
            CancelButton = btnCancel;
            
            Text = CCaptions.GetCaption(3882);
            
            // Nudges label and combo positions per language so that longer translated captions do
            // not overlap the combos.
            switch (ecCore.LangID)
            {
                case 1:
                    lblSelectBoxNumber.Left += 16;
                    lblSelectLocal.Left += 16;
                    break;
                
                case 2:
                    lblSelectBoxNumber.Left = 128;
                    cmbBoxNumber.Left = 318;
                    break;

                case 3:
                    lblSelectBoxNumber.Left = 134;
                    break;
                
                // Any other language ID keeps the designer positions.
                case 4:
                case 5:
                    cmbBoxNumber.Left = 310;
                    break;
            }

            // --- Load Controls ---
            m_step = 1;
            m_boxChanged = false;
            // Stays null until Next leaves step 1. FormClosed only casts it after m_boxChanged has
            // been set.
            m_prevBoxData = null;
            // -1 means no box number has been chosen yet.
            m_boxNumber = -1; //nothing yet
            
            // The robot that is current when the wizard opens. It gives the robot manager its
            // robot and the local list its data.
            rbt = AppMain.Robots.CurrRobot;

            
            // --- Robot manager ---
            m_robotManager = new frmRobotManager();
            m_robotManager.MinimizeBox = false;
            m_robotManager.MaximizeBox = false;
            m_robotManager.Robot = rbt;
            m_robotNumber = rbt.RobotNumber;
            m_robotManager.RobotManager = AppMain.RobotManager;
            m_robotManager.AppMain = AppMain;
            // Puts the shared robot manager into box-wizard mode. It is reused for every teach and
            // closed on Finish or Cancel.
            m_robotManager.Mode = frmRobotManager.EMode.pmBoxWizard;

            // --- Sets complete ---
            newSetsComplete = new bool[frmBoxWizard.NUM_OF_STEPS + 1];
            // Six entries, indexes 0..5, so m_stepsComplete[m_step] works without an offset.
            m_stepsComplete = newSetsComplete;
            
            Array.Clear(m_stepsComplete, 0, NUM_OF_STEPS + 1);
            
            // --- Images ---
            try
            {
                // A missing image is reported but does not stop the wizard from loading.
                picStep2.Load(ecCore.AppImagePath + "box.jpg");
                // Both teach steps show the same picture.
                picStep3.Load(ecCore.AppImagePath + "box.jpg");
            }
            catch (Exception ex2)
            {
                ex = ex2;
                Utils.MsgBox(ex.Message);
            }

            // --- Text labels ---
            lblStep2.Text = CCaptions.GetCaption(3861);
            lblStep3.Text = CCaptions.GetCaption(3862);

            // --- Locations ---
            m_points = new CRobotPoint[2];

            // Step 2 fills entry 0 and step 3 fills entry 1. Until then each holds a freshly
            // constructed CRobotPoint.
            for (j = 0; j <= 1; j++)
            {
                m_points[j] = new CRobotPoint();
            }

            // --- Drop down menu items ---
            for (i = 1; i <= 15; i++)
            {
                // Items are boxed ints, so btnNext_Click casts SelectedItem to int. Index 0 is box
                // 1.
                cmbBoxNumber.Items.Add(i);
            }

            // *** Default Box ***
            cmbBoxNumber.SelectedIndex = 0;

            // --- Polarity drop down ---
            cmbPolarity.Items.Add("Off");
            // Index 0 is Off and 1 is On. InitStepData stores SelectedIndex directly as the box
            // polarity.
            cmbPolarity.Items.Add("On");

            // *** Default Polarity ***
            cmbPolarity.SelectedIndex = 0;

            // --- Local drop down ---
            for (i = 0; i <= 15; i++)
            {
                // Only defined locals are listed. For example, if locals 0, 2 and 5 are defined,
                // the combo holds 0, 2, 5, and index 0 selects local 0.
                if (rbt.Local.Data[i].Defined)
                {
                    cmbLocal.Items.Add(i);
                }
            }

            // *** Default Local ***
            cmbLocal.SelectedIndex = 0;

            // The local selector is shown only when the controller reports RC720 support. Hidden
            // or not, its selected value is still used when teaching.
            rc530 = AppMain.Controller.SupportedVersions.RC720;
            lblSelectLocal.Visible = rc530;
            cmbLocal.Visible = rc530;

            // --- Scaling and Centering ---
            Utils.MyPerformScaling(this);

            // Centering runs after scaling, so it uses the scaled size.
            AppMain.CenterOnMainForm(this);

            // --- Init add data ---
            InitStepData();
        }
        
        void frmBoxWizard_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling stops the default help-cursor mode; help is opened directly instead.
            e.Cancel = true;
            AppMain.ShowHelp(EHelpID.RobotMgrBoxWizard);
        }

        void frmBoxWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Handles F1, which opens the same help topic as the title-bar help button.
            AppMain.ShowHelp(EHelpID.RobotMgrBoxWizard);
        }
        
        //--- Control Level Events ---
        void btnPrevious_Click(object sender, EventArgs e)
        {
            int prevStep;
            int nextStep;
            
            prevStep = m_step;
            // On step 1 Back does nothing.
            if (prevStep > 1)
            {
                nextStep = prevStep - 1;
                m_step = nextStep;
                
                // Steps are numbered from 1 but tabs from 0, so step 3 selects Tabs[2].
                tabWizard.SelectedTab = tabWizard.Tabs[nextStep - 1];

                // Returning to step 2 or 3 enables Next if that corner was already taught, so it
                // need not be taught again.
                InitStepData();
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // The robot manager is closed first so it does not outlive this dialog.
            AppMain.RobotManager.Close(m_robotManager, true);
            DialogResult = DialogResult.Cancel;
            Close();
        }

        void btnTeach_Click(object sender, EventArgs e)
        {
            CRobot rbt;
            int local, tool, arm;
            int stepNum;
            
            // cmbLocal holds only the numbers of defined locals, so its text is always one of
            // 0..15.
            local = int.Parse(cmbLocal.Text);

            // The prompt shows the corner number, which is one less than the step. Step 2 teaches
            // corner 1 and step 3 teaches corner 2.
            stepNum = m_step - 1;
            // Caption 3866 is a format string. Its placeholder gets the corner number, e.g. 1 on
            // step 2.
            m_robotManager.lblPrompt.Text = string.Format(CCaptions.GetCaption(3866), stepNum);

            rbt = m_robotManager.Robot;
            // The local is set on the robot before the manager opens, so jogging and the position
            // read afterwards use the same coordinate system.
            rbt.Local.CurrentLocal = local;
            
            // If the manager is not closed with OK, the step stays incomplete and the stored point
            // is unchanged.
            if (m_robotManager.ShowDialog() == DialogResult.OK)
            {
                // m_stepsComplete is indexed by step number. Index 0 is never set, and the last
                // index (NUM_OF_STEPS) marks the Finish page.
                m_stepsComplete[m_step] = true;

                // Arm and tool are read after the dialog closes, so any change made in the robot
                // manager is used for the position.
                arm = rbt.Arm.CurrentArm;
                tool = rbt.Tool.CurrentTool;
                
                switch (m_step)
                {
                    case 2:
                        // Step 2 fills m_points[0] and step 3 fills m_points[1]. Teaching from any
                        // other step only marks the step complete.
                        AppMain.Controller.GetCurrPos(m_robotNumber, arm, tool, local, m_points[0]);
                        break;

                    case 3:
                        AppMain.Controller.GetCurrPos(m_robotNumber, arm, tool, local, m_points[1]);
                        break;
                }

                btnNext.Enabled = true;
                // After a successful teach the wizard moves forward by itself, as if Next had been
                // pressed.
                btnNext_Click(this, null);
            }
        }

        /// <summary>
        /// Sets the buttons for the current step. Reaching the Finish step sends the new box to
        /// the controller, and closing the wizard without Finish puts the previous one back.
        /// </summary>
        private void InitStepData()
        {
            switch (m_step)
            {
                case 1:
                case 4:
                    // False on step 1 and true on step 4.
                    btnPrevious.Enabled = m_step > 1;
                    btnNext.Enabled = true;
                    btnTeach.Enabled = false;
                    btnFinish.Enabled = false;
                    break;

                case 2:
                case 3:
                    btnPrevious.Enabled = true;
                    // Next turns on only after this step's teach has succeeded.
                    btnNext.Enabled = m_stepsComplete[m_step];
                    btnTeach.Enabled = true;
                    btnFinish.Enabled = false;
                    break;

                // On Finish the two corners are turned into a box by taking the min and max on
                // each axis. For example, (10, 50, 0) and (40, 20, 30) give X 10..40, Y 20..50, Z
                // 0..30, whatever the teach order.
                case NUM_OF_STEPS:
                    CRobot rbt = AppMain.Robots[m_robotNumber];
                    CRobot.SBoxData box = new CRobot.SBoxData();
                    box.Defined = true;
                    box.MinX = Math.Min(m_points[0].X, m_points[1].X);
                    box.MaxX = Math.Max(m_points[0].X, m_points[1].X);
                    box.MinY = Math.Min(m_points[0].Y, m_points[1].Y);
                    box.MaxY = Math.Max(m_points[0].Y, m_points[1].Y);
                    box.MinZ = Math.Min(m_points[0].Z, m_points[1].Z);
                    box.MaxZ = Math.Max(m_points[0].Z, m_points[1].Z);
                    box.Polarity = cmbPolarity.SelectedIndex;
                    box.Local = int.Parse(cmbLocal.Text);
                    // The table entry is replaced before Write, which sends this one box. On a
                    // failed write the entry is set back to the old copy.
                    rbt.Box.Data[m_boxNumber] = box;
                    if (rbt.Box.Write(m_boxNumber))
                    {
                        // Tells FormClosed that the controller now holds the new box and must be
                        // restored if Finish is not pressed.
                        m_boxChanged = true;
                        bool hasLocals = AppMain.Controller.SupportedVersions.RC720;
                        // Fills the number into the "xx" placeholder of the designer text.
                        lblBoxDefined.Text = lblBoxDefined.Text.Replace("xx", m_boxNumber.ToString());
                        // The previous definition is shown only if that box was defined before.
                        // Otherwise the line is left empty.
                        lblPrevDef.Text = ((CRobot.SBoxData)m_prevBoxData).Defined ? ((CRobot.SBoxData)m_prevBoxData).ToString(hasLocals) : "";
                        lblNewDef.Text = box.ToString(hasLocals);
                        btnFinish.Enabled = true;
                    }
                    else
                    {
                        rbt.Box.Data[m_boxNumber] = (CRobot.SBoxData)m_prevBoxData;
                        // With the write failed, the user can only go Back or Cancel.
                        btnFinish.Enabled = false;
                    }
                    btnPrevious.Enabled = true;
                    btnNext.Enabled = false;
                    btnTeach.Enabled = false;
                    break;
            }
        }

        void btnNext_Click(object sender, EventArgs e)
        {
            if (m_step == 1)
            {
                // The previous definition is kept to show it and to put it back on cancel.
                m_boxNumber = (int)cmbBoxNumber.SelectedItem;
                CRobot rbt = AppMain.Robots[m_robotNumber];
                // Read refreshes the table from the controller, so the kept copy matches what the
                // controller held.
                rbt.Box.Read();
                m_prevBoxData = rbt.Box.Data[m_boxNumber];
            }
            // On step 5 Next does nothing.
            if (m_step < NUM_OF_STEPS)
            {
                m_step = m_step + 1;
                tabWizard.SelectedTab = tabWizard.Tabs[m_step - 1];
                InitStepData();
            }
        }

        void frmBoxWizard_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Covers Cancel, Escape and the close box: the new box is undone only when it was
            // written and Finish was not pressed.
            if (!m_stepsComplete[NUM_OF_STEPS] && m_boxChanged)
            {
                CRobot rbt = AppMain.Robots[m_robotNumber];
                rbt.Box.Data[m_boxNumber] = (CRobot.SBoxData)m_prevBoxData;
                rbt.Box.Write(m_boxNumber);
            }
        }

        void btnFinish_Click(object sender, EventArgs e)
        {
            // Length - 1 equals NUM_OF_STEPS, so this flags the Finish step as complete before the
            // dialog closes.
            m_stepsComplete[m_stepsComplete.Length - 1] = true;
            // The robot manager is closed before this dialog returns OK.
            AppMain.RobotManager.Close(m_robotManager, true);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}

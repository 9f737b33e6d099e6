namespace beldaTo
{
    partial class frmImpedanceWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImpedanceWizard));
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxStep1 = new beldaNor.ecGroupBox();
            this.lblStep1 = new beldaNor.ecLabel();
            this.picStep2 = new beldaNor.ecPictureBox();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxStep2 = new beldaNor.ecGroupBox();
            this.cmbTool = new beldaNor.ecComboBox();
            this.lblTool = new beldaNor.ecLabel();
            this.graphIdeal = new beldaNor.ecGraph();
            this.graphActual = new beldaNor.ecGraph();
            this.btnExecute = new beldaNor.ecButton();
            this.gboxResponse = new beldaNor.ecGroupBox();
            this.lblDamperUnits = new beldaNor.ecLabel();
            this.lblMassUnits = new beldaNor.ecLabel();
            this.lblStability = new beldaNor.ecLabel();
            this.lblResponse = new beldaNor.ecLabel();
            this.lblDamper = new beldaNor.ecLabel();
            this.lblDamperLabel = new beldaNor.ecLabel();
            this.lblMass = new beldaNor.ecLabel();
            this.lblMassLabel = new beldaNor.ecLabel();
            this.tbResponse = new System.Windows.Forms.TrackBar();
            this.gboxTargetForce = new beldaNor.ecGroupBox();
            this.lblSpringUnits = new beldaNor.ecLabel();
            this.lblForceUnits = new beldaNor.ecLabel();
            this.txtSpring = new beldaNor.ecTextBox();
            this.lblSpring = new beldaNor.ecLabel();
            this.txtValue = new beldaNor.ecTextBox();
            this.lblForce = new beldaNor.ecLabel();
            this.cmbTargetAxis = new beldaNor.ecComboBox();
            this.lblTargetAxis = new beldaNor.ecLabel();
            this.lblStep3 = new beldaNor.ecLabel();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxFinish = new beldaNor.ecGroupBox();
            this.gboxNew = new beldaNor.ecGroupBox();
            this.lblNewSpringUnits = new beldaNor.ecLabel();
            this.lblNewDamperUnits = new beldaNor.ecLabel();
            this.lblNewMassUnits = new beldaNor.ecLabel();
            this.lblNewTargetUnits = new beldaNor.ecLabel();
            this.lblNewTarget = new beldaNor.ecLabel();
            this.lblNewTargetLabel = new beldaNor.ecLabel();
            this.lblNewSpring = new beldaNor.ecLabel();
            this.lblNewSpringLabel = new beldaNor.ecLabel();
            this.lblNewDamper = new beldaNor.ecLabel();
            this.lblNewDamperLabel = new beldaNor.ecLabel();
            this.lblNewMass = new beldaNor.ecLabel();
            this.lblNewMassLabel = new beldaNor.ecLabel();
            this.gboxPrevious = new beldaNor.ecGroupBox();
            this.lblPrevSpringUnits = new beldaNor.ecLabel();
            this.lblPrevDamperUnits = new beldaNor.ecLabel();
            this.lblPrevMassUnits = new beldaNor.ecLabel();
            this.lblPrevTargetUnits = new beldaNor.ecLabel();
            this.lblPrevTarget = new beldaNor.ecLabel();
            this.lblPrevTargetLabel = new beldaNor.ecLabel();
            this.lblPrevSpring = new beldaNor.ecLabel();
            this.lblPrevSpringLabel = new beldaNor.ecLabel();
            this.lblPrevDamper = new beldaNor.ecLabel();
            this.lblPrevDamperLabel = new beldaNor.ecLabel();
            this.lblPrevMass = new beldaNor.ecLabel();
            this.lblPrevMassLabel = new beldaNor.ecLabel();
            this.lblMassGravityFinish = new beldaNor.ecLabel();
            this.lblImpedanceDefined = new beldaNor.ecLabel();
            this.tabWizard = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btnTeach = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.btnPrevious = new beldaNor.ecButton();
            this.btnNext = new beldaNor.ecButton();
            this.btnFinish = new beldaNor.ecButton();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.ultraTabPageControl2.SuspendLayout();
            this.gboxStep1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStep2)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            this.gboxStep2.SuspendLayout();
            this.gboxResponse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbResponse)).BeginInit();
            this.gboxTargetForce.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.gboxFinish.SuspendLayout();
            this.gboxNew.SuspendLayout();
            this.gboxPrevious.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabWizard)).BeginInit();
            this.tabWizard.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.gboxStep1);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(572, 444);
            // 
            // gboxStep1
            // 
            this.gboxStep1.CaptionID = 4170;
            this.gboxStep1.Controls.Add(this.lblStep1);
            this.gboxStep1.Controls.Add(this.picStep2);
            this.gboxStep1.Location = new System.Drawing.Point(0, 0);
            this.gboxStep1.Name = "gboxStep1";
            this.gboxStep1.Size = new System.Drawing.Size(560, 444);
            this.gboxStep1.TabIndex = 0;
            this.gboxStep1.TabStop = false;
            this.gboxStep1.Text = "Step 1: Teach initial point";
            // 
            // lblStep1
            // 
            this.lblStep1.CaptionID = 4171;
            this.lblStep1.Location = new System.Drawing.Point(304, 40);
            this.lblStep1.Name = "lblStep1";
            this.lblStep1.Size = new System.Drawing.Size(228, 264);
            this.lblStep1.TabIndex = 1;
            this.lblStep1.Text = "Click the Teach button to open the \r\nTeach dialog.\r\n\r\nJog the robot until the fo" +
                "rce sensor is in the approach position.\r\n\r\nClick the Teach button in the Teach di" +
                "alog to store the position.\r\n";
            this.lblStep1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picStep2
            // 
            this.picStep2.BackColor = System.Drawing.Color.White;
            this.picStep2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picStep2.Image = ((System.Drawing.Image)(resources.GetObject("picStep2.Image")));
            this.picStep2.Location = new System.Drawing.Point(16, 40);
            this.picStep2.Name = "picStep2";
            this.picStep2.Size = new System.Drawing.Size(268, 268);
            this.picStep2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picStep2.TabIndex = 0;
            this.picStep2.TabStop = false;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.gboxStep2);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(572, 444);
            // 
            // gboxStep2
            // 
            this.gboxStep2.CaptionID = 4172;
            this.gboxStep2.Controls.Add(this.cmbTool);
            this.gboxStep2.Controls.Add(this.lblTool);
            this.gboxStep2.Controls.Add(this.graphIdeal);
            this.gboxStep2.Controls.Add(this.graphActual);
            this.gboxStep2.Controls.Add(this.btnExecute);
            this.gboxStep2.Controls.Add(this.gboxResponse);
            this.gboxStep2.Controls.Add(this.gboxTargetForce);
            this.gboxStep2.Controls.Add(this.lblStep3);
            this.gboxStep2.Location = new System.Drawing.Point(0, 0);
            this.gboxStep2.Name = "gboxStep2";
            this.gboxStep2.Size = new System.Drawing.Size(560, 444);
            this.gboxStep2.TabIndex = 0;
            this.gboxStep2.TabStop = false;
            this.gboxStep2.Text = "Step 2: Move robot to adjust impedance parameters";
            // 
            // cmbTool
            // 
            this.cmbTool.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTool.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTool.FormattingEnabled = true;
            this.cmbTool.IgnoreSelectionChange = false;
            this.cmbTool.Location = new System.Drawing.Point(488, 176);
            this.cmbTool.Name = "cmbTool";
            this.cmbTool.Size = new System.Drawing.Size(52, 21);
            this.cmbTool.TabIndex = 4;
            // 
            // lblTool
            // 
            this.lblTool.Location = new System.Drawing.Point(456, 176);
            this.lblTool.Name = "lblTool";
            this.lblTool.Size = new System.Drawing.Size(32, 20);
            this.lblTool.TabIndex = 3;
            this.lblTool.Text = "Tool:";
            this.lblTool.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // graphIdeal
            // 
            this.graphIdeal.BackColor = System.Drawing.Color.White;
            this.graphIdeal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.graphIdeal.GridColor = System.Drawing.Color.LightGray;
            this.graphIdeal.Location = new System.Drawing.Point(12, 240);
            this.graphIdeal.Name = "graphIdeal";
            this.graphIdeal.Size = new System.Drawing.Size(256, 192);
            this.graphIdeal.TabIndex = 6;
            this.graphIdeal.Title = "Graph Title";
            // 
            // graphActual
            // 
            this.graphActual.BackColor = System.Drawing.Color.White;
            this.graphActual.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.graphActual.GridColor = System.Drawing.Color.LightGray;
            this.graphActual.Location = new System.Drawing.Point(288, 240);
            this.graphActual.Name = "graphActual";
            this.graphActual.Size = new System.Drawing.Size(256, 192);
            this.graphActual.TabIndex = 7;
            this.graphActual.Title = "Graph Title";
            // 
            // btnExecute
            // 
            this.btnExecute.CaptionID = 4182;
            this.btnExecute.Location = new System.Drawing.Point(460, 204);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(80, 24);
            this.btnExecute.TabIndex = 5;
            this.btnExecute.Text = "&Execute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // gboxResponse
            // 
            this.gboxResponse.CaptionID = 4176;
            this.gboxResponse.Controls.Add(this.lblDamperUnits);
            this.gboxResponse.Controls.Add(this.lblMassUnits);
            this.gboxResponse.Controls.Add(this.lblStability);
            this.gboxResponse.Controls.Add(this.lblResponse);
            this.gboxResponse.Controls.Add(this.lblDamper);
            this.gboxResponse.Controls.Add(this.lblDamperLabel);
            this.gboxResponse.Controls.Add(this.lblMass);
            this.gboxResponse.Controls.Add(this.lblMassLabel);
            this.gboxResponse.Controls.Add(this.tbResponse);
            this.gboxResponse.Location = new System.Drawing.Point(232, 28);
            this.gboxResponse.Name = "gboxResponse";
            this.gboxResponse.Size = new System.Drawing.Size(316, 136);
            this.gboxResponse.TabIndex = 1;
            this.gboxResponse.TabStop = false;
            this.gboxResponse.Text = "Response / Staibility";
            // 
            // lblDamperUnits
            // 
            this.lblDamperUnits.AutoSize = true;
            this.lblDamperUnits.Location = new System.Drawing.Point(200, 48);
            this.lblDamperUnits.Name = "lblDamperUnits";
            this.lblDamperUnits.Size = new System.Drawing.Size(52, 13);
            this.lblDamperUnits.TabIndex = 5;
            this.lblDamperUnits.Text = "N/(mm/s)";
            // 
            // lblMassUnits
            // 
            this.lblMassUnits.AutoSize = true;
            this.lblMassUnits.Location = new System.Drawing.Point(200, 24);
            this.lblMassUnits.Name = "lblMassUnits";
            this.lblMassUnits.Size = new System.Drawing.Size(72, 13);
            this.lblMassUnits.TabIndex = 2;
            this.lblMassUnits.Text = "mN/(mm/s^2)";
            // 
            // lblStability
            // 
            this.lblStability.AutoSize = true;
            this.lblStability.CaptionID = 4180;
            this.lblStability.Location = new System.Drawing.Point(260, 72);
            this.lblStability.Name = "lblStability";
            this.lblStability.Size = new System.Drawing.Size(43, 13);
            this.lblStability.TabIndex = 8;
            this.lblStability.Text = "Stability";
            this.lblStability.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblResponse
            // 
            this.lblResponse.AutoSize = true;
            this.lblResponse.CaptionID = 4179;
            this.lblResponse.Location = new System.Drawing.Point(12, 72);
            this.lblResponse.Name = "lblResponse";
            this.lblResponse.Size = new System.Drawing.Size(55, 13);
            this.lblResponse.TabIndex = 6;
            this.lblResponse.Text = "Response";
            // 
            // lblDamper
            // 
            this.lblDamper.BackColor = System.Drawing.Color.White;
            this.lblDamper.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDamper.Location = new System.Drawing.Point(120, 48);
            this.lblDamper.Name = "lblDamper";
            this.lblDamper.Size = new System.Drawing.Size(72, 16);
            this.lblDamper.TabIndex = 4;
            this.lblDamper.Text = "0.000";
            this.lblDamper.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDamperLabel
            // 
            this.lblDamperLabel.AutoSize = true;
            this.lblDamperLabel.CaptionID = 4178;
            this.lblDamperLabel.Location = new System.Drawing.Point(72, 48);
            this.lblDamperLabel.Name = "lblDamperLabel";
            this.lblDamperLabel.Size = new System.Drawing.Size(47, 13);
            this.lblDamperLabel.TabIndex = 3;
            this.lblDamperLabel.Text = "Damper:";
            // 
            // lblMass
            // 
            this.lblMass.BackColor = System.Drawing.Color.White;
            this.lblMass.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMass.Location = new System.Drawing.Point(120, 20);
            this.lblMass.Name = "lblMass";
            this.lblMass.Size = new System.Drawing.Size(72, 16);
            this.lblMass.TabIndex = 1;
            this.lblMass.Text = "0.000";
            this.lblMass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMassLabel
            // 
            this.lblMassLabel.AutoSize = true;
            this.lblMassLabel.CaptionID = 4177;
            this.lblMassLabel.Location = new System.Drawing.Point(72, 24);
            this.lblMassLabel.Name = "lblMassLabel";
            this.lblMassLabel.Size = new System.Drawing.Size(35, 13);
            this.lblMassLabel.TabIndex = 0;
            this.lblMassLabel.Text = "Mass:";
            // 
            // tbResponse
            // 
            this.tbResponse.AutoSize = false;
            this.tbResponse.Location = new System.Drawing.Point(20, 88);
            this.tbResponse.Name = "tbResponse";
            this.tbResponse.Size = new System.Drawing.Size(280, 36);
            this.tbResponse.TabIndex = 7;
            this.tbResponse.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.tbResponse.Scroll += new System.EventHandler(this.tbResponse_Scroll);
            // 
            // gboxTargetForce
            // 
            this.gboxTargetForce.CaptionID = 4173;
            this.gboxTargetForce.Controls.Add(this.lblSpringUnits);
            this.gboxTargetForce.Controls.Add(this.lblForceUnits);
            this.gboxTargetForce.Controls.Add(this.txtSpring);
            this.gboxTargetForce.Controls.Add(this.lblSpring);
            this.gboxTargetForce.Controls.Add(this.txtValue);
            this.gboxTargetForce.Controls.Add(this.lblForce);
            this.gboxTargetForce.Controls.Add(this.cmbTargetAxis);
            this.gboxTargetForce.Controls.Add(this.lblTargetAxis);
            this.gboxTargetForce.Location = new System.Drawing.Point(12, 28);
            this.gboxTargetForce.Name = "gboxTargetForce";
            this.gboxTargetForce.Size = new System.Drawing.Size(208, 136);
            this.gboxTargetForce.TabIndex = 0;
            this.gboxTargetForce.TabStop = false;
            this.gboxTargetForce.Text = "Target Force";
            // 
            // lblSpringUnits
            // 
            this.lblSpringUnits.AutoSize = true;
            this.lblSpringUnits.Location = new System.Drawing.Point(128, 104);
            this.lblSpringUnits.Name = "lblSpringUnits";
            this.lblSpringUnits.Size = new System.Drawing.Size(36, 13);
            this.lblSpringUnits.TabIndex = 7;
            this.lblSpringUnits.Text = "N/mm";
            // 
            // lblForceUnits
            // 
            this.lblForceUnits.AutoSize = true;
            this.lblForceUnits.Location = new System.Drawing.Point(128, 68);
            this.lblForceUnits.Name = "lblForceUnits";
            this.lblForceUnits.Size = new System.Drawing.Size(15, 13);
            this.lblForceUnits.TabIndex = 4;
            this.lblForceUnits.Text = "N";
            // 
            // txtSpring
            // 
            this.txtSpring.Location = new System.Drawing.Point(48, 100);
            this.txtSpring.MaxLength = 11;
            this.txtSpring.Name = "txtSpring";
            this.txtSpring.Size = new System.Drawing.Size(80, 20);
            this.txtSpring.TabIndex = 6;
            this.txtSpring.Text = "1000000.000";
            this.txtSpring.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSpring_KeyPress);
            // 
            // lblSpring
            // 
            this.lblSpring.AutoSize = true;
            this.lblSpring.CaptionID = 4175;
            this.lblSpring.Location = new System.Drawing.Point(8, 104);
            this.lblSpring.Name = "lblSpring";
            this.lblSpring.Size = new System.Drawing.Size(40, 13);
            this.lblSpring.TabIndex = 5;
            this.lblSpring.Text = "Spring:";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(48, 64);
            this.txtValue.MaxLength = 10;
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(80, 20);
            this.txtValue.TabIndex = 3;
            this.txtValue.Text = "10000000.000";
            this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
            this.txtValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue_KeyPress);
            // 
            // lblForce
            // 
            this.lblForce.AutoSize = true;
            this.lblForce.Location = new System.Drawing.Point(8, 68);
            this.lblForce.Name = "lblForce";
            this.lblForce.Size = new System.Drawing.Size(37, 13);
            this.lblForce.TabIndex = 2;
            this.lblForce.Text = "Force:";
            // 
            // cmbTargetAxis
            // 
            this.cmbTargetAxis.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTargetAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTargetAxis.FormattingEnabled = true;
            this.cmbTargetAxis.IgnoreSelectionChange = false;
            this.cmbTargetAxis.Location = new System.Drawing.Point(48, 28);
            this.cmbTargetAxis.Name = "cmbTargetAxis";
            this.cmbTargetAxis.Size = new System.Drawing.Size(48, 21);
            this.cmbTargetAxis.TabIndex = 1;
            this.cmbTargetAxis.SelectedIndexChanged += new System.EventHandler(this.cmbTargetAxis_SelectedIndexChanged);
            // 
            // lblTargetAxis
            // 
            this.lblTargetAxis.AutoSize = true;
            this.lblTargetAxis.CaptionID = 4174;
            this.lblTargetAxis.Location = new System.Drawing.Point(8, 32);
            this.lblTargetAxis.Name = "lblTargetAxis";
            this.lblTargetAxis.Size = new System.Drawing.Size(29, 13);
            this.lblTargetAxis.TabIndex = 0;
            this.lblTargetAxis.Text = "Axis:";
            // 
            // lblStep3
            // 
            this.lblStep3.CaptionID = 4181;
            this.lblStep3.Location = new System.Drawing.Point(8, 168);
            this.lblStep3.Name = "lblStep3";
            this.lblStep3.Size = new System.Drawing.Size(420, 68);
            this.lblStep3.TabIndex = 2;
            this.lblStep3.Text = resources.GetString("lblStep3.Text");
            this.lblStep3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.gboxFinish);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(572, 444);
            // 
            // gboxFinish
            // 
            this.gboxFinish.CaptionID = 1892;
            this.gboxFinish.Controls.Add(this.gboxNew);
            this.gboxFinish.Controls.Add(this.gboxPrevious);
            this.gboxFinish.Controls.Add(this.lblMassGravityFinish);
            this.gboxFinish.Controls.Add(this.lblImpedanceDefined);
            this.gboxFinish.Location = new System.Drawing.Point(0, 0);
            this.gboxFinish.Name = "gboxFinish";
            this.gboxFinish.Size = new System.Drawing.Size(560, 444);
            this.gboxFinish.TabIndex = 0;
            this.gboxFinish.TabStop = false;
            this.gboxFinish.Text = "Finish";
            // 
            // gboxNew
            // 
            this.gboxNew.Controls.Add(this.lblNewSpringUnits);
            this.gboxNew.Controls.Add(this.lblNewDamperUnits);
            this.gboxNew.Controls.Add(this.lblNewMassUnits);
            this.gboxNew.Controls.Add(this.lblNewTargetUnits);
            this.gboxNew.Controls.Add(this.lblNewTarget);
            this.gboxNew.Controls.Add(this.lblNewTargetLabel);
            this.gboxNew.Controls.Add(this.lblNewSpring);
            this.gboxNew.Controls.Add(this.lblNewSpringLabel);
            this.gboxNew.Controls.Add(this.lblNewDamper);
            this.gboxNew.Controls.Add(this.lblNewDamperLabel);
            this.gboxNew.Controls.Add(this.lblNewMass);
            this.gboxNew.Controls.Add(this.lblNewMassLabel);
            this.gboxNew.Location = new System.Drawing.Point(288, 88);
            this.gboxNew.Name = "gboxNew";
            this.gboxNew.Size = new System.Drawing.Size(256, 180);
            this.gboxNew.TabIndex = 7;
            this.gboxNew.TabStop = false;
            this.gboxNew.Text = "New Values";
            // 
            // lblNewSpringUnits
            // 
            this.lblNewSpringUnits.AutoSize = true;
            this.lblNewSpringUnits.Location = new System.Drawing.Point(152, 136);
            this.lblNewSpringUnits.Name = "lblNewSpringUnits";
            this.lblNewSpringUnits.Size = new System.Drawing.Size(28, 13);
            this.lblNewSpringUnits.TabIndex = 19;
            this.lblNewSpringUnits.Text = "N/m";
            // 
            // lblNewDamperUnits
            // 
            this.lblNewDamperUnits.AutoSize = true;
            this.lblNewDamperUnits.Location = new System.Drawing.Point(152, 104);
            this.lblNewDamperUnits.Name = "lblNewDamperUnits";
            this.lblNewDamperUnits.Size = new System.Drawing.Size(44, 13);
            this.lblNewDamperUnits.TabIndex = 18;
            this.lblNewDamperUnits.Text = "N/(m/s)";
            // 
            // lblNewMassUnits
            // 
            this.lblNewMassUnits.AutoSize = true;
            this.lblNewMassUnits.Location = new System.Drawing.Point(152, 72);
            this.lblNewMassUnits.Name = "lblNewMassUnits";
            this.lblNewMassUnits.Size = new System.Drawing.Size(84, 13);
            this.lblNewMassUnits.TabIndex = 17;
            this.lblNewMassUnits.Text = "mN/(mm/sec^2)";
            // 
            // lblNewTargetUnits
            // 
            this.lblNewTargetUnits.AutoSize = true;
            this.lblNewTargetUnits.Location = new System.Drawing.Point(152, 40);
            this.lblNewTargetUnits.Name = "lblNewTargetUnits";
            this.lblNewTargetUnits.Size = new System.Drawing.Size(15, 13);
            this.lblNewTargetUnits.TabIndex = 16;
            this.lblNewTargetUnits.Text = "N";
            // 
            // lblNewTarget
            // 
            this.lblNewTarget.BackColor = System.Drawing.Color.White;
            this.lblNewTarget.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNewTarget.Location = new System.Drawing.Point(88, 40);
            this.lblNewTarget.Name = "lblNewTarget";
            this.lblNewTarget.Size = new System.Drawing.Size(60, 15);
            this.lblNewTarget.TabIndex = 15;
            this.lblNewTarget.Text = "-0000.000";
            // 
            // lblNewTargetLabel
            // 
            this.lblNewTargetLabel.AutoSize = true;
            this.lblNewTargetLabel.CaptionID = 4186;
            this.lblNewTargetLabel.Location = new System.Drawing.Point(16, 40);
            this.lblNewTargetLabel.Name = "lblNewTargetLabel";
            this.lblNewTargetLabel.Size = new System.Drawing.Size(71, 13);
            this.lblNewTargetLabel.TabIndex = 14;
            this.lblNewTargetLabel.Text = "Target Value:";
            // 
            // lblNewSpring
            // 
            this.lblNewSpring.BackColor = System.Drawing.Color.White;
            this.lblNewSpring.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNewSpring.Location = new System.Drawing.Point(88, 136);
            this.lblNewSpring.Name = "lblNewSpring";
            this.lblNewSpring.Size = new System.Drawing.Size(60, 15);
            this.lblNewSpring.TabIndex = 13;
            this.lblNewSpring.Text = "-0000.000";
            // 
            // lblNewSpringLabel
            // 
            this.lblNewSpringLabel.AutoSize = true;
            this.lblNewSpringLabel.Location = new System.Drawing.Point(16, 136);
            this.lblNewSpringLabel.Name = "lblNewSpringLabel";
            this.lblNewSpringLabel.Size = new System.Drawing.Size(40, 13);
            this.lblNewSpringLabel.TabIndex = 12;
            this.lblNewSpringLabel.Text = "Spring:";
            // 
            // lblNewDamper
            // 
            this.lblNewDamper.BackColor = System.Drawing.Color.White;
            this.lblNewDamper.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNewDamper.Location = new System.Drawing.Point(88, 104);
            this.lblNewDamper.Name = "lblNewDamper";
            this.lblNewDamper.Size = new System.Drawing.Size(60, 15);
            this.lblNewDamper.TabIndex = 11;
            this.lblNewDamper.Text = "-0000.000";
            // 
            // lblNewDamperLabel
            // 
            this.lblNewDamperLabel.AutoSize = true;
            this.lblNewDamperLabel.Location = new System.Drawing.Point(16, 104);
            this.lblNewDamperLabel.Name = "lblNewDamperLabel";
            this.lblNewDamperLabel.Size = new System.Drawing.Size(47, 13);
            this.lblNewDamperLabel.TabIndex = 10;
            this.lblNewDamperLabel.Text = "Damper:";
            // 
            // lblNewMass
            // 
            this.lblNewMass.BackColor = System.Drawing.Color.White;
            this.lblNewMass.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNewMass.Location = new System.Drawing.Point(88, 72);
            this.lblNewMass.Name = "lblNewMass";
            this.lblNewMass.Size = new System.Drawing.Size(60, 15);
            this.lblNewMass.TabIndex = 9;
            this.lblNewMass.Text = "-0000.000";
            // 
            // lblNewMassLabel
            // 
            this.lblNewMassLabel.AutoSize = true;
            this.lblNewMassLabel.Location = new System.Drawing.Point(16, 72);
            this.lblNewMassLabel.Name = "lblNewMassLabel";
            this.lblNewMassLabel.Size = new System.Drawing.Size(35, 13);
            this.lblNewMassLabel.TabIndex = 8;
            this.lblNewMassLabel.Text = "Mass:";
            // 
            // gboxPrevious
            // 
            this.gboxPrevious.Controls.Add(this.lblPrevSpringUnits);
            this.gboxPrevious.Controls.Add(this.lblPrevDamperUnits);
            this.gboxPrevious.Controls.Add(this.lblPrevMassUnits);
            this.gboxPrevious.Controls.Add(this.lblPrevTargetUnits);
            this.gboxPrevious.Controls.Add(this.lblPrevTarget);
            this.gboxPrevious.Controls.Add(this.lblPrevTargetLabel);
            this.gboxPrevious.Controls.Add(this.lblPrevSpring);
            this.gboxPrevious.Controls.Add(this.lblPrevSpringLabel);
            this.gboxPrevious.Controls.Add(this.lblPrevDamper);
            this.gboxPrevious.Controls.Add(this.lblPrevDamperLabel);
            this.gboxPrevious.Controls.Add(this.lblPrevMass);
            this.gboxPrevious.Controls.Add(this.lblPrevMassLabel);
            this.gboxPrevious.Location = new System.Drawing.Point(16, 88);
            this.gboxPrevious.Name = "gboxPrevious";
            this.gboxPrevious.Size = new System.Drawing.Size(256, 180);
            this.gboxPrevious.TabIndex = 6;
            this.gboxPrevious.TabStop = false;
            this.gboxPrevious.Text = "Previous Values";
            // 
            // lblPrevSpringUnits
            // 
            this.lblPrevSpringUnits.AutoSize = true;
            this.lblPrevSpringUnits.Location = new System.Drawing.Point(152, 136);
            this.lblPrevSpringUnits.Name = "lblPrevSpringUnits";
            this.lblPrevSpringUnits.Size = new System.Drawing.Size(28, 13);
            this.lblPrevSpringUnits.TabIndex = 11;
            this.lblPrevSpringUnits.Text = "N/m";
            // 
            // lblPrevDamperUnits
            // 
            this.lblPrevDamperUnits.AutoSize = true;
            this.lblPrevDamperUnits.Location = new System.Drawing.Point(152, 104);
            this.lblPrevDamperUnits.Name = "lblPrevDamperUnits";
            this.lblPrevDamperUnits.Size = new System.Drawing.Size(44, 13);
            this.lblPrevDamperUnits.TabIndex = 10;
            this.lblPrevDamperUnits.Text = "N/(m/s)";
            // 
            // lblPrevMassUnits
            // 
            this.lblPrevMassUnits.AutoSize = true;
            this.lblPrevMassUnits.Location = new System.Drawing.Point(152, 72);
            this.lblPrevMassUnits.Name = "lblPrevMassUnits";
            this.lblPrevMassUnits.Size = new System.Drawing.Size(84, 13);
            this.lblPrevMassUnits.TabIndex = 9;
            this.lblPrevMassUnits.Text = "mN/(mm/sec^2)";
            // 
            // lblPrevTargetUnits
            // 
            this.lblPrevTargetUnits.AutoSize = true;
            this.lblPrevTargetUnits.Location = new System.Drawing.Point(152, 40);
            this.lblPrevTargetUnits.Name = "lblPrevTargetUnits";
            this.lblPrevTargetUnits.Size = new System.Drawing.Size(15, 13);
            this.lblPrevTargetUnits.TabIndex = 8;
            this.lblPrevTargetUnits.Text = "N";
            // 
            // lblPrevTarget
            // 
            this.lblPrevTarget.BackColor = System.Drawing.Color.White;
            this.lblPrevTarget.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPrevTarget.Location = new System.Drawing.Point(88, 40);
            this.lblPrevTarget.Name = "lblPrevTarget";
            this.lblPrevTarget.Size = new System.Drawing.Size(60, 15);
            this.lblPrevTarget.TabIndex = 7;
            this.lblPrevTarget.Text = "-0000.000";
            // 
            // lblPrevTargetLabel
            // 
            this.lblPrevTargetLabel.AutoSize = true;
            this.lblPrevTargetLabel.CaptionID = 4186;
            this.lblPrevTargetLabel.Location = new System.Drawing.Point(16, 40);
            this.lblPrevTargetLabel.Name = "lblPrevTargetLabel";
            this.lblPrevTargetLabel.Size = new System.Drawing.Size(71, 13);
            this.lblPrevTargetLabel.TabIndex = 6;
            this.lblPrevTargetLabel.Text = "Target Value:";
            // 
            // lblPrevSpring
            // 
            this.lblPrevSpring.BackColor = System.Drawing.Color.White;
            this.lblPrevSpring.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPrevSpring.Location = new System.Drawing.Point(88, 136);
            this.lblPrevSpring.Name = "lblPrevSpring";
            this.lblPrevSpring.Size = new System.Drawing.Size(60, 15);
            this.lblPrevSpring.TabIndex = 5;
            this.lblPrevSpring.Text = "-0000.000";
            // 
            // lblPrevSpringLabel
            // 
            this.lblPrevSpringLabel.AutoSize = true;
            this.lblPrevSpringLabel.Location = new System.Drawing.Point(16, 136);
            this.lblPrevSpringLabel.Name = "lblPrevSpringLabel";
            this.lblPrevSpringLabel.Size = new System.Drawing.Size(40, 13);
            this.lblPrevSpringLabel.TabIndex = 4;
            this.lblPrevSpringLabel.Text = "Spring:";
            // 
            // lblPrevDamper
            // 
            this.lblPrevDamper.BackColor = System.Drawing.Color.White;
            this.lblPrevDamper.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPrevDamper.Location = new System.Drawing.Point(88, 104);
            this.lblPrevDamper.Name = "lblPrevDamper";
            this.lblPrevDamper.Size = new System.Drawing.Size(60, 15);
            this.lblPrevDamper.TabIndex = 3;
            this.lblPrevDamper.Text = "-0000.000";
            // 
            // lblPrevDamperLabel
            // 
            this.lblPrevDamperLabel.AutoSize = true;
            this.lblPrevDamperLabel.Location = new System.Drawing.Point(16, 104);
            this.lblPrevDamperLabel.Name = "lblPrevDamperLabel";
            this.lblPrevDamperLabel.Size = new System.Drawing.Size(47, 13);
            this.lblPrevDamperLabel.TabIndex = 2;
            this.lblPrevDamperLabel.Text = "Damper:";
            // 
            // lblPrevMass
            // 
            this.lblPrevMass.BackColor = System.Drawing.Color.White;
            this.lblPrevMass.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPrevMass.Location = new System.Drawing.Point(88, 72);
            this.lblPrevMass.Name = "lblPrevMass";
            this.lblPrevMass.Size = new System.Drawing.Size(60, 15);
            this.lblPrevMass.TabIndex = 1;
            this.lblPrevMass.Text = "-0000.000";
            // 
            // lblPrevMassLabel
            // 
            this.lblPrevMassLabel.AutoSize = true;
            this.lblPrevMassLabel.Location = new System.Drawing.Point(16, 72);
            this.lblPrevMassLabel.Name = "lblPrevMassLabel";
            this.lblPrevMassLabel.Size = new System.Drawing.Size(35, 13);
            this.lblPrevMassLabel.TabIndex = 0;
            this.lblPrevMassLabel.Text = "Mass:";
            // 
            // lblMassGravityFinish
            // 
            this.lblMassGravityFinish.CaptionID = 4110;
            this.lblMassGravityFinish.Location = new System.Drawing.Point(100, 404);
            this.lblMassGravityFinish.Name = "lblMassGravityFinish";
            this.lblMassGravityFinish.Size = new System.Drawing.Size(368, 16);
            this.lblMassGravityFinish.TabIndex = 5;
            this.lblMassGravityFinish.Text = "Click Finish to save the new values or click Cancel";
            this.lblMassGravityFinish.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblImpedanceDefined
            // 
            this.lblImpedanceDefined.Location = new System.Drawing.Point(28, 40);
            this.lblImpedanceDefined.Name = "lblImpedanceDefined";
            this.lblImpedanceDefined.Size = new System.Drawing.Size(496, 24);
            this.lblImpedanceDefined.TabIndex = 0;
            this.lblImpedanceDefined.Text = "Impendance parameters have been successfully adjusted for axis xxx";
            this.lblImpedanceDefined.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabWizard
            // 
            this.tabWizard.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabWizard.Controls.Add(this.ultraTabPageControl2);
            this.tabWizard.Controls.Add(this.ultraTabPageControl3);
            this.tabWizard.Controls.Add(this.ultraTabPageControl4);
            this.tabWizard.Location = new System.Drawing.Point(8, 4);
            this.tabWizard.Name = "tabWizard";
            this.tabWizard.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabWizard.Size = new System.Drawing.Size(572, 444);
            this.tabWizard.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.tabWizard.TabIndex = 33;
            ultraTab1.Key = "Step2";
            ultraTab1.TabPage = this.ultraTabPageControl2;
            ultraTab1.Text = "Step2";
            ultraTab2.Key = "Step3";
            ultraTab2.TabPage = this.ultraTabPageControl3;
            ultraTab2.Text = "Step3";
            ultraTab3.Key = "Finish";
            ultraTab3.TabPage = this.ultraTabPageControl4;
            ultraTab3.Text = "Finish";
            this.tabWizard.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(572, 444);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(548, 328);
            // 
            // btnTeach
            // 
            this.btnTeach.CaptionID = 1645;
            this.btnTeach.Enabled = false;
            this.btnTeach.Location = new System.Drawing.Point(388, 460);
            this.btnTeach.Name = "btnTeach";
            this.btnTeach.Size = new System.Drawing.Size(80, 24);
            this.btnTeach.TabIndex = 3;
            this.btnTeach.Text = "Teach...";
            this.btnTeach.UseVisualStyleBackColor = true;
            this.btnTeach.Click += new System.EventHandler(this.btnTeach_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(80, 460);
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
            this.btnPrevious.Location = new System.Drawing.Point(196, 460);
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
            this.btnNext.Location = new System.Drawing.Point(292, 460);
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
            this.btnFinish.Location = new System.Drawing.Point(484, 460);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(80, 24);
            this.btnFinish.TabIndex = 4;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Interval = 200;
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // frmImpedanceWizard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(577, 493);
            this.Controls.Add(this.tabWizard);
            this.Controls.Add(this.btnTeach);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnFinish);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImpedanceWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Impedance Wizard";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmImpedanceWizard_HelpButtonClicked);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImpedanceWizard_FormClosed);
            this.Load += new System.EventHandler(this.frmImpedanceWizard_Load);
            this.Shown += new System.EventHandler(this.frmImpedanceWizard_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmImpedanceWizard_HelpRequested);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.gboxStep1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStep2)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.gboxStep2.ResumeLayout(false);
            this.gboxResponse.ResumeLayout(false);
            this.gboxResponse.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbResponse)).EndInit();
            this.gboxTargetForce.ResumeLayout(false);
            this.gboxTargetForce.PerformLayout();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.gboxFinish.ResumeLayout(false);
            this.gboxNew.ResumeLayout(false);
            this.gboxNew.PerformLayout();
            this.gboxPrevious.ResumeLayout(false);
            this.gboxPrevious.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabWizard)).EndInit();
            this.tabWizard.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabWizard;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private beldaNor.ecGroupBox gboxStep1;
        private beldaNor.ecLabel lblStep1;
        private beldaNor.ecPictureBox picStep2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private beldaNor.ecGroupBox gboxStep2;
        private beldaNor.ecLabel lblStep3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private beldaNor.ecGroupBox gboxFinish;
        private beldaNor.ecLabel lblMassGravityFinish;
        private beldaNor.ecLabel lblImpedanceDefined;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private beldaNor.ecButton btnTeach;
        private beldaNor.ecButton btnCancel;
        private beldaNor.ecButton btnPrevious;
        private beldaNor.ecButton btnNext;
        private beldaNor.ecButton btnFinish;
        private beldaNor.ecGroupBox gboxTargetForce;
        private beldaNor.ecLabel lblForce;
        private beldaNor.ecComboBox cmbTargetAxis;
        private beldaNor.ecLabel lblTargetAxis;
        private beldaNor.ecGraph graphActual;
        private beldaNor.ecTextBox txtValue;
        private beldaNor.ecTextBox txtSpring;
        private beldaNor.ecLabel lblSpring;
        private beldaNor.ecGroupBox gboxResponse;
        private beldaNor.ecLabel lblStability;
        private beldaNor.ecLabel lblResponse;
        private beldaNor.ecLabel lblDamper;
        private beldaNor.ecLabel lblDamperLabel;
        private beldaNor.ecLabel lblMass;
        private beldaNor.ecLabel lblMassLabel;
        private System.Windows.Forms.TrackBar tbResponse;
        private beldaNor.ecButton btnExecute;
        private beldaNor.ecGraph graphIdeal;
        private beldaNor.ecLabel lblForceUnits;
        private beldaNor.ecLabel lblSpringUnits;
        private beldaNor.ecLabel lblDamperUnits;
        private beldaNor.ecLabel lblMassUnits;
        private System.Windows.Forms.Timer tmrUpdate;
        private beldaNor.ecGroupBox gboxNew;
        private beldaNor.ecGroupBox gboxPrevious;
        private beldaNor.ecLabel lblPrevTarget;
        private beldaNor.ecLabel lblPrevTargetLabel;
        private beldaNor.ecLabel lblPrevSpring;
        private beldaNor.ecLabel lblPrevSpringLabel;
        private beldaNor.ecLabel lblPrevDamper;
        private beldaNor.ecLabel lblPrevDamperLabel;
        private beldaNor.ecLabel lblPrevMass;
        private beldaNor.ecLabel lblPrevMassLabel;
        private beldaNor.ecLabel lblNewTarget;
        private beldaNor.ecLabel lblNewTargetLabel;
        private beldaNor.ecLabel lblNewSpring;
        private beldaNor.ecLabel lblNewSpringLabel;
        private beldaNor.ecLabel lblNewDamper;
        private beldaNor.ecLabel lblNewDamperLabel;
        private beldaNor.ecLabel lblNewMass;
        private beldaNor.ecLabel lblNewMassLabel;
        private beldaNor.ecLabel lblPrevSpringUnits;
        private beldaNor.ecLabel lblPrevDamperUnits;
        private beldaNor.ecLabel lblPrevMassUnits;
        private beldaNor.ecLabel lblPrevTargetUnits;
        private beldaNor.ecLabel lblNewSpringUnits;
        private beldaNor.ecLabel lblNewDamperUnits;
        private beldaNor.ecLabel lblNewMassUnits;
        private beldaNor.ecLabel lblNewTargetUnits;
        private beldaNor.ecLabel lblTool;
        private beldaNor.ecComboBox cmbTool;
    }
}

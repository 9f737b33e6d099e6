/*
 * Lays out and wires the robot calibration, offset, amplifier, encoder, I/O and EtherNet/IP tab
 * pages.
 */
namespace beldaTo {
    internal partial class frmSysConfig : System.Windows.Forms.Form {
        private void InitializeComponentPart3() {
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSysConfig));
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance93 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance94 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance96 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance98 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance113 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance114 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance117 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance118 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance119 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance120 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance121 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance122 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance123 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance124 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance125 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance126 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance127 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance128 = new Infragistics.Win.Appearance();
            // 
            // gboxRobotCal
            // 
            this.gboxRobotCal.Controls.Add(this.dgRobotCal);
            this.gboxRobotCal.Controls.Add(this.btnCalibrate);
            this.gboxRobotCal.Controls.Add(this.cmbJointToCal);
            this.gboxRobotCal.Controls.Add(this.lblJointToCal);
            this.gboxRobotCal.Controls.Add(this.lblRobotCalMsg);
            this.gboxRobotCal.Location = new System.Drawing.Point(4, 4);
            this.gboxRobotCal.Name = "gboxRobotCal";
            this.gboxRobotCal.Size = new System.Drawing.Size(340, 320);
            this.gboxRobotCal.TabIndex = 0;
            this.gboxRobotCal.TabStop = false;
            this.gboxRobotCal.Text = "Robot Calibration";
            // 
            // btnSaveCal
            // 
            this.btnSaveCal.CaptionID = 2908;
            this.btnSaveCal.Location = new System.Drawing.Point(188, 272);
            this.btnSaveCal.Name = "btnSaveCal";
            this.btnSaveCal.Size = new System.Drawing.Size(96, 24);
            this.btnSaveCal.TabIndex = 6;
            this.btnSaveCal.Text = "&Save Cal...";
            this.btnSaveCal.UseVisualStyleBackColor = true;
            this.btnSaveCal.Click += new System.EventHandler(this.btnSaveCal_Click);
            // 
            // btnLoadCal
            // 
            this.btnLoadCal.CaptionID = 2907;
            this.btnLoadCal.Location = new System.Drawing.Point(52, 272);
            this.btnLoadCal.Name = "btnLoadCal";
            this.btnLoadCal.Size = new System.Drawing.Size(96, 24);
            this.btnLoadCal.TabIndex = 5;
            this.btnLoadCal.Text = "&Load Cal...";
            this.btnLoadCal.UseVisualStyleBackColor = true;
            this.btnLoadCal.Click += new System.EventHandler(this.btnLoadCal_Click);
            // 
            // lblCalplsHofsUnits
            // 
            this.lblCalplsHofsUnits.CaptionID = 225;
            this.lblCalplsHofsUnits.Location = new System.Drawing.Point(20, 96);
            this.lblCalplsHofsUnits.Name = "lblCalplsHofsUnits";
            this.lblCalplsHofsUnits.Size = new System.Drawing.Size(296, 20);
            this.lblCalplsHofsUnits.TabIndex = 7;
            this.lblCalplsHofsUnits.Text = "Values are in encoder pulses";
            this.lblCalplsHofsUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgRobotCal
            // 
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            appearance21.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgRobotCal.DisplayLayout.Appearance = appearance21;
            this.dgRobotCal.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgRobotCal.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance22.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance22.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance22.BorderColor = System.Drawing.SystemColors.Window;
            this.dgRobotCal.DisplayLayout.GroupByBox.Appearance = appearance22;
            appearance23.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgRobotCal.DisplayLayout.GroupByBox.BandLabelAppearance = appearance23;
            this.dgRobotCal.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgRobotCal.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance24.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance24.BackColor2 = System.Drawing.SystemColors.Control;
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance24.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgRobotCal.DisplayLayout.GroupByBox.PromptAppearance = appearance24;
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            appearance25.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgRobotCal.DisplayLayout.Override.ActiveCellAppearance = appearance25;
            appearance26.BackColor = System.Drawing.SystemColors.Highlight;
            appearance26.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgRobotCal.DisplayLayout.Override.ActiveRowAppearance = appearance26;
            this.dgRobotCal.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgRobotCal.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance27.BackColor = System.Drawing.SystemColors.Window;
            this.dgRobotCal.DisplayLayout.Override.CardAreaAppearance = appearance27;
            appearance28.BorderColor = System.Drawing.Color.Silver;
            appearance28.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgRobotCal.DisplayLayout.Override.CellAppearance = appearance28;
            this.dgRobotCal.DisplayLayout.Override.CellPadding = 0;
            appearance29.BackColor = System.Drawing.SystemColors.Control;
            appearance29.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance29.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance29.BorderColor = System.Drawing.SystemColors.Window;
            this.dgRobotCal.DisplayLayout.Override.GroupByRowAppearance = appearance29;
            appearance30.TextHAlignAsString = "Left";
            this.dgRobotCal.DisplayLayout.Override.HeaderAppearance = appearance30;
            this.dgRobotCal.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance37.BackColor = System.Drawing.SystemColors.Window;
            appearance37.BorderColor = System.Drawing.Color.Silver;
            this.dgRobotCal.DisplayLayout.Override.RowAppearance = appearance37;
            appearance38.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgRobotCal.DisplayLayout.Override.TemplateAddRowAppearance = appearance38;
            this.dgRobotCal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgRobotCal.Location = new System.Drawing.Point(52, 120);
            this.dgRobotCal.Name = "dgRobotCal";
            this.dgRobotCal.Size = new System.Drawing.Size(233, 128);
            this.dgRobotCal.TabIndex = 4;
            this.dgRobotCal.Text = "ultraGrid2";
            this.dgRobotCal.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.dgRobotCal.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgRobotCal_CellChange);
            this.dgRobotCal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgRobotCal_KeyPress);
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.CaptionID = 819;
            this.btnCalibrate.Location = new System.Drawing.Point(204, 62);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new System.Drawing.Size(80, 24);
            this.btnCalibrate.TabIndex = 3;
            this.btnCalibrate.Text = "&Calibrate...";
            this.btnCalibrate.UseVisualStyleBackColor = true;
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // cmbJointToCal
            // 
            this.cmbJointToCal.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbJointToCal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbJointToCal.FormattingEnabled = true;
            this.cmbJointToCal.IgnoreSelectionChange = false;
            this.cmbJointToCal.Location = new System.Drawing.Point(140, 64);
            this.cmbJointToCal.Name = "cmbJointToCal";
            this.cmbJointToCal.Size = new System.Drawing.Size(44, 21);
            this.cmbJointToCal.TabIndex = 2;
            // 
            // lblJointToCal
            // 
            this.lblJointToCal.AutoSize = true;
            this.lblJointToCal.CaptionID = 818;
            this.lblJointToCal.Location = new System.Drawing.Point(48, 68);
            this.lblJointToCal.Name = "lblJointToCal";
            this.lblJointToCal.Size = new System.Drawing.Size(92, 13);
            this.lblJointToCal.TabIndex = 1;
            this.lblJointToCal.Text = "&Joint To Calibrate:";
            // 
            // lblRobotCalMsg
            // 
            this.lblRobotCalMsg.CaptionID = 817;
            this.lblRobotCalMsg.ForeColor = System.Drawing.Color.Red;
            this.lblRobotCalMsg.Location = new System.Drawing.Point(20, 32);
            this.lblRobotCalMsg.Name = "lblRobotCalMsg";
            this.lblRobotCalMsg.Size = new System.Drawing.Size(296, 16);
            this.lblRobotCalMsg.TabIndex = 0;
            this.lblRobotCalMsg.Text = "Caution: Calibration may change point locations";
            this.lblRobotCalMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.gboxRobotJoint);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxRobotJoint
            // 
            this.gboxRobotJoint.CaptionID = 1594;
            this.gboxRobotJoint.Controls.Add(this.dgJoint);
            this.gboxRobotJoint.Location = new System.Drawing.Point(4, 4);
            this.gboxRobotJoint.Name = "gboxRobotJoint";
            this.gboxRobotJoint.Size = new System.Drawing.Size(340, 320);
            this.gboxRobotJoint.TabIndex = 0;
            this.gboxRobotJoint.TabStop = false;
            this.gboxRobotJoint.Text = "Joint 1";
            // 
            // dgJoint
            // 
            this.dgJoint.Enabled = true;
            this.dgJoint.Location = new System.Drawing.Point(40, 36);
            this.dgJoint.Name = "dgJoint";
            this.dgJoint.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("dgJoint.OcxState")));
            this.dgJoint.Size = new System.Drawing.Size(256, 259);
            this.dgJoint.TabIndex = 0;
            this.dgJoint.VerifyChoice += new AxPropGrid70._DPropGridEvents_VerifyChoiceEventHandler(this.dgJoint_VerifyChoice);
            this.dgJoint.BtnClick += new AxPropGrid70._DPropGridEvents_BtnClickEventHandler(this.dgJoint_BtnClick);
            this.dgJoint.LoadPropChoice += new AxPropGrid70._DPropGridEvents_LoadPropChoiceEventHandler(this.dgJoint_LoadPropChoice);
            this.dgJoint.KeyPressEvent += new AxPropGrid70._DPropGridEvents_KeyPressEventHandler(this.dgJoint_KeyPressEvent);
            this.dgJoint.ClickEvent += new System.EventHandler(this.dgJoint_ClickEvent);
            this.dgJoint.DblClick += new System.EventHandler(this.dgJoint_DblClick);
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.gboxRobotMcofs);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxRobotMcofs
            // 
            this.gboxRobotMcofs.CaptionID = 1595;
            this.gboxRobotMcofs.Controls.Add(this.txtJ6Mcofs);
            this.gboxRobotMcofs.Controls.Add(this.lblJ6Mcofs);
            this.gboxRobotMcofs.Controls.Add(this.txtJ5Mcofs);
            this.gboxRobotMcofs.Controls.Add(this.lblJ5Mcofs);
            this.gboxRobotMcofs.Controls.Add(this.txtJ4Mcofs);
            this.gboxRobotMcofs.Controls.Add(this.lblJ4Mcofs);
            this.gboxRobotMcofs.Controls.Add(this.txtJ3Mcofs);
            this.gboxRobotMcofs.Controls.Add(this.lblJ3Mcofs);
            this.gboxRobotMcofs.Controls.Add(this.txtJ2Mcofs);
            this.gboxRobotMcofs.Controls.Add(this.lblJ2Mcofs);
            this.gboxRobotMcofs.Controls.Add(this.txtJ1Mcofs);
            this.gboxRobotMcofs.Controls.Add(this.lblJ1Mcofs);
            this.gboxRobotMcofs.Controls.Add(this.lblMcofsUnits);
            this.gboxRobotMcofs.Controls.Add(this.lblRobotMcofsMsg);
            this.gboxRobotMcofs.Location = new System.Drawing.Point(4, 4);
            this.gboxRobotMcofs.Name = "gboxRobotMcofs";
            this.gboxRobotMcofs.Size = new System.Drawing.Size(340, 320);
            this.gboxRobotMcofs.TabIndex = 0;
            this.gboxRobotMcofs.TabStop = false;
            this.gboxRobotMcofs.Text = "Robot Mcofs";
            // 
            // txtJ6Mcofs
            // 
            this.txtJ6Mcofs.IgnoreChange = false;
            this.txtJ6Mcofs.Location = new System.Drawing.Point(128, 276);
            this.txtJ6Mcofs.Name = "txtJ6Mcofs";
            this.txtJ6Mcofs.Size = new System.Drawing.Size(100, 20);
            this.txtJ6Mcofs.TabIndex = 13;
            this.txtJ6Mcofs.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblJ6Mcofs
            // 
            this.lblJ6Mcofs.AutoSize = true;
            this.lblJ6Mcofs.Location = new System.Drawing.Point(100, 280);
            this.lblJ6Mcofs.Name = "lblJ6Mcofs";
            this.lblJ6Mcofs.Size = new System.Drawing.Size(21, 13);
            this.lblJ6Mcofs.TabIndex = 12;
            this.lblJ6Mcofs.Text = "J&6:";
            // 
            // txtJ5Mcofs
            // 
            this.txtJ5Mcofs.IgnoreChange = false;
            this.txtJ5Mcofs.Location = new System.Drawing.Point(128, 244);
            this.txtJ5Mcofs.Name = "txtJ5Mcofs";
            this.txtJ5Mcofs.Size = new System.Drawing.Size(100, 20);
            this.txtJ5Mcofs.TabIndex = 11;
            this.txtJ5Mcofs.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblJ5Mcofs
            // 
            this.lblJ5Mcofs.AutoSize = true;
            this.lblJ5Mcofs.Location = new System.Drawing.Point(100, 248);
            this.lblJ5Mcofs.Name = "lblJ5Mcofs";
            this.lblJ5Mcofs.Size = new System.Drawing.Size(21, 13);
            this.lblJ5Mcofs.TabIndex = 10;
            this.lblJ5Mcofs.Text = "J&5:";
            // 
            // txtJ4Mcofs
            // 
            this.txtJ4Mcofs.IgnoreChange = false;
            this.txtJ4Mcofs.Location = new System.Drawing.Point(128, 212);
            this.txtJ4Mcofs.Name = "txtJ4Mcofs";
            this.txtJ4Mcofs.Size = new System.Drawing.Size(100, 20);
            this.txtJ4Mcofs.TabIndex = 9;
            this.txtJ4Mcofs.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblJ4Mcofs
            // 
            this.lblJ4Mcofs.AutoSize = true;
            this.lblJ4Mcofs.Location = new System.Drawing.Point(100, 216);
            this.lblJ4Mcofs.Name = "lblJ4Mcofs";
            this.lblJ4Mcofs.Size = new System.Drawing.Size(21, 13);
            this.lblJ4Mcofs.TabIndex = 8;
            this.lblJ4Mcofs.Text = "J&4:";
            // 
            // txtJ3Mcofs
            // 
            this.txtJ3Mcofs.IgnoreChange = false;
            this.txtJ3Mcofs.Location = new System.Drawing.Point(128, 180);
            this.txtJ3Mcofs.Name = "txtJ3Mcofs";
            this.txtJ3Mcofs.Size = new System.Drawing.Size(100, 20);
            this.txtJ3Mcofs.TabIndex = 7;
            this.txtJ3Mcofs.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblJ3Mcofs
            // 
            this.lblJ3Mcofs.AutoSize = true;
            this.lblJ3Mcofs.Location = new System.Drawing.Point(100, 184);
            this.lblJ3Mcofs.Name = "lblJ3Mcofs";
            this.lblJ3Mcofs.Size = new System.Drawing.Size(21, 13);
            this.lblJ3Mcofs.TabIndex = 6;
            this.lblJ3Mcofs.Text = "J&3:";
            // 
            // txtJ2Mcofs
            // 
            this.txtJ2Mcofs.IgnoreChange = false;
            this.txtJ2Mcofs.Location = new System.Drawing.Point(128, 148);
            this.txtJ2Mcofs.Name = "txtJ2Mcofs";
            this.txtJ2Mcofs.Size = new System.Drawing.Size(100, 20);
            this.txtJ2Mcofs.TabIndex = 5;
            this.txtJ2Mcofs.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblJ2Mcofs
            // 
            this.lblJ2Mcofs.AutoSize = true;
            this.lblJ2Mcofs.Location = new System.Drawing.Point(100, 152);
            this.lblJ2Mcofs.Name = "lblJ2Mcofs";
            this.lblJ2Mcofs.Size = new System.Drawing.Size(21, 13);
            this.lblJ2Mcofs.TabIndex = 4;
            this.lblJ2Mcofs.Text = "J&2:";
            // 
            // txtJ1Mcofs
            // 
            this.txtJ1Mcofs.IgnoreChange = false;
            this.txtJ1Mcofs.Location = new System.Drawing.Point(128, 116);
            this.txtJ1Mcofs.Name = "txtJ1Mcofs";
            this.txtJ1Mcofs.Size = new System.Drawing.Size(100, 20);
            this.txtJ1Mcofs.TabIndex = 3;
            this.txtJ1Mcofs.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblJ1Mcofs
            // 
            this.lblJ1Mcofs.AutoSize = true;
            this.lblJ1Mcofs.Location = new System.Drawing.Point(100, 120);
            this.lblJ1Mcofs.Name = "lblJ1Mcofs";
            this.lblJ1Mcofs.Size = new System.Drawing.Size(21, 13);
            this.lblJ1Mcofs.TabIndex = 2;
            this.lblJ1Mcofs.Text = "J&1:";
            // 
            // lblMcofsUnits
            // 
            this.lblMcofsUnits.CaptionID = 225;
            this.lblMcofsUnits.Location = new System.Drawing.Point(84, 84);
            this.lblMcofsUnits.Name = "lblMcofsUnits";
            this.lblMcofsUnits.Size = new System.Drawing.Size(168, 20);
            this.lblMcofsUnits.TabIndex = 1;
            this.lblMcofsUnits.Text = "Values are in encoder pulses";
            this.lblMcofsUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRobotMcofsMsg
            // 
            this.lblRobotMcofsMsg.CaptionID = 826;
            this.lblRobotMcofsMsg.ForeColor = System.Drawing.Color.Red;
            this.lblRobotMcofsMsg.Location = new System.Drawing.Point(24, 28);
            this.lblRobotMcofsMsg.Name = "lblRobotMcofsMsg";
            this.lblRobotMcofsMsg.Size = new System.Drawing.Size(288, 44);
            this.lblRobotMcofsMsg.TabIndex = 0;
            this.lblRobotMcofsMsg.Text = "Caution: Changing Mcofs will change point locations";
            this.lblRobotMcofsMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.gboxRobotAmps);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxRobotAmps
            // 
            this.gboxRobotAmps.Controls.Add(this.dgRobotAmps);
            this.gboxRobotAmps.Location = new System.Drawing.Point(4, 4);
            this.gboxRobotAmps.Name = "gboxRobotAmps";
            this.gboxRobotAmps.Size = new System.Drawing.Size(340, 320);
            this.gboxRobotAmps.TabIndex = 0;
            this.gboxRobotAmps.TabStop = false;
            this.gboxRobotAmps.Text = "Robot Amplifiers";
            // 
            // dgRobotAmps
            // 
            appearance41.BackColor = System.Drawing.SystemColors.Window;
            appearance41.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgRobotAmps.DisplayLayout.Appearance = appearance41;
            this.dgRobotAmps.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgRobotAmps.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance42.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance42.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance42.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance42.BorderColor = System.Drawing.SystemColors.Window;
            this.dgRobotAmps.DisplayLayout.GroupByBox.Appearance = appearance42;
            appearance43.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgRobotAmps.DisplayLayout.GroupByBox.BandLabelAppearance = appearance43;
            this.dgRobotAmps.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgRobotAmps.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance44.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance44.BackColor2 = System.Drawing.SystemColors.Control;
            appearance44.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance44.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgRobotAmps.DisplayLayout.GroupByBox.PromptAppearance = appearance44;
            appearance45.BackColor = System.Drawing.SystemColors.Window;
            appearance45.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgRobotAmps.DisplayLayout.Override.ActiveCellAppearance = appearance45;
            appearance46.BackColor = System.Drawing.SystemColors.Highlight;
            appearance46.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgRobotAmps.DisplayLayout.Override.ActiveRowAppearance = appearance46;
            this.dgRobotAmps.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgRobotAmps.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance47.BackColor = System.Drawing.SystemColors.Window;
            this.dgRobotAmps.DisplayLayout.Override.CardAreaAppearance = appearance47;
            appearance48.BorderColor = System.Drawing.Color.Silver;
            appearance48.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgRobotAmps.DisplayLayout.Override.CellAppearance = appearance48;
            this.dgRobotAmps.DisplayLayout.Override.CellPadding = 0;
            appearance49.BackColor = System.Drawing.SystemColors.Control;
            appearance49.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance49.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance49.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance49.BorderColor = System.Drawing.SystemColors.Window;
            this.dgRobotAmps.DisplayLayout.Override.GroupByRowAppearance = appearance49;
            appearance50.TextHAlignAsString = "Left";
            this.dgRobotAmps.DisplayLayout.Override.HeaderAppearance = appearance50;
            this.dgRobotAmps.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance51.BackColor = System.Drawing.SystemColors.Window;
            appearance51.BorderColor = System.Drawing.Color.Silver;
            this.dgRobotAmps.DisplayLayout.Override.RowAppearance = appearance51;
            appearance52.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgRobotAmps.DisplayLayout.Override.TemplateAddRowAppearance = appearance52;
            this.dgRobotAmps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgRobotAmps.Location = new System.Drawing.Point(44, 84);
            this.dgRobotAmps.Name = "dgRobotAmps";
            this.dgRobotAmps.Size = new System.Drawing.Size(248, 180);
            this.dgRobotAmps.TabIndex = 0;
            this.dgRobotAmps.Text = "ultraGrid2";
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Controls.Add(this.gboxConveyorEncoders);
            this.ultraTabPageControl8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxConveyorEncoders
            // 
            this.gboxConveyorEncoders.CaptionID = 2235;
            this.gboxConveyorEncoders.Controls.Add(this.dgConveyorEncoders);
            this.gboxConveyorEncoders.Location = new System.Drawing.Point(4, 4);
            this.gboxConveyorEncoders.Name = "gboxConveyorEncoders";
            this.gboxConveyorEncoders.Size = new System.Drawing.Size(340, 320);
            this.gboxConveyorEncoders.TabIndex = 0;
            this.gboxConveyorEncoders.TabStop = false;
            this.gboxConveyorEncoders.Text = "Conveyor Encoders";
            // 
            // dgConveyorEncoders
            // 
            appearance89.BackColor = System.Drawing.SystemColors.Window;
            appearance89.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgConveyorEncoders.DisplayLayout.Appearance = appearance89;
            this.dgConveyorEncoders.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgConveyorEncoders.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance90.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance90.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance90.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance90.BorderColor = System.Drawing.SystemColors.Window;
            this.dgConveyorEncoders.DisplayLayout.GroupByBox.Appearance = appearance90;
            appearance91.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgConveyorEncoders.DisplayLayout.GroupByBox.BandLabelAppearance = appearance91;
            this.dgConveyorEncoders.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgConveyorEncoders.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance92.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance92.BackColor2 = System.Drawing.SystemColors.Control;
            appearance92.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance92.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgConveyorEncoders.DisplayLayout.GroupByBox.PromptAppearance = appearance92;
            appearance93.BackColor = System.Drawing.SystemColors.Window;
            appearance93.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgConveyorEncoders.DisplayLayout.Override.ActiveCellAppearance = appearance93;
            appearance94.BackColor = System.Drawing.SystemColors.Highlight;
            appearance94.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgConveyorEncoders.DisplayLayout.Override.ActiveRowAppearance = appearance94;
            this.dgConveyorEncoders.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgConveyorEncoders.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance95.BackColor = System.Drawing.SystemColors.Window;
            this.dgConveyorEncoders.DisplayLayout.Override.CardAreaAppearance = appearance95;
            appearance96.BorderColor = System.Drawing.Color.Silver;
            appearance96.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgConveyorEncoders.DisplayLayout.Override.CellAppearance = appearance96;
            this.dgConveyorEncoders.DisplayLayout.Override.CellPadding = 0;
            appearance97.BackColor = System.Drawing.SystemColors.Control;
            appearance97.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance97.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance97.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance97.BorderColor = System.Drawing.SystemColors.Window;
            this.dgConveyorEncoders.DisplayLayout.Override.GroupByRowAppearance = appearance97;
            appearance98.TextHAlignAsString = "Left";
            this.dgConveyorEncoders.DisplayLayout.Override.HeaderAppearance = appearance98;
            this.dgConveyorEncoders.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance113.BackColor = System.Drawing.SystemColors.Window;
            appearance113.BorderColor = System.Drawing.Color.Silver;
            this.dgConveyorEncoders.DisplayLayout.Override.RowAppearance = appearance113;
            appearance114.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgConveyorEncoders.DisplayLayout.Override.TemplateAddRowAppearance = appearance114;
            this.dgConveyorEncoders.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgConveyorEncoders.Location = new System.Drawing.Point(44, 96);
            this.dgConveyorEncoders.Name = "dgConveyorEncoders";
            this.dgConveyorEncoders.Size = new System.Drawing.Size(248, 128);
            this.dgConveyorEncoders.TabIndex = 5;
            this.dgConveyorEncoders.Text = "ultraGrid2";
            this.dgConveyorEncoders.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.dgConveyorEncoders.AfterRowActivate += new System.EventHandler(this.dgConveyorEncoders_AfterRowActivate);
            // 
            // ultraTabPageControl10
            // 
            this.ultraTabPageControl10.Controls.Add(this.gboxStandardIO);
            this.ultraTabPageControl10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl10.Name = "ultraTabPageControl10";
            this.ultraTabPageControl10.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxStandardIO
            // 
            this.gboxStandardIO.CaptionID = 1607;
            this.gboxStandardIO.Controls.Add(this.dgStandardIO);
            this.gboxStandardIO.Location = new System.Drawing.Point(4, 4);
            this.gboxStandardIO.Name = "gboxStandardIO";
            this.gboxStandardIO.Size = new System.Drawing.Size(340, 320);
            this.gboxStandardIO.TabIndex = 0;
            this.gboxStandardIO.TabStop = false;
            this.gboxStandardIO.Text = "Inputs / Outputs";
            // 
            // dgStandardIO
            // 
            appearance117.BackColor = System.Drawing.SystemColors.Window;
            appearance117.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgStandardIO.DisplayLayout.Appearance = appearance117;
            this.dgStandardIO.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgStandardIO.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance118.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance118.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance118.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance118.BorderColor = System.Drawing.SystemColors.Window;
            this.dgStandardIO.DisplayLayout.GroupByBox.Appearance = appearance118;
            appearance119.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgStandardIO.DisplayLayout.GroupByBox.BandLabelAppearance = appearance119;
            this.dgStandardIO.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgStandardIO.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance120.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance120.BackColor2 = System.Drawing.SystemColors.Control;
            appearance120.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance120.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgStandardIO.DisplayLayout.GroupByBox.PromptAppearance = appearance120;
            appearance121.BackColor = System.Drawing.SystemColors.Window;
            appearance121.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgStandardIO.DisplayLayout.Override.ActiveCellAppearance = appearance121;
            appearance122.BackColor = System.Drawing.SystemColors.Highlight;
            appearance122.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgStandardIO.DisplayLayout.Override.ActiveRowAppearance = appearance122;
            this.dgStandardIO.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgStandardIO.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance123.BackColor = System.Drawing.SystemColors.Window;
            this.dgStandardIO.DisplayLayout.Override.CardAreaAppearance = appearance123;
            appearance124.BorderColor = System.Drawing.Color.Silver;
            appearance124.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgStandardIO.DisplayLayout.Override.CellAppearance = appearance124;
            this.dgStandardIO.DisplayLayout.Override.CellPadding = 0;
            appearance125.BackColor = System.Drawing.SystemColors.Control;
            appearance125.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance125.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance125.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance125.BorderColor = System.Drawing.SystemColors.Window;
            this.dgStandardIO.DisplayLayout.Override.GroupByRowAppearance = appearance125;
            appearance126.TextHAlignAsString = "Left";
            this.dgStandardIO.DisplayLayout.Override.HeaderAppearance = appearance126;
            this.dgStandardIO.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance127.BackColor = System.Drawing.SystemColors.Window;
            appearance127.BorderColor = System.Drawing.Color.Silver;
            this.dgStandardIO.DisplayLayout.Override.RowAppearance = appearance127;
            appearance128.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgStandardIO.DisplayLayout.Override.TemplateAddRowAppearance = appearance128;
            this.dgStandardIO.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgStandardIO.Location = new System.Drawing.Point(18, 28);
            this.dgStandardIO.Name = "dgStandardIO";
            this.dgStandardIO.Size = new System.Drawing.Size(304, 276);
            this.dgStandardIO.TabIndex = 0;
            this.dgStandardIO.Text = "ultraGrid2";
            // 
            // ultraTabPageControl11
            // 
            this.ultraTabPageControl11.Controls.Add(this.gboxEthernetIP);
            this.ultraTabPageControl11.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl11.Name = "ultraTabPageControl11";
            this.ultraTabPageControl11.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxEthernetIP
            // 
            this.gboxEthernetIP.Controls.Add(this.txtEnetIPDNS2);
            this.gboxEthernetIP.Controls.Add(this.lblEnetIPDNS2);
            this.gboxEthernetIP.Controls.Add(this.lblEnetIPAddressConfig);
            this.gboxEthernetIP.Controls.Add(this.optEnetIPStatic);
            this.gboxEthernetIP.Controls.Add(this.optEnetIPDHCP);
            this.gboxEthernetIP.Controls.Add(this.txtEnetIPGateway);
            this.gboxEthernetIP.Controls.Add(this.lblEnetIPGateway);
            this.gboxEthernetIP.Controls.Add(this.txtEnetIPMask);
            this.gboxEthernetIP.Controls.Add(this.lblEnetIPMask);
            this.gboxEthernetIP.Controls.Add(this.txtEnetIPAddress);
            this.gboxEthernetIP.Controls.Add(this.lblEnetIPAddress);
            this.gboxEthernetIP.Controls.Add(this.lblEnetIPMacAddress);
            this.gboxEthernetIP.Controls.Add(this.lblEnetIPMacAddressLabel);
            this.gboxEthernetIP.Controls.Add(this.lblEnetIPMillisecs);
            this.gboxEthernetIP.Controls.Add(this.txtEnetIPTimeout);
            this.gboxEthernetIP.Controls.Add(this.lblEnetIPTimeout);
            this.gboxEthernetIP.Controls.Add(this.txtEnetIPDNS1);
            this.gboxEthernetIP.Controls.Add(this.lblEnetIPDNS1);
            this.gboxEthernetIP.Controls.Add(this.txtEnetIPDomainName);
            this.gboxEthernetIP.Controls.Add(this.lblEnetIPDomainName);
            this.gboxEthernetIP.Controls.Add(this.txtEnetIPHostName);
            this.gboxEthernetIP.Controls.Add(this.lblEnetIPHostName);
            this.gboxEthernetIP.Location = new System.Drawing.Point(4, 4);
            this.gboxEthernetIP.Name = "gboxEthernetIP";
            this.gboxEthernetIP.Size = new System.Drawing.Size(340, 320);
            this.gboxEthernetIP.TabIndex = 0;
            this.gboxEthernetIP.TabStop = false;
            this.gboxEthernetIP.Text = "EtherNet/IP";
            // 
            // txtEnetIPDNS2
            // 
            this.txtEnetIPDNS2.IgnoreChange = false;
            this.txtEnetIPDNS2.Location = new System.Drawing.Point(128, 128);
            this.txtEnetIPDNS2.MaxLength = 15;
            this.txtEnetIPDNS2.Name = "txtEnetIPDNS2";
            this.txtEnetIPDNS2.Size = new System.Drawing.Size(124, 20);
            this.txtEnetIPDNS2.TabIndex = 9;
            this.txtEnetIPDNS2.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtEnetIPDNS2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            // 
            // lblEnetIPDNS2
            // 
            this.lblEnetIPDNS2.AutoSize = true;
            this.lblEnetIPDNS2.CaptionID = 3137;
            this.lblEnetIPDNS2.Location = new System.Drawing.Point(40, 132);
            this.lblEnetIPDNS2.Name = "lblEnetIPDNS2";
            this.lblEnetIPDNS2.Size = new System.Drawing.Size(87, 13);
        }
    }
}

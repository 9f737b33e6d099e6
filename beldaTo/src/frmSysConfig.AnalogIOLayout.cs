/*
 * Sets positions, sizes, captions and change handlers for controls on several configuration tab
 * pages.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


using System.Runtime.Serialization.Formatters.Soap;

namespace beldaTo
{
	internal partial class frmSysConfig : System.Windows.Forms.Form
	{
		private void InitializeComponentPart8()
		{
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.gboxVirtualController.TabStop = false;
            this.gboxVirtualController.Text = "Virtual Controller Simulation";
            // 
            // lblPerformUnits
            // 
            this.lblPerformUnits.AutoSize = true;
            this.lblPerformUnits.Location = new System.Drawing.Point(184, 36);
            this.lblPerformUnits.Name = "lblPerformUnits";
            this.lblPerformUnits.Size = new System.Drawing.Size(20, 13);
            this.lblPerformUnits.TabIndex = 2;
            this.lblPerformUnits.Text = "ms";
            // 
            // lblPosPrecUnits
            // 
            this.lblPosPrecUnits.AutoSize = true;
            this.lblPosPrecUnits.Location = new System.Drawing.Point(184, 68);
            this.lblPosPrecUnits.Name = "lblPosPrecUnits";
            this.lblPosPrecUnits.Size = new System.Drawing.Size(20, 13);
            this.lblPosPrecUnits.TabIndex = 5;
            this.lblPosPrecUnits.Text = "ms";
            // 
            // txtPerformance
            // 
            this.txtPerformance.IgnoreChange = false;
            this.txtPerformance.Location = new System.Drawing.Point(136, 32);
            this.txtPerformance.MaxLength = 5;
            this.txtPerformance.Name = "txtPerformance";
            this.txtPerformance.Size = new System.Drawing.Size(40, 20);
            this.txtPerformance.TabIndex = 1;
            this.txtPerformance.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblPerformance
            // 
            this.lblPerformance.AutoSize = true;
            this.lblPerformance.CaptionID = 3683;
            this.lblPerformance.Location = new System.Drawing.Point(36, 36);
            this.lblPerformance.Name = "lblPerformance";
            this.lblPerformance.Size = new System.Drawing.Size(70, 13);
            this.lblPerformance.TabIndex = 0;
            this.lblPerformance.Text = "&Performance:";
            // 
            // txtPositionPrecision
            // 
            this.txtPositionPrecision.IgnoreChange = false;
            this.txtPositionPrecision.Location = new System.Drawing.Point(136, 64);
            this.txtPositionPrecision.MaxLength = 5;
            this.txtPositionPrecision.Name = "txtPositionPrecision";
            this.txtPositionPrecision.Size = new System.Drawing.Size(40, 20);
            this.txtPositionPrecision.TabIndex = 4;
            this.txtPositionPrecision.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblPositionPrecision
            // 
            this.lblPositionPrecision.AutoSize = true;
            this.lblPositionPrecision.CaptionID = 3684;
            this.lblPositionPrecision.Location = new System.Drawing.Point(36, 68);
            this.lblPositionPrecision.Name = "lblPositionPrecision";
            this.lblPositionPrecision.Size = new System.Drawing.Size(93, 13);
            this.lblPositionPrecision.TabIndex = 3;
            this.lblPositionPrecision.Text = "P&osition Precision:";
            // 
            // ultraTabPageControl38
            // 
            this.ultraTabPageControl38.Controls.Add(this.gboxRemoteRS232);
            this.ultraTabPageControl38.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl38.Name = "ultraTabPageControl38";
            this.ultraTabPageControl38.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxRemoteRS232
            // 
            this.gboxRemoteRS232.CaptionID = 459;
            this.gboxRemoteRS232.Controls.Add(this.chkRemoteRS232MonitorOnly);
            this.gboxRemoteRS232.Controls.Add(this.cmbRemoteRS232Port);
            this.gboxRemoteRS232.Controls.Add(this.btnRemoteRS232Password);
            this.gboxRemoteRS232.Controls.Add(this.lblRemoteRS232Password);
            this.gboxRemoteRS232.Controls.Add(this.lblRemoteRS232Port);
            this.gboxRemoteRS232.Location = new System.Drawing.Point(4, 4);
            this.gboxRemoteRS232.Name = "gboxRemoteRS232";
            this.gboxRemoteRS232.Size = new System.Drawing.Size(340, 320);
            this.gboxRemoteRS232.TabIndex = 1;
            this.gboxRemoteRS232.TabStop = false;
            this.gboxRemoteRS232.Text = "Remote RS232";
            // 
            // chkRemoteRS232MonitorOnly
            // 
            this.chkRemoteRS232MonitorOnly.AutoSize = true;
            this.chkRemoteRS232MonitorOnly.CaptionID = 465;
            this.chkRemoteRS232MonitorOnly.IgnoreChange = false;
            this.chkRemoteRS232MonitorOnly.Location = new System.Drawing.Point(104, 144);
            this.chkRemoteRS232MonitorOnly.Name = "chkRemoteRS232MonitorOnly";
            this.chkRemoteRS232MonitorOnly.Size = new System.Drawing.Size(133, 17);
            this.chkRemoteRS232MonitorOnly.TabIndex = 4;
            this.chkRemoteRS232MonitorOnly.Text = "&Use only for monitoring";
            this.chkRemoteRS232MonitorOnly.UseVisualStyleBackColor = true;
            this.chkRemoteRS232MonitorOnly.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // cmbRemoteRS232Port
            // 
            this.cmbRemoteRS232Port.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRemoteRS232Port.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRemoteRS232Port.FormattingEnabled = true;
            this.cmbRemoteRS232Port.IgnoreSelectionChange = false;
            this.cmbRemoteRS232Port.Location = new System.Drawing.Point(168, 60);
            this.cmbRemoteRS232Port.Name = "cmbRemoteRS232Port";
            this.cmbRemoteRS232Port.Size = new System.Drawing.Size(40, 21);
            this.cmbRemoteRS232Port.TabIndex = 1;
            this.cmbRemoteRS232Port.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            // 
            // btnRemoteRS232Password
            // 
            this.btnRemoteRS232Password.CaptionID = 1629;
            this.btnRemoteRS232Password.Location = new System.Drawing.Point(168, 100);
            this.btnRemoteRS232Password.Name = "btnRemoteRS232Password";
            this.btnRemoteRS232Password.Size = new System.Drawing.Size(80, 24);
            this.btnRemoteRS232Password.TabIndex = 3;
            this.btnRemoteRS232Password.Text = "&Change...";
            this.btnRemoteRS232Password.UseVisualStyleBackColor = true;
            this.btnRemoteRS232Password.Click += new System.EventHandler(this.btnRemoteRS232Password_Click);
            // 
            // lblRemoteRS232Password
            // 
            this.lblRemoteRS232Password.CaptionID = 464;
            this.lblRemoteRS232Password.Location = new System.Drawing.Point(100, 104);
            this.lblRemoteRS232Password.Name = "lblRemoteRS232Password";
            this.lblRemoteRS232Password.Size = new System.Drawing.Size(60, 12);
            this.lblRemoteRS232Password.TabIndex = 2;
            this.lblRemoteRS232Password.Text = "Password:";
            // 
            // lblRemoteRS232Port
            // 
            this.lblRemoteRS232Port.AutoSize = true;
            this.lblRemoteRS232Port.CaptionID = 463;
            this.lblRemoteRS232Port.Location = new System.Drawing.Point(100, 64);
            this.lblRemoteRS232Port.Name = "lblRemoteRS232Port";
            this.lblRemoteRS232Port.Size = new System.Drawing.Size(29, 13);
            this.lblRemoteRS232Port.TabIndex = 0;
            this.lblRemoteRS232Port.Text = "&Port:";
            // 
            // ultraTabPageControl39
            // 
            this.ultraTabPageControl39.Controls.Add(this.gboxVisGeneral);
            this.ultraTabPageControl39.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl39.Name = "ultraTabPageControl39";
            this.ultraTabPageControl39.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxVisGeneral
            // 
            this.gboxVisGeneral.CaptionID = 3739;
            this.gboxVisGeneral.Controls.Add(this.lblCameras);
            this.gboxVisGeneral.Controls.Add(this.gboxPCVision);
            this.gboxVisGeneral.Controls.Add(this.dgCameras);
            this.gboxVisGeneral.Location = new System.Drawing.Point(4, 4);
            this.gboxVisGeneral.Name = "gboxVisGeneral";
            this.gboxVisGeneral.Size = new System.Drawing.Size(340, 320);
            this.gboxVisGeneral.TabIndex = 0;
            this.gboxVisGeneral.TabStop = false;
            this.gboxVisGeneral.Text = "Vision: General";
            // 
            // lblCameras
            // 
            this.lblCameras.AutoSize = true;
            this.lblCameras.CaptionID = 3741;
            this.lblCameras.Location = new System.Drawing.Point(20, 144);
            this.lblCameras.Name = "lblCameras";
            this.lblCameras.Size = new System.Drawing.Size(51, 13);
            this.lblCameras.TabIndex = 5;
            this.lblCameras.Text = "Cameras:";
            // 
            // gboxPCVision
            // 
            this.gboxPCVision.CaptionID = 1677;
            this.gboxPCVision.Controls.Add(this.cmbVisProcThreads);
            this.gboxPCVision.Controls.Add(this.lblVisProcThreads);
            this.gboxPCVision.Location = new System.Drawing.Point(24, 36);
            this.gboxPCVision.Name = "gboxPCVision";
            this.gboxPCVision.Size = new System.Drawing.Size(288, 92);
            this.gboxPCVision.TabIndex = 4;
            this.gboxPCVision.TabStop = false;
            this.gboxPCVision.Text = "PC Vision";
            // 
            // cmbVisProcThreads
            // 
            this.cmbVisProcThreads.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbVisProcThreads.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVisProcThreads.FormattingEnabled = true;
            this.cmbVisProcThreads.IgnoreSelectionChange = false;
            this.cmbVisProcThreads.Location = new System.Drawing.Point(164, 40);
            this.cmbVisProcThreads.Name = "cmbVisProcThreads";
            this.cmbVisProcThreads.Size = new System.Drawing.Size(52, 21);
            this.cmbVisProcThreads.TabIndex = 1;
            this.cmbVisProcThreads.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblVisProcThreads
            // 
            this.lblVisProcThreads.AutoSize = true;
            this.lblVisProcThreads.CaptionID = 3740;
            this.lblVisProcThreads.Location = new System.Drawing.Point(52, 36);
            this.lblVisProcThreads.Name = "lblVisProcThreads";
            this.lblVisProcThreads.Size = new System.Drawing.Size(104, 26);
            this.lblVisProcThreads.TabIndex = 0;
            this.lblVisProcThreads.Text = "Number of\r\nProcessing Threads:";
            // 
            // dgCameras
            // 
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgCameras.DisplayLayout.Appearance = appearance17;
            this.dgCameras.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgCameras.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance18.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance18.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance18.BorderColor = System.Drawing.SystemColors.Window;
            this.dgCameras.DisplayLayout.GroupByBox.Appearance = appearance18;
            appearance19.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgCameras.DisplayLayout.GroupByBox.BandLabelAppearance = appearance19;
            this.dgCameras.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgCameras.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance20.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance20.BackColor2 = System.Drawing.SystemColors.Control;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance20.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgCameras.DisplayLayout.GroupByBox.PromptAppearance = appearance20;
            appearance22.BackColor = System.Drawing.SystemColors.Window;
            appearance22.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgCameras.DisplayLayout.Override.ActiveCellAppearance = appearance22;
            appearance11.BackColor = System.Drawing.SystemColors.Highlight;
            appearance11.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgCameras.DisplayLayout.Override.ActiveRowAppearance = appearance11;
            this.dgCameras.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgCameras.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            this.dgCameras.DisplayLayout.Override.CardAreaAppearance = appearance23;
            appearance13.BorderColor = System.Drawing.Color.Silver;
            appearance13.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgCameras.DisplayLayout.Override.CellAppearance = appearance13;
            this.dgCameras.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.dgCameras.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance27.TextHAlignAsString = "Left";
            this.dgCameras.DisplayLayout.Override.HeaderAppearance = appearance27;
            this.dgCameras.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            appearance21.BorderColor = System.Drawing.Color.Silver;
            this.dgCameras.DisplayLayout.Override.RowAppearance = appearance21;
            appearance28.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgCameras.DisplayLayout.Override.TemplateAddRowAppearance = appearance28;
            this.dgCameras.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgCameras.Location = new System.Drawing.Point(20, 160);
            this.dgCameras.Name = "dgCameras";
            this.dgCameras.Size = new System.Drawing.Size(296, 122);
            this.dgCameras.TabIndex = 3;
            this.dgCameras.Text = "ultraGrid2";
            this.dgCameras.AfterRowActivate += new System.EventHandler(this.dgCameras_AfterRowActivate);
            this.dgCameras.DoubleClick += new System.EventHandler(this.dgCameras_DoubleClick);
            // 
            // ultraTabPageControl40
            // 
            this.ultraTabPageControl40.Controls.Add(this.gboxForceSenseIF);
            this.ultraTabPageControl40.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl40.Name = "ultraTabPageControl40";
            this.ultraTabPageControl40.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxForceSenseIF
            // 
            this.gboxForceSenseIF.Controls.Add(this.chkFSEnabled);
            this.gboxForceSenseIF.Controls.Add(this.txtFSDescription);
            this.gboxForceSenseIF.Controls.Add(this.cmbFSRobot);
            this.gboxForceSenseIF.Controls.Add(this.txtFSName);
            this.gboxForceSenseIF.Controls.Add(this.lblFSEnabled);
            this.gboxForceSenseIF.Controls.Add(this.lblFSDescription);
            this.gboxForceSenseIF.Controls.Add(this.lblFSRobot);
            this.gboxForceSenseIF.Controls.Add(this.lblFSName);
            this.gboxForceSenseIF.Controls.Add(this.lblFSSerial);
            this.gboxForceSenseIF.Controls.Add(this.lblFSSerialLabel);
            this.gboxForceSenseIF.Location = new System.Drawing.Point(4, 4);
            this.gboxForceSenseIF.Name = "gboxForceSenseIF";
            this.gboxForceSenseIF.Size = new System.Drawing.Size(340, 320);
            this.gboxForceSenseIF.TabIndex = 0;
            this.gboxForceSenseIF.TabStop = false;
            this.gboxForceSenseIF.Text = "Force Sensor I/F Unit: Sensor 1";
            // 
            // chkFSEnabled
            // 
            this.chkFSEnabled.AutoSize = true;
            this.chkFSEnabled.IgnoreChange = false;
            this.chkFSEnabled.Location = new System.Drawing.Point(92, 64);
            this.chkFSEnabled.Name = "chkFSEnabled";
            this.chkFSEnabled.Size = new System.Drawing.Size(15, 14);
            this.chkFSEnabled.TabIndex = 3;
            this.chkFSEnabled.UseVisualStyleBackColor = true;
            this.chkFSEnabled.CheckedChanged += new System.EventHandler(this.chkFSEnabled_CheckedChanged);
            // 
            // txtFSDescription
            // 
            this.txtFSDescription.IgnoreChange = false;
            this.txtFSDescription.Location = new System.Drawing.Point(92, 164);
            this.txtFSDescription.MaxLength = 255;
            this.txtFSDescription.Multiline = true;
            this.txtFSDescription.Name = "txtFSDescription";
            this.txtFSDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtFSDescription.Size = new System.Drawing.Size(216, 140);
            this.txtFSDescription.TabIndex = 9;
            this.txtFSDescription.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtFSDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFSDescription_KeyPress);
            // 
            // cmbFSRobot
            // 
            this.cmbFSRobot.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFSRobot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFSRobot.FormattingEnabled = true;
            this.cmbFSRobot.IgnoreSelectionChange = false;
            this.cmbFSRobot.Location = new System.Drawing.Point(92, 128);
            this.cmbFSRobot.Name = "cmbFSRobot";
            this.cmbFSRobot.Size = new System.Drawing.Size(56, 21);
            this.cmbFSRobot.TabIndex = 7;
            this.cmbFSRobot.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            // 
            // txtFSName
            // 
            this.txtFSName.IgnoreChange = false;
            this.txtFSName.Location = new System.Drawing.Point(92, 92);
            this.txtFSName.MaxLength = 32;
            this.txtFSName.Name = "txtFSName";
            this.txtFSName.Size = new System.Drawing.Size(216, 20);
            this.txtFSName.TabIndex = 5;
            this.txtFSName.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtFSName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFSName_KeyPress);
            // 
            // lblFSEnabled
            // 
            this.lblFSEnabled.AutoSize = true;
            this.lblFSEnabled.CaptionID = 4073;
            this.lblFSEnabled.Location = new System.Drawing.Point(28, 64);
            this.lblFSEnabled.Name = "lblFSEnabled";
            this.lblFSEnabled.Size = new System.Drawing.Size(49, 13);
            this.lblFSEnabled.TabIndex = 2;
            this.lblFSEnabled.Text = "Enabled:";
            // 
            // lblFSDescription
            // 
            this.lblFSDescription.AutoSize = true;
            this.lblFSDescription.CaptionID = 4072;
            this.lblFSDescription.Location = new System.Drawing.Point(28, 164);
            this.lblFSDescription.Name = "lblFSDescription";
            this.lblFSDescription.Size = new System.Drawing.Size(63, 13);
            this.lblFSDescription.TabIndex = 8;
            this.lblFSDescription.Text = "Description:";
            // 
            // lblFSRobot
            // 
            this.lblFSRobot.AutoSize = true;
            this.lblFSRobot.CaptionID = 4071;
            this.lblFSRobot.Location = new System.Drawing.Point(28, 132);
            this.lblFSRobot.Name = "lblFSRobot";
            this.lblFSRobot.Size = new System.Drawing.Size(39, 13);
            this.lblFSRobot.TabIndex = 6;
            this.lblFSRobot.Text = "Robot:";
            // 
            // lblFSName
            // 
            this.lblFSName.AutoSize = true;
            this.lblFSName.CaptionID = 4070;
            this.lblFSName.Location = new System.Drawing.Point(28, 96);
            this.lblFSName.Name = "lblFSName";
            this.lblFSName.Size = new System.Drawing.Size(38, 13);
            this.lblFSName.TabIndex = 4;
            this.lblFSName.Text = "Name:";
            // 
            // lblFSSerial
            // 
            this.lblFSSerial.AutoSize = true;
            this.lblFSSerial.Location = new System.Drawing.Point(88, 32);
            this.lblFSSerial.Name = "lblFSSerial";
            this.lblFSSerial.Size = new System.Drawing.Size(43, 13);
            this.lblFSSerial.TabIndex = 1;
            this.lblFSSerial.Text = "123456";
            // 
            // lblFSSerialLabel
            // 
            this.lblFSSerialLabel.AutoSize = true;
            this.lblFSSerialLabel.CaptionID = 4055;
            this.lblFSSerialLabel.Location = new System.Drawing.Point(28, 32);
            this.lblFSSerialLabel.Name = "lblFSSerialLabel";
            this.lblFSSerialLabel.Size = new System.Drawing.Size(46, 13);
            this.lblFSSerialLabel.TabIndex = 0;
            this.lblFSSerialLabel.Text = "Serial #:";
            // 
            // ultraTabPageControl41
            // 
            this.ultraTabPageControl41.Controls.Add(this.gboxAnalogIO);
            this.ultraTabPageControl41.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl41.Name = "ultraTabPageControl41";
            this.ultraTabPageControl41.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxAnalogIO
            // 
            this.gboxAnalogIO.CaptionID = 5037;
            this.gboxAnalogIO.Controls.Add(this.panAnalogIO);
            this.gboxAnalogIO.Location = new System.Drawing.Point(4, 4);
            this.gboxAnalogIO.Name = "gboxAnalogIO";
            this.gboxAnalogIO.Size = new System.Drawing.Size(340, 320);
            this.gboxAnalogIO.TabIndex = 0;
            this.gboxAnalogIO.TabStop = false;
            this.gboxAnalogIO.Text = "Analog I/O";
            // 
            // panAnalogIO
            // 
            this.panAnalogIO.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panAnalogIO.Controls.Add(this.dgAnalogIO2);
            this.panAnalogIO.Controls.Add(this.dgAnalogIO1);
            this.panAnalogIO.Location = new System.Drawing.Point(20, 44);
            this.panAnalogIO.Name = "panAnalogIO";
            this.panAnalogIO.Size = new System.Drawing.Size(296, 176);
            this.panAnalogIO.TabIndex = 2;
            // 
            // dgAnalogIO2
            // 
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgAnalogIO2.DisplayLayout.Appearance = appearance4;
            this.dgAnalogIO2.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgAnalogIO2.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance5.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance5.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance5.BorderColor = System.Drawing.SystemColors.Window;
            this.dgAnalogIO2.DisplayLayout.GroupByBox.Appearance = appearance5;
            appearance6.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgAnalogIO2.DisplayLayout.GroupByBox.BandLabelAppearance = appearance6;
            this.dgAnalogIO2.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgAnalogIO2.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance2.BackColor2 = System.Drawing.SystemColors.Control;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgAnalogIO2.DisplayLayout.GroupByBox.PromptAppearance = appearance2;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgAnalogIO2.DisplayLayout.Override.ActiveCellAppearance = appearance8;
            appearance10.BackColor = System.Drawing.SystemColors.Highlight;
            appearance10.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgAnalogIO2.DisplayLayout.Override.ActiveRowAppearance = appearance10;
            this.dgAnalogIO2.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgAnalogIO2.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            this.dgAnalogIO2.DisplayLayout.Override.CardAreaAppearance = appearance12;
            appearance16.BorderColor = System.Drawing.Color.Silver;
            appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgAnalogIO2.DisplayLayout.Override.CellAppearance = appearance16;
            this.dgAnalogIO2.DisplayLayout.Override.CellPadding = 0;
            appearance14.BackColor = System.Drawing.SystemColors.Control;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.dgAnalogIO2.DisplayLayout.Override.GroupByRowAppearance = appearance14;
            appearance26.TextHAlignAsString = "Left";
            this.dgAnalogIO2.DisplayLayout.Override.HeaderAppearance = appearance26;
            this.dgAnalogIO2.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            appearance15.BorderColor = System.Drawing.Color.Silver;
            this.dgAnalogIO2.DisplayLayout.Override.RowAppearance = appearance15;
            appearance25.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgAnalogIO2.DisplayLayout.Override.TemplateAddRowAppearance = appearance25;
            this.dgAnalogIO2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgAnalogIO2.Location = new System.Drawing.Point(108, 0);
            this.dgAnalogIO2.Name = "dgAnalogIO2";
            this.dgAnalogIO2.Size = new System.Drawing.Size(184, 164);
            this.dgAnalogIO2.TabIndex = 2;
            this.dgAnalogIO2.Text = "ultraGrid2";
            this.dgAnalogIO2.AfterRowActivate += new System.EventHandler(this.dgAnalogIO2_AfterRowActivate);
            // 
            // dgAnalogIO1
            // 
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            appearance29.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgAnalogIO1.DisplayLayout.Appearance = appearance29;
            this.dgAnalogIO1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgAnalogIO1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance30.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance30.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance30.BorderColor = System.Drawing.SystemColors.Window;
            this.dgAnalogIO1.DisplayLayout.GroupByBox.Appearance = appearance30;
            appearance31.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgAnalogIO1.DisplayLayout.GroupByBox.BandLabelAppearance = appearance31;
            this.dgAnalogIO1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgAnalogIO1.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance32.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance32.BackColor2 = System.Drawing.SystemColors.Control;
            appearance32.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance32.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgAnalogIO1.DisplayLayout.GroupByBox.PromptAppearance = appearance32;
            appearance33.BackColor = System.Drawing.SystemColors.Window;
            appearance33.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgAnalogIO1.DisplayLayout.Override.ActiveCellAppearance = appearance33;
            appearance34.BackColor = System.Drawing.SystemColors.Highlight;
            appearance34.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgAnalogIO1.DisplayLayout.Override.ActiveRowAppearance = appearance34;
            this.dgAnalogIO1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgAnalogIO1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance35.BackColor = System.Drawing.SystemColors.Window;
            this.dgAnalogIO1.DisplayLayout.Override.CardAreaAppearance = appearance35;
            appearance36.BorderColor = System.Drawing.Color.Silver;
            appearance36.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgAnalogIO1.DisplayLayout.Override.CellAppearance = appearance36;
            this.dgAnalogIO1.DisplayLayout.Override.CellPadding = 0;
            appearance37.BackColor = System.Drawing.SystemColors.Control;
            appearance37.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance37.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance37.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance37.BorderColor = System.Drawing.SystemColors.Window;
            this.dgAnalogIO1.DisplayLayout.Override.GroupByRowAppearance = appearance37;
            appearance38.TextHAlignAsString = "Left";
            this.dgAnalogIO1.DisplayLayout.Override.HeaderAppearance = appearance38;
            this.dgAnalogIO1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance39.BackColor = System.Drawing.SystemColors.Window;
            appearance39.BorderColor = System.Drawing.Color.Silver;
            this.dgAnalogIO1.DisplayLayout.Override.RowAppearance = appearance39;
            appearance3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgAnalogIO1.DisplayLayout.Override.TemplateAddRowAppearance = appearance3;
            this.dgAnalogIO1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgAnalogIO1.Location = new System.Drawing.Point(0, 0);
            this.dgAnalogIO1.Name = "dgAnalogIO1";
            this.dgAnalogIO1.Size = new System.Drawing.Size(108, 164);
            this.dgAnalogIO1.TabIndex = 1;
            this.dgAnalogIO1.Text = "ultraGrid2";
            this.dgAnalogIO1.AfterRowActivate += new System.EventHandler(this.dgAnalogIO1_AfterRowActivate);
            // 
            // ultraTabPageControl42
            // 
            this.ultraTabPageControl42.Controls.Add(this.gboxPartFeeder);
            this.ultraTabPageControl42.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl42.Name = "ultraTabPageControl42";
            this.ultraTabPageControl42.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxPartFeeder
            // 
            this.gboxPartFeeder.Controls.Add(this.txtPFIPMask);
            this.gboxPartFeeder.Controls.Add(this.lblPFIPMask);
            this.gboxPartFeeder.Controls.Add(this.txtPFPort);
            this.gboxPartFeeder.Controls.Add(this.lblPFPort);
            this.gboxPartFeeder.Controls.Add(this.txtPFName);
            this.gboxPartFeeder.Controls.Add(this.lblPFName);
            this.gboxPartFeeder.Controls.Add(this.txtPFDesc);
            this.gboxPartFeeder.Controls.Add(this.lblPFDesc);
            this.gboxPartFeeder.Controls.Add(this.lblPFEnabled);
            this.gboxPartFeeder.Controls.Add(this.chkPFEnabled);
            this.gboxPartFeeder.Controls.Add(this.chkPFHopper);
            this.gboxPartFeeder.Controls.Add(this.chkPFBacklight);
            this.gboxPartFeeder.Controls.Add(this.txtPFIPAddress);
            this.gboxPartFeeder.Controls.Add(this.lblPFIPAddress);
            this.gboxPartFeeder.Controls.Add(this.cmbPFModel);
            this.gboxPartFeeder.Controls.Add(this.lblPFModel);
            this.gboxPartFeeder.Location = new System.Drawing.Point(4, 4);
            this.gboxPartFeeder.Name = "gboxPartFeeder";
            this.gboxPartFeeder.Size = new System.Drawing.Size(340, 320);
            this.gboxPartFeeder.TabIndex = 0;
            this.gboxPartFeeder.TabStop = false;
            this.gboxPartFeeder.Text = "Part Feeder 1";
            // 
            // txtPFIPMask
            // 
            this.txtPFIPMask.IgnoreChange = false;
            this.txtPFIPMask.Location = new System.Drawing.Point(108, 140);
            this.txtPFIPMask.Name = "txtPFIPMask";
            this.txtPFIPMask.Size = new System.Drawing.Size(108, 20);
            this.txtPFIPMask.TabIndex = 9;
            this.txtPFIPMask.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtPFIPMask.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            // 
            // lblPFIPMask
            // 
            this.lblPFIPMask.AutoSize = true;
            this.lblPFIPMask.CaptionID = 5751;
            this.lblPFIPMask.Location = new System.Drawing.Point(44, 144);
            this.lblPFIPMask.Name = "lblPFIPMask";
            this.lblPFIPMask.Size = new System.Drawing.Size(49, 13);
            this.lblPFIPMask.TabIndex = 8;
            this.lblPFIPMask.Text = "IP Mask:";
            // 
            // txtPFPort
            // 
            this.txtPFPort.IgnoreChange = false;
            this.txtPFPort.Location = new System.Drawing.Point(108, 172);
            this.txtPFPort.MaxLength = 5;
            this.txtPFPort.Name = "txtPFPort";
            this.txtPFPort.Size = new System.Drawing.Size(80, 20);
            this.txtPFPort.TabIndex = 11;
            this.txtPFPort.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtPFPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTCPIPPort_KeyPress);
            // 
            // lblPFPort
            // 
            this.lblPFPort.AutoSize = true;
            this.lblPFPort.CaptionID = 5752;
            this.lblPFPort.Location = new System.Drawing.Point(44, 176);
            this.lblPFPort.Name = "lblPFPort";
            this.lblPFPort.Size = new System.Drawing.Size(29, 13);
            this.lblPFPort.TabIndex = 10;
            this.lblPFPort.Text = "Port:";
            // 
            // txtPFName
            // 
            this.txtPFName.IgnoreChange = false;
            this.txtPFName.Location = new System.Drawing.Point(108, 76);
            this.txtPFName.MaxLength = 32;
            this.txtPFName.Name = "txtPFName";
            this.txtPFName.Size = new System.Drawing.Size(216, 20);
            this.txtPFName.TabIndex = 5;
            this.txtPFName.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtPFName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPFName_KeyPress);
            // 
            // lblPFName
            // 
            this.lblPFName.AutoSize = true;
            this.lblPFName.CaptionID = 5750;
            this.lblPFName.Location = new System.Drawing.Point(44, 80);
            this.lblPFName.Name = "lblPFName";
            this.lblPFName.Size = new System.Drawing.Size(38, 13);
            this.lblPFName.TabIndex = 4;
            this.lblPFName.Text = "Name:";
            // 
            // txtPFDesc
            // 
            this.txtPFDesc.IgnoreChange = false;
            this.txtPFDesc.Location = new System.Drawing.Point(112, 228);
            this.txtPFDesc.MaxLength = 255;
            this.txtPFDesc.Multiline = true;
            this.txtPFDesc.Name = "txtPFDesc";
            this.txtPFDesc.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtPFDesc.Size = new System.Drawing.Size(216, 84);
            this.txtPFDesc.TabIndex = 15;
            this.txtPFDesc.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtPFDesc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPFDesc_KeyPress);
            // 
            // lblPFDesc
            // 
            this.lblPFDesc.AutoSize = true;
            this.lblPFDesc.CaptionID = 4072;
            this.lblPFDesc.Location = new System.Drawing.Point(44, 228);
            this.lblPFDesc.Name = "lblPFDesc";
            this.lblPFDesc.Size = new System.Drawing.Size(63, 13);
            this.lblPFDesc.TabIndex = 14;
            this.lblPFDesc.Text = "Description:";
            // 
            // lblPFEnabled
            // 
            this.lblPFEnabled.AutoSize = true;
            this.lblPFEnabled.CaptionID = 5749;
            this.lblPFEnabled.Location = new System.Drawing.Point(44, 20);
            this.lblPFEnabled.Name = "lblPFEnabled";
            this.lblPFEnabled.Size = new System.Drawing.Size(49, 13);
            this.lblPFEnabled.TabIndex = 0;
            this.lblPFEnabled.Text = "Enabled:";
            // 
            // chkPFEnabled
            // 
            this.chkPFEnabled.AutoSize = true;
            this.chkPFEnabled.IgnoreChange = false;
            this.chkPFEnabled.Location = new System.Drawing.Point(108, 20);
            this.chkPFEnabled.Name = "chkPFEnabled";
            this.chkPFEnabled.Size = new System.Drawing.Size(15, 14);
            this.chkPFEnabled.TabIndex = 1;
            this.chkPFEnabled.UseVisualStyleBackColor = true;
            this.chkPFEnabled.CheckedChanged += new System.EventHandler(this.chkPFEnabled_CheckedChanged);
            // 
            // chkPFHopper
            // 
            this.chkPFHopper.AutoSize = true;
            this.chkPFHopper.CaptionID = 5754;
            this.chkPFHopper.IgnoreChange = false;
            this.chkPFHopper.Location = new System.Drawing.Point(172, 200);
            this.chkPFHopper.Name = "chkPFHopper";
            this.chkPFHopper.Size = new System.Drawing.Size(102, 17);
            this.chkPFHopper.TabIndex = 13;
            this.chkPFHopper.Text = "Hopper installed";
            this.chkPFHopper.UseVisualStyleBackColor = true;
            this.chkPFHopper.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // chkPFBacklight
            // 
            this.chkPFBacklight.AutoSize = true;
            this.chkPFBacklight.CaptionID = 5753;
            this.chkPFBacklight.IgnoreChange = false;
            this.chkPFBacklight.Location = new System.Drawing.Point(48, 200);
            this.chkPFBacklight.Name = "chkPFBacklight";
            this.chkPFBacklight.Size = new System.Drawing.Size(111, 17);
            this.chkPFBacklight.TabIndex = 12;
            this.chkPFBacklight.Text = "Backlight installed";
            this.chkPFBacklight.UseVisualStyleBackColor = true;
        }
    }
}

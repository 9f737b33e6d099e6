namespace beldaTo
{
    partial class frmSysConfig
    {
        private void InitializeComponentPart2()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            //
            // lblProjectNameLabel
            //            
            this.lblProjectNameLabel.Location = new System.Drawing.Point(48, 152);
            this.lblProjectNameLabel.Name = "lblProjectNameLabel";
            this.lblProjectNameLabel.Size = new System.Drawing.Size(74, 13);
            this.lblProjectNameLabel.TabIndex = 8;
            this.lblProjectNameLabel.Text = "Project Name:";
            // 
            // lblDateTimeLabel
            // 
            this.lblDateTimeLabel.AutoSize = true;
            this.lblDateTimeLabel.CaptionID = 1631;
            this.lblDateTimeLabel.Location = new System.Drawing.Point(48, 124);
            this.lblDateTimeLabel.Name = "lblDateTimeLabel";
            this.lblDateTimeLabel.Size = new System.Drawing.Size(67, 13);
            this.lblDateTimeLabel.TabIndex = 6;
            this.lblDateTimeLabel.Text = "Date / Time:";
            // 
            // lblMACAddressLabel
            // 
            this.lblMACAddressLabel.AutoSize = true;
            this.lblMACAddressLabel.CaptionID = 1621;
            this.lblMACAddressLabel.Location = new System.Drawing.Point(48, 72);
            this.lblMACAddressLabel.Name = "lblMACAddressLabel";
            this.lblMACAddressLabel.Size = new System.Drawing.Size(74, 13);
            this.lblMACAddressLabel.TabIndex = 2;
            this.lblMACAddressLabel.Text = "MAC Address:";
            // 
            // lblFirmwareLabel
            // 
            this.lblFirmwareLabel.AutoSize = true;
            this.lblFirmwareLabel.CaptionID = 1620;
            this.lblFirmwareLabel.Location = new System.Drawing.Point(48, 96);
            this.lblFirmwareLabel.Name = "lblFirmwareLabel";
            this.lblFirmwareLabel.Size = new System.Drawing.Size(90, 13);
            this.lblFirmwareLabel.TabIndex = 4;
            this.lblFirmwareLabel.Text = "Firmware Version:";
            // 
            // lblControllerSerialLabel
            // 
            this.lblControllerSerialLabel.AutoSize = true;
            this.lblControllerSerialLabel.CaptionID = 1619;
            this.lblControllerSerialLabel.Location = new System.Drawing.Point(48, 48);
            this.lblControllerSerialLabel.Name = "lblControllerSerialLabel";
            this.lblControllerSerialLabel.Size = new System.Drawing.Size(46, 13);
            this.lblControllerSerialLabel.TabIndex = 0;
            this.lblControllerSerialLabel.Text = "Serial #:";
            // 
            // ultraTabPageControl19
            // 
            this.ultraTabPageControl19.Controls.Add(this.gboxControllerConfig);
            this.ultraTabPageControl19.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl19.Name = "ultraTabPageControl19";
            this.ultraTabPageControl19.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxControllerConfig
            // 
            this.gboxControllerConfig.CaptionID = 2159;
            this.gboxControllerConfig.Controls.Add(this.btnChangeT2Password);
            this.gboxControllerConfig.Controls.Add(this.lblT2Password);
            this.gboxControllerConfig.Controls.Add(this.cmbUSBSpeed);
            this.gboxControllerConfig.Controls.Add(this.lblUSBSpeed);
            this.gboxControllerConfig.Controls.Add(this.txtGateway);
            this.gboxControllerConfig.Controls.Add(this.lblGateway);
            this.gboxControllerConfig.Controls.Add(this.btnChangePassword);
            this.gboxControllerConfig.Controls.Add(this.lblTPPassword);
            this.gboxControllerConfig.Controls.Add(this.cmbControlDevice);
            this.gboxControllerConfig.Controls.Add(this.lblControlDevice);
            this.gboxControllerConfig.Controls.Add(this.txtIPMask);
            this.gboxControllerConfig.Controls.Add(this.lblIPMask);
            this.gboxControllerConfig.Controls.Add(this.txtControllerName);
            this.gboxControllerConfig.Controls.Add(this.lblControllerName);
            this.gboxControllerConfig.Controls.Add(this.txtIPAddress);
            this.gboxControllerConfig.Controls.Add(this.lblIPAddress);
            this.gboxControllerConfig.Location = new System.Drawing.Point(4, 4);
            this.gboxControllerConfig.Name = "gboxControllerConfig";
            this.gboxControllerConfig.Size = new System.Drawing.Size(340, 320);
            this.gboxControllerConfig.TabIndex = 0;
            this.gboxControllerConfig.TabStop = false;
            this.gboxControllerConfig.Text = "Controller Configuration";
            // 
            // btnChangeT2Password
            // 
            this.btnChangeT2Password.CaptionID = 4215;
            this.btnChangeT2Password.Location = new System.Drawing.Point(160, 272);
            this.btnChangeT2Password.Name = "btnChangeT2Password";
            this.btnChangeT2Password.Size = new System.Drawing.Size(80, 24);
            this.btnChangeT2Password.TabIndex = 15;
            this.btnChangeT2Password.Text = "&Change...";
            this.btnChangeT2Password.UseVisualStyleBackColor = true;
            this.btnChangeT2Password.Click += new System.EventHandler(this.btnChangeT2Password_Click);
            // 
            // lblT2Password
            // 
            this.lblT2Password.CaptionID = 4214;
            this.lblT2Password.Location = new System.Drawing.Point(52, 276);
            this.lblT2Password.Name = "lblT2Password";
            this.lblT2Password.Size = new System.Drawing.Size(96, 20);
            this.lblT2Password.TabIndex = 14;
            this.lblT2Password.Text = "T&2 Password:";
            // 
            // cmbUSBSpeed
            // 
            this.cmbUSBSpeed.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbUSBSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUSBSpeed.FormattingEnabled = true;
            this.cmbUSBSpeed.IgnoreSelectionChange = false;
            this.cmbUSBSpeed.Location = new System.Drawing.Point(160, 168);
            this.cmbUSBSpeed.Name = "cmbUSBSpeed";
            this.cmbUSBSpeed.Size = new System.Drawing.Size(108, 21);
            this.cmbUSBSpeed.TabIndex = 9;
            this.cmbUSBSpeed.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblUSBSpeed
            // 
            this.lblUSBSpeed.CaptionID = 1673;
            this.lblUSBSpeed.Location = new System.Drawing.Point(52, 172);
            this.lblUSBSpeed.Name = "lblUSBSpeed";
            this.lblUSBSpeed.Size = new System.Drawing.Size(104, 16);
            this.lblUSBSpeed.TabIndex = 8;
            this.lblUSBSpeed.Text = "&USB Speed:";
            // 
            // txtGateway
            // 
            this.txtGateway.IgnoreChange = false;
            this.txtGateway.Location = new System.Drawing.Point(160, 136);
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(108, 20);
            this.txtGateway.TabIndex = 7;
            this.txtGateway.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtGateway.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            // 
            // lblGateway
            // 
            this.lblGateway.AutoSize = true;
            this.lblGateway.CaptionID = 2951;
            this.lblGateway.CausesValidation = false;
            this.lblGateway.Location = new System.Drawing.Point(52, 140);
            this.lblGateway.Name = "lblGateway";
            this.lblGateway.Size = new System.Drawing.Size(65, 13);
            this.lblGateway.TabIndex = 6;
            this.lblGateway.Text = "IP &Gateway:";
            // 
            // btnChangePassword
            // 
            this.btnChangePassword.CaptionID = 1629;
            this.btnChangePassword.Location = new System.Drawing.Point(160, 236);
            this.btnChangePassword.Name = "btnChangePassword";
            this.btnChangePassword.Size = new System.Drawing.Size(80, 24);
            this.btnChangePassword.TabIndex = 13;
            this.btnChangePassword.Text = "&Change...";
            this.btnChangePassword.UseVisualStyleBackColor = true;
            this.btnChangePassword.Click += new System.EventHandler(this.btnChangePassword_Click);
            // 
            // lblTPPassword
            // 
            this.lblTPPassword.CaptionID = 1628;
            this.lblTPPassword.Location = new System.Drawing.Point(52, 240);
            this.lblTPPassword.Name = "lblTPPassword";
            this.lblTPPassword.Size = new System.Drawing.Size(96, 16);
            this.lblTPPassword.TabIndex = 12;
            this.lblTPPassword.Text = "&TP Password:";
            // 
            // cmbControlDevice
            // 
            this.cmbControlDevice.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbControlDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbControlDevice.FormattingEnabled = true;
            this.cmbControlDevice.IgnoreSelectionChange = false;
            this.cmbControlDevice.Location = new System.Drawing.Point(160, 200);
            this.cmbControlDevice.Name = "cmbControlDevice";
            this.cmbControlDevice.Size = new System.Drawing.Size(108, 21);
            this.cmbControlDevice.TabIndex = 11;
            this.cmbControlDevice.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblControlDevice
            // 
            this.lblControlDevice.CaptionID = 1625;
            this.lblControlDevice.Location = new System.Drawing.Point(52, 204);
            this.lblControlDevice.Name = "lblControlDevice";
            this.lblControlDevice.Size = new System.Drawing.Size(104, 16);
            this.lblControlDevice.TabIndex = 10;
            this.lblControlDevice.Text = "C&ontrol Device:";
            // 
            // txtIPMask
            // 
            this.txtIPMask.IgnoreChange = false;
            this.txtIPMask.Location = new System.Drawing.Point(160, 104);
            this.txtIPMask.Name = "txtIPMask";
            this.txtIPMask.Size = new System.Drawing.Size(108, 20);
            this.txtIPMask.TabIndex = 5;
            this.txtIPMask.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtIPMask.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            // 
            // lblIPMask
            // 
            this.lblIPMask.AutoSize = true;
            this.lblIPMask.CaptionID = 1623;
            this.lblIPMask.Location = new System.Drawing.Point(52, 108);
            this.lblIPMask.Name = "lblIPMask";
            this.lblIPMask.Size = new System.Drawing.Size(49, 13);
            this.lblIPMask.TabIndex = 4;
            this.lblIPMask.Text = "IP &Mask:";
            // 
            // txtControllerName
            // 
            this.txtControllerName.IgnoreChange = false;
            this.txtControllerName.Location = new System.Drawing.Point(160, 40);
            this.txtControllerName.MaxLength = 16;
            this.txtControllerName.Name = "txtControllerName";
            this.txtControllerName.Size = new System.Drawing.Size(108, 20);
            this.txtControllerName.TabIndex = 1;
            this.txtControllerName.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblControllerName
            // 
            this.lblControllerName.AutoSize = true;
            this.lblControllerName.CaptionID = 1624;
            this.lblControllerName.Location = new System.Drawing.Point(52, 44);
            this.lblControllerName.Name = "lblControllerName";
            this.lblControllerName.Size = new System.Drawing.Size(38, 13);
            this.lblControllerName.TabIndex = 0;
            this.lblControllerName.Text = "&Name:";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.IgnoreChange = false;
            this.txtIPAddress.Location = new System.Drawing.Point(160, 72);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(108, 20);
            this.txtIPAddress.TabIndex = 3;
            this.txtIPAddress.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtIPAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.CaptionID = 1622;
            this.lblIPAddress.Location = new System.Drawing.Point(52, 76);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(61, 13);
            this.lblIPAddress.TabIndex = 2;
            this.lblIPAddress.Text = "IP A&ddress:";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.gboxControllerPrefs);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxControllerPrefs
            // 
            this.gboxControllerPrefs.CaptionID = 1590;
            this.gboxControllerPrefs.Controls.Add(this.cmbReserveAPITasks);
            this.gboxControllerPrefs.Controls.Add(this.lblReserveAPITasks);
            this.gboxControllerPrefs.Controls.Add(this.chkListControllerPrefs);
            this.gboxControllerPrefs.Location = new System.Drawing.Point(4, 4);
            this.gboxControllerPrefs.Name = "gboxControllerPrefs";
            this.gboxControllerPrefs.Size = new System.Drawing.Size(340, 320);
            this.gboxControllerPrefs.TabIndex = 0;
            this.gboxControllerPrefs.TabStop = false;
            this.gboxControllerPrefs.Text = "Controller Preferences";
            // 
            // cmbReserveAPITasks
            // 
            this.cmbReserveAPITasks.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbReserveAPITasks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReserveAPITasks.FormattingEnabled = true;
            this.cmbReserveAPITasks.IgnoreSelectionChange = false;
            this.cmbReserveAPITasks.Location = new System.Drawing.Point(148, 280);
            this.cmbReserveAPITasks.Name = "cmbReserveAPITasks";
            this.cmbReserveAPITasks.Size = new System.Drawing.Size(48, 21);
            this.cmbReserveAPITasks.TabIndex = 2;
            this.cmbReserveAPITasks.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblReserveAPITasks
            // 
            this.lblReserveAPITasks.AutoSize = true;
            this.lblReserveAPITasks.CaptionID = 3892;
            this.lblReserveAPITasks.Location = new System.Drawing.Point(24, 284);
            this.lblReserveAPITasks.Name = "lblReserveAPITasks";
            this.lblReserveAPITasks.Size = new System.Drawing.Size(119, 13);
            this.lblReserveAPITasks.TabIndex = 1;
            this.lblReserveAPITasks.Text = "Reserved tasks for API:";
            // 
            // chkListControllerPrefs
            // 
            this.chkListControllerPrefs.CheckOnClick = true;
            this.chkListControllerPrefs.FormattingEnabled = true;
            this.chkListControllerPrefs.IgnoreChange = false;
            this.chkListControllerPrefs.Location = new System.Drawing.Point(24, 40);
            this.chkListControllerPrefs.Name = "chkListControllerPrefs";
            this.chkListControllerPrefs.Size = new System.Drawing.Size(292, 229);
            this.chkListControllerPrefs.TabIndex = 0;
            this.chkListControllerPrefs.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkListControllerPrefs_ItemCheck);
            // 
            // ultraTabPageControl15
            // 
            this.ultraTabPageControl15.Controls.Add(this.gboxDriveUnit);
            this.ultraTabPageControl15.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl15.Name = "ultraTabPageControl15";
            this.ultraTabPageControl15.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxDriveUnit
            // 
            this.gboxDriveUnit.Controls.Add(this.dgDriveUnit);
            this.gboxDriveUnit.Location = new System.Drawing.Point(4, 4);
            this.gboxDriveUnit.Name = "gboxDriveUnit";
            this.gboxDriveUnit.Size = new System.Drawing.Size(340, 320);
            this.gboxDriveUnit.TabIndex = 0;
            this.gboxDriveUnit.TabStop = false;
            this.gboxDriveUnit.Text = "Drive Unit: CU";
            // 
            // dgDriveUnit
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgDriveUnit.DisplayLayout.Appearance = appearance1;
            this.dgDriveUnit.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgDriveUnit.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.dgDriveUnit.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgDriveUnit.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.dgDriveUnit.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgDriveUnit.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgDriveUnit.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgDriveUnit.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgDriveUnit.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.dgDriveUnit.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgDriveUnit.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.dgDriveUnit.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgDriveUnit.DisplayLayout.Override.CellAppearance = appearance8;
            this.dgDriveUnit.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.dgDriveUnit.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.dgDriveUnit.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.dgDriveUnit.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.dgDriveUnit.DisplayLayout.Override.RowAppearance = appearance11;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgDriveUnit.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.dgDriveUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgDriveUnit.Location = new System.Drawing.Point(48, 84);
            this.dgDriveUnit.Name = "dgDriveUnit";
            this.dgDriveUnit.Size = new System.Drawing.Size(237, 122);
            this.dgDriveUnit.TabIndex = 1;
            this.dgDriveUnit.Text = "ultraGrid2";
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.gboxRobotModel);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxRobotModel
            // 
            this.gboxRobotModel.Controls.Add(this.lblRobotMaxPayloadLabel);
            this.gboxRobotModel.Controls.Add(this.lblRobotMaxPayload);
            this.gboxRobotModel.Controls.Add(this.lblRobotModel);
            this.gboxRobotModel.Controls.Add(this.lblRobotLengthLabel3);
            this.gboxRobotModel.Controls.Add(this.lblRobotLength3);
            this.gboxRobotModel.Controls.Add(this.lblRobotLengthLabel2);
            this.gboxRobotModel.Controls.Add(this.lblRobotLength2);
            this.gboxRobotModel.Controls.Add(this.lblRobotLengthLabel1);
            this.gboxRobotModel.Controls.Add(this.lblRobotTypeLabel);
            this.gboxRobotModel.Controls.Add(this.lblRobotLength1);
            this.gboxRobotModel.Controls.Add(this.lblRobotType);
            this.gboxRobotModel.Controls.Add(this.picRobot);
            this.gboxRobotModel.Controls.Add(this.lblRobotModelLabel);
            this.gboxRobotModel.Location = new System.Drawing.Point(4, 4);
            this.gboxRobotModel.Name = "gboxRobotModel";
            this.gboxRobotModel.Size = new System.Drawing.Size(340, 320);
            this.gboxRobotModel.TabIndex = 0;
            this.gboxRobotModel.TabStop = false;
            this.gboxRobotModel.Text = "Robot Model";
            // 
            // lblRobotMaxPayloadLabel
            // 
            this.lblRobotMaxPayloadLabel.AutoSize = true;
            this.lblRobotMaxPayloadLabel.CaptionID = 1679;
            this.lblRobotMaxPayloadLabel.Location = new System.Drawing.Point(100, 136);
            this.lblRobotMaxPayloadLabel.Name = "lblRobotMaxPayloadLabel";
            this.lblRobotMaxPayloadLabel.Size = new System.Drawing.Size(70, 13);
            this.lblRobotMaxPayloadLabel.TabIndex = 15;
            this.lblRobotMaxPayloadLabel.Text = "Max payload:";
            // 
            // lblRobotMaxPayload
            // 
            this.lblRobotMaxPayload.AutoSize = true;
            this.lblRobotMaxPayload.Location = new System.Drawing.Point(184, 136);
            this.lblRobotMaxPayload.Name = "lblRobotMaxPayload";
            this.lblRobotMaxPayload.Size = new System.Drawing.Size(44, 13);
            this.lblRobotMaxPayload.TabIndex = 16;
            this.lblRobotMaxPayload.Text = "payload";
            // 
            // lblRobotModel
            // 
            this.lblRobotModel.AutoSize = true;
            this.lblRobotModel.Location = new System.Drawing.Point(184, 36);
            this.lblRobotModel.Name = "lblRobotModel";
            this.lblRobotModel.Size = new System.Drawing.Size(35, 13);
            this.lblRobotModel.TabIndex = 14;
            this.lblRobotModel.Text = "model";
            // 
            // lblRobotLengthLabel3
            // 
            this.lblRobotLengthLabel3.AutoSize = true;
            this.lblRobotLengthLabel3.Location = new System.Drawing.Point(100, 116);
            this.lblRobotLengthLabel3.Name = "lblRobotLengthLabel3";
            this.lblRobotLengthLabel3.Size = new System.Drawing.Size(75, 13);
            this.lblRobotLengthLabel3.TabIndex = 8;
            this.lblRobotLengthLabel3.Text = "Z Axis Length:";
            // 
            // lblRobotLength3
            // 
            this.lblRobotLength3.AutoSize = true;
            this.lblRobotLength3.Location = new System.Drawing.Point(184, 116);
            this.lblRobotLength3.Name = "lblRobotLength3";
            this.lblRobotLength3.Size = new System.Drawing.Size(42, 13);
            this.lblRobotLength3.TabIndex = 9;
            this.lblRobotLength3.Text = "length3";
            // 
            // lblRobotLengthLabel2
            // 
            this.lblRobotLengthLabel2.AutoSize = true;
            this.lblRobotLengthLabel2.Location = new System.Drawing.Point(100, 96);
            this.lblRobotLengthLabel2.Name = "lblRobotLengthLabel2";
            this.lblRobotLengthLabel2.Size = new System.Drawing.Size(75, 13);
            this.lblRobotLengthLabel2.TabIndex = 6;
            this.lblRobotLengthLabel2.Text = "Y Axis Length:";
            // 
            // lblRobotLength2
            // 
            this.lblRobotLength2.AutoSize = true;
            this.lblRobotLength2.Location = new System.Drawing.Point(184, 96);
            this.lblRobotLength2.Name = "lblRobotLength2";
            this.lblRobotLength2.Size = new System.Drawing.Size(42, 13);
            this.lblRobotLength2.TabIndex = 7;
            this.lblRobotLength2.Text = "length2";
            // 
            // lblRobotLengthLabel1
            // 
            this.lblRobotLengthLabel1.AutoSize = true;
            this.lblRobotLengthLabel1.Location = new System.Drawing.Point(100, 76);
            this.lblRobotLengthLabel1.Name = "lblRobotLengthLabel1";
            this.lblRobotLengthLabel1.Size = new System.Drawing.Size(75, 13);
            this.lblRobotLengthLabel1.TabIndex = 4;
            this.lblRobotLengthLabel1.Text = "X Axis Length:";
            // 
            // lblRobotTypeLabel
            // 
            this.lblRobotTypeLabel.AutoSize = true;
            this.lblRobotTypeLabel.CaptionID = 280;
            this.lblRobotTypeLabel.Location = new System.Drawing.Point(100, 56);
            this.lblRobotTypeLabel.Name = "lblRobotTypeLabel";
            this.lblRobotTypeLabel.Size = new System.Drawing.Size(34, 13);
            this.lblRobotTypeLabel.TabIndex = 2;
            this.lblRobotTypeLabel.Text = "Type:";
            // 
            // lblRobotLength1
            // 
            this.lblRobotLength1.AutoSize = true;
            this.lblRobotLength1.Location = new System.Drawing.Point(184, 76);
            this.lblRobotLength1.Name = "lblRobotLength1";
            this.lblRobotLength1.Size = new System.Drawing.Size(42, 13);
            this.lblRobotLength1.TabIndex = 5;
            this.lblRobotLength1.Text = "length1";
            // 
            // lblRobotType
            // 
            this.lblRobotType.AutoSize = true;
            this.lblRobotType.Location = new System.Drawing.Point(184, 56);
            this.lblRobotType.Name = "lblRobotType";
            this.lblRobotType.Size = new System.Drawing.Size(27, 13);
            this.lblRobotType.TabIndex = 3;
            this.lblRobotType.Text = "type";
            // 
            // picRobot
            // 
            this.picRobot.BackColor = System.Drawing.Color.White;
            this.picRobot.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picRobot.Location = new System.Drawing.Point(100, 164);
            this.picRobot.Name = "picRobot";
            this.picRobot.Size = new System.Drawing.Size(140, 140);
            this.picRobot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picRobot.TabIndex = 13;
            this.picRobot.TabStop = false;
            // 
            // lblRobotModelLabel
            // 
            this.lblRobotModelLabel.AutoSize = true;
            this.lblRobotModelLabel.CaptionID = 2025;
            this.lblRobotModelLabel.Location = new System.Drawing.Point(100, 36);
            this.lblRobotModelLabel.Name = "lblRobotModelLabel";
            this.lblRobotModelLabel.Size = new System.Drawing.Size(39, 13);
            this.lblRobotModelLabel.TabIndex = 0;
            this.lblRobotModelLabel.Text = "&Model:";
            // 
            // ultraTabPageControl20
            // 
            this.ultraTabPageControl20.Controls.Add(this.gboxAdditionalAxes);
            this.ultraTabPageControl20.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl20.Name = "ultraTabPageControl20";
            this.ultraTabPageControl20.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxAdditionalAxes
            // 
            this.gboxAdditionalAxes.Controls.Add(this.lblTAxis);
            this.gboxAdditionalAxes.Controls.Add(this.lblSAxis);
            this.gboxAdditionalAxes.Controls.Add(this.lblTAxisLabel);
            this.gboxAdditionalAxes.Controls.Add(this.lblSAxisLabel);
            this.gboxAdditionalAxes.Location = new System.Drawing.Point(4, 4);
            this.gboxAdditionalAxes.Name = "gboxAdditionalAxes";
            this.gboxAdditionalAxes.Size = new System.Drawing.Size(340, 320);
            this.gboxAdditionalAxes.TabIndex = 0;
            this.gboxAdditionalAxes.TabStop = false;
            this.gboxAdditionalAxes.Text = "Additional Axes";
            // 
            // lblTAxis
            // 
            this.lblTAxis.AutoSize = true;
            this.lblTAxis.CaptionID = 3300;
            this.lblTAxis.Location = new System.Drawing.Point(128, 116);
            this.lblTAxis.Name = "lblTAxis";
            this.lblTAxis.Size = new System.Drawing.Size(62, 13);
            this.lblTAxis.TabIndex = 5;
            this.lblTAxis.Text = "t axis model";
            // 
            // lblSAxis
            // 
            this.lblSAxis.AutoSize = true;
            this.lblSAxis.CaptionID = 3300;
            this.lblSAxis.Location = new System.Drawing.Point(128, 80);
            this.lblSAxis.Name = "lblSAxis";
            this.lblSAxis.Size = new System.Drawing.Size(64, 13);
            this.lblSAxis.TabIndex = 4;
            this.lblSAxis.Text = "s axis model";
            // 
            // lblTAxisLabel
            // 
            this.lblTAxisLabel.AutoSize = true;
            this.lblTAxisLabel.CaptionID = 3301;
            this.lblTAxisLabel.Location = new System.Drawing.Point(88, 116);
            this.lblTAxisLabel.Name = "lblTAxisLabel";
            this.lblTAxisLabel.Size = new System.Drawing.Size(39, 13);
            this.lblTAxisLabel.TabIndex = 1;
            this.lblTAxisLabel.Text = "T Axis:";
            // 
            // lblSAxisLabel
            // 
            this.lblSAxisLabel.AutoSize = true;
            this.lblSAxisLabel.CaptionID = 3300;
            this.lblSAxisLabel.Location = new System.Drawing.Point(88, 80);
            this.lblSAxisLabel.Name = "lblSAxisLabel";
            this.lblSAxisLabel.Size = new System.Drawing.Size(39, 13);
            this.lblSAxisLabel.TabIndex = 0;
            this.lblSAxisLabel.Text = "S Axis:";
            // 
            // ultraTabPageControl18
            // 
            this.ultraTabPageControl18.Controls.Add(this.gboxRobotConfig);
            this.ultraTabPageControl18.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl18.Name = "ultraTabPageControl18";
            this.ultraTabPageControl18.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxRobotConfig
            // 
            this.gboxRobotConfig.Controls.Add(this.dgEnabledJoints);
            this.gboxRobotConfig.Controls.Add(this.txtRobotSerial);
            this.gboxRobotConfig.Controls.Add(this.lblRobotSerial);
            this.gboxRobotConfig.Controls.Add(this.txtRobotName);
            this.gboxRobotConfig.Controls.Add(this.lblRobotName);
            this.gboxRobotConfig.Controls.Add(this.btnSaveConfig);
            this.gboxRobotConfig.Controls.Add(this.btnLoadConfig);
            this.gboxRobotConfig.Location = new System.Drawing.Point(4, 4);
            this.gboxRobotConfig.Name = "gboxRobotConfig";
            this.gboxRobotConfig.Size = new System.Drawing.Size(340, 320);
            this.gboxRobotConfig.TabIndex = 0;
            this.gboxRobotConfig.TabStop = false;
            this.gboxRobotConfig.Text = "Robot Configuration";
            // 
            // dgEnabledJoints
            // 
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgEnabledJoints.DisplayLayout.Appearance = appearance13;
            this.dgEnabledJoints.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgEnabledJoints.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.dgEnabledJoints.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgEnabledJoints.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.dgEnabledJoints.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgEnabledJoints.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgEnabledJoints.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgEnabledJoints.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgEnabledJoints.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.dgEnabledJoints.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgEnabledJoints.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this.dgEnabledJoints.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgEnabledJoints.DisplayLayout.Override.CellAppearance = appearance20;
            this.dgEnabledJoints.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.dgEnabledJoints.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            appearance22.TextHAlignAsString = "Left";
            this.dgEnabledJoints.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.dgEnabledJoints.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            this.dgEnabledJoints.DisplayLayout.Override.RowAppearance = appearance23;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgEnabledJoints.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.dgEnabledJoints.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgEnabledJoints.Location = new System.Drawing.Point(100, 122);
            this.dgEnabledJoints.Name = "dgEnabledJoints";
            this.dgEnabledJoints.Size = new System.Drawing.Size(138, 128);
            this.dgEnabledJoints.TabIndex = 7;
            this.dgEnabledJoints.Text = "ultraGrid2";
            this.dgEnabledJoints.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgEnabledJoints_CellChange);
            // 
            // txtRobotSerial
            // 
            this.txtRobotSerial.IgnoreChange = false;
            this.txtRobotSerial.Location = new System.Drawing.Point(118, 72);
            this.txtRobotSerial.Name = "txtRobotSerial";
            this.txtRobotSerial.Size = new System.Drawing.Size(132, 20);
            this.txtRobotSerial.TabIndex = 3;
            this.txtRobotSerial.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblRobotSerial
            // 
            this.lblRobotSerial.AutoSize = true;
            this.lblRobotSerial.CaptionID = 2133;
            this.lblRobotSerial.Location = new System.Drawing.Point(70, 76);
            this.lblRobotSerial.Name = "lblRobotSerial";
            this.lblRobotSerial.Size = new System.Drawing.Size(46, 13);
            this.lblRobotSerial.TabIndex = 2;
            this.lblRobotSerial.Text = "&Serial #:";
            // 
            // txtRobotName
            // 
            this.txtRobotName.IgnoreChange = false;
            this.txtRobotName.Location = new System.Drawing.Point(118, 36);
            this.txtRobotName.MaxLength = 16;
            this.txtRobotName.Name = "txtRobotName";
            this.txtRobotName.Size = new System.Drawing.Size(132, 20);
            this.txtRobotName.TabIndex = 1;
            this.txtRobotName.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtRobotName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRobotName_KeyPress);
            // 
            // lblRobotName
            // 
            this.lblRobotName.AutoSize = true;
            this.lblRobotName.CaptionID = 2132;
            this.lblRobotName.Location = new System.Drawing.Point(70, 40);
            this.lblRobotName.Name = "lblRobotName";
            this.lblRobotName.Size = new System.Drawing.Size(38, 13);
            this.lblRobotName.TabIndex = 0;
            this.lblRobotName.Text = "&Name:";
            // 
            // btnSaveConfig
            // 
            this.btnSaveConfig.CaptionID = 2141;
            this.btnSaveConfig.Location = new System.Drawing.Point(186, 256);
            this.btnSaveConfig.Name = "btnSaveConfig";
            this.btnSaveConfig.Size = new System.Drawing.Size(84, 24);
            this.btnSaveConfig.TabIndex = 6;
            this.btnSaveConfig.Text = "&Save Config...";
            this.btnSaveConfig.UseVisualStyleBackColor = true;
            this.btnSaveConfig.Visible = false;
            this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
            // 
            // btnLoadConfig
            // 
            this.btnLoadConfig.CaptionID = 2140;
            this.btnLoadConfig.Location = new System.Drawing.Point(66, 256);
            this.btnLoadConfig.Name = "btnLoadConfig";
            this.btnLoadConfig.Size = new System.Drawing.Size(84, 24);
            this.btnLoadConfig.TabIndex = 5;
            this.btnLoadConfig.Text = "&Load Config...";
            this.btnLoadConfig.UseVisualStyleBackColor = true;
            this.btnLoadConfig.Visible = false;
            this.btnLoadConfig.Click += new System.EventHandler(this.btnLoadConfig_Click);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.gboxRobotCal);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxRobotCal
            // 
            this.gboxRobotCal.Controls.Add(this.btnSaveCal);
            this.gboxRobotCal.Controls.Add(this.btnLoadCal);
            this.gboxRobotCal.Controls.Add(this.lblCalplsHofsUnits);
        }
    }
}

/*
 * Lays out the PG parameter, fieldbus slave and FL-net tab controls, and routes their edits to
 * handlers.
 */
using System;
using System.Runtime.Serialization.Formatters.Soap;
using System.Drawing;
using System.Windows.Forms;


namespace beldaTo
{
	internal partial class frmSysConfig : System.Windows.Forms.Form
	{
        /// <summary>
        /// The controls must already exist, because this method only sets their properties.
        /// </summary>
        private void InitializeComponentPart6()
        {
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
            this.gboxPGParams.Location = new System.Drawing.Point(4, 4);
            this.gboxPGParams.Name = "gboxPGParams";
            this.gboxPGParams.Size = new System.Drawing.Size(340, 320);
            this.gboxPGParams.TabIndex = 0;
            this.gboxPGParams.TabStop = false;
            this.gboxPGParams.Text = "PG Parameters";
            //
            // lblPGMcalAccelUnits
            //
            this.lblPGMcalAccelUnits.AutoSize = true;
            this.lblPGMcalAccelUnits.Location = new System.Drawing.Point(184, 240);
            this.lblPGMcalAccelUnits.Name = "lblPGMcalAccelUnits";
            this.lblPGMcalAccelUnits.Size = new System.Drawing.Size(15, 13);
            this.lblPGMcalAccelUnits.TabIndex = 17;
            this.lblPGMcalAccelUnits.Text = "%";
            //
            // lblPGMcalSpeedUnits
            //
            this.lblPGMcalSpeedUnits.AutoSize = true;
            this.lblPGMcalSpeedUnits.Location = new System.Drawing.Point(184, 208);
            this.lblPGMcalSpeedUnits.Name = "lblPGMcalSpeedUnits";
            this.lblPGMcalSpeedUnits.Size = new System.Drawing.Size(15, 13);
            this.lblPGMcalSpeedUnits.TabIndex = 16;
            this.lblPGMcalSpeedUnits.Text = "%";
            //
            // lblPGHomeAccelUnits
            //
            this.lblPGHomeAccelUnits.AutoSize = true;
            this.lblPGHomeAccelUnits.Location = new System.Drawing.Point(184, 176);
            this.lblPGHomeAccelUnits.Name = "lblPGHomeAccelUnits";
            this.lblPGHomeAccelUnits.Size = new System.Drawing.Size(15, 13);
            this.lblPGHomeAccelUnits.TabIndex = 15;
            this.lblPGHomeAccelUnits.Text = "%";
            //
            // lblPGHomeSpeedUnits
            //
            this.lblPGHomeSpeedUnits.AutoSize = true;
            this.lblPGHomeSpeedUnits.Location = new System.Drawing.Point(184, 144);
            this.lblPGHomeSpeedUnits.Name = "lblPGHomeSpeedUnits";
            this.lblPGHomeSpeedUnits.Size = new System.Drawing.Size(15, 13);
            this.lblPGHomeSpeedUnits.TabIndex = 14;
            this.lblPGHomeSpeedUnits.Text = "%";
            //
            // txtPGMcalAccel
            //
            this.txtPGMcalAccel.IgnoreChange = false;
            this.txtPGMcalAccel.Location = new System.Drawing.Point(144, 236);
            this.txtPGMcalAccel.MaxLength = 3;
            this.txtPGMcalAccel.Name = "txtPGMcalAccel";
            this.txtPGMcalAccel.Size = new System.Drawing.Size(36, 20);
            this.txtPGMcalAccel.TabIndex = 11;
            this.txtPGMcalAccel.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtPGMcalAccel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPosInt_KeyPress);
            //
            // lblPGMcalAccel
            //
            this.lblPGMcalAccel.AutoSize = true;
            this.lblPGMcalAccel.Location = new System.Drawing.Point(36, 240);
            this.lblPGMcalAccel.Name = "lblPGMcalAccel";
            this.lblPGMcalAccel.Size = new System.Drawing.Size(63, 13);
            this.lblPGMcalAccel.TabIndex = 10;
            this.lblPGMcalAccel.Text = "Mcal Accel:";
            //
            // txtPGMcalSpeed
            //
            this.txtPGMcalSpeed.IgnoreChange = false;
            this.txtPGMcalSpeed.Location = new System.Drawing.Point(144, 204);
            this.txtPGMcalSpeed.MaxLength = 3;
            this.txtPGMcalSpeed.Name = "txtPGMcalSpeed";
            this.txtPGMcalSpeed.Size = new System.Drawing.Size(36, 20);
            this.txtPGMcalSpeed.TabIndex = 9;
            this.txtPGMcalSpeed.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtPGMcalSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPosInt_KeyPress);
            //
            // lblPGMcalSpeed
            //
            this.lblPGMcalSpeed.AutoSize = true;
            this.lblPGMcalSpeed.Location = new System.Drawing.Point(36, 208);
            this.lblPGMcalSpeed.Name = "lblPGMcalSpeed";
            this.lblPGMcalSpeed.Size = new System.Drawing.Size(67, 13);
            this.lblPGMcalSpeed.TabIndex = 8;
            this.lblPGMcalSpeed.Text = "Mcal Speed:";
            //
            // txtPGHomeAccel
            //
            this.txtPGHomeAccel.IgnoreChange = false;
            this.txtPGHomeAccel.Location = new System.Drawing.Point(144, 172);
            this.txtPGHomeAccel.MaxLength = 3;
            this.txtPGHomeAccel.Name = "txtPGHomeAccel";
            this.txtPGHomeAccel.Size = new System.Drawing.Size(36, 20);
            this.txtPGHomeAccel.TabIndex = 7;
            this.txtPGHomeAccel.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtPGHomeAccel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPosInt_KeyPress);
            //
            // lblPGHomeAccel
            //
            this.lblPGHomeAccel.AutoSize = true;
            this.lblPGHomeAccel.Location = new System.Drawing.Point(36, 176);
            this.lblPGHomeAccel.Name = "lblPGHomeAccel";
            this.lblPGHomeAccel.Size = new System.Drawing.Size(68, 13);
            this.lblPGHomeAccel.TabIndex = 6;
            this.lblPGHomeAccel.Text = "Home Accel:";
            //
            // txtPGHomeSpeed
            //
            this.txtPGHomeSpeed.IgnoreChange = false;
            this.txtPGHomeSpeed.Location = new System.Drawing.Point(144, 140);
            this.txtPGHomeSpeed.MaxLength = 3;
            this.txtPGHomeSpeed.Name = "txtPGHomeSpeed";
            this.txtPGHomeSpeed.Size = new System.Drawing.Size(36, 20);
            this.txtPGHomeSpeed.TabIndex = 5;
            this.txtPGHomeSpeed.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtPGHomeSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPosInt_KeyPress);
            //
            // lblPGHomeSpeed
            //
            this.lblPGHomeSpeed.AutoSize = true;
            this.lblPGHomeSpeed.Location = new System.Drawing.Point(36, 144);
            this.lblPGHomeSpeed.Name = "lblPGHomeSpeed";
            this.lblPGHomeSpeed.Size = new System.Drawing.Size(72, 13);
            this.lblPGHomeSpeed.TabIndex = 4;
            this.lblPGHomeSpeed.Text = "Home Speed:";
            //
            // txtPGModelVersion
            //
            this.txtPGModelVersion.IgnoreChange = false;
            this.txtPGModelVersion.Location = new System.Drawing.Point(144, 92);
            this.txtPGModelVersion.Name = "txtPGModelVersion";
            this.txtPGModelVersion.Size = new System.Drawing.Size(80, 20);
            this.txtPGModelVersion.TabIndex = 3;
            this.txtPGModelVersion.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtPGModelVersion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPosInt_KeyPress);
            //
            // lblPGModelVersion
            //
            this.lblPGModelVersion.AutoSize = true;
            this.lblPGModelVersion.CaptionID = 2504;
            this.lblPGModelVersion.Location = new System.Drawing.Point(36, 96);
            this.lblPGModelVersion.Name = "lblPGModelVersion";
            this.lblPGModelVersion.Size = new System.Drawing.Size(77, 13);
            this.lblPGModelVersion.TabIndex = 2;
            this.lblPGModelVersion.Text = "Model Version:";
            //
            // txtPGUserModelName
            //
            this.txtPGUserModelName.IgnoreChange = false;
            this.txtPGUserModelName.Location = new System.Drawing.Point(144, 56);
            this.txtPGUserModelName.MaxLength = 256;
            this.txtPGUserModelName.Name = "txtPGUserModelName";
            this.txtPGUserModelName.Size = new System.Drawing.Size(144, 20);
            this.txtPGUserModelName.TabIndex = 1;
            this.txtPGUserModelName.TextChanged += new System.EventHandler(this.DataChanged);
            //
            // lblPGUserModelName
            //
            this.lblPGUserModelName.AutoSize = true;
            this.lblPGUserModelName.CaptionID = 2503;
            this.lblPGUserModelName.Location = new System.Drawing.Point(36, 60);
            this.lblPGUserModelName.Name = "lblPGUserModelName";
            this.lblPGUserModelName.Size = new System.Drawing.Size(95, 13);
            this.lblPGUserModelName.TabIndex = 0;
            this.lblPGUserModelName.Text = "User Model Name:";
            //
            // ultraTabPageControl29
            //
            this.ultraTabPageControl29.Controls.Add(this.gboxFieldbusSlave);
            this.ultraTabPageControl29.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl29.Name = "ultraTabPageControl29";
            this.ultraTabPageControl29.Size = new System.Drawing.Size(352, 332);
            //
            // gboxFieldbusSlave
            //
            this.gboxFieldbusSlave.CaptionID = 3337;
            this.gboxFieldbusSlave.Controls.Add(this.cmbFbusSlaveBaud);
            this.gboxFieldbusSlave.Controls.Add(this.txtFbusSlavePort);
            this.gboxFieldbusSlave.Controls.Add(this.lblFbusSlavePort);
            this.gboxFieldbusSlave.Controls.Add(this.txtFbusSlaveIdleTime);
            this.gboxFieldbusSlave.Controls.Add(this.lblFbusSlaveIdleTime);
            this.gboxFieldbusSlave.Controls.Add(this.cmbFbusSlaveID);
            this.gboxFieldbusSlave.Controls.Add(this.cmbFbusSlaveType);
            this.gboxFieldbusSlave.Controls.Add(this.panFbusSlaveAccessType);
            this.gboxFieldbusSlave.Controls.Add(this.lblProfinetMacAddress);
            this.gboxFieldbusSlave.Controls.Add(this.lblProfinetMacAddressLabel);
            this.gboxFieldbusSlave.Controls.Add(this.cmbDAPMode);
            this.gboxFieldbusSlave.Controls.Add(this.lblDAPMode);
            this.gboxFieldbusSlave.Controls.Add(this.lblStationType);
            this.gboxFieldbusSlave.Controls.Add(this.lblStationTypeLabel);
            this.gboxFieldbusSlave.Controls.Add(this.txtStationName);
            this.gboxFieldbusSlave.Controls.Add(this.lblStationName);
            this.gboxFieldbusSlave.Controls.Add(this.lblFbusSlaveBaud);
            this.gboxFieldbusSlave.Controls.Add(this.lblFbusSlaveBaudLabel);
            this.gboxFieldbusSlave.Controls.Add(this.cmbFbusSlaveOutputBytes);
            this.gboxFieldbusSlave.Controls.Add(this.lblFbusSlaveOutputBytes);
            this.gboxFieldbusSlave.Controls.Add(this.cmbFbusSlaveInputBytes);
            this.gboxFieldbusSlave.Controls.Add(this.lblFbusSlaveInputBytes);
            this.gboxFieldbusSlave.Controls.Add(this.lblFbusSlaveID);
            this.gboxFieldbusSlave.Controls.Add(this.lblFbusSlaveTypeLabel);
            this.gboxFieldbusSlave.Controls.Add(this.lblFbusSlaveIDLabel);
            this.gboxFieldbusSlave.Controls.Add(this.lblFbusSlaveType);
            this.gboxFieldbusSlave.Location = new System.Drawing.Point(4, 4);
            this.gboxFieldbusSlave.Name = "gboxFieldbusSlave";
            this.gboxFieldbusSlave.Size = new System.Drawing.Size(340, 320);
            this.gboxFieldbusSlave.TabIndex = 0;
            this.gboxFieldbusSlave.TabStop = false;
            this.gboxFieldbusSlave.Text = "Fieldbus I/O Slave";
            //
            // cmbFbusSlaveBaud
            //
            this.cmbFbusSlaveBaud.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFbusSlaveBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFbusSlaveBaud.FormattingEnabled = true;
            this.cmbFbusSlaveBaud.IgnoreSelectionChange = false;
            this.cmbFbusSlaveBaud.Location = new System.Drawing.Point(240, 132);
            this.cmbFbusSlaveBaud.Name = "cmbFbusSlaveBaud";
            this.cmbFbusSlaveBaud.Size = new System.Drawing.Size(80, 21);
            this.cmbFbusSlaveBaud.TabIndex = 25;
            this.cmbFbusSlaveBaud.Visible = false;
            this.cmbFbusSlaveBaud.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            //
            // txtFbusSlavePort
            //
            this.txtFbusSlavePort.IgnoreChange = false;
            this.txtFbusSlavePort.Location = new System.Drawing.Point(76, 188);
            this.txtFbusSlavePort.MaxLength = 5;
            this.txtFbusSlavePort.Name = "txtFbusSlavePort";
            this.txtFbusSlavePort.Size = new System.Drawing.Size(60, 20);
            this.txtFbusSlavePort.TabIndex = 24;
            this.txtFbusSlavePort.Visible = false;
            this.txtFbusSlavePort.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtFbusSlavePort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTCPIPPort_KeyPress);
            //
            // lblFbusSlavePort
            //
            this.lblFbusSlavePort.AutoSize = true;
            this.lblFbusSlavePort.CaptionID = 463;
            this.lblFbusSlavePort.Location = new System.Drawing.Point(20, 192);
            this.lblFbusSlavePort.Name = "lblFbusSlavePort";
            this.lblFbusSlavePort.Size = new System.Drawing.Size(29, 13);
            this.lblFbusSlavePort.TabIndex = 23;
            this.lblFbusSlavePort.Text = "Port:";
            this.lblFbusSlavePort.Visible = false;
            //
            // txtFbusSlaveIdleTime
            //
            this.txtFbusSlaveIdleTime.IgnoreChange = false;
            this.txtFbusSlaveIdleTime.Location = new System.Drawing.Point(76, 156);
            this.txtFbusSlaveIdleTime.MaxLength = 2;
            this.txtFbusSlaveIdleTime.Name = "txtFbusSlaveIdleTime";
            this.txtFbusSlaveIdleTime.Size = new System.Drawing.Size(60, 20);
            this.txtFbusSlaveIdleTime.TabIndex = 22;
            this.txtFbusSlaveIdleTime.Visible = false;
            this.txtFbusSlaveIdleTime.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtFbusSlaveIdleTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFbusSlaveIdleTime_KeyPress);
            //
            // lblFbusSlaveIdleTime
            //
            this.lblFbusSlaveIdleTime.AutoSize = true;
            this.lblFbusSlaveIdleTime.CaptionID = 3886;
            this.lblFbusSlaveIdleTime.Location = new System.Drawing.Point(20, 160);
            this.lblFbusSlaveIdleTime.Name = "lblFbusSlaveIdleTime";
            this.lblFbusSlaveIdleTime.Size = new System.Drawing.Size(53, 13);
            this.lblFbusSlaveIdleTime.TabIndex = 21;
            this.lblFbusSlaveIdleTime.Text = "Idle Time:";
            this.lblFbusSlaveIdleTime.Visible = false;
            //
            // cmbFbusSlaveID
            //
            this.cmbFbusSlaveID.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFbusSlaveID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFbusSlaveID.FormattingEnabled = true;
            this.cmbFbusSlaveID.IgnoreSelectionChange = false;
            this.cmbFbusSlaveID.Location = new System.Drawing.Point(196, 100);
            this.cmbFbusSlaveID.Name = "cmbFbusSlaveID";
            this.cmbFbusSlaveID.Size = new System.Drawing.Size(50, 21);
            this.cmbFbusSlaveID.TabIndex = 20;
            this.cmbFbusSlaveID.Visible = false;
            this.cmbFbusSlaveID.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            //
            // cmbFbusSlaveType
            //
            this.cmbFbusSlaveType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFbusSlaveType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFbusSlaveType.FormattingEnabled = true;
            this.cmbFbusSlaveType.IgnoreSelectionChange = false;
            this.cmbFbusSlaveType.Location = new System.Drawing.Point(180, 72);
            this.cmbFbusSlaveType.Name = "cmbFbusSlaveType";
            this.cmbFbusSlaveType.Size = new System.Drawing.Size(100, 21);
            this.cmbFbusSlaveType.TabIndex = 19;
            this.cmbFbusSlaveType.Visible = false;
            this.cmbFbusSlaveType.SelectedIndexChanged += new System.EventHandler(this.cmbFbusSlaveType_SelectedIndexChanged);
            //
            // panFbusSlaveAccessType
            //
            this.panFbusSlaveAccessType.Controls.Add(this.optAccessTypeWord);
            this.panFbusSlaveAccessType.Controls.Add(this.optAccessTypeByte);
            this.panFbusSlaveAccessType.Controls.Add(this.lblFbusSlaveAccessType);
            this.panFbusSlaveAccessType.Location = new System.Drawing.Point(76, 28);
            this.panFbusSlaveAccessType.Name = "panFbusSlaveAccessType";
            this.panFbusSlaveAccessType.Size = new System.Drawing.Size(228, 24);
            this.panFbusSlaveAccessType.TabIndex = 6;
            this.panFbusSlaveAccessType.Visible = false;
            //
            // optAccessTypeWord
            //
            this.optAccessTypeWord.AutoSize = true;
            this.optAccessTypeWord.Location = new System.Drawing.Point(164, 4);
            this.optAccessTypeWord.Name = "optAccessTypeWord";
            this.optAccessTypeWord.Size = new System.Drawing.Size(51, 17);
            this.optAccessTypeWord.TabIndex = 2;
            this.optAccessTypeWord.TabStop = true;
            this.optAccessTypeWord.Text = "Word";
            this.optAccessTypeWord.UseVisualStyleBackColor = true;
            this.optAccessTypeWord.CheckedChanged += new System.EventHandler(this.optAccessTypeWord_CheckedChanged);
            //
            // optAccessTypeByte
            //
            this.optAccessTypeByte.AutoSize = true;
            this.optAccessTypeByte.Location = new System.Drawing.Point(104, 4);
            this.optAccessTypeByte.Name = "optAccessTypeByte";
            this.optAccessTypeByte.Size = new System.Drawing.Size(46, 17);
            this.optAccessTypeByte.TabIndex = 1;
            this.optAccessTypeByte.TabStop = true;
            this.optAccessTypeByte.Text = "Byte";
            this.optAccessTypeByte.UseVisualStyleBackColor = true;
            this.optAccessTypeByte.CheckedChanged += new System.EventHandler(this.optAccessTypeByte_CheckedChanged);
            //
            // lblFbusSlaveAccessType
            //
            this.lblFbusSlaveAccessType.AutoSize = true;
            this.lblFbusSlaveAccessType.CaptionID = 632;
            this.lblFbusSlaveAccessType.Location = new System.Drawing.Point(4, 6);
            this.lblFbusSlaveAccessType.Name = "lblFbusSlaveAccessType";
            this.lblFbusSlaveAccessType.Size = new System.Drawing.Size(72, 13);
            this.lblFbusSlaveAccessType.TabIndex = 0;
            this.lblFbusSlaveAccessType.Text = "Access Type:";
            //
            // lblProfinetMacAddress
            //
            this.lblProfinetMacAddress.AutoSize = true;
            this.lblProfinetMacAddress.Location = new System.Drawing.Point(176, 296);
            this.lblProfinetMacAddress.Name = "lblProfinetMacAddress";
            this.lblProfinetMacAddress.Size = new System.Drawing.Size(73, 13);
            this.lblProfinetMacAddress.TabIndex = 18;
            this.lblProfinetMacAddress.Text = "xxxx-yyyy-zzzz";
            //
            // lblProfinetMacAddressLabel
            //
            this.lblProfinetMacAddressLabel.AutoSize = true;
            this.lblProfinetMacAddressLabel.CaptionID = 1621;
            this.lblProfinetMacAddressLabel.Location = new System.Drawing.Point(80, 296);
            this.lblProfinetMacAddressLabel.Name = "lblProfinetMacAddressLabel";
            this.lblProfinetMacAddressLabel.Size = new System.Drawing.Size(74, 13);
            this.lblProfinetMacAddressLabel.TabIndex = 17;
            this.lblProfinetMacAddressLabel.Text = "MAC Address:";
            //
            // cmbDAPMode
            //
            this.cmbDAPMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDAPMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDAPMode.FormattingEnabled = true;
            this.cmbDAPMode.IgnoreSelectionChange = false;
            this.cmbDAPMode.Location = new System.Drawing.Point(180, 268);
            this.cmbDAPMode.Name = "cmbDAPMode";
            this.cmbDAPMode.Size = new System.Drawing.Size(60, 21);
            this.cmbDAPMode.TabIndex = 16;
            this.cmbDAPMode.Click += new System.EventHandler(this.DataChanged);
            //
            // lblDAPMode
            //
            this.lblDAPMode.AutoSize = true;
            this.lblDAPMode.CaptionID = 3485;
            this.lblDAPMode.Location = new System.Drawing.Point(80, 272);
            this.lblDAPMode.Name = "lblDAPMode";
            this.lblDAPMode.Size = new System.Drawing.Size(62, 13);
            this.lblDAPMode.TabIndex = 15;
            this.lblDAPMode.Text = "DAP Mode:";
            //
            // lblStationType
            //
            this.lblStationType.AutoSize = true;
            this.lblStationType.Location = new System.Drawing.Point(176, 244);
            this.lblStationType.Name = "lblStationType";
            this.lblStationType.Size = new System.Drawing.Size(53, 13);
            this.lblStationType.TabIndex = 14;
            this.lblStationType.Text = "ABS-PRT";
            //
            // lblStationTypeLabel
            //
            this.lblStationTypeLabel.AutoSize = true;
            this.lblStationTypeLabel.CaptionID = 3488;
            this.lblStationTypeLabel.Location = new System.Drawing.Point(80, 244);
            this.lblStationTypeLabel.Name = "lblStationTypeLabel";
            this.lblStationTypeLabel.Size = new System.Drawing.Size(70, 13);
            this.lblStationTypeLabel.TabIndex = 13;
            this.lblStationTypeLabel.Text = "Station Type:";
            //
            // txtStationName
            //
            this.txtStationName.IgnoreChange = false;
            this.txtStationName.Location = new System.Drawing.Point(180, 208);
            this.txtStationName.MaxLength = 64;
            this.txtStationName.Name = "txtStationName";
            this.txtStationName.Size = new System.Drawing.Size(124, 20);
            this.txtStationName.TabIndex = 12;
            this.txtStationName.TextChanged += new System.EventHandler(this.DataChanged);
            //
            // lblStationName
            //
            this.lblStationName.AutoSize = true;
            this.lblStationName.CaptionID = 3487;
            this.lblStationName.Location = new System.Drawing.Point(80, 212);
            this.lblStationName.Name = "lblStationName";
            this.lblStationName.Size = new System.Drawing.Size(74, 13);
            this.lblStationName.TabIndex = 11;
            this.lblStationName.Text = "Station &Name:";
            //
            // lblFbusSlaveBaud
            //
            this.lblFbusSlaveBaud.AutoSize = true;
            this.lblFbusSlaveBaud.Location = new System.Drawing.Point(176, 116);
            this.lblFbusSlaveBaud.Name = "lblFbusSlaveBaud";
            this.lblFbusSlaveBaud.Size = new System.Drawing.Size(33, 13);
            this.lblFbusSlaveBaud.TabIndex = 5;
            this.lblFbusSlaveBaud.Text = "None";
            //
            // lblFbusSlaveBaudLabel
            //
            this.lblFbusSlaveBaudLabel.AutoSize = true;
            this.lblFbusSlaveBaudLabel.CaptionID = 229;
            this.lblFbusSlaveBaudLabel.Location = new System.Drawing.Point(80, 116);
            this.lblFbusSlaveBaudLabel.Name = "lblFbusSlaveBaudLabel";
            this.lblFbusSlaveBaudLabel.Size = new System.Drawing.Size(61, 13);
            this.lblFbusSlaveBaudLabel.TabIndex = 4;
            this.lblFbusSlaveBaudLabel.Text = "Baud Rate:";
            //
            // cmbFbusSlaveOutputBytes
            //
            this.cmbFbusSlaveOutputBytes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFbusSlaveOutputBytes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFbusSlaveOutputBytes.FormattingEnabled = true;
            this.cmbFbusSlaveOutputBytes.IgnoreSelectionChange = false;
            this.cmbFbusSlaveOutputBytes.Location = new System.Drawing.Point(180, 172);
            this.cmbFbusSlaveOutputBytes.Name = "cmbFbusSlaveOutputBytes";
            this.cmbFbusSlaveOutputBytes.Size = new System.Drawing.Size(60, 21);
            this.cmbFbusSlaveOutputBytes.TabIndex = 10;
            this.cmbFbusSlaveOutputBytes.SelectedIndexChanged += new System.EventHandler(this.cmbFbusSlaveOutputBytes_SelectedIndexChanged);
            //
            // lblFbusSlaveOutputBytes
            //
            this.lblFbusSlaveOutputBytes.AutoSize = true;
            this.lblFbusSlaveOutputBytes.CaptionID = 3339;
            this.lblFbusSlaveOutputBytes.Location = new System.Drawing.Point(80, 176);
            this.lblFbusSlaveOutputBytes.Name = "lblFbusSlaveOutputBytes";
            this.lblFbusSlaveOutputBytes.Size = new System.Drawing.Size(71, 13);
            this.lblFbusSlaveOutputBytes.TabIndex = 9;
            this.lblFbusSlaveOutputBytes.Text = "Output Bytes:";
            //
            // cmbFbusSlaveInputBytes
            //
            this.cmbFbusSlaveInputBytes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFbusSlaveInputBytes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFbusSlaveInputBytes.FormattingEnabled = true;
            this.cmbFbusSlaveInputBytes.IgnoreSelectionChange = false;
            this.cmbFbusSlaveInputBytes.Location = new System.Drawing.Point(180, 140);
            this.cmbFbusSlaveInputBytes.Name = "cmbFbusSlaveInputBytes";
            this.cmbFbusSlaveInputBytes.Size = new System.Drawing.Size(60, 21);
            this.cmbFbusSlaveInputBytes.TabIndex = 8;
            this.cmbFbusSlaveInputBytes.SelectedIndexChanged += new System.EventHandler(this.cmbFbusSlaveInputBytes_SelectedIndexChanged);
            //
            // lblFbusSlaveInputBytes
            //
            this.lblFbusSlaveInputBytes.AutoSize = true;
            this.lblFbusSlaveInputBytes.CaptionID = 3338;
            this.lblFbusSlaveInputBytes.Location = new System.Drawing.Point(80, 144);
            this.lblFbusSlaveInputBytes.Name = "lblFbusSlaveInputBytes";
            this.lblFbusSlaveInputBytes.Size = new System.Drawing.Size(63, 13);
            this.lblFbusSlaveInputBytes.TabIndex = 7;
            this.lblFbusSlaveInputBytes.Text = "Input Bytes:";
            //
            // lblFbusSlaveID
            //
            this.lblFbusSlaveID.AutoSize = true;
            this.lblFbusSlaveID.Location = new System.Drawing.Point(176, 88);
            this.lblFbusSlaveID.Name = "lblFbusSlaveID";
            this.lblFbusSlaveID.Size = new System.Drawing.Size(33, 13);
            this.lblFbusSlaveID.TabIndex = 3;
            this.lblFbusSlaveID.Text = "None";
            //
            // lblFbusSlaveTypeLabel
            //
            this.lblFbusSlaveTypeLabel.AutoSize = true;
            this.lblFbusSlaveTypeLabel.CaptionID = 1651;
            this.lblFbusSlaveTypeLabel.Location = new System.Drawing.Point(80, 60);
            this.lblFbusSlaveTypeLabel.Name = "lblFbusSlaveTypeLabel";
            this.lblFbusSlaveTypeLabel.Size = new System.Drawing.Size(76, 13);
            this.lblFbusSlaveTypeLabel.TabIndex = 0;
            this.lblFbusSlaveTypeLabel.Text = "Fieldbus Type:";
            //
            // lblFbusSlaveIDLabel
            //
            this.lblFbusSlaveIDLabel.AutoSize = true;
            this.lblFbusSlaveIDLabel.CaptionID = 1667;
            this.lblFbusSlaveIDLabel.Location = new System.Drawing.Point(80, 88);
            this.lblFbusSlaveIDLabel.Name = "lblFbusSlaveIDLabel";
            this.lblFbusSlaveIDLabel.Size = new System.Drawing.Size(93, 13);
            this.lblFbusSlaveIDLabel.TabIndex = 2;
            this.lblFbusSlaveIDLabel.Text = "Fieldbus Slave ID:";
            //
            // lblFbusSlaveType
            //
            this.lblFbusSlaveType.AutoSize = true;
            this.lblFbusSlaveType.Location = new System.Drawing.Point(176, 60);
            this.lblFbusSlaveType.Name = "lblFbusSlaveType";
            this.lblFbusSlaveType.Size = new System.Drawing.Size(33, 13);
            this.lblFbusSlaveType.TabIndex = 1;
            this.lblFbusSlaveType.Text = "None";
            //
            // ultraTabPageControl32
            //
            this.ultraTabPageControl32.Controls.Add(this.gboxFLnetIOConfig);
            this.ultraTabPageControl32.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl32.Name = "ultraTabPageControl32";
            this.ultraTabPageControl32.Size = new System.Drawing.Size(352, 332);
            //
            // gboxFLnetIOConfig
            //
            this.gboxFLnetIOConfig.Controls.Add(this.dgFLnetIOConfig);
            this.gboxFLnetIOConfig.Location = new System.Drawing.Point(4, 4);
            this.gboxFLnetIOConfig.Name = "gboxFLnetIOConfig";
            this.gboxFLnetIOConfig.Size = new System.Drawing.Size(340, 320);
            this.gboxFLnetIOConfig.TabIndex = 0;
            this.gboxFLnetIOConfig.TabStop = false;
            this.gboxFLnetIOConfig.Text = "FL-net I/O Configuration";
            //
            // dgFLnetIOConfig
            //
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgFLnetIOConfig.DisplayLayout.Appearance = appearance9;
            this.dgFLnetIOConfig.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgFLnetIOConfig.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance10.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance10.BorderColor = System.Drawing.SystemColors.Window;
            this.dgFLnetIOConfig.DisplayLayout.GroupByBox.Appearance = appearance10;
            appearance11.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgFLnetIOConfig.DisplayLayout.GroupByBox.BandLabelAppearance = appearance11;
            this.dgFLnetIOConfig.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgFLnetIOConfig.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance12.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance12.BackColor2 = System.Drawing.SystemColors.Control;
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance12.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgFLnetIOConfig.DisplayLayout.GroupByBox.PromptAppearance = appearance12;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgFLnetIOConfig.DisplayLayout.Override.ActiveCellAppearance = appearance13;
            appearance14.BackColor = System.Drawing.SystemColors.Highlight;
            appearance14.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgFLnetIOConfig.DisplayLayout.Override.ActiveRowAppearance = appearance14;
            this.dgFLnetIOConfig.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgFLnetIOConfig.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            this.dgFLnetIOConfig.DisplayLayout.Override.CardAreaAppearance = appearance15;
            appearance16.BorderColor = System.Drawing.Color.Silver;
            appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgFLnetIOConfig.DisplayLayout.Override.CellAppearance = appearance16;
            this.dgFLnetIOConfig.DisplayLayout.Override.CellPadding = 0;
            appearance17.BackColor = System.Drawing.SystemColors.Control;
            appearance17.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance17.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance17.BorderColor = System.Drawing.SystemColors.Window;
            this.dgFLnetIOConfig.DisplayLayout.Override.GroupByRowAppearance = appearance17;
            appearance18.TextHAlignAsString = "Left";
            this.dgFLnetIOConfig.DisplayLayout.Override.HeaderAppearance = appearance18;
            this.dgFLnetIOConfig.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.BorderColor = System.Drawing.Color.Silver;
            this.dgFLnetIOConfig.DisplayLayout.Override.RowAppearance = appearance19;
            appearance20.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgFLnetIOConfig.DisplayLayout.Override.TemplateAddRowAppearance = appearance20;
            this.dgFLnetIOConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgFLnetIOConfig.Location = new System.Drawing.Point(20, 84);
            this.dgFLnetIOConfig.Name = "dgFLnetIOConfig";
            this.dgFLnetIOConfig.Size = new System.Drawing.Size(296, 122);
            this.dgFLnetIOConfig.TabIndex = 2;
            this.dgFLnetIOConfig.Text = "ultraGrid2";
            this.dgFLnetIOConfig.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgFLnetIOConfig_CellChange);
            this.dgFLnetIOConfig.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgFLnetIOConfig_KeyPress);
            //
            // ultraTabPageControl30
            //
            this.ultraTabPageControl30.Controls.Add(this.gboxFLnetNetwork);
            this.ultraTabPageControl30.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl30.Name = "ultraTabPageControl30";
            this.ultraTabPageControl30.Size = new System.Drawing.Size(352, 332);
            //
            // gboxFLnetNetwork
            //
            this.gboxFLnetNetwork.CaptionID = 2451;
            this.gboxFLnetNetwork.Controls.Add(this.lblFLnetMinFrameUnits);
            this.gboxFLnetNetwork.Controls.Add(this.txtFLnetMinFrameInterval);
            this.gboxFLnetNetwork.Controls.Add(this.lblFLnetMinFrameInterval);
            this.gboxFLnetNetwork.Controls.Add(this.lblFLnetWdogUnits);
            this.gboxFLnetNetwork.Controls.Add(this.txtFLnetTokenWdogTime);
            this.gboxFLnetNetwork.Controls.Add(this.lblFLnetTokenWdogTime);
            this.gboxFLnetNetwork.Controls.Add(this.txtFLnetNodeName);
            this.gboxFLnetNetwork.Controls.Add(this.lblFLnetNodeName);
            this.gboxFLnetNetwork.Controls.Add(this.lblFLnetNodeNumber);
            this.gboxFLnetNetwork.Controls.Add(this.lblFLnetNodeNumberLabel);
            this.gboxFLnetNetwork.Controls.Add(this.txtFLnetIPAddress);
            this.gboxFLnetNetwork.Controls.Add(this.lblFLnetIPAddress);
            this.gboxFLnetNetwork.Controls.Add(this.lblFLnetMacAddress);
            this.gboxFLnetNetwork.Controls.Add(this.lblFLnetMacAddressLabel);
            this.gboxFLnetNetwork.Location = new System.Drawing.Point(4, 4);
            this.gboxFLnetNetwork.Name = "gboxFLnetNetwork";
            this.gboxFLnetNetwork.Size = new System.Drawing.Size(340, 320);
            this.gboxFLnetNetwork.TabIndex = 0;
            this.gboxFLnetNetwork.TabStop = false;
            this.gboxFLnetNetwork.Text = "FL-net Network Configuration";
            //
            // lblFLnetMinFrameUnits
            //
            this.lblFLnetMinFrameUnits.AutoSize = true;
            this.lblFLnetMinFrameUnits.Location = new System.Drawing.Point(228, 204);
            this.lblFLnetMinFrameUnits.Name = "lblFLnetMinFrameUnits";
            this.lblFLnetMinFrameUnits.Size = new System.Drawing.Size(51, 13);
            this.lblFLnetMinFrameUnits.TabIndex = 13;
            this.lblFLnetMinFrameUnits.Text = "100 usec";
            //
            // txtFLnetMinFrameInterval
            //
            this.txtFLnetMinFrameInterval.IgnoreChange = false;
            this.txtFLnetMinFrameInterval.Location = new System.Drawing.Point(168, 201);
            this.txtFLnetMinFrameInterval.Name = "txtFLnetMinFrameInterval";
            this.txtFLnetMinFrameInterval.Size = new System.Drawing.Size(52, 20);
            this.txtFLnetMinFrameInterval.TabIndex = 12;
            this.txtFLnetMinFrameInterval.TextChanged += new System.EventHandler(this.DataChanged);
            //
            // lblFLnetMinFrameInterval
            //
            this.lblFLnetMinFrameInterval.AutoSize = true;
            this.lblFLnetMinFrameInterval.CaptionID = 2455;
            this.lblFLnetMinFrameInterval.Location = new System.Drawing.Point(44, 203);
            this.lblFLnetMinFrameInterval.Name = "lblFLnetMinFrameInterval";
            this.lblFLnetMinFrameInterval.Size = new System.Drawing.Size(121, 13);
            this.lblFLnetMinFrameInterval.TabIndex = 11;
            this.lblFLnetMinFrameInterval.Text = "Minimum Frame Interval:";
            //
            // lblFLnetWdogUnits
            //
            this.lblFLnetWdogUnits.AutoSize = true;
            this.lblFLnetWdogUnits.Location = new System.Drawing.Point(228, 172);
            this.lblFLnetWdogUnits.Name = "lblFLnetWdogUnits";
            this.lblFLnetWdogUnits.Size = new System.Drawing.Size(32, 13);
            this.lblFLnetWdogUnits.TabIndex = 10;
            this.lblFLnetWdogUnits.Text = "msec";
            //
            // txtFLnetTokenWdogTime
            //
            this.txtFLnetTokenWdogTime.IgnoreChange = false;
            this.txtFLnetTokenWdogTime.Location = new System.Drawing.Point(168, 168);
            this.txtFLnetTokenWdogTime.Name = "txtFLnetTokenWdogTime";
            this.txtFLnetTokenWdogTime.Size = new System.Drawing.Size(52, 20);
            this.txtFLnetTokenWdogTime.TabIndex = 9;
            this.txtFLnetTokenWdogTime.TextChanged += new System.EventHandler(this.DataChanged);
            //
            // lblFLnetTokenWdogTime
            //
            this.lblFLnetTokenWdogTime.AutoSize = true;
            this.lblFLnetTokenWdogTime.CaptionID = 2454;
            this.lblFLnetTokenWdogTime.Location = new System.Drawing.Point(44, 172);
            this.lblFLnetTokenWdogTime.Name = "lblFLnetTokenWdogTime";
            this.lblFLnetTokenWdogTime.Size = new System.Drawing.Size(120, 13);
            this.lblFLnetTokenWdogTime.TabIndex = 8;
            this.lblFLnetTokenWdogTime.Text = "Token Watchdog Time:";
            //
            // txtFLnetNodeName
            //
            this.txtFLnetNodeName.IgnoreChange = false;
            this.txtFLnetNodeName.Location = new System.Drawing.Point(168, 135);
            this.txtFLnetNodeName.Name = "txtFLnetNodeName";
            this.txtFLnetNodeName.Size = new System.Drawing.Size(124, 20);
            this.txtFLnetNodeName.TabIndex = 7;
            this.txtFLnetNodeName.TextChanged += new System.EventHandler(this.DataChanged);
            //
            // lblFLnetNodeName
            //
            this.lblFLnetNodeName.AutoSize = true;
            this.lblFLnetNodeName.CaptionID = 2453;
            this.lblFLnetNodeName.Location = new System.Drawing.Point(44, 141);
            this.lblFLnetNodeName.Name = "lblFLnetNodeName";
            this.lblFLnetNodeName.Size = new System.Drawing.Size(67, 13);
            this.lblFLnetNodeName.TabIndex = 6;
            this.lblFLnetNodeName.Text = "Node Name:";
            //
            // lblFLnetNodeNumber
            //
            this.lblFLnetNodeNumber.AutoSize = true;
            this.lblFLnetNodeNumber.Location = new System.Drawing.Point(164, 109);
            this.lblFLnetNodeNumber.Name = "lblFLnetNodeNumber";
            this.lblFLnetNodeNumber.Size = new System.Drawing.Size(13, 13);
            this.lblFLnetNodeNumber.TabIndex = 5;
            this.lblFLnetNodeNumber.Text = "1";
            //
            // lblFLnetNodeNumberLabel
            //
            this.lblFLnetNodeNumberLabel.AutoSize = true;
            this.lblFLnetNodeNumberLabel.CaptionID = 2452;
            this.lblFLnetNodeNumberLabel.Location = new System.Drawing.Point(44, 110);
            this.lblFLnetNodeNumberLabel.Name = "lblFLnetNodeNumberLabel";
            this.lblFLnetNodeNumberLabel.Size = new System.Drawing.Size(76, 13);
            this.lblFLnetNodeNumberLabel.TabIndex = 4;
            this.lblFLnetNodeNumberLabel.Text = "Node Number:";
            //
            // txtFLnetIPAddress
            //
            this.txtFLnetIPAddress.IgnoreChange = false;
            this.txtFLnetIPAddress.Location = new System.Drawing.Point(168, 76);
            this.txtFLnetIPAddress.Name = "txtFLnetIPAddress";
            this.txtFLnetIPAddress.Size = new System.Drawing.Size(124, 20);
            this.txtFLnetIPAddress.TabIndex = 3;
            this.txtFLnetIPAddress.TextChanged += new System.EventHandler(this.DataChanged);
            //
            // lblFLnetIPAddress
            //
            this.lblFLnetIPAddress.AutoSize = true;
            this.lblFLnetIPAddress.CaptionID = 3414;
            this.lblFLnetIPAddress.Location = new System.Drawing.Point(44, 79);
            this.lblFLnetIPAddress.Name = "lblFLnetIPAddress";
            this.lblFLnetIPAddress.Size = new System.Drawing.Size(61, 13);
            this.lblFLnetIPAddress.TabIndex = 2;
            this.lblFLnetIPAddress.Text = "IP Address:";
            //
            // lblFLnetMacAddress
            //
            this.lblFLnetMacAddress.AutoSize = true;
            this.lblFLnetMacAddress.Location = new System.Drawing.Point(164, 48);
            this.lblFLnetMacAddress.Name = "lblFLnetMacAddress";
            this.lblFLnetMacAddress.Size = new System.Drawing.Size(69, 13);
            this.lblFLnetMacAddress.TabIndex = 1;
            this.lblFLnetMacAddress.Text = "Mac Address";
            //
            // lblFLnetMacAddressLabel
            //
            this.lblFLnetMacAddressLabel.AutoSize = true;
            this.lblFLnetMacAddressLabel.CaptionID = 1621;
            this.lblFLnetMacAddressLabel.Location = new System.Drawing.Point(44, 48);
            this.lblFLnetMacAddressLabel.Name = "lblFLnetMacAddressLabel";
            this.lblFLnetMacAddressLabel.Size = new System.Drawing.Size(74, 13);
            this.lblFLnetMacAddressLabel.TabIndex = 0;
            this.lblFLnetMacAddressLabel.Text = "MAC Address:";
            //
            // ultraTabPageControl31
            //
            this.ultraTabPageControl31.Controls.Add(this.gboxFbusMaster);
            this.ultraTabPageControl31.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl31.Name = "ultraTabPageControl31";
            this.ultraTabPageControl31.Size = new System.Drawing.Size(352, 332);
            //
            // gboxFbusMaster
            //
            this.gboxFbusMaster.CaptionID = 3393;
        }
    }
}

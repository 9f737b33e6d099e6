namespace beldaTo
{
    internal partial class frmSysConfig : System.Windows.Forms.Form
    {
        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponentPart9()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab12 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab13 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab14 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab15 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab16 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab17 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab18 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab19 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab20 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab21 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab22 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab23 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab24 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab25 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab26 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab27 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab28 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab29 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab30 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab31 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab32 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab33 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab34 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab35 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab36 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab37 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab38 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab39 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab40 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab41 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab42 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab43 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSysConfig));
            this.chkPFBacklight.CheckedChanged += new System.EventHandler(this.DataChanged);
            //
            // txtPFIPAddress
            //
            this.txtPFIPAddress.IgnoreChange = false;
            this.txtPFIPAddress.Location = new System.Drawing.Point(108, 108);
            this.txtPFIPAddress.MaxLength = 15;
            this.txtPFIPAddress.Name = "txtPFIPAddress";
            this.txtPFIPAddress.Size = new System.Drawing.Size(108, 20);
            this.txtPFIPAddress.TabIndex = 7;
            this.txtPFIPAddress.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtPFIPAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            //
            // lblPFIPAddress
            //
            this.lblPFIPAddress.AutoSize = true;
            this.lblPFIPAddress.CaptionID = 3414;
            this.lblPFIPAddress.Location = new System.Drawing.Point(44, 112);
            this.lblPFIPAddress.Name = "lblPFIPAddress";
            this.lblPFIPAddress.Size = new System.Drawing.Size(61, 13);
            this.lblPFIPAddress.TabIndex = 6;
            this.lblPFIPAddress.Text = "IP Address:";
            //
            // cmbPFModel
            //
            this.cmbPFModel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPFModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPFModel.FormattingEnabled = true;
            this.cmbPFModel.IgnoreSelectionChange = false;
            this.cmbPFModel.Location = new System.Drawing.Point(108, 44);
            this.cmbPFModel.Name = "cmbPFModel";
            this.cmbPFModel.Size = new System.Drawing.Size(136, 21);
            this.cmbPFModel.TabIndex = 3;
            this.cmbPFModel.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            //
            // lblPFModel
            //
            this.lblPFModel.AutoSize = true;
            this.lblPFModel.CaptionID = 3554;
            this.lblPFModel.Location = new System.Drawing.Point(44, 48);
            this.lblPFModel.Name = "lblPFModel";
            this.lblPFModel.Size = new System.Drawing.Size(39, 13);
            this.lblPFModel.TabIndex = 2;
            this.lblPFModel.Text = "Model:";
            //
            // ultraTabPageControl43
            //
            this.ultraTabPageControl43.Controls.Add(this.gboxGUIMode);
            this.ultraTabPageControl43.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl43.Name = "ultraTabPageControl43";
            this.ultraTabPageControl43.Size = new System.Drawing.Size(352, 332);
            //
            // gboxGUIMode
            //
            this.gboxGUIMode.Controls.Add(this.lblEZGUI);
            this.gboxGUIMode.Controls.Add(this.lblStandardGUI);
            this.gboxGUIMode.Controls.Add(this.optEZGUI);
            this.gboxGUIMode.Controls.Add(this.optStandardGUI);
            this.gboxGUIMode.Location = new System.Drawing.Point(4, 4);
            this.gboxGUIMode.Name = "gboxGUIMode";
            this.gboxGUIMode.Size = new System.Drawing.Size(340, 320);
            this.gboxGUIMode.TabIndex = 2;
            this.gboxGUIMode.TabStop = false;
            this.gboxGUIMode.Text = "GUI Mode";
            //
            // lblEZGUI
            //
            this.lblEZGUI.AutoSize = true;
            this.lblEZGUI.Location = new System.Drawing.Point(88, 156);
            this.lblEZGUI.Name = "lblEZGUI";
            this.lblEZGUI.Size = new System.Drawing.Size(187, 13);
            this.lblEZGUI.TabIndex = 3;
            this.lblEZGUI.Text = "Simple GUI programming environment.";
            //
            // lblStandardGUI
            //
            this.lblStandardGUI.AutoSize = true;
            this.lblStandardGUI.Location = new System.Drawing.Point(84, 88);
            this.lblStandardGUI.Name = "lblStandardGUI";
            this.lblStandardGUI.Size = new System.Drawing.Size(187, 13);
            this.lblStandardGUI.TabIndex = 2;
            this.lblStandardGUI.Text = "Text based programming environment.";
            //
            // optEZGUI
            //
            this.optEZGUI.AutoSize = true;
            this.optEZGUI.Location = new System.Drawing.Point(60, 132);
            this.optEZGUI.Name = "optEZGUI";
            this.optEZGUI.Size = new System.Drawing.Size(48, 17);
            this.optEZGUI.TabIndex = 1;
            this.optEZGUI.TabStop = true;
            this.optEZGUI.Text = "Easy";
            this.optEZGUI.UseVisualStyleBackColor = true;
            this.optEZGUI.CheckedChanged += new System.EventHandler(this.DataChanged);
            //
            // optStandardGUI
            //
            this.optStandardGUI.AutoSize = true;
            this.optStandardGUI.Location = new System.Drawing.Point(60, 64);
            this.optStandardGUI.Name = "optStandardGUI";
            this.optStandardGUI.Size = new System.Drawing.Size(68, 17);
            this.optStandardGUI.TabIndex = 0;
            this.optStandardGUI.TabStop = true;
            this.optStandardGUI.Text = "Standard";
            this.optStandardGUI.UseVisualStyleBackColor = true;
            this.optStandardGUI.CheckedChanged += new System.EventHandler(this.DataChanged);
            //
            // treeController
            //
            this.treeController.Location = new System.Drawing.Point(8, 8);
            this.treeController.Name = "treeController";
            this.treeController.Size = new System.Drawing.Size(160, 316);
            this.treeController.TabIndex = 0;
            this.treeController.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeController_BeforeExpand);
            this.treeController.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeController_BeforeSelect);
            this.treeController.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeController_AfterSelect);
            //
            // tabController
            //
            this.tabController.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabController.Controls.Add(this.ultraTabPageControl1);
            this.tabController.Controls.Add(this.ultraTabPageControl3);
            this.tabController.Controls.Add(this.ultraTabPageControl4);
            this.tabController.Controls.Add(this.ultraTabPageControl5);
            this.tabController.Controls.Add(this.ultraTabPageControl6);
            this.tabController.Controls.Add(this.ultraTabPageControl7);
            this.tabController.Controls.Add(this.ultraTabPageControl8);
            this.tabController.Controls.Add(this.ultraTabPageControl9);
            this.tabController.Controls.Add(this.ultraTabPageControl10);
            this.tabController.Controls.Add(this.ultraTabPageControl11);
            this.tabController.Controls.Add(this.ultraTabPageControl12);
            this.tabController.Controls.Add(this.ultraTabPageControl13);
            this.tabController.Controls.Add(this.ultraTabPageControl14);
            this.tabController.Controls.Add(this.ultraTabPageControl15);
            this.tabController.Controls.Add(this.ultraTabPageControl16);
            this.tabController.Controls.Add(this.ultraTabPageControl18);
            this.tabController.Controls.Add(this.ultraTabPageControl17);
            this.tabController.Controls.Add(this.ultraTabPageControl19);
            this.tabController.Controls.Add(this.ultraTabPageControl20);
            this.tabController.Controls.Add(this.ultraTabPageControl21);
            this.tabController.Controls.Add(this.ultraTabPageControl22);
            this.tabController.Controls.Add(this.ultraTabPageControl23);
            this.tabController.Controls.Add(this.ultraTabPageControl24);
            this.tabController.Controls.Add(this.ultraTabPageControl25);
            this.tabController.Controls.Add(this.ultraTabPageControl2);
            this.tabController.Controls.Add(this.ultraTabPageControl26);
            this.tabController.Controls.Add(this.ultraTabPageControl27);
            this.tabController.Controls.Add(this.ultraTabPageControl28);
            this.tabController.Controls.Add(this.ultraTabPageControl29);
            this.tabController.Controls.Add(this.ultraTabPageControl30);
            this.tabController.Controls.Add(this.ultraTabPageControl31);
            this.tabController.Controls.Add(this.ultraTabPageControl32);
            this.tabController.Controls.Add(this.ultraTabPageControl33);
            this.tabController.Controls.Add(this.ultraTabPageControl34);
            this.tabController.Controls.Add(this.ultraTabPageControl35);
            this.tabController.Controls.Add(this.ultraTabPageControl36);
            this.tabController.Controls.Add(this.ultraTabPageControl37);
            this.tabController.Controls.Add(this.ultraTabPageControl38);
            this.tabController.Controls.Add(this.ultraTabPageControl39);
            this.tabController.Controls.Add(this.ultraTabPageControl40);
            this.tabController.Controls.Add(this.ultraTabPageControl41);
            this.tabController.Controls.Add(this.ultraTabPageControl42);
            this.tabController.Controls.Add(this.ultraTabPageControl43);
            this.tabController.Location = new System.Drawing.Point(172, 0);
            this.tabController.Name = "tabController";
            this.tabController.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabController.Size = new System.Drawing.Size(352, 332);
            this.tabController.Style = (Infragistics.Win.UltraWinTabControl.UltraTabControlStyle)8;
            this.tabController.TabIndex = 1;
            ultraTab1.Key = "StartMode";
            ultraTab1.TabPage = this.ultraTabPageControl2;
            ultraTab1.Text = "Start Mode";
            ultraTab2.Key = "AutoStart";
            ultraTab2.TabPage = this.ultraTabPageControl26;
            ultraTab2.Text = "Auto Start";
            ultraTab3.Key = "WinLogin";
            ultraTab3.TabPage = this.ultraTabPageControl27;
            ultraTab3.Text = "Windows Login";
            ultraTab4.Key = "ControllerGeneral";
            ultraTab4.TabPage = this.ultraTabPageControl1;
            ultraTab4.Text = "General";
            ultraTab5.Key = "ControllerConfig";
            ultraTab5.TabPage = this.ultraTabPageControl19;
            ultraTab5.Text = "Configuration";
            ultraTab6.Key = "ControllerPrefs";
            ultraTab6.TabPage = this.ultraTabPageControl3;
            ultraTab6.Text = "Preferences";
            ultraTab7.Key = "DriveUnit";
            ultraTab7.TabPage = this.ultraTabPageControl15;
            ultraTab7.Text = "DriveUnit";
            ultraTab8.Key = "RobotModel";
            ultraTab8.TabPage = this.ultraTabPageControl4;
            ultraTab8.Text = "Robot Model";
            ultraTab9.Key = "RobotAdditionalAxes";
            ultraTab9.TabPage = this.ultraTabPageControl20;
            ultraTab9.Text = "Robot Additional Axes";
            ultraTab10.Key = "RobotConfig";
            ultraTab10.TabPage = this.ultraTabPageControl18;
            ultraTab10.Text = "Robot Configuration";
            ultraTab11.Key = "RobotCalibration";
            ultraTab11.TabPage = this.ultraTabPageControl5;
            ultraTab11.Text = "Robot Calibration";
            ultraTab12.Key = "RobotJoint";
            ultraTab12.TabPage = this.ultraTabPageControl6;
            ultraTab12.Text = "Robot Joint";
            ultraTab13.Key = "RobotMcofs";
            ultraTab13.TabPage = this.ultraTabPageControl7;
            ultraTab13.Text = "Robot Mcofs";
            ultraTab14.Key = "RobotAmps";
            ultraTab14.TabPage = this.ultraTabPageControl9;
            ultraTab14.Text = "Robot Amplifiers";
            ultraTab15.Key = "ConveyorEncoders";
            ultraTab15.TabPage = this.ultraTabPageControl8;
            ultraTab15.Text = "Conveyor Encoders";
            ultraTab16.Key = "IOStandard";
            ultraTab16.TabPage = this.ultraTabPageControl10;
            ultraTab16.Text = "I/O Standard";
            ultraTab17.Key = "EthernetIP";
            ultraTab17.TabPage = this.ultraTabPageControl11;
            ultraTab17.Text = "EtherNet/IP";
            ultraTab18.Key = "RemoteControlInputs";
            ultraTab18.TabPage = this.ultraTabPageControl12;
            ultraTab18.Text = "Remote Control Inputs";
            ultraTab19.Key = "RemoteControlOutputs";
            ultraTab19.TabPage = this.ultraTabPageControl17;
            ultraTab19.Text = "Remote Control Outputs";
            ultraTab20.Key = "RS232Port";
            ultraTab20.TabPage = this.ultraTabPageControl13;
            ultraTab20.Text = "RS232 Port";
            ultraTab21.Key = "RemoteUserOutput";
            ultraTab21.TabPage = this.ultraTabPageControl16;
            ultraTab21.Text = "RemoteUserOutput";
            ultraTab22.Key = "TCPIPPort";
            ultraTab22.TabPage = this.ultraTabPageControl14;
            ultraTab22.Text = "TCP/IP Port";
            ultraTab23.Key = "VisionFrameGrabbers";
            ultraTab23.TabPage = this.ultraTabPageControl21;
            ultraTab23.Text = "Frame Grabbers";
            ultraTab24.Key = "VisionCameras";
            ultraTab24.TabPage = this.ultraTabPageControl22;
            ultraTab24.Text = "Cameras";
            ultraTab25.Key = "SecurityGeneral";
            ultraTab25.TabPage = this.ultraTabPageControl23;
            ultraTab25.Text = "Security General";
            ultraTab26.Key = "SecurityUsers";
            ultraTab26.TabPage = this.ultraTabPageControl24;
            ultraTab26.Text = "Security Users";
            ultraTab27.Key = "SecurityGroups";
            ultraTab27.TabPage = this.ultraTabPageControl25;
            ultraTab27.Text = "Security Groups";
            ultraTab28.Key = "PGParams";
            ultraTab28.TabPage = this.ultraTabPageControl28;
            ultraTab28.Text = "PG Params";
            ultraTab29.Key = "FieldbusSlaveGeneral";
            ultraTab29.TabPage = this.ultraTabPageControl29;
            ultraTab29.Text = "Fieldbus Slave";
            ultraTab30.Key = "FLnetIOConfig";
            ultraTab30.TabPage = this.ultraTabPageControl32;
            ultraTab30.Text = "FL-net I/O Config";
            ultraTab31.Key = "FLnetNetwork";
            ultraTab31.TabPage = this.ultraTabPageControl30;
            ultraTab31.Text = "FL-net Network";
            ultraTab32.Key = "FieldbusMasterGeneral";
            ultraTab32.TabPage = this.ultraTabPageControl31;
            ultraTab32.Text = "Fieldbus Master General";
            ultraTab33.Key = "FieldbusMasterSlaves";
            ultraTab33.TabPage = this.ultraTabPageControl33;
            ultraTab33.Text = "Fieldbus Master Slaves";
            ultraTab34.Key = "RemoteEthernet";
            ultraTab34.TabPage = this.ultraTabPageControl34;
            ultraTab34.Text = "Remote Ethernet";
            ultraTab35.Key = "Profinet";
            ultraTab35.TabPage = this.ultraTabPageControl35;
            ultraTab35.Text = "Profinet";
            ultraTab36.Key = "ForceSensor";
            ultraTab36.TabPage = this.ultraTabPageControl36;
            ultraTab36.Text = "Force Sensor";
            ultraTab37.Key = "Simulator";
            ultraTab37.TabPage = this.ultraTabPageControl37;
            ultraTab37.Text = "Simulator";
            ultraTab38.Key = "RemoteRS232";
            ultraTab38.TabPage = this.ultraTabPageControl38;
            ultraTab38.Text = "Remote RS232";
            ultraTab39.Key = "VisionGeneral";
            ultraTab39.TabPage = this.ultraTabPageControl39;
            ultraTab39.Text = "Vision General";
            ultraTab40.Key = "ForceSensorIF";
            ultraTab40.TabPage = this.ultraTabPageControl40;
            ultraTab40.Text = "ForceSensorIF";
            ultraTab41.Key = "AnalogIO";
            ultraTab41.TabPage = this.ultraTabPageControl41;
            ultraTab41.Text = "AnalogIO";
            ultraTab42.Key = "PartFeeder";
            ultraTab42.TabPage = this.ultraTabPageControl42;
            ultraTab42.Text = "PartFeeder";
            ultraTab43.Key = "GUIMode";
            ultraTab43.TabPage = this.ultraTabPageControl43;
            ultraTab43.Text = "GUI Mode";
            this.tabController.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab9,
            ultraTab10,
            ultraTab11,
            ultraTab12,
            ultraTab13,
            ultraTab14,
            ultraTab15,
            ultraTab16,
            ultraTab17,
            ultraTab18,
            ultraTab19,
            ultraTab20,
            ultraTab21,
            ultraTab22,
            ultraTab23,
            ultraTab24,
            ultraTab25,
            ultraTab26,
            ultraTab27,
            ultraTab28,
            ultraTab29,
            ultraTab30,
            ultraTab31,
            ultraTab32,
            ultraTab33,
            ultraTab34,
            ultraTab35,
            ultraTab36,
            ultraTab37,
            ultraTab38,
            ultraTab39,
            ultraTab40,
            ultraTab41,
            ultraTab42,
            ultraTab43});
            this.tabController.ActiveTabChanging += new Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventHandler(this.tabController_ActiveTabChanging);
            this.tabController.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.tabController_ActiveTabChanged);
            //
            // ultraTabSharedControlsPage1
            //
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(352, 332);
            //
            // btnClose
            //
            this.btnClose.CaptionID = 14;
            this.btnClose.Location = new System.Drawing.Point(528, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(104, 24);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // btnApply
            //
            this.btnApply.CaptionID = 106;
            this.btnApply.Enabled = false;
            this.btnApply.Location = new System.Drawing.Point(528, 56);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(104, 24);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            //
            // btnRestore
            //
            this.btnRestore.CaptionID = 497;
            this.btnRestore.Enabled = false;
            this.btnRestore.Location = new System.Drawing.Point(528, 88);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(104, 24);
            this.btnRestore.TabIndex = 2;
            this.btnRestore.Text = "&Restore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            //
            // btnDefaults
            //
            this.btnDefaults.CaptionID = 4;
            this.btnDefaults.Enabled = false;
            this.btnDefaults.Location = new System.Drawing.Point(528, 132);
            this.btnDefaults.Name = "btnDefaults";
            this.btnDefaults.Size = new System.Drawing.Size(104, 24);
            this.btnDefaults.TabIndex = 3;
            this.btnDefaults.Text = "&Defaults";
            this.btnDefaults.UseVisualStyleBackColor = true;
            this.btnDefaults.Click += new System.EventHandler(this.btnDefaults_Click);
            //
            // btnLoad
            //
            this.btnLoad.CaptionID = 3180;
            this.btnLoad.Location = new System.Drawing.Point(528, 164);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(104, 24);
            this.btnLoad.TabIndex = 4;
            this.btnLoad.Text = "&Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Visible = false;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            //
            // btnSave
            //
            this.btnSave.CaptionID = 3181;
            this.btnSave.Location = new System.Drawing.Point(528, 196);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(104, 24);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // btnUpdateFirmware
            //
            this.btnUpdateFirmware.CaptionID = 3177;
            this.btnUpdateFirmware.Location = new System.Drawing.Point(528, 268);
            this.btnUpdateFirmware.Name = "btnUpdateFirmware";
            this.btnUpdateFirmware.Size = new System.Drawing.Size(104, 24);
            this.btnUpdateFirmware.TabIndex = 10;
            this.btnUpdateFirmware.Text = "&Update Firmware...";
            this.btnUpdateFirmware.UseVisualStyleBackColor = true;
            this.btnUpdateFirmware.Visible = false;
            this.btnUpdateFirmware.Click += new System.EventHandler(this.btnUpdateFirmware_Click);
            //
            // btnReset
            //
            this.btnReset.CaptionID = 3193;
            this.btnReset.Enabled = false;
            this.btnReset.Location = new System.Drawing.Point(528, 236);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(104, 24);
            this.btnReset.TabIndex = 9;
            this.btnReset.Text = "Rese&t";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Visible = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            //
            // btnConfig
            //
            this.btnConfig.CaptionID = 3176;
            this.btnConfig.Enabled = false;
            this.btnConfig.Location = new System.Drawing.Point(528, 204);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(104, 24);
            this.btnConfig.TabIndex = 8;
            this.btnConfig.Text = "&Configure...";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Visible = false;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            //
            // btnAdd
            //
            this.btnAdd.CaptionID = 415;
            this.btnAdd.Location = new System.Drawing.Point(580, 132);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(104, 24);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "A&dd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Visible = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            //
            // btnDelete
            //
            this.btnDelete.CaptionID = 416;
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(580, 164);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(104, 24);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "D&elete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Visible = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            //
            // btnChange
            //
            this.btnChange.CaptionID = 431;
            this.btnChange.Enabled = false;
            this.btnChange.Location = new System.Drawing.Point(580, 196);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(104, 24);
            this.btnChange.TabIndex = 11;
            this.btnChange.Text = "Change";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Visible = false;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            //
            // btnTest
            //
            this.btnTest.CaptionID = 5789;
            this.btnTest.Enabled = false;
            this.btnTest.Location = new System.Drawing.Point(528, 304);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(104, 24);
            this.btnTest.TabIndex = 12;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Visible = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            //
            // frmSysConfig
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(644, 332);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnUpdateFirmware);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnConfig);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnDefaults);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tabController);
            this.Controls.Add(this.treeController);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSysConfig";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "System Configuration";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmSysConfig_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSysConfig_FormClosing);
            this.Load += new System.EventHandler(this.frmSysConfig_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSysConfig_HelpRequested);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.gboxStartMode.ResumeLayout(false);
            this.gboxStartMode.PerformLayout();
            this.ultraTabPageControl26.ResumeLayout(false);
            this.gboxAutoStart.ResumeLayout(false);
            this.gboxAutoStart.PerformLayout();
            this.ultraTabPageControl27.ResumeLayout(false);
            this.gboxWindowsLogin.ResumeLayout(false);
            this.gboxWindowsLogin.PerformLayout();
            this.ultraTabPageControl1.ResumeLayout(false);
            this.gboxControllerGeneral.ResumeLayout(false);
            this.gboxControllerGeneral.PerformLayout();
            this.ultraTabPageControl19.ResumeLayout(false);
            this.gboxControllerConfig.ResumeLayout(false);
            this.gboxControllerConfig.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.gboxControllerPrefs.ResumeLayout(false);
            this.gboxControllerPrefs.PerformLayout();
            this.ultraTabPageControl15.ResumeLayout(false);
            this.gboxDriveUnit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDriveUnit)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.gboxRobotModel.ResumeLayout(false);
            this.gboxRobotModel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRobot)).EndInit();
            this.ultraTabPageControl20.ResumeLayout(false);
            this.gboxAdditionalAxes.ResumeLayout(false);
            this.gboxAdditionalAxes.PerformLayout();
            this.ultraTabPageControl18.ResumeLayout(false);
            this.gboxRobotConfig.ResumeLayout(false);
            this.gboxRobotConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgEnabledJoints)).EndInit();
            this.ultraTabPageControl5.ResumeLayout(false);
            this.gboxRobotCal.ResumeLayout(false);
            this.gboxRobotCal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRobotCal)).EndInit();
            this.ultraTabPageControl6.ResumeLayout(false);
            this.gboxRobotJoint.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgJoint)).EndInit();
            this.ultraTabPageControl7.ResumeLayout(false);
            this.gboxRobotMcofs.ResumeLayout(false);
            this.gboxRobotMcofs.PerformLayout();
            this.ultraTabPageControl9.ResumeLayout(false);
            this.gboxRobotAmps.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgRobotAmps)).EndInit();
            this.ultraTabPageControl8.ResumeLayout(false);
            this.gboxConveyorEncoders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgConveyorEncoders)).EndInit();
            this.ultraTabPageControl10.ResumeLayout(false);
            this.gboxStandardIO.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgStandardIO)).EndInit();
            this.ultraTabPageControl11.ResumeLayout(false);
            this.gboxEthernetIP.ResumeLayout(false);
            this.gboxEthernetIP.PerformLayout();
            this.ultraTabPageControl12.ResumeLayout(false);
            this.gboxRemoteControlInputs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgRemoteIn)).EndInit();
            this.ultraTabPageControl17.ResumeLayout(false);
            this.gboxRemoteControlOutputs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgRemoteOut)).EndInit();
            this.ultraTabPageControl13.ResumeLayout(false);
            this.gboxRS232Port.ResumeLayout(false);
            this.gboxRS232Port.PerformLayout();
            this.panRS232Port.ResumeLayout(false);
            this.panRS232Port.PerformLayout();
            this.ultraTabPageControl16.ResumeLayout(false);
            this.gboxRemoteUserOutput.ResumeLayout(false);
            this.gboxRemoteUserOutput.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panRemUserOutType.ResumeLayout(false);
            this.panRemUserOutType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOffCond)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOnCond)).EndInit();
            this.ultraTabPageControl14.ResumeLayout(false);
            this.gboxTCPIPPort.ResumeLayout(false);
            this.gboxTCPIPPort.PerformLayout();
            this.ultraTabPageControl21.ResumeLayout(false);
            this.gboxFrameGrabber.ResumeLayout(false);
            this.gboxFrameGrabber.PerformLayout();
            this.ultraTabPageControl22.ResumeLayout(false);
            this.gboxCameraConfig.ResumeLayout(false);
            this.gboxCameraConfig.PerformLayout();
            this.ultraTabPageControl23.ResumeLayout(false);
            this.gboxSecurityGeneral.ResumeLayout(false);
            this.gboxSecurityGeneral.PerformLayout();
            this.ultraTabPageControl24.ResumeLayout(false);
            this.gboxSecurityUsers.ResumeLayout(false);
            this.gboxSecurityUsers.PerformLayout();
            this.ultraTabPageControl25.ResumeLayout(false);
            this.gboxSecurityGroups.ResumeLayout(false);
            this.gboxSecurityGroups.PerformLayout();
            this.ultraTabPageControl28.ResumeLayout(false);
            this.gboxPGParams.ResumeLayout(false);
            this.gboxPGParams.PerformLayout();
            this.ultraTabPageControl29.ResumeLayout(false);
            this.gboxFieldbusSlave.ResumeLayout(false);
            this.gboxFieldbusSlave.PerformLayout();
            this.panFbusSlaveAccessType.ResumeLayout(false);
            this.panFbusSlaveAccessType.PerformLayout();
            this.ultraTabPageControl32.ResumeLayout(false);
            this.gboxFLnetIOConfig.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgFLnetIOConfig)).EndInit();
            this.ultraTabPageControl30.ResumeLayout(false);
            this.gboxFLnetNetwork.ResumeLayout(false);
            this.gboxFLnetNetwork.PerformLayout();
            this.ultraTabPageControl31.ResumeLayout(false);
            this.gboxFbusMaster.ResumeLayout(false);
            this.gboxFbusMaster.PerformLayout();
            this.ultraTabPageControl33.ResumeLayout(false);
            this.gboxFbusMasterSlaves.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgFbusMasterSlaves)).EndInit();
            this.ultraTabPageControl34.ResumeLayout(false);
            this.gboxRemoteEthernet.ResumeLayout(false);
            this.gboxRemoteEthernet.PerformLayout();
            this.ultraTabPageControl35.ResumeLayout(false);
            this.gboxProfinet.ResumeLayout(false);
            this.gboxProfinet.PerformLayout();
            this.ultraTabPageControl36.ResumeLayout(false);
            this.gboxForceSensor.ResumeLayout(false);
            this.gboxForceSensor.PerformLayout();
            this.ultraTabPageControl37.ResumeLayout(false);
            this.gboxSimulator.ResumeLayout(false);
            this.gboxSimulator.PerformLayout();
            this.gboxVirtualController.ResumeLayout(false);
            this.gboxVirtualController.PerformLayout();
            this.ultraTabPageControl38.ResumeLayout(false);
            this.gboxRemoteRS232.ResumeLayout(false);
            this.gboxRemoteRS232.PerformLayout();
            this.ultraTabPageControl39.ResumeLayout(false);
            this.gboxVisGeneral.ResumeLayout(false);
            this.gboxVisGeneral.PerformLayout();
            this.gboxPCVision.ResumeLayout(false);
            this.gboxPCVision.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCameras)).EndInit();
            this.ultraTabPageControl40.ResumeLayout(false);
            this.gboxForceSenseIF.ResumeLayout(false);
            this.gboxForceSenseIF.PerformLayout();
            this.ultraTabPageControl41.ResumeLayout(false);
            this.gboxAnalogIO.ResumeLayout(false);
            this.panAnalogIO.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgAnalogIO2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAnalogIO1)).EndInit();
            this.ultraTabPageControl42.ResumeLayout(false);
            this.gboxPartFeeder.ResumeLayout(false);
            this.gboxPartFeeder.PerformLayout();
            this.ultraTabPageControl43.ResumeLayout(false);
            this.gboxGUIMode.ResumeLayout(false);
            this.gboxGUIMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabController)).EndInit();
            this.tabController.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

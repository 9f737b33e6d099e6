/*
 * Sets position, size, tab order, caption and event handler for each motion, gripper,
 * control-panel and position control; all nine joint checkboxes share one CheckedChanged handler.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinChart;



namespace beldaTo {
	internal partial class frmRobotManager : CMyMdiChild
	{
        /// <summary>
        /// The three gripper status pictures load their images through this resource manager.
        /// </summary>
        private void InitializeComponentPart2() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRobotManager));
            

            this.cmbParam2.IgnoreSelectionChange = false;
            this.cmbParam2.Location = new System.Drawing.Point(236, 64);
            this.cmbParam2.Name = "cmbParam2";
            this.cmbParam2.Size = new System.Drawing.Size(116, 21);
            this.cmbParam2.TabIndex = 29;
            this.cmbParam2.SelectedIndexChanged += new System.EventHandler(this.cmbMotionParam_SelectedIndexChanged);
            // 
            // cmbParam1
            // 
            this.cmbParam1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbParam1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParam1.FormattingEnabled = true;
            this.cmbParam1.IgnoreSelectionChange = false;
            this.cmbParam1.Location = new System.Drawing.Point(104, 64);
            this.cmbParam1.Name = "cmbParam1";
            this.cmbParam1.Size = new System.Drawing.Size(116, 21);
            this.cmbParam1.TabIndex = 26;
            this.cmbParam1.SelectedIndexChanged += new System.EventHandler(this.cmbMotionParam_SelectedIndexChanged);

            // 
            // lblParm3
            // 
            this.lblParm3.AutoSize = true;
            this.lblParm3.Location = new System.Drawing.Point(368, 8);
            this.lblParm3.Name = "lblParm3";
            this.lblParm3.Size = new System.Drawing.Size(40, 13);
            this.lblParm3.TabIndex = 30;
            this.lblParm3.Text = "Parm 3";
            // 
            // lblParm2
            // 
            this.lblParm2.AutoSize = true;
            this.lblParm2.Location = new System.Drawing.Point(236, 8);
            this.lblParm2.Name = "lblParm2";
            this.lblParm2.Size = new System.Drawing.Size(40, 13);
            this.lblParm2.TabIndex = 27;
            this.lblParm2.Text = "Parm 2";
            // 
            // lblParm1
            // 
            this.lblParm1.AutoSize = true;
            this.lblParm1.Location = new System.Drawing.Point(104, 8);
            this.lblParm1.Name = "lblParm1";
            this.lblParm1.Size = new System.Drawing.Size(40, 13);
            this.lblParm1.TabIndex = 24;
            this.lblParm1.Text = "Parm 1";
            // 
            // txtParm3
            // 
            this.txtParm3.Location = new System.Drawing.Point(368, 24);
            this.txtParm3.Name = "txtParm3";
            this.txtParm3.Size = new System.Drawing.Size(68, 20);
            this.txtParm3.TabIndex = 31;
            this.txtParm3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMotionParam_KeyPress);
            // 
            // txtParm2
            // 
            this.txtParm2.Location = new System.Drawing.Point(236, 24);
            this.txtParm2.Name = "txtParm2";
            this.txtParm2.Size = new System.Drawing.Size(68, 20);
            this.txtParm2.TabIndex = 28;
            this.txtParm2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMotionParam_KeyPress);
            // 
            // txtParm1
            // 
            this.txtParm1.Location = new System.Drawing.Point(104, 24);
            this.txtParm1.Name = "txtParm1";
            this.txtParm1.Size = new System.Drawing.Size(68, 20);
            this.txtParm1.TabIndex = 25;
            this.txtParm1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMotionParam_KeyPress);
            // 
            // btnExecuteMotion
            // 
            this.btnExecuteMotion.CaptionID = 2612;
            this.btnExecuteMotion.Location = new System.Drawing.Point(480, 22);
            this.btnExecuteMotion.Name = "btnExecuteMotion";
            this.btnExecuteMotion.Size = new System.Drawing.Size(80, 24);
            this.btnExecuteMotion.TabIndex = 23;
            this.btnExecuteMotion.Text = "E&xecute";
            this.btnExecuteMotion.UseVisualStyleBackColor = true;
            this.btnExecuteMotion.Click += new System.EventHandler(this.btnExecuteMotion_Click);
            // 
            // cmbMotionCmd
            // 
            this.cmbMotionCmd.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMotionCmd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMotionCmd.FormattingEnabled = true;
            this.cmbMotionCmd.IgnoreSelectionChange = false;
            this.cmbMotionCmd.Location = new System.Drawing.Point(12, 24);
            this.cmbMotionCmd.Name = "cmbMotionCmd";
            this.cmbMotionCmd.Size = new System.Drawing.Size(84, 21);
            this.cmbMotionCmd.TabIndex = 22;
            this.cmbMotionCmd.SelectedIndexChanged += new System.EventHandler(this.cmbMotionCmd_SelectedIndexChanged);
            // 
            // lblMotionCmd
            // 
            this.lblMotionCmd.AutoSize = true;
            this.lblMotionCmd.CaptionID = 2611;
            this.lblMotionCmd.Location = new System.Drawing.Point(12, 8);
            this.lblMotionCmd.Name = "lblMotionCmd";
            this.lblMotionCmd.Size = new System.Drawing.Size(57, 13);
            this.lblMotionCmd.TabIndex = 21;
            this.lblMotionCmd.Text = "Comm&and:";
            this.lblMotionCmd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ultraTabPageControl17
            // 
            this.ultraTabPageControl17.Controls.Add(this.txtGripParam);
            this.ultraTabPageControl17.Controls.Add(this.lblGripParam);
            this.ultraTabPageControl17.Controls.Add(this.btnGripOff);
            this.ultraTabPageControl17.Controls.Add(this.btnGripPosition);
            this.ultraTabPageControl17.Controls.Add(this.btnGripOn);
            this.ultraTabPageControl17.Controls.Add(this.picGripIsOff);
            this.ultraTabPageControl17.Controls.Add(this.lblGripIsOff);
            this.ultraTabPageControl17.Controls.Add(this.picGripHasPart);
            this.ultraTabPageControl17.Controls.Add(this.lblGripHasPart);
            this.ultraTabPageControl17.Controls.Add(this.picGripIsOn);
            this.ultraTabPageControl17.Controls.Add(this.lblGripIsOn);
            this.ultraTabPageControl17.Controls.Add(this.cmbGripNumber);
            this.ultraTabPageControl17.Controls.Add(this.lblGripNumber);
            this.ultraTabPageControl17.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl17.Name = "ultraTabPageControl17";
            this.ultraTabPageControl17.Size = new System.Drawing.Size(576, 71);
            // 
            // txtGripParam
            // 
            this.txtGripParam.Location = new System.Drawing.Point(312, 8);
            this.txtGripParam.Name = "txtGripParam";
            this.txtGripParam.Size = new System.Drawing.Size(116, 20);
            this.txtGripParam.TabIndex = 6;
            // 
            // lblGripParam
            // 
            this.lblGripParam.AutoSize = true;
            this.lblGripParam.CaptionID = 2121;
            this.lblGripParam.Location = new System.Drawing.Point(228, 12);
            this.lblGripParam.Name = "lblGripParam";
            this.lblGripParam.Size = new System.Drawing.Size(83, 13);
            this.lblGripParam.TabIndex = 5;
            this.lblGripParam.Text = "User Parameter:";
            // 
            // btnGripOff
            // 
            this.btnGripOff.CaptionID = 2067;
            this.btnGripOff.Location = new System.Drawing.Point(420, 36);
            this.btnGripOff.Name = "btnGripOff";
            this.btnGripOff.Size = new System.Drawing.Size(80, 24);
            this.btnGripOff.TabIndex = 9;
            this.btnGripOff.Text = "GripOff";
            this.btnGripOff.UseVisualStyleBackColor = true;
            this.btnGripOff.Click += new System.EventHandler(this.btnGripOff_Click);
            // 
            // btnGripPosition
            // 
            this.btnGripPosition.CaptionID = 2066;
            this.btnGripPosition.Location = new System.Drawing.Point(324, 36);
            this.btnGripPosition.Name = "btnGripPosition";
            this.btnGripPosition.Size = new System.Drawing.Size(80, 24);
            this.btnGripPosition.TabIndex = 8;
            this.btnGripPosition.Text = "Position";
            this.btnGripPosition.UseVisualStyleBackColor = true;
            this.btnGripPosition.Click += new System.EventHandler(this.btnGripPosition_Click);
            // 
            // btnGripOn
            // 
            this.btnGripOn.CaptionID = 2065;
            this.btnGripOn.Location = new System.Drawing.Point(228, 36);
            this.btnGripOn.Name = "btnGripOn";
            this.btnGripOn.Size = new System.Drawing.Size(80, 24);
            this.btnGripOn.TabIndex = 7;
            this.btnGripOn.Text = "GripOn";
            this.btnGripOn.UseVisualStyleBackColor = true;
            this.btnGripOn.Click += new System.EventHandler(this.btnGripOn_Click);
            // 
            // picGripIsOff
            // 
            this.picGripIsOff.Image = ((System.Drawing.Image)(resources.GetObject("picGripIsOff.Image")));
            this.picGripIsOff.Location = new System.Drawing.Point(192, 50);
            this.picGripIsOff.Name = "picGripIsOff";
            this.picGripIsOff.Size = new System.Drawing.Size(11, 11);
            this.picGripIsOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picGripIsOff.TabIndex = 10;
            this.picGripIsOff.TabStop = false;
            // 
            // lblGripIsOff
            // 
            this.lblGripIsOff.AutoSize = true;
            this.lblGripIsOff.BackColor = System.Drawing.Color.Transparent;
            this.lblGripIsOff.CaptionID = 2064;
            this.lblGripIsOff.Location = new System.Drawing.Point(124, 48);
            this.lblGripIsOff.Name = "lblGripIsOff";
            this.lblGripIsOff.Size = new System.Drawing.Size(51, 13);
            this.lblGripIsOff.TabIndex = 4;
            this.lblGripIsOff.Text = "GripIsOff:";
            // 
            // picGripHasPart
            // 
            this.picGripHasPart.Image = ((System.Drawing.Image)(resources.GetObject("picGripHasPart.Image")));
            this.picGripHasPart.Location = new System.Drawing.Point(192, 30);
            this.picGripHasPart.Name = "picGripHasPart";
            this.picGripHasPart.Size = new System.Drawing.Size(11, 11);
            this.picGripHasPart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picGripHasPart.TabIndex = 8;
            this.picGripHasPart.TabStop = false;
            // 
            // lblGripHasPart
            // 
            this.lblGripHasPart.AutoSize = true;
            this.lblGripHasPart.BackColor = System.Drawing.Color.Transparent;
            this.lblGripHasPart.CaptionID = 2063;
            this.lblGripHasPart.Location = new System.Drawing.Point(124, 28);
            this.lblGripHasPart.Name = "lblGripHasPart";
            this.lblGripHasPart.Size = new System.Drawing.Size(67, 13);
            this.lblGripHasPart.TabIndex = 3;
            this.lblGripHasPart.Text = "GripHasPart:";
            // 
            // picGripIsOn
            // 
            this.picGripIsOn.BackColor = System.Drawing.Color.Transparent;
            this.picGripIsOn.Image = ((System.Drawing.Image)(resources.GetObject("picGripIsOn.Image")));
            this.picGripIsOn.Location = new System.Drawing.Point(192, 10);
            this.picGripIsOn.Name = "picGripIsOn";
            this.picGripIsOn.Size = new System.Drawing.Size(11, 11);
            this.picGripIsOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picGripIsOn.TabIndex = 6;
            this.picGripIsOn.TabStop = false;
            // 
            // lblGripIsOn
            // 
            this.lblGripIsOn.AutoSize = true;
            this.lblGripIsOn.BackColor = System.Drawing.Color.Transparent;
            this.lblGripIsOn.CaptionID = 2062;
            this.lblGripIsOn.Location = new System.Drawing.Point(124, 8);
            this.lblGripIsOn.Name = "lblGripIsOn";
            this.lblGripIsOn.Size = new System.Drawing.Size(51, 13);
            this.lblGripIsOn.TabIndex = 2;
            this.lblGripIsOn.Text = "GripIsOn:";
            // 
            // cmbGripNumber
            // 
            this.cmbGripNumber.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGripNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGripNumber.FormattingEnabled = true;
            this.cmbGripNumber.IgnoreSelectionChange = false;
            this.cmbGripNumber.Location = new System.Drawing.Point(56, 24);
            this.cmbGripNumber.Name = "cmbGripNumber";
            this.cmbGripNumber.Size = new System.Drawing.Size(44, 21);
            this.cmbGripNumber.TabIndex = 1;
            this.cmbGripNumber.SelectedIndexChanged += new System.EventHandler(this.cmbGripNumber_SelectedIndexChanged);
            // 
            // lblGripNumber
            // 
            this.lblGripNumber.AutoSize = true;
            this.lblGripNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblGripNumber.CaptionID = 2061;
            this.lblGripNumber.Location = new System.Drawing.Point(12, 28);
            this.lblGripNumber.Name = "lblGripNumber";
            this.lblGripNumber.Size = new System.Drawing.Size(44, 13);
            this.lblGripNumber.TabIndex = 0;
            this.lblGripNumber.Text = "Gripper:";
            // 
            // tabRobotMgrPageControlPanel
            // 
            this.tabRobotMgrPageControlPanel.Controls.Add(this.gboxMisc);
            this.tabRobotMgrPageControlPanel.Controls.Add(this.gboxFreeJoints);
            this.tabRobotMgrPageControlPanel.Controls.Add(this.gboxPower);
            this.tabRobotMgrPageControlPanel.Controls.Add(this.gboxMotors);
            this.tabRobotMgrPageControlPanel.Controls.Add(this.gboxStatus);
            this.tabRobotMgrPageControlPanel.Controls.Add(this.btnClear);
            this.tabRobotMgrPageControlPanel.Controls.Add(this.btnDefaults);
            this.tabRobotMgrPageControlPanel.Controls.Add(this.btnRestore);
            this.tabRobotMgrPageControlPanel.Controls.Add(this.btnApply);
            this.tabRobotMgrPageControlPanel.Location = new System.Drawing.Point(85, 1);
            this.tabRobotMgrPageControlPanel.Name = "tabRobotMgrPageControlPanel";
            this.tabRobotMgrPageControlPanel.Size = new System.Drawing.Size(592, 526);
            // 
            // gboxMisc
            // 
            this.gboxMisc.BackColor = System.Drawing.Color.Transparent;
            this.gboxMisc.Controls.Add(this.btnMcal);
            this.gboxMisc.Controls.Add(this.btnHome);
            this.gboxMisc.Controls.Add(this.btnReset);
            this.gboxMisc.Location = new System.Drawing.Point(432, 68);
            this.gboxMisc.Name = "gboxMisc";
            this.gboxMisc.Size = new System.Drawing.Size(144, 264);
            this.gboxMisc.TabIndex = 4;
            this.gboxMisc.TabStop = false;
            // 
            // btnMcal
            // 
            this.btnMcal.CaptionID = 1899;
            this.btnMcal.Location = new System.Drawing.Point(32, 196);
            this.btnMcal.Name = "btnMcal";
            this.btnMcal.Size = new System.Drawing.Size(80, 24);
            this.btnMcal.TabIndex = 2;
            this.btnMcal.Text = "Mcal";
            this.btnMcal.UseVisualStyleBackColor = true;
            this.btnMcal.Visible = false;
            this.btnMcal.Click += new System.EventHandler(this.btnMcal_Click);
            // 
            // btnHome
            // 
            this.btnHome.CaptionID = 1900;
            this.btnHome.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHome.Location = new System.Drawing.Point(32, 148);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(80, 24);
            this.btnHome.TabIndex = 1;
            this.btnHome.Text = "&Home";
            this.btnHome.UseVisualStyleBackColor = true;
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
            // 
            // btnReset
            // 
            this.btnReset.CaptionID = 1898;
            this.btnReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReset.Location = new System.Drawing.Point(32, 100);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(80, 24);
            this.btnReset.TabIndex = 0;
            this.btnReset.Text = "&Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // gboxFreeJoints
            // 
            this.gboxFreeJoints.BackColor = System.Drawing.Color.Transparent;
            this.gboxFreeJoints.CaptionID = 211;
            this.gboxFreeJoints.Controls.Add(this.chkFreeJ9);
            this.gboxFreeJoints.Controls.Add(this.chkFreeJ8);
            this.gboxFreeJoints.Controls.Add(this.chkFreeJ7);
            this.gboxFreeJoints.Controls.Add(this.chkFreeJ6);
            this.gboxFreeJoints.Controls.Add(this.chkFreeJ5);
            this.gboxFreeJoints.Controls.Add(this.chkFreeJ4);
            this.gboxFreeJoints.Controls.Add(this.chkFreeJ3);
            this.gboxFreeJoints.Controls.Add(this.chkFreeJ2);
            this.gboxFreeJoints.Controls.Add(this.chkFreeJ1);
            this.gboxFreeJoints.Controls.Add(this.btnLockAll);
            this.gboxFreeJoints.Controls.Add(this.btnFreeAll);
            this.gboxFreeJoints.Location = new System.Drawing.Point(228, 68);
            this.gboxFreeJoints.Name = "gboxFreeJoints";
            this.gboxFreeJoints.Size = new System.Drawing.Size(192, 264);
            this.gboxFreeJoints.TabIndex = 3;
            this.gboxFreeJoints.TabStop = false;
            this.gboxFreeJoints.Text = "Free Joints";
            // 
            // chkFreeJ9
            // 
            this.chkFreeJ9.AutoSize = true;
            this.chkFreeJ9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFreeJ9.IgnoreChange = false;
            this.chkFreeJ9.Location = new System.Drawing.Point(28, 244);
            this.chkFreeJ9.Name = "chkFreeJ9";
            this.chkFreeJ9.Size = new System.Drawing.Size(37, 17);
            this.chkFreeJ9.TabIndex = 10;
            this.chkFreeJ9.Text = "J&9";
            this.chkFreeJ9.UseVisualStyleBackColor = true;
            this.chkFreeJ9.CheckedChanged += new System.EventHandler(this.chkFreeAxes_Click);
            // 
            // chkFreeJ8
            // 
            this.chkFreeJ8.AutoSize = true;
            this.chkFreeJ8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFreeJ8.IgnoreChange = false;
            this.chkFreeJ8.Location = new System.Drawing.Point(28, 216);
            this.chkFreeJ8.Name = "chkFreeJ8";
            this.chkFreeJ8.Size = new System.Drawing.Size(37, 17);
            this.chkFreeJ8.TabIndex = 9;
            this.chkFreeJ8.Text = "J&8";
            this.chkFreeJ8.UseVisualStyleBackColor = true;
            this.chkFreeJ8.CheckedChanged += new System.EventHandler(this.chkFreeAxes_Click);
            // 
            // chkFreeJ7
            // 
            this.chkFreeJ7.AutoSize = true;
            this.chkFreeJ7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFreeJ7.IgnoreChange = false;
            this.chkFreeJ7.Location = new System.Drawing.Point(28, 188);
            this.chkFreeJ7.Name = "chkFreeJ7";
            this.chkFreeJ7.Size = new System.Drawing.Size(37, 17);
            this.chkFreeJ7.TabIndex = 8;
            this.chkFreeJ7.Text = "J&7";
            this.chkFreeJ7.UseVisualStyleBackColor = true;
            this.chkFreeJ7.CheckedChanged += new System.EventHandler(this.chkFreeAxes_Click);
            // 
            // chkFreeJ6
            // 
            this.chkFreeJ6.AutoSize = true;
            this.chkFreeJ6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFreeJ6.IgnoreChange = false;
            this.chkFreeJ6.Location = new System.Drawing.Point(28, 160);
            this.chkFreeJ6.Name = "chkFreeJ6";
            this.chkFreeJ6.Size = new System.Drawing.Size(37, 17);
            this.chkFreeJ6.TabIndex = 7;
            this.chkFreeJ6.Text = "J&6";
            this.chkFreeJ6.UseVisualStyleBackColor = true;
            this.chkFreeJ6.CheckedChanged += new System.EventHandler(this.chkFreeAxes_Click);
            // 
            // chkFreeJ5
            // 
            this.chkFreeJ5.AutoSize = true;
            this.chkFreeJ5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFreeJ5.IgnoreChange = false;
            this.chkFreeJ5.Location = new System.Drawing.Point(28, 132);
            this.chkFreeJ5.Name = "chkFreeJ5";
            this.chkFreeJ5.Size = new System.Drawing.Size(37, 17);
            this.chkFreeJ5.TabIndex = 6;
            this.chkFreeJ5.Text = "J&5";
            this.chkFreeJ5.UseVisualStyleBackColor = true;
            this.chkFreeJ5.CheckedChanged += new System.EventHandler(this.chkFreeAxes_Click);
            // 
            // chkFreeJ4
            // 
            this.chkFreeJ4.AutoSize = true;
            this.chkFreeJ4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFreeJ4.IgnoreChange = false;
            this.chkFreeJ4.Location = new System.Drawing.Point(28, 104);
            this.chkFreeJ4.Name = "chkFreeJ4";
            this.chkFreeJ4.Size = new System.Drawing.Size(37, 17);
            this.chkFreeJ4.TabIndex = 3;
            this.chkFreeJ4.Text = "J&4";
            this.chkFreeJ4.UseVisualStyleBackColor = true;
            this.chkFreeJ4.CheckedChanged += new System.EventHandler(this.chkFreeAxes_Click);
            // 
            // chkFreeJ3
            // 
            this.chkFreeJ3.AutoSize = true;
            this.chkFreeJ3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFreeJ3.IgnoreChange = false;
            this.chkFreeJ3.Location = new System.Drawing.Point(28, 76);
            this.chkFreeJ3.Name = "chkFreeJ3";
            this.chkFreeJ3.Size = new System.Drawing.Size(37, 17);
            this.chkFreeJ3.TabIndex = 2;
            this.chkFreeJ3.Text = "J&3";
            this.chkFreeJ3.UseVisualStyleBackColor = true;
            this.chkFreeJ3.CheckedChanged += new System.EventHandler(this.chkFreeAxes_Click);
            // 
            // chkFreeJ2
            // 
            this.chkFreeJ2.AutoSize = true;
            this.chkFreeJ2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFreeJ2.IgnoreChange = false;
            this.chkFreeJ2.Location = new System.Drawing.Point(28, 48);
            this.chkFreeJ2.Name = "chkFreeJ2";
            this.chkFreeJ2.Size = new System.Drawing.Size(37, 17);
            this.chkFreeJ2.TabIndex = 1;
            this.chkFreeJ2.Text = "J&2";
            this.chkFreeJ2.UseVisualStyleBackColor = true;
            this.chkFreeJ2.CheckedChanged += new System.EventHandler(this.chkFreeAxes_Click);
            // 
            // chkFreeJ1
            // 
            this.chkFreeJ1.AutoSize = true;
            this.chkFreeJ1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkFreeJ1.IgnoreChange = false;
            this.chkFreeJ1.Location = new System.Drawing.Point(28, 20);
            this.chkFreeJ1.Name = "chkFreeJ1";
            this.chkFreeJ1.Size = new System.Drawing.Size(37, 17);
            this.chkFreeJ1.TabIndex = 0;
            this.chkFreeJ1.Text = "J&1";
            this.chkFreeJ1.UseVisualStyleBackColor = true;
            this.chkFreeJ1.CheckedChanged += new System.EventHandler(this.chkFreeAxes_Click);
            // 
            // btnLockAll
            // 
            this.btnLockAll.CaptionID = 2614;
            this.btnLockAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLockAll.Location = new System.Drawing.Point(88, 148);
            this.btnLockAll.Name = "btnLockAll";
            this.btnLockAll.Size = new System.Drawing.Size(80, 24);
            this.btnLockAll.TabIndex = 5;
            this.btnLockAll.Text = "&Lock All";
            this.btnLockAll.UseVisualStyleBackColor = true;
            this.btnLockAll.Click += new System.EventHandler(this.btnLockAll_Click);
            // 
            // btnFreeAll
            // 
            this.btnFreeAll.CaptionID = 2613;
            this.btnFreeAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFreeAll.Location = new System.Drawing.Point(88, 100);
            this.btnFreeAll.Name = "btnFreeAll";
            this.btnFreeAll.Size = new System.Drawing.Size(80, 24);
            this.btnFreeAll.TabIndex = 4;
            this.btnFreeAll.Text = "&Free All";
            this.btnFreeAll.UseVisualStyleBackColor = true;
            this.btnFreeAll.Click += new System.EventHandler(this.btnFreeAll_Click);
            // 
            // gboxPower
            // 
            this.gboxPower.BackColor = System.Drawing.Color.Transparent;
            this.gboxPower.CaptionID = 810;
            this.gboxPower.Controls.Add(this.btnPowerLow);
            this.gboxPower.Controls.Add(this.btnPowerHigh);
            this.gboxPower.Location = new System.Drawing.Point(8, 204);
            this.gboxPower.Name = "gboxPower";
            this.gboxPower.Size = new System.Drawing.Size(208, 128);
            this.gboxPower.TabIndex = 2;
            this.gboxPower.TabStop = false;
            this.gboxPower.Text = "Power";
            // 
            // btnPowerLow
            // 
            this.btnPowerLow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPowerLow.Location = new System.Drawing.Point(28, 40);
            this.btnPowerLow.Name = "btnPowerLow";
            this.btnPowerLow.Size = new System.Drawing.Size(68, 52);
            this.btnPowerLow.TabIndex = 0;
            this.btnPowerLow.Text = "PO&WER\r\nLOW";
            this.btnPowerLow.UseVisualStyleBackColor = true;
            this.btnPowerLow.Click += new System.EventHandler(this.btnPowerLow_Click);
            // 
            // btnPowerHigh
            // 
            this.btnPowerHigh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPowerHigh.Location = new System.Drawing.Point(112, 40);
            this.btnPowerHigh.Name = "btnPowerHigh";
            this.btnPowerHigh.Size = new System.Drawing.Size(68, 52);
            this.btnPowerHigh.TabIndex = 1;
            this.btnPowerHigh.Text = "&POWER\r\nHIGH";
            this.btnPowerHigh.UseVisualStyleBackColor = true;
            this.btnPowerHigh.Click += new System.EventHandler(this.btnPowerHigh_Click);
            // 
            // gboxMotors
            // 
            this.gboxMotors.BackColor = System.Drawing.Color.Transparent;
            this.gboxMotors.CaptionID = 807;
            this.gboxMotors.Controls.Add(this.btnMotorOff);
            this.gboxMotors.Controls.Add(this.btnMotorOn);
            this.gboxMotors.Location = new System.Drawing.Point(8, 68);
            this.gboxMotors.Name = "gboxMotors";
            this.gboxMotors.Size = new System.Drawing.Size(208, 128);
            this.gboxMotors.TabIndex = 1;
            this.gboxMotors.TabStop = false;
            this.gboxMotors.Text = "Motors";
            // 
            // btnMotorOff
            // 
            this.btnMotorOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMotorOff.Location = new System.Drawing.Point(28, 40);
            this.btnMotorOff.Name = "btnMotorOff";
            this.btnMotorOff.Size = new System.Drawing.Size(68, 52);
            this.btnMotorOff.TabIndex = 0;
            this.btnMotorOff.Text = "M&OTOR\r\nOFF";
            this.btnMotorOff.UseVisualStyleBackColor = true;
            this.btnMotorOff.Click += new System.EventHandler(this.btnMotorOff_Click);
            // 
            // btnMotorOn
            // 
            this.btnMotorOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMotorOn.Location = new System.Drawing.Point(112, 40);
            this.btnMotorOn.Name = "btnMotorOn";
            this.btnMotorOn.Size = new System.Drawing.Size(68, 52);
            this.btnMotorOn.TabIndex = 1;
            this.btnMotorOn.Text = "&MOTOR\r\nON";
            this.btnMotorOn.UseVisualStyleBackColor = true;
            this.btnMotorOn.Click += new System.EventHandler(this.btnMotorOn_Click);
            // 
            // gboxStatus
            // 
            this.gboxStatus.BackColor = System.Drawing.Color.Transparent;
            this.gboxStatus.CaptionID = 2927;
            this.gboxStatus.Controls.Add(this.lblPower);
            this.gboxStatus.Controls.Add(this.lblMotors);
            this.gboxStatus.Controls.Add(this.lblSafeguard);
            this.gboxStatus.Controls.Add(this.lblEstop);
            this.gboxStatus.Location = new System.Drawing.Point(8, 4);
            this.gboxStatus.Name = "gboxStatus";
            this.gboxStatus.Size = new System.Drawing.Size(568, 56);
            this.gboxStatus.TabIndex = 0;
            this.gboxStatus.TabStop = false;
            this.gboxStatus.Text = "Status";
            // 
            // lblPower
            // 
            this.lblPower.AutoSize = true;
            this.lblPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPower.ForeColor = System.Drawing.Color.Green;
            this.lblPower.Location = new System.Drawing.Point(428, 23);
            this.lblPower.Name = "lblPower";
            this.lblPower.Size = new System.Drawing.Size(78, 13);
            this.lblPower.TabIndex = 3;
            this.lblPower.Text = "Power: LOW";
            // 
            // lblMotors
            // 
            this.lblMotors.AutoSize = true;
            this.lblMotors.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMotors.ForeColor = System.Drawing.Color.Green;
            this.lblMotors.Location = new System.Drawing.Point(315, 23);
            this.lblMotors.Name = "lblMotors";
            this.lblMotors.Size = new System.Drawing.Size(76, 13);
            this.lblMotors.TabIndex = 2;
            this.lblMotors.Text = "Motors: OFF";
            // 
            // lblSafeguard
            // 
            this.lblSafeguard.AutoSize = true;
            this.lblSafeguard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSafeguard.ForeColor = System.Drawing.Color.Green;
            this.lblSafeguard.Location = new System.Drawing.Point(189, 23);
            this.lblSafeguard.Name = "lblSafeguard";
            this.lblSafeguard.Size = new System.Drawing.Size(96, 13);
            this.lblSafeguard.TabIndex = 1;
            this.lblSafeguard.Text = "Safeguard: OFF";
            // 
            // lblEstop
            // 
            this.lblEstop.AutoSize = true;
            this.lblEstop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEstop.ForeColor = System.Drawing.Color.Green;
            this.lblEstop.Location = new System.Drawing.Point(32, 23);
            this.lblEstop.Name = "lblEstop";
            this.lblEstop.Size = new System.Drawing.Size(130, 13);
            this.lblEstop.TabIndex = 0;
            this.lblEstop.Text = "Emergency Stop: OFF";
            // 
            // btnClear
            // 
            this.btnClear.CaptionID = 8;
            this.btnClear.Location = new System.Drawing.Point(490, 232);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(80, 24);
            this.btnClear.TabIndex = 4;
            this.btnClear.Text = "&Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Visible = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnDefaults
            // 
            this.btnDefaults.CaptionID = 4;
            this.btnDefaults.Location = new System.Drawing.Point(490, 192);
            this.btnDefaults.Name = "btnDefaults";
            this.btnDefaults.Size = new System.Drawing.Size(80, 24);
            this.btnDefaults.TabIndex = 3;
            this.btnDefaults.Text = "&Defaults";
            this.btnDefaults.UseVisualStyleBackColor = true;
            this.btnDefaults.Visible = false;
            this.btnDefaults.Click += new System.EventHandler(this.btnDefaults_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.CaptionID = 497;
            this.btnRestore.Enabled = false;
            this.btnRestore.Location = new System.Drawing.Point(490, 152);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(80, 24);
            this.btnRestore.TabIndex = 2;
            this.btnRestore.Text = "&Restore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Visible = false;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnApply
            // 
            this.btnApply.CaptionID = 106;
            this.btnApply.Enabled = false;
            this.btnApply.Location = new System.Drawing.Point(490, 112);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(80, 24);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Visible = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.panPosition);
            this.ultraTabPageControl2.Controls.Add(this.gboxJogging);
            this.ultraTabPageControl2.Controls.Add(this.panJogCommands);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(592, 526);
            // 
            // panPosition
            // 
            this.panPosition.BackColor = System.Drawing.Color.Transparent;
            this.panPosition.Controls.Add(this.gboxCurrPos);
            this.panPosition.Controls.Add(this.gboxJogDist);
            this.panPosition.Controls.Add(this.gboxCurrArmOrient);
            this.panPosition.Location = new System.Drawing.Point(256, 4);
            this.panPosition.Name = "panPosition";
            this.panPosition.Size = new System.Drawing.Size(336, 408);
            this.panPosition.TabIndex = 24;
            // 
            // gboxCurrPos
            // 
            this.gboxCurrPos.BackColor = System.Drawing.Color.Transparent;
            this.gboxCurrPos.CaptionID = 209;
            this.gboxCurrPos.Controls.Add(this.lblCurrPos9);
            this.gboxCurrPos.Controls.Add(this.lblCurrPos8);
            this.gboxCurrPos.Controls.Add(this.lblCurrPos7);
            this.gboxCurrPos.Controls.Add(this.lblCurrPosLabel9);
            this.gboxCurrPos.Controls.Add(this.lblCurrPosLabel8);
            this.gboxCurrPos.Controls.Add(this.lblCurrPosLabel7);
            this.gboxCurrPos.Controls.Add(this.lblCurrPos1);
            this.gboxCurrPos.Controls.Add(this.lblCurrPos2);
            this.gboxCurrPos.Controls.Add(this.lblCurrPos3);
            this.gboxCurrPos.Controls.Add(this.lblCurrPos6);
            this.gboxCurrPos.Controls.Add(this.lblCurrPos5);
            this.gboxCurrPos.Controls.Add(this.lblCurrPos4);
            this.gboxCurrPos.Controls.Add(this.lblCurrPosLabel6);
            this.gboxCurrPos.Controls.Add(this.lblCurrPosLabel5);
            this.gboxCurrPos.Controls.Add(this.lblCurrPosLabel4);
            this.gboxCurrPos.Controls.Add(this.optPosPulse);
            this.gboxCurrPos.Controls.Add(this.optPosJoint);
            this.gboxCurrPos.Controls.Add(this.optPosWorld);
            this.gboxCurrPos.Controls.Add(this.lblCurrPosLabel3);
            this.gboxCurrPos.Controls.Add(this.lblCurrPosLabel2);
            this.gboxCurrPos.Controls.Add(this.lblCurrPosLabel1);
            this.gboxCurrPos.Location = new System.Drawing.Point(2, 0);
            this.gboxCurrPos.Name = "gboxCurrPos";
            this.gboxCurrPos.Size = new System.Drawing.Size(328, 152);
            this.gboxCurrPos.TabIndex = 10;
            this.gboxCurrPos.TabStop = false;
            this.gboxCurrPos.Text = "Current Position";
            // 
            // lblCurrPos9
            // 
            this.lblCurrPos9.BackColor = System.Drawing.Color.White;
            this.lblCurrPos9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCurrPos9.Location = new System.Drawing.Point(176, 112);
            this.lblCurrPos9.Name = "lblCurrPos9";
            this.lblCurrPos9.Size = new System.Drawing.Size(72, 20);
            this.lblCurrPos9.TabIndex = 19;
            this.lblCurrPos9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCurrPos8
            // 
            this.lblCurrPos8.BackColor = System.Drawing.Color.White;
            this.lblCurrPos8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCurrPos8.Location = new System.Drawing.Point(92, 112);
            this.lblCurrPos8.Name = "lblCurrPos8";
            this.lblCurrPos8.Size = new System.Drawing.Size(72, 20);
            this.lblCurrPos8.TabIndex = 17;
            this.lblCurrPos8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCurrPos7
            // 
            this.lblCurrPos7.BackColor = System.Drawing.Color.White;
            this.lblCurrPos7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCurrPos7.Location = new System.Drawing.Point(8, 112);
            this.lblCurrPos7.Name = "lblCurrPos7";
            this.lblCurrPos7.Size = new System.Drawing.Size(72, 20);
            this.lblCurrPos7.TabIndex = 15;
            this.lblCurrPos7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCurrPosLabel9
            // 
            this.lblCurrPosLabel9.Location = new System.Drawing.Point(176, 96);
            this.lblCurrPosLabel9.Name = "lblCurrPosLabel9";
            this.lblCurrPosLabel9.Size = new System.Drawing.Size(72, 16);
            this.lblCurrPosLabel9.TabIndex = 20;
            this.lblCurrPosLabel9.Text = "T (deg)";
            this.lblCurrPosLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCurrPosLabel8
            // 
            this.lblCurrPosLabel8.Location = new System.Drawing.Point(92, 96);
            this.lblCurrPosLabel8.Name = "lblCurrPosLabel8";
            this.lblCurrPosLabel8.Size = new System.Drawing.Size(72, 16);
            this.lblCurrPosLabel8.TabIndex = 18;
            this.lblCurrPosLabel8.Text = "S (deg)";
            this.lblCurrPosLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCurrPosLabel7
            // 
            this.lblCurrPosLabel7.Location = new System.Drawing.Point(8, 96);
            this.lblCurrPosLabel7.Name = "lblCurrPosLabel7";
            this.lblCurrPosLabel7.Size = new System.Drawing.Size(72, 16);
            this.lblCurrPosLabel7.TabIndex = 16;
            this.lblCurrPosLabel7.Text = "R (deg)";
            this.lblCurrPosLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCurrPos1
            // 
            this.lblCurrPos1.BackColor = System.Drawing.Color.White;
            this.lblCurrPos1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCurrPos1.Location = new System.Drawing.Point(8, 32);
            this.lblCurrPos1.Name = "lblCurrPos1";
            this.lblCurrPos1.Size = new System.Drawing.Size(72, 20);
            this.lblCurrPos1.TabIndex = 0;
            this.lblCurrPos1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCurrPos2
            // 
            this.lblCurrPos2.BackColor = System.Drawing.Color.White;
        }
    }
}

/*
 * Sets positions, sizes, captions and event handlers for several settings tab pages, with most
 * edit controls reporting changes through DataChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Management;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;


namespace beldaTo
{
	internal partial class frmSysConfig : System.Windows.Forms.Form
    {
		/// <summary>
		/// The controls must already be constructed before this runs, since it sets properties on
		/// each one.
		/// </summary>
		private void InitializeComponentPart5() 
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSysConfig));
            this.optRemUserOutActiveHigh.Location = new System.Drawing.Point(8, 4);
            this.optRemUserOutActiveHigh.Name = "optRemUserOutActiveHigh";
            this.optRemUserOutActiveHigh.Size = new System.Drawing.Size(80, 17);
            this.optRemUserOutActiveHigh.TabIndex = 0;
            this.optRemUserOutActiveHigh.TabStop = true;
            this.optRemUserOutActiveHigh.Text = "Active High";
            this.optRemUserOutActiveHigh.UseVisualStyleBackColor = true;
            this.optRemUserOutActiveHigh.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblRemUserOutPolarity
            // 
            this.lblRemUserOutPolarity.AutoSize = true;
            this.lblRemUserOutPolarity.CaptionID = 3883;
            this.lblRemUserOutPolarity.Location = new System.Drawing.Point(20, 84);
            this.lblRemUserOutPolarity.Name = "lblRemUserOutPolarity";
            this.lblRemUserOutPolarity.Size = new System.Drawing.Size(44, 13);
            this.lblRemUserOutPolarity.TabIndex = 3;
            this.lblRemUserOutPolarity.Text = "Polarity:";
            // 
            // panRemUserOutType
            // 
            this.panRemUserOutType.Controls.Add(this.optUserRemOutPulse);
            this.panRemUserOutType.Controls.Add(this.optUserRemOutLatch);
            this.panRemUserOutType.Controls.Add(this.optUserRemOutLevel);
            this.panRemUserOutType.Location = new System.Drawing.Point(68, 54);
            this.panRemUserOutType.Name = "panRemUserOutType";
            this.panRemUserOutType.Size = new System.Drawing.Size(214, 20);
            this.panRemUserOutType.TabIndex = 13;
            // 
            // optUserRemOutPulse
            // 
            this.optUserRemOutPulse.AutoSize = true;
            this.optUserRemOutPulse.CaptionID = 3754;
            this.optUserRemOutPulse.Location = new System.Drawing.Point(72, 0);
            this.optUserRemOutPulse.Name = "optUserRemOutPulse";
            this.optUserRemOutPulse.Size = new System.Drawing.Size(51, 17);
            this.optUserRemOutPulse.TabIndex = 1;
            this.optUserRemOutPulse.TabStop = true;
            this.optUserRemOutPulse.Text = "Pulse";
            this.optUserRemOutPulse.UseVisualStyleBackColor = true;
            this.optUserRemOutPulse.CheckedChanged += new System.EventHandler(this.optUserRemOutPulse_CheckedChanged);
            // 
            // optUserRemOutLatch
            // 
            this.optUserRemOutLatch.AutoSize = true;
            this.optUserRemOutLatch.CaptionID = 3755;
            this.optUserRemOutLatch.Location = new System.Drawing.Point(136, 0);
            this.optUserRemOutLatch.Name = "optUserRemOutLatch";
            this.optUserRemOutLatch.Size = new System.Drawing.Size(52, 17);
            this.optUserRemOutLatch.TabIndex = 2;
            this.optUserRemOutLatch.TabStop = true;
            this.optUserRemOutLatch.Text = "Latch";
            this.optUserRemOutLatch.UseVisualStyleBackColor = true;
            this.optUserRemOutLatch.CheckedChanged += new System.EventHandler(this.optUserRemOutLatch_CheckedChanged);
            // 
            // optUserRemOutLevel
            // 
            this.optUserRemOutLevel.AutoSize = true;
            this.optUserRemOutLevel.CaptionID = 3753;
            this.optUserRemOutLevel.Location = new System.Drawing.Point(8, 0);
            this.optUserRemOutLevel.Name = "optUserRemOutLevel";
            this.optUserRemOutLevel.Size = new System.Drawing.Size(51, 17);
            this.optUserRemOutLevel.TabIndex = 0;
            this.optUserRemOutLevel.TabStop = true;
            this.optUserRemOutLevel.Text = "Level";
            this.optUserRemOutLevel.UseVisualStyleBackColor = true;
            this.optUserRemOutLevel.CheckedChanged += new System.EventHandler(this.optUserRemOutLevel_CheckedChanged);
            // 
            // lblRemUserOffCond
            // 
            this.lblRemUserOffCond.AutoSize = true;
            this.lblRemUserOffCond.CaptionID = 3757;
            this.lblRemUserOffCond.Location = new System.Drawing.Point(20, 204);
            this.lblRemUserOffCond.Name = "lblRemUserOffCond";
            this.lblRemUserOffCond.Size = new System.Drawing.Size(71, 13);
            this.lblRemUserOffCond.TabIndex = 7;
            this.lblRemUserOffCond.Text = "Off Condition:";
            // 
            // txtOffCond
            // 
            this.txtOffCond.Location = new System.Drawing.Point(24, 224);
            this.txtOffCond.Name = "txtOffCond";
            this.txtOffCond.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("txtOffCond.OcxState")));
            this.txtOffCond.Size = new System.Drawing.Size(288, 60);
            this.txtOffCond.TabIndex = 8;
            this.txtOffCond.Changed += new System.EventHandler(this.DataChanged);
            this.txtOffCond.FormatLine += new AxProgEdit70._DProgeditEvents_FormatLineEventHandler(this.txtOffCond_FormatLine);
            // 
            // lblRemUserOnCond
            // 
            this.lblRemUserOnCond.AutoSize = true;
            this.lblRemUserOnCond.CaptionID = 3756;
            this.lblRemUserOnCond.Location = new System.Drawing.Point(20, 112);
            this.lblRemUserOnCond.Name = "lblRemUserOnCond";
            this.lblRemUserOnCond.Size = new System.Drawing.Size(71, 13);
            this.lblRemUserOnCond.TabIndex = 5;
            this.lblRemUserOnCond.Text = "On Condition:";
            // 
            // txtOnCond
            // 
            this.txtOnCond.Location = new System.Drawing.Point(24, 132);
            this.txtOnCond.Name = "txtOnCond";
            this.txtOnCond.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("txtOnCond.OcxState")));
            this.txtOnCond.Size = new System.Drawing.Size(288, 60);
            this.txtOnCond.TabIndex = 6;
            this.txtOnCond.Changed += new System.EventHandler(this.DataChanged);
            this.txtOnCond.FormatLine += new AxProgEdit70._DProgeditEvents_FormatLineEventHandler(this.txtOnCond_FormatLine);
            // 
            // lblUserRemPWMS
            // 
            this.lblUserRemPWMS.AutoSize = true;
            this.lblUserRemPWMS.Location = new System.Drawing.Point(160, 292);
            this.lblUserRemPWMS.Name = "lblUserRemPWMS";
            this.lblUserRemPWMS.Size = new System.Drawing.Size(20, 13);
            this.lblUserRemPWMS.TabIndex = 11;
            this.lblUserRemPWMS.Text = "ms";
            // 
            // txtUserRemPulseWidth
            // 
            this.txtUserRemPulseWidth.IgnoreChange = false;
            this.txtUserRemPulseWidth.Location = new System.Drawing.Point(92, 288);
            this.txtUserRemPulseWidth.MaxLength = 6;
            this.txtUserRemPulseWidth.Name = "txtUserRemPulseWidth";
            this.txtUserRemPulseWidth.Size = new System.Drawing.Size(64, 20);
            this.txtUserRemPulseWidth.TabIndex = 10;
            this.txtUserRemPulseWidth.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtUserRemPulseWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUserRemPulseWidth_KeyPress);
            // 
            // lblUserRemPulseWidth
            // 
            this.lblUserRemPulseWidth.AutoSize = true;
            this.lblUserRemPulseWidth.CaptionID = 3758;
            this.lblUserRemPulseWidth.Location = new System.Drawing.Point(20, 292);
            this.lblUserRemPulseWidth.Name = "lblUserRemPulseWidth";
            this.lblUserRemPulseWidth.Size = new System.Drawing.Size(67, 13);
            this.lblUserRemPulseWidth.TabIndex = 9;
            this.lblUserRemPulseWidth.Text = "Pulse Width:";
            // 
            // lblRemUserOutType
            // 
            this.lblRemUserOutType.AutoSize = true;
            this.lblRemUserOutType.CaptionID = 3752;
            this.lblRemUserOutType.Location = new System.Drawing.Point(20, 56);
            this.lblRemUserOutType.Name = "lblRemUserOutType";
            this.lblRemUserOutType.Size = new System.Drawing.Size(34, 13);
            this.lblRemUserOutType.TabIndex = 2;
            this.lblRemUserOutType.Text = "&Type:";
            // 
            // txtRemUserOutName
            // 
            this.txtRemUserOutName.IgnoreChange = false;
            this.txtRemUserOutName.Location = new System.Drawing.Point(76, 24);
            this.txtRemUserOutName.MaxLength = 32;
            this.txtRemUserOutName.Name = "txtRemUserOutName";
            this.txtRemUserOutName.Size = new System.Drawing.Size(160, 20);
            this.txtRemUserOutName.TabIndex = 1;
            this.txtRemUserOutName.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtRemUserOutName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRemUserOutName_KeyPress);
            // 
            // lblRemUserOutName
            // 
            this.lblRemUserOutName.AutoSize = true;
            this.lblRemUserOutName.CaptionID = 3751;
            this.lblRemUserOutName.Location = new System.Drawing.Point(20, 28);
            this.lblRemUserOutName.Name = "lblRemUserOutName";
            this.lblRemUserOutName.Size = new System.Drawing.Size(38, 13);
            this.lblRemUserOutName.TabIndex = 0;
            this.lblRemUserOutName.Text = "&Name:";
            // 
            // ultraTabPageControl14
            // 
            this.ultraTabPageControl14.Controls.Add(this.gboxTCPIPPort);
            this.ultraTabPageControl14.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl14.Name = "ultraTabPageControl14";
            this.ultraTabPageControl14.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxTCPIPPort
            // 
            this.gboxTCPIPPort.Controls.Add(this.optRealTCPIP);
            this.gboxTCPIPPort.Controls.Add(this.optSimTCPIP);
            this.gboxTCPIPPort.Controls.Add(this.cmbTCPIPProtocol);
            this.gboxTCPIPPort.Controls.Add(this.lblTCPIPProtocol);
            this.gboxTCPIPPort.Controls.Add(this.lblTCPIPTimeoutUnits);
            this.gboxTCPIPPort.Controls.Add(this.txtTCPIPTimeout);
            this.gboxTCPIPPort.Controls.Add(this.lblTCPIPTimeout);
            this.gboxTCPIPPort.Controls.Add(this.cmbTCPIPTerminator);
            this.gboxTCPIPPort.Controls.Add(this.lblTCPIPTerminator);
            this.gboxTCPIPPort.Controls.Add(this.txtTCPIPPort);
            this.gboxTCPIPPort.Controls.Add(this.lblTCPIPPort);
            this.gboxTCPIPPort.Controls.Add(this.txtHostName);
            this.gboxTCPIPPort.Controls.Add(this.lblHostName);
            this.gboxTCPIPPort.Location = new System.Drawing.Point(4, 4);
            this.gboxTCPIPPort.Name = "gboxTCPIPPort";
            this.gboxTCPIPPort.Size = new System.Drawing.Size(340, 320);
            this.gboxTCPIPPort.TabIndex = 0;
            this.gboxTCPIPPort.TabStop = false;
            this.gboxTCPIPPort.Text = "TCP/IP Port";
            // 
            // optRealTCPIP
            // 
            this.optRealTCPIP.AutoSize = true;
            this.optRealTCPIP.CaptionID = 3836;
            this.optRealTCPIP.Location = new System.Drawing.Point(152, 40);
            this.optRealTCPIP.Name = "optRealTCPIP";
            this.optRealTCPIP.Size = new System.Drawing.Size(47, 17);
            this.optRealTCPIP.TabIndex = 24;
            this.optRealTCPIP.TabStop = true;
            this.optRealTCPIP.Text = "Real";
            this.optRealTCPIP.UseVisualStyleBackColor = true;
            this.optRealTCPIP.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // optSimTCPIP
            // 
            this.optSimTCPIP.AutoSize = true;
            this.optSimTCPIP.CaptionID = 3835;
            this.optSimTCPIP.Location = new System.Drawing.Point(64, 40);
            this.optSimTCPIP.Name = "optSimTCPIP";
            this.optSimTCPIP.Size = new System.Drawing.Size(71, 17);
            this.optSimTCPIP.TabIndex = 23;
            this.optSimTCPIP.TabStop = true;
            this.optSimTCPIP.Text = "Simulated";
            this.optSimTCPIP.UseVisualStyleBackColor = true;
            this.optSimTCPIP.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // cmbTCPIPProtocol
            // 
            this.cmbTCPIPProtocol.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTCPIPProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTCPIPProtocol.FormattingEnabled = true;
            this.cmbTCPIPProtocol.IgnoreSelectionChange = false;
            this.cmbTCPIPProtocol.Location = new System.Drawing.Point(136, 152);
            this.cmbTCPIPProtocol.Name = "cmbTCPIPProtocol";
            this.cmbTCPIPProtocol.Size = new System.Drawing.Size(60, 21);
            this.cmbTCPIPProtocol.TabIndex = 5;
            this.cmbTCPIPProtocol.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblTCPIPProtocol
            // 
            this.lblTCPIPProtocol.AutoSize = true;
            this.lblTCPIPProtocol.CaptionID = 3834;
            this.lblTCPIPProtocol.Location = new System.Drawing.Point(64, 156);
            this.lblTCPIPProtocol.Name = "lblTCPIPProtocol";
            this.lblTCPIPProtocol.Size = new System.Drawing.Size(49, 13);
            this.lblTCPIPProtocol.TabIndex = 4;
            this.lblTCPIPProtocol.Text = "Protocol:";
            // 
            // lblTCPIPTimeoutUnits
            // 
            this.lblTCPIPTimeoutUnits.AutoSize = true;
            this.lblTCPIPTimeoutUnits.CaptionID = 2126;
            this.lblTCPIPTimeoutUnits.Location = new System.Drawing.Point(180, 228);
            this.lblTCPIPTimeoutUnits.Name = "lblTCPIPTimeoutUnits";
            this.lblTCPIPTimeoutUnits.Size = new System.Drawing.Size(47, 13);
            this.lblTCPIPTimeoutUnits.TabIndex = 10;
            this.lblTCPIPTimeoutUnits.Text = "seconds";
            // 
            // txtTCPIPTimeout
            // 
            this.txtTCPIPTimeout.IgnoreChange = false;
            this.txtTCPIPTimeout.Location = new System.Drawing.Point(136, 224);
            this.txtTCPIPTimeout.Name = "txtTCPIPTimeout";
            this.txtTCPIPTimeout.Size = new System.Drawing.Size(36, 20);
            this.txtTCPIPTimeout.TabIndex = 9;
            this.txtTCPIPTimeout.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtTCPIPTimeout.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTCPIPTimeout_KeyPress);
            // 
            // lblTCPIPTimeout
            // 
            this.lblTCPIPTimeout.AutoSize = true;
            this.lblTCPIPTimeout.CaptionID = 2125;
            this.lblTCPIPTimeout.Location = new System.Drawing.Point(64, 228);
            this.lblTCPIPTimeout.Name = "lblTCPIPTimeout";
            this.lblTCPIPTimeout.Size = new System.Drawing.Size(48, 13);
            this.lblTCPIPTimeout.TabIndex = 8;
            this.lblTCPIPTimeout.Text = "Ti&meout:";
            // 
            // cmbTCPIPTerminator
            // 
            this.cmbTCPIPTerminator.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTCPIPTerminator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTCPIPTerminator.FormattingEnabled = true;
            this.cmbTCPIPTerminator.IgnoreSelectionChange = false;
            this.cmbTCPIPTerminator.Location = new System.Drawing.Point(136, 188);
            this.cmbTCPIPTerminator.Name = "cmbTCPIPTerminator";
            this.cmbTCPIPTerminator.Size = new System.Drawing.Size(60, 21);
            this.cmbTCPIPTerminator.TabIndex = 7;
            this.cmbTCPIPTerminator.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblTCPIPTerminator
            // 
            this.lblTCPIPTerminator.AutoSize = true;
            this.lblTCPIPTerminator.CaptionID = 2124;
            this.lblTCPIPTerminator.Location = new System.Drawing.Point(64, 192);
            this.lblTCPIPTerminator.Name = "lblTCPIPTerminator";
            this.lblTCPIPTerminator.Size = new System.Drawing.Size(60, 13);
            this.lblTCPIPTerminator.TabIndex = 6;
            this.lblTCPIPTerminator.Text = "&Terminator:";
            // 
            // txtTCPIPPort
            // 
            this.txtTCPIPPort.IgnoreChange = false;
            this.txtTCPIPPort.Location = new System.Drawing.Point(136, 116);
            this.txtTCPIPPort.Name = "txtTCPIPPort";
            this.txtTCPIPPort.Size = new System.Drawing.Size(60, 20);
            this.txtTCPIPPort.TabIndex = 3;
            this.txtTCPIPPort.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtTCPIPPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTCPIPPort_KeyPress);
            // 
            // lblTCPIPPort
            // 
            this.lblTCPIPPort.AutoSize = true;
            this.lblTCPIPPort.CaptionID = 2123;
            this.lblTCPIPPort.Location = new System.Drawing.Point(64, 120);
            this.lblTCPIPPort.Name = "lblTCPIPPort";
            this.lblTCPIPPort.Size = new System.Drawing.Size(68, 13);
            this.lblTCPIPPort.TabIndex = 2;
            this.lblTCPIPPort.Text = "TCP/IP &Port:";
            // 
            // txtHostName
            // 
            this.txtHostName.IgnoreChange = false;
            this.txtHostName.Location = new System.Drawing.Point(136, 80);
            this.txtHostName.Name = "txtHostName";
            this.txtHostName.Size = new System.Drawing.Size(132, 20);
            this.txtHostName.TabIndex = 1;
            this.txtHostName.TextChanged += new System.EventHandler(this.DataChanged);
            this.txtHostName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHostName_KeyPress);
            // 
            // lblHostName
            // 
            this.lblHostName.AutoSize = true;
            this.lblHostName.CaptionID = 2122;
            this.lblHostName.Location = new System.Drawing.Point(64, 84);
            this.lblHostName.Name = "lblHostName";
            this.lblHostName.Size = new System.Drawing.Size(61, 13);
            this.lblHostName.TabIndex = 0;
            this.lblHostName.Text = "IP Addr&ess:";
            // 
            // ultraTabPageControl21
            // 
            this.ultraTabPageControl21.Controls.Add(this.gboxFrameGrabber);
            this.ultraTabPageControl21.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl21.Name = "ultraTabPageControl21";
            this.ultraTabPageControl21.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxFrameGrabber
            // 
            this.gboxFrameGrabber.Controls.Add(this.chkFrameGrabberSimulated);
            this.gboxFrameGrabber.Controls.Add(this.cmbFrameGrabberType);
            this.gboxFrameGrabber.Controls.Add(this.lblFrameGrabberType);
            this.gboxFrameGrabber.Controls.Add(this.lblFrameGrabberName);
            this.gboxFrameGrabber.Controls.Add(this.txtFrameGrabberName);
            this.gboxFrameGrabber.Location = new System.Drawing.Point(4, 4);
            this.gboxFrameGrabber.Name = "gboxFrameGrabber";
            this.gboxFrameGrabber.Size = new System.Drawing.Size(340, 320);
            this.gboxFrameGrabber.TabIndex = 0;
            this.gboxFrameGrabber.TabStop = false;
            this.gboxFrameGrabber.Text = "Frame Grabber 1";
            // 
            // chkFrameGrabberSimulated
            // 
            this.chkFrameGrabberSimulated.AutoSize = true;
            this.chkFrameGrabberSimulated.CaptionID = 3405;
            this.chkFrameGrabberSimulated.IgnoreChange = false;
            this.chkFrameGrabberSimulated.Location = new System.Drawing.Point(88, 111);
            this.chkFrameGrabberSimulated.Name = "chkFrameGrabberSimulated";
            this.chkFrameGrabberSimulated.Size = new System.Drawing.Size(72, 17);
            this.chkFrameGrabberSimulated.TabIndex = 4;
            this.chkFrameGrabberSimulated.Text = "Simulated";
            this.chkFrameGrabberSimulated.UseVisualStyleBackColor = true;
            this.chkFrameGrabberSimulated.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // cmbFrameGrabberType
            // 
            this.cmbFrameGrabberType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbFrameGrabberType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFrameGrabberType.FormattingEnabled = true;
            this.cmbFrameGrabberType.IgnoreSelectionChange = false;
            this.cmbFrameGrabberType.Location = new System.Drawing.Point(88, 69);
            this.cmbFrameGrabberType.Name = "cmbFrameGrabberType";
            this.cmbFrameGrabberType.Size = new System.Drawing.Size(106, 21);
            this.cmbFrameGrabberType.TabIndex = 3;
            this.cmbFrameGrabberType.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblFrameGrabberType
            // 
            this.lblFrameGrabberType.AutoSize = true;
            this.lblFrameGrabberType.CaptionID = 3404;
            this.lblFrameGrabberType.Location = new System.Drawing.Point(35, 72);
            this.lblFrameGrabberType.Name = "lblFrameGrabberType";
            this.lblFrameGrabberType.Size = new System.Drawing.Size(34, 13);
            this.lblFrameGrabberType.TabIndex = 2;
            this.lblFrameGrabberType.Text = "Type:";
            // 
            // lblFrameGrabberName
            // 
            this.lblFrameGrabberName.AutoSize = true;
            this.lblFrameGrabberName.CaptionID = 3403;
            this.lblFrameGrabberName.Location = new System.Drawing.Point(35, 36);
            this.lblFrameGrabberName.Name = "lblFrameGrabberName";
            this.lblFrameGrabberName.Size = new System.Drawing.Size(38, 13);
            this.lblFrameGrabberName.TabIndex = 0;
            this.lblFrameGrabberName.Text = "Name:";
            // 
            // txtFrameGrabberName
            // 
            this.txtFrameGrabberName.IgnoreChange = false;
            this.txtFrameGrabberName.Location = new System.Drawing.Point(88, 32);
            this.txtFrameGrabberName.Name = "txtFrameGrabberName";
            this.txtFrameGrabberName.Size = new System.Drawing.Size(106, 20);
            this.txtFrameGrabberName.TabIndex = 1;
            this.txtFrameGrabberName.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl22
            // 
            this.ultraTabPageControl22.Controls.Add(this.gboxCameraConfig);
            this.ultraTabPageControl22.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl22.Name = "ultraTabPageControl22";
            this.ultraTabPageControl22.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxCameraConfig
            // 
            this.gboxCameraConfig.Controls.Add(this.cmbCameraModel);
            this.gboxCameraConfig.Controls.Add(this.lblCameraModel);
            this.gboxCameraConfig.Controls.Add(this.chkVirtualCamera);
            this.gboxCameraConfig.Controls.Add(this.cmbCameraType);
            this.gboxCameraConfig.Controls.Add(this.lblCameraType);
            this.gboxCameraConfig.Controls.Add(this.cmbCameraID);
            this.gboxCameraConfig.Controls.Add(this.lblCameraID);
            this.gboxCameraConfig.Controls.Add(this.lblCameraIPAddress);
            this.gboxCameraConfig.Controls.Add(this.txtCameraIPAddress);
            this.gboxCameraConfig.Controls.Add(this.lblName);
            this.gboxCameraConfig.Controls.Add(this.txtName);
            this.gboxCameraConfig.Location = new System.Drawing.Point(4, 4);
            this.gboxCameraConfig.Name = "gboxCameraConfig";
            this.gboxCameraConfig.Size = new System.Drawing.Size(340, 320);
            this.gboxCameraConfig.TabIndex = 0;
            this.gboxCameraConfig.TabStop = false;
            this.gboxCameraConfig.Text = "Camera 1";
            // 
            // cmbCameraModel
            // 
            this.cmbCameraModel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCameraModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCameraModel.FormattingEnabled = true;
            this.cmbCameraModel.IgnoreSelectionChange = false;
            this.cmbCameraModel.Location = new System.Drawing.Point(120, 120);
            this.cmbCameraModel.Name = "cmbCameraModel";
            this.cmbCameraModel.Size = new System.Drawing.Size(160, 21);
            this.cmbCameraModel.TabIndex = 7;
            this.cmbCameraModel.SelectedIndexChanged += new System.EventHandler(this.cmbCameraModel_SelectedIndexChanged);
            // 
            // lblCameraModel
            // 
            this.lblCameraModel.AutoSize = true;
            this.lblCameraModel.CaptionID = 3189;
            this.lblCameraModel.Location = new System.Drawing.Point(48, 124);
            this.lblCameraModel.Name = "lblCameraModel";
            this.lblCameraModel.Size = new System.Drawing.Size(39, 13);
            this.lblCameraModel.TabIndex = 6;
            this.lblCameraModel.Text = "Model:";
            // 
            // chkVirtualCamera
            // 
            this.chkVirtualCamera.AutoSize = true;
            this.chkVirtualCamera.CaptionID = 3405;
            this.chkVirtualCamera.IgnoreChange = false;
            this.chkVirtualCamera.Location = new System.Drawing.Point(120, 220);
            this.chkVirtualCamera.Name = "chkVirtualCamera";
            this.chkVirtualCamera.Size = new System.Drawing.Size(55, 17);
            this.chkVirtualCamera.TabIndex = 12;
            this.chkVirtualCamera.Text = "Virtual";
            this.chkVirtualCamera.UseVisualStyleBackColor = true;
            this.chkVirtualCamera.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // cmbCameraType
            // 
            this.cmbCameraType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCameraType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCameraType.FormattingEnabled = true;
            this.cmbCameraType.IgnoreSelectionChange = false;
            this.cmbCameraType.Location = new System.Drawing.Point(120, 88);
            this.cmbCameraType.Name = "cmbCameraType";
            this.cmbCameraType.Size = new System.Drawing.Size(160, 21);
            this.cmbCameraType.TabIndex = 3;
            this.cmbCameraType.SelectedIndexChanged += new System.EventHandler(this.cmbCameraType_SelectedIndexChanged);
            // 
            // lblCameraType
            // 
            this.lblCameraType.AutoSize = true;
            this.lblCameraType.CaptionID = 3659;
            this.lblCameraType.Location = new System.Drawing.Point(48, 92);
            this.lblCameraType.Name = "lblCameraType";
            this.lblCameraType.Size = new System.Drawing.Size(34, 13);
            this.lblCameraType.TabIndex = 2;
            this.lblCameraType.Text = "Type:";
            // 
            // cmbCameraID
            // 
            this.cmbCameraID.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCameraID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCameraID.FormattingEnabled = true;
            this.cmbCameraID.IgnoreSelectionChange = false;
            this.cmbCameraID.Location = new System.Drawing.Point(120, 152);
            this.cmbCameraID.Name = "cmbCameraID";
            this.cmbCameraID.Size = new System.Drawing.Size(49, 21);
            this.cmbCameraID.TabIndex = 11;
            this.cmbCameraID.SelectedIndexChanged += new System.EventHandler(this.cmbCameraID_SelectedIndexChanged);
            this.cmbCameraID.MouseHover += new System.EventHandler(this.cmbCameraID_MouseHover);
            // 
            // lblCameraID
            // 
            this.lblCameraID.AutoSize = true;
            this.lblCameraID.CaptionID = 3639;
            this.lblCameraID.Location = new System.Drawing.Point(48, 154);
            this.lblCameraID.Name = "lblCameraID";
            this.lblCameraID.Size = new System.Drawing.Size(21, 13);
            this.lblCameraID.TabIndex = 10;
            this.lblCameraID.Text = "ID:";
            // 
            // lblCameraIPAddress
            // 
            this.lblCameraIPAddress.AutoSize = true;
            this.lblCameraIPAddress.CaptionID = 3414;
            this.lblCameraIPAddress.Location = new System.Drawing.Point(48, 188);
            this.lblCameraIPAddress.Name = "lblCameraIPAddress";
            this.lblCameraIPAddress.Size = new System.Drawing.Size(58, 13);
            this.lblCameraIPAddress.TabIndex = 8;
            this.lblCameraIPAddress.Text = "IPAddress:";
            // 
            // txtCameraIPAddress
            // 
            this.txtCameraIPAddress.IgnoreChange = false;
            this.txtCameraIPAddress.Location = new System.Drawing.Point(120, 186);
            this.txtCameraIPAddress.Name = "txtCameraIPAddress";
            this.txtCameraIPAddress.Size = new System.Drawing.Size(99, 20);
            this.txtCameraIPAddress.TabIndex = 9;
            this.txtCameraIPAddress.TextChanged += new System.EventHandler(this.txtCameraIPAddress_TextChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.CaptionID = 3407;
            this.lblName.Location = new System.Drawing.Point(48, 60);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.IgnoreChange = false;
            this.txtName.Location = new System.Drawing.Point(120, 56);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(160, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl23
            // 
            this.ultraTabPageControl23.Controls.Add(this.gboxSecurityGeneral);
            this.ultraTabPageControl23.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl23.Name = "ultraTabPageControl23";
            this.ultraTabPageControl23.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxSecurityGeneral
            // 
            this.gboxSecurityGeneral.CaptionID = 706;
            this.gboxSecurityGeneral.Controls.Add(this.chkSecurityEnabled);
            this.gboxSecurityGeneral.Controls.Add(this.btnSecurityBrowse);
            this.gboxSecurityGeneral.Controls.Add(this.txtSecurityPath);
            this.gboxSecurityGeneral.Controls.Add(this.lblSecurityPath);
            this.gboxSecurityGeneral.Controls.Add(this.chkAutoLogin);
            this.gboxSecurityGeneral.Location = new System.Drawing.Point(4, 4);
            this.gboxSecurityGeneral.Name = "gboxSecurityGeneral";
            this.gboxSecurityGeneral.Size = new System.Drawing.Size(340, 320);
            this.gboxSecurityGeneral.TabIndex = 0;
            this.gboxSecurityGeneral.TabStop = false;
            this.gboxSecurityGeneral.Text = "General";
            // 
            // chkSecurityEnabled
            // 
            this.chkSecurityEnabled.AutoSize = true;
            this.chkSecurityEnabled.CaptionID = 730;
            this.chkSecurityEnabled.IgnoreChange = false;
            this.chkSecurityEnabled.Location = new System.Drawing.Point(44, 56);
            this.chkSecurityEnabled.Name = "chkSecurityEnabled";
            this.chkSecurityEnabled.Size = new System.Drawing.Size(106, 17);
            this.chkSecurityEnabled.TabIndex = 0;
            this.chkSecurityEnabled.Text = "Security E&nabled";
            this.chkSecurityEnabled.UseVisualStyleBackColor = true;
            this.chkSecurityEnabled.Click += new System.EventHandler(this.DataChanged);
            // 
            // btnSecurityBrowse
            // 
            this.btnSecurityBrowse.CaptionID = 698;
            this.btnSecurityBrowse.Location = new System.Drawing.Point(44, 192);
            this.btnSecurityBrowse.Name = "btnSecurityBrowse";
            this.btnSecurityBrowse.Size = new System.Drawing.Size(76, 24);
            this.btnSecurityBrowse.TabIndex = 4;
            this.btnSecurityBrowse.Text = "Browse...";
            this.btnSecurityBrowse.UseVisualStyleBackColor = true;
            this.btnSecurityBrowse.Click += new System.EventHandler(this.btnSecurityBrowse_Click);
            // 
            // txtSecurityPath
            // 
            this.txtSecurityPath.IgnoreChange = false;
            this.txtSecurityPath.Location = new System.Drawing.Point(44, 156);
            this.txtSecurityPath.Name = "txtSecurityPath";
            this.txtSecurityPath.Size = new System.Drawing.Size(260, 20);
            this.txtSecurityPath.TabIndex = 3;
            this.txtSecurityPath.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblSecurityPath
            // 
            this.lblSecurityPath.AutoSize = true;
            this.lblSecurityPath.CaptionID = 697;
            this.lblSecurityPath.Location = new System.Drawing.Point(40, 136);
            this.lblSecurityPath.Name = "lblSecurityPath";
            this.lblSecurityPath.Size = new System.Drawing.Size(99, 13);
            this.lblSecurityPath.TabIndex = 2;
            this.lblSecurityPath.Text = "Security Data &Path:";
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.CaptionID = 696;
            this.chkAutoLogin.IgnoreChange = false;
            this.chkAutoLogin.Location = new System.Drawing.Point(44, 84);
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.Size = new System.Drawing.Size(244, 40);
            this.chkAutoLogin.TabIndex = 1;
            this.chkAutoLogin.Text = "A&utomatic MIVOLIX RC+ log in using current Windows user name";
            this.chkAutoLogin.UseVisualStyleBackColor = true;
            this.chkAutoLogin.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl24
            // 
            this.ultraTabPageControl24.Controls.Add(this.gboxSecurityUsers);
            this.ultraTabPageControl24.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl24.Name = "ultraTabPageControl24";
            this.ultraTabPageControl24.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxSecurityUsers
            // 
            this.gboxSecurityUsers.Controls.Add(this.txtUserLogin);
            this.gboxSecurityUsers.Controls.Add(this.lblUserLogin);
            this.gboxSecurityUsers.Controls.Add(this.cmbUserGroup);
            this.gboxSecurityUsers.Controls.Add(this.lblUserGroup);
            this.gboxSecurityUsers.Controls.Add(this.txtUserPassword);
            this.gboxSecurityUsers.Controls.Add(this.lblUserPassword);
            this.gboxSecurityUsers.Controls.Add(this.txtUserName);
            this.gboxSecurityUsers.Controls.Add(this.lblUserName);
            this.gboxSecurityUsers.Location = new System.Drawing.Point(4, 4);
            this.gboxSecurityUsers.Name = "gboxSecurityUsers";
            this.gboxSecurityUsers.Size = new System.Drawing.Size(340, 320);
            this.gboxSecurityUsers.TabIndex = 0;
            this.gboxSecurityUsers.TabStop = false;
            this.gboxSecurityUsers.Text = "User 1";
            // 
            // txtUserLogin
            // 
            this.txtUserLogin.IgnoreChange = false;
            this.txtUserLogin.Location = new System.Drawing.Point(132, 96);
            this.txtUserLogin.Name = "txtUserLogin";
            this.txtUserLogin.Size = new System.Drawing.Size(132, 20);
            this.txtUserLogin.TabIndex = 3;
            this.txtUserLogin.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblUserLogin
            // 
            this.lblUserLogin.AutoSize = true;
            this.lblUserLogin.CaptionID = 710;
            this.lblUserLogin.Location = new System.Drawing.Point(68, 100);
            this.lblUserLogin.Name = "lblUserLogin";
            this.lblUserLogin.Size = new System.Drawing.Size(50, 13);
            this.lblUserLogin.TabIndex = 2;
            this.lblUserLogin.Text = "Login ID:";
            // 
            // cmbUserGroup
            // 
            this.cmbUserGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbUserGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUserGroup.FormattingEnabled = true;
            this.cmbUserGroup.IgnoreSelectionChange = false;
            this.cmbUserGroup.Location = new System.Drawing.Point(132, 176);
            this.cmbUserGroup.Name = "cmbUserGroup";
            this.cmbUserGroup.Size = new System.Drawing.Size(132, 21);
            this.cmbUserGroup.TabIndex = 7;
            this.cmbUserGroup.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblUserGroup
            // 
            this.lblUserGroup.AutoSize = true;
            this.lblUserGroup.CaptionID = 712;
            this.lblUserGroup.Location = new System.Drawing.Point(68, 180);
            this.lblUserGroup.Name = "lblUserGroup";
            this.lblUserGroup.Size = new System.Drawing.Size(39, 13);
            this.lblUserGroup.TabIndex = 6;
            this.lblUserGroup.Text = "Group:";
            // 
            // txtUserPassword
            // 
            this.txtUserPassword.IgnoreChange = false;
            this.txtUserPassword.Location = new System.Drawing.Point(132, 136);
            this.txtUserPassword.Name = "txtUserPassword";
            this.txtUserPassword.PasswordChar = '*';
            this.txtUserPassword.Size = new System.Drawing.Size(132, 20);
            this.txtUserPassword.TabIndex = 5;
            this.txtUserPassword.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblUserPassword
            // 
            this.lblUserPassword.AutoSize = true;
            this.lblUserPassword.CaptionID = 711;
            this.lblUserPassword.Location = new System.Drawing.Point(68, 140);
            this.lblUserPassword.Name = "lblUserPassword";
            this.lblUserPassword.Size = new System.Drawing.Size(56, 13);
            this.lblUserPassword.TabIndex = 4;
            this.lblUserPassword.Text = "Password:";
            // 
            // txtUserName
            // 
            this.txtUserName.IgnoreChange = false;
            this.txtUserName.Location = new System.Drawing.Point(132, 56);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(132, 20);
            this.txtUserName.TabIndex = 1;
            this.txtUserName.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.CaptionID = 709;
            this.lblUserName.Location = new System.Drawing.Point(68, 60);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(63, 13);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "User Name:";
            // 
            // ultraTabPageControl25
            // 
            this.ultraTabPageControl25.Controls.Add(this.gboxSecurityGroups);
            this.ultraTabPageControl25.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl25.Name = "ultraTabPageControl25";
            this.ultraTabPageControl25.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxSecurityGroups
            // 
            this.gboxSecurityGroups.Controls.Add(this.lblGroupRights);
            this.gboxSecurityGroups.Controls.Add(this.chkListGroupRights);
            this.gboxSecurityGroups.Controls.Add(this.txtGroupName);
            this.gboxSecurityGroups.Controls.Add(this.lblGroupName);
            this.gboxSecurityGroups.Location = new System.Drawing.Point(4, 4);
            this.gboxSecurityGroups.Name = "gboxSecurityGroups";
            this.gboxSecurityGroups.Size = new System.Drawing.Size(340, 320);
            this.gboxSecurityGroups.TabIndex = 0;
            this.gboxSecurityGroups.TabStop = false;
            this.gboxSecurityGroups.Text = "Group 1";
            // 
            // lblGroupRights
            // 
            this.lblGroupRights.AutoSize = true;
            this.lblGroupRights.CaptionID = 700;
            this.lblGroupRights.Location = new System.Drawing.Point(76, 92);
            this.lblGroupRights.Name = "lblGroupRights";
            this.lblGroupRights.Size = new System.Drawing.Size(40, 13);
            this.lblGroupRights.TabIndex = 2;
            this.lblGroupRights.Text = "Rights:";
            // 
            // chkListGroupRights
            // 
            this.chkListGroupRights.FormattingEnabled = true;
            this.chkListGroupRights.Location = new System.Drawing.Point(80, 108);
            this.chkListGroupRights.Name = "chkListGroupRights";
            this.chkListGroupRights.Size = new System.Drawing.Size(184, 184);
            this.chkListGroupRights.TabIndex = 3;
            this.chkListGroupRights.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkListUserRights_ItemCheck);
            // 
            // txtGroupName
            // 
            this.txtGroupName.IgnoreChange = false;
            this.txtGroupName.Location = new System.Drawing.Point(120, 56);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new System.Drawing.Size(144, 20);
            this.txtGroupName.TabIndex = 1;
            this.txtGroupName.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblGroupName
            // 
            this.lblGroupName.AutoSize = true;
            this.lblGroupName.CaptionID = 712;
            this.lblGroupName.Location = new System.Drawing.Point(76, 60);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(38, 13);
            this.lblGroupName.TabIndex = 0;
            this.lblGroupName.Text = "Name:";
            // 
            // ultraTabPageControl28
            // 
            this.ultraTabPageControl28.Controls.Add(this.gboxPGParams);
            this.ultraTabPageControl28.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl28.Name = "ultraTabPageControl28";
            this.ultraTabPageControl28.Size = new System.Drawing.Size(352, 332);
            // 
            // gboxPGParams
            // 
            this.gboxPGParams.Controls.Add(this.lblPGMcalAccelUnits);
            this.gboxPGParams.Controls.Add(this.lblPGMcalSpeedUnits);
            this.gboxPGParams.Controls.Add(this.lblPGHomeAccelUnits);
            this.gboxPGParams.Controls.Add(this.lblPGHomeSpeedUnits);
            this.gboxPGParams.Controls.Add(this.txtPGMcalAccel);
            this.gboxPGParams.Controls.Add(this.lblPGMcalAccel);
            this.gboxPGParams.Controls.Add(this.txtPGMcalSpeed);
            this.gboxPGParams.Controls.Add(this.lblPGMcalSpeed);
            this.gboxPGParams.Controls.Add(this.txtPGHomeAccel);
            this.gboxPGParams.Controls.Add(this.lblPGHomeAccel);
            this.gboxPGParams.Controls.Add(this.txtPGHomeSpeed);
            this.gboxPGParams.Controls.Add(this.lblPGHomeSpeed);
            this.gboxPGParams.Controls.Add(this.txtPGModelVersion);
            this.gboxPGParams.Controls.Add(this.lblPGModelVersion);
            this.gboxPGParams.Controls.Add(this.txtPGUserModelName);
            this.gboxPGParams.Controls.Add(this.lblPGUserModelName);
        }
    }
}

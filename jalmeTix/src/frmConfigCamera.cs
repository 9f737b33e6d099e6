/*
 * Shows a configuration dialog for one networked vision unit, held as a CNetworkCamera. The
 * General tab edits its IP address, mask and gateway. The Cameras tab lists its channels in a
 * grid, and the Hardware Status tab polls health readings. Load reads everything from the unit,
 * adjusts the layout per language, turns features on or off by firmware version, opens the status
 * port, scales the form and then builds the grid. Shown then runs a polling loop until FormClosing
 * sets m_close; the loop closes the status port and closes the form a second time. The stored IP
 * values and m_dataChanged link the text boxes, Apply, Restore and the close checks, so closing is
 * refused while an edit is pending.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Win32;
using System.IO;
using beldaNor;
using System.Data;
using System.Threading;

namespace jalmeTix
{
	public class frmConfigCamera : System.Windows.Forms.Form
	{
		private beldaNor.ecGroupBox gboxGeneral;
		private beldaNor.ecLabel lblVersionLabel;
		private beldaNor.ecButton btnClose;
		private beldaNor.ecLabel lblVersion;
		private beldaNor.ecLabel lblModel;
		private beldaNor.ecLabel lblModelLabel;
		private beldaNor.ecLabel lblSerial;
		private beldaNor.ecLabel lblSerialLabel;
		private beldaNor.ecTextBox txtGateway;
		private beldaNor.ecLabel lblGateway;
		private beldaNor.ecTextBox txtIPMask;
		private beldaNor.ecLabel lblIPMask;
		private beldaNor.ecTextBox txtIPAddress;
		private beldaNor.ecLabel lblIPAddress;
		private beldaNor.ecButton btnRestore;
		private beldaNor.ecButton btnApply;
        private beldaNor.ecLabel lblMACAddress;
        private beldaNor.ecLabel lblMACAddressLabel;
        private beldaNor.ecButton btnExportStatus;
		private beldaNor.ecButton btnWhiteBalance;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabConfig;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private beldaNor.ecGroupBox gboxCameras;
		private Infragistics.Win.UltraWinGrid.UltraGrid dgCameras;
        private beldaNor.ecLabel lblCameras;
        private beldaNor.ecGroupBox gboxHWStatus;
        private beldaNor.ecLabel lblBattery;
        private beldaNor.ecLabel lblBatteryLabel;
        private beldaNor.ecLabel lblSysFan;
        private beldaNor.ecLabel lblSysFanLabel;
        private beldaNor.ecLabel lblCPUTemp;
        private beldaNor.ecLabel lblCPUTempLabel;
        private beldaNor.ecLabel lblCPUFan;
        private beldaNor.ecLabel lblCPUFanLabel;
        private beldaNor.ecLabel lblConfigPasscode;
        private beldaNor.ecButton btnChangePasscode;
		private ecButton btnViewErrors;
        private ecLabel lblDiskLabel;
        private ecLabel lblDisk;
        private ecLabel lblMemoryLabel;
        private ecLabel lblMemory;
        private ecLabel lblErrorLED;
        private ecLabel lblErrorLEDLabel;
        private ecLabel lblStatusLED;
        private ecLabel lblStatusLEDLabel;
		private System.ComponentModel.Container components = null;
		private CNetworkCamera.SChannelInfo[] m_channelInfo;
		/// <summary>
		/// Every device read and write in this form goes through this object. The constructor
		/// stores it, and no device call is made before Load.
		/// </summary>
		private CNetworkCamera m_networkCamera;
		/// <summary>
		/// Stays false until the first close request passes the pending-edit check in FormClosing.
		/// It is the only way out of the loop in the Shown handler.
		/// </summary>
		private bool m_close;
		/// <summary>
		/// Set by any text change in the three IP boxes. Cleared by Apply, Restore and the end of
		/// Load. While it is true, the Close button and FormClosing both refuse to close.
		/// </summary>
		private bool m_dataChanged;
		/// <summary>
		/// Data source for dgCameras, with the string columns Channel, Model, ID and Resolution and
		/// one row per channel added.
		/// </summary>
		private System.Data.DataTable m_dataTable;
		/// <summary>
		/// These three hold the values last read from the unit in Load or last accepted by Apply.
		/// Apply compares the text boxes against them, and Restore copies them back into the boxes.
		/// </summary>
		private string m_ipAddress;
		private string m_ipMask;
		private string m_ipGateway;
        private bool m_showHWStatus;

		public frmConfigCamera(CNetworkCamera networkCamera)
		{
			try
			{
				// The camera is stored before InitializeComponent so the field is set before any
				// handler wired there can run.
				m_networkCamera = networkCamera;
				InitializeComponent();
			}
			catch
			{
				// Releases any controls already created if InitializeComponent throws partway,
				// then rethrows the original exception.
				Dispose();
				throw;
			}
		}

		protected override void Dispose(bool disposing)
		{
			try 
			{
				if(disposing)
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
			}
			finally 
			{
				// Runs in finally, so the base form is disposed even if disposing the designer
				// components throws.
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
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
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxGeneral = new beldaNor.ecGroupBox();
            this.btnChangePasscode = new beldaNor.ecButton();
            this.lblConfigPasscode = new beldaNor.ecLabel();
            this.lblMACAddress = new beldaNor.ecLabel();
            this.lblMACAddressLabel = new beldaNor.ecLabel();
            this.txtGateway = new beldaNor.ecTextBox();
            this.lblGateway = new beldaNor.ecLabel();
            this.txtIPMask = new beldaNor.ecTextBox();
            this.lblIPMask = new beldaNor.ecLabel();
            this.txtIPAddress = new beldaNor.ecTextBox();
            this.lblIPAddress = new beldaNor.ecLabel();
            this.lblSerial = new beldaNor.ecLabel();
            this.lblSerialLabel = new beldaNor.ecLabel();
            this.lblVersion = new beldaNor.ecLabel();
            this.lblModel = new beldaNor.ecLabel();
            this.lblModelLabel = new beldaNor.ecLabel();
            this.lblVersionLabel = new beldaNor.ecLabel();
            this.btnViewErrors = new beldaNor.ecButton();
            this.btnApply = new beldaNor.ecButton();
            this.btnExportStatus = new beldaNor.ecButton();
            this.btnRestore = new beldaNor.ecButton();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxCameras = new beldaNor.ecGroupBox();
            this.lblCameras = new beldaNor.ecLabel();
            this.dgCameras = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnWhiteBalance = new beldaNor.ecButton();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxHWStatus = new beldaNor.ecGroupBox();
            this.lblStatusLED = new beldaNor.ecLabel();
            this.lblStatusLEDLabel = new beldaNor.ecLabel();
            this.lblErrorLED = new beldaNor.ecLabel();
            this.lblErrorLEDLabel = new beldaNor.ecLabel();
            this.lblDiskLabel = new beldaNor.ecLabel();
            this.lblDisk = new beldaNor.ecLabel();
            this.lblMemoryLabel = new beldaNor.ecLabel();
            this.lblMemory = new beldaNor.ecLabel();
            this.lblBattery = new beldaNor.ecLabel();
            this.lblBatteryLabel = new beldaNor.ecLabel();
            this.lblSysFan = new beldaNor.ecLabel();
            this.lblSysFanLabel = new beldaNor.ecLabel();
            this.lblCPUTemp = new beldaNor.ecLabel();
            this.lblCPUTempLabel = new beldaNor.ecLabel();
            this.lblCPUFan = new beldaNor.ecLabel();
            this.lblCPUFanLabel = new beldaNor.ecLabel();
            this.btnClose = new beldaNor.ecButton();
            this.tabConfig = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl1.SuspendLayout();
            this.gboxGeneral.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.gboxCameras.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCameras)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            this.gboxHWStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabConfig)).BeginInit();
            this.tabConfig.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.gboxGeneral);
            this.ultraTabPageControl1.Controls.Add(this.btnViewErrors);
            this.ultraTabPageControl1.Controls.Add(this.btnApply);
            this.ultraTabPageControl1.Controls.Add(this.btnExportStatus);
            this.ultraTabPageControl1.Controls.Add(this.btnRestore);
            this.ultraTabPageControl1.Controls.Add(this.btnClose);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(452, 270);
            // 
            // gboxGeneral
            // 
            this.gboxGeneral.BackColor = System.Drawing.Color.Transparent;
            this.gboxGeneral.Controls.Add(this.btnChangePasscode);
            this.gboxGeneral.Controls.Add(this.lblConfigPasscode);
            this.gboxGeneral.Controls.Add(this.lblMACAddress);
            this.gboxGeneral.Controls.Add(this.lblMACAddressLabel);
            this.gboxGeneral.Controls.Add(this.txtGateway);
            this.gboxGeneral.Controls.Add(this.lblGateway);
            this.gboxGeneral.Controls.Add(this.txtIPMask);
            this.gboxGeneral.Controls.Add(this.lblIPMask);
            this.gboxGeneral.Controls.Add(this.txtIPAddress);
            this.gboxGeneral.Controls.Add(this.lblIPAddress);
            this.gboxGeneral.Controls.Add(this.lblSerial);
            this.gboxGeneral.Controls.Add(this.lblSerialLabel);
            this.gboxGeneral.Controls.Add(this.lblVersion);
            this.gboxGeneral.Controls.Add(this.lblModel);
            this.gboxGeneral.Controls.Add(this.lblModelLabel);
            this.gboxGeneral.Controls.Add(this.lblVersionLabel);
            this.gboxGeneral.Location = new System.Drawing.Point(4, 4);
            this.gboxGeneral.Name = "gboxGeneral";
            this.gboxGeneral.Size = new System.Drawing.Size(324, 264);
            this.gboxGeneral.TabIndex = 0;
            this.gboxGeneral.TabStop = false;
            // 
            // btnChangePasscode
            // 
            this.btnChangePasscode.CaptionID = 3999;
            this.btnChangePasscode.Location = new System.Drawing.Point(84, 208);
            this.btnChangePasscode.Name = "btnChangePasscode";
            this.btnChangePasscode.Size = new System.Drawing.Size(88, 24);
            this.btnChangePasscode.TabIndex = 15;
            this.btnChangePasscode.Text = "Change...";
            this.btnChangePasscode.UseVisualStyleBackColor = true;
            this.btnChangePasscode.Click += new System.EventHandler(this.btnChangePasscode_Click);
            // 
            // lblConfigPasscode
            // 
            this.lblConfigPasscode.CaptionID = 4000;
            this.lblConfigPasscode.Location = new System.Drawing.Point(12, 204);
            this.lblConfigPasscode.Name = "lblConfigPasscode";
            this.lblConfigPasscode.Size = new System.Drawing.Size(72, 32);
            this.lblConfigPasscode.TabIndex = 14;
            this.lblConfigPasscode.Text = "Configuration Passcode:";
            // 
            // lblMACAddress
            // 
            this.lblMACAddress.AutoSize = true;
            this.lblMACAddress.Location = new System.Drawing.Point(108, 56);
            this.lblMACAddress.Name = "lblMACAddress";
            this.lblMACAddress.Size = new System.Drawing.Size(94, 13);
            this.lblMACAddress.TabIndex = 7;
            this.lblMACAddress.Text = "00:00:00:00:00:00";
            // 
            // lblMACAddressLabel
            // 
            this.lblMACAddressLabel.AutoSize = true;
            this.lblMACAddressLabel.CaptionID = 3204;
            this.lblMACAddressLabel.Location = new System.Drawing.Point(12, 56);
            this.lblMACAddressLabel.Name = "lblMACAddressLabel";
            this.lblMACAddressLabel.Size = new System.Drawing.Size(74, 13);
            this.lblMACAddressLabel.TabIndex = 6;
            this.lblMACAddressLabel.Text = "MAC Address:";
            // 
            // txtGateway
            // 
            this.txtGateway.Location = new System.Drawing.Point(84, 160);
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(108, 20);
            this.txtGateway.TabIndex = 13;
            this.txtGateway.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            this.txtGateway.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            // 
            // lblGateway
            // 
            this.lblGateway.AutoSize = true;
            this.lblGateway.CaptionID = 3201;
            this.lblGateway.CausesValidation = false;
            this.lblGateway.Location = new System.Drawing.Point(12, 164);
            this.lblGateway.Name = "lblGateway";
            this.lblGateway.Size = new System.Drawing.Size(65, 13);
            this.lblGateway.TabIndex = 12;
            this.lblGateway.Text = "IP &Gateway:";
            // 
            // txtIPMask
            // 
            this.txtIPMask.Location = new System.Drawing.Point(84, 128);
            this.txtIPMask.Name = "txtIPMask";
            this.txtIPMask.Size = new System.Drawing.Size(108, 20);
            this.txtIPMask.TabIndex = 11;
            this.txtIPMask.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            this.txtIPMask.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            // 
            // lblIPMask
            // 
            this.lblIPMask.AutoSize = true;
            this.lblIPMask.CaptionID = 3200;
            this.lblIPMask.Location = new System.Drawing.Point(12, 132);
            this.lblIPMask.Name = "lblIPMask";
            this.lblIPMask.Size = new System.Drawing.Size(49, 13);
            this.lblIPMask.TabIndex = 10;
            this.lblIPMask.Text = "IP &Mask:";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(84, 96);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(108, 20);
            this.txtIPAddress.TabIndex = 9;
            this.txtIPAddress.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            this.txtIPAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.CaptionID = 3199;
            this.lblIPAddress.Location = new System.Drawing.Point(12, 100);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(61, 13);
            this.lblIPAddress.TabIndex = 8;
            this.lblIPAddress.Text = "IP A&ddress:";
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Location = new System.Drawing.Point(152, 16);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(103, 13);
            this.lblSerial.TabIndex = 3;
            this.lblSerial.Text = "0123456789012345";
            // 
            // lblSerialLabel
            // 
            this.lblSerialLabel.AutoSize = true;
            this.lblSerialLabel.CaptionID = 3198;
            this.lblSerialLabel.Location = new System.Drawing.Point(108, 16);
            this.lblSerialLabel.Name = "lblSerialLabel";
            this.lblSerialLabel.Size = new System.Drawing.Size(46, 13);
            this.lblSerialLabel.TabIndex = 2;
            this.lblSerialLabel.Text = "Serial #:";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.CaptionID = 3178;
            this.lblVersion.Location = new System.Drawing.Point(108, 36);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(41, 13);
            this.lblVersion.TabIndex = 5;
            this.lblVersion.Text = "version";
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.CaptionID = 3178;
            this.lblModel.Location = new System.Drawing.Point(48, 16);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(35, 13);
            this.lblModel.TabIndex = 1;
            this.lblModel.Text = "model";
            // 
            // lblModelLabel
            // 
            this.lblModelLabel.AutoSize = true;
            this.lblModelLabel.CaptionID = 3189;
            this.lblModelLabel.Location = new System.Drawing.Point(12, 16);
            this.lblModelLabel.Name = "lblModelLabel";
            this.lblModelLabel.Size = new System.Drawing.Size(39, 13);
            this.lblModelLabel.TabIndex = 0;
            this.lblModelLabel.Text = "Model:";
            // 
            // lblVersionLabel
            // 
            this.lblVersionLabel.AutoSize = true;
            this.lblVersionLabel.CaptionID = 3178;
            this.lblVersionLabel.Location = new System.Drawing.Point(12, 36);
            this.lblVersionLabel.Name = "lblVersionLabel";
            this.lblVersionLabel.Size = new System.Drawing.Size(90, 13);
            this.lblVersionLabel.TabIndex = 4;
            this.lblVersionLabel.Text = "Firmware Version:";
            // 
            // btnViewErrors
            // 
            this.btnViewErrors.CaptionID = 2388;
            this.btnViewErrors.Enabled = false;
            this.btnViewErrors.Location = new System.Drawing.Point(340, 185);
            this.btnViewErrors.Name = "btnViewErrors";
            this.btnViewErrors.Size = new System.Drawing.Size(100, 24);
            this.btnViewErrors.TabIndex = 5;
            this.btnViewErrors.Text = "View Error Log...";
            this.btnViewErrors.UseVisualStyleBackColor = true;
            this.btnViewErrors.Click += new System.EventHandler(this.btnViewErrors_Click);
            // 
            // btnApply
            // 
            this.btnApply.CaptionID = 106;
            this.btnApply.Enabled = false;
            this.btnApply.Location = new System.Drawing.Point(340, 65);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(100, 24);
            this.btnApply.TabIndex = 2;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnExportStatus
            // 
            this.btnExportStatus.CaptionID = 1957;
            this.btnExportStatus.Location = new System.Drawing.Point(340, 149);
            this.btnExportStatus.Name = "btnExportStatus";
            this.btnExportStatus.Size = new System.Drawing.Size(100, 24);
            this.btnExportStatus.TabIndex = 4;
            this.btnExportStatus.Text = "Export &Status";
            this.btnExportStatus.UseVisualStyleBackColor = true;
            this.btnExportStatus.Click += new System.EventHandler(this.btnExportStatus_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.CaptionID = 497;
            this.btnRestore.Enabled = false;
            this.btnRestore.Location = new System.Drawing.Point(340, 100);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(100, 24);
            this.btnRestore.TabIndex = 3;
            this.btnRestore.Text = "&Restore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.gboxCameras);
            this.ultraTabPageControl2.Controls.Add(this.btnWhiteBalance);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(452, 270);
            // 
            // gboxCameras
            // 
            this.gboxCameras.BackColor = System.Drawing.Color.Transparent;
            this.gboxCameras.Controls.Add(this.lblCameras);
            this.gboxCameras.Controls.Add(this.dgCameras);
            this.gboxCameras.Location = new System.Drawing.Point(4, 4);
            this.gboxCameras.Name = "gboxCameras";
            this.gboxCameras.Size = new System.Drawing.Size(324, 264);
            this.gboxCameras.TabIndex = 16;
            this.gboxCameras.TabStop = false;
            // 
            // lblCameras
            // 
            this.lblCameras.AutoSize = true;
            this.lblCameras.CaptionID = 3994;
            this.lblCameras.Location = new System.Drawing.Point(12, 28);
            this.lblCameras.Name = "lblCameras";
            this.lblCameras.Size = new System.Drawing.Size(51, 13);
            this.lblCameras.TabIndex = 16;
            this.lblCameras.Text = "Cameras:";
            // 
            // dgCameras
            // 
            this.dgCameras.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgCameras.DisplayLayout.Appearance = appearance2;
            this.dgCameras.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgCameras.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.BorderColor = System.Drawing.SystemColors.Window;
            this.dgCameras.DisplayLayout.GroupByBox.Appearance = appearance3;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgCameras.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this.dgCameras.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgCameras.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance5.BackColor2 = System.Drawing.SystemColors.Control;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgCameras.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            appearance6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgCameras.DisplayLayout.Override.ActiveCellAppearance = appearance6;
            appearance7.BackColor = System.Drawing.SystemColors.Highlight;
            appearance7.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgCameras.DisplayLayout.Override.ActiveRowAppearance = appearance7;
            this.dgCameras.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgCameras.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            this.dgCameras.DisplayLayout.Override.CardAreaAppearance = appearance8;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            appearance9.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgCameras.DisplayLayout.Override.CellAppearance = appearance9;
            this.dgCameras.DisplayLayout.Override.CellPadding = 0;
            appearance10.BackColor = System.Drawing.SystemColors.Control;
            appearance10.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance10.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance10.BorderColor = System.Drawing.SystemColors.Window;
            this.dgCameras.DisplayLayout.Override.GroupByRowAppearance = appearance10;
            appearance11.TextHAlignAsString = "Left";
            this.dgCameras.DisplayLayout.Override.HeaderAppearance = appearance11;
            this.dgCameras.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            appearance12.BorderColor = System.Drawing.Color.Silver;
            this.dgCameras.DisplayLayout.Override.RowAppearance = appearance12;
            appearance13.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgCameras.DisplayLayout.Override.TemplateAddRowAppearance = appearance13;
            this.dgCameras.Location = new System.Drawing.Point(12, 44);
            this.dgCameras.Name = "dgCameras";
            this.dgCameras.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dgCameras.Size = new System.Drawing.Size(300, 56);
            this.dgCameras.TabIndex = 15;
            this.dgCameras.Text = "ultraGrid2";
            // 
            // btnWhiteBalance
            // 
            this.btnWhiteBalance.CaptionID = 1956;
            this.btnWhiteBalance.Enabled = false;
            this.btnWhiteBalance.Location = new System.Drawing.Point(340, 57);
            this.btnWhiteBalance.Name = "btnWhiteBalance";
            this.btnWhiteBalance.Size = new System.Drawing.Size(100, 24);
            this.btnWhiteBalance.TabIndex = 6;
            this.btnWhiteBalance.Text = "White Balance...";
            this.btnWhiteBalance.UseVisualStyleBackColor = true;
            this.btnWhiteBalance.Click += new System.EventHandler(this.btnWhiteBalance_Click);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.gboxHWStatus);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(452, 270);
            // 
            // gboxHWStatus
            // 
            this.gboxHWStatus.BackColor = System.Drawing.Color.Transparent;
            this.gboxHWStatus.Controls.Add(this.lblStatusLED);
            this.gboxHWStatus.Controls.Add(this.lblStatusLEDLabel);
            this.gboxHWStatus.Controls.Add(this.lblErrorLED);
            this.gboxHWStatus.Controls.Add(this.lblErrorLEDLabel);
            this.gboxHWStatus.Controls.Add(this.lblDiskLabel);
            this.gboxHWStatus.Controls.Add(this.lblDisk);
            this.gboxHWStatus.Controls.Add(this.lblMemoryLabel);
            this.gboxHWStatus.Controls.Add(this.lblMemory);
            this.gboxHWStatus.Controls.Add(this.lblBattery);
            this.gboxHWStatus.Controls.Add(this.lblBatteryLabel);
            this.gboxHWStatus.Controls.Add(this.lblSysFan);
            this.gboxHWStatus.Controls.Add(this.lblSysFanLabel);
            this.gboxHWStatus.Controls.Add(this.lblCPUTemp);
            this.gboxHWStatus.Controls.Add(this.lblCPUTempLabel);
            this.gboxHWStatus.Controls.Add(this.lblCPUFan);
            this.gboxHWStatus.Controls.Add(this.lblCPUFanLabel);
            this.gboxHWStatus.Location = new System.Drawing.Point(4, 4);
            this.gboxHWStatus.Name = "gboxHWStatus";
            this.gboxHWStatus.Size = new System.Drawing.Size(324, 264);
            this.gboxHWStatus.TabIndex = 0;
            this.gboxHWStatus.TabStop = false;
            // 
            // lblStatusLED
            // 
            this.lblStatusLED.BackColor = System.Drawing.Color.White;
            this.lblStatusLED.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStatusLED.Location = new System.Drawing.Point(228, 24);
            this.lblStatusLED.Name = "lblStatusLED";
            this.lblStatusLED.Size = new System.Drawing.Size(24, 12);
            this.lblStatusLED.TabIndex = 15;
            // 
            // lblStatusLEDLabel
            // 
            this.lblStatusLEDLabel.AutoSize = true;
            this.lblStatusLEDLabel.Location = new System.Drawing.Point(160, 24);
            this.lblStatusLEDLabel.Name = "lblStatusLEDLabel";
            this.lblStatusLEDLabel.Size = new System.Drawing.Size(64, 13);
            this.lblStatusLEDLabel.TabIndex = 14;
            this.lblStatusLEDLabel.Text = "Status LED:";
            // 
            // lblErrorLED
            // 
            this.lblErrorLED.BackColor = System.Drawing.Color.White;
            this.lblErrorLED.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblErrorLED.Location = new System.Drawing.Point(116, 24);
            this.lblErrorLED.Name = "lblErrorLED";
            this.lblErrorLED.Size = new System.Drawing.Size(24, 12);
            this.lblErrorLED.TabIndex = 13;
            // 
            // lblErrorLEDLabel
            // 
            this.lblErrorLEDLabel.AutoSize = true;
            this.lblErrorLEDLabel.Location = new System.Drawing.Point(56, 24);
            this.lblErrorLEDLabel.Name = "lblErrorLEDLabel";
            this.lblErrorLEDLabel.Size = new System.Drawing.Size(56, 13);
            this.lblErrorLEDLabel.TabIndex = 12;
            this.lblErrorLEDLabel.Text = "Error LED:";
            // 
            // lblDiskLabel
            // 
            this.lblDiskLabel.AutoSize = true;
            this.lblDiskLabel.CaptionID = 4011;
            this.lblDiskLabel.Location = new System.Drawing.Point(56, 92);
            this.lblDiskLabel.Name = "lblDiskLabel";
            this.lblDiskLabel.Size = new System.Drawing.Size(31, 13);
            this.lblDiskLabel.TabIndex = 2;
            this.lblDiskLabel.Text = "Disk:";
            // 
            // lblDisk
            // 
            this.lblDisk.BackColor = System.Drawing.Color.White;
            this.lblDisk.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDisk.Location = new System.Drawing.Point(128, 88);
            this.lblDisk.Name = "lblDisk";
            this.lblDisk.Size = new System.Drawing.Size(160, 20);
            this.lblDisk.TabIndex = 3;
            this.lblDisk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMemoryLabel
            // 
            this.lblMemoryLabel.AutoSize = true;
            this.lblMemoryLabel.CaptionID = 4010;
            this.lblMemoryLabel.Location = new System.Drawing.Point(56, 60);
            this.lblMemoryLabel.Name = "lblMemoryLabel";
            this.lblMemoryLabel.Size = new System.Drawing.Size(47, 13);
            this.lblMemoryLabel.TabIndex = 0;
            this.lblMemoryLabel.Text = "Memory:";
            // 
            // lblMemory
            // 
            this.lblMemory.BackColor = System.Drawing.Color.White;
            this.lblMemory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMemory.Location = new System.Drawing.Point(128, 56);
            this.lblMemory.Name = "lblMemory";
            this.lblMemory.Size = new System.Drawing.Size(160, 20);
            this.lblMemory.TabIndex = 1;
            this.lblMemory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBattery
            // 
            this.lblBattery.BackColor = System.Drawing.Color.White;
            this.lblBattery.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBattery.Location = new System.Drawing.Point(128, 216);
            this.lblBattery.Name = "lblBattery";
            this.lblBattery.Size = new System.Drawing.Size(96, 20);
            this.lblBattery.TabIndex = 11;
            this.lblBattery.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBatteryLabel
            // 
            this.lblBatteryLabel.AutoSize = true;
            this.lblBatteryLabel.CaptionID = 4015;
            this.lblBatteryLabel.Location = new System.Drawing.Point(56, 220);
            this.lblBatteryLabel.Name = "lblBatteryLabel";
            this.lblBatteryLabel.Size = new System.Drawing.Size(43, 13);
            this.lblBatteryLabel.TabIndex = 10;
            this.lblBatteryLabel.Text = "Battery:";
            // 
            // lblSysFan
            // 
            this.lblSysFan.BackColor = System.Drawing.Color.White;
            this.lblSysFan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSysFan.Location = new System.Drawing.Point(128, 184);
            this.lblSysFan.Name = "lblSysFan";
            this.lblSysFan.Size = new System.Drawing.Size(96, 20);
            this.lblSysFan.TabIndex = 9;
            this.lblSysFan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSysFanLabel
            // 
            this.lblSysFanLabel.AutoSize = true;
            this.lblSysFanLabel.CaptionID = 4014;
            this.lblSysFanLabel.Location = new System.Drawing.Point(56, 188);
            this.lblSysFanLabel.Name = "lblSysFanLabel";
            this.lblSysFanLabel.Size = new System.Drawing.Size(65, 13);
            this.lblSysFanLabel.TabIndex = 8;
            this.lblSysFanLabel.Text = "System Fan:";
            // 
            // lblCPUTemp
            // 
            this.lblCPUTemp.BackColor = System.Drawing.Color.White;
            this.lblCPUTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCPUTemp.Location = new System.Drawing.Point(128, 152);
            this.lblCPUTemp.Name = "lblCPUTemp";
            this.lblCPUTemp.Size = new System.Drawing.Size(96, 20);
            this.lblCPUTemp.TabIndex = 7;
            this.lblCPUTemp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCPUTempLabel
            // 
            this.lblCPUTempLabel.AutoSize = true;
            this.lblCPUTempLabel.CaptionID = 4013;
            this.lblCPUTempLabel.Location = new System.Drawing.Point(56, 156);
            this.lblCPUTempLabel.Name = "lblCPUTempLabel";
            this.lblCPUTempLabel.Size = new System.Drawing.Size(62, 13);
            this.lblCPUTempLabel.TabIndex = 6;
            this.lblCPUTempLabel.Text = "CPU Temp:";
            // 
            // lblCPUFan
            // 
            this.lblCPUFan.BackColor = System.Drawing.Color.White;
            this.lblCPUFan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCPUFan.Location = new System.Drawing.Point(128, 120);
            this.lblCPUFan.Name = "lblCPUFan";
            this.lblCPUFan.Size = new System.Drawing.Size(96, 20);
            this.lblCPUFan.TabIndex = 5;
            this.lblCPUFan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCPUFanLabel
            // 
            this.lblCPUFanLabel.AutoSize = true;
            this.lblCPUFanLabel.CaptionID = 4012;
            this.lblCPUFanLabel.Location = new System.Drawing.Point(56, 124);
            this.lblCPUFanLabel.Name = "lblCPUFanLabel";
            this.lblCPUFanLabel.Size = new System.Drawing.Size(53, 13);
            this.lblCPUFanLabel.TabIndex = 4;
            this.lblCPUFanLabel.Text = "CPU Fan:";
            // 
            // btnClose
            // 
            this.btnClose.CaptionID = 14;
            this.btnClose.Location = new System.Drawing.Point(340, 13);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 24);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tabConfig
            // 
            this.tabConfig.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabConfig.Controls.Add(this.ultraTabPageControl1);
            this.tabConfig.Controls.Add(this.ultraTabPageControl2);
            this.tabConfig.Controls.Add(this.ultraTabPageControl3);
            this.tabConfig.Location = new System.Drawing.Point(4, 4);
            this.tabConfig.Name = "tabConfig";
            this.tabConfig.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.btnClose});
            this.tabConfig.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabConfig.Size = new System.Drawing.Size(456, 296);
            this.tabConfig.TabIndex = 7;
            ultraTab2.Key = "General";
            ultraTab2.TabPage = this.ultraTabPageControl1;
            ultraTab2.Text = "General";
            ultraTab3.Key = "Cameras";
            ultraTab3.TabPage = this.ultraTabPageControl2;
            ultraTab3.Text = "Cameras";
            ultraTab4.Key = "HardwareStatus";
            ultraTab4.TabPage = this.ultraTabPageControl3;
            ultraTab4.Text = "Hardware Status";
            this.tabConfig.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab2,
            ultraTab3,
            ultraTab4});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.btnClose);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(452, 270);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(484, 262);
            // 
            // frmConfigCamera
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(464, 303);
            this.Controls.Add(this.tabConfig);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigCamera";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Configure Compact Vision";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmConfigCamera_FormClosing);
            this.Load += new System.EventHandler(this.frmConfigCamera_Load);
            this.Shown += new System.EventHandler(this.frmConfigCamera_Shown);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.gboxGeneral.ResumeLayout(false);
            this.gboxGeneral.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.gboxCameras.ResumeLayout(false);
            this.gboxCameras.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCameras)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.gboxHWStatus.ResumeLayout(false);
            this.gboxHWStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabConfig)).EndInit();
            this.tabConfig.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Adds one grid row for a 1-based channel number. Channels 1 and 2 are shown as "USB 1"
		/// and "USB 2". Channels 3 and above are shown as GigE, numbered from 1; for example,
		/// channel 5 becomes "GigE 3". Rows for channels other than the camera's current one are
		/// greyed out.
		/// </summary>
		private void AddCameraToGrid (int channelNumber, CNetworkCamera.SChannelInfo[] channelInfo)
		{
			CCamera camera = null;
			DataRow dataRow = null;
			CNetworkCamera.SChannelInfo channel = null;
			string channelName = null;
			Infragistics.Win.UltraWinGrid.UltraGridRow ultraRow = null;

			// A new CCamera is built for each row only as the argument for the definition lookup
			// by model below.
			camera = new CCamera();
			// channelInfo is indexed from 0, so channel n reads element n-1. The caller must pass
			// 1 or more and no more than the array length.
			channel = channelInfo[channelNumber-1];
			// NewRow gives a detached row with the table's four columns. It joins the table, and
			// so the grid, only at Rows.Add.
			dataRow = m_dataTable.NewRow();
			if(channelNumber <= 2)
				channelName = string.Format("USB {0}", channelNumber);
			else
				channelName = string.Format("GigE {0}", channelNumber - 2);
			dataRow["Channel"] = channelName;
			dataRow["Model"] = channel.Model;
			dataRow["ID"] = channel.ID;
			camera.Vision = m_networkCamera.Vision;
			camera.Model = channel.Model;
			camera.Type = ECameraTypes.CompactVision;
			// The resolution shown comes from the camera definition looked up by model, not from
			// the channel's own width and height. The channel values only decide whether the cell
			// is filled.
			m_networkCamera.Vision.SetCameraDef(camera);
			// If this test fails, the Resolution cell is never assigned and stays DBNull, so the
			// grid shows it empty.
			if(channel.VideoWidth != 0 && channel.VideoHeight != 0 && camera.CameraDef != null)
			{
				// For example, a definition of 640 by 480 puts "640x480" in the cell.
				dataRow["Resolution"] = camera.CameraDef.VideoWidth.ToString() + "x" + camera.CameraDef.VideoHeight.ToString();
			}
			m_dataTable.Rows.Add(dataRow);
			// m_networkCamera.Channel is compared with the same 1-based channel number used for
			// the row name. Only the current channel's row keeps normal text.
			if(channelNumber != m_networkCamera.Channel)
			{
				// The row just added to the DataTable is assumed to be the last grid row. That
				// holds only while the grid is bound to m_dataTable, unsorted.
				ultraRow = dgCameras.Rows[dgCameras.Rows.Count-1];
				ultraRow.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
			}
		}

		/// <summary>
		/// Builds the channel grid once from Load, after scaling. It defines the table, binds it,
		/// configures the four columns, adds the rows, sizes the grid and makes the current
		/// channel's row active.
		/// </summary>
		private void InitCameraGrid()
		{
			Infragistics.Win.UltraWinGrid.UltraGridColumn column;
			Infragistics.Win.UltraWinGrid.UltraGridBand band;
			int i;
			// One Appearance object is shared by all four columns and, further down, by the
			// headers. A change to it affects all of them together.
			Infragistics.Win.Appearance nonEditableAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance headerAppearance = new Infragistics.Win.Appearance();
			System.Data.DataColumn dataColumn;
			CNetworkCamera.SChannelInfo[] channelInfo = null;

			// The shared appearance helper runs first, so the settings that follow override
			// whatever it sets.
			beldaNor.Utils.InitGridAppearance(dgCameras);
            
			m_dataTable = new System.Data.DataTable("TableCameras");
			dataColumn = new System.Data.DataColumn("Channel", System.Type.GetType("System.String"));
			m_dataTable.Columns.Add(dataColumn);
			dataColumn = new System.Data.DataColumn("Model", System.Type.GetType("System.String"));
			m_dataTable.Columns.Add(dataColumn);
			dataColumn = new System.Data.DataColumn("ID", System.Type.GetType("System.String"));
			m_dataTable.Columns.Add(dataColumn);
			dataColumn = new System.Data.DataColumn("Resolution", System.Type.GetType("System.String"));
			m_dataTable.Columns.Add(dataColumn);
			// The band and its columns exist only after binding. Columns 0 to 3 then follow the
			// table's column order: Channel, Model, ID and Resolution.
			dgCameras.DataSource = m_dataTable;

			band = dgCameras.DisplayLayout.Bands[0];

			nonEditableAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
			nonEditableAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;


			headerAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
			headerAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;

			/// channel number
			column = band.Columns[0];
            column.CellAppearance = nonEditableAppearance;
			// LangID 3 uses narrower ID and Resolution columns and a wider Channel column, so the
			// total width stays about the same.
			if (m_networkCamera.Vision.LangID == 3)
				column.Width = beldaNor.Utils.ScaleX(72);
			else	
				column.Width = beldaNor.Utils.ScaleX(60);
			column.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			column.Header.Caption = beldaNor.CCaptions.GetCaption(3664);

			/// Model
			column = band.Columns[1];
			// Width check: with LangID 4 the column is 100. With LangID 2 it is 100 if
			// Utils.DefaultLangID is 1 and 80 otherwise. Widths pass through ScaleX like the other
			// columns.
			switch (m_networkCamera.Vision.LangID)
			{
				case 1:
				case 4:
				case 5:
					column.Width = beldaNor.Utils.ScaleX(100);
					break;
				default:
					if(Utils.DefaultLangID == 1)
						column.Width = beldaNor.Utils.ScaleX(100);
					else
						column.Width = beldaNor.Utils.ScaleX(80);
					break;
			}
			column.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			column.CellAppearance = nonEditableAppearance;
			column.Header.Caption = beldaNor.CCaptions.GetCaption(3666);

			/// ID
			column = band.Columns[2];
			if (m_networkCamera.Vision.LangID == 3)
				column.Width = beldaNor.Utils.ScaleX(69);
			else	
				column.Width = beldaNor.Utils.ScaleX(75);
			column.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			column.CellAppearance = nonEditableAppearance;
			column.Header.Caption = beldaNor.CCaptions.GetCaption(3665);

			/// Resolution
			column = band.Columns[3];
			if (m_networkCamera.Vision.LangID == 3)
				column.Width = beldaNor.Utils.ScaleX(77);
			else	
				column.Width = beldaNor.Utils.ScaleX(83);
			column.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			column.CellAppearance = nonEditableAppearance;
			column.Header.Caption = beldaNor.CCaptions.GetCaption(3667);

			// This replaces the header appearance set in the designer, so headers are centred like
			// the cells.
			dgCameras.DisplayLayout.Override.HeaderAppearance = nonEditableAppearance;
			// These settings make the grid a fixed, display-only list. With scrollbars turned off,
			// the rows stay visible only because the height is set from the filled grid further
			// down.
			dgCameras.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			dgCameras.DisplayLayout.MaxColScrollRegions = 1;
			dgCameras.DisplayLayout.MaxRowScrollRegions = 1;
			dgCameras.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;
			dgCameras.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			dgCameras.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
			dgCameras.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			dgCameras.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			dgCameras.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
			dgCameras.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			dgCameras.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;

			dgCameras.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;

			// black out the active row
			dgCameras.DisplayLayout.Override.ActiveRowAppearance.Reset();

			// The table is created empty just above, so this clears rows only if the grid is built
			// again.
			m_dataTable.Clear();
			
			// The channel array is fetched again into a local. Non-CV1 models read elements 0 to 5
			// and CV1 reads elements 0 and 1, so the array must be at least that long.
			m_networkCamera.GetChannelInfo(ref channelInfo);
			// Add order sets the row order, and the ActiveRow mapping below depends on it. GigE
			// channels come first, then USB.
			if (m_networkCamera.CVModelType != CNetworkCamera.ECVModelType.CV1)
			{
				for (i = 3; i <= 6; i++)
					AddCameraToGrid(i, channelInfo);
			}
			// On CV1 only these two USB rows are added.
			for (i = 1; i <= 2; i++)
				AddCameraToGrid(i, channelInfo);


			// The height is set only after all rows are added, so it is computed from the final
			// grid content.
			dgCameras.Height = beldaNor.Utils.CalcGridHeight(dgCameras, false);

			// Maps the camera's channel number to its grid row. On non-CV1 models the rows are
			// GigE channels 3 to 6 first, then USB 1 and 2. So channel 3 goes to row 1, channel 6
			// to row 4, channel 1 to row 5, and channel 2 to row 6. On CV1 only USB rows exist, so
			// channel n is row n.
			if (m_networkCamera.CVModelType != CNetworkCamera.ECVModelType.CV1)
			{
				if (m_networkCamera.Channel > 2)
					i = m_networkCamera.Channel - 2;
				else
					i = m_networkCamera.Channel + 4;
			}
			else
				i = m_networkCamera.Channel;
			// Fails if Channel is outside the channels added above, for example zero, or 3 or more
			// on CV1.
			dgCameras.ActiveRow = dgCameras.Rows[i - 1];
		}

		/// <summary>
		/// This attribute affects only marshalling of the bool to native code. Managed callers in
		/// this form get an ordinary bool.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		private bool IsApplyRestoreNeeded() 
		{
			bool ret;
			
			// Shows the "apply or restore first" message as a side effect. Callers treat true as a
			// reason to abort closing.
			if(m_dataChanged)
			{
				beldaNor.Utils.MsgBox(CCaptions.GetCaption(320));
				ret = true;
			}
			else
				ret = false;

			return ret;
		}

		/// <summary>
		/// Reads all health values in one call. On any nonzero error code the Hardware Status tab
		/// is hidden and polling is switched off for the rest of the dialog's life. It is never
		/// switched back on.
		/// </summary>
		private void UpdateHWStatus()
		{
			int errorCode;
			System.Int32 statusLEDState = 0;
			System.Int32 errorLEDState = 0;
			System.Int32 diskTotal = 0;
			System.Int32 diskFree = 0;
			System.Int32 memTotal = 0;
			System.Int32 memFree = 0;
			System.Single batteryVoltage = 0;
			int sysFanSpeed = 0;
			float cpuTemp = 0;
			int cpuFanSpeed = 0;

			// All ten readings come back by reference from one call. The zero starting values are
			// displayed only if the call returns 0.
			errorCode = m_networkCamera.GetHWStatus(ref cpuFanSpeed, ref cpuTemp, ref sysFanSpeed, ref batteryVoltage, ref memTotal, ref memFree, ref diskTotal, ref diskFree, ref errorLEDState, ref statusLEDState);
			if(errorCode == 0)
			{
				lblCPUFan.Text = cpuFanSpeed.ToString() + " RPM";
				// float.ToString uses the current culture, so 45.5 shows as "45.5 C" or as "45,5
				// C" depending on the locale's decimal separator.
				lblCPUTemp.Text = cpuTemp.ToString() + " C";
				lblSysFan.Text = sysFanSpeed.ToString() + " RPM";
				lblBattery.Text = batteryVoltage.ToString() + " V";
				// Memory and disk share caption 4016, which is formatted with the free value as
				// {0} and the total as {1}.
				lblMemory.Text = string.Format(CCaptions.GetCaption(4016), memFree, memTotal);
				lblDisk.Text = string.Format(CCaptions.GetCaption(4016), diskFree, diskTotal);
				// Any nonzero LED state shows as lit. Error is shown in red, status in light
				// green, and white means off.
				lblErrorLED.BackColor = (errorLEDState != 0 ? System.Drawing.Color.Red : System.Drawing.Color.White);
				lblStatusLED.BackColor = (statusLEDState != 0 ? System.Drawing.Color.LightGreen : System.Drawing.Color.White);
			}
			else
			{
				m_showHWStatus = false;
				// Index 2 is the Hardware Status tab, based on its position in the designer's tab
				// list.
				tabConfig.Tabs[2].Visible = false;
			}
		}

		#region Event Handlers
		/// <summary>
		/// A passing check here leads to Close, and FormClosing then repeats the check, which now
		/// passes again. That first close request is cancelled so the Shown loop can finish.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			if(IsApplyRestoreNeeded())
				return;
			else
				Close();
		}

		private void frmConfigCamera_Load(object sender, System.EventArgs e)
		{
			string macAddress = null;

			// Captions are loaded first because later steps overwrite some texts, such as the form
			// title and the tab names.
			CCaptions.LoadCaptions(this.Controls);
			this.Text = CCaptions.GetCaption(3179);
			// Esc triggers btnClose, so it goes through the same pending-edit check.
			this.CancelButton = btnClose;
			m_close = false;
			
			// Per-language layout shifts for longer captions. The pixel offsets are tuned to the
			// designer positions, so changing designer coordinates means revisiting every case
			// here.
			switch (m_networkCamera.Vision.LangID)
			{
				case 1:
					// Some controls are moved to absolute positions and others by offsets from
					// their designer positions. Running this block twice would shift the offset
					// controls twice.
					lblSerialLabel.Left = 132;
					lblVersion.Left = 132;
					lblModel.Left = 46;
                    lblMACAddress.Left = 132;
					lblSerial.Left = 200;
					txtIPAddress.Left = 132;
					txtIPMask.Left = 132;
					txtGateway.Left = 132;
					// buttons
					btnClose.Width = btnClose.Width + 14;
					btnApply.Width = btnApply.Width + 14;
					btnRestore.Width = btnRestore.Width + 14;
					btnWhiteBalance.Width = btnWhiteBalance.Width + 14;
					btnExportStatus.Width = btnExportStatus.Width + 14;
					btnClose.Left = btnClose.Left+20;
					btnApply.Left = btnApply.Left+20;
					btnRestore.Left = btnRestore.Left+20;
					btnWhiteBalance.Left = btnWhiteBalance.Left+20;
					btnExportStatus.Left = btnExportStatus.Left + 20;
					btnChangePasscode.Left = btnChangePasscode.Left + 10;
					lblConfigPasscode.Width = lblConfigPasscode.Width + 10;
					lblConfigPasscode.Top = lblConfigPasscode.Top + 10;
					// groups and page controls
					gboxCameras.Width = gboxCameras.Width + 20;
					gboxGeneral.Width = gboxGeneral.Width + 20;
                    gboxHWStatus.Width = gboxHWStatus.Width + 20;
					dgCameras.Width = dgCameras.Width + 20;
					// The tab control and form grow by 34: 20 for the wider group boxes and
					// shifted buttons, plus 14 for the wider buttons.
					tabConfig.Width = tabConfig.Width + 34;
					this.Width = this.Width + 34;

                    /// Aslo need to move over some of the labels.
                    lblMemoryLabel.Left = lblMemoryLabel.Left - 10;
                    lblDiskLabel.Left = lblDiskLabel.Left - 10;
                    lblCPUFanLabel.Left = lblCPUFanLabel.Left - 10;
                    lblCPUTempLabel.Left = lblCPUTempLabel.Left - 10;
                    lblSysFanLabel.Left = lblSysFanLabel.Left - 10;
                    lblBatteryLabel.Left = lblBatteryLabel.Left - 10;                    
                    lblMemory.Width = lblMemory.Width + 10;
                    lblDisk.Width = lblDisk.Width + 10;
					break;
				case 2:
					// buttons
					btnClose.Width = btnClose.Width + 14;
					btnApply.Width = btnApply.Width + 14;
					btnRestore.Width = btnRestore.Width + 14;
					btnWhiteBalance.Width = btnWhiteBalance.Width + 14;
					btnExportStatus.Width = btnExportStatus.Width + 14;
					// groups and page controls
					tabConfig.Width = tabConfig.Width + 14;
					this.Width = this.Width + 14;
					break;
				case 3:
					// This case only repositions labels. No control sizes change, so the form
					// keeps its designer width.
					lblSerialLabel.Left = 114;
					lblVersion.Left = 114;
					lblSerial.Left = 158;
                    lblMACAddress.Left = 114;

                    /// Aslo need to move over some of the labels.
                    lblMemoryLabel.Left = lblMemoryLabel.Left - 24;
                    lblDiskLabel.Left = lblDiskLabel.Left - 24;
                    lblCPUFanLabel.Left = lblCPUFanLabel.Left - 24;
                    lblCPUTempLabel.Left = lblCPUTempLabel.Left - 24;
                    lblSysFanLabel.Left = lblSysFanLabel.Left - 24;
                    lblBatteryLabel.Left = lblBatteryLabel.Left - 24;                
					break;
				case 4:
				case 5: 
					// These are the same 20-pixel shift and group widening as case 1 but without
					// wider buttons, so the form grows by 20 instead of 34.
					lblModel.Left = 46;
					txtIPAddress.Left = 112;
					txtIPMask.Left = 112;
					txtGateway.Left = 112;
					// buttons
					btnClose.Left = btnClose.Left+20;
					btnApply.Left = btnApply.Left+20;
					btnRestore.Left = btnRestore.Left+20;
					btnWhiteBalance.Left = btnWhiteBalance.Left+20;
					btnExportStatus.Left = btnExportStatus.Left + 20;
					// groups and page controls
					gboxCameras.Width = gboxCameras.Width + 20;
					gboxGeneral.Width = gboxGeneral.Width + 20;
                    gboxHWStatus.Width = gboxHWStatus.Width + 20;
					dgCameras.Width = dgCameras.Width + 20;
					tabConfig.Width = tabConfig.Width + 20;
					this.Width = this.Width + 20;
                    lblMemory.Width = lblMemory.Width + 20;
                    lblDisk.Width = lblDisk.Width + 20;

                    lblConfigPasscode.Top = lblConfigPasscode.Top + 8;
					break;
                default:
                    // For any other LangID, the layout changes only when Utils.DefaultLangID is 1.
                    // Otherwise the designer layout stays as it is.
                    if (Utils.DefaultLangID == 1)
                    {
                        // buttons
                        btnClose.Left = btnClose.Left + 20;
                        btnApply.Left = btnApply.Left + 20;
                        btnRestore.Left = btnRestore.Left + 20;
                        btnWhiteBalance.Left = btnWhiteBalance.Left + 20;
                        btnExportStatus.Left = btnExportStatus.Left + 20;
                        lblConfigPasscode.Width = lblConfigPasscode.Width + 10;
                        btnChangePasscode.Left = btnChangePasscode.Left + 10;
                        // groups and page controls
                        gboxCameras.Width = gboxCameras.Width + 20;
                        gboxGeneral.Width = gboxGeneral.Width + 20;
                        gboxHWStatus.Width = gboxHWStatus.Width + 20;
                        dgCameras.Width = dgCameras.Width + 20;
                        tabConfig.Width = tabConfig.Width + 20;
                        lblMemory.Width = lblMemory.Width + 10;
                        lblDisk.Width = lblDisk.Width + 10;
                        this.Width = this.Width + 20;
                    }
                    break;
			}

            // The tab titles are set by index, which depends on the designer order: General,
            // Cameras, Hardware Status.
            tabConfig.Tabs[0].Text = beldaNor.CCaptions.GetCaption(4001);
            tabConfig.Tabs[1].Text = beldaNor.CCaptions.GetCaption(4002);
            tabConfig.Tabs[2].Text = beldaNor.CCaptions.GetCaption(4003);
			
			/// Set the text for the camera name and firmware version labels
			lblModel.Text = m_networkCamera.SystemModel;
			lblSerial.Text = m_networkCamera.SerialNumber;
			if(String.IsNullOrEmpty(m_networkCamera.FirmwareVersionSuffix))
				lblVersion.Text = m_networkCamera.FirmwareVersion;
			else
				lblVersion.Text = m_networkCamera.FirmwareVersion + " " + m_networkCamera.FirmwareVersionSuffix;
			
			/// Initialize TCP/IP controls
			m_networkCamera.GetNetParms(ref m_ipAddress, ref m_ipMask, ref m_ipGateway, ref macAddress);
			txtIPAddress.Text = m_ipAddress;
			txtIPMask.Text = m_ipMask;
			txtGateway.Text = m_ipGateway;
            lblMACAddress.Text = macAddress;

			/// initialize the camera table
			m_networkCamera.GetChannelInfo(ref m_channelInfo);

			/// Initialize the control buttons
			if (!(beldaNor.Utils.CompareVersions(m_networkCamera.FirmwareVersion, "2.1.0.0") >= 0))
				btnExportStatus.Visible = false;
			else
				btnExportStatus.Visible = true;

			// Undoes the enabling caused by the TextChanged events raised when the IP boxes were
			// filled above.
			btnApply.Enabled = false;
			btnRestore.Enabled = false;

			// white balance button
			btnWhiteBalance.Enabled = (m_networkCamera.Camera.CameraDef != null && m_networkCamera.Camera.CameraDef.IsColor == true) ? true : false;

			// The error log button is hidden for every firmware version.
			btnViewErrors.Visible = false;

            if (beldaNor.Utils.CompareVersions(m_networkCamera.FirmwareVersion, "2.3.0.0") >= 0)
            {
                m_showHWStatus = true;
                m_networkCamera.ConnectStatusPort();
                // CV1 has no fan, temperature or battery readings, so only memory, disk and LEDs
                // stay visible.
                if (m_networkCamera.CVModelType == CNetworkCamera.ECVModelType.CV1)
                {
					lblCPUFanLabel.Visible = false;
					lblCPUFan.Visible = false;
					lblCPUTempLabel.Visible = false;
					lblCPUTemp.Visible = false;
                    lblSysFanLabel.Visible = false;
                    lblSysFan.Visible = false;
                    lblBatteryLabel.Visible = false;
                    lblBattery.Visible = false;
                }
                // Takes the first reading now instead of after the first polling interval. A
                // failed read here hides the tab before the form is first shown.
                UpdateHWStatus();
            }
            else
            {
                m_showHWStatus = false;
                tabConfig.Tabs[2].Visible = false;
                lblConfigPasscode.Visible = false;
                btnChangePasscode.Visible = false;
            }

			// Setting the IP text boxes above raises TextChanged, which sets m_dataChanged. It is
			// cleared here so that loading alone does not count as an unapplied edit.
			m_dataChanged = false;

			// Scaling runs before InitCameraGrid, so the column widths set through ScaleX and the
			// computed grid height are not scaled twice.
			beldaNor.Utils.MyPerformScaling(this);

			// now that the camera is initialized, we can initialize the camera grid
			InitCameraGrid();

			// Centring comes last, after every width change and scaling, so it uses the final
			// size. The designer sets StartPosition to Manual.
			CenterToParent();
		}

		/// <summary>
		/// Sends changed IP settings to the unit after validating them, then returns the form to
		/// its unedited state.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			string ipAddress = null;
			string ipMask = null;
			string ipGateway = null;
			int errorCode;
			bool rebootNeeded = false;
			
			ipAddress = txtIPAddress.Text;
			ipMask = txtIPMask.Text;
			ipGateway = txtGateway.Text;

			// Settings go to the unit only when a field differs from what was last read or
			// applied. Pressing Apply with no real change just clears the edited state.
			if(ipAddress != m_ipAddress || ipMask != m_ipMask || ipGateway != m_ipGateway)
			{
				// A validation error code and a device error code share one path and one message
				// lookup. The first nonzero code stops the process, and the stored settings stay
				// unchanged.
				errorCode = Utils.VerifyIPSettings(ipAddress, ipMask, ipGateway);
				if(errorCode == 0)
					errorCode = m_networkCamera.SetNetParms(ipAddress, ipMask, ipGateway);
				if(errorCode != 0)
				{
					Utils.MsgBox(m_networkCamera.Vision.RCIF.GetErrorMsg(errorCode), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					return;
				}
				
				/// save the new IP settings
				m_ipAddress = ipAddress;
				m_ipMask = ipMask;
				m_ipGateway = ipGateway;

                // A reboot is requested only when settings were actually sent and the firmware is
                // older than 2.0.0.0.
                rebootNeeded = (beldaNor.Utils.CompareVersions(m_networkCamera.FirmwareVersion, "2.0.0.0") < 0);
			}

			// Reached after a successful send or when no field differed. Both cases leave nothing
			// to apply or restore.
			btnApply.Enabled = false;
			btnRestore.Enabled = false;
			m_dataChanged = false;

            if(rebootNeeded)
                m_networkCamera.Reboot(ipAddress);

			// Runs even when nothing was sent, so the camera object always ends up with the last
			// known address.
			m_networkCamera.Camera.IPAddress = m_ipAddress;
		}

		private void btnRestore_Click(object sender, System.EventArgs e)
		{
			// Each assignment raises TextChanged, which enables the buttons and sets
			// m_dataChanged. The three lines after it must come after these assignments to undo
			// that.
			txtIPAddress.Text = m_ipAddress;
			txtIPMask.Text = m_ipMask;
			txtGateway.Text = m_ipGateway;
			btnApply.Enabled = false;
			btnRestore.Enabled = false;
			m_dataChanged = false;
		}

		/// <summary>
		/// Allows only digits, '.', and backspace (code 8). Setting KeyChar to '\0' discards the
		/// key. Pasted text is not filtered here.
		/// </summary>
		private void txtIPAddress_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			string ch = null;

			// Char.IsDigit accepts any Unicode decimal digit, not only ASCII 0 to 9. Control keys
			// other than backspace fail the test and are discarded.
			if(e.KeyChar != 8)
			{
				ch = e.KeyChar.ToString();
				if(!Char.IsDigit(e.KeyChar) && ch != ".")
					e.KeyChar = '\0';
			}		
		}

		/// <summary>
		/// Shared by all three IP boxes. Any text change counts as an edit, even typing a value
		/// back to its original.
		/// </summary>
		private void txtIPAddress_TextChanged(object sender, System.EventArgs e)
		{
			// The buttons are enabled even when the new text matches the stored value. Only Apply,
			// Restore and the end of Load disable them.
			btnApply.Enabled = true;
			btnRestore.Enabled = true;
			m_dataChanged = true;
		}

		/// <summary>
		/// A close request is cancelled twice over. It is cancelled while unapplied IP edits exist.
		/// The first request that passes that check is also cancelled; it only sets m_close, so the
		/// Shown loop can close the status port and then call Close again.
		/// </summary>
		private void frmConfigCamera_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Every close path reaches this handler, including the title bar button, Esc through
			// CancelButton and the second Close from the Shown loop.
			if(IsApplyRestoreNeeded())
			{
				e.Cancel = true;
				return;
			}
			
			// If this handler is removed or reordered, the Shown loop never exits and the status
			// port is never closed.
			if(m_close == false)
			{
				e.Cancel = true;
				m_close = true;
			}
		}

		private void btnExportStatus_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.FolderBrowserDialog folderDialog = null;
			string destPath;
			int errorCode;

			folderDialog = new FolderBrowserDialog();
			folderDialog.ShowNewFolderButton = true;
			// The path is joined without a separator, so it names the Status folder only if
			// AppDriveAndPath ends with one.
			folderDialog.SelectedPath = m_networkCamera.Vision.AppDriveAndPath + @"Status";
			folderDialog.Description = beldaNor.CCaptions.GetCaption(3206);
			if(folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Lets the folder dialog finish repainting the area beneath it before the wait
				// cursor and a possibly slow export.
				Utils.MyDoEvents();
				Utils.SetCursor(Cursors.WaitCursor);
				destPath = folderDialog.SelectedPath;
				// The chosen folder is checked again after the dialog closes, and the wait cursor
				// is reset before the message.
				if(!Directory.Exists(destPath))
				{
					Utils.SetCursor(Cursors.Default);
					Utils.MsgBox(CCaptions.GetCaption(3207));
					return;
				}
				// SelectedPath is the same value as destPath, which was just checked.
				errorCode = m_networkCamera.ExportStatus(folderDialog.SelectedPath);
				Utils.SetCursor(Cursors.Default);
				if(errorCode == 0)
				{
					Utils.MsgBox(CCaptions.GetCaption(3208));
				}
				else
				{
					// Caption 1834 is formatted with the numeric code as {0} and the unit's
					// message for it as {1}.
					Utils.MsgBox(String.Format(CCaptions.GetCaption(1834), (object)errorCode, m_networkCamera.Vision.RCIF.GetErrorMsg(errorCode)));
				}
			}
		}

		private void btnWhiteBalance_Click(object sender, System.EventArgs e)
		{
			int errorCode = 0;
			frmWhiteBalance frmWhiteBalance = null;

            // White balance is offered only for a camera used in the current project. Otherwise
            // the message is shown and nothing is disconnected.
            if (!m_networkCamera.Vision.IsCameraUsedInProject(m_networkCamera.Camera.CameraNumber))
            {
                Utils.MsgBox(CCaptions.GetCaption(3935));
                return;
            }

			// The wait cursor spans the disconnect and file update, and it is reset before any
			// message or the white balance dialog.
			Utils.SetCursor(Cursors.WaitCursor);

            // need to restart the camera and make sure that we update the local files.
			m_networkCamera.Disconnect();
			errorCode = m_networkCamera.Vision.UpdateNetworkCameraFiles(m_networkCamera.Camera.CameraNumber, false, false);
			
			Utils.SetCursor(Cursors.Default);
			if(errorCode != 0)
			{
				Utils.MsgBox(m_networkCamera.Vision.RCIF.GetErrorMsg(errorCode));
				return;
			}

			frmWhiteBalance = new frmWhiteBalance(m_networkCamera.Camera);
			frmWhiteBalance.ShowDialog();
		}

		private void btnViewErrors_Click(object sender, System.EventArgs e)
		{
			
		}

		private void dgCameras_AfterRowActivate(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Runs a polling loop on the UI thread for the whole life of the form. About every 30
		/// passes of 10 ms (roughly 300 ms plus DoEvents time) it refreshes hardware status, but
		/// only while the Hardware Status tab (index 2) is selected. The loop ends only when
		/// m_close becomes true, and that flag is set in FormClosing.
		/// </summary>
		private void frmConfigCamera_Shown(object sender, System.EventArgs e)
		{
            // Counts only the passes made while the status tab is selected. It is not reset when
            // the user leaves the tab, so the count resumes on return.
            int repeatCnt = 0;

            while(true)
            {
                if(m_showHWStatus)
                {
                    if(tabConfig.SelectedTab.Index == 2)
                    {
                        // The refresh runs on the 31st qualifying pass. Thirty increments take
                        // repeatCnt from 0 to 30, and the next pass updates and resets it.
                        if(repeatCnt == 30)
                        {
                            UpdateHWStatus();
                            repeatCnt = 0;
                        }
                        else
                            repeatCnt++;
                    }
                }
                // DoEvents keeps the dialog responsive while this handler never returns. Without
                // it the form could not process clicks, repaint, or reach FormClosing, so the loop
                // would never end.
                Application.DoEvents();
                // The 10 ms sleep keeps the loop from running continuously between message pumps.
                Thread.Sleep(10);
                if(m_close)
                    break;
            }
            // The status port is opened in Load only when m_showHWStatus is true, so it is closed
            // only under the same flag. If UpdateHWStatus cleared the flag after a failed read,
            // the port is left unclosed here.
            if(m_showHWStatus)
                m_networkCamera.CloseStatusPort();
            // This second Close call comes after the first close request was cancelled in
            // FormClosing. Now m_close is true, so FormClosing lets it through.
            Close();
        }

        private void btnChangePasscode_Click(object sender, EventArgs e)
        {
            int errorCode = 0;
            frmChangePassword frmPassword = null;

            frmPassword = new frmChangePassword(EPasswordMode.Passcode);
            if (frmPassword.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Sent only after the dialog returns OK. Success shows no message, and failure
                // shows the unit's message for the error code.
                errorCode = m_networkCamera.SetConfigPasscode(frmPassword.NewPassword);
                if (errorCode != 0)
                    Utils.MsgBox(m_networkCamera.Vision.RCIF.GetErrorMsg(errorCode));
            }
        }
		#endregion
	}
}

/*
 * Shows a modal dialog for managing the connection list of the application's controller: adding,
 * deleting, renaming and editing connections, connecting or disconnecting, and setting the
 * offline, auto-connect and toolbar options. Edits to the list go straight into the controller's
 * connection list and are shown through a DataTable bound to the grid. Controller directories on
 * disk are created, renamed or deleted only when Apply validates every row, and Restore reloads
 * the saved settings and drops the queued deletions. While any edit is unapplied, m_dataChanged
 * keeps Connect disabled and makes closing the form fail. m_loading suppresses change tracking
 * while the code itself sets controls. ShowSetupCommunications must set AppMain before the dialog
 * loads, because the Load handler reads the controller, simulator, preferences and main form from
 * it.
 */
namespace beldaTo
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.IO;
	using System.Windows.Forms;
	using beldaNor;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;

	internal class frmSetupComm : System.Windows.Forms.Form
	{
		private beldaNor.ecGroupBox gboxConnections;
		private beldaNor.ecButton btnClose;
		private beldaNor.ecLabel lblCurrentConnection;
		private beldaNor.ecButton btnDelete;
		private beldaNor.ecButton btnAdd;
		private beldaNor.ecButton btnApply;
		private beldaNor.ecButton btnDisconnect;
		private beldaNor.ecButton btnConnect;
		private beldaNor.ecLabel lblConnectionStatus;
		private beldaNor.ecCheckBox chkWorkOffline;
		private beldaNor.ecButton btnRestore;
		private beldaNor.ecCheckBox chkAutoConnect;
		private Infragistics.Win.UltraWinGrid.UltraGrid dgConnections;
		private beldaNor.ecCheckBox chkShowToolbarButtons;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Must be set before the form loads. The Load handler and most button handlers dereference
		/// it for Controller, Simulator, Preferences and MainForm.
		/// </summary>
		public ecCore AppMain;
		/// <summary>
		/// Assigned from AppMain.Controller in the Load handler. Every edit, connect and save in
		/// the dialog goes through this reference.
		/// </summary>
		private CController m_controller;
		/// <summary>
		/// Name of the connection that is connected, captured at load or after a successful
		/// Connect. Apply matches it against PreviousName to find that connection's new position
		/// after deletions.
		/// </summary>
		private string m_currConnectionName;

		/// <summary>
		/// Data source of dgConnections, with columns Number, Name, Type, IP Address and Port in
		/// that order. InitConnectionGrid creates it and FillConnectionGrid refills it, so
		/// InitConnectionGrid must run first.
		/// </summary>
		private DataTable m_dataTable;

		/// <summary>
		/// True while any edit is unapplied. It blocks Connect and closing the form, and only
		/// Restore or a fully successful Apply clear it.
		/// </summary>
		private bool m_dataChanged;
		/// <summary>
		/// True while controls are being set in code (Load, Restore). The change handlers and
		/// Resize ignore events while it is set.
		/// </summary>
		private bool m_loading;	

		// controllers to delete when the changes are applied
		private List<string> m_simRealControllersToDelete;
		/// <summary>
		/// Only connections that were not IsNew when deleted are queued. A connection added and
		/// deleted before Apply has no controller for Apply to remove.
		/// </summary>
		private List<string> m_virtualsToDelete;
		
		public frmSetupComm()
		{
			// If InitializeComponent throws, success stays false and the finally block disposes
			// the partly built form before the exception propagates.
			bool success = false;
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				m_dataChanged = false;

				success = true;
			}
			finally
			{
				if (!success)
				{
					Dispose();	// to clean-up any resources that were allocated...
				}
			}
		}

		/// <summary>
		/// Sets AppMain before ShowDialog because the Load handler, which ShowDialog triggers,
		/// reads AppMain.Controller at once.
		/// </summary>
		public static void ShowSetupCommunications(ecCore appMain)
		{
			frmSetupComm dlg = new frmSetupComm();
			dlg.AppMain = appMain;

			dlg.ShowDialog();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// base.Dispose runs on both paths. The finally block makes sure it still runs if
			// disposing the components throws.
			if( disposing )
			{
				try
				{
					if( components != null )
						 components.Dispose();
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
			else
			{
				base.Dispose( disposing );
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetupComm));
			this.gboxConnections = new beldaNor.ecGroupBox();
			this.chkShowToolbarButtons = new beldaNor.ecCheckBox();
			this.chkAutoConnect = new beldaNor.ecCheckBox();
			this.btnRestore = new beldaNor.ecButton();
			this.chkWorkOffline = new beldaNor.ecCheckBox();
			this.lblConnectionStatus = new beldaNor.ecLabel();
			this.btnDisconnect = new beldaNor.ecButton();
			this.btnConnect = new beldaNor.ecButton();
			this.dgConnections = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.btnApply = new beldaNor.ecButton();
			this.lblCurrentConnection = new beldaNor.ecLabel();
			this.btnDelete = new beldaNor.ecButton();
			this.btnAdd = new beldaNor.ecButton();
			this.btnClose = new beldaNor.ecButton();
			this.gboxConnections.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgConnections)).BeginInit();
			this.SuspendLayout();
			// 
			// gboxConnections
			// 
			this.gboxConnections.Controls.Add(this.chkShowToolbarButtons);
			this.gboxConnections.Controls.Add(this.chkAutoConnect);
			this.gboxConnections.Controls.Add(this.btnRestore);
			this.gboxConnections.Controls.Add(this.chkWorkOffline);
			this.gboxConnections.Controls.Add(this.lblConnectionStatus);
			this.gboxConnections.Controls.Add(this.btnDisconnect);
			this.gboxConnections.Controls.Add(this.btnConnect);
			this.gboxConnections.Controls.Add(this.dgConnections);
			this.gboxConnections.Controls.Add(this.btnApply);
			this.gboxConnections.Controls.Add(this.lblCurrentConnection);
			this.gboxConnections.Controls.Add(this.btnDelete);
			this.gboxConnections.Controls.Add(this.btnAdd);
			this.gboxConnections.Location = new System.Drawing.Point(8, 8);
			this.gboxConnections.Name = "gboxConnections";
			this.gboxConnections.Size = new System.Drawing.Size(436, 256);
			this.gboxConnections.TabIndex = 0;
			this.gboxConnections.TabStop = false;
			// 
			// chkShowToolbarButtons
			// 
			this.chkShowToolbarButtons.AutoSize = true;
			this.chkShowToolbarButtons.CaptionID = 3380;
			this.chkShowToolbarButtons.IgnoreChange = false;
			this.chkShowToolbarButtons.Location = new System.Drawing.Point(220, 228);
			this.chkShowToolbarButtons.Name = "chkShowToolbarButtons";
			this.chkShowToolbarButtons.Size = new System.Drawing.Size(188, 17);
			this.chkShowToolbarButtons.TabIndex = 5;
			this.chkShowToolbarButtons.Text = "&Show Connection Toolbar Buttons";
			this.chkShowToolbarButtons.UseVisualStyleBackColor = true;
			this.chkShowToolbarButtons.Visible = false;
			this.chkShowToolbarButtons.CheckedChanged += new System.EventHandler(this.DataChanged);
			// 
			// chkAutoConnect
			// 
			this.chkAutoConnect.AutoSize = true;
			this.chkAutoConnect.CaptionID = 434;
			this.chkAutoConnect.IgnoreChange = false;
			this.chkAutoConnect.Location = new System.Drawing.Point(112, 228);
			this.chkAutoConnect.Name = "chkAutoConnect";
			this.chkAutoConnect.Size = new System.Drawing.Size(91, 17);
			this.chkAutoConnect.TabIndex = 4;
			this.chkAutoConnect.Text = "A&uto Connect";
			this.chkAutoConnect.UseVisualStyleBackColor = true;
			this.chkAutoConnect.CheckedChanged += new System.EventHandler(this.DataChanged);
			// 
			// btnRestore
			// 
			this.btnRestore.CaptionID = 497;
			this.btnRestore.Enabled = false;
			this.btnRestore.Location = new System.Drawing.Point(336, 192);
			this.btnRestore.Name = "btnRestore";
			this.btnRestore.Size = new System.Drawing.Size(80, 24);
			this.btnRestore.TabIndex = 11;
			this.btnRestore.Text = "&Restore";
			this.btnRestore.UseVisualStyleBackColor = true;
			this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
			// 
			// chkWorkOffline
			// 
			this.chkWorkOffline.AutoSize = true;
			this.chkWorkOffline.CaptionID = 433;
			this.chkWorkOffline.IgnoreChange = false;
			this.chkWorkOffline.Location = new System.Drawing.Point(12, 228);
			this.chkWorkOffline.Name = "chkWorkOffline";
			this.chkWorkOffline.Size = new System.Drawing.Size(85, 17);
			this.chkWorkOffline.TabIndex = 3;
			this.chkWorkOffline.Text = "&Work Offline";
			this.chkWorkOffline.UseVisualStyleBackColor = true;
			this.chkWorkOffline.CheckedChanged += new System.EventHandler(this.chkWorkOffline_CheckedChanged);
			// 
			// lblConnectionStatus
			// 
			this.lblConnectionStatus.AutoSize = true;
			this.lblConnectionStatus.Location = new System.Drawing.Point(172, 16);
			this.lblConnectionStatus.Name = "lblConnectionStatus";
			this.lblConnectionStatus.Size = new System.Drawing.Size(97, 13);
			this.lblConnectionStatus.TabIndex = 1;
			this.lblConnectionStatus.Text = "Connection Status:";
			// 
			// btnDisconnect
			// 
			this.btnDisconnect.CaptionID = 414;
			this.btnDisconnect.Location = new System.Drawing.Point(336, 64);
			this.btnDisconnect.Name = "btnDisconnect";
			this.btnDisconnect.Size = new System.Drawing.Size(80, 24);
			this.btnDisconnect.TabIndex = 7;
			this.btnDisconnect.Text = "Disco&nnect";
			this.btnDisconnect.UseVisualStyleBackColor = true;
			this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
			// 
			// btnConnect
			// 
			this.btnConnect.CaptionID = 413;
			this.btnConnect.Location = new System.Drawing.Point(336, 36);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(80, 24);
			this.btnConnect.TabIndex = 6;
			this.btnConnect.Text = "&Connect";
			this.btnConnect.UseVisualStyleBackColor = true;
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// dgConnections
			// 
			appearance44.BackColor = System.Drawing.SystemColors.Window;
			appearance44.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.dgConnections.DisplayLayout.Appearance = appearance44;
			this.dgConnections.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.dgConnections.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance43.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance43.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance43.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance43.BorderColor = System.Drawing.SystemColors.Window;
			this.dgConnections.DisplayLayout.GroupByBox.Appearance = appearance43;
			appearance41.ForeColor = System.Drawing.SystemColors.GrayText;
			this.dgConnections.DisplayLayout.GroupByBox.BandLabelAppearance = appearance41;
			this.dgConnections.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.dgConnections.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
			appearance35.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance35.BackColor2 = System.Drawing.SystemColors.Control;
			appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance35.ForeColor = System.Drawing.SystemColors.GrayText;
			this.dgConnections.DisplayLayout.GroupByBox.PromptAppearance = appearance35;
			appearance36.BackColor = System.Drawing.SystemColors.Window;
			appearance36.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dgConnections.DisplayLayout.Override.ActiveCellAppearance = appearance36;
			appearance37.BackColor = System.Drawing.SystemColors.Highlight;
			appearance37.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.dgConnections.DisplayLayout.Override.ActiveRowAppearance = appearance37;
			this.dgConnections.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.dgConnections.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance42.BackColor = System.Drawing.SystemColors.Window;
			this.dgConnections.DisplayLayout.Override.CardAreaAppearance = appearance42;
			appearance38.BorderColor = System.Drawing.Color.Silver;
			appearance38.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.dgConnections.DisplayLayout.Override.CellAppearance = appearance38;
			this.dgConnections.DisplayLayout.Override.CellPadding = 0;
			appearance40.BackColor = System.Drawing.SystemColors.Control;
			appearance40.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance40.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance40.BorderColor = System.Drawing.SystemColors.Window;
			this.dgConnections.DisplayLayout.Override.GroupByRowAppearance = appearance40;
			appearance39.TextHAlignAsString = "Left";
			this.dgConnections.DisplayLayout.Override.HeaderAppearance = appearance39;
			this.dgConnections.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance34.BackColor = System.Drawing.SystemColors.Window;
			appearance34.BorderColor = System.Drawing.Color.Silver;
			this.dgConnections.DisplayLayout.Override.RowAppearance = appearance34;
			appearance45.BackColor = System.Drawing.SystemColors.ControlLight;
			this.dgConnections.DisplayLayout.Override.TemplateAddRowAppearance = appearance45;
			this.dgConnections.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dgConnections.Location = new System.Drawing.Point(12, 36);
			this.dgConnections.Name = "dgConnections";
			this.dgConnections.Size = new System.Drawing.Size(308, 180);
			this.dgConnections.TabIndex = 2;
			this.dgConnections.Text = "ultraGrid2";
			this.dgConnections.AfterRowActivate += new System.EventHandler(this.dgConnections_AfterRowActivate);
			this.dgConnections.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgConnections_CellChange);
			this.dgConnections.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.dgConnections_BeforeEnterEditMode);
			this.dgConnections.Click += new System.EventHandler(this.dgConnections_Click);
			this.dgConnections.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgConnections_KeyPress);
			// 
			// btnApply
			// 
			this.btnApply.CaptionID = 106;
			this.btnApply.Enabled = false;
			this.btnApply.Location = new System.Drawing.Point(336, 164);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(80, 24);
			this.btnApply.TabIndex = 10;
			this.btnApply.Text = "&Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// lblCurrentConnection
			// 
			this.lblCurrentConnection.AutoSize = true;
			this.lblCurrentConnection.Location = new System.Drawing.Point(8, 16);
			this.lblCurrentConnection.Name = "lblCurrentConnection";
			this.lblCurrentConnection.Size = new System.Drawing.Size(110, 13);
			this.lblCurrentConnection.TabIndex = 0;
			this.lblCurrentConnection.Text = "Current Connection: 1";
			// 
			// btnDelete
			// 
			this.btnDelete.CaptionID = 416;
			this.btnDelete.Enabled = false;
			this.btnDelete.Location = new System.Drawing.Point(336, 128);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(80, 24);
			this.btnDelete.TabIndex = 9;
			this.btnDelete.Text = "D&elete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.CaptionID = 415;
			this.btnAdd.Location = new System.Drawing.Point(336, 100);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(80, 24);
			this.btnAdd.TabIndex = 8;
			this.btnAdd.Text = "A&dd";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnClose
			// 
			this.btnClose.CaptionID = 14;
			this.btnClose.Location = new System.Drawing.Point(188, 272);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmSetupComm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(453, 303);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.gboxConnections);
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSetupComm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "PC - Controller Communications";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmSetupComm_HelpButtonClicked);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSetupComm_FormClosing);
			this.Load += new System.EventHandler(this.frmSetupComm_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSetupComm_HelpRequested);
			this.Resize += new System.EventHandler(this.frmSetupComm_Resize);
			this.gboxConnections.ResumeLayout(false);
			this.gboxConnections.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgConnections)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shared handler for the Auto Connect and toolbar check boxes and for grid cell changes.
		/// It marks the dialog dirty so that Apply or Restore become available.
		/// </summary>
		void DataChanged(Object sender, System.EventArgs e)
		{
			if (!m_loading)
			{
				m_dataChanged = true;
				btnApply.Enabled = true;
				btnRestore.Enabled = true;
                // can't connect while unapplied settings exist, to avoid confusion
				btnConnect.Enabled = false;
			}
		}

		private void FillConnectionGrid()
		{
			// Clear removes the rows but keeps the columns built by InitConnectionGrid.
			m_dataTable.Clear();

			int iCount = m_controller.Connections.Count;
			if (iCount > 0)
			{
				for (int iIndex = 0; iIndex < iCount; iIndex++)
				{
					string sIPAddress;		// the caption that will be displayed on the grid based on connection type
					string sType;			// the type string
                    
					// An unrecognised type falls into the Ethernet branch through the shared
					// default label. In trial mode, continue skips the rest of the loop body, so
					// Ethernet and USB connections get no row at all.
					switch(m_controller.Connections[iIndex].Type)
					{
						case(CController.EConnectType.ConnectTypeETH):
						default:
							{
                                if (!ecCore.TrialVersion)
                                {
                                    sType = "Ethernet";
                                    sIPAddress = m_controller.Connections[iIndex].IPAddress; 
                                }
                                else
                                    continue;
                                break;
                            }
                        case(CController.EConnectType.ConnectTypeUSB):
							{
                                if (!ecCore.TrialVersion)
                                {
                                    sType = "USB";
                                    sIPAddress = "N/A";
                                }
                                else
                                    continue;
								break;
							}
						case(CController.EConnectType.ConnectTypeVirtual):
							{
                                sType = "Virtual";
                                sIPAddress = "N/A";
								break; 
							}
					}
					
                    DataRow row = m_dataTable.NewRow();
                    // Number holds the connection's 1-based position in the list, not the row's
                    // position in the grid.
                    row["Number"] = iIndex + 1;
                    row["Name"] = m_controller.Connections[iIndex].Name;
                    row["Type"] = sType;
                    row["IP Address"] = sIPAddress;
                    // A new connection carries port -1, which matches the first entry of the Ports
                    // value list.
                    row["Port"] = m_controller.Connections[iIndex].Port;
                    m_dataTable.Rows.Add(row);
                }
            }

            // Delete stays off until a row is activated again, because
            // dgConnections_AfterRowActivate decides whether the active row may be deleted.
            btnDelete.Enabled = false;
			dgConnections.Selected.Rows.Clear();
		}

		/// <summary>
		/// Builds the DataTable and binds it to the grid. The band's columns are then set up by
		/// position (0 Number, 1 Name, 2 Type, 3 IP Address, 4 Port), so the column order must
		/// match the other handlers that use indices 1, 2 and 3.
		/// </summary>
		private void InitConnectionGrid()
		{
			// prepare the grid
			Utils.InitGridAppearance(dgConnections);
			
			// create and configure the data table
			m_dataTable = new DataTable("TableConections");

			DataColumn column = new DataColumn("Number", typeof(int));
			m_dataTable.Columns.Add(column);

			column = new DataColumn("Name", typeof(string));
			m_dataTable.Columns.Add(column);

			column = new DataColumn("Type", typeof(string));
			m_dataTable.Columns.Add(column);

			column = new DataColumn("IP Address", typeof(string));
			m_dataTable.Columns.Add(column);

			column = new DataColumn("Port", typeof(int));
			m_dataTable.Columns.Add(column);

			dgConnections.DataSource = m_dataTable;

			// configure the grid
			UltraGridBand band = this.dgConnections.DisplayLayout.Bands[0];
			Infragistics.Win.Appearance appTextCenter = new Infragistics.Win.Appearance();	
			appTextCenter.TextHAlign = Infragistics.Win.HAlign.Center;
			appTextCenter.TextVAlign = VAlign.Middle;

			Infragistics.Win.Appearance appTextLeft = new Infragistics.Win.Appearance();	
			appTextLeft.TextHAlign = Infragistics.Win.HAlign.Left;
			appTextLeft.TextVAlign = VAlign.Middle;

			// Number
			UltraGridColumn ugcNumber = band.Columns[0];
			ugcNumber.CellAppearance = appTextCenter;
            // The column width depends on the language ID. ID 1 gets 45, IDs 4 and 5 get 30, and
            // any other ID gets 50, before scaling.
            switch(ecCore.LangID)
            {
                case(1):
                    ugcNumber.Width = Utils.ScaleX(45);
                    break;
                case(4):
                case(5):
                    ugcNumber.Width = Utils.ScaleX(30); 
                    break;
				default:
                    ugcNumber.Width = Utils.ScaleX(50); 
                    break;
			}
			// Locking the width and setting both MinWidth and MaxWidth to it pins the column at
			// the computed size.
			ugcNumber.LockedWidth = true;
			ugcNumber.MinWidth = ugcNumber.Width;
			ugcNumber.MaxWidth = ugcNumber.Width; 
			// Disabled cells cannot be edited, so the number and type of a connection change only
			// through Add and Delete.
			ugcNumber.CellActivation = Activation.Disabled;
			ugcNumber.Header.Caption = CCaptions.GetCaption(439);

			// Name
			UltraGridColumn ugcName = band.Columns[1];
			if (ecCore.LangID != 1)
            {
                ugcName.Width = Utils.ScaleX(80);
            }
            else
                ugcName.Width = Utils.ScaleX(75);
			ugcName.CellAppearance = appTextLeft;
			ugcName.Header.Caption = CCaptions.GetCaption(440);
			// Limits typed names to 16 characters. Apply adds its own character and uniqueness
			// checks.
			ugcName.MaxLength = 16;

			// Type
			UltraGridColumn ugcType = band.Columns[2];
            switch(ecCore.LangID)
            {
                case(1):
                case(4):
                case(5):
                    ugcType.Width = Utils.ScaleX(60); 
                    break;
                default:
                    ugcType.Width = Utils.ScaleX(50); 
                    break;
            }
			ugcType.LockedWidth = true;
			ugcType.MinWidth = ugcType.Width;
			ugcType.MaxWidth = ugcType.Width; 
			ugcType.CellActivation = Activation.Disabled;
			ugcType.CellAppearance = appTextCenter;
			ugcType.Header.Caption = CCaptions.GetCaption(441);

			// IP Address
			UltraGridColumn ugcIPAddress = band.Columns[3];

            switch(ecCore.LangID)
            {
				case(4):
				case(5):
                    ugcIPAddress.Width = Utils.ScaleX(100); 
                    break;
				default:
                    ugcIPAddress.Width = Utils.ScaleX(90); 
                    break;
            }
			ugcIPAddress.LockedWidth = true;
			ugcIPAddress.MinWidth = ugcIPAddress.Width;
			ugcIPAddress.MaxWidth = ugcIPAddress.Width; 
			ugcIPAddress.CellAppearance = appTextLeft;
			ugcIPAddress.Header.Caption = CCaptions.GetCaption(442);

			// NOTE: The port column has been replaced by a combo of known available ports

			// offer the known ports in a value list
			dgConnections.DisplayLayout.ValueLists.Add("Ports");
			// The -1 entry is the value given to new connections by btnAdd_Click, shown with a
			// caption instead of a number.
			dgConnections.DisplayLayout.ValueLists["Ports"].ValueListItems.Add(-1, CCaptions.GetCaption(540));// add local available port option
			
			// Adds 50000, 50100, 50200, 50300, 50400 and 50500, which is six ports, so the list
			// holds seven entries with the -1 option first.
			for (int iPort = 50000; iPort <= 50500; iPort += 100)
			{
				dgConnections.DisplayLayout.ValueLists["Ports"].ValueListItems.Add(iPort, iPort.ToString());
			}

			// Port
			UltraGridColumn ugcPort = band.Columns[4];
			ugcPort.Width = Utils.ScaleX(68);
			ugcPort.MinWidth = ugcPort.Width;
			ugcPort.MaxWidth = ugcPort.Width;
			ugcPort.LockedWidth = true;
			ugcPort.CellAppearance = appTextCenter;
			ugcPort.Header.Caption = CCaptions.GetCaption(545);
			// DropDownList limits the cell to the value-list entries. Apply reads the chosen value
			// from the cell's Value.
			ugcPort.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
			ugcPort.ValueList = dgConnections.DisplayLayout.ValueLists["Ports"];							// set the value list to that created above
			// The column is hidden, but it stays in the table and Apply still reads its Value for
			// Ethernet rows.
			ugcPort.Hidden = true;

			// other grid configuration
			dgConnections.DisplayLayout.Override.HeaderAppearance = appTextCenter;
			dgConnections.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;
			dgConnections.DisplayLayout.MaxColScrollRegions = 1;
			dgConnections.DisplayLayout.MaxRowScrollRegions = 1;

			// no column moving, sizing or selection
			dgConnections.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			dgConnections.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			dgConnections.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
			dgConnections.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			dgConnections.DisplayLayout.Override.SelectTypeRow = SelectType.None;
			dgConnections.DisplayLayout.Override.SelectTypeCell = SelectType.None;
			dgConnections.DisplayLayout.Override.RowSizing = RowSizing.Fixed;

			// grid tweaks
			dgConnections.DisplayLayout.Scrollbars = Scrollbars.Horizontal;
			dgConnections.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;
			dgConnections.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
			dgConnections.ImeMode = ImeMode.Inherit;
		}

		/// <summary>
		/// Called from FormClosing. When edits are pending, it shows a caption message and returns
		/// true so that closing is cancelled.
		/// </summary>
		private bool IsApplyRestoreNeeded()
		{
			if (m_dataChanged)
			{
				Utils.MsgBox(CCaptions.GetCaption(320));
				return true;
			}

			return false;
		}

		/// <summary>
		/// CurrConnection is a 1-based index into Connections, and a value of 0 or less means there
		/// is no current connection. Both labels are rebuilt from format captions, and the main
		/// form is told to refresh its own display.
		/// </summary>
		private void UpdateCurrConnection()
		{
			String s;
			if (m_controller.CurrConnection > 0)
			{
				s = ((int)(m_controller.CurrConnection)).ToString();
			}
			else
			{
				s = CCaptions.GetCaption(1501);
			}
			lblCurrentConnection.Text = String.Format(CCaptions.GetCaption(417), s);

			if (m_controller.IsConnected)
			{
				s = CCaptions.GetCaption(423);
			}
			else
			{
				s = CCaptions.GetCaption(424);
			}
			lblConnectionStatus.Text = String.Format(CCaptions.GetCaption(422), s);

			AppMain.MainForm.UpdateCurrConnection();
		}

		#region Form Event Handlers
#pragma warning disable 168
		private void frmSetupComm_Load(System.Object sender, System.EventArgs e)
		{
			// Set first, so that setting the check boxes and the active row below does not mark
			// the data as changed.
			m_loading = true;
			// The deletion queues are created here rather than in the constructor, so each time
			// the dialog loads it starts with empty queues.
			m_virtualsToDelete = new List<string>();
			m_simRealControllersToDelete = new List<string>();

			// Escape activates Close, which still passes through FormClosing and its
			// unapplied-changes check.
			CancelButton = btnClose;
			CCaptions.LoadCaptions(this.Controls);
			Text = CCaptions.GetCaption(136);
			this.MinimumSize = new Size(469, 341);

			switch(ecCore.LangID)
			{
				case (3):
				{
					chkAutoConnect.Left = 160;
					break;
				}
				case (1):
				{
					chkAutoConnect.Left = 132;
					break;
				}
				// Widens the group box, the six side buttons and the form by 14 each, then
				// recentres Close. For example, if the form becomes 483 wide, Close (80 wide)
				// moves to Left = 241 - 40 = 201.
				case (2):
				{
					// inflate all buttons to fit size of captions
					gboxConnections.Width = gboxConnections.Width + 14;
					btnConnect.Width = btnConnect.Width + 14;
					btnDisconnect.Width = btnDisconnect.Width + 14;
					btnAdd.Width = btnAdd.Width + 14;
					btnDelete.Width = btnDelete.Width + 14;
					btnApply.Width = btnApply.Width + 14;
					btnRestore.Width = btnRestore.Width + 14;
					this.Width += 14;
					this.MinimumSize = new Size(483, 341);
					int iTemp = btnClose.Width / 2;
					btnClose.Left = (this.Width / 2) - iTemp;
					break;
				}
				default:
				{
					break;
				}
			}

            // determine initial connection states
			m_controller = AppMain.Controller;

			bool bConnected = m_controller.IsConnected;
			btnDisconnect.Enabled = bConnected;

			if (bConnected)
			{
				// Converts the 1-based CurrConnection to a list index. Connection 1 is
				// Connections[0].
				m_currConnectionName = m_controller.Connections[m_controller.CurrConnection - 1].Name;
			}
			else
			{
				m_currConnectionName = "";
			}
			
			// initialise previous names
			foreach (CController.SConnection connection in m_controller.Connections)
			{
				// PreviousName keeps each name as it was when the dialog opened. Apply changes
				// Name but not PreviousName, so m_currConnectionName can still find the connected
				// entry after a rename.
				connection.PreviousName = connection.Name;
			}

			// display current connection details
			UpdateCurrConnection();

            // initialise the connection table
			InitConnectionGrid();
			// Must follow InitConnectionGrid, which creates m_dataTable.
			FillConnectionGrid();

			// configure check box states
			chkWorkOffline.Checked = m_controller.IsOffline;
			chkAutoConnect.Checked = m_controller.AutoConnect;
            chkShowToolbarButtons.Checked = AppMain.Preferences.Workspace.ShowConnectionToolbarButtons;

			// select the current connection, if one exists
			int iCurrConnection = m_controller.CurrConnection;
			if (iCurrConnection > 0)
			{
				// Row index is CurrConnection - 1, which assumes the grid has one row per
				// connection in list order.
				dgConnections.ActiveRow = dgConnections.Rows[iCurrConnection-1];
			}
			else
			{
				// With no current connection, Connect starts disabled until a row is activated.
				btnConnect.Enabled = false;
			}

			Utils.MyPerformScaling(this);
			AppMain.CenterOnMainForm(this);
            
			// to avoid flicker
			m_loading = false;
		}
#pragma warning restore 168

		/// <summary>
		/// When the simulator is disabled, no dialog is shown and the new connection is always
		/// Ethernet, so frmNewCon stays null on that path.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			frmNewControllerConnection frmNewCon = null;
			CController.EConnectType eConnectType;
			if (AppMain.Simulator.Enabled)
			{
				frmNewCon = new frmNewControllerConnection(AppMain);
				if (frmNewCon.ShowDialog() == DialogResult.Cancel) return;
				eConnectType = frmNewCon.ConnectType;
			}
			else
			{
				eConnectType = CController.EConnectType.ConnectTypeETH;
			}
            
            // determine new name
			string sConnectType;
			// Any type other than Ethernet gets the Virtual prefix.
			if (eConnectType == CController.EConnectType.ConnectTypeETH)
			{
				sConnectType = "Ethernet";
			}
			else
			{
				sConnectType = "Virtual";
			}

			int iNumber = 0;
			string sPotentialName;
			bool bSame;
			// Finds the lowest free number for the prefix. With "Ethernet 1" and "Ethernet 2"
			// already present, the loop tries 1 and 2, finds both taken, and settles on "Ethernet
			// 3". The match is exact and case-sensitive.
			do
			{
				iNumber = iNumber + 1;
				sPotentialName = sConnectType + ' ' + iNumber.ToString();

				bSame = false;
				for (int i = 0; i < m_controller.Connections.Count; i++)
				{
					string sTestName = m_controller.Connections[i].Name;
					if (sTestName != "" && sTestName == sPotentialName)
					{
						bSame = true;
					}
				}
			} while (bSame);

			// add connection
            CController.SConnection connection = m_controller.AddConnection(sPotentialName, eConnectType, "", -1);
            // Only the dialog path can produce a virtual connection, so frmNewCon is set whenever
            // this branch runs.
            if (connection.Type == CController.EConnectType.ConnectTypeVirtual)
            {
                connection.VirtualToCopy = frmNewCon.VirtualToCopy;
            }
			// IsNew also makes Apply create the controller instead of renaming it, and keeps
			// Delete from queuing a disk deletion for it.
			connection.IsNew = true;				// to create the dir when applied...
			
            // inform dgConnections to select the new row...
			int iIndex = dgConnections.Rows.Count;
			FillConnectionGrid();
			dgConnections.ActiveRow = dgConnections.Rows[iIndex];

			// Marks the addition as unapplied, which enables Apply and Restore and disables
			// Connect.
			DataChanged(sender, e);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// ensure IP address is correct
			for (int iIndex = 0; iIndex < dgConnections.Rows.Count; iIndex++)
			{ 
				UltraGridRow row = dgConnections.Rows[iIndex];
				m_controller.Connections[iIndex].IPAddress = (string)row.Cells["IP Address"].Value;
			}

			AppMain.Controller.Copy(m_controller);
			AppMain.Controller.SaveSettings();

			Close();
		}

		private void dgConnections_Click(object sender, System.EventArgs e)
		{
		}

		private void btnSetCurrent_Click(System.Object sender, System.EventArgs e)
		{
			m_controller.CurrConnection = (dgConnections.ActiveRow.Index + 1);
			UpdateCurrConnection();
		}

		/// <summary>
		/// Removes the connection from the list at once, but only queues its controller for
		/// deletion. The files are deleted by Apply, and Restore reloads the list and clears the
		/// queues.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{ 
			// confirm deletion
			int iDelete = dgConnections.ActiveRow.Index + 1;
			if (Utils.AskYesNo(String.Format(CCaptions.GetCaption(436), iDelete)) == DialogResult.No) return;

            // origin connection type
            CController.SConnection pSConnection = m_controller.Connections[iDelete - 1];
            if (!pSConnection.IsNew)
            {
                if (pSConnection.Type == CController.EConnectType.ConnectTypeVirtual)
                {
                    m_virtualsToDelete.Add(pSConnection.Name);
                }
                else if (pSConnection.Type == CController.EConnectType.ConnectTypeETH ||
                         pSConnection.Type == CController.EConnectType.ConnectTypeUSB)
                {
                    // simulator or real
                    m_simRealControllersToDelete.Add(pSConnection.Name);
                }
            }

            // handle the current connection
            CController pController = m_controller;
			int iActive = pController.CurrConnection;

			// current connection  
			if (iActive == iDelete)
			{
				// current connection was deleted
				pController.Disconnect();
				m_controller.Connections.RemoveAt(dgConnections.ActiveRow.Index);
				int iNewCurrent = m_controller.Connections.Count > 0 ? 1 : 0;
				m_controller.CurrConnection = iNewCurrent;
			}
			else if (iActive > iDelete)
			{
				// connection before current was deleted
				m_controller.Connections.RemoveAt(dgConnections.ActiveRow.Index);
				pController.CurrConnection = pController.CurrConnection - 1;
			}
			else
			{
				// connection after current was deleted
				m_controller.Connections.RemoveAt(dgConnections.ActiveRow.Index);
			}

			FillConnectionGrid();
			// The main form's connection list reflects the deletion before Apply runs.
			AppMain.MainForm.UpdateConnectionList();
			UpdateCurrConnection();
			DataChanged(sender, e);
		}

		/// <summary>
		/// Connects to the active row's connection. The row index plus 1 becomes the new
		/// CurrConnection.
		/// </summary>
		private void btnConnect_Click(object sender, System.EventArgs e)
		{
			int iCurr = dgConnections.ActiveRow.Index + 1;

			btnConnect.Enabled = false;
			Utils.SetCursor(Cursors.WaitCursor);
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			lblConnectionStatus.Text = String.Format(CCaptions.GetCaption(422), CCaptions.GetCaption(430));
			// Lets the status label and wait cursor repaint before the blocking disconnect and
			// connect calls.
			Utils.MyDoEvents();
			
			if (m_controller.IsConnected == true)
			{
				// Any existing connection is closed first, so at most one is open at a time.
				m_controller.Disconnect();
				AppMain.DisconnectClose(false);
			}

			m_controller.CurrConnection = iCurr;

			CController controller = m_controller;
			// A return value of 0 means success. The settings are then saved so that the new
			// current connection persists.
			if (controller.Connect(false, false, false, false, true, controller.CurrConnection) == 0)
			{
				btnDisconnect.Enabled = true;
				m_controller.SaveSettings();
				// Records the name under PreviousName, which is the key Apply uses to find this
				// connection again.
				m_currConnectionName = m_controller.Connections[iCurr - 1].PreviousName;
			}
			else
			{
				btnConnect.Enabled = true;
			}

			UpdateCurrConnection();
			Utils.SetCursor(Cursors.Default);
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Acts only if OKtoDisconnect allows it. Connect is re-enabled only when no edits are
		/// pending.
		/// </summary>
		private void btnDisconnect_Click(object sender, System.EventArgs e)
		{
			// cancelling connection?
			if (AppMain.Controller.OKtoDisconnect())
			{
				Utils.SetCursor(Cursors.WaitCursor);

				AppMain.Controller.Disconnect();
				btnDisconnect.Enabled = false;
				btnConnect.Enabled = (m_dataChanged ? false : true);
				UpdateCurrConnection();
				AppMain.DisconnectClose(false);
				Utils.SetCursor(Cursors.Default);
			}
		}

		private void dgConnections_AfterRowActivate(System.Object sender, EventArgs e)
		{
            int iActiveIndex = dgConnections.ActiveRow.Index + 1;
			 
			if (!m_dataChanged)
			{
				// Evaluated only when nothing is pending, since pending edits keep Connect off.
				// Connect is off when working offline or when the row is the connection already
				// open.
				btnConnect.Enabled = ((chkWorkOffline.Checked ||
									  (m_controller.IsConnected && 
									   (m_controller.CurrConnection == iActiveIndex) )) ? false : true);
			}

            // In trial mode any row can be deleted. Otherwise only rows after the first can, so
            // with row 1 active Delete is off, and with row 2 active it is on.
            btnDelete.Enabled = ((ecCore.TrialVersion)?true:(iActiveIndex > 1) ? true : false);
		}

		/// <summary>
		/// Close raises FormClosing, which can cancel the close while edits are pending. The lines
		/// after it run once Close returns in either case.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
            Close();

            if (!AppMain.Controller.IsConnected)
            {
                AppMain.DisconnectClose(false);
            }
            else
            {
                AppMain.RobotManager.UpdateRobotType();
            }
		}

		/// <summary>
		/// DataChanged does not read its arguments, so null is passed for them.
		/// </summary>
		private void dgConnections_CellChange(System.Object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			DataChanged(sender, null);
		}

		/// <summary>
		/// Row 0 can never enter edit mode. On rows whose Type cell (column 2) reads Virtual,
		/// ignoring case, the IP Address cell (column 3) is also locked.
		/// </summary>
		private void dgConnections_BeforeEnterEditMode(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			// the first connection cannot be edited
			if (dgConnections.ActiveRow.Index == 0)
			{
				e.Cancel = true;
				return;
			}

			if (string.Compare((string)(dgConnections.ActiveRow.Cells[2].Value), "Virtual", true) == 0)
			{
				if (dgConnections.ActiveCell.Column.Index == 3)
				{
					e.Cancel = true;
					return;
				}
			}
		}

		private void frmSetupComm_HelpButtonClicked(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling stops the form from entering the question-mark help mode, so the help
			// topic opens at once.
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.SetupCommunications);
		}

		private void frmSetupComm_HelpRequested(System.Object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppMain.ShowHelp(EHelpID.SetupCommunications);
		}
		#endregion
		#region Button Event Handlers
		private void btnApply_Click(System.Object sender, System.EventArgs e)
		{
			int error = 0;

            // Commits any cell still being edited into m_dataTable before the rows are read.
            dgConnections.UpdateData();     // post grid table updates

			// remember the active row
			int iCurrentRow;
			if (dgConnections.ActiveRow != null)
			{
				iCurrentRow = dgConnections.ActiveRow.Index + 1;
			}
			else
			{
				iCurrentRow = 0;
			}

            // delete appropriate controllers...
			// (reverse loop to allow for multiple delete) 
			for (int iIndex = m_virtualsToDelete.Count - 1; iIndex >= 0; iIndex--)
			{
                error = AppMain.Simulator.DeleteVirtualController(m_virtualsToDelete[iIndex]);
                if (error != 0)
                {
                    Utils.MsgBox(AppMain.Controller.GetErrorMsg(error), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                m_virtualsToDelete.RemoveAt(iIndex);
			}
			
            // (reverse loop to allow for multiple delete) 
			for (int iIndex = m_simRealControllersToDelete.Count - 1; iIndex >= 0; iIndex--)
			{
                error = AppMain.Simulator.DeleteRealController(m_simRealControllersToDelete[iIndex]);
                if (error != 0)
                {
                    Utils.MsgBox(AppMain.Controller.GetErrorMsg(error), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                m_simRealControllersToDelete.RemoveAt(iIndex);
			}

			m_virtualsToDelete.Clear();

            // process possible changes
			for (int iIndex = 0; iIndex < m_controller.Connections.Count; iIndex++)
			{
				CController.SConnection pSConnection = m_controller.Connections[iIndex];
				
                // get the name...
				string sName = dgConnections.Rows[iIndex].Cells["Name"].Text.Trim();

                // the name must not be empty
				bool bValid = !String.IsNullOrEmpty(sName);

                // validate connection names: letters, digits, '_', '-' and ' ' are allowed
				for (int iChar = 0; bValid && iChar < sName.Length; iChar ++)
				{
					char cTestCharacter = sName[iChar];
					if ((iChar == 0) && (cTestCharacter == ' '))
					{
						// allow for spaces in the middle of the name, but not at the beginning
						bValid = false;
					}
                    else if (!char.IsLetterOrDigit(cTestCharacter) && cTestCharacter != '_' && cTestCharacter != ' ' && cTestCharacter != '-')
                    {
                        bValid = false;
                    }
				}

				// Any failure returns at once, leaving Apply enabled and m_dataChanged true. Rows
				// processed before the failure keep their new names and any created or renamed
				// controllers.
				if (!bValid)
				{
					Utils.MsgBox(CCaptions.GetCaption(3343), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

                // handle IP Address
				switch(pSConnection.Type)
				{
					// Ethernet rows take their address text and port from the grid. CheckIPAddress
					// returns a nonzero error code for an address it rejects.
					case(CController.EConnectType.ConnectTypeETH):
					{
                        pSConnection.IPAddress = dgConnections.Rows[iIndex].Cells["IP Address"].Text;
                        pSConnection.Port = (int)(dgConnections.Rows[iIndex].Cells["Port"].Value);
                        error = Utils.CheckIPAddress(pSConnection.IPAddress);
						break;
					}
					case(CController.EConnectType.ConnectTypeUSB):
					default:
					{
						break;
					}
					case(CController.EConnectType.ConnectTypeVirtual):
					{
						// Virtual connections always use the loopback address, whatever the grid
						// shows.
						pSConnection.IPAddress = "127.0.0.1";
						break;
					}
				}

                // an error has occured
				if (error != 0)
				{
					Utils.MsgBox(AppMain.Controller.GetErrorMsg(error), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				// no problem = > test that the resulting name is unique
				for (int iIndex2 = 0; iIndex2 < m_controller.Connections.Count; iIndex2++)
				{
					if (iIndex  != iIndex2)
					{
						if (string.Compare(sName, m_controller.Connections[iIndex2].Name, true) == 0) 
						{
							bValid = false;
						    break;
						}
					}
				}

				if (!bValid)
				{
					Utils.MsgBox(String.Format(CCaptions.GetCaption(2925), sName));							// this name had been used already
					return;
				}

				// additional checks for virtual controllers
				if (pSConnection.Type == CController.EConnectType.ConnectTypeVirtual)
				{
					// A new virtual controller is created, copying VirtualToCopy, only if no
					// folder with its name exists under the Simulator directory. An existing one
					// whose name changed is renamed.
					if ((pSConnection.IsNew && !Directory.Exists(ecCore.AppDriveAndPath + "Simulator\\" + sName)))
					{
						error = AppMain.Simulator.CreateVirtualController(sName, pSConnection.VirtualToCopy);
					}
					else if (!pSConnection.IsNew && (sName != pSConnection.Name))
					{
						error = AppMain.Simulator.RenameVirtualController(pSConnection.Name, sName);
					}
				}
				else
				{
					// Non-virtual connections need disk work only when an existing one is renamed.
					if (!pSConnection.IsNew && (sName != pSConnection.Name))
					{
						error = AppMain.Simulator.RenameRealController(pSConnection.Name, sName);
					}
				}

				if (error != 0)
				{
					Utils.MsgBox(AppMain.Controller.GetErrorMsg(error), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
                 
                // if we made it to this point the connection is all good, store it in the connections list
				pSConnection.Name = sName;
				pSConnection.IsNew = false;
			}

            // ensure current connection is still where it used to be
			if (m_controller.IsConnected) 
			{
				for (int iIndex = 0; iIndex < m_controller.Connections.Count; iIndex++)
				{
                    CController.SConnection pSConnection = m_controller.Connections[iIndex];
					if (m_currConnectionName == pSConnection.PreviousName)
					{
						m_controller.CurrConnection = iIndex + 1;
						break;
					}
				}
			}
			
			// handle offline and btnConnect state
			bool bEnabled = !chkWorkOffline.Checked;
			if (chkWorkOffline.Checked != m_controller.IsOffline)
			{
				if (chkWorkOffline.Checked)
				{
					if (btnDisconnect.Enabled)
					{
						btnDisconnect_Click(sender, null);
					}
					bEnabled = false;
				}

				m_controller.IsOffline = chkWorkOffline.Checked;
			}

			if (bEnabled)
			{
				// Connect is enabled only if a row was active and that row is not the open
				// connection. For example, with row 2 active it is off if connected to 2, on if
				// connected to 1, and off if no row was active.
				bEnabled = (iCurrentRow > 0) ? (m_controller.IsConnected && (m_controller.CurrConnection == iCurrentRow)) ? false : true : false;
			}

			// save connections
            m_controller.AutoConnect = chkAutoConnect.Checked;
			m_controller.SaveSettings();

            // save toolbar settings
            AppMain.Preferences.Workspace.ShowConnectionToolbarButtons = chkShowToolbarButtons.Checked;
            AppMain.Preferences.Workspace.Save();

            // update GUI items
            AppMain.MainForm.UpdateConnectionToolbarButtons();
            btnConnect.Enabled = bEnabled;
            btnApply.Enabled = false;
            btnRestore.Enabled = false;
			AppMain.MainForm.UpdateConnectionList();

            // Reached only after every row passes, so the dialog can be closed again.
            m_dataChanged = false;
		}

		private void btnRestore_Click(object sender, System.EventArgs e)
		{
            // Stops the check box changes below from marking the dialog dirty again.
            m_loading = true;

			// restore these values manually
			chkWorkOffline.Checked = m_controller.IsOffline;
			chkAutoConnect.Checked = m_controller.AutoConnect;
            								
			// Reloads the saved connection list, dropping unapplied adds, renames and deletes. The
			// queued deletion lists are cleared as well.
			m_controller.LoadSettings();
			m_virtualsToDelete.Clear();
			m_simRealControllersToDelete.Clear();

			FillConnectionGrid();

			// Nothing is pending after the reload, so Apply and Restore go back to disabled.
			btnApply.Enabled = false;
			btnRestore.Enabled = false;
			m_dataChanged = false;
            
            m_loading = false;
            AppMain.MainForm.UpdateConnectionList();
		}

		/// <summary>
		/// Any close, whether by the Close button, Escape or the title bar, is refused while edits
		/// are unapplied, until Apply or Restore clears m_dataChanged.
		/// </summary>
		private void frmSetupComm_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (IsApplyRestoreNeeded()) 
			{
				e.Cancel = true;
			}

		}
		#endregion
		#region CheckBox Event Handlers	
		/// <summary>
		/// Same effect as DataChanged. Apply compares this box with the controller's IsOffline to
		/// decide whether to disconnect.
		/// </summary>
		private void chkWorkOffline_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (!m_loading)
			{
				m_dataChanged = true;
				btnApply.Enabled = true;
				btnRestore.Enabled = true;
                // can't connect while unapplied settings exist, to avoid confusion
				btnConnect.Enabled = false;
			}
		}

        #endregion

        #region MISC controls and handlers

        /// <summary>
        /// Filters keys only while a cell is being edited. Setting KeyChar to 0 drops the key, and
        /// Backspace, Ctrl+V, Ctrl+X and Ctrl+C pass through untouched.
        /// </summary>
        private void dgConnections_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)	
		{ 
            // editing state
			if ((dgConnections.CurrentState & UltraGridState.InEdit) == UltraGridState.InEdit)
			{
                switch(e.KeyChar)
                {
                    // editing keys pass unchanged
                    case ((char)(8)):   // BackSpace
                    {
                        break;
                    }
                    case ((char)(22)):  // Ctrl V
                    {
                        break;
                    }
                    case ((char)(24)):  // Ctrl X
                    {
                        break;
                    }
                    case ((char)(3)):   // Ctrl C
                    {
                        break;
                    }
                    default:
                    {

                        // grid column index
                        int iColumn = dgConnections.ActiveCell.Column.Index;
			
				        // name
				        if (iColumn == 1)
				        {
				            char c = e.KeyChar;
                            string s = c.ToString();

                            // only letters, digits, '_', '-' and ' ' are allowed, no leading space
                            if ((char.IsLetterOrDigit(e.KeyChar)) || ((s == "_") || (s == "-") || (s == " ")))
                            {
                                if ((s == " ") && (dgConnections.ActiveCell.SelStart == 0))
                                {
                                    e.KeyChar = (char)0;    // ignore 
                                }
                            }
                            else
                            {
                                e.KeyChar = (char)0;        // ignore 
                            }
				        }
				        else if (iColumn == 3)
				        {
                            // IP Address	// only digits or '.' are allowed
				            char c = e.KeyChar;
				            string sChar = c.ToString();
				            // Only digits and '.' are kept, so typing "1", "." and "2" is accepted
				            // and a ':' is dropped.
				            if ((char.IsDigit(e.KeyChar)) || (sChar == "."))
                            {
                                // this is valid
                            }
                            else
                            {
                                e.KeyChar = (char)0;        // ignore 
                            }
                        }
                        break;
                    }
				}
            }
        }

        /// <summary>
        /// Lays the controls out relative to the form size and does nothing while loading. If
        /// ScaleX and ScaleY returned their inputs, a 469 x 341 form would give a 436 x 256 group
        /// box, a 308 x 180 grid, side buttons at Left = 436 - 80 - 20 = 336, and Close at (194,
        /// 272), which matches the designer layout.
        /// </summary>
        private void frmSetupComm_Resize(System.Object sender, System.EventArgs e)
		{
			// acquire new form size
			int w = Width;
			int h = Height;

			if (!m_loading)	// to avoid flicker
			{
				// configure gboxConnections 
				gboxConnections.Size = new Size(w - Utils.ScaleX(33), h - Utils.ScaleY(85));
				chkWorkOffline.Top = gboxConnections.Height - Utils.ScaleX(28);
                chkAutoConnect.Top = gboxConnections.Height - Utils.ScaleX(28);
				dgConnections.Size = new Size(gboxConnections.Width - Utils.ScaleX(128), gboxConnections.Height - Utils.ScaleY(76));

				int iRight = gboxConnections.Width - btnConnect.Width - Utils.ScaleX(20);
				btnConnect.Left = iRight;
				btnDisconnect.Left = iRight;
				btnAdd.Left = iRight;
				btnDelete.Left = iRight;
				btnApply.Left = iRight;
                btnRestore.Left = iRight;

				// reposition btnClose
				btnClose.Location = new Point((w / 2) - (btnClose.Width / 2), h - Utils.ScaleY(69));
			}
		}
		#endregion
		
	}
}

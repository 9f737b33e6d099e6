/*
 * Implements the controller maintenance dialog, whose buttons back up, restore, view a backup's
 * status, open alarms, reset the controller, and load or save firmware (the firmware buttons start
 * hidden). Every action that needs the controller first calls ConnectFromGUI and then
 * CheckNoTasksRunning, and both checks must pass before it does anything. Backup and both firmware
 * actions then call SetProgramMode, and restore calls it once its options are confirmed.
 * SetProgramMode records the previous mode in two fields, and RestoreOperationMode reads them
 * afterwards to switch back. On load, the form widens its layout for the current language before
 * scaling, disables actions in monitor mode, and positions itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beldaNor;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;

namespace beldaTo
{
	internal class frmMaintenance : System.Windows.Forms.Form
	{
		/// <summary>
		/// Mode read by SetProgramMode before any switch; RestoreOperationMode writes it back only
		/// while m_restoreOperationMode is true.
		/// </summary>
		private CController.EOperationMode m_prevOperationMode;
		/// <summary>
		/// Set only when SetProgramMode actually changed the mode, and cleared once
		/// RestoreOperationMode switches back successfully, so a second restore call does nothing.
		/// After a failed restore it stays true.
		/// </summary>
		private bool m_restoreOperationMode;

		public ecCore AppMain;
		/// <summary>
		/// Zero means no owner. A nonzero value is used in frmMaintenance_Load, and only when the
		/// main form is hidden.
		/// </summary>
		public int OwnerHwnd;
		private ecButton btnBackupSystem;
		private ecButton btnRestoreSystem;
		private ecButton btnLoadFirmware;
		private beldaNor.ecButton btnClose;
		private beldaNor.ecGroupBox gboxMaintenance;
		private ecButton btnResetController;
		private ecLabel lblRestoreController;
		private ecLabel lblBackupController;
		private ecLabel lblResetController;
		private ecLabel lblLoadFirmware;
		private ecLabel lblSaveFirmware;
		private ecButton btnSaveFirmware;
		private ecLabel lblViewStatus;
		private ecButton btnViewStatus;
		private ecLabel lblControllerAlarms;
		private ecButton btnControllerAlarms;
		private System.ComponentModel.Container components = null;

		public frmMaintenance()
		{
			// Becomes true only after InitializeComponent returns. If it throws, the finally block
			// disposes the half-built base form and the exception still propagates.
			bool bDisposeBase = false;

			try
			{
				InitializeComponent();
				OwnerHwnd = 0;

				bDisposeBase = true;
			}

			finally
			{
				if (!bDisposeBase)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Releases the designer components container when it exists; Dispose calls this before
		/// disposing the base form.
		/// </summary>
		private void gx()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// The Text values set here are designer defaults; frmMaintenance_Load runs
		/// CCaptions.LoadCaptions on the controls and replaces the title from a caption.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(beldaTo.frmMaintenance));
			this.btnClose = new beldaNor.ecButton();
			this.btnLoadFirmware = new beldaNor.ecButton();
			this.btnRestoreSystem = new beldaNor.ecButton();
			this.btnBackupSystem = new beldaNor.ecButton();
			this.gboxMaintenance = new beldaNor.ecGroupBox();
			this.lblControllerAlarms = new beldaNor.ecLabel();
			this.btnControllerAlarms = new beldaNor.ecButton();
			this.lblViewStatus = new beldaNor.ecLabel();
			this.btnViewStatus = new beldaNor.ecButton();
			this.lblResetController = new beldaNor.ecLabel();
			this.lblRestoreController = new beldaNor.ecLabel();
			this.lblBackupController = new beldaNor.ecLabel();
			this.btnResetController = new beldaNor.ecButton();
			this.lblSaveFirmware = new beldaNor.ecLabel();
			this.btnSaveFirmware = new beldaNor.ecButton();
			this.lblLoadFirmware = new beldaNor.ecLabel();
			this.gboxMaintenance.SuspendLayout();
			this.SuspendLayout();
			//
			// btnClose
			//
			this.btnClose.CaptionID = 14;
			this.btnClose.Location = new System.Drawing.Point(148, 280);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			//
			// btnLoadFirmware
			//
			this.btnLoadFirmware.CaptionID = 1069;
			this.btnLoadFirmware.Location = new System.Drawing.Point(400, 104);
			this.btnLoadFirmware.Name = "btnLoadFirmware";
			this.btnLoadFirmware.Size = new System.Drawing.Size(140, 28);
			this.btnLoadFirmware.TabIndex = 4;
			this.btnLoadFirmware.Text = "&Load Firmware...";
			this.btnLoadFirmware.UseVisualStyleBackColor = true;
			this.btnLoadFirmware.Visible = false;
			this.btnLoadFirmware.Click += new System.EventHandler(this.btnLoadFirmware_Click);
			//
			// btnRestoreSystem
			//
			this.btnRestoreSystem.CaptionID = 1067;
			this.btnRestoreSystem.Location = new System.Drawing.Point(16, 60);
			this.btnRestoreSystem.Name = "btnRestoreSystem";
			this.btnRestoreSystem.Size = new System.Drawing.Size(144, 28);
			this.btnRestoreSystem.TabIndex = 2;
			this.btnRestoreSystem.Text = "&Restore Controller...";
			this.btnRestoreSystem.UseVisualStyleBackColor = true;
			this.btnRestoreSystem.Click += new System.EventHandler(this.btnRestoreSystem_Click);
			//
			// btnBackupSystem
			//
			this.btnBackupSystem.CaptionID = 1065;
			this.btnBackupSystem.Location = new System.Drawing.Point(16, 20);
			this.btnBackupSystem.Name = "btnBackupSystem";
			this.btnBackupSystem.Size = new System.Drawing.Size(144, 28);
			this.btnBackupSystem.TabIndex = 0;
			this.btnBackupSystem.Text = "&Backup Controller...";
			this.btnBackupSystem.UseVisualStyleBackColor = true;
			this.btnBackupSystem.Click += new System.EventHandler(this.btnBackupSystem_Click);
			//
			// gboxMaintenance
			//
			this.gboxMaintenance.Controls.Add(lblControllerAlarms);
			this.gboxMaintenance.Controls.Add(btnControllerAlarms);
			this.gboxMaintenance.Controls.Add(lblViewStatus);
			this.gboxMaintenance.Controls.Add(btnViewStatus);
			this.gboxMaintenance.Controls.Add(lblResetController);
			this.gboxMaintenance.Controls.Add(lblRestoreController);
			this.gboxMaintenance.Controls.Add(lblBackupController);
			this.gboxMaintenance.Controls.Add(btnResetController);
			this.gboxMaintenance.Controls.Add(btnRestoreSystem);
			this.gboxMaintenance.Controls.Add(btnBackupSystem);
			this.gboxMaintenance.Location = new System.Drawing.Point(8, 4);
			this.gboxMaintenance.Name = "gboxMaintenance";
			this.gboxMaintenance.Size = new System.Drawing.Size(360, 268);
			this.gboxMaintenance.TabIndex = 0;
			this.gboxMaintenance.TabStop = false;
			//
			// lblControllerAlarms
			//
			this.lblControllerAlarms.CaptionID = 3940;
			this.lblControllerAlarms.Location = new System.Drawing.Point(180, 164);
			this.lblControllerAlarms.Name = "lblControllerAlarms";
			this.lblControllerAlarms.Size = new System.Drawing.Size(168, 28);
			this.lblControllerAlarms.TabIndex = 7;
			this.lblControllerAlarms.Tag = ".";
			this.lblControllerAlarms.Text = "View alarm status and edit configuration.";
			this.lblControllerAlarms.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// btnControllerAlarms
			//
			this.btnControllerAlarms.CaptionID = 3939;
			this.btnControllerAlarms.Location = new System.Drawing.Point(16, 164);
			this.btnControllerAlarms.Name = "btnControllerAlarms";
			this.btnControllerAlarms.Size = new System.Drawing.Size(144, 28);
			this.btnControllerAlarms.TabIndex = 6;
			this.btnControllerAlarms.Text = "Controller &Alarms...";
			this.btnControllerAlarms.UseVisualStyleBackColor = true;
			this.btnControllerAlarms.Click += new System.EventHandler(this.btnControllerAlarms_Click);
			//
			// lblViewStatus
			//
			this.lblViewStatus.CaptionID = 3059;
			this.lblViewStatus.Location = new System.Drawing.Point(180, 112);
			this.lblViewStatus.Name = "lblViewStatus";
			this.lblViewStatus.Size = new System.Drawing.Size(168, 28);
			this.lblViewStatus.TabIndex = 5;
			this.lblViewStatus.Text = "View controller status from a previous backup.";
			this.lblViewStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// btnViewStatus
			//
			this.btnViewStatus.CaptionID = 2996;
			this.btnViewStatus.Location = new System.Drawing.Point(16, 112);
			this.btnViewStatus.Name = "btnViewStatus";
			this.btnViewStatus.Size = new System.Drawing.Size(144, 28);
			this.btnViewStatus.TabIndex = 4;
			this.btnViewStatus.Text = "&View Controller Status...";
			this.btnViewStatus.UseVisualStyleBackColor = true;
			this.btnViewStatus.Click += new System.EventHandler(this.btnViewStatus_Click);
			//
			// lblResetController
			//
			this.lblResetController.CaptionID = 1058;
			this.lblResetController.Location = new System.Drawing.Point(180, 216);
			this.lblResetController.Name = "lblResetController";
			this.lblResetController.Size = new System.Drawing.Size(168, 28);
			this.lblResetController.TabIndex = 9;
			this.lblResetController.Text = "Reset controller to startup state";
			this.lblResetController.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// lblRestoreController
			//
			this.lblRestoreController.CaptionID = 1068;
			this.lblRestoreController.Location = new System.Drawing.Point(180, 60);
			this.lblRestoreController.Name = "lblRestoreController";
			this.lblRestoreController.Size = new System.Drawing.Size(168, 28);
			this.lblRestoreController.TabIndex = 3;
			this.lblRestoreController.Text = "Restore all controller data from a backup file.";
			this.lblRestoreController.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// lblBackupController
			//
			this.lblBackupController.CaptionID = 1066;
			this.lblBackupController.Location = new System.Drawing.Point(180, 20);
			this.lblBackupController.Name = "lblBackupController";
			this.lblBackupController.Size = new System.Drawing.Size(168, 28);
			this.lblBackupController.TabIndex = 1;
			this.lblBackupController.Text = "Save all controller data and status to a PC folder.";
			this.lblBackupController.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// btnResetController
			//
			this.btnResetController.CaptionID = 1077;
			this.btnResetController.Location = new System.Drawing.Point(16, 216);
			this.btnResetController.Name = "btnResetController";
			this.btnResetController.Size = new System.Drawing.Size(144, 28);
			this.btnResetController.TabIndex = 8;
			this.btnResetController.Text = "R&eset Controller";
			this.btnResetController.UseVisualStyleBackColor = true;
			this.btnResetController.Click += new System.EventHandler(this.btnResetController_Click);
			//
			// lblSaveFirmware
			//
			this.lblSaveFirmware.CaptionID = 1084;
			this.lblSaveFirmware.Location = new System.Drawing.Point(564, 144);
			this.lblSaveFirmware.Name = "lblSaveFirmware";
			this.lblSaveFirmware.Size = new System.Drawing.Size(164, 28);
			this.lblSaveFirmware.TabIndex = 7;
			this.lblSaveFirmware.Text = "Save controller firmware to a file.";
			this.lblSaveFirmware.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSaveFirmware.Visible = false;
			//
			// btnSaveFirmware
			//
			this.btnSaveFirmware.CaptionID = 1284;
			this.btnSaveFirmware.Location = new System.Drawing.Point(400, 144);
			this.btnSaveFirmware.Name = "btnSaveFirmware";
			this.btnSaveFirmware.Size = new System.Drawing.Size(140, 28);
			this.btnSaveFirmware.TabIndex = 6;
			this.btnSaveFirmware.Text = "&Save Firmware...";
			this.btnSaveFirmware.UseVisualStyleBackColor = true;
			this.btnSaveFirmware.Visible = false;
			this.btnSaveFirmware.Click += new System.EventHandler(this.btnSaveFirmware_Click);
			//
			// lblLoadFirmware
			//
			this.lblLoadFirmware.CaptionID = 1072;
			this.lblLoadFirmware.Location = new System.Drawing.Point(564, 104);
			this.lblLoadFirmware.Name = "lblLoadFirmware";
			this.lblLoadFirmware.Size = new System.Drawing.Size(164, 28);
			this.lblLoadFirmware.TabIndex = 5;
			this.lblLoadFirmware.Text = "Load controller firmware from a file.";
			this.lblLoadFirmware.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblLoadFirmware.Visible = false;
			//
			// frmMaintenance
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(376, 311);
			this.Controls.Add(this.lblSaveFirmware);
			this.Controls.Add(this.gboxMaintenance);
			this.Controls.Add(this.btnSaveFirmware);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnLoadFirmware);
			this.Controls.Add(this.lblLoadFirmware);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMaintenance";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Controller Tools";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmMaintenance_HelpButtonClicked);
			this.Load += new System.EventHandler(this.frmMaintenance_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMaintenance_HelpRequested);
			this.gboxMaintenance.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Shared guard for the action handlers: when the controller reports running tasks, it
		/// shows a message and returns false, so the rest of the &amp;&amp; chain is skipped.
		/// </summary>
		private bool CheckNoTasksRunning()
		{
			if (AppMain.Controller.TasksRunning)
			{
				beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(2943));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Puts back the mode saved by SetProgramMode. It does nothing when SetProgramMode found
		/// the controller already in Program mode.
		/// </summary>
		private void RestoreOperationMode()
		{
			if (m_restoreOperationMode)
			{
				int iError = AppMain.Controller.SetOperationMode(m_prevOperationMode);

				// On failure the flag stays set, so a later call retries the switch.
				if (iError != 0)
				{
					Utils.MsgBox(String.Format(CCaptions.GetCaption(1834), iError, AppMain.Controller.GetErrorMsg(iError)), MessageBoxIcon.Error);
				}
				else
				{
					m_restoreOperationMode = false;
				}
			}
		}

		// Make sure controller is in program mode
		private bool SetProgramMode()
		{
			// If operation mode is not Program, set it to Program mode temporarily
			ecCore appMain = AppMain;
			// Every call overwrites the saved mode and clears the flag, so only the most recent
			// switch can be undone.
			CController.EOperationMode opMode = appMain.Controller.OperationMode;
			m_prevOperationMode = opMode;
			m_restoreOperationMode = false;

			// Returns true when already in Program mode, and false only when the switch itself
			// fails, after showing the error code and message.
			if (opMode != CController.EOperationMode.Program)
			{
				int iError = appMain.Controller.SetOperationMode(CController.EOperationMode.Program);

				if (iError != 0)
				{
					Utils.MsgBox(String.Format(CCaptions.GetCaption(1834), iError, AppMain.Controller.GetErrorMsg(iError)), MessageBoxIcon.Error);
				}
				else
				{
					m_restoreOperationMode = true;
				}
				return iError == 0;
			}
			return true;
		}

		private void frmMaintenance_Load(object sender, System.EventArgs e)
		{
			// Escape now runs btnClose, which closes the form.
			this.CancelButton = btnClose;

			CCaptions.LoadCaptions(this.Controls);
			this.Text = CCaptions.GetCaption(1080);

			bool bStatusEnabled;
			m_restoreOperationMode = false;

			// The pixel values below are in unscaled units, because MyPerformScaling runs after
			// this switch. Example for French: form width 440 and btnClose width 80 give
			// btnClose.Left = 440/2 - 80/2 = 180. Languages not listed keep the designer layout.
			switch (ecCore.LangID)
			{
				case LanguageID.ENGLISH:
					// An English UI gets the wider layout only when the preferred default language
					// is French.
					if (AppMain.Preferences.Language.DefaultLangID == (int)LanguageID.FRENCH)
					{
						btnBackupSystem.Width = 150;
						btnRestoreSystem.Width = 150;
						btnViewStatus.Width = 150;
						btnControllerAlarms.Width = 150;
						btnResetController.Width = 150;
						lblBackupController.Left = 190;
						lblRestoreController.Left = 190;
						lblViewStatus.Left = 190;
						lblControllerAlarms.Left = 190;
						lblResetController.Left = 190;
						gboxMaintenance.Width = 370;
						this.Width = 392;
						int nCenterX = btnClose.Width / 2;
						btnClose.Left = (this.Width / 2) - nCenterX;
					}
					break;

				case LanguageID.FRENCH:
					btnBackupSystem.Width = 180;
					btnRestoreSystem.Width = 180;
					btnViewStatus.Width = 180;
					btnControllerAlarms.Width = 180;
					btnResetController.Width = 180;
					lblBackupController.Left = 220;
					lblBackupController.Width = 188;
					lblRestoreController.Left = 220;
					lblViewStatus.Left = 220;
					lblViewStatus.Width = 188;
					lblControllerAlarms.Left = 220;
					lblControllerAlarms.Width = 188;
					lblResetController.Left = 220;
					lblResetController.Width = 188;
					gboxMaintenance.Width = 420;
					this.Width = 440;
					int nCenterXFrench = btnClose.Width / 2;
					btnClose.Left = (this.Width / 2) - nCenterXFrench;
					break;

				case LanguageID.SPANISH:
					btnBackupSystem.Width = 150;
					btnRestoreSystem.Width = 150;
					btnViewStatus.Width = 150;
					btnControllerAlarms.Width = 150;
					btnResetController.Width = 150;
					lblBackupController.Left = 190;
					lblRestoreController.Left = 190;
					lblViewStatus.Left = 190;
					lblControllerAlarms.Left = 190;
					lblResetController.Left = 190;
					gboxMaintenance.Width = 370;
					this.Width = 390;
					int nCenterXSpanish = btnClose.Width / 2;
					btnClose.Left = (this.Width / 2) - nCenterXSpanish;
					break;

				case LanguageID.GERMAN:
					int nLeft;
					// German offsets depend on ScaleFactorX being exactly 1.0: 186/158 at that
					// factor, 194/166 at any other.
					if (Utils.ScaleFactorX == 1.0f)
					{
						nLeft = 186;
					}
					else
					{
						nLeft = 194;
					}

					int nWidth;
					if (Utils.ScaleFactorX == 1.0f)
					{
						nWidth = 158;
					}
					else
					{
						nWidth = 166;
					}

					btnBackupSystem.Width = nWidth;
					btnRestoreSystem.Width = nWidth;
					btnViewStatus.Width = nWidth;
					btnControllerAlarms.Width = nWidth;
					btnResetController.Width = nWidth;
					lblBackupController.Left = nLeft;
					lblRestoreController.Left = nLeft;
					lblViewStatus.Left = nLeft;
					lblControllerAlarms.Left = nLeft;
					lblResetController.Left = nLeft;
					gboxMaintenance.Width = 378;
					this.Width = 400;
					int nCenterXGerman = btnClose.Width / 2;
					btnClose.Left = (this.Width / 2) - nCenterXGerman;
					break;
			}

			// Runs after the language-specific sizes so it scales them along with the designer
			// layout.
			Utils.MyPerformScaling(this);

			// In monitor mode, reset, restore, backup and alarms are disabled with their labels;
			// view status stays usable.
			if (AppMain.Controller.MonitorMode)
				bStatusEnabled = false;
			else
				bStatusEnabled = true;

			btnResetController.Enabled = bStatusEnabled;
			lblResetController.Enabled = btnResetController.Enabled;

			// Don't allow restore in monitor mode
			if (AppMain.Controller.MonitorMode)
				bStatusEnabled = false;
			else
				bStatusEnabled = true;

			btnRestoreSystem.Enabled = bStatusEnabled;
			lblRestoreController.Enabled = btnRestoreSystem.Enabled;

			// Don't allow backup in monitor mode
			if (AppMain.Controller.MonitorMode)
			{
				btnBackupSystem.Enabled = false;
				lblBackupController.Enabled = false;
				btnControllerAlarms.Enabled = false;
				lblControllerAlarms.Enabled = false;
			}

			// When the main form is hidden, the dialog is centered on the screen instead, and
			// OwnerHwnd, if set, is passed to SetWindowLong with index -8.
			if (AppMain.MainForm.Visible)
			{
				AppMain.CenterOnMainForm(this);
			}
			else
			{
				Utils.CenterOnScreen(this);
				if (OwnerHwnd != 0)
				{
					Utils.SetWindowLong(this.Handle.ToInt32(), -8, OwnerHwnd);
				}
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmMaintenance_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling stops the default help-button behaviour; help for the tools topic is
			// opened directly.
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.ToolsController);
		}

		private void frmMaintenance_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppMain.ShowHelp(EHelpID.ToolsController);
		}

		/// <summary>
		/// The &amp;&amp; chain stops at the first failing step: connect, no running tasks,
		/// confirmation (only an explicit No cancels), then closing the I/O monitor.
		/// </summary>
		private void btnResetController_Click(object sender, System.EventArgs e)
		{
			// Must be connected
			if (AppMain.Controller.ConnectFromGUI(true) == 0
				&& CheckNoTasksRunning()
				&& Utils.AskYesNo(CCaptions.GetCaption(1572)) != DialogResult.No
				&& AppMain.IOMonitor.Close(true, true))
			{
				// Bus scans and open tool windows are stopped before the restart. Scans are
				// started again afterwards, whether or not the restart happens.
				AppMain.FieldbusMaster.StopScan();
				// Scans are stopped and the robot, task and force windows are closed before the
				// restart; the scans restart below whether or not the restart happens.
				AppMain.LegacyForceSensing.StopScan();
				AppMain.RobotManager.Close(null, true);
				AppMain.TaskManager.Close(true);
				AppMain.ForceGuide.Close(true, false);
				// The restart and the status refresh run only when the force guide window actually
				// closed.
				if (!AppMain.ForceGuide.IsVisible())
				{
					AppMain.RestartController(true, true);
					AppMain.RunWindow.UpdateControls();
					AppMain.VisionGuide.UpdateRobotStatus();
				}
				//Un-suspend bus scan
				AppMain.FieldbusMaster.StartScan();
				AppMain.LegacyForceSensing.StartScan();
			}
		}

		/// <summary>
		/// SetProgramMode runs before the folder dialog, so each path after it, including a
		/// cancelled dialog, ends with RestoreOperationMode.
		/// </summary>
		private void btnBackupSystem_Click(object sender, System.EventArgs e)
		{
			// Must be connected
			if (AppMain.Controller.ConnectFromGUI(true) == 0 && CheckNoTasksRunning() && SetProgramMode())
			{
				System.Windows.Forms.FolderBrowserDialog dlg = new FolderBrowserDialog();
				dlg.ShowNewFolderButton = true;
				// The backup goes into a subfolder named by the controller, under the folder the
				// user picked; for a picked C:\Backups and name B1 the target is C:\Backups\B1.
				string defaultBackup = AppMain.Controller.GetDefaultBackupFolder();
				dlg.SelectedPath = ecCore.AppBackupPath;
				dlg.Description = CCaptions.GetCaption(2914);

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					beldaNor.Utils.MyDoEvents();
					beldaNor.Utils.SetCursor(Cursors.WaitCursor);

					string path = dlg.SelectedPath + "\\" + defaultBackup;
					// Does target folder exist?
					if (Directory.Exists(path))
					{
						// An existing folder is reused only if the user agrees; No ends the backup
						// and switches the mode back.
						if (Utils.AskYesNo(String.Format(CCaptions.GetCaption(1963), defaultBackup)) == DialogResult.No)
						{
							Utils.SetCursor(Cursors.Default);
							RestoreOperationMode();
							return;
						}
					}
					else
					{
						try
						{
							// Create the directory
							ecCore.CreatePath(path);
						}

						catch (Exception ex)
						{
							// A folder that cannot be created stops the backup and shows the
							// exception message.
							Utils.SetCursor(Cursors.Default);
							Utils.MsgBox(ex.Message);
							RestoreOperationMode();
							return;
						}
					}

					// Success and failure are both reported to the user.
					int iError = AppMain.Controller.BackupSystem(path);

					beldaNor.Utils.SetCursor(Cursors.Default);

					if (iError == 0)
					{
						beldaNor.Utils.MsgBox(CCaptions.GetCaption(1566));
					}
					else
					{
						beldaNor.Utils.MsgBox(String.Format(CCaptions.GetCaption(1834), iError, AppMain.Controller.GetErrorMsg(iError)));
					}
				}

				RestoreOperationMode();
			}
		}

		/// <summary>
		/// The backup folder is chosen before the options dialog, and Program mode is set only
		/// after the options are confirmed; cancelling either dialog leaves the mode unchanged.
		/// </summary>
		private void btnRestoreSystem_Click(object sender, System.EventArgs e)
		{
			// Must be connected
			if (AppMain.Controller.ConnectFromGUI(true) == 0 && CheckNoTasksRunning())
			{
				// A restore takes a folder written by Backup, which holds CurrentStatus.txt.
				string path = null;
				string name = null;
				if (!frmViewStatus.GetStatusFolder(CCaptions.GetCaption(2950), ref path, ref name))
				{
					return;
				}

				frmRestoreController dlg = new frmRestoreController(AppMain);
				if (dlg.ShowDialog() == DialogResult.OK && SetProgramMode())
				{
					beldaNor.Utils.MyDoEvents();
					beldaNor.Utils.SetCursor(Cursors.WaitCursor);

					// Each checkbox on the options dialog selects one part of the backup to
					// restore.
					int iError = AppMain.Controller.RestoreSystem(path, dlg.chkRestoreProject.Checked, dlg.chkRestoreRobot.Checked,
						dlg.chkRestoreRobotMaint.Checked, dlg.chkVisionConfig.Checked, dlg.chkSecurityConfig.Checked, dlg.chkForceIF.Checked);

					beldaNor.Utils.SetCursor(Cursors.Default);

					if (iError != 0)
					{
						beldaNor.Utils.MsgBox(String.Format(CCaptions.GetCaption(1834), iError, AppMain.Controller.GetErrorMsg(iError)));
						RestoreOperationMode();
					}
					else
					{
						// The restored settings take effect when the controller starts again.
						RestoreOperationMode();
						// The previous mode is set back first, then the controller is restarted.
						AppMain.RestartController(true, true);
					}
				}
			}
		}

		/// <summary>
		/// Opens a .sfw file from the configuration folder and imports it with ImportOS.
		/// </summary>
		private void btnLoadFirmware_Click(object sender, System.EventArgs e)
		{
			// Must be connected
			if (AppMain.Controller.ConnectFromGUI(true) == 0
				&& CheckNoTasksRunning()
				&& SetProgramMode())
			{
				beldaNor.CMyOpenFileDialog dlg = new CMyOpenFileDialog();
				dlg.Filter = string.Format(CCaptions.GetCaption(1568), "(*.sfw)|*.sfw");
				dlg.Title = CCaptions.GetCaption(1570);
				dlg.InitialDirectory = ecCore.AppConfigPath;

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					beldaNor.Utils.MyDoEvents();
					beldaNor.Utils.SetCursor(Cursors.WaitCursor);

					int iError = AppMain.Controller.ImportOS(dlg.FileName);
					// This restart runs after ImportOS whatever the result is; on success the
					// controller is restarted again after the message.
					AppMain.RestartController(true, true);

					beldaNor.Utils.SetCursor(Cursors.Default);

					if (iError == 0)
					{
						beldaNor.Utils.MsgBox(CCaptions.GetCaption(1571));
						AppMain.RestartController(true, true);
					}
					else
					{
						beldaNor.Utils.MsgBox(String.Format(CCaptions.GetCaption(1834), iError, AppMain.Controller.GetErrorMsg(iError)));
					}
				}

				RestoreOperationMode();
			}
		}

		/// <summary>
		/// Exports the firmware to the chosen .sfw file with ExportOS, reports success or the
		/// error, then switches the mode back.
		/// </summary>
		private void btnSaveFirmware_Click(object sender, System.EventArgs e)
		{
			// Must be connected
			if (AppMain.Controller.ConnectFromGUI(true) == 0
				&& CheckNoTasksRunning()
				&& SetProgramMode())
			{
				beldaNor.CMySaveFileDialog dlg = new CMySaveFileDialog();

				dlg.Filter = string.Format(CCaptions.GetCaption(1568), "(*.sfw)|*.sfw");
				dlg.Title = CCaptions.GetCaption(1635);
				dlg.InitialDirectory = ecCore.AppConfigPath;

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					beldaNor.Utils.MyDoEvents();
					beldaNor.Utils.SetCursor(Cursors.WaitCursor);

					int iError = AppMain.Controller.ExportOS(dlg.FileName);
					beldaNor.Utils.SetCursor(Cursors.Default);
					if (iError == 0)
					{
						beldaNor.Utils.MsgBox(CCaptions.GetCaption(1640));
					}
					else
					{
						beldaNor.Utils.MsgBox(String.Format(CCaptions.GetCaption(1834), iError, AppMain.Controller.GetErrorMsg(iError)));
					}
				}

				RestoreOperationMode();
			}
		}

		private void btnViewStatus_Click(object sender, System.EventArgs e)
		{
			// Viewing works while disconnected; the running-task check applies only when
			// connected.
			if (!AppMain.Controller.IsConnected || CheckNoTasksRunning())
			{
				frmViewStatus dlg = new frmViewStatus();
				dlg.AppMain = AppMain;
				String sPath = null;
				String sFileName = null;		// Just the file name, without the path
				if (frmViewStatus.GetStatusFolder(beldaNor.CCaptions.GetCaption(2950), ref sPath, ref sFileName))
				{
					beldaNor.Utils.SetCursor(Cursors.WaitCursor);
					dlg.StatusName = sFileName;
					dlg.StatusPath = sPath;
					dlg.ShowDialog();

					// Since the view status dialog might have loaded some new projects, let's reload the parser files if there's a project loaded
					CProject p = AppMain.Project;
					// Parser files are reloaded only when a project is open.
					if (p.IsOpen)
					{
						p.ReloadParserFiles();
					}
				}
			}
		}

		private void btnControllerAlarms_Click(object sender, EventArgs e)
		{
			// Requires the SysConfig right, a connection, RC71 support and a non-virtual
			// connection; otherwise it shows the matching message or nothing.
			if (AppMain.Security.UserHasRight(EUserRights.SysConfig, false))
			{
				if (AppMain.Controller.ConnectFromGUI(true) == 0)
				{
					ecCore core = AppMain;
					CController ctrl = core.Controller;
					if (!ctrl.SupportedVersions.RC71)
					{
						Utils.MsgBox(CCaptions.GetCaption(3961));
					}
					else if (ctrl.IsVirtualConnection)
					{
						Utils.MsgBox(CCaptions.GetCaption(3962));
					}
					else
					{
						// The second alarms form is used only when RC720 is supported and robot
						// maintenance data is enabled.
						if (ctrl.SupportedVersions.RC720 && ctrl.EnableRobotMaintenanceData)
							new frmControllerAlarms2(core).ShowDialog();
						else
							new frmControllerAlarms(core).ShowDialog();
					}
				}
			}
		}

		#region Dispose

		/// <summary>
		/// For explicit disposal, gx runs first and base disposal follows in finally even if gx
		/// throws.
		/// </summary>
		protected override void Dispose(bool bDisposing)
		{
			if (bDisposing)
			{
				try
				{
					gx();
				}

				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		#endregion Dispose
	}
}

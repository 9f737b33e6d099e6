/*
 * Runs a three-step wizard that copies a saved project into a new folder. The user picks the
 * source project, then names the destination and chooses its folder, then confirms. m_step holds
 * the current step, numbered 1 to 3, and the Next and Back handlers move it and select the
 * matching tab. InitStepData fills each page on entry, and UpdateNextButton decides whether Next
 * is allowed. Leaving step 1 scans the source point labels and the I/O label check, and refuses to
 * advance on failure. Export builds the destination path, optionally deletes an existing folder
 * and hands the copy to AppMain.Project.CopyProjectFiles before closing.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace beldaTo
{
	/// <summary>
	/// project export wizard
	/// </summary>
	internal class frmProjectExport : System.Windows.Forms.Form
	{
		private beldaNor.ecButton btnPrevious;
		private beldaNor.ecButton btnNext;
		private beldaNor.ecButton btnCancel;
		private beldaNor.ecButton btnExport;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabExport;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private beldaNor.ecGroupBox gboxImportFromWhere;
		private beldaNor.ecRadioButton optStatusFolder;
		private beldaNor.ecRadioButton optController;
		private beldaNor.ecRadioButton optPC;
		private beldaNor.ecLabel lblImportFromWhere;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private beldaNor.ecGroupBox gboxSelectProject;
		private beldaNor.ecProjectList projectList;
		private beldaNor.ecLabel lblProjectToImport;
		private beldaNor.ecDriveCombo cmbDrives;
		private beldaNor.ecLabel lblDrive;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private beldaNor.ecGroupBox gboxSelectFiles;
		private beldaNor.ecCheckBox chkUserErrors;
		private beldaNor.ecCheckBox chkIOLabels;
		private beldaNor.ecLabel lblSelectFiles;
		private beldaNor.ecCheckBox chkEntireProject;
		private System.Windows.Forms.CheckedListBox chkListFiles;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private beldaNor.ecGroupBox gboxSelectDest;
		private beldaNor.ecButton btnNewFolder;
		public beldaNor.ecTextBox txtProjectName;
		private beldaNor.ecLabel lblDestProjectName;
		private beldaNor.ecProjectList destProjectList;
		private beldaNor.ecLabel lblDestFolder;
		private beldaNor.ecDriveCombo cmbDestDrive;
		private beldaNor.ecLabel lblDestDrive;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private beldaNor.ecGroupBox gboxFinish;
		private beldaNor.ecLabel lblExportDest;
		private beldaNor.ecLabel lblExportDestLabel;
		private beldaNor.ecLabel lblExportProject;
		private beldaNor.ecLabel lblExportProjectLabel;
		private beldaNor.ecLabel lblReady;
		/// <summary>
		/// required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		public frmProjectExport()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose; base.Dispose runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.UltraWinTabControl.UltraTab[] ultraTabs = new Infragistics.Win.UltraWinTabControl.UltraTab[3];
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTabSelectPCProject = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTabSelectControllerFiles = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTabFinish = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxSelectProject = new beldaNor.ecGroupBox();
			this.projectList = new beldaNor.ecProjectList();
			this.lblProjectToImport = new beldaNor.ecLabel();
			this.cmbDrives = new beldaNor.ecDriveCombo();
			this.lblDrive = new beldaNor.ecLabel();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxSelectDest = new beldaNor.ecGroupBox();
			this.btnNewFolder = new beldaNor.ecButton();
			this.txtProjectName = new beldaNor.ecTextBox();
			this.lblDestProjectName = new beldaNor.ecLabel();
			this.destProjectList = new beldaNor.ecProjectList();
			this.lblDestFolder = new beldaNor.ecLabel();
			this.cmbDestDrive = new beldaNor.ecDriveCombo();
			this.lblDestDrive = new beldaNor.ecLabel();
			this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxFinish = new beldaNor.ecGroupBox();
			this.lblExportDest = new beldaNor.ecLabel();
			this.lblExportDestLabel = new beldaNor.ecLabel();
			this.lblExportProject = new beldaNor.ecLabel();
			this.lblExportProjectLabel = new beldaNor.ecLabel();
			this.lblReady = new beldaNor.ecLabel();
			this.btnPrevious = new beldaNor.ecButton();
			this.btnNext = new beldaNor.ecButton();
			this.btnCancel = new beldaNor.ecButton();
			this.btnExport = new beldaNor.ecButton();
			this.tabExport = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxImportFromWhere = new beldaNor.ecGroupBox();
			this.optStatusFolder = new beldaNor.ecRadioButton();
			this.optController = new beldaNor.ecRadioButton();
			this.optPC = new beldaNor.ecRadioButton();
			this.lblImportFromWhere = new beldaNor.ecLabel();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxSelectFiles = new beldaNor.ecGroupBox();
			this.chkUserErrors = new beldaNor.ecCheckBox();
			this.chkIOLabels = new beldaNor.ecCheckBox();
			this.lblSelectFiles = new beldaNor.ecLabel();
			this.chkEntireProject = new beldaNor.ecCheckBox();
			this.chkListFiles = new System.Windows.Forms.CheckedListBox();
			this.ultraTabPageControl2.SuspendLayout();
			this.gboxSelectProject.SuspendLayout();
			this.ultraTabPageControl4.SuspendLayout();
			this.gboxSelectDest.SuspendLayout();
			this.ultraTabPageControl5.SuspendLayout();
			this.gboxFinish.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabExport)).BeginInit();
			this.tabExport.SuspendLayout();
			this.ultraTabPageControl1.SuspendLayout();
			this.gboxImportFromWhere.SuspendLayout();
			this.ultraTabPageControl3.SuspendLayout();
			this.gboxSelectFiles.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.gboxSelectProject);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(408, 304);
			// 
			// gboxSelectProject
			// 
			this.gboxSelectProject.CaptionID = 3702;
			this.gboxSelectProject.Controls.Add(this.projectList);
			this.gboxSelectProject.Controls.Add(this.lblProjectToImport);
			this.gboxSelectProject.Controls.Add(this.cmbDrives);
			this.gboxSelectProject.Controls.Add(this.lblDrive);
			this.gboxSelectProject.Location = new System.Drawing.Point(4, 0);
			this.gboxSelectProject.Name = "gboxSelectProject";
			this.gboxSelectProject.Size = new System.Drawing.Size(400, 300);
			this.gboxSelectProject.TabIndex = 0;
			this.gboxSelectProject.TabStop = false;
			this.gboxSelectProject.Text = "Select Project To Export";
			// 
			// projectList
			// 
			this.projectList.Location = new System.Drawing.Point(112, 100);
			this.projectList.Name = "projectList";
			this.projectList.ProjectFileExtension = null;
			this.projectList.RootDir = null;
			this.projectList.Size = new System.Drawing.Size(180, 132);
			this.projectList.TabIndex = 5;
			// 
			// lblProjectToImport
			// 
			this.lblProjectToImport.AutoSize = true;
			this.lblProjectToImport.CaptionID = 3702;
			this.lblProjectToImport.Location = new System.Drawing.Point(112, 84);
			this.lblProjectToImport.Name = "lblProjectToImport";
			this.lblProjectToImport.Size = new System.Drawing.Size(125, 13);
			this.lblProjectToImport.TabIndex = 4;
			this.lblProjectToImport.Text = "&Select Project To Export:";
			// 
			// cmbDrives
			// 
			this.cmbDrives.Drive = null;
			this.cmbDrives.Location = new System.Drawing.Point(112, 56);
			this.cmbDrives.Name = "cmbDrives";
			this.cmbDrives.Size = new System.Drawing.Size(180, 22);
			this.cmbDrives.TabIndex = 3;
			// 
			// lblDrive
			// 
			this.lblDrive.AutoSize = true;
			this.lblDrive.CaptionID = 167;
			this.lblDrive.Location = new System.Drawing.Point(112, 40);
			this.lblDrive.Name = "lblDrive";
			this.lblDrive.Size = new System.Drawing.Size(68, 13);
			this.lblDrive.TabIndex = 2;
			this.lblDrive.Text = "Select Dri&ve:";
			// 
			// ultraTabPageControl4
			// 
			this.ultraTabPageControl4.Controls.Add(this.gboxSelectDest);
			this.ultraTabPageControl4.Location = new System.Drawing.Point(0, 0);
			this.ultraTabPageControl4.Name = "ultraTabPageControl4";
			this.ultraTabPageControl4.Size = new System.Drawing.Size(408, 304);
			// 
			// gboxSelectDest
			// 
			this.gboxSelectDest.CaptionID = 2953;
			this.gboxSelectDest.Controls.Add(this.btnNewFolder);
			this.gboxSelectDest.Controls.Add(this.txtProjectName);
			this.gboxSelectDest.Controls.Add(this.lblDestProjectName);
			this.gboxSelectDest.Controls.Add(this.destProjectList);
			this.gboxSelectDest.Controls.Add(this.lblDestFolder);
			this.gboxSelectDest.Controls.Add(this.cmbDestDrive);
			this.gboxSelectDest.Controls.Add(this.lblDestDrive);
			this.gboxSelectDest.Location = new System.Drawing.Point(4, 0);
			this.gboxSelectDest.Name = "gboxSelectDest";
			this.gboxSelectDest.Size = new System.Drawing.Size(400, 300);
			this.gboxSelectDest.TabIndex = 0;
			this.gboxSelectDest.TabStop = false;
			this.gboxSelectDest.Text = "Select Destination Project";
			// 
			// btnNewFolder
			// 
			this.btnNewFolder.CaptionID = 2075;
			this.btnNewFolder.Location = new System.Drawing.Point(304, 144);
			this.btnNewFolder.Name = "btnNewFolder";
			this.btnNewFolder.Size = new System.Drawing.Size(80, 24);
			this.btnNewFolder.TabIndex = 6;
			this.btnNewFolder.Text = "New &Folder...";
			this.btnNewFolder.UseVisualStyleBackColor = true;
			this.btnNewFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
			// 
			// txtProjectName
			// 
			this.txtProjectName.Location = new System.Drawing.Point(112, 56);
			this.txtProjectName.Name = "txtProjectName";
			this.txtProjectName.Size = new System.Drawing.Size(183, 20);
			this.txtProjectName.TabIndex = 1;
			// 
			// lblDestProjectName
			// 
			this.lblDestProjectName.AutoSize = true;
			this.lblDestProjectName.CaptionID = 3110;
			this.lblDestProjectName.Location = new System.Drawing.Point(112, 40);
			this.lblDestProjectName.Name = "lblDestProjectName";
			this.lblDestProjectName.Size = new System.Drawing.Size(130, 13);
			this.lblDestProjectName.TabIndex = 0;
			this.lblDestProjectName.Text = "Destination Project N&ame:";
			// 
			// destProjectList
			// 
			this.destProjectList.Location = new System.Drawing.Point(112, 144);
			this.destProjectList.Name = "destProjectList";
			this.destProjectList.ProjectFileExtension = null;
			this.destProjectList.RootDir = null;
			this.destProjectList.Size = new System.Drawing.Size(180, 132);
			this.destProjectList.TabIndex = 5;
			// 
			// lblDestFolder
			// 
			this.lblDestFolder.AutoSize = true;
			this.lblDestFolder.CaptionID = 2074;
			this.lblDestFolder.Location = new System.Drawing.Point(112, 128);
			this.lblDestFolder.Name = "lblDestFolder";
			this.lblDestFolder.Size = new System.Drawing.Size(108, 13);
			this.lblDestFolder.TabIndex = 4;
			this.lblDestFolder.Text = "&Select Project Folder:";
			// 
			// cmbDestDrive
			// 
			this.cmbDestDrive.Drive = null;
			this.cmbDestDrive.Location = new System.Drawing.Point(112, 100);
			this.cmbDestDrive.Name = "cmbDestDrive";
			this.cmbDestDrive.Size = new System.Drawing.Size(180, 22);
			this.cmbDestDrive.TabIndex = 3;
			// 
			// lblDestDrive
			// 
			this.lblDestDrive.AutoSize = true;
			this.lblDestDrive.CaptionID = 165;
			this.lblDestDrive.Location = new System.Drawing.Point(112, 84);
			this.lblDestDrive.Name = "lblDestDrive";
			this.lblDestDrive.Size = new System.Drawing.Size(91, 13);
			this.lblDestDrive.TabIndex = 2;
			this.lblDestDrive.Text = "Destination Dri&ve:";
			// 
			// ultraTabPageControl5
			// 
			this.ultraTabPageControl5.Controls.Add(this.gboxFinish);
			this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl5.Name = "ultraTabPageControl5";
			this.ultraTabPageControl5.Size = new System.Drawing.Size(408, 304);
			// 
			// gboxFinish
			// 
			this.gboxFinish.CaptionID = 3704;
			this.gboxFinish.Controls.Add(this.lblExportDest);
			this.gboxFinish.Controls.Add(this.lblExportDestLabel);
			this.gboxFinish.Controls.Add(this.lblExportProject);
			this.gboxFinish.Controls.Add(this.lblExportProjectLabel);
			this.gboxFinish.Controls.Add(this.lblReady);
			this.gboxFinish.Location = new System.Drawing.Point(4, 0);
			this.gboxFinish.Name = "gboxFinish";
			this.gboxFinish.Size = new System.Drawing.Size(400, 300);
			this.gboxFinish.TabIndex = 0;
			this.gboxFinish.TabStop = false;
			this.gboxFinish.Text = "Export";
			// 
			// lblExportDest
			// 
			this.lblExportDest.AutoEllipsis = true;
			this.lblExportDest.Location = new System.Drawing.Point(172, 120);
			this.lblExportDest.Name = "lblExportDest";
			this.lblExportDest.Size = new System.Drawing.Size(216, 16);
			this.lblExportDest.TabIndex = 5;
			this.lblExportDest.Text = "project";
			// 
			// lblExportDestLabel
			// 
			this.lblExportDestLabel.AutoSize = true;
			this.lblExportDestLabel.CaptionID = 2819;
			this.lblExportDestLabel.Location = new System.Drawing.Point(68, 120);
			this.lblExportDestLabel.Name = "lblExportDestLabel";
			this.lblExportDestLabel.Size = new System.Drawing.Size(99, 13);
			this.lblExportDestLabel.TabIndex = 4;
			this.lblExportDestLabel.Text = "Destination Project:";
			// 
			// lblExportProject
			// 
			this.lblExportProject.AutoEllipsis = true;
			this.lblExportProject.Location = new System.Drawing.Point(172, 88);
			this.lblExportProject.Name = "lblExportProject";
			this.lblExportProject.Size = new System.Drawing.Size(216, 16);
			this.lblExportProject.TabIndex = 3;
			this.lblExportProject.Text = "project";
			// 
			// lblExportProjectLabel
			// 
			this.lblExportProjectLabel.AutoSize = true;
			this.lblExportProjectLabel.CaptionID = 3705;
			this.lblExportProjectLabel.Location = new System.Drawing.Point(68, 88);
			this.lblExportProjectLabel.Name = "lblExportProjectLabel";
			this.lblExportProjectLabel.Size = new System.Drawing.Size(76, 13);
			this.lblExportProjectLabel.TabIndex = 2;
			this.lblExportProjectLabel.Text = "Export Project:";
			// 
			// lblReady
			// 
			this.lblReady.AutoSize = true;
			this.lblReady.CaptionID = 3706;
			this.lblReady.Location = new System.Drawing.Point(132, 224);
			this.lblReady.Name = "lblReady";
			this.lblReady.Size = new System.Drawing.Size(117, 39);
			this.lblReady.TabIndex = 7;
			this.lblReady.Text = "Ready to export project\r\n\r\nClick Export to start";
			// 
			// btnPrevious
			// 
			this.btnPrevious.CaptionID = 853;
			this.btnPrevious.Enabled = false;
			this.btnPrevious.Location = new System.Drawing.Point(136, 312);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(80, 24);
			this.btnPrevious.TabIndex = 9;
			this.btnPrevious.Text = "< &Back";
			this.btnPrevious.UseVisualStyleBackColor = true;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnNext
			// 
			this.btnNext.CaptionID = 854;
			this.btnNext.Location = new System.Drawing.Point(232, 312);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 24);
			this.btnNext.TabIndex = 8;
			this.btnNext.Text = "&Next >";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(40, 312);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnExport
			// 
			this.btnExport.CaptionID = 3703;
			this.btnExport.CausesValidation = false;
			this.btnExport.Enabled = false;
			this.btnExport.Location = new System.Drawing.Point(328, 312);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(80, 24);
			this.btnExport.TabIndex = 6;
			this.btnExport.Text = "Export";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// tabExport
			// 
			this.tabExport.Controls.Add(this.ultraTabSharedControlsPage1);
			this.tabExport.Controls.Add(this.ultraTabPageControl2);
			this.tabExport.Controls.Add(this.ultraTabPageControl4);
			this.tabExport.Controls.Add(this.ultraTabPageControl5);
			this.tabExport.Location = new System.Drawing.Point(4, 4);
			this.tabExport.Name = "tabExport";
			this.tabExport.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.tabExport.Size = new System.Drawing.Size(408, 304);
			this.tabExport.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
			this.tabExport.TabIndex = 10;
			ultraTabSelectPCProject.Key = "SelectPCProject";
			ultraTabSelectPCProject.TabPage = this.ultraTabPageControl2;
			ultraTabSelectPCProject.Text = "Select PC Project";
			ultraTabSelectControllerFiles.Key = "SelectControllerFiles";
			ultraTabSelectControllerFiles.TabPage = this.ultraTabPageControl4;
			ultraTabSelectControllerFiles.Text = "Select Controller Files";
			ultraTabFinish.Key = "Finish";
			ultraTabFinish.TabPage = this.ultraTabPageControl5;
			ultraTabFinish.Text = "Finish";
			ultraTabs[0] = ultraTabSelectPCProject;
			ultraTabs[1] = ultraTabSelectControllerFiles;
			ultraTabs[2] = ultraTabFinish;
			this.tabExport.Tabs.AddRange(ultraTabs);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(408, 304);
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.gboxImportFromWhere);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(408, 304);
			// 
			// gboxImportFromWhere
			// 
			this.gboxImportFromWhere.CaptionID = 1796;
			this.gboxImportFromWhere.Controls.Add(this.optStatusFolder);
			this.gboxImportFromWhere.Controls.Add(this.optController);
			this.gboxImportFromWhere.Controls.Add(this.optPC);
			this.gboxImportFromWhere.Controls.Add(this.lblImportFromWhere);
			this.gboxImportFromWhere.Location = new System.Drawing.Point(4, 0);
			this.gboxImportFromWhere.Name = "gboxImportFromWhere";
			this.gboxImportFromWhere.Size = new System.Drawing.Size(400, 300);
			this.gboxImportFromWhere.TabIndex = 0;
			this.gboxImportFromWhere.TabStop = false;
			this.gboxImportFromWhere.Text = "Select Import Location";
			// 
			// optStatusFolder
			// 
			this.optStatusFolder.AutoSize = true;
			this.optStatusFolder.CaptionID = 3038;
			this.optStatusFolder.Location = new System.Drawing.Point(164, 180);
			this.optStatusFolder.Name = "optStatusFolder";
			this.optStatusFolder.Size = new System.Drawing.Size(134, 17);
			this.optStatusFolder.TabIndex = 3;
			this.optStatusFolder.TabStop = true;
			this.optStatusFolder.Text = "Controller &Status Folder";
			this.optStatusFolder.UseVisualStyleBackColor = true;
			// 
			// optController
			// 
			this.optController.AutoSize = true;
			this.optController.CaptionID = 1799;
			this.optController.Location = new System.Drawing.Point(164, 148);
			this.optController.Name = "optController";
			this.optController.Size = new System.Drawing.Size(69, 17);
			this.optController.TabIndex = 2;
			this.optController.TabStop = true;
			this.optController.Text = "&Controller";
			this.optController.UseVisualStyleBackColor = true;
			// 
			// optPC
			// 
			this.optPC.AutoSize = true;
			this.optPC.CaptionID = 1798;
			this.optPC.Location = new System.Drawing.Point(164, 116);
			this.optPC.Name = "optPC";
			this.optPC.Size = new System.Drawing.Size(39, 17);
			this.optPC.TabIndex = 1;
			this.optPC.TabStop = true;
			this.optPC.Text = "&PC";
			this.optPC.UseVisualStyleBackColor = true;
			// 
			// lblImportFromWhere
			// 
			this.lblImportFromWhere.AutoSize = true;
			this.lblImportFromWhere.CaptionID = 1797;
			this.lblImportFromWhere.Location = new System.Drawing.Point(116, 88);
			this.lblImportFromWhere.Name = "lblImportFromWhere";
			this.lblImportFromWhere.Size = new System.Drawing.Size(132, 13);
			this.lblImportFromWhere.TabIndex = 0;
			this.lblImportFromWhere.Text = "Import project from where?";
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.gboxSelectFiles);
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(408, 304);
			// 
			// gboxSelectFiles
			// 
			this.gboxSelectFiles.CaptionID = 1841;
			this.gboxSelectFiles.Controls.Add(this.chkUserErrors);
			this.gboxSelectFiles.Controls.Add(this.chkIOLabels);
			this.gboxSelectFiles.Controls.Add(this.lblSelectFiles);
			this.gboxSelectFiles.Controls.Add(this.chkEntireProject);
			this.gboxSelectFiles.Controls.Add(this.chkListFiles);
			this.gboxSelectFiles.Location = new System.Drawing.Point(4, 0);
			this.gboxSelectFiles.Name = "gboxSelectFiles";
			this.gboxSelectFiles.Size = new System.Drawing.Size(400, 300);
			this.gboxSelectFiles.TabIndex = 0;
			this.gboxSelectFiles.TabStop = false;
			this.gboxSelectFiles.Text = "Select Files";
			// 
			// chkUserErrors
			// 
			this.chkUserErrors.AutoSize = true;
			this.chkUserErrors.CaptionID = 1864;
			this.chkUserErrors.IgnoreChange = false;
			this.chkUserErrors.Location = new System.Drawing.Point(100, 268);
			this.chkUserErrors.Name = "chkUserErrors";
			this.chkUserErrors.Size = new System.Drawing.Size(107, 17);
			this.chkUserErrors.TabIndex = 4;
			this.chkUserErrors.Text = "User Error Labels";
			this.chkUserErrors.UseVisualStyleBackColor = true;
			// 
			// chkIOLabels
			// 
			this.chkIOLabels.AutoSize = true;
			this.chkIOLabels.CaptionID = 1863;
			this.chkIOLabels.IgnoreChange = false;
			this.chkIOLabels.Location = new System.Drawing.Point(100, 240);
			this.chkIOLabels.Name = "chkIOLabels";
			this.chkIOLabels.Size = new System.Drawing.Size(76, 17);
			this.chkIOLabels.TabIndex = 3;
			this.chkIOLabels.Text = "I/O Labels";
			this.chkIOLabels.UseVisualStyleBackColor = true;
			// 
			// lblSelectFiles
			// 
			this.lblSelectFiles.AutoSize = true;
			this.lblSelectFiles.CaptionID = 1847;
			this.lblSelectFiles.Location = new System.Drawing.Point(100, 68);
			this.lblSelectFiles.Name = "lblSelectFiles";
			this.lblSelectFiles.Size = new System.Drawing.Size(64, 13);
			this.lblSelectFiles.TabIndex = 1;
			this.lblSelectFiles.Text = "Select Files:";
			// 
			// chkEntireProject
			// 
			this.chkEntireProject.AutoSize = true;
			this.chkEntireProject.CaptionID = 1801;
			this.chkEntireProject.IgnoreChange = false;
			this.chkEntireProject.Location = new System.Drawing.Point(104, 40);
			this.chkEntireProject.Name = "chkEntireProject";
			this.chkEntireProject.Size = new System.Drawing.Size(89, 17);
			this.chkEntireProject.TabIndex = 0;
			this.chkEntireProject.Text = "Entire Project";
			this.chkEntireProject.UseVisualStyleBackColor = true;
			// 
			// chkListFiles
			// 
			this.chkListFiles.CheckOnClick = true;
			this.chkListFiles.FormattingEnabled = true;
			this.chkListFiles.Location = new System.Drawing.Point(100, 84);
			this.chkListFiles.Name = "chkListFiles";
			this.chkListFiles.Size = new System.Drawing.Size(204, 139);
			this.chkListFiles.TabIndex = 2;
			// 
			// frmProjectExport
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(418, 343);
			this.Controls.Add(this.tabExport);
			this.Controls.Add(this.btnPrevious);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnExport);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProjectExport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Export Project Wizard";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmProjectExport_HelpButtonClicked);
			this.Load += new System.EventHandler(this.frmProjectExport_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmProjectExport_HelpRequested);
			this.ultraTabPageControl2.ResumeLayout(false);
			this.gboxSelectProject.ResumeLayout(false);
			this.gboxSelectProject.PerformLayout();
			this.ultraTabPageControl4.ResumeLayout(false);
			this.gboxSelectDest.ResumeLayout(false);
			this.gboxSelectDest.PerformLayout();
			this.ultraTabPageControl5.ResumeLayout(false);
			this.gboxFinish.ResumeLayout(false);
			this.gboxFinish.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabExport)).EndInit();
			this.tabExport.ResumeLayout(false);
			this.ultraTabPageControl1.ResumeLayout(false);
			this.gboxImportFromWhere.ResumeLayout(false);
			this.gboxImportFromWhere.PerformLayout();
			this.ultraTabPageControl3.ResumeLayout(false);
			this.gboxSelectFiles.ResumeLayout(false);
			this.gboxSelectFiles.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Must be assigned by the caller before the form loads, because Load, both help handlers
		/// and Export dereference it.
		/// </summary>
		public ecCore AppMain;

		/// <summary>
		/// Assigned in the static constructor. The values double as 1-based tab positions, so
		/// Tabs[step - 1] is that step's page.
		/// </summary>
		private static int STEP_SOURCEPROJECT;
		private static int STEP_DESTPROJECT;
		private static int STEP_FINISH;

		private string m_currAppDir;
		private string m_currDrive;
		private string m_currDestDrive;
		/// <summary>
		/// True while Load wires the form. Both drive handlers and UpdateNextButton do nothing
		/// while it is set.
		/// </summary>
		private bool m_loading;
		/// <summary>
		/// Captured when step 1 is left. It seeds the destination name in step 2 and is passed to
		/// the copy as the source project name.
		/// </summary>
		private string m_srcProjectName;
		/// <summary>
		/// Current step, from 1 to 3.
		/// </summary>
		private int m_step;

		private void InitStepData()
		{
			// Step 1 needs no setup; steps 2 and 3 fill their pages from state gathered earlier.
			switch (m_step)
			{
				case 2:
					// Overwrites any name set by projectList_Click with the source project name
					// each time step 2 is entered.
					txtProjectName.Text = m_srcProjectName;
					break;
				// Example: with folder D:\Work selected in the destination list and name Cell1,
				// the summary reads D:\Work\Cell1; with a project selected, its ParentPath is used
				// instead of Path.
				case 3:
					lblExportProject.Text = projectList.Path;
					if (destProjectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder)
					{
						lblExportDest.Text = (destProjectList.Path + "\\") + txtProjectName.Text;
					}
					else
					{
						lblExportDest.Text = (destProjectList.ParentPath + "\\") + txtProjectName.Text;
					}
					break;
			}
		}

		/// <summary>
		/// Only steps 1 and 2 can enable Next, so it is always disabled on the finish step. Step 1
		/// needs SelectionType 2 on the source list, and step 2 needs a non-empty name.
		/// </summary>
		private void UpdateNextButton()
		{
			bool enabled;

			enabled = false;
			// While loading, Next keeps its designer state rather than being forced off.
			if (!m_loading)
			{
				switch (m_step)
				{
					case 1:
						if (projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ProjectFolder) enabled = true;
						break;
					case 2:
						if (txtProjectName.Text != "") enabled = true;
						break;
				}
				btnNext.Enabled = enabled;
			}
		}

		private void frmProjectExport_Load(object sender, System.EventArgs e)
		{
			// Suppresses the drive handlers while captions load and handlers are attached.
			m_loading = true;
			beldaNor.CCaptions.LoadCaptions(Controls);
			// Enter triggers Export, which stays disabled until the finish step is reached.
			AcceptButton = btnExport;
			CancelButton = btnCancel;
			Text = beldaNor.CCaptions.GetCaption(2788);
			projectList.Click += new beldaNor.ecProjectList.ClickEventHandler(this.projectList_Click);
			projectList.DoubleClick += new beldaNor.ecProjectList.DoubleClickEventHandler(this.projectList_DoubleClick);
			cmbDrives.SelectionChanged += new beldaNor.ecDriveCombo.SelectionChangedEventHandler(this.cmbDrives_SelectionChanged);
			destProjectList.Click += new beldaNor.ecProjectList.ClickEventHandler(this.destProjectList_Click);
			cmbDestDrive.SelectionChanged += new beldaNor.ecDriveCombo.SelectionChangedEventHandler(this.cmbDestDrive_SelectionChanged);

			gboxSelectDest.Text=beldaNor.CCaptions.GetCaption(2953)+" (MIVOLIX RC+ 6.0)";  

			beldaNor.Utils.MyPerformScaling(this);
			AppMain.CenterOnMainForm(this);

			// Source and destination both start on the application drive.
			m_currDrive = beldaTo.ecCore.AppDrive;
			m_currDestDrive = beldaTo.ecCore.AppDrive;
			destProjectList.ProjectFileExtension = "sprj";
			m_currAppDir = beldaTo.ecCore.AppDir;
			projectList.ProjectFileExtension = "sprj";
			projectList.RootDir = m_currDrive + m_currAppDir;
			// m_loading is cleared before the drive assignments so that any SelectionChanged they
			// raise is handled. destProjectList.RootDir is set only in
			// cmbDestDrive_SelectionChanged.
			m_loading = false;
			cmbDrives.Drive = m_currDrive;
			cmbDestDrive.Drive = m_currDestDrive;
			m_step = STEP_SOURCEPROJECT;
			// Next is enabled here only if the source list already reports a ProjectFolder
			// selection.
			UpdateNextButton();
		}

		private void frmProjectExport_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling stops the default help-button behaviour, so help opens directly.
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.ProjectExport);
		}

		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			switch (m_step)
			{
				default:
					// From step 3 this returns to step 2 without calling InitStepData, so the name
					// shown there is kept.
					m_step--;
					break;
				case 2:
					m_step = STEP_SOURCEPROJECT;
					break;
			}
			// Same 1-based step to 0-based tab mapping as in btnNext_Click.
			tabExport.SelectedTab = tabExport.Tabs[m_step - 1];
			// Every earlier step was already passed through Next, so Next is enabled directly.
			btnNext.Enabled = true;
			// Back is disabled only on the first step. Export is re-enabled only by reaching
			// STEP_FINISH through Next.
			if (m_step == STEP_SOURCEPROJECT) btnPrevious.Enabled = false;
			btnExport.Enabled = false;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			string destProjectFolder;
			string newProjectName;
			string srcProjectFolder;
			
			// The name from step 2 becomes both the new folder name and the new project name.
			newProjectName = txtProjectName.Text;
			// SelectionType 1 places the new project under the selected Path; any other selection
			// places it beside the selected project, under ParentPath. InitStepData builds the
			// summary the same way, and the two must stay in step.
			if (destProjectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder)
			{
				destProjectFolder = destProjectList.Path + "\\" + newProjectName;
			}
			else
			{
				destProjectFolder = destProjectList.ParentPath + "\\" + newProjectName;
			}
			// An existing destination folder is deleted recursively before the copy. Answering No
			// returns with the wizard still open and all buttons unchanged.
			if (Directory.Exists(destProjectFolder))
			{
				if (beldaNor.Utils.AskYesNo(beldaNor.CCaptions.GetCaption(971)) == DialogResult.No) return;
				Directory.Delete(destProjectFolder, true);
			}
			// All buttons are disabled so the wizard cannot move, export twice or close while the
			// copy call runs.
			beldaNor.Utils.SetCursor(Cursors.WaitCursor);
			btnExport.Enabled = false;
			btnNext.Enabled = false;
			btnPrevious.Enabled = false;
			btnCancel.Enabled = false;
			// The source folder is read from projectList again at export time, while the source
			// name was captured when step 1 was left.
			srcProjectFolder = projectList.Path;
			AppMain.Project.CopyProjectFiles(srcProjectFolder, m_srcProjectName, destProjectFolder, newProjectName, false);
			// The form closes before the cursor is reset, so a failing copy leaves the wait cursor
			// and all buttons disabled.
			Close();
			beldaNor.Utils.SetCursor(Cursors.Default);
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			int pointFileCount;
			int i;
			int pointCount;
			int j;
			beldaNor.CWBCommon envProjectFile;
			beldaNor.CWBCommon envPointFile;
			beldaNor.CRobotPoint point;
			string projectFile;
			bool errPoint;
			int error;
			string section;
			CProject project;
			string pointFile = null;

			errPoint = false;
			// Only step 1 does work on leaving; from step 2, Next simply advances to the finish
			// step.
			switch (m_step)
			{
				case 1:
					beldaNor.Utils.SetCursor(Cursors.WaitCursor);
					envProjectFile = new beldaNor.CWBCommon();
					envPointFile = new beldaNor.CWBCommon();
					point = new beldaNor.CRobotPoint();
					// Example: Path C:\Proj with ProjectName Cell1 gives C:\Proj\Cell1.sprj.
					projectFile = projectList.Path + "\\" + projectList.ProjectName + ".sprj";
					// If the project file cannot be opened, no check runs and the wizard still
					// advances.
					if (envProjectFile.EnvOpenFile(projectFile))
					{
						// A missing count reads as 0, so no point files are checked.
						pointFileCount = envProjectFile.EnvGetValue("PointFileCount", 0);
						for (i = 1; i <= pointFileCount; i++)
						{
							// For i = 2 the key read is PointFile2/Name, a file name joined to the
							// project folder below.
							section = "PointFile" + i + "/";
							envProjectFile.EnvGetValue(section + "Name", "", ref pointFile);
							// projectFile is reused to hold each point file path.
							projectFile = projectList.Path + "\\" + pointFile;
							// A point file that cannot be opened is skipped without an error.
							if (envPointFile.EnvOpenFile(projectFile))
							{
								pointCount = envPointFile.EnvGetValue("NumberOfPoints", 0);
								for (j = 1; j <= pointCount; j++)
								{
									// Points are read by 1-based index into the same CRobotPoint
									// instance, one after another.
									point.Read(envPointFile, j);
									// The limit is in bytes, not characters, so a label under 16
									// characters can still fail if it has multi-byte characters.
									// The first long label ends the scan of all point files.
									if (beldaNor.Utils.GetNumOfBytesInString(point.Label) > 16)
									{
										// Example: a 17-byte label sets errPoint, while a label of
										// exactly 16 bytes passes.
										errPoint = true;
										break;
									}
								}
								// Each point file is closed before the outer break, so no point
								// file stays open when the scan stops early.
								envPointFile.EnvCloseFile();
								if (errPoint) break;
							}
						}
						envProjectFile.EnvCloseFile();
						// The I/O labels are checked only after every point label has passed,
						// using a fresh CProject pointed at the source folder.
						if (!errPoint)
						{
							error = 0;
							project = new CProject(AppMain, false);
							project.ProjectDir = beldaNor.Utils.AppendBackslash(projectList.Path);
							project.LoadIOLabels(ref error);
							// LoadIOLabels reports through error. Any value above 16 blocks the
							// step with the same message as a long point label.
							if (error > 16)
							{
								beldaNor.Utils.SetCursor(Cursors.Default);
								beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(388), MessageBoxButtons.OK, MessageBoxIcon.Hand);
								return;
							}
						}
						else
						{
							beldaNor.Utils.SetCursor(Cursors.Default);
							beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(388), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							return;
						}
					}
					beldaNor.Utils.SetCursor(Cursors.Default);
					// Captured only after the checks pass, so a blocked step leaves the previous
					// name untouched.
					m_srcProjectName = projectList.ProjectName;
					m_step = STEP_DESTPROJECT;
					break;
				default:
					m_step++;
					break;
			}

			// Steps are numbered from 1 (see the static constructor) but tabs from 0. So step 2
			// selects Tabs[1], "SelectControllerFiles", which is the destination page.
			tabExport.SelectedTab = tabExport.Tabs[m_step - 1];
			// Back is enabled on every step after the first.
			btnPrevious.Enabled = true;
			InitStepData();
			UpdateNextButton();
			// Export is enabled only on the finish step, where UpdateNextButton has just disabled
			// Next.
			if (m_step == STEP_FINISH) btnExport.Enabled = true;
		}

		private void cmbDestDrive_SelectionChanged()
		{
			string drv;

			if (!m_loading)
			{
				drv = cmbDestDrive.Drive;
				// The drive is recorded, but only the RootDir change affects the list.
				m_currDestDrive = drv;
				// The destination root is always the 6.0 folder on the chosen drive. The source
				// root uses m_currAppDir instead.
				destProjectList.RootDir = drv + "\\MivolixRC60";
			}
		}

		private void destProjectList_Click(object sender, System.EventArgs e)
		{
			// New Folder is enabled only while a folder, not a project, is selected in the
			// destination list.
			if (destProjectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder)
			{
				btnNewFolder.Enabled = true;
			}
			else
			{
				btnNewFolder.Enabled = false;
				// Choosing an existing project fills in its name, so Export will find that folder
				// and ask before deleting it.
				txtProjectName.Text = destProjectList.ProjectName;
			}
			UpdateNextButton();
		}
 
		private void projectList_Click(object sender, System.EventArgs e)
		{
			if (projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ProjectFolder)
			{
				txtProjectName.Text = projectList.ProjectName;
			}
			// Re-evaluates Next; on step 1 this is where Next first becomes enabled.
			UpdateNextButton();
		}

		private void projectList_DoubleClick(string param0)
		{

		}

		private void cmbDrives_SelectionChanged()
		{
			string drv;

			if (!m_loading)
			{
				drv = cmbDrives.Drive;
				m_currDrive = drv;
				// m_currAppDir is appended to the drive as it stands, with no separator added,
				// unlike the destination root.
				projectList.RootDir = drv + m_currAppDir;
			}
		}

		private void btnNewFolder_Click(object sender, System.EventArgs e)
		{
			beldaTo.frmNewFolder form;

			form = new beldaTo.frmNewFolder();
			form.ShowDialog();
			// The folder is added only when the dialog returns OK; a cancelled dialog changes
			// nothing.
			if (form.DialogResult == DialogResult.OK)
			{
				destProjectList.AddFolder(form.NewFolder);
			}
		}

		private void frmProjectExport_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// F1 opens the same help topic as the title-bar help button.
			AppMain.ShowHelp(EHelpID.ProjectExport);
		}

		/// <summary>
		/// Step numbers must match the order of the tabs in InitializeComponent.
		/// </summary>
		static frmProjectExport()
		{
			STEP_FINISH = 3;
			STEP_DESTPROJECT = 2;
			STEP_SOURCEPROJECT = 1;
		}
	}
}

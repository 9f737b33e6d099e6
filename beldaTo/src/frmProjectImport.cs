/*
 * A five-step wizard form that chooses a source project (a PC project folder, the project on a
 * connected controller, or a controller status folder), lets the user choose files and a
 * destination, and holds the routines that convert older project formats into .sprj projects.
 * Navigation runs through btnNext_Click and btnPrevious_Click: each moves m_step, shows tab m_step
 * - 1, then btnNext_Click calls InitStepData to fill the new page and UpdateNextButton to gate the
 * Next button. The converters read line-based project files section by section, write settings
 * through CWBCommon env files, and rewrite program source statement by statement using ParseLine
 * and ReplaceText. For the type-3 format, ReadSpelForWinVarLib must fill m_varLib before
 * TranslateSpelForWinProgram runs, because that translator writes the list into its output and
 * then clears it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using WBProxy70Lib;
using beldaNor;

namespace beldaTo
{
	/// <summary>
	/// Summary description for frmProjectImport.
	/// </summary>
	internal partial class frmProjectImport : System.Windows.Forms.Form
	{
		private beldaNor.ecComboBox cmbProjectType;
		private beldaNor.ecLabel lblProjectType;
		private beldaNor.ecDriveCombo cmbDrives;
		private beldaNor.ecLabel lblDrive;
		private beldaNor.ecProjectList projectList;
		private beldaNor.ecLabel lblProjectToImport;
		private beldaNor.ecButton btnImport;
		private beldaNor.ecLabel lblImportSource;
		private beldaNor.ecLabel lblImportSourceLabel;
		private beldaNor.ecLabel lblImportProject;
		private beldaNor.ecLabel lblImportProjectLabel;
		private beldaNor.ecLabel lblImportDest;
		private beldaNor.ecLabel lblImportDestLabel;
		private beldaNor.ecRadioButton optStatusFolder;
		private beldaNor.ecButton btnCancel;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabImport;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private beldaNor.ecGroupBox gboxImportFromWhere;
		private beldaNor.ecLabel lblImportFromWhere;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private beldaNor.ecGroupBox gboxSelectProject;
		private beldaNor.ecButton btnNext;
		private beldaNor.ecButton btnPrevious;
		private beldaNor.ecRadioButton optController;
		private beldaNor.ecRadioButton optPC;
		private beldaNor.ecButton ecButton1;
		private beldaNor.ecGroupBox gboxSelectFiles;
		/// <summary>
		/// Filled in InitStepData for step 3 with the program, include and point file names read
		/// from the source .sprj file, in that order; its ItemCheck handler keeps
		/// m_chkListFilesHasChecks current.
		/// </summary>
		private System.Windows.Forms.CheckedListBox chkListFiles;
		private beldaNor.ecGroupBox gboxSelectDest;
		private beldaNor.ecProjectList destProjectList;
		private beldaNor.ecLabel lblDestFolder;
		private beldaNor.ecDriveCombo cmbDestDrive;
		private beldaNor.ecLabel lblDestDrive;
		private beldaNor.ecLabel lblSelectFiles;
		private beldaNor.ecCheckBox chkEntireProject;
		/// <summary>
		/// Public so code outside the form can read the chosen destination name; the KeyPress
		/// handler limits typed input to letters, digits, underscore and backspace.
		/// </summary>
		public beldaNor.ecTextBox txtProjectName;
		private beldaNor.ecLabel lblDestProjectName;
		private beldaNor.ecButton btnNewFolder;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private beldaNor.ecGroupBox gboxFinish;
		private beldaNor.ecLabel lblReady;
		private beldaNor.ecCheckBox chkOpenAfter;
		private beldaNor.ecCheckBox chkUserErrors;
		private beldaNor.ecCheckBox chkIOLabels;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
        /// <summary>
        /// Must be assigned before the form is shown: frmProjectImport_Load calls
        /// AppMain.CenterOnMainForm, and the controller, help and import paths all go through it.
        /// </summary>
        public ecCore AppMain = null;
        /// <summary>
        /// One variable: its name, its declared type text, and a count that the second pass of
        /// TranslateSpelForWinProgram raises each time the name appears as a token in a
        /// non-declaration statement. Also used for the entries read from a .var file into
        /// m_varLib.
        /// </summary>
        public class SVar
        {
            public string Name;
            public string DataType;
            public int UsageCount;

            /// <summary>
            /// UsageCount starts at zero; DataType stays null until the caller sets it, as
            /// ReadSpelForWinVarLib does and the declaration pass does not.
            /// </summary>
            public SVar(string name)
            {
                Name = name;
                UsageCount = 0;
            }
        }

        /// <summary>
        /// One declaration statement found while translating a program: its exact source text, the
        /// function it sits in (null before any FUNCTION), the names it declares, and HasModVar,
        /// which is set once any of those names is used inside a different function. Declarations
        /// with HasModVar are left out of the body and written near the top of the output file.
        /// </summary>
        public class CVarDeclare
        {
            public string SourceLine;
            public string FuncName;
            public List<SVar> Vars;
            public bool HasModVar;

            public CVarDeclare()
            {
                Vars = new List<SVar>();
            }
        }

        /// <summary>
        /// Step numbers are 1-based and double as tab positions, since the tab shown is
        /// tabImport.Tabs[m_step - 1]. btnNext_Click moves from step 1 or 2 straight to step 4, and
        /// from any other step to the next number.
        /// </summary>
        static int STEP_SELECTSOURCE = 1;
        static int STEP_PCSOURCEPROJECT = 2;
        static int STEP_SELECTFILES = 3;
        static int STEP_PCDESTPROJECT = 4;
        static int STEP_FINISH = 5;
        /// <summary>
        /// Folder appended to the source drive to form projectList.RootDir; set per project type in
        /// cmbProjectType_SelectedIndexChanged, and used again whenever the source drive changes.
        /// </summary>
        string m_currAppDir; //Project folder
        /// <summary>
        /// Drive strings taken from the two drive combos; both start as ecCore.AppDrive in
        /// frmProjectImport_Load.
        /// </summary>
        string m_currDrive;
        string m_currDestDrive;
        /// <summary>
        /// True while at least one entry of chkListFiles is checked. It is kept by
        /// chkListFiles_ItemCheck because ItemCheck is raised before CheckedItems reflects the new
        /// state, so the list itself cannot be asked at that moment.
        /// </summary>
        bool m_chkListFilesHasChecks;
        /// <summary>
        /// True only during the first part of frmProjectImport_Load, so the drive handlers and
        /// UpdateNextButton do nothing while controls and list items are being set up.
        /// </summary>
        bool m_loading;
        //Data that is initialized at each new step
        string m_srcProjectName; //Source project name
        /// <summary>
        /// Holds the Value of the chosen project-type item (1 to 5); ImportMivolixRC60IOLabels acts
        /// only when it is 4.
        /// </summary>
        int m_srcProjectType; //Project type (as per CRProject format types)
        /// <summary>
        /// Set by frmViewStatus.GetStatusFolder when the status-folder source is used;
        /// CurrentStatus.txt and the .prg files are read from it.
        /// </summary>
        string m_statusFolder; //Source controller status folder
        int m_step; //Current step #
        /// <summary>
        /// Rebuilt by each ReadSpelForWinVarLib call and emptied by TranslateSpelForWinProgram
        /// after it writes the entries out.
        /// </summary>
        List<SVar> m_varLib; //For SPEL+ For Windows projects

		public frmProjectImport()
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            gboxImportFromWhere = new beldaNor.ecGroupBox();
            optStatusFolder = new beldaNor.ecRadioButton();
            optController = new beldaNor.ecRadioButton();
            optPC = new beldaNor.ecRadioButton();
            lblImportFromWhere = new beldaNor.ecLabel();
            ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            gboxSelectProject = new beldaNor.ecGroupBox();
            projectList = new beldaNor.ecProjectList();
            lblProjectType = new beldaNor.ecLabel();
            lblProjectToImport = new beldaNor.ecLabel();
            cmbProjectType = new beldaNor.ecComboBox();
            cmbDrives = new beldaNor.ecDriveCombo();
            lblDrive = new beldaNor.ecLabel();
            ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            gboxSelectFiles = new beldaNor.ecGroupBox();
            chkUserErrors = new beldaNor.ecCheckBox();
            chkIOLabels = new beldaNor.ecCheckBox();
            lblSelectFiles = new beldaNor.ecLabel();
            chkEntireProject = new beldaNor.ecCheckBox();
            chkListFiles = new System.Windows.Forms.CheckedListBox();
            ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            gboxSelectDest = new beldaNor.ecGroupBox();
            btnNewFolder = new beldaNor.ecButton();
            txtProjectName = new beldaNor.ecTextBox();
            lblDestProjectName = new beldaNor.ecLabel();
            destProjectList = new beldaNor.ecProjectList();
            lblDestFolder = new beldaNor.ecLabel();
            cmbDestDrive = new beldaNor.ecDriveCombo();
            lblDestDrive = new beldaNor.ecLabel();
            ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            gboxFinish = new beldaNor.ecGroupBox();
            lblImportDest = new beldaNor.ecLabel();
            lblImportDestLabel = new beldaNor.ecLabel();
            lblImportProject = new beldaNor.ecLabel();
            lblImportProjectLabel = new beldaNor.ecLabel();
            lblImportSource = new beldaNor.ecLabel();
            lblImportSourceLabel = new beldaNor.ecLabel();
            lblReady = new beldaNor.ecLabel();
            chkOpenAfter = new beldaNor.ecCheckBox();
            btnImport = new beldaNor.ecButton();
            btnCancel = new beldaNor.ecButton();
            tabImport = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            btnNext = new beldaNor.ecButton();
            btnPrevious = new beldaNor.ecButton();
            ultraTabPageControl1.SuspendLayout();
            gboxImportFromWhere.SuspendLayout();
            ultraTabPageControl2.SuspendLayout();
            gboxSelectProject.SuspendLayout();
            ultraTabPageControl3.SuspendLayout();
            gboxSelectFiles.SuspendLayout();
            ultraTabPageControl4.SuspendLayout();
            gboxSelectDest.SuspendLayout();
            ultraTabPageControl5.SuspendLayout();
            gboxFinish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(tabImport)).BeginInit();
            tabImport.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            ultraTabPageControl1.Controls.Add(gboxImportFromWhere);
            ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            ultraTabPageControl1.Name = "ultraTabPageControl1";
            ultraTabPageControl1.Size = new System.Drawing.Size(408, 304);
            // 
            // gboxImportFromWhere
            // 
            gboxImportFromWhere.CaptionID = 1796;
            gboxImportFromWhere.Controls.Add(optStatusFolder);
            gboxImportFromWhere.Controls.Add(optController);
            gboxImportFromWhere.Controls.Add(optPC);
            gboxImportFromWhere.Controls.Add(lblImportFromWhere);
            gboxImportFromWhere.Location = new System.Drawing.Point(4, 0);
            gboxImportFromWhere.Name = "gboxImportFromWhere";
            gboxImportFromWhere.Size = new System.Drawing.Size(400, 300);
            gboxImportFromWhere.TabIndex = 0;
            gboxImportFromWhere.TabStop = false;
            gboxImportFromWhere.Text = "Select Import Location";
            // 
            // optStatusFolder
            // 
            optStatusFolder.AutoSize = true;
            optStatusFolder.CaptionID = 3038;
            optStatusFolder.Location = new System.Drawing.Point(164, 180);
            optStatusFolder.Name = "optStatusFolder";
            optStatusFolder.Size = new System.Drawing.Size(134, 17);
            optStatusFolder.TabIndex = 3;
            optStatusFolder.TabStop = true;
            optStatusFolder.Text = "Controller &Status Folder";
            optStatusFolder.UseVisualStyleBackColor = true;
            optStatusFolder.Click += new System.EventHandler(this.optStatusFolder_Click);
            // 
            // optController
            // 
            optController.AutoSize = true;
            optController.CaptionID = 1799;
            optController.Location = new System.Drawing.Point(164, 148);
            optController.Name = "optController";
            optController.Size = new System.Drawing.Size(69, 17);
            optController.TabIndex = 2;
            optController.TabStop = true;
            optController.Text = "&Controller";
            optController.UseVisualStyleBackColor = true;
            optController.Click += new System.EventHandler(this.optController_Click);
            // 
            // optPC
            // 
            optPC.AutoSize = true;
            optPC.CaptionID = 1798;
            optPC.Location = new System.Drawing.Point(164, 116);
            optPC.Name = "optPC";
            optPC.Size = new System.Drawing.Size(39, 17);
            optPC.TabIndex = 1;
            optPC.TabStop = true;
            optPC.Text = "&PC";
            optPC.UseVisualStyleBackColor = true;
            optPC.Click += new System.EventHandler(this.optPC_Click);
            // 
            // lblImportFromWhere
            // 
            lblImportFromWhere.AutoSize = true;
            lblImportFromWhere.CaptionID = 1797;
            lblImportFromWhere.Location = new System.Drawing.Point(116, 88);
            lblImportFromWhere.Name = "lblImportFromWhere";
            lblImportFromWhere.Size = new System.Drawing.Size(132, 13);
            lblImportFromWhere.TabIndex = 0;
            lblImportFromWhere.Text = "Import project from where?";
            // 
            // ultraTabPageControl2
            // 
            ultraTabPageControl2.Controls.Add(gboxSelectProject);
            ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            ultraTabPageControl2.Name = "ultraTabPageControl2";
            ultraTabPageControl2.Size = new System.Drawing.Size(408, 304);
            // 
            // gboxSelectProject
            // 
            gboxSelectProject.CaptionID = 1840;
            gboxSelectProject.Controls.Add(projectList);
            gboxSelectProject.Controls.Add(lblProjectType);
            gboxSelectProject.Controls.Add(lblProjectToImport);
            gboxSelectProject.Controls.Add(cmbProjectType);
            gboxSelectProject.Controls.Add(cmbDrives);
            gboxSelectProject.Controls.Add(lblDrive);
            gboxSelectProject.Location = new System.Drawing.Point(4, 0);
            gboxSelectProject.Name = "gboxSelectProject";
            gboxSelectProject.Size = new System.Drawing.Size(400, 300);
            gboxSelectProject.TabIndex = 0;
            gboxSelectProject.TabStop = false;
            gboxSelectProject.Text = "Select Project To Import";
            // 
            // projectList
            // 
            projectList.Location = new System.Drawing.Point(112, 144);
            projectList.Name = "projectList";
            projectList.ProjectFileExtension = null;
            projectList.RootDir = null;
            projectList.Size = new System.Drawing.Size(180, 132);
            projectList.TabIndex = 5;
            // 
            // lblProjectType
            // 
            lblProjectType.AutoSize = true;
            lblProjectType.CaptionID = 2092;
            lblProjectType.Location = new System.Drawing.Point(112, 40);
            lblProjectType.Name = "lblProjectType";
            lblProjectType.Size = new System.Drawing.Size(70, 13);
            lblProjectType.TabIndex = 0;
            lblProjectType.Text = "&Project Type:";
            // 
            // lblProjectToImport
            // 
            lblProjectToImport.AutoSize = true;
            lblProjectToImport.CaptionID = 1800;
            lblProjectToImport.Location = new System.Drawing.Point(112, 128);
            lblProjectToImport.Name = "lblProjectToImport";
            lblProjectToImport.Size = new System.Drawing.Size(124, 13);
            lblProjectToImport.TabIndex = 4;
            lblProjectToImport.Text = "&Select Project To Import:";
            // 
            // cmbProjectType
            // 
            cmbProjectType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cmbProjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbProjectType.FormattingEnabled = true;
            cmbProjectType.IgnoreSelectionChange = false;
            cmbProjectType.Location = new System.Drawing.Point(112, 56);
            cmbProjectType.Name = "cmbProjectType";
            cmbProjectType.Size = new System.Drawing.Size(180, 21);
            cmbProjectType.TabIndex = 1;
            cmbProjectType.SelectedIndexChanged += new System.EventHandler(this.cmbProjectType_SelectedIndexChanged);
            // 
            // cmbDrives
            // 
            cmbDrives.Drive = null;
            cmbDrives.Location = new System.Drawing.Point(112, 100);
            cmbDrives.Name = "cmbDrives";
            cmbDrives.Size = new System.Drawing.Size(180, 22);
            cmbDrives.TabIndex = 3;
            // 
            // lblDrive
            // 
            lblDrive.AutoSize = true;
            lblDrive.CaptionID = 167;
            lblDrive.Location = new System.Drawing.Point(112, 84);
            lblDrive.Name = "lblDrive";
            lblDrive.Size = new System.Drawing.Size(68, 13);
            lblDrive.TabIndex = 2;
            lblDrive.Text = "Select Dri&ve:";
            // 
            // ultraTabPageControl3
            // 
            ultraTabPageControl3.Controls.Add(gboxSelectFiles);
            ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            ultraTabPageControl3.Name = "ultraTabPageControl3";
            ultraTabPageControl3.Size = new System.Drawing.Size(408, 304);
            // 
            // gboxSelectFiles
            // 
            gboxSelectFiles.CaptionID = 1841;
            gboxSelectFiles.Controls.Add(chkUserErrors);
            gboxSelectFiles.Controls.Add(chkIOLabels);
            gboxSelectFiles.Controls.Add(lblSelectFiles);
            gboxSelectFiles.Controls.Add(chkEntireProject);
            gboxSelectFiles.Controls.Add(chkListFiles);
            gboxSelectFiles.Location = new System.Drawing.Point(4, 0);
            gboxSelectFiles.Name = "gboxSelectFiles";
            gboxSelectFiles.Size = new System.Drawing.Size(400, 300);
            gboxSelectFiles.TabIndex = 0;
            gboxSelectFiles.TabStop = false;
            gboxSelectFiles.Text = "Select Files";
            // 
            // chkUserErrors
            // 
            chkUserErrors.AutoSize = true;
            chkUserErrors.CaptionID = 1864;
            chkUserErrors.IgnoreChange = false;
            chkUserErrors.Location = new System.Drawing.Point(100, 268);
            chkUserErrors.Name = "chkUserErrors";
            chkUserErrors.Size = new System.Drawing.Size(107, 17);
            chkUserErrors.TabIndex = 4;
            chkUserErrors.Text = "User Error Labels";
            chkUserErrors.UseVisualStyleBackColor = true;
            chkUserErrors.Click += new System.EventHandler(this.chkUserErrors_Click);
            // 
            // chkIOLabels
            // 
            chkIOLabels.AutoSize = true;
            chkIOLabels.CaptionID = 1863;
            chkIOLabels.IgnoreChange = false;
            chkIOLabels.Location = new System.Drawing.Point(100, 240);
            chkIOLabels.Name = "chkIOLabels";
            chkIOLabels.Size = new System.Drawing.Size(76, 17);
            chkIOLabels.TabIndex = 3;
            chkIOLabels.Text = "I/O Labels";
            chkIOLabels.UseVisualStyleBackColor = true;
            chkIOLabels.Click += new System.EventHandler(this.chkIOLabels_Click);
            // 
            // lblSelectFiles
            // 
            lblSelectFiles.AutoSize = true;
            lblSelectFiles.CaptionID = 1847;
            lblSelectFiles.Location = new System.Drawing.Point(100, 68);
            lblSelectFiles.Name = "lblSelectFiles";
            lblSelectFiles.Size = new System.Drawing.Size(64, 13);
            lblSelectFiles.TabIndex = 1;
            lblSelectFiles.Text = "Select Files:";
            // 
            // chkEntireProject
            // 
            chkEntireProject.AutoSize = true;
            chkEntireProject.CaptionID = 1801;
            chkEntireProject.IgnoreChange = false;
            chkEntireProject.Location = new System.Drawing.Point(104, 40);
            chkEntireProject.Name = "chkEntireProject";
            chkEntireProject.Size = new System.Drawing.Size(89, 17);
            chkEntireProject.TabIndex = 0;
            chkEntireProject.Text = "Entire Project";
            chkEntireProject.UseVisualStyleBackColor = true;
            chkEntireProject.Click += new System.EventHandler(this.chkEntireProject_Click);
            // 
            // chkListFiles
            // 
            chkListFiles.CheckOnClick = true;
            chkListFiles.FormattingEnabled = true;
            chkListFiles.Location = new System.Drawing.Point(100, 84);
            chkListFiles.Name = "chkListFiles";
            chkListFiles.Size = new System.Drawing.Size(204, 139);
            chkListFiles.TabIndex = 2;
            chkListFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkListFiles_ItemCheck);
            // 
            // ultraTabPageControl4
            // 
            ultraTabPageControl4.Controls.Add(gboxSelectDest);
            ultraTabPageControl4.Location = new System.Drawing.Point(0, 0);
            ultraTabPageControl4.Name = "ultraTabPageControl4";
            ultraTabPageControl4.Size = new System.Drawing.Size(408, 304);
            // 
            // gboxSelectDest
            // 
            gboxSelectDest.CaptionID = 2953;
            gboxSelectDest.Controls.Add(btnNewFolder);
            gboxSelectDest.Controls.Add(txtProjectName);
            gboxSelectDest.Controls.Add(lblDestProjectName);
            gboxSelectDest.Controls.Add(destProjectList);
            gboxSelectDest.Controls.Add(lblDestFolder);
            gboxSelectDest.Controls.Add(cmbDestDrive);
            gboxSelectDest.Controls.Add(lblDestDrive);
            gboxSelectDest.Location = new System.Drawing.Point(4, 0);
            gboxSelectDest.Name = "gboxSelectDest";
            gboxSelectDest.Size = new System.Drawing.Size(400, 300);
            gboxSelectDest.TabIndex = 0;
            gboxSelectDest.TabStop = false;
            gboxSelectDest.Text = "Select Destination Project";
            // 
            // btnNewFolder
            // 
            btnNewFolder.CaptionID = 2075;
            btnNewFolder.Location = new System.Drawing.Point(304, 144);
            btnNewFolder.Name = "btnNewFolder";
            btnNewFolder.Size = new System.Drawing.Size(80, 24);
            btnNewFolder.TabIndex = 6;
            btnNewFolder.Text = "New &Folder...";
            btnNewFolder.UseVisualStyleBackColor = true;
            btnNewFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
            // 
            // txtProjectName
            // 
            txtProjectName.Location = new System.Drawing.Point(112, 56);
            txtProjectName.Name = "txtProjectName";
            txtProjectName.Size = new System.Drawing.Size(183, 20);
            txtProjectName.TabIndex = 1;
            txtProjectName.TextChanged += new System.EventHandler(this.txtProjectName_TextChanged);
            txtProjectName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProjectName_KeyPress);
            // 
            // lblDestProjectName
            // 
            lblDestProjectName.AutoSize = true;
            lblDestProjectName.CaptionID = 3110;
            lblDestProjectName.Location = new System.Drawing.Point(112, 40);
            lblDestProjectName.Name = "lblDestProjectName";
            lblDestProjectName.Size = new System.Drawing.Size(130, 13);
            lblDestProjectName.TabIndex = 0;
            lblDestProjectName.Text = "Destination Project N&ame:";
            // 
            // destProjectList
            // 
            destProjectList.Location = new System.Drawing.Point(112, 144);
            destProjectList.Name = "destProjectList";
            destProjectList.ProjectFileExtension = null;
            destProjectList.RootDir = null;
            destProjectList.Size = new System.Drawing.Size(180, 132);
            destProjectList.TabIndex = 5;
            // 
            // lblDestFolder
            // 
            lblDestFolder.AutoSize = true;
            lblDestFolder.CaptionID = 2074;
            lblDestFolder.Location = new System.Drawing.Point(112, 128);
            lblDestFolder.Name = "lblDestFolder";
            lblDestFolder.Size = new System.Drawing.Size(108, 13);
            lblDestFolder.TabIndex = 4;
            lblDestFolder.Text = "&Select Project Folder:";
            // 
            // cmbDestDrive
            // 
            cmbDestDrive.Drive = null;
            cmbDestDrive.Location = new System.Drawing.Point(112, 100);
            cmbDestDrive.Name = "cmbDestDrive";
            cmbDestDrive.Size = new System.Drawing.Size(180, 22);
            cmbDestDrive.TabIndex = 3;
            // 
            // lblDestDrive
            // 
            lblDestDrive.AutoSize = true;
            lblDestDrive.CaptionID = 165;
            lblDestDrive.Location = new System.Drawing.Point(112, 84);
            lblDestDrive.Name = "lblDestDrive";
            lblDestDrive.Size = new System.Drawing.Size(91, 13);
            lblDestDrive.TabIndex = 2;
            lblDestDrive.Text = "Destination Dri&ve:";
            // 
            // ultraTabPageControl5
            // 
            ultraTabPageControl5.Controls.Add(gboxFinish);
            ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            ultraTabPageControl5.Name = "ultraTabPageControl5";
            ultraTabPageControl5.Size = new System.Drawing.Size(408, 304);
            // 
            // gboxFinish
            // 
            gboxFinish.CaptionID = 874;
            gboxFinish.Controls.Add(lblImportDest);
            gboxFinish.Controls.Add(lblImportDestLabel);
            gboxFinish.Controls.Add(lblImportProject);
            gboxFinish.Controls.Add(lblImportProjectLabel);
            gboxFinish.Controls.Add(lblImportSource);
            gboxFinish.Controls.Add(lblImportSourceLabel);
            gboxFinish.Controls.Add(lblReady);
            gboxFinish.Controls.Add(chkOpenAfter);
            gboxFinish.Location = new System.Drawing.Point(4, 0);
            gboxFinish.Name = "gboxFinish";
            gboxFinish.Size = new System.Drawing.Size(400, 300);
            gboxFinish.TabIndex = 0;
            gboxFinish.TabStop = false;
            gboxFinish.Text = "Import";
            // 
            // lblImportDest
            // 
            lblImportDest.AutoEllipsis = true;
            lblImportDest.Location = new System.Drawing.Point(172, 120);
            lblImportDest.Name = "lblImportDest";
            lblImportDest.Size = new System.Drawing.Size(216, 16);
            lblImportDest.TabIndex = 5;
            lblImportDest.Text = "project";
            // 
            // lblImportDestLabel
            // 
            lblImportDestLabel.AutoSize = true;
            lblImportDestLabel.CaptionID = 2819;
            lblImportDestLabel.Location = new System.Drawing.Point(68, 120);
            lblImportDestLabel.Name = "lblImportDestLabel";
            lblImportDestLabel.Size = new System.Drawing.Size(99, 13);
            lblImportDestLabel.TabIndex = 4;
            lblImportDestLabel.Text = "Destination Project:";
            // 
            // lblImportProject
            // 
            lblImportProject.AutoEllipsis = true;
            lblImportProject.Location = new System.Drawing.Point(172, 88);
            lblImportProject.Name = "lblImportProject";
            lblImportProject.Size = new System.Drawing.Size(216, 16);
            lblImportProject.TabIndex = 3;
            lblImportProject.Text = "project";
            // 
            // lblImportProjectLabel
            // 
            lblImportProjectLabel.AutoSize = true;
            lblImportProjectLabel.CaptionID = 2818;
            lblImportProjectLabel.Location = new System.Drawing.Point(68, 88);
            lblImportProjectLabel.Name = "lblImportProjectLabel";
            lblImportProjectLabel.Size = new System.Drawing.Size(75, 13);
            lblImportProjectLabel.TabIndex = 2;
            lblImportProjectLabel.Text = "Import Project:";
            // 
            // lblImportSource
            // 
            lblImportSource.AutoEllipsis = true;
            lblImportSource.Location = new System.Drawing.Point(172, 56);
            lblImportSource.Name = "lblImportSource";
            lblImportSource.Size = new System.Drawing.Size(216, 16);
            lblImportSource.TabIndex = 1;
            lblImportSource.Text = "PC";
            // 
            // lblImportSourceLabel
            // 
            lblImportSourceLabel.AutoSize = true;
            lblImportSourceLabel.CaptionID = 2817;
            lblImportSourceLabel.Location = new System.Drawing.Point(68, 56);
            lblImportSourceLabel.Name = "lblImportSourceLabel";
            lblImportSourceLabel.Size = new System.Drawing.Size(76, 13);
            lblImportSourceLabel.TabIndex = 0;
            lblImportSourceLabel.Text = "Import Source:";
            // 
            // lblReady
            // 
            lblReady.AutoSize = true;
            lblReady.CaptionID = 875;
            lblReady.Location = new System.Drawing.Point(132, 224);
            lblReady.Name = "lblReady";
            lblReady.Size = new System.Drawing.Size(137, 39);
            lblReady.TabIndex = 7;
            lblReady.Text = "Ready to import project files\r\n\r\nClick Import to start";
            // 
            // chkOpenAfter
            // 
            chkOpenAfter.AutoSize = true;
            chkOpenAfter.CaptionID = 876;
            chkOpenAfter.IgnoreChange = false;
            chkOpenAfter.Location = new System.Drawing.Point(72, 156);
            chkOpenAfter.Name = "chkOpenAfter";
            chkOpenAfter.Size = new System.Drawing.Size(201, 17);
            chkOpenAfter.TabIndex = 6;
            chkOpenAfter.Text = "Open Destination Project After Import";
            chkOpenAfter.UseVisualStyleBackColor = true;
            // 
            // btnImport
            // 
            btnImport.CaptionID = 23;
            btnImport.CausesValidation = false;
            btnImport.Enabled = false;
            btnImport.Location = new System.Drawing.Point(328, 312);
            btnImport.Name = "btnImport";
            btnImport.Size = new System.Drawing.Size(80, 24);
            btnImport.TabIndex = 1;
            btnImport.Text = "Import";
            btnImport.UseVisualStyleBackColor = true;
            btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnCancel
            // 
            btnCancel.CaptionID = 2;
            btnCancel.Location = new System.Drawing.Point(40, 312);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 24);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // tabImport
            // 
            tabImport.Controls.Add(ultraTabSharedControlsPage1);
            tabImport.Controls.Add(ultraTabPageControl1);
            tabImport.Controls.Add(ultraTabPageControl2);
            tabImport.Controls.Add(ultraTabPageControl3);
            tabImport.Controls.Add(ultraTabPageControl4);
            tabImport.Controls.Add(ultraTabPageControl5);
            tabImport.Location = new System.Drawing.Point(4, 4);
            tabImport.Name = "tabImport";
            tabImport.SharedControlsPage = ultraTabSharedControlsPage1;
            tabImport.Size = new System.Drawing.Size(408, 304);
            tabImport.Style = (Infragistics.Win.UltraWinTabControl.UltraTabControlStyle)8;
            tabImport.TabIndex = 3;
            ultraTab1.Key = "Location";
            ultraTab1.TabPage = ultraTabPageControl1;
            ultraTab1.Text = "Select Project Location";
            ultraTab2.Key = "SelectPCProject";
            ultraTab2.TabPage = ultraTabPageControl2;
            ultraTab2.Text = "Select PC Project";
            ultraTab3.Key = "SelectPCFiles";
            ultraTab3.TabPage = ultraTabPageControl3;
            ultraTab3.Text = "Select PC Files";
            ultraTab4.Key = "SelectControllerFiles";
            ultraTab4.TabPage = ultraTabPageControl4;
            ultraTab4.Text = "Select Controller Files";
            ultraTab5.Key = "Finish";
            ultraTab5.TabPage = ultraTabPageControl5;
            ultraTab5.Text = "Finish";
            this.tabImport.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5});
            // 
            // ultraTabSharedControlsPage1
            // 
            ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            ultraTabSharedControlsPage1.Size = new System.Drawing.Size(408, 304);
            // 
            // btnNext
            // 
            btnNext.CaptionID = 854;
            btnNext.Location = new System.Drawing.Point(232, 312);
            btnNext.Name = "btnNext";
            btnNext.Size = new System.Drawing.Size(80, 24);
            btnNext.TabIndex = 4;
            btnNext.Text = "&Next >";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            btnPrevious.CaptionID = 853;
            btnPrevious.Enabled = false;
            btnPrevious.Location = new System.Drawing.Point(136, 312);
            btnPrevious.Name = "btnPrevious";
            btnPrevious.Size = new System.Drawing.Size(80, 24);
            btnPrevious.TabIndex = 5;
            btnPrevious.Text = "< &Back";
            btnPrevious.UseVisualStyleBackColor = true;
            btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // frmProjectImport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(418, 343);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.tabImport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnImport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProjectImport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Import Project Wizard";
            this.Load += new System.EventHandler(this.frmProjectImport_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmProjectImport_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmProjectImport_HelpRequested);
            ultraTabPageControl1.ResumeLayout(false);
            gboxImportFromWhere.ResumeLayout(false);
            gboxImportFromWhere.PerformLayout();
            ultraTabPageControl2.ResumeLayout(false);
            gboxSelectProject.ResumeLayout(false);
            gboxSelectProject.PerformLayout();
            ultraTabPageControl3.ResumeLayout(false);
            gboxSelectFiles.ResumeLayout(false);
            gboxSelectFiles.PerformLayout();
            ultraTabPageControl4.ResumeLayout(false);
            gboxSelectDest.ResumeLayout(false);
            gboxSelectDest.PerformLayout();
            ultraTabPageControl5.ResumeLayout(false);
            gboxFinish.ResumeLayout(false);
            gboxFinish.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(tabImport)).EndInit();
            tabImport.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Puts the wizard on step 1 with Import, Back and Next all disabled; Next becomes usable
        /// only once one of the three source options is clicked.
        /// </summary>
        private void frmProjectImport_Load(object sender, System.EventArgs e)
		{
			// Raised first so that handlers fired while the project-type list and drives are set
			// up return early.
			m_loading = true;
			// Captions are loaded into all controls first, then the form title is replaced from
			// its own caption entry.
			beldaNor.CCaptions.LoadCaptions(this.Controls);
            this.AcceptButton = btnImport;
			this.CancelButton = btnCancel;
			this.Text = beldaNor.CCaptions.GetCaption(886);
			// These custom-control events are hooked here rather than in InitializeComponent; the
			// DoubleClick handler takes a string argument, not the usual sender/EventArgs pair.
			this.projectList.Click += projectList_Click;
			this.projectList.DoubleClick += projectList_DoubleClick;
            this.cmbDrives.SelectionChanged += cmbDrives_SelectionChanged;
			this.destProjectList.Click += destProjectList_Click;
			this.cmbDestDrive.SelectionChanged += cmbDestDrive_SelectionChanged;
			// For language IDs 1, 3, 4 and 5 every destination-page control moves 20 pixels left
			// and the New Folder button grows 20 pixels wider; for example txtProjectName goes
			// from x = 112 to x = 92 and the button from 80 to 100 wide. ID 2 and any other value
			// keep the designer layout.
			switch(ecCore.LangID)
			{
				case 1:
					lblDestProjectName.Left = lblDestProjectName.Left - 20;
					txtProjectName.Left = txtProjectName.Left - 20;
					lblDestDrive.Left = lblDestDrive.Left - 20;
					cmbDestDrive.Left = cmbDestDrive.Left - 20;
					lblDestFolder.Left = lblDestFolder.Left - 20;
					destProjectList.Left = destProjectList.Left- 20;
					btnNewFolder.Left = btnNewFolder.Left - 20;
					btnNewFolder.Width = btnNewFolder.Width + 20;
					break;
				case 4:
					lblDestProjectName.Left = lblDestProjectName.Left - 20;
					txtProjectName.Left = txtProjectName.Left - 20;
					lblDestDrive.Left = lblDestDrive.Left - 20;
					cmbDestDrive.Left = cmbDestDrive.Left - 20;
					lblDestFolder.Left = lblDestFolder.Left - 20;
					destProjectList.Left = destProjectList.Left- 20;
					btnNewFolder.Left = btnNewFolder.Left - 20;
					btnNewFolder.Width = btnNewFolder.Width + 20;
					break;
				case 5:
					lblDestProjectName.Left = lblDestProjectName.Left - 20;
					txtProjectName.Left = txtProjectName.Left - 20;
					lblDestDrive.Left = lblDestDrive.Left - 20;
					cmbDestDrive.Left = cmbDestDrive.Left - 20;
					lblDestFolder.Left = lblDestFolder.Left - 20;
					destProjectList.Left = destProjectList.Left- 20;
					btnNewFolder.Left = btnNewFolder.Left - 20;
					btnNewFolder.Width = btnNewFolder.Width + 20;
					break; 
				case 3:
					lblDestProjectName.Left = lblDestProjectName.Left - 20;
					txtProjectName.Left = txtProjectName.Left - 20;
					lblDestDrive.Left = lblDestDrive.Left - 20;
					cmbDestDrive.Left = cmbDestDrive.Left - 20;
					lblDestFolder.Left = lblDestFolder.Left - 20;
					destProjectList.Left = destProjectList.Left- 20;
					btnNewFolder.Left = btnNewFolder.Left - 20;
					btnNewFolder.Width = btnNewFolder.Width + 20;
					// Only language 3 also moves the finish-page ready text, to a fixed x of 124
					// rather than a relative shift.
					lblReady.Left = 124;
					break;
				case 2:
				default:
					break;
			}
			// Scaling and centering run after the per-language shifts, so they act on the shifted
			// positions.
			beldaNor.Utils.MyPerformScaling(this);
            AppMain.CenterOnMainForm(this);
			// Buttons are disabled here again even though Import and Back start disabled in the
			// designer, so Next joins them until a source option is clicked.
			btnImport.Enabled = false;
			btnPrevious.Enabled = false;
			btnNext.Enabled = false;

            //Fill project type dropdown
            cmbProjectType.Items.Add(new beldaNor.SListItem("MIVOLIX RC+ 7.x", 5));
            // Each item's Value is the type code that cmbProjectType_SelectedIndexChanged switches
            // on and stores in m_srcProjectType; list order does not follow the codes, so index 0
            // carries code 5 and index 4 carries code 3.
            cmbProjectType.Items.Add(new beldaNor.SListItem("MIVOLIX RC+ 6.x", 4));
            cmbProjectType.Items.Add(new beldaNor.SListItem("MIVOLIX RC+ 5.x", 1));
            cmbProjectType.Items.Add(new beldaNor.SListItem("MIVOLIX RC+ 3.x / 4.x", 2));
            cmbProjectType.Items.Add(new beldaNor.SListItem("SPEL for Windows 2.0", 3));
            
            // Both drives start at the application drive; the source drive combo and destination
            // combo are assigned from these just below.
            m_currDrive = ecCore.AppDrive;
            m_currDestDrive = ecCore.AppDrive;
			// The destination list shows .sprj projects whatever the source type, since every
			// import writes .sprj files.
			destProjectList.ProjectFileExtension = "sprj";

			// Cleared before the next three assignments so their change handlers run; setting
			// SelectedIndex to 0 raises SelectedIndexChanged, which sets m_currAppDir and
			// projectList.RootDir for the first type.
			m_loading = false;
			cmbDrives.Drive = m_currDrive;
			cmbProjectType.SelectedIndex = 0;
			cmbDestDrive.Drive = m_currDestDrive;

			//Disable cut/copy/paste in text boxes
			txtProjectName.ImeMode = ImeMode.Disable;
            // An empty context menu replaces the default one, so right-click offers no edit
            // commands; Ctrl+V still arrives as character 22 and is screened in
            // txtProjectName_KeyPress.
            txtProjectName.ContextMenu = new ContextMenu(); 
			optController.Enabled = true;
            m_step = STEP_SELECTSOURCE;
		}

		/// <summary>
		/// Setting Cancel stops the form from entering the standard click-for-help mode and opens
		/// the import help topic instead.
		/// </summary>
		private void frmProjectImport_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.ProjectImport);
		}

		/// <summary>
		/// F1 path; shows the same help topic as the title-bar help button.
		/// </summary>
		private void frmProjectImport_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppMain.ShowHelp(EHelpID.ProjectImport);
		}

		/// <summary>
		/// Hooked in frmProjectImport_Load but does nothing, so a double-click only has the effect
		/// of the two single clicks.
		/// </summary>
		private void projectList_DoubleClick(string value)
		{
		}

		/// <summary>
		/// Selecting a project folder copies its name into the destination name box; the Next
		/// button is re-evaluated either way.
		/// </summary>
		private void projectList_Click(object sender, System.EventArgs e)
		{
			if(projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ProjectFolder)
				txtProjectName.Text = projectList.ProjectName;
            UpdateNextButton();
        }

		/// <summary>
		/// Rebuilds the source list root from the new drive and the current type folder, e.g. drive
		/// "D:" with m_currAppDir "\Proj" gives "D:\Proj".
		/// </summary>
		void cmbDrives_SelectionChanged()
		{
			string thePath;
			if(!m_loading)
			{
				// Places the source type's folder under the drive.
				thePath = cmbDrives.Drive;
				m_currDrive = thePath;
				projectList.RootDir = thePath + m_currAppDir;
			}
		}

		/// <summary>
		/// Records the chosen type code and sets, per type, the folder searched under the source
		/// drive and the project file extension: types 2 and 3 list .pmk files, types 1, 4 and 5
		/// list .sprj files, and type 5 uses ecCore.AppDir instead of a fixed folder name.
		/// </summary>
		private void cmbProjectType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            beldaNor.SListItem item;
            // SelectedItem is always an SListItem here, since frmProjectImport_Load adds only
            // SListItem entries.
            item = (beldaNor.SListItem)cmbProjectType.SelectedItem;
			beldaNor.Utils.SetCursor(Cursors.WaitCursor);
			// BeginUpdate and EndUpdate bracket the extension and root changes so the list is
			// refreshed once; the wait cursor covers that refresh.
			projectList.BeginUpdate();
            m_srcProjectType = item.Value;
			switch(item.Value)
			{
                case 1: //MIVOLIX RC+ 5.x
					m_currAppDir = "\\MivolixRC50";
					projectList.ProjectFileExtension = "sprj";
					break;
                case 2: //MIVOLIX RC+ 3.x / 4.x
					m_currAppDir = "\\MivolixRC";
					projectList.ProjectFileExtension = "pmk";
					break;
                case 3: //SPEL for Windows 2.0
					m_currAppDir = "\\SPELW";
					projectList.ProjectFileExtension = "pmk";
					break;
                case 4: //MIVOLIX RC+ 6.x
					m_currAppDir = "\\MivolixRC60";
					projectList.ProjectFileExtension = "sprj";
					break;
                case 5: //MIVOLIX RC+ 7.x
					m_currAppDir = ecCore.AppDir;
					projectList.ProjectFileExtension = "sprj";
					break;
				// An unknown code leaves m_currAppDir and the extension as they were from the last
				// valid type.
				default:
					break;
			}
			// m_currDrive must already hold a drive string, which frmProjectImport_Load sets
			// before it selects index 0.
			projectList.RootDir = m_currDrive + m_currAppDir;
			projectList.EndUpdate();
			beldaNor.Utils.SetCursor(Cursors.Default);
		}

		/// <summary>
		/// Goes back one page, undoing the jumps btnNext_Click makes, then shows the matching tab.
		/// </summary>
		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			// From the destination page the wizard returns to the PC project page only when the PC
			// option is on; controller and status-folder imports skipped that page, so they return
			// to step 1.
			if(m_step == STEP_PCDESTPROJECT)
			{
				if(optPC.Checked)
					m_step = STEP_PCSOURCEPROJECT;
				else if(optController.Checked) 
					m_step = STEP_SELECTSOURCE;
				else
					m_step = STEP_SELECTSOURCE;
			}
			else
			{
				// Any other step steps back by one, e.g. finish (5) returns to destination (4).
				m_step = m_step - 1;
			}
			// Tabs are 0-based while steps are 1-based, so step 2 shows Tabs[1].
			tabImport.SelectedTab = tabImport.Tabs[m_step - 1];
			btnNext.Enabled = true;
			// Next is re-enabled unconditionally on going back, and Back is disabled only on the
			// first page; Import is always off because the finish page is no longer shown.
			if(m_step == STEP_SELECTSOURCE)
				btnPrevious.Enabled = false;
			btnImport.Enabled = false;
		}

		/// <summary>
		/// Validates the current page and moves forward. Step 1 checks the chosen source and jumps
		/// to step 2 (PC) or step 4 (controller, status folder); step 2 checks the chosen PC
		/// project and jumps to step 4; later steps advance by one. Any failed check returns early
		/// so the wizard stays on the current page.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
            string header = null;
			int reply;
			string projectGUID = "";
            string path;
            string[] files = null;

			// Step numbers are written as literals here; they match the STEP_ constants.
			switch(m_step)
			{
				case 1: //Select project location
					if(optPC.Checked)
						m_step = STEP_PCSOURCEPROJECT;
					else if(optController.Checked) 
					{
						beldaNor.Utils.SetCursor(Cursors.WaitCursor);
						// A non-zero result means no connection was made; the cursor is restored
						// and the wizard stays on step 1.
						if(AppMain.Controller.ConnectFromGUI(false) != 0)
						{
							beldaNor.Utils.SetCursor(Cursors.Default);
							return;
						}
						// The controller's project name is copied into m_srcProjectName, which
						// InitStepData later uses as the default destination name.
						AppMain.Controller.GetProjectNameAndGUID(ref m_srcProjectName, ref projectGUID);
						if(m_srcProjectName == "" || m_srcProjectName == null)
						{
							beldaNor.Utils.SetCursor(Cursors.Default);
							beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3602), MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
                        // A non-zero reply is shown with its code and the controller's message for
                        // that code, and the wizard stays put.
                        reply = AppMain.Controller.GetEnumFiles(@"\Mounted Volume\Project\", "*.prg", ref files);
						if(reply != 0)
						{
							beldaNor.Utils.SetCursor(Cursors.Default);
                            beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(1834), reply, AppMain.Controller.GetErrorMsg(reply)), MessageBoxIcon.Error);
							return;
						}
						beldaNor.Utils.SetCursor(Cursors.Default);
						// A project with no .prg files is refused with a warning, as in the other
						// two sources.
						if(files.Length == 0)
						{
							beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(5026), MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
						m_step = STEP_PCDESTPROJECT;
					}
					else
					{
                        // Returning false, e.g. when the folder dialog is cancelled, leaves the
                        // wizard on step 1.
                        if(!frmViewStatus.GetStatusFolder(beldaNor.CCaptions.GetCaption(3060), ref m_statusFolder, ref header))
							return;
                        // The source project name comes from the status file's project-name key,
                        // defaulting to an empty string when the key is absent.
                        beldaNor.CWBCommon wb = new beldaNor.CWBCommon();
						path = m_statusFolder + @"\CurrentStatus.txt";
                        wb.EnvOpenFile(path);
                        wb.EnvGetValue("System/CurStatus/Project/Name", "", ref m_srcProjectName);
                        wb.EnvCloseFile();
                        // A folder that cannot be listed is logged and treated the same as one
                        // with no programs.
                        try {
                            files = Directory.GetFiles(m_statusFolder, "*.prg");
                        } catch(Exception ex) {
                            ecCore.LogGUIError(ex);
                            files = null;
                        }
						if(files == null || files.Length == 0)
						{
                            beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(5026), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
						}
						m_step = STEP_PCDESTPROJECT;
					}
					break;
				// Takes the selected project's name and folder from the list; UpdateNextButton
				// only enables Next on this page once a project folder is selected.
				case 2: //Select PC project
                    m_srcProjectName = projectList.ProjectName;
                    path = projectList.Path;
                    try {
                        files = Directory.GetFiles(path, "*.prg");
                    } catch(Exception ex) {
						ecCore.LogGUIError(ex);
						files = null;
                    }
					// Null covers a listing error caught above, zero length a folder without .prg
					// files; both show the same warning.
					if(files == null || files.Length == 0)
					{
                        beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(5026), MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					m_step = STEP_PCDESTPROJECT;
					break;
				// Steps 3 and 4 advance by one, so Next on the destination page reaches the finish
				// page.
				default:
					m_step = m_step + 1;
					break;
			}
			// InitStepData runs after the tab switch and before UpdateNextButton, so the Next rule
			// is checked against the freshly filled page; at step 5 no rule applies and Next ends
			// up disabled.
			tabImport.SelectedTab = tabImport.Tabs[m_step-1];
			btnPrevious.Enabled = true;
			InitStepData();
			UpdateNextButton();
			// Import is enabled only on the finish page.
			if(m_step == STEP_FINISH)
			{
				btnImport.Enabled = true;
			}
		}

		/// <summary>
		/// When the whole project is checked, the file list and both label checkboxes are disabled
		/// since individual choices no longer apply; CheckBox.Checked already holds the new state
		/// when Click is raised.
		/// </summary>
		private void chkEntireProject_Click(object sender, System.EventArgs e)
		{
			bool temp;
			temp = !chkEntireProject.Checked;
			chkListFiles.Enabled = temp;
			chkIOLabels.Enabled = temp;
			chkUserErrors.Enabled = temp;
			UpdateNextButton();
		}

		/// <summary>
		/// Choosing any of the three sources is enough to allow Next on step 1; the checks happen
		/// when Next is pressed.
		/// </summary>
		private void optPC_Click(object sender, System.EventArgs e)
		{
			btnNext.Enabled = true;
		}

		private void optController_Click(object sender, System.EventArgs e)
		{
			btnNext.Enabled = true;
		}

        /// <summary>
        /// Destination lists are always rooted at drive + ecCore.AppDir, whatever the source type.
        /// </summary>
        void cmbDestDrive_SelectionChanged()
		{
			if(!m_loading)
			{
				string thePath;
                // Destinations always go under this install, whatever the source type.
                thePath = cmbDestDrive.Drive;
                m_currDestDrive = thePath;
                destProjectList.RootDir = thePath + ecCore.AppDir;
			}
		}

		/// <summary>
		/// A parent folder selection allows creating a new folder inside it; choosing an existing
		/// project instead copies its name into the destination box and disables New Folder.
		/// </summary>
		private void destProjectList_Click(object sender, EventArgs e)
		{
			if(destProjectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder)
			{
				btnNewFolder.Enabled = true;
			}
			else
			{
				btnNewFolder.Enabled = false;
				txtProjectName.Text = destProjectList.ProjectName;
			}
			UpdateNextButton();
		}

		/// <summary>
		/// The dialog is modal; the new folder is added to the destination list only when it closes
		/// with OK.
		/// </summary>
		private void btnNewFolder_Click(object sender, EventArgs e)
		{
			frmNewFolder dlg;
			dlg = new frmNewFolder();
			dlg.ShowDialog();
			if(dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
				destProjectList.AddFolder(dlg.NewFolder);
		}

		private void txtProjectName_TextChanged(object sender, EventArgs e)
		{
			UpdateNextButton();
		}

		private void chkIOLabels_Click(object sender, EventArgs e)
		{
			UpdateNextButton();
		}

		private void chkUserErrors_Click(object sender, EventArgs e)
		{
			UpdateNextButton();
		}

		/// <summary>
		/// Keeps m_chkListFilesHasChecks right even though CheckedItems still shows the state
		/// before this change.
		/// </summary>
		private void chkListFiles_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			int index;
			
			// Checking any entry means at least one is checked.
			if(e.NewValue == CheckState.Checked)
			{
				m_chkListFilesHasChecks = true;
			}
			else
			{
				m_chkListFilesHasChecks = false;
				// On uncheck, any other checked entry keeps the flag true. With A and B checked,
				// unchecking A finds B and stays true; with only A checked, A is skipped and the
				// flag becomes false. Entries are matched by text, so two entries with identical
				// names count as one.
				for(index = 0; index < chkListFiles.CheckedItems.Count; index++)
				{
					if(string.Compare(chkListFiles.CheckedItems[index].ToString(),
						chkListFiles.Items[e.Index].ToString()) == 0)
					{
						continue;
					}
					m_chkListFilesHasChecks = true;
					break;
				}
			}
			UpdateNextButton();
		}

		/// <summary>
		/// Sets Next from the current page's rule. Step 2 needs a project folder selected, step 3
		/// needs the whole project or any file or label choice, step 4 needs a non-empty name;
		/// steps 1 and 5 always disable it, so step 1 relies on the option click handlers instead.
		/// </summary>
		private void UpdateNextButton()
		{
			bool enable = false;
            // Does nothing while loading, so Next keeps the state frmProjectImport_Load gave it.
            if (!m_loading)
            {
                switch (m_step)
                {
                    case 2: //Select PC project
                        if (projectList.SelectionType == beldaNor.ecProjectList.ESelectType.ProjectFolder)
                            enable = true;
                        break;
                    // Any one choice is enough: the whole project, at least one listed file, I/O
                    // labels or user error labels.
                    case 3: //Select files
                        if (chkEntireProject.Checked)
                            enable = true;
                        else if (m_chkListFilesHasChecks)
                            enable = true;
                        else if (chkIOLabels.Checked)
                            enable = true;
                        else if (chkUserErrors.Checked)
                            enable = true;
                        break;
                    case 4: //Select destination project
                        if (txtProjectName.Text != "")
                            enable = true;
                        break;
                    default:
                        break;
                }
                btnNext.Enabled = enable;
            }
		}

		private void optStatusFolder_Click(object sender, EventArgs e)
		{
			btnNext.Enabled = true;
		}

		/// <summary>
		/// Lets only letters, digits, underscore and backspace into the destination name, dropping
		/// other keys by setting KeyChar to '\0'.
		/// </summary>
		private void txtProjectName_KeyPress(object sender, KeyPressEventArgs e)
		{
			int index;
			string pasteString;
			char pasteChar;
			string pasteCharStr;
			// Character 22 is Ctrl+V. The clipboard text is scanned and the first character that
			// is not alphanumeric or underscore zeroes KeyChar; "Cell_01" passes, while "Cell-01"
			// stops at the hyphen.
			if(e.KeyChar == (char)22)
			{
				pasteString = System.Windows.Forms.Clipboard.GetText();
				for(index = 0; index < pasteString.Length; index++)
				{
					pasteChar = pasteString[index];
					pasteCharStr = pasteChar.ToString();
                    if (beldaNor.Utils.IsAlphaNumeric(pasteChar) || pasteCharStr == "_")
                    {
                        //Good
                    }
                    else
                    {
                        e.KeyChar = '\0';
                        break;
                    }
				}
			}
            else if (e.KeyChar == 8)
            {
                //Ok for backspace
            }
			else
			{
				// Any other key, including other control keys, goes through the same
				// alphanumeric-or-underscore test.
				string temp;
				temp = e.KeyChar.ToString();
                if (beldaNor.Utils.IsAlphaNumeric(e.KeyChar) || temp == "_")
                {
                    //Good
                }
                else
                {
                    e.KeyChar = '\0';
                }
				
			}
		}

        /// <summary>
        /// Converts a text point file to a numbered env-file point list. Each source line is parsed
        /// by CRobotPoint and written as record 1, 2, 3 and so on, while the point number it
        /// carried is kept in pointNums so label lines can find its record. When version starts
        /// with "3", labels from a matching .def file are applied afterwards.
        /// </summary>
        public static void ImportMivolixRC40PointFile(string version, string srcPath, string destPath)
        {
            int number;
            int pointNum;
            string line;
            System.IO.StreamReader sr;
            List<int> pointNums = new List<int>();
            beldaNor.CWBCommon wbGen = new beldaNor.CWBCommon();
            beldaNor.CRobotPoint pnt = new beldaNor.CRobotPoint();
            string[] fields;
            int numPoints;
            char[] delim = { ' ' };

            // An existing destination is deleted first, so the new file holds only the records
            // written here.
            numPoints = 0;
            //Open and read file
            if (System.IO.File.Exists(destPath))
                System.IO.File.Delete(destPath);
            sr = ecCore.GetNewEncStreamReader(srcPath);
            //Open destination
            wbGen.EnvOpenFile(destPath);
            wbGen.EnvSetValue("Version", "2.0.0");
            number = 0;
            line = sr.ReadLine();
            if (line != null)
            {
                do
                {
                    pnt.ParseLine(line);
                    // Record numbers start at 1 and follow line order, not the point numbers
                    // inside the lines.
                    number++;
                    pointNums.Add(pnt.Number);
                    pnt.Write(wbGen, number);
                    numPoints++;
                    line = sr.ReadLine();
                } while (line != null);
            } //EXIT: No more lines
            // The point count is written after the loop, equal to the number of source lines read.
            wbGen.EnvSetValue("NumberOfPoints", numPoints);
            sr.Close();
            wbGen.EnvFlushFile();

            // Only a version whose first character is "3" looks for the .def file next to the
            // source, e.g. "Cell.pnt" becomes "Cell.def".
            if (version.Substring(0, 1) == "3")
            {
                //Read definition file
                srcPath = ecCore.StripFileExtension(srcPath) + ".def";
                if (ecCore.FileExists(srcPath))
                {
                    // The point reader was closed above; it is disposed before the variable is
                    // reused for the .def file.
                    if (sr != null) sr.Dispose();
                    sr = ecCore.GetNewEncStreamReader(srcPath);
                    line = sr.ReadLine();
                    if (line != null)
                    {
                        do
                        {
                            fields = line.Split(delim);
                            // Lines split on single spaces must give exactly three fields with a
                            // whole number in the third; extra spaces add fields and make the line
                            // count as no match.
                            if (fields.Length == 3 && int.TryParse(fields[2], out pointNum))
                            {
                                for (number = 0; number < pointNums.Count; number++)
                                {
                                    if (pointNums[number] == pointNum)
                                    {
                                        // The match index is 0-based; adding one gives the record
                                        // number. If pointNums is [5, 9] and a line reads "x pick
                                        // 9", record 2 is read, its label set to "pick" and
                                        // written back.
                                        number = number + 1;
                                        // Reading the record first keeps its other data when only
                                        // the label changes.
                                        pnt.Read(wbGen, number);
                                        pnt.Label = fields[1];
                                        pnt.Write(wbGen, number);
                                        break;
                                    }
                                }
                            }
                            line = sr.ReadLine();
                        } while (line != null);
                    } //EXIT: No more lines
                    sr.Close();
                    wbGen.EnvFlushFile();
                }
            }
            wbGen.EnvCloseFile();
        }

        /// <summary>
        /// Rewrites a CONFIG statement as SetCom. A bare "CONFIG" becomes "SetCom"; otherwise the
        /// text must split into exactly six tokens on comma, space and tab, and every numeric token
        /// must parse, or the statement is left as it was.
        /// </summary>
        private void ConvertConfigStmt(ref string stmt)
        {
            string part1;
            string part2;
            char[] delim = { ',', ' ', '\t' };
            string[] fields;
            int value;

            // Only the exact text "CONFIG" in any case matches here; anything with arguments goes
            // on to the split.
            if (stmt.ToUpper() == "CONFIG")
            {
                stmt = "SetCom";
                return;
            }

            // A leading line number adds a token, so such statements fail the count of six and
            // stay unchanged.
            fields = stmt.Split(delim, StringSplitOptions.RemoveEmptyEntries);
            if (fields.Length != 6)
                return;
            if (!int.TryParse(fields[2], out value))
                return;
            // The third token picks a fixed text triple; values without a case, such as 8, get the
            // same text as 5.
            switch (value)
            {
                case 0:
                    part1 = "7, 2, E,";
                    break;
                case 1:
                    part1 = "7, 2, O,";
                    break;
                case 2:
                    part1 = "7, 1, E,";
                    break;
                case 3:
                    part1 = "7, 1, O,";
                    break;
                case 4:
                    part1 = "8, 2, N,";
                    break;
                case 5:
                    part1 = "8, 1, N,";
                    break;
                case 6:
                    part1 = "8, 1, E,";
                    break;
                case 7:
                    part1 = "8, 1, O,";
                    break;
                case 12:
                    part1 = "7, 2, N,";
                    break;
                case 13:
                    part1 = "7, 1, N,";
                    break;
                case 16:
                    part1 = "8, 2, E,";
                    break;
                case 19:
                    part1 = "8, 2, O,";
                    break;
                default:
                    part1 = "8, 1, N,";
                    break;
            }

            // The fourth token picks one of three line-end words; 0, 3, 10 and 13 give "CR", 5, 7,
            // 15 and 17 give "LF", and all others, including 4, give "CRLF".
            if (!int.TryParse(fields[3], out value))
                return;
            switch (value)
            {
                case 0:
                case 3:
                case 10:
                case 13:
                    part1 += "CR, ";
                    break;
                case 4:
                case 6:
                case 14:
                case 16:
                    part1 += "CRLF, ";
                    break;
                case 5:
                case 7:
                case 15:
                case 17:
                    part1 += "LF, ";
                    break;
                default:
                    part1 += "CRLF, ";
                    break;
            }
            // The fifth token is copied as it stands, without being parsed.
            part1 += "NONE, NONE, ";
            part1 += fields[4];

            if (!int.TryParse(fields[5], out value))
                return;
            // The sixth token is shifted down by one before the switch, so 1 picks the first case
            // and 7 the last; 0, 8 and any other value give the default.
            switch (value - 1)
            {
                case 0:
                    part2 = "4800";
                    break;
                case 1:
                    part2 = "2400";
                    break;
                case 2:
                    part2 = "1200";
                    break;
                case 3:
                    part2 = "600";
                    break;
                case 4:
                    part2 = "300";
                    break;
                case 5:
                    part2 = "19200";
                    break;
                case 6:
                    part2 = "38400";
                    break;
                default: //9600
                    part2 = "9600";
                    break;
            }

            // The second token has its first character dropped and 19 subtracted. "CONFIG #21, 4,
            // 3, 0, 2" becomes "SetCom #2, 2400, 8, 2, N,CR, NONE, NONE, 0".
            if (!int.TryParse(fields[1].Substring(1), out value))
                return;
            value -= 19;
            stmt = string.Format("SetCom #{0}, {1}, {2}", value, part2, part1);
        }

        /// <summary>
        /// Reads "channel,label,description" lines into one I/O label group. Only the first two
        /// commas split the line, so the description may itself contain commas; lines with fewer
        /// than two commas are skipped, and a missing file saves nothing.
        /// </summary>
        private void ImportMivolixRC40IOLabelFile(string srcPath, beldaNor.CWBCommon wb, string ioGroupName)
        {
            string line;
            string[] fields;
            int channel;
            int commaPos;
            int commaPos2;
            System.IO.StreamReader sr;
            SIOLabel ioLabel;
            List<SIOLabel> labels = new List<SIOLabel>();

            fields = new string[3];
            if (ecCore.FileExists(srcPath))
            {
                sr = ecCore.GetNewEncStreamReader(srcPath);
                line = sr.ReadLine();
                if (line != null)
                {
                    do
                    {
                        // The channel field must be a whole number; int.Parse throws
                        // FormatException on anything else.
                        commaPos = line.IndexOf(",", 0);
                        if (commaPos >= 0)
                        {
                            fields[0] = line.Substring(0, commaPos);
                            commaPos2 = line.IndexOf(",", commaPos + 1);
                            if (commaPos2 >= 0)
                            {
                                fields[1] = line.Substring(commaPos + 1, commaPos2 - commaPos - 1);
                                fields[2] = line.Substring(commaPos2 + 1);

                                //Get Label info
                                channel = int.Parse(fields[0]);
                                // Outside the memory group channels are renumbered: 16-31 add 16,
                                // 32-47 add 224, and 48-175 add 16, so 20 becomes 36, 40 becomes
                                // 264 and 100 becomes 116; 0-15 and values above 175 keep their
                                // number.
                                if (ioGroupName != "MemoryBitLabels")
                                {
                                    if (channel >= 16 && channel <= 31)
                                        channel += 16;
                                    else if (channel >= 32 && channel <= 47)
                                        channel += 224;
                                    else if (channel >= 48 && channel <= 175)
                                        channel += 16;
                                }
                                // Quotes around the label and description text are stripped before
                                // the entry is stored.
                                ioLabel = new SIOLabel();
                                ioLabel.Index = channel;
                                ioLabel.Label = ecCore.StripQuotes(fields[1]);
                                ioLabel.Description = ecCore.StripQuotes(fields[2]);
                                labels.Add(ioLabel);
                            }
                        }
                        line = sr.ReadLine();
                    } while (line != null);
                } //EXIT: No more lines
                sr.Close();
                // The whole group is saved once, as bit labels, into the env file the caller
                // opened.
                AppMain.Project.SaveIOLabelGroup(wb, ioGroupName, "Bit", labels);
            }
        }

        /// <summary>
        /// Writes the input, output and memory groups into a single IOLabels.dat; each call adds
        /// its group to the same open file, which is flushed once at the end. srcDir and destDir
        /// must already end with a backslash.
        /// </summary>
        private void ImportMivolixRC40IOLabels(string srcDir, string destDir)
        {
            beldaNor.CWBCommon wbGen = new beldaNor.CWBCommon();
            // Paths are joined by plain concatenation, relying on the trailing backslash the
            // caller added.
            string destPath = destDir + "IOLabels.dat";
            wbGen.EnvOpenFile(destPath);
            //Import inplabel.txt
            ImportMivolixRC40IOLabelFile(srcDir + "inplabel.txt", wbGen, "InputBitLabels");
            //Import outlabel.txt
            ImportMivolixRC40IOLabelFile(srcDir + "outlabel.txt", wbGen, "OutputBitLabels");
            //Import memlabel.txt
            ImportMivolixRC40IOLabelFile(srcDir + "memlabel.txt", wbGen, "MemoryBitLabels");
            // The three source files are optional; a group is saved only for files that exist.
            wbGen.EnvFlushFile();
            wbGen.EnvCloseFile();
        }

		/// <summary>
		/// Builds a .sprj project and a .wsp workspace from a .pmk project file, reading it line by
		/// line. Section headers set flags and the following lines are handled by section: the
		/// first line after [Version] gives the version, program lines are translated, include
		/// lines copied, and PointFiles lines under a [RobotN] header are converted. Afterwards I/O
		/// labels, user error labels and legacy vision files are imported, in that order.
		/// </summary>
		private void ImportMivolixRC40Project(string srcProjectPath, string srcProjectName, string destProjectPath, string destProjectName)
		{
			//This import handles programs, point files, include files, and I/O labels
			char[] delim = new char[3]{',', ' ', '='};
			string srcProjectFile;
			string destProjectFile;
			string destWSFile;
			beldaNor.CWBCommon wb;
			beldaNor.CWBCommon wbWS;
			System.IO.StreamReader sr;
			string tempStr;
			string[] fields;
			string key;
			string version = null;
			int x;
			int i;
			int numProgs;
			int numPoints;
			int robot;
			bool groupsFound;
			bool programsFound;
			bool includesFound;
			bool versionFound;
			
			ecCore.CreatePath(destProjectPath);
			// Trailing backslashes are added once so all later paths can be built by
			// concatenation.
			srcProjectPath = srcProjectPath + @"\";
			destProjectPath = destProjectPath + @"\";
			srcProjectFile = srcProjectPath + srcProjectName + "." + "pmk";
			destProjectFile = destProjectPath + destProjectName + "." + "sprj";
            destWSFile = destProjectPath + destProjectName + "." + "wsp";

			wb = new beldaNor.CWBCommon();
			wbWS = new beldaNor.CWBCommon();
			wb.EnvOpenFile(destProjectFile);
			wbWS.EnvOpenFile(destWSFile);

			// The destination files are opened before reading; nothing is written to them until
			// matching lines are found.
			sr = ecCore.GetNewEncStreamReader(srcProjectFile);

			//Do Version
			versionFound = false;
			//Do Groups
			groupsFound = false;
			//Do Programs
			programsFound = false;
			//Do Includes
			includesFound = false;

			numProgs = 0;
            robot = 1;
            numPoints = 0;
			tempStr = sr.ReadLine();
			if(tempStr != null)
			{

				//Read project file
				do
				{
					// Header lines must match exactly, including case and brackets, or they are
					// handled as ordinary lines of the current section.
					if(tempStr == "[Version]")
					{
                        versionFound = true;
					}
					else if(tempStr == "[Programs]")
					{
                        programsFound = true;
						numProgs = 0;
					}
					else if(tempStr == "[Includes]")
                    {
                        includesFound = true;
                        programsFound = false;
                        // ProgramFileCount is written when [Includes] starts, and numProgs is
                        // reset so include lines are numbered from 1.
                        wb.EnvSetValue("ProgramFileCount", numProgs);
                        numProgs = 0;
                    }
                    else if(tempStr.StartsWith("[Robot", StringComparison.Ordinal))
                    {
                        if (includesFound)
                        {
                            // IncludeFileCount is written only when a [Robot header follows the
                            // include lines.
                            wb.EnvSetValue("IncludeFileCount", numProgs);
                            includesFound = false;
                        }

                        groupsFound = true;
                        // The closing bracket is cut off and the text after "[Robot" parsed, so
                        // "[Robot2]" gives robot 2; anything that does not parse counts as robot
                        // 1.
                        tempStr = tempStr.Substring(0, tempStr.Length - 1);
                        if (!int.TryParse(tempStr.Substring(6), out robot))
                            robot = 1;
                        numProgs = 0;
					}
					else if(tempStr == "[Workspace]")
					{
                        groupsFound = false;
					}
					else
					{
                        // The version line's second token is kept, e.g. "Version=3.2" gives "3.2";
                        // ImportMivolixRC40PointFile only checks its first character.
                        if (versionFound)
                        {
                            fields = tempStr.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                            version = fields[1];
                            versionFound = false;
                        }
                        else if(programsFound)
                        {
                            numProgs++;
                            fields = tempStr.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                            // The first token is the program name without extension; keys are
                            // 1-based, e.g. the third program line writes ProgramFile3/Name.
                            i = numProgs;
                            key = "ProgramFile" + i + "/";
                            tempStr = fields[0] + ".prg";
                            wb.EnvSetValue(key + "Name", tempStr);
                            wbWS.EnvSetValue(key + "Name", tempStr);
                            // A file counts as open in the workspace only when its third token is
                            // exactly "True".
                            wbWS.EnvSetValue(key + "Opened", (fields[2] == "True"));
                            TranslateMivolixRC40Program(srcProjectPath + tempStr, destProjectPath + tempStr);
                        }
                        else if(includesFound)
						{
							numProgs++;
							fields = tempStr.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                            i = numProgs;
							key = "IncludeFile" + i + "/";
							tempStr = fields[0] + ".inc";
							wb.EnvSetValue(key + "Name", tempStr);
							wbWS.EnvSetValue(key + "Name", tempStr);
							wbWS.EnvSetValue(key + "Opened", (fields[2] == "True"));
							// Include files are copied as they are; only .prg files are
							// translated.
							AppMain.Project.CopyOneFile(srcProjectPath + tempStr,
								destProjectPath + tempStr);
						}
						else if(groupsFound)
						{
                            fields = tempStr.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                            key = fields[0];
                            // Only a line whose first token is PointFiles is handled; the group
                            // flag is cleared after it, so later lines in that robot section are
                            // ignored.
                            if (key == "PointFiles")
                            {
                                // Drops the first 11 characters, i.e. "PointFiles=", then splits
                                // the rest without removing empty entries, so every token, even an
                                // empty one, becomes a point file.
                                tempStr = tempStr.Substring(11);
                                fields = tempStr.Split(delim);
                                numProgs = fields.Length;
                                for (x = 0; x < numProgs; x++)
                                {
                                    // Point files are numbered across all robot sections, so robot
                                    // 1 with two files and robot 2 with one file give PointFile1
                                    // to PointFile3.
                                    numPoints++;
                                    i = numPoints;
                                    key = "PointFile" + i + "/";
                                    tempStr = fields[x] + ".pts";
                                    wb.EnvSetValue(key + "Name", tempStr);
                                    wb.EnvSetValue(key + "Robot", robot);
                                    ImportMivolixRC40PointFile(version, srcProjectPath + fields[x] + ".pnt", destProjectPath + tempStr);
                                }
                                groupsFound = false;
                            }
						}
					}
					tempStr = sr.ReadLine();
				}while(tempStr != null);
			} //EXIT: No More Lines

            // The point count comes from the running total, not from numProgs, which was reused
            // for each PointFiles line.
            wb.EnvSetValue("PointFileCount", numPoints);

			sr.Close();
			wb.EnvFlushFile();
			wb.EnvCloseFile();
			wbWS.EnvFlushFile();
			wbWS.EnvCloseFile();

            //Import global and local I/O labels
            ImportMivolixRC40IOLabels(srcProjectPath, destProjectPath);

			//Import user errors
            ImportMivolixRC40UserErrorLabels(srcProjectPath, destProjectPath);

			//Import legacy vision
			AppMain.VisionGuide.ImportLegacyVisionFile(srcProjectPath, srcProjectName, destProjectPath,
				destProjectName);

			// The status bar text is cleared once all parts of the import are done.
			AppMain.MainForm.SetStatusBarText(0, "");
		}

        /// <summary>
        /// Converts usererrors.txt, if present, into UserErrors.dat. Each line needs at least three
        /// comma-separated fields: a number, a label and a message, the last two with quotes
        /// stripped.
        /// </summary>
        private void ImportMivolixRC40UserErrorLabels(string srcDir, string destDir)
        {
            int x;
            int i;
            string key;
            beldaNor.CWBCommon wbGen;
            string destPath;
            string line;
            string[] fields;
            System.IO.StreamReader sr;
            string label;
            string message;
            int number;
            char[] delim = { ',' };

            string srcPath = srcDir + "usererrors.txt";
            if (ecCore.FileExists(srcPath))
            {
                destPath = destDir + "UserErrors.dat";
                wbGen = new beldaNor.CWBCommon();
                wbGen.EnvOpenFile(destPath);
                wbGen.EnvSetValue("RCVersion", ecCore.Version);
                // The count is written as zero first and overwritten with the real count after the
                // loop.
                wbGen.EnvSetValue("NumberOfLabels", 0);
                sr = ecCore.GetNewEncStreamReader(srcPath);
                x = 0;
                line = sr.ReadLine();
                if (line != null)
                {
                    do
                    {
                        fields = line.Split(delim);
                        // 22000 is subtracted from the first field, so 22005 is stored as error 5;
                        // a non-numeric field throws from int.Parse.
                        number = int.Parse(fields[0]) - 22000;
                        label = ecCore.StripQuotes(fields[1]);
                        message = ecCore.StripQuotes(fields[2]);
                        // Lines with both label and message empty are skipped and not counted, so
                        // labels are numbered 1, 2, 3 with no gaps.
                        if (label != "" || message != "")
                        {
                            x++;
                            i = x;
                            key = "Label" + i + "/";
                            wbGen.EnvSetValue(key + "Error", number);
                            wbGen.EnvSetValue(key + "Label", label);
                            wbGen.EnvSetValue(key + "Message", message);
                        }
                        line = sr.ReadLine();
                    } while (line != null);
                } //EXIT: No more lines

                // x holds the number of labels written, one for each key Label1 to Labelx.
                wbGen.EnvSetValue("NumberOfLabels", x);
                wbGen.EnvFlushFile();
                wbGen.EnvCloseFile();
                sr.Close();
            }
        }

        /// <summary>
        /// Copies a project with CopyProjectFiles, then opens the copied .sprj file to retranslate
        /// each program from its source copy and to load and resave each point file. Nothing after
        /// the copy runs when it returns false or when the copied project file cannot be opened.
        /// </summary>
        private void ImportMivolixRC50Project(string srcProjectPath, string srcProjectName, string destProjectPath, string destProjectName)
        {
            string projFile;
            int numProgs;
            int numPoints;
            string progName = null;
            beldaNor.ecPointEditor pnt = new beldaNor.ecPointEditor();
            // The source name passed here is m_srcProjectName, set when the wizard moved past the
            // source page.
            if (AppMain.Project.CopyProjectFiles(srcProjectPath, m_srcProjectName, destProjectPath, destProjectName, false))
            {
                beldaNor.CWBCommon wb = new beldaNor.CWBCommon();
                projFile = string.Format(@"{0}\{1}{2}", destProjectPath, destProjectName, ".sprj");
                // The file keeps the counts and names the copy wrote; entries are read with
                // 1-based keys.
                if (wb.EnvOpenFile(projFile))
                {
                    //Translate program syntax
                    numProgs = wb.EnvGetValue("ProgramFileCount", 0);
                    if (numProgs > 0)
                    {
                        string key;
                        int i;
                        for (i = 1; i <= numProgs; i++)
                        {
                            key = "ProgramFile" + i + "/";
                            wb.EnvGetValue(key + "Name", "", ref progName);
                            // Each program is read from the source folder and written over its
                            // copy in the destination; programs whose copy does not exist are
                            // skipped.
                            string srcPath = string.Format(@"{0}\{1}", srcProjectPath, progName);
                            projFile = string.Format(@"{0}\{1}", destProjectPath, progName);
                            if (File.Exists(projFile))
                                TranslateMivolixRC50Program(srcPath, projFile);
                        }
                    }

                    //Fix Point file syntax
                    numPoints = wb.EnvGetValue("PointFileCount", 0);
                    // Point files are loaded and saved in place through the point editor; only
                    // entries whose copy exists are rewritten.
                    if(numPoints > 0)
                    {
                        string key;
                        int i;
                        for (i = 1; i <= numPoints; i++)
                        {
                            key = "PointFile" + i + "/";
                            wb.EnvGetValue(key + "Name", "", ref progName);
                            projFile = string.Format(@"{0}\{1}", destProjectPath, progName);
                            if (File.Exists(projFile))
                            {
                                // Loading and saving the same path rewrites the file in the
                                // editor's save format.
                                pnt.LoadFile(projFile);
                                pnt.SaveFile(projFile);
                            }
                        }
                    }

                    //Close project
                    wb.EnvCloseFile();
                }
            }
        }

        /// <summary>
        /// Runs only for type-4 sources. Scans six label groups in the destination IOLabels.dat,
        /// marks which of four blocks (index 0-3) hold labels at certain listed positions, and
        /// moves labels in other listed ranges by fixed offsets. The file is flushed only if
        /// something moved, and a message lists the marked blocks and whether labels moved.
        /// </summary>
        private void ImportMivolixRC60IOLabels(string destProjectPath)
        {
            int index;
            beldaNor.CWBCommon wb;
            string file;
            bool[] inputMemSw = new bool[4];
            bool[] outputMemSw = new bool[4];
            int bitCnt;
            bool findings;
            int bit;
            int key;
            int byteVal;
            int word;
            string inputMemSwFindings;
            string outputMemSwFindings;
            string message;
            string noneText;
            string inputText;
            string outputText;
            outputMemSwFindings = null;
            inputMemSwFindings = null;

            // Any type other than 4 returns at once, so other imports are not affected.
            if(m_srcProjectType != 4) //MIVOLIX RC+ 6.x
                return;

            Array.Clear(inputMemSw, 0, 4);
            Array.Clear(outputMemSw, 0, 4);
            findings = false;

            // AppendBackslash joins the folder and file name; the method does nothing if the file
            // cannot be opened.
            file = beldaNor.Utils.AppendBackslash(destProjectPath) + "IOLabels.dat";
            wb = new beldaNor.CWBCommon();
            if(wb.EnvOpenFile(file))
            {
                //Check for memory switches in input bits
                bitCnt = wb.EnvGetValue("InputBitLabels" + "/" + "NumberOfLabels", 0);
                for(index = 1; index <= bitCnt; index++)
                {
                    key = index;
                    // The variable named file is reused as the key prefix, e.g.
                    // "InputBitLabels/Label3/".
                    file = string.Format("{0}/Label{1}/", "InputBitLabels", key.ToString());
                    bit = wb.EnvGetValue(file + "Bit", 0);
                    // Bits 88-95, 120-127, 152-159 and 184-191 mark blocks 0 to 3; bits 1024-2047
                    // are moved up by 5120, so 1500 becomes 6620.
                    if (bit >= 88 && bit <= 95)
                        inputMemSw[0] = true;
                    else if (bit >= 120 && bit <= 127)
                        inputMemSw[1] = true;
                    else if (bit >= 152 && bit <= 159)
                        inputMemSw[2] = true;
                    else if (bit >= 184 && bit <= 191)
                        inputMemSw[3] = true;
                    else if (bit >= 1024 && bit <= 2047)
                    {
                        findings = true;
                        wb.EnvSetValue(file + "Bit", bit + 5120);
                    }
                }

                //Check for memory switches in input bytes
                bitCnt = wb.EnvGetValue("InputByteLabels" + "/" + "NumberOfLabels", 0);
                for(index = 1; index <= bitCnt; index++)
                {
                    key = index;
                    file = string.Format("{0}/Label{1}/", "InputByteLabels", key.ToString());
                    byteVal = wb.EnvGetValue(file + "Byte", 0);
                    // Input bytes 11, 15, 19 and 23 mark blocks 0 to 3; bytes 128-255 move up by
                    // 640, so 200 becomes 840.
                    if (byteVal == 11)
                        inputMemSw[0] = true;
                    else if (byteVal == 15)
                        inputMemSw[1] = true;
                    else if (byteVal == 19)
                        inputMemSw[2] = true;
                    else if (byteVal == 23)
                        inputMemSw[3] = true;
                    else if (byteVal >= 128 && byteVal <= 255)
                    {
                        findings = true;
                        wb.EnvSetValue(file + "Byte", byteVal + 640);
                    }
                }

                //Check for memory switches in input words
                bitCnt = wb.EnvGetValue("InputWordLabels" + "/" + "NumberOfLabels", 0);
                for(index = 1; index <= bitCnt; index++)
                {
                    key = index;
                    file = string.Format("{0}/Label{1}/", "InputWordLabels", key.ToString());
                    word = wb.EnvGetValue(file + "Word", 0);
                    // Input words only move, never mark a block: 64-127 add 320, so 100 becomes
                    // 420.
                    if(word >= 64 && word <= 127)
                    {
                        findings = true;
                        wb.EnvSetValue(file + "Word", word + 320);
                    }
                }

                //Check for memory switches in output bits
                bitCnt = wb.EnvGetValue("OutputBitLabels" + "/" + "NumberOfLabels", 0);
                for(index = 1; index <= bitCnt; index++)
                {
                    key = index;
                    file = string.Format("{0}/Label{1}/", "OutputBitLabels", key.ToString());
                    bit = wb.EnvGetValue(file + "Bit", 0);
                    if (bit >= 80 && bit <= 95)
                        outputMemSw[0] = true;
                    else if (bit >= 112 && bit <= 127)
                        outputMemSw[1] = true;
                    else if (bit >= 144 && bit <= 159)
                        outputMemSw[2] = true;
                    else if (bit >= 176 && bit <= 191)
                        outputMemSw[3] = true;
                    else if (bit >= 1024 && bit <= 2047)
                    {
                        findings = true;
                        wb.EnvSetValue(file + "Bit", bit + 5120);
                    }
                }

                //Check for memory switches in output bytes
                bitCnt = wb.EnvGetValue("OutputByteLabels" + "/" + "NumberOfLabels", 0);
                for(index = 1; index <= bitCnt; index++)
                {
                    key = index;
                    file = string.Format("{0}/Label{1}/", "OutputByteLabels", key.ToString());
                    byteVal = wb.EnvGetValue(file + "Byte", 0);
                    // Output bytes mark a block in pairs, e.g. 10 or 11 mark block 0; 128-255 move
                    // by 640 as for inputs.
                    if (byteVal == 10 || byteVal == 11)
                        outputMemSw[0] = true;
                    else if (byteVal == 14 || byteVal == 15)
                        outputMemSw[1] = true;
                    else if (byteVal == 18 || byteVal == 19)
                        outputMemSw[2] = true;
                    else if (byteVal == 22 || byteVal == 23)
                        outputMemSw[3] = true;
                    else if (byteVal >= 128 && byteVal <= 255)
                    {
                        findings = true;
                        wb.EnvSetValue(file + "Byte", byteVal + 640);
                    }
                }

                //Check for memory switches in output words
                bitCnt = wb.EnvGetValue("OutputWordLabels" + "/" + "NumberOfLabels", 0);
                for(index = 1; index <= bitCnt; index++)
                {
                    key = index;
                    file = string.Format("{0}/Label{1}/", "OutputWordLabels", key.ToString());
                    word = wb.EnvGetValue(file + "Word", 0);
                    // Output words 5, 7, 9 and 11 mark blocks 0 to 3; 64-127 move by 320.
                    if (word == 5)
                        outputMemSw[0] = true;
                    else if (word == 7)
                        outputMemSw[1] = true;
                    else if (word == 9)
                        outputMemSw[2] = true;
                    else if (word == 11)
                        outputMemSw[3] = true;
                    else if (word >= 64 && word <= 127)
                    {
                        findings = true;
                        wb.EnvSetValue(file + "Word", word + 320);
                    }
                }

                // Moved values are written back only when findings is set; marks alone leave the
                // file unchanged.
                if(findings)
                    wb.EnvFlushFile();
                wb.EnvCloseFile();

                //---Tell them to change it---
                //Format findings
                message = "";
                noneText = beldaNor.CCaptions.GetCaption(5124);
                // One line is built for each block marked on either side, holding the block number
                // (index + 1) and the input and output range texts, or the none caption for a side
                // without a mark.
                for (index = 0; index < 4; index++)
                {
                    if (inputMemSw[index] || outputMemSw[index])
                    {
                        switch (index)
                        {
                            case 0:
                                inputMemSwFindings = "88 - 95";
                                outputMemSwFindings = "80 - 95";
                                break;
                            case 1:
                                inputMemSwFindings = "120 - 127";
                                outputMemSwFindings = "112 - 127";
                                break;
                            case 2:
                                inputMemSwFindings = "152 - 159";
                                outputMemSwFindings = "144 - 159";
                                break;
                            case 3:
                                inputMemSwFindings = "184 - 191";
                                outputMemSwFindings = "176 - 191";
                                break;
                        }

                        // Lines after the first are separated by a line break.
                        if (!string.IsNullOrEmpty(message))
                            message += "\r\n";
                        if (outputMemSw[index])
                            outputText = outputMemSwFindings;
                        else
                            outputText = noneText;
                        if (inputMemSw[index])
                            inputText = inputMemSwFindings;
                        else
                            inputText = noneText;
                        // Caption 5122 supplies the format with three placeholders: block number,
                        // input text and output text.
                        message += string.Format("    " + beldaNor.CCaptions.GetCaption(5122), index + 1, inputText, outputText);
                    }
                }

                // A header caption goes before the block lines, and a further caption is appended
                // when labels were moved.
                if (!string.IsNullOrEmpty(message))
                    message = string.Format("{0}\r\n\r\n{1}", beldaNor.CCaptions.GetCaption(5121), message);
                if (findings)
                {
                    if (!string.IsNullOrEmpty(message))
                        message += "\r\n\r\n";
                    message += beldaNor.CCaptions.GetCaption(5123);
                }

                // The message box appears only when something was marked or moved.
                if (!string.IsNullOrEmpty(message))
                    beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(5120), message), MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Reads one group of fixed-layout records from a binary label file: an Int16 length, 8
        /// ASCII bytes of label text, then that many bytes of UTF-16 description, cut at the first
        /// carriage return. endBit - startBit + 1 records are read and numbered from 0, but only
        /// those with index below maxBits are kept.
        /// </summary>
        private void ImportSpelForWinIOLabelFile(BinaryReader dataReader, int startBit, int endBit, int maxBits, beldaNor.CWBCommon wb, string ioGroupName)
        {
            int bitCnt;
            int index;
            int descLen;
            int commentPos;
            string label;
            string description;
            SIOLabel ioLabel;
            byte[] description_c;
            byte[] label_c;
            List<SIOLabel> labels = new List<SIOLabel>();

            label_c = new byte[8];
            index = 0; //Bit index
            // When startBit is greater than endBit nothing is read, and an empty group is saved.
            if(startBit <= endBit)
            {
                bitCnt = endBit - startBit + 1;
                do
                {
                    // The length is a byte count; zero means the record has no description bytes.
                    descLen = dataReader.ReadInt16();
                    ioLabel = new SIOLabel();
                    ioLabel.Index = index;
                    // The 8-byte label is decoded as ASCII and trimmed of spaces.
                    dataReader.Read(label_c, 0, 8);
                    label = Encoding.ASCII.GetString(label_c);
                    ioLabel.Label = label;
                    ioLabel.Label = label.Trim();
                    // An odd byte count would leave a half character when decoded as UTF-16; the
                    // bytes read still advance the stream by descLen.
                    if(descLen > 0)
                    {
                        description_c = new byte[descLen];
                        dataReader.Read(description_c, 0, descLen);
                        description = Encoding.Unicode.GetString(description_c);
                        ioLabel.Description = description;
                        commentPos = description.IndexOf('\r');
                        if(commentPos >= 0)
                        {
                            ioLabel.Description = ioLabel.Description.Substring(0,commentPos);
                        }
                    }
                    else
                    {
                        ioLabel.Description = "";
                    }
                    // Records past maxBits are still read so the stream stays aligned for the next
                    // group, e.g. 512 memory records are read and 256 kept.
                    if (index < maxBits)
                        labels.Add(ioLabel);
                    index++;
                    bitCnt--;
                }while(bitCnt > 0);
            } //EXIT: Bit count exceeded
            // The group is saved as bit labels into the env file shared by the three calls.
            AppMain.Project.SaveIOLabelGroup(wb, ioGroupName, "Bit", labels);
        }

        /// <summary>
        /// Reads projectName.iol, if present, in three consecutive groups from one reader, so the
        /// call order of inputs, outputs and memory must match the file layout.
        /// </summary>
        private void ImportSpelForWinIOLabels(string srcProjectPath, string srcProjectName, string destDir)
        {
            beldaNor.CWBCommon wbGen = new beldaNor.CWBCommon();
            BinaryReader srcReader;
            System.IO.FileStream fs;

            // srcProjectPath must already end with a backslash; the caller adds it.
            string srcFile = srcProjectPath + srcProjectName + ".iol";
            if (ecCore.FileExists(srcFile))
            {
                // FileMode.Open throws if the file is removed between the existence check and this
                // call.
                fs = System.IO.File.Open(srcFile, System.IO.FileMode.Open);
                srcReader = new System.IO.BinaryReader(fs);

                string destFile = destDir + "IOLabels.dat";
                wbGen.EnvOpenFile(destFile);
                //Import inputs
                ImportSpelForWinIOLabelFile(srcReader, 0, 127, 128, wbGen, "InputBitLabels");
                //Import outputs
                ImportSpelForWinIOLabelFile(srcReader, 128, 255, 128, wbGen, "OutputBitLabels");
                //Import memory
                ImportSpelForWinIOLabelFile(srcReader, 256, 767, 256, wbGen, "MemoryBitLabels");
                // Groups are saved into one env file and flushed once, then the reader and stream
                // are closed.
                wbGen.EnvFlushFile();
                wbGen.EnvCloseFile();
                srcReader.Close();
                fs.Close();
            }
        }

        /// <summary>
        /// Works like ImportMivolixRC40PointFile, except that it always looks for a .def file and
        /// does not delete the destination first.
        /// </summary>
        private void ImportSpelForWinPointFile(string srcPath, string destPath)
        {
            int number;
            int pointNum;
            string line;
            System.IO.StreamReader sr;
            List<int> pointNums = new List<int>();
            beldaNor.CWBCommon wbGen = new beldaNor.CWBCommon();
            beldaNor.CRobotPoint pnt = new beldaNor.CRobotPoint();
            string[] fields;
            int numPoints;
            char[] delim = { ' ' };

            numPoints = 0;
            //Open and read point file
            sr = ecCore.GetNewEncStreamReader(srcPath);
            //Open destination
            wbGen.EnvOpenFile(destPath);
            wbGen.EnvSetValue("Version", "2.0.0");
            number = 0;
            line = sr.ReadLine();
            if (line != null)
            {
                do
                {
                    pnt.ParseLine(line);
                    number++;
                    pointNums.Add(pnt.Number);
                    pnt.Write(wbGen, number);
                    numPoints++;
                    line = sr.ReadLine();
                } while (line != null);
            } //EXIT: No more lines
            wbGen.EnvSetValue("NumberOfPoints", numPoints);
            sr.Close();
            wbGen.EnvFlushFile();

            //Read definition file
            srcPath = ecCore.StripFileExtension(srcPath) + ".def";
            // Unlike the version check in ImportMivolixRC40PointFile, the .def file is read
            // whenever it exists.
            if(ecCore.FileExists(srcPath))
            {
                if (sr != null) sr.Dispose();
                sr = ecCore.GetNewEncStreamReader(srcPath);
                line = sr.ReadLine();
                if(line != null)
                {
                    do
                    {
                        fields = line.Split(delim);
                        // Same three-field rule: the third field is the point number matched
                        // against pointNums and the second becomes the label of that record.
                        if(fields.Length == 3 && int.TryParse(fields[2], out pointNum))
                        {
                            for(number = 0; number < pointNums.Count; number++)
                            {
                                if(pointNums[number] == pointNum)
                                {
                                    number = number + 1;
                                    pnt.Read(wbGen, number);
                                    pnt.Label = fields[1];
                                    pnt.Write(wbGen, number);
                                    break;
                                }
                            }
                        }
                        line = sr.ReadLine();
                    }while(line != null);
                } //EXIT: No more lines
                sr.Close();
                wbGen.EnvFlushFile();
            }
            wbGen.EnvCloseFile();
        }

        /// <summary>
        /// Builds a .sprj project and .wsp workspace from a .pmk file whose sections are [Groups],
        /// [Programs] and [Includes]. The .var file is read first, group lines import point files
        /// that exist, program lines are translated, include lines copied; local I/O labels and
        /// legacy vision files are imported afterwards.
        /// </summary>
        private void ImportSpelForWinProject(string srcProjectPath, string srcProjectName, string destProjectPath, string destProjectName)
        {
            //This import handles programs, point files, include files, and I/O labels
            char[] delim = new char[3] { ',', ' ', '=' };
            string srcProjectFile;
            string destProjectFile;
            string destWSFile;
            string varFile;
            int numProgs = 0;
            beldaNor.CWBCommon wb;
            beldaNor.CWBCommon wbWS;
            System.IO.StreamReader sr;
            string tempStr;
            string[] fields;
            string key;
            string path;
            int i;
            int numPoints = 0;
            bool groupsFound;
            bool programsFound;
            bool includesFound;

            ecCore.CreatePath(destProjectPath);
            srcProjectPath = srcProjectPath + @"\";
            destProjectPath = destProjectPath + @"\";
            // The .pmk and .var files share the project name, e.g. Cell.pmk and Cell.var.
            srcProjectFile = srcProjectPath + srcProjectName + "." + "pmk";
            varFile = srcProjectPath + srcProjectName + ".var";
            destProjectFile = destProjectPath + destProjectName + ".sprj";
            destWSFile = destProjectPath + destProjectName + ".wsp";

            // Must run before any program is translated: TranslateSpelForWinProgram writes
            // m_varLib as Global Preserve lines and then clears it, so only the first program
            // translated in this import receives them.
            ReadSpelForWinVarLib(varFile);

            wb = new beldaNor.CWBCommon();
            wbWS = new beldaNor.CWBCommon();
            wb.EnvOpenFile(destProjectFile);
            wbWS.EnvOpenFile(destWSFile);

            sr = ecCore.GetNewEncStreamReader(srcProjectFile);

            //Do Groups
            groupsFound = false;
            //Do Programs
            programsFound = false;
            //Do Includes
            includesFound = false;

            tempStr = sr.ReadLine();

            //Read project file
            if (tempStr != null)
            {
                do
                {
                    // [Groups] resets the point count; each group line adds a point file only if
                    // its .pnt exists, so numbering skips missing files.
                    if (tempStr == "[Groups]")
                    {
                        groupsFound = true;
                        numPoints = 0;
                    }
                    else if (tempStr == "[Programs]")
                    {
                        // PointFileCount is written when [Programs] starts, closing the groups
                        // section.
                        wb.EnvSetValue("PointFileCount", numPoints);
                        groupsFound = false;
                        programsFound = true;
                        numProgs = 0;
                    }
                    else if (tempStr == "[Includes]")
                    {
                        // ProgramFileCount is written when [Includes] starts, and numProgs is
                        // reset for the include lines.
                        wb.EnvSetValue("ProgramFileCount", numProgs);
                        programsFound = false;
                        includesFound = true;
                        numProgs = 0;
                    }
                    else if (programsFound)
                    {
                        numProgs++;
                        fields = tempStr.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                        i = numProgs;
                        key = "ProgramFile" + i + "/";
                        tempStr = fields[0] + ".prg";
                        wb.EnvSetValue(key + "Name", tempStr);
                        wbWS.EnvSetValue(key + "Name", tempStr);
                        wbWS.EnvSetValue(key + "Opened", (fields[2] == "True"));
                        TranslateSpelForWinProgram(srcProjectPath + tempStr, destProjectPath + tempStr);
                    }
                    else if (includesFound)
                    {
                        numProgs++;
                        fields = tempStr.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                        i = numProgs;
                        key = "IncludeFile" + i + "/";
                        tempStr = fields[0] + ".inc";
                        wb.EnvSetValue(key + "Name", tempStr);
                        wbWS.EnvSetValue(key + "Name", tempStr);
                        wbWS.EnvSetValue(key + "Opened", (fields[2] == "True"));
                        AppMain.Project.CopyOneFile(srcProjectPath + tempStr, destProjectPath + tempStr);
                    }
                    else if (groupsFound)
                    {
                        //Import the group's point file if it exists
                        fields = tempStr.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                        // A group's point file is the group name with .pnt; it is written to the
                        // destination with .pts.
                        path = fields[0] + ".pnt";
                        if (ecCore.FileExists(srcProjectPath + path))
                        {
                            numPoints++;
                            i = numPoints;
                            key = "PointFile" + i + "/";
                            tempStr = fields[0] + ".pts";
                            wb.EnvSetValue(key + "Name", tempStr);
                            ImportSpelForWinPointFile(srcProjectPath + path, destProjectPath + tempStr);
                        }
                    }
                    tempStr = sr.ReadLine();
                } while (tempStr != null);
            } //EXIT: No more lines

            // IncludeFileCount takes numProgs after the loop, which counts the lines of the last
            // section entered.
            wb.EnvSetValue("IncludeFileCount", numProgs);
            sr.Close();
            wb.EnvFlushFile();
            wb.EnvCloseFile();
            wbWS.EnvFlushFile();
            wbWS.EnvCloseFile();

            //Import local I/O labels
            ImportSpelForWinIOLabels(srcProjectPath, srcProjectName, destProjectPath);

            //Import legacy vision
            AppMain.VisionGuide.ImportLegacyVisionFile(srcProjectPath, srcProjectName, destProjectPath,
                destProjectName);

            AppMain.MainForm.SetStatusBarText(0, "");
        }

        /// <summary>
        /// Fills the page for the step just entered. Step 4 offers the source name as the
        /// destination name, step 5 fills the summary labels and ticks the open-after box, and step
        /// 3 lists the source project's files; other steps need nothing.
        /// </summary>
        private void InitStepData()
        {
            int index;
            int numProgs;
            int numIncludes;
            int numPoints;
            string path;
            string projectName = null;
            string projectGUID = null;
            string fieldName;
            switch (m_step)
            {
                // Only a default; the user may type another name or pick an existing project in
                // the destination list.
                case 4: //Set default name for destination project
                    txtProjectName.Text = m_srcProjectName;
                    break;
                case 5: //Ready to go
                    chkOpenAfter.Checked = true;
                    // The source label and project text depend on which of the three options is
                    // on.
                    if (optPC.Checked)
                    {
                        lblImportSource.Text = beldaNor.CCaptions.GetCaption(2811);
                        lblImportProject.Text = projectList.Path;
                    }
                    else if (optController.Checked)
                    {
                        lblImportSource.Text = beldaNor.CCaptions.GetCaption(2812);
                        AppMain.Controller.GetProjectNameAndGUID(ref projectName, ref projectGUID);
                        lblImportProject.Text = projectName;
                    }
                    else
                    {
                        lblImportSource.Text = beldaNor.CCaptions.GetCaption(3040);
                        lblImportProject.Text = m_srcProjectName;
                    }
                    // With a parent folder selected the new project goes under it; with a project
                    // selected it goes beside it in the parent. E.g. path "C:\Data" and name
                    // "Cell" give "C:\Data\Cell".
                    if (destProjectList.SelectionType == beldaNor.ecProjectList.ESelectType.ParentFolder)
                        lblImportDest.Text = destProjectList.Path + @"\" + txtProjectName.Text;
                    else
                        lblImportDest.Text = destProjectList.ParentPath + @"\" + txtProjectName.Text;
                    break;
                // The list and its check flag are reset each time the page is entered.
                case 3: //Select files
                    chkListFiles.Items.Clear();
                    m_chkListFilesHasChecks = false;

                    // A PC source reads the project file in the selected folder; otherwise the
                    // controller's project file is first exported to the temp folder and read from
                    // there.
                    if (optPC.Checked)
                    {
                        path = projectList.Path + @"\" + projectList.ProjectName + ".sprj";
                    }
                    else
                    {
                        AppMain.Controller.GetProjectNameAndGUID(ref projectName, ref projectGUID);
                        path = ecCore.AppTempPath + projectName + ".sprj";
                        AppMain.Controller.ExportProjectFile(projectName + ".sprj", ecCore.AppTempPath);
                    }
                    beldaNor.CWBCommon wb = new beldaNor.CWBCommon();
                    // If the file cannot be opened the list stays empty.
                    if (wb.EnvOpenFile(path))
                    {
                        numProgs = wb.EnvGetValue("ProgramFileCount", 0);
                        for (index = 0; index < numProgs; index++)
                        {
                            fieldName = "ProgramFile" + (index + 1) + "/";
                            // projectName is reused to receive each file name; programs, then
                            // includes, then point files are added.
                            wb.EnvGetValue(fieldName + "Name", "", ref projectName);
                            chkListFiles.Items.Add(projectName);
                        }

                        numIncludes = wb.EnvGetValue("IncludeFileCount", 0);
                        for (index = 0; index < numIncludes; index++)
                        {
                            fieldName = "IncludeFile" + (index + 1) + "/";
                            wb.EnvGetValue(fieldName + "Name", "", ref projectName);
                            chkListFiles.Items.Add(projectName);
                        }

                        numPoints = wb.EnvGetValue("PointFileCount", 0);
                        for (index = 0; index < numPoints; index++)
                        {
                            fieldName = "PointFile" + (index + 1) + "/";
                            wb.EnvGetValue(fieldName + "Name", "", ref projectName);
                            chkListFiles.Items.Add(projectName);
                        }
                        wb.EnvCloseFile();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Breaks a source line into statements and returns any comment. Statements are split at
        /// ';' outside double quotes and outside !...! pairs, each keeps its ';', and a comment
        /// starts at the first ' found outside both. A parallel stripped copy is upper-cased with
        /// quoted text blanked to spaces, so keyword searches cannot match inside strings.
        /// </summary>
        private void ParseLine(string line, List<string> statements, List<string> strippedStatements, ref string comment)
        {
            //Break line into statements, strip white spaces
            string theStr;
            string strippedStr;
            char c;
            int i;
            string emptyStr;
            // Both outputs grow by one character per input character, so each statement and its
            // stripped copy have equal length, which ReplaceText relies on to apply positions
            // found in one to the other.
            bool betweenDoubleQuotes = false;
            bool betweenExclamationPoints = false;

            comment = "";
            strippedStr = "";
            theStr = strippedStr;
            emptyStr = strippedStr;
            statements.Clear();
            strippedStatements.Clear();

            for (i = 0; i < line.Length; i++)
            {
                c = line[i];
                // A double quote inside !...! does not toggle quoting.
                if (!betweenExclamationPoints && c == '"')
                {
                    betweenDoubleQuotes = !betweenDoubleQuotes;
                    theStr = theStr + '"';
                    strippedStr = strippedStr + '"';
                }
                else if (betweenDoubleQuotes)
                {
                    // Quoted characters, including ';', ' and !, are kept in the statement but
                    // become spaces in the stripped copy.
                    theStr = theStr + c;
                    strippedStr = strippedStr + " ";
                }
                else if (c == '!') //! ... ! is for remote only commands
                {
                    // Text between exclamation marks is kept, and ';' and ' inside it do not split
                    // the statement or start a comment.
                    betweenExclamationPoints = !betweenExclamationPoints;
                    theStr = theStr + '!';
                    strippedStr = strippedStr + '!';
                }
                else if (!betweenExclamationPoints && c == '\'')
                { //Comment
                    // The comment keeps its leading apostrophe and everything after it; the caller
                    // appends it back unchanged.
                    comment = line.Substring(i);
                    break;
                }
                else if (!betweenExclamationPoints && c == ';')
                { //Statement termiated
                    // The ';' stays on the finished statement, so joining the statements again
                    // restores the original text.
                    theStr = theStr + ';';
                    strippedStr = strippedStr + ';';
                    statements.Add(theStr);
                    strippedStatements.Add(strippedStr.ToUpper());
                    emptyStr = "";
                    theStr = emptyStr;
                    strippedStr = emptyStr;
                }
                else
                {
                    theStr = theStr + c;
                    strippedStr = strippedStr + c;
                }
            } //Next i

            // The remainder is always added, even when empty. For Print "a;b"; x = 1 ' note the
            // statements are [Print "a;b";] and [ x = 1 ], the stripped copies [PRINT "   ";] and
            // [ X = 1 ], and the comment is ' note.
            statements.Add(theStr);
            strippedStatements.Add(strippedStr.ToUpper());
        }

        /// <summary>
        /// Replaces m_varLib with the name and type pairs read from a .var file; a missing file
        /// leaves the list empty.
        /// </summary>
        private void ReadSpelForWinVarLib(string path)
        {
            //Read *.var into m_varLib
            string line;
            System.IO.StreamReader sr;
            SVar newVar;
            char[] delim = { ',', '"', ' ' };
            string[] fields;
            m_varLib = new List<SVar>();

            if (ecCore.FileExists(path))
            {
                sr = ecCore.GetNewEncStreamReader(path);
                line = sr.ReadLine();
                if (line != null)
                {
                    do
                    {
                        // Commas, quotes and spaces all separate tokens, so a line such as
                        // "Count",INTEGER gives Count and INTEGER; lines with any other token
                        // count are skipped.
                        fields = line.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                        if (fields.Length == 2)
                        {
                            newVar = new SVar(fields[0]);
                            newVar.DataType = fields[1];
                            m_varLib.Add(newVar);
                        }
                        line = sr.ReadLine();
                    } while (line != null);
                } //EXIT: No more lines
                sr.Close();
            }
        }

        /// <summary>
        /// Replaces findText in a statement, locating it in the stripped copy and making the same
        /// splice in both strings at the same position. findText must be upper case to match; when
        /// firstTimeOnly is false every later match is replaced too.
        /// </summary>
        private void ReplaceText(string findText, string replaceText, ref string statement, 
            ref string strippedStatement, bool firstTimeOnly)
        {
            int pos;
            int origLen;
            int replaceLen;
            origLen = findText.Length;
            replaceLen = replaceText.Length;
            // Matching is by substring, so the find text is matched wherever it appears in the
            // stripped copy, including inside longer words.
            pos = strippedStatement.IndexOf(findText, 0);
            if (pos >= 0)
            { //Replace text *skip any performance enhancements here*
                do
                {
                    // Works because ParseLine gives both strings equal length. "On $1" with
                    // stripped "ON $1" and find "ON $" becomes "MemOn 1" in both.
                    statement = statement.Substring(0, pos) + replaceText +
                        statement.Substring(origLen + pos);
                    strippedStatement = strippedStatement.Substring(0, pos) + replaceText +
                        strippedStatement.Substring(origLen + pos);

                    // With firstTimeOnly set only the first match changes.
                    if (firstTimeOnly)
                        break;
                    // The search resumes after the inserted text, so replacement text is never
                    // rescanned; its mixed case also keeps later upper-case searches from matching
                    // it.
                    pos = strippedStatement.IndexOf(findText, pos + replaceLen);
                } while (pos >= 0);
            }
        }
        /// <summary>
        /// Rewrites a program file line by line. Each statement's keyword is its first token, or
        /// its second when the first begins with a digit, and replacements are applied to the
        /// statement text through ReplaceText. Statements are joined back with their comment, so
        /// the output has one line per source line.
        /// </summary>
        private void TranslateMivolixRC40Program(string srcPath, string destPath)
        {
            int statementNum;
            string tempStr;
            string statement;
            string tempStrip;
            string comment = null;
            List<string> theSource;
            List<string> theStrippedSource;
            string[] fields;
            int numFields;
            string strippedStr;
            char[] delim = new char[2] { ' ', '\t' };
            int offset;
            string targetLabel;
            System.IO.StreamReader sr;
            System.IO.StreamWriter sw;

            offset = 0;

            // A missing source shows a message and writes nothing.
            if (!File.Exists(srcPath))
            {
                beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(2393), srcPath));
                return;
            }

            sr = ecCore.GetNewEncStreamReader(srcPath);
            sw = ecCore.GetNewEncStreamWriter(destPath);

            theSource = new List<string>();
            theStrippedSource = new List<string>();

            tempStr = sr.ReadLine();
            if (tempStr != null)
            {
                do
                {
                    // comment, theSource and theStrippedSource are reset by ParseLine for each
                    // line.
                    ParseLine(tempStr, theSource, theStrippedSource, ref comment);

                    // tempStr is reused to collect the translated statements of this line.
                    tempStr = "";
                    for (statementNum = 0; statementNum < theSource.Count; statementNum++)
                    {
                        statement = theSource[statementNum];
                        tempStrip = theStrippedSource[statementNum];
                        fields = tempStrip.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                        numFields = fields.Length;
                        if (numFields > 0)
                        {
                            strippedStr = "";
                            // A leading digit marks a line number, e.g. "10 WHILE X" gives keyword
                            // WHILE with offset 1; a lone number leaves the keyword empty, so no
                            // replacements run.
                            if (Char.IsNumber(fields[0], 0))
                            { //Line number
                                if (numFields > 1)
                                {
                                    offset = 1;
                                    strippedStr = fields[1];
                                }
                            }
                            else
                            { //No line number
                                offset = 0;
                                strippedStr = fields[0];
                            }
                            // Statements with no keyword, such as blank ones, pass through
                            // unchanged.
                            if (strippedStr.Length > 0)
                            {

                                //---On all programs---
                                //WHILE replaced with Do While
                                //WEND replaced with Loop
                                //ON replaced with MemOn
                                //OFF replaced with MemOff
                                //OUT replaced with MemOut
                                //IN(, IN $(, SW(, SW $( replaced with MemIn(, MemSw(
                                //FORCE_TCLIM replaced with TCLim
                                //FORCE_TC replaced with TC
                                //FORCE_TCSPEED replaced with TCSpeed

                                if (strippedStr == "WHILE")
                                {
                                    // WHILE is replaced only when it opens the statement; the
                                    // other replacements below apply anywhere in it.
                                    ReplaceText("WHILE", "Do While", ref statement, ref tempStrip, false);
                                }

                                ReplaceText("WEND", "Loop", ref statement, ref tempStrip, false);
                                // The "$" forms are rewritten, e.g. "Off $3" becomes "MemOff 3"
                                // and "In($5)" becomes "MemIn(5)".
                                ReplaceText("ON $", "MemOn ", ref statement, ref tempStrip, false);
                                ReplaceText("OFF $", "MemOff ", ref statement, ref tempStrip, false);
                                ReplaceText("OUT $", "MemOut ", ref statement, ref tempStrip, false);
                                ReplaceText("IN($", "MemIn(", ref statement, ref tempStrip, false);
                                ReplaceText("IN $(", "MemIn(", ref statement, ref tempStrip, false);
                                ReplaceText("SW($", "MemSw(", ref statement, ref tempStrip, false);
                                ReplaceText("SW $(", "MemSw(", ref statement, ref tempStrip, false);
                                ReplaceText("FORCE_TCLIM", "TCLim", ref statement, ref tempStrip, false);
                                ReplaceText("FORCE_TC", "TC", ref statement, ref tempStrip, false);
                                ReplaceText("FORCE_TCSPEED", "TCSpeed", ref statement, ref tempStrip, false);


                                //---Program specific replacements---
                                if (strippedStr == "TRAP")
                                {
                                    //TRAP ... CALL replaced with Xqt
                                    if (numFields > offset + 1)
                                    {
                                        // The token after TRAP decides: EMERGENCY, ERROR and PAUSE
                                        // traps keep CALL, any other target has CALL changed to
                                        // Xqt.
                                        targetLabel = fields[offset + 1];
                                        if (targetLabel != "EMERGENCY" && targetLabel != "ERROR" && targetLabel != "PAUSE")
                                        {
                                            ReplaceText("CALL", "Xqt", ref statement, ref tempStrip, false);
                                        } //Else this is EMERGENCY traps or ERROR trap
                                    }
                                }
                                else if (strippedStr == "XQT" || strippedStr == "QUIT" || strippedStr == "RESUME" || strippedStr == "HALT")
                                {
                                    //Replace (!...!) with ...
                                    ReplaceText("!", "", ref statement, ref tempStrip, false);
                                }
                            }
                        }
                        // Statements still end in ';' from ParseLine, so plain concatenation
                        // rebuilds the line.
                        tempStr = tempStr + statement;
                    } //Next statement statementNum

                    // The comment, if any, is appended after the rebuilt statements.
                    sw.WriteLine(tempStr + comment);
                    tempStr = sr.ReadLine();
                } while (tempStr != null);
            }

            sr.Close();
            sw.Close();
        }

        /// <summary>
        /// Same line-by-line scheme as TranslateMivolixRC40Program; only BOX statements are
        /// changed.
        /// </summary>
        private void TranslateMivolixRC50Program(string srcPath, string destPath)
        {
            int statementNum;
            string tempStr;
            string statement;
            string tempStrip;
            string comment = null;
            List<string> theSource;
            List<string> theStrippedSource;
            string[] fields;
            int numFields;
            string strippedStr;
            char[] delim = new char[2] { ' ', '\t' };
            int offset;
            System.IO.StreamReader sr;
            System.IO.StreamWriter sw;

            offset = 0;

            // A missing source shows a message and leaves the destination copy as it was.
            if (!File.Exists(srcPath))
            {
                beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(2393), srcPath));
                return;
            }

            sr = ecCore.GetNewEncStreamReader(srcPath);
            sw = ecCore.GetNewEncStreamWriter(destPath);

            theSource = new List<string>();
            theStrippedSource = new List<string>();

            tempStr = sr.ReadLine();
            if (tempStr != null)
            {
                do
                {
                    ParseLine(tempStr, theSource, theStrippedSource, ref comment);

                    tempStr = "";
                    for (statementNum = 0; statementNum < theSource.Count; statementNum++)
                    {
                        statement = theSource[statementNum];
                        tempStrip = theStrippedSource[statementNum];
                        fields = tempStrip.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                        numFields = fields.Length;
                        if (numFields > 0)
                        {
                            strippedStr = "";
                            // Keyword detection is the same as in TranslateMivolixRC40Program,
                            // with a leading number moving the keyword to the second token.
                            if (Char.IsNumber(fields[0], 0))
                            { //Line number
                                if (numFields > 1)
                                {
                                    offset = 1;
                                    strippedStr = fields[1];
                                }
                            }
                            else
                            { //No line number
                                offset = 0;
                                strippedStr = fields[0];
                            }
                            if (strippedStr.Length > 0)
                            {
                                //---Program specific replacements---
                                if (strippedStr == "BOX")
                                {//BOX ## ... Add a 1 after ##
                                    // The first token after BOX is split only on spaces and tabs,
                                    // so it keeps its comma: "Box 1, -10, 10" gives find text "1,"
                                    // and becomes "Box 1, 1, -10, 10". Only the first match is
                                    // replaced.
                                    ReplaceText(fields[offset + 1], fields[offset + 1] + " 1,", ref statement, 
                                        ref tempStrip, true);
                                }
                            }
                        }
                        tempStr = tempStr + statement;
                    } //Next statement statementNum

                    sw.WriteLine(tempStr + comment);
                    tempStr = sr.ReadLine();
                } while (tempStr != null);
            }

            sr.Close();
            sw.Close();
        }

        /// <summary>
        /// Translates a program file in three passes over the source. Pass one records each
        /// declaration statement with the function it sits in; pass two counts uses of the declared
        /// names and marks declarations whose names are used in another function; pass three
        /// rewrites statements and sorts some of them out of the body. The output then holds
        /// defines, includes, Global Preserve lines from m_varLib, entry lines, marked
        /// declarations, and finally the body.
        /// </summary>
        private void TranslateSpelForWinProgram(string srcPath, string destPath)
        {
            //Translate SPEL+ for Windows program syntax to RC+ 5.x

            int numFields;
            int offset;
            int statementNum;
            string tempStr;
            string tempStrip;
            string comment = null;
            string strippedStr;
            string newLine;
            string targetLabel;
            List<string> theSource;
            List<string> theStrippedSource;
            // Statements pulled out of the body in pass three and written ahead of it, each list
            // in source order.
            List<string> defines = new List<string>();
            List<string> includes = new List<string>();
            List<string> entries = new List<string>();
            List<string> headerStatements = new List<string>();
            // One CVarDeclare per declaration statement found in pass one, shared by all three
            // passes.
            List<CVarDeclare> varLib = new List<CVarDeclare>();
            char[] delim = new char[6] { ' ', ',', '(', ')', ':', '\t' };
            string[] fields;
            string funcName = null;
            char[] delim2 = new char[2] { ' ', '\t' };
            System.IO.StreamReader sr;
            System.IO.StreamWriter sw;
            CVarDeclare newVarData;
            string origPath;
            System.IO.StreamReader sr2;
            int i;
            int varPos;
            bool pass;

            // offset and funcName are not reset between passes; each pass updates them as it meets
            // line numbers and FUNCTION statements.
            offset = 0;
            origPath = null;
            theSource = new List<string>();
            theStrippedSource = new List<string>();

            sr = ecCore.GetNewEncStreamReader(srcPath);
            tempStr = sr.ReadLine();
            if (tempStr != null)
            {
                do
                {
                    // Pass one only inspects keywords; nothing is written.
                    ParseLine(tempStr, theSource, theStrippedSource, ref comment);
                    for (statementNum = 0; statementNum < theSource.Count; statementNum++)
                    {
                        tempStr = theStrippedSource[statementNum];
                        fields = tempStr.Split(delim2, StringSplitOptions.RemoveEmptyEntries);
                        numFields = fields.Length;
                        if (numFields > 0)
                        {
                            tempStr = "";
                            if (Char.IsNumber(fields[0], 0))
                            { //Line number
                                if (numFields > 1)
                                {
                                    offset = 1;
                                    tempStr = fields[1];
                                }
                            }
                            else
                            { //No line number
                                offset = 0;
                                tempStr = fields[0];
                            }
                            if (tempStr.Length > 0)
                            {
                                //---Track current function and collect declarations---
                                if (tempStr == "FUNCTION")
                                {
                                    // funcName holds the name after FUNCTION until the next
                                    // FUNCTION, so later declarations are tied to it.
                                    funcName = fields[offset + 1];
                                    continue;
                                }
                                else if (tempStr == "INTEGER" || tempStr == "REAL" || tempStr == "DOUBLE"
                                    || tempStr == "LONG" || tempStr == "STRING" || tempStr == "BYTE")
                                {
                                    //Put declared variables in a lib
                                    newVarData = new CVarDeclare();
                                    // The exact statement text is kept so pass three can recognise
                                    // the same statement by string comparison.
                                    newVarData.SourceLine = theSource[statementNum];
                                    newVarData.FuncName = funcName;
                                    newVarData.HasModVar = false;
                                    // The original text is split on spaces, commas, parentheses,
                                    // colons and tabs; every token after the first counts as a
                                    // declared name, e.g. "Integer i, j" declares i and j.
                                    fields = theSource[statementNum].Split(delim, StringSplitOptions.RemoveEmptyEntries);
                                    for (i = 1; i < fields.Length; i++)
                                    {
                                        newVarData.Vars.Add(new SVar(fields[i]));
                                    }
                                    varLib.Add(newVarData);
                                    continue;
                                }
                            }
                        }
                    } //Next statement statementNum
                    tempStr = sr.ReadLine();
                } while (tempStr != null);
            } //EXIT: No more lines
            sr.Close();
            // The reader is closed and reopened so pass two starts at the first line.
            sr = null;
            sr = ecCore.GetNewEncStreamReader(srcPath);

            //Count variable usage; mark declarations used outside their function
            origPath = srcPath;
            tempStr = sr.ReadLine();
            if (tempStr != null)
            {
                do
                {
                    ParseLine(tempStr, theSource, theStrippedSource, ref comment);
                    for (statementNum = 0; statementNum < theSource.Count; statementNum++)
                    {
                        tempStr = theStrippedSource[statementNum];
                        fields = tempStr.Split(delim2, StringSplitOptions.RemoveEmptyEntries);
                        numFields = fields.Length;
                        if (numFields > 0)
                        {
                            tempStr = "";
                            if (Char.IsNumber(fields[0], 0))
                            { //Line number
                                if (numFields > 1)
                                {
                                    offset = 1;
                                    tempStr = fields[1];
                                }
                            }
                            else
                            { //No line number
                                offset = 0;
                                tempStr = fields[0];
                            }
                            if (tempStr.Length > 0)
                            {
                                // Pass two follows FUNCTION statements the same way, so each use
                                // is compared with the function it appears in.
                                if (tempStr == "FUNCTION")
                                {
                                    funcName = fields[offset + 1];
                                    continue;
                                }

                                // Declarations are skipped, so a name counts as used only outside
                                // declaration statements.
                                if (tempStr == "INTEGER" || tempStr == "REAL" || tempStr == "DOUBLE" ||
                                    tempStr == "LONG" || tempStr == "STRING" || tempStr == "BYTE")
                                {
                                    continue;
                                }

                                //Compare statement to every declared variable
                                fields = theSource[statementNum].Split(delim, StringSplitOptions.RemoveEmptyEntries);
                                // Each token of the original text is compared with every declared
                                // name; comparison is exact, including case.
                                for (varPos = 0; varPos < fields.Length; varPos++)
                                {
                                    foreach (CVarDeclare cVar2 in varLib)
                                    {
                                        foreach (SVar aVar2 in cVar2.Vars)
                                        {
                                            if (aVar2.Name == fields[varPos])
                                            {
                                                aVar2.UsageCount++;
                                                // A use in a function other than the declaring one
                                                // marks the whole declaration: Integer count
                                                // declared in main and used in sub sets HasModVar.
                                                if (cVar2.FuncName != funcName)
                                                {
                                                    cVar2.HasModVar = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    tempStr = sr.ReadLine();
                } while (tempStr != null);
            } //EXIT: No more lines
            sr.Close();
            sr = null;

            //Read from start of file and translate statements
            sr2 = ecCore.GetNewEncStreamReader(origPath);
            // Pass three reads the source a final time and translates each statement.
            tempStr = sr2.ReadLine();
            if (tempStr != null)
            {
                do
                {
                    ParseLine(tempStr, theSource, theStrippedSource, ref comment);
                    newLine = "";
                    for (statementNum = 0; statementNum < theSource.Count; statementNum++)
                    {
                        // When pass is set the statement is left out of the line; a continue also
                        // leaves it out.
                        pass = false; //Pass, if true, means skip writing that statement
                        tempStr = theSource[statementNum];
                        tempStrip = theStrippedSource[statementNum];
                        fields = tempStrip.Split(delim2, StringSplitOptions.RemoveEmptyEntries);
                        numFields = fields.Length;
                        if (numFields > 0)
                        {
                            strippedStr = "";
                            if (Char.IsNumber(fields[0], 0))
                            { //Line number
                                if (numFields > 1)
                                {
                                    offset = 1;
                                    strippedStr = fields[1];
                                }
                            }
                            else
                            { //No line number
                                offset = 0;
                                strippedStr = fields[0];
                            }
                            if (strippedStr.Length > 0)
                            {
                                //---On all programs---
                                //WHILE replaced with Do While
                                //WEND replaced with Loop
                                //ON $ replaced with MemOn
                                //OFF $ replaced with MemOff
                                //OUT $ replaced with MemOut
                                //OUTW $ replaced with MemOutW
                                //IN($, INW($ replaced with MemIn(, MemInW(
                                //IN $(, INW $( replaced with MemIn(, MemInW(
                                //SW($ replaced with MemSw(
                                //SW $( replaced with MemSw(
                                if (strippedStr == "WHILE")
                                {
                                    ReplaceText("WHILE", "Do While", ref tempStr, ref tempStrip, false);
                                }

                                // These replacements run on every statement with a keyword, before
                                // the keyword-specific cases below, which still test the keyword
                                // taken before any replacement.
                                ReplaceText("WEND", "Loop", ref tempStr, ref tempStrip, false);
                                ReplaceText("ON $", "MemOn ", ref tempStr, ref tempStrip, false);
                                ReplaceText("OFF $", "MemOff ", ref tempStr, ref tempStrip, false);
                                ReplaceText("OUT $", "MemOut ", ref tempStr, ref tempStrip, false);
                                ReplaceText("OUTW $", "MemOutW ", ref tempStr, ref tempStrip, false);
                                ReplaceText("IN($", "MemIn(", ref tempStr, ref tempStrip, false);
                                ReplaceText("INW($", "MemInW(", ref tempStr, ref tempStrip, false);
                                ReplaceText("IN $(", "MemIn(", ref tempStr, ref tempStrip, false);
                                ReplaceText("INW $(", "MemInW(", ref tempStr, ref tempStrip, false);
                                ReplaceText("SW($", "MemSw(", ref tempStr, ref tempStrip, false);
                                ReplaceText("SW $(", "MemSw(", ref tempStr, ref tempStrip, false);
                                ReplaceText("PALET", "Pallet", ref tempStr, ref tempStrip, false);
                                // Replacements run in listed order, so each one sees the text the
                                // earlier ones produced.
                                ReplaceText("XQT!", "Xqt ", ref tempStr, ref tempStrip, false);
                                // Keyword functions with a zero argument lose it, e.g. "DATE$(0)"
                                // becomes "Date$" and "JS(0)" becomes "JS".
                                ReplaceText("PRINT\"\"", "Print \"\"", ref tempStr, ref tempStrip, false);
                                ReplaceText("DATE$(0)", "Date$", ref tempStr, ref tempStrip, false);
                                ReplaceText("TIME$(0)", "Time$", ref tempStr, ref tempStrip, false);
                                ReplaceText("JS(0)", "JS", ref tempStr, ref tempStrip, false);
                                ReplaceText("TW(0)", "TW", ref tempStr, ref tempStrip, false);
                                ReplaceText("ZEROFLG(0)", "ZeroFlg", ref tempStr, ref tempStrip, false);

                                //---Program specific replacements---
                                if (strippedStr == "INTEGER" || strippedStr == "REAL" || strippedStr == "DOUBLE" ||
                                    strippedStr == "LONG" || strippedStr == "STRING" || strippedStr == "BYTE")
                                {
                                    //Skip declarations that are moved to the top of the file
                                    foreach (CVarDeclare cVar3 in varLib)
                                    {
                                        // A declaration is dropped from the body only when its
                                        // text still matches the stored source line and it was
                                        // marked in pass two; it is written near the top of the
                                        // output instead.
                                        if (tempStr == cVar3.SourceLine && cVar3.HasModVar)
                                        {
                                            pass = true;
                                            break;
                                        }
                                    }
                                }
                                else if (strippedStr == "#INCLUDE")
                                {
                                    // #INCLUDE statements are moved to the include block near the
                                    // top of the output and removed from the body.
                                    includes.Add(tempStr);
                                    pass = true;
                                }
                                else if (strippedStr == "#DEFINE")
                                {
                                    // #DEFINE statements are moved to the define block; continue
                                    // drops them from the body in the same way pass does.
                                    defines.Add(tempStr);
                                    continue;
                                }
                                else if (strippedStr == "ENTRY")
                                {
                                    //ENTRY statement not used in RC+5
                                    //Put ENTRY targets to a lib
                                    ReplaceText("ENTRY", "Global", ref tempStr, ref tempStrip, false);
                                    // ENTRY becomes Global and the statement is moved to the entry
                                    // block ahead of the body.
                                    entries.Add(tempStr);
                                    continue;
                                }
                                else if (strippedStr == "TRAP")
                                {
                                    //TRAP ... CALL replaced with Xqt
                                    if (numFields > offset + 1)
                                    {
                                        // The TRAP rule matches the one in
                                        // TranslateMivolixRC40Program: only non-EMERGENCY,
                                        // non-ERROR, non-PAUSE targets get CALL changed to Xqt.
                                        targetLabel = fields[offset + 1];
                                        if (targetLabel != "EMERGENCY" && targetLabel != "ERROR" && targetLabel != "PAUSE")
                                        {
                                            ReplaceText("CALL", "Xqt", ref tempStr, ref tempStrip, false);
                                        } //Else this is EMERGENCY traps or ERROR trap
                                    }
                                }
                                else if (strippedStr == "SELRB")
                                {
                                    // SELRB becomes Robot and SELRB1 becomes Robot 1; SELRB0,
                                    // COOKED, SETRAW and EXTERN statements are dropped.
                                    ReplaceText("SELRB", "Robot", ref tempStr, ref tempStrip, false);
                                }
                                else if (strippedStr == "SELRB1")
                                {
                                    ReplaceText("SELRB1", "Robot 1", ref tempStr, ref tempStrip, false);
                                }
                                else if (strippedStr == "COOKED" || strippedStr == "SETRAW" || strippedStr == "EXTERN" || strippedStr == "SELRB0")
                                {
                                    continue;
                                }
                                else if (strippedStr == "END")
                                {
                                    //Replace END, but not END IF
                                    if (numFields < offset + 2 || fields[offset + 1] != "IF")
                                    {
                                        // END alone, or END followed by anything other than IF,
                                        // becomes "Quit All"; "END IF" is left as it is.
                                        ReplaceText("END", "Quit All", ref tempStr, ref tempStrip, false);
                                    }
                                }
                                else if (strippedStr == "GETDATE")
                                {
                                    // The keyword is removed and an assignment appended, so
                                    // "GetDate d$" becomes " d$= Date$"; GETTIME does the same
                                    // with Time$.
                                    ReplaceText("GETDATE", "", ref tempStr, ref tempStrip, false);
                                    tempStr = tempStr + "= Date$";
                                }
                                else if (strippedStr == "GETTIME")
                                {
                                    ReplaceText("GETTIME", "", ref tempStr, ref tempStrip, false);
                                    tempStr = tempStr + "= Time$";
                                }
                                else if (strippedStr == "XQT" || strippedStr == "QUIT" || strippedStr == "RESUME" || strippedStr == "HALT")
                                {
                                    //Replace (!...!) with ...
                                    ReplaceText("!", "", ref tempStr, ref tempStrip, false);
                                }
                                else if (strippedStr == "CONFIG")
                                {
                                    // ConvertConfigStmt receives the full statement text and
                                    // leaves it unchanged when it does not fit its six-token rule.
                                    ConvertConfigStmt(ref tempStr);
                                }
                            }
                        }
                        // Kept statements are joined back; their ';' come from ParseLine.
                        if (!pass)
                            newLine = newLine + tempStr;
                    } //Next statement statementNum
                    // Every source line adds one body line, even when all its statements were
                    // dropped, keeping the comment.
                    headerStatements.Add(newLine + comment);
                    tempStr = sr2.ReadLine();
                } while (tempStr != null);
            }
            sr2.Close();

            // The destination is opened only after all three passes, once every list is complete.
            sw = ecCore.GetNewEncStreamWriter(destPath);

            //Write #DEFINE statements
            if (defines.Count > 0)
            {
                // Each block is followed by a blank line and skipped entirely when empty.
                foreach (string defineStmt in defines)
                {
                    sw.WriteLine(defineStmt);
                }
                sw.WriteLine();
            }

            //Write #INCLUDE statements
            if (includes.Count > 0)
            {
                foreach (string includeStmt in includes)
                {
                    sw.WriteLine(includeStmt);
                }
                sw.WriteLine();
            }

            //Write Global Preserve declarations
            if (m_varLib.Count > 0)
            {
                // Each .var entry is written as "Global Preserve type name", e.g. "Global Preserve
                // INTEGER Count".
                foreach (SVar cVar4 in m_varLib)
                {
                    sw.WriteLine(string.Format("Global Preserve {0} {1}", cVar4.DataType, cVar4.Name));
                }
                sw.WriteLine();
                // Clearing the list stops later programs in the same import from repeating these
                // lines.
                m_varLib.Clear();
            }

            //Write Entry targets
            if (entries.Count > 0)
            {
                foreach (string entryStmt in entries)
                {
                    sw.WriteLine(entryStmt);
                }
                sw.WriteLine();
            }

            //Write declarations of variables used outside their function
            if(varLib.Count > 0)
            {
                // Only marked declarations are written, in the order they were found; the blank
                // line follows even when none were marked.
                foreach (CVarDeclare cVar5 in varLib)
                {
                    if (cVar5.HasModVar)
                    {
                        sw.WriteLine(cVar5.SourceLine);
                    }
                }
                sw.WriteLine();
            }

            //Write all other statements
            foreach (string writeStmt in headerStatements)
            {
                // The translated body comes last, one line per source line, with comments kept.
                sw.WriteLine(writeStmt);
            }

            sw.Close();
        }
	}
}

/*
 * Shows and edits one project's properties in a dialog, one page per settings group. A tree on the
 * left selects pages by key, and Apply or Restore act only on the page that is showing. Each page
 * is filled from AppMain by its Load method and written back by the matching Save method, which
 * Apply picks by the selected tab's index. The change, tab, tree and close handlers share the
 * m_loading and m_dataChanged flags, so the dialog won't leave a page with unsaved edits.
 * frmProjectProps_Load sets up captions and per-language layout, loads every page, then builds the
 * tree and clears the flags. The protected-files page encrypts and decrypts the selected files and
 * then reloads its two lists.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using beldaNor;

namespace beldaTo
{
	/// <summary>
	/// Summary description for frmProjectProps.
	/// </summary>
	internal partial class frmProjectProps : System.Windows.Forms.Form
	{
        private ecLabel lblNameLabel;
        public ecLabel lblName;
        public ecLabel lblCreated;
        private ecLabel lblCreatedLabel;
        public ecLabel lblLastMod;
        private ecLabel lblLastModLabel;
        private ecLabel lblVersion;
        public ecTextBox txtVersion;
        public ecTextBox txtDescription;
        private ecLabel lblDescription;
        public ecTextBox txtNotes;
        private ecLabel lblNotes;
        private UltraTabControl tabProps;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private ecGroupBox gboxProjectGeneral;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        private System.Windows.Forms.TreeView treeProps;
        private ecGroupBox gboxOprWinGeneralPrefs;
        private ecLabel lblOprFont;
        private ecButton btnOprFont;
        private ecRadioButton optWinSizeMax;
        private ecRadioButton optWinSizeNormal;
        private ecLabel lblWindowSize;
        private ecTextBox txtWindowTitle;
        private ecLabel lblWindowTitle;
        private ecButton btnClose;
        private ecGroupBox gboxOprWinControls;
        private ecGroupBox gboxProgSelects;
        private UltraGrid dgOperatorPrograms;
        private ecGroupBox gboxOprWinButtons;
        private ecCheckBox chkRobotManager;
        private ecCheckBox chkPauseContinue;
        private ecButton btnApply;
        private System.Windows.Forms.FontDialog fontDlg;
        private UltraTabPageControl ultraTabPageControl4;
        private ecGroupBox gboxRobotMgr;
        private ecButton btnRestore;
        private UltraTabPageControl ultraTabPageControl5;
        private ecGroupBox gboxControllerFiles;
        private System.Windows.Forms.CheckedListBox chkListControllerFiles;
        private ecLabel lblSourceFiles;
        private UltraTabPageControl ultraTabPageControl6;
        private ecGroupBox gboxIOMonitor;
        private System.Windows.Forms.CheckedListBox chkListIOMonitorTabs;
        private ecCheckBox chkIOMonitor;
        private System.Windows.Forms.TreeView treeRobotMgr;
        private ecLabel lblSelectIOPages;
        private ecLabel lblRobotMgrPages;
        private ecCheckBox chkAllowChangeOutputs;
        private ecCheckBox chkSystemHistory;
        private UltraTabPageControl ultraTabPageControl7;
        private ecGroupBox gboxVision;
        private ecLabel lblNetworkCameras;
        private UltraGrid dgNetworkCameras;
        private ecCheckBox chkOprVisionDisplay;
		private System.ComponentModel.Container components = null;
        private UltraTabPageControl ultraTabPageControl8;
        private ecGroupBox gboxCompiler;
        private ecLabel lblCompilerVersion;
        private ecComboBox cmbCompilerVersion;
        private UltraTabPageControl ultraTabPageControl9;
        private ecGroupBox gboxGUIBuilder;
        private ecComboBox cmbForms;
        private ecLabel lblStartupForm;
        private ecLabel lblHelpFile;
        private ecButton btnBrowseForHelpFile;
        private ecTextBox txtHelpFile;
        private ecCheckBox chkStrictCompile;
        private UltraTabPageControl ultraTabPageControl10;
        private ecGroupBox gboxProtectedFiles;
        private ecButton btnProtectionPassword;
        private ecButton btnDecrypt;
        private ecButton btnEncrypt;
        private ecLabel lblEncryptedFiles;
        private ecLabel lblNormalFiles;
        private System.Windows.Forms.ListBox lstEncryptedFiles;
        private System.Windows.Forms.ListBox lstNormalFiles;
        private ecCheckBox chkGlobalsDeclared;
        private ecCheckBox chkSimulator;
        private ecCheckBox chkConfigVideo;

		/// <summary>
		/// Must be assigned before the form is shown, because frmProjectProps_Load and every Load,
		/// Save and tree-building method read project and feature state through it.
		/// </summary>
		public ecCore AppMain;

		// properties for current data and restore variables
		private bool m_dataChanged = false;		// indicates if data changed and needs to be saved
		/// <summary>
		/// It is set true at the start of frmProjectProps_Load and false at its end. DataChanged
		/// and chkListControllerFiles_ItemCheck test it. It is not set during Restore, which clears
		/// the flags afterwards instead.
		/// </summary>
		private bool m_loading = false;			// indicates if data still loading
		/// <summary>
		/// It stays null until frmProjectProps_Load creates it. After that, the load, the font
		/// dialog and SaveOprWinGeneral copy values into and out of this one instance rather than
		/// replacing it.
		/// </summary>
		private CMyFont m_oprFont;				// current operator window font
		private bool m_robotMgrChanged = false;	// indicates if robot manager options changed

		/// <summary>
		/// The constructor only builds the controls. No project data is read until the Load event,
		/// so AppMain can be set after construction.
		/// </summary>
		public frmProjectProps()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer's component container when disposing is true. The base Form then
		/// disposes the controls it holds.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates every control, places each page in its group box and tab page, and wires text,
		/// click and check events to DataChanged or to the handlers for specific pages. The order
		/// passed to Tabs.AddRange sets each tab's Index, and the Apply, Restore and Help switches
		/// rely on those numbers. Each tab's Key matches a node name in InitTree.
		/// </summary>
		private void InitializeComponent()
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
            Infragistics.Win.UltraWinTabControl.UltraTab Tab0 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab Tab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab Tab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab Tab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab Tab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab Tab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab Tab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab Tab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab Tab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab Tab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProjectProps));

            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxProjectGeneral = new beldaNor.ecGroupBox();
            this.txtDescription = new beldaNor.ecTextBox();
            this.lblNameLabel = new beldaNor.ecLabel();
            this.lblName = new beldaNor.ecLabel();
            this.lblCreatedLabel = new beldaNor.ecLabel();
            this.txtNotes = new beldaNor.ecTextBox();
            this.lblCreated = new beldaNor.ecLabel();
            this.lblNotes = new beldaNor.ecLabel();
            this.lblLastModLabel = new beldaNor.ecLabel();
            this.lblLastMod = new beldaNor.ecLabel();
            this.lblDescription = new beldaNor.ecLabel();
            this.lblVersion = new beldaNor.ecLabel();
            this.txtVersion = new beldaNor.ecTextBox();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxControllerFiles = new beldaNor.ecGroupBox();
            this.lblSourceFiles = new beldaNor.ecLabel();
            this.chkListControllerFiles = new System.Windows.Forms.CheckedListBox();
            this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxCompiler = new beldaNor.ecGroupBox();
            this.chkGlobalsDeclared = new beldaNor.ecCheckBox();
            this.chkStrictCompile = new beldaNor.ecCheckBox();
            this.cmbCompilerVersion = new beldaNor.ecComboBox();
            this.lblCompilerVersion = new beldaNor.ecLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxOprWinGeneralPrefs = new beldaNor.ecGroupBox();
            this.chkOprVisionDisplay = new beldaNor.ecCheckBox();
            this.lblOprFont = new beldaNor.ecLabel();
            this.btnOprFont = new beldaNor.ecButton();
            this.optWinSizeMax = new beldaNor.ecRadioButton();
            this.optWinSizeNormal = new beldaNor.ecRadioButton();
            this.lblWindowSize = new beldaNor.ecLabel();
            this.txtWindowTitle = new beldaNor.ecTextBox();
            this.lblWindowTitle = new beldaNor.ecLabel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxOprWinControls = new beldaNor.ecGroupBox();
            this.gboxProgSelects = new beldaNor.ecGroupBox();
            this.dgOperatorPrograms = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.gboxOprWinButtons = new beldaNor.ecGroupBox();
            this.chkSimulator = new beldaNor.ecCheckBox();
            this.chkSystemHistory = new beldaNor.ecCheckBox();
            this.chkIOMonitor = new beldaNor.ecCheckBox();
            this.chkRobotManager = new beldaNor.ecCheckBox();
            this.chkPauseContinue = new beldaNor.ecCheckBox();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxRobotMgr = new beldaNor.ecGroupBox();
            this.lblRobotMgrPages = new beldaNor.ecLabel();
            this.treeRobotMgr = new System.Windows.Forms.TreeView();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxIOMonitor = new beldaNor.ecGroupBox();
            this.chkAllowChangeOutputs = new beldaNor.ecCheckBox();
            this.chkListIOMonitorTabs = new System.Windows.Forms.CheckedListBox();
            this.lblSelectIOPages = new beldaNor.ecLabel();
            this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxVision = new beldaNor.ecGroupBox();
            this.lblNetworkCameras = new beldaNor.ecLabel();
            this.dgNetworkCameras = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxGUIBuilder = new beldaNor.ecGroupBox();
            this.btnBrowseForHelpFile = new beldaNor.ecButton();
            this.txtHelpFile = new beldaNor.ecTextBox();
            this.lblHelpFile = new beldaNor.ecLabel();
            this.cmbForms = new beldaNor.ecComboBox();
            this.lblStartupForm = new beldaNor.ecLabel();
            this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxProtectedFiles = new beldaNor.ecGroupBox();
            this.lstEncryptedFiles = new System.Windows.Forms.ListBox();
            this.lstNormalFiles = new System.Windows.Forms.ListBox();
            this.btnDecrypt = new beldaNor.ecButton();
            this.btnEncrypt = new beldaNor.ecButton();
            this.lblEncryptedFiles = new beldaNor.ecLabel();
            this.lblNormalFiles = new beldaNor.ecLabel();
            this.btnProtectionPassword = new beldaNor.ecButton();
            this.tabProps = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.treeProps = new System.Windows.Forms.TreeView();
            this.btnClose = new beldaNor.ecButton();
            this.btnApply = new beldaNor.ecButton();
            this.fontDlg = new System.Windows.Forms.FontDialog();
            this.btnRestore = new beldaNor.ecButton();
            this.chkConfigVideo = new beldaNor.ecCheckBox();
            this.ultraTabPageControl1.SuspendLayout();
            this.gboxProjectGeneral.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            this.gboxControllerFiles.SuspendLayout();
            this.ultraTabPageControl8.SuspendLayout();
            this.gboxCompiler.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.gboxOprWinGeneralPrefs.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.gboxOprWinControls.SuspendLayout();
            this.gboxProgSelects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgOperatorPrograms)).BeginInit();
            this.gboxOprWinButtons.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.gboxRobotMgr.SuspendLayout();
            this.ultraTabPageControl6.SuspendLayout();
            this.gboxIOMonitor.SuspendLayout();
            this.ultraTabPageControl7.SuspendLayout();
            this.gboxVision.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgNetworkCameras)).BeginInit();
            this.ultraTabPageControl9.SuspendLayout();
            this.gboxGUIBuilder.SuspendLayout();
            this.ultraTabPageControl10.SuspendLayout();
            this.gboxProtectedFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabProps)).BeginInit();
            this.tabProps.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.gboxProjectGeneral);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(344, 332);
            // 
            // gboxProjectGeneral
            // 
            this.gboxProjectGeneral.CaptionID = 515;
            this.gboxProjectGeneral.Controls.Add(this.txtDescription);
            this.gboxProjectGeneral.Controls.Add(this.lblNameLabel);
            this.gboxProjectGeneral.Controls.Add(this.lblName);
            this.gboxProjectGeneral.Controls.Add(this.lblCreatedLabel);
            this.gboxProjectGeneral.Controls.Add(this.txtNotes);
            this.gboxProjectGeneral.Controls.Add(this.lblCreated);
            this.gboxProjectGeneral.Controls.Add(this.lblNotes);
            this.gboxProjectGeneral.Controls.Add(this.lblLastModLabel);
            this.gboxProjectGeneral.Controls.Add(this.lblLastMod);
            this.gboxProjectGeneral.Controls.Add(this.lblDescription);
            this.gboxProjectGeneral.Controls.Add(this.lblVersion);
            this.gboxProjectGeneral.Controls.Add(this.txtVersion);
            this.gboxProjectGeneral.Location = new System.Drawing.Point(8, 4);
            this.gboxProjectGeneral.Name = "gboxProjectGeneral";
            this.gboxProjectGeneral.Size = new System.Drawing.Size(328, 324);
            this.gboxProjectGeneral.TabIndex = 0;
            this.gboxProjectGeneral.TabStop = false;
            this.gboxProjectGeneral.Text = "Project General Properties";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(88, 124);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(228, 20);
            this.txtDescription.TabIndex = 3;
            this.txtDescription.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblNameLabel
            // 
            this.lblNameLabel.AutoSize = true;
            this.lblNameLabel.CaptionID = 516;
            this.lblNameLabel.Location = new System.Drawing.Point(8, 20);
            this.lblNameLabel.Name = "lblNameLabel";
            this.lblNameLabel.Size = new System.Drawing.Size(38, 13);
            this.lblNameLabel.TabIndex = 6;
            this.lblNameLabel.Text = "Name:";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(84, 20);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 7;
            this.lblName.Text = "Name";
            // 
            // lblCreatedLabel
            // 
            this.lblCreatedLabel.AutoSize = true;
            this.lblCreatedLabel.CaptionID = 517;
            this.lblCreatedLabel.Location = new System.Drawing.Point(8, 44);
            this.lblCreatedLabel.Name = "lblCreatedLabel";
            this.lblCreatedLabel.Size = new System.Drawing.Size(47, 13);
            this.lblCreatedLabel.TabIndex = 8;
            this.lblCreatedLabel.Text = "Created:";
            // 
            // txtNotes
            // 
            this.txtNotes.AcceptsReturn = true;
            this.txtNotes.Location = new System.Drawing.Point(88, 160);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtNotes.Size = new System.Drawing.Size(228, 152);
            this.txtNotes.TabIndex = 5;
            this.txtNotes.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblCreated
            // 
            this.lblCreated.AutoSize = true;
            this.lblCreated.Location = new System.Drawing.Point(84, 44);
            this.lblCreated.Name = "lblCreated";
            this.lblCreated.Size = new System.Drawing.Size(65, 13);
            this.lblCreated.TabIndex = 9;
            this.lblCreated.Text = "01/01/2001";
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.CaptionID = 527;
            this.lblNotes.Location = new System.Drawing.Point(8, 160);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(38, 13);
            this.lblNotes.TabIndex = 4;
            this.lblNotes.Text = "&Notes:";
            // 
            // lblLastModLabel
            // 
            this.lblLastModLabel.AutoSize = true;
            this.lblLastModLabel.CaptionID = 518;
            this.lblLastModLabel.Location = new System.Drawing.Point(8, 68);
            this.lblLastModLabel.Name = "lblLastModLabel";
            this.lblLastModLabel.Size = new System.Drawing.Size(73, 13);
            this.lblLastModLabel.TabIndex = 10;
            this.lblLastModLabel.Text = "Last Modified:";
            // 
            // lblLastMod
            // 
            this.lblLastMod.AutoSize = true;
            this.lblLastMod.Location = new System.Drawing.Point(84, 68);
            this.lblLastMod.Name = "lblLastMod";
            this.lblLastMod.Size = new System.Drawing.Size(65, 13);
            this.lblLastMod.TabIndex = 11;
            this.lblLastMod.Text = "01/01/2001";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.CaptionID = 522;
            this.lblDescription.Location = new System.Drawing.Point(8, 128);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "&Description:";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.CaptionID = 521;
            this.lblVersion.Location = new System.Drawing.Point(8, 96);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(45, 13);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.Text = "&Version:";
            // 
            // txtVersion
            // 
            this.txtVersion.Location = new System.Drawing.Point(88, 92);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new System.Drawing.Size(64, 20);
            this.txtVersion.TabIndex = 1;
            this.txtVersion.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.gboxControllerFiles);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(344, 332);
            // 
            // gboxControllerFiles
            // 
            this.gboxControllerFiles.CaptionID = 533;
            this.gboxControllerFiles.Controls.Add(this.lblSourceFiles);
            this.gboxControllerFiles.Controls.Add(this.chkListControllerFiles);
            this.gboxControllerFiles.Location = new System.Drawing.Point(8, 4);
            this.gboxControllerFiles.Name = "gboxControllerFiles";
            this.gboxControllerFiles.Size = new System.Drawing.Size(328, 324);
            this.gboxControllerFiles.TabIndex = 0;
            this.gboxControllerFiles.TabStop = false;
            this.gboxControllerFiles.Text = "Source Files In Controller";
            // 
            // lblSourceFiles
            // 
            this.lblSourceFiles.CaptionID = 534;
            this.lblSourceFiles.Location = new System.Drawing.Point(76, 60);
            this.lblSourceFiles.Name = "lblSourceFiles";
            this.lblSourceFiles.Size = new System.Drawing.Size(244, 16);
            this.lblSourceFiles.TabIndex = 0;
            this.lblSourceFiles.Text = "&Select source files to store in controller:";
            // 
            // chkListControllerFiles
            // 
            this.chkListControllerFiles.FormattingEnabled = true;
            this.chkListControllerFiles.Location = new System.Drawing.Point(76, 76);
            this.chkListControllerFiles.Name = "chkListControllerFiles";
            this.chkListControllerFiles.Size = new System.Drawing.Size(180, 199);
            this.chkListControllerFiles.Sorted = true;
            this.chkListControllerFiles.TabIndex = 1;
            this.chkListControllerFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkListControllerFiles_ItemCheck);
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Controls.Add(this.gboxCompiler);
            this.ultraTabPageControl8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Size = new System.Drawing.Size(344, 332);
            // 
            // gboxCompiler
            // 
            this.gboxCompiler.CaptionID = 3234;
            this.gboxCompiler.Controls.Add(this.chkGlobalsDeclared);
            this.gboxCompiler.Controls.Add(this.chkStrictCompile);
            this.gboxCompiler.Controls.Add(this.cmbCompilerVersion);
            this.gboxCompiler.Controls.Add(this.lblCompilerVersion);
            this.gboxCompiler.Location = new System.Drawing.Point(8, 4);
            this.gboxCompiler.Name = "gboxCompiler";
            this.gboxCompiler.Size = new System.Drawing.Size(328, 324);
            this.gboxCompiler.TabIndex = 0;
            this.gboxCompiler.TabStop = false;
            this.gboxCompiler.Text = "Compiler";
            // 
            // chkGlobalsDeclared
            // 
            this.chkGlobalsDeclared.AutoSize = true;
            this.chkGlobalsDeclared.CaptionID = 3631;
            this.chkGlobalsDeclared.IgnoreChange = false;
            this.chkGlobalsDeclared.Location = new System.Drawing.Point(76, 144);
            this.chkGlobalsDeclared.Name = "chkGlobalsDeclared";
            this.chkGlobalsDeclared.Size = new System.Drawing.Size(225, 17);
            this.chkGlobalsDeclared.TabIndex = 3;
            this.chkGlobalsDeclared.Text = "&Globals must be declared in each file used";
            this.chkGlobalsDeclared.UseVisualStyleBackColor = true;
            this.chkGlobalsDeclared.Click += new System.EventHandler(this.DataChanged);
            // 
            // chkStrictCompile
            // 
            this.chkStrictCompile.AutoSize = true;
            this.chkStrictCompile.CaptionID = 3313;
            this.chkStrictCompile.IgnoreChange = false;
            this.chkStrictCompile.Location = new System.Drawing.Point(76, 112);
            this.chkStrictCompile.Name = "chkStrictCompile";
            this.chkStrictCompile.Size = new System.Drawing.Size(90, 17);
            this.chkStrictCompile.TabIndex = 2;
            this.chkStrictCompile.Text = "&Strict Compile";
            this.chkStrictCompile.UseVisualStyleBackColor = true;
            this.chkStrictCompile.Click += new System.EventHandler(this.DataChanged);
            // 
            // cmbCompilerVersion
            // 
            this.cmbCompilerVersion.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCompilerVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCompilerVersion.FormattingEnabled = true;
            this.cmbCompilerVersion.IgnoreSelectionChange = false;
            this.cmbCompilerVersion.Location = new System.Drawing.Point(165, 55);
            this.cmbCompilerVersion.Name = "cmbCompilerVersion";
            this.cmbCompilerVersion.Size = new System.Drawing.Size(80, 21);
            this.cmbCompilerVersion.TabIndex = 1;
            this.cmbCompilerVersion.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblCompilerVersion
            // 
            this.lblCompilerVersion.AutoSize = true;
            this.lblCompilerVersion.CaptionID = 3235;
            this.lblCompilerVersion.Location = new System.Drawing.Point(71, 58);
            this.lblCompilerVersion.Name = "lblCompilerVersion";
            this.lblCompilerVersion.Size = new System.Drawing.Size(88, 13);
            this.lblCompilerVersion.TabIndex = 0;
            this.lblCompilerVersion.Text = "Compiler Version:";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.gboxOprWinGeneralPrefs);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(344, 332);
            // 
            // gboxOprWinGeneralPrefs
            // 
            this.gboxOprWinGeneralPrefs.CaptionID = 2137;
            this.gboxOprWinGeneralPrefs.Controls.Add(this.chkOprVisionDisplay);
            this.gboxOprWinGeneralPrefs.Controls.Add(this.lblOprFont);
            this.gboxOprWinGeneralPrefs.Controls.Add(this.btnOprFont);
            this.gboxOprWinGeneralPrefs.Controls.Add(this.optWinSizeMax);
            this.gboxOprWinGeneralPrefs.Controls.Add(this.optWinSizeNormal);
            this.gboxOprWinGeneralPrefs.Controls.Add(this.lblWindowSize);
            this.gboxOprWinGeneralPrefs.Controls.Add(this.txtWindowTitle);
            this.gboxOprWinGeneralPrefs.Controls.Add(this.lblWindowTitle);
            this.gboxOprWinGeneralPrefs.Location = new System.Drawing.Point(8, 4);
            this.gboxOprWinGeneralPrefs.Name = "gboxOprWinGeneralPrefs";
            this.gboxOprWinGeneralPrefs.Size = new System.Drawing.Size(328, 324);
            this.gboxOprWinGeneralPrefs.TabIndex = 0;
            this.gboxOprWinGeneralPrefs.TabStop = false;
            this.gboxOprWinGeneralPrefs.Text = "Operator Window General Preferences";
            // 
            // chkOprVisionDisplay
            // 
            this.chkOprVisionDisplay.AutoSize = true;
            this.chkOprVisionDisplay.CaptionID = 1329;
            this.chkOprVisionDisplay.IgnoreChange = false;
            this.chkOprVisionDisplay.Location = new System.Drawing.Point(36, 172);
            this.chkOprVisionDisplay.Name = "chkOprVisionDisplay";
            this.chkOprVisionDisplay.Size = new System.Drawing.Size(91, 17);
            this.chkOprVisionDisplay.TabIndex = 7;
            this.chkOprVisionDisplay.Text = "&Vision Display";
            this.chkOprVisionDisplay.UseVisualStyleBackColor = true;
            this.chkOprVisionDisplay.Click += new System.EventHandler(this.DataChanged);
            // 
            // lblOprFont
            // 
            this.lblOprFont.AutoSize = true;
            this.lblOprFont.Location = new System.Drawing.Point(140, 135);
            this.lblOprFont.Name = "lblOprFont";
            this.lblOprFont.Size = new System.Drawing.Size(95, 13);
            this.lblOprFont.TabIndex = 6;
            this.lblOprFont.Text = "Courier New, 10 pt";
            // 
            // btnOprFont
            // 
            this.btnOprFont.CaptionID = 16;
            this.btnOprFont.Location = new System.Drawing.Point(35, 127);
            this.btnOprFont.Name = "btnOprFont";
            this.btnOprFont.Size = new System.Drawing.Size(80, 24);
            this.btnOprFont.TabIndex = 5;
            this.btnOprFont.Text = "&Font...";
            this.btnOprFont.UseVisualStyleBackColor = true;
            this.btnOprFont.Click += new System.EventHandler(this.btnOprFont_Click);
            // 
            // optWinSizeMax
            // 
            this.optWinSizeMax.AutoSize = true;
            this.optWinSizeMax.CaptionID = 298;
            this.optWinSizeMax.Location = new System.Drawing.Point(176, 92);
            this.optWinSizeMax.Name = "optWinSizeMax";
            this.optWinSizeMax.Size = new System.Drawing.Size(74, 17);
            this.optWinSizeMax.TabIndex = 4;
            this.optWinSizeMax.TabStop = true;
            this.optWinSizeMax.Text = "&Maximized";
            this.optWinSizeMax.UseVisualStyleBackColor = true;
            this.optWinSizeMax.Click += new System.EventHandler(this.DataChanged);
            // 
            // optWinSizeNormal
            // 
            this.optWinSizeNormal.AutoSize = true;
            this.optWinSizeNormal.CaptionID = 297;
            this.optWinSizeNormal.Location = new System.Drawing.Point(112, 92);
            this.optWinSizeNormal.Name = "optWinSizeNormal";
            this.optWinSizeNormal.Size = new System.Drawing.Size(58, 17);
            this.optWinSizeNormal.TabIndex = 3;
            this.optWinSizeNormal.TabStop = true;
            this.optWinSizeNormal.Text = "&Normal";
            this.optWinSizeNormal.UseVisualStyleBackColor = true;
            this.optWinSizeNormal.Click += new System.EventHandler(this.DataChanged);
            // 
            // lblWindowSize
            // 
            this.lblWindowSize.AutoSize = true;
            this.lblWindowSize.CaptionID = 296;
            this.lblWindowSize.Location = new System.Drawing.Point(32, 93);
            this.lblWindowSize.Name = "lblWindowSize";
            this.lblWindowSize.Size = new System.Drawing.Size(72, 13);
            this.lblWindowSize.TabIndex = 2;
            this.lblWindowSize.Text = "Window &Size:";
            // 
            // txtWindowTitle
            // 
            this.txtWindowTitle.Location = new System.Drawing.Point(110, 49);
            this.txtWindowTitle.Name = "txtWindowTitle";
            this.txtWindowTitle.Size = new System.Drawing.Size(190, 20);
            this.txtWindowTitle.TabIndex = 1;
            this.txtWindowTitle.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblWindowTitle
            // 
            this.lblWindowTitle.AutoSize = true;
            this.lblWindowTitle.CaptionID = 295;
            this.lblWindowTitle.Location = new System.Drawing.Point(32, 52);
            this.lblWindowTitle.Name = "lblWindowTitle";
            this.lblWindowTitle.Size = new System.Drawing.Size(72, 13);
            this.lblWindowTitle.TabIndex = 0;
            this.lblWindowTitle.Text = "&Window Title:";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.gboxOprWinControls);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(344, 332);
            // 
            // gboxOprWinControls
            // 
            this.gboxOprWinControls.CaptionID = 2138;
            this.gboxOprWinControls.Controls.Add(this.gboxProgSelects);
            this.gboxOprWinControls.Controls.Add(this.gboxOprWinButtons);
            this.gboxOprWinControls.Location = new System.Drawing.Point(8, 4);
            this.gboxOprWinControls.Name = "gboxOprWinControls";
            this.gboxOprWinControls.Size = new System.Drawing.Size(328, 324);
            this.gboxOprWinControls.TabIndex = 0;
            this.gboxOprWinControls.TabStop = false;
            this.gboxOprWinControls.Text = "Operator Window Controls";
            // 
            // gboxProgSelects
            // 
            this.gboxProgSelects.CaptionID = 306;
            this.gboxProgSelects.Controls.Add(this.dgOperatorPrograms);
            this.gboxProgSelects.Location = new System.Drawing.Point(12, 120);
            this.gboxProgSelects.Name = "gboxProgSelects";
            this.gboxProgSelects.Size = new System.Drawing.Size(296, 196);
            this.gboxProgSelects.TabIndex = 1;
            this.gboxProgSelects.TabStop = false;
            this.gboxProgSelects.Text = "Program Selections";
            // 
            // dgOperatorPrograms
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgOperatorPrograms.DisplayLayout.Appearance = appearance1;
            this.dgOperatorPrograms.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgOperatorPrograms.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.dgOperatorPrograms.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgOperatorPrograms.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.dgOperatorPrograms.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgOperatorPrograms.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgOperatorPrograms.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgOperatorPrograms.DisplayLayout.Override.ActiveCellAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Highlight;
            appearance6.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgOperatorPrograms.DisplayLayout.Override.ActiveRowAppearance = appearance6;
            this.dgOperatorPrograms.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgOperatorPrograms.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            this.dgOperatorPrograms.DisplayLayout.Override.CardAreaAppearance = appearance7;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgOperatorPrograms.DisplayLayout.Override.CellAppearance = appearance8;
            this.dgOperatorPrograms.DisplayLayout.Override.CellPadding = 0;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            appearance9.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance9.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance9.BorderColor = System.Drawing.SystemColors.Window;
            this.dgOperatorPrograms.DisplayLayout.Override.GroupByRowAppearance = appearance9;
            appearance10.TextHAlignAsString = "Left";
            this.dgOperatorPrograms.DisplayLayout.Override.HeaderAppearance = appearance10;
            this.dgOperatorPrograms.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.dgOperatorPrograms.DisplayLayout.Override.RowAppearance = appearance11;
            appearance12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgOperatorPrograms.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.dgOperatorPrograms.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgOperatorPrograms.Location = new System.Drawing.Point(20, 20);
            this.dgOperatorPrograms.Name = "dgOperatorPrograms";
            this.dgOperatorPrograms.Size = new System.Drawing.Size(256, 164);
            this.dgOperatorPrograms.TabIndex = 0;
            this.dgOperatorPrograms.Text = "ultraGrid2";
            this.dgOperatorPrograms.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgOperatorPrograms_CellChange);
            // 
            // gboxOprWinButtons
            // 
            this.gboxOprWinButtons.CaptionID = 299;
            this.gboxOprWinButtons.Controls.Add(this.chkConfigVideo);
            this.gboxOprWinButtons.Controls.Add(this.chkSimulator);
            this.gboxOprWinButtons.Controls.Add(this.chkSystemHistory);
            this.gboxOprWinButtons.Controls.Add(this.chkIOMonitor);
            this.gboxOprWinButtons.Controls.Add(this.chkRobotManager);
            this.gboxOprWinButtons.Controls.Add(this.chkPauseContinue);
            this.gboxOprWinButtons.Location = new System.Drawing.Point(12, 20);
            this.gboxOprWinButtons.Name = "gboxOprWinButtons";
            this.gboxOprWinButtons.Size = new System.Drawing.Size(296, 92);
            this.gboxOprWinButtons.TabIndex = 0;
            this.gboxOprWinButtons.TabStop = false;
            this.gboxOprWinButtons.Text = "Buttons";
            // 
            // chkSimulator
            // 
            this.chkSimulator.AutoSize = true;
            this.chkSimulator.CaptionID = 2723;
            this.chkSimulator.IgnoreChange = false;
            this.chkSimulator.Location = new System.Drawing.Point(24, 68);
            this.chkSimulator.Name = "chkSimulator";
            this.chkSimulator.Size = new System.Drawing.Size(69, 17);
            this.chkSimulator.TabIndex = 4;
            this.chkSimulator.Text = "Si&mulator";
            this.chkSimulator.UseVisualStyleBackColor = true;
            this.chkSimulator.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // chkSystemHistory
            // 
            this.chkSystemHistory.CaptionID = 3055;
            this.chkSystemHistory.IgnoreChange = false;
            this.chkSystemHistory.Location = new System.Drawing.Point(176, 36);
            this.chkSystemHistory.Name = "chkSystemHistory";
            this.chkSystemHistory.Size = new System.Drawing.Size(104, 32);
            this.chkSystemHistory.TabIndex = 3;
            this.chkSystemHistory.Text = "&System History";
            this.chkSystemHistory.UseVisualStyleBackColor = true;
            this.chkSystemHistory.Click += new System.EventHandler(this.DataChanged);
            // 
            // chkIOMonitor
            // 
            this.chkIOMonitor.AutoSize = true;
            this.chkIOMonitor.CaptionID = 322;
            this.chkIOMonitor.IgnoreChange = false;
            this.chkIOMonitor.Location = new System.Drawing.Point(176, 20);
            this.chkIOMonitor.Name = "chkIOMonitor";
            this.chkIOMonitor.Size = new System.Drawing.Size(80, 17);
            this.chkIOMonitor.TabIndex = 1;
            this.chkIOMonitor.Text = "&I/O Monitor";
            this.chkIOMonitor.UseVisualStyleBackColor = true;
            this.chkIOMonitor.Click += new System.EventHandler(this.DataChanged);
            // 
            // chkRobotManager
            // 
            this.chkRobotManager.AutoSize = true;
            this.chkRobotManager.CaptionID = 300;
            this.chkRobotManager.IgnoreChange = false;
            this.chkRobotManager.Location = new System.Drawing.Point(24, 44);
            this.chkRobotManager.Name = "chkRobotManager";
            this.chkRobotManager.Size = new System.Drawing.Size(100, 17);
            this.chkRobotManager.TabIndex = 2;
            this.chkRobotManager.Text = "&Robot Manager";
            this.chkRobotManager.UseVisualStyleBackColor = true;
            this.chkRobotManager.Click += new System.EventHandler(this.DataChanged);
            // 
            // chkPauseContinue
            // 
            this.chkPauseContinue.AutoSize = true;
            this.chkPauseContinue.CaptionID = 301;
            this.chkPauseContinue.IgnoreChange = false;
            this.chkPauseContinue.Location = new System.Drawing.Point(24, 20);
            this.chkPauseContinue.Name = "chkPauseContinue";
            this.chkPauseContinue.Size = new System.Drawing.Size(122, 17);
            this.chkPauseContinue.TabIndex = 0;
            this.chkPauseContinue.Text = "&Pause and Continue";
            this.chkPauseContinue.UseVisualStyleBackColor = true;
            this.chkPauseContinue.Click += new System.EventHandler(this.DataChanged);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.gboxRobotMgr);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(344, 332);
            // 
            // gboxRobotMgr
            // 
            this.gboxRobotMgr.CaptionID = 285;
            this.gboxRobotMgr.Controls.Add(this.lblRobotMgrPages);
            this.gboxRobotMgr.Controls.Add(this.treeRobotMgr);
            this.gboxRobotMgr.Location = new System.Drawing.Point(8, 4);
            this.gboxRobotMgr.Name = "gboxRobotMgr";
            this.gboxRobotMgr.Size = new System.Drawing.Size(328, 324);
            this.gboxRobotMgr.TabIndex = 0;
            this.gboxRobotMgr.TabStop = false;
            this.gboxRobotMgr.Text = "Robot Manager";
            // 
            // lblRobotMgrPages
            // 
            this.lblRobotMgrPages.AutoSize = true;
            this.lblRobotMgrPages.CaptionID = 2954;
            this.lblRobotMgrPages.Location = new System.Drawing.Point(32, 44);
            this.lblRobotMgrPages.Name = "lblRobotMgrPages";
            this.lblRobotMgrPages.Size = new System.Drawing.Size(231, 13);
            this.lblRobotMgrPages.TabIndex = 0;
            this.lblRobotMgrPages.Text = "&Select pages and options allowed for operators:";
            // 
            // treeRobotMgr
            // 
            this.treeRobotMgr.CheckBoxes = true;
            this.treeRobotMgr.Location = new System.Drawing.Point(32, 60);
            this.treeRobotMgr.Name = "treeRobotMgr";
            this.treeRobotMgr.Size = new System.Drawing.Size(256, 228);
            this.treeRobotMgr.TabIndex = 1;
            this.treeRobotMgr.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeRobotMgr_AfterCheck);
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.gboxIOMonitor);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(344, 332);
            // 
            // gboxIOMonitor
            // 
            this.gboxIOMonitor.CaptionID = 329;
            this.gboxIOMonitor.Controls.Add(this.chkAllowChangeOutputs);
            this.gboxIOMonitor.Controls.Add(this.chkListIOMonitorTabs);
            this.gboxIOMonitor.Controls.Add(this.lblSelectIOPages);
            this.gboxIOMonitor.Location = new System.Drawing.Point(8, 4);
            this.gboxIOMonitor.Name = "gboxIOMonitor";
            this.gboxIOMonitor.Size = new System.Drawing.Size(328, 324);
            this.gboxIOMonitor.TabIndex = 0;
            this.gboxIOMonitor.TabStop = false;
            this.gboxIOMonitor.Text = "I/O Monitor";
            // 
            // chkAllowChangeOutputs
            // 
            this.chkAllowChangeOutputs.AutoSize = true;
            this.chkAllowChangeOutputs.CaptionID = 3049;
            this.chkAllowChangeOutputs.IgnoreChange = false;
            this.chkAllowChangeOutputs.Location = new System.Drawing.Point(72, 164);
            this.chkAllowChangeOutputs.Name = "chkAllowChangeOutputs";
            this.chkAllowChangeOutputs.Size = new System.Drawing.Size(154, 17);
            this.chkAllowChangeOutputs.TabIndex = 2;
            this.chkAllowChangeOutputs.Text = "&Allow output status change";
            this.chkAllowChangeOutputs.UseVisualStyleBackColor = true;
            this.chkAllowChangeOutputs.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // chkListIOMonitorTabs
            // 
            this.chkListIOMonitorTabs.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.chkListIOMonitorTabs.FormattingEnabled = true;
            this.chkListIOMonitorTabs.Location = new System.Drawing.Point(72, 84);
            this.chkListIOMonitorTabs.Name = "chkListIOMonitorTabs";
            this.chkListIOMonitorTabs.Size = new System.Drawing.Size(191, 64);
            this.chkListIOMonitorTabs.TabIndex = 1;
            this.chkListIOMonitorTabs.Click += new System.EventHandler(this.DataChanged);
            // 
            // lblSelectIOPages
            // 
            this.lblSelectIOPages.AutoSize = true;
            this.lblSelectIOPages.CaptionID = 286;
            this.lblSelectIOPages.Location = new System.Drawing.Point(72, 68);
            this.lblSelectIOPages.Name = "lblSelectIOPages";
            this.lblSelectIOPages.Size = new System.Drawing.Size(132, 13);
            this.lblSelectIOPages.TabIndex = 0;
            this.lblSelectIOPages.Text = "&Select views for operators:";
            // 
            // ultraTabPageControl7
            // 
            this.ultraTabPageControl7.Controls.Add(this.gboxVision);
            this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl7.Name = "ultraTabPageControl7";
            this.ultraTabPageControl7.Size = new System.Drawing.Size(344, 332);
            // 
            // gboxVision
            // 
            this.gboxVision.Controls.Add(this.lblNetworkCameras);
            this.gboxVision.Controls.Add(this.dgNetworkCameras);
            this.gboxVision.Location = new System.Drawing.Point(8, 4);
            this.gboxVision.Name = "gboxVision";
            this.gboxVision.Size = new System.Drawing.Size(328, 324);
            this.gboxVision.TabIndex = 0;
            this.gboxVision.TabStop = false;
            // 
            // lblNetworkCameras
            // 
            this.lblNetworkCameras.AutoSize = true;
            this.lblNetworkCameras.CaptionID = 3173;
            this.lblNetworkCameras.Location = new System.Drawing.Point(24, 64);
            this.lblNetworkCameras.Name = "lblNetworkCameras";
            this.lblNetworkCameras.Size = new System.Drawing.Size(175, 13);
            this.lblNetworkCameras.TabIndex = 13;
            this.lblNetworkCameras.Text = "Network Cameras Project Numbers:";
            // 
            // dgNetworkCameras
            // 
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgNetworkCameras.DisplayLayout.Appearance = appearance13;
            this.dgNetworkCameras.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgNetworkCameras.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance14.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.dgNetworkCameras.DisplayLayout.GroupByBox.Appearance = appearance14;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgNetworkCameras.DisplayLayout.GroupByBox.BandLabelAppearance = appearance15;
            this.dgNetworkCameras.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgNetworkCameras.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance16.BackColor2 = System.Drawing.SystemColors.Control;
            appearance16.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance16.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgNetworkCameras.DisplayLayout.GroupByBox.PromptAppearance = appearance16;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgNetworkCameras.DisplayLayout.Override.ActiveCellAppearance = appearance17;
            appearance18.BackColor = System.Drawing.SystemColors.Highlight;
            appearance18.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgNetworkCameras.DisplayLayout.Override.ActiveRowAppearance = appearance18;
            this.dgNetworkCameras.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgNetworkCameras.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            this.dgNetworkCameras.DisplayLayout.Override.CardAreaAppearance = appearance19;
            appearance20.BorderColor = System.Drawing.Color.Silver;
            appearance20.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgNetworkCameras.DisplayLayout.Override.CellAppearance = appearance20;
            this.dgNetworkCameras.DisplayLayout.Override.CellPadding = 0;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.dgNetworkCameras.DisplayLayout.Override.GroupByRowAppearance = appearance21;
            appearance22.TextHAlignAsString = "Left";
            this.dgNetworkCameras.DisplayLayout.Override.HeaderAppearance = appearance22;
            this.dgNetworkCameras.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.BorderColor = System.Drawing.Color.Silver;
            this.dgNetworkCameras.DisplayLayout.Override.RowAppearance = appearance23;
            appearance24.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgNetworkCameras.DisplayLayout.Override.TemplateAddRowAppearance = appearance24;
            this.dgNetworkCameras.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgNetworkCameras.Location = new System.Drawing.Point(24, 80);
            this.dgNetworkCameras.Name = "dgNetworkCameras";
            this.dgNetworkCameras.Size = new System.Drawing.Size(280, 180);
            this.dgNetworkCameras.TabIndex = 12;
            this.dgNetworkCameras.Text = "ultraGrid2";
            this.dgNetworkCameras.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgNetworkCameras_CellChange);
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.gboxGUIBuilder);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Size = new System.Drawing.Size(344, 332);
            // 
            // gboxGUIBuilder
            // 
            this.gboxGUIBuilder.CaptionID = 3277;
            this.gboxGUIBuilder.Controls.Add(this.btnBrowseForHelpFile);
            this.gboxGUIBuilder.Controls.Add(this.txtHelpFile);
            this.gboxGUIBuilder.Controls.Add(this.lblHelpFile);
            this.gboxGUIBuilder.Controls.Add(this.cmbForms);
            this.gboxGUIBuilder.Controls.Add(this.lblStartupForm);
            this.gboxGUIBuilder.Location = new System.Drawing.Point(8, 4);
            this.gboxGUIBuilder.Name = "gboxGUIBuilder";
            this.gboxGUIBuilder.Size = new System.Drawing.Size(328, 324);
            this.gboxGUIBuilder.TabIndex = 1;
            this.gboxGUIBuilder.TabStop = false;
            this.gboxGUIBuilder.Text = "GUI Builder";
            // 
            // btnBrowseForHelpFile
            // 
            this.btnBrowseForHelpFile.Location = new System.Drawing.Point(284, 110);
            this.btnBrowseForHelpFile.Name = "btnBrowseForHelpFile";
            this.btnBrowseForHelpFile.Size = new System.Drawing.Size(31, 24);
            this.btnBrowseForHelpFile.TabIndex = 4;
            this.btnBrowseForHelpFile.Text = "...";
            this.btnBrowseForHelpFile.UseVisualStyleBackColor = true;
            this.btnBrowseForHelpFile.Click += new System.EventHandler(this.btnBrowseForHelpFile_Click);
            // 
            // txtHelpFile
            // 
            this.txtHelpFile.Location = new System.Drawing.Point(91, 113);
            this.txtHelpFile.Name = "txtHelpFile";
            this.txtHelpFile.Size = new System.Drawing.Size(181, 20);
            this.txtHelpFile.TabIndex = 3;
            this.txtHelpFile.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblHelpFile
            // 
            this.lblHelpFile.AutoSize = true;
            this.lblHelpFile.CaptionID = 3279;
            this.lblHelpFile.Location = new System.Drawing.Point(15, 116);
            this.lblHelpFile.Name = "lblHelpFile";
            this.lblHelpFile.Size = new System.Drawing.Size(51, 13);
            this.lblHelpFile.TabIndex = 2;
            this.lblHelpFile.Text = "Help File:";
            // 
            // cmbForms
            // 
            this.cmbForms.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbForms.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbForms.FormattingEnabled = true;
            this.cmbForms.IgnoreSelectionChange = false;
            this.cmbForms.Location = new System.Drawing.Point(91, 55);
            this.cmbForms.Name = "cmbForms";
            this.cmbForms.Size = new System.Drawing.Size(181, 21);
            this.cmbForms.TabIndex = 1;
            this.cmbForms.SelectedIndexChanged += new System.EventHandler(this.DataChanged);
            // 
            // lblStartupForm
            // 
            this.lblStartupForm.AutoSize = true;
            this.lblStartupForm.CaptionID = 3278;
            this.lblStartupForm.Location = new System.Drawing.Point(15, 58);
            this.lblStartupForm.Name = "lblStartupForm";
            this.lblStartupForm.Size = new System.Drawing.Size(70, 13);
            this.lblStartupForm.TabIndex = 0;
            this.lblStartupForm.Text = "Startup Form:";
            // 
            // ultraTabPageControl10
            // 
            this.ultraTabPageControl10.Controls.Add(this.gboxProtectedFiles);
            this.ultraTabPageControl10.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl10.Name = "ultraTabPageControl10";
            this.ultraTabPageControl10.Size = new System.Drawing.Size(344, 332);
            // 
            // gboxProtectedFiles
            // 
            this.gboxProtectedFiles.CaptionID = 3616;
            this.gboxProtectedFiles.Controls.Add(this.lstEncryptedFiles);
            this.gboxProtectedFiles.Controls.Add(this.lstNormalFiles);
            this.gboxProtectedFiles.Controls.Add(this.btnDecrypt);
            this.gboxProtectedFiles.Controls.Add(this.btnEncrypt);
            this.gboxProtectedFiles.Controls.Add(this.lblEncryptedFiles);
            this.gboxProtectedFiles.Controls.Add(this.lblNormalFiles);
            this.gboxProtectedFiles.Controls.Add(this.btnProtectionPassword);
            this.gboxProtectedFiles.Location = new System.Drawing.Point(8, 4);
            this.gboxProtectedFiles.Name = "gboxProtectedFiles";
            this.gboxProtectedFiles.Size = new System.Drawing.Size(328, 324);
            this.gboxProtectedFiles.TabIndex = 1;
            this.gboxProtectedFiles.TabStop = false;
            this.gboxProtectedFiles.Text = "Encrypted Files";
            // 
            // lstEncryptedFiles
            // 
            this.lstEncryptedFiles.FormattingEnabled = true;
            this.lstEncryptedFiles.Location = new System.Drawing.Point(176, 76);
            this.lstEncryptedFiles.Name = "lstEncryptedFiles";
            this.lstEncryptedFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstEncryptedFiles.Size = new System.Drawing.Size(136, 134);
            this.lstEncryptedFiles.TabIndex = 4;
            this.lstEncryptedFiles.Click += new System.EventHandler(this.lstEncryptedFiles_Click);
            // 
            // lstNormalFiles
            // 
            this.lstNormalFiles.FormattingEnabled = true;
            this.lstNormalFiles.Location = new System.Drawing.Point(16, 76);
            this.lstNormalFiles.Name = "lstNormalFiles";
            this.lstNormalFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstNormalFiles.Size = new System.Drawing.Size(136, 134);
            this.lstNormalFiles.TabIndex = 1;
            this.lstNormalFiles.Click += new System.EventHandler(this.lstNormalFiles_Click);
            // 
            // btnDecrypt
            // 
            this.btnDecrypt.CaptionID = 3615;
            this.btnDecrypt.Enabled = false;
            this.btnDecrypt.Location = new System.Drawing.Point(204, 224);
            this.btnDecrypt.Name = "btnDecrypt";
            this.btnDecrypt.Size = new System.Drawing.Size(80, 24);
            this.btnDecrypt.TabIndex = 5;
            this.btnDecrypt.Text = "<< Decrypt";
            this.btnDecrypt.UseVisualStyleBackColor = true;
            this.btnDecrypt.Click += new System.EventHandler(this.btnDecrypt_Click);
            // 
            // btnEncrypt
            // 
            this.btnEncrypt.CaptionID = 3614;
            this.btnEncrypt.Enabled = false;
            this.btnEncrypt.Location = new System.Drawing.Point(44, 224);
            this.btnEncrypt.Name = "btnEncrypt";
            this.btnEncrypt.Size = new System.Drawing.Size(80, 24);
            this.btnEncrypt.TabIndex = 2;
            this.btnEncrypt.Text = "Encrypt >>";
            this.btnEncrypt.UseVisualStyleBackColor = true;
            this.btnEncrypt.Click += new System.EventHandler(this.btnEncrypt_Click);
            // 
            // lblEncryptedFiles
            // 
            this.lblEncryptedFiles.CaptionID = 3613;
            this.lblEncryptedFiles.Location = new System.Drawing.Point(176, 60);
            this.lblEncryptedFiles.Name = "lblEncryptedFiles";
            this.lblEncryptedFiles.Size = new System.Drawing.Size(116, 16);
            this.lblEncryptedFiles.TabIndex = 3;
            this.lblEncryptedFiles.Text = "Encrypted files:";
            // 
            // lblNormalFiles
            // 
            this.lblNormalFiles.CaptionID = 3612;
            this.lblNormalFiles.Location = new System.Drawing.Point(16, 60);
            this.lblNormalFiles.Name = "lblNormalFiles";
            this.lblNormalFiles.Size = new System.Drawing.Size(116, 16);
            this.lblNormalFiles.TabIndex = 0;
            this.lblNormalFiles.Text = "Normal files:";
            // 
            // btnProtectionPassword
            // 
            this.btnProtectionPassword.Enabled = false;
            this.btnProtectionPassword.Location = new System.Drawing.Point(180, 260);
            this.btnProtectionPassword.Name = "btnProtectionPassword";
            this.btnProtectionPassword.Size = new System.Drawing.Size(124, 24);
            this.btnProtectionPassword.TabIndex = 6;
            this.btnProtectionPassword.Text = "Change Password...";
            this.btnProtectionPassword.UseVisualStyleBackColor = true;
            this.btnProtectionPassword.Click += new System.EventHandler(this.btnProtectionPassword_Click);
            // 
            // tabProps
            // 
            this.tabProps.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabProps.Controls.Add(this.ultraTabPageControl1);
            this.tabProps.Controls.Add(this.ultraTabPageControl2);
            this.tabProps.Controls.Add(this.ultraTabPageControl3);
            this.tabProps.Controls.Add(this.ultraTabPageControl4);
            this.tabProps.Controls.Add(this.ultraTabPageControl5);
            this.tabProps.Controls.Add(this.ultraTabPageControl6);
            this.tabProps.Controls.Add(this.ultraTabPageControl7);
            this.tabProps.Controls.Add(this.ultraTabPageControl8);
            this.tabProps.Controls.Add(this.ultraTabPageControl9);
            this.tabProps.Controls.Add(this.ultraTabPageControl10);
            this.tabProps.Location = new System.Drawing.Point(172, 0);
            this.tabProps.Name = "tabProps";
            this.tabProps.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabProps.Size = new System.Drawing.Size(344, 332);
            this.tabProps.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.tabProps.TabIndex = 1;
            Tab0.Key = "ProjectGeneral";
            Tab0.TabPage = this.ultraTabPageControl1;
            Tab0.Text = "General";
            Tab1.Key = "ControllerFiles";
            Tab1.TabPage = this.ultraTabPageControl5;
            Tab1.Text = "Files In Controller";
            Tab2.Key = "Compiler";
            Tab2.TabPage = this.ultraTabPageControl8;
            Tab2.Text = "Compiler";
            Tab3.Key = "OprWinGeneral";
            Tab3.TabPage = this.ultraTabPageControl2;
            Tab3.Text = "General";
            Tab4.Key = "OprWinControls";
            Tab4.TabPage = this.ultraTabPageControl3;
            Tab4.Text = "Controls";
            Tab5.Key = "OprRobotMgr";
            Tab5.TabPage = this.ultraTabPageControl4;
            Tab5.Text = "Robot Manager";
            Tab6.Key = "OprIOMonitor";
            Tab6.TabPage = this.ultraTabPageControl6;
            Tab6.Text = "I/O Monitor";
            Tab7.Key = "Vision";
            Tab7.TabPage = this.ultraTabPageControl7;
            Tab7.Text = "Vision";
            Tab8.Key = "GUIBuilder";
            Tab8.TabPage = this.ultraTabPageControl9;
            Tab8.Text = "GUI Builder";
            Tab9.Key = "ProtectedFiles";
            Tab9.TabPage = this.ultraTabPageControl10;
            Tab9.Text = "Protected Files";
            this.tabProps.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            Tab0,
            Tab1,
            Tab2,
            Tab3,
            Tab4,
            Tab5,
            Tab6,
            Tab7,
            Tab8,
            Tab9});
            this.tabProps.ActiveTabChanging += new Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventHandler(this.tabProps_ActiveTabChanging);
            this.tabProps.ActiveTabChanged += new Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventHandler(this.tabProps_ActiveTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(344, 332);
            // 
            // treeProps
            // 
            this.treeProps.Location = new System.Drawing.Point(4, 8);
            this.treeProps.Name = "treeProps";
            this.treeProps.Size = new System.Drawing.Size(168, 320);
            this.treeProps.TabIndex = 0;
            this.treeProps.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeProps_BeforeSelect);
            this.treeProps.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeProps_AfterSelect);
            // 
            // btnClose
            // 
            this.btnClose.CaptionID = 14;
            this.btnClose.Location = new System.Drawing.Point(516, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            this.btnApply.CaptionID = 106;
            this.btnApply.Location = new System.Drawing.Point(516, 56);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(80, 24);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.CaptionID = 497;
            this.btnRestore.Location = new System.Drawing.Point(516, 92);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(80, 24);
            this.btnRestore.TabIndex = 4;
            this.btnRestore.Text = "&Restore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // chkConfigVideo
            // 
            this.chkConfigVideo.AutoSize = true;
            this.chkConfigVideo.IgnoreChange = false;
            this.chkConfigVideo.Location = new System.Drawing.Point(176, 68);
            this.chkConfigVideo.Name = "chkConfigVideo";
            this.chkConfigVideo.Size = new System.Drawing.Size(101, 17);
            this.chkConfigVideo.TabIndex = 5;
            this.chkConfigVideo.Text = "Configure &Video";
            this.chkConfigVideo.UseVisualStyleBackColor = true;
            this.chkConfigVideo.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // frmProjectProps
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(603, 333);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.treeProps);
            this.Controls.Add(this.tabProps);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProjectProps";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Project Properties";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmProjectProps_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProjectProps_FormClosing);
            this.Load += new System.EventHandler(this.frmProjectProps_Load);
            this.Shown += new System.EventHandler(this.frmProjectProps_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmProjectProps_HelpRequested);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.gboxProjectGeneral.ResumeLayout(false);
            this.gboxProjectGeneral.PerformLayout();
            this.ultraTabPageControl5.ResumeLayout(false);
            this.gboxControllerFiles.ResumeLayout(false);
            this.ultraTabPageControl8.ResumeLayout(false);
            this.gboxCompiler.ResumeLayout(false);
            this.gboxCompiler.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.gboxOprWinGeneralPrefs.ResumeLayout(false);
            this.gboxOprWinGeneralPrefs.PerformLayout();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.gboxOprWinControls.ResumeLayout(false);
            this.gboxProgSelects.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgOperatorPrograms)).EndInit();
            this.gboxOprWinButtons.ResumeLayout(false);
            this.gboxOprWinButtons.PerformLayout();
            this.ultraTabPageControl4.ResumeLayout(false);
            this.gboxRobotMgr.ResumeLayout(false);
            this.gboxRobotMgr.PerformLayout();
            this.ultraTabPageControl6.ResumeLayout(false);
            this.gboxIOMonitor.ResumeLayout(false);
            this.gboxIOMonitor.PerformLayout();
            this.ultraTabPageControl7.ResumeLayout(false);
            this.gboxVision.ResumeLayout(false);
            this.gboxVision.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgNetworkCameras)).EndInit();
            this.ultraTabPageControl9.ResumeLayout(false);
            this.gboxGUIBuilder.ResumeLayout(false);
            this.gboxGUIBuilder.PerformLayout();
            this.ultraTabPageControl10.ResumeLayout(false);
            this.gboxProtectedFiles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabProps)).EndInit();
            this.tabProps.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Node names double as tab keys, so treeProps_AfterSelect can look up tabProps.Tabs by the
		/// selected node's name. Nodes are added without clearing the tree, and it is built once,
		/// from frmProjectProps_Load. Tree order differs from tab order: ProtectedFiles comes right
		/// after ControllerFiles here but is tab 9.
		/// </summary>
		private void InitTree()
		{
			treeProps.Nodes.Add("ProjectGeneral", CCaptions.GetCaption(536));
            treeProps.Nodes.Add("ControllerFiles", CCaptions.GetCaption(537));
            treeProps.Nodes.Add("ProtectedFiles", CCaptions.GetCaption(3616));
            treeProps.Nodes.Add("Compiler", CCaptions.GetCaption(3233));
            // OprSettings and OprWin have no tab with their key. treeProps_AfterSelect redirects
            // both to the OprWinGeneral page.
            TreeNode OprSettings = treeProps.Nodes.Add("OprSettings", CCaptions.GetCaption(538));
            TreeNode OprWin = OprSettings.Nodes.Add("OprWin", CCaptions.GetCaption(152));
            OprWin.Nodes.Add("OprWinGeneral", CCaptions.GetCaption(153));
            OprWin.Nodes.Add("OprWinControls", CCaptions.GetCaption(154));
            OprSettings.Nodes.Add("OprRobotMgr", CCaptions.GetCaption(155));
            OprSettings.Nodes.Add("OprIOMonitor", CCaptions.GetCaption(174));
            // The Vision and GUI Builder tabs exist in tabProps no matter what. Without these
            // nodes, the tree has no entry that leads to those pages.
            if (AppMain.VisionGuide.Enabled)
            {
                treeProps.Nodes.Add("Vision", CCaptions.GetCaption(3161));
            }
            if (AppMain.GUIBuilder.Enabled)
            {
                treeProps.Nodes.Add("GUIBuilder", CCaptions.GetCaption(3280));
            }
		}

		/// <summary>
		/// Builds a fresh DataTable of Program, Caption and Enabled from the project's operator
		/// program settings and binds it. Then it sizes and captions the three band columns by
		/// position. For a Programs array of length 3, the grid gets three rows whose Program cells
		/// are MainFunctionNames[0], [1] and [2].
		/// </summary>
		private void InitOperatorProgramsGrid()
		{
			Infragistics.Win.UltraWinGrid.UltraGridColumn columnEnable;
			Infragistics.Win.UltraWinGrid.UltraGridColumn columnProgram;
			Infragistics.Win.UltraWinGrid.UltraGridColumn columnCaption;
			Infragistics.Win.Appearance headerAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance cellAppearance = new Infragistics.Win.Appearance();

			Utils.InitGridAppearance(dgOperatorPrograms);

			// Setup a data table with dataset and load it with project data
			DataTable tblPrograms = new DataTable("TablePrograms");

			DataColumn colProgram = new DataColumn("Program", typeof(System.String));
			tblPrograms.Columns.Add(colProgram);
			DataColumn colCaption = new DataColumn("Caption", typeof(System.String));
			// Operator captions are limited to 32 characters by the table column.
			colCaption.MaxLength = 32;
			tblPrograms.Columns.Add(colCaption);
			DataColumn colEnable = new DataColumn("Enabled", typeof(System.Boolean));
			tblPrograms.Columns.Add(colEnable);

			// Grid rows share index i with OprWinSettings.Programs, and MainFunctionNames must
			// have at least as many entries.
			for (int i = 0; i < AppMain.Project.OprWinSettings.Programs.Length; i++)
			{
				DataRow dr = tblPrograms.NewRow();
				// Reads MainFunctionNames by the same index i, so that list supplies the display
				// name for each operator program slot.
				dr["Program"] = AppMain.MainFunctionNames[i];
				dr["Caption"] = AppMain.Project.OprWinSettings.Programs[i].Name;
				dr["Enabled"] = AppMain.Project.OprWinSettings.Programs[i].Enabled;
				tblPrograms.Rows.Add(dr);
			}
			// A new table is bound on every load or restore, replacing the previous one.
			dgOperatorPrograms.DataSource = tblPrograms;
			
			// Get a reference to the first band for easy reference
			Infragistics.Win.UltraWinGrid.UltraGridBand band = dgOperatorPrograms.DisplayLayout.Bands[0];

			// Setup a text-centered header appearance
			headerAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
			headerAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;

			cellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
			cellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;

			// Setup an edit text-centered cell appearance
			columnEnable = band.Columns[0];
			// band.Columns[0] follows the DataTable's column order, so this is the Program column.
			// Disabled activation makes the function names display only.
			columnEnable.CellAppearance = headerAppearance;
			columnEnable.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
			// Column widths in pixels go through Utils.ScaleX for the current scaling. French and
			// German get 65 here and every other language gets 55.
			switch(ecCore.LangID)
			{
				case CCaptions.CAPTION_FRENCH:
					columnEnable.Width = Utils.ScaleX(65);
					break;
				case CCaptions.CAPTION_GERMAN:
					columnEnable.Width = Utils.ScaleX(65);
					break;
				default:
					columnEnable.Width = Utils.ScaleX(55);
					break;
			}
			columnEnable.Header.Caption = CCaptions.GetCaption(2829);

			// Setup a text-centered cell appearance - same appearance as header
			columnProgram = band.Columns[1];
			// band.Columns[1] is the Caption column. It keeps the default activation, so it is the
			// text cell the user edits. Its width is 122 in French, 116 in German and 132
			// otherwise.
			switch(ecCore.LangID)
			{
				case CCaptions.CAPTION_FRENCH:
					columnProgram.Width = Utils.ScaleX(122);
					break;
				case CCaptions.CAPTION_GERMAN:
					columnProgram.Width = Utils.ScaleX(116);
					break;
				default:
					columnProgram.Width = Utils.ScaleX(132);
					break;
			}
			columnProgram.CellAppearance = cellAppearance;
			columnProgram.Header.Caption = CCaptions.GetCaption(2830);

			// Columns[2] is the boolean "Enabled" column. It is drawn as a check box and is the
			// only column here besides Caption that the user edits.
			columnCaption = band.Columns[2];
			// German gets 74 for this column and every other language gets 50.
			if(ecCore.LangID != CCaptions.CAPTION_GERMAN)
				columnCaption.Width = Utils.ScaleX(50);
			else
				columnCaption.Width = Utils.ScaleX(74);
			// The CheckBox style shows the boolean Enabled value as a check box that can be
			// toggled in place. Each toggle raises CellChange, which marks the page as changed.
			columnCaption.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
			columnCaption.CellAppearance = headerAppearance;
			columnCaption.Header.Caption = CCaptions.GetCaption(2831);

			//Apply this appearance to the Layout of the UltraGrid
			dgOperatorPrograms.DisplayLayout.Override.HeaderAppearance = headerAppearance;

			// These settings hide row selectors, keep one scroll region, fix column sizes and
			// order, and let only one row be selected at a time.
			dgOperatorPrograms.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			dgOperatorPrograms.DisplayLayout.MaxColScrollRegions = 1;
			dgOperatorPrograms.DisplayLayout.MaxRowScrollRegions = 1;
			dgOperatorPrograms.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
			dgOperatorPrograms.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			dgOperatorPrograms.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			dgOperatorPrograms.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			dgOperatorPrograms.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;

			dgOperatorPrograms.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
			dgOperatorPrograms.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill; 
			dgOperatorPrograms.ImeMode = System.Windows.Forms.ImeMode.Inherit;
		}

		/// <summary>
		/// Creates the camera table once and binds it, then fixes the layout and fills it. Only
		/// LoadVision calls it, and only when Vision Guide is enabled. After that, RestoreVision
		/// refills the same bound table through LoadNetworkCameraGrid instead of building a new
		/// one.
		/// </summary>
		private void InitNetworkCameraGrid()
		{
			Infragistics.Win.UltraWinGrid.UltraGridColumn columnProgram;
			Infragistics.Win.UltraWinGrid.UltraGridColumn columnCameraNum;
			Infragistics.Win.UltraWinGrid.UltraGridColumn columnName;
			DataTable tblNetworkCameras;
			Infragistics.Win.Appearance headerAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance cellAppearance = new Infragistics.Win.Appearance();

			Utils.InitGridAppearance(dgNetworkCameras);

			// Setup a data table with dataset and load it with project data
			tblNetworkCameras = new DataTable("TableNetworkCameras");

			DataColumn colCameraNum = new DataColumn("CameraNum", typeof(System.Int32));
			tblNetworkCameras.Columns.Add(colCameraNum);
			DataColumn colName = new DataColumn("Name", typeof(System.String));
			tblNetworkCameras.Columns.Add(colName);
			DataColumn colProject = new DataColumn("ProjectNum", typeof(System.String));
			tblNetworkCameras.Columns.Add(colProject);
			// The table is bound before Bands[0] is read, so the band's columns exist and follow
			// the order CameraNum, Name, ProjectNum.
			dgNetworkCameras.DataSource = tblNetworkCameras;

			// Get a reference to the first band for easy reference
			Infragistics.Win.UltraWinGrid.UltraGridBand band = dgNetworkCameras.DisplayLayout.Bands[0];

			// Setup a text-centered header appearance
			headerAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
			headerAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;

			cellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
			cellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;

			// Setup an edit text-centered cell appearance
			columnCameraNum = band.Columns[0];
			// CameraNum is display only, and so is Name below. Only the third column takes edits.
			columnCameraNum.CellAppearance = headerAppearance;
			columnCameraNum.Width = Utils.ScaleX(50);
			columnCameraNum.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
			columnCameraNum.Header.Caption = CCaptions.GetCaption(3143);

			columnName = band.Columns[1];
			columnName.Width = Utils.ScaleX(95);
			columnName.CellAppearance = cellAppearance;
			columnName.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
			columnName.Header.Caption = CCaptions.GetCaption(3144);
			// Camera number and name are display only; the project number is the one editable
			// cell.
			columnName.MaxLength = 16;

			// valuelists
			dgNetworkCameras.DisplayLayout.ValueLists.Add("Projects");
			// The named value list "Projects" is attached to the ProjectNum column below. The
			// DropDownList style then limits that cell to the listed entries.
			Infragistics.Win.ValueListItem item;
			// The project number list offers the values 1 and 2.
			for (int i = 1; i < 3; i++)
			{
				item = new Infragistics.Win.ValueListItem();
				item.DataValue = i;
				item.DisplayText = i.ToString();
				dgNetworkCameras.DisplayLayout.ValueLists["Projects"].ValueListItems.Add(item);
			}

			// Setup a text-centered cell appearance - same appearance as header
			columnProgram = band.Columns[2];
			// Column 2 is ProjectNum. SaveVision later reads the text of Cells[2] and parses it as
			// an integer, so the dropdown must keep offering whole numbers.
			columnProgram.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
			columnProgram.Width = Utils.ScaleX(95);
			columnProgram.CellAppearance = cellAppearance;
			columnProgram.Header.Caption = CCaptions.GetCaption(3160);
			columnProgram.ValueList = dgNetworkCameras.DisplayLayout.ValueLists["Projects"];

			//Apply this appearance to the Layout of the UltraGrid
			dgNetworkCameras.DisplayLayout.Override.HeaderAppearance = headerAppearance;

			// Unlike the operator program grid, this grid shows row selectors but disallows every
			// kind of selection.
			dgNetworkCameras.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			dgNetworkCameras.DisplayLayout.MaxColScrollRegions = 1;
			dgNetworkCameras.DisplayLayout.MaxRowScrollRegions = 1;
			dgNetworkCameras.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Automatic;
			dgNetworkCameras.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			dgNetworkCameras.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
			dgNetworkCameras.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			dgNetworkCameras.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			dgNetworkCameras.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
			dgNetworkCameras.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			dgNetworkCameras.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;

			dgNetworkCameras.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
			dgNetworkCameras.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill; 
			dgNetworkCameras.ImeMode = System.Windows.Forms.ImeMode.Inherit;

			// Rows are filled only after the columns and the value list are set up, so each
			// project number shows through the dropdown.
			LoadNetworkCameraGrid();
		}


		/// <summary>
		/// This is the single gate for leaving a page: tab change, tree selection and form closing
		/// all cancel when it returns true. Only m_dataChanged is checked; the enabled state of the
		/// buttons is not.
		/// </summary>
		private bool IsApplyRestoreNeeded()
		{
			// if no tab selected, return false
			if (tabProps.SelectedTab == null)
				return false;
			// if data has changed, give message and return true
			if(m_dataChanged)
			{
				// Only shows a message. Nothing is saved or discarded here, and the caller cancels
				// the pending move.
				Utils.MsgBox(CCaptions.GetCaption(321), MessageBoxIcon.Exclamation);
				return true;
			}

			return false;
		}

        /// <summary>
        /// Fills the compiler page from the parser's list of emulated versions and the project's
        /// strict and globals flags. Setting SelectedIndex and Checked here raises the change
        /// events, and each caller either runs with m_loading set or clears the flags afterwards.
        /// </summary>
        private void LoadCompilerSettings()
        {
            string[] s = null;
            // s must come back non-null; otherwise s.Length throws NullReferenceException.
            AppMain.Parser.GetEmulatedVersions(ref s);
            
            // Clearing before adding lets Restore rebuild the list rather than append a second
            // copy.
            cmbCompilerVersion.Items.Clear();
            cmbCompilerVersion.Items.Add(CCaptions.GetCaption(3248));   // None
            // i walks the version array while j counts only the combo entries actually added,
            // starting at 1 because 0 is "None". For s = {"A", "", "B"} the combo holds None, A,
            // B. "B" sits at i = 2 and j = 2, but "A" sits at i = 0 and j = 1. This match is case
            // sensitive, while the save path compares without case.
            int i = 0;
            int j = 1;
            for (; i < s.Length; i++)
            {
                if(!String.IsNullOrEmpty(s[i]))
                {
                    cmbCompilerVersion.Items.Add(s[i]);
                    if (AppMain.Project.ParserEmulationVersion == s[i])
                    {
                        cmbCompilerVersion.SelectedIndex = j;
                    }

                    j++;
                }
            }
            // Items.Clear leaves SelectedIndex at -1. When no listed version equals the project's,
            // fall back to "None".
            if(cmbCompilerVersion.SelectedIndex < 0)
                cmbCompilerVersion.SelectedIndex = 0;

            // Both check boxes are wired to Click rather than CheckedChanged, so setting them from
            // code here does not call DataChanged.
            chkStrictCompile.Checked = AppMain.Project.StrictCompile;
            chkGlobalsDeclared.Checked = AppMain.Project.GlobalsDeclaredEachFile;
        }

		/// <summary>
		/// Puts every program and include file into one checked list, with each file's
		/// StoreInController flag as its check state. SaveControllerFiles later maps the entries
		/// back to files by name.
		/// </summary>
		private void LoadControllerFiles()
		{
			// A single click toggles the check box.
			chkListControllerFiles.CheckOnClick = true;
			// Clearing first lets a restore replace the entries instead of adding a second copy.
			chkListControllerFiles.Items.Clear();
			// Sorted is set in the designer, so program and include files are mixed by name. For
			// example, "b.prg" added before "a.inc" is still shown after it.
			foreach(CProgramFile p in AppMain.Project.ProgramFiles)
				chkListControllerFiles.Items.Add(p.FileName, p.StoreInController);
			foreach(CIncludeFile i in AppMain.Project.IncludeFiles)
                chkListControllerFiles.Items.Add(i.FileName, i.StoreInController);
		}
        /// <summary>
        /// Splits the project's files between the normal and encrypted lists by their IsEncrypted
        /// flag. Each SListItem carries a CEncryptableFile kind as its Value, which
        /// btnEncrypt_Click and btnDecrypt_Click switch on to find the file and its path.
        /// </summary>
        private void LoadEncryptedFiles()
        {
            // The selections are cleared by reloading, so both move buttons start disabled.
            btnProtectionPassword.Visible = false;
            btnEncrypt.Enabled = false;
            btnDecrypt.Enabled = false;

            lstNormalFiles.Items.Clear();
            // Sorting stays on only while the project files are added, so they appear
            // alphabetically. It is switched off before the Vision Guide and GUI Builder entries
            // are appended, so those two always stay at the end of the lists.
            lstNormalFiles.Sorted = true;
            lstEncryptedFiles.Items.Clear();
            lstEncryptedFiles.Sorted = true;
 
            // Program and include files are tagged with their own kinds, so the buttons later
            // search the right collection by name.
            foreach (CProgramFile p in AppMain.Project.ProgramFiles)
            {
                if (p.IsEncrypted)
                    lstEncryptedFiles.Items.Add(new SListItem(p.FileName, CEncryptableFile.PROGRAM_FILE));
                else
                    lstNormalFiles.Items.Add(new SListItem(p.FileName, CEncryptableFile.PROGRAM_FILE));
            }
            foreach (CIncludeFile i in AppMain.Project.IncludeFiles)
            {
                if(i.IsEncrypted)
                    lstEncryptedFiles.Items.Add(new SListItem(i.FileName, CEncryptableFile.INCLUDE_FILE));
                else
                    lstNormalFiles.Items.Add(new SListItem(i.FileName, CEncryptableFile.INCLUDE_FILE));
            }
            lstNormalFiles.Sorted = false;
            lstEncryptedFiles.Sorted = false;

            // The Vision Guide entry appears only when that feature is enabled. The GUI Builder
            // entry below is always listed, on one side or the other.
            if (AppMain.VisionGuide.Enabled)
            {
                SListItem item = new SListItem("Vision Guide", CEncryptableFile.VISION_GUIDE_FILE);
                if(AppMain.VisionGuide.IsEncrypted)
                    lstEncryptedFiles.Items.Add(item);
                else
                    lstNormalFiles.Items.Add(item);

            }
            // Lists "GUI Builder" on the side that matches GUIBuilder.IsEncrypted.
            SListItem item1 = new SListItem("GUI Builder", CEncryptableFile.GUI_BUILDER);
            if (AppMain.GUIBuilder.IsEncrypted)
                lstEncryptedFiles.Items.Add(item1);
            else
                lstNormalFiles.Items.Add(item1);
        }
        /// <summary>
        /// Fills the startup form list and the help file box only when GUI Builder is enabled.
        /// Otherwise the controls keep whatever they already held. Example: form 1 "Main" and form
        /// 2 "Alpha" sort to None, Alpha(2), Main(1). If form 1 is the startup form, the loop below
        /// selects index 2.
        /// </summary>
        private void LoadGUIBuilder()
        {
            int i;
            List<SListItem> items = new List<SListItem>();

            if (AppMain.GUIBuilder.Enabled)
            {
                // Sorting stays off so "None" stays at index 0. Only the form entries are sorted,
                // before they are added.
                cmbForms.Sorted = false;
                cmbForms.Items.Clear();
                cmbForms.Items.Add("None");

                // GUI forms are indexed from 1. Each item keeps its original form index as Value,
                // so sorting by name does not lose the link back to Forms.
                for (i = 1; i <= AppMain.GUIBuilder.GUI.Forms.Count; i++)
                {
                    // Forms is indexed from 1 to Count inclusive, so this loop stops at Count and
                    // not before it.
                    items.Add(new SListItem(AppMain.GUIBuilder.GUI.Forms[i].Name, i));
                }
                items.Sort(SListItem.CompareByText);
                for (i = 0; i < items.Count; i++)
                {
                    cmbForms.Items.Add(items[i]);
                }
                // Index 0 ("None") stays selected when no form is flagged as the startup form.
                int selectedItem = 0;
                for (i = 1; i < cmbForms.Items.Count; i++)
                {
                    SListItem item = (SListItem)cmbForms.Items[i];
                    // item.Value is the original form index, so the startup flag is read from the
                    // right form even though the combo order is sorted by name.
                    if (AppMain.GUIBuilder.GUI.Forms[item.Value].IsStartupForm)
                    {
                        selectedItem = i;
                        break;
                    }
                }
                cmbForms.SelectedIndex = selectedItem;

                // Setting the text raises TextChanged, which calls DataChanged unless m_loading is
                // set or the caller clears the flags afterwards.
                txtHelpFile.Text = AppMain.GUIBuilder.GUI.HelpFile;
            }
        }

		/// <summary>
		/// Rebuilds the I/O monitor view list and checks each entry from OprIOMonitor.Tabs by
		/// position. Entry 0 is the fixed caption and entries 1 to 3 are the numbered ones.
		/// </summary>
		private void LoadIOMonitor()
		{
			chkListIOMonitorTabs.CheckOnClick = true;
			chkListIOMonitorTabs.Items.Clear();

			// Caption 607 is used as a format string with {0} filled by i, which gives three
			// numbered entries for i = 1, 2 and 3.
			chkListIOMonitorTabs.Items.Add(CCaptions.GetCaption(606));
			for(int i = 1; i < 4; i++)
				chkListIOMonitorTabs.Items.Add(string.Format(CCaptions.GetCaption(607), i));

			// The list always holds four entries: one fixed caption plus three numbered ones.
			// OprIOMonitor.Tabs must not be longer than 4, or SetItemChecked throws
			// ArgumentOutOfRangeException.
			for(int i = 0; i < AppMain.Project.OprIOMonitor.Tabs.Length; i++)
				chkListIOMonitorTabs.SetItemChecked(i, AppMain.Project.OprIOMonitor.Tabs[i]);
			// This check box uses CheckedChanged, so setting it here raises DataChanged, which is
			// ignored during load.
			chkAllowChangeOutputs.Checked = AppMain.Project.OprIOMonitor.AllowChangeOutputs;
		}

		/// <summary>
		/// Reloads the button check boxes and rebuilds the operator program grid. Restoring the
		/// Controls page therefore rebinds a new program table as well.
		/// </summary>
		private void LoadOprWinControls()
		{
			chkPauseContinue.Checked = AppMain.Project.OprWinSettings.PauseContButtons;
			chkRobotManager.Checked = AppMain.Project.OprWinSettings.RobotMgrButton;
			chkIOMonitor.Checked = AppMain.Project.OprWinSettings.IOMonitorButton;
			chkSystemHistory.Checked = AppMain.Project.OprWinSettings.SysHistButton;
			chkSimulator.Checked = AppMain.Project.OprWinSettings.SimulatorButton;
            chkConfigVideo.Checked = AppMain.Project.OprWinSettings.ConfigVideoButton;
			// The grid is rebuilt last, after the check boxes, and it replaces the previously
			// bound table.
			InitOperatorProgramsGrid();
		}

		/// <summary>
		/// Copies the stored font field by field into the existing m_oprFont, so m_oprFont must
		/// already have been created. Restore reuses the same object.
		/// </summary>
		private void LoadOprWinGeneral()
		{
			m_oprFont.Bold = AppMain.Project.OprWinSettings.Font.Bold;
			m_oprFont.Name = AppMain.Project.OprWinSettings.Font.Name;
			m_oprFont.Size = AppMain.Project.OprWinSettings.Font.Size;

			// TextChanged on the title box fires here. During Restore, btnRestore_Click clears the
			// flags it sets.
			txtWindowTitle.Text = AppMain.Project.OprWinSettings.Title;
			// 0 means normal and any other stored value shows as maximized; saving writes back
			// only 0 or 1.
			if(AppMain.Project.OprWinSettings.WinState == 0)
				optWinSizeNormal.Checked = true;
			else
				optWinSizeMax.Checked = true;
			UpdateFontLabel(m_oprFont, lblOprFont);

			// When Vision Guide is off, the box is disabled and not loaded from the project, but
			// the save still writes its current state.
			if (AppMain.VisionGuide.Enabled)
				chkOprVisionDisplay.Checked = AppMain.Project.OprWinSettings.DisplayVision;
			else
				chkOprVisionDisplay.Enabled = false;
		}

		/// <summary>
		/// Name, creation date and last modified date go into labels that SaveProjectGeneral never
		/// writes back. Only version, description and notes can be edited.
		/// </summary>
		private void LoadProjectGeneral()
		{
			lblName.Text = AppMain.Project.Name;			
			lblCreated.Text = AppMain.Project.Created;
			lblLastMod.Text = AppMain.Project.LastModified;

			// Each of these three boxes raises TextChanged, which reaches DataChanged.
			txtVersion.Text = AppMain.Project.Version;
			txtDescription.Text = AppMain.Project.Description;
			txtNotes.Text = AppMain.Project.Notes;
		}

		/// <summary>
		/// Top-level nodes stand for pages and child nodes for options within a page. With Force
		/// Guide and VRT both off, the tree has 17 top-level pages, and with both on it has 21.
		/// Each Checked assignment raises AfterCheck, which calls DataChanged. That is ignored
		/// during load and undone by btnRestore_Click after a restore.
		/// </summary>
		private void LoadRobotMgr()
		{
            TreeNode Node;
			// The tree is rebuilt from scratch so a restore replaces every node and check state.
			treeRobotMgr.Nodes.Clear();
			// Each page reads a fixed slot of OprRobotMgr.Tabs, and the slot numbers stay the same
			// when optional pages are skipped. The array must therefore hold at least 21 entries,
			// with slots 3, 14, 15 and 16 present even when their pages are not shown.
			TreeNode nodeControlPanel = treeRobotMgr.Nodes.Add("ControlPanelTab", CCaptions.GetCaption(2832));
			// Node names such as "ControlPanelTab" and "AllowReset" are fixed keys.
			nodeControlPanel.Checked = AppMain.Project.OprRobotMgr.Tabs[0];
			nodeControlPanel.Nodes.Add("AllowReset", CCaptions.GetCaption(3655)).Checked = AppMain.Project.OprRobotMgr.AllowReset;
			nodeControlPanel.Nodes.Add("AllowSFree", CCaptions.GetCaption(2845)).Checked = AppMain.Project.OprRobotMgr.AllowSFree;
			nodeControlPanel.Nodes.Add("AllowHome", CCaptions.GetCaption(2846)).Checked = AppMain.Project.OprRobotMgr.AllowHome;
			
			TreeNode nodeJog = treeRobotMgr.Nodes.Add("JogTab", CCaptions.GetCaption(2833));
			nodeJog.Checked = AppMain.Project.OprRobotMgr.Tabs[1];
			nodeJog.Nodes.Add("AllowTeach", CCaptions.GetCaption(2847)).Checked = AppMain.Project.OprRobotMgr.AllowTeach;
			nodeJog.Nodes.Add("TeachDefinedOnly", CCaptions.GetCaption(3050)).Checked = AppMain.Project.OprRobotMgr.TeachDefinedOnly;
			nodeJog.Nodes.Add("PromptNewPointInfo", CCaptions.GetCaption(3048)).Checked = AppMain.Project.OprRobotMgr.PromptNewPointInfo;
			nodeJog.Nodes.Add("AllowMotionCmds", CCaptions.GetCaption(2848)).Checked = AppMain.Project.OprRobotMgr.AllowMotionCmds;
			
			TreeNode nodePoints = treeRobotMgr.Nodes.Add("PointsTab", CCaptions.GetCaption(2834));
			nodePoints.Checked = AppMain.Project.OprRobotMgr.Tabs[2];
			nodePoints.Nodes.Add("AllowEditPoints", CCaptions.GetCaption(2849)).Checked = AppMain.Project.OprRobotMgr.AllowEditPoints;
			nodePoints.Nodes.Add("AllowDeletePoints", CCaptions.GetCaption(2850)).Checked = AppMain.Project.OprRobotMgr.AllowDeletePoints;

			if (AppMain.ForceGuide.Enabled)
			{
				// The nodePoints variable is reused for the Force page. The Points node's children
				// are already added at this point, so reusing the variable does not affect them.
				nodePoints = treeRobotMgr.Nodes.Add("ForceTab", CCaptions.GetCaption(4194));
				nodePoints.Checked = AppMain.Project.OprRobotMgr.Tabs[3];
			}

			treeRobotMgr.Nodes.Add("ArchTab", CCaptions.GetCaption(2835)).Checked = AppMain.Project.OprRobotMgr.Tabs[4];
			treeRobotMgr.Nodes.Add("LocalsTab", CCaptions.GetCaption(2836)).Checked = AppMain.Project.OprRobotMgr.Tabs[5];
			treeRobotMgr.Nodes.Add("ToolsTab", CCaptions.GetCaption(2837)).Checked = AppMain.Project.OprRobotMgr.Tabs[6];
			treeRobotMgr.Nodes.Add("ArmsTab", CCaptions.GetCaption(2838)).Checked = AppMain.Project.OprRobotMgr.Tabs[7];
			treeRobotMgr.Nodes.Add("PalletsTab", CCaptions.GetCaption(3724)).Checked = AppMain.Project.OprRobotMgr.Tabs[8];
			treeRobotMgr.Nodes.Add("ECPTab", CCaptions.GetCaption(2839)).Checked = AppMain.Project.OprRobotMgr.Tabs[9];
			treeRobotMgr.Nodes.Add("BoxesTab", CCaptions.GetCaption(3250)).Checked = AppMain.Project.OprRobotMgr.Tabs[10];
			treeRobotMgr.Nodes.Add("PlanesTab", CCaptions.GetCaption(3251)).Checked = AppMain.Project.OprRobotMgr.Tabs[11];
			treeRobotMgr.Nodes.Add("WeightTab", CCaptions.GetCaption(2840)).Checked = AppMain.Project.OprRobotMgr.Tabs[12];
			// Slot 13 is followed by the optional slots 14 to 16, and the fixed pages resume at
			// slot 17.
			Node = treeRobotMgr.Nodes.Add("InertiaTab", CCaptions.GetCaption(2841));
            Node.Checked = AppMain.Project.OprRobotMgr.Tabs[13];

            if (AppMain.ForceGuide.Enabled)
            {
                treeRobotMgr.Nodes.Add("MassTab", CCaptions.GetCaption(4195)).Checked = AppMain.Project.OprRobotMgr.Tabs[14];
                Node = treeRobotMgr.Nodes.Add("ForceSensorTab", CCaptions.GetCaption(4196));
                Node.Checked = AppMain.Project.OprRobotMgr.Tabs[15];
            }
            // VRTEnabled is read from ecCore itself rather than through AppMain, unlike the Force
            // Guide test above.
            if (ecCore.VRTEnabled)
            {
                Node = treeRobotMgr.Nodes.Add("VRTTab", CCaptions.GetCaption(5053));
                Node.Checked = AppMain.Project.OprRobotMgr.Tabs[16];
            }

            treeRobotMgr.Nodes.Add("XYZLimTab", CCaptions.GetCaption(2842)).Checked = AppMain.Project.OprRobotMgr.Tabs[17];
			treeRobotMgr.Nodes.Add("RangeTab", CCaptions.GetCaption(2843)).Checked = AppMain.Project.OprRobotMgr.Tabs[18];
			treeRobotMgr.Nodes.Add("HomeConfigTab", CCaptions.GetCaption(2844)).Checked = AppMain.Project.OprRobotMgr.Tabs[19];
			treeRobotMgr.Nodes.Add("McorderTab", CCaptions.GetCaption(1401)).Checked = AppMain.Project.OprRobotMgr.Tabs[20];

			// The tree ends with every node collapsed, so only the top-level page entries show at
			// first.
			treeRobotMgr.ExpandAll();
			treeRobotMgr.CollapseAll();
		}

		/// <summary>
		/// Cameras are indexed from 1, and only network cameras get a row. CameraNum keeps the
		/// camera's own index, not the row number.
		/// </summary>
		private void LoadNetworkCameraGrid()
		{
			// dgNetworkCameras.DataSource must already hold the DataTable from
			// InitNetworkCameraGrid. If it is null, the cast gives null and Rows.Clear throws
			// NullReferenceException.
			int i;
			DataTable tblNetworkCameras;

			// Setup a data table with dataset and load it with project data
			tblNetworkCameras = (DataTable)(dgNetworkCameras.DataSource);
			// Rows are cleared first so a restore replaces rather than appends.
			tblNetworkCameras.Rows.Clear();

			// Example: with camera 1 not networked and cameras 2 and 3 networked, the grid gets
			// two rows, with CameraNum 2 and 3.
			for(i=1; i<=AppMain.VisionGuide.Cameras.Count; i++)
			{
				if(AppMain.VisionGuide.Cameras[i].IsNetworkCamera)
				{
					DataRow dr = tblNetworkCameras.NewRow();
					dr["CameraNum"] =i;
					dr["Name"] = AppMain.VisionGuide.Cameras[i].Name;
					dr["ProjectNum"] = AppMain.VisionGuide.Cameras[i].NetworkCamera.ProjectNumber;
					tblNetworkCameras.Rows.Add(dr);
				}
			}

		}

		/// <summary>
		/// Called once from frmProjectProps_Load. Restore on the Vision page goes through
		/// RestoreVision instead, so the layout and value list are not rebuilt.
		/// </summary>
		private void LoadVision()
		{
			// The camera grid is set up only when Vision Guide is enabled; otherwise it stays
			// unbound.
			if (AppMain.VisionGuide.Enabled)
			{
				// Builds the layout and fills the rows in one step, since InitNetworkCameraGrid
				// ends by calling LoadNetworkCameraGrid.
				InitNetworkCameraGrid();
			}
		}

        /// <summary>
        /// Refills the rows of the table that is already bound, keeping the column layout and the
        /// "Projects" value list.
        /// </summary>
        private void RestoreVision()
        {
            LoadNetworkCameraGrid();
        }

		/// <summary>
		/// Writes only the compiler settings that differ from the project's. If anything changed,
		/// it marks the project for rebuild and saves the project file, and the result of that save
		/// becomes the Apply result. If nothing differs, it returns true without saving.
		/// </summary>
		private bool SaveCompilerSettings()
		{
            string version;
            bool bProjectChanged;
			bool bReturn = true;
            bProjectChanged = false;
            
            // Each flag is compared before it is assigned, so bProjectChanged reports a real
            // change only.
            if(AppMain.Project.GlobalsDeclaredEachFile != chkGlobalsDeclared.Checked)
            {
                bProjectChanged = true;
                AppMain.Project.GlobalsDeclaredEachFile = chkGlobalsDeclared.Checked;
            }
            if(AppMain.Project.StrictCompile != chkStrictCompile.Checked)
            {
                bProjectChanged = true;
                AppMain.Project.StrictCompile = chkStrictCompile.Checked;
            }

			// Index 0 is the "None" entry added first by LoadCompilerSettings, stored as an empty
			// version string.
			if (cmbCompilerVersion.SelectedIndex == 0)
				version = "";
			else
				version = cmbCompilerVersion.SelectedItem.ToString();

			// An empty version means "None". The comparison ignores case, so a change only in
			// letter case is not treated as a new version.
			if (String.Compare(version, AppMain.Project.ParserEmulationVersion, true) != 0)
			{
				AppMain.Project.ParserEmulationVersion = version;
                // The new version goes both to the project record and to the live parser, so both
                // agree before RedrawProgramFiles runs.
                AppMain.Parser.SpelParser.EmulatedVersion2 = version;
				bProjectChanged = true;
                AppMain.Project.RedrawProgramFiles();
			}

            // Any compiler change invalidates the last build. The method returns the save result
            // only in that case and true otherwise.
            if (bProjectChanged)
            {
                // These three steps together mark the project as needing a build and enable the
                // build command.
                AppMain.Project.BuildComplete = false;
                AppMain.Project.RebuildRequired = true;
                AppMain.EnableProjectBuild(true);
                bReturn = AppMain.Project.SaveProjectFile();
            }
            
            return bReturn;
        }

		/// <summary>
		/// Copies each entry's check state to the file with the same name, then flags the project
		/// for rebuild and for clearing the controller project, and saves the project file.
		/// Example: entry "a.inc" checked, with no program file of that name, sets the include
		/// file's StoreInController to true.
		/// </summary>
		private bool SaveControllerFiles()
		{
			int i = 0;
            // do-while reads item 0 before testing the count, so an empty list must be kept out
            // here.
            if (chkListControllerFiles.Items.Count > 0)
            {
				do
				{
					bool bFound = false;
					// Items are matched by file name rather than index because the list is sorted
					// and no longer follows project order. Program files are searched first, and
					// include files only when no program file has that name.
					foreach(CProgramFile p in AppMain.Project.ProgramFiles)
					{
                        // The == on String casts is an ordinal, case-sensitive comparison, so
                        // names must match exactly as loaded.
                        if ((String)p.FileName == (String)chkListControllerFiles.Items[i])
						{
							p.StoreInController = chkListControllerFiles.GetItemChecked(i);
							bFound = true;
							break;
						}
					}
					if (!bFound)
					{
						foreach(CIncludeFile inc in AppMain.Project.IncludeFiles)
						{
                            if ((String)inc.FileName == (String)chkListControllerFiles.Items[i])
							{
								inc.StoreInController = chkListControllerFiles.GetItemChecked(i);
								break;
							}
						}
					}
					i++;
                } while (i < chkListControllerFiles.Items.Count);
			}

			// Every apply on this page forces a rebuild and clears the controller project, even if
			// no check box changed. It reports success whatever SaveProjectFile returns.
			AppMain.Project.BuildComplete = false;
			// These flags are set even when no file name matched, so an Apply on this page always
			// leads to a rebuild.
			AppMain.Project.RebuildRequired = true;
			AppMain.Project.ClearControllerProject = true;
			AppMain.Project.SaveProjectFile();
			AppMain.EnableProjectBuild(true);

			return true;
		}
        /// <summary>
        /// Writes the startup form and help file path into the GUI Builder state and calls
        /// UpdateStartupForm. Only when GUI.Changed is false does the return value come from
        /// SaveProjectSettings.
        /// </summary>
        private bool SaveGUIBuilder()
        {
            bool bSaved = true;

            // Index 0 is "None" and stores 0. Any other choice looks the form up by its displayed
            // name, so form names act as keys here.
            if(cmbForms.SelectedIndex == 0)
                AppMain.GUIBuilder.GUI.StartupForm = 0;
            else
                AppMain.GUIBuilder.GUI.StartupForm = AppMain.GUIBuilder.GUI.Forms[cmbForms.Text].FormNumber;
            // The help path is stored exactly as typed or browsed. Nothing here checks that the
            // file exists.
            AppMain.GUIBuilder.GUI.HelpFile = txtHelpFile.Text;
            // Runs after both StartupForm and HelpFile are assigned, so it sees the final values.
            AppMain.GUIBuilder.UpdateStartupForm();
            // SaveProjectSettings is called only when GUI.Changed is false; otherwise bSaved stays
            // true and no save call is made here.
            if (!AppMain.GUIBuilder.GUI.Changed)
            {
                bSaved = AppMain.GUIBuilder.GUI.SaveProjectSettings();
            }
            return bSaved;
        }

		/// <summary>
		/// Copies the working font, title, window state and vision display flag into OprWinSettings
		/// and saves the project file. It reports true no matter what SaveProjectFile returns.
		/// </summary>
		private bool SaveOprWinGeneral()
		{
			AppMain.Project.OprWinSettings.Font.Bold = m_oprFont.Bold;
			AppMain.Project.OprWinSettings.Font.Name = m_oprFont.Name;
			AppMain.Project.OprWinSettings.Font.Size = m_oprFont.Size;
			AppMain.Project.OprWinSettings.Title = txtWindowTitle.Text;
			if(optWinSizeNormal.Checked)
				AppMain.Project.OprWinSettings.WinState = 0;
			else
				AppMain.Project.OprWinSettings.WinState = 1;

			// When Vision Guide is disabled, this box was never loaded, and its current state is
			// still written here.
			AppMain.Project.OprWinSettings.DisplayVision = chkOprVisionDisplay.Checked;

			// Saves the whole project file, including any other project fields changed since the
			// last save.
			AppMain.Project.SaveProjectFile();

			return true;
		}

		/// <summary>
		/// Saves only the three editable text fields and always reports success to btnApply_Click.
		/// </summary>
		private bool SaveProjectGeneral()
		{
			// Text is stored unvalidated, and an empty version string is accepted.
			AppMain.Project.Version = txtVersion.Text;
			AppMain.Project.Description = txtDescription.Text;
			AppMain.Project.Notes = txtNotes.Text;
			AppMain.Project.SaveProjectFile();

			return true;
		}

		/// <summary>
		/// Walks the cameras in the same order as LoadNetworkCameraGrid, pairing the j-th network
		/// camera with grid row j. Example: if cameras 2 and 3 are networked, row 0 updates camera
		/// 2 and row 1 updates camera 3. A camera's project number is assigned only when it differs
		/// from the stored one.
		/// </summary>
		private bool SaveVision()
		{
			int i,n;
			int j;
			bool bChanged = false;
			j = 0;
            // Cameras is indexed from 1 to Count inclusive, the same as in the loader.
            for (i=1;i<=AppMain.VisionGuide.Cameras.Count;i++)
            {
				if(AppMain.VisionGuide.Cameras[i].IsNetworkCamera)
				{
					// Row j must be the j-th network camera. This holds only while the rows keep
					// the order LoadNetworkCameraGrid gave them and the camera list has not
					// changed since. Int32.Parse throws FormatException if the cell text is not an
					// integer.
					n = Int32.Parse(dgNetworkCameras.Rows[j].Cells[2].Text);

					// bChanged records whether any camera got a new project number, which decides
					// whether the close and rebuild steps below run.
					if(AppMain.VisionGuide.Cameras[i].NetworkCamera.ProjectNumber != n)
					{
						bChanged = true;
						AppMain.VisionGuide.Cameras[i].NetworkCamera.ProjectNumber = n;
					}
					j++;
				}
            }
			// A changed project number closes Vision Guide and the run window and marks the vision
			// file for sending and the project for rebuild. The project file is saved whether or
			// not anything changed.
			if(bChanged)
			{
				// Vision Guide is closed with false and the run window is closed before the flags
				// below are set.
				AppMain.VisionGuide.Close(false);
				AppMain.RunWindow.Close();
				AppMain.Project.NetworkCamerasUpdated = false;
				AppMain.Project.SendVisFileToController = true;
				AppMain.Project.BuildComplete = false;
				AppMain.Project.RebuildRequired = true;
				AppMain.EnableProjectBuild(true);
			}

            // Always returns true, so Apply clears the change flags once this method finishes.
            AppMain.Project.SaveProjectFile();
			return true;
        }

		/// <summary>
		/// Used at load, after restore and after the font dialog, so the label always describes the
		/// working font in m_oprFont.
		/// </summary>
		private void UpdateFontLabel(CMyFont font, Label lbl)
		{
  			// The size is held as a Single before formatting, so whole sizes show without
  			// decimals, for example "Courier New, 10 pt".
  			System.Single size= font.Size;
			// size.ToString uses the current culture, so 10.5 shows as "10.5 pt" in English and
			// "10,5 pt" under French or German culture settings.
			lbl.Text = font.Name + ", " + size.ToString() + " pt";
		}
		//+-----------------------------------------------------------------------------------
		//	Event functions
		//+-----------------------------------------------------------------------------------

		private void frmProjectProps_Load(object sender, System.EventArgs e)
		{
			// While m_loading is true, DataChanged ignores the change events raised by filling the
			// controls.
			m_loading = true;

			// Escape is routed to btnClose. Closing still passes through
			// frmProjectProps_FormClosing, which blocks while there are unapplied edits.
			this.CancelButton = btnClose;
			// The start position is kept manual because AppMain.CenterOnMainForm places the form
			// at the end of the load.
			this.StartPosition = FormStartPosition.Manual;

			// Captions are loaded before the per-language layout changes below, so those changes
			// size controls around the translated text.
			CCaptions.LoadCaptions(this.Controls);
			// The title comes from the caption table, replacing the designer text.
			this.Text = CCaptions.GetCaption(535);

            // Inherit makes these text boxes follow the form's input method mode.
            txtWindowTitle.ImeMode = System.Windows.Forms.ImeMode.Inherit;
            txtDescription.ImeMode = System.Windows.Forms.ImeMode.Inherit;
            txtNotes.ImeMode = System.Windows.Forms.ImeMode.Inherit;
            txtHelpFile.ImeMode = System.Windows.Forms.ImeMode.Inherit;

            // Language-specific layout changes are fixed pixel values applied before the pages
            // load. Languages without a case keep the designer layout.
            switch (ecCore.LangID)
            {
                // English captions with a French default language still get the French robot
                // manager tree sizing: item height 17 and tree height 226.
                case CCaptions.CAPTION_ENGLISH:
                    if(AppMain.Preferences.Language.DefaultLangID == CCaptions.CAPTION_FRENCH)
                    {
                        treeRobotMgr.ItemHeight = 17;
                        treeRobotMgr.Height = 226;
                    }
                    break;
                // Example: btnClose moves from 516 to 526 and the form grows by 10, so the
                // button's right edge stays the same distance from the form edge.
                case CCaptions.CAPTION_FRENCH:
                    txtWindowTitle.Left = 120;
                    txtWindowTitle.Width = 170;
                    optWinSizeNormal.Left = 120;
                    optWinSizeMax.Left = 196;
                    // The form, tree, tab control and buttons all shift by the same 10, which
                    // keeps the right-hand buttons inside the widened form.
                    this.Width = this.Width + 10;
                    treeProps.Width = treeProps.Width + 10;
                    tabProps.Left = tabProps.Left + 10;
                    btnClose.Left = btnClose.Left + 10;
                    btnApply.Left = btnApply.Left + 10;
                    btnRestore.Left = btnRestore.Left + 10;
                    chkListIOMonitorTabs.Height = 66;
                    treeRobotMgr.ItemHeight = 17;
                    treeRobotMgr.Height = 226;
                    chkPauseContinue.Left = chkPauseContinue.Left - 4;
                    chkRobotManager.Left = chkRobotManager.Left - 4;
                    chkSimulator.Left = chkSimulator.Left - 4;
                    chkSystemHistory.Left = 164;
                    chkSystemHistory.Width = chkSystemHistory.Width + 18;
                    chkIOMonitor.Left = 164;
                    
                    cmbCompilerVersion.Left = cmbCompilerVersion.Left + 26;
                    cmbForms.Left = cmbForms.Left + 30;
                    break;
                case CCaptions.CAPTION_GERMAN:
                    // German widens text fields and moves them to x = 96 or 100, so the longer
                    // labels to their left fit.
                    chkGlobalsDeclared.AutoSize = false;
                    chkGlobalsDeclared.Width = 200;
                    // AutoSize is turned off so the fixed size holds, and the height is doubled
                    // (<< 1) so the longer caption wraps onto two lines.
                    chkGlobalsDeclared.Height = chkGlobalsDeclared.Height << 1;
                    lblName.Left = 96;
                    lblCreated.Left = 96;
                    lblLastMod.Left = 96;
 
                    txtVersion.Left = 100;
                    txtDescription.Left = 100;
                    txtDescription.Width = 216;
                    txtNotes.Left = 100; 
                    txtNotes.Width = 216;
                    lblSourceFiles.Top = 48;
                    lblSourceFiles.Height = 26;
                    // The form grows by 42 and the tab control and buttons move right by 22. The
                    // buttons also widen by 20, so their right edges move 22 + 20 = 42, matching
                    // the wider form.
                    this.Width = this.Width + 42;
                    treeProps.Width = treeProps.Width + 22;
                    tabProps.Left = tabProps.Left + 22;
                    btnClose.Left = btnClose.Left + 22;
                    btnApply.Left = btnApply.Left + 22;
                    btnRestore.Left = btnRestore.Left + 22;
                    btnClose.Width = btnClose.Width + 20;
                    btnApply.Width = btnApply.Width + 20;
                    btnRestore.Width = btnRestore.Width + 20;

                    dgOperatorPrograms.Left = 10;
                    dgOperatorPrograms.Width = 274;

                    // The compiler version combo grows from 80 to 100 pixels wide for German.
                    cmbCompilerVersion.Width = cmbCompilerVersion.Width + 20;
                    break;
                // Example: lblCompilerVersion moves from 71 to 53 and cmbCompilerVersion from 165
                // to 183.
                case CCaptions.CAPTION_SWEDISH:
                    lblCompilerVersion.Left = lblCompilerVersion.Left-18;
                    cmbCompilerVersion.Left = cmbCompilerVersion.Left + 18;

                    // Both check boxes line up with the label's new left edge, 53 in the example
                    // above.
                    chkStrictCompile.Left = lblCompilerVersion.Left;
                    chkGlobalsDeclared.Left = lblCompilerVersion.Left;
                    chkGlobalsDeclared.AutoSize = false;
                    chkGlobalsDeclared.Width = 250;
                    chkGlobalsDeclared.Height = chkGlobalsDeclared.Height << 1;
                    lblName.Left = 88;
                    lblCreated.Left = 88;
                    lblLastMod.Left = 128;
                    txtVersion.Left = 88;
                    txtDescription.Left = 88;
                    txtDescription.Width = 224;
                    txtNotes.Left = 88;
                    txtNotes.Width = 224;
                    txtWindowTitle.Left = 134;
                    txtWindowTitle.Width = 164;
                    optWinSizeNormal.Left = 134;
                    optWinSizeMax.Left = 210;
                    lblOprFont.Left = 134;
                    // Same pattern as above: the form widens by 28 and everything to the right of
                    // the tree moves by 28.
                    this.Width = this.Width + 28;
                    treeProps.Width = treeProps.Width + 28;
                    tabProps.Left = tabProps.Left + 28;
                    btnClose.Left = btnClose.Left + 28;
                    btnApply.Left = btnApply.Left + 28;
                    btnRestore.Left = btnRestore.Left + 28;
                    lblRobotMgrPages.Left = 12;
                    lblStartupForm.AutoSize = false;
                    lblStartupForm.Width = 80;
                    lblStartupForm.Height = 32;
                    lblStartupForm.Top = 52;
                    break;
                // Korean and Czech only move the General page fields, the robot manager tree and
                // the Maximized option.
                case CCaptions.CAPTION_KOREAN:
                    lblName.Left = 98;
                    lblCreated.Left = 98;
                    lblLastMod.Left = 98;
                    txtVersion.Left = 102;
                    txtDescription.Left = 102;
                    txtDescription.Width = 214;
                    txtNotes.Left = 102;
                    txtNotes.Width = 214;
                    treeRobotMgr.ItemHeight = 17;
                    treeRobotMgr.Height = 226;
                    optWinSizeMax.Left = 184;
                    break;
                // Czech matches Korean except for the x offsets: 92 for the labels and 96 for the
                // text boxes.
                case CCaptions.CAPTION_CZECH:
                    lblName.Left = 92;
                    lblCreated.Left = 92;
                    lblLastMod.Left = 92;
                    txtVersion.Left = 96;
                    txtDescription.Left = 96;
                    txtDescription.Width = 220;
                    txtNotes.Left = 96;
                    txtNotes.Width = 220;
                    treeRobotMgr.ItemHeight = 17;
                    treeRobotMgr.Height = 226;
                    optWinSizeMax.Left = 184;
                    break;
            }
            // Every page is loaded up front, whether or not its tab is visible, so Apply and
            // Restore on any page work on data that is already loaded.
            LoadControllerFiles();
			LoadProjectGeneral();
            LoadCompilerSettings();
            // m_oprFont must exist before LoadOprWinGeneral, which writes into it.
            m_oprFont = new CMyFont();
			// m_oprFont is created just above, which LoadOprWinGeneral needs because it writes
			// into the existing object.
			LoadOprWinGeneral();
			LoadOprWinControls();
			LoadRobotMgr();
			LoadIOMonitor();
			// The Vision grid is built only when Vision Guide is enabled, and its tree node in
			// InitTree follows the same test.
			LoadVision();
            LoadGUIBuilder();
            LoadEncryptedFiles();
            // Without the simulator, the Configure Video check box takes the simulator's place so
            // no gap is left.
            if (!AppMain.Simulator.Enabled)
            {
                // The Configure Video box takes the simulator box's position, (24, 68) in the
                // designer layout, and the simulator box is hidden.
                System.Drawing.Point p = chkSimulator.Location;
                chkConfigVideo.Location = p;
                chkSimulator.Visible = false;
            }
			// The tree is built after all pages are loaded, and Vision and GUI Builder nodes
			// appear only when those features are enabled.
			InitTree();
			// Both buttons start disabled so an untouched dialog offers nothing to apply or
			// restore.
			btnApply.Enabled = false;
			btnRestore.Enabled = false;
			Utils.MyPerformScaling(this);
			AppMain.CenterOnMainForm(this);
			// Both flags are reset last, after scaling and centering, so nothing done during load
			// counts as an edit.
			m_loading = false;
			m_dataChanged = false;
		}

		/// <summary>
		/// Runs only if treeProps_BeforeSelect did not cancel the selection, so the page switch
		/// happens only when there are no unapplied edits.
		/// </summary>
		private void treeProps_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Parent nodes have no page of their own; the operator settings and window parents
			// open the operator window general page instead.
			string key = (string)e.Node.Name;
			if(key == "Project")
				key = "ProjectGeneral";
			else if ((key == "OprWin") || (key == "OprSettings"))
				key = "OprWinGeneral";
			// The key must match a tab Key set in InitializeComponent, and every node added by
			// InitTree does, after the remapping above.
			tabProps.SelectedTab = tabProps.Tabs[key];
		}

		/// <summary>
		/// Saves only the page that is showing, picked by tab index. Afterwards the Apply and
		/// Restore buttons and m_dataChanged are set from the save result.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			bool bSaved = false;

			// On a read-only project the current page is reloaded from the project rather than
			// saved.
			if(AppMain.Project.ReadOnly)
			{
				// The message comes from caption 1950. The page is then reloaded, which throws
				// away the edits.
				Utils.MsgBox(CCaptions.GetCaption(1950));
				// btnRestore_Click reads only the selected tab, so null event arguments are
				// enough. It also clears the change flags.
				btnRestore_Click(this, null);
			}
			else
			{
				// The case numbers are tab positions in the order passed to Tabs.AddRange, not
				// tree order: 0 ProjectGeneral, 1 ControllerFiles, 2 Compiler, 3 OprWinGeneral, 4
				// OprWinControls, 5 OprRobotMgr, 6 OprIOMonitor, 7 Vision, 8 GUIBuilder, 9
				// ProtectedFiles. The Help and Restore switches use the same numbering, so
				// reordering the tabs means updating all three.
				switch(tabProps.SelectedTab.Index)
				{                    
					case 0:
						bSaved = SaveProjectGeneral();
						break;
					case 1:
                        bSaved = SaveControllerFiles();
						break;
					case 2:
                        bSaved = SaveCompilerSettings();
						break;
					case 3:
						bSaved = SaveOprWinGeneral();
						break;
					case 4:
						bSaved = SaveOprWinControls();
						break;
					case 5:
						bSaved = SaveRobotMgr();
						break;
					case 6:
						bSaved = SaveIOMonitor();
						break;
					case 7:
						bSaved = SaveVision();
						break;
                    case 8:
                        bSaved = SaveGUIBuilder();
                        break;

				}

				// A save that returns false leaves Apply and Restore enabled and m_dataChanged
				// set, so leaving the page stays blocked.
				btnApply.Enabled = !bSaved;
				btnRestore.Enabled = !bSaved;
				m_dataChanged = !bSaved;
			}
		}

		private void tabProps_ActiveTabChanged(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangedEventArgs e)
		{

		}

		/// <summary>
		/// Shared by every editable control, and by the grid, tree and list handlers. It ignores
		/// sender and e, so callers may pass null.
		/// </summary>
		private void DataChanged(object sender, System.EventArgs e)
		{
			if(!m_loading)
			{
				btnApply.Enabled = true;
				btnRestore.Enabled = true;
				m_dataChanged = true;
			}
		}

		/// <summary>
		/// Each cell edit counts as a change, including toggling the Enabled check box.
		/// </summary>
		private void dgOperatorPrograms_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			// Grid edits go through the same change handler as the other controls.
			DataChanged(sender, null);
		}

		/// <summary>
		/// Opens the font dialog with the working font and copies any new choice into m_oprFont and
		/// the label. Example: changing Courier New 10 pt to 12 pt sets Size to 12 and the label to
		/// "Courier New, 12 pt".
		/// </summary>
		private void btnOprFont_Click(object sender, System.EventArgs e)
		{
			// A copy is edited so that m_oprFont is touched only when the dialog result differs
			// from it.
			CMyFont font = new CMyFont();
			font.Bold = m_oprFont.Bold;
			font.Name = m_oprFont.Name;
			font.Size = m_oprFont.Size;

			// Only fixed-pitch fonts from 9 to 24 points can be chosen.
			fontDlg.FixedPitchOnly = true;
			fontDlg.FontMustExist = true;
			fontDlg.ShowEffects = false;
			fontDlg.AllowVerticalFonts = false;
			fontDlg.AllowSimulations = false;
			fontDlg.AllowScriptChange = false;
			string name = font.Name;
			// The dialog is preset with the current font. When it is cancelled its Font keeps that
			// preset, the comparison below finds no difference and nothing changes.
			fontDlg.Font = new System.Drawing.Font(name, (float)font.Size, font.Bold ? FontStyle.Bold : FontStyle.Regular);
			fontDlg.MinSize = 9;
			fontDlg.MaxSize = 24;
			fontDlg.ShowDialog();
			// All three of name, size and bold are compared, so a change to any one of them is
			// taken.
			if(name != fontDlg.Font.Name || (double)font.Size != (double)fontDlg.Font.Size || font.Bold != fontDlg.Font.Bold)
			{
				font.Name = fontDlg.Font.Name;
				font.Size = fontDlg.Font.Size;
				font.Bold = fontDlg.Font.Bold;
				m_oprFont.Bold = font.Bold;
				m_oprFont.Name = font.Name;
				m_oprFont.Size = font.Size;
				UpdateFontLabel(font, lblOprFont);
				btnApply.Enabled = true;
				btnRestore.Enabled = true;
			}
		}

		/// <summary>
		/// Runs when the title bar help button is pressed. It hands the help topic choice to
		/// frmProjectProps_HelpRequested.
		/// </summary>
		private void frmProjectProps_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling stops the default help-cursor mode; help for the current page is shown
			// directly instead.
			e.Cancel = true;
			frmProjectProps_HelpRequested(sender, null);
		}
		/// <summary>
		/// hlpevent may be null when called from the help button, so it is not read here.
		/// </summary>
		private void frmProjectProps_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Tab 9, Protected Files, has no case below and keeps this initial help ID.
			EHelpID nId = EHelpID.SetupCtrlrRS232;
			switch(tabProps.SelectedTab.Index)
			{
				case 0:
					nId = EHelpID.ProjectPropsGeneral;
					break;
				case 1:
					nId = EHelpID.ProjectPropsControllerFiles;
					break;
				case 2:
					nId = EHelpID.ProjectPropsCompiler;
					break;
				case 3:
					nId = EHelpID.ProjectPropsOprWinGeneral;
					break;
				case 4:
					nId = EHelpID.ProjectPropsOprWinControls;
					break;
				case 5:
					nId = EHelpID.ProjectPropsRobotMgr;
					break;
				case 6:
					nId = EHelpID.ProjectPropsIOMonitor;
					break;
				case 7:
					nId = EHelpID.ProjectPropsVision;
					break;
                case 8:
                    nId = EHelpID.ProjectPropsGUIBuilder;
                    break;
			}
			// The ID picked for the current tab is passed to AppMain.ShowHelp.
			AppMain.ShowHelp(nId);
		}

        /// <summary>
        /// Reloads the showing page from the project through that page's Load method. Vision uses
        /// RestoreVision, and the protected-files page reloads its two lists.
        /// </summary>
        private void btnRestore_Click(object sender, System.EventArgs e)
        {
            // Uses the same tab-index numbering as btnApply_Click, including case 9, which only
            // reloads the encryption lists.
            switch (tabProps.SelectedTab.Index)
            {
                case 0:
                    LoadProjectGeneral();
                    break;
                case 1:
                    LoadControllerFiles();
                    break;
                case 2:
                    LoadCompilerSettings();
                    break;
                case 3:
                    LoadOprWinGeneral();
                    break;
                case 4:
                    LoadOprWinControls();
                    break;
                case 5:
                    LoadRobotMgr();
                    break;
                case 6:
                    LoadIOMonitor();
                    break;
                case 7:
                    RestoreVision();
                    break;
                case 8:
                    LoadGUIBuilder();
                    break;
                case 9:
                    LoadEncryptedFiles();
                    break;
            }

			// Reloading a page raises change events while m_loading is false, which sets these
			// flags. Resetting them after the switch undoes that, so a restore never leaves the
			// page looking edited.
			btnApply.Enabled = false;
			btnRestore.Enabled = false;
			m_dataChanged = false;
		}

		/// <summary>
		/// Returning with e.Cancel set keeps the current tab until the user applies or restores.
		/// </summary>
		private void tabProps_ActiveTabChanging(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventArgs e)
		{
			if(IsApplyRestoreNeeded())
				e.Cancel = true;
		}

		/// <summary>
		/// Blocks closing by any path, including Escape through btnClose, while edits are
		/// unapplied.
		/// </summary>
		private void frmProjectProps_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if(IsApplyRestoreNeeded())
				e.Cancel = true;
		}

		/// <summary>
		/// Cancelling here also stops treeProps_AfterSelect, so the tree highlight and the shown
		/// page stay in step.
		/// </summary>
		private void treeProps_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if(IsApplyRestoreNeeded())
				e.Cancel = true;
		}

		/// <summary>
		/// ItemCheck fires before the check state changes, but only the fact of a change is
		/// recorded, so the timing does not matter.
		/// </summary>
		private void chkListControllerFiles_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if(!m_loading)
				DataChanged(sender, null);
		}

		private void chkListRobotMgrTabs_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if(!m_loading)
				DataChanged(sender, null);
		}

		/// <summary>
		/// DataChanged ignores this while loading, so rebuilding the tree does not mark the page as
		/// edited.
		/// </summary>
		private void treeRobotMgr_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Checking a page node or an option node both count as an edit, and this passes this
			// as sender, which DataChanged ignores.
			DataChanged(this, null);
		}

		/// <summary>
		/// Shown fires after Load, once the form is visible, so the focus call takes effect.
		/// </summary>
		private void frmProjectProps_Shown(object sender, System.EventArgs e)
		{
			// The General page is first, so focus starts in its version box.
			txtVersion.Focus();
		}

		/// <summary>
		/// A project number picked from the dropdown counts as an edit, and SaveVision reads it on
		/// Apply.
		/// </summary>
		private void dgNetworkCameras_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			DataChanged(sender, null);
		}
		#region GUI Builder

		/// <summary>
		/// Fills the help file box from a file dialog, which in turn raises DataChanged through
		/// TextChanged.
		/// </summary>
		private void btnBrowseForHelpFile_Click(object sender, EventArgs e)
		{
			CMyOpenFileDialog OpenFileDialog = new CMyOpenFileDialog();
			// The filter pairs a .chm entry with an all-files entry, and the first is the default.
			OpenFileDialog.Filter = CCaptions.GetCaption(3281) + " (*.chm)|*.chm|" + CCaptions.GetCaption(3228) + " (*.*)|*.*";
			// This is the default starting folder when no existing help file is named.
			OpenFileDialog.InitialDirectory = ecCore.AppDriveAndPath + "Projects";
			// When the current text names an existing file, browsing starts in its folder. The
			// FileInfo constructor throws ArgumentException on a path with invalid characters.
			if(!String.IsNullOrEmpty(txtHelpFile.Text))
			{
				// FileInfo accepts a relative path and resolves it against the current directory.
				FileInfo fi = new FileInfo(txtHelpFile.Text);
				if(fi.Exists)
				{
					OpenFileDialog.InitialDirectory = fi.DirectoryName;
				}
			}
			OpenFileDialog.Title = CCaptions.GetCaption(3282);
			// Only OK changes the text box, so cancelling leaves the current path unchanged.
			if (OpenFileDialog.ShowDialog() == DialogResult.OK)
			{
				txtHelpFile.Text = OpenFileDialog.FileName;
			}
		}
		#endregion

		#region encryption page
        private void btnProtectionPassword_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Encrypts each selected normal file with one confirmed password. Each success closes the
        /// file's editor or feature window, marks it encrypted and saves the project. Each failure
        /// shows a message naming the path. The lists refresh only once, at the end.
        /// </summary>
        private void btnEncrypt_Click(object sender, EventArgs e)
        {
            CSourceEditor f = null;
            int i;
            string path = null;
            string name = null;

            // The project is saved first, so the files encrypted are the saved versions.
            if (AppMain.Project.Save(false))
            {
                // Any answer other than No goes ahead.
                if (Utils.AskYesNo(CCaptions.GetCaption(3608)) != DialogResult.No)
                {
                    // password is filled by the confirmation dialog through ref.
                    string password = null;

                    // Only Cancel stops the process. Any other result goes on with the password
                    // entered.
                    if (frmGetConfirmedPassword.GetConfirmedPassword(CCaptions.GetCaption(3609), CCaptions.GetCaption(3604), CCaptions.GetCaption(3610), 
                        CCaptions.GetCaption(3611), ref password) != DialogResult.Cancel)
                    {
                        // A single CWBCommon instance handles every selected file in this pass.
                        CWBCommon wb = new CWBCommon();

                        // SelectedItems stays unchanged during the loop, because
                        // LoadEncryptedFiles runs only after the loop ends.
                        for (i = 0; i < lstNormalFiles.SelectedItems.Count; i++)
                        {
                            SListItem item = (SListItem)lstNormalFiles.SelectedItems[i];
                            switch (item.Value)
                            {
                                case CEncryptableFile.PROGRAM_FILE:
                                    name = item.Text;
                                    // The file object is found by its displayed name, the same
                                    // name LoadEncryptedFiles stored in the SListItem.
                                    foreach (CProgramFile p in AppMain.Project.ProgramFiles)
                                    {
                                        if ((String)p.FileName == name)
                                        {
                                            f = p;
                                            break;
                                        }
                                    }
                                    // f and path keep their values from earlier loop passes, and
                                    // are overwritten only when a case assigns them.
                                    path = f.Path;
                                    break;
                                case CEncryptableFile.INCLUDE_FILE:
                                    name = item.Text;
                                    foreach (CIncludeFile incf in AppMain.Project.IncludeFiles)
                                    {
                                        if ((String)incf.FileName == name)
                                        {
                                            f = incf;
                                            break;
                                        }
                                    }
                                    path = f.Path;
                                    break;
                                case CEncryptableFile.SYSTEM_FILE:
                                    break;
                                case CEncryptableFile.OUTPUT_FILE:
                                    break;
                                case CEncryptableFile.VISION_FILE:
                                    break;
                                case CEncryptableFile.VISION_GUIDE_FILE:
                                    // An empty Vision Guide or GUI Builder file is created when
                                    // none exists, so there is always a file to encrypt.
                                    path = AppMain.Project.ProjectDir + AppMain.Project.Name + ".vis";
                                    // ProjectDir is joined to the name by plain concatenation, so
                                    // it must end with a directory separator.
                                    if (!File.Exists(path))
                                        ecCore.CreateEmptyCommonWBFile(path);
                                    break;
                                case CEncryptableFile.GUI_BUILDER:
                                    path = AppMain.Project.ProjectDir + AppMain.Project.Name + ".gui";
                                    if (!File.Exists(path))
                                        ecCore.CreateEmptyCommonWBFile(path);
                                    break;
                                default:
                                    break;
                            }
                            // A return of 0 means success. On success the open editor or window is
                            // closed and the encrypted flag is set, so later opens see the
                            // encrypted file.
                            if (wb.EncryptFile(path, password) == 0)
                            {
                                switch (item.Value)
                                {
                                    case CEncryptableFile.PROGRAM_FILE:
                                        // The source editor is closed before the file is marked
                                        // encrypted, and the password is kept on the file object.
                                        f.Close();
                                        f.IsEncrypted = true;
                                        f.EncryptionPassword = password;
                                        break;
                                    case CEncryptableFile.INCLUDE_FILE:
                                        f.Close();
                                        f.IsEncrypted = true;
                                        f.EncryptionPassword = password;
                                        break;
                                    case CEncryptableFile.SYSTEM_FILE:
                                        break;
                                    case CEncryptableFile.OUTPUT_FILE:
                                        break;
                                    case CEncryptableFile.VISION_FILE:
                                        break;
                                    case CEncryptableFile.VISION_GUIDE_FILE:
                                        AppMain.VisionGuide.Close(false);
                                        AppMain.VisionGuide.IsEncrypted = true;
                                        break;
                                    case CEncryptableFile.GUI_BUILDER:
                                        AppMain.GUIBuilder.Close();
                                        AppMain.GUIBuilder.IsEncrypted = true;
                                        break;
                                    default:
                                        break;
                                }
                                // A successful encryption clears the project's default password
                                // and forces a rebuild.
                                AppMain.Project.DefaultEncryptionPassword = "";
                                AppMain.Project.BuildComplete = false;
                                AppMain.Project.RebuildRequired = true;
                                AppMain.EnableProjectBuild(true);
                                AppMain.Project.SaveProjectFile();
                            }
                            else
                            {
                                // Caption 3617 is used as a format string with the failing path
                                // filled in.
                                Utils.MsgBox(String.Format(CCaptions.GetCaption(3617), path));
                            }
                        }
                        // The lists and project explorer are refreshed once after all selected
                        // files are processed.
                        LoadEncryptedFiles();
                        AppMain.MainForm.UpdateProjectExplorer();
                    }
                }
            }
        }

        /// <summary>
        /// Asks for one password, then decrypts each selected encrypted file in turn. A failure
        /// lets the user retry with another password or cancel. Files that succeed are marked
        /// unencrypted, and the lists, project explorer and build state are refreshed once at the
        /// end.
        /// </summary>
        private void btnDecrypt_Click(object sender, EventArgs e)
        {
            CSourceEditor f = null;
            int i;
            string path = null;
            string name = null;
            string prompt = null;
            int item;
            // One CWBCommon instance is reused for every decrypt attempt in this call.
            CWBCommon wb = new CWBCommon();
            string password = null;
            bool bCancelled = false;
            
            // One password is tried on every selected file. A password re-entered after a failure
            // is kept for the files that follow.
            if (frmGetPassword.GetPassword(CCaptions.GetCaption(3603), CCaptions.GetCaption(3604), ref password) != DialogResult.Cancel)
            {
                // As with encryption, the selection stays stable during the loop because the lists
                // reload only after it.
                for (i = 0; i < lstEncryptedFiles.SelectedItems.Count; i++)
                {
                    SListItem sli = (SListItem)lstEncryptedFiles.SelectedItems[i];
                    item = sli.Value;
                    switch (item)
                    {
                        case CEncryptableFile.PROGRAM_FILE:
                            name = sli.Text;
                            foreach (CProgramFile p in AppMain.Project.ProgramFiles)
                            {
                                if ((String)p.FileName == name)
                                {
                                    f = p;
                                    break;
                                }
                            }
                            // The prompt names the file, so a retry after a failure tells the user
                            // which file needs its password.
                            path = f.Path;
                            prompt = String.Format(CCaptions.GetCaption(3605), f.FileName);
                            break;
                        case CEncryptableFile.INCLUDE_FILE:
                            name = sli.Text;
                            foreach (CIncludeFile incf in AppMain.Project.IncludeFiles)
                            {
                                if ((String)incf.FileName == name)
                                {
                                    f = incf;
                                    break;
                                }
                            }
                            path = f.Path;
                            prompt = String.Format(CCaptions.GetCaption(3605), f.FileName);
                            break;
                        case CEncryptableFile.SYSTEM_FILE:
                            break;
                        case CEncryptableFile.OUTPUT_FILE:
                            break;
                        case CEncryptableFile.VISION_FILE:
                            break;
                        case CEncryptableFile.VISION_GUIDE_FILE:
                            // This path uses the same naming as in btnEncrypt_Click: project
                            // directory, project name, then ".vis" or ".gui".
                            path = AppMain.Project.ProjectDir + AppMain.Project.Name + ".vis";
                            prompt = CCaptions.GetCaption(3606);
                            break;
                        case CEncryptableFile.GUI_BUILDER:
                            path = AppMain.Project.ProjectDir + AppMain.Project.Name + ".gui";
                            prompt = CCaptions.GetCaption(3607);
                            break;
                        default:
                            break;
                    }
                    // A failed decryption asks again with a prompt naming that file until it
                    // succeeds or the user cancels.
                    while (wb.DecryptFile(path, password) != 0)
                    {
                        // Caption 936 is shown before each new password request.
                        Utils.MsgBox(CCaptions.GetCaption(936), MessageBoxIcon.Exclamation);
                        if (frmGetPassword.GetPassword(CCaptions.GetCaption(3603), prompt, ref password) == DialogResult.Cancel)
                        {
                            bCancelled = true;
                            break;
                        }
                    }
                    // Cancelling skips the remaining files, but files already decrypted are still
                    // refreshed, flagged for rebuild and saved below.
                    if (bCancelled)
                        break;
                 
                    // Flags are cleared only after DecryptFile returns 0, so a cancelled file
                    // keeps its encrypted state.
                    switch (item)
                    {
                        case CEncryptableFile.PROGRAM_FILE:
                            // Closing the editor first means the next open reads the decrypted
                            // file.
                            f.Close();
                            f.IsEncrypted = false;
                            break;
                        case CEncryptableFile.INCLUDE_FILE:
                            f.Close();
                            f.IsEncrypted = false;
                            break;
                        case CEncryptableFile.SYSTEM_FILE:
                            break;
                        case CEncryptableFile.OUTPUT_FILE:
                            break;
                        case CEncryptableFile.VISION_FILE:
                            break;
                        case CEncryptableFile.VISION_GUIDE_FILE:
                            AppMain.VisionGuide.IsEncrypted = false;
                            break;
                        case CEncryptableFile.GUI_BUILDER:
                            AppMain.GUIBuilder.IsEncrypted = false;
                            break;
                        default:
                            break;
                    }
                }
                // These steps run even after a cancel, so files decrypted before the cancel are
                // recorded and saved.
                LoadEncryptedFiles();
                AppMain.MainForm.UpdateProjectExplorer();
                AppMain.Project.BuildComplete = false;
                AppMain.Project.RebuildRequired = true;
                AppMain.EnableProjectBuild(true);
                AppMain.Project.SaveProjectFile();
            }
        }

        private void lstNormalFiles_Click(object sender, EventArgs e)
        {
           // Encrypt is enabled only while at least one normal file is selected.
           btnEncrypt.Enabled = (lstNormalFiles.SelectedItems.Count > 0);
        }

        private void lstEncryptedFiles_Click(object sender, EventArgs e)
        {
            // Decrypt is enabled only while at least one encrypted file is selected.
            btnDecrypt.Enabled = (lstEncryptedFiles.SelectedItems.Count > 0);
        }
        #endregion

    }
}

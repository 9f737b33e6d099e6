using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinStatusBar;

namespace jalmeTix
{
	public partial class ctlVisionGuide
	{
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		/// <remarks>
		/// Toolbar 0 is the menu bar (File, Vision), toolbar 1 (EToolbarIndex.Edit) holds the vision
		/// tools and toolbar 2 (EToolbarIndex.ShowModel) the model editing tools. The left panel of
		/// splitContainer1 holds the video display with the run, show-model and teach-point groups
		/// below it; the right panel holds the tabs: sequence, object, calibration, jog, robot.
		/// </remarks>
		private void InitializeComponent()
		{
			UltraTab tabSeq, tabObj, tabCal, tabJog, tabRobot;
			UltraToolbar toolbarMenu, toolbarEdit, toolbarShowModel;
			PopupMenuTool mnuFile, mnuVision, mnuFileBar, mnuVisionBar;
			UltraStatusPanel panelMessage, panelCursor;
			string[] editKeys, modelKeys, stateKeys;
			int i;

			this.components = new System.ComponentModel.Container();
			this.panMain = new System.Windows.Forms.Panel();
			this.tbarMgrVision = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._panMain_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panMain_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panMain_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panMain_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.picVision = new jalmeTix.ctlVideoDisplay();
			this.lblPrompt = new beldaNor.ecLabel();
			this.gboxRun = new beldaNor.ecGroupBox();
			this.btnRunSequence = new beldaNor.ecButton();
			this.btnAbort = new beldaNor.ecButton();
			this.btnStep = new beldaNor.ecButton();
			this.lblCycles = new beldaNor.ecLabel();
			this.txtCycles = new beldaNor.ecTextBox();
			this.gboxShowModel = new beldaNor.ecGroupBox();
			this.btnOKShowModel = new beldaNor.ecButton();
			this.btnCancelShowModel = new beldaNor.ecButton();
			this.gboxTeachPoints = new beldaNor.ecGroupBox();
			this.btnTeachPoint = new beldaNor.ecButton();
			this.btnBack = new beldaNor.ecButton();
			this.btnNext = new beldaNor.ecButton();
			this.btnFinish = new beldaNor.ecButton();
			this.btnCancel = new beldaNor.ecButton();
			this.tabVision = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.cmbSeq = new System.Windows.Forms.ComboBox();
			this.dgSeqProps = new AxPropGrid70.AxPropGrid();
			this.dgSeqResults = new AxPropGrid70.AxPropGrid();
			this.panSteps = new System.Windows.Forms.Panel();
			this.dgSteps = new System.Windows.Forms.DataGridView();
			this.dgStepsStep = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgStepsObject = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dgStepsType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnChangeOrder = new beldaNor.ecButton();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.cmbObj = new System.Windows.Forms.ComboBox();
			this.dgObjProps = new AxPropGrid70.AxPropGrid();
			this.dgObjResults = new AxPropGrid70.AxPropGrid();
			this.btnRunObject = new beldaNor.ecButton();
			this.btnTeach = new beldaNor.ecButton();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.cmbCal = new System.Windows.Forms.ComboBox();
			this.dgCalProps = new AxPropGrid70.AxPropGrid();
			this.dgCalResults = new AxPropGrid70.AxPropGrid();
			this.btnTeachPoints = new beldaNor.ecButton();
			this.btnCalibrate = new beldaNor.ecButton();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.gboxJogging = new beldaNor.ecGroupBox();
			this.lblMode = new beldaNor.ecLabel();
			this.cmbJogMode = new beldaNor.ecComboBox();
			this.lblSpeed = new beldaNor.ecLabel();
			this.cmbSpeed = new beldaNor.ecComboBox();
			this.btnJogUp = new beldaNor.ecButton();
			this.btnJogDown = new beldaNor.ecButton();
			this.btnJogLeft = new beldaNor.ecButton();
			this.btnJogRight = new beldaNor.ecButton();
			this.btnJogZPlus = new beldaNor.ecButton();
			this.btnJogZMinus = new beldaNor.ecButton();
			this.btnJogUPlus = new beldaNor.ecButton();
			this.btnJogUMinus = new beldaNor.ecButton();
			this.btnJogVPlus = new beldaNor.ecButton();
			this.btnJogVMinus = new beldaNor.ecButton();
			this.btnJogWPlus = new beldaNor.ecButton();
			this.btnJogWMinus = new beldaNor.ecButton();
			this.gboxJogDist = new beldaNor.ecGroupBox();
			this.optJogDistContinuous = new beldaNor.ecRadioButton();
			this.optJogDistLong = new beldaNor.ecRadioButton();
			this.optJogDistMedium = new beldaNor.ecRadioButton();
			this.optJogDistShort = new beldaNor.ecRadioButton();
			this.lblJogDist1 = new beldaNor.ecLabel();
			this.lblJogDist2 = new beldaNor.ecLabel();
			this.lblJogDist3 = new beldaNor.ecLabel();
			this.lblJogDist4 = new beldaNor.ecLabel();
			this.lblJogDist5 = new beldaNor.ecLabel();
			this.lblJogDist6 = new beldaNor.ecLabel();
			this.txtJogDist1 = new beldaNor.ecTextBox();
			this.txtJogDist2 = new beldaNor.ecTextBox();
			this.txtJogDist3 = new beldaNor.ecTextBox();
			this.txtJogDist4 = new beldaNor.ecTextBox();
			this.txtJogDist5 = new beldaNor.ecTextBox();
			this.txtJogDist6 = new beldaNor.ecTextBox();
			this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.panRobot = new beldaNor.ecPanel();
			this.lblRobot = new beldaNor.ecLabel();
			this.cmbRobot = new beldaNor.ecComboBox();
			this.lblArm = new beldaNor.ecLabel();
			this.cmbArm = new beldaNor.ecComboBox();
			this.lblTool = new beldaNor.ecLabel();
			this.cmbTool = new beldaNor.ecComboBox();
			this.lblLocal = new beldaNor.ecLabel();
			this.cmbLocal = new beldaNor.ecComboBox();
			this.gboxMotors = new beldaNor.ecGroupBox();
			this.btnMotorOn = new beldaNor.ecButton();
			this.btnMotorOff = new beldaNor.ecButton();
			this.gboxPower = new beldaNor.ecGroupBox();
			this.btnPowerLow = new beldaNor.ecButton();
			this.btnPowerHigh = new beldaNor.ecButton();
			this.gboxFreeJoints = new beldaNor.ecGroupBox();
			this.btnFreeAll = new beldaNor.ecButton();
			this.btnLockAll = new beldaNor.ecButton();
			this.btnHome = new beldaNor.ecButton();
			this.btnReset = new beldaNor.ecButton();
			this.btnMcal = new beldaNor.ecButton();
			this.statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.panMain.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbarMgrVision)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabVision)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgSteps)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBar)).BeginInit();
			this.SuspendLayout();
			// 
			// imgList
			// 
			this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imgList.ImageSize = new System.Drawing.Size(16, 16);
			// Jog arrows 0..5 (up, down, left, right, turn cw, turn ccw) and the same six while
			// jogging (6..11); blank placeholders.
			for (i = 0; i < 12; i++)
				this.imgList.Images.Add(new System.Drawing.Bitmap(16, 16));
			// 
			// tbarMgrVision
			// 
			this.tbarMgrVision.DesignerFlags = 1;
			this.tbarMgrVision.DockWithinContainer = this.panMain;
			this.tbarMgrVision.ShowQuickCustomizeButton = false;
			this.tbarMgrVision.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			mnuFile = new PopupMenuTool("mnuFile");
			mnuFile.SharedProps.Caption = "&File";
			mnuFile.Tools.AddRange(new ToolBase[] { new ButtonTool("mnuFileSave"), new ButtonTool("mnuFileRestore"), new ButtonTool("mnuFileExit") });
			mnuVision = new PopupMenuTool("mnuVision");
			mnuVision.SharedProps.Caption = "&Vision";
			mnuVision.Tools.AddRange(new ToolBase[] { new ButtonTool("NewSequence"), new ButtonTool("DeleteSequence"), new ButtonTool("NewCal"), new ButtonTool("DeleteCal") });
			editKeys = new string[] { "NewSequence", "DeleteSequence", "NewCorrelation", "NewGeometric", "NewBlob", "NewEdge", "NewPolar",
				"NewImageOp", "NewPoint", "NewLine", "NewFrame", "NewCodeReader", "NewOCR", "NewColorMatch", "NewLineFinder",
				"NewLineInspector", "NewArcFinder", "NewArcInspector", "NewDefectFinder", "DeleteObject", "NewCal", "DeleteCal",
				"ForceLabelsOff", "ForceGraphicsOn", "ShowCurrObject", "Histogram", "Statistics", "Freeze", "Color", "Zoom" };
			modelKeys = new string[] { "Pointer", "Brush", "BrushSize", "Erase", "EraseAll", "Rectangle", "Ellipse", "lblZoomModel", "ZoomModel" };
			stateKeys = new string[] { "ForceLabelsOff", "ForceGraphicsOn", "ShowCurrObject", "Freeze", "Color", "Pointer", "Brush", "Erase", "Rectangle", "Ellipse" };
			this.tbarMgrVision.Tools.AddRange(new ToolBase[] { mnuFile, mnuVision, new ButtonTool("mnuFileSave"), new ButtonTool("mnuFileRestore"), new ButtonTool("mnuFileExit") });
			this.tbarMgrVision.Tools["mnuFileSave"].SharedProps.Caption = "&Save";
			this.tbarMgrVision.Tools["mnuFileRestore"].SharedProps.Caption = "&Restore";
			this.tbarMgrVision.Tools["mnuFileExit"].SharedProps.Caption = "E&xit";
			foreach (string key in editKeys)
			{
				ToolBase tool;
				if (key == "Zoom")
					tool = new ComboBoxTool(key);
				else if (System.Array.IndexOf(stateKeys, key) >= 0)
					tool = new StateButtonTool(key);
				else
					tool = new ButtonTool(key);
				tool.SharedProps.Caption = key;
				this.tbarMgrVision.Tools.Add(tool);
			}
			foreach (string key in modelKeys)
			{
				ToolBase tool;
				if (key == "ZoomModel")
					tool = new ComboBoxTool(key);
				else if (key == "BrushSize")
					tool = new ControlContainerTool(key);
				else if (key == "lblZoomModel")
					tool = new LabelTool(key);
				else if (System.Array.IndexOf(stateKeys, key) >= 0)
					tool = new StateButtonTool(key);
				else
					tool = new ButtonTool(key);
				tool.SharedProps.Caption = key;
				this.tbarMgrVision.Tools.Add(tool);
			}
			toolbarMenu = new UltraToolbar("mnuVisionBar");
			toolbarMenu.DockedColumn = 0;
			toolbarMenu.DockedRow = 0;
			toolbarMenu.IsMainMenuBar = true;
			mnuFileBar = new PopupMenuTool("mnuFile");
			mnuVisionBar = new PopupMenuTool("mnuVision");
			toolbarMenu.Tools.AddRange(new ToolBase[] { mnuFileBar, mnuVisionBar });
			toolbarMenu.Text = "Menu";
			toolbarEdit = new UltraToolbar("tbarEdit");
			toolbarEdit.DockedColumn = 0;
			toolbarEdit.DockedRow = 1;
			toolbarEdit.Text = "Edit";
			toolbarShowModel = new UltraToolbar("tbarShowModel");
			toolbarShowModel.DockedColumn = 0;
			toolbarShowModel.DockedRow = 2;
			toolbarShowModel.Text = "ShowModel";
			toolbarShowModel.Visible = false;
			this.tbarMgrVision.Toolbars.AddRange(new UltraToolbar[] { toolbarMenu, toolbarEdit, toolbarShowModel });
			foreach (string key in editKeys)
				toolbarEdit.Tools.AddTool(key);
			foreach (string key in modelKeys)
				toolbarShowModel.Tools.AddTool(key);
			this.tbarMgrVision.AfterToolCloseup += new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(this.tbarMgrVision_AfterToolCloseup);
			this.tbarMgrVision.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.tbarMgrVision_ToolClick);
			this.tbarMgrVision.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.tbarMgrVision_ToolValueChanged);
			// 
			// _panMain_Toolbars_Dock_Area_Left
			// 
			this._panMain_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._panMain_Toolbars_Dock_Area_Left.Name = "_panMain_Toolbars_Dock_Area_Left";
			this._panMain_Toolbars_Dock_Area_Left.ToolbarsManager = this.tbarMgrVision;
			// 
			// _panMain_Toolbars_Dock_Area_Right
			// 
			this._panMain_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._panMain_Toolbars_Dock_Area_Right.Name = "_panMain_Toolbars_Dock_Area_Right";
			this._panMain_Toolbars_Dock_Area_Right.ToolbarsManager = this.tbarMgrVision;
			// 
			// _panMain_Toolbars_Dock_Area_Top
			// 
			this._panMain_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._panMain_Toolbars_Dock_Area_Top.Name = "_panMain_Toolbars_Dock_Area_Top";
			this._panMain_Toolbars_Dock_Area_Top.ToolbarsManager = this.tbarMgrVision;
			// 
			// _panMain_Toolbars_Dock_Area_Bottom
			// 
			this._panMain_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._panMain_Toolbars_Dock_Area_Bottom.Name = "_panMain_Toolbars_Dock_Area_Bottom";
			this._panMain_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.tbarMgrVision;
			// 
			// panMain
			// 
			this.panMain.Controls.Add(this.lblPrompt);
			this.panMain.Controls.Add(this.splitContainer1);
			this.panMain.Controls.Add(this._panMain_Toolbars_Dock_Area_Left);
			this.panMain.Controls.Add(this._panMain_Toolbars_Dock_Area_Right);
			this.panMain.Controls.Add(this._panMain_Toolbars_Dock_Area_Top);
			this.panMain.Controls.Add(this._panMain_Toolbars_Dock_Area_Bottom);
			this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panMain.Location = new System.Drawing.Point(0, 0);
			this.panMain.Name = "panMain";
			this.panMain.Size = new System.Drawing.Size(760, 538);
			this.panMain.TabIndex = 0;
			// 
			// lblPrompt
			// 
			this.lblPrompt.BackColor = System.Drawing.SystemColors.Info;
			this.lblPrompt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPrompt.Visible = false;
			this.lblPrompt.Location = new System.Drawing.Point(0, 2);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Size = new System.Drawing.Size(500, 24);
			this.lblPrompt.TabIndex = 1;
			this.lblPrompt.Text = "";
			// 
			// splitContainer1
			// 
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer1.Location = new System.Drawing.Point(0, 50);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Size = new System.Drawing.Size(760, 488);
			this.splitContainer1.TabIndex = 2;
			this.splitContainer1.SplitterDistance = 496;
			this.splitContainer1.Panel1.Controls.Add(this.picVision);
			this.splitContainer1.Panel1.Controls.Add(this.gboxRun);
			this.splitContainer1.Panel1.Controls.Add(this.gboxShowModel);
			this.splitContainer1.Panel1.Controls.Add(this.gboxTeachPoints);
			this.splitContainer1.Panel2.Controls.Add(this.tabVision);
			this.splitContainer1.Panel1.Resize += new System.EventHandler(this.splitContainer1_Panel1_Resize);
			this.splitContainer1.Panel2.Resize += new System.EventHandler(this.splitContainer1_Panel2_Resize);
			// 
			// picVision
			// 
			this.picVision.BackColor = System.Drawing.Color.Black;
			this.picVision.Location = new System.Drawing.Point(0, 0);
			this.picVision.Name = "picVision";
			this.picVision.Size = new System.Drawing.Size(492, 416);
			this.picVision.TabIndex = 0;
			this.picVision.KeyDown += new System.Windows.Forms.KeyEventHandler(this.picVision_KeyDownEvent);
			this.picVision.Leave += new System.EventHandler(this.picVision_Leave);
			this.picVision.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picVision_MouseDownEvent);
			this.picVision.MouseLeave += new System.EventHandler(this.picVision_MouseLeaveEvent);
			this.picVision.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picVision_MouseMoveEvent);
			this.picVision.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picVision_MouseUpEvent);
			// 
			// gboxRun
			// 
			this.gboxRun.Controls.Add(this.btnRunSequence);
			this.gboxRun.Controls.Add(this.btnAbort);
			this.gboxRun.Controls.Add(this.btnStep);
			this.gboxRun.Controls.Add(this.lblCycles);
			this.gboxRun.Controls.Add(this.txtCycles);
			this.gboxRun.Location = new System.Drawing.Point(4, 420);
			this.gboxRun.Name = "gboxRun";
			this.gboxRun.Size = new System.Drawing.Size(488, 56);
			this.gboxRun.TabIndex = 1;
			// 
			// btnRunSequence
			// 
			this.btnRunSequence.Location = new System.Drawing.Point(8, 20);
			this.btnRunSequence.Name = "btnRunSequence";
			this.btnRunSequence.Size = new System.Drawing.Size(110, 24);
			this.btnRunSequence.TabIndex = 0;
			this.btnRunSequence.Text = "Run Sequence";
			// 
			// lblCycles
			// 
			this.lblCycles.Location = new System.Drawing.Point(140, 20);
			this.lblCycles.Name = "lblCycles";
			this.lblCycles.Size = new System.Drawing.Size(70, 20);
			this.lblCycles.TabIndex = 1;
			this.lblCycles.Text = "Cycles";
			// 
			// txtCycles
			// 
			this.txtCycles.Location = new System.Drawing.Point(216, 20);
			this.txtCycles.Name = "txtCycles";
			this.txtCycles.Size = new System.Drawing.Size(50, 24);
			this.txtCycles.TabIndex = 2;
			// 
			// btnStep
			// 
			this.btnStep.Location = new System.Drawing.Point(290, 20);
			this.btnStep.Name = "btnStep";
			this.btnStep.Size = new System.Drawing.Size(90, 24);
			this.btnStep.TabIndex = 3;
			this.btnStep.Text = "Step";
			// 
			// btnAbort
			// 
			this.btnAbort.Location = new System.Drawing.Point(396, 20);
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Size = new System.Drawing.Size(80, 24);
			this.btnAbort.TabIndex = 4;
			this.btnAbort.Text = "Abort";
			this.lblCycles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnRunSequence.Click += new System.EventHandler(this.btnRunSequence_Click);
			this.btnStep.Click += new System.EventHandler(this.btnStep_Click);
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			this.txtCycles.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCycles_KeyPress);
			this.txtCycles.TextChanged += new System.EventHandler(this.txtCycles_TextChanged);
			// 
			// gboxShowModel
			// 
			this.gboxShowModel.Controls.Add(this.btnOKShowModel);
			this.gboxShowModel.Controls.Add(this.btnCancelShowModel);
			this.gboxShowModel.Visible = false;
			this.gboxShowModel.Location = new System.Drawing.Point(4, 420);
			this.gboxShowModel.Name = "gboxShowModel";
			this.gboxShowModel.Size = new System.Drawing.Size(488, 56);
			this.gboxShowModel.TabIndex = 2;
			// 
			// btnOKShowModel
			// 
			this.btnOKShowModel.Location = new System.Drawing.Point(150, 20);
			this.btnOKShowModel.Name = "btnOKShowModel";
			this.btnOKShowModel.Size = new System.Drawing.Size(80, 24);
			this.btnOKShowModel.TabIndex = 0;
			this.btnOKShowModel.Text = "OK";
			this.btnOKShowModel.Click += new System.EventHandler(this.btnOKShowModel_Click);
			// 
			// btnCancelShowModel
			// 
			this.btnCancelShowModel.Location = new System.Drawing.Point(260, 20);
			this.btnCancelShowModel.Name = "btnCancelShowModel";
			this.btnCancelShowModel.Size = new System.Drawing.Size(80, 24);
			this.btnCancelShowModel.TabIndex = 1;
			this.btnCancelShowModel.Text = "Cancel";
			this.btnCancelShowModel.Click += new System.EventHandler(this.btnCancelShowModel_Click);
			// 
			// gboxTeachPoints
			// 
			this.gboxTeachPoints.Controls.Add(this.btnTeachPoint);
			this.gboxTeachPoints.Controls.Add(this.btnBack);
			this.gboxTeachPoints.Controls.Add(this.btnNext);
			this.gboxTeachPoints.Controls.Add(this.btnFinish);
			this.gboxTeachPoints.Controls.Add(this.btnCancel);
			this.gboxTeachPoints.Visible = false;
			this.gboxTeachPoints.Location = new System.Drawing.Point(4, 420);
			this.gboxTeachPoints.Name = "gboxTeachPoints";
			this.gboxTeachPoints.Size = new System.Drawing.Size(488, 56);
			this.gboxTeachPoints.TabIndex = 3;
			// 
			// btnTeachPoint
			// 
			this.btnTeachPoint.Location = new System.Drawing.Point(8, 20);
			this.btnTeachPoint.Name = "btnTeachPoint";
			this.btnTeachPoint.Size = new System.Drawing.Size(86, 24);
			this.btnTeachPoint.TabIndex = 0;
			this.btnTeachPoint.Text = "Teach";
			this.btnTeachPoint.Click += new System.EventHandler(this.btnTeachPoint_Click);
			// 
			// btnBack
			// 
			this.btnBack.Location = new System.Drawing.Point(102, 20);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(86, 24);
			this.btnBack.TabIndex = 1;
			this.btnBack.Text = "< Back";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(196, 20);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(86, 24);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "Next >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnFinish
			// 
			this.btnFinish.Location = new System.Drawing.Point(290, 20);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(86, 24);
			this.btnFinish.TabIndex = 3;
			this.btnFinish.Text = "Finish";
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(384, 20);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(86, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// tabVision
			// 
			this.tabVision.Controls.Add(this.ultraTabSharedControlsPage1);
			this.tabVision.Controls.Add(this.ultraTabPageControl1);
			this.tabVision.Controls.Add(this.ultraTabPageControl2);
			this.tabVision.Controls.Add(this.ultraTabPageControl3);
			this.tabVision.Controls.Add(this.ultraTabPageControl4);
			this.tabVision.Controls.Add(this.ultraTabPageControl5);
			this.tabVision.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabVision.Location = new System.Drawing.Point(0, 0);
			this.tabVision.Name = "tabVision";
			this.tabVision.Size = new System.Drawing.Size(260, 488);
			this.tabVision.TabIndex = 0;
			this.tabVision.SharedControlsPage = this.ultraTabSharedControlsPage1;
			tabSeq = new UltraTab();
			tabSeq.Key = "Seq";
			tabSeq.TabPage = this.ultraTabPageControl1;
			tabSeq.Text = "Sequence";
			tabObj = new UltraTab();
			tabObj.Key = "Obj";
			tabObj.TabPage = this.ultraTabPageControl2;
			tabObj.Text = "Object";
			tabCal = new UltraTab();
			tabCal.Key = "Cal";
			tabCal.TabPage = this.ultraTabPageControl3;
			tabCal.Text = "Calibration";
			tabJog = new UltraTab();
			tabJog.Key = "Jog";
			tabJog.TabPage = this.ultraTabPageControl4;
			tabJog.Text = "Jog";
			tabRobot = new UltraTab();
			tabRobot.Key = "Robot";
			tabRobot.TabPage = this.ultraTabPageControl5;
			tabRobot.Text = "Robot";
			this.tabVision.Tabs.AddRange(new UltraTab[] { tabSeq, tabObj, tabCal, tabJog, tabRobot });
			this.tabVision.Resize += new System.EventHandler(this.tabVision_Resize);
			this.tabVision.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabVision_SelectedTabChanged);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(256, 462);
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.cmbSeq);
			this.ultraTabPageControl1.Controls.Add(this.dgSeqProps);
			this.ultraTabPageControl1.Controls.Add(this.dgSeqResults);
			this.ultraTabPageControl1.Controls.Add(this.panSteps);
			this.ultraTabPageControl1.Controls.Add(this.btnChangeOrder);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 22);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(256, 462);
			// 
			// cmbSeq
			// 
			this.cmbSeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSeq.Tag = false;
			this.cmbSeq.Location = new System.Drawing.Point(8, 6);
			this.cmbSeq.Name = "cmbSeq";
			this.cmbSeq.Size = new System.Drawing.Size(240, 21);
			this.cmbSeq.TabIndex = 0;
			this.cmbSeq.SelectedIndexChanged += new System.EventHandler(this.cmbSeq_SelectedIndexChanged);
			// 
			// dgSeqProps
			// 
			this.dgSeqProps.Enabled = true;
			this.dgSeqProps.Location = new System.Drawing.Point(8, 32);
			this.dgSeqProps.Name = "dgSeqProps";
			this.dgSeqProps.Size = new System.Drawing.Size(240, 150);
			this.dgSeqProps.TabIndex = 1;
			this.dgSeqProps.ClickEvent += new System.EventHandler(this.dgSeqProps_ClickEvent);
			this.dgSeqProps.DblClick += new System.EventHandler(this.dgSeqProps_DblClick);
			this.dgSeqProps.Enter += new System.EventHandler(this.dgSeqProps_Enter);
			this.dgSeqProps.KeyDownEvent += new AxPropGrid70._DPropGridEvents_KeyDownEventHandler(this.dgSeqProps_KeyDownEvent);
			this.dgSeqProps.KeyPressEvent += new AxPropGrid70._DPropGridEvents_KeyPressEventHandler(this.dgSeqProps_KeyPressEvent);
			this.dgSeqProps.KeyUpEvent += new AxPropGrid70._DPropGridEvents_KeyUpEventHandler(this.dgSeqProps_KeyUpEvent);
			this.dgSeqProps.LoadPropChoice += new AxPropGrid70._DPropGridEvents_LoadPropChoiceEventHandler(this.dgSeqProps_LoadPropChoice);
			this.dgSeqProps.MouseDownEvent += new AxPropGrid70._DPropGridEvents_MouseDownEventHandler(this.dgSeqProps_MouseDownEvent);
			this.dgSeqProps.BtnClick += new AxPropGrid70._DPropGridEvents_BtnClickEventHandler(this.dgSeqProps_BtnClick);
			this.dgSeqProps.VerifyChoice += new AxPropGrid70._DPropGridEvents_VerifyChoiceEventHandler(this.dgSeqProps_VerifyChoice);
			// 
			// dgSeqResults
			// 
			this.dgSeqResults.Enabled = true;
			this.dgSeqResults.Location = new System.Drawing.Point(8, 190);
			this.dgSeqResults.Name = "dgSeqResults";
			this.dgSeqResults.Size = new System.Drawing.Size(240, 60);
			this.dgSeqResults.TabIndex = 2;
			this.dgSeqResults.ClickEvent += new System.EventHandler(this.dgSeqResults_ClickEvent);
			this.dgSeqResults.Enter += new System.EventHandler(this.dgSeqResults_Enter);
			this.dgSeqResults.KeyUpEvent += new AxPropGrid70._DPropGridEvents_KeyUpEventHandler(this.dgSeqResults_KeyUpEvent);
			// 
			// panSteps
			// 
			this.panSteps.Controls.Add(this.dgSteps);
			this.panSteps.Location = new System.Drawing.Point(8, 260);
			this.panSteps.Name = "panSteps";
			this.panSteps.Size = new System.Drawing.Size(240, 160);
			this.panSteps.TabIndex = 3;
			// 
			// dgSteps
			// 
			this.dgSteps.AllowUserToAddRows = false;
			this.dgSteps.AllowUserToDeleteRows = false;
			this.dgSteps.AllowUserToResizeRows = false;
			this.dgSteps.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgSteps.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.dgStepsStep, this.dgStepsObject, this.dgStepsType });
			this.dgSteps.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgSteps.MultiSelect = false;
			this.dgSteps.ReadOnly = true;
			this.dgSteps.RowHeadersVisible = false;
			this.dgSteps.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgSteps.Location = new System.Drawing.Point(0, 0);
			this.dgSteps.Name = "dgSteps";
			this.dgSteps.Size = new System.Drawing.Size(240, 160);
			this.dgSteps.TabIndex = 0;
			// 
			// dgStepsStep
			// 
			this.dgStepsStep.HeaderText = "Step";
			this.dgStepsStep.Name = "dgStepsStep";
			this.dgStepsStep.ReadOnly = true;
			this.dgStepsStep.Width = 40;
			// 
			// dgStepsObject
			// 
			this.dgStepsObject.HeaderText = "Object";
			this.dgStepsObject.Name = "dgStepsObject";
			this.dgStepsObject.ReadOnly = true;
			this.dgStepsObject.Width = 100;
			// 
			// dgStepsType
			// 
			this.dgStepsType.HeaderText = "Type";
			this.dgStepsType.Name = "dgStepsType";
			this.dgStepsType.ReadOnly = true;
			this.dgStepsType.Width = 90;
			this.dgStepsType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			// 
			// btnChangeOrder
			// 
			this.btnChangeOrder.Location = new System.Drawing.Point(8, 430);
			this.btnChangeOrder.Name = "btnChangeOrder";
			this.btnChangeOrder.Size = new System.Drawing.Size(124, 24);
			this.btnChangeOrder.TabIndex = 4;
			this.btnChangeOrder.Text = "Change Order";
			this.btnChangeOrder.Click += new System.EventHandler(this.btnChangeOrder_Click);
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.cmbObj);
			this.ultraTabPageControl2.Controls.Add(this.dgObjProps);
			this.ultraTabPageControl2.Controls.Add(this.dgObjResults);
			this.ultraTabPageControl2.Controls.Add(this.btnRunObject);
			this.ultraTabPageControl2.Controls.Add(this.btnTeach);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(256, 462);
			// 
			// cmbObj
			// 
			this.cmbObj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbObj.Tag = false;
			this.cmbObj.Location = new System.Drawing.Point(8, 6);
			this.cmbObj.Name = "cmbObj";
			this.cmbObj.Size = new System.Drawing.Size(240, 21);
			this.cmbObj.TabIndex = 0;
			this.cmbObj.SelectedIndexChanged += new System.EventHandler(this.cmbObj_SelectedIndexChanged);
			// 
			// dgObjProps
			// 
			this.dgObjProps.Enabled = true;
			this.dgObjProps.Location = new System.Drawing.Point(8, 32);
			this.dgObjProps.Name = "dgObjProps";
			this.dgObjProps.Size = new System.Drawing.Size(240, 200);
			this.dgObjProps.TabIndex = 1;
			this.dgObjProps.ClickEvent += new System.EventHandler(this.dgObjProps_ClickEvent);
			this.dgObjProps.DblClick += new System.EventHandler(this.dgObjProps_DblClick);
			this.dgObjProps.Enter += new System.EventHandler(this.dgObjProps_Enter);
			this.dgObjProps.KeyDownEvent += new AxPropGrid70._DPropGridEvents_KeyDownEventHandler(this.dgObjProps_KeyDownEvent);
			this.dgObjProps.KeyPressEvent += new AxPropGrid70._DPropGridEvents_KeyPressEventHandler(this.dgObjProps_KeyPressEvent);
			this.dgObjProps.KeyUpEvent += new AxPropGrid70._DPropGridEvents_KeyUpEventHandler(this.dgObjProps_KeyUpEvent);
			this.dgObjProps.LoadPropChoice += new AxPropGrid70._DPropGridEvents_LoadPropChoiceEventHandler(this.dgObjProps_LoadPropChoice);
			this.dgObjProps.MouseDownEvent += new AxPropGrid70._DPropGridEvents_MouseDownEventHandler(this.dgObjProps_MouseDownEvent);
			this.dgObjProps.VerifyChoice += new AxPropGrid70._DPropGridEvents_VerifyChoiceEventHandler(this.dgObjProps_VerifyChoice);
			// 
			// dgObjResults
			// 
			this.dgObjResults.Enabled = true;
			this.dgObjResults.Location = new System.Drawing.Point(8, 240);
			this.dgObjResults.Name = "dgObjResults";
			this.dgObjResults.Size = new System.Drawing.Size(240, 180);
			this.dgObjResults.TabIndex = 2;
			this.dgObjResults.ClickEvent += new System.EventHandler(this.dgObjResults_ClickEvent);
			this.dgObjResults.Enter += new System.EventHandler(this.dgObjResults_Enter);
			this.dgObjResults.KeyUpEvent += new AxPropGrid70._DPropGridEvents_KeyUpEventHandler(this.dgObjResults_KeyUpEvent);
			this.dgObjResults.BtnClick += new AxPropGrid70._DPropGridEvents_BtnClickEventHandler(this.dgObjResults_BtnClick);
			// 
			// btnRunObject
			// 
			this.btnRunObject.Location = new System.Drawing.Point(8, 430);
			this.btnRunObject.Name = "btnRunObject";
			this.btnRunObject.Size = new System.Drawing.Size(110, 24);
			this.btnRunObject.TabIndex = 3;
			this.btnRunObject.Text = "Run";
			this.btnRunObject.Click += new System.EventHandler(this.btnRunObject_Click);
			// 
			// btnTeach
			// 
			this.btnTeach.Location = new System.Drawing.Point(140, 430);
			this.btnTeach.Name = "btnTeach";
			this.btnTeach.Size = new System.Drawing.Size(100, 24);
			this.btnTeach.TabIndex = 4;
			this.btnTeach.Text = "Teach";
			this.btnTeach.Click += new System.EventHandler(this.btnTeach_Click);
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.cmbCal);
			this.ultraTabPageControl3.Controls.Add(this.dgCalProps);
			this.ultraTabPageControl3.Controls.Add(this.dgCalResults);
			this.ultraTabPageControl3.Controls.Add(this.btnTeachPoints);
			this.ultraTabPageControl3.Controls.Add(this.btnCalibrate);
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(256, 462);
			// 
			// cmbCal
			// 
			this.cmbCal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCal.Tag = false;
			this.cmbCal.Location = new System.Drawing.Point(8, 6);
			this.cmbCal.Name = "cmbCal";
			this.cmbCal.Size = new System.Drawing.Size(240, 21);
			this.cmbCal.TabIndex = 0;
			this.cmbCal.SelectedIndexChanged += new System.EventHandler(this.cmbCal_SelectedIndexChanged);
			// 
			// dgCalProps
			// 
			this.dgCalProps.Enabled = true;
			this.dgCalProps.Location = new System.Drawing.Point(8, 32);
			this.dgCalProps.Name = "dgCalProps";
			this.dgCalProps.Size = new System.Drawing.Size(240, 200);
			this.dgCalProps.TabIndex = 1;
			this.dgCalProps.ClickEvent += new System.EventHandler(this.dgCalProps_ClickEvent);
			this.dgCalProps.DblClick += new System.EventHandler(this.dgCalProps_DblClick);
			this.dgCalProps.KeyPressEvent += new AxPropGrid70._DPropGridEvents_KeyPressEventHandler(this.dgCalProps_KeyPressEvent);
			this.dgCalProps.KeyUpEvent += new AxPropGrid70._DPropGridEvents_KeyUpEventHandler(this.dgCalProps_KeyUpEvent);
			this.dgCalProps.LoadPropChoice += new AxPropGrid70._DPropGridEvents_LoadPropChoiceEventHandler(this.dgCalProps_LoadPropChoice);
			this.dgCalProps.MouseDownEvent += new AxPropGrid70._DPropGridEvents_MouseDownEventHandler(this.dgCalProps_MouseDownEvent);
			this.dgCalProps.BtnClick += new AxPropGrid70._DPropGridEvents_BtnClickEventHandler(this.dgCalProps_BtnClick);
			this.dgCalProps.VerifyChoice += new AxPropGrid70._DPropGridEvents_VerifyChoiceEventHandler(this.dgCalProps_VerifyChoice);
			// 
			// dgCalResults
			// 
			this.dgCalResults.Enabled = true;
			this.dgCalResults.Location = new System.Drawing.Point(8, 240);
			this.dgCalResults.Name = "dgCalResults";
			this.dgCalResults.Size = new System.Drawing.Size(240, 180);
			this.dgCalResults.TabIndex = 2;
			this.dgCalResults.ClickEvent += new System.EventHandler(this.dgCalResults_ClickEvent);
			this.dgCalResults.KeyDownEvent += new AxPropGrid70._DPropGridEvents_KeyDownEventHandler(this.dgCalResults_KeyDownEvent);
			this.dgCalResults.KeyUpEvent += new AxPropGrid70._DPropGridEvents_KeyUpEventHandler(this.dgCalResults_KeyUpEvent);
			// 
			// btnTeachPoints
			// 
			this.btnTeachPoints.Location = new System.Drawing.Point(8, 430);
			this.btnTeachPoints.Name = "btnTeachPoints";
			this.btnTeachPoints.Size = new System.Drawing.Size(110, 24);
			this.btnTeachPoints.TabIndex = 3;
			this.btnTeachPoints.Text = "Teach Points";
			this.btnTeachPoints.Click += new System.EventHandler(this.btnTeachPoints_Click);
			// 
			// btnCalibrate
			// 
			this.btnCalibrate.Location = new System.Drawing.Point(120, 430);
			this.btnCalibrate.Name = "btnCalibrate";
			this.btnCalibrate.Size = new System.Drawing.Size(120, 24);
			this.btnCalibrate.TabIndex = 4;
			this.btnCalibrate.Text = "Calibrate";
			this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
			// 
			// ultraTabPageControl4
			// 
			this.ultraTabPageControl4.Controls.Add(this.gboxJogging);
			this.ultraTabPageControl4.Controls.Add(this.gboxJogDist);
			this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl4.Name = "ultraTabPageControl4";
			this.ultraTabPageControl4.Size = new System.Drawing.Size(256, 462);
			// 
			// gboxJogging
			// 
			this.gboxJogging.Controls.Add(this.lblMode);
			this.gboxJogging.Controls.Add(this.cmbJogMode);
			this.gboxJogging.Controls.Add(this.lblSpeed);
			this.gboxJogging.Controls.Add(this.cmbSpeed);
			this.gboxJogging.Controls.Add(this.btnJogUp);
			this.gboxJogging.Controls.Add(this.btnJogDown);
			this.gboxJogging.Controls.Add(this.btnJogLeft);
			this.gboxJogging.Controls.Add(this.btnJogRight);
			this.gboxJogging.Controls.Add(this.btnJogZPlus);
			this.gboxJogging.Controls.Add(this.btnJogZMinus);
			this.gboxJogging.Controls.Add(this.btnJogUPlus);
			this.gboxJogging.Controls.Add(this.btnJogUMinus);
			this.gboxJogging.Controls.Add(this.btnJogVPlus);
			this.gboxJogging.Controls.Add(this.btnJogVMinus);
			this.gboxJogging.Controls.Add(this.btnJogWPlus);
			this.gboxJogging.Controls.Add(this.btnJogWMinus);
			this.gboxJogging.Location = new System.Drawing.Point(4, 4);
			this.gboxJogging.Name = "gboxJogging";
			this.gboxJogging.Size = new System.Drawing.Size(244, 236);
			this.gboxJogging.TabIndex = 0;
			// 
			// lblMode
			// 
			this.lblMode.Location = new System.Drawing.Point(8, 22);
			this.lblMode.Name = "lblMode";
			this.lblMode.Size = new System.Drawing.Size(48, 20);
			this.lblMode.TabIndex = 0;
			this.lblMode.Text = "Mode";
			// 
			// cmbJogMode
			// 
			this.cmbJogMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbJogMode.Location = new System.Drawing.Point(58, 20);
			this.cmbJogMode.Name = "cmbJogMode";
			this.cmbJogMode.Size = new System.Drawing.Size(56, 21);
			this.cmbJogMode.TabIndex = 1;
			this.cmbJogMode.SelectedIndexChanged += new System.EventHandler(this.cmbJogMode_SelectedIndexChanged);
			// 
			// lblSpeed
			// 
			this.lblSpeed.Location = new System.Drawing.Point(128, 22);
			this.lblSpeed.Name = "lblSpeed";
			this.lblSpeed.Size = new System.Drawing.Size(46, 20);
			this.lblSpeed.TabIndex = 2;
			this.lblSpeed.Text = "Speed";
			// 
			// cmbSpeed
			// 
			this.cmbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSpeed.Location = new System.Drawing.Point(174, 20);
			this.cmbSpeed.Name = "cmbSpeed";
			this.cmbSpeed.Size = new System.Drawing.Size(52, 21);
			this.cmbSpeed.TabIndex = 3;
			this.cmbSpeed.SelectedIndexChanged += new System.EventHandler(this.cmbSpeed_SelectedIndexChanged);
			// 
			// btnJogUp
			// 
			this.btnJogUp.ImageIndex = 0;
			this.btnJogUp.ImageList = this.imgList;
			this.btnJogUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnJogUp.Location = new System.Drawing.Point(64, 52);
			this.btnJogUp.Name = "btnJogUp";
			this.btnJogUp.Size = new System.Drawing.Size(52, 44);
			this.btnJogUp.TabIndex = 4;
			this.btnJogUp.Text = "-Y";
			this.btnJogUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseDown);
			this.btnJogUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseUp);
			// 
			// btnJogDown
			// 
			this.btnJogDown.ImageIndex = 1;
			this.btnJogDown.ImageList = this.imgList;
			this.btnJogDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnJogDown.Location = new System.Drawing.Point(64, 148);
			this.btnJogDown.Name = "btnJogDown";
			this.btnJogDown.Size = new System.Drawing.Size(52, 44);
			this.btnJogDown.TabIndex = 5;
			this.btnJogDown.Text = "+Y";
			this.btnJogDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseDown);
			this.btnJogDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseUp);
			// 
			// btnJogLeft
			// 
			this.btnJogLeft.ImageIndex = 2;
			this.btnJogLeft.ImageList = this.imgList;
			this.btnJogLeft.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnJogLeft.Location = new System.Drawing.Point(8, 100);
			this.btnJogLeft.Name = "btnJogLeft";
			this.btnJogLeft.Size = new System.Drawing.Size(52, 44);
			this.btnJogLeft.TabIndex = 6;
			this.btnJogLeft.Text = "+X";
			this.btnJogLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseDown);
			this.btnJogLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseUp);
			// 
			// btnJogRight
			// 
			this.btnJogRight.ImageIndex = 3;
			this.btnJogRight.ImageList = this.imgList;
			this.btnJogRight.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnJogRight.Location = new System.Drawing.Point(120, 100);
			this.btnJogRight.Name = "btnJogRight";
			this.btnJogRight.Size = new System.Drawing.Size(52, 44);
			this.btnJogRight.TabIndex = 7;
			this.btnJogRight.Text = "-X";
			this.btnJogRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseDown);
			this.btnJogRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseUp);
			// 
			// btnJogZPlus
			// 
			this.btnJogZPlus.ImageIndex = 0;
			this.btnJogZPlus.ImageList = this.imgList;
			this.btnJogZPlus.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnJogZPlus.Location = new System.Drawing.Point(184, 52);
			this.btnJogZPlus.Name = "btnJogZPlus";
			this.btnJogZPlus.Size = new System.Drawing.Size(52, 44);
			this.btnJogZPlus.TabIndex = 8;
			this.btnJogZPlus.Text = "+Z";
			this.btnJogZPlus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseDown);
			this.btnJogZPlus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseUp);
			// 
			// btnJogZMinus
			// 
			this.btnJogZMinus.ImageIndex = 1;
			this.btnJogZMinus.ImageList = this.imgList;
			this.btnJogZMinus.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnJogZMinus.Location = new System.Drawing.Point(184, 148);
			this.btnJogZMinus.Name = "btnJogZMinus";
			this.btnJogZMinus.Size = new System.Drawing.Size(52, 44);
			this.btnJogZMinus.TabIndex = 9;
			this.btnJogZMinus.Text = "-Z";
			this.btnJogZMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseDown);
			this.btnJogZMinus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseUp);
			// 
			// btnJogUPlus
			// 
			this.btnJogUPlus.ImageIndex = 4;
			this.btnJogUPlus.ImageList = this.imgList;
			this.btnJogUPlus.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnJogUPlus.Location = new System.Drawing.Point(8, 196);
			this.btnJogUPlus.Name = "btnJogUPlus";
			this.btnJogUPlus.Size = new System.Drawing.Size(52, 44);
			this.btnJogUPlus.TabIndex = 10;
			this.btnJogUPlus.Text = "+U";
			this.btnJogUPlus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseDown);
			this.btnJogUPlus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseUp);
			// 
			// btnJogUMinus
			// 
			this.btnJogUMinus.ImageIndex = 5;
			this.btnJogUMinus.ImageList = this.imgList;
			this.btnJogUMinus.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnJogUMinus.Location = new System.Drawing.Point(64, 196);
			this.btnJogUMinus.Name = "btnJogUMinus";
			this.btnJogUMinus.Size = new System.Drawing.Size(52, 44);
			this.btnJogUMinus.TabIndex = 11;
			this.btnJogUMinus.Text = "-U";
			this.btnJogUMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseDown);
			this.btnJogUMinus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseUp);
			// 
			// btnJogVPlus
			// 
			this.btnJogVPlus.ImageIndex = 4;
			this.btnJogVPlus.ImageList = this.imgList;
			this.btnJogVPlus.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnJogVPlus.Location = new System.Drawing.Point(120, 196);
			this.btnJogVPlus.Name = "btnJogVPlus";
			this.btnJogVPlus.Size = new System.Drawing.Size(52, 44);
			this.btnJogVPlus.TabIndex = 12;
			this.btnJogVPlus.Text = "+V";
			this.btnJogVPlus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseDown);
			this.btnJogVPlus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseUp);
			// 
			// btnJogVMinus
			// 
			this.btnJogVMinus.ImageIndex = 5;
			this.btnJogVMinus.ImageList = this.imgList;
			this.btnJogVMinus.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnJogVMinus.Location = new System.Drawing.Point(176, 196);
			this.btnJogVMinus.Name = "btnJogVMinus";
			this.btnJogVMinus.Size = new System.Drawing.Size(52, 44);
			this.btnJogVMinus.TabIndex = 13;
			this.btnJogVMinus.Text = "-V";
			this.btnJogVMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseDown);
			this.btnJogVMinus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseUp);
			// 
			// btnJogWPlus
			// 
			this.btnJogWPlus.ImageIndex = 4;
			this.btnJogWPlus.ImageList = this.imgList;
			this.btnJogWPlus.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnJogWPlus.Location = new System.Drawing.Point(184, 100);
			this.btnJogWPlus.Name = "btnJogWPlus";
			this.btnJogWPlus.Size = new System.Drawing.Size(52, 44);
			this.btnJogWPlus.TabIndex = 14;
			this.btnJogWPlus.Text = "+W";
			this.btnJogWPlus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseDown);
			this.btnJogWPlus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseUp);
			// 
			// btnJogWMinus
			// 
			this.btnJogWMinus.ImageIndex = 5;
			this.btnJogWMinus.ImageList = this.imgList;
			this.btnJogWMinus.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnJogWMinus.Location = new System.Drawing.Point(8, 52);
			this.btnJogWMinus.Name = "btnJogWMinus";
			this.btnJogWMinus.Size = new System.Drawing.Size(52, 44);
			this.btnJogWMinus.TabIndex = 15;
			this.btnJogWMinus.Text = "-W";
			this.btnJogWMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseDown);
			this.btnJogWMinus.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseUp);
			// 
			// gboxJogDist
			// 
			this.gboxJogDist.Controls.Add(this.optJogDistContinuous);
			this.gboxJogDist.Controls.Add(this.optJogDistLong);
			this.gboxJogDist.Controls.Add(this.optJogDistMedium);
			this.gboxJogDist.Controls.Add(this.optJogDistShort);
			this.gboxJogDist.Controls.Add(this.lblJogDist1);
			this.gboxJogDist.Controls.Add(this.lblJogDist2);
			this.gboxJogDist.Controls.Add(this.lblJogDist3);
			this.gboxJogDist.Controls.Add(this.lblJogDist4);
			this.gboxJogDist.Controls.Add(this.lblJogDist5);
			this.gboxJogDist.Controls.Add(this.lblJogDist6);
			this.gboxJogDist.Controls.Add(this.txtJogDist1);
			this.gboxJogDist.Controls.Add(this.txtJogDist2);
			this.gboxJogDist.Controls.Add(this.txtJogDist3);
			this.gboxJogDist.Controls.Add(this.txtJogDist4);
			this.gboxJogDist.Controls.Add(this.txtJogDist5);
			this.gboxJogDist.Controls.Add(this.txtJogDist6);
			this.gboxJogDist.Location = new System.Drawing.Point(4, 244);
			this.gboxJogDist.Name = "gboxJogDist";
			this.gboxJogDist.Size = new System.Drawing.Size(244, 190);
			this.gboxJogDist.TabIndex = 1;
			// 
			// optJogDistContinuous
			// 
			this.optJogDistContinuous.Location = new System.Drawing.Point(8, 18);
			this.optJogDistContinuous.Name = "optJogDistContinuous";
			this.optJogDistContinuous.Size = new System.Drawing.Size(110, 20);
			this.optJogDistContinuous.TabIndex = 0;
			this.optJogDistContinuous.Text = "Continuous";
			this.optJogDistContinuous.CheckedChanged += new System.EventHandler(this.optJogDist_CheckedChanged);
			// 
			// optJogDistLong
			// 
			this.optJogDistLong.Location = new System.Drawing.Point(124, 18);
			this.optJogDistLong.Name = "optJogDistLong";
			this.optJogDistLong.Size = new System.Drawing.Size(110, 20);
			this.optJogDistLong.TabIndex = 1;
			this.optJogDistLong.Text = "Long";
			this.optJogDistLong.CheckedChanged += new System.EventHandler(this.optJogDist_CheckedChanged);
			// 
			// optJogDistMedium
			// 
			this.optJogDistMedium.Location = new System.Drawing.Point(8, 40);
			this.optJogDistMedium.Name = "optJogDistMedium";
			this.optJogDistMedium.Size = new System.Drawing.Size(110, 20);
			this.optJogDistMedium.TabIndex = 2;
			this.optJogDistMedium.Text = "Medium";
			this.optJogDistMedium.CheckedChanged += new System.EventHandler(this.optJogDist_CheckedChanged);
			// 
			// optJogDistShort
			// 
			this.optJogDistShort.Location = new System.Drawing.Point(124, 40);
			this.optJogDistShort.Name = "optJogDistShort";
			this.optJogDistShort.Size = new System.Drawing.Size(110, 20);
			this.optJogDistShort.TabIndex = 3;
			this.optJogDistShort.Text = "Short";
			this.optJogDistShort.CheckedChanged += new System.EventHandler(this.optJogDist_CheckedChanged);
			// 
			// lblJogDist1
			// 
			this.lblJogDist1.Location = new System.Drawing.Point(8, 68);
			this.lblJogDist1.Name = "lblJogDist1";
			this.lblJogDist1.Size = new System.Drawing.Size(108, 16);
			this.lblJogDist1.TabIndex = 4;
			this.lblJogDist1.Text = "";
			// 
			// txtJogDist1
			// 
			this.txtJogDist1.Location = new System.Drawing.Point(8, 84);
			this.txtJogDist1.Name = "txtJogDist1";
			this.txtJogDist1.Size = new System.Drawing.Size(100, 20);
			this.txtJogDist1.TabIndex = 5;
			this.txtJogDist1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtJogDist_KeyPress);
			this.txtJogDist1.TextChanged += new System.EventHandler(this.txtJogDist_TextChanged);
			// 
			// lblJogDist2
			// 
			this.lblJogDist2.Location = new System.Drawing.Point(8, 106);
			this.lblJogDist2.Name = "lblJogDist2";
			this.lblJogDist2.Size = new System.Drawing.Size(108, 16);
			this.lblJogDist2.TabIndex = 6;
			this.lblJogDist2.Text = "";
			// 
			// txtJogDist2
			// 
			this.txtJogDist2.Location = new System.Drawing.Point(8, 122);
			this.txtJogDist2.Name = "txtJogDist2";
			this.txtJogDist2.Size = new System.Drawing.Size(100, 20);
			this.txtJogDist2.TabIndex = 7;
			this.txtJogDist2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtJogDist_KeyPress);
			this.txtJogDist2.TextChanged += new System.EventHandler(this.txtJogDist_TextChanged);
			// 
			// lblJogDist3
			// 
			this.lblJogDist3.Location = new System.Drawing.Point(8, 144);
			this.lblJogDist3.Name = "lblJogDist3";
			this.lblJogDist3.Size = new System.Drawing.Size(108, 16);
			this.lblJogDist3.TabIndex = 8;
			this.lblJogDist3.Text = "";
			// 
			// txtJogDist3
			// 
			this.txtJogDist3.Location = new System.Drawing.Point(8, 160);
			this.txtJogDist3.Name = "txtJogDist3";
			this.txtJogDist3.Size = new System.Drawing.Size(100, 20);
			this.txtJogDist3.TabIndex = 9;
			this.txtJogDist3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtJogDist_KeyPress);
			this.txtJogDist3.TextChanged += new System.EventHandler(this.txtJogDist_TextChanged);
			// 
			// lblJogDist4
			// 
			this.lblJogDist4.Location = new System.Drawing.Point(124, 68);
			this.lblJogDist4.Name = "lblJogDist4";
			this.lblJogDist4.Size = new System.Drawing.Size(108, 16);
			this.lblJogDist4.TabIndex = 10;
			this.lblJogDist4.Text = "";
			// 
			// txtJogDist4
			// 
			this.txtJogDist4.Location = new System.Drawing.Point(124, 84);
			this.txtJogDist4.Name = "txtJogDist4";
			this.txtJogDist4.Size = new System.Drawing.Size(100, 20);
			this.txtJogDist4.TabIndex = 11;
			this.txtJogDist4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtJogDist_KeyPress);
			this.txtJogDist4.TextChanged += new System.EventHandler(this.txtJogDist_TextChanged);
			// 
			// lblJogDist5
			// 
			this.lblJogDist5.Location = new System.Drawing.Point(124, 106);
			this.lblJogDist5.Name = "lblJogDist5";
			this.lblJogDist5.Size = new System.Drawing.Size(108, 16);
			this.lblJogDist5.TabIndex = 12;
			this.lblJogDist5.Text = "";
			// 
			// txtJogDist5
			// 
			this.txtJogDist5.Location = new System.Drawing.Point(124, 122);
			this.txtJogDist5.Name = "txtJogDist5";
			this.txtJogDist5.Size = new System.Drawing.Size(100, 20);
			this.txtJogDist5.TabIndex = 13;
			this.txtJogDist5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtJogDist_KeyPress);
			this.txtJogDist5.TextChanged += new System.EventHandler(this.txtJogDist_TextChanged);
			// 
			// lblJogDist6
			// 
			this.lblJogDist6.Location = new System.Drawing.Point(124, 144);
			this.lblJogDist6.Name = "lblJogDist6";
			this.lblJogDist6.Size = new System.Drawing.Size(108, 16);
			this.lblJogDist6.TabIndex = 14;
			this.lblJogDist6.Text = "";
			// 
			// txtJogDist6
			// 
			this.txtJogDist6.Location = new System.Drawing.Point(124, 160);
			this.txtJogDist6.Name = "txtJogDist6";
			this.txtJogDist6.Size = new System.Drawing.Size(100, 20);
			this.txtJogDist6.TabIndex = 15;
			this.txtJogDist6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtJogDist_KeyPress);
			this.txtJogDist6.TextChanged += new System.EventHandler(this.txtJogDist_TextChanged);
			// 
			// ultraTabPageControl5
			// 
			this.ultraTabPageControl5.Controls.Add(this.panRobot);
			this.ultraTabPageControl5.Controls.Add(this.gboxMotors);
			this.ultraTabPageControl5.Controls.Add(this.gboxPower);
			this.ultraTabPageControl5.Controls.Add(this.gboxFreeJoints);
			this.ultraTabPageControl5.Controls.Add(this.btnHome);
			this.ultraTabPageControl5.Controls.Add(this.btnReset);
			this.ultraTabPageControl5.Controls.Add(this.btnMcal);
			this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl5.Name = "ultraTabPageControl5";
			this.ultraTabPageControl5.Size = new System.Drawing.Size(256, 462);
			// 
			// panRobot
			// 
			this.panRobot.Controls.Add(this.lblRobot);
			this.panRobot.Controls.Add(this.cmbRobot);
			this.panRobot.Controls.Add(this.lblArm);
			this.panRobot.Controls.Add(this.cmbArm);
			this.panRobot.Controls.Add(this.lblTool);
			this.panRobot.Controls.Add(this.cmbTool);
			this.panRobot.Controls.Add(this.lblLocal);
			this.panRobot.Controls.Add(this.cmbLocal);
			this.panRobot.Location = new System.Drawing.Point(4, 4);
			this.panRobot.Name = "panRobot";
			this.panRobot.Size = new System.Drawing.Size(244, 112);
			this.panRobot.TabIndex = 0;
			// 
			// lblRobot
			// 
			this.lblRobot.Location = new System.Drawing.Point(4, 6);
			this.lblRobot.Name = "lblRobot";
			this.lblRobot.Size = new System.Drawing.Size(56, 20);
			this.lblRobot.TabIndex = 0;
			this.lblRobot.Text = "Robot";
			// 
			// cmbRobot
			// 
			this.cmbRobot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRobot.Location = new System.Drawing.Point(62, 4);
			this.cmbRobot.Name = "cmbRobot";
			this.cmbRobot.Size = new System.Drawing.Size(170, 21);
			this.cmbRobot.TabIndex = 1;
			this.cmbRobot.SelectedIndexChanged += new System.EventHandler(this.cmbRobot_SelectedIndexChanged);
			// 
			// lblArm
			// 
			this.lblArm.Location = new System.Drawing.Point(4, 32);
			this.lblArm.Name = "lblArm";
			this.lblArm.Size = new System.Drawing.Size(56, 20);
			this.lblArm.TabIndex = 2;
			this.lblArm.Text = "Arm";
			// 
			// cmbArm
			// 
			this.cmbArm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbArm.Location = new System.Drawing.Point(62, 30);
			this.cmbArm.Name = "cmbArm";
			this.cmbArm.Size = new System.Drawing.Size(80, 21);
			this.cmbArm.TabIndex = 3;
			this.cmbArm.SelectedIndexChanged += new System.EventHandler(this.cmbArm_SelectedIndexChanged);
			// 
			// lblTool
			// 
			this.lblTool.Location = new System.Drawing.Point(4, 58);
			this.lblTool.Name = "lblTool";
			this.lblTool.Size = new System.Drawing.Size(56, 20);
			this.lblTool.TabIndex = 4;
			this.lblTool.Text = "Tool";
			// 
			// cmbTool
			// 
			this.cmbTool.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTool.Location = new System.Drawing.Point(62, 56);
			this.cmbTool.Name = "cmbTool";
			this.cmbTool.Size = new System.Drawing.Size(80, 21);
			this.cmbTool.TabIndex = 5;
			this.cmbTool.SelectedIndexChanged += new System.EventHandler(this.cmbTool_SelectedIndexChanged);
			// 
			// lblLocal
			// 
			this.lblLocal.Location = new System.Drawing.Point(4, 84);
			this.lblLocal.Name = "lblLocal";
			this.lblLocal.Size = new System.Drawing.Size(56, 20);
			this.lblLocal.TabIndex = 6;
			this.lblLocal.Text = "Local";
			// 
			// cmbLocal
			// 
			this.cmbLocal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLocal.Location = new System.Drawing.Point(62, 82);
			this.cmbLocal.Name = "cmbLocal";
			this.cmbLocal.Size = new System.Drawing.Size(80, 21);
			this.cmbLocal.TabIndex = 7;
			this.cmbLocal.SelectedIndexChanged += new System.EventHandler(this.cmbLocal_SelectedIndexChanged);
			// 
			// gboxMotors
			// 
			this.gboxMotors.Controls.Add(this.btnMotorOn);
			this.gboxMotors.Controls.Add(this.btnMotorOff);
			this.gboxMotors.Location = new System.Drawing.Point(4, 120);
			this.gboxMotors.Name = "gboxMotors";
			this.gboxMotors.Size = new System.Drawing.Size(244, 56);
			this.gboxMotors.TabIndex = 1;
			this.gboxMotors.Text = "Motors";
			// 
			// btnMotorOn
			// 
			this.btnMotorOn.Location = new System.Drawing.Point(8, 20);
			this.btnMotorOn.Name = "btnMotorOn";
			this.btnMotorOn.Size = new System.Drawing.Size(100, 24);
			this.btnMotorOn.TabIndex = 0;
			this.btnMotorOn.Text = "On";
			this.btnMotorOn.Click += new System.EventHandler(this.btnMotorOn_Click);
			// 
			// btnMotorOff
			// 
			this.btnMotorOff.Location = new System.Drawing.Point(128, 20);
			this.btnMotorOff.Name = "btnMotorOff";
			this.btnMotorOff.Size = new System.Drawing.Size(100, 24);
			this.btnMotorOff.TabIndex = 1;
			this.btnMotorOff.Text = "Off";
			this.btnMotorOff.Click += new System.EventHandler(this.btnMotorOff_Click);
			// 
			// gboxPower
			// 
			this.gboxPower.Controls.Add(this.btnPowerLow);
			this.gboxPower.Controls.Add(this.btnPowerHigh);
			this.gboxPower.Location = new System.Drawing.Point(4, 180);
			this.gboxPower.Name = "gboxPower";
			this.gboxPower.Size = new System.Drawing.Size(244, 56);
			this.gboxPower.TabIndex = 2;
			this.gboxPower.Text = "Power";
			// 
			// btnPowerLow
			// 
			this.btnPowerLow.Location = new System.Drawing.Point(8, 20);
			this.btnPowerLow.Name = "btnPowerLow";
			this.btnPowerLow.Size = new System.Drawing.Size(100, 24);
			this.btnPowerLow.TabIndex = 0;
			this.btnPowerLow.Text = "Low";
			this.btnPowerLow.Click += new System.EventHandler(this.btnPowerLow_Click);
			// 
			// btnPowerHigh
			// 
			this.btnPowerHigh.Location = new System.Drawing.Point(128, 20);
			this.btnPowerHigh.Name = "btnPowerHigh";
			this.btnPowerHigh.Size = new System.Drawing.Size(100, 24);
			this.btnPowerHigh.TabIndex = 1;
			this.btnPowerHigh.Text = "High";
			this.btnPowerHigh.Click += new System.EventHandler(this.btnPowerHigh_Click);
			// 
			// gboxFreeJoints
			// 
			this.gboxFreeJoints.Controls.Add(this.btnFreeAll);
			this.gboxFreeJoints.Controls.Add(this.btnLockAll);
			this.gboxFreeJoints.Location = new System.Drawing.Point(4, 240);
			this.gboxFreeJoints.Name = "gboxFreeJoints";
			this.gboxFreeJoints.Size = new System.Drawing.Size(244, 130);
			this.gboxFreeJoints.TabIndex = 3;
			this.gboxFreeJoints.Text = "Free Joints";
			// 
			// btnFreeAll
			// 
			this.btnFreeAll.Location = new System.Drawing.Point(128, 20);
			this.btnFreeAll.Name = "btnFreeAll";
			this.btnFreeAll.Size = new System.Drawing.Size(96, 24);
			this.btnFreeAll.TabIndex = 0;
			this.btnFreeAll.Text = "Free All";
			this.btnFreeAll.Click += new System.EventHandler(this.btnFreeAll_Click);
			// 
			// btnLockAll
			// 
			this.btnLockAll.Location = new System.Drawing.Point(128, 50);
			this.btnLockAll.Name = "btnLockAll";
			this.btnLockAll.Size = new System.Drawing.Size(96, 24);
			this.btnLockAll.TabIndex = 1;
			this.btnLockAll.Text = "Lock All";
			this.btnLockAll.Click += new System.EventHandler(this.btnLockAll_Click);
			// 
			// btnHome
			// 
			this.btnHome.Location = new System.Drawing.Point(8, 380);
			this.btnHome.Name = "btnHome";
			this.btnHome.Size = new System.Drawing.Size(74, 24);
			this.btnHome.TabIndex = 4;
			this.btnHome.Text = "Home";
			this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point(88, 380);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(74, 24);
			this.btnReset.TabIndex = 5;
			this.btnReset.Text = "Reset";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// btnMcal
			// 
			this.btnMcal.Location = new System.Drawing.Point(168, 380);
			this.btnMcal.Name = "btnMcal";
			this.btnMcal.Size = new System.Drawing.Size(74, 24);
			this.btnMcal.TabIndex = 6;
			this.btnMcal.Text = "MCal";
			this.btnMcal.Click += new System.EventHandler(this.btnMcal_Click);
			// 
			// statusBar
			// 
			this.statusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			panelMessage = new UltraStatusPanel();
			panelMessage.Key = "Message";
			panelMessage.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
			panelCursor = new UltraStatusPanel();
			panelCursor.Key = "Cursor";
			panelCursor.Width = 100;
			this.statusBar.Panels.AddRange(new UltraStatusPanel[] { panelMessage, panelCursor });
			this.statusBar.Location = new System.Drawing.Point(0, 538);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(760, 22);
			this.statusBar.TabIndex = 1;
			// 
			// ctlVisionGuide
			// 
			this.Controls.Add(this.panMain);
			this.Controls.Add(this.statusBar);
			this.Name = "ctlVisionGuide";
			this.Size = new System.Drawing.Size(760, 560);
			this.Load += new System.EventHandler(this.ctlVisionGuide_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctlVisionGuide_KeyDown);
			this.Resize += new System.EventHandler(this.ctlVisionGuide_Resize);
			((System.ComponentModel.ISupportInitialize)(this.tbarMgrVision)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabVision)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgSteps)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBar)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.panMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

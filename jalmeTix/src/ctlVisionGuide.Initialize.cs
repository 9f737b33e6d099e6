/*
 * Initialize performs the control's one-time setup. It picks the toolbar style, hides the menu bar
 * in MDI mode, moves and sizes controls for the current language, and fills the menu and tab
 * captions from caption IDs. It then builds the two zoom value lists, resets the editing and
 * run-state fields, and hooks mouse, parent-resize and Vision result events. After that it
 * rescales the six property and result grids, and finally calls Reset. Throughout, m_initializing
 * is true, and it is cleared only after Reset returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using beldaNor;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinChart;
using AxPropGrid70;

namespace jalmeTix
{
	public partial class ctlVisionGuide : ctlVisionGuideBase
	{


		//Column widths for results lists
		public const int COL_WIDTH = 232;

		/// <summary>
		/// Runs once to prepare the control. It dereferences ParentForm to subscribe to its Resize
		/// event, so the control must already be placed on a form when this is called.
		/// </summary>
		public override void Initialize()
		{
			PopupMenuTool tbDefaults;
			// valList is used twice: first for the view zoom combo and then, reassigned to a new
			// list, for the model zoom combo, so each combo keeps its own list.
			ValueList valList;
			ComboBoxTool tlComboBox;
			ControlContainerTool tlControl;
			PictureBox imageBrush;
			PopupMenuTool mnuFile;
			PopupMenuTool mnuTools;
			Graphics g;

			// Disable flat option if Visual Style not enabled
			if (!beldaNor.Utils.IsThemeActive())
				tbarMgrVision.Style = ToolbarStyle.Office2000;

			// Right alignment of menus is set explicitly to False rather than left to its default.
			tbarMgrVision.RightAlignedMenus = DefaultableBoolean.False;

			// Indicate that we are initializing controls and don't accept changes
			m_initializing = true;
			// Turned off here along with m_initializing, before any controls are touched.
			RefreshOnActivate = false;

			// Add top-level objects to the collection
			Vision.VideoDisplays.Add(picVision);

			// If in MdiMode, hide the menus as the host app provides this
			if (this.MdiMode)
			{
				// With MDI hosting, the first toolbar is no longer the main menu bar and is
				// hidden. The split container moves up 22 pixels into the freed space, and the
				// control shrinks by 20.
				tbarMgrVision.Toolbars[0].IsMainMenuBar = false;
				tbarMgrVision.Toolbars[0].Visible = false;
				splitContainer1.Top = splitContainer1.Top - 22;
				this.Height = this.Height - 20; //control height is not determined by anchoring
			}
			else
			{
				// Make the vision toolbar visible
				this.tbarMgrVision.Toolbars[0].Visible = true;
			}

			// Create a default menu for caption overrides
			tbDefaults = new PopupMenuTool("mnuDefaults");
			// The popup is registered with the manager first, and then AddOrUpdateMenuButton puts
			// the "mnuItemSetDefault" item, captioned from ID 3725, into it.
			tbarMgrVision.Tools.Add(tbDefaults);
			beldaNor.Utils.AddOrUpdateMenuButton(this.tbarMgrVision, tbDefaults, "mnuItemSetDefault", 3725, true);

			// Set help IDs
			m_helpID = EVisionHelpIDs.VisionGuide_Overview;

			// Load captions
			beldaNor.CCaptions.LoadCaptions(this.Controls);

			// Scale controls
			switch (Vision.LangID)
			{
				// English
				case (int)ctlVisionGuideBase.EVisionLangID.English:
					// These fixed pixel positions and widths are set before MyPerformScaling runs
					// further down, while the two tab widths here already go through ScaleX. A
					// language with no case below keeps the designer layout.
					btnChangeOrder.Width = 124;
					btnRunObject.Left = 8;
					btnRunObject.Width = 110;
					btnTeach.Left = 140;
					btnTeach.Width = 100;
					btnStep.Left = 290;
					btnStep.Width = 90;
					btnAbort.Left = 396;
					txtCycles.Left = 216;
					lblMode.Left = 8;
					cmbJogMode.Left = 58;
					cmbJogMode.Width = 56;
					lblSpeed.Left = 128;
					cmbSpeed.Left = 174;
					cmbSpeed.Width = 52;
					tabVision.Tabs[(int)ETabIndex.Seq].FixedWidth = beldaNor.Utils.ScaleX(30);
					tabVision.Tabs[(int)ETabIndex.Obj].FixedWidth = beldaNor.Utils.ScaleX(30);
					btnTeachPoints.Width = 110;
					btnCalibrate.Width = 120;
					btnCalibrate.Left = 120;
					lblRobot.Width = 70;
					cmbRobot.Left = 62;
					cmbRobot.Width = 170;
					btnFreeAll.Left = 128;
					btnFreeAll.Width = 96;
					btnLockAll.Left = 128;
					btnLockAll.Width = 96;
					break;
				// Spanish
				case (int)ctlVisionGuideBase.EVisionLangID.Spanish:
					// Spanish changes only these six controls, and every other control keeps its
					// designer position and size.
					btnChangeOrder.Width = 140;
					btnRunObject.Width = 100;
					cmbJogMode.Left = 54;
					lblSpeed.Left = 124;
					cmbSpeed.Left = 172;
					btnTeachPoints.Width = 110;
					break;
				// French
				case (int)ctlVisionGuideBase.EVisionLangID.French:
					// French widens the teach-points button and moves the cycles label, jog-mode
					// combo and speed label.
					btnChangeOrder.Width = 120;
					btnRunObject.Width = 100;
					btnTeachPoints.Width = 120;
					lblCycles.Left = 140;
					cmbJogMode.Left = 52;
					lblSpeed.Left = 120;
					break;
				// Italian
				case (int)ctlVisionGuideBase.EVisionLangID.Italian:
				// German
				case (int)ctlVisionGuideBase.EVisionLangID.German:
					// Italian has no statements of its own and falls through, so Italian and
					// German share this layout.
					cmbJogMode.Left = 66;
					cmbJogMode.Width = 46;
					cmbSpeed.Left = 180;
					cmbSpeed.Width = 46;
					btnRunSequence.Width = 100;
					lblCycles.Left = 130;
					break;
			}
			// The handler stays attached to the parent form for as long as that form raises
			// Resize.
			this.ParentForm.Resize += new System.EventHandler(ParentForm_Resize);

			// Routes the display's mouse feedback to this control's status bar.
			this.picVision.Mouse.StatusBar = this.statusBar;

			this.cmbRobot.ForeColor = Color.Blue;
			this.lblRobot.ForeColor = Color.Blue;

			//Guarantee model graphics are off if VisionGuide isn't running
			Vision.ForceGraphicsOn = false;
			// Both display overrides are cleared, so neither setting carries over from an earlier
			// session.
			Vision.ForceLabelsOff = false;

			//Initialize PropGrids
			this.txtCycles.ContextMenuStrip = new ContextMenuStrip();
			// The empty ContextMenuStrip replaces the text box's default context menu. Result
			// grids are initialized with an extra true argument, while property grids use the
			// default.
			this.InitPropGrid(dgSeqProps);
			this.InitPropGrid(dgSeqResults, true);
			this.InitPropGrid(dgObjProps);
			this.InitPropGrid(dgObjResults, true);
			this.InitPropGrid(dgCalProps);
			this.InitPropGrid(dgCalResults, true);

			// Each tab is addressed through ETabIndex, so the enum values must match the tab order
			// in the designer.
			this.tabVision.Tabs[(int)ETabIndex.Seq].Text = beldaNor.CCaptions.GetCaption(1381);
			this.tabVision.Tabs[(int)ETabIndex.Obj].Text = beldaNor.CCaptions.GetCaption(1382);
			this.tabVision.Tabs[(int)ETabIndex.Cal].Text = beldaNor.CCaptions.GetCaption(2600);
			this.tabVision.Tabs[(int)ETabIndex.Jog].Text = beldaNor.CCaptions.GetCaption(1383);
			this.tabVision.Tabs[(int)ETabIndex.Vision].Text = beldaNor.CCaptions.GetCaption(2592);

			// When RCIF reports zero robots, the Jog and Vision tabs are disabled. With one or
			// more robots, they keep whatever state the designer gave them.
			if (Vision.RCIF.NumberOfRobots == 0)
			{
				this.tabVision.Tabs[(int)ETabIndex.Jog].Enabled = false;
				this.tabVision.Tabs[(int)ETabIndex.Vision].Enabled = false;
			}

			// Init Menu captions
			InitMenuItem(this.tbarMgrVision.Tools["NewSequence"], 0, 1264);
			// Every InitMenuItem call passes zero for one of the two IDs. Most give the caption ID
			// as the third argument, while Zoom, lblZoomModel and mnuFileExit give it as the
			// second.
			InitMenuItem(this.tbarMgrVision.Tools["DeleteSequence"], 0, 1265);
			InitMenuItem(this.tbarMgrVision.Tools["NewBlob"], 0, 1267);
			InitMenuItem(this.tbarMgrVision.Tools["NewCorrelation"], 0, 1266);
			InitMenuItem(this.tbarMgrVision.Tools["NewGeometric"], 0, 2282);
			InitMenuItem(this.tbarMgrVision.Tools["NewEdge"], 0, 1268);
			InitMenuItem(this.tbarMgrVision.Tools["NewImageOp"], 0, 1913);
			InitMenuItem(this.tbarMgrVision.Tools["NewPolar"], 0, 1269);
			InitMenuItem(this.tbarMgrVision.Tools["NewPoint"], 0, 1271);
			InitMenuItem(this.tbarMgrVision.Tools["NewLine"], 0, 1272);
			InitMenuItem(this.tbarMgrVision.Tools["NewFrame"], 0, 1273);
			InitMenuItem(this.tbarMgrVision.Tools["NewCodeReader"], 0, 905);
			InitMenuItem(this.tbarMgrVision.Tools["NewOCR"], 0, 904);
			InitMenuItem(this.tbarMgrVision.Tools["NewColorMatch"], 0, 3472);
			InitMenuItem(this.tbarMgrVision.Tools["NewLineFinder"], 0, 2783);
			InitMenuItem(this.tbarMgrVision.Tools["NewLineInspector"], 0, 3731);
			InitMenuItem(this.tbarMgrVision.Tools["NewArcFinder"], 0, 2784);
			InitMenuItem(this.tbarMgrVision.Tools["NewArcInspector"], 0, 3732);
			InitMenuItem(this.tbarMgrVision.Tools["NewDefectFinder"], 0, 2785);
			InitMenuItem(this.tbarMgrVision.Tools["NewCal"], 0, 1280);
			InitMenuItem(this.tbarMgrVision.Tools["DeleteCal"], 0, 1281);
			InitMenuItem(this.tbarMgrVision.Tools["ForceLabelsOff"], 0, 1275);
			InitMenuItem(this.tbarMgrVision.Tools["ForceGraphicsOn"], 0, 1276);
			InitMenuItem(this.tbarMgrVision.Tools["ShowCurrObject"], 0, 2789);
			InitMenuItem(this.tbarMgrVision.Tools["DeleteObject"], 0, 1274);
			InitMenuItem(this.tbarMgrVision.Tools["Histogram"], 0, 1278);
			InitMenuItem(this.tbarMgrVision.Tools["Statistics"], 0, 1279);
			InitMenuItem(this.tbarMgrVision.Tools["Freeze"], 0, 1915);
			InitMenuItem(this.tbarMgrVision.Tools["Color"], 0, 3473);
			InitMenuItem(this.tbarMgrVision.Tools["Zoom"], 3158, 0);
			InitMenuItem(this.tbarMgrVision.Tools["lblZoomModel"], 3158, 0);
			InitMenuItem(this.tbarMgrVision.Tools["Brush"], 0, 3154);
			InitMenuItem(this.tbarMgrVision.Tools["Erase"], 0, 3155);
			InitMenuItem(this.tbarMgrVision.Tools["EraseAll"], 0, 3156);
			InitMenuItem(this.tbarMgrVision.Tools["Pointer"], 0, 3157);
			// The exit item belongs to the File popup, so it is looked up through that popup's own
			// Tools collection and not the manager's.
			mnuFile = (PopupMenuTool)tbarMgrVision.Tools["mnuFile"];
			InitMenuItem(mnuFile.Tools["mnuFileExit"], 56, 0);
			mnuTools = (PopupMenuTool)tbarMgrVision.Tools["mnuVision"];
			// The mnuVision popup stays in the manager but is hidden.
			mnuTools.SharedProps.Visible = false;

			//Create valuelist for zoom menu
			valList = new ValueList();
			// Per-session editing state is reset here, between creating the zoom list and filling
			// it.
			this.m_chkFreeJoints = null;
			this.m_preserveListSelections = false;
			this.m_robotTabInitialized = false;
			this.splitContainer1.Panel1MinSize = 200;
			this.splitContainer1.Panel2MinSize = 200;
			// m_zoom starts at -1, the value of the first zoom item (caption 3152), which
			// SelectedIndex = 0 selects below, so the field and the combo agree from the start.
			this.m_zoom = -1;
			// Each item pairs display text with an integer value. The first uses -1, and the rest
			// are percentages from 50 to 800.
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem(beldaNor.CCaptions.GetCaption(3152), -1));
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem("50%", 50));
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem("75%", 75));
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem("100%", 100));
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem("150%", 150));
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem("200%", 200));
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem("250%", 250));
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem("300%", 300));
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem("400%", 400));
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem("800%", 800));
			tlComboBox = (ComboBoxTool)tbarMgrVision.Tools["Zoom"];
			tlComboBox.ValueList = valList;
			tlComboBox.SelectedIndex = 0;
			// MaxWidth stays at 300 unscaled, while the width chosen below is scaled.
			tlComboBox.SharedProps.MaxWidth = 300;
			// Picks the unscaled combo width per language, with 150 for any other language, and
			// Italian shares German's 120.
			switch (Vision.LangID)
			{
				// English
				case (int)ctlVisionGuideBase.EVisionLangID.English:
					tlComboBox.SharedProps.Width = 200;
					break;
				// Spanish
				case (int)ctlVisionGuideBase.EVisionLangID.Spanish:
					tlComboBox.SharedProps.Width = 170;
					break;
				// French
				case (int)ctlVisionGuideBase.EVisionLangID.French:
					tlComboBox.SharedProps.Width = 164;
					break;
				// Italian
				case (int)ctlVisionGuideBase.EVisionLangID.Italian:
				// German
				case (int)ctlVisionGuideBase.EVisionLangID.German:
					tlComboBox.SharedProps.Width = 120;
					break;
				default:
					tlComboBox.SharedProps.Width = 150;
					break;
			}
			// Converts the chosen width to the current scale, for example English 200 becomes
			// ScaleX(200).
			tlComboBox.SharedProps.Width = Utils.ScaleX(tlComboBox.SharedProps.Width);

			//Create valuelist for zoom model
			valList = new ValueList();
			// The model zoom list starts at 100%, its first item, and the picture's ModelZoom
			// starts at 1.
			this.picVision.ModelZoom = 1;
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem("100%", 100));
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem("150%", 150));
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem("200%", 200));
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem("250%", 250));
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem("300%", 300));
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem("400%", 400));
			valList.ValueListItems.Add(beldaNor.Utils.CreateValueListItem("800%", 800));
			tlComboBox = (ComboBoxTool)tbarMgrVision.Tools["ZoomModel"];
			tlComboBox.ValueList = valList;
			tlComboBox.SelectedIndex = 0;

			// Delete Cal starts out disabled
			tbarMgrVision.Tools["DeleteCal"].SharedProps.Enabled = false;

			// Hide OCR button unless OCR is enabled
			tbarMgrVision.Tools["NewOCR"].SharedProps.Visible = Vision.CurrentProject.OCREnabled;

			// Color, NewCodeReader and NewColorMatch are always shown, while NewOCR above depends
			// on the project's OCREnabled setting.
			tbarMgrVision.Tools["Color"].SharedProps.Visible = true;
			tbarMgrVision.Tools["NewCodeReader"].SharedProps.Visible = true;

			tbarMgrVision.Tools["NewColorMatch"].SharedProps.Visible = true;

			// Disable some menu if no display available
			tbarMgrVision.Tools["Histogram"].SharedProps.Enabled = false;
			// Histogram and Statistics start disabled, together with DeleteCal above.
			tbarMgrVision.Tools["Statistics"].SharedProps.Enabled = false;

			// The BrushSize tool hosts a new hidden picture box of scaled size 74 by 20. The box
			// is read back from the tool as m_picBrush, and its Paint and MouseDown events are
			// hooked to the brush handlers.
			tlControl = (ControlContainerTool)tbarMgrVision.Tools["BrushSize"];
			imageBrush = new PictureBox();
			imageBrush.Size = beldaNor.Utils.ScaleSize(74, 20);
			imageBrush.BorderStyle = BorderStyle.None;
			imageBrush.Visible = false;
			tlControl.Control = imageBrush;
			this.m_picBrush = (PictureBox)tlControl.Control;
			this.m_picBrush.Paint += new PaintEventHandler(picBrush_Paint);
			this.m_picBrush.MouseDown += new MouseEventHandler(picBrush_MouseDown);

			// No image file is being displayed at startup.
			m_picDisplayImageFile = null;

			// Starts with an empty list of calibration teach data.
			m_teachCalData = new System.Collections.Generic.List<ctlVisionGuide.STeachCalData>();

			m_jogDistChanged = false;

			// Misc
			btnAbort.Enabled = false;
			// Run and step state starts idle: not aborted, no first step executed, next step 0,
			// and neither a step nor a sequence in a cycle, with one cycle in the text box.
			m_aborted = false;
			// No copied object and no model object are held, and model display on the mouse
			// handler is off.
			m_copyObject = null;
			m_modelObject = null;
			m_processObjectKeys = false;
			m_showingModel = false;
			this.picVision.Mouse.ShowModel = false;
			m_firstStepExecuted = false;
			m_nextStep = 0;
			m_runMode = false;
			m_stepInCycle = false;
			m_seqInCycle = false;
			this.txtCycles.Text = "1";

			Vision.ShowOnlyCurrentObject = false;
			// The first object, index 0, becomes the active one for mouse editing, with graphics
			// drawn and no object filter.
			this.picVision.Mouse.ActiveObject = 0;
			this.picVision.GraphicsEnabled = true;

			// Calibration point teaching is off until started.
			Vision.TeachingCalPoints = false;

			//Register Mouse events
			this.picVision.Mouse.PropsChanged += new CVGMouse.PropsChangedEventHandler(this.PropsChangedByMouse);

			//Register events with Vision
			Vision.NewResults += new CVision.NewResultsEventHandler(this.NewResults);

			//Set control sizes for font
			beldaNor.Utils.MyPerformScaling(this);
			// The picture's position is scaled by hand after MyPerformScaling.
			this.picVision.Top = beldaNor.Utils.ScaleY(this.picVision.Top);
			this.picVision.Left = beldaNor.Utils.ScaleX(this.picVision.Left);
			cmbSeq.Sorted = true;
			// Each grid's font sizes are divided by ScaleFactorY and rounded away from zero. For
			// example, size 9 at factor 1.25 gives 7.2 and becomes 7, and at factor 1.5 it gives
			// exactly 6. Left and Top are scaled with ScaleX and ScaleY.
			this.dgSeqProps.TitleFontSize = (int)Math.Round((float)this.dgSeqProps.TitleFontSize / beldaNor.Utils.ScaleFactorY, MidpointRounding.AwayFromZero);
			this.dgSeqProps.FontSize = (int)Math.Round((float)this.dgSeqProps.FontSize / beldaNor.Utils.ScaleFactorY, MidpointRounding.AwayFromZero);
			this.dgSeqProps.Left = beldaNor.Utils.ScaleX(this.dgSeqProps.Left);
			this.dgSeqProps.Top = beldaNor.Utils.ScaleY(this.dgSeqProps.Top);
			// Visible rows are 7 for sequence properties, 2 for sequence results and 9 for every
			// other grid. ShowChanges is set only on the three property grids.
			this.dgSeqProps.VisibleRows = 7;
			this.dgSeqProps.ShowChanges = true;
			this.dgSeqResults.TitleFontSize = (int)Math.Round((float)this.dgSeqResults.TitleFontSize / beldaNor.Utils.ScaleFactorY, MidpointRounding.AwayFromZero);
			this.dgSeqResults.FontSize = (int)Math.Round((float)this.dgSeqResults.FontSize / beldaNor.Utils.ScaleFactorY, MidpointRounding.AwayFromZero);
			this.dgSeqResults.Left = beldaNor.Utils.ScaleX(this.dgSeqResults.Left);
			this.dgSeqResults.Top = beldaNor.Utils.ScaleY(this.dgSeqResults.Top);
			this.dgSeqResults.VisibleRows = 2;
			this.dgObjProps.TitleFontSize = (int)Math.Round((float)this.dgObjProps.TitleFontSize / beldaNor.Utils.ScaleFactorY, MidpointRounding.AwayFromZero);
			this.dgObjProps.FontSize = (int)Math.Round((float)this.dgObjProps.FontSize / beldaNor.Utils.ScaleFactorY, MidpointRounding.AwayFromZero);
			this.dgObjProps.Left = beldaNor.Utils.ScaleX(this.dgObjProps.Left);
			this.dgObjProps.Top = beldaNor.Utils.ScaleY(this.dgObjProps.Top);
			this.dgObjProps.VisibleRows = 9;
			this.dgObjProps.ShowChanges = true;
			this.dgObjResults.TitleFontSize = (int)Math.Round((float)this.dgObjResults.TitleFontSize / beldaNor.Utils.ScaleFactorY, MidpointRounding.AwayFromZero);
			this.dgObjResults.FontSize = (int)Math.Round((float)this.dgObjResults.FontSize / beldaNor.Utils.ScaleFactorY, MidpointRounding.AwayFromZero);
			this.dgObjResults.Left = beldaNor.Utils.ScaleX(this.dgObjResults.Left);
			this.dgObjResults.Top = beldaNor.Utils.ScaleY(this.dgObjResults.Top);
			this.dgObjResults.VisibleRows = 9;
			this.cmbCal.Sorted = true;
			this.dgCalProps.TitleFontSize = (int)Math.Round((float)this.dgCalProps.TitleFontSize / beldaNor.Utils.ScaleFactorY, MidpointRounding.AwayFromZero);
			this.dgCalProps.FontSize = (int)Math.Round((float)this.dgCalProps.FontSize / beldaNor.Utils.ScaleFactorY, MidpointRounding.AwayFromZero);
			this.dgCalProps.Left = beldaNor.Utils.ScaleX(this.dgCalProps.Left);
			this.dgCalProps.Top = beldaNor.Utils.ScaleY(this.dgCalProps.Top);
			this.dgCalProps.VisibleRows = 9;
			this.dgCalProps.ShowChanges = true;
			this.dgCalResults.TitleFontSize = (int)Math.Round((float)this.dgCalResults.TitleFontSize / beldaNor.Utils.ScaleFactorY, MidpointRounding.AwayFromZero);
			this.dgCalResults.FontSize = (int)Math.Round((float)this.dgCalResults.FontSize / beldaNor.Utils.ScaleFactorY, MidpointRounding.AwayFromZero);
			this.dgCalResults.Left = beldaNor.Utils.ScaleX(this.dgCalResults.Left);
			this.dgCalResults.Top = beldaNor.Utils.ScaleY(this.dgCalResults.Top);
			this.dgCalResults.VisibleRows = 9;

			// Set list column widths after scaling has occurred
			g = this.CreateGraphics();
			// All six grids get COL_WIDTH, which is 232, as their base width.
			dgSeqProps.Width = COL_WIDTH;
			dgSeqResults.Width = COL_WIDTH;
			dgObjProps.Width = COL_WIDTH;
			dgObjResults.Width = COL_WIDTH;
			dgCalProps.Width = COL_WIDTH;
			dgCalResults.Width = COL_WIDTH;
			// Only when the horizontal DPI is exactly 96 do the widths pass through ScaleX, and at
			// any other DPI they stay at 232.
			if (g.DpiX == 96)
			{
				dgSeqProps.Width = beldaNor.Utils.ScaleX(dgSeqProps.Width);
				dgSeqResults.Width = beldaNor.Utils.ScaleX(dgSeqResults.Width);
				dgObjProps.Width = beldaNor.Utils.ScaleX(dgObjProps.Width);
				dgObjResults.Width = beldaNor.Utils.ScaleX(dgObjResults.Width);
				dgCalProps.Width = beldaNor.Utils.ScaleX(dgCalProps.Width);
				dgCalResults.Width = beldaNor.Utils.ScaleX(dgCalResults.Width);
			}

			// Setup controls
			this.Reset();
			// Cleared only after Reset, so Reset also runs while the control is marked as
			// initializing.
			this.m_initializing = false;
		}

	}

}

/*
 * Loads a robot's settings from the controller into the robot manager's pages, and writes edited
 * pages back. Load first builds arrays of like controls. It then runs each page's Init and Load
 * steps in order: point grids are created before their data are filled, and the robot list is
 * chosen last. The shared m_loading flag is raised around every fill done in code, so change
 * handlers ignore those fills and send nothing. Each Save method checks all rows first and copies
 * into the robot's data only when every row is valid; if the write fails, it clears
 * DataRcvdFromController on that data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using beldaNor;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

namespace beldaTo
{
	internal partial class frmRobotManager : CMyMdiChild
	{
		#region Modes and page numbers

		/// <summary>
		/// Values of Mode: 0 is the robot manager of the main window, 1 the one of the operator
		/// window (the project's operator settings apply), 2 and 3 a teach window shown as a dialog
		/// with the jog page only (2 teaches a point of a point file, 3 a position for a wizard).
		/// </summary>
		internal static class EMode
		{
			public const int Normal = 0;
			public const int Teach = 1;
			public const int Local = 2;
			public const int pmBoxWizard = 2;
			public const int Mass = 2;
			public const int Joint = 3;
			public const int ReadOnly = 3;
		}

		internal static class SolneLinMgrModes
		{
			public const int VisionArmWiz = 3;
		}

		internal static class RobotManagerMode
		{
			public const int Calibration = 3;
			public const int rmTeaching = 3;
		}

		/// <summary>Tab numbers of tabRobotManager.</summary>
		internal static class ETabRobotManager
		{
			public const int PointsDef = 2;
			public const int ForceCurveShape = 3;
			public const int BoxCenter = 16;
		}

		/// <summary>
		/// Index of each page in tabRobotManager.Tabs. The same index also reads
		/// AppMain.Project.OprRobotMgr.Tabs, the operator's per-page flags, so the order must
		/// follow the tab order. Jog is 1 because the teach modes 2 and 3 select and show page 1.
		/// </summary>
		private enum EPropPageIndex
		{
			PrimaryTab = 0,
			Jog = 1,
			PointEditor = 2,
			ForceSensor = 3,
			Archs = 4,
			Locals = 5,
			Tools = 6,
			Arms = 7,
			Pallets = 8,
			ECPs = 9,
			Boxes = 10,
			Planes = 11,
			Weight = 12,
			Inertia = 13,
			Mass = 14,
			ForceConstraints = 15,
			VRT = 16,
			XYZLimits = 17,
			JointLimits = 18,
			Home = 19,
			MCalOrder = 20
		}

		private enum EMotionParams
		{
			ECmdPointNo = 0,
			EParam = 1,
			EParam2 = 2
		}

		#endregion

		/// <summary>
		/// Robot is the one whose settings the pages show; when it is null at Load, the
		/// controller's current robot is used.
		/// </summary>
		public CRobot Robot;
		public CRobotManager RobotManager;
		public int Mode;
		public bool RefreshSettingsOnActivate;

		private bool m_activated;
		private bool m_closing;
		private bool m_unloading;
		private bool m_dataChanged;
		private bool m_pointsChanged;
		private bool m_forceChanged;
		private bool m_forceEditorInitialized;
		private bool m_jogInCycle;
		private bool m_jogCmdInQue;
		private bool m_jogDistChanged;
		private bool m_jogExpanded;
		private bool m_jogAllowExpand;
		private bool m_mouseUp;
		private bool m_videoEnabled;
		private bool m_networkCamerasUpdated;
		private bool m_sizeNotSet;
		private bool m_btnEditPointEnabled;
		private bool m_btnEditForceEnabled;
		private int m_minWidth;
		private int m_minHeight;
		private int m_currJoint;
		private int m_forceTabIndex;
		private int m_forceRowIndex;
		private Size m_size;
		private EHelpID m_helpID;
		private string m_readPosPrompt;
		private string m_pointListKeyBuf = "";
		private string m_forceListKeyBuf = "";
		private Button m_currJogButton;
		private ecTextBox m_currTextBox;
		private ToolTip m_toolTip;
		/// <summary>
		/// One jog distance per joint J1 to J9, filled by the controller in UpdateJogDistances.
		/// </summary>
		private float[] m_jogDists = new float[9];
		/// <summary>
		/// One entry per motion parameter box, 1 to 3, holding what ShowMotionParam last set for
		/// it.
		/// </summary>
		private SMotionCmdParam[] m_motionParams;
		private DataTable m_archDataTable;
		private DataTable m_armDataTable;
		private DataTable m_boxDataTable;
		private DataTable m_vrtDataTable;
		private DataSet m_palletDataSet;
		private ComboBoxTool m_cmbRobot;
		private ComboBoxTool m_cmbLocal;
		private ComboBoxTool m_cmbTool;
		private ComboBoxTool m_cmbArm;
		private ComboBoxTool m_cmbECP;
		private ComboBoxTool m_cmbVRT;
		private LabelTool m_lblArm;
		private LabelTool m_lblECP;
		private LabelTool m_lblVRT;
		private ecComboBox[] m_cmbMotionParams;
		private ecTextBox[] m_txtMotionParams;
		private ecLabel[] m_lblMotionParams;
		private ecCheckBox[] m_chkPulse;
		private ecCheckBox[] m_chkFree;
		private ecLabel[] m_lblCurrPos;
		private ecLabel[] m_lblCurrPosLabel;
		private ecLabel[] m_lblJogDist;
		private ecTextBox[] m_txtJogDist;
		private ecTextBox[] m_txtRangeMin;
		private ecTextBox[] m_txtRangeMax;

		/// <summary>
		/// Sets up the lists of like controls and the toolbar tools, then fills every page from the
		/// robot, the same way a change of robot does.
		/// </summary>
		private void frmRobotManager_Load(object sender, EventArgs e)
		{
			// Raised for the whole load so handlers such as cmbJogMode_SelectedIndexChanged return
			// at once instead of sending each filled value to the controller.
			m_loading = true;
			// The grids the designer filled raised their change events while the form was built;
			// those are no edits.
			m_dataChanged = false;
			Utils.SetCursor(Cursors.WaitCursor);
			// Registers this form in the robot manager's list of open instances.
			RobotManager.Instances.Add(this);
			m_toolTip = new ToolTip();
			m_cmbMotionParams = new ecComboBox[] { cmbParam1, cmbParam2, cmbParam3 };
			m_txtMotionParams = new ecTextBox[] { txtParm1, txtParm2, txtParm3 };
			m_lblMotionParams = new ecLabel[] { lblParm1, lblParm2, lblParm3 };
			m_motionParams = new SMotionCmdParam[3];
			m_chkPulse = new ecCheckBox[] { chkPulseJ1, chkPulseJ2, chkPulseJ3, chkPulseJ4, chkPulseJ5, chkPulseJ6, chkPulseJ7, chkPulseJ8, chkPulseJ9 };
			m_chkFree = new ecCheckBox[] { chkFreeJ1, chkFreeJ2, chkFreeJ3, chkFreeJ4, chkFreeJ5, chkFreeJ6, chkFreeJ7, chkFreeJ8, chkFreeJ9 };
			m_lblCurrPos = new ecLabel[] { lblCurrPos1, lblCurrPos2, lblCurrPos3, lblCurrPos4, lblCurrPos5, lblCurrPos6, lblCurrPos7, lblCurrPos8, lblCurrPos9 };
			m_lblCurrPosLabel = new ecLabel[] { lblCurrPosLabel1, lblCurrPosLabel2, lblCurrPosLabel3, lblCurrPosLabel4, lblCurrPosLabel5, lblCurrPosLabel6, lblCurrPosLabel7, lblCurrPosLabel8, lblCurrPosLabel9 };
			m_lblJogDist = new ecLabel[] { lblJogDist1, lblJogDist2, lblJogDist3, lblJogDist4, lblJogDist5, lblJogDist6, lblJogDist7, lblJogDist8, lblJogDist9 };
			m_txtJogDist = new ecTextBox[] { txtJogDist1, txtJogDist2, txtJogDist3, txtJogDist4, txtJogDist5, txtJogDist6, txtJogDist7, txtJogDist8, txtJogDist9 };
			m_txtRangeMin = new ecTextBox[] { txtRangeMinJ1, txtRangeMinJ2, txtRangeMinJ3, txtRangeMinJ4, txtRangeMinJ5, txtRangeMinJ6, txtRangeMinJ7, txtRangeMinJ8, txtRangeMinJ9 };
			m_txtRangeMax = new ecTextBox[] { txtRangeMaxJ1, txtRangeMaxJ2, txtRangeMaxJ3, txtRangeMaxJ4, txtRangeMaxJ5, txtRangeMaxJ6, txtRangeMaxJ7, txtRangeMaxJ8, txtRangeMaxJ9 };
			m_cmbRobot = (ComboBoxTool)tbarMgr.Tools["cmbRobot"];
			m_cmbLocal = (ComboBoxTool)tbarMgr.Tools["cmbLocal"];
			m_cmbTool = (ComboBoxTool)tbarMgr.Tools["cmbTool"];
			m_cmbArm = (ComboBoxTool)tbarMgr.Tools["cmbArm"];
			m_cmbECP = (ComboBoxTool)tbarMgr.Tools["cmbECP"];
			m_cmbVRT = (ComboBoxTool)tbarMgr.Tools["cmbVRT"];
			m_lblArm = (LabelTool)tbarMgr.Tools["lblArm"];
			m_lblECP = (LabelTool)tbarMgr.Tools["lblECP"];
			m_lblVRT = (LabelTool)tbarMgr.Tools["lblVRT"];
			m_cmbRobot.Tag = false;
			m_cmbLocal.Tag = false;
			m_cmbTool.Tag = false;
			m_cmbArm.Tag = false;
			m_cmbECP.Tag = false;
			m_cmbVRT.Tag = false;
			CCaptions.LoadCaptions(Controls);

			cmbMotionCmd.Items.Clear();
			foreach (EMotionCmd cmd in new EMotionCmd[] { EMotionCmd.Go, EMotionCmd.TGo, EMotionCmd.Move, EMotionCmd.Jump, EMotionCmd.JumpZ0, EMotionCmd.Jump3, EMotionCmd.Jump3CP, EMotionCmd.Arc, EMotionCmd.Arc3, EMotionCmd.JumpTLZ, EMotionCmd.Pulse0 })
			{
				// Each item keeps the command's numeric value; only Pulse0 gets a caption
				// different from its enum name.
				cmbMotionCmd.Items.Add(new SListItem(cmd == EMotionCmd.Pulse0 ? "Pulse 0" : cmd.ToString(), (int)cmd));
			}
			cmbZoom.Items.Clear();
			foreach (int zoom in new int[] { 25, 50, 75, 100, 150, 200, -1 })
			{
				// The value -1 stands for the "Fit" entry; the other values are percentages.
				cmbZoom.Items.Add(new SListItem(zoom > 0 ? zoom.ToString() + "%" : "Fit", zoom));
			}
			// Index 3 is the 100% entry.
			cmbZoom.SelectedIndex = 3;

			// Must come before any Init or Load step, since they all read Robot.
			if (Robot == null)
			{
				Robot = AppMain.Robots.CurrRobot;
			}
			RobotManager.FillJogModeCombo(cmbJogMode);
			SetLayout();
			InitArchTab();
			LoadArchData();
			InitArmsTab();
			LoadArmData();
			InitPalletsTab();
			LoadPalletData();
			InitHomeConfigTab();
			InitMcordrTab();
			// The grids are created before InitLocalsTab and the other Init steps, so their rows
			// exist when those steps fill them (see CreatePointGrid).
			CreatePointGrid(dgLocals);
			CreatePointGrid(dgTools);
			CreatePointGrid(dgECPs);
			CreatePointGrid(dgPlanes);
			CreatePointGrid(dgPoints);
			InitLocalsTab();
			InitToolsTab();
			InitECPsTab();
			InitBoxesTab();
			InitPlanesTab();
			InitInertiaTab();
			InitMassTab();
			LoadMassData();
			InitRangeTab();
			InitVRTTab();
			// The VRT grid is set up only with the VRT option, so its data are loaded only then.
			if (AppMain.Options.IsOptionActive(EOptions.VRT) && AppMain.Controller.VRTEnabled)
			{
				LoadVRTData();
			}
			InitWeightTab();
			InitXYZLimTab();
			InitForceTab();
			InitForceSensorTab();
			InitJogGrippers();
			InitJogTab();
			InitPointsTab();
			InitControlPanel();
			LoadCmbLocal();
			LoadCmbTool();
			LoadCmbArm();
			LoadCmbECP();
			LoadCmbVRT();
			// Choosing the robot in the list loads its pages again, as a change of robot does, now
			// that every page and list is set up.
			LoadCmbRobot();
			ShowModeTabs();
			ExpandWidth(false);
			// Set before RefreshSettings and UpdateCurrPos, which run with the form marked loaded.
			m_loaded = true;
			RefreshSettings();
			UpdateCurrPos();
			if (m_showVideo)
			{
				ShowVideo(true);
			}
			// Every page is now filled, so nothing counts as edited yet; Apply and Restore stay
			// off until a real change.
			m_dataChanged = false;
			btnApply.Enabled = false;
			btnRestore.Enabled = false;
			// The teach modes 2 and 3 open on the jog page (index 1); the other modes open on the
			// first page.
			tabRobotManager.SelectedTab = tabRobotManager.Tabs[(Mode == 2 || Mode == 3) ? 1 : 0];
			m_loading = false;
			Utils.SetCursor(Cursors.Default);
		}

		/// <summary>
		/// Mode 1 shows the pages the project's operator settings allow. Modes 2 and 3 show only
		/// the jog page, with the prompt and the Teach and Cancel buttons below it.
		/// </summary>
		private void ShowModeTabs()
		{
			int i;
			switch (Mode)
			{
				// Hides each page whose operator flag is false; pages already hidden by their Init
				// step stay hidden.
				case 1:
					for (i = 0; i < tabRobotManager.Tabs.Count; i++)
					{
						if (!AppMain.Project.OprRobotMgr.Tabs[i])
						{
							tabRobotManager.Tabs[i].Visible = false;
						}
					}
					break;
				case 2:
				case 3:
					for (i = 0; i < tabRobotManager.Tabs.Count; i++)
					{
						// Only the jog page is shown, plus the point editor page when
						// m_showJogCommands is set.
						tabRobotManager.Tabs[i].Visible = i == 1 || (i == 2 && m_showJogCommands);
					}
					lblPrompt.Visible = true;
					btnTeachPoint.Visible = true;
					btnCancel.Visible = true;
					tbarMgr.Tools["btnIOMon"].SharedProps.Visible = false;
					// The form grows by a scaled 76 pixels to make room for the prompt and the
					// Teach and Cancel buttons.
					Height = Height + Utils.ScaleY(76);
					break;
			}
			// Teach is off only in mode 2 with jog commands shown and no points to choose; for
			// example, Mode 2, m_showJogCommands true and an empty cmbTeachPoints disables it,
			// while every other mode leaves it on.
			btnTeachPoint.Enabled = Mode != 2 || cmbTeachPoints.Items.Count > 0 || !m_showJogCommands;
		}

		private void InitControlPanel()
		{
			// The caller's m_loading is saved and put back, so a call made during Load leaves the
			// flag raised.
			bool loading = m_loading;
			m_loading = true;
			// The free-joint state is marked as not yet received before Read, the same flag the
			// failed saves clear.
			Robot.SFree.DataRcvdFromController = false;
			Robot.SFree.Read();
			UpdateControlPanel();
			m_loading = loading;
		}

		/// <summary>
		/// Fills the jog page: jog modes, speed, the position display, jog distances, the pulse
		/// check boxes and the motion command lists for the robot's joints.
		/// </summary>
		private void InitJogTab()
		{
			int i;
			bool loading = m_loading;
			m_loading = true;
			RobotManager.FillJogModeCombo(cmbJogMode);
			for (i = 0; i < 9; i++)
			{
				// All nine check boxes are captioned J1 to J9; which joints apply is decided
				// elsewhere.
				m_chkPulse[i].Text = "J" + (i + 1).ToString();
				m_chkFree[i].Text = "J" + (i + 1).ToString();
			}
			// JogPosDisplay 1 shows joint values, 2 pulses, and any other value world coordinates.
			switch (Robot.JogPosDisplay)
			{
				case 1:
					optPosJoint.Checked = true;
					break;
				case 2:
					optPosPulse.Checked = true;
					break;
				default:
					optPosWorld.Checked = true;
					break;
			}
			UpdatePosLabels();
			UpdateJogPrefs();
			// The jog page can only expand when a vision or force panel exists to show.
			m_jogAllowExpand = AppMain.VisionGuide.Enabled || (AppMain.ForceGuide.Enabled && Robot.HasForceSensor);
			tbarMgr.Tools["btnVision"].SharedProps.Visible = AppMain.VisionGuide.Enabled;
			tbarMgr.Tools["btnForce"].SharedProps.Visible = AppMain.ForceGuide.Enabled && Robot.HasForceSensor;
			tabJog.Tabs[1].Visible = AppMain.ForceGuide.Enabled && Robot.HasForceFiles && Robot.HasForceSensor;
			m_btnEditPointEnabled = Mode != 2 && Mode != 3;
			m_btnEditForceEnabled = Mode != 2 && Mode != 3;
			if (cmbMotionCmd.Items.Count > 0)
			{
				// The last motion command chosen is selected again.
				string last = Utils.GetUserRegistryValue("RobotManager", "LastJogMotionCmd", "");
				// FindStringExact returns -1 for an empty or unknown stored name, and Math.Max
				// turns that into 0, the first command (Go).
				cmbMotionCmd.SelectedIndex = Math.Max(0, cmbMotionCmd.FindStringExact(last));
			}
			m_loading = loading;
		}

		private void cmbJogMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Fills done in code and a cleared selection send nothing to the controller.
			if (m_loading || cmbJogMode.SelectedIndex < 0)
			{
				return;
			}
			CRobot robot = Robot;
			robot.JogMode = ((SListItem)cmbJogMode.SelectedItem).Value;
			// The jog mode is sent together with the current local number.
			robot.Controller.SetJogMode(robot.RobotNumber, robot.JogMode, robot.Local.CurrentLocal);
			UpdateJogPrefs();
			AppMain.VisionGuide.UpdateJogTab();
		}

		/// <summary>
		/// Sends the chosen distance selection (0 continuous, 1 long, 2 medium, 3 short) and shows
		/// the controller's distances for it. Continuous jogging has no distances to edit.
		/// </summary>
		private void UpdateJogDistances()
		{
			CRobot robot = Robot;
			bool loading = m_loading;
			m_loading = true;
			// If no option is checked, JogDistSelection keeps its previous value and that value is
			// sent again.
			if (optJogDistContinuous.Checked)
			{
				robot.JogDistSelection = 0;
			}
			else if (optJogDistLong.Checked)
			{
				robot.JogDistSelection = 1;
			}
			else if (optJogDistMedium.Checked)
			{
				robot.JogDistSelection = 2;
			}
			else if (optJogDistShort.Checked)
			{
				robot.JogDistSelection = 3;
			}
			robot.Controller.SetJogDistSelection(robot.RobotNumber, robot.JogDistSelection);
			robot.Controller.GetJogDistValues(robot.RobotNumber, m_jogDists);
			for (int i = 0; i < 9; i++)
			{
				// A box is editable only for step jogging on an enabled joint; for example, with
				// Medium chosen and J7 disabled, box 7 is emptied and disabled.
				bool enabled = robot.JogDistSelection != 0 && robot.Joints[i].Enabled;
				m_txtJogDist[i].Text = enabled ? m_jogDists[i].ToString("0.000") : "";
				m_txtJogDist[i].Enabled = enabled;
			}
			// The boxes now show the controller's values, so no distance edit is pending.
			m_jogDistChanged = false;
			m_loading = loading;
		}

		/// <summary>
		/// Shows a position read from the controller: values 0 to 8 are the axes in the chosen
		/// display, 9 to 11 hand, elbow and wrist, 12 to 14 the J1, J4 and J6 flags.
		/// </summary>
		public void UpdateCurrPos(float[] pos)
		{
			// Pulses are whole numbers, so the pulse display drops the decimals.
			string format = Robot.JogPosDisplay == 2 ? "0" : "0.000";
			for (int i = 0; i < 9; i++)
			{
				// pos must hold at least 15 values. A disabled label keeps its old text.
				if (m_lblCurrPos[i].Enabled)
				{
					m_lblCurrPos[i].Text = pos[i].ToString(format);
				}
			}
			// A zero flag gives the first word, any other value the second; for example, pos[9] =
			// 1 shows "Lefty".
			lblHand.Text = pos[9] == 0 ? "Righty" : "Lefty";
			lblElbow.Text = pos[10] == 0 ? "Above" : "Below";
			lblWrist.Text = pos[11] == 0 ? "NoFlip" : "Flip";
			lblJ1Flag.Text = ((int)pos[12]).ToString();
			lblJ4Flag.Text = ((int)pos[13]).ToString();
			lblJ6Flag.Text = ((int)pos[14]).ToString();
		}

		/// <summary>
		/// Shows or hides motion parameter paramNum (1 to 3). A Number parameter is typed in the
		/// text box, starting with defaultText; the others are chosen from the combo box.
		/// </summary>
		private void ShowMotionParam(int paramNum, bool paramVisible, int paramType, string caption, string defaultText)
		{
			// paramNum 1 to 3 maps to array index 0 to 2.
			int i = paramNum - 1;
			m_motionParams[i].paramVisible = paramVisible;
			m_motionParams[i].paramType = paramType;
			m_lblMotionParams[i].Visible = paramVisible;
			m_txtMotionParams[i].Visible = paramVisible && paramType == CRobot.EVarType.Number;
			m_cmbMotionParams[i].Visible = paramVisible && paramType != CRobot.EVarType.Number;
			// A hidden parameter keeps its old caption, text and list items; only its visibility
			// and stored type change.
			if (!paramVisible)
			{
				return;
			}
			m_lblMotionParams[i].Text = caption;
			if (paramType == CRobot.EVarType.Number)
			{
				m_txtMotionParams[i].Text = defaultText;
			}
			else if (paramType == CRobot.EVarType.Point || paramType == CRobot.EVarType.Arch)
			{
				// The ROT parameters are chosen from a list with an empty entry for none.
				m_cmbMotionParams[i].Items.Clear();
				m_cmbMotionParams[i].Items.Add("");
				// Arch parameters show "ROT ECP" when the ECP option is active, and the other
				// types show "ROT".
				m_cmbMotionParams[i].Items.Add(paramType == CRobot.EVarType.Arch && AppMain.Options.IsOptionActive(EOptions.ECP) ? "ROT ECP" : "ROT");
				m_cmbMotionParams[i].SelectedIndex = 0;
			}
		}

		/// <summary>
		/// A point grid builds its rows when it is first shown, and only the selected page of a
		/// tab control is shown. The hidden pages holding the grid are shown for the moment the
		/// grid is created, so its rows exist before the page's data are loaded.
		/// </summary>
		internal static void CreatePointGrid(ecPointEditor grid)
		{
			List<Control> pages = new List<Control>();
			// Walks up from the grid to the form and records each tab page that is not the
			// selected page of its tab control, so grids inside nested tab controls are handled
			// too.
			for (Control c = grid.Parent; c != null && !(c is Form); c = c.Parent)
			{
				UltraTabPageControl page = c as UltraTabPageControl;
				UltraTabControl tabs = (page != null) ? page.Parent as UltraTabControl : null;
				if (tabs != null && (tabs.SelectedTab == null || tabs.SelectedTab.TabPage != page))
				{
					pages.Add(page);
				}
			}
			foreach (Control page in pages)
			{
				page.Visible = true;
			}
			// Only the pages recorded above are hidden again, so the pages that were already
			// showing stay as they were.
			grid.CreateControl();
			foreach (Control page in pages)
			{
				page.Visible = false;
			}
		}

		/// <summary>
		/// Returns the text in double quotes with any inner quotes removed; null or empty gives "".
		/// For example, ab"c becomes "abc" with quotes around it.
		/// </summary>
		private static string AddQuotes(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return "";
			}
			return "\"" + text.Replace("\"", "") + "\"";
		}

		#region Arms

		private void InitArmsTab()
		{
			// Scaling is switched on for this setup, and the caller's setting is restored at the
			// end.
			bool savNoScaling = Utils.NoScaling;
			Utils.NoScaling = false;
			// The page needs valid arm data on the robot, and in operator mode 1 it also needs the
			// operator's flag.
			tabRobotManager.Tabs[(int)EPropPageIndex.Arms].Visible = Robot.Arm.Valid && (Mode != 1 || AppMain.Project.OprRobotMgr.Tabs[(int)EPropPageIndex.Arms]);
			Utils.InitGridAppearance(dgArms);
			m_armDataTable = new DataTable("TableArm");
			// Columns: 0 is the arm number, 1 to 12 are Parm1 to Parm12 held as text, and the last
			// is the hidden Defined flag.
			m_armDataTable.Columns.Add(new DataColumn("Arm", typeof(Int32)));
			for (int j = 1; j <= 12; j++)
			{
				m_armDataTable.Columns.Add(new DataColumn("Parm" + j.ToString(), typeof(String)));
			}
			m_armDataTable.Columns.Add(new DataColumn("Defined", typeof(Boolean)));
			dgArms.DataSource = m_armDataTable;
			UltraGridBand band = dgArms.DisplayLayout.Bands[0];
			Infragistics.Win.Appearance caption = new Infragistics.Win.Appearance();
			caption.TextHAlign = HAlign.Center;
			caption.TextVAlign = VAlign.Middle;
			band.Columns[0].CellAppearance = caption;
			band.Columns[0].Width = Utils.ScaleX(40);
			band.Columns[0].CellActivation = Activation.NoEdit;
			// Six axis and N robots use all twelve parameters, the others the first five.
			int numParams = (Robot.Type == SolneLinType.SixAxis || Robot.Type == SolneLinType.N) ? 12 : 5;
			for (int j = 1; j <= 12; j++)
			{
				UltraGridColumn col = band.Columns[j];
				col.Width = Utils.ScaleX(64);
				col.MaxLength = 10;
				col.Hidden = j > numParams;
			}
			band.Columns["Defined"].Hidden = true;
			dgArms.DisplayLayout.Override.HeaderAppearance = caption;
			dgArms.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			dgArms.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
			dgArms.DisplayLayout.Override.SelectTypeCell = SelectType.None;
			dgArms.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			dgArms.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			dgArms.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			dgArms.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
			Utils.NoScaling = savNoScaling;
		}

		/// <summary>
		/// Arms 1 to MaxArms-1 get their row here, and UpdateArmsTab fills in the values.
		/// </summary>
		private void LoadArmData()
		{
			Robot.Arm.Read();
			// Old rows are cleared first, so reloading never duplicates them.
			m_armDataTable.Clear();
			// Arm 0 gets no row; row i - 1 holds arm i, so a MaxArms of 16 gives 15 rows for arms
			// 1 to 15.
			for (int i = 1; i < AppMain.Controller.MaxArms; i++)
			{
				DataRow dr = m_armDataTable.NewRow();
				dr["Arm"] = i;
				dr["Defined"] = false;
				m_armDataTable.Rows.Add(dr);
			}
			UpdateArmsTab();
		}

		private bool SaveArms()
		{
			int i;
			int j;
			float value;
			DataRow row;
			// Every defined arm needs all its visible parameters as numbers before anything is
			// copied into the robot.
			for (i = 1; i < AppMain.Controller.MaxArms; i++)
			{
				row = m_armDataTable.Rows[i - 1];
				if (Convert.ToBoolean(row["Defined"]))
				{
					for (j = 1; j <= 12; j++)
					{
						if (dgArms.DisplayLayout.Bands[0].Columns[j].Hidden)
						{
							continue;
						}
						if (Convert.IsDBNull(row["Parm" + j.ToString()]))
						{
							Utils.MsgBox(CCaptions.GetCaption(3116));
							return false;
						}
						if (!float.TryParse((string)row["Parm" + j.ToString()], out value))
						{
							Utils.MsgBox(CCaptions.GetCaption(3083));
							return false;
						}
					}
				}
			}
			for (i = 1; i < AppMain.Controller.MaxArms; i++)
			{
				row = m_armDataTable.Rows[i - 1];
				// Every row is copied, defined or not, and an empty cell becomes 0.
				Robot.Arm.Data[i].Defined = Convert.ToBoolean(row["Defined"]);
				for (j = 1; j <= 12; j++)
				{
					object cell = row["Parm" + j.ToString()];
					Robot.Arm.Data[i].@params[j - 1] = Convert.IsDBNull(cell) ? 0f : float.Parse((string)cell);
				}
			}
			// When the write fails, the data are marked as not received, the same as in the other
			// Save methods.
			bool savedOk = Robot.Arm.Write();
			if (!savedOk)
			{
				Robot.Arm.DataRcvdFromController = false;
			}
			// The toolbar's arm list is rebuilt whether or not the write worked.
			LoadCmbArm();
			return savedOk;
		}

		#endregion

		#region Arch, locals, tools, ECPs, planes, boxes, pallets, range

		private bool SaveArch()
		{
			int i;
			float depart;
			float appro;
			// Commits the cell being edited, so its text is in the table before the check.
			dgArch.PerformAction(UltraGridAction.ExitEditMode, false, false);
			for (i = 0; i < m_archDataTable.Rows.Count; i++)
			{
				// Every arch row needs both heights; there is no Defined flag to skip a row.
				DataRow row = m_archDataTable.Rows[i];
				if (Convert.IsDBNull(row["Depart Z"]) || Convert.IsDBNull(row["Approach Z"]))
				{
					Utils.MsgBox(CCaptions.GetCaption(3116));
					return false;
				}
				if (!float.TryParse((string)row["Depart Z"], out depart) || !float.TryParse((string)row["Approach Z"], out appro))
				{
					Utils.MsgBox(CCaptions.GetCaption(3083));
					return false;
				}
			}
			for (i = 0; i < m_archDataTable.Rows.Count; i++)
			{
				DataRow row = m_archDataTable.Rows[i];
				CRobot.SArchData data = new CRobot.SArchData();
				data.DepartZ = float.Parse((string)row["Depart Z"]);
				data.ApproZ = float.Parse((string)row["Approach Z"]);
				// Arch rows are 0-based: row i goes to Arch.Data[i], unlike the arm and box
				// tables.
				Robot.Arch.Data[i] = data;
			}
			bool savedOk = Robot.Arch.Write();
			if (!savedOk)
			{
				Robot.Arch.DataRcvdFromController = false;
			}
			return savedOk;
		}

		/// <summary>
		/// Grid row i of a coordinate grid holds entry i + 1 (locals, tools, ECPs and planes).
		/// </summary>
		private static void GetGridCoords(ecPointEditor grid, int row, out bool defined, out double x, out double y, out double z, out double u, out double v, out double w)
		{
			// The caller passes the 0-based row, and fills its entry number (row + 1) with the
			// values.
			CRobotPoint point = grid.get_Points(row);
			defined = point.Defined;
			x = point.X;
			y = point.Y;
			z = point.Z;
			u = point.U;
			v = point.V;
			w = point.W;
		}

		private bool SaveLocals()
		{
			dgLocals.ExitEditMode();
			// Locals 1 to 15 come from rows 0 to 14; local 0 is never written from the grid.
			for (int i = 1; i < 16; i++)
			{
				CRobot.SLocalData data = new CRobot.SLocalData();
				GetGridCoords(dgLocals, i - 1, out data.Defined, out data.x, out data.y, out data.z, out data.u, out data.v, out data.w);
				Robot.Local.Data[i] = data;
			}
			bool savedOk = Robot.Local.Write();
			if (!savedOk)
			{
				Robot.Local.DataRcvdFromController = false;
			}
			// The grid's changed flag is cleared even when the write fails.
			dgLocals.Changed = false;
			LoadCmbLocal();
			return savedOk;
		}

		private bool SaveTools()
		{
			dgTools.ExitEditMode();
			// Tools 1 to MaxTools - 1 come from rows 0 to MaxTools - 2.
			for (int i = 1; i < AppMain.Controller.MaxTools; i++)
			{
				CRobot.SToolData data = new CRobot.SToolData();
				GetGridCoords(dgTools, i - 1, out data.Defined, out data.x, out data.y, out data.z, out data.u, out data.v, out data.w);
				Robot.Tool.Data[i] = data;
			}
			bool savedOk = Robot.Tool.Write(-1);
			if (!savedOk)
			{
				Robot.Tool.DataRcvdFromController = false;
			}
			dgTools.Changed = false;
			LoadCmbTool();
			return savedOk;
		}

		private bool SaveECPs()
		{
			dgECPs.ExitEditMode();
			// ECPs 1 to 15 come from rows 0 to 14, as for locals.
			for (int i = 1; i < 16; i++)
			{
				CRobot.SEcpData data = new CRobot.SEcpData();
				GetGridCoords(dgECPs, i - 1, out data.Defined, out data.x, out data.y, out data.z, out data.u, out data.v, out data.w);
				Robot.Ecp.Data[i] = data;
			}
			bool savedOk = Robot.Ecp.Write(-1);
			if (!savedOk)
			{
				Robot.Ecp.DataRcvdFromController = false;
			}
			dgECPs.Changed = false;
			LoadCmbECP();
			return savedOk;
		}

		private bool SavePlanes()
		{
			dgPlanes.ExitEditMode();
			// Planes 1 to 15 come from rows 0 to 14; no toolbar list depends on planes.
			for (int i = 1; i < 16; i++)
			{
				CRobot.SPlaneData data = new CRobot.SPlaneData();
				GetGridCoords(dgPlanes, i - 1, out data.Defined, out data.x, out data.y, out data.z, out data.u, out data.v, out data.w);
				Robot.Plane.Data[i] = data;
			}
			bool savedOk = Robot.Plane.Write(-1);
			if (!savedOk)
			{
				Robot.Plane.DataRcvdFromController = false;
			}
			dgPlanes.Changed = false;
			return savedOk;
		}

		private bool SaveBoxes()
		{
			int box;
			double value;
			string[] columns = { "MinX", "MaxX", "MinY", "MaxY", "MinZ", "MaxZ" };
			dgBoxes.PerformAction(UltraGridAction.ExitEditMode, false, false);
			// Boxes 1 to 15 are in rows 0 to 14. Undefined boxes are skipped by the check, so
			// their cells may hold anything.
			for (box = 1; box <= 15; box++)
			{
				DataRow row = m_boxDataTable.Rows[box - 1];
				if (!(bool)row["Defined"])
				{
					continue;
				}
				foreach (string column in columns)
				{
					if (Convert.IsDBNull(row[column]))
					{
						Utils.MsgBox(CCaptions.GetCaption(3116));
						return false;
					}
					if (!double.TryParse((string)row[column], out value))
					{
						Utils.MsgBox(CCaptions.GetCaption(3083));
						return false;
					}
				}
			}
			for (box = 1; box <= 15; box++)
			{
				DataRow row = m_boxDataTable.Rows[box - 1];
				CRobot.SBoxData data = new CRobot.SBoxData();
				data.Defined = (bool)row["Defined"];
				// An undefined box is written as a new, empty SBoxData.
				if (data.Defined)
				{
					data.MinX = double.Parse((string)row["MinX"]);
					data.MaxX = double.Parse((string)row["MaxX"]);
					data.MinY = double.Parse((string)row["MinY"]);
					data.MaxY = double.Parse((string)row["MaxY"]);
					data.MinZ = double.Parse((string)row["MinZ"]);
					data.MaxZ = double.Parse((string)row["MaxZ"]);
					// Polarity is 1 only for the text "On"; an empty cell or any other text gives
					// 0.
					data.Polarity = Convert.IsDBNull(row["Polarity"]) || (string)row["Polarity"] != "On" ? 0 : 1;
					data.Local = Convert.IsDBNull(row["Local"]) ? 0 : (int)row["Local"];
				}
				Robot.Box.Data[box] = data;
			}
			bool savedOk = Robot.Box.Write(-1);
			if (!savedOk)
			{
				Robot.Box.DataRcvdFromController = false;
			}
			return savedOk;
		}

		/// <summary>
		/// Only pallets marked changed in the grid are copied into the robot and sent.
		/// </summary>
		private bool SavePallets()
		{
			int p;
			float value;
			string[] coords = { "X", "Y", "Z", "U", "V", "W" };
			DataTable mainTable = m_palletDataSet.Tables["TableMain"];
			DataTable pointsTable = m_palletDataSet.Tables["TableChildren"];
			dgPallets.PerformAction(UltraGridAction.ExitEditMode, false, false);
			// Only pallets that are both changed and defined are checked. Their point rows count
			// only when not deleted, when they belong to pallet p, and when their number is at
			// most NumOfPoints.
			for (p = 0; p < 16; p++)
			{
				DataRow row = mainTable.Rows[p];
				if (!(bool)row["Changed"] || !(bool)row["Defined"])
				{
					continue;
				}
				if (Convert.IsDBNull(row["NumOfPoints"]) || Convert.IsDBNull(row["Columns"]) || Convert.IsDBNull(row["Rows"]))
				{
					Utils.MsgBox(CCaptions.GetCaption(3116));
					return false;
				}
				foreach (DataRow child in pointsTable.Rows)
				{
					if (child.RowState == DataRowState.Deleted || (int)child["Pallet"] != p || (int)child["Point"] > (int)row["NumOfPoints"])
					{
						continue;
					}
					foreach (string coord in coords)
					{
						if (Convert.IsDBNull(child[coord]))
						{
							Utils.MsgBox(CCaptions.GetCaption(3116));
							return false;
						}
					}
				}
			}
			for (p = 0; p < 16; p++)
			{
				DataRow row = mainTable.Rows[p];
				// Each pallet starts from the robot's current data, so fields not taken from the
				// grid stay as they were.
				CRobot.SPalletData data = (CRobot.SPalletData)Robot.Pallet.Data[p];
				data.Changed = (bool)row["Changed"];
				// An unchanged pallet is stored back with Changed false, so the write can tell it
				// apart.
				if (!data.Changed)
				{
					Robot.Pallet.Data[p] = data;
					continue;
				}
				data.Defined = (bool)row["Defined"];
				if (data.Defined)
				{
					data.NumOfPoints = (int)row["NumOfPoints"];
					data.Columns = (int)row["Columns"];
					data.Rows = (int)row["Rows"];
					data.Outside = (bool)row["Outside"];
					foreach (DataRow child in pointsTable.Rows)
					{
						if (child.RowState == DataRowState.Deleted || (int)child["Pallet"] != p || (int)child["Point"] > data.NumOfPoints)
						{
							continue;
						}
						// Point numbers are 1-based; for example, with NumOfPoints 4, child rows
						// for points 1 to 4 set Points[0] to Points[3] and a row for point 5 is
						// ignored.
						CRobotPoint point = data.Points[(int)child["Point"] - 1];
						point.ClearData();
						point.Defined = true;
						value = (float)child["X"]; point.X = value;
						value = (float)child["Y"]; point.Y = value;
						value = (float)child["Z"]; point.Z = value;
						value = (float)child["U"]; point.U = value;
						value = (float)child["V"]; point.V = value;
						value = (float)child["W"]; point.W = value;
					}
				}
				Robot.Pallet.Data[p] = data;
			}
			bool savedOk = Robot.Pallet.Write(-1);
			if (!savedOk)
			{
				Robot.Pallet.DataRcvdFromController = false;
			}
			// The grid is reloaded from the robot after the write, whether or not it worked.
			LoadPalletData();
			return savedOk;
		}

		private bool SaveRange()
		{
			int j;
			int value;
			for (j = 0; j < 9; j++)
			{
				// Only enabled joints are checked and written; the range entries of the other
				// joints are left as they were.
				if (!Robot.Joints[j].Enabled)
				{
					continue;
				}
				if (string.IsNullOrEmpty(m_txtRangeMin[j].Text) || string.IsNullOrEmpty(m_txtRangeMax[j].Text))
				{
					Utils.MsgBox(CCaptions.GetCaption(3116));
					return false;
				}
				// Ranges are whole numbers, so text such as 10.5 is rejected.
				if (!int.TryParse(m_txtRangeMin[j].Text, out value) || !int.TryParse(m_txtRangeMax[j].Text, out value))
				{
					Utils.MsgBox(CCaptions.GetCaption(3083));
					return false;
				}
			}
			for (j = 0; j < 9; j++)
			{
				if (Robot.Joints[j].Enabled)
				{
					CRobot.SRangeData data = new CRobot.SRangeData();
					data.Min = int.Parse(m_txtRangeMin[j].Text);
					data.Max = int.Parse(m_txtRangeMax[j].Text);
					Robot.Range.Data[j] = data;
				}
			}
			bool savedOk = Robot.Range.Write();
			if (!savedOk)
			{
				Robot.Range.DataRcvdFromController = false;
			}
			return savedOk;
		}

		private void btnReadHomeSet_Click(object sender, EventArgs e)
		{
			ecTextBox[] homeSet = { txtHomeSetJ1, txtHomeSetJ2, txtHomeSetJ3, txtHomeSetJ4, txtHomeSetJ5, txtHomeSetJ6, txtHomeSetJ7, txtHomeSetJ8, txtHomeSetJ9 };
			int[] pulses = new int[9];
			CRobot robot = Robot;
			// A non-zero result is an error; its message is shown and the home boxes are left
			// unchanged.
			int result = robot.Controller.GetCurrPulses(robot.RobotNumber, pulses);
			if (result != 0)
			{
				Utils.MsgBox(string.Format(CCaptions.GetCaption(557), robot.Controller.MakeErrMsg(result)));
				return;
			}
			for (int i = 0; i < 9; i++)
			{
				// Only installed joints get a value; the other boxes keep their text.
				if (robot.Joints[i].Installed)
				{
					homeSet[i].Text = pulses[i].ToString();
				}
			}
			btnClear.Enabled = true;
			// Reading the pulses counts as an edit, so Apply becomes available.
			DataChanged();
		}

		#endregion

		#region Weight, inertia and mass

		private void InitWeightTab()
		{
			bool loading = m_loading;
			m_loading = true;
			tabRobotManager.Tabs[(int)EPropPageIndex.Weight].Visible = Mode != 1 || AppMain.Project.OprRobotMgr.Tabs[(int)EPropPageIndex.Weight];
			// Joints[7] and Joints[8] are J8 and J9; their weight panels show only when those
			// joints are installed.
			panWeightS.Visible = Robot.Joints[7].Installed;
			panWeightT.Visible = Robot.Joints[8].Installed;
			// The read values are in kg, so every unit choice is reset to kg before they are
			// shown.
			optWeightKg.Checked = true;
			optWeightKgS.Checked = true;
			optWeightKgT.Checked = true;
			// If Read fails, the text boxes keep what they showed before.
			if (Robot.Weight.Read())
			{
				txtWeight.Text = Robot.Weight.WeightValue.ToString("0.000");
				txtLength.Text = Robot.Weight.Length.ToString("0.000");
				txtWeightS.Text = Robot.Weight.WeightS.ToString("0.000");
				txtWeightT.Text = Robot.Weight.WeightT.ToString("0.000");
			}
			m_loading = loading;
		}

		private void RestoreWeight()
		{
			// Restoring reads the weight from the controller again and resets the units to kg.
			InitWeightTab();
		}

		/// <summary>
		/// The weights are sent in kg; a weight shown in lbs is converted first.
		/// </summary>
		private bool SaveWeight()
		{
			float weight = 0;
			float length = 0;
			float weightS = 0;
			float weightT = 0;
			// Any field that does not parse stops the save, and nothing is written.
			if (!ParseTextField(txtWeight.Text, ref weight) || !ParseTextField(txtLength.Text, ref length))
			{
				return false;
			}
			if (Robot.Joints[7].Installed && !ParseTextField(txtWeightS.Text, ref weightS))
			{
				return false;
			}
			if (Robot.Joints[8].Installed && !ParseTextField(txtWeightT.Text, ref weightT))
			{
				return false;
			}
			// The controller takes kg, so a value in lbs is divided by 2.2; for example, 22 lbs is
			// sent as 10 kg.
			Robot.Weight.WeightValue = optWeightLbs.Checked ? weight / 2.2f : weight;
			Robot.Weight.Length = length;
			// Weights for joints that are not installed stay 0.
			Robot.Weight.WeightS = optWeightLbsS.Checked ? weightS / 2.2f : weightS;
			Robot.Weight.WeightT = optWeightLbsT.Checked ? weightT / 2.2f : weightT;
			bool savedOk = Robot.Weight.Write();
			if (!savedOk)
			{
				Robot.Weight.DataRcvdFromController = false;
			}
			return savedOk;
		}

		private bool WeightDefaults()
		{
			float weight = 0;
			float length = 0;
			// A result of 0 means the defaults were read. They are in kg, so kg is selected; the S
			// and T weights are not changed.
			if (AppMain.Controller.GetDefaultWeight(Robot.RobotNumber, ref weight, ref length) == 0)
			{
				optWeightKg.Checked = true;
				txtWeight.Text = weight.ToString("0.000");
				txtLength.Text = length.ToString("0.000");
				return true;
			}
			return false;
		}

		private void InitInertiaTab()
		{
			bool loading = m_loading;
			m_loading = true;
			tabRobotManager.Tabs[(int)EPropPageIndex.Inertia].Visible = Mode != 1 || AppMain.Project.OprRobotMgr.Tabs[(int)EPropPageIndex.Inertia];
			// Marks the inertia data as not received before RestoreInertia fills the page.
			Robot.Inertia.DataRcvdFromController = false;
			RestoreInertia();
			m_loading = loading;
		}

		/// <summary>
		/// Mass rows 1 to 15 get the robot's values and the gravity boxes its gravity direction.
		/// </summary>
		private void UpdateMassTab()
		{
			DataTable dt = (DataTable)dgMass.DataSource;
			bool loading = m_loading;
			m_loading = true;
			string format = "0.000";
			foreach (DataRow row in dt.Rows)
			{
				// Each row's MassNumber column picks its entry in Robot.Mass.Data.
				CRobot.SMassData data = (CRobot.SMassData)Robot.Mass.Data[(int)row["MassNumber"]];
				row["Defined"] = data.Defined;
				if (data.Defined)
				{
					row["Label"] = data.Label;
					row["Mass"] = data.Mass.ToString(format);
					row["X"] = data.X.ToString(format);
					row["Y"] = data.Y.ToString(format);
					row["Z"] = data.Z.ToString(format);
					row["Description"] = data.Description;
				}
				else
				{
					row["Label"] = DBNull.Value;
					row["Mass"] = DBNull.Value;
					row["X"] = DBNull.Value;
					row["Y"] = DBNull.Value;
					row["Z"] = DBNull.Value;
					row["Description"] = DBNull.Value;
				}
			}
			txtGravityX.Text = Robot.Mass.GravityX.ToString(format);
			txtGravityY.Text = Robot.Mass.GravityY.ToString(format);
			txtGravityZ.Text = Robot.Mass.GravityZ.ToString(format);
			m_loading = loading;
		}

		private bool ClearMass()
		{
			DataTable dt = (DataTable)dgMass.DataSource;
			// Works on the active row, so a row must be active. Only the grid changes until the
			// masses are saved.
			DataRow row = dt.Rows[dgMass.ActiveRow.Index];
			row["Defined"] = false;
			row["Label"] = DBNull.Value;
			row["Mass"] = DBNull.Value;
			row["X"] = DBNull.Value;
			row["Y"] = DBNull.Value;
			row["Z"] = DBNull.Value;
			row["Description"] = DBNull.Value;
			btnClear.Enabled = false;
			DataChanged();
			return true;
		}

		/// <summary>
		/// Every defined row needs its mass and position as numbers; rows whose values differ
		/// from the robot's are marked changed so only they are sent.
		/// </summary>
		private bool SaveMasses()
		{
			DataTable dt = (DataTable)dgMass.DataSource;
			float value;
			string[] columns = { "Mass", "X", "Y", "Z" };
			float gx = 0;
			float gy = 0;
			float gz = 0;
			dgMass.PerformAction(UltraGridAction.ExitEditMode, false, false);
			// Undefined rows are skipped. The first empty cell or non-number in a defined row
			// stops the save before the gravity or any mass is touched.
			foreach (DataRow row in dt.Rows)
			{
				if (!Convert.ToBoolean(row["Defined"]))
				{
					continue;
				}
				foreach (string column in columns)
				{
					if (Convert.IsDBNull(row[column]))
					{
						Utils.MsgBox(CCaptions.GetCaption(3116));
						return false;
					}
					if (!float.TryParse((string)row[column], out value))
					{
						Utils.MsgBox(CCaptions.GetCaption(3083));
						return false;
					}
				}
			}
			if (!ParseTextField(txtGravityX.Text, ref gx) || !ParseTextField(txtGravityY.Text, ref gy) || !ParseTextField(txtGravityZ.Text, ref gz))
			{
				return false;
			}
			foreach (DataRow row in dt.Rows)
			{
				int n = (int)row["MassNumber"];
				CRobot.SMassData old = (CRobot.SMassData)Robot.Mass.Data[n];
				CRobot.SMassData data = new CRobot.SMassData();
				data.Defined = Convert.ToBoolean(row["Defined"]);
				if (data.Defined)
				{
					data.Label = Convert.IsDBNull(row["Label"]) ? "" : (string)row["Label"];
					data.Mass = float.Parse((string)row["Mass"]);
					data.X = float.Parse((string)row["X"]);
					data.Y = float.Parse((string)row["Y"]);
					data.Z = float.Parse((string)row["Z"]);
					data.Description = Convert.IsDBNull(row["Description"]) ? "" : (string)row["Description"];
				}
				// The inertia data kept for each mass are not edited on this page, so they are
				// carried over.
				data.Inertia = old.Inertia;
				// A row is marked changed when any shown field differs from the robot's; for
				// example, a mass edited from 1.000 to 1.500 marks only that row.
				data.Changed = data.Defined != old.Defined || data.Label != old.Label || data.Mass != old.Mass || data.X != old.X || data.Y != old.Y || data.Z != old.Z || data.Description != old.Description;
				Robot.Mass.Data[n] = data;
			}
			// The gravity direction is always written, changed or not.
			Robot.Mass.GravityX = gx;
			Robot.Mass.GravityY = gy;
			Robot.Mass.GravityZ = gz;
			bool savedOk = Robot.Mass.Write();
			if (!savedOk)
			{
				Robot.Mass.DataRcvdFromController = false;
			}
			return savedOk;
		}

		/// <summary>
		/// Editing an undefined mass row defines it, as for arms.
		/// </summary>
		private void dgMass_CellChange(object sender, CellEventArgs e)
		{
			if (m_loading)
			{
				return;
			}
			DataRow row = ((DataTable)dgMass.DataSource).Rows[dgMass.ActiveRow.Index];
			if (!Convert.ToBoolean(row["Defined"]))
			{
				// The first edit of an undefined row defines it and enables Clear.
				row["Defined"] = true;
				btnClear.Enabled = true;
			}
			DataChanged();
		}

		private void btnMassWizard_Click(object sender, EventArgs e)
		{
			frmMassWizard dlgMassWizard = new frmMassWizard(AppMain);

			dlgMassWizard.ShowDialog();

			// The wizard may have changed the masses, so they are re-read and shown however the
			// dialog closed.
			Robot.Mass.DataRcvdFromController = false;
			LoadMassData();
			RefreshSettings();
		}

		#endregion
	}
}

/*
 * Builds and lays out the remote-control page and the robot amplifier, calibration and
 * configuration areas of the system configuration form. Each grid gets a DataTable, which is bound
 * as its data source before its columns are defined, and then gets column widths, captions from
 * CCaptions and edit and selection limits. Control positions and sizes are chosen per
 * ecCore.LangID, and some also depend on AppMain.Preferences.Language.DefaultLangID and
 * ecCore.OperatingSystem. InitRemoteControl drives the remote page: it binds the tables, has the
 * controller load remote inputs and outputs, sets up both grids, then calls the load methods.
 * Utils.NoScaling is shared state that the amps grid and remote grid setup force to false for a
 * while and then set back to the value it had on entry.
 */
namespace beldaTo
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data;

	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win;

	using beldaNor;	// erc70Controls

	using Appearance = Infragistics.Win.Appearance;
	using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

	internal partial class frmSysConfig : System.Windows.Forms.Form
	{

		private void InitRemoteControl()
		{
			m_newRemoteUserOutputAdded = false;

			// Both tables are created empty and bound before InitRemoteGrid runs, because
			// InitRemoteGrid reads grid.DataSource back as a DataTable to add its columns.
			m_dataTableRemoteIn = new DataTable("TableRemoteIn");
			m_dataTableRemoteOut = new DataTable("TableRemoteOut");
			dgRemoteIn.DataSource = m_dataTableRemoteIn;
			dgRemoteOut.DataSource = m_dataTableRemoteOut;

			// The switch is on LangID-1, so case 0 is LangID 1, case 2 is LangID 3, and cases 3
			// and 4 are LangID 4 and 5. LangID 0, LangID 2 and any other value match no case and
			// leave these controls where they already are.
			switch(ecCore.LangID-1)
			{
				case 0:
					lblRemoteEthernetPort.Left = Utils.ScaleX(64);
					lblRemoteEthernetTerminator.Left = Utils.ScaleX(64);
					lblRemoteEthernetTimeout.Left = Utils.ScaleX(64);
					lblRemoteEthernetPassword.Left = Utils.ScaleX(64);	
					lblRemoteEthernetPassword.Width = Utils.ScaleX(80);
					lblRemoteEthernetSeconds.Left = Utils.ScaleX(232);

					txtRemoteEthernetTCPIPPort.Left = Utils.ScaleX(176);
					cmbRemoteEthernetTerminator.Left = Utils.ScaleX(176);
					txtRemoteEthernetTimeout.Left = Utils.ScaleX(176);
					btnRemoteEthernetPassword.Left = Utils.ScaleX(176);
					break;

				case 2:
					lblRemoteEthernetPort.Left = Utils.ScaleX(82);
					lblRemoteEthernetTerminator.Left = Utils.ScaleX(82);
					lblRemoteEthernetTimeout.Left = Utils.ScaleX(82);
					lblRemoteEthernetPassword.Left = Utils.ScaleX(82);
					lblRemoteEthernetPassword.Width = Utils.ScaleX(80);
					lblRemoteEthernetSeconds.Left = Utils.ScaleX(218);

					txtRemoteEthernetTCPIPPort.Left = Utils.ScaleX(162);
					cmbRemoteEthernetTerminator.Left = Utils.ScaleX(162);
					txtRemoteEthernetTimeout.Left = Utils.ScaleX(162);
					btnRemoteEthernetPassword.Left = Utils.ScaleX(162);

					// Only LangID 3 moves the pulse-width box and its units label.
					txtUserRemPulseWidth.Left = Utils.ScaleX(108);
					lblUserRemPWMS.Left = Utils.ScaleX(176);
					break;

				case 3:
				case 4 :
					lblRemoteEthernetSeconds.Left = Utils.ScaleX(228);

					txtRemoteEthernetTCPIPPort.Left = Utils.ScaleX(172);
					cmbRemoteEthernetTerminator.Left = Utils.ScaleX(172);
					txtRemoteEthernetTimeout.Left = Utils.ScaleX(172);
					btnRemoteEthernetPassword.Left = Utils.ScaleX(172);
					break;
			}

			
			// IME input is turned off on the output name and the on and off condition boxes.
			txtRemUserOutName.ImeMode = ImeMode.Disable;
			txtOnCond.ImeMode = ImeMode.Disable;
			txtOffCond.ImeMode = ImeMode.Disable;

			txtRemoteEthernetTCPIPPort.MaxLength = 5; 	

			m_noRemoteUserOutputLabel = new Label();
			// The label is parented to the group box's parent rather than the group box itself, so
			// it is laid out in that parent's coordinates.
			m_noRemoteUserOutputLabel.Parent = gboxRemoteUserOutput.Parent;
			m_noRemoteUserOutputLabel.AutoSize = false;
			m_noRemoteUserOutputLabel.Text = beldaNor.CCaptions.GetCaption(3748);

			// Visibility is decided once here from the controller's current remote user output
			// count: the label shows only when that count is exactly zero.
			m_noRemoteUserOutputLabel.Visible = (AppMain.Controller.RemoteUserOutputs.Count == 0);
			if (ecCore.LangID != 1) {
				// These locations and sizes are raw pixel values and are not passed through
				// Utils.ScaleX or ScaleY, unlike the positions set above. LangID 1 gets x 40 and
				// width 270, and every other LangID gets x 60 and width 250.
				Point firstlocation = new Point(60,100);
				m_noRemoteUserOutputLabel.Location = firstlocation;
				Size firstsize = new Size(250,200);
				m_noRemoteUserOutputLabel.Size = firstsize;
			}
			else {
				Point firstlocation = new Point(40,100);
				m_noRemoteUserOutputLabel.Location = firstlocation;
				Size firstsize = new Size(270,200);
				m_noRemoteUserOutputLabel.Size = firstsize;
			}
			
			cmbUserRemRobot.Items.Clear();
			// The items are boxed integers 1 through 16, not strings, so the selected item is an
			// int.
			for(int i=1; i <= 16; i++)
			{
				cmbUserRemRobot.Items.Add(i);
			}

			// The controller's remote inputs and outputs are loaded before the grids are built and
			// filled.
			AppMain.Controller.LoadRemoteInputs();
			AppMain.Controller.LoadRemoteOutputs();

			// Columns must exist before LoadRemoteControlInputs and LoadRemoteControlOutputs run,
			// so grid setup comes first.
			InitRemoteGrid(dgRemoteIn);
			InitRemoteGrid(dgRemoteOut);
			LoadRemoteControlInputs();
			LoadRemoteControlOutputs();

			LoadRemoteEthernet();
			LoadRemoteRS232();
		}

		private void InitRemoteGrid(UltraGrid grid)
		{
			// The caller's NoScaling value is saved and scaling is forced on for the column widths
			// and text box geometry, then put back further down.
			bool NoScaling = Utils.NoScaling;
			Utils.NoScaling = false;
			beldaNor.Utils.InitGridAppearance(grid);

			// The cast throws if the data source is not a DataTable, and a null source fails on
			// dt.Columns, so callers must bind a table first.
			DataTable dt = (DataTable)grid.DataSource;
			DataColumn signalCol = new DataColumn("Signal", Type.GetType("System.String"));
			dt.Columns.Add(signalCol);
			DataColumn bitCol = new DataColumn("Bit", Type.GetType("System.String"));
			dt.Columns.Add(bitCol);
			DataColumn indexCol = new DataColumn("Index", Type.GetType("System.Int32"));
			dt.Columns.Add(indexCol);

			Appearance signalAppearance = new Appearance();
			signalAppearance.TextHAlign = HAlign.Left;
			signalAppearance.TextVAlign = VAlign.Middle;

			Appearance bitCodeAppearance = new Appearance();
			bitCodeAppearance.TextHAlign = HAlign.Center;
			bitCodeAppearance.TextVAlign = VAlign.Middle;

			UltraGridBand band = grid.DisplayLayout.Bands[0];
			// Band column positions follow the order the columns were added: 0 is Signal, 1 is Bit
			// and 2 is Index.
			UltraGridColumn  colSignal  = band.Columns[0];
			colSignal.CellAppearance = signalAppearance;
			colSignal.Width = Utils.ScaleX(110);
			colSignal.CellActivation = Activation.NoEdit;
			if (grid == dgRemoteIn)
				colSignal.Header.Caption = beldaNor.CCaptions.GetCaption(2116);
			else
				colSignal.Header.Caption = beldaNor.CCaptions.GetCaption(2118);

			UltraGridColumn  colBitCode = band.Columns[1];
			colBitCode.Width = Utils.ScaleX(80);
			colBitCode.CellAppearance = signalAppearance;
			// A "Bits" value list is created only when the layout has no value lists at all; no
			// items are added to it here, and it is then looked up by that key.
			if (grid.DisplayLayout.ValueLists.Count == 0)
				grid.DisplayLayout.ValueLists.Add("Bits");
			colBitCode.ValueList = grid.DisplayLayout.ValueLists["Bits"];
			colBitCode.Style = ColumnStyle.DropDownValidate;
			if (grid == dgRemoteIn)
				colBitCode.Header.Caption = beldaNor.CCaptions.GetCaption(2117);
			else
				colBitCode.Header.Caption = beldaNor.CCaptions.GetCaption(2119);

			// Index stays in the DataTable but is hidden from view.
			band.Columns[2].Hidden = true;

			band.Override.SelectTypeCell = SelectType.None;
			band.Override.SelectTypeCol = SelectType.None;
			band.Override.SelectTypeRow = SelectType.None;

			grid.DisplayLayout.MaxColScrollRegions = 1;
			grid.DisplayLayout.MaxRowScrollRegions = 1;
			grid.DisplayLayout.Override.HeaderAppearance = bitCodeAppearance;
			grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			grid.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			grid.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
			grid.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			grid.DisplayLayout.Scrollbars = Scrollbars.Vertical;
			grid.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
			grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

			// Remote On
			txtOnCond.MarginIndicator = false;
			// These text box settings are applied on every call, so setting up both remote grids
			// applies the same values twice.
			txtOnCond.ScrollBars = 2;
			txtOnCond.BorderStyle = 1;
			txtOnCond.FontName = "Courier New";
			txtOnCond.FontSize = 9;
			txtOnCond.Top = Utils.ScaleY(126);
			txtOnCond.Width = Utils.ScaleX(288);
			txtOnCond.Height = Utils.ScaleY(60);

			// Remote Off
			txtOffCond.MarginIndicator = false;
			txtOffCond.ScrollBars = 2;
			txtOffCond.BorderStyle = 1;
			txtOffCond.FontName = "Courier New";
			txtOffCond.FontSize = 9;
			txtOffCond.Top = Utils.ScaleY(218);
			txtOffCond.Width = Utils.ScaleX(288);
			txtOffCond.Height = Utils.ScaleY(60);

			// Scaling is restored before the grid size is set below. beldaNor.Utils.ScaleSize
			// therefore runs under the caller's setting.
			Utils.NoScaling = NoScaling;

			// Only LangID 0 with DefaultLangID 1, and LangID 1, resize the grid; every other case
			// keeps its current size. On Windows 2000 the height is 194 instead of 198, and the
			// break inside the if leaves the switch before the 198 assignment runs.
			switch(ecCore.LangID)
			{
				case 0:
					if (AppMain.Preferences.Language.DefaultLangID == 1) {
						if (ecCore.OperatingSystem == EOperatingSystem.Windows2000) {
							grid.Size = beldaNor.Utils.ScaleSize(210,194);
							break;
						}
						grid.Size = beldaNor.Utils.ScaleSize(210,198);
					}
					break;

				case 1:
					if (ecCore.OperatingSystem == EOperatingSystem.Windows2000) {
						grid.Size = beldaNor.Utils.ScaleSize(210,194);
						break;
					}
					grid.Size = beldaNor.Utils.ScaleSize(210,198);
					break;
			}
		}

		private void InitRobotAmpsGrid()
		{
			// Scaling is forced on for the column widths and then restored before the grid's own
			// Left and Width are set.
			bool NoScaling = Utils.NoScaling;
			Utils.NoScaling = false;
			beldaNor.Utils.InitGridAppearance(dgRobotAmps);

			// The table is bound only after its four columns exist, so band columns 0 to 3 map to
			// Joint, DriveUnit, Amplifier and Power.
			m_dataTableRobotAmps = new DataTable("TableRobotAmps");

			DataColumn jointCol = new DataColumn("Joint", Type.GetType("System.Int32"));
			m_dataTableRobotAmps.Columns.Add(jointCol);

			DataColumn driveUnitCol = new DataColumn("DriveUnit", Type.GetType("System.String"));
			m_dataTableRobotAmps.Columns.Add(driveUnitCol);

			DataColumn amplifierCol = new DataColumn("Amplifier", Type.GetType("System.String"));
			m_dataTableRobotAmps.Columns.Add(amplifierCol);

			DataColumn powerCol = new DataColumn("Power", Type.GetType("System.String"));
			m_dataTableRobotAmps.Columns.Add(powerCol);

			dgRobotAmps.DataSource = m_dataTableRobotAmps;

			UltraGridBand band = dgRobotAmps.DisplayLayout.Bands[0];

			Appearance cellAppearance = new Appearance();
			cellAppearance.TextHAlign = HAlign.Center;
			cellAppearance.TextVAlign = VAlign.Middle;

			UltraGridColumn  colJoint   = band.Columns[0];
			colJoint.CellAppearance = cellAppearance;
			
			// Column widths add up close to the grid width. For LangID 1 they are 40+75+100+80=295
			// against a grid width of 296, and for LangID 3 they are 70+78+76+70=294. The default
			// case uses 47+65+55+80=247.
			switch(ecCore.LangID)
			{
				case 1:
					colJoint.Width = Utils.ScaleX(40);
					break;
				case 3:
					colJoint.Width = Utils.ScaleX(70);
					break;
				default:
					colJoint.Width = Utils.ScaleX(47);
					break;
			}

			colJoint.CellActivation = Activation.NoEdit;
			// One centered appearance object is shared by all cell text and by the headers.
			dgRobotAmps.DisplayLayout.Override.HeaderAppearance = cellAppearance;
			colJoint.Header.Caption = beldaNor.CCaptions.GetCaption(2822);

			UltraGridColumn colDriveUnit = band.Columns[1];
			switch(ecCore.LangID)
			{
				case 1:
					colDriveUnit.Width = Utils.ScaleX(75);
					break;
				case 2:
					colDriveUnit.Width = Utils.ScaleX(65);
					break;
				case 3:
					colDriveUnit.Width = Utils.ScaleX(78);
					break;
				default:
					colDriveUnit.Width = Utils.ScaleX(65);
					break;
			}
			colDriveUnit.CellAppearance = cellAppearance;
			colDriveUnit.CellActivation = Activation.NoEdit;
			colDriveUnit.Header.Caption = beldaNor.CCaptions.GetCaption(3315);

			UltraGridColumn colAmplifier = band.Columns[2];
			switch(ecCore.LangID)
			{
				case 1:
					colAmplifier.Width = Utils.ScaleX(100);
					break;
				case 2:
					colAmplifier.Width = Utils.ScaleX(75);
					break;
				case 3:
					colAmplifier.Width = Utils.ScaleX(76);
					break;
				default:
					colAmplifier.Width = Utils.ScaleX(55);
					break;
			}
			colAmplifier.CellAppearance = cellAppearance;
			colAmplifier.CellActivation = Activation.NoEdit;
			colAmplifier.Header.Caption = beldaNor.CCaptions.GetCaption(3316);

			UltraGridColumn colPower = band.Columns[3];
			switch(ecCore.LangID)
			{
				case 2:
					colPower.Width = Utils.ScaleX(59);
					break;
				case 3:
					colPower.Width = Utils.ScaleX(70);
					break;
				default:
					colPower.Width = Utils.ScaleX(80);
					break;
			}
			colPower.CellAppearance = cellAppearance;
			colPower.CellActivation = Activation.NoEdit;
			colPower.Header.Caption = beldaNor.CCaptions.GetCaption(2823);

			Utils.NoScaling = NoScaling;

			// Only LangID 1 and 3 move and widen the grid, to a Left of 12 and a Width of 296.
			// LangID 3 also wraps header text to fit its longer captions.
			switch(ecCore.LangID)
			{
				case 1:
					dgRobotAmps.Left = Utils.ScaleX(12);
					dgRobotAmps.Width = Utils.ScaleX(296);
					break;

				case 3:
					dgRobotAmps.DisplayLayout.Override.WrapHeaderText = DefaultableBoolean.True;
					dgRobotAmps.Left = Utils.ScaleX(12);
					dgRobotAmps.Width = Utils.ScaleX(296);
					break;

			}
			dgRobotAmps.DisplayLayout.Scrollbars = Scrollbars.None;
			dgRobotAmps.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			dgRobotAmps.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			dgRobotAmps.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
			dgRobotAmps.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			dgRobotAmps.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			dgRobotAmps.DisplayLayout.Override.SelectTypeRow = SelectType.None;
			dgRobotAmps.DisplayLayout.Override.SelectTypeCell = SelectType.None;
		}

		private void InitRobotCalGrid()
		{
			// There is no NoScaling toggle here, so every ScaleX below runs under whatever setting
			// is current.
			beldaNor.Utils.InitGridAppearance(dgRobotCal);

			m_dataTableRobotCal = new DataTable("TableRobotCal");

			DataColumn jointCol = new DataColumn("Joint", Type.GetType("System.Int32"));
			m_dataTableRobotCal.Columns.Add(jointCol);

			DataColumn calplsCol = new DataColumn("Calpls", Type.GetType("System.Int32"));
			m_dataTableRobotCal.Columns.Add(calplsCol);

			DataColumn hofsCol = new DataColumn("Hofs", Type.GetType("System.Int32"));
			m_dataTableRobotCal.Columns.Add(hofsCol);

			dgRobotCal.DataSource = m_dataTableRobotCal;

			UltraGridBand band = dgRobotCal.DisplayLayout.Bands[0];
			
			Appearance cellAppearance = new Appearance();
			cellAppearance.TextHAlign = HAlign.Center;
			cellAppearance.TextVAlign = VAlign.Middle;

			Appearance calHofsAppearance = new Appearance();
			calHofsAppearance.TextHAlign = HAlign.Left;
			calHofsAppearance.TextVAlign = VAlign.Middle;

			// Both layouts give a total width of 214: 66+74+74 for LangID 3 and 50+82+82
			// otherwise.
			UltraGridColumn  colJoint   = band.Columns[0];
			colJoint.CellAppearance = cellAppearance;
			if (ecCore.LangID == 3) {
				colJoint.Width = Utils.ScaleX(66);
			} else {
				colJoint.Width = Utils.ScaleX(50);
			}
			colJoint.CellActivation = Activation.NoEdit;
			dgRobotCal.DisplayLayout.Override.HeaderAppearance = cellAppearance;
			colJoint.Header.Caption = beldaNor.CCaptions.GetCaption(2822);

			// Unlike Joint, the CalPls and Hofs columns are not set to NoEdit, so their cells are
			// left editable. Their length is capped at 9 characters and their text is
			// left-aligned.
			UltraGridColumn  colCalpls  = band.Columns[1];
			if (ecCore.LangID == 3) {
				colCalpls.Width = Utils.ScaleX(74);
			} else {
				colCalpls.Width = Utils.ScaleX(82);
			}
			colCalpls.CellAppearance = calHofsAppearance;
			// These two headers are fixed strings, not taken from CCaptions, so they stay the same
			// in every language.
			colCalpls.Header.Caption = "CalPls";
			colCalpls.MaxLength = 9;

			UltraGridColumn  colHofs    = band.Columns[2];
			if (ecCore.LangID == 3) {
				colHofs.Width = Utils.ScaleX(74);
			} else {
				colHofs.Width = Utils.ScaleX(82);
			}
			colHofs.CellAppearance = calHofsAppearance;
			colHofs.Header.Caption = "Hofs";
			colHofs.MaxLength = 9;

			dgRobotCal.DisplayLayout.Scrollbars = Scrollbars.Vertical;
			dgRobotCal.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToFill;

			dgRobotCal.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			dgRobotCal.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			dgRobotCal.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
			dgRobotCal.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			dgRobotCal.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			dgRobotCal.DisplayLayout.Override.SelectTypeRow = SelectType.None;
			dgRobotCal.DisplayLayout.Override.SelectTypeCell = SelectType.None;
			dgRobotCal.DisplayLayout.MaxColScrollRegions = 1;
			dgRobotCal.DisplayLayout.MaxRowScrollRegions = 1;
		}
		
		private void InitRobotCalibration()
		{
			int i;
			// Only control placement changes here; LangID values outside 0 to 3, and LangID 0 when
			// DefaultLangID is not 1, leave the layout unchanged.
			switch(ecCore.LangID)
			{
				case 0:
					if (AppMain.Preferences.Language.DefaultLangID == 1) {
						cmbJointToCal.Left = Utils.ScaleX(140);
						dgRobotCal.Height = Utils.ScaleY(129);
						btnLoadCal.Top = Utils.ScaleY(258);
						btnSaveCal.Top = Utils.ScaleY(258);
					}
					break;

				case 1:
					btnCalibrate.Top = Utils.ScaleY(88);
					// The width is set before centering so that the new width is used. For
					// example, a group box 320 wide gives i=160, and 160-80 puts Left at 80.
					// Integer division drops any odd pixel.
					btnCalibrate.Width = Utils.ScaleX(160);

					i = gboxRobotCal.Width / 2;
					btnCalibrate.Left = i - btnCalibrate.Width / 2;

					lblJointToCal.Left = Utils.ScaleX(70);
					cmbJointToCal.Left = Utils.ScaleX(204);
					lblCalplsHofsUnits.Top = Utils.ScaleY(112);
					dgRobotCal.Top = Utils.ScaleY(132);
					// Windows XP places the buttons 2 pixels lower and makes the grid 2 pixels
					// taller than other systems do.
					if (ecCore.OperatingSystem == EOperatingSystem.WindowsXP)
					{
						btnLoadCal.Top = Utils.ScaleY(268);
						btnSaveCal.Top = Utils.ScaleY(268);
						dgRobotCal.Height = Utils.ScaleY(129);
					}
					else
					{
						btnLoadCal.Top = Utils.ScaleY(266);
						btnSaveCal.Top = Utils.ScaleY(266);
						dgRobotCal.Height = Utils.ScaleY(127);
					}
					break;

				case 2:
					lblJointToCal.Left = Utils.ScaleX(30);
					cmbJointToCal.Left = Utils.ScaleX(150);
					btnCalibrate.Left = Utils.ScaleX(206);
					break;

				case 3:
					cmbJointToCal.Left = Utils.ScaleX(144);
					lblJointToCal.Left = Utils.ScaleX(32);
					btnCalibrate.Left = Utils.ScaleX(200);
					btnLoadCal.Left = Utils.ScaleX(40);
					btnLoadCal.Width = Utils.ScaleX(110);
					btnSaveCal.Left = Utils.ScaleX(170);
					btnSaveCal.Width = Utils.ScaleX(110);
					break;
			}
		}

		private void InitRobotConfig()
		{
			// As in InitRemoteControl, the switch is on LangID-1: case 0 is LangID 1 and cases 3
			// and 4 are LangID 4 and 5. LangID 0 becomes -1, matches nothing, and keeps the
			// existing layout.
			switch(ecCore.LangID-1)
			{
				case 0:
					lblRobotName.Left = Utils.ScaleX(50);
					lblRobotSerial.Left = Utils.ScaleX(50);
					txtRobotName.Left = Utils.ScaleX(132);
					txtRobotSerial.Left = Utils.ScaleX(132);
					btnLoadConfig.Left = Utils.ScaleX(36);
					btnLoadConfig.Width = Utils.ScaleX(116);
					btnSaveConfig.Left = Utils.ScaleX(166);
					btnSaveConfig.Width = Utils.ScaleX(116);
					break;

				case 1:
					lblRobotName.Left = Utils.ScaleX(44);
					lblRobotSerial.Left = Utils.ScaleX(44);
					txtRobotName.Left = Utils.ScaleX(122);
					txtRobotSerial.Left = Utils.ScaleX(122);
					break;

				case 2:
					txtRobotName.Left = Utils.ScaleX(124);
					txtRobotSerial.Left = Utils.ScaleX(124);
					break;

				case 3:
				case 4:
					txtRobotName.Left = Utils.ScaleX(122);
					txtRobotSerial.Left = Utils.ScaleX(122);
					break;
			}
		}
	}
}

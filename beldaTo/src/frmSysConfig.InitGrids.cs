/*
 * Sets up the system-configuration form's grids and controller-setting controls for the current UI
 * language. Four grid methods each build a DataTable schema, bind it to an UltraGrid, then size,
 * caption and lock the resulting columns. Two other methods move controller controls and show or
 * hide them by controller version. Widths and positions come from switches on ecCore.LangID passed
 * through beldaNor.Utils.ScaleX or ScaleY, and header text comes from beldaNor.CCaptions by
 * numeric id. Columns are read back by position, so the order of Columns.Add must match the
 * indices used afterwards.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Data;
using System.Windows.Forms;

namespace beldaTo
{
	internal partial class frmSysConfig: System.Windows.Forms.Form
		{
		/// <summary>
		/// Builds the four-column camera table, binds it to dgCameras and sets each column's width,
		/// caption and alignment. Rows allow single selection, and the camera table is kept only
		/// through the grid's DataSource, not in a field.
		/// </summary>
		private void InitCameraGrid()
		{
			// The caller's NoScaling value is saved here and put back on the last line, so the
			// ScaleX calls in between run with NoScaling false without changing the setting the
			// rest of the form sees. An exception before the restore would leave it false.
			bool backupNoScaling = beldaNor.Utils.NoScaling;
			beldaNor.Utils.NoScaling = false;
			beldaNor.Utils.InitGridAppearance(dgCameras);
			// The Add order below (Camera, Type, Model, Resolution) fixes the band column indices
			// 0 to 3 used later.
			DataTable dataTableCameras = new DataTable("TableCameras");
			DataColumn columnCamera = new DataColumn("Camera", System.Type.GetType("System.Int32"));
			dataTableCameras.Columns.Add(columnCamera);
			DataColumn columnType = new DataColumn("Type", System.Type.GetType("System.String"));
			dataTableCameras.Columns.Add(columnType);
			DataColumn columnModel = new DataColumn("Model", System.Type.GetType("System.String"));
			dataTableCameras.Columns.Add(columnModel);
			DataColumn columnResolution = new DataColumn("Resolution", System.Type.GetType("System.String"));
			dataTableCameras.Columns.Add(columnResolution);
			// Binding creates Bands[0] from the table schema, so the band and its columns can be
			// read only after this assignment.
			dgCameras.DataSource = dataTableCameras;
			UltraGridBand cameraBand = dgCameras.DisplayLayout.Bands[0];
			// One Appearance instance is shared by cells and headers, so changing it later changes
			// every column that references it. The left-aligned appearance is created but never
			// attached in this method.
			Infragistics.Win.Appearance columnCenterAlignAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance columnTextAppearance = new Infragistics.Win.Appearance();
			columnCenterAlignAppearance.TextHAlign = HAlign.Center;
			columnCenterAlignAppearance.TextVAlign = VAlign.Middle;
			columnTextAppearance.TextHAlign = HAlign.Left;
			columnTextAppearance.TextVAlign = VAlign.Middle;
			UltraGridColumn camereColumn = cameraBand.Columns[0];
			camereColumn.CellAppearance = columnCenterAlignAppearance;
			// Width per language: English and German give ScaleX(54), Spanish 66, both Korean ids
			// 52, and any other id 54. For example, cKoreaHangul takes the shared case with
			// cAmericaKorean and gets ScaleX(52).
			switch (ecCore.LangID)
			{
			case (int)ecCore.eLanguageID.cEnglishUSA:
				camereColumn.Width = beldaNor.Utils.ScaleX(54);
				break;

			case (int)ecCore.eLanguageID.cGermany:
				camereColumn.Width = beldaNor.Utils.ScaleX(54);
				break;

			case (int)ecCore.eLanguageID.cSpainSpanish:
				camereColumn.Width = beldaNor.Utils.ScaleX(66);
				break;

			case (int)ecCore.eLanguageID.cKoreaHangul:
			case (int)ecCore.eLanguageID.cAmericaKorean:
				camereColumn.Width = beldaNor.Utils.ScaleX(52);
				break;

			default:
				if (beldaNor.Utils.DefaultLangID == 1)
					camereColumn.Width = beldaNor.Utils.ScaleX(54);
				else
					camereColumn.Width = beldaNor.Utils.ScaleX(54);
				break;

			}
			// NoEdit keeps cells read-only while still letting the row be selected.
			camereColumn.CellActivation = Activation.NoEdit;
			// Captions are looked up at runtime by id, so header text follows the active language
			// rather than the DataColumn name.
			camereColumn.Header.Caption = beldaNor.CCaptions.GetCaption(1263);
			UltraGridColumn typeColumn = cameraBand.Columns[1];
			// Type column: English 54, both Korean ids 66, every other id 54.
			switch (ecCore.LangID)
			{
			case (int)ecCore.eLanguageID.cEnglishUSA:
				typeColumn.Width = beldaNor.Utils.ScaleX(54);
				break;

			case (int)ecCore.eLanguageID.cKoreaHangul:
			case (int)ecCore.eLanguageID.cAmericaKorean:
				typeColumn.Width = beldaNor.Utils.ScaleX(66);
				break;

			default:
				if (beldaNor.Utils.DefaultLangID == 1)
					typeColumn.Width = beldaNor.Utils.ScaleX(54);
				else
					typeColumn.Width = beldaNor.Utils.ScaleX(54);
				break;

			}
			typeColumn.CellActivation = Activation.NoEdit;
			typeColumn.CellAppearance = columnCenterAlignAppearance;
			typeColumn.Header.Caption = beldaNor.CCaptions.GetCaption(441);
			UltraGridColumn modelColumn = cameraBand.Columns[2];
			// Model is widest. Korean ids get ScaleX(88) and all others ScaleX(96).
			switch (ecCore.LangID)
			{
			case (int)ecCore.eLanguageID.cAmericaKorean:
			case (int)ecCore.eLanguageID.cKoreaHangul:
				modelColumn.Width = beldaNor.Utils.ScaleX(88);
				break;

			default:
				modelColumn.Width = beldaNor.Utils.ScaleX(96);
				break;

			}
			modelColumn.CellActivation = Activation.NoEdit;
			modelColumn.CellAppearance = columnCenterAlignAppearance;
			modelColumn.Header.Caption = beldaNor.CCaptions.GetCaption(3666);
			UltraGridColumn resolutionColumn = cameraBand.Columns[3];
			// Only LangID 3 gets the narrower 67. Every other id gets 73.
			if (ecCore.LangID != 3)
				resolutionColumn.Width = beldaNor.Utils.ScaleX(73);
			else
				resolutionColumn.Width = beldaNor.Utils.ScaleX(67);
			resolutionColumn.CellActivation = Activation.NoEdit;
			resolutionColumn.CellAppearance = columnCenterAlignAppearance;
			resolutionColumn.Header.Caption = beldaNor.CCaptions.GetCaption(3667);
			// Headers reuse the centred appearance, so header and cell alignment stay identical.
			dgCameras.DisplayLayout.Override.HeaderAppearance = columnCenterAlignAppearance;
			dgCameras.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			dgCameras.DisplayLayout.MaxColScrollRegions = 1;
			dgCameras.DisplayLayout.MaxRowScrollRegions = 1;
			// Scrollbars is assigned again further down, and that later Vertical value is the one
			// left in effect.
			dgCameras.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;
			dgCameras.DisplayLayout.Override.AllowColMoving = (Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed);
			dgCameras.DisplayLayout.Override.AllowColSizing = (Infragistics.Win.UltraWinGrid.AllowColSizing.None);
			dgCameras.DisplayLayout.Override.AllowColSwapping = (Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed);
			dgCameras.DisplayLayout.Override.SelectTypeCol = (Infragistics.Win.UltraWinGrid.SelectType.None);
			// This is the only grid here with row selection enabled, limited to one row at a time.
			dgCameras.DisplayLayout.Override.SelectTypeRow = (Infragistics.Win.UltraWinGrid.SelectType.Single);
			dgCameras.DisplayLayout.Override.SelectTypeCell = (Infragistics.Win.UltraWinGrid.SelectType.None);
			dgCameras.DisplayLayout.Override.RowSizing = (Infragistics.Win.UltraWinGrid.RowSizing.Fixed);
			dgCameras.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
			dgCameras.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			beldaNor.Utils.NoScaling = backupNoScaling;
		}

		/// <summary>
		/// Builds the Encoder, PGBoard and Channel table in m_dataTableCnvEncoders, binds it to
		/// dgConveyorEncoders and lays out the three columns. Every cell is read-only and no
		/// selection of any kind is allowed.
		/// </summary>
		private void InitConveyorEncodersGrid ()
        {
		    bool backupNoScaling = beldaNor.Utils.NoScaling;
			beldaNor.Utils.NoScaling = false;
			beldaNor.Utils.InitGridAppearance(dgConveyorEncoders);
			// A new table replaces any previous one on each call, so code holding the old
			// m_dataTableCnvEncoders reference would no longer be bound to the grid.
			m_dataTableCnvEncoders = new System.Data.DataTable("TableConveyorEncoders");
            DataColumn columnEncoder = new DataColumn("Encoder", typeof(System.Int32) );
            m_dataTableCnvEncoders.Columns.Add (columnEncoder);

            var columnPgBoard = new DataColumn ("PGBoard", typeof (System.Int32));
            m_dataTableCnvEncoders.Columns.Add (columnPgBoard);

            DataColumn columnChannel = new DataColumn("Channel", typeof(System.Int32) );
            m_dataTableCnvEncoders.Columns.Add (columnChannel);

			dgConveyorEncoders.DataSource = m_dataTableCnvEncoders;
			UltraGridBand bandEncoders = dgConveyorEncoders.DisplayLayout.Bands[0];
			var columnCenterAlignAppearance = new Infragistics.Win.Appearance();
			columnCenterAlignAppearance.TextHAlign = HAlign.Center;
			columnCenterAlignAppearance.TextVAlign = VAlign.Middle;
			// Column 0 is the Encoder column. The local names here do not match the DataColumn
			// names, so go by index.
			UltraGridColumn columnTotal = bandEncoders.Columns[0];
			columnTotal.CellAppearance = columnCenterAlignAppearance;
			// LangID 3 widens the first two columns: Encoder 70 becomes 80 and PGBoard 80 becomes
			// 92. Channel stays at 80 for all languages.
			if (ecCore.LangID != 3)
				columnTotal.Width = beldaNor.Utils.ScaleX (70);
			else
				columnTotal.Width = beldaNor.Utils.ScaleX (80);
			columnTotal.CellActivation = Activation.NoEdit;
			dgConveyorEncoders.DisplayLayout.Override.HeaderAppearance = columnCenterAlignAppearance;
			columnTotal.Header.Caption = beldaNor.CCaptions.GetCaption (2239);
			UltraGridColumn columnControl = bandEncoders.Columns[1];
			if (ecCore.LangID != 3)
				columnControl.Width = beldaNor.Utils.ScaleX(80);
			else
				columnControl.Width = beldaNor.Utils.ScaleX(92);
			columnControl.CellAppearance = columnCenterAlignAppearance;
			columnControl.CellActivation = Activation.NoEdit;
			columnControl.Header.Caption = beldaNor.CCaptions.GetCaption (2240);
			UltraGridColumn columnEncoders = bandEncoders.Columns[2];
			columnEncoders.Width = beldaNor.Utils.ScaleX (80);
			columnEncoders.CellAppearance = columnCenterAlignAppearance;
			columnEncoders.CellActivation = Activation.NoEdit;
			columnEncoders.Header.Caption = beldaNor.CCaptions.GetCaption (2241);
			dgConveyorEncoders.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
			dgConveyorEncoders.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			dgConveyorEncoders.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			dgConveyorEncoders.DisplayLayout.Override.AllowColMoving = (Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed);
			dgConveyorEncoders.DisplayLayout.Override.AllowColSizing = (Infragistics.Win.UltraWinGrid.AllowColSizing.None);
			dgConveyorEncoders.DisplayLayout.Override.AllowColSwapping = (Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed);
			dgConveyorEncoders.DisplayLayout.Override.SelectTypeCol = (Infragistics.Win.UltraWinGrid.SelectType.None);
			dgConveyorEncoders.DisplayLayout.Override.SelectTypeRow = (Infragistics.Win.UltraWinGrid.SelectType.None);
			dgConveyorEncoders.DisplayLayout.Override.SelectTypeCell = (Infragistics.Win.UltraWinGrid.SelectType.None);
			dgConveyorEncoders.DisplayLayout.MaxColScrollRegions = 1;
			dgConveyorEncoders.DisplayLayout.MaxRowScrollRegions = 1;
			// NoScaling is restored before the LangID 3 block below, so those two ScaleX calls run
			// under the caller's setting rather than with NoScaling forced false.
			beldaNor.Utils.NoScaling = backupNoScaling;
			// For LangID 3 the grid itself is moved and widened to 270, which makes room for the
			// extra 22 units of column width added above.
			if (ecCore.LangID == 3)
			{
				dgConveyorEncoders.Left = beldaNor.Utils.ScaleX (26);
				dgConveyorEncoders.Width = beldaNor.Utils.ScaleX (270);
			}
		}

		/// <summary>
		/// Moves the controller-identity controls to language-specific positions, then shows the T2
		/// password controls only when the controller supports RC713. Only English USA and Spanish
		/// have cases. Other languages keep the positions already set on the controls.
		/// </summary>
		private void InitControllerConfig()
		{
			switch (ecCore.LangID)
			{
			// English moves only the input controls to x=170 and widens the control-device combo
			// and its label to 120. The labels keep their positions.
			case (int)ecCore.eLanguageID.cEnglishUSA:
				txtControllerName.Left = beldaNor.Utils.ScaleX(170);
				txtIPAddress.Left = beldaNor.Utils.ScaleX(170);
				txtIPMask.Left = beldaNor.Utils.ScaleX(170);
				txtGateway.Left = beldaNor.Utils.ScaleX(170);
				cmbUSBSpeed.Left = beldaNor.Utils.ScaleX(170);
				cmbControlDevice.Left = beldaNor.Utils.ScaleX(170);
				cmbControlDevice.Width = beldaNor.Utils.ScaleX(120);
				lblControlDevice.Width = beldaNor.Utils.ScaleX(120);
				btnChangePassword.Left = beldaNor.Utils.ScaleX(170);
				btnChangeT2Password.Left = beldaNor.Utils.ScaleX(170);
				break;

			// Spanish moves the labels to 54 and the inputs to 156, and makes the control-device
			// and TP password labels taller, presumably so their text can wrap. It also lowers
			// btnChangePassword to y=230.
			case (int)ecCore.eLanguageID.cSpainSpanish:
				lblControllerName.Left = beldaNor.Utils.ScaleX(54);
				lblIPAddress.Left = beldaNor.Utils.ScaleX(54);
				lblIPMask.Left = beldaNor.Utils.ScaleX(54);
				lblGateway.Left = beldaNor.Utils.ScaleX(54);
				txtControllerName.Left = beldaNor.Utils.ScaleX(156);
				txtIPAddress.Left = beldaNor.Utils.ScaleX(156);
				txtIPMask.Left = beldaNor.Utils.ScaleX(156);
				txtGateway.Left = beldaNor.Utils.ScaleX(156);
				cmbControlDevice.Left = beldaNor.Utils.ScaleX(156);
				lblUSBSpeed.Left = beldaNor.Utils.ScaleX(54);
				cmbUSBSpeed.Left = beldaNor.Utils.ScaleX(156);
				lblControlDevice.Left = beldaNor.Utils.ScaleX(54);
				lblControlDevice.Top = beldaNor.Utils.ScaleY(196);
				lblControlDevice.Height = beldaNor.Utils.ScaleY(32);
				lblTPPassword.Left = beldaNor.Utils.ScaleX(54);
				lblTPPassword.Width = beldaNor.Utils.ScaleX(110);
				lblTPPassword.Height = beldaNor.Utils.ScaleY(48);
				btnChangePassword.Left = beldaNor.Utils.ScaleX(156);
				btnChangePassword.Top = beldaNor.Utils.ScaleY(230);
				btnChangeT2Password.Left = beldaNor.Utils.ScaleX(156);
				break;

			}
			// Visibility is set on every call and for every language, so it also hides the
			// controls when the flag is false.
			bool isRC713 = AppMain.Controller.SupportedVersions.RC713;
			lblT2Password.Visible = isRC713;
			btnChangeT2Password.Visible = isRC713;
		}

		/// <summary>
		/// Positions the reserve-API-tasks combo per language, fills it with the values 0 to 16,
		/// and shows it and its label only when the controller supports RC71.
		/// </summary>
		private void InitControllerPrefs()
		{
			switch (ecCore.LangID)
			{
			case (int)ecCore.eLanguageID.cEnglishUSA:
				cmbReserveAPITasks.Left = beldaNor.Utils.ScaleX(124);
				// English, German and Spanish also turn on the horizontal scrollbar of the
				// preferences check list. Korean ids and the default leave it as it was.
				chkListControllerPrefs.HorizontalScrollbar = true;
				break;

			case (int)ecCore.eLanguageID.cGermany:
				cmbReserveAPITasks.Left = beldaNor.Utils.ScaleX(134);
				chkListControllerPrefs.HorizontalScrollbar = true;
				break;

			case (int)ecCore.eLanguageID.cSpainSpanish:
				cmbReserveAPITasks.Left = beldaNor.Utils.ScaleX(150);
				chkListControllerPrefs.HorizontalScrollbar = true;
				break;

			// Korean Hangul leaves the combo where it is. American Korean moves it to 132.
			case (int)ecCore.eLanguageID.cKoreaHangul:
				break;

			case (int)ecCore.eLanguageID.cAmericaKorean:
				cmbReserveAPITasks.Left = beldaNor.Utils.ScaleX(132);
				break;

			default:
				break;

			}
			// Clearing first keeps repeated calls from adding the values twice. The loop adds 17
			// boxed ints, 0 through 16 inclusive, so the selected item is an int equal to its
			// index.
			cmbReserveAPITasks.Items.Clear();
			for (int i = 0; i <= 16; i++)
				cmbReserveAPITasks.Items.Add(i);
			bool isRC71 = AppMain.Controller.SupportedVersions.RC71;
			lblReserveAPITasks.Visible = isRC71;
			cmbReserveAPITasks.Visible = isRC71;
		}

		/// <summary>
		/// Builds the Amplifier, Power, Robot and Joint table in m_dataTableDriveUnit, binds it to
		/// dgDriveUnit, and sets column widths and, for some languages, the grid's own position and
		/// width. The grid has no scrollbars and allows no selection.
		/// </summary>
		private void InitDriveUnitGrid()
		{
			bool backupNoScaling = beldaNor.Utils.NoScaling;
			beldaNor.Utils.NoScaling = false;
			beldaNor.Utils.InitGridAppearance(dgDriveUnit);
			m_dataTableDriveUnit = new System.Data.DataTable("TableDriveUnit");
			DataColumn columnAmp = new DataColumn("Amplifier", typeof(System.Int32) );
			m_dataTableDriveUnit.Columns.Add (columnAmp);
			DataColumn columnPower = new DataColumn("Power", typeof(System.String) );
			m_dataTableDriveUnit.Columns.Add (columnPower);
			DataColumn columnRobot = new DataColumn("Robot", typeof(System.String) );
			m_dataTableDriveUnit.Columns.Add (columnRobot);
			DataColumn columnJoint = new DataColumn("Joint", typeof(System.String) );
			m_dataTableDriveUnit.Columns.Add (columnJoint);
			dgDriveUnit.DataSource = m_dataTableDriveUnit;
			UltraGridBand bandDriveUnit = dgDriveUnit.DisplayLayout.Bands[0];
			Infragistics.Win.Appearance columnCenterAlignAppearance = new Infragistics.Win.Appearance();
			columnCenterAlignAppearance.TextHAlign = HAlign.Center;
			columnCenterAlignAppearance.TextVAlign = VAlign.Middle;
			// Headers are set before the columns here, but they share the same Appearance object,
			// so the order makes no difference.
			dgDriveUnit.DisplayLayout.Override.HeaderAppearance = columnCenterAlignAppearance;
			UltraGridColumn columnAmp2 = bandDriveUnit.Columns[0];
			// Amplifier width by language: English 100, German 75, Spanish 76, any other id 55.
			// For example, a Korean id falls to the default and gets ScaleX(55).
			switch (ecCore.LangID)
			{
			case (int)ecCore.eLanguageID.cEnglishUSA:
				columnAmp2.Width = beldaNor.Utils.ScaleX(100);
				break;

			case (int)ecCore.eLanguageID.cGermany:
				columnAmp2.Width = beldaNor.Utils.ScaleX(75);
				break;

			case (int)ecCore.eLanguageID.cSpainSpanish:
				columnAmp2.Width = beldaNor.Utils.ScaleX(76);
				break;

			default:
				columnAmp2.Width = beldaNor.Utils.ScaleX(55);
				break;

			}
			columnAmp2.CellAppearance = columnCenterAlignAppearance;
			columnAmp2.CellActivation = Activation.NoEdit;
			columnAmp2.Header.Caption = beldaNor.CCaptions.GetCaption(3316);
			UltraGridColumn columnPower2 = bandDriveUnit.Columns[1];
			// Power: English 75, German 60, Spanish 70, default 80. The Robot column below is 50
			// for every language.
			switch (ecCore.LangID)
			{
			case (int)ecCore.eLanguageID.cEnglishUSA:
				columnPower2.Width = beldaNor.Utils.ScaleX(75);
				break;

			case (int)ecCore.eLanguageID.cGermany:
				columnPower2.Width = beldaNor.Utils.ScaleX(60);
				break;

			case (int)ecCore.eLanguageID.cSpainSpanish:
				columnPower2.Width = beldaNor.Utils.ScaleX(70);
				break;

			default:
				columnPower2.Width = beldaNor.Utils.ScaleX(80);
				break;

			}
			columnPower2.CellAppearance = columnCenterAlignAppearance;
			columnPower2.CellActivation = Activation.NoEdit;
			columnPower2.Header.Caption = beldaNor.CCaptions.GetCaption(2823);
			UltraGridColumn columnRobot2 = bandDriveUnit.Columns[2];
			columnRobot2.Width = beldaNor.Utils.ScaleX(50);
			columnRobot2.CellAppearance = columnCenterAlignAppearance;
			columnRobot2.CellActivation = Activation.NoEdit;
			columnRobot2.Header.Caption = beldaNor.CCaptions.GetCaption(2592);
			UltraGridColumn columnJoint2 = bandDriveUnit.Columns[3];
			// Joint: English 40, Spanish 70, any other id 50.
			switch (ecCore.LangID)
			{
			case (int)ecCore.eLanguageID.cEnglishUSA:
				columnJoint2.Width = beldaNor.Utils.ScaleX(40);
				break;

			case (int)ecCore.eLanguageID.cSpainSpanish:
				columnJoint2.Width = beldaNor.Utils.ScaleX(70);
				break;

			default:
				columnJoint2.Width = beldaNor.Utils.ScaleX(50);
				break;

			}
			columnJoint2.CellAppearance = columnCenterAlignAppearance;
			columnJoint2.CellActivation = Activation.NoEdit;
			columnJoint2.Header.Caption = beldaNor.CCaptions.GetCaption(2822);
			// Only English and Spanish resize the grid itself, to widths 267 and 268. English
			// columns sum to 100+75+50+40=265, and Spanish to 76+70+50+70=266.
			switch (ecCore.LangID)
			{
			case (int)ecCore.eLanguageID.cEnglishUSA:
				dgDriveUnit.Left = beldaNor.Utils.ScaleX(25);
				dgDriveUnit.Width = beldaNor.Utils.ScaleX(267);
				break;

			case (int)ecCore.eLanguageID.cSpainSpanish:
				dgDriveUnit.Left = beldaNor.Utils.ScaleX(26);
				dgDriveUnit.Width = beldaNor.Utils.ScaleX(268);
				break;

			default:
				break;

			}
			// With no scrollbars, rows beyond the grid's height cannot be scrolled into view.
			dgDriveUnit.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;
			dgDriveUnit.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			dgDriveUnit.DisplayLayout.Override.AllowColMoving = (Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed);
			dgDriveUnit.DisplayLayout.Override.AllowColSizing = (Infragistics.Win.UltraWinGrid.AllowColSizing.None);
			dgDriveUnit.DisplayLayout.Override.AllowColSwapping = (Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed);
			dgDriveUnit.DisplayLayout.Override.SelectTypeCol = (Infragistics.Win.UltraWinGrid.SelectType.None);
			dgDriveUnit.DisplayLayout.Override.SelectTypeRow = (Infragistics.Win.UltraWinGrid.SelectType.None);
			dgDriveUnit.DisplayLayout.Override.SelectTypeCell = (Infragistics.Win.UltraWinGrid.SelectType.None);
			beldaNor.Utils.NoScaling = backupNoScaling;
		}

		/// <summary>
		/// Builds the Joint and Enabled table in m_dataTableEnabledJoints, binds it to
		/// dgEnabledJoints and lays out both columns. Unlike the other grid methods it does not
		/// touch NoScaling, so its ScaleX calls run under whatever value is current.
		/// </summary>
		private void InitEnabledJointsGrid()
		{
			Infragistics.Win.Appearance columnCenterAlignAppearance = new Infragistics.Win.Appearance();
			beldaNor.Utils.InitGridAppearance(dgEnabledJoints);
			m_dataTableEnabledJoints = new System.Data.DataTable("TableEnabledJoints");
            DataColumn columnJoint = new DataColumn("Joint", typeof(System.Int32) );
            m_dataTableEnabledJoints.Columns.Add (columnJoint);
            // A Boolean column type lets the grid show the Enabled values as check boxes.
            DataColumn columnEnabled = new DataColumn("Enabled", typeof(System.Boolean) );
            m_dataTableEnabledJoints.Columns.Add (columnEnabled);
			dgEnabledJoints.DataSource = m_dataTableEnabledJoints;
			UltraGridBand bandEnabledJoints = dgEnabledJoints.DisplayLayout.Bands[0];
			columnCenterAlignAppearance.TextHAlign = HAlign.Center;
			columnCenterAlignAppearance.TextVAlign = VAlign.Middle;
			UltraGridColumn columnJoint2 = bandEnabledJoints.Columns[0];
			columnJoint2.CellAppearance = columnCenterAlignAppearance;
			// LangID 3 swaps the widths: Joint 66 and Enabled 54, instead of 50 and 70. Both cases
			// total 120.
			if (ecCore.LangID == 3)
				columnJoint2.Width = beldaNor.Utils.ScaleX(66);
			else
				columnJoint2.Width = beldaNor.Utils.ScaleX(50);
			columnJoint2.CellActivation = Activation.NoEdit;
			dgEnabledJoints.DisplayLayout.Override.HeaderAppearance = columnCenterAlignAppearance;
			columnJoint2.Header.Caption = beldaNor.CCaptions.GetCaption(2822);
            columnJoint2.Header.Appearance = columnCenterAlignAppearance;
			// Enabled gets no CellActivation setting, so it keeps the activation set earlier.
			// Joint is the only column made NoEdit.
			UltraGridColumn columnEnabled2 = bandEnabledJoints.Columns[1];
			if (ecCore.LangID == 3)
				columnEnabled2.Width = beldaNor.Utils.ScaleX(54);
			else
				columnEnabled2.Width = beldaNor.Utils.ScaleX(70);
			columnEnabled2.CellAppearance = columnCenterAlignAppearance;
			columnEnabled2.Header.Caption = beldaNor.CCaptions.GetCaption(3310);
            columnEnabled2.Header.Appearance = columnCenterAlignAppearance;
			// The vertical scrollbar with ScrollToLastItem lets the user scroll until the last
			// joint row reaches the bottom edge.
			dgEnabledJoints.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
			dgEnabledJoints.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			dgEnabledJoints.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			dgEnabledJoints.DisplayLayout.Override.AllowColMoving = (Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed);
			dgEnabledJoints.DisplayLayout.Override.AllowColSizing = (Infragistics.Win.UltraWinGrid.AllowColSizing.None);
			dgEnabledJoints.DisplayLayout.Override.AllowColSwapping = (Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed);
			dgEnabledJoints.DisplayLayout.Override.SelectTypeCol = (Infragistics.Win.UltraWinGrid.SelectType.None);
			dgEnabledJoints.DisplayLayout.Override.SelectTypeRow = (Infragistics.Win.UltraWinGrid.SelectType.None);
			dgEnabledJoints.DisplayLayout.Override.SelectTypeCell = (Infragistics.Win.UltraWinGrid.SelectType.None);
			dgEnabledJoints.DisplayLayout.MaxColScrollRegions = 1;
			dgEnabledJoints.DisplayLayout.MaxRowScrollRegions = 1;
		}
	}
}

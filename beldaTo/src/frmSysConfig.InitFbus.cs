/*
 * Prepares several pages of the system configuration form. It moves labels, text boxes and combo
 * boxes to positions chosen by ecCore.LangID, builds in-memory DataTables bound to Infragistics
 * grids for fieldbus master slaves and FLnet I/O, and fills unit, robot and feeder-model combo
 * boxes. It also creates placeholder labels that show only when AppMain reports no force sensors
 * or no part feeders. Each method reads global state from ecCore and AppMain and writes only to
 * this form's controls and fields. InitForceSensingIF and InitPartFeeders move controls only while
 * m_loading is true, so calling them later refills their lists without moving controls again.
 */
using System;
using beldaTo;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
	partial class frmSysConfig
	{
		/// <summary>
		/// Lays out the fieldbus master controls for the current language, then binds a five-column
		/// table to dgFbusMasterSlaves as a display-only grid with centered cells and fixed column
		/// layout.
		/// </summary>
		private void InitFbusMaster()
		{
			Infragistics.Win.UltraWinGrid.UltraGridColumn m_myCol_2 = null;
			Infragistics.Win.UltraWinGrid.UltraGridColumn m_myCol_3 = null;
			System.Data.DataTable myTable5;
			Infragistics.Win.UltraWinGrid.UltraGridColumn m_myCol_4 = null;
			Infragistics.Win.UltraWinGrid.UltraGridColumn m_myCol_5 = null;
			Infragistics.Win.UltraWinGrid.UltraGridColumn m_myCol_6 = null;
			Infragistics.Win.UltraWinGrid.UltraGridBand m_myBand2 = null;
			System.Data.DataColumn m_myColumn;
			System.Data.DataColumn m_myColumn_2;
			System.Data.DataColumn m_myColumn_3;
			System.Data.DataColumn m_myColumn_4;
			System.Data.DataColumn m_myColumn_5;
			Infragistics.Win.Appearance myAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance myAppearance_2 = new Infragistics.Win.Appearance();

			// Only language IDs 1, 2 and 3 have a case here; any other ID leaves these controls
			// where the designer placed them. Each case moves a different set of controls, so a
			// control missing from a case keeps its designer position for that language.
			switch (beldaTo.ecCore.LangID)
			{
				case 1:
					//Korean
					this.lblFbusMasterType.Left = beldaNor.Utils.ScaleX(66);
					this.lblFbusMasterType.Top = beldaNor.Utils.ScaleY(84);
					this.lblFbusMasterUpdate.Left = beldaNor.Utils.ScaleX(66);
					this.lblFbusMasterUpdate.Top = beldaNor.Utils.ScaleY(124);
					this.lblFbusMasterUpdate.Width = beldaNor.Utils.ScaleX(80);
					this.lblFbusMasterInBytesLabel.Left = beldaNor.Utils.ScaleX(66);
					this.lblFbusMasterOutBytesLabel.Left = beldaNor.Utils.ScaleX(66);
					this.cmbFbusMasterType.Left = beldaNor.Utils.ScaleX(154);
					this.cmbFbusMasterType.Top = beldaNor.Utils.ScaleX(80);
					this.cmbFbusMasterUpdate.Left = beldaNor.Utils.ScaleX(154);
					this.lblFbusMasterInBytes.Left = beldaNor.Utils.ScaleX(154);
					this.lblFbusMasterOutBytes.Left = beldaNor.Utils.ScaleX(154);
					this.lblFbusMasterUpdateUnits.Left = beldaNor.Utils.ScaleX(220);
					break;
				case 2:
					//English
					this.cmbFbusMasterType.Left = beldaNor.Utils.ScaleX(90);
					this.lblFbusMasterType.Left = beldaNor.Utils.ScaleX(60);
					this.lblFbusMasterInBytesLabel.Left = beldaNor.Utils.ScaleX(60);
					this.lblFbusMasterOutBytesLabel.Left = beldaNor.Utils.ScaleX(60);
					this.lblFbusMasterInBytes.Left = beldaNor.Utils.ScaleX(188);
					this.lblFbusMasterOutBytes.Left = beldaNor.Utils.ScaleX(188);
					this.lblFbusMasterUpdate.Left = beldaNor.Utils.ScaleX(60);
					this.lblFbusMasterUpdate.Top = beldaNor.Utils.ScaleY(124);
					this.lblFbusMasterUpdate.Height = beldaNor.Utils.ScaleX(13);
					this.lblFbusMasterUpdate.AutoSize = true;
					this.lblFbusMasterUpdateUnits.Left = beldaNor.Utils.ScaleX(256);
					this.cmbFbusMasterUpdate.Left = beldaNor.Utils.ScaleX(188);
					break;
				case 3:
					//Chinese 
					this.cmbFbusMasterType.Left = beldaNor.Utils.ScaleX(146);
					this.cmbFbusMasterUpdate.Left = beldaNor.Utils.ScaleX(146);
					this.lblFbusMasterUpdateUnits.Left = beldaNor.Utils.ScaleX(208);
					this.lblFbusMasterInBytes.Left = beldaNor.Utils.ScaleX(196);
					this.lblFbusMasterOutBytes.Left = beldaNor.Utils.ScaleX(196);
					this.lblFbusMasterUpdate.Width = beldaNor.Utils.ScaleX(70);
					break;
			}
			// The order of these Columns.Add calls fixes the band column indices used below: ID is
			// 0, InputBytes 1, OutputBytes 2, SpelInputs 3 and SpelOutputs 4. Adding or reordering
			// a column here shifts every Columns[n] lookup that follows.
			myTable5 = new System.Data.DataTable("TableMasterSlaves");

			m_myColumn = new System.Data.DataColumn("ID", typeof(int));
			myTable5.Columns.Add(m_myColumn);

			m_myColumn_4 = new System.Data.DataColumn("InputBytes", typeof(int));
			myTable5.Columns.Add(m_myColumn_4);

			m_myColumn_3 = new System.Data.DataColumn("OutputBytes", typeof(int));
			myTable5.Columns.Add(m_myColumn_3);

			m_myColumn_2 = new System.Data.DataColumn("SpelInputs", typeof(string));
			myTable5.Columns.Add(m_myColumn_2);

			m_myColumn_5 = new System.Data.DataColumn("SpelOutputs", typeof(string));
			myTable5.Columns.Add(m_myColumn_5);

			// The table is bound before Bands[0] is read, so the band already holds columns
			// generated from the table's schema when they are fetched by index.
			this.dgFbusMasterSlaves.DataSource = myTable5;
			m_myBand2 = this.dgFbusMasterSlaves.DisplayLayout.Bands[0];

			myAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
			myAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;

			myAppearance_2.TextHAlign = Infragistics.Win.HAlign.Left;
			myAppearance_2.TextVAlign = Infragistics.Win.VAlign.Middle;

			// All five columns are set to NoEdit, so the grid only displays slave data and the
			// user cannot type into it.
			m_myCol_6 = m_myBand2.Columns[0];
			m_myCol_6.CellAppearance = myAppearance;
			m_myCol_6.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			m_myCol_6.Header.Caption = beldaNor.CCaptions.GetCaption(2446);//ID
			// ID column width is 60 scaled units for LangID 3 and 30 for every other language.
			if (beldaTo.ecCore.LangID == 3)
			{
				m_myCol_6.Width = beldaNor.Utils.ScaleX(60);
			}
			else
			{
				m_myCol_6.Width = beldaNor.Utils.ScaleX(30);
			}

			m_myCol_5 = m_myBand2.Columns[1];
			m_myCol_5.CellAppearance = myAppearance;
			m_myCol_5.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			m_myCol_5.Header.Caption = beldaNor.CCaptions.GetCaption(2447); //Input
			// English (LangID 2) gets 90 for this column; all other languages get 80.
			if (beldaTo.ecCore.LangID == 2)
			{
				m_myCol_5.Width = beldaNor.Utils.ScaleX(90);
			}
			else
			{
				m_myCol_5.Width = beldaNor.Utils.ScaleX(80);
			}

			m_myCol_4 = m_myBand2.Columns[2];
			m_myCol_4.CellAppearance = myAppearance;
			m_myCol_4.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			m_myCol_4.Header.Caption = beldaNor.CCaptions.GetCaption(2448);	//Output
			if (beldaTo.ecCore.LangID == 2)
			{
				m_myCol_4.Width = beldaNor.Utils.ScaleX(90);
			}
			else
			{
				m_myCol_4.Width = beldaNor.Utils.ScaleX(80);
			}

			m_myCol_3 = m_myBand2.Columns[3];
			m_myCol_3.CellAppearance = myAppearance;
			m_myCol_3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			m_myCol_3.Header.Caption = beldaNor.CCaptions.GetCaption(2449);// "SPEL In";
			// LangID 1 and 2 both give 90; the default branch, which covers 3 and any other ID,
			// gives 80.
			switch (beldaTo.ecCore.LangID)
			{
				case 1:
					//Korean
					m_myCol_3.Width = beldaNor.Utils.ScaleX(90); ;
					break;
				case 2:
					//English
					m_myCol_3.Width = beldaNor.Utils.ScaleX(90);
					break;
				default:
					//	"Chinese"
					m_myCol_3.Width = beldaNor.Utils.ScaleX(80);
					break;
			}

			m_myCol_2 = m_myBand2.Columns[4];
			m_myCol_2.CellAppearance = myAppearance;
			m_myCol_2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			m_myCol_2.Header.Caption = beldaNor.CCaptions.GetCaption(2450);//"SPEL Out";
			switch (beldaTo.ecCore.LangID)
			{
				case 1:
					//Korean
					m_myCol_2.Width = beldaNor.Utils.ScaleX(90); ;
					break;
				case 2:
					//English
					m_myCol_2.Width = beldaNor.Utils.ScaleX(90);
					break;
				default:
					//	"Chinese"
					m_myCol_2.Width = beldaNor.Utils.ScaleX(80);
					break;
			}
			// The header reuses the same centered Appearance object as the cells, so changing
			// myAppearance later would change both headers and cells.
			this.dgFbusMasterSlaves.DisplayLayout.Override.HeaderAppearance = myAppearance;
			this.dgFbusMasterSlaves.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.dgFbusMasterSlaves.DisplayLayout.MaxColScrollRegions = 1;
			this.dgFbusMasterSlaves.DisplayLayout.MaxRowScrollRegions = 1;
			this.dgFbusMasterSlaves.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Both;
			this.dgFbusMasterSlaves.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.dgFbusMasterSlaves.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
			this.dgFbusMasterSlaves.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.dgFbusMasterSlaves.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			// At most one whole row can be selected; column and cell selection are turned off.
			this.dgFbusMasterSlaves.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.dgFbusMasterSlaves.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;

		}

		/// <summary>
		/// Builds the four-row FLnet memory table, binds it to dgFLnetIOConfig, makes only the
		/// Words and StartAddress columns editable, and sizes the grid to fit its rows.
		/// </summary>
		private void InitFLnetIO()
		{
			System.Data.DataTable myTable3;
			Infragistics.Win.UltraWinGrid.UltraGridColumn m_myCol_17 = null;
			int m_myCounter2;
			Infragistics.Win.Appearance myAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance myAppearance_2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn m_myCol_18 = null;
			Infragistics.Win.UltraWinGrid.UltraGridColumn m_myCol_19 = null;
			Infragistics.Win.UltraWinGrid.UltraGridColumn m_myCol_20 = null;
			Infragistics.Win.UltraWinGrid.UltraGridBand m_myBand1 = null;
			System.Data.DataRow m_myRow_7;
			System.Data.DataRow m_myRow_8;
			System.Data.DataRow m_myRow_9;
			System.Data.DataRow m_myRow_10;

			// FLnet
			myTable3 = new System.Data.DataTable("TableFLnet");
			System.Data.DataColumn myColumn7;
			myColumn7 = new System.Data.DataColumn("Memory", typeof(string));
			myTable3.Columns.Add(myColumn7);

			System.Data.DataColumn myColumn14;
			myColumn14 = new System.Data.DataColumn("Words", typeof(int));
			myTable3.Columns.Add(myColumn14);

			System.Data.DataColumn myColumn3;
			myColumn3 = new System.Data.DataColumn("StartAddress", typeof(string));
			myTable3.Columns.Add(myColumn3);

			System.Data.DataColumn myColumn4;
			myColumn4 = new System.Data.DataColumn("EndAddress", typeof(string));
			myTable3.Columns.Add(myColumn4);

			this.dgFLnetIOConfig.DataSource = myTable3;
			m_myBand1 = this.dgFLnetIOConfig.DisplayLayout.Bands[0];

			myAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
			myAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;

			myAppearance_2.TextHAlign = Infragistics.Win.HAlign.Left;
			myAppearance_2.TextVAlign = Infragistics.Win.VAlign.Middle;


			m_myCol_17 = m_myBand1.Columns[0];
			m_myCol_17.CellAppearance = myAppearance_2;
			m_myCol_17.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			m_myCol_17.Header.Caption = beldaNor.CCaptions.GetCaption(3347);
			m_myCol_17.Width = beldaNor.Utils.ScaleX(84);

			// Builds the strings "0" through "16": the array has 17 slots and the loop runs while
			// the counter is at most 16, so each slot is filled exactly once.
			string[] tempStrs = new string[17];
			for (m_myCounter2 = 0; m_myCounter2 <= 16; m_myCounter2++)
			{
				tempStrs[m_myCounter2] = (m_myCounter2).ToString();
			}

			Utils.AddGridValueList(this.dgFLnetIOConfig, "Words", tempStrs);

			m_myCol_18 = m_myBand1.Columns[1];
			m_myCol_18.CellAppearance = myAppearance;
			m_myCol_18.Header.Caption = CCaptions.GetCaption(3348);
			m_myCol_18.Width = beldaNor.Utils.ScaleX(50);
			// DropDownValidate limits the Words cell to entries in the "0"–"16" value list.
			m_myCol_18.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
			m_myCol_18.ValueList = this.dgFLnetIOConfig.DisplayLayout.ValueLists["Words"];

			m_myCol_19 = m_myBand1.Columns[2];
			m_myCol_19.CellAppearance = myAppearance_2;
			m_myCol_19.Header.Caption = CCaptions.GetCaption(3349);
			m_myCol_19.Width = beldaNor.Utils.ScaleX(80);
			// StartAddress is editable but capped at 4 characters; EndAddress below is NoEdit, so
			// users can enter only the start address.
			m_myCol_19.MaxLength = 4;

			m_myCol_20 = m_myBand1.Columns[3];
			m_myCol_20.CellAppearance = myAppearance_2;
			m_myCol_20.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			m_myCol_20.Header.Caption = CCaptions.GetCaption(3350);
			m_myCol_20.Width = beldaNor.Utils.ScaleX(80);


			// Four fixed rows are added with two captions taking turns: 3345 with 1, 3346 with 1,
			// 3345 with 2, 3346 with 2. The number appears in the text only if the caption holds a
			// {0} placeholder.
			m_myRow_7 = myTable3.NewRow();
			m_myRow_7["Memory"] = string.Format(CCaptions.GetCaption(3345), 1);
			myTable3.Rows.Add(m_myRow_7);

			m_myRow_8 = myTable3.NewRow();
			m_myRow_8["Memory"] = String.Format(CCaptions.GetCaption(3346), 1);
			myTable3.Rows.Add(m_myRow_8);

			m_myRow_9 = myTable3.NewRow();
			m_myRow_9["Memory"] = string.Format(CCaptions.GetCaption(3345), 2);
			myTable3.Rows.Add(m_myRow_9);

			m_myRow_10 = myTable3.NewRow();
			m_myRow_10["Memory"] = String.Format(CCaptions.GetCaption(3346), 2);
			myTable3.Rows.Add(m_myRow_10);

			this.dgFLnetIOConfig.DisplayLayout.Override.HeaderAppearance = myAppearance;
			this.dgFLnetIOConfig.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.dgFLnetIOConfig.DisplayLayout.MaxColScrollRegions = 1;
			this.dgFLnetIOConfig.DisplayLayout.MaxRowScrollRegions = 1;
			// Scrollbars are off, so the height set at the end must leave room for all rows.
			this.dgFLnetIOConfig.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;
			this.dgFLnetIOConfig.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.dgFLnetIOConfig.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
			this.dgFLnetIOConfig.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.dgFLnetIOConfig.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.dgFLnetIOConfig.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.dgFLnetIOConfig.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;

			// Height is computed after the four rows are added so it covers them all; one extra
			// pixel is added to the result.
			this.dgFLnetIOConfig.Height = Utils.CalcGridHeight(this.dgFLnetIOConfig) + 1;


		}

		/// <summary>
		/// Shows the force sensor group only when legacy sensors exist. It also applies Korean
		/// offsets, resets the new-sensor flag, fills the unit lists and creates the label shown
		/// when there are no sensors.
		/// </summary>
		private void InitForceSensing()
		{
			if (AppMain.LegacyForceSensing.Sensors.Count > 0)
			{
				this.gboxForceSensor.Visible = true;
			}
			else
			{
				this.gboxForceSensor.Visible = false;
			}

			if (beldaTo.ecCore.LangID == 1)
			{
				//korean
				this.txtNIDAQDevice.Left += beldaNor.Utils.ScaleX(44);
				this.txtATICalFile.Left += beldaNor.Utils.ScaleX(44);
				this.txtATICalFile.Width -= beldaNor.Utils.ScaleX(34);

				this.cmbForceUnits.Left += beldaNor.Utils.ScaleX(44); 
				this.cmbTorqueUnits.Left += beldaNor.Utils.ScaleX(44);
				this.btnImportCalFile.Left += beldaNor.Utils.ScaleX(6);
			}

			m_newForceSensorAdded = false;

			// Each list is cleared before "Default" and the units are added, so repeated calls do
			// not duplicate entries; "Default" is always index 0.
			this.cmbForceUnits.Items.Clear();
			this.cmbForceUnits.Items.Add("Default");
			this.cmbForceUnits.Items.Add("lbf");
			this.cmbForceUnits.Items.Add("klbf");
			this.cmbForceUnits.Items.Add("N");
			this.cmbForceUnits.Items.Add("kN");
			this.cmbForceUnits.Items.Add("g");
			this.cmbForceUnits.Items.Add("kg");

			this.cmbTorqueUnits.Items.Clear();
			this.cmbTorqueUnits.Items.Add("Default");
			this.cmbTorqueUnits.Items.Add("lbf-in");
			this.cmbTorqueUnits.Items.Add("lbf-ft");
			this.cmbTorqueUnits.Items.Add("N-m");
			this.cmbTorqueUnits.Items.Add("N-mm");
			this.cmbTorqueUnits.Items.Add("kg-cm");

			// The label is placed in the group box's parent and its visibility is the opposite of
			// gboxForceSensor's, so exactly one of the two shows for a given sensor count.
			m_noForceSensorsLabel = new System.Windows.Forms.Label();
			m_noForceSensorsLabel.Parent = this.gboxForceSensor.Parent;
			m_noForceSensorsLabel.AutoSize = false;
			m_noForceSensorsLabel.Text = CCaptions.GetCaption(3790);
			m_noForceSensorsLabel.Visible = AppMain.LegacyForceSensing.Sensors.Count == 0;

			if (ecCore.LangID == 1) //korean
			{
				// Location and size here are raw pixel values and are not passed through ScaleX or
				// ScaleY. Korean moves the label 20 pixels left and narrows it by 20.
				System.Drawing.Point myPoint = new System.Drawing.Point(40, 100);
				m_noForceSensorsLabel.Location = myPoint;
				System.Drawing.Size mySize = new System.Drawing.Size(270, 200);
				m_noForceSensorsLabel.Size = mySize;
			}
			else
			{
				System.Drawing.Point myPoint = new System.Drawing.Point(60, 100);
				m_noForceSensorsLabel.Location = myPoint;
				System.Drawing.Size mySize = new System.Drawing.Size(250, 200); ;
				m_noForceSensorsLabel.Size = mySize;
			}
		}

		/// <summary>
		/// Moves the force sensor detail controls for the current language, but only while
		/// m_loading is true, then rebuilds the robot selection list.
		/// </summary>
		private void InitForceSensingIF()
		{
			if (m_loading == true)
			{
				// Cases cover LangID 1, 2, 4 and 5 (4 and 5 share one layout); LangID 3 and any
				// other ID keep designer positions.
				switch (beldaTo.ecCore.LangID)
				{
					case 1:	//korean
						lblFSSerial.Left = beldaNor.Utils.ScaleX(100);
						txtFSName.Left = beldaNor.Utils.ScaleX(100);
						txtFSName.Width = beldaNor.Utils.ScaleX(208);
						cmbFSRobot.Left = beldaNor.Utils.ScaleX(100);
						chkFSEnabled.Left = beldaNor.Utils.ScaleX(100);
						txtFSDescription.Left = beldaNor.Utils.ScaleX(100);
						txtFSDescription.Width = beldaNor.Utils.ScaleX(208);
						break;
					case 2:	//english
						lblFSSerialLabel.Left = beldaNor.Utils.ScaleX(16);
						lblFSEnabled.Left = beldaNor.Utils.ScaleX(16);
						lblFSName.Left = beldaNor.Utils.ScaleX(16);
						lblFSRobot.Left = beldaNor.Utils.ScaleX(16);
						lblFSDescription.Left = beldaNor.Utils.ScaleX(16);
						break;
					case 4:
					case 5:
						lblFSSerial.Left = beldaNor.Utils.ScaleX(108);
						txtFSName.Left = beldaNor.Utils.ScaleX(108);
						txtFSName.Width = beldaNor.Utils.ScaleX(202);
						cmbFSRobot.Left = beldaNor.Utils.ScaleX(108);
						chkFSEnabled.Left = beldaNor.Utils.ScaleX(108);
						txtFSDescription.Left = beldaNor.Utils.ScaleX(108);
						txtFSDescription.Width = beldaNor.Utils.ScaleX(202);
						break;
				}
			}

			// Item 0 is caption 1098, followed by the robot numbers 1 to Count added as ints, so
			// combo index n maps to robot n. For example, with 3 robots the items are [caption, 1,
			// 2, 3]; with no robots only the caption item remains.
			cmbFSRobot.Items.Clear();
			cmbFSRobot.Items.Add(CCaptions.GetCaption(1098));
			for (int i = 1; i <= AppMain.Robots.Count; i++)
			{
				cmbFSRobot.Items.Add(i);
			}
		}

		/// <summary>
		/// Shows the part feeder group or a placeholder label depending on whether the controller
		/// reports any feeders, offers one feeder model, and adjusts layout and input modes while
		/// loading.
		/// </summary>
		private void InitPartFeeders()
		{
			// The group box and m_noFeedersLabel use opposite tests on the same count, so only one
			// of them is visible at a time.
			this.gboxPartFeeder.Visible = AppMain.Controller.PartFeeders.Count > 0;

			m_noFeedersLabel = new System.Windows.Forms.Label();
			m_noFeedersLabel.Parent = this.gboxPartFeeder.Parent;
			m_noFeedersLabel.AutoSize = false;
			m_noFeedersLabel.Text = CCaptions.GetCaption(5708);//"No feeders available";
			m_noFeedersLabel.Visible = AppMain.Controller.PartFeeders.Count== 0;

			System.Drawing.Point myPoint = new System.Drawing.Point(60, 100);
			m_noFeedersLabel.Location = myPoint;
			System.Drawing.Size mySize = new System.Drawing.Size(250, 200); ;
			m_noFeedersLabel.Size = mySize;

			cmbPFModel.Items.Clear();
			// The model list always holds a single entry, the Asycube240 name paired with value 0.
			cmbPFModel.Items.Add(new SListItem(AppMain.Controller.GetPartFeederModelName(CController.EPartFeederModel.Asycube240), 0));

			if (m_loading)
			{
				if (ecCore.LangID == 1) //korean
				{
					// These Left values are raw pixels, not passed through ScaleX, and are applied
					// only for Korean.
					this.lblPFEnabled.Left = 30;
					this.lblPFModel.Left = 30;
					this.lblPFIPAddress.Left = 30;
					this.lblPFIPMask.Left = 30;
					this.lblPFPort.Left = 30;
					this.lblPFName.Left = 30;
					this.chkPFBacklight.Left = 30;
					this.lblPFDesc.Left = 34;
				}

				// IME input is disabled for the feeder name, while the description follows its
				// parent's IME mode.
				txtPFName.ImeMode = ImeMode.Disable;
				this.txtPFDesc.ImeMode = ImeMode.Inherit;
			}
		}

		/// <summary>
		/// Scales the joint grid's current position, gives it Korean fonts and width when LangID is
		/// 1, and scales its width a second time when the horizontal DPI is exactly 96.
		/// </summary>
		private void InitPGJoint()
		{
			System.Drawing.Graphics myGraph = this.CreateGraphics();

			// The designer position is scaled first; for Korean, Left is then overwritten with an
			// absolute ScaleX(16).
			this.dgJoint.Left = Utils.ScaleX(this.dgJoint.Left);
			this.dgJoint.Top = Utils.ScaleY(this.dgJoint.Top);
			if (ecCore.LangID == 1) //korean
			{
				String tempFont = beldaNor.CCaptions.GetCaption(3150); //"굴림체";
				// The font size comes from caption 3151 through Int32.Parse, which throws if that
				// caption is not an integer.
				int tempInt = Int32.Parse(beldaNor.CCaptions.GetCaption(3151)); //"12"
				this.dgJoint.TitleFontName = tempFont;
				this.dgJoint.TitleFontSize = tempInt;
				this.dgJoint.FontName = tempFont;
				this.dgJoint.FontSize = tempInt;
				this.dgJoint.Left = beldaNor.Utils.ScaleX(16);
				this.dgJoint.Width = beldaNor.Utils.ScaleX(288);
			}

			// The width is scaled only when DpiX equals 96. For Korean this scales the width that
			// was already set from ScaleX(288).
			if (myGraph.DpiX == 96) this.dgJoint.Width = Utils.ScaleX(this.dgJoint.Width);

			this.dgJoint.ImeMode = ImeMode.Disable;
		}

		/// <summary>
		/// Sets the name and value column titles of dgJoint from captions 3374 and 1427.
		/// </summary>
		private void InitPGParams()
		{
			this.dgJoint.NameTitle = beldaNor.CCaptions.GetCaption(3374);
			this.dgJoint.ValueTitle = beldaNor.CCaptions.GetCaption(1427);
		}
	}
}

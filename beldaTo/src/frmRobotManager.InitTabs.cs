/*
 * Sets up and refreshes the robot manager's tabs and toolbar pickers. The loaders read a section
 * of Robot (planes, ranges, XYZ limits, arches, arms, ECPs, locals, tools) and copy it into grids,
 * text boxes or value lists. The pallet and VRT tabs build their own data tables and grid layouts.
 * m_loaded gates one-time layout work, such as button widths, grid heights and the VRT table, so
 * that later calls only refresh contents. Each picker loader clears its items, sets Tag to false
 * and adds one entry per defined record, with the record index as the value. All of them except
 * LoadCmbRobot then call a SetCurr method, while LoadCmbRobot sets SelectedIndex itself.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using static System.Math;
using System.Windows.Forms;

using beldaNor;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

namespace beldaTo
{
	internal partial class frmRobotManager : CMyMdiChild
	{
		/// <summary>
		/// Shows the pallet tab and binds dgPallets to a new two-table DataSet that is pre-filled
		/// with 16 empty pallets. Each pallet has three point rows, so every call replaces
		/// m_palletDataSet and discards any earlier rows.
		/// </summary>
		private void InitPalletsTab()
		{
			((UltraTabControlBase)tabRobotManager).Tabs[8].Visible = true;
			// NoScaling is forced off while the layout is built, and the saved value is put back
			// on the last line of the method.
			bool adjustedForScaling = Utils.NoScaling;
			Utils.NoScaling = false;
			// Only English and Portuguese get a new wizard button width. Every other language
			// keeps the width it already has.
			switch (ecCore.LangID)
			{
				case 1: //English
					{
						btnPalletWizard.Width = 140;
						break;
					}

				case 3: //Portuguese
					{
						btnPalletWizard.Width = 124;
						break;
					}
			}

			Utils.InitGridAppearance(dgPallets);

			// Master table, with one row per pallet keyed by the Pallet column. Columns and Rows
			// hold the grid dimensions, and Defined and Changed are hidden flags.
			DataTable dtPallet = new DataTable("TableMain");
			DataColumn dataColumn;
			dataColumn = new DataColumn("Pallet", typeof(System.Int32));
			dtPallet.Columns.Add(dataColumn);
			dataColumn = new DataColumn("NumOfPoints", typeof(System.Int32));
			dtPallet.Columns.Add(dataColumn);
			dataColumn = new DataColumn("Columns", typeof(System.Int32));
			dtPallet.Columns.Add(dataColumn);
			dataColumn = new DataColumn("Rows", typeof(System.Int32));
			dtPallet.Columns.Add(dataColumn);
			dataColumn = new DataColumn("Outside", typeof(bool));
			dtPallet.Columns.Add(dataColumn);
			dataColumn = new DataColumn("Defined", typeof(bool));
			dtPallet.Columns.Add(dataColumn);
			dataColumn = new DataColumn("Changed", typeof(bool));
			dtPallet.Columns.Add(dataColumn);

			// Child table of taught points. Its Pallet column links each point to its master row,
			// and the column order matters to the alignment loop below.
			DataTable dtPoint = new DataTable("TableChildren");
			dataColumn = new DataColumn("Point", typeof(System.Int32));
			dtPoint.Columns.Add(dataColumn);
			dataColumn = new DataColumn("X", typeof(System.Single));
			dtPoint.Columns.Add(dataColumn);
			dataColumn = new DataColumn("Y", typeof(System.Single));
			dtPoint.Columns.Add(dataColumn);
			dataColumn = new DataColumn("Z", typeof(System.Single));
			dtPoint.Columns.Add(dataColumn);
			dataColumn = new DataColumn("U", typeof(System.Single));
			dtPoint.Columns.Add(dataColumn);
			dataColumn = new DataColumn("V", typeof(System.Single));
			dtPoint.Columns.Add(dataColumn);
			dataColumn = new DataColumn("W", typeof(System.Single));
			dtPoint.Columns.Add(dataColumn);
			dataColumn = new DataColumn("Pallet", typeof(System.Int32));
			dtPoint.Columns.Add(dataColumn);
			dataColumn = new DataColumn("Changed", typeof(bool));
			dtPoint.Columns.Add(dataColumn);

			m_palletDataSet = new DataSet("PalletDataSet");
			m_palletDataSet.Tables.Add(dtPallet);
			m_palletDataSet.Tables.Add(dtPoint);
			DataRelation pointRelation;
			// With default constraints this relation makes Pallet unique in the master table and
			// requires every child's Pallet to exist there. Binding the DataSet therefore gives
			// the grid band 0 for pallets and band 1 for their points.
			pointRelation = new DataRelation("Relation", dtPallet.Columns["Pallet"],
				dtPoint.Columns["Pallet"]);
			m_palletDataSet.Relations.Add(pointRelation);

			dgPallets.DataSource = m_palletDataSet;

			Infragistics.Win.Appearance caption = new Infragistics.Win.Appearance();
			caption.TextHAlign = HAlign.Center;
			caption.TextVAlign = VAlign.Middle;

			Infragistics.Win.Appearance rightAlignApp = new Infragistics.Win.Appearance();
			rightAlignApp.TextHAlign = HAlign.Right;
			rightAlignApp.TextVAlign = VAlign.Middle;

			UltraGridBand masterGridBand = dgPallets.DisplayLayout.Bands[0];
			UltraGridColumn colPallet = masterGridBand.Columns["Pallet"];
			colPallet.CellAppearance = caption;
			colPallet.Width = Utils.ScaleX(50);
			colPallet.CellActivation = Activation.NoEdit;

			// Limits Points to a drop-down of 3 or 4. Each item shows the text and stores the
			// matching integer.
			Utils.AddGridValueList(dgPallets, "NumOfPoints", new string[] { "3", "4" }, new object[] { 3, 4 });

			UltraGridColumn colNumOfPoints = masterGridBand.Columns["NumOfPoints"];
			colNumOfPoints.Header.Caption = "Points";
			colNumOfPoints.ValueList = dgPallets.DisplayLayout.ValueLists["NumOfPoints"];
			colNumOfPoints.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
			colNumOfPoints.CellAppearance = caption;

			masterGridBand.Columns["Defined"].Hidden = true;
			masterGridBand.Columns["Changed"].Hidden = true;
			masterGridBand.Columns["Columns"].MaxLength = 5;
			masterGridBand.Columns["Rows"].MaxLength = 5;

			UltraGridBand childGridBand = dgPallets.DisplayLayout.Bands[1];

			childGridBand.ColHeadersVisible = true;
			// Column 0 of the child band is Point. The loop then right-aligns columns 1 to 6,
			// which are X, Y, Z, U, V and W by their position in dtPoint, so inserting a column
			// before W would shift which columns get the alignment.
			UltraGridColumn colPoints = childGridBand.Columns[0];
			colPoints.CellAppearance = caption;
			colPoints.Width = Utils.ScaleX(50);
			colPoints.CellActivation = Activation.NoEdit;
			for(int i=1; i<7; i++)
			{
				colPoints = childGridBand.Columns[i];
				colPoints.CellAppearance = rightAlignApp;
			}
			childGridBand.Columns["Pallet"].Hidden = true;
			childGridBand.Columns["Changed"].Hidden = true;

			//Other
			dgPallets.DisplayLayout.Override.HeaderAppearance = caption;
			dgPallets.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			dgPallets.DisplayLayout.MaxColScrollRegions = 1;
			dgPallets.DisplayLayout.MaxRowScrollRegions = 1;
			dgPallets.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			dgPallets.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
			dgPallets.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			dgPallets.DisplayLayout.Override.SelectTypeCol = SelectType.None;
			dgPallets.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
			dgPallets.DisplayLayout.Override.SelectTypeCell = SelectType.None;
			dgPallets.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
			dgPallets.DisplayLayout.Override.HeaderPlacement = HeaderPlacement.FixedOnTop;
			dgPallets.DisplayLayout.ScrollBounds = ScrollBounds.ScrollToLastItem;

			//Default initialize
			DataRow dr;
			DataRow drChild;
			// Pallets 0 to 15 each get points 1 to 3, giving 48 child rows. For example, pallet 2
			// gets rows (2,1), (2,2) and (2,3). Each parent row is added before its children so
			// the foreign key constraint is met, and NumOfPoints stays null.
			for(int p=0; p<16; p++)
			{
				dr = dtPallet.NewRow();
				dr["Pallet"] = p;
				dr["Changed"] = false;
				dr["Defined"] = false;
				dr["Outside"] = false;
				dtPallet.Rows.Add(dr);
				for(int pPoints=0; pPoints < 3; pPoints++)
				{
					drChild = dtPoint.NewRow();
					drChild["Pallet"] = p;
					drChild["Point"] = pPoints+1;
					drChild["Changed"] = false;
					dtPoint.Rows.Add(drChild);
				}
			}

			Utils.NoScaling = adjustedForScaling;
		}

		/// <summary>
		/// Reloads planes 1 to 15 from the robot into dgPlanes and then updates the clear button
		/// for the active row. Button and grid sizes are set only on the first load.
		/// </summary>
		private void InitPlanesTab()
		{
			dgPlanes.NumberCaption = "Plane";
			if(m_loaded == false)
			{
				switch (ecCore.LangID)
				{
					case 1: //English
						{
							btnPlaneWizard.Width = 170;
							dgPlanes.Height = 282;
							break;
						}

					case 4: //French
						{
							btnPlaneWizard.Width = 130;
							dgPlanes.Height = 282;
							break;
						}

					case 5: //Spanish
						{
							btnPlaneWizard.Width = 130;
							dgPlanes.Height = 282;
							break;
						}
				}
			}

			int pnt;
			// A single point object is reused for every row. ClearData resets it each pass, so an
			// undefined plane never carries the coordinates of the previous one.
			beldaNor.CRobotPoint point = new beldaNor.CRobotPoint();
			// If the read fails, each plane's Defined flag is still taken from Data, but its
			// coordinates stay cleared.
			bool readOK = Robot.Plane.Read();
			// Closes any cell edit before rows are overwritten, so a pending edit does not land on
			// the refreshed data.
			dgPlanes.ExitEditMode();

			// Plane number pnt goes to grid row pnt - 1, so plane 1 is row 0. Index 0 of
			// Plane.Data is not shown.
			for(pnt = 1; pnt < 16; pnt++)
			{
				point.ClearData();
				point.Number = pnt;

				bool defined = ((CRobot.SPlaneData)Robot.Plane.Data[pnt]).Defined;
				point.Defined = defined;
				if((readOK) && (defined))
				{
					point.X = (float)((CRobot.SPlaneData)Robot.Plane.Data[pnt]).x;
					point.Y = (float)((CRobot.SPlaneData)Robot.Plane.Data[pnt]).y;
					point.Z = (float)((CRobot.SPlaneData)Robot.Plane.Data[pnt]).z;
					point.U = (float)((CRobot.SPlaneData)Robot.Plane.Data[pnt]).u;
					point.V = (float)((CRobot.SPlaneData)Robot.Plane.Data[pnt]).v;
					point.W = (float)((CRobot.SPlaneData)Robot.Plane.Data[pnt]).w;
				}
				dgPlanes.set_Points(pnt - 1, point);
			}

			//Enable/Disable the "clear" button.
			if(dgPlanes.ActiveRowIndex >= 0)
			{
				point = dgPlanes.get_Points(dgPlanes.ActiveRowIndex);
				// Clear is enabled only when the active row's plane is defined and tab 11 is the
				// selected tab.
				bool buttonEnabled = (point.Defined && ((UltraTabControlBase)tabRobotManager).SelectedTab.Index == 11) ? true : false;
				btnClear.Enabled = buttonEnabled;
			}
		}

		/// <summary>
		/// Fills the joint range boxes for joints 1 to 9 and enables the boxes and labels of
		/// enabled joints only. It then gives the first enabled joint's minimum box the enter
		/// handling.
		/// </summary>
		private void InitRangeTab()
		{
			if (ecCore.LangID == 1)		//English
			{
				btnReadRangeLimit.Width = 200;
				// Centres the read button in the group box. For example, a width of 500 gives
				// Middle 250, and a 200-wide button is placed at Left 150.
				int Middle = gboxRange.Width / 2;
				btnReadRangeLimit.Left = Middle - (btnReadRangeLimit.Width / 2);
			}
			Robot.Range.Read();

			int firstEnabled = -1;
			// Enabled joints get their Min and Max text with an 11-character limit. Disabled
			// joints are blanked, and firstEnabled records the lowest enabled index.
			for (int j = 0; j < 9; j++)
			{
				bool joint_enabled = Robot.Joints[j].Enabled;
				if(joint_enabled)
				{
					if(firstEnabled == -1) firstEnabled = j;
					m_txtRangeMin[j].Text = ((CRobot.SRangeData)Robot.Range.Data[j]).Min.ToString();
					m_txtRangeMin[j].MaxLength = 11;
					m_txtRangeMax[j].Text = ((CRobot.SRangeData)Robot.Range.Data[j]).Max.ToString();
					m_txtRangeMax[j].MaxLength = 11;
				}
				else
				{
					m_txtRangeMin[j].Text = "";
					m_txtRangeMax[j].Text = "";
				}
				m_txtRangeMin[j].Enabled = joint_enabled;
				m_txtRangeMax[j].Enabled = joint_enabled;

				// Maps index j to the label pair of joint j+1. Case 0 is J1 and case 8 is J9.
				switch (j)
				{
					case 0:
					{
						lblRangeJ1.Enabled = joint_enabled;
						lblRangeToJ1.Enabled = joint_enabled;
						break;
					}
					case 1:
					{
						lblRangeJ2.Enabled = joint_enabled;
						lblRangeToJ2.Enabled = joint_enabled;
						break;
					}
					case 2:
					{
						lblRangeJ3.Enabled = joint_enabled;
						lblRangeToJ3.Enabled = joint_enabled;
						break;
					}
					case 3:
					{
						lblRangeJ4.Enabled = joint_enabled;
						lblRangeToJ4.Enabled = joint_enabled;
						break;
					}
					case 4:
					{
						lblRangeJ5.Enabled = joint_enabled;
						lblRangeToJ5.Enabled = joint_enabled;
						break;
					}
					case 5:
					{
						lblRangeJ6.Enabled = joint_enabled;
						lblRangeToJ6.Enabled = joint_enabled;
						break;
					}
					case 6:
					{
						lblRangeJ7.Enabled = joint_enabled;
						lblRangeToJ7.Enabled = joint_enabled;
						break;
					}
					case 7:
					{
						lblRangeJ8.Enabled = joint_enabled;
						lblRangeToJ8.Enabled = joint_enabled;
						break;
					}
					case 8:
					{
						lblRangeJ9.Enabled = joint_enabled;
						lblRangeToJ9.Enabled = joint_enabled;
						break;
					}
				}
			}
			// Passes the first enabled joint's minimum box as the sender.
			txtRange_Enter(m_txtRangeMin[firstEnabled], null);	  // sending "null" to args because we don't use EventArgs e
		}

		/// <summary>
		/// Builds the VRT grid only when the VRT option is active and the controller reports VRT
		/// enabled. Otherwise it hides tab 16.
		/// </summary>
		private void InitVRTTab()
		{
			bool adjustedForScaling = Utils.NoScaling;
			ecCore core = AppMain;
			if( core.Options.IsOptionActive(EOptions.VRT) && (core.Controller.VRTEnabled == true) )
			{
				// The wizard button and its label are hidden, and the VRT checkbox moves left into
				// the label's place.
				btnVRTWizard.Visible = false;
				lblVRTWizard.Visible = false;
				chkVRTCP.Left = lblVRTWizard.Left;

				Utils.InitGridAppearance(dgVRT);

				if(m_loaded == false)
				{
					// The VRT table and its binding are created on the first load only. Later
					// calls reapply column settings to the existing bound table.
					m_vrtDataTable = new DataTable("TableVRT");
					DataColumn dataColumn, VRTColumn;
					VRTColumn = new DataColumn("VRT", typeof(System.Int32));
					m_vrtDataTable.Columns.Add(VRTColumn);
					dataColumn = new DataColumn("Label", typeof(System.String));
					m_vrtDataTable.Columns.Add(dataColumn);
					dataColumn = new DataColumn("Param1", typeof(System.String));
					m_vrtDataTable.Columns.Add(dataColumn);
					dataColumn = new DataColumn("Param2", typeof(System.String));
					m_vrtDataTable.Columns.Add(dataColumn);
					dataColumn = new DataColumn("Description", typeof(System.String));
					m_vrtDataTable.Columns.Add(dataColumn);
					dataColumn = new DataColumn("Defined", typeof(bool));
					m_vrtDataTable.Columns.Add(dataColumn);

					dgVRT.DataSource = m_vrtDataTable;

					if (ecCore.LangID == 1)		//English
					{
						btnVRTWizard.Width = 170;
					}

					// The grid is 20 narrower than its group box and centred. For example, a
					// 400-wide box gives a 380-wide grid at Left 10.
					dgVRT.Width = gboxVRT.Width - 20;
					dgVRT.Left = (gboxVRT.Width - dgVRT.Width) / 2;
				}

				Infragistics.Win.Appearance caption = new Infragistics.Win.Appearance();
				caption.TextHAlign = HAlign.Center;
				caption.TextVAlign = VAlign.Middle;
				UltraGridBand masterGridBand = dgVRT.DisplayLayout.Bands[0];
				UltraGridColumn colVRT = masterGridBand.Columns["VRT"];
				colVRT.CellAppearance = caption;
				colVRT.Width = Utils.ScaleX(50);
				colVRT.CellActivation = Activation.NoEdit;
				colVRT.LockedWidth = true;

				UltraGridColumn colLabel = masterGridBand.Columns["Label"];
				colLabel.Width = Utils.ScaleX(80);
				colLabel.MaxLength = 32;
				colLabel.Header.Caption = CCaptions.GetCaption(4056); //Label
				colLabel.LockedWidth = false;

				UltraGridColumn colParam1 = masterGridBand.Columns["Param1"];
				colParam1.Width = Utils.ScaleX(60);
				colParam1.MaxLength = 10;
				colParam1.Header.Caption = "Param 1";
				colParam1.LockedWidth = true;

				UltraGridColumn colParam2 = masterGridBand.Columns["Param2"];
				colParam2.Width = Utils.ScaleX(60);
				colParam2.MaxLength = 10;
				colParam2.Header.Caption = "Param 2";
				colParam2.LockedWidth = true;

				UltraGridColumn colDescription = masterGridBand.Columns["Description"];
				colDescription.MaxLength = 255;
				colDescription.Header.Caption = CCaptions.GetCaption(912); //Description
				colDescription.LockedWidth = false;

				masterGridBand.Columns["Defined"].Hidden = true;

				//Other
				dgVRT.DisplayLayout.Override.HeaderAppearance = caption;
				dgVRT.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
				dgVRT.DisplayLayout.MaxColScrollRegions = 1;
				dgVRT.DisplayLayout.MaxRowScrollRegions = 1;
				dgVRT.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
				dgVRT.DisplayLayout.Override.AllowColSizing = AllowColSizing.None;
				dgVRT.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
				dgVRT.DisplayLayout.Override.SelectTypeCol = SelectType.None;
				dgVRT.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
                dgVRT.DisplayLayout.Override.SelectTypeCell = SelectType.None;
                dgVRT.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
				// The last column stretches to fill the grid. Label and Description are the only
				// columns left without a locked width.
				dgVRT.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
				dgVRT.DisplayLayout.Override.AllowColSizing = AllowColSizing.Synchronized;
				// Minimum row height depends on DefaultLangID: IDs 1, 4 and 5 use 18, and all
				// others use 20.
				switch(beldaNor.Utils.DefaultLangID)
				{
					case 1:
					case 4:
					case 5:
						dgVRT.DisplayLayout.Override.MinRowHeight = 18;
						break;

					default:
						dgVRT.DisplayLayout.Override.MinRowHeight = 20;
						break;
				}

				Utils.NoScaling = adjustedForScaling;
			}
			else
			{
				tabRobotManager.Tabs[16].Visible = false;
			}
		}

		/// <summary>
		/// Loads the XYZ workspace limits into six boxes limited to 8 characters each, then gives
		/// txtMinX the enter handling.
		/// </summary>
		private void InitXYZLimTab()
		{
			if (ecCore.LangID == 1)		//English
			{
				btnReadXYZLimit.Width = 200;
				int Middle = gboxXYZLimits.Width / 2;
				btnReadXYZLimit.Left = Middle - (btnReadXYZLimit.Width / 2);
			}
			txtMinX.MaxLength = 8;
			txtMaxX.MaxLength = 8;
			txtMinY.MaxLength = 8;
			txtMaxY.MaxLength = 8;
			txtMinZ.MaxLength = 8;
			txtMaxZ.MaxLength = 8;

			// The boxes change only when the read succeeds. Otherwise they keep their earlier
			// text.
			if (Robot.XYZLim.Read())
			{
				// Values are shown with three decimals, so 12.5 shows as "12.500".
				txtMinX.Text = Robot.XYZLim.MinX.ToString("0.000");
				txtMinX.SelectAll();
				txtMaxX.Text = Robot.XYZLim.MaxX.ToString("0.000");
				txtMinY.Text = Robot.XYZLim.MinY.ToString("0.000");
				txtMaxY.Text = Robot.XYZLim.MaxY.ToString("0.000");
				txtMinZ.Text = Robot.XYZLim.MinZ.ToString("0.000");
				txtMaxZ.Text = Robot.XYZLim.MaxZ.ToString("0.000");
			}

			this.txtXYZLim_Enter(this.txtMinX, null);
		}

		/// <summary>
		/// Returns true and shows warning caption 321 when unsaved changes exist, so a caller can
		/// stop before discarding them. It returns false otherwise.
		/// </summary>
		private bool IsApplyRestoreNeeded()
		{
			if(m_dataChanged == true)
			{
				Utils.MsgBox(CCaptions.GetCaption(321),
					MessageBoxIcon.Warning);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Rereads arches and rebuilds m_archDataTable with one row per element of Arch.Data, where
		/// the array index becomes the Arch number.
		/// </summary>
		private void LoadArchData()
		{
			Robot.Arch.Read();
			m_archDataTable.Clear();

			DataRow dr;
			int i;
			for (i = 0; i < Robot.Arch.Data.Length; i++)
			{
				dr = m_archDataTable.NewRow();
				dr["Arch"] = i;
				// Heights are stored as two-decimal strings, so 5 becomes "5.00".
				dr["Depart Z"] = ((CRobot.SArchData)Robot.Arch.Data[i]).DepartZ.ToString("0.00");
				dr["Approach Z"] = ((CRobot.SArchData)Robot.Arch.Data[i]).ApproZ.ToString("0.00");
				m_archDataTable.Rows.Add(dr);
			}

			if (m_loaded == false)
			{
				// The grid height is fitted to its rows on the first load only.
				dgArch.Height = Utils.CalcGridHeight(dgArch);
			}
		}

		/// <summary>
		/// Rebuilds the box table with rows 1 to 15, setting only the Box column, and then runs
		/// UpdateBoxesTab on the fresh rows.
		/// </summary>
		private void LoadBoxData()
		{
			m_boxDataTable.Clear();

			DataRow dr;
			for (int i = 1; i < 16; i++)
			{
				dr = m_boxDataTable.NewRow();
				dr["Box"] = i;
				m_boxDataTable.Rows.Add(dr);
			}
			UpdateBoxesTab();
		}

		private void LoadCmbArm()
		{
			// The picker and its label are shown only when Arm.Valid is true, and they are
			// editable only when no tool is being taught.
			bool enabled = Robot.Arm.Valid;
			bool visible = !m_teachingTool;
			m_cmbArm.Tag = false;
			m_cmbArm.ValueList.ValueListItems.Clear();
			m_cmbArm.SharedProps.Visible = enabled;
			m_cmbArm.SharedProps.Enabled = visible;
			m_lblArm.SharedProps.Visible = enabled;
			m_lblArm.SharedProps.Enabled = visible;
			// Because visible is the negation of m_teachingTool, this condition is true in every
			// case, so defined arms are always listed.
			if(visible || m_teachingTool)
			{
				for(int i = 0; i < Robot.Arm.Data.Length; i++)
				{
					if(Robot.Arm.Data[i].Defined)
					{
						int j = i;
						// Item text and value are both the array index. For example, defined arms
						// 0 and 2 give items "0" and "2".
						m_cmbArm.ValueList.ValueListItems.Add(Utils.CreateValueListItem(j.ToString(), i));
					}
				}
			}
			SetCurrArm();
		}

		private void LoadCmbECP()
		{
			// The ECP picker is shown only with the ECP option. Without it the list stays empty,
			// but SetCurrEcp still runs.
			bool ecpOption = AppMain.Options.IsOptionActive(EOptions.ECP);
			bool visibility = !m_teachingTool;
			m_cmbECP.Tag = false;
			m_cmbECP.ValueList.ValueListItems.Clear();
			m_cmbECP.SharedProps.Visible = ecpOption;
			m_cmbECP.SharedProps.Enabled = visibility;
			m_lblECP.SharedProps.Visible = ecpOption;
			m_lblECP.SharedProps.Enabled = visibility;
			if(ecpOption)
			{
				int i = 0;
				CRobot.SEcpData[] ecpData = Robot.Ecp.Data;
				int count = ecpData.Length;
				while(i < count)
				{
					if(((CRobot.SEcpData)ecpData[i]).Defined)
					{
						int j = i;
						m_cmbECP.ValueList.ValueListItems.Add(Utils.CreateValueListItem(j.ToString(), i));
					}
					i = i + 1;
				}
			}
			SetCurrEcp();
		}

		/// <summary>
		/// The picker is disabled while its list is refilled and re-enabled after SetCurrLocal
		/// picks the current entry.
		/// </summary>
		private void LoadCmbLocal()
		{
			m_cmbLocal.SharedProps.Enabled = false;
			m_cmbLocal.Tag = false;
			m_cmbLocal.ValueList.ValueListItems.Clear();
			int i = 0;
			// i counts every entry, defined or not, so each item's value equals its position in
			// Local.Data.
			foreach (CRobot.SLocalData localData in Robot.Local.Data)
			{
				if(localData.Defined)
				{
					int j = i;
					m_cmbLocal.ValueList.ValueListItems.Add(Utils.CreateValueListItem(j.ToString(), i));
				}
				i++;
			}
			SetCurrLocal();
			m_cmbLocal.SharedProps.Enabled = true;
		}

		/// <summary>
		/// Lists the robots this form may use, selects the current robot and falls back to the
		/// first item if the current robot is not listed.
		/// </summary>
		private void LoadCmbRobot()
		{
			m_cmbRobot.ValueList.ValueListItems.Clear();

			for(int i = 1; i <= AppMain.Robots.Count; i++)
			{
				// RobotsAllowed is a bit mask in which bit i-1 permits robot i, and a value of 0
				// or less permits every robot. For example, 5 (binary 101) lists robots 1 and 3
				// only.
				if(RobotsAllowed <= 0 || (((int)Pow(2.0, (double)(i - 1))) & RobotsAllowed) != 0)
				{
					CRobot robot = AppMain.Robots[i];
					string str;
					// The item text is "number, name, model", or "number, model" when the robot
					// has no name.
					if(!string.IsNullOrEmpty(robot.Name))
					{
						str = $"{i}, {robot.Name}, {robot.Model}";
					}
					else
					{
						str = $"{i}, {robot.Model}";
					}
					m_cmbRobot.ValueList.ValueListItems.Add(Utils.CreateValueListItem(str, i));
				}
			}

			CRobots robots = AppMain.Robots;
			// A current robot number of 0 is replaced by 1 before the lookup.
			if(robots.CurrRobotNum == 0)
			{
				robots.CurrRobotNum = 1;
			}
			int index = GetCmbRobotIndex(AppMain.Robots.CurrRobotNum);
			if(index < 0)
			{
				index = 0;
			}
			m_cmbRobot.Tag = false;
			m_cmbRobot.SelectedIndex = index;
		}

		private void LoadCmbTool()
		{
			// As with the local frame picker, the tool picker is disabled while it is refilled; it
			// is enabled after SetCurrTool runs unless a tool is being taught.
			m_cmbTool.SharedProps.Enabled = false;
			m_cmbTool.Tag = false;
			m_cmbTool.ValueList.ValueListItems.Clear();
			// i counts every tool entry, defined or not, so each item's value equals its index in
			// Tool.Data.
			int i = 0;
			foreach(CRobot.SToolData toolData in Robot.Tool.Data)
			{
				if (toolData.Defined)
				{
					int j = i;
					m_cmbTool.ValueList.ValueListItems.Add(Utils.CreateValueListItem(j.ToString(), i));
				}
				i++;
			}
			SetCurrTool();
			m_cmbTool.SharedProps.Enabled = !m_teachingTool;
		}
	}
}

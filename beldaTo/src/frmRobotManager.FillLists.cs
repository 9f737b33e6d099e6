/*
 * Helpers for the robot manager form that clear the selected entry on each settings tab, report
 * whether a grid's active row is defined, size and arrange the side panels, and rebuild the point
 * and force combo boxes. Every clear method resets one row's data and then calls DataChanged,
 * which marks the form as edited and enables Apply and Restore unless m_loading is set. The
 * Current*Defined checks read the Robot object while m_loading is true, and otherwise read the
 * table row behind the grid's active row. The fill methods set IgnoreSelectionChange to true while
 * a combo is cleared and refilled. They set it back to false before choosing the final selection,
 * which can be restored from the earlier one when the caller asks.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using beldaNor;
using ecForce;


namespace beldaTo
{
	internal partial class frmRobotManager : CMyMdiChild
	{
		#region Embedded Types

		/// <summary>
		/// Describes one motion-command parameter slot; m_motionParams is indexed in step with
		/// m_cmbMotionParams. In this file only paramType is read: 1 marks a combo that lists
		/// points and 5 marks one that lists forces.
		/// </summary>
		private struct SMotionCmdParam
		{
			public bool paramVisible;
			public bool canBeExternal;
			public int paramType;
			public int captionCode;
			public int foundPos;
		}

		#endregion

		#region Operations

		/// <summary>
		/// Replaces the active ECP row with a cleared CRobotPoint, unless that row is the current
		/// ECP. Grid rows start at 0 and CurrentEcp is compared with row + 1, so row 2 matches
		/// CurrentEcp 3; in that case message 2209 is shown, nothing changes and false is returned.
		/// </summary>
		private bool ClearECP()
		{
			int row;
			CRobotPoint defEcp;
			row = dgECPs.ActiveRowIndex;

			if ((row + 1) == Robot.Ecp.CurrentEcp)
			{
				Utils.MsgBox(AppMain.Controller.GetErrorMsg(2209),
						MessageBoxIcon.Hand);

				return false;
			}
			defEcp = new CRobotPoint();
			defEcp.ClearData();
			dgECPs.set_Points(row, defEcp);
			btnClear.Enabled = false;

			DataChanged();

			return true;
		}


		/// <summary>
		/// Marks the home settings as undefined and not received from the controller, and blanks
		/// the six joint text boxes; it always returns true.
		/// </summary>
		private bool ClearHomeConfig()
		{

			Robot.Homeset.Defined = false;
			Robot.Homeset.DataRcvdFromController = false;

			txtHomeSetJ1.Text = "";
			txtHomeSetJ2.Text = "";
			txtHomeSetJ3.Text = "";
			txtHomeSetJ4.Text = "";
			txtHomeSetJ5.Text = "";
			txtHomeSetJ6.Text = "";
			btnClear.Enabled = false;

			DataChanged();

			return true;
		}


		/// <summary>
		/// Works like ClearTool but skips the current-item check, so any active local row can be
		/// cleared.
		/// </summary>
		private bool ClearLocal()
		{
			int row;
			CRobotPoint defLocal;

			row = dgLocals.ActiveRowIndex;

			defLocal = new CRobotPoint();
			defLocal.ClearData();
			dgLocals.set_Points(row, defLocal);
			btnClear.Enabled = false;

			DataChanged();

			return true;
		}


		/// <summary>
		/// Clears the pallet behind the active row of the hierarchical pallet grid. Band 0 rows are
		/// pallets and deeper rows are their points, so a point row is resolved to its parent row.
		/// The pallet row is flagged Changed and undefined, and its size fields are set to DBNull.
		/// </summary>
		private bool ClearPallet()
		{
			int ai;
			DataRow aPalletRow;
			DataTable mainTable;
			DataTable pointsTable;
			int j;
			int bandIndex;

			mainTable = m_palletDataSet.Tables["TableMain"];
			pointsTable = m_palletDataSet.Tables["TableChildren"];

			bandIndex = dgPallets.ActiveRow.Band.Index;
			if (bandIndex == 0)
			{
				ai = dgPallets.ActiveRow.Index;
			}
			else
			{
				ai = dgPallets.ActiveRow.ParentRow.Index;
			}
			// Takes the grid row index as the row's position in TableMain.
			aPalletRow = mainTable.Rows[ai];

			// j is the pallet number that links the child rows in TableChildren to this pallet.
			j = (int)aPalletRow["Pallet"];

			aPalletRow["Changed"] = true;
			aPalletRow["Defined"] = false;
			aPalletRow["NumOfPoints"] = System.Convert.DBNull;
			aPalletRow["Columns"] = System.Convert.DBNull;
			aPalletRow["Rows"] = System.Convert.DBNull;
			aPalletRow["Outside"] = false;

			// Walks TableChildren from the last row to the first and nulls the six coordinates of
			// each row whose Pallet equals j. The point rows are kept and only their values are
			// blanked. When the table is empty the loop is skipped.
			ai = pointsTable.Rows.Count - 1;
			if (ai >= 0)
			{
				do
				{
					aPalletRow = pointsTable.Rows[ai];

					if ((((int)aPalletRow["Pallet"]) == j))
					{
						aPalletRow["X"] = System.Convert.DBNull;
						aPalletRow["Y"] = System.Convert.DBNull;
						aPalletRow["Z"] = System.Convert.DBNull;
						aPalletRow["U"] = System.Convert.DBNull;
						aPalletRow["V"] = System.Convert.DBNull;
						aPalletRow["W"] = System.Convert.DBNull;
					}

					ai = ai - 1;
				}
				while (ai >= 0);
			}

			btnClear.Enabled = false;

			DataChanged();
			return true;
		}


		/// <summary>
		/// Replaces the active plane row with a cleared CRobotPoint; no row is protected here, and
		/// it always returns true.
		/// </summary>
		private bool ClearPlane()
		{
			int row;
			CRobotPoint defFlange;
			row = dgPlanes.ActiveRowIndex;
			defFlange = new CRobotPoint();
			defFlange.ClearData();
			dgPlanes.set_Points(row, defFlange);
			btnClear.Enabled = false;

			DataChanged();

			return true;
		}


		/// <summary>
		/// Same as ClearECP, but it guards the current tool (row + 1 == CurrentTool) and shows
		/// message 2206.
		/// </summary>
		private bool ClearTool()
		{
			int row;
			CRobotPoint defTool;

			row = dgTools.ActiveRowIndex;

			if ((row + 1) == Robot.Tool.CurrentTool)
			{
				Utils.MsgBox(AppMain.Controller.GetErrorMsg(2206),
						MessageBoxIcon.Hand);

				return false;
			}
			defTool = new CRobotPoint();
			defTool.ClearData();
			dgTools.set_Points(row, defTool);
			btnClear.Enabled = false;

			DataChanged();

			return true;
		}


		/// <summary>
		/// Clears the active VRT row: Defined becomes false and Param1, Param2, Label and
		/// Description become DBNull.
		/// </summary>
		private bool ClearVRT()
		{
			int j;
			DataRow aVRTRow;
			string fieldName;

			int ai = dgVRT.ActiveRow.Index;

			aVRTRow = m_vrtDataTable.Rows[ai];

			aVRTRow["Defined"] = false.ToString();
			// Builds the field names "Param1" and "Param2".
			for (j = 1; j <= 2; j++)
			{
				fieldName = "Param" + j.ToString();
				aVRTRow[fieldName] = System.Convert.DBNull;
			}
			aVRTRow["Label"] = System.Convert.DBNull;
			aVRTRow["Description"] = System.Convert.DBNull;

			btnClear.Enabled = false;

			DataChanged();
			return true;
		}


		/// <summary>
		/// While loading, reads Robot.Arm.Data[1]; otherwise reads the Defined column of the active
		/// grid row. Returns false when no row is active.
		/// </summary>
		private bool CurrentArmDefined()
		{
			bool currentArmDefined;
			int row;
			if (m_loading)
			{
				currentArmDefined = Robot.Arm.Data[1].Defined;
			}

			else
			{
				if (dgArms.ActiveRow != null)
				{
					row = dgArms.ActiveRow.Index;
					currentArmDefined = (bool)m_armDataTable.Rows[row]["Defined"];
				}

				else
				{
					currentArmDefined = false;
				}
			}
			return currentArmDefined;
		}


		/// <summary>
		/// Same pattern as CurrentArmDefined, using Robot.Box.Data[1] and m_boxDataTable.
		/// </summary>
		private bool CurrentBoxDefined()
		{
			bool currentBoxDefined;
			int row;

			if (m_loading)
			{
				currentBoxDefined = Robot.Box.Data[1].Defined;
			}

			else
			{
				if (dgBoxes.ActiveRow != null)
				{
					row = dgBoxes.ActiveRow.Index;
					currentBoxDefined = (bool)m_boxDataTable.Rows[row]["Defined"];
				}

				else
				{
					currentBoxDefined = false;
				}
			}

			return currentBoxDefined;
		}


		/// <summary>
		/// While loading, reads Robot.Mass.Data[0]. Otherwise it reaches the table through
		/// dgMass.DataSource cast to DataTable rather than through a field.
		/// </summary>
		private bool CurrentMassDefined()
		{
			bool currentMassDefined;
			int row;

			if (m_loading)
			{
				currentMassDefined = Robot.Mass.Data[0].Defined;
			}
			else
			{
				if (dgMass.ActiveRow != null)
				{
					row = dgMass.ActiveRow.Index;
					currentMassDefined = (bool)((DataTable)(dgMass.DataSource)).Rows[row]["Defined"];
				}
				else
				{
					currentMassDefined = false;
				}
			}

			return currentMassDefined;
		}


		/// <summary>
		/// While loading, reads Robot.Pallet.Data[0]. Otherwise a child row is resolved to its
		/// parent pallet row, as in ClearPallet. Comparing with palletDefined, which is true,
		/// returns the Defined flag itself.
		/// </summary>
		private bool CurrentPalletDefined()
		{
			bool currentPalletDefined;
			bool palletDefined;
			int row;

			palletDefined = true;

			if (m_loading)
			{
				currentPalletDefined = Robot.Pallet.Data[0].Defined;
				return currentPalletDefined;
			}

			if (dgPallets.ActiveRow != null)
			{
				if (dgPallets.ActiveRow.Band.Index == 0)
				{
					row = dgPallets.ActiveRow.Index;
				}

				else
				{
					row = dgPallets.ActiveRow.ParentRow.Index;
				}
				return (((bool)m_palletDataSet.Tables["TableMain"].Rows[row]["Defined"]) == palletDefined);
			}

			return false;
		}


		/// <summary>
		/// Same pattern as CurrentArmDefined, using Robot.VRT.Data[1] and m_vrtDataTable.
		/// </summary>
		private bool CurrentVRTDefined()
		{
			bool currentVRTDefined;
			int row;

			if (m_loading)
			{
				currentVRTDefined = Robot.VRT.Data[1].Defined;
			}

			else
			{
				if (dgVRT.ActiveRow != null)
				{
					row = dgVRT.ActiveRow.Index;
					currentVRTDefined = (bool)m_vrtDataTable.Rows[row]["Defined"];
				}

				else
				{
					currentVRTDefined = false;
				}
			}

			return currentVRTDefined;
		}


		/// <summary>
		/// Does nothing while m_loading is true, so filling the controls during a load does not
		/// count as an edit or enable Apply and Restore.
		/// </summary>
		private void DataChanged()
		{
			if (m_loading == false)
			{
				m_dataChanged = true;
				btnApply.Enabled = true;
				btnRestore.Enabled = true;
			}
		}


		/// <summary>
		/// When expanding, moves the vision and force panels to the right edge of the position
		/// panel and uses the wider base widths 1014 and 1026 instead of 674 and 686. Outside modes
		/// 2 and 3 the widths grow by a per-language amount, and in modes 2 and 3 they shrink by 78
		/// and 80. For example, expanded with Mode 0 and LangID 2 gives 1048 and 1060, while
		/// expanded with Mode 2 gives 936 and 946. Both values pass through Utils.ScaleX.
		/// </summary>
		private void ExpandWidth(bool expand)
		{
			int minWidth;
			int minWidthOfManagerOnly;

			if (expand)
			{
				Point aPoint = new Point(panPosition.Left + panPosition.Width, panPosition.Top);
				panVision.Location = aPoint;

				Point aPoint1 = new Point(panPosition.Left + panPosition.Width, panPosition.Top);
				panForce.Location = aPoint1;

				minWidthOfManagerOnly = 1014;
				minWidth = 1026;
			}
			else
			{
				minWidthOfManagerOnly = 674;
				minWidth = 686;
				Point aPoint = panPosition.Location;
				panVision.Location = aPoint;


				Point aPoint1 = panPosition.Location;
				panForce.Location = aPoint1;
			}

			switch (Mode)
			{

				case 2:
					break;

				case 3:
					break;

				default:
					switch (ecCore.LangID)
					{
						// LangID 0 gets the extra 22 of LangID 1 only when the preferred default
						// language ID is 1.
						case 0:
							if (AppMain.Preferences.Language.DefaultLangID == 1)
							{
								minWidthOfManagerOnly = minWidthOfManagerOnly + 22;
								minWidth = minWidth + 22;
							}
							break;

						case 1:
							minWidthOfManagerOnly = minWidthOfManagerOnly + 22;
							minWidth = minWidth + 22;
							break;

						case 2:
							minWidthOfManagerOnly = minWidthOfManagerOnly + 34;
							minWidth = minWidth + 34;
							break;

						case 3:
							minWidthOfManagerOnly = minWidthOfManagerOnly + 24;
							minWidth = minWidth + 24;
							break;

						case 5:
							minWidthOfManagerOnly = minWidthOfManagerOnly + 12;
							minWidth = minWidth + 12;
							break;

						default:
							break;
					}
					break;
			}

			switch (Mode)
			{

				case 2:
				case 3:

					minWidthOfManagerOnly = minWidthOfManagerOnly - 78;
					minWidth = minWidth - 80;
					break;

				default:
					break;
			}

			m_minWidth = Utils.ScaleX(minWidth);
			// The tab and form widths are written only for a form that is not an MDI child, or
			// during loading; an MDI child also gets MinimumSize from m_minWidth and m_minHeight.
			if (IsMdiChild == false || m_loading)
			{
				tabRobotManager.Width = Utils.ScaleX(minWidthOfManagerOnly);
				Width = m_minWidth;
			}

			if (IsMdiChild)
			{
				Size aSize = new Size(m_minWidth, m_minHeight);
				MinimumSize = aSize;
			}

			// The position panel is hidden only when collapsed with the vision or force panel
			// showing, because those panels then sit at its location.
			panPosition.Visible = !(expand == false && (panVision.Visible || panForce.Visible));

			var loc = panVision.Location;
			Point jLoc = panVision.Location;
			// Places the expand button 6 pixels left of and 12 pixels below the vision panel's
			// top-left corner. It uses image 0 when expanded and image 1 when collapsed.
			Point expandButtonLocation = new Point(jLoc.X - 6, loc.Y + 12);
			btnExpand.Location = expandButtonLocation;
			int i;
			if (expand == false)
			{
				i = 1;
			}
			else
			{
				i = 0;
			}
			btnExpand.ImageIndex = i;

			btnExpand.BringToFront();
		}


		/// <summary>
		/// Adds captions 4083, 4084 and 4085 in that order, so item positions 0 to 2 follow that
		/// order.
		/// </summary>
		private void FillImpControlList(beldaNor.ecComboBox lst)
		{
			lst.Items.Clear();
			lst.Items.Add(beldaNor.CCaptions.GetCaption(4083));
			lst.Items.Add(beldaNor.CCaptions.GetCaption(4084));
			lst.Items.Add(beldaNor.CCaptions.GetCaption(4085));
		}


		/// <summary>
		/// Returns at once unless ForceGuide is enabled and the robot has a force sensor. It adds
		/// one item for every force from F0 to F999, marking undefined ones with caption 3053.
		/// Because every index is added, a force's number equals its list position, so the previous
		/// selection's Value is used directly as the new SelectedIndex.
		/// </summary>
		private void FillJogForceList(bool keepCurrentSelection)
		{
			int showing;
			int index;
			string listItem;
			CFCControl aForce;
			int selectionIndex = -1;

			if ((AppMain.ForceGuide.Enabled && Robot.HasForceSensor) == false)
				return;

			m_forceListKeyBuf = "";
			cmbTeachForce.AutoCompleteMode = AutoCompleteMode.None;

			// Reads the previous selection by its Value rather than its position; this expects an
			// item to be selected whenever the list has items.
			if (keepCurrentSelection && cmbTeachForce.Items.Count > 0)
			{
				selectionIndex = ((beldaNor.SListItem)cmbTeachForce.SelectedItem).Value;
			}

			showing = 0;

			cmbTeachForce.IgnoreSelectionChange = true;
			cmbTeachForce.Items.Clear();

			string noDef = beldaNor.CCaptions.GetCaption(3053);
			for (index = 0; index < 1000; index++)
			{
				aForce = ctlForceEditor.Forces[index];
				listItem = "F" + index.ToString();
				if (!aForce.Defined)
				{
					listItem += " - " + noDef;
				}
				else if (aForce.Label != "")
				{
					listItem += " - " + aForce.Label;
				}

				var item = new beldaNor.SListItem(listItem, index);

				cmbTeachForce.Items.Add(item);

				if (keepCurrentSelection && selectionIndex == index)
				{
					showing = index;
				}
			}

			cmbTeachForce.IgnoreSelectionChange = false;
			if (cmbTeachForce.Items.Count > 0)
			{
				cmbTeachForce.SelectedIndex = showing;
				btnEditForce.Enabled = m_btnEditForceEnabled;
			}
			else
			{
				btnTeachForce.Enabled = false;
				btnEditForce.Enabled = false;
			}
		}


		/// <summary>
		/// Rebuilds every combo whose parameter has paramType 5. Each list starts with a blank item
		/// whose Value is -1, then lists only defined forces, and only when ForceGuide is enabled.
		/// The selection is restored by its earlier list position, not by force number. A saved
		/// position at or past the new count falls back to 0, the blank item.
		/// </summary>
		private void FillJogMotionForceLists(bool keepCurrentSelections)
		{
			int i;
			int j;
			int k;
			SMotionCmdParam[] motionParams;
			int[] originalListIndexes;
			string listItem;
			CFCControl aForce;
			int selectionIndex;

			motionParams = m_motionParams;
			originalListIndexes = new int[motionParams.Length];

			for (i = 0; i < motionParams.Length; i++)
			{
				if (motionParams[i].paramType == 5)
				{
					originalListIndexes[i] = m_cmbMotionParams[i].SelectedIndex;

					m_cmbMotionParams[i].IgnoreSelectionChange = true;
					m_cmbMotionParams[i].BeginUpdate();
					m_cmbMotionParams[i].Items.Clear();
					m_cmbMotionParams[i].IgnoreSelectionChange = true;
					// The blank item keeps the list from ever being empty, and position 0 stands
					// for no force.
					m_cmbMotionParams[i].Items.Add(new beldaNor.SListItem("", -1));
				}
			}

			if (AppMain.ForceGuide.Enabled)
			{
				for (k = 0; k < 1000; k++)
				{
					aForce = ctlForceEditor.Forces[k];
					if (aForce.Defined)
					{
						listItem = "F" + k.ToString();
						if (aForce.Label != "")
						{
							listItem += " - " + aForce.Label;
						}
						// The same SListItem instance is added to every force combo.
						var item = new beldaNor.SListItem(listItem, k);

						for (i = 0; i < motionParams.Length; i++)
						{
							if (motionParams[i].paramType == 5)
							{
								(m_cmbMotionParams[i]).Items.Add(item);
							}
						}
					}
				}
			}

			for (i = 0; i < motionParams.Length; i++)
			{
				if (motionParams[i].paramType == 5)
				{
					m_cmbMotionParams[i].IgnoreSelectionChange = false;
					if ((m_cmbMotionParams[i]).Items.Count > 0)
					{
						if (keepCurrentSelections && originalListIndexes[i] >= 0)
						{
							selectionIndex = originalListIndexes[i];
							if (selectionIndex < (m_cmbMotionParams[i]).Items.Count)
							{
							}
							else
							{
								selectionIndex = 0;
							}
						}
						else
						{
							selectionIndex = 0;
						}

						(m_cmbMotionParams[i]).SelectedIndex = selectionIndex;
					}
				}
			}

			for (j = 0; j < motionParams.Length; j++)
			{
				if (motionParams[j].paramType == 5)
				{
					originalListIndexes[j] = m_cmbMotionParams[j].SelectedIndex;
					m_cmbMotionParams[j].EndUpdate();
					m_cmbMotionParams[j].IgnoreSelectionChange = false;
				}
			}
		}


		/// <summary>
		/// Same flow as FillJogMotionForceLists for paramType 1, listing defined points up to
		/// MAX_POINTS. There is no blank item, so a combo can end up empty; its SelectedIndex is
		/// then left unset.
		/// </summary>
		private void FillJogMotionPointLists(bool keepCurrentSelections)
		{
			int i;
			int j;
			int k;
			SMotionCmdParam[] motionParams;
			int[] originalListIndexes;
			string listItem;
			CRobotPoint aPoint;
			int selectionIndex;

			motionParams = m_motionParams;
			originalListIndexes = new int[motionParams.Length];

			for (i = 0; i < motionParams.Length; i++)
			{
				if (motionParams[i].paramType == 1)
				{
					originalListIndexes[i] = m_cmbMotionParams[i].SelectedIndex;

					m_cmbMotionParams[i].IgnoreSelectionChange = true;
					m_cmbMotionParams[i].BeginUpdate();
					m_cmbMotionParams[i].Items.Clear();
					m_cmbMotionParams[i].IgnoreSelectionChange = true;
				}
			}

			for (k = 0; k < beldaNor.ecPointEditor.MAX_POINTS; k++)
			{
				aPoint = dgPoints.get_Points(k);
				if (aPoint.Defined)
				{
					listItem = "P" + k.ToString();
					if (!string.IsNullOrEmpty(aPoint.Label))
					{
						listItem += " - " + aPoint.Label;
					}
					var item = new beldaNor.SListItem(listItem, k);

					for (i = 0; i < motionParams.Length; i++)
					{
						if (motionParams[i].paramType == 1)
						{
							(m_cmbMotionParams[i]).Items.Add(item);
						}
					}
				}
			}

			for (i = 0; i < motionParams.Length; i++)
			{
				if (motionParams[i].paramType == 1)
				{
					m_cmbMotionParams[i].IgnoreSelectionChange = false;
					if ((m_cmbMotionParams[i]).Items.Count > 0)
					{
						if (keepCurrentSelections && originalListIndexes[i] >= 0)
						{
							selectionIndex = originalListIndexes[i];
							if (selectionIndex < (m_cmbMotionParams[i]).Items.Count)
							{
							}
							else
							{
								selectionIndex = 0;
							}
						}
						else
						{
							selectionIndex = 0;
						}


						(m_cmbMotionParams[i]).SelectedIndex = selectionIndex;
					}
				}
			}

			for (j = 0; j < motionParams.Length; j++)
			{
				if (motionParams[j].paramType == 1)
				{
					originalListIndexes[j] = m_cmbMotionParams[j].SelectedIndex;

					m_cmbMotionParams[j].EndUpdate();
					m_cmbMotionParams[j].IgnoreSelectionChange = false;
				}
			}
		}


		/// <summary>
		/// Rebuilds the teach point list. In Mode 1 with TeachDefinedOnly set, undefined points are
		/// skipped, so list positions can differ from point numbers. index counts the items added,
		/// and showing keeps the position of the item whose Value matches the earlier point. For
		/// example, if only P0 and P3 are defined and P3 was selected, the items are P0 and P3, and
		/// showing becomes 1.
		/// </summary>
		private void FillJogPointList(bool keepCurrentSelection)
		{
			int i;
			string listItem;
			CRobotPoint aPoint;
			int showing;
			int index;
			int selectionIndex = -1;

			m_pointListKeyBuf = "";
			cmbTeachPoints.AutoCompleteMode = AutoCompleteMode.None;

			if (keepCurrentSelection && cmbTeachPoints.Items.Count > 0)
			{
				selectionIndex = ((beldaNor.SListItem)cmbTeachPoints.SelectedItem).Value;
			}

			index = 0;
			showing = 0;

			cmbTeachPoints.IgnoreSelectionChange = true;
			cmbTeachPoints.Items.Clear();
			string noDef = beldaNor.CCaptions.GetCaption(3053);


			for (i = 0; i < beldaNor.ecPointEditor.MAX_POINTS; i++)
			{
				aPoint = dgPoints.get_Points(i);

				if (Mode != 1 || aPoint.Defined || AppMain.Project.OprRobotMgr.TeachDefinedOnly == false)
				{
					listItem = "P" + i.ToString();
					if (!aPoint.Defined)
					{
						listItem += " - " + noDef;
					}
					else if (!string.IsNullOrEmpty(aPoint.Label))
					{
						listItem += " - " + aPoint.Label;
					}
					var item = new beldaNor.SListItem(listItem, i);

					cmbTeachPoints.Items.Add(item);

					if (keepCurrentSelection && selectionIndex == i)
						showing = index;

					index = index + 1;
				}
			}

			cmbTeachPoints.IgnoreSelectionChange = false;
			// A non-empty list gets its selection; in Mode 1 the Teach button follows AllowTeach.
			// An empty list disables both the Teach and Edit buttons.
			if (cmbTeachPoints.Items.Count > 0)
			{
				cmbTeachPoints.SelectedIndex = showing;
				if (Mode == 1)
				{
					btnTeach.Enabled = AppMain.Project.OprRobotMgr.AllowTeach;
				}
				btnEditPoint.Enabled = m_btnEditPointEnabled;
			}
			else
			{
				btnTeach.Enabled = false;
				btnEditPoint.Enabled = false;
			}
		}


		/// <summary>
		/// Asks the controller for this robot's default flange offsets. Only a return value of 0
		/// fills the six flange text boxes, each formatted to three decimals, and returns true; any
		/// other value leaves the boxes as they are and returns false.
		/// </summary>
		private bool ForceSensorDefaults()
		{
			CRobotPoint defaultFlange;
			string format = "0.000";

			defaultFlange = new CRobotPoint();

			if (AppMain.Controller.GetDefaultFlangeOffsets(Robot.RobotNumber,
					defaultFlange) == 0)
			{
				txtFlangeX.Text = defaultFlange.X.ToString(format);
				txtFlangeY.Text = defaultFlange.Y.ToString(format);
				txtFlangeZ.Text = defaultFlange.Z.ToString(format);
				txtFlangeU.Text = defaultFlange.U.ToString(format);
				txtFlangeV.Text = defaultFlange.V.ToString(format);
				txtFlangeW.Text = defaultFlange.W.ToString(format);

				return true;
			}
			else
				return false;


		}


		/// <summary>
		/// Searches the robot value list in order and returns the position of the first item whose
		/// DataValue equals robotNumber, or -1 when none matches. The cast requires each DataValue
		/// to hold a boxed int.
		/// </summary>
		private int GetCmbRobotIndex(int robotNumber)
		{
			int i;
			int count;

			count = m_cmbRobot.ValueList.ValueListItems.Count;
			for (i = 0; i < count; i++)
			{
				int dataValue = (int)m_cmbRobot.ValueList.ValueListItems[i].DataValue;
				if (dataValue == robotNumber)
				{
					return i;
				}
			}

			return -1;
		}


		#endregion



	}
}

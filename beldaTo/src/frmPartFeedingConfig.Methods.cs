using beldaNor;
using jalmeTix;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace beldaTo
{
	internal partial class frmPartFeedingConfig : Form
	{
		/// <summary>
		/// The index must equal the position the property takes in the grid when it is added.
		/// Callers therefore clear the grid first and add properties in ascending index order
		/// starting at 0.
		/// </summary>
		private void AddCalProp(int index, string propName, string propValue, string propUnits, int maxChars)
		{
			pgCalProps.AddProperty(propName, propValue, PropGrid70.pgValueStyle.pgValueText);

			pgCalProps.set_ValueEditStyle(index, PropGrid70.pgEditStyle.pgEditText);
			pgCalProps.set_ValueMaxChars(index, maxChars);
			pgCalProps.set_ValueUnits(index, propUnits);
		}

		//- Add subnodes to part node
		private void AddPartSubnodes(TreeNode tNode)
		{
			//- General config info
			tNode.Nodes.Add("General", beldaNor.CCaptions.GetCaption(3461));
			//- Lighting config info
			tNode.Nodes.Add("Lighting", beldaNor.CCaptions.GetCaption(5610));
			//- Vision config info
			tNode.Nodes.Add("Vision", beldaNor.CCaptions.GetCaption(5611));
			//- Supply config info
			tNode.Nodes.Add("Supply", beldaNor.CCaptions.GetCaption(5612));
			//- Pick config info
			tNode.Nodes.Add("Pick", beldaNor.CCaptions.GetCaption(5135));
			//- Calibration config info
			tNode.Nodes.Add("Calibration", beldaNor.CCaptions.GetCaption(5136));
		}

		//- Check if given value valid or not, return true for OK
		[return: MarshalAs(UnmanagedType.U1)]
		private bool CheckValue(string valueName, string units, int minValue, int maxValue, int newValue)
		{
			string unitsStr;

			//- If empty units, do nothing 
			if (string.IsNullOrEmpty(units))
			{
				unitsStr = "";
			}
			else
			{
				unitsStr = " " + units;
			}

			//- Check if value within range
			if ((newValue < minValue) || (newValue > maxValue))
			{
				beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(5613), new object[] { valueName, minValue, maxValue, unitsStr }));
				return false;
			}
			return true;
		}

		//- Init calibration props grid
		private void InitCalGrid()
		{
			string fontName;
			int fSize;

			if (ecCore.LangID == 1)
			{
				fontName = beldaNor.CCaptions.GetCaption(3150);
				// The font size caption must parse as an integer, otherwise int.Parse throws. The
				// size is scaled to the display.
				fSize = beldaNor.Utils.ScaleY(int.Parse(beldaNor.CCaptions.GetCaption(3151)));

				pgCalProps.TitleFontName = fontName;
				pgCalProps.TitleFontSize = fSize;
				pgCalProps.FontName = fontName;
				pgCalProps.FontSize = fSize;
			}
			//- Captions
			pgCalProps.NameTitle = beldaNor.CCaptions.GetCaption(3374);
			pgCalProps.ValueTitle = beldaNor.CCaptions.GetCaption(1419);
			pgCalProps.NameColumnWidth = 150;
			pgCalProps.ShowUnits = true;
			pgCalProps.ShowChanges = false;
			//- Adjust for different text size
			pgCalProps.Top = beldaNor.Utils.ScaleY(pgCalProps.Top);
			pgCalProps.Left = beldaNor.Utils.ScaleY(pgCalProps.Left);
			pgCalProps.Height = beldaNor.Utils.ScaleY(pgCalProps.Height);
			pgCalProps.Width = beldaNor.Utils.ScaleX(pgCalProps.Width);
		}

		//- Init tree 
		private void InitTree()
		{
			int partIndex;

			treeParts.HideSelection = false;
			//- Clear the list first
			treeParts.Nodes.Clear();
			//- TOP: Create parts top node
			TreeNode topNode = treeParts.Nodes.Add("Parts", beldaNor.CCaptions.GetCaption(5139));
			//- Add partinfo of all parts in list with name and their sub nodes
			for (partIndex = 1; partIndex <= AppMain.PartFeeding.Parts.Count; ++partIndex)
			{
				TreeNode partNode;

				// The node key has no space, for example "Part3", while the shown text comes from
				// the caption.
				partNode = topNode.Nodes.Add("Part" + partIndex.ToString(), string.Format(beldaNor.CCaptions.GetCaption(5141), partIndex));
				AddPartSubnodes(partNode);
			}
			//- Expand nodes
			if (topNode.Nodes.Count > 0)
			{
				// Expanding the first part node shows its sub-nodes.
				topNode.Nodes[0].Expand();				//- This will expand node with sub-nodes!
			}
		}

		//- Check if save needed or not, return true if cancel
		[return: MarshalAs(UnmanagedType.U1)]
		private bool IsApplyRestoreNeeded()
		{
			// A true result tells the caller to cancel the navigation. It is returned only while a
			// tab is selected and unsaved changes exist.
			if (tabPart.SelectedTab != null)
			{
				//- If value modified before different node selected
				if (m_dataChanged)
				{
					beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(321), MessageBoxIcon.Warning);
					return true;
				}
			}
			return false;
		}

		//- Load calibration props
		private void LoadCalProps(int partNumber)
		{
			CPartFeedPart part;
			string units;
			string speedCaption;
			string amplitude;
			string frequency;
			string centerShortText;
			string centerLongText;
			string preSepShortText;
			string preSepLongText;
			string separationText;
			string shiftForwardText;
			string shiftBackwardText;
			string flipText;
			string correctMaxText;
			int calType;

			units = beldaNor.CCaptions.GetCaption(5622);
			amplitude = beldaNor.CCaptions.GetCaption(5623);
			frequency = beldaNor.CCaptions.GetCaption(5624);
			speedCaption = beldaNor.CCaptions.GetCaption(5625);
			part = AppMain.PartFeeding.Parts[partNumber];
			calType = ((SListItem)cmbCalType.SelectedItem).Value;
			pgCalProps.RemoveAllProps();
			// cmbCalType values are one-based, so item value 1 lands in case 0. A value outside
			// 1..5 matches no case and leaves the grid empty, because it was already cleared just
			// above.
			switch (calType - 1)
			{
				case 0:
					//- Step 1, short part centering 
					centerShortText = beldaNor.CCaptions.GetCaption(5614);
					AddCalProp(0, string.Format("{0} {1}", centerShortText, units), part.CalCenteringShort.Duration.ToString(), "ms", 5);
					AddCalProp(1, string.Format("{0} {1}", centerShortText, amplitude), part.CalCenteringShort.Amplitude.ToString(), "", 3);
					AddCalProp(2, string.Format("{0} {1}", centerShortText, frequency), part.CalCenteringShort.Frequency.ToString(), "Hz", 3);
					//- Step 2, long part centering
					centerLongText = beldaNor.CCaptions.GetCaption(5615);
					AddCalProp(3, string.Format("{0} {1}", centerLongText, units), part.CalCenteringLong.Duration.ToString(), "ms", 5);
					AddCalProp(4, string.Format("{0} {1}", centerLongText, amplitude), part.CalCenteringLong.Amplitude.ToString(), "", 3);
					AddCalProp(5, string.Format("{0} {1}", centerLongText, frequency), part.CalCenteringLong.Frequency.ToString(), "Hz", 3);
					break;

				case 1:
					//- Step 3, short pre-separation
					preSepShortText = beldaNor.CCaptions.GetCaption(5617);
					AddCalProp(0, string.Format("{0} {1}", preSepShortText, units), part.CalPreSeparationShort.Duration.ToString(), "ms", 5);
					AddCalProp(1, string.Format("{0} {1}", preSepShortText, amplitude), part.CalPreSeparationShort.Amplitude.ToString(), "", 3);
					AddCalProp(2, string.Format("{0} {1}", preSepShortText, frequency), part.CalPreSeparationShort.Frequency.ToString(), "Hz", 3);

					//- Step 4, long pre-separation
					preSepLongText = beldaNor.CCaptions.GetCaption(5618);
					AddCalProp(3, string.Format("{0} {1}", preSepLongText, units), part.CalPreSeparationLong.Duration.ToString(), "ms", 5);
					AddCalProp(4, string.Format("{0} {1}", preSepLongText, amplitude), part.CalPreSeparationLong.Amplitude.ToString(), "", 3);
					AddCalProp(5, string.Format("{0} {1}", preSepLongText, frequency), part.CalPreSeparationLong.Frequency.ToString(), "Hz", 3);

					//- Step 5, separation
					separationText = beldaNor.CCaptions.GetCaption(5619);
					AddCalProp(6, string.Format("{0} {1}", separationText, units), part.CalSeparation.Duration.ToString(), "ms", 5);
					AddCalProp(7, string.Format("{0} {1}", separationText, amplitude), part.CalSeparation.Amplitude.ToString(), "", 3);
					AddCalProp(8, string.Format("{0} {1}", separationText, frequency), part.CalSeparation.Frequency.ToString(), "Hz", 3);
					break;

				case 2:
					//- Step 6, shift forward
					shiftForwardText = beldaNor.CCaptions.GetCaption(5620);
					AddCalProp(0, string.Format("{0} {1}", shiftForwardText, amplitude), part.CalShiftForward.Amplitude.ToString(), "", 3);
					AddCalProp(1, string.Format("{0} {1}", shiftForwardText, frequency), part.CalShiftForward.Frequency.ToString(), "Hz", 3);
					// The shift steps have a speed in place of a duration.
					AddCalProp(2, string.Format("{0} {1}", shiftForwardText, speedCaption), part.CalShiftForward.Speed.ToString(), "", 5);

					//- Step 7, shift backward
					shiftBackwardText = beldaNor.CCaptions.GetCaption(5621);
					AddCalProp(3, string.Format("{0} {1}", shiftBackwardText, amplitude), part.CalShiftBackward.Amplitude.ToString(), "", 3);
					AddCalProp(4, string.Format("{0} {1}", shiftBackwardText, frequency), part.CalShiftBackward.Frequency.ToString(), "Hz", 3);
					AddCalProp(5, string.Format("{0} {1}", shiftBackwardText, speedCaption), part.CalShiftBackward.Speed.ToString(), "", 5);
					break;

				case 3:
					//- For flip parts
					flipText = beldaNor.CCaptions.GetCaption(5616);
					AddCalProp(0, string.Format("{0} {1}", flipText, units), part.CalFlip.Duration.ToString(), "ms", 5);
					// The flip amplitude allows 4 characters, while the other amplitudes allow 3.
					AddCalProp(1, string.Format("{0} {1}", flipText, amplitude), part.CalFlip.Amplitude.ToString(), "", 4);
					AddCalProp(2, string.Format("{0} {1}", flipText, frequency), part.CalFlip.Frequency.ToString(), "Hz", 3);
					break;

				case 4:
					//- Max number of parts to remove with correction				
					correctMaxText = beldaNor.CCaptions.GetCaption(5626);
					AddCalProp(0, correctMaxText, part.CorrectMaxNum.ToString(), "", 5);
					break;
			}
		}

		//- Load one part info 
		private void LoadPart(int partNumber)
		{
			int rIndex;
			CVisionSequence vSeq;
			CVisionSequence vSeqAlt;
			int i;

			//- No event processing while loading!
			m_loading = true;
			// Set before UpdateCalibratedStatus, which reads this field to find the part.
			m_currPartIndex = partNumber;
			//- Fill controls with part info
			gboxGeneral.Visible = true;
			//- Captions with part number
			gboxGeneral.Text = string.Format(beldaNor.CCaptions.GetCaption(5130), partNumber);
			gboxPick.Text = string.Format(beldaNor.CCaptions.GetCaption(5627), partNumber);
			gboxCal.Text = string.Format(beldaNor.CCaptions.GetCaption(5628), partNumber);
			gboxVision.Text = string.Format(beldaNor.CCaptions.GetCaption(5629), partNumber);
			gboxLighting.Text = string.Format(beldaNor.CCaptions.GetCaption(5630), partNumber);
			gboxSupply.Text = string.Format(beldaNor.CCaptions.GetCaption(5631), partNumber);
			CPartFeedPart part;
			part = AppMain.PartFeeding.Parts[partNumber];
			//- Load values
			chkEnabled.Checked = part.Enabled;
			txtName.Text = part.Name;
			txtDesc.Text = part.Description;
			txtWaitStop.Text = part.WaitTimeForPartStop.ToString();
			chkNeedsFlip.Checked = part.FlipRequired;
			lblBackObj.Enabled = part.FlipRequired;
			cmbBackObj.Enabled = part.FlipRequired;
			//- Load robot selection
			for (rIndex = 0; rIndex < cmbRobot.Items.Count; ++rIndex)
			{
				if (((SListItem)cmbRobot.Items[rIndex]).Value == part.RobotNumber)
				{
					break;
				}
			}
			// If the part's robot number is not in the list, the first robot is shown instead.
			if (rIndex < cmbRobot.Items.Count)
			{
				cmbRobot.SelectedIndex = rIndex;
			}
			else
			{
				cmbRobot.SelectedIndex = 0;
			}
			UpdateCalibratedStatus();
			//- Load vision selections
			cmbPartVisSeq.SelectedIndex = 0;
			cmbFrontObj.Items.Clear();
			cmbFrontObj.Items.Add(beldaNor.CCaptions.GetCaption(5719));
			cmbFrontObj.SelectedIndex = 0;
			cmbBackObj.Items.Clear();
			cmbBackObj.Items.Add(beldaNor.CCaptions.GetCaption(5719));
			cmbBackObj.SelectedIndex = 0;
			cmbOverlapObj.Items.Clear();
			cmbOverlapObj.Items.Add(beldaNor.CCaptions.GetCaption(5719));
			cmbOverlapObj.SelectedIndex = 0;
			// The sequence is looked up by the part's stored name. A null result leaves all three
			// object combos on their placeholder.
			vSeq = m_vision[part.VisSeqName];
			if (vSeq != null)
			{
				int rIndex2;
				for (rIndex2 = 1; rIndex2 < cmbPartVisSeq.Items.Count; ++rIndex2)
				{
					if (((SListItem)cmbPartVisSeq.Items[rIndex2]).Text == vSeq.Name)
					{
						cmbPartVisSeq.SelectedIndex = rIndex2;
						break;
					}
				}
				//- Load objects
				if (cmbPartVisSeq.SelectedIndex > 0)
				{
					if (!string.IsNullOrEmpty(part.VisObjName))
					{
						for (rIndex2 = 1; rIndex2 < cmbFrontObj.Items.Count; ++rIndex2)
						{
							if ((string)cmbFrontObj.Items[rIndex2] == part.VisObjName)
							{
								cmbFrontObj.SelectedIndex = rIndex2;
								break;
							}
						}
					}
				}
				if (!string.IsNullOrEmpty(part.VisBackObjName))
				{
					for (rIndex2 = 1; rIndex2 < cmbBackObj.Items.Count; ++rIndex2)
					{
						if ((string)cmbBackObj.Items[rIndex2] == part.VisBackObjName)
						{
							cmbBackObj.SelectedIndex = rIndex2;
							break;
						}
					}
				}
				if (!string.IsNullOrEmpty(part.VisOverlapObjName))
				{
					for (rIndex2 = 1; rIndex2 < cmbOverlapObj.Items.Count; ++rIndex2)
					{
						if ((string)cmbOverlapObj.Items[rIndex2] == part.VisOverlapObjName)
						{
							cmbOverlapObj.SelectedIndex = rIndex2;
							break;
						}
					}
				}
			}
			//- Load vision selections
			cmbCalVisSeq.SelectedIndex = 0;
			cmbCalVisObj.Items.Clear();
			cmbCalVisObj.Items.Add(beldaNor.CCaptions.GetCaption(5719));
			cmbCalVisObj.SelectedIndex = 0;
			vSeqAlt = m_vision[part.VisCalSeqName];
			if (vSeqAlt != null)
			{
				int rIndex2;
				for (rIndex2 = 1; rIndex2 < cmbCalVisSeq.Items.Count; ++rIndex2)
				{
					if (((SListItem)cmbCalVisSeq.Items[rIndex2]).Text == vSeqAlt.Name)
					{
						cmbCalVisSeq.SelectedIndex = rIndex2;
						break;
					}
				}
				if (cmbCalVisSeq.SelectedIndex > 0)
				{
					if (!string.IsNullOrEmpty(part.VisCalObjName))
					{
						for (rIndex2 = 0; rIndex2 < cmbCalVisObj.Items.Count; ++rIndex2)
						{
							if ((string)cmbCalVisObj.Items[rIndex2] == part.VisCalObjName)
							{
								cmbCalVisObj.SelectedIndex = rIndex2;
								break;
							}
						}
					}
				}
			}
			if (part.UseVisionCallback)
			{
				optUserVision.Checked = true;
			}
			else
			{
				optSystemVision.Checked = true;
			}
			// Any nonzero orientation maps to the second entry.
			if (part.FeederOrientation == 0)
			{
				cmbFeederOrientation.SelectedIndex = 0;
			}
			else
			{
				cmbFeederOrientation.SelectedIndex = 1;
			}
			//- Load pick area and related
			for (i = 0; i < cmbPickArea.Items.Count; ++i)
			{
				if (((SListItem)cmbPickArea.Items[i]).Value == (int)part.PickArea)
				{
					cmbPickArea.SelectedIndex = i;
					break;
				}
			}
			// No entry matched the stored pick area value, so the first entry is used.
			if (cmbPickArea.SelectedIndex < 0)
			{
				//- Read-only system selected, force to default
				cmbPickArea.SelectedIndex = 0;
			}
			// When the user's vision callback is used, orientation and pick area are not editable
			// here.
			lblFeederOrient.Enabled = !part.UseVisionCallback;
			cmbFeederOrientation.Enabled = !part.UseVisionCallback;
			lblPickArea.Enabled = !part.UseVisionCallback;
			cmbPickArea.Enabled = !part.UseVisionCallback;
			picPickArea.Enabled = !part.UseVisionCallback;
			//- Pick info
			chkAvoidInterferance.Checked = part.CenteringAction;
			txtHandRadius.Text = part.CenteringDistance.ToString();
			// The pick height is shown with three decimals.
			txtPickZ.Text = part.PickZ.ToString("0.000");
			//- Calibration value sets
			if (cmbCalType.SelectedIndex < 0)
			{
				cmbCalType.SelectedIndex = 0;
			}
			//- Update part list and props
			LoadPartsForCalCopy(partNumber);
			LoadCalProps(partNumber);
			btnTestCal.Enabled = true;
			//- Backlight installed?
			if (AppMain.Controller.PartFeeders[part.FeederNumber - 1].BacklightInstalled)
			{
				optNoBacklight.Text = beldaNor.CCaptions.GetCaption(5632);
				optAsyrilBacklight.Enabled = true;
				optAsyrilBacklight.Checked = part.UseBackLight;
			}
			else
			{
				optNoBacklight.Text = beldaNor.CCaptions.GetCaption(5633);
				optNoBacklight.Checked = true;
				optAsyrilBacklight.Enabled = false;
			}
			//- Backlight brightness
			txtBacklightBrightness.Text = part.BacklightBrightness.ToString();
			// A TrackBar throws if Value lies outside its Minimum..Maximum range, so the stored
			// brightness must fit the bar's range.
			tbarBrightness.Value = part.BacklightBrightness;
			if (part.UseFrontLight)
			{
				optCustomFrontLight.Checked = true;
			}
			else
			{
				optNoFrontLight.Checked = true;
			}
			// Both options are cleared first, then exactly one is set. SupplyMethod 0 means supply
			// after empty, and any other value means supply during pick and place.
			optSupplyAfterEmpty.Checked = false;
			optSupplyDuringPP.Checked = false;
			if (part.SupplyMethod != 0)
			{
				optSupplyDuringPP.Checked = true;
			}
			else
			{
				optSupplyAfterEmpty.Checked = true;
			}
			m_loading = false;			//- Now possible to process events
		}

		//- Load other part calibrations for copying to this part (if any)
		private void LoadPartsForCalCopy(int partNumber)
		{
			int pIndex;

			//- Fill part list (exclude itself)
			cmbPartForCal.Items.Clear();
			// Parts are indexed 1..Count. Each item carries the part's number as its value, so the
			// combo position is not the part number.
			for (pIndex = 1; pIndex <= AppMain.PartFeeding.Parts.Count; ++pIndex)
			{
				if (pIndex != partNumber)
				{
					cmbPartForCal.Items.Add(new SListItem(string.Format(beldaNor.CCaptions.GetCaption(5634), pIndex, AppMain.PartFeeding.Parts[pIndex].Name), pIndex));
				}
			}
			//- Enable copy selection
			bool flag;
			flag = cmbPartForCal.Items.Count > 0;
			lblPartForCal.Enabled = flag;
			cmbPartForCal.Enabled = flag;
			// The copy button is disabled whenever the list is reloaded, whether or not it has
			// entries.
			btnCopyCal.Enabled = false;
		}

		//- Show allowed vision programs from project for current part
		private void LoadVisionLists()
		{
			int pIndex;
			int sortNumber;
			CVisionSequence seq;
			int j;
			string s1;
			string s2;
			CVisionSequence seqAlt;
			CCalib calib;
			CCalib calibAlt;

			int robotNumber;

			//- Load calibrated sequences for piece part view using current robot
			robotNumber = ((SListItem)cmbRobot.SelectedItem).Value;
			//- Save current selection text
			if (cmbPartVisSeq.SelectedIndex > 0)
			{
				s1 = cmbPartVisSeq.Text;
			}
			else
			{
				s1 = null;
			}
			//- Clear all except first item
			cmbPartVisSeq.Items.Clear();
			cmbPartVisSeq.Items.Add(beldaNor.CCaptions.GetCaption(5719));
			//- Add only sequences matching the current robot (start with real one)
			m_vision.CurrentProject.GetSortedSeqName(0);
			// Sorted sequence names are addressed 1..GetNonHiddenSeqCount(), so hidden sequences
			// are skipped.
			for (pIndex = 1; pIndex <= m_vision.GetNonHiddenSeqCount(); ++pIndex)
			{
				//- # of visible ones only
				string str;
				str = m_vision.CurrentProject.GetSortedSeqName(pIndex);
				seq = m_vision[str];
				calib = m_vision.get_Calibs(seq.CalIndex);
				// Only sequences whose calibration belongs to the selected robot are listed. A
				// sequence with no calibration is skipped.
				if (calib != null)
				{
					if (calib.RobotNumber == robotNumber)
					{
						if (seq.Objects.Count > 0)
						{
							//- See if one part object in seq at least
							for (j = 1; j <= seq.Objects.Count; ++j)
							{
								// One qualifying object is enough, and the break keeps each
								// sequence from being listed more than once.
								if (seq[j].HasPixelXYUResult)
								{
									//- Yes, add it to list
									cmbPartVisSeq.Items.Add(new SListItem(seq.Name, seq.SequenceNumber));
									break;
								}
							}
						}
					}
				}
			}
			//- Restore previous selection 
			if (s1 != null)
			{
				for (pIndex = 1; pIndex < cmbPartVisSeq.Items.Count; ++pIndex)
				{
					if (((SListItem)cmbPartVisSeq.Items[pIndex]).Text == s1)
					{
						cmbPartVisSeq.SelectedIndex = pIndex;
						break;
					}
				}
			}
			// If the old name is no longer listed, nothing is selected after the clear, so fall
			// back to the placeholder.
			if (cmbPartVisSeq.SelectedIndex < 0)
			{
				cmbPartVisSeq.SelectedIndex = 0;
			}
			//- Load calibrated sequences for background view using current robot
			if (cmbCalVisSeq.SelectedIndex > 0)
			{
				s2 = cmbCalVisSeq.Text;
			}
			else
			{
				s2 = null;
			}
			//- Clear all except first item
			cmbCalVisSeq.Items.Clear();
			cmbCalVisSeq.Items.Add(beldaNor.CCaptions.GetCaption(5719));
			for (pIndex = 1; pIndex <= m_vision.GetNonHiddenSeqCount(); ++pIndex)
			{
				//- # of visible seqs only
				string str2;
				str2 = m_vision.CurrentProject.GetSortedSeqName(pIndex);
				seqAlt = m_vision[str2];
				calibAlt = m_vision.get_Calibs(seqAlt.CalIndex);
				if (calibAlt != null)
				{
					if (calibAlt.RobotNumber == robotNumber)
					{
						if (seqAlt.Objects.Count > 0)
						{
							//- See if one background object in at least
							for (sortNumber = 1; sortNumber <= seqAlt.Objects.Count; ++sortNumber)
							{
								// The background list needs at least one Background object,
								// whereas the part list above needs an object with a pixel XYU
								// result.
								if (seqAlt[sortNumber].ObjectType == EObjectTypes.V_IMAGEOP)
								{
									cmbCalVisSeq.Items.Add(new SListItem(seqAlt.Name, seqAlt.SequenceNumber));
									break;
								}
							}
						}
					}
				}
			}
			//- Restore previous selection 
			if (s2 != null)
			{
				for (pIndex = 1; pIndex < cmbCalVisSeq.Items.Count; ++pIndex)
				{
					if (((SListItem)cmbCalVisSeq.Items[pIndex]).Text == s2)
					{
						cmbCalVisSeq.SelectedIndex = pIndex;
						break;
					}
				}
			}
			if (cmbCalVisSeq.SelectedIndex < 0)
			{
				cmbCalVisSeq.SelectedIndex = 0;
			}
		}

		//- Update calibrated status label
		private void UpdateCalibratedStatus()
		{
			int captionNumber;

			// Bit 0 of CalibrationStatus alone decides the label; the other bits are ignored here.
			// This reads m_currPartIndex, so LoadPart must set that index before calling this.
			captionNumber = ((AppMain.PartFeeding.Parts[m_currPartIndex].CalibrationStatus & 1) != 0) ? 2320 : 2321;
			//- Update status on calibration page
			lblCalibrated.Text = beldaNor.CCaptions.GetCaption(captionNumber);
		}

		//- Add new part to list
		private void btnAdd_Click(object sender, EventArgs e)
		{
			int partCount;
			int partNameIndex;

			//- Check for limits
			if (AppMain.Controller.PartFeeders.Count == 0)
			{
				beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(5131), MessageBoxIcon.Asterisk);
			}
			else if (AppMain.Robots.Count == 0)
			{
				beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(5132), MessageBoxIcon.Asterisk);
			}
			else if (AppMain.PartFeeding.Parts.Count == 16)
			{
				beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(5133), MessageBoxIcon.Asterisk);
			}
			else
			{
				// The cursor is reset at the end of this branch.
				beldaNor.Utils.SetCursor(Cursors.WaitCursor);
				//- Get new name
				partCount = AppMain.PartFeeding.Parts.Count;
				string partName;
				bool nameUsed;
				// The search starts just past the current count and goes up until the name is
				// free. For example, with 3 parts it tries "Part 4" first, then "Part 5" if that
				// name is taken. The loop ends because there are only Count names to collide with.
				do
				{
					partCount++;
					partName = string.Format("Part {0}", partCount);
					nameUsed = false;
					//- Check if name exists 
					for (partNameIndex = 1; partNameIndex <= AppMain.PartFeeding.Parts.Count; ++partNameIndex)
					{
						string name;
						name = AppMain.PartFeeding.Parts[partNameIndex].Name;
						// Parts with an empty name never block a candidate name.
						if ((name != "") && (name == partName))
						{
							//- Yes, try next name
							nameUsed = true;
							break;
						}
					}
				}
				while (nameUsed);
				//- Hide no part label
				m_noPartLabel.Visible = false;
				CPartFeedPart part;
				part = new CPartFeedPart();
				part.Name = partName;
				part.Enabled = true;
				//- RobotNumber property is one-based!
				if (cmbRobot.SelectedIndex >= 0)
				{
					part.RobotNumber = ((SListItem)cmbRobot.SelectedItem).Value;
				}
				//- Add to list, this will fix indexes!
				AppMain.PartFeeding.Parts.Add(part);
				//- Show it on config
				LoadPart(part.PartNumber);
				//- Update the tree with sub-nodes
				TreeNode tNode;
				tNode = treeParts.Nodes["Parts"];			//- Get top node
				//- This will use PLC part index, not from config file
				int partNumber;
				partNumber = m_currPartIndex;
				tNode = tNode.Nodes.Add("Part " + partNumber.ToString(), string.Format(beldaNor.CCaptions.GetCaption(5141), partNumber));
				AddPartSubnodes(tNode);
				//- This will also "click" the node - auto save and load new feeder
				treeParts.SelectedNode = tNode.Nodes["General"];
				AppMain.PartFeeding.Save();
				//- Now possible to delete at least one part
				btnDelete.Enabled = true;
				//- Add part-feeding specific entries to user callback program
				if (AppMain.PartFeeding.Parts.Count == 1)
				{
					AppMain.PartFeeding.CreateCallbackProgram();
				}
				beldaNor.Utils.SetCursor(Cursors.Default);
			}
		}
	}
}

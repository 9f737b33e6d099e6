/*
 * Event handlers for the part-feeding setup form. They apply edits from the active tab to the
 * current part, run or test calibration, restore, delete and select parts, teach a pick height and
 * draw the pick-area diagram. m_currPartIndex is a 1-based index into AppMain.PartFeeding.Parts,
 * where 0 means no part; tree child nodes are 0-based. DataChanged marks the form dirty: it
 * enables Apply/Restore and disables Add/Delete/Calibrate. A successful Apply or a Restore
 * reverses this, and tab or tree changes are cancelled while IsApplyRestoreNeeded reports pending
 * edits. Apply and Restore end by calling LoadPart to refresh the controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;
using jalmeTix;
using PropGrid70;

namespace beldaTo
{
    internal partial class frmPartFeedingConfig : Form
    {
        /// <summary>
        /// Writes only the controls of the selected tab to the in-memory part. On a failed check it
        /// shows a message and returns early: fields assigned before the check stay on the part,
        /// nothing is saved and Apply/Restore stay enabled.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            Utils.SetCursor(Cursors.WaitCursor);

            CPartFeedPart part = AppMain.PartFeeding.Parts[m_currPartIndex];

            switch (tabPart.SelectedTab.Index)
            {
                case 0:		// General
                    part.Enabled = chkEnabled.Checked;
					part.Name = txtName.Text;
					part.Description = txtDesc.Text;
					part.FeederNumber = Convert.ToInt32(cmbFeeders.Text);
					
					var newRobot = ((SListItem) cmbRobot.SelectedItem).Value;
					// A robot value of 0 is refused, so the part always keeps a non-zero robot.
					if (newRobot == 0)
					{
						Utils.MsgBox(CCaptions.GetCaption(5792), MessageBoxIcon.Hand);
						return;
					}
					part.RobotNumber = newRobot;
                    
					int waitTimeForPartStop;
					// Accepts 0 to 32767 inclusive; text that is not a number, such as "abc",
					// fails TryParse and takes the error branch.
					if (int.TryParse(txtWaitStop.Text, out waitTimeForPartStop) && waitTimeForPartStop >= 0 && waitTimeForPartStop <= 32767)
					{
						part.WaitTimeForPartStop = waitTimeForPartStop;
						// The comparison is taken before FlipRequired is overwritten. This clears
						// the flip calibration only when the checkbox actually changed.
						bool flipChanged = part.FlipRequired != chkNeedsFlip.Checked;

						part.FlipRequired = chkNeedsFlip.Checked;
						if (flipChanged)
							part.SetCalComplete(EPartFeedCalType.Flip, false);
						// The back-side vision object only matters for flipped parts, so its
						// controls follow the saved flag.
						lblBackObj.Enabled = part.FlipRequired;
						cmbBackObj.Enabled = part.FlipRequired;
						UpdateCalibratedStatus();
					}
					else
					{
						Utils.MsgBox(string.Format(CCaptions.GetCaption(5635), "0", 32767), MessageBoxIcon.Hand);
						return;
					}
                	break;

                case 1:		// Vision
                	// Index 0 of each combo, and -1 for no selection, is stored as an empty name;
                	// any later entry stores its text.
                	part.VisSeqName = cmbPartVisSeq.SelectedIndex > 0 ? cmbPartVisSeq.Text : "";
                    part.VisObjName = cmbFrontObj.SelectedIndex > 0 ? cmbFrontObj.Text : "";
                    part.VisBackObjName = cmbBackObj.SelectedIndex > 0 ? cmbBackObj.Text : "";
                    part.VisOverlapObjName = cmbOverlapObj.SelectedIndex > 0 ? cmbOverlapObj.Text : "";
					
					// Misc vision
					part.VisCalSeqName = cmbCalVisSeq.SelectedIndex > 0 ? cmbCalVisSeq.Text : "";
					part.VisCalObjName = cmbCalVisObj.SelectedIndex > 0 ? cmbCalVisObj.Text : "";
					part.UseVisionCallback = optUserVision.Checked;
                    break;

                case 2:		// Position Check
                    var selectedOrientation = (SListItem) cmbFeederOrientation.SelectedItem;
                    part.FeederOrientation = selectedOrientation.Value;
                    
                    // needsRecenter starts true when the centering checkbox changed. A changed
                    // distance below also sets it, and it then clears the centering calibration.
                    // Example: centering already on at 50, user enters 60, so it becomes true.
                    var needsRecenter = part.CenteringAction != chkAvoidInterferance.Checked;
                    part.CenteringAction = chkAvoidInterferance.Checked;
					// When centering is off, the distance box is neither validated nor stored, and
					// the previous distance is kept.
					if (chkAvoidInterferance.Checked)
					{
						int centeringDistance;
						if (int.TryParse(txtHandRadius.Text, out centeringDistance) && centeringDistance >= 1 && centeringDistance <= 500)
						{
							needsRecenter |= part.CenteringDistance != centeringDistance;
							part.CenteringDistance = centeringDistance;
						}
						else
						{
							Utils.MsgBox(string.Format(CCaptions.GetCaption(5636), 1, 500), MessageBoxIcon.Hand);
							return;
						}
					}

					if (needsRecenter)
                        part.SetCalComplete(EPartFeedCalType.Centering, false);

                    double num;
                    // Any parseable double is accepted for the pick Z; no range is enforced here.
                    if (!double.TryParse(txtPickZ.Text, out num))
                    {
                        Utils.MsgBox(CCaptions.GetCaption(5704));
                        return;
                    }

                    part.PickZ = num;
                    // The list item's integer value is cast to EPartFeedPickArea. Only a different
                    // area clears the shifting calibration.
                    var pickArea = (EPartFeedPickArea) ((SListItem) cmbPickArea.SelectedItem).Value;
                    if (pickArea != part.PickArea)
					{
						part.PickArea = pickArea;
						part.SetCalComplete(EPartFeedCalType.Shifting, false);
					}
                	UpdateCalibratedStatus();
                    break;

                case 3:		// Calibration
                	// Only a pending property-grid edit is checked here; a failed validation
                	// aborts before saving.
                	if (!pgCalProps.ValidateEdit())
                		return;
                    break;

                case 4:		// Optimization
                    break;

                case 5:		// Illumination
                    // UseBackLight is stored before the brightness check. The brightness (0 to
                    // 100) is also sent straight to the feeder, not only saved.
                    part.UseBackLight = optAsyrilBacklight.Checked;
                	int brightness;
                    if (Int32.TryParse(txtBacklightBrightness.Text, out brightness) && brightness >= 0 && brightness <= 100)
                    {
                        part.BacklightBrightness = brightness;
                        AppMain.PartFeeding.SetBacklightBrightness(part.FeederNumber, brightness);
                        part.UseFrontLight = optCustomFrontLight.Checked;
                    }
                    else
                    {
                        Utils.MsgBox(string.Format(CCaptions.GetCaption(5637), "0", 100), MessageBoxIcon.Hand);
                        return;
                    }
                    break;

                case 6:		// Supply
                    int numParts;
					if (int.TryParse(txtHopperNumParts.Text, out numParts) && numParts >= 0 && numParts <= 32767)
					{
                		part.HopperSupplyPartNum = numParts;
						// "Supply after empty" maps to enum value 0 and the other option to 1.
						var supplyMethod = (EPartFeedSupplyMethod) (optSupplyAfterEmpty.Checked ? 0 : 1);
						part.SupplyMethod = supplyMethod;
					}
					else
					{
						Utils.MsgBox(string.Format(CCaptions.GetCaption(5638), "0", 32767), MessageBoxIcon.Hand);
						return;
					}
                    break;
            }

            btnAdd.Enabled = true;
            // Deletion is offered only for the last part, where the index equals Count.
            btnDelete.Enabled = (m_currPartIndex == AppMain.PartFeeding.Parts.Count);
            btnApply.Enabled = false;
            btnRestore.Enabled = false;
            btnCalibrate.Enabled = true;

            // If Save fails, the method returns without reloading and m_dataChanged stays true.
            if (!AppMain.PartFeeding.Save())
            {
                Utils.SetCursor(Cursors.Default);
                return;
            }

            LoadPart(part.PartNumber);

            m_dataChanged = false;

			Utils.SetCursor(Cursors.Default);
        }
		
        /// <summary>
        /// Calibration requires calibration vision names and a robot-camera calibration. It
        /// connects the feeder and may refresh default frequencies from the controller, then runs
        /// the wizard modally. It saves on OK and otherwise reloads all parts from file.
        /// </summary>
        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            // The wizard object is created before the checks, so an early return simply discards
            // it.
            var calibrationWizard = new frmPartFeedingCalib(AppMain);

            var part = AppMain.PartFeeding.Parts[m_currPartIndex];
            if (String.IsNullOrEmpty(part.VisCalSeqName))
            {
                Utils.MsgBox(CCaptions.GetCaption(5639), MessageBoxIcon.Hand);
                return;
            }
            
            if (String.IsNullOrEmpty(part.VisCalObjName))
            {
                Utils.MsgBox(CCaptions.GetCaption(5640), MessageBoxIcon.Hand);
                return;
            }

            var seq = m_vision[part.VisCalSeqName];
            // A missing sequence yields a null calibration, which the next check reports with the
            // same message.
            var cal = seq != null ? m_vision.get_Calibs(seq.CalIndex) : null;

			if (cal == null || !cal.IsRobotCameraCal)
			{
				Utils.MsgBox(CCaptions.GetCaption(5641), MessageBoxIcon.Hand);
				return;
			}
			
			Utils.SetCursor(Cursors.WaitCursor);
			
			int rc = AppMain.PartFeeding.ConnectFeeder(part.FeederNumber);
			
			// m_ignoreFeederErrors lets calibration continue when the connect call returns a
			// non-zero code.
			if (!m_ignoreFeederErrors && rc != 0)
            {
                Utils.SetCursor(Cursors.Default);
                Utils.MsgBox(string.Format(CCaptions.GetCaption(5642), part.FeederNumber, rc, AppMain.Controller.GetErrorMsg(rc)), MessageBoxIcon.Hand);
                return;
            }

            part.CanReadDefaultFreqs = false;

			// Frequencies are read from the controller only when RC741 is supported and the
			// machine registry value DisableReadFreqsFromCtrlr is not true.
			if (AppMain.Controller.SupportedVersions.RC741 && !Utils.GetMachineRegistryValue("PartFeeding", "DisableReadFreqsFromCtrlr", false))
			{
				var sfreqs = new CController.SPartFeedFreqInfo();
                if (AppMain.Controller.GetPartFeederInitFreqs(part.FeederNumber, ref sfreqs) == 0 && sfreqs.Valid)
                {
                	part.CanReadDefaultFreqs = true;
                	var centerLongFreq = sfreqs.CenteringLFreq;
                	// Defaults are refreshed when any controller frequency differs from the stored
                	// one, or when bit 1 of CalibrationStatus is clear.
                	if (part.DefaultCenterLongFreq != centerLongFreq || part.DefaultCenterShortFreq != sfreqs.CenteringSFreq ||
                	    part.DefaultFlipFreq != sfreqs.FlipFreq || part.DefaultShiftBackwardFreq != sfreqs.ShiftBackwardFreq ||
                	    part.DefaultShiftForwardFreq != sfreqs.ShiftForwardFreq || part.DefaultShiftLeftFreq != sfreqs.ShiftLeftFreq ||
                	    part.DefaultShiftRightFreq != sfreqs.ShiftRightFreq || ((part.CalibrationStatus >> 1) & 1) == 0)
                	{
                		part.DefaultCenterLongFreq = centerLongFreq;
						part.DefaultCenterShortFreq = sfreqs.CenteringSFreq;
						var flipFreq = sfreqs.FlipFreq;
						part.DefaultFlipFreq = flipFreq;
						part.DefaultShiftBackwardFreq = sfreqs.ShiftBackwardFreq;
						part.DefaultShiftForwardFreq = sfreqs.ShiftForwardFreq;
						part.DefaultShiftLeftFreq = sfreqs.ShiftLeftFreq;
						part.DefaultShiftRightFreq = sfreqs.ShiftRightFreq;
						
						// Separation takes the flip frequency, and pre-separation and centering
						// share the long and short centering frequencies.
						part.CalSeparation.Frequency = flipFreq;
                        part.CalFlip.Frequency = part.DefaultFlipFreq;
                        part.CalPreSeparationLong.Frequency = part.DefaultCenterLongFreq;
                        part.CalCenteringLong.Frequency = part.DefaultCenterLongFreq;
                        part.CalPreSeparationShort.Frequency = part.DefaultCenterShortFreq;
                        part.CalCenteringShort.Frequency = part.DefaultCenterShortFreq;

                        // New base frequencies mark the frequency step complete and invalidate
                        // every step built on it.
                        part.SetCalComplete(EPartFeedCalType.Frequency, true);
                        part.SetCalComplete(EPartFeedCalType.Amplitude, false);
                        part.SetCalComplete(EPartFeedCalType.Centering, false);
                        part.SetCalComplete(EPartFeedCalType.Shifting, false);
                        part.SetCalComplete(EPartFeedCalType.Separation, false);
                        part.SetCalComplete(EPartFeedCalType.Flip, false);
                        part.SetCalComplete(EPartFeedCalType.OptimumNumOfParts, false);

                        // Saving here makes the refreshed frequencies and status bits survive even
                        // if the wizard is then cancelled and Load is called.
                        AppMain.PartFeeding.Save();
                	}
                }
			}
            
			calibrationWizard.Part = part;
			var dialogResult = calibrationWizard.ShowDialog();
                        
			Utils.SetCursor(Cursors.WaitCursor);

            if (dialogResult == DialogResult.OK)
            {
                AppMain.PartFeeding.Save();
                // Bit 0 of CalibrationStatus gates creation of the system vision objects for the
                // part.
                if (((part.CalibrationStatus >> 0) & 1) != 0)
                	AppMain.PartFeeding.CreateSystemVision(part);
            }
            else
            {
            	// Restore from file in case we changed stuff here and there
            	AppMain.PartFeeding.Load();
            }
            
            // Reloads the controls from the current index after either Save or Load.
            LoadPart(m_currPartIndex);

            Utils.SetCursor(Cursors.Default);
        }

        /// <summary>
        /// Turns video back on in the run window when it is activated, and otherwise in the vision
        /// guide.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            var appMain = AppMain;
            var runWin = appMain.RunWindow;

            if (runWin.IsActivated)
				runWin.EnableVideo(true);
            else
				appMain.VisionGuide.EnableVideo(true);
        }

        /// <summary>
        /// Discards edits by reloading every part from file, not just the current one, then resets
        /// the buttons as Apply does.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
		{
			m_dataChanged = false;
			AppMain.PartFeeding.Load();
			btnAdd.Enabled = true;
			btnDelete.Enabled = (m_currPartIndex == AppMain.PartFeeding.Parts.Count);
			btnApply.Enabled = false;
			btnRestore.Enabled = false;
			btnCalibrate.Enabled = true;
			LoadPart(m_currPartIndex);
		}

        private void tabPart_ActiveTabChanging(object sender, Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventArgs e)
        {
        	if (IsApplyRestoreNeeded())
            	e.Cancel = true;
        }

        /// <summary>
        /// Maps a tree node to a part index and tab key. The root "Parts" picks part 1 if any
        /// exist, else 0. A level-1 node's own name carries the part number and opens the General
        /// tab. Deeper nodes are named after a tab, and their parent carries the number.
        /// </summary>
        private void treeParts_AfterSelect(object sender, TreeViewEventArgs e)
        {
        	int newIndex;
        	var nodeName = e.Node.Name;
        	
        	if (nodeName == "Parts")
        	{
        		newIndex = AppMain.PartFeeding.Parts.Count > 0 ? 1 : 0;
        		nodeName = "General";
        	}
        	else
        	{
        		string tag;
        		if (e.Node.Level == 1)
        		{
	        		tag = nodeName;
	        		nodeName = "General";
        		}
        		else
        		{
        			tag = e.Node.Parent.Name;
        		}
        		
        		// The part number is everything after the first four characters of the name. A
        		// name whose characters from index 4 are "12" gives index 12.
        		newIndex = Int32.Parse(tag.Substring(4));
        	}

        	// The part is reloaded only when a real part is chosen and it differs from the current
        	// one; index 0 leaves the previous part loaded.
        	if (newIndex > 0 && m_currPartIndex != newIndex)
	        {
				m_currPartIndex = newIndex;
				LoadPart(newIndex);
	        }
	        
        	tabPart.SelectedTab = tabPart.Tabs[nodeName];
        	btnDelete.Enabled = (newIndex > 0 && newIndex == AppMain.PartFeeding.Parts.Count);
		}

        private void treeParts_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        	if (IsApplyRestoreNeeded())
            	e.Cancel = true;
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(5134), m_currPartIndex)) == DialogResult.No)
                return;
            
            Utils.SetCursor(Cursors.WaitCursor);
            AppMain.PartFeeding.Parts.Delete(m_currPartIndex);
            // Tree children are 0-based while part indexes start at 1, so part n is node n-1.
            treeParts.Nodes[0].Nodes.RemoveAt(m_currPartIndex - 1);
            AppMain.PartFeeding.Save();

            // With no parts left, the editing group is hidden, a "no part" label is shown and the
            // tree is rebuilt.
            if (AppMain.PartFeeding.Parts.Count == 0)
            {
                gboxGeneral.Visible = false;
                btnDelete.Enabled = false;
                btnCalibrate.Enabled = false;
                m_noPartLabel.Visible = true;

                InitTree();
            }

            m_partWasDeleted = true;
            Utils.SetCursor(Cursors.Default);
        }

        /// <summary>
        /// Shared change handler for the editors. It is ignored while m_loading is set, so filling
        /// the controls in LoadPart does not mark the form dirty.
        /// </summary>
        private void DataChanged(object sender, EventArgs e)
        {
            if (m_loading)
                return;

            btnApply.Enabled = true;
            btnRestore.Enabled = true;
            btnAdd.Enabled = false;
            btnDelete.Enabled = false;
            btnCalibrate.Enabled = false;
            m_dataChanged = true;
        }

        /// <summary>
        /// Teaches the pick height with the robot. The sequence is taken from the combo text, not
        /// the saved part. Its calibration must exist (CalIndex &gt; 0), be a robot-camera
        /// calibration and belong to the part's robot.
        /// </summary>
        private void btnTeachZ_Click(object sender, EventArgs e)
        {
            CCalib visObject;
            string strMsg = null;

            visObject = null;
            var part = AppMain.PartFeeding.Parts[m_currPartIndex];
            
            var seq = m_vision[cmbPartVisSeq.Text];
            if (seq == null)
                strMsg = string.Format(CCaptions.GetCaption(5643), cmbPartVisSeq.Text);
            else
            {
                if (seq.CalIndex > 0)
                    visObject = m_vision.get_Calibs(seq.CalIndex);

				if (visObject == null || !visObject.IsRobotCameraCal || visObject.RobotNumber != part.RobotNumber)
					strMsg = string.Format(CCaptions.GetCaption(5644), seq.Name);
			}
			
			if (strMsg != null)
			{
				Utils.MsgBox(strMsg, MessageBoxIcon.Warning);
				return;
			}
			
			strMsg = string.Format(CCaptions.GetCaption(5645), part.PartNumber, part.Name);

            var point = new CRobotPoint();
            // The taught point is bound to the calibration's robot and local frame; a true return
            // means a point was captured.
            if (AppMain.TeachPoint(visObject.RobotNumber, strMsg, CCaptions.GetCaption(5646), -1, -1, visObject.RobotLocal, true, point))
            {
                // The point is discarded when the robot's current local frame differs from the
                // calibration's frame.
                if (AppMain.Robots[visObject.RobotNumber].Local.CurrentLocal != visObject.RobotLocal)
                    Utils.MsgBox(CCaptions.GetCaption(5785), MessageBoxIcon.Hand);
                else
                {
                    // Z, V and W go straight onto the part without Apply; only Z is shown,
                    // formatted to three decimals.
                    part.PickZ = point.Z;
					part.PickV = point.V;
					part.PickW = point.W;

                	double z = part.PickZ;
                    txtPickZ.Text = z.ToString("0.000");
                }
            }
        }

        private void cmbCalType_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadCalProps(m_currPartIndex);
        }

        private void btnTestCal_Click(object sender, EventArgs e)
        {
            var part = AppMain.PartFeeding.Parts[m_currPartIndex];
            
            if (String.IsNullOrEmpty(part.VisCalSeqName))
            {
                Utils.MsgBox(CCaptions.GetCaption(5639), MessageBoxIcon.Hand);
                return;
            }
            else if (String.IsNullOrEmpty(part.VisCalObjName))
            {
                Utils.MsgBox(CCaptions.GetCaption(5640), MessageBoxIcon.Hand);
                return;
            }
            else if (part.CalibrationStatus == 0)
            {
                Utils.MsgBox(CCaptions.GetCaption(5731), MessageBoxIcon.Hand);
                return;
			}            

            new frmPartFeedingTestCal(AppMain, part).ShowDialog();
        }

        /// <summary>
        /// Brightness entry and the on/off buttons are usable only with the built-in backlight
        /// option.
        /// </summary>
        private void optAsyrilBacklight_CheckedChanged(object sender, EventArgs e)
        {
            bool enableControls = optAsyrilBacklight.Checked;

            lblBrightness.Enabled = enableControls;
            txtBacklightBrightness.Enabled = enableControls;
            btnBacklightOff.Enabled = enableControls;
            btnBacklightOn.Enabled = enableControls;
        }

        private void optCustomFrontLight_CheckedChanged(object sender, EventArgs e)
        {
            DataChanged(sender, null);
        }

        /// <summary>
        /// Draws the feeder outline with the chosen pick area shaded and labels A–D. Margins are
        /// scaled: 8 top and bottom, and 40 left with 24 right for orientation index 0, mirrored
        /// otherwise.
        /// </summary>
        private void picPickArea_Paint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;
            Brush textBrush;
            var textFont = new Font("MS Sans Serif", 10);
            textBrush = new SolidBrush(Color.Black);
			Rectangle srcRect = Rectangle.Empty;
            float halfHeight, halfWidth;
			int width, height;
			int xOff = 0, yOff = 0;
			Brush fillBrush = new SolidBrush(Color.LightGray);
			
			StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
			
			if (cmbFeederOrientation.SelectedIndex == 0)
			{
				xOff = Utils.ScaleX(40);
				yOff = Utils.ScaleX(8);
                width = picPickArea.ClientRectangle.Width - xOff - Utils.ScaleX(24);
                height = picPickArea.ClientRectangle.Height - (yOff << 1);
			}
			else
			{
				xOff = Utils.ScaleX(24);
				yOff = Utils.ScaleX(8);
                width = picPickArea.ClientRectangle.Width - xOff - Utils.ScaleX(40);
                height = picPickArea.ClientRectangle.Height - (yOff << 1);
			}
			
			var selectedArea = ((SListItem) cmbPickArea.SelectedItem).Value;
            // Area 0 fills the whole rectangle; 1 and 2 are the left and right 40%; 3 and 4 are
            // the top and bottom 40%. Example: width 200 and xOff 40 give area 2 as x =
            // round(0.6·200 + 40) = 160, width 80.
            switch (selectedArea)
            {
                case 0:
                    srcRect = new Rectangle(xOff, yOff, width, height);
                    break;
                case 1:
                    srcRect = new Rectangle(xOff, yOff, (int) Math.Round(width * 0.4, MidpointRounding.AwayFromZero), height);
                    break;
                case 2:
                    srcRect = new Rectangle((int) Math.Round(width * 0.6 + xOff, MidpointRounding.AwayFromZero), yOff,
                                            (int) Math.Round(width * 0.4, MidpointRounding.AwayFromZero), height);
                    break;
                case 3:
                    srcRect = new Rectangle(xOff, yOff, width, (int) Math.Round(height * 0.4, MidpointRounding.AwayFromZero));
                    break;
                case 4:
                    srcRect = new Rectangle(xOff, (int) Math.Round(height * 0.6 + yOff, MidpointRounding.AwayFromZero),
                                            width, (int) Math.Round(height * 0.4, MidpointRounding.AwayFromZero));
                    break;
            }
            
			g.FillRectangle(fillBrush, srcRect);
			
			// A and B sit at 20% and 80% across on the vertical middle; height/2 is integer
			// division.
			halfHeight = (height / 2) + yOff;
			g.DrawString("A", textFont, textBrush, (float) (width * 0.2 + xOff), halfHeight, format);
			g.DrawString("B", textFont, textBrush, (float) (width * 0.8 + xOff), halfHeight, format);
			
			// C and D sit at 20% and 80% down on the horizontal middle.
			halfHeight = height;
			halfWidth = width / 2 + xOff;
			g.DrawString("C", textFont, textBrush, halfWidth, 0.2f * halfHeight + yOff, format);
			g.DrawString("D", textFont, textBrush, halfWidth, 0.8f * halfHeight + yOff, format);
        }

        private void picPickArea_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Marks the form dirty and repaints so the shaded area follows the selection.
        /// </summary>
        private void cmbPickArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataChanged(sender, null);
            picPickArea.Invalidate();
        }

        /// <summary>
        /// Calibration type and property editing are enabled only while the edit checkbox is
        /// ticked.
        /// </summary>
        private void chkEditCal_CheckedChanged(object sender, EventArgs e)
        {
        	bool enabled = chkEditCal.Checked;
        	
			lblCalType.Enabled = enabled;
            cmbCalType.Enabled = enabled;
            lblCalParams.Enabled = enabled;
			pgCalProps.Enabled = enabled;
        }
    }

}

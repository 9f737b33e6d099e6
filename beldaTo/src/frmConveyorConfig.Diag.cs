/*
 * Keeps the conveyor setup form's controls in step with the selected conveyor and with the options
 * the user changes. The diagonal-line check handlers write the new flag straight into the conveyor
 * model. They then enable only the fields that apply and fill them from the model, or blank them.
 * Each one ends by reporting the change through DataChanged. Teach buttons start ExecWizard in a
 * calibration mode. Tree selection is blocked while IsApplyRestoreNeeded reports true; otherwise
 * it loads the chosen conveyor and opens the matching tab.
 */
using System;
using System.Windows.Forms;
using beldaNor;


namespace beldaTo
{
	internal partial class frmConveyorConfig : Form
	{
		/// <summary>
		/// The first X field stays usable whenever the conveyor is calibrated, because it holds the
		/// straight limit when there is no diagonal line. The second point and the Y fields only
		/// apply to a diagonal line. Unchecking shows UpstreamLimit in X1, or blank if
		/// uncalibrated, and clears the rest. Checking shows both diagonal points with three
		/// decimals.
		/// </summary>
		private void chkUpDiag_Click(object sender, EventArgs e)
		{
			CConveyor mCurrCnv = AppMain.ConveyorTracking.Conveyors[m_currCnvIndex];
			bool @checked = chkUpDiag.Checked;
			mCurrCnv.DiagonalUpstreamExists = @checked;
			chkUpDiag.Enabled = mCurrCnv.Calibrated;
			lblUpX1.Enabled = mCurrCnv.Calibrated;
			txtUpX1.Enabled = mCurrCnv.Calibrated;
			lblUpX2.Enabled = @checked;
			txtUpX2.Enabled = @checked;
			lblUpY1.Enabled = @checked;
			txtUpY1.Enabled = @checked;
			lblUpY2.Enabled = @checked;
			txtUpY2.Enabled = @checked;
			lblUpMM1.Enabled = mCurrCnv.Calibrated;
			lblUpMM2.Enabled = @checked;
			if (!@checked)
			{
				string text = (!mCurrCnv.Calibrated) ? "" : mCurrCnv.UpstreamLimit.ToString("0.000");
				txtUpX1.Text = text;
				txtUpX2.Text = "";
				txtUpY1.Text = "";
				txtUpY2.Text = "";
			}
			else
			{
				double upstreamLimit = mCurrCnv.Upstream1X;
				txtUpX1.Text = upstreamLimit.ToString("0.000");
				upstreamLimit = mCurrCnv.Upstream2X;
				txtUpX2.Text = upstreamLimit.ToString("0.000");
				upstreamLimit = mCurrCnv.Upstream1Y;
				txtUpY1.Text = upstreamLimit.ToString("0.000");
				upstreamLimit = mCurrCnv.Upstream2Y;
				txtUpY2.Text = upstreamLimit.ToString("0.000");
			}
			DataChanged(this, null);
		}

		/// <summary>
		/// Mirrors chkUpDiag_Click for the downstream line. It uses DownstreamLimit when the line
		/// is straight and the Downstream1/2 X and Y points when it is diagonal.
		/// </summary>
		private void chkDownDiag_Click(object sender, EventArgs e)
		{
			CConveyor mCurrCnv = AppMain.ConveyorTracking.Conveyors[m_currCnvIndex];
			bool @checked = chkDownDiag.Checked;
			mCurrCnv.DiagonalDownstreamExists = @checked;
			chkDownDiag.Enabled = mCurrCnv.Calibrated;
			lblDownX1.Enabled = mCurrCnv.Calibrated;
			txtDownX1.Enabled = mCurrCnv.Calibrated;
			lblDownX2.Enabled = @checked;
			txtDownX2.Enabled = @checked;
			lblDownY1.Enabled = @checked;
			txtDownY1.Enabled = @checked;
			lblDownY2.Enabled = @checked;
			txtDownY2.Enabled = @checked;
			lblDownMM1.Enabled = mCurrCnv.Calibrated;
			lblDownMM2.Enabled = @checked;
			if (!@checked)
			{
				string text = (!mCurrCnv.Calibrated) ? "" : mCurrCnv.DownstreamLimit.ToString("0.000");
				txtDownX1.Text = text;
				txtDownX2.Text = "";
				txtDownY1.Text = "";
				txtDownY2.Text = "";
			}
			else
			{
				double downstreamLimit = mCurrCnv.Downstream1X;
				txtDownX1.Text = downstreamLimit.ToString("0.000");
				downstreamLimit = mCurrCnv.Downstream2X;
				txtDownX2.Text = downstreamLimit.ToString("0.000");
				downstreamLimit = mCurrCnv.Downstream1Y;
				txtDownY1.Text = downstreamLimit.ToString("0.000");
				downstreamLimit = mCurrCnv.Downstream2Y;
				txtDownY2.Text = downstreamLimit.ToString("0.000");
			}
			DataChanged(this, null);
		}

		private void btnAdjustZ_Click(object sender, EventArgs e)
		{
			ExecWizard(EConveyorCalibModes.AdjustZ);
		}

		/// <summary>
		/// CheckedChanged fires for both radio buttons when the choice flips. Acting only on the
		/// one that became checked relabels the orientation controls once and reports a single
		/// change.
		/// </summary>
		private void optStraight_CheckedChanged(object sender, EventArgs e)
		{
			if (optStraight.Checked)
			{
				lblOrientation.Text = CCaptions.GetCaption(3450);
				optOrientLevel.Text = CCaptions.GetCaption(3451);
				optOrientTilted.Text = CCaptions.GetCaption(3452);
				DataChanged(sender, e);
			}
		}

		private void optCircular_CheckedChanged(object sender, EventArgs e)
		{
			if (optCircular.Checked)
			{
				lblOrientation.Text = CCaptions.GetCaption(3632);
				optOrientLevel.Text = CCaptions.GetCaption(3633);
				optOrientTilted.Text = CCaptions.GetCaption(3634);
				DataChanged(sender, e);
			}
		}

		private void btnCalResults_Click(object sender, EventArgs e)
		{
			frmConveyorCalResults frmConveyorCalResult = new frmConveyorCalResults()
			{
				AppMain = AppMain,
				Conveyor = AppMain.ConveyorTracking.Conveyors[m_currCnvIndex]
			};
			frmConveyorCalResult.ShowDialog();
		}

		/// <summary>
		/// Disabling the group box also disables every control inside it.
		/// </summary>
		private void chkEnableTrackAbort_CheckedChanged(object sender, EventArgs e)
		{
			gboxTrackAbortLine.Enabled = chkEnableTrackAbort.Checked;
			DataChanged(this, null);
		}

		/// <summary>
		/// Same pattern as the upstream and downstream handlers. The diagonal case also fills and
		/// enables the offset field. The straight case shows ParallelTrackAbortLine in X1.
		/// </summary>
		private void chkDiagTrackAbort_CheckedChanged(object sender, EventArgs e)
		{
			CConveyor mCurrCnv = AppMain.ConveyorTracking.Conveyors[m_currCnvIndex];
			bool @checked = chkDiagTrackAbort.Checked;
			mCurrCnv.DiagonalAbortLineExists = @checked;
			lblTrackAbortX1.Enabled = mCurrCnv.Calibrated;
			txtTrackAbortX1.Enabled = mCurrCnv.Calibrated;
			lblTrackAbortX2.Enabled = @checked;
			txtTrackAbortX2.Enabled = @checked;
			lblTrackAbortY1.Enabled = @checked;
			txtTrackAbortY1.Enabled = @checked;
			lblTrackAbortY2.Enabled = @checked;
			txtTrackAbortY2.Enabled = @checked;
			lblDiagTrackAbortOffset.Enabled = @checked;
			txtDiagTrackAbortOffset.Enabled = @checked;
			lblTrackMM1.Enabled = mCurrCnv.Calibrated;
			lblTrackMM2.Enabled = @checked;
			lblTrackOffsetMM.Enabled = @checked;
			if (!@checked)
			{
				string text = (!mCurrCnv.Calibrated) ? "" : mCurrCnv.ParallelTrackAbortLine.ToString("0.000");
				txtTrackAbortX1.Text = text;
				txtTrackAbortX2.Text = "";
				txtTrackAbortY1.Text = "";
				txtTrackAbortY2.Text = "";
				txtDiagTrackAbortOffset.Text = "";
			}
			else
			{
				double trackAbortLineX = mCurrCnv.TrackAbortLineX1;
				txtTrackAbortX1.Text = trackAbortLineX.ToString("0.000");
				trackAbortLineX = mCurrCnv.TrackAbortLineX2;
				txtTrackAbortX2.Text = trackAbortLineX.ToString("0.000");
				trackAbortLineX = mCurrCnv.TrackAbortLineY1;
				txtTrackAbortY1.Text = trackAbortLineX.ToString("0.000");
				trackAbortLineX = mCurrCnv.TrackAbortLineY2;
				txtTrackAbortY2.Text = trackAbortLineX.ToString("0.000");
				trackAbortLineX = mCurrCnv.DiagonalTrackAbortOffset;
				txtDiagTrackAbortOffset.Text = trackAbortLineX.ToString("0.000");
			}
			DataChanged(this, null);
		}

		private void btnTeachTrackAbort_Click(object sender, EventArgs e)
		{
			// The wizard mode follows the conveyor's current DiagonalAbortLineExists flag, which
			// the diagonal check box sets.
			EConveyorCalibModes eConveyorCalibMode = (!m_currCnv.DiagonalAbortLineExists) ? EConveyorCalibModes.TrackAbortLine : EConveyorCalibModes.DiagTrackAbortLine;
			ExecWizard(eConveyorCalibMode);
		}

		private void btnTeachScaraUOffset_Click(object sender, EventArgs e)
		{
			ExecWizard(EConveyorCalibModes.ScaraOrientation);
		}

		private void btnTeach6AxisOffsets_Click(object sender, EventArgs e)
		{
			ExecWizard(EConveyorCalibModes.SixAxisOrientation);
		}

		private void chkScaraEnableOffsets_CheckedChanged(object sender, EventArgs e)
		{
			bool @checked = chkScaraEnableOffsets.Checked;
			txtScaraUOffset.Enabled = @checked;
			lblScaraUOfset.Enabled = @checked;
			lblScaraUDeg.Enabled = @checked;
			btnTeachScaraUOffset.Enabled = @checked;
			// When offsets are turned on, the field shows the conveyor's stored
			// OrientationOffsetU. When they are turned off, the field is blanked.
			string text = (!@checked) ? "" : m_currCnv.OrientationOffsetU.ToString("0.000");
			txtScaraUOffset.Text = text;
			DataChanged(this, null);
		}

		private void chkEnableUVWOffsets_CheckedChanged(object sender, EventArgs e)
		{
			bool @checked = chkEnableUVWOffsets.Checked;
			lbl6AxisUOffset.Enabled = @checked;
			lbl6AxisVOffset.Enabled = @checked;
			lbl6AxisWOffset.Enabled = @checked;
			lbl6AxisUDeg.Enabled = @checked;
			lbl6AxisVDeg.Enabled = @checked;
			lbl6AxisWDeg.Enabled = @checked;
			txt6AxisUOffset.Enabled = @checked;
			txt6AxisVOffset.Enabled = @checked;
			txt6AxisWOffset.Enabled = @checked;
			btnTeach6AxisOffsets.Enabled = @checked;
			// Each of U, V and W is filled from its own OrientationOffset property only while the
			// box is checked.
			string text = (!@checked) ? "" : m_currCnv.OrientationOffsetU.ToString("0.000");
			txt6AxisUOffset.Text = text;
			text = ((!@checked) ? "" : m_currCnv.OrientationOffsetV.ToString("0.000"));
			txt6AxisVOffset.Text = text;
			text = ((!@checked) ? "" : m_currCnv.OrientationOffsetW.ToString("0.000"));
			txt6AxisWOffset.Text = text;
			DataChanged(this, null);
		}

		private void treeConveyors_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// Cancelling keeps the current node selected, so AfterSelect does not run and the
			// loaded conveyor stays as it is.
			if (IsApplyRestoreNeeded())
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// A conveyor node shows that conveyor's General tab, and a subnode shows the tab its key
		/// names. Selecting the root node changes nothing.
		/// </summary>
		private void treeConveyors_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// A subnode stands for its parent conveyor. A node at any other level (the root or
			// anything deeper) fails the level 1 check and is ignored.
			TreeNode cnvNode = (e.Node.Level == 2) ? e.Node.Parent : e.Node;
			if (cnvNode.Level != 1)
			{
				return;
			}
			// Node indexes start at 0 and conveyor indexes here start at 1, so the first conveyor
			// node (Index 0) loads conveyor 1.
			m_currCnvIndex = cnvNode.Index + 1;
			LoadConveyor(m_currCnvIndex);
			// For a subnode, its Name is used as the tab key, so node names must match tab keys.
			tabConveyors.SelectedTab = tabConveyors.Tabs[(e.Node.Level == 2) ? e.Node.Name : "General"];
		}

		private void txtCoordPos_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
				// Ctrl+C and Ctrl+V control characters pass through unchanged and do not set
				// m_userChangedCoords.
				case '\u0003':
				case '\u0016':
					{
						break;
					}
				// Backspace and Ctrl+X edit the text, so they count as a user change.
				case '\b':
				case '\u0018':
					{
						m_userChangedCoords = true;
						break;
					}
				default:
					{
						// Only digits and '.' are accepted. Setting KeyChar to '\0' drops any
						// other key, including a minus sign.
						if (!char.IsDigit(e.KeyChar) && !(e.KeyChar.ToString() == "."))
						{
							e.KeyChar = '\0';
						}
						else
						{
							m_userChangedCoords = true;
						}
						break;
					}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally block makes sure base.Dispose(true) still runs if DisposeComponents
				// throws.
				try
				{
					DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}

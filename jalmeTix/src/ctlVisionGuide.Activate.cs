/*
 * Implements the activation, closing and clipboard hooks of a vision-guide control. Activate makes
 * picVision the primary display and resynchronises the current sequence and camera from the
 * sequence combo. Copy and Cut store a copy of the current object in m_copyObject, which
 * GetClipboardStatus and DeleteSequence then use to report whether pasting is possible.
 * CleanUpForClosing unhooks events and releases display state.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win.UltraWinStatusBar;

using beldaNor;
using ProcessClient;


namespace jalmeTix
{
	public partial class ctlVisionGuide: ctlVisionGuideBase
	{
		public override void Activate()
		{
			// This runs before any refresh or drawing below, so those steps use this control's
			// picture box as the primary display.
			Vision.VideoDisplays.Primary = picVision;
			if (RefreshOnActivate) 
			{
				// this should only happen the first time
				RefreshGUI();
				// The flag is cleared so that later activations take the branch that syncs the
				// sequence from the combo instead.
				RefreshOnActivate = false;
			}
			else if (cmbSeq.Items.Count > 0)
			{
				// when we activate, the selected sequence should be the current sequence
				Vision.CurrentSequence = GetSelectedSequence();
				// The camera follows the selected sequence.
				Vision.CurrentCamera = Vision.CurrentSequence.Camera;
			}
			// Overlay graphics stay off while calibration points are being taught.
			picVision.GraphicsEnabled = !Vision.TeachingCalPoints;
			VideoEnabled = true;

			if (!Vision.RCIF.RunMode || !MdiMode)
			{
				// Because this test also requires run mode to be off, design graphics are drawn
				// only when not running, not teaching calibration points and not showing a model.
				if (!m_showingModel && !Vision.TeachingCalPoints && Vision.RCIF.RunMode == false && !m_showingModel && !Vision.TeachingCalPoints && Vision.CurrentSequence != null)
				{
					Vision.CurrentSequence.DrawDesign();
					if (Vision.CurrentSequence.CurrentObject != null)
					{
						// Combo indices start at 0 while mouse object numbers start at 1, so index
						// 0 activates object 1; object 0 means none.
						picVision.Mouse.ActivateObject(cmbObj.SelectedIndex+1);
						// The teach and run buttons stay disabled in offline mode.
						btnTeach.Enabled = Vision.CurrentSequence.CurrentObject.Teachable && !Vision.OffLineMode;
						btnRunObject.Enabled = Vision.CurrentSequence.CurrentObject.Runable && !Vision.OffLineMode;
						UpdateHistoButton();
						UpdateStatsButton();
					}
				}

			}
		}

		public override void BeginResize()
		{

		}

		public override void CleanUpForClosing(bool cancel)
		{
			// These handlers are detached so the vision object and parent form no longer call into
			// this closing control.
			Vision.VideoSizeChanged -= new CVision.VideoSizeChangedEventHandler(this.VideoSizeChanged);
			Vision.NewResults -= new CVision.NewResultsEventHandler(NewResults);
			picVision.Mouse.PropsChanged -= new CVGMouse.PropsChangedEventHandler(PropsChangedByMouse);
			this.ParentForm.Resize -= new System.EventHandler(this.ParentForm_Resize);

			Vision.ShowOnlyCurrentObject = false;

			if (m_copyObject != null)
			{
				((object)m_copyObject as IDisposable)?.Dispose();
				m_copyObject = null;
			}
			if (m_showingModel)
			{
				ShowModel(false, cancel);
			}
			if (Vision.CurrentSequence != null && Vision.CurrentSequence.CurrentObject != null)
			{
				Vision.CurrentSequence.CurrentObject.CloseTeachWindow();
			}
			if (Vision.TeachingCalPoints)
			{
				ShowCalTeachPoints(false);
			}
			picVision.Mouse.ActiveObject = 0;
			picVision.HideSizeHandles();
			picVision.Mouse.StatusBar = null;
			picVision.VideoEnabled = false;
			// The display is removed only after its video has been disabled.
			Vision.VideoDisplays.Remove(picVision.ID);
		}

		public override void CleanUpForClosing()
		{
			CleanUpForClosing(true);
		}

		public override void Copy()
		{
			// set the member m_copyObject to a copy of the seleceted object
			if (!Vision.ShowingModel && Vision.CurrentSequence != null && Vision.CurrentSequence.CurrentObject != null)
			{
				// Passing it by ref lets CreateCopyObject replace any copy that is already held.
				Vision.CurrentSequence.CreateCopyObject(Vision.CurrentSequence.CurrentObject, ref m_copyObject);
				raise_ClipboardChanged(this, new ClipboardChangedEventArgs(true, true));
			}
		}

		public override void Cut()
		{
			// set the member m_copyObject to a copy of the selected object and then delete the object
			if (!Vision.ShowingModel && Vision.CurrentSequence != null && Vision.CurrentSequence.CurrentObject != null)
			{
				Vision.CurrentSequence.CreateCopyObject(Vision.CurrentSequence.CurrentObject, ref m_copyObject);
				DeleteObject(false);
				// The first flag reports whether an object is still active after the deletion.
				raise_ClipboardChanged(this, new ClipboardChangedEventArgs(picVision.Mouse.ActiveObject > 0, true));
			}

		}

		public override void Deactivate()
		{
			if (!m_showingModel && MdiMode)
			{
				picVision.Mouse.ActiveObject = 0;
				picVision.HideSizeHandles();
			}
		}

		public override void DeleteCalib(string calib)
		{
			frmDeleteCalib deleteCalibForm = null;

			deleteCalibForm = new frmDeleteCalib(Vision);
			deleteCalibForm.CalibToDelete = calib;
			if (deleteCalibForm.ShowDialog() == DialogResult.OK)
			{
				// The calibration that gets deleted is the one selected in the dialog list, which
				// may differ from the name passed in.
				Vision.DeleteCalib(deleteCalibForm.lstCals.SelectedItem.ToString());
				LoadCalList();
				RefreshSeqProps();
			}
		}

		public override void DeleteSequence(string sequence)
		{
			frmDeleteSequence deleteSequenceForm = null;

			deleteSequenceForm = new frmDeleteSequence(Vision);
			deleteSequenceForm.SequenceToDelete = sequence;
			if (deleteSequenceForm.ShowDialog() == DialogResult.OK)
			{
				picVision.Mouse.DeactivateObject();
				Vision.DeleteSequence(deleteSequenceForm.lstSeqs.SelectedItem.ToString());
				LoadSequenceList();
				if (Vision.Sequences.Count == 0)
				{
					VideoEnabled = false;
				}
				if (cmbCal.Items.Count > 0)
				{
					cmbCal_SelectedIndexChanged(this, null);
				}
				// Copy and cut are reported as unavailable; paste is available only while a
				// sequence is current and a copy is held.
				raise_ClipboardChanged(this, new ClipboardChangedEventArgs(false, Vision.CurrentSequence != null && m_copyObject != null));
			}
		}

		public override void EndResize()
		{
		}

		public override void GetClipboardStatus(ref bool canCopyCut, ref bool canPaste)
		{
			canCopyCut = picVision.Mouse.ActiveObject > 0;
            canPaste = Vision.CurrentSequence != null && m_copyObject != null;
		}
	}
}

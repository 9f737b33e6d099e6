/*
 * Handles the vision editor's toolbar clicks, control load, step selection in the object combo
 * box, and the Run Object and Teach buttons. The toolbar handler first cancels any pending
 * new-object placement and closes the current object's teach window. It then dispatches on the
 * tool key: display toggles, drawing modes, histogram, statistics and exit run directly, while
 * file, create, delete and set-default commands are refused when the project is read-only. Every
 * handler works through the shared Vision state, mainly Vision.CurrentSequence and its
 * CurrentObject, and through picVision for drawing and mouse modes. Run and Teach both restore or
 * re-grab the sequence snapshot before acting on the current object, and they put the buttons and
 * cursor back in finally blocks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using jalmeTix;
using AxPropGrid70;
using PropGrid70;


namespace jalmeTix
{
	public partial class ctlVisionGuide : ctlVisionGuideBase
	{
		/// <summary>
		/// Every branch matches e.Tool.Key by exact, case-sensitive comparison, and a key that
		/// matches nothing falls into the final else, where only the read-only check runs.
		/// </summary>
		private void tbarMgrVision_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			CCamera cam = null;
			Infragistics.Win.UltraWinToolbars.StateButtonTool tool = null;
			int step;
			beldaNor.CMyProperty prop = null;
			int tabNumber;
			byte back;
			byte show;
			string msg = null;

			// The camera is looked up once for the capability checks further down; a null camera
			// passes those checks, so the object is still created.
			cam = Vision.CurrentProject.get_Cameras(Vision.CurrentCamera);

			// A click on any tool while a new object is waiting to be placed only cancels the
			// placement and resets the cursor; the clicked tool's own action is skipped.
			if (m_newObjectType != EObjectTypes.None)
			{
				SetCursor("");
				m_newObjectType = EObjectTypes.None;
				return;
			}

			// Reached on every click that is not cancelling a placement, including plain display
			// toggles.
			if (Vision.CurrentSequence != null && Vision.CurrentSequence.CurrentObject != null)
			{
                Vision.CurrentSequence.CurrentObject.CloseTeachWindow();
            }

			if (string.Compare(e.Tool.Key, "ShowCurrObject") == 0)
			{
				// The cast throws if this key is ever bound to a tool that is not a
				// StateButtonTool; the same holds for the other toggle branches.
				tool = (Infragistics.Win.UltraWinToolbars.StateButtonTool)e.Tool;
				Vision.ShowOnlyCurrentObject = tool.Checked;
				picVision.NewVideoReady = true;
			}
			else if (string.Compare(e.Tool.Key, "Freeze") == 0)
			{
				tool = (Infragistics.Win.UltraWinToolbars.StateButtonTool)e.Tool;
				Vision.VideoFrozen = tool.Checked;
				if (!tool.Checked)
				{
					if (Vision.CurrentSequence != null && Vision.CurrentSequence.ImageSource == CVisionSequence.EImageSource.Camera)
					{
						// Inside this branch tool.Checked is false, so show is always 1 and
						// ShowLive becomes true; with a file image source, ShowLive is left as it
						// was.
						show = (tool.Checked == true ? (byte)0 : (byte)1);
						picVision.ShowLive = (show == 1); // only show live for camera-based image sources
					}
				}
				else
				{
					picVision.ShowLive = false;
				}
			}
			else if (string.Compare(e.Tool.Key, "Color") == 0)
			{
				tool = (Infragistics.Win.UltraWinToolbars.StateButtonTool)e.Tool;
				if (!tool.Checked)
				{
					if (Vision.CurrentSequence != null)
					{
						// Here tool.Checked is false, so show is 1 and ShowColor becomes true;
						// with no current sequence, ShowColor keeps its old value.
						show = (tool.Checked == true ? (byte)0 : (byte)1);
						Vision.ShowColor = (show == 1);

						// Only file-sourced sequences take a new snapshot after the color setting
						// changes.
						if (Vision.CurrentSequence.ImageSource == CVisionSequence.EImageSource.File)
						{
							Vision.CurrentSequence.Snapshot();
						}
					}
				}
				else
				{
					Vision.ShowColor = false;
				}
				picVision.NewVideoReady = true;
			}
			else if (string.Compare(e.Tool.Key, "ForceLabelsOff") == 0)
			{
				tool = (Infragistics.Win.UltraWinToolbars.StateButtonTool)e.Tool;
				Vision.ForceLabelsOff = tool.Checked;
				picVision.PaintImage();
			}
			else if (string.Compare(e.Tool.Key, "ForceGraphicsOn") == 0)
			{
				tool = (Infragistics.Win.UltraWinToolbars.StateButtonTool)e.Tool;
				Vision.ForceGraphicsOn = tool.Checked;
				picVision.PaintImage();
			}
			else if (string.Compare(e.Tool.Key, "Histogram") == 0)
			{
				// Pending edits in the object grid are committed first; on OK the grid is rebuilt
				// for the current step so values changed in the dialog show up. CurrentSequence
				// and CurrentObject must be non-null here.
				dgObjProps.ValidateEdit();
				if (Vision.ShowHistogram(Vision.CurrentSequence.CurrentObject, this.Parent) == System.Windows.Forms.DialogResult.OK)
				{
					InitObjProps(Vision.CurrentSequence.CurrentObject.StepNumber);
					UpdateObjectResults();
				}
			}
			else if (string.Compare(e.Tool.Key, "Statistics") == 0)
			{
				Vision.VStatsShow(Vision.CurrentSequence.Name, 0);
			}
			else if (string.Compare(e.Tool.Key, "Brush") == 0)
			{
				// The Brush, Rectangle, Ellipse, Erase and Pointer buttons form one exclusive
				// group: a click that checks a tool unchecks the others and sets the mouse edit
				// mode, while a click that unchecks it does nothing.
				if (IsToolbarItemChecked("Brush"))
				{
					// When the project is read-only, Brush is unchecked again and Pointer is
					// re-checked, so no drawing mode is entered.
					if (Vision.CheckReadOnly())
					{
						SetStateButton("Brush", false);
						SetStateButton("Rectangle", false);
						SetStateButton("Ellipse", false);
						SetStateButton("Erase", false);
						SetStateButton("Pointer", true);
					}

					else
					{
						// Brush and Erase show the brush selection; the shape and pointer modes
						// hide it.
						ShowBrushes(true);
						SetStateButton("Rectangle", false);
						SetStateButton("Ellipse", false);
						SetStateButton("Erase", false);
						SetStateButton("Pointer", false);
						picVision.Mouse.ModelEditMode = CVGMouse.EModelEditMode.DrawWithBrush;
					}
				}
			}
			else if (string.Compare(e.Tool.Key, "Rectangle") == 0)
			{
				if (IsToolbarItemChecked("Rectangle"))
				{
					// In read-only mode this branch unchecks every button of the group, Pointer
					// included, and leaves the edit mode unchanged.
					if (Vision.CheckReadOnly())
					{
						SetStateButton("Brush", false);
						SetStateButton("Rectangle", false);
						SetStateButton("Ellipse", false);
						SetStateButton("Erase", false);
						SetStateButton("Pointer", false);
					}
					else
					{
						ShowBrushes(false);
						SetStateButton("Brush", false);
						SetStateButton("Ellipse", false);
						SetStateButton("Erase", false);
						SetStateButton("Pointer", false);
						picVision.Mouse.ModelEditMode = CVGMouse.EModelEditMode.DrawRectangle;
					}
				}
			}
			else if (string.Compare(e.Tool.Key, "Ellipse") == 0)
			{
				if (IsToolbarItemChecked("Ellipse"))
				{
					if (Vision.CheckReadOnly())
					{
						SetStateButton("Brush", false);
						SetStateButton("Rectangle", false);
						SetStateButton("Ellipse", false);
						SetStateButton("Erase", false);
						SetStateButton("Pointer", false);
					}
					else
					{
						ShowBrushes(false);
						SetStateButton("Brush", false);
						SetStateButton("Rectangle", false);
						SetStateButton("Erase", false);
						SetStateButton("Pointer", false);
						picVision.Mouse.ModelEditMode = CVGMouse.EModelEditMode.DrawEllipse;
					}
				}
			}
			else if (string.Compare(e.Tool.Key, "Erase") == 0)
			{
				if (IsToolbarItemChecked("Erase"))
				{
					if (Vision.CheckReadOnly())
					{
						SetStateButton("Brush", false);
						SetStateButton("Rectangle", false);
						SetStateButton("Ellipse", false);
						SetStateButton("Erase", false);
						SetStateButton("Pointer", true);
					}

					else
					{
						ShowBrushes(true);
						SetStateButton("Brush", false);
						SetStateButton("Rectangle", false);
						SetStateButton("Ellipse", false);
						SetStateButton("Pointer", false);
						picVision.Mouse.ModelEditMode = CVGMouse.EModelEditMode.Erase;
					}
				}
			}
			else if (string.Compare(e.Tool.Key, "Pointer") == 0)
			{
				// Pointer is not read-only checked, since it sets the Position mode rather than a
				// drawing mode.
				if (IsToolbarItemChecked("Pointer"))
				{
					ShowBrushes(false);
					SetStateButton("Brush", false);
					SetStateButton("Rectangle", false);
					SetStateButton("Ellipse", false);
					SetStateButton("Erase", false);
					picVision.Mouse.ModelEditMode = CVGMouse.EModelEditMode.Position;
				}
			}
			else if (string.Compare(e.Tool.Key, "mnuFileExit") == 0)
			{
				// Exit comes before the read-only check below, so it works on read-only projects
				// too.
				raise_UserClose(this, new UserCloseEventArgs(DialogResult.OK));
			}
			else
			{
				// Every command below changes the project, so on a read-only project the click is
				// dropped silently.
				if (Vision.CheckReadOnly()) { return; }

				if (string.Compare(e.Tool.Key, "mnuFileSave") == 0)
				{
					// SaveChanges runs only when Vision.Save reports success.
					if (Vision.Save())
					{
						SaveChanges();
					}
				}
				else if (string.Compare(e.Tool.Key, "mnuFileRestore") == 0)
				{
					// The confirmation caption is formatted with the project name plus ".vis";
					// answering No leaves everything untouched.
					msg = string.Format(beldaNor.CCaptions.GetCaption(427), Vision.CurrentProject.ProjectName + ".vis");
					if (beldaNor.Utils.AskYesNo(msg) == System.Windows.Forms.DialogResult.No) { return; }
					// Steps run in this order: ShowModel, project load, the network camera files
					// update, then Reset of this control.
					ShowModel(false, true);
					Vision.Load();
					Vision.UpdateNetworkCameraFiles(0, true, false);
					Reset();
				}
				else if (string.Compare(e.Tool.Key, "NewCal") == 0)
				{
					NewCalib();
				}
				else if (string.Compare(e.Tool.Key, "NewSequence") == 0)
				{
					NewSequence();
				}
				else if (string.Compare(e.Tool.Key, "DeleteSequence") == 0)
				{
					DeleteSequence(null);
				}
				else if (string.Compare(e.Tool.Key, "DeleteCal") == 0)
				{
					DeleteCalib(null);
				}
				else if (string.Compare(e.Tool.Key, "NewBlob") == 0)
				{
					// Each New key calls StartNewObject with the object type and a cursor file
					// name; the placement then stays pending until used or cancelled by the next
					// toolbar click.
					StartNewObject(EObjectTypes.V_BLOB, "blob.cur");
				}
				else if (string.Compare(e.Tool.Key, "NewCodeReader") == 0)
				{
					// Code reader and OCR are gated by camera feature flags, the finder and
					// inspector types by SupportedVersions RC70 or RC71; an unsupported camera
					// gets caption 3379 and no object.
					if (cam != null && !cam.SupportsCodeReader)
					{
						beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3379), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						StartNewObject(EObjectTypes.V_CODE, "code.cur");
					}
				}
				else if (string.Compare(e.Tool.Key, "NewCorrelation") == 0)
				{
					StartNewObject(EObjectTypes.V_CORR, "corr.cur");
				}
				else if (string.Compare(e.Tool.Key, "NewEdge") == 0)
				{
					StartNewObject(EObjectTypes.V_EDGE, "edge.cur");
				}
				else if (string.Compare(e.Tool.Key, "NewGeometric") == 0)
				{
					StartNewObject(EObjectTypes.V_GEO, "geo.cur");
				}
				else if (string.Compare(e.Tool.Key, "NewPolar") == 0)
				{
					StartNewObject(EObjectTypes.V_POLAR, "polar.cur");
				}
				else if (string.Compare(e.Tool.Key, "NewImageOp") == 0)
				{
					StartNewObject(EObjectTypes.V_IMAGEOP, "imageop.cur");
				}
				else if (string.Compare(e.Tool.Key, "NewPoint") == 0)
				{
					StartNewObject(EObjectTypes.V_POINT, "point.cur");
				}
				else if (string.Compare(e.Tool.Key, "NewLine") == 0)
				{
					StartNewObject(EObjectTypes.V_LINE, "line.cur");
				}
				else if (string.Compare(e.Tool.Key, "NewFrame") == 0)
				{
					StartNewObject(EObjectTypes.V_FRAME, "frame.cur");
				}
				else if (string.Compare(e.Tool.Key, "NewOCR") == 0)
				{
					if (cam != null && !cam.SupportsOCR)
					{
						beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3379), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						StartNewObject(EObjectTypes.V_OCR, "ocr.cur");
					}
				}
				else if (string.Compare(e.Tool.Key, "NewColorMatch") == 0)
				{
					if (cam != null && !cam.SupportedVersions.RC70)
					{
						beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3379), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						// Color match reuses the correlation cursor file.
						StartNewObject(EObjectTypes.V_COLORMATCH, "corr.cur");
					}
				}
				else if (string.Compare(e.Tool.Key, "NewLineFinder") == 0)
				{
					if (cam != null && !cam.SupportedVersions.RC70)
					{
						beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3379), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						StartNewObject(EObjectTypes.V_LINEFINDER, "lfinder.cur");
					}
				}
				else if (string.Compare(e.Tool.Key, "NewLineInspector") == 0)
				{
					if (cam != null && !cam.SupportedVersions.RC71)
					{
						beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3379), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						StartNewObject(EObjectTypes.V_LINEINSPECTOR, "linspect.cur");
					}
				}
				else if (string.Compare(e.Tool.Key, "NewArcFinder") == 0)
				{
					if (cam != null && !cam.SupportedVersions.RC70)
					{
						beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3379), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						StartNewObject(EObjectTypes.V_ARCFINDER, "afinder.cur");
					}
				}
				else if (string.Compare(e.Tool.Key, "NewArcInspector") == 0)
				{
					if (cam != null && !cam.SupportedVersions.RC71)
					{
						beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3379), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						StartNewObject(EObjectTypes.V_ARCINSPECTOR, "ainspect.cur");
					}
				}
				else if (string.Compare(e.Tool.Key, "NewDefectFinder") == 0)
				{
					if (cam != null && !cam.SupportedVersions.RC70)
					{
						beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3379), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						StartNewObject(EObjectTypes.V_DEFECTFINDER, "dfinder.cur");
					}
				}
				else if (string.Compare(e.Tool.Key, "DeleteObject") == 0)
				{
					DeleteObject(true);
				}
				else if (string.Compare(e.Tool.Key, "EraseAll") == 0)
				{
					// Only an explicit Yes erases all don't-care regions.
					DialogResult ret = beldaNor.Utils.AskYesNo(beldaNor.CCaptions.GetCaption(3153));
					if (ret == DialogResult.Yes) { picVision.Mouse.EraseAllDontCares(); }
				}
				else if (string.Compare(e.Tool.Key, "mnuItemSetDefault") == 0)
				{
					// The active tab picks the grid: 0 sequence, 1 object, 2 calibration; that
					// grid's current row indexes the matching property list.
					tabNumber = tabVision.ActiveTab.Index;
					if (tabNumber == 0)
					{
						step = dgSeqProps.Row;
						if (m_seqProps[step].HasDefaultValue)
						{
							dgSeqProps.set_UserValue(step, m_seqProps[step].DefaultValue.ToString());
						}
					}
					else if (tabNumber == 1)
					{
						step = dgObjProps.Row;
						prop = m_objProps[step];
						if (prop.HasDefaultValue)
						{
							// Color defaults go through SetObjDefaultColor instead of a string,
							// and choice properties write the choice name, so the grid shows a
							// name rather than the raw value.
							if (prop.DefaultValue.GetType() == typeof(Color))
							{
								SetObjDefaultColor(step);
							}
							else if (prop.HasChoices)
							{
								dgObjProps.set_UserValue(step, prop.GetChoiceName(prop.DefaultValue));
							}
							else
							{
								dgObjProps.set_UserValue(step, prop.DefaultValue.ToString());
							}
						}
					}
					else if (tabNumber == 2)
					{
						step = dgCalProps.Row;
						if (m_calProps[step].HasDefaultValue)
						{
							dgCalProps.set_UserValue(step, m_calProps[step].DefaultValue.ToString());
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets full edit mode, builds the steps grid, clears any pending new object, and stores
		/// the jog buttons' positions scaled by beldaNor.Utils.ScalePoint.
		/// </summary>
		private void ctlVisionGuide_Load(object sender, EventArgs e)
        {
            System.Drawing.Point loc;

            m_mode = EModes.FullEdit;
			InitStepsGrid();
			m_newObjectType = EObjectTypes.None;

			loc = beldaNor.Utils.ScalePoint(btnJogUp.Left, btnJogUp.Top);
			m_jogUpLocation = loc;
			loc = beldaNor.Utils.ScalePoint(btnJogDown.Left, btnJogDown.Top);
			m_jogDownLocation = loc;
			loc = beldaNor.Utils.ScalePoint(btnJogLeft.Left, btnJogLeft.Top);
			m_jogLeftLocation = loc;
			loc = beldaNor.Utils.ScalePoint(btnJogRight.Left, btnJogRight.Top);
			m_jogRightLocation = loc;

			// Index n of the array holds text box n+1, so txtJogDist1 is at 0.
			m_txtJogDist = new TextBox[6];		// because UI test scripts do not like arrays of controls
			m_txtJogDist[0] = txtJogDist1;
			m_txtJogDist[1] = txtJogDist2;
			m_txtJogDist[2] = txtJogDist3;
			m_txtJogDist[3] = txtJogDist4;
			m_txtJogDist[4] = txtJogDist5;
			m_txtJogDist[5] = txtJogDist6;
			// With 1-based use, index 0 is not used and indexes 1 to 8 are.
			m_jogDists = new float[9];	// 1-based instead of 0-based
			Array.Clear(m_jogDists, 0, 9);
		}

		/// <summary>
		/// Makes the selected step the sequence's current object and refreshes the property grid,
		/// buttons, results and image to match it.
		/// </summary>
		private void cmbObj_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool ignore = true;
			int step;
			CVisionObject obj = null;

			// Combo items map to steps from 1, so index 0 is step 1; no selection (-1) gives 0 and
			// is rejected below.
			step = cmbObj.SelectedIndex + 1;

			// Don't proceed if there a no steps, or they're explicitly setting the values in code
            if (step < 1 || (bool)cmbObj.Tag == ignore) { return; }

			if (Vision.CurrentSequence.CurrentObject != null)
			{
				Vision.CurrentSequence.CurrentObject.CloseTeachWindow();
			}

			// The sequence indexer takes the 1-based step number.
			Vision.CurrentSequence.CurrentObject = Vision.CurrentSequence[step];
			
			obj = Vision.CurrentSequence.CurrentObject;

			InitObjProps(step);
			
			// Run and Teach follow the object's Runable and Teachable flags only when not offline
			// and either not in run mode or not in MDI mode; otherwise both are disabled.
			if ((!Vision.RCIF.RunMode || !MdiMode) && !Vision.OffLineMode)
			{
				btnRunObject.Enabled = Vision.CurrentSequence.CurrentObject.Runable;
				btnTeach.Enabled = Vision.CurrentSequence.CurrentObject.Teachable;
			}
			else
			{
				btnRunObject.Enabled = false;
				btnTeach.Enabled = false;
			}

			UpdateObjResultsTitle(step);
			UpdateObjectResults();

			// Activation is skipped during initialization, while stepping a cycle, during a
			// reload, or when the step is already active.
			if (!m_initializing)
			{
				// Make the object active so it will display correct size handles.
				if (!Vision.RCIF.RunMode || !MdiMode)
				{
					if (!m_stepInCycle && !Vision.Reloading)
					{
						if (picVision.Mouse.ActiveObject != step)
						{
							// Holding Shift on an object in Run mode leaves the current activation
							// as it is.
							if (System.Windows.Forms.Control.ModifierKeys != Keys.Shift || obj.Mode != jalmeTix.CVisionObject.EMode.Run)
							{
								picVision.Mouse.ActivateObject(step);
							}
						}
					}
				}
			}
			UpdateHistoButton();
			UpdateStatsButton();
			
			// If the user changed the current object while in Edit mode (not Run), then the image
			// mode should be changed to live, unless of course the live/frozen button has been
			// toggled to frozen.
			if (!Vision.RCIF.RunMode && !m_showingModel && !IsToolbarItemChecked("Freeze"))
			{
				Vision.ShowGrayscale = false;
				if (Vision.CurrentSequence != null)
				{
					if (Vision.CurrentSequence.ImageSource == CVisionSequence.EImageSource.Camera)
					{
						picVision.ShowLive = true;
					}
					else
					{
						Vision.CurrentSequence.Snapshot();
						picVision.NewVideoReady = true;
					}
				}
			}
		}

		/// <summary>
		/// Runs only the current object on the sequence image, with the UI held busy until it
		/// finishes.
		/// </summary>
		private void btnRunObject_Click(object sender, EventArgs e)
		{
			CVisionObject obj = null;
			CVisionSequence seq = null;
			int step;
			int ret = 0;
			byte en;
			bool MDICursor = false;


			obj = Vision.CurrentSequence.CurrentObject;
			seq = Vision.CurrentSequence;
			
			// Any nonzero result from CheckReadyToRun ends the click before the UI is touched.
			if (seq.CheckReadyToRun(obj.StepNumber, true) != 0) { return; }

            //  trigger geometric object to reload edge pixels
            if (obj.ObjectType == EObjectTypes.V_GEO && ((CGeometric)obj).NeedReloadEdgePixels)
            {
                ((CGeometric)obj).GetEdgePixels();
            }

			try
			{
				beldaNor.Utils.SetCursor(Cursors.WaitCursor);
				btnRunObject.Enabled = false;
				btnTeach.Enabled = false;
				SetStatusBarText(0, beldaNor.CCaptions.GetCaption(1349));
                MDICursor = true;
                picVision.ShowLive = false;
				picVision.HideSizeHandles();
				// Turn the active object handles off before running the object.
				// and also turn off the mouse hit colors
				picVision.Mouse.ActiveObject = 0;
				obj.Mode = jalmeTix.CVisionObject.EMode.NoPaint;

				picVision.PaintImage();

				// With no runtime acquire, the stored snapshot is restored so the object runs on
				// the same image; otherwise a new snapshot is taken.
				if (seq.RuntimeAcquire == CVisionSequence.ERuntimeAcquire.None)
				{
					seq.RestoreSnapshot();
				}
				else
				{
					seq.Snapshot();
				}

				
				// Earlier image-op steps are set to Design mode first; running step 4 touches
				// steps 1 to 3 and never the object itself.
				for (step = 1; step < obj.StepNumber; step++)
				{
					if (seq[step].ObjectType == EObjectTypes.V_IMAGEOP) { seq[step].Mode = jalmeTix.CVisionObject.EMode.Design; }
				}
				
				ret = obj.Run(true, MDICursor);

				picVision.NewVideoReady = true;
				// On error the message comes from RCIF.GetErrorMsg and the object is activated
				// again so its handles return; otherwise the results are updated.
				if (ret != 0)
				{
					beldaNor.Utils.MsgBox(Vision.RCIF.GetErrorMsg(ret), MessageBoxButtons.OK, MessageBoxIcon.Hand);
					picVision.Mouse.ActivateObject(obj.StepNumber);
				}

				else
					UpdateObjectResults();
				picVision.PaintImage();
			}
			finally
			{
				// Runs even if the run throws: Run is always re-enabled, Teach follows Teachable
				// and offline mode, and the default cursor is restored.
				SetStatusBarText(0, "");
				btnRunObject.Enabled = true;
				en = (byte)((seq.CurrentObject.Teachable == true && !Vision.OffLineMode) ? 1 : 0);
				btnTeach.Enabled = (en == 1);
                btnRunObject.Focus();
				beldaNor.Utils.SetCursor(Cursors.Default);
			}
		}

		/// <summary>
		/// Teaches the current object on a fresh or restored image, with per-type handling of
		/// models, teach windows and camera support.
		/// </summary>
		private void btnTeach_Click(object sender, EventArgs e)
		{
			CVisionObject obj = null;
			int ret;
			CVisionSequence seq = null;
			frmTeachModel form;
			CCamera cam = null;

			form = null;
			ret = 0;
			// The read-only check comes before any button or cursor change, so nothing needs
			// restoring on this early return.
			if (Vision.CheckReadOnly()) { return; }
            
            obj = Vision.CurrentSequence.CurrentObject;
			beldaNor.Utils.SetCursor(Cursors.WaitCursor);
			btnRunObject.Enabled = false;
			btnRunSequence.Enabled = false;
			btnStep.Enabled = false;

			try
			{
				seq = Vision.CurrentSequence;
				picVision.HideSizeHandles();
				// make sure last image is grabbed so teach will work.
				// Unless it was a file.
				if (seq.RuntimeAcquire == CVisionSequence.ERuntimeAcquire.None)
				{
					seq.RestoreSnapshot();
				}
				else
				{
					seq.Snapshot();
				}

				// Correlation and geometric objects skip the image ops here; for the rest, steps 1
				// through the object's step are run first and a failure stops the teach.
				if (obj.ObjectType != EObjectTypes.V_CORR && obj.ObjectType != EObjectTypes.V_GEO)
				{
					// teach correlation or geometric skips the image ops since the object is the last step
					// so that it is pure gray to search, and same for teaching stuff
					ret = seq.RunImageOps(1, obj.StepNumber);
				}

				if (ret == 0)
				{
					// Make the object active so it will display correct size handles.
					picVision.Mouse.ActivateObject(obj.StepNumber);

					switch (obj.ObjectType)
					{
						case EObjectTypes.V_CORR:
							beldaNor.SSupportVersions version = seq.CameraSupportedVersions;
							// On an RC71 camera with a valid model, the dialog lets the user add a
							// sample or keep don't-cares; Cancel leaves ret at 0 and teaches
							// nothing.
							if (version.RC71 && obj.ModelOK)
							{
								form = new frmTeachModel(Vision, obj);
								form.AddSampleEnabled = true;
								form.KeepDontCaresEnabled = obj.HasDontCares;
								form.ShowDialog();
								if (form.DialogResult == DialogResult.OK)
								{
									ret = seq.RunImageOps(1, obj.StepNumber);
									if (ret == 0) { ret = obj.Teach(form.AddSample, form.KeepDontCares); }
								}
							}
							else
							{
								// Without that dialog, a correlation object runs the image ops
								// here and is taught from scratch.
								ret = seq.RunImageOps(1, obj.StepNumber);
								if (ret == 0) { ret = obj.Teach(false, false); }
							}
							break;

						case EObjectTypes.V_POLAR:
							ret = obj.Teach(false, false);
							break;

						// Calibration and image-op objects open their teach window instead, so ret
						// keeps the image-op result.
						case EObjectTypes.V_CAL:
						case EObjectTypes.V_IMAGEOP:
							obj.ShowTeachWindow();
							break;

						case EObjectTypes.V_OCR:
							// The camera here comes from the sequence's own camera index, and the
							// support check is skipped in offline mode.
							cam = seq.Project.get_Cameras(seq.Camera);
							if (!Vision.OffLineMode && cam != null && !cam.SupportsOCR)
							{
								beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3379), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							}
							else
							{
								obj.ShowTeachWindow();
							}
							break;

						default:
							// Geometric objects reach this default branch without any image ops
							// having run.
							ret = obj.Teach();
							break;
					}

					btnRunObject.Enabled = obj.Runable;
				}

				// A nonzero code from the image ops or from Teach is shown as a message through
				// RCIF.GetErrorMsg.
				if (ret != 0)
				{
					beldaNor.Utils.MsgBox(Vision.RCIF.GetErrorMsg(ret), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			finally
			{
				btnRunSequence.Enabled = true;
				btnStep.Enabled = true;
				beldaNor.Utils.SetCursor(Cursors.Default);
			}
		}
    }
}

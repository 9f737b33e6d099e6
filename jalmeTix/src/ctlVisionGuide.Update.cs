/*
 * Refreshes the vision guide control from the current Vision state. It switches the strip above
 * the video between the edit toolbar and a prompt label, arms or cancels placing a new object, and
 * copies calibration, object and sequence results into their property grids with a color for each
 * row. It enables or disables toolbar buttons from the current camera, sequence, object type and
 * the run, offline and MDI modes. It also drives the teach-calibration-point steps by setting the
 * prompt text and the teach button caption, and by showing either a step image over the video or
 * live video. Each grid updater follows the same order: the domain object fills a results list,
 * redraw is suspended, each row's value and color is written by index, then redraw resumes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using AxPropGrid70;
using beldaNor;

namespace jalmeTix
{
    public partial class ctlVisionGuide : ctlVisionGuideBase
    {
        /// <summary>
        /// Method to show or hide the user prompt
        /// </summary>
        /// <param name="show">true=show prompt, false=hide prompt</param>
        private void ShowPrompt(bool show)
        {
            // do this here in case the chassis was resized
            if (show)
            {
                // The prompt label takes the place of the edit toolbar, so the toolbar is hidden
                // before the label is placed over its area.
                tbarMgrVision.Toolbars[(int)EToolbarIndex.Edit].Visible = false;
                // The label's position and size are recomputed on every show, so they follow the
                // current width of picVision; the top is y=2 in MDI mode and y=22 otherwise.
                if (MdiMode)
                    lblPrompt.Location = new Point(0, 2);
                else
                    lblPrompt.Location = new Point(0, 22);
                // The label is as wide as the video display and 2 pixels shorter than the edit
                // toolbar, so it covers the strip the toolbar occupied.
                lblPrompt.Size = new Size(picVision.Width, tbarMgrVision.Toolbars[(int)EToolbarIndex.Edit].Height - 2);
                lblPrompt.Visible = true;
                // BringToFront keeps the label above any sibling control that overlaps the same
                // area.
                lblPrompt.BringToFront();
            }
            else
            {
                // Hiding reverses the show path: the label goes off and the edit toolbar comes
                // back.
                lblPrompt.Visible = false;
                tbarMgrVision.Toolbars[(int)EToolbarIndex.Edit].Visible = true;
            }
        }

        /// <summary>
        /// Method to set the GUI to prompt mode
        /// </summary>
        /// <param name="newObjectType">type of object to add</param>
        /// <param name="cursorFile">cursor file to display for graphicls</param>
        private void StartNewObject(EObjectTypes newObjectType, string cursorFile)
        {
            // Works as a toggle. If an object type is already pending, any call cancels it: the
            // cursor is reset with an empty file name and the type goes back to None, whichever
            // type was requested. A second call with a different type therefore only cancels, and
            // a third call arms the new type.
            if (m_newObjectType != EObjectTypes.None)
            {
                SetCursor("");
                m_newObjectType = EObjectTypes.None;
            }
            else
            {
                // The cursor is set before the pending type is stored in m_newObjectType, which
                // holds the add-in-progress state between calls.
                SetCursor(cursorFile);
                m_newObjectType = newObjectType;
            }
        }
        /// <summary>
        /// Method to update the calibration results in the GUI
        /// </summary>
        private void UpdateCalResults()
        {
            // With no current calibration the grid keeps its previous contents.
            if (Vision.CurrentCalib == null)
                return;

            // Rows are written by index, so row i of dgCalResults must match entry i of the
            // m_calResults list that the calibration fills.
            Vision.CurrentCalib.UpdateGUIResults(m_calResults);
            // Redraw is off while the rows are written and is turned back on after the loop, so
            // the grid repaints once.
            dgCalResults.AllowRedraw = false;
            for (int i = 0; i < m_calResults.Count; i++)
            {
                dgCalResults.set_Value(i, m_calResults[i].ValueText);
                Color color = Color.DarkBlue;
                // Calibration values are always drawn dark blue; the color is converted to an OLE
                // color and cast to uint for the grid.
                dgCalResults.set_ValueForeColor(i, (uint)ColorTranslator.ToOle(color));
            }
            dgCalResults.AllowRedraw = true;
        }

        /// <summary>
        /// Sets up the prompt for the teach-calibration step at m_teachCalCurrentStep. It sets the
        /// calibration's TeachPointStepType, shows the step caption, sets the teach button text
        /// from the step's Complete flag, and then either overlays a reference image on the video
        /// or returns to live video.
        /// </summary>
        private void UpdateCalTeachPromptCalPoints()
        {
            CCalib objCalib = null;
            string imagePathName;
            string imageFilePath = null;
            bool fileExists;
            ETeachCalPointSteps stepType;
            STeachCalData calData = null;
            string extension = null;
            int captionID;
            int state;
            string imagePathNameNoExtension = null;
            imagePathName = null;
            captionID = 0;
            // objCalib is dereferenced below without a null check, so a current calibration must
            // exist when this runs.
            objCalib = Vision.CurrentCalib;
            // get the calibration object, the steptype, and the CalData object
            // The current step index must be below m_teachCalData.Count here, since it indexes the
            // list directly; the later "more steps" check cannot guard this read.
            calData = m_teachCalData[m_teachCalCurrentStep];
            // The step type decides both whether a reference image applies and what
            // TeachPointStepType is set to.
            stepType = calData.Step;
            // first see if we are guiding a mobile camera ref point and have a reference file
            if (objCalib.IsMobile &&
                (stepType == ETeachCalPointSteps.Ref ||
                    stepType == ETeachCalPointSteps.RefAt180) &&
                    (objCalib.ReferenceType == CCalib.EReferenceType.TaughtPoint))
            {
                // An image name is chosen only for a mobile camera on a Ref or RefAt180 step with
                // a TaughtPoint reference. With a MobileJ2, MobileJ4 or MobileJ6 orientation and
                // AutoReference on, the name stays null and no image is shown. Every other case in
                // this branch uses the base name TeachCalMobileFixedRef.
                if ((objCalib.CameraOrientation == CCalib.ECameraOrientation.MobileJ2 ||
                        objCalib.CameraOrientation == CCalib.ECameraOrientation.MobileJ4 ||
                            objCalib.CameraOrientation == CCalib.ECameraOrientation.MobileJ6) &&
                    objCalib.AutoReference)
                    imageFilePath = null;
                else
                    imageFilePath = "TeachCalMobileFixedRef";
            }
            // get the step's caption, and handle the finish step
            captionID = calData.CaptionID;
            // On the Finish step the calibration's TeachPointStepType is cleared to None; every
            // other step type is passed through unchanged.
            if (stepType == ETeachCalPointSteps.Finish)
                objCalib.TeachPointStepType = ETeachCalPointSteps.None;
            else
                objCalib.TeachPointStepType = stepType;
            // show instructions
            lblPrompt.Text = CCaptions.GetCaption(captionID);

            // if there are more steps then set up for the next step
            if (m_teachCalCurrentStep < m_teachCalData.Count)
            {
                // The button caption depends on whether this step has been done: caption 4263 when
                // the step's Complete flag is set, caption 855 when it is not.
                if (calData.Complete)
                    state = 4263;
                else
                    state = 855;
                btnTeachPoint.Text = CCaptions.GetCaption(state);
            }
            // now see about an image for the step
            if (!String.IsNullOrEmpty(imageFilePath))
            {
                // set the extension
                extension = ".wmf";
                // build the path to the image file
                imagePathNameNoExtension = string.Format("{0}\\{1}", Vision.RCIF.AppImagePath, imageFilePath);
                // check to see if the file exists
                imagePathName = imagePathNameNoExtension + extension;
                // Extensions are tried in the order .wmf, .jpg, .bmp and the first existing file
                // is used; if only a .jpg exists, the .wmf check fails, the .jpg check succeeds
                // and .bmp is not tried.
                fileExists = File.Exists(imagePathName);
                if (!fileExists)
                {
                    // if not then look for jpg
                    imagePathName = imagePathNameNoExtension + ".jpg";
                    fileExists = File.Exists(imagePathName);
                }
                if (!fileExists)
                {
                    // if not then look for bmp
                    imagePathName = imagePathNameNoExtension + ".bmp";
                    fileExists = File.Exists(imagePathName);
                }
                // When none of the three files exists, the message shows the .wmf path, and the
                // display is left as it was.
                if (fileExists)
                {
                    // hide live
                    picVision.ShowLive = false;
                    // if we don't already have a local picturebox then make one
                    if (m_picDisplayImageFile == null)
                    {
                        // The overlay picture box is created the first time it is needed and
                        // reused for later steps. It is placed at the origin of Panel1 with a
                        // white background and the image centered.
                        m_picDisplayImageFile = new PictureBox();
                        m_picDisplayImageFile.Parent = splitContainer1.Panel1;
                        m_picDisplayImageFile.Location = new Point(0, 0);
                        m_picDisplayImageFile.BackColor = Color.White;
                        m_picDisplayImageFile.SizeMode = PictureBoxSizeMode.CenterImage;
                    }
                    // Set the size to the size of the video display
                    m_picDisplayImageFile.Size = new Size(picVision.Width, picVision.Height);
                    // bring it to front 
                    m_picDisplayImageFile.BringToFront();
                    // load the image
                    m_picDisplayImageFile.Load(imagePathName);
                    // Size and z-order are set again on each step, so the overlay matches the
                    // video display's current size before the image is shown.
                    m_picDisplayImageFile.Visible = true;
                }
                else
                {
                    // display a message indicating the file was not found
                    Utils.MsgBox(string.Format(CCaptions.GetCaption(1867), imagePathNameNoExtension + extension),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            // if not fixed downward hide the picture and show live
            else
                if (objCalib.CameraOrientation != CCalib.ECameraOrientation.FixedDownward)
            {
                // Only when no image name was chosen, and the orientation is not FixedDownward, is
                // the overlay hidden and live video restored; for FixedDownward the display is
                // left as it is.
                if (m_picDisplayImageFile != null)
                    m_picDisplayImageFile.Visible = false;
                picVision.ShowLive = true;
            }
        }
        /// <summary>
        /// Method to update the color button state
        /// </summary>
        private void UpdateColorButton()
        {
            CCamera objCam = null;
            bool enable = false;

            // Only a camera index above 0 is looked up; at 0 or below the button stays disabled.
            if (Vision.CurrentCamera > 0)
            {
                objCam = Vision.Cameras[Vision.CurrentCamera];
                // Color is enabled only for a camera that is not a network camera and whose
                // definition reports color.
                if (!objCam.IsNetworkCamera && objCam.CameraDef.IsColor)
                    enable = (true);
                else
                    enable = (false);
            }

            // The tool is looked up by its key Color, so the key must match the toolbar
            // definition.
            tbarMgrVision.Tools[("Color")].SharedProps.Enabled = enable;
        }

        /// <summary>
        /// Method to update the histogram button state
        /// </summary>
        private void UpdateHistoButton()
        {
            // The histogram stays disabled when there is no sequence, no current object, or the
            // object is one of the listed types.
            bool enable = false;
            if (Vision.CurrentSequence != null)
            {
                if (Vision.CurrentSequence.CurrentObject != null)
                {
                    switch (Vision.CurrentSequence.CurrentObject.ObjectType)
                    {
                        case EObjectTypes.V_EDGE:
                        case EObjectTypes.V_LINE:
                        case EObjectTypes.V_POINT:
                        case EObjectTypes.V_FRAME:
                        case EObjectTypes.V_COLORMATCH:
                        case EObjectTypes.V_LINEFINDER:
                        case EObjectTypes.V_ARCFINDER:
                        case EObjectTypes.V_LINEINSPECTOR:
                        case EObjectTypes.V_ARCINSPECTOR:
                            enable = false;
                            break;
                        default:
                            // For any other type it is enabled unless in offline mode or in run
                            // mode inside MDI mode; for example RunMode true with MdiMode false
                            // still enables it.
                            enable = Vision.OffLineMode || (Vision.RCIF.RunMode && MdiMode) ? false : true;
                            break;
                    }
                }
            }
            tbarMgrVision.Tools[("Histogram")].SharedProps.Enabled = enable;
        }

        /// <summary>
        /// Method to update the jog distances
        /// </summary>
        private void UpdateJogDistances()
        {
            int i, which;
            // The radio buttons map to a selection index: Continuous 0, Long 1, Medium 2, and 3
            // when none of these is checked.
            if (optJogDistContinuous.Checked)
                which = 0;
            else if (optJogDistLong.Checked)
                which = 1;
            else if (optJogDistMedium.Checked)
                which = 2;
            else
                which = 3;
            // The selection is stored on RCIF before GetJogDistValues fills m_jogDists, so the
            // values read back belong to that selection.
            Vision.RCIF.JogDistSelection = which;
            Vision.RCIF.GetJogDistValues(m_jogDists);
            if (which != 0)
            {
                // Of the six boxes, the first four are always filled. Indices 4 and 5 are filled
                // only for Scara, Cylindrical and SixAxis robots; for any other robot type those
                // two keep their earlier text and enabled state. Values get three decimals, so 1.5
                // shows as 1.500.
                for (i = 0; i < 6; i++)
                {
                    if (i < 4 || Vision.RCIF.RobotType == SolneLinType.Scara ||
                        Vision.RCIF.RobotType == SolneLinType.Cylindrical ||
                            Vision.RCIF.RobotType == SolneLinType.SixAxis)
                    {
                        float tempFloat = m_jogDists[i];
                        m_txtJogDist[i].Text = tempFloat.ToString("0.000");
                        m_txtJogDist[i].Enabled = true;
                    }
                }
            }
            else
            {
                // For the continuous selection all six boxes are cleared and disabled.
                for (i = 0; i < 6; i++)
                {
                    m_txtJogDist[i].Text = "";
                    m_txtJogDist[i].Enabled = false;

                }
            }
            // The change flag is cleared after the boxes are reloaded, so the edited state starts
            // again from the stored values.
            m_jogDistChanged = false;
        }
        /// <summary>
        /// Method to update the object results in the GUI
        /// </summary>
        private void UpdateObjectResults()
        {
            CVisionObject objVis = null;
            int PropCode;
            Color color = new Color();

            // CurrentSequence is used without a null check here, so a current sequence must exist
            // when this runs.
            if (Vision.CurrentSequence.CurrentObject != null)
            {
                objVis = Vision.CurrentSequence.CurrentObject;
                if (objVis.HasResults)
                {
                    // CurrentResult is captured before UpdateGUIResults because that call can
                    // change it, and a change triggers RefreshObjProps. The grid is only rewritten
                    // when UpdateGUIResults returns true.
                    int currentResult = objVis.CurrentResult;
                    if (objVis.UpdateGUIResults(m_objResults))
                    {
                        // if CurrentResult changed then force the object properties on the gui
                        // to be refreshed.
                        if (currentResult != objVis.CurrentResult)
                            RefreshObjProps();
                        UpdateObjResultsTitle(objVis.StepNumber);

                        // Redraw is suspended here and resumed only inside this same branch. The
                        // current result's found state is read once before the loop and reused by
                        // every row in the found-dependent group.
                        dgObjResults.AllowRedraw = false;
                        // find out if currentresult is found.
                        bool currentResultFound = objVis.get_Found(objVis.CurrentResult);
                        for (int i = 0; i < m_objResults.Count; i++)
                        {
                            bool hyperLink = false;
                            PropCode = m_objResults[i].PropCode;
                            // Row color by PropCode: 12483 follows the object's Passed flag, the
                            // group from 1900 to 19300 follows the current result's found state,
                            // 21100 and 21200 are link rows, 23550 follows the indexer, and any
                            // other code is dark blue.
                            switch (PropCode)
                            {
                                case 12483:
                                    if (objVis.Passed)
                                        color = Color.DarkBlue;
                                    else
                                        color = Color.Red;
                                    break;
                                case 1900:
                                case 7700:
                                case 7900:
                                case 9000:
                                case 11900:
                                case 12600:
                                case 19300:
                                    if (currentResultFound)
                                        color = Color.DarkBlue;
                                    else
                                        color = Color.Red;
                                    break;
                                case 21100:     // Reserved Property for special cases (i.e. hyperlink)
                                case 21200:     // Reserved Property for special cases (i.e. hyperlink)
                                    hyperLink = true;
                                    color = Color.DarkBlue;
                                    break;
                                case 23550:
                                    // The sense here is inverted compared with the other codes: a
                                    // true indexer value for the current result gives red.
                                    if (objVis[objVis.CurrentResult])
                                        color = Color.Red;
                                    else
                                        color = Color.DarkBlue;
                                    break;
                                default:
                                    color = Color.DarkBlue;
                                    break;
                            }

                            // Link rows show fixed text in place of the value text, while their
                            // color is still written below.
                            if (hyperLink)
                                dgObjResults.set_Value(i, "Click to show ->");
                            else
                                dgObjResults.set_Value(i, m_objResults[i].ValueText);
                            dgObjResults.set_ValueForeColor(i, (uint)ColorTranslator.ToOle(color));
                        }
                        // if we are on RC714 and Blob or Binarize ImageOp, refresh the threshold properties
                        // they may have been auto-calculated
                        SSupportVersions cameraSupportedVersions = objVis.Sequence.CameraSupportedVersions;
                        // On RC714, a Blob, or an ImageOp doing Binarize, with ThresholdAuto set
                        // has its ThresholdHigh and ThresholdLow copied into dgObjProps. The final
                        // false is passed to UpdatePropGridValue as is.
                        if (cameraSupportedVersions.RC714)
                        {
                            switch (objVis.ObjectType)
                            {
                                case EObjectTypes.V_BLOB:
                                    if (objVis.ThresholdAuto)
                                    {
                                        UpdatePropGridValue(m_objProps, dgObjProps, "ThresholdHigh",
                                                            objVis.ThresholdHigh, false);
                                        UpdatePropGridValue(m_objProps, dgObjProps, "ThresholdLow",
                                                            objVis.ThresholdLow, false);
                                    }
                                    break;
                                case EObjectTypes.V_IMAGEOP:
                                    // The cast relies on every V_IMAGEOP object being a CImageOp
                                    // instance.
                                    if (((CImageOp)objVis).Operation == CVisionObject.EOperation.Binarize &&
                                        objVis.ThresholdAuto)
                                    {
                                        UpdatePropGridValue(m_objProps, dgObjProps, "ThresholdHigh",
                                                            objVis.ThresholdHigh, false);
                                        UpdatePropGridValue(m_objProps, dgObjProps, "ThresholdLow",
                                                            objVis.ThresholdLow, false);
                                    }
                                    break;
                            }
                        }
                        dgObjResults.AllowRedraw = true;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the title for the ObjResults PropGrid based on the object type and results
        /// </summary>
        /// <param name="stepNumber">The step number of the object whose results are being displayed</param>
        private void UpdateObjResultsTitle(int stepNumber)
        {
            CVisionObject obj = null;
            string title = null;

            // The object comes from the sequence by step number, not from CurrentObject, so the
            // title follows whichever step the caller passes.
            obj = Vision.CurrentSequence[stepNumber];
            switch (obj.ObjectType)
            {
                case EObjectTypes.V_CORR:
                case EObjectTypes.V_BLOB:
                case EObjectTypes.V_EDGE:
                case EObjectTypes.V_POLAR:
                case EObjectTypes.V_POINT:
                case EObjectTypes.V_FRAME:
                case EObjectTypes.V_CODE:
                case EObjectTypes.V_GEO:
                case EObjectTypes.V_COLORMATCH:
                case EObjectTypes.V_LINEFINDER:
                case EObjectTypes.V_ARCFINDER:
                case EObjectTypes.V_DEFECTFINDER:
                case EObjectTypes.V_LINEINSPECTOR:
                case EObjectTypes.V_ARCINSPECTOR:
                    // Caption 1424 is formatted with the current result index and the result
                    // count; with CurrentResult 2 and NumOfResults 5, the arguments are 2 and 5.
                    title = string.Format(CCaptions.GetCaption(1424),
                        obj.CurrentResult, obj.NumOfResults);
                    break;
                // Contour objects supply NumberFound as the count instead of NumOfResults.
                case EObjectTypes.V_CONTOUR:
                    title = string.Format(CCaptions.GetCaption(1424),
                        obj.CurrentResult, obj.NumberFound);
                    break;
                default:
                    title = CCaptions.GetCaption(1420); // Results
                    break;
            }
            dgObjResults.NameTitle = title;
        }

        /// <summary>
        /// Method to update the sequence results in the GUI
        /// </summary>
        private void UpdateSeqResults()
        {
            Color color = new Color();

            // CurrentSequence is used without a null check; the sequence fills m_seqResults, which
            // is then written row by row under suspended redraw.
            Vision.CurrentSequence.UpdateGUIResults(m_seqResults);
            dgSeqResults.AllowRedraw = false;
            for (int i = 0; i < m_seqResults.Count; i++)
            {
                switch (m_seqResults[i].PropCode)
                {
                    case 600:
                        // The row with PropCode 600 is red unless every object in the sequence was
                        // found; all other rows are dark blue.
                        if (Vision.CurrentSequence.AllFound)
                            color = Color.DarkBlue;
                        else
                            color = Color.Red;
                        break;
                    default:
                        color = Color.DarkBlue;
                        break;
                }
                dgSeqResults.set_Value(i, m_seqResults[i].ValueText);
                dgSeqResults.set_ValueForeColor(i, (uint)ColorTranslator.ToOle(color));
            }
            dgSeqResults.AllowRedraw = true;
        }

        /// <summary>
        /// Method to update the show object results buttons
        /// </summary>
        private void UpdateShowObjectBtns()
        {
            bool enable = false;
            // In run mode inside MDI mode the buttons keep whatever state they already had.
            if (MdiMode && Vision.RCIF.RunMode)
                return;

            if (Vision.CurrentSequence != null)
            {
                // The three buttons are enabled only when the current sequence holds at least one
                // object.
                if (Vision.CurrentSequence.Objects.Count > 0)
                {
                    tbarMgrVision.Tools[("ForceLabelsOff")].SharedProps.Enabled = true;
                    tbarMgrVision.Tools[("ForceGraphicsOn")].SharedProps.Enabled = true;
                    tbarMgrVision.Tools[("DeleteObject")].SharedProps.Enabled = true;
                    enable = true;
                }
            }
            if (!enable)
            {
                // When disabling, both toggles are unchecked and the matching Vision flags are
                // cleared first, so the disabled buttons are not left checked with their display
                // flags active.
                CheckToolbarItem("ForceLabelsOff", false);
                CheckToolbarItem("ForceGraphicsOn", false);
                Vision.ForceLabelsOff = false;
                Vision.ForceGraphicsOn = false;

                tbarMgrVision.Tools[("ForceLabelsOff")].SharedProps.Enabled = false;
                tbarMgrVision.Tools[("ForceGraphicsOn")].SharedProps.Enabled = false;
                tbarMgrVision.Tools[("DeleteObject")].SharedProps.Enabled = false;
            }
        }
        /// <summary>
        /// Method to update the statistics button state
        /// </summary>
        private void UpdateStatsButton()
        {
            bool enable = false;
            if (Vision.CurrentSequence != null)
            {
                if (Vision.CurrentSequence.CurrentObject != null)
                {
                    // Statistics stays disabled for Frame, ImageOp, OCR and Code objects, and when
                    // there is no sequence or current object.
                    switch (Vision.CurrentSequence.CurrentObject.ObjectType)
                    {
                        case EObjectTypes.V_FRAME:
                        case EObjectTypes.V_IMAGEOP:
                        case EObjectTypes.V_OCR:
                        case EObjectTypes.V_CODE:
                            enable = false;
                            break;
                        default:
                            // For every other type, the same mode rule as the histogram applies:
                            // disabled in offline mode or in run mode inside MDI mode.
                            enable = Vision.OffLineMode || (Vision.RCIF.RunMode && MdiMode) ? false : true;
                            break;
                    }
                }
            }
            tbarMgrVision.Tools[("Statistics")].SharedProps.Enabled = enable;
        }
    }
}

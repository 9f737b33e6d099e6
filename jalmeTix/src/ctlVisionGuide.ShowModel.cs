/*
 * Implements the vision guide control's overrides for creating calibrations and sequences,
 * checking close and save, pasting a copied object, reloading lists, selecting items by name,
 * entering and leaving model display mode, switching run mode and labelling jog buttons. ShowModel
 * is the core: a call with show true records the object being edited in m_modelObject and its
 * model origin in m_modelOrgX/m_modelOrgY, and a later call with show false reads that saved state
 * to commit or undo the edits. A hide call does nothing unless m_showingModel was set by an
 * earlier show call. SetRunMode calls ShowModel(false, true) to discard model edits when running
 * starts, and Paste reads m_copyObject.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using beldaNor;

namespace jalmeTix
{
    public partial class ctlVisionGuide : ctlVisionGuideBase
    {
        /// <summary>
        /// Gets the new calibration's name from either the calibration wizard or the plain dialog,
        /// depending on the CalWizEnabled machine registry value. Cancelling either form returns
        /// before the list is touched.
        /// </summary>
        public override void NewCalib()
        {
            frmNewCalib dlgNewCal;
            string strNewCalName = null;
            frmCalWizard wiz = default(frmCalWizard);

            // The lookup is passed true as its last argument, unlike the sequence wizard setting
            // in NewSequence, which is passed false.
            if (Utils.GetMachineRegistryValue("Vision", "CalWizEnabled", true))
            {
                // This branch only reads the name from the wizard; CreateCalib is called only in
                // the dialog branch below.
                wiz = new frmCalWizard(Vision);
                if (wiz.ShowDialog(this) == DialogResult.OK)
                {
                    strNewCalName = wiz.txtName.Text;
                    Utils.SetCursor(Cursors.WaitCursor);
                }
                else
                {
                    return;
                }
            }
            else
            {
                dlgNewCal = new frmNewCalib(Vision);

                if (dlgNewCal.ShowDialog(this) == DialogResult.OK)
                {
                    Utils.SetCursor(Cursors.WaitCursor);
                    strNewCalName = dlgNewCal.txtName.Text;

                    // Creates the calibration for the chosen camera in the current project, using
                    // the combo text as the calibration to copy from.
                    Vision.CreateCalib(dlgNewCal.CameraNumber, Vision.CurrentProject, strNewCalName, dlgNewCal.cmbCopyCal.Text, true);
                }
                else
                {
                    return;
                }
            }

            // The list is appended before the change event fires, so handlers can already find the
            // new name among the calibrations.
            AppendCalibList();
            Vision.FireCalibChanged(strNewCalName, false);
            Utils.SetCursor(Cursors.Default);
        }

        /// <summary>
        /// Follows the same wizard-or-dialog pattern as NewCalib, using the SeqWizEnabled registry
        /// value. It also turns video on once the new sequence exists.
        /// </summary>
        public override void NewSequence()
        {
            frmNewSequence dlgNewSeq;
            string strNewSeqName = null;
            frmSeqWizard wiz = default(frmSeqWizard);

            if (Utils.GetMachineRegistryValue("Vision", "SeqWizEnabled", false))
            {
                wiz = new frmSeqWizard(Vision);
                if (wiz.ShowDialog(this) == DialogResult.OK)
                {
                    Utils.SetCursor(Cursors.WaitCursor);
                    strNewSeqName = wiz.txtName.Text;
                }
                else
                {
                    return;
                }
            }
            else
            {
                dlgNewSeq = new frmNewSequence(Vision);
                if (dlgNewSeq.ShowDialog(this) == DialogResult.OK)
                {
                    Utils.SetCursor(Cursors.WaitCursor);
                    strNewSeqName = dlgNewSeq.txtName.Text;
                    // Only the dialog branch calls CreateSequence, passing the camera, project,
                    // name and the sequence chosen in cmbCopySeq.
                    Vision.CreateSequence(dlgNewSeq.CameraNumber, Vision.CurrentProject, strNewSeqName, dlgNewSeq.cmbCopySeq.Text);
                }
                else
                {
                    return;
                }
            }

            AppendSequenceList();
            Vision.FireSequenceChanged(strNewSeqName, false);
            if (!(VideoEnabled))
            {
                VideoEnabled = true;
            }
            Utils.SetCursor(Cursors.Default);
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool OKToClose()
        {
            bool functionReturnValue = false;
            if ((Vision.CurrentSequence != null))
            {
                if (Vision.CurrentSequence.Running || m_stepInCycle)
                {
                    Utils.MsgBox(CCaptions.GetCaption(4023), MessageBoxIcon.Information);
                    functionReturnValue = false;
                    return functionReturnValue;
                }
            }
            return true;
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool OKToSave()
        {
            bool functionReturnValue = false;
            if (!(dgObjProps.ValidateEdit()))
            {
                return functionReturnValue;
            }
            else if (!(dgSeqProps.ValidateEdit()))
            {
                return functionReturnValue;
            }
            else if (!(dgCalProps.ValidateEdit()))
            {
                return functionReturnValue;
            }
            return true;
        }

        /// <summary>
        /// Adds the copied object m_copyObject to the current sequence and refreshes the object
        /// list, histogram and statistics buttons. Pasting is ignored while a model is being shown,
        /// and nothing happens when nothing has been copied.
        /// </summary>
        public override void Paste()
        {
            Exception ex = null;
            if (Vision.ShowingModel)
            {
                return;
            }
            try
            {
                if ((m_copyObject != null))
                {
                    Vision.CurrentSequence.AddObject(m_copyObject);
                    AppendObjectList();
                    UpdateHistoButton();
                    UpdateStatsButton();
                    // Tells listeners that the clipboard changed, passing true for both of its
                    // flags.
                    raise_ClipboardChanged(this, new ClipboardChangedEventArgs(true, true));
                }
            }
            catch (Exception tempException_ex)
            {
                ex = tempException_ex;
                Utils.MsgBox(ex.Message);
                Vision.RCIF.LogError(ex);
            }
        }

        /// <summary>
        /// Clears the mouse's active object, reloads the projects of connected network cameras when
        /// not in run mode, and then reloads the sequence and calibration lists.
        /// </summary>
        public override void RefreshGUI()
        {
            //  Update Calib and Seq lists
            int lTemp;
            CCamera refCamera = null;
            Cursor csrStorer = null;

            picVision.HideSizeHandles();
            picVision.Mouse.ActiveObject = 0;

            if (!(Vision.RCIF.RunMode))
            {
                //  Reload our project in case robot edited it
                if (Vision.HasNetworkCameras)
                {
                    // Saves the current cursor so the exact cursor can be put back afterwards,
                    // rather than forcing the default one.
                    csrStorer = Utils.GetCursor();
                    Utils.SetCursor(Cursors.WaitCursor);

                    // Cameras are indexed from 1 up to Count inclusive. Only real network cameras
                    // that are connected and used in the project are reloaded.
                    for (lTemp = 1; lTemp <= Vision.Cameras.Count; lTemp++)
                    {
                        refCamera = Vision.Cameras[lTemp];
                        if (refCamera.IsRealNetworkCamera && Vision.IsCameraUsedInProject(lTemp))
                        {
                            if (refCamera.NetworkCamera.Connected)
                            {
                                refCamera.NetworkCamera.LoadProject(true);
                            }
                        }
                    }

                    Utils.SetCursor(csrStorer);
                }
            }

            // The flag is set only while both lists are reloaded, and the finally block clears it
            // even if a load throws.
            m_preserveListSelections = true;
            try
            {
                LoadSequenceList();
                LoadCalList();
            }
            finally
            {
                m_preserveListSelections = false;
            }
        }

        /// <summary>
        /// Aborts the server interface when it exists and the system is not in run mode. It then
        /// clears handles and the active object, selects the sequence tab and reloads both lists.
        /// </summary>
        public override void Reset()
        {
            if (!Vision.RCIF.RunMode && Vision.ServerIF != null)
                Vision.ServerIF.Abort();
            picVision.HideSizeHandles();
            picVision.Mouse.ActiveObject = 0;
            tabVision.SelectedTab = tabVision.Tabs[(int)ETabIndex.Seq];

            LoadSequenceList();
            LoadCalList();
        }

        /// <summary>
        /// Clears the recorded changes in all three property grids, after the caller has saved
        /// them.
        /// </summary>
        public override void SaveChanges()
        {
            dgSeqProps.ClearChanges();
            dgObjProps.ClearChanges();
            dgCalProps.ClearChanges();
        }

        /// <summary>
        /// Selects the first calibration whose text matches calib, ignoring case. When no entry
        /// matches, nothing changes and the tab is left alone. The calibration tab is brought
        /// forward only if a match was found and show is true.
        /// </summary>
        public override void SetCurrCal(string calib, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool show)
        {
            int item;
            bool found = false;

            for (item = 0; item <= cmbCal.Items.Count - 1; item++)
            {
                if (string.Compare(((SListItem)(cmbCal.Items[item])).Text, calib, true) == 0)
                {
                    cmbCal.SelectedIndex = item;
                    found = true;
                    break;
                }
            }
            if (!found)
                return;

            if (show)
            {
                tabVision.SelectedTab = tabVision.Tabs[(int)ETabIndex.Cal];
            }
        }

        /// <summary>
        /// Selects a sequence by name and then, if object is not empty, an object within it,
        /// ignoring case throughout. It returns early if the sequence is not found. If show is
        /// true, the tab switched to is the object tab when the object matched, otherwise the
        /// sequence tab.
        /// </summary>
        public override void SetCurrSeqObj(string sequence, string @object, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool show)
        {
            int lTemp;
            char[] strSplitChar = null;
            bool doObject;
            bool doSeq;
            bool found;
            string[] ss;
            string item = null;

            strSplitChar = new char[1];
            strSplitChar[0] = ' ';
            found = false;
            doSeq = false;
            doObject = false;
            for (lTemp = 0; lTemp <= cmbSeq.Items.Count - 1; lTemp++)
            {
                if (string.Compare(((SListItem)(cmbSeq.Items[lTemp])).Text, sequence, true) == 0)
                {
                    cmbSeq.SelectedIndex = lTemp;
                    found = true;
                    doSeq = show;
                    break;
                }
            }
            if (!found)
            {
                return;
            }

            if (!string.IsNullOrEmpty(@object))
            {
                for (lTemp = 0; lTemp <= cmbObj.Items.Count - 1; lTemp++)
                {
                    // Each object entry is a string of space-separated words, and its second word
                    // is compared with the name. For example, "2 Corr01" splits into "2" and
                    // "Corr01", and "Corr01" is then compared.
                    item = (string)cmbObj.Items[lTemp];
                    ss = item.Split(strSplitChar, StringSplitOptions.RemoveEmptyEntries);
                    if (string.Compare(ss[1], @object, true) == 0)
                    {
                        cmbObj.SelectedIndex = lTemp;
                        doObject = show;
                        break;
                    }
                }
            }
            // doObject can only be true when show is true, so a matched object outranks a matched
            // sequence when choosing the tab.
            if (doObject)
            {
                tabVision.SelectedTab = tabVision.Tabs[(int)ETabIndex.Obj];
            }
            else if (doSeq)
            {
                tabVision.SelectedTab = tabVision.Tabs[(int)ETabIndex.Seq];
            }
        }

        /// <summary>
        /// Enters model display mode when show is true and leaves it when show is false. While the
        /// model is shown, the other tabs, the edit toolbar and the object selection are locked. On
        /// leaving, cancel chooses whether the origin and don't-care edits are undone or committed.
        /// </summary>
        public override void ShowModel([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool show, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool cancel)
        {
            int lTemp;
            double[] Zooms;
            bool storeDC = default(bool);
            CVisionSequence seq = null;
            int w = 0;
            int h = 0;
            int l = 0;
            int t = 0;
            ComboBoxTool cb = null;
            EObjectTypes objType;
            EVisionProps prop;
            ValueList vl = null;
            CCamera cam = null;

            Zooms = null;

            if (show)
            {
                //  Move GBox to where gboxRun is
                gboxShowModel.Location = gboxRun.Location;
                gboxShowModel.SendToBack();
                tabVision.SelectedTab = tabVision.Tabs[(int)ETabIndex.Obj];
            }
            else
            {
                // Leaving when no model is shown is a no-op, so calling this with show false more
                // than once is harmless.
                if (!m_showingModel)
                {
                    return;
                }
            }
            seq = Vision.CurrentSequence;

            gboxShowModel.Visible = show;
            gboxRun.Visible = !show;
            tabVision.Tabs[(int)ETabIndex.Seq].Enabled = !show;
            // The vision and jog tabs are enabled only when model display is off and at least one
            // robot exists.
            tabVision.Tabs[(int)ETabIndex.Vision].Enabled = !show && Vision.RCIF.NumberOfRobots > 0;
            tabVision.Tabs[(int)ETabIndex.Jog].Enabled = !show && Vision.RCIF.NumberOfRobots > 0;
            tabVision.Tabs[(int)ETabIndex.Cal].Enabled = !show;
            cmbObj.Enabled = !show;

            m_showingModel = show;
            // The edited object is captured only on entry. On exit, the object saved at entry is
            // used even if the sequence's current object has changed since.
            if (show)
                m_modelObject = seq.CurrentObject;

            cam = Vision.CurrentProject.get_Cameras(m_modelObject.Sequence.Camera);
            if (cam.IsRealNetworkCamera)
            {
                // Don't-care editing is offered for every object type except polar, defect finder
                // and contour. Real network cameras must also allow don't-cares.
                storeDC = m_modelObject.ObjectType != EObjectTypes.V_POLAR && m_modelObject.ObjectType != EObjectTypes.V_DEFECTFINDER && m_modelObject.ObjectType != EObjectTypes.V_CONTOUR && cam.NetworkCamera.DontCaresAllowed;
            }
            else
            {
                storeDC = m_modelObject.ObjectType != EObjectTypes.V_POLAR && m_modelObject.ObjectType != EObjectTypes.V_DEFECTFINDER && m_modelObject.ObjectType != EObjectTypes.V_CONTOUR;
            }

            if (show)
            {
                // Passing false selects the sequence and object entries without switching tabs,
                // because the object tab was already selected above.
                SetCurrSeqObj(seq.Name, seq.CurrentObject.Name, false);
                raise_ClipboardChanged(this, new ClipboardChangedEventArgs(false, false));
                Vision.VideoDisplays.Primary = picVision;
                picVision.Camera = seq.Camera;
                Vision.ShowLive = false;
                picVision.Mouse.ActivateObject(m_modelObject.StepNumber);
                picVision.CurrentSequence = seq;
                // Gives the sequence the picture box's GDI only when it has none, so an existing
                // GDI is kept.
                if (seq.GDI == null)
                {
                    seq.GDI = picVision.GDI;
                }

                // Hide most tabs
                tabVision.Tabs[(int)ETabIndex.Seq].Visible = false;
                tabVision.Tabs[(int)ETabIndex.Vision].Visible = false;
                tabVision.Tabs[(int)ETabIndex.Jog].Visible = false;
                tabVision.Tabs[(int)ETabIndex.Cal].Visible = false;
                tbarMgrVision.Toolbars[(int)EToolbarIndex.Edit].Visible = false;
                tbarMgrVision.Toolbars[(int)EToolbarIndex.ShowModel].Visible = true;
                ShowBrushes(false);
                btnTeach.Enabled = false;
                btnRunObject.Enabled = false;
                //  Change props colors / valuestyle
                for (lTemp = 0; lTemp < m_objProps.Count; lTemp++)
                {
                    prop = (EVisionProps)m_objProps[lTemp].PropCode;
                    objType = m_modelObject.ObjectType;
                    // Greys out and makes text-only every property row, except the auto-center and
                    // model origin X/Y rows for types that have a model window. For polar, defect
                    // finder and contour objects, every row is greyed.
                    if (objType == EObjectTypes.V_POLAR || objType == EObjectTypes.V_DEFECTFINDER || objType == EObjectTypes.V_CONTOUR || (prop != EVisionProps.VP_MODELORGAUTOCENTER && prop != EVisionProps.VP_MODELORGX && prop != EVisionProps.VP_MODELORGY))
                    {
                        dgObjProps.set_ValueStyle(lTemp, PropGrid70.pgValueStyle.pgVSTextOnly);
                        dgObjProps.set_NameForeColor(lTemp, unchecked((uint)System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.DimGray)));
                        dgObjProps.set_ValueForeColor(lTemp, unchecked((uint)System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.DarkGray)));
                    }
                }
                //  Show window
                SSupportVersions sVersions;
                switch (m_modelObject.ObjectType)
                {
                    case EObjectTypes.V_POLAR:
                    case EObjectTypes.V_DEFECTFINDER:
                    case EObjectTypes.V_CONTOUR:
                        // These three types have no model window, so the search window is
                        // displayed and its size is used for the zoom fit test.
                        m_modelObject.ShowModelWin.Copy(m_modelObject.SearchWin);
                        w = m_modelObject.SearchWinWidth;
                        h = m_modelObject.SearchWinHeight;
                        break;
                    default:
                        m_modelObject.ShowModelWin.Copy(m_modelObject.ModelWin);
                        // The current origin is saved here so that a cancelled exit can put it
                        // back.
                        m_modelOrgX = m_modelObject.ModelOrgX;
                        m_modelOrgY = m_modelObject.ModelOrgY;
                        m_modelObject.ModelWin.GetBounds(ref l, ref t, ref w, ref h);
                        if (storeDC)
                        {
                            // Loads the object's don't-care pixels for editing. Geometric objects
                            // then clear the working don't-care buffer and recompute their edge
                            // pixels.
                            Vision.GetDontCarePixels(m_modelObject.Sequence.Camera, m_modelObject.Sequence.Name, m_modelObject.Name);
                            if (m_modelObject.ObjectType == EObjectTypes.V_GEO)
                            {
                                Vision.ClearDontCarePixels();
                                ((CGeometric)m_modelObject).GetEdgePixels();
                            }
                        }
                        break;
                }
                // The pointer tool appears only for objects with a model window, and the drawing
                // tools appear only when don't-care editing is allowed.
                tbarMgrVision.Tools["Pointer"].SharedProps.Visible = m_modelObject.HasModelWindow;
                tbarMgrVision.Tools["EraseAll"].SharedProps.Visible = storeDC;
                tbarMgrVision.Tools["Erase"].SharedProps.Visible = storeDC;
                tbarMgrVision.Tools["Brush"].SharedProps.Visible = storeDC;
                tbarMgrVision.Tools["BrushSize"].SharedProps.Visible = storeDC;
                tbarMgrVision.Tools["Rectangle"].SharedProps.Visible = storeDC;
                tbarMgrVision.Tools["Ellipse"].SharedProps.Visible = storeDC;

                ShowBrushes(false);
                SetStateButton("Pointer", true);
                SetStateButton("Brush", false);
                SetStateButton("Erase", false);
                picVision.Mouse.ModelEditMode = CVGMouse.EModelEditMode.Position;

                cb = (ComboBoxTool)tbarMgrVision.Tools["ZoomModel"];
                vl = cb.ValueList;
                vl.ValueListItems.Clear();
                // The candidate zoom factors run from 1x to 8x. Each list entry shows a percentage
                // as text and stores the same whole number as its value, so 1.5 becomes "150%"
                // with value 150.
                Zooms = new double[] { 1d, 1.5d, 2d, 2.5d, 3d, 4d, 8d };
                for (lTemp = 0; lTemp < Zooms.Length; lTemp++)
                {
                    string zoom;
                    zoom = string.Format("{0}%", (int)(100 * Zooms[lTemp]));
                    sVersions = m_modelObject.Sequence.CameraSupportedVersions;
                    // Cameras that support RC71 get every factor. Other cameras get only the
                    // factors at which the window fits strictly inside the video. For example, a
                    // 300 by 200 window in a 640 by 480 view keeps 1x, 1.5x and 2x (600 by 400)
                    // but drops 2.5x (750 by 500).
                    if (sVersions.RC71)
                    {
                        vl.ValueListItems.Add(Utils.CreateValueListItem(zoom, (int)(Zooms[lTemp] * 100d)));
                    }
                    else if (w * Zooms[lTemp] < picVision.VideoWidth && h * Zooms[lTemp] < picVision.VideoHeight)
                    {
                        vl.ValueListItems.Add(Utils.CreateValueListItem(zoom, (int)(Zooms[lTemp] * 100d)));
                    }
                }
                // The suspend state of all displays is saved before this sequence's display is
                // suspended, and RestoreSuspended on exit brings it back.
                Vision.VideoDisplays.SaveSuspended();
                Vision.VideoDisplays.SetSuspended(Vision.CurrentProject.ProjectNumber, Vision.CurrentSequence.SequenceNumber, true);
                picVision.SuspendNewVideo = false;
                picVision.ShowLive = false;
                picVision.ShowColor = false;
                picVision.ShowingModel = true;
                picVision.Mouse.ShowModel = true;

                SetZoom(-1d);

                picVision.HideSizeHandles();
                // All objects are set to NoPaint first, then the current one is set to ShowModel.
                // Reversing the order would overwrite the current object's mode.
                Vision.CurrentSequence.SetObjectMode(CVisionObject.EMode.NoPaint);
                Vision.CurrentSequence.CurrentObject.Mode = CVisionObject.EMode.ShowModel;
                cb = (ComboBoxTool)tbarMgrVision.Tools["ZoomModel"];
                // Selects the first zoom entry, which is 100% whenever that factor was added, to
                // match the SetModelZoom(1d) call below.
                cb.SelectedIndex = 0;
                picVision.GDI.DisplayMidPixel = false;
                SetModelZoom(1d);

                if (m_modelObject.ObjectType != EObjectTypes.V_POLAR)
                {
                    SetStateButton("Pointer", true);
                }
            }
            else
            {
                // Puts back each property row's original value style from m_objProps and the
                // normal black name and dark blue value colours.
                for (lTemp = 0; lTemp < m_objProps.Count; lTemp++)
                {
                    dgObjProps.set_ValueStyle(lTemp, (PropGrid70.pgValueStyle)m_objProps[lTemp].ValueStyle);
                    dgObjProps.set_NameForeColor(lTemp, unchecked((uint)System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Black)));
                    dgObjProps.set_ValueForeColor(lTemp, unchecked((uint)System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.DarkBlue)));
                }
                // Show the tabs again
                tabVision.Tabs[(int)ETabIndex.Seq].Visible = true;
                tabVision.Tabs[(int)ETabIndex.Vision].Visible = true;
                tabVision.Tabs[(int)ETabIndex.Jog].Visible = true;
                tabVision.Tabs[(int)ETabIndex.Cal].Visible = true;
                tbarMgrVision.Toolbars[(int)EToolbarIndex.ShowModel].Visible = false;
                tbarMgrVision.Toolbars[(int)EToolbarIndex.Edit].Visible = true;
                // For polar objects, the object's center is copied from the search window. The
                // copy is bracketed by IgnoreChange set to true and then false.
                if (m_modelObject.ObjectType == EObjectTypes.V_POLAR)
                {
                    m_modelObject.IgnoreChange = true;
                    ((CPolar)m_modelObject).CenterX = m_modelObject.SearchWin.CenterX;
                    ((CPolar)m_modelObject).CenterY = m_modelObject.SearchWin.CenterY;
                    m_modelObject.IgnoreChange = false;
                }
                else if (m_modelObject.ObjectType == EObjectTypes.V_DEFECTFINDER || m_modelObject.ObjectType == EObjectTypes.V_CONTOUR)
                {
                    //   Does Nothing by design
                }
                else if (cancel)
                {
                    // Restores the origin saved on entry. For geometric objects, it also restores
                    // the don't-care pixels and recomputes their edges.
                    m_modelObject.IgnoreChange = true;
                    m_modelObject.ModelOrgX = m_modelOrgX;
                    m_modelObject.ModelOrgY = m_modelOrgY;
                    m_modelObject.IgnoreChange = false;
                    if (m_modelObject.ObjectType == EObjectTypes.V_GEO)
                    {
                        Vision.RestoreDontCarePixels();
                        ((CGeometric)m_modelObject).GetEdgePixels();
                    }
                }
                else if (storeDC)
                {
                    // Commits the don't-care pixels edited during this session. Geometric objects
                    // then recompute their edge pixels from the new mask.
                    Vision.SetDontCarePixels();
                    if (m_modelObject.ObjectType == EObjectTypes.V_GEO)
                    {
                        ((CGeometric)m_modelObject).GetEdgePixels();
                    }
                }
                picVision.GDI.DisplayMidPixel = true;
                picVision.Mouse.ShowModel = false;
                picVision.ShowingModel = false;
                Vision.CurrentSequence.SetObjectMode(CVisionObject.EMode.Design);
                Vision.VideoDisplays.RestoreSuspended();
                // Turn back on stuff that we turned off
                if (Mode != EModes.ShowModel)
                {
                    btnTeach.Enabled = true;
                    btnRunObject.Enabled = true;
                    raise_ClipboardChanged(this, new ClipboardChangedEventArgs(true, (m_copyObject != null)));
                    // If File seq, don't turn on Live
                    // Already have valid image from playback
                    if (Vision.CurrentSequence.ImageSource == CVisionSequence.EImageSource.File)
                    {
                        picVision.ShowLive = false;
                    }
                    else
                    {
                        picVision.ShowLive = !IsToolbarItemChecked("Freeze");
                    }
                    picVision.ShowColor = !IsToolbarItemChecked("Color");
                    SetZoom(m_zoom);
                    picVision.Mouse.ActivateObject(Vision.CurrentSequence.CurrentObject.StepNumber);
                    // When not live, a snapshot is taken and marked ready so that the display
                    // still shows a fresh image.
                    if (!(picVision.ShowLive))
                    {
                        Vision.CurrentSequence.Snapshot();
                        picVision.NewVideoReady = true;
                    }
                }
            }
        }

        /// <summary>
        /// Applies only in MDI mode. Entering run mode cancels any model display, discarding its
        /// edits, then closes the teach window and the calibration point teaching. Every command
        /// and tab is then enabled or disabled to match the new state.
        /// </summary>
        public override void SetRunMode([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool running)
        {
            if (!(MdiMode))
                return;

            m_runMode = running;

            if (running)
            {
                if (m_showingModel)
                {
                    ShowModel(false, true);
                }
                if ((Vision.CurrentSequence != null) && (Vision.CurrentSequence.CurrentObject != null))
                {
                    Vision.CurrentSequence.CurrentObject.CloseTeachWindow();
                }
                if (Vision.TeachingCalPoints)
                {
                    ShowCalTeachPoints(false);
                }
                picVision.HideSizeHandles();
            }

            EnableVisButtons(!running && Vision.Sequences.Count > 0);
            EnableUserCmd("NewSequence", !running);
            EnableUserCmd("NewCal", !running);
            // DeleteCal is enabled only when not running and at least one calibration exists.
            EnableUserCmd("DeleteCal", !running && Vision.Calibs.Count > 0);
            tabVision.Tabs[(int)ETabIndex.Vision].Enabled = !running && Vision.RCIF.NumberOfRobots > 0;
            tabVision.Tabs[(int)ETabIndex.Jog].Enabled = !running && Vision.RCIF.NumberOfRobots > 0;

            if (running)
            {
                btnTeachPoints.Enabled = false;
                btnCalibrate.Enabled = false;
            }
            else
            {
                if ((Vision.CurrentSequence != null) && (Vision.CurrentSequence.CurrentObject != null))
                {
                    // Teach and run object need a current object that allows the action, and
                    // neither is available in offline mode.
                    btnTeach.Enabled = Vision.CurrentSequence.CurrentObject.Teachable && !Vision.OffLineMode;
                    btnRunObject.Enabled = Vision.CurrentSequence.CurrentObject.Runable && !Vision.OffLineMode;
                    UpdateHistoButton();
                    UpdateStatsButton();
                }
                if (Vision.CurrentCalib != null)
                {
                    // Both calibration buttons are changed only when a current calibration exists.
                    // Calibrate also requires its points to be taught and the system to be online.
                    btnTeachPoints.Enabled = Vision.Calibs.Count > 0;
                    btnCalibrate.Enabled = Vision.CurrentCalib != null && Vision.CurrentCalib.PointsTaught && !Vision.OffLineMode;
                }
            }
        }

        public override void ShowHelp()
        {
            Vision.ShowHelp(m_helpID);
        }

        /// <summary>
        /// Sets the four jog button labels from the robot's jog button orientation. Nothing changes
        /// in tool jog mode, and an orientation matching none of the cases leaves the labels as
        /// they are.
        /// </summary>
        public override void UpdateJogPrefs()
        {
            if (Vision.RCIF.JogMode == (int)EJogModes.JogModeTool)
                return;
            switch (Vision.RCIF.JogButtonOrientation)
            {
                case (int)EJogButtonOrientationTypes.JogButtonOrientationBase:
                    btnJogUp.Text = "-Y";
                    btnJogDown.Text = "+Y";
                    btnJogLeft.Text = "+X";
                    btnJogRight.Text = "-X";
                    break;
                case (int)EJogButtonOrientationTypes.JogButtonOrientationTool:
                    btnJogUp.Text = "-X";
                    btnJogDown.Text = "+X";
                    btnJogLeft.Text = "-Y";
                    btnJogRight.Text = "+Y";
                    break;
                case (int)EJogButtonOrientationTypes.JogButtonOrientationWorld:
                    btnJogUp.Text = "+Y";
                    btnJogDown.Text = "-Y";
                    btnJogLeft.Text = "-X";
                    btnJogRight.Text = "+X";
                    break;
                case (int)EJogButtonOrientationTypes.JogButtonOrientationUser:
                    btnJogUp.Text = "+X";
                    btnJogDown.Text = "-X";
                    btnJogLeft.Text = "+Y";
                    btnJogRight.Text = "-Y";
                    break;
            }
        }

        /// <summary>
        /// Re-initializes the jog tab only when it is the selected tab, which avoids work for a
        /// hidden tab.
        /// </summary>
        public override void UpdateJogTab()
        {
            //  Update Jog tab only if it is selected
            if (tabVision.SelectedTab.Index == (int)ETabIndex.Jog)
            {
                InitJogTab();
            }
        }

        /// <summary>
        /// Refills the robot combo and re-initializes the robot controls and status. m_initializing
        /// stays true for the whole sequence and is cleared only after the status update.
        /// </summary>
        public override void UpdateRobotControls()
        {
            m_initializing = true;
            Vision.RCIF.FillRobotCombo(cmbRobot);
            InitRobotControls();
            UpdateRobotStatus();
            m_initializing = false;
        }
    }
}

/*
 * Implements copying, deletion bookkeeping and on-screen drawing for a vision tool object. Copy
 * takes over a source object's settings, and CopyModel duplicates its trained model in one of
 * three ways: through the network camera, through a temporary model file, or by copying the model
 * files during import. Draw chooses what to paint from the current Mode, then paints the search
 * windows, the labels, and the model window with its origin marker through Sequence.GDI, using
 * GetDisplaySearchWin, GetLabelRect and GetLabel for geometry and text. DrawFlowChart paints the
 * object's box in the sequence flow chart on a given CVisGDI. The remaining helpers map colours,
 * polarities, edge sorts and icon indices to display text or library values.
 */
using System;
using System.IO;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using beldaNor;

namespace jalmeTix
{
    public partial class CVisionObject
    {
        /// <summary>
        /// Copies the display and result settings from srcObj onto this object. The search window
        /// is copied into the existing SearchWin object and then applied through UpdateSearchWin.
        /// The trained model is not touched here; CopyModel handles it separately.
        /// </summary>
        public virtual void Copy(CVisionObject srcObj)
        {
            this.AbortSeqOnFail = srcObj.AbortSeqOnFail;
            this.BackColor = srcObj.BackColor;
            this.Caption = srcObj.Caption;
            this.CurrentResult = srcObj.CurrentResult;
            // Whether Enabled is copied depends on the camera of this object's sequence, not the
            // source's camera: it is copied only when that camera reports RC730 support.
            SSupportVersions versions;
            versions = this.Sequence.CameraSupportedVersions;
            if (versions.RC730)
            {
                this.Enabled = srcObj.Enabled;
            }
            this.FailColor = srcObj.FailColor;
            this.FoundColor = srcObj.FoundColor;
            // A frame object keeps its own frame link. Every other type takes over the source's
            // frame link, frame result and both frame vectors.
            if (this.ObjectType != EObjectTypes.V_FRAME)
            {
                this.Frame = srcObj.Frame;
                this.FrameResult = srcObj.FrameResult;
                this.FrameVectorAngle1 = srcObj.FrameVectorAngle1;
                this.FrameVectorAngle2 = srcObj.FrameVectorAngle2;
                // The lengths are read from the source's backing fields directly, while the angles
                // are read through the properties.
                this.FrameVectorLength1 = srcObj.m_frameVectorLength1;
                this.FrameVectorLength2 = srcObj.m_frameVectorLength2;
            }
            this.Graphics = srcObj.Graphics;
            this.LabelBackColor = srcObj.LabelBackColor;
            this.PassColor = srcObj.PassColor;
            this.PassType = srcObj.PassType;
            // SearchWin.Copy fills the existing window object, and UpdateSearchWin follows so that
            // the copied window is applied to this object; the two calls belong together in this
            // order.
            this.SearchWin.Copy(srcObj.SearchWin);
            this.UpdateSearchWin();
        }

        /// <summary>
        /// Duplicates srcObj's trained model into this object. Outside import it uses the live
        /// model: a real network camera copies it camera-side, otherwise the model goes through a
        /// temporary file that is either loaded now or kept for a temporary copy. During import it
        /// copies the model files on disk instead. Nothing is copied unless srcObj has a model and
        /// its name resolves in this object's sequence.
        /// </summary>
        public virtual void CopyModel(CVisionObject srcObj)
        {
            int i;
            string tmpModelFile;
            string[] srcModelFiles;
            string srcModelFile;
            string[] destModelFiles;
            CCamera cam = null;
            tmpModelFile = null;
            srcModelFiles = null;
            destModelFiles = null;

            // The camera is looked up before any early return, but it is only used on the
            // non-import path.
            cam = this.Sequence.Project.get_Cameras(this.Sequence.Camera);

            // The source is looked up by name in this object's sequence. If the name is not found
            // there, the method returns without copying anything.
            if (this.Sequence[srcObj.Name] == null)
                return;

            if (srcObj.HasModel)
            {
                // Cleared first so that a path left from an earlier copy does not survive when
                // this call takes another route.
                m_copyModelFile = "";

                if (!Vision.Importing)
                {
                    // The live-model path is taken for a source that is not a temporary copy, or
                    // for any source in the same sequence as this object.
                    if (!srcObj.IsTempCopy || this.Sequence == srcObj.Sequence)
                    {
                        // Requires a model that reports OK and a ModelStep of 0. Otherwise control
                        // falls through, and since Importing is false nothing is copied.
                        if (srcObj.ModelOK && srcObj.ModelStep == 0)
                        {
                            if (cam.IsRealNetworkCamera)
                            {
                                // The camera copies the model between the two sequence and object
                                // name pairs itself, and this object is then marked as having a
                                // changed model.
                                cam.NetworkCamera.CopyModel(srcObj.Sequence.Name, srcObj.Name, this.Sequence.Name, m_name);
                                m_modelChanged = true;
                            }
                            else
                            {
                                tmpModelFile = srcObj.GetTempModelFileName();

                                // Saving to the temporary file must not change whether the source
                                // counts as modified, so its ModelChanged flag is captured before
                                // SaveModel and restored after it.
                                bool modelChanged = srcObj.ModelChanged;
                                srcObj.SaveModel(tmpModelFile);
                                srcObj.ModelChanged = modelChanged;
                                // A temporary destination only records the file path and registers
                                // the file for later deletion through Vision. A real destination
                                // loads the model at once and is flagged as changed.
                                if (this.IsTempCopy)
                                {
                                    m_copyModelFile = tmpModelFile;
                                    Vision.AddModelFileToDelete(tmpModelFile);
                                }
                                else
                                {
                                    this.LoadModel(tmpModelFile, true);
                                    m_modelChanged = true;
                                }
                            }
                            return;
                        }
                    }
                }

                // The import path runs only when the source's main model file exists. It pairs the
                // source and destination file lists by index and overwrites existing files, so the
                // destination list must be at least as long as the source list.
                if (Vision.Importing)
                {
                    srcModelFile = srcObj.GetModelFileName();
                    if (File.Exists(srcModelFile))
                    {
                        srcModelFiles = srcObj.GetModelFiles();
                        destModelFiles = this.GetModelFiles();
                        for (i = 0; i < srcModelFiles.Length; i++)
                        {
                            System.IO.File.Copy(srcModelFiles[i], destModelFiles[i], true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues this object's model file for deletion through Vision.AddModelFileToDelete rather
        /// than deleting it directly. Only None, V_EDGE, V_IMAGEOP, V_CODE, V_CAL and
        /// V_CORNERFINDER queue a file; every other listed type, and any type not listed, leaves
        /// its files alone.
        /// </summary>
        public virtual void Delete()
        {
            switch (this.ObjectType)
            {
                case EObjectTypes.None: //V_NONE
                    Vision.AddModelFileToDelete(this.GetModelFileName());
                    break;
                case EObjectTypes.V_CORR:
                    break;
                case EObjectTypes.V_BLOB:
                    break;
                case EObjectTypes.V_EDGE:
                    Vision.AddModelFileToDelete(this.GetModelFileName());
                    break;
                case EObjectTypes.V_POLAR:
                    break;
                case EObjectTypes.V_LINE:
                    break;
                case EObjectTypes.V_POINT:
                    break;
                case EObjectTypes.V_FRAME:
                    break;
                case EObjectTypes.V_IMAGEOP:
                    Vision.AddModelFileToDelete(this.GetModelFileName());
                    break;
                case EObjectTypes.V_OCR:
                    break;
                case EObjectTypes.V_CODE:
                    Vision.AddModelFileToDelete(this.GetModelFileName());
                    break;
                case EObjectTypes.V_GEO:
                    break;
                case EObjectTypes.V_SEQ:
                    break;
                case EObjectTypes.V_CAL:
                    Vision.AddModelFileToDelete(this.GetModelFileName());
                    break;
                case EObjectTypes.V_COLORMATCH:
                    break;
                case EObjectTypes.V_LINEFINDER:
                    break;
                case EObjectTypes.V_ARCFINDER:
                    break;
                case EObjectTypes.V_DEFECTFINDER:
                    break;
                case EObjectTypes.V_LINEINSPECTOR:
                    break;
                case EObjectTypes.V_ARCINSPECTOR:
                    break;
                case EObjectTypes.V_BOXFINDER:
                    break;
                case EObjectTypes.V_CORNERFINDER:
                    Vision.AddModelFileToDelete(this.GetModelFileName());
                    break;
            }
        }       

        public virtual void DeleteModel()
        { 
        }

        /// <summary>
        /// Paints the object on the sequence image in three layers: search windows, then labels,
        /// then the model window with its origin marker. Local flags set from Mode decide which
        /// layers appear, and a hidden object or ActiveDesign mode paints nothing. The line colour
        /// comes from SetForeColor unless the multi-result pass overrides it for each result.
        /// </summary>
        public virtual void Draw()
        {
            bool drawRunLabels, drawModelWin, drawModelOrg, drawSearchWin, drawLabels;
            CVisWindow modelWin = null; 
            CVisionObject tmpParentObj;
            CVisWindow searchWin = null;
            int i;
            Point[] p = null;
            System.Drawing.Color tmpLabelBackColor;
            // Used only for a rotated model window, to turn the model origin into image
            // coordinates.
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
            
            drawSearchWin = true;
            drawModelWin = false;
            drawModelOrg = false;
            drawLabels = true;
            // Run and Aborted count as run display. In run display, an object with multiple search
            // gets one window and one label per result.
            drawRunLabels = (this.Mode == CVisionObject.EMode.Run) || (this.Mode == CVisionObject.EMode.Aborted);
            // Starts with the design label background; Design, NoPaint and Aborted switch to the
            // run background below.
            tmpLabelBackColor = this.m_labelBackColor;
            searchWin = this.GetDisplaySearchWin();
            this.SetForeColor();
            
            if (this.m_hidden)
                return;

	        //depending on the current mode, set the properties
	        switch (this.Mode)
            {
                // Mode value 0 keeps the search window and shows labels unless Vision forces
                // labels off.
                case 0:
                    drawLabels = (!Vision.ForceLabelsOff);
                    break;
                case CVisionObject.EMode.Design:
                    // In Design mode the search window shows when run graphics are All, when
                    // Vision forces graphics on, or for a V_TEXT object whose run graphics are
                    // anything but None. Labels need All or forced graphics, and also no forced
                    // label suppression.
                    drawSearchWin = ((this.m_runGraphics == CVisionObject.EGraphics.All) ||
                                    (Vision.ForceGraphicsOn) ||
                                    ((this.ObjectType == EObjectTypes.V_TEXT) && (this.m_runGraphics != CVisionObject.EGraphics.None)));
                    drawModelWin = false;
                    drawLabels = ((this.m_runGraphics == CVisionObject.EGraphics.All) ||
                                    (Vision.ForceGraphicsOn)) && (!Vision.ForceLabelsOff);
                    tmpLabelBackColor = this.m_runLabelBackColor;
                    // A V_TEXT object hides its label when it is centred on another step, its
                    // centre result is 0 and it has found something.
                    if (this.ObjectType == EObjectTypes.V_TEXT)
                    {
                        if (this.m_centerStep > 0 && this.m_centerPntObjResult == 0 && this.m_numberFound > 0)
                            drawLabels = false;
                    }
                    break;
                case CVisionObject.EMode.Run:
                    drawSearchWin = true;
                    // In Run mode the model window shows only while the mouse is dragging a model
                    // window.
                    drawModelWin = (Vision.Mouse != null) && (Vision.Mouse.MoveType == CVGMouse.EMoveTypes.ModelWin);
                    drawModelOrg = false;
                    drawLabels = true;
                    break;
                case CVisionObject.EMode.Move: //Move mode
                    // Image operations show a model window only for the ColorFilter operation at
                    // model step 0. The cast assumes every V_IMAGEOP object is a CImageOp and
                    // throws InvalidCastException otherwise.
                    if (this.ObjectType == EObjectTypes.V_IMAGEOP)
                    {
                        drawModelWin = ((this.m_modelStep == 0) && (((jalmeTix.CImageOp)this).Operation == CVisionObject.EOperation.ColorFilter));
                    }
                    else
                    {
                        drawModelWin = (this.m_hasModelWindow && (this.m_modelStep == 0));
                        drawModelOrg = this.m_hasModelWindow && (this.m_modelStep == 0);
                    }
                    drawLabels = true;
                    break;
                case CVisionObject.EMode.ActiveDesign:
                    return;
                case CVisionObject.EMode.NoPaint:
                case CVisionObject.EMode.Aborted:
                    // NoPaint and Aborted draw with dotted lines. The dash style is set on the
                    // shared GDI, so it also applies to everything drawn later in this call.
                    Sequence.GDI.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    drawLabels = (!Vision.ForceLabelsOff);
                    tmpLabelBackColor = this.m_runLabelBackColor;
                    break;
                case CVisionObject.EMode.Step:
                    // Step mode shows only the model window and origin, with no search window and
                    // no labels.
                    drawLabels = false;
                    drawSearchWin = false;
                    drawModelWin = this.m_hasModelWindow;
                    drawModelOrg = this.m_hasModelWindow;
                    break;
                case CVisionObject.EMode.ShowModel:
                    // ShowModel always draws the model window and its origin. The search window
                    // and labels show only when a mouse object exists and is not itself in
                    // ShowModel state.
                    drawSearchWin = (Vision.Mouse != null) && (!Vision.Mouse.ShowModel);
                    drawModelWin = true;
                    drawModelOrg = true;
                    drawLabels = (Vision.Mouse != null) && (!Vision.Mouse.ShowModel);
                    break;
                case CVisionObject.EMode.MoveModelOrg:
                    drawSearchWin = true;
                    drawModelWin = this.m_hasModelWindow && (this.m_modelStep == 0);
                    // While the model origin is being moved, its cross is drawn only when the
                    // mouse drag is of type SearchWin.
                    drawModelOrg = this.m_hasModelWindow && (Vision.Mouse != null) && (Vision.Mouse.MoveType == CVGMouse.EMoveTypes.SearchWin);
                    drawLabels = true;
                    break;
            }

            if (drawSearchWin)
            {
                // With several results, each result's window is drawn separately and coloured pass
                // or fail by whether this object found that result.
                if (drawRunLabels && this.HasMultipleSearch)
                {
                    // Results are paired with a parent step: the run centre step when one is set,
                    // otherwise the run frame step. Index i starts at 1, matching the 1-based
                    // result index of get_Found and GetDisplaySearchWin.
                    tmpParentObj = this.m_runCenterStep > 0 ? this.Sequence[this.m_runCenterStep] : this.Sequence[this.m_runFrameStep];
                    for (i = 1; i <= this.m_numOfResults; i++)
                    {
                        // Result i is drawn when the parent found its own result i. When this
                        // object found nothing, result 1 is still drawn so a failed search stays
                        // visible. For example, with 3 results and a parent that found results 1
                        // and 3, windows 1 and 3 are drawn.
                        if ((i <= tmpParentObj.NumOfResults && tmpParentObj.get_Found(i)) || (i == 1 && this.NumberFound == 0))
                        {
                            // A defect finder inverts the colours, since finding something there
                            // counts as failure.
                            if (this.ObjectType != EObjectTypes.V_DEFECTFINDER)
                                Sequence.GDI.ForeColor = get_Found(i) ? this.m_runPassColor : this.m_runFailColor;
                            else
                                Sequence.GDI.ForeColor = get_Found(i) ? this.m_runFailColor : this.m_runPassColor;
                            searchWin = this.GetDisplaySearchWin(i);
                            this.DrawSearchWin(searchWin);
                        }
                    }
                }
                else
                {
                    // Single-result or non-run display uses the window fetched before the switch,
                    // with the colour from SetForeColor.
                    this.DrawSearchWin(searchWin);
                }
            }

            if (drawLabels)
            {
                Rectangle labelRect;
                // Labels follow the same per-result rule and colours as the windows above. Each is
                // placed by GetLabelRect(i) and drawn on the chosen label background.
                if (drawRunLabels && this.HasMultipleSearch)
                {
                    tmpParentObj = this.m_runCenterStep > 0 ? this.Sequence[this.m_runCenterStep] : this.Sequence[this.m_runFrameStep];
                    for (i = 1; i <= this.m_numOfResults; i++)
                    {
                        if ((i <= tmpParentObj.NumOfResults && tmpParentObj.get_Found(i)) || (i == 1 && this.NumberFound == 0))
                        {
                            if (this.ObjectType != EObjectTypes.V_DEFECTFINDER)
                                Sequence.GDI.ForeColor = get_Found(i) ? this.m_runPassColor : this.m_runFailColor;
                            else
                                Sequence.GDI.ForeColor = get_Found(i) ? this.m_runFailColor : this.m_runPassColor;
                            labelRect = this.GetLabelRect(i);
                            Sequence.GDI.DrawText(labelRect.Left, labelRect.Top, this.GetLabel(i), tmpLabelBackColor);
                        }
                    }
                }
                else
                {
                    labelRect = this.GetLabelRect();
                    Sequence.GDI.DrawText(labelRect.Left, labelRect.Top, this.GetLabel(), tmpLabelBackColor);
                }
            }

            // Drawing the model window needs a model window object, the drawModelWin flag set and
            // m_noShowModelWin cleared.
            if (this.m_modelWin != null && drawModelWin && !this.m_noShowModelWin)
            {
                int modelWinOffset;

                // While the mouse shows the model, the separate show-model window is used, and a
                // rectangular window grows by one pixel on each side.
                if (Vision.Mouse != null && Vision.Mouse.ShowModel)
                {
                    modelWinOffset = 1;
                    modelWin = this.m_showModelWin;
                }
                else
                {
                    modelWinOffset = 0;
                    modelWin = this.m_modelWin;
                }
                int scale;
                // DrawIndicatorScale is rounded half away from zero: 1.5 gives 2, 1.4 gives 1 and
                // -1.5 gives -2. The result sizes the origin cross and its grab box.
                if (this.Sequence.DrawIndicatorScale > 0.0)
                    scale = (int)(this.Sequence.DrawIndicatorScale + 0.5);
                else
                    scale = (int)(this.Sequence.DrawIndicatorScale - 0.5);

                switch (modelWin.WindowType)
                {
                    case EWindowType.Rectangle:
                        // The offset is subtracted from the first corner and added to the second.
                        // For example, X1=10 and X2=50 become 9 and 51 when the offset is 1.
                        Sequence.GDI.DrawRectangle(modelWin.X1 - modelWinOffset, modelWin.Y1 - modelWinOffset, modelWin.X2 + modelWinOffset, modelWin.Y2 + modelWinOffset);
                        break;
                    case EWindowType.RotatedRectangle:
                        Sequence.GDI.DrawWindow(modelWin);
                        break;
                    case EWindowType.Circle:
                        Sequence.GDI.DrawCircle(modelWin.CenterX, modelWin.CenterY, (int)modelWin.Radius);
                        break;
                }

                // The origin marker is skipped for OCR, colour match and image operation objects.
                if (drawModelOrg && this.ObjectType != EObjectTypes.V_OCR && this.ObjectType != EObjectTypes.V_COLORMATCH && this.ObjectType != EObjectTypes.V_IMAGEOP)
                {
                    switch (modelWin.WindowType)
                    {
                        case EWindowType.Rectangle:
                        case EWindowType.Circle:
                            // For upright and circular windows the origin is an offset from X1,Y1.
                            // The cross is scale*10 in size, so scale 2 gives 20.
                            Sequence.GDI.DrawCross(modelWin.X1 + this.m_modelOrgX, modelWin.Y1 + this.m_modelOrgY, scale * 10);
                            // While the origin is being moved by hand rather than auto-centred, a
                            // square of half-size scale*7 is drawn around it as a grab handle;
                            // scale 2 gives a 28-pixel square.
                            if (this.Mode == CVisionObject.EMode.MoveModelOrg && !this.m_modelOrgAutoCenter)
                            {
                                double left, right, top, bottom;
                                left = modelWin.X1 + this.m_modelOrgX - scale * 7;
                                right = modelWin.X1 + this.m_modelOrgX + scale * 7;
                                top = modelWin.Y1 + this.m_modelOrgY - scale * 7;
                                bottom = modelWin.Y1 + this.m_modelOrgY + scale * 7;
                                Sequence.GDI.DrawRectangle(left, top, right, bottom);
                            }
                            break;
                        case EWindowType.RotatedRectangle:
                            // For a rotated window, the origin is first placed in the unrotated
                            // window: its centre, minus half the width and height, plus the origin
                            // offset. It is then rotated about the lower-left corner by -Angle.
                            Point point1 = new Point();
                            p = new System.Drawing.Point[2];
                            point1 = (Point)modelWin[((int)EInspectWindowPoints.PointLL)];
                            p[0] = point1;
                            Point point = new Point(modelWin.CenterX + (int)this.m_modelOrgX - modelWin.Width / 2,
                                                    modelWin.CenterY + (int)this.m_modelOrgY - modelWin.Height / 2);
                            p[1] = point;
                            // ang1 is the window angle multiplied by Module1.dp and orients the
                            // cross and the grab box. The Matrix rotation below takes Angle
                            // directly in degrees.
                            double ang1 = modelWin.Angle * Module1.dp;
                            System.Drawing.PointF temp = new System.Drawing.PointF();
                            temp = p[0];
                            matrix.RotateAt(Convert.ToSingle(-modelWin.Angle), temp);
                            // TransformPoints rotates both points in place. p[0] is the pivot and
                            // stays where it is; p[1] becomes the rotated origin.
                            matrix.TransformPoints(p);

                            Sequence.GDI.DrawCross(p[1].X, p[1].Y, ang1, scale * 10, scale * 10);

                            if (this.Mode == CVisionObject.EMode.MoveModelOrg && !this.m_modelOrgAutoCenter)
                            {
                                double left, right, top, bottom;
                                left = p[1].X - scale * 7;
                                right = p[1].X + scale * 7;
                                top = p[1].Y - scale * 7;
                                bottom = p[1].Y + scale * 7;
                                // An unrotated window gets a plain rectangle. Otherwise the grab
                                // box is drawn rotated by ang1 around the same bounds.
                                if (ang1 == 0)
                                    Sequence.GDI.DrawRectangle(left, top, right, bottom);
                                else
                                    Sequence.GDI.DrawRotatedBox(scale * 7, scale * 7, left, top, right, bottom, ang1);
                            }
                            break;
                    }
                }
            }

            // Restores solid lines on the shared GDI after Step or Aborted drawing, so later
            // drawing does not inherit a dotted style.
            if (this.Mode == EMode.Step || this.Mode == EMode.Aborted)
                Sequence.GDI.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
        }

        /// <summary>
        /// Draws an arrowhead with its tip at x,y as two barbs. Each barb is a line of length
        /// 10*DrawIndicatorScale, truncated to int, running to the tip; for example, scale 1.5
        /// gives barbs 15 long. The barbs sit at searchWinAngle-90+150 and searchWinAngle-90-150,
        /// each multiplied by Module1.dp and passed to Math.Cos and Math.Sin.
        /// </summary>
        public void DrawArrow(double searchWinAngle, double x, double y)
        {
            double ang;
            int arrowLength;
            double ptX, ptY;
            double pl = 150;

            arrowLength = (int)(10 * this.Sequence.DrawIndicatorScale);

            ang = (searchWinAngle - 90 + pl) * Module1.dp;
            ptX = x + (double)(System.Math.Cos(ang) * arrowLength);
            // The sine term is subtracted from y because screen y grows downward.
            ptY = y - (double)(System.Math.Sin(ang) * arrowLength);
            Sequence.GDI.DrawLine(ptX, ptY, x, y);

            ang = (searchWinAngle - 90 - pl) * Module1.dp;
            ptX = x + (double)(System.Math.Cos(ang) * arrowLength);
            ptY = y - (double)(System.Math.Sin(ang) * arrowLength);
            Sequence.GDI.DrawLine(ptX, ptY, x, y);
        }

        /// <summary>
        /// Draws one edge search line along the chosen side of the search window for the 0-based
        /// resultIndex, which is why 1 is added for GetDisplaySearchWin. An arrowhead then shows
        /// the search direction. The line is laid out in the unrotated window and then rotated
        /// about the side's anchor corner by the window angle.
        /// </summary>
        public void DrawEdgeSearchLine(int side, int startOffset, int endOffset, int length, int resultIndex, int edgeIndex, CVisionObject.SLineFinderEdgeResults edgeResults)
        {
            CVisWindow searchWin = null;
            double x1, y1, x2, y2;
            System.Drawing.PointF[] p = null;
            double spacing_internal;
            int width;
            Point rotationPoint;
            int numOfEdges;
            double ang;
            bool found;
            System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();

            p = new System.Drawing.PointF[2];

            found = false;
            searchWin = this.GetDisplaySearchWin(resultIndex + 1);
            rotationPoint = new Point();

            // Run mode spaces the lines by the run edge count; other modes use the design count.
            if (this.Mode == CVisionObject.EMode.Run)
                numOfEdges = this.m_runNumberOfEdges;
            else
                numOfEdges = this.m_numberOfEdges;

            // For each side, the usable span is the side length minus both offsets, divided into
            // numOfEdges-1 gaps so that the first and last lines sit on the offsets. Example for
            // the default side: Width 100, offsets 10 and 10, and 5 edges give a span of 80 and
            // spacing of 20. Edge 2 then starts at TL.X+10+40 = TL.X+50 and runs length pixels
            // toward +y.
            switch (side)
            {
                //Top
                case 2:
                    //Calc in local coordinate
                    width = searchWin.Height - startOffset - endOffset;
                    // Side 2 steps down in y from the TR corner, and each line runs length pixels
                    // toward -x. The arrow angle adds 270 to the window angle.
                    spacing_internal = (double)width / (double)(numOfEdges - 1);
                    x1 = ((Point)searchWin[((int)EInspectWindowPoints.PointTR)]).X;
                    y1 = ((Point)searchWin[((int)EInspectWindowPoints.PointTR)]).Y + spacing_internal * edgeIndex + startOffset;
                    x2 = x1 - length;
                    y2 = y1;
                    rotationPoint = (Point)searchWin[((int)EInspectWindowPoints.PointTR)];
                    ang = searchWin.Angle + 270;
                    break;
                //Right
                case 3:
                    //Calc in local coordinate
                    width = searchWin.Width - startOffset - endOffset;
                    // Side 3 steps toward -x from the BR corner, and each line runs length pixels
                    // toward -y. The arrow angle adds 180 to the window angle.
                    spacing_internal = (double)width / (double)(numOfEdges - 1);
                    x1 = (double)((Point)searchWin[((int)EInspectWindowPoints.PointBR)]).X - startOffset - spacing_internal * edgeIndex;
                    y1 = ((Point)searchWin[((int)EInspectWindowPoints.PointBR)]).Y;
                    x2 = x1;
                    y2 = y1 - length;
                    rotationPoint = (Point)searchWin[((int)EInspectWindowPoints.PointBR)];
                    ang = searchWin.Angle + 180;
                    break;
                //Bottom
                case 4:
                    //Calc in local coordinate
                    width = searchWin.Height - startOffset - endOffset;
                    // Side 4 steps upward from the TL corner's y plus Height, and each line runs
                    // length pixels toward +x. The arrow angle adds 90 to the window angle.
                    spacing_internal = (double)width / (double)(numOfEdges - 1);
                    x1 = ((Point)searchWin[((int)EInspectWindowPoints.PointTL)]).X;
                    y1 = ((Point)searchWin[((int)EInspectWindowPoints.PointTL)]).Y + searchWin.Height - spacing_internal * edgeIndex - startOffset;
                    x2 = x1 + length;
                    y2 = y1;
                    rotationPoint = (Point)searchWin[((int)EInspectWindowPoints.PointTL)];
                    ang = searchWin.Angle + 90;
                    break;
                //Left
                default:
                    //Calc in local coordinate
                    width = searchWin.Width - startOffset - endOffset;
                    // Any other side value uses this layout: lines step along +x from TL, run
                    // toward +y, and take the window angle itself for the arrow.
                    spacing_internal = (double)width / (double)(numOfEdges - 1);
                    x1 = ((Point)searchWin[((int)EInspectWindowPoints.PointTL)]).X + startOffset + spacing_internal * edgeIndex;
                    y1 = ((Point)searchWin[((int)EInspectWindowPoints.PointTL)]).Y;
                    x2 = x1;
                    y2 = y1 + length;
                    rotationPoint = (Point)searchWin[((int)EInspectWindowPoints.PointTL)];
                    ang = searchWin.Angle;
                    break;
            }

            p[0].X = (float)x1;
            p[0].Y = (float)y1;
            p[1].X = (float)x2;
            p[1].Y = (float)y2;
            System.Drawing.PointF temp = new System.Drawing.PointF(rotationPoint.X, rotationPoint.Y);
            // Rotation is by -Angle degrees about the anchor corner, the same way Draw places a
            // rotated model origin.
            matrix.RotateAt(Convert.ToSingle(-searchWin.Angle), temp);
            matrix.TransformPoints(p);

            x1 = p[0].X;
            y1 = p[0].Y;
            x2 = p[1].X;
            y2 = p[1].Y;

            if (this.Mode == CVisionObject.EMode.Run)
            {
                // In Run mode the line is coloured by this edge's Found flag, using the design
                // pass and fail colours rather than the run colours used in Draw.
                found = edgeResults.Found;

                Color c;
                if (found)
                    c = m_passColor;
                else
                    c = m_failColor;
                Sequence.GDI.ForeColor = c;
                Sequence.GDI.DrawLine(x1, y1, x2, y2);

                //Show result
                if (found)
                {
                    // When the edge was found, the end that carries the arrow moves to the found
                    // pixel after the line is drawn. The full line stays visible and the arrow
                    // marks the edge.
                    if (this.m_direction == EDirection.InsideOut)
                    {
                        x2 = (double)edgeResults.PixelX;
                        y2 = (double)edgeResults.PixelY;
                    }
                    else
                    {
                        x1 = (double)edgeResults.PixelX;
                        y1 = (double)edgeResults.PixelY;
                    }
                }
            }
            else
            {
                Sequence.GDI.DrawLine(x1, y1, x2, y2);
            }

            //Draw an arrowhead showing the upstroke and downstroke directions
            if (this.m_direction == EDirection.InsideOut)
            {
                // InsideOut puts the arrow at the line's far end, pointing along ang. Otherwise
                // the arrow sits at the start, turned by 180 degrees.
                DrawArrow(ang, x2, y2);
            }
            else
            {
                DrawArrow(ang + 180, x1, y1);
            }
        }

        /// <summary>
        /// Paints this step's box in the flow chart on gdi. The box has a connector arrow from the
        /// previous box, an outline in a state colour, the bold step number, the type icon and
        /// name, an optional status icon and the object name. Layout comes from
        /// gdi.FlowChartParams, and while this step is being dragged its box follows the mouse
        /// instead of its slot.
        /// </summary>
        public virtual void DrawFlowChart(CVisGDI gdi)
        {
            beldaNor.CGDI.SFlowChartParams chartParams;
            int bottomY, x, stepNumber, width;
            System.Drawing.Color Color;
            string txt;
            Image image;
            int halfElementWidth;
            Graphics g;
            int imgIndex;
            System.Drawing.Brush fillColor = null;
            
            image = null;
            chartParams = null;
            g = null;
            txt = null;
            
            bottomY = 0;
            imgIndex = 0;
            Color = new System.Drawing.Color();

            chartParams = gdi.FlowChartParams;
            // During a drag in the cycle, m_dragStepNumber decides both the slot and the printed
            // number.
            stepNumber = chartParams.DragInCycle ? this.m_dragStepNumber : this.m_stepNumber;
            imgIndex = this.GetIconImgIndex();
    
	        //get the color for the object
	        if (this.m_enabled)
            {
	            // For enabled objects, Run mode uses DarkMagenta while properties are displayed
	            // and Blue otherwise, and picks the pass or fail status icon from Passed.
	            // ActiveDesign and ShowModel use Magenta, and other modes use Blue. Disabled
	            // objects are DarkGray with no status icon.
	            switch(this.Mode)
                {
		            case CVisionObject.EMode.Run:
                        if (this.m_propsDisplayed)
                            Color = System.Drawing.Color.DarkMagenta;
                        else
                            Color = System.Drawing.Color.Blue;
                        
                        if (this.Passed)
                            image = gdi.GetImageList.Images[(int)ACCtlLib.IconImages.image_run_pass];
                        else
                            image = gdi.GetImageList.Images[(int)ACCtlLib.IconImages.image_fail];
                        break;
		            case CVisionObject.EMode.ActiveDesign:
		            case CVisionObject.EMode.ShowModel:
                        Color = System.Drawing.Color.Magenta;
                        break;
		            default:
                        Color = System.Drawing.Color.Blue;
                        break;
                }

	            // A non-runnable object shows the run-error icon in any mode, replacing a pass or
	            // fail icon.
	            if (!this.RunableValue)
	                image = gdi.GetImageList.Images[(int)ACCtlLib.IconImages.image_run_error];
            }
            else
            {
                Color = System.Drawing.Color.DarkGray;
            }

            //draw the box
	        gdi.PenWidth = 1;

	        // The connector is drawn in black, or in dark gray when disabled, before the box
	        // colour is applied.
	        if (this.m_enabled)
                gdi.ForeColor = System.Drawing.Color.Black;
            else
                gdi.ForeColor = System.Drawing.Color.DarkGray;
	
            g = gdi.GetGraphics;

            width = gdi.Width;
	        // x is the horizontal centre of the box. It is the middle of the drawing width when
	        // the box fits; otherwise it is half the element width plus 4, so the box starts 4
	        // pixels from the left. halfElementWidth below is then the box's left edge.
	        if (chartParams.ElementWidth < width)
                x = (int) ((float)width / (float)2);
	        else
                x = chartParams.HalfElementWidth + 4;
	
	        halfElementWidth = x - chartParams.HalfElementWidth;

            if (!chartParams.DragInCycle || chartParams.DragStep != this.m_stepNumber)
            {
                // The box top for step n is TopMargin + (ObjElementHeight + DistBetweenElements)*n
                // - DistBetweenElements; with margin 10, height 40, gap 20 and step 2, that is
                // 110. The connector runs up one gap from there and ends in an arrow pointing at
                // the box. The box being dragged gets no connector.
                bottomY = chartParams.TopMargin + (chartParams.ObjElementHeight + chartParams.DistBetweenElements) * (stepNumber) - chartParams.DistBetweenElements;
                gdi.DrawLine(x, bottomY, x, bottomY - chartParams.DistBetweenElements);
                this.DrawFlowArrow(gdi, x, bottomY, 270);
            }

            gdi.ForeColor = Color;


            if (chartParams.DragInCycle && chartParams.DragStep == this.m_stepNumber)
            {
                // The dragged box is placed at the mouse y, minus the grab offset, plus the GDI's
                // YOffset. It is never placed above TopMargin + SeqElementHeight + 3, which keeps
                // it below the sequence element.
                bottomY = chartParams.DragMouseY - chartParams.DragMouseYOffset;
                bottomY += gdi.YOffset;
                int seqMarginYPos = chartParams.TopMargin + chartParams.SeqElementHeight + 3;
                if (bottomY < seqMarginYPos)
                    bottomY = seqMarginYPos;

                // A white fill covers whatever lies beneath the moving box, and its outline is
                // dashed. The dash style is left set on gdi after this call.
                fillColor = new System.Drawing.SolidBrush(System.Drawing.Color.White);
                gdi.FillRectangle(fillColor, halfElementWidth, bottomY, chartParams.ElementWidth, chartParams.ObjElementHeight);
                gdi.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            }

            // DrawRectangle takes two corners, so the box spans ElementWidth by ObjElementHeight
            // from its left edge and top.
            gdi.DrawRectangle(halfElementWidth, bottomY, halfElementWidth + chartParams.ElementWidth, bottomY + chartParams.ObjElementHeight);

            if (this.m_enabled)
                gdi.ForeColor = System.Drawing.Color.Black;
            else
                gdi.ForeColor = System.Drawing.Color.DarkGray;


            gdi.FontBold = true;
            // The step label is centred on x, 5 pixels below the top, in bold that is switched off
            // right afterwards.
            txt = String.Format("Step {0}", stepNumber);
	        width = gdi.TextWidth(txt);
	        gdi.DrawText( x - width / 2, bottomY + 5, txt);
            gdi.FontBold = false;
	
	        //draw image and type name
            txt = this.GetObjectTypeName();
            // The width includes the icon width, so the icon and the type name are centred
            // together as one unit.
            width = gdi.TextWidth(txt) + (int) ACCtlLib.BitmapSize.flowchart_width;

            // Images go through the raw Graphics object, so these calls subtract gdi.XOffset and
            // YOffset themselves, unlike the gdi text and shape calls. A disabled object's icon is
            // drawn greyed by ControlPaint.DrawImageDisabled.
            if (this.m_enabled)
                g.DrawImage(gdi.GetImageList.Images[imgIndex], x - width / 2 - gdi.XOffset, bottomY + (int)ACCtlLib.BitmapSize.flowchart_height - gdi.YOffset);
            else
            {
                Color disableColor = Color.Transparent;
                ControlPaint.DrawImageDisabled(g, gdi.GetImageList.Images[imgIndex], x - width / 2 - gdi.XOffset, bottomY + (int)ACCtlLib.BitmapSize.flowchart_height - gdi.YOffset, disableColor);
            }

            // The status icon sits 3 pixels inside the top-left corner of the box.
            if (image != null)
                g.DrawImage(image, halfElementWidth + 3 - gdi.XOffset, bottomY + 3 - gdi.YOffset);

	        gdi.DrawText(x - width / 2 + (int)ACCtlLib.BitmapSize.flowchart_width, bottomY + (int)ACCtlLib.BitmapSize.flowchart_width+2, txt);
	
            //draw name
	        width = gdi.TextWidth(m_name);
	        // The object name is centred on x, below the type line.
	        gdi.DrawText( x - width / 2, bottomY + (int)ACCtlLib.BitmapSize.flowchart_width+17, m_name);
        }

        /// <summary>
        /// Formats a tolerance for display. In RGB mode it is a single decimal number; otherwise it
        /// is split into its three low bytes as r,g,b. For example, 0x0A0B0C gives 658188 in RGB
        /// mode and 10,11,12 otherwise.
        /// </summary>
        public string GetColorToleranceText(int tolerance)
        {
            string text = null;
            string retval;
            int r, b, g;
            if (this.m_colorMode == EColorMode.RGB)
            {
                text = tolerance.ToString();
            }
            else //EILColor.  don't have shifts
	        {
		        r = (tolerance & 0xff0000) >> 16;
		        g = (tolerance & 0xff00) >> 8;
		        b = (tolerance & 0xff);

                text = String.Format("{0},{1},{2}", r, g, b);
	       }
	        retval = text;
            return retval;
        }
        /// <summary>
        /// Formats a colour value as r,g,b from bits 16-23, 8-15 and 0-7. Outside RGB mode the red
        /// part takes bits 16-27, so it can reach 4095. For example, 0x123456 gives 18,52,86 in
        /// either mode, while 0x01123456 gives red 274 outside RGB mode and 18 in RGB mode.
        /// </summary>
        public string GetColorValueText(int colorValue)
        {
            int r;
            string text = null;
            string retval;
            int g, b;

            if (this.m_colorMode == EColorMode.RGB)
            {
                r = (colorValue & 0xff0000) >> 16;
            }
            else//EILColor
            {
                r = (colorValue & 0x0fff0000) >> 16;
            }
            g = (colorValue & 0xff00) >> 8;
            b = (colorValue & 0xff);


            text = String.Format("{0},{1},{2}", r, g, b);
            retval = text;
            return retval;
        }
        /// <summary>
        /// The base version returns a fixed number and leaves the string as it was passed.
        /// </summary>
        public virtual int GetDontCarePixels(ref string dontCarePixelsStr)
        {
            return 7508;
        }

        /// <summary>
        /// Same fixed return for the byte-buffer form; data and byteCount are left as they were
        /// passed.
        /// </summary>
        public virtual int GetDontCarePixels(ref byte[] data, ref int byteCount)
        {
            return 7508;
        }

        /// <summary>
        /// Returns the model window and origin to draw through the ref arguments. Run, Move,
        /// ActiveDesign and ShowModel use the run-time values; every other mode uses the design
        /// values, whose origin is truncated to int.
        /// </summary>
        public virtual void GetDisplayModelData(ref int modelOrgX, ref int modelOrgY, ref CVisWindow modelWin)
        {
            //get the model search or run data for drawing
            switch (this.Mode)
            {
                case CVisionObject.EMode.Run:
                case CVisionObject.EMode.Move:
                case CVisionObject.EMode.ActiveDesign:
                case CVisionObject.EMode.ShowModel:
                    modelWin = this.m_runModelWin;
                    modelOrgX = this.m_runModelOrgX;
                    modelOrgY = this.m_runModelOrgY;
                    break;
                default:
                    //default is design mode
                    modelWin = this.m_modelWin;
                    modelOrgX = (int)this.m_modelOrgX;
                    modelOrgY = (int)this.m_modelOrgY;
                    break;
            }
        }

        /// <summary>
        /// Maps the object's edge polarity to the library's: LightToDark to DARK, DarkToLight to
        /// BRIGHT, and Both to ALL. Any other value reports an error through Vision.RaiseError and,
        /// if that call returns, yields the zero value of _EIL_POLARITY.
        /// </summary>
        public _EIL_POLARITY GetEILEdgePolarity(CVisionObject.EPolarity polarity)
        {
            _EIL_POLARITY eil_edgePolarity = 0;
            _EIL_POLARITY retVal;

            switch (polarity)
            {
                case jalmeTix.CVisionObject.EPolarity.LightToDark:
                    eil_edgePolarity = _EIL_POLARITY.EIL_POLARITY_DARK;
                    break;
                case jalmeTix.CVisionObject.EPolarity.DarkToLight:
                    eil_edgePolarity = _EIL_POLARITY.EIL_POLARITY_BRIGHT;
                    break;
                case jalmeTix.CVisionObject.EPolarity.Both:
                    eil_edgePolarity = _EIL_POLARITY.EIL_POLARITY_ALL;
                    break;
                default:
                    Vision.RaiseError(7509);
                    break;
            }
            retVal = eil_edgePolarity;

            return retVal;
        }
        /// <summary>
        /// Maps an edge sort setting to the library's integer code, 1 to 6, as labelled beside each
        /// case. An unlisted value gives 0.
        /// </summary>
        public int GetEILEdgeSort(CVisionObject.EEdgeSort edgeSort)
        {
            int eil_edgeSort = 0;
            int retval;

            switch (edgeSort)
            {
                // case 0 matches the enum member whose value is zero.
                case 0:
                    eil_edgeSort = 1; //EIL_EDGESORT_NONE;
                    break;
                case jalmeTix.CVisionObject.EEdgeSort.Score:
                    eil_edgeSort = 2; //EIL_EDGESORT_SCORE;
                    break;
                case jalmeTix.CVisionObject.EEdgeSort.PositionPos:
                    eil_edgeSort = 3; //EIL_EDGESORT_POSITION_POS;
                    break;
                case jalmeTix.CVisionObject.EEdgeSort.PositionNeg:
                    eil_edgeSort = 4; //EIL_EDGESORT_POSITION_NEG;
                    break;
                case jalmeTix.CVisionObject.EEdgeSort.Light:
                    eil_edgeSort = 5; //EIL_EDGESORT_LIGHT;
                    break;
                case jalmeTix.CVisionObject.EEdgeSort.Dark:
                    eil_edgeSort = 6; //EIL_EDGESORT_DARK;
                    break;
                default:
                    eil_edgeSort = 0; //EIL_EDGESORT_UNKNOWN;
                    break;
            }
            retval = eil_edgeSort;
            return retval;
        }


        public virtual void GetGUIProps(CVisProperties props, EPropertyMode mode)
        {
        }

        public virtual void GetGUIResults(beldaNor.CMyProperties results)
        {
        }

        /// <summary>
        /// Picks the flow chart icon index for ObjectType. V_GEO, V_SEQ, and any type not listed,
        /// such as V_TEXT, leave the result at 0.
        /// </summary>
        public int GetIconImgIndex()
        {
            int retval = 0;
            switch (ObjectType)
            {
                case EObjectTypes.None: //V_NONE
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_generic;
                    break;
                case EObjectTypes.V_CORR: //V_CORR
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_corr;
                    break;
                case EObjectTypes.V_BLOB: //V_BLOB
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_blob;
                    break;
                case EObjectTypes.V_EDGE: //V_EDGE
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_edge;
                    break;
                case EObjectTypes.V_POLAR: //V_POLAR
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_polar;
                    break;
                case EObjectTypes.V_LINE: //V_LINE
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_line;
                    break;
                case EObjectTypes.V_POINT: //V_POINT
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_point;
                    break;
                case EObjectTypes.V_FRAME: //V_FRAME
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_frame;
                    break;
                case EObjectTypes.V_IMAGEOP: //V_IMAGEOP
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_imageop;
                    break;
                case EObjectTypes.V_OCR: //V_OCR
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_ocr;
                    break;
                case EObjectTypes.V_CODE: //V_CODE
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_code;
                    break;
                case EObjectTypes.V_GEO: //V_GEOMETRIC
                    break;
                case EObjectTypes.V_SEQ: //V_SEQ
                    break;
                case EObjectTypes.V_CAL: //V_CAL
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_calibration;
                    break;
                case EObjectTypes.V_COLORMATCH: //V_COLORMATCH
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_colormatch;
                    break;
                case EObjectTypes.V_LINEFINDER:
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_linefinder;
                    break;
                case EObjectTypes.V_ARCFINDER:
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_arcfinder;
                    break;
                case EObjectTypes.V_DEFECTFINDER:
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_defectfinder;
                    break;
                case EObjectTypes.V_LINEINSPECTOR:
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_lineinspector;
                    break;
                case EObjectTypes.V_ARCINSPECTOR:
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_arcinspector;
                    break;
                case EObjectTypes.V_BOXFINDER:
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_boxfinder;
                    break;
                case EObjectTypes.V_CORNERFINDER:
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_cornerfinder;
                    break;
                case EObjectTypes.V_CONTOUR:
                    retval = (int)jalmeTix.ACCtlLib.IconImages.image_contour;
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Places the label for the given result just above the top-left of that result's search
        /// window on screen: X is 2 pixels right of the window's left edge, and Y is TextHeight+4
        /// above its top. When the top is above TextHeight+2, the label moves inside the window, 2
        /// pixels below its top, or for V_TEXT 2 pixels below the window's bottom. With TextHeight
        /// 12, a top at 50 gives Y 34 and a top at 10 gives Y 12.
        /// </summary>
        protected virtual System.Drawing.Rectangle GetLabelRect(int result)
        {
            CVisWindow searchWin = null;
            int scrnX, scrnY;
            System.Drawing.Rectangle retVal;
            System.Drawing.Rectangle labelRect = new System.Drawing.Rectangle();

            searchWin = this.GetDisplaySearchWin(result);
            scrnX = Sequence.GDI.ToXScale(searchWin.X1);
            scrnY = Sequence.GDI.ToYScale(searchWin.Y1);
            // Width and height come from the measured label text, so the rectangle fits the text
            // exactly.
            labelRect.Width = Sequence.GDI.TextWidth(GetLabel(result));
            labelRect.Height = Sequence.GDI.TextHeight;

            labelRect.X = scrnX + 2;
            if (scrnY < (Sequence.GDI.TextHeight + 2))
            {
                if (this.ObjectType == EObjectTypes.V_TEXT)
                    labelRect.Y = Sequence.GDI.ToYScale(searchWin.Y2) + 2;
                else
                    labelRect.Y = scrnY + 2;
            }
            else
            {
                labelRect.Y = scrnY - Sequence.GDI.TextHeight - 4;
            }
            retVal = labelRect;
            return retVal;
        }
        /// <summary>
        /// Single-result form of the label placement, with the same vertical rule. The difference
        /// is that a circular window centres the label horizontally on the circle's centre.
        /// </summary>
        public virtual System.Drawing.Rectangle GetLabelRect()
        {

            CVisWindow searchWin = null;
            int scrnX, scrnY;
            System.Drawing.Rectangle retVal;
            System.Drawing.Rectangle labelRect = new System.Drawing.Rectangle();
            
            searchWin = this.GetDisplaySearchWin();
            labelRect.Width = Sequence.GDI.TextWidth(GetLabel());
            labelRect.Height = Sequence.GDI.TextHeight;
            
            if (searchWin.WindowType == EWindowType.Circle)
	        {
                // The screen X of the centre is rounded half away from zero before half the label
                // width is subtracted.
                if (Sequence.GDI.ToXScale(searchWin.CenterX) > 0.0)
                    scrnX = (int)(Sequence.GDI.ToXScale(searchWin.CenterX) + 0.5);
                else
                    scrnX = (int)(Sequence.GDI.ToXScale(searchWin.CenterX) - 0.5);
		        labelRect.X = scrnX - labelRect.Width / 2;
	        }
	        else
	        {
                scrnX = Sequence.GDI.ToXScale(searchWin.X1);
		        labelRect.X = scrnX + 2;
	        }

            scrnY = Sequence.GDI.ToYScale(searchWin.Y1);
	        if (scrnY < (Sequence.GDI.TextHeight + 2))
	        {
		        if (this.ObjectType == EObjectTypes.V_TEXT)
                    labelRect.Y = Sequence.GDI.ToYScale(searchWin.Y2) + 2;
		        else
                    labelRect.Y = scrnY + 2;
	        }
	        else
	        {
                labelRect.Y = scrnY - Sequence.GDI.TextHeight - 4;
	        }

            retVal = labelRect;
            return retVal;

        }


    }
}

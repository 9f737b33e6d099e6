/*
 * Part of CVisionObject that builds the search-window, start-point and X1/Y1/X2/Y2 entries of a
 * step's property list, and draws search windows, flow arrows and dotted line extensions through
 * the shared Sequence.GDI. It also works out where a line step's start and end lie for a given
 * result. Each line end comes from another step's result, from a frame step's origin plus a stored
 * vector, or from the fixed m_x1..m_y2 values, and GetLineEndObjResults picks the point of a
 * line-type step. Drawing and labelling read Mode to choose between design values (m_searchWin,
 * m_caption) and run values (m_runSearchWin, m_runCaption), and several steps branch on
 * Sequence.CameraSupportedVersions flags. The nested enums, classes and struct, and the static
 * limits set in the static constructor, serve the rest of the class.
 */
using System;

using beldaNor;

namespace jalmeTix
{
    public partial class CVisionObject
    {
        #region Private/Protected Methods

        /// <summary>
        /// Adds a read-only SearchWin parent entry followed by child entries, each filled from
        /// m_searchWin. Height, Left, Top and Width are always added. Angle, CenterX, CenterY and
        /// Type are added only when bVerticalEditboxes holds, and then only for the window modes
        /// listed in each test. The Create calls run in ascending ID order, which here is also
        /// alphabetical by name.
        /// </summary>
        protected void AddSearchWinProps(CVisProperties props)
        {
            bool bVerticalEditboxes;

            // True only with RC70 support, and for a V_IMAGEOP step only if RC740 is supported as
            // well. Example: with RC70 on and RC740 off, an image-op step gives false, so only the
            // four integer boxes appear.
            bVerticalEditboxes = (Sequence.CameraSupportedVersions.RC70 && ((ObjectType != EObjectTypes.V_IMAGEOP) || Sequence.CameraSupportedVersions.RC740)) ? true : false;

            props.Create(20100, "SearchWin", "SearchWin", 15083, 0, EPropRelation.None, "", "", null, false, EPropValueStyle.ReadOnly);
            if (bVerticalEditboxes)
            {
                // Angle is offered only in All or RotatedRectangleOnly mode, as a signed float, so
                // negative angles can be typed.
                if ((m_searchWin.Mode == EWindowMode.All) || (m_searchWin.Mode == EWindowMode.RotatedRectangleOnly))
                    props.Create(20150, "Angle", "SearchWinAngle", 15674, 4832, EPropRelation.Child, m_searchWin.Angle, "deg", null, true, EPropValueStyle.Edit, EPropEditStyle.PosNegFloat, 6, "");
            }

            if (bVerticalEditboxes)
            {
                // The centre boxes also appear for CircleOnly, where the centre fixes the circle's
                // position; they accept positive floats only.
                if ((m_searchWin.Mode == EWindowMode.All) || (m_searchWin.Mode == EWindowMode.RotatedRectangleOnly) || (m_searchWin.Mode == EWindowMode.CircleOnly))
                {
                    props.Create(20160, "CenterX", "SearchWinCenterX", 15676, 4833, EPropRelation.Child, m_searchWin.CenterX, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 4, "");
                    props.Create(20170, "CenterY", "SearchWinCenterY", 15678, 4834, EPropRelation.Child, m_searchWin.CenterY, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 4, "");
                }
            }

            props.Create(20200, "Height", "SearchWinHeight", 15084, 4835, EPropRelation.Child, m_searchWin.Height, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
            props.Create(20300, "Left", "SearchWinLeft", 15085, 4836, EPropRelation.Child, m_searchWin.Left, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
            props.Create(20400, "Top", "SearchWinTop", 15086, 4837, EPropRelation.Child, m_searchWin.Top, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");

            if (bVerticalEditboxes)
            {
                // The Type dropdown is offered only when the mode is All.
                if ((m_searchWin.Mode == EWindowMode.All) && (m_searchWin.Mode != EWindowMode.RotatedRectangleOnly))
                    props.Create(20450, "Type", "SearchWinType", 15680, 4838, EPropRelation.Child, m_searchWin.WindowType, "", null, true, EPropValueStyle.DropDown);
            }

            props.Create(20500, "Width", "SearchWinWidth", 15087, 4839, EPropRelation.Child, m_searchWin.Width, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
        }
        /// <summary>
        /// Draws the two strokes of an arrowhead whose tip is at (x, y). Each stroke is ScaleX(8)
        /// pixels long and points back along the direction given by angle, offset by 30 on either
        /// side.
        /// </summary>
        protected void DrawFlowArrow(CGDI gdi, int x, int y, double angle)
        {
            // Subtracting 180 turns the stroke back from the tip, and subtracting 30 gives the
            // first barb; the sum is scaled by Module1.dp before Math.Cos and Math.Sin use it.
            double ang = (angle - 180 - 30) * Module1.dp;
            int len = beldaNor.Utils.ScaleX(8);
            int x2, y2;
            double fx, fy;
            // Adding 0.5 when positive and subtracting it otherwise, followed by the int cast's
            // truncation, rounds half away from zero: 3.6 becomes 4 and -3.6 becomes -4.
            if (x + Math.Cos(ang) * len > 0) fx = x + Math.Cos(ang) * len + 0.5;
            else fx = x + Math.Cos(ang) * len - 0.5;
            x2 = (int)fx;
            // The sine is subtracted because GDI y grows downward, so a positive angle component
            // moves the point up the screen.
            if (y - Math.Sin(ang) * len > 0) fy = y - Math.Sin(ang) * len + 0.5;
            else fy = y - Math.Sin(ang) * len - 0.5;
            y2 = (int)fy;
            gdi.DrawLine(x, y, x2, y2);

            ang = (angle - 180 + 30) * Module1.dp;
            // The second barb uses the +30 offset and starts one pixel left of the tip, at x - 1,
            // both in its end point and in the DrawLine call.
            if (x - 1 + Math.Cos(ang) * len > 0) fx = x - 1 + Math.Cos(ang) * len + 0.5;
            else fx = x - 1 + Math.Cos(ang) * len - 0.5;
            x2 = (int)fx;
            if (y - Math.Sin(ang) * len > 0) fy = y - Math.Sin(ang) * len + 0.5;
            else fy = y - Math.Sin(ang) * len - 0.5;
            y2 = (int)fy;
            gdi.DrawLine(x - 1, y, x2, y2);
        }
        /// <summary>
        /// Draws the dotted extensions of a line segment to the image border: from (X1, Y1)
        /// backwards past the start, then from (X2, Y2) forwards past the end. Axis-parallel lines
        /// are extended straight to the matching edge. Any other line is intersected with the top
        /// or bottom border, chosen by whether it runs up or down.
        /// </summary>
        protected void DrawLineExts(SLine line)
        {
            int x = 0;
            int y = 0;
            SLine borderLine = default(SLine);
            // The current dash style is saved here and restored at the end, so other drawing that
            // shares Sequence.GDI keeps its own pen style.
            System.Drawing.Drawing2D.DashStyle dashStyle = Sequence.GDI.DashStyle;

            Sequence.GDI.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // Vertical line: the backward extension runs to y = 0 when the line points down the
            // screen (Y1 < Y2), and to VideoHeight otherwise.
            if (line.X2 == line.X1)
            {
                if (line.Y1 < line.Y2) y = 0;
                else y = Sequence.VideoHeight;
                x = line.X1;
            }
            else if (line.Y2 == line.Y1)
            {
                if (line.X1 < line.X2) x = 0;
                else x = Sequence.VideoWidth;
                y = line.Y1;
            }
            else
            {
                // A line that rises on screen (Y2 < Y1) is extended backwards down to the bottom
                // border, and a falling line is extended up to the top border.
                if (line.Y2 < line.Y1)
                {
                    borderLine.X1 = 0;
                    borderLine.Y1 = Sequence.VideoHeight;
                    borderLine.X2 = Sequence.VideoWidth;
                    borderLine.Y2 = Sequence.VideoHeight;
                }
                else
                {
                    borderLine.X1 = 0;
                    borderLine.Y1 = 0;
                    borderLine.X2 = Sequence.VideoWidth;
                    borderLine.Y2 = 0;
                }

                // Example: line (0,0)-(10,10) with the bottom border at VideoHeight 100 and
                // VideoWidth 200 gives x = 100, y = 100. If the lines were parallel, x and y would
                // keep their zero start values.
                this.CalcIntersect(line, borderLine, ref x, ref y);
            }
            Sequence.GDI.DrawLine(line.X1, line.Y1, x, y);

            // The forward extension mirrors the backward one: same tests with the edges swapped,
            // so it reaches the border on the far side of (X2, Y2).
            if (line.X2 == line.X1)
            {
                if (line.Y1 < line.Y2) y = Sequence.VideoHeight;
                else y = 0;
                x = line.X1;
            }
            else if (line.Y2 == line.Y1)
            {
                if (line.X1 < line.X2) x = Sequence.VideoWidth;
                else x = 0;
                y = line.Y1;
            }
            else
            {
                if (line.Y2 > line.Y1)
                {
                    borderLine.X1 = 0;
                    borderLine.Y1 = Sequence.VideoHeight;
                    borderLine.X2 = Sequence.VideoWidth;
                    borderLine.Y2 = Sequence.VideoHeight;
                }
                else
                {
                    borderLine.X1 = 0;
                    borderLine.Y1 = 0;
                    borderLine.X2 = Sequence.VideoWidth;
                    borderLine.Y2 = 0;
                }

                this.CalcIntersect(line, borderLine, ref x, ref y);
            }
            Sequence.GDI.DrawLine(line.X2, line.Y2, x, y);
            // Restores the dash style saved at the start; an exception thrown in between would
            // skip this restore.
            Sequence.GDI.DashStyle = dashStyle;
        }
        /// <summary>
        /// Point where the infinite line through line meets the infinite line through
        /// borderLine, rounded to whole pixels. Parallel lines leave x and y unchanged.
        /// </summary>
        protected void CalcIntersect(SLine line, SLine borderLine, ref int x, ref int y)
        {
            double dx1 = line.X2 - line.X1;
            double dy1 = line.Y2 - line.Y1;
            double dx2 = borderLine.X2 - borderLine.X1;
            double dy2 = borderLine.Y2 - borderLine.Y1;
            double det = dx1 * dy2 - dy1 * dx2;

            // A zero-length line also gives det 0, so it leaves x and y unchanged as well.
            if (det == 0.0)
                return;
            // t is the parameter along line. Example: line (0,0)-(10,10) and borderLine
            // (0,100)-(200,100) give det = -2000 and t = -20000 / -2000 = 10, so x = 100 and y =
            // 100.
            double t = ((borderLine.X1 - line.X1) * dy2 - (borderLine.Y1 - line.Y1) * dx2) / det;
            x = (int)Math.Round(line.X1 + t * dx1);
            y = (int)Math.Round(line.Y1 + t * dy1);
        }
        /// <summary>
        /// Checks a 1-based result number before a result getter reads it: a number outside 1 to
        /// NumOfResults raises 7509. resultOfRun marks values a run produces (they are read as the
        /// last run left them); needsCalib raises an invalid calibration error when the sequence
        /// has no complete calibration, since camera and robot values come from it.
        /// </summary>
        public void CheckResult(int result, bool resultOfRun, bool needsCalib)
        {
            CCalib calib;

            // Result numbers are 1-based against m_results.Length: 0 fails, and with a null array
            // every number fails.
            if (m_results == null || result < 1 || result > m_results.Length)
                Vision.RaiseError(7509);
            if (needsCalib)
            {
                // A CalIndex of zero or less counts as no calibration, the same as a missing entry
                // or an incomplete one.
                calib = (Sequence.CalIndex > 0) ? Sequence.Project.get_Calibs(Sequence.CalIndex) : null;
                if (calib == null || !calib.CalComplete)
                    Vision.RaiseError((int)EErrorCode.ecError_InvalidCalibration);
            }
        }
        /// <summary>
        /// Draws the outline of the given window in the shape its WindowType names. Text steps get
        /// their background filled first.
        /// </summary>
        protected void DrawSearchWin(CVisWindow searchWin)
        {
            System.Drawing.Color c;
            System.Drawing.Rectangle r;

            if (ObjectType == EObjectTypes.V_TEXT)
            {
                r = new System.Drawing.Rectangle(searchWin.Left, searchWin.Top, searchWin.Width, searchWin.Height);
                // The cast requires every V_TEXT step to be a CText; the fill comes before the
                // outline, so the outline stays visible on top of it.
                c = ((CText)this).TextBackColor;
                Sequence.GDI.FillRectangle(r, c);
            }

            // Window types other than these three draw nothing. Rectangle uses the corner
            // coordinates, while the text fill above uses Left, Top, Width and Height.
            switch (searchWin.WindowType)
            {
                case EWindowType.Rectangle:
                    Sequence.GDI.DrawRectangle(searchWin.X1, searchWin.Y1, searchWin.X2, searchWin.Y2);
                    break;
                case EWindowType.RotatedRectangle:
                    Sequence.GDI.DrawWindow(searchWin);
                    break;
                case EWindowType.Circle:
                    // The radius is truncated to a whole pixel.
                    Sequence.GDI.DrawCircle(searchWin.CenterX, searchWin.CenterY, (int)searchWin.Radius);
                    break;
            }
        }

        /// <summary>
        /// Adds three dropdowns: the start step, which of its results to use, and the point type.
        /// The choices for the point type depend on the kind of step the start point comes from.
        /// </summary>
        protected void AddStartPointProps(CVisProperties props)
        {
            CMyProperty prop = null;

            prop = props.Create(22100, "StartPointObject", "StartPointObject", 15080, 4860, EPropRelation.None, m_startStep, "", null, true, EPropValueStyle.DropDown);
            prop.ValueText = StartPointObject;

            prop = props.Create(22000, "Result", "StartPntObjResult", 17225, 4859, EPropRelation.Child, m_startPntObjResult, "", null, true, EPropValueStyle.DropDown);
            // A result value of 0 is shown as All; any other value is shown as its number.
            prop.ValueText = (m_startPntObjResult == 0) ? "All" : m_startPntObjResult.ToString();

            prop = props.Create(22200, "Type", "StartPointType", 15081, 4861, EPropRelation.Child, m_startPointType, "", null, true, EPropValueStyle.DropDown);

            // An m_startStep of 0 means no start step, which falls to the default branch and its
            // single Point choice. Line and line finder steps get seven point choices.
            switch ((m_startStep == 0) ? EObjectTypes.None : Sequence[m_startStep].ObjectType)
            {
                case EObjectTypes.V_LINE:
                case EObjectTypes.V_LINEFINDER:
                    prop.AddChoice("EndPoint", ELinePointType.EndPoint);
                    prop.AddChoice("MidPoint", ELinePointType.MidPoint);
                    prop.AddChoice("PerpToLine", ELinePointType.PerpToLine);
                    prop.AddChoice("PerpToStartPoint", ELinePointType.PerpToStart);
                    prop.AddChoice("PerpToMidPoint", ELinePointType.PerpToMid);
                    prop.AddChoice("PerpToEndPoint", ELinePointType.PerpToEnd);
                    prop.AddChoice("StartPoint", ELinePointType.StartPoint);
                    break;
                default:
                    prop.AddChoice("Point", ELinePointType.Point);
                    break;
            }
            // The displayed text is set only after the choices are added, so GetChoiceName can
            // find the name for the current value. If m_startPointType is not among the added
            // choices, the lookup result depends on GetChoiceName.
            prop.ValueText = prop.GetChoiceName(prop.PropValue);
        }
        /// <summary>
        /// Adds X1, Y1, X2 and Y2 boxes. With RC730 they hold the raw values and are stored in the
        /// file under X1D, Y1D, X2D and Y2D. In All mode, or without RC730, rounded integer boxes
        /// are created under the same IDs and names.
        /// </summary>
        protected void AddX1Y1X2Y2Props(CVisProperties props, EPropertyMode mode)
        {
            CMyProperty prop = null;

            if (Sequence.CameraSupportedVersions.RC730)
            {
                prop = props.Create(24700, "X1", 15091, 4886, m_x1, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 8);
                prop.PropNameInFile = "X1D";
                prop = props.Create(25400, "Y1", 15094, 4889, m_y1, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 8);
                prop.PropNameInFile = "Y1D";
                prop = props.Create(24800, "X2", 15092, 4886, m_x2, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 8);
                prop.PropNameInFile = "X2D";
                prop = props.Create(25500, "Y2", 15095, 4889, m_y2, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 8);
                prop.PropNameInFile = "Y2D";
            }
            
            // With RC730 and a mode other than All, only the raw set is created.
            if ((mode == EPropertyMode.All) || (!Sequence.CameraSupportedVersions.RC730))
            {
                // Rounds half away from zero: 12.5 gives 13, -12.5 gives -13, and 0 gives -0.5,
                // which truncates to 0.
                prop = props.Create(24700, "X1", 15091, 4886, (int)((m_x1 > 0) ? (m_x1 + 0.5) : (m_x1 - 0.5)), "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
                prop = props.Create(25400, "Y1", 15094, 4889, (int)((m_y1 > 0) ? (m_y1 + 0.5) : (m_y1 - 0.5)), "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
                prop = props.Create(24800, "X2", 15092, 4886, (int)((m_x2 > 0) ? (m_x2 + 0.5) : (m_x2 - 0.5)), "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
                prop = props.Create(25500, "Y2", 15095, 4889, (int)((m_y2 > 0) ? (m_y2 + 0.5) : (m_y2 - 0.5)), "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
            }
        }

        /// <summary>
        /// Returns the centre-step offset for a result. When m_runCenterPntRotOffset is set, the
        /// stored offset is rotated by the centre step's angle for that result; otherwise the
        /// stored offset is returned as it is.
        /// </summary>
        protected void GetCenterObjectOffsets(int result, ref int offsetX, ref int offsetY)
        {
            double h, a, y, x;
            CVisionObject obj = null;

            if (m_runCenterPntRotOffset)
            {
                obj = Sequence[m_runCenterStep];
                // h is the length of the offset vector, and a is its direction less the centre
                // step's angle scaled by Module1.dp, so the vector keeps its length while it is
                // turned.
                h = Math.Sqrt(Math.Pow(m_runCenterOffsetX, 2) + Math.Pow(m_runCenterOffsetY, 2));
                a = Math.Atan2(m_runCenterOffsetY, m_runCenterOffsetX) - Module1.dp * obj.get_Angle(result);
                // Each component is rounded half away from zero. Example: offset (10, 0) with
                // angle 0 gives x = 10.5, which truncates to 10, and y = -0.5, which truncates to
                // 0.
                if (h * Math.Cos(a) > 0.0) x = h * Math.Cos(a) + 0.5;
                else x = h * Math.Cos(a) - 0.5;
                offsetX = (int)(x);
                if (h * Math.Sin(a) > 0.0) y = h * Math.Sin(a) + 0.5;
                else y = h * Math.Sin(a) - 0.5;
                offsetY = (int)(y);
            }
            else
            {
                offsetX = m_runCenterOffsetX;
                offsetY = m_runCenterOffsetY;
            }

            return;
        }
        /// <summary>
        /// Chooses the search window to draw for one result. In Run or Aborted mode a
        /// multiple-search step gets a copy of the run window, moved by its centre step or, failing
        /// that, by its frame step. Every other mode returns the design window m_searchWin.
        /// </summary>
        protected virtual CVisWindow GetDisplaySearchWin(int result)
        {
            CVisWindow win = null;

            switch (Mode)
            {
                case EMode.Run:
                case EMode.Aborted:
                    if (HasMultipleSearch)
                    {
                        // Vision.SetDataOnly is held true only while the copy is being adjusted,
                        // and is reset afterwards.
                        Vision.SetDataOnly = true;
                        win = new CVisWindow();
                        win.Copy(m_runSearchWin);
                        // A centre step takes precedence over a frame step. With neither, the copy
                        // is dropped and the shared m_runSearchWin is returned, so a caller that
                        // changes it changes the run window.
                        if (m_runCenterStep > 0) CheckCenterObject(result, win);
                        else if (m_runFrameStep > 0) CheckFrame(result, win);
                        else win = m_runSearchWin;
                        Vision.SetDataOnly = false;
                    }
                    else
                    {
                        win = m_runSearchWin;
                    }
                    break;
                default:
                    win = m_searchWin;
                    break;
            }

            return (win);
        }
        /// <summary>
        /// Same as the overload above without a result: Run and Aborted return m_runSearchWin
        /// unadjusted, and every other mode, Step included, returns m_searchWin.
        /// </summary>
        protected CVisWindow GetDisplaySearchWin()
        {
            CVisWindow win = null;

            switch (Mode)
            {
                case EMode.Run:
                case EMode.Aborted:
                    win = m_runSearchWin;
                    break;
                default:
                    win = m_searchWin;
                    break;
            }

            return (win);
        }
        /// <summary>
        /// Label for one result. Run, Step and Aborted use the run caption; other modes use the
        /// design caption.
        /// </summary>
        protected virtual string GetLabel(int result)
        {
            string s = null;
            string s1;
            bool fRunning = false;

            switch (Mode)
            {
                case EMode.Run:
                case EMode.Step:
                case EMode.Aborted:
                    s = m_runCaption;
                    fRunning = true;
                    break;
                default:
                    s = m_caption;
                    break;
            }
            // An empty or null caption falls back to step number and name, e.g. "3: Geom01".
            if (string.IsNullOrEmpty(s)) s = string.Concat(m_stepNumber, ": ", m_name);

            // The result suffix is added only while running with multiple search, e.g. "3:
            // Geom01-2" for result 2.
            if (fRunning && HasMultipleSearch)  s1 = string.Concat(s, "-", result.ToString());
            else s1 = s;

            return (s1);
        }
        /// <summary>
        /// Same caption choice and fallback as GetLabel(int), without a result suffix.
        /// </summary>
        protected virtual string GetLabel()
        {
            string caption = null;

            switch (Mode)
            {
                case EMode.Run:
                case EMode.Step:
                case EMode.Aborted:
                    caption = m_runCaption;
                    break;
                default:
                    caption = m_caption;
                    break;
            }
            if (!string.IsNullOrEmpty(caption)) return caption;
            else return string.Concat(m_stepNumber, ": ", m_name);
        }
        /// <summary>
        /// Sets the run label background colour from text read in. With RC70 the text is a colour
        /// name; otherwise it is a number.
        /// </summary>
        protected void ParseRunLabelBackColor(string text)
        {
            int r;

            if (Sequence.CameraSupportedVersions.RC70) m_runLabelBackColor = Utils.ParseColorName(text);
            else
            {
                // int.Parse throws on non-numeric text. The numbers 0, 1 and 2 match the
                // EBackColor values, and any other number leaves the colour unchanged.
                r = int.Parse(text);
                switch (r)
                {
                    case 0:
                        m_runLabelBackColor = System.Drawing.Color.Transparent;
                        break;
                    case 1:
                        m_runLabelBackColor = System.Drawing.Color.Black;
                        break;
                    case 2:
                        m_runLabelBackColor = System.Drawing.Color.White;
                        break;
                }
            }
        }
        /// <summary>
        /// Sets the run pass colour: a colour name with RC70, otherwise a number.
        /// </summary>
        protected void ParseRunPassColor(string text)
        {
            int r;

            if (Sequence.CameraSupportedVersions.RC70) m_runPassColor = Utils.ParseColorName(text);
            else
            {
                // 1 and 2 match the EFoundColor values; any other number leaves m_runPassColor
                // unchanged, and non-numeric text makes int.Parse throw.
                r = int.Parse(text);
                switch (r)
                {
                    case 1:
                        m_runPassColor = System.Drawing.Color.LightGreen;
                        break;
                    case 2:
                        m_runPassColor = System.Drawing.Color.DarkGreen;
                        break;
                }
            }
        }

        /// <summary>
        /// Finds the end point of a line for a result and sets endFound. It returns 0 on every
        /// path, so callers learn the outcome from endFound. When the end is not found from a step,
        /// x2 and y2 keep the values passed in.
        /// </summary>
        protected int ProcessLineEnd(int result, ref bool endFound, ref double x2, ref double y2)
        {
            CVisionObject endObj = null;
            CVFrame frame = null;
            int ret = 0;
            double frameAngle;

            endFound = false;
            // With no end step, the end comes from the frame step when there is one, and otherwise
            // from the fixed m_x2, m_y2, which always count as found.
            if (m_endStep == 0)
            {
                if (m_frameStep > 0)
                {
                    endFound = false;
                    frame = (CVFrame)Sequence[m_frameStep];
                    if ((result <= frame.NumOfResults) && frame.get_Found(result))
                    {
                        frameAngle = frame.get_RunVectorAngle(result);
                        // The frame origin plus a polar vector whose angle, the stored angle plus
                        // the frame's run vector angle, goes to Math.Cos and Math.Sin as radians.
                        // Example: origin (100, 50), angle sum 0 and length 20 give (120, 50).
                        x2 = frame.get_RunOriginX(result) + Math.Cos(m_frameVectorAngle2 + frameAngle) * m_frameVectorLength2;
                        y2 = frame.get_RunOriginY(result) + Math.Sin(m_frameVectorAngle2 + frameAngle) * m_frameVectorLength2;
                        // The point must lie strictly inside the image, so a point on an edge (x =
                        // 0 or y = VideoHeight) counts as not found, although x2 and y2 have
                        // already been overwritten.
                        if ((x2 > 0) && (x2 < Sequence.VideoWidth) && (y2 > 0) && (y2 < Sequence.VideoHeight)) endFound = true;
                    }
                }
                else
                {
                    endFound = true;
                    x2 = m_x2;
                    y2 = m_y2;
                }
            }
            else
            {
                endObj = Sequence[m_endStep];
                // A result number above the end step's result count counts as not found, and
                // nothing is read from that step.
                endFound = ((result <= endObj.NumOfResults) && endObj.get_Found(result)) ? true : false;
                if (endFound) GetLineEndObjResults(m_endStep, result, ELineEndType.End, m_endPointType, ref x2, ref y2);
            }

            return (ret);
        }
        /// <summary>
        /// Pixel position of a line end taken from another step's result: the result's position,
        /// or for a line or line finder its start point, end point or midpoint as pointType
        /// says (the perpendicular types use the point they name, PerpToLine the midpoint).
        /// </summary>
        protected void GetLineEndObjResults(int stepNumber, int result, ELineEndType endType, ELinePointType pointType, ref double x, ref double y)
        {
            CVisionObject obj = Sequence[stepNumber];
            bool isLine = (obj.ObjectType == EObjectTypes.V_LINE || obj.ObjectType == EObjectTypes.V_LINEFINDER);

            // Any step that is not a line, or the Point type, gives the step's single pixel
            // position.
            if (!isLine || pointType == ELinePointType.Point)
            {
                x = obj.get_PixelX(result);
                y = obj.get_PixelY(result);
                return;
            }
            switch (pointType)
            {
                case ELinePointType.StartPoint:
                case ELinePointType.PerpToStart:
                    x = obj.get_PixelX1(result);
                    y = obj.get_PixelY1(result);
                    break;
                case ELinePointType.EndPoint:
                case ELinePointType.PerpToEnd:
                    x = obj.get_PixelX2(result);
                    y = obj.get_PixelY2(result);
                    break;
                // MidPoint, PerpToLine and PerpToMid average the two ends as doubles. Example: X1
                // = 10 and X2 = 31 give 20.5.
                default:
                    x = (obj.get_PixelX1(result) + obj.get_PixelX2(result)) / 2.0;
                    y = (obj.get_PixelY1(result) + obj.get_PixelY2(result)) / 2.0;
                    break;
            }
        }
        /// <summary>
        /// Start-point twin of ProcessLineEnd, using m_startStep, m_startPointType and frame vector
        /// 1. It returns 0 and reports the outcome through startFound.
        /// </summary>
        protected int ProcessLineStart(int result, ref bool startFound, ref double x1, ref double y1)
        {
            CVisionObject obj = null;
            CVFrame frame = null;
            int ret = 0;
            double frameAngle;


            startFound = false;
            if (m_startStep == 0)
            {
                if (m_frameStep > 0)
                {
                    startFound = false;
                    frame = (CVFrame)Sequence[m_frameStep];
                    if ((result <= frame.NumOfResults) && frame.get_Found(result))
                    {
                        frameAngle = frame.get_RunVectorAngle(result);
                        x1 = frame.get_RunOriginX(result) + Math.Cos(m_frameVectorAngle1 + frameAngle) * m_frameVectorLength1;
                        y1 = frame.get_RunOriginY(result) + Math.Sin(m_frameVectorAngle1 + frameAngle) * m_frameVectorLength1;
                        if ((x1 > 0) && (x1 < Sequence.VideoWidth) && (y1 > 0) && (y1 < Sequence.VideoHeight)) startFound = true;
                    }
                }
                else
                {
                    startFound = true;
                    x1 = m_x1;
                    y1 = m_y1;
                }
            }
            else
            {
                obj = Sequence[m_startStep];
                startFound = ((result <= obj.NumOfResults) && obj.get_Found(result)) ? true : false;
                if (startFound) GetLineEndObjResults(m_startStep, result, ELineEndType.Start, m_startPointType, ref x1, ref y1);
            }

            return (ret);
        }
        /// <summary>
        /// Brings a line angle near m_angleBase. Default mode returns the angle unchanged. For an
        /// undirected line the angle is shifted by 180 until it lies within 90 of the base; for a
        /// directed line it is shifted by 360 until it lies within 180.
        /// </summary>
        protected double ConvertAngleLine(double angle)
        {
            int n;
            double x = angle;
            double ang;
            const int numOfTries = 10;

            n = 0;
            if (m_angleMode == EAngleMode.Default) x = angle;
            else if (!m_directed)
            {
                n = 0;
                // Example: base 10 and angle 170 give a difference of 160, above 90, so x becomes
                // -10 and the difference becomes -20, which is in range. A NaN angle fails both
                // comparisons and is returned unchanged.
                while ((ang = x - m_angleBase) < -90 || ang > 90)
                {
                    // After 11 shifts the loop stops and returns the partly shifted x. Example:
                    // base 0 and angle 3000 give 3000 - 11 * 180 = 1020.
                    if (n > numOfTries) { ang = angle; break; }
                    if (ang < -90) { x += 180; n++; }
                    else if (ang > 90) { x -= 180; n++; }
                }
            }
            else
            {
                n = 0;
                // Directed example: base 0 and angle 350 give -10.
                while ((ang = x - m_angleBase) < -180 || ang > 180)
                {
                    if (n > numOfTries) { ang = angle; break; }
                    if (ang < -180) { x += 360; n++; }
                    else if (ang > 180) { x -= 360; n++; }
                }
            }

            return (x);
        }
        /// <summary>
        /// Sets the shared GDI pen colour from the step state. A disabled step is always dark grey.
        /// In Run mode the colour shows pass or fail, editing modes use magenta, TeachError uses
        /// orange, and the remaining modes (Design, NoPaint, Aborted, Step) use blue.
        /// </summary>
        protected void SetForeColor()
        {
            System.Drawing.Color c;

            if (!m_enabled) c = System.Drawing.Color.DarkGray;
            else
            {
                switch (Mode)
                {
                    case EMode.Run:
                        c = m_passed ? m_runPassColor : m_runFailColor;
                        break;
                    case EMode.Move:
                    case EMode.ActiveDesign:
                    case EMode.ShowModel:
                    case EMode.MoveModelOrg:
                    case EMode.Sizing:
                        c = System.Drawing.Color.Magenta;
                        break;
                    case EMode.TeachError:
                        c = System.Drawing.Color.Orange;
                        break;
                    default:
                        c = System.Drawing.Color.Blue;
                        break;
                }
            }
            Sequence.GDI.ForeColor = c;
        }
        #endregion

        /// <summary>
        /// Sets the type-wide limits and defaults once, before first use of the class. The inner
        /// arc radius limit sits 5 below the outer one, and the default edge search width of 3 lies
        /// within the 2 to 99 range.
        /// </summary>
        static CVisionObject()
        {
            ARC_RADIUSOUTER_MAX = 10000;
            ARC_RADIUSINNER_MAX = 9995;
            EDGE_SEARCH_WIDTH_MAX = 99;
            EDGE_SEARCH_WIDTH_MIN = 2;
            EDGE_MAX_NUMBERTOFIND = 4000;
            EDGE_DEFAULT_SEARCH_WIDTH = 3;
            EDGE_DEFAULT_ACCEPT = 100;
            EDGE_DEFAULT_EDGETHRESHOLD = 2;
            DEFAULT_SEARCHLENGTH = 20;
            DEFAULT_DEFECTLEVELTHRESHPOS = 2;
            DEFAULT_DEFECTLEVELTHRESHNEG = 2;
            CONTOUR_DEFAULT_SAMPLINGPITCH = 0;
            CONTOUR_DEFAULT_RUNTIMECONTOUR = true;
            // MivolixProcessor starts null, so any code that uses it must assign it first.
            MivolixProcessor = null;
            CONTOUR_DEFAULT_TOLERANCE = 2.0;
            EDGE_DEFAULT_EDGESORT = EEdgeSort.Score;
            EDGE_DEFAULT_EDGETYPE = EEdgeType.Single;
            DEFAULT_FITTINGTHRESHOLD = 10.0;
            XY12MAX = 10000.0;
            XY12MIN = 0.0;
        }

        /// <summary>
        /// Holds a calibrated flag and three robot points for placement.
        /// </summary>
        public class SRobotPlacePosInfo
        {
            public bool Calibrated;
            /// <summary>
            /// The three point fields are readonly, so the objects created here last as long as the
            /// holder; their contents can change, but they cannot be swapped for other objects.
            /// </summary>
            public readonly CRobotPoint OrgPosCamFrame = new CRobotPoint();
            public readonly CRobotPoint OrgPosOverCamera = new CRobotPoint();
            public readonly CRobotPoint PlaceTargetPos = new CRobotPoint();

            public SRobotPlacePosInfo()
            {
                Calibrated = false;
            }
        }

        /// <summary>
        /// Outcome of one line search. EdgeResults is null until it is assigned.
        /// </summary>
        public class SLineSearchResults
        {
            public bool Found;
            public SLineD Line;
            public double MaxError;
            public double FitError;
            public SLineFinderEdgeResults[] EdgeResults;
        }

        /// <summary>
        /// Read by ConvertAngleLine: Default leaves angles as they are, and any other value folds
        /// them around m_angleBase.
        /// </summary>
        public enum EAngleMode
        {
            Default = 1,
            UseAngleBase = 2,
        }

        public enum EArcSearchType
        {
            Circle = 1,
            Ellipse = 2,
        }

        /// <summary>
        /// The numbers match the legacy values that ParseRunLabelBackColor maps to Transparent,
        /// Black and White.
        /// </summary>
        public enum EBackColor
        {
            None = 0,
            Black = 1,
            White = 2,
        }

        public enum ECodeOrientation
        {
            Both = 1,
            Horizontal = 2,
            Vertical = 3,
        }

        /// <summary>
        /// The values are explicit and have gaps (no 7, 9, 11, 12 or 14 to 17), so an integer read
        /// in must equal one of them exactly to map to a named member.
        /// </summary>
        public enum ECodeTypes
        {
            None = -1,
            Auto = 0,
            DataMatrix = 1,
            EAN13 = 2,
            Code39 = 3,
            ITF = 4,
            Code128 = 5,
            Codabar = 6,
            PDF417 = 8,
            QR = 10,
            EAN8 = 13,
            UPCA = 18,
            UPCE = 19,
            UPC = 20,
            MivolixCentroid = 21,
        }

        public enum EColorMode
        {
            RGB = 1,
            HSV = 2,
        }

        public enum EDetailLevel
        {
            Medium = 1,
            High = 2,
            VeryHigh = 3,
        }

        public enum EDirection
        {
            InsideOut = 1,
            OutsideIn = 2,
        }

        public enum EECCTypes
        {
            None = 0,
            Auto = 1,
            CheckDigit = 2,
            ECC_050 = 3,
            ECC_080 = 4,
            ECC_100 = 5,
            ECC_140 = 6,
            ECC_200 = 7,
            ECC_RS1 = 8,
            ECC_RS2 = 9,
            ECC_RS3 = 10,
            ECC_RS4 = 11,
            ECC_RS5 = 12,
            ECC_RS6 = 13,
            ECC_RS7 = 14,
            ECC_RS8 = 15,
            ECC_H = 16,
            ECC_L = 17,
            ECC_M = 18,
            ECC_Q = 19,
            ECC_RS = 20,
        }

        public enum EEdgeSort
        {
            Score = 1,
            PositionPos = 2,
            PositionNeg = 3,
            Light = 4,
            Dark = 5,
            Contrast = 6,
            Strength = 7,
        }

        public enum EEdgeType
        {
            Single = 1,
            Pair = 2,
        }

        /// <summary>
        /// Matches the legacy numbers that ParseRunPassColor reads.
        /// </summary>
        public enum EFoundColor
        {
            LightGreen = 1,
            DarkGreen = 2,
        }

        public enum EGraphics
        {
            All = 1,
            Position = 2,
            None = 3,
        }

        public enum ELineDirection
        {
            LeftToRight = 1,
            RightToLeft = 2,
        }

        /// <summary>
        /// Passed to GetLineEndObjResults by ProcessLineStart as Start and by ProcessLineEnd as
        /// End.
        /// </summary>
        public enum ELineEndType
        {
            Start = 0,
            End = 1,
        }

        /// <summary>
        /// The numeric order differs from the order in which AddStartPointProps lists the choices.
        /// The line-type branch offers every member except Point.
        /// </summary>
        public enum ELinePointType
        {
            Point = 0,
            EndPoint = 1,
            MidPoint = 2,
            PerpToLine = 3,
            StartPoint = 4,
            PerpToStart = 5,
            PerpToMid = 6,
            PerpToEnd = 7,
        }

        public enum ELuminanceCorrection
        {
            None = 1,
            Histogram = 2,
        }

        public enum EMissingEdgeType
        {
            Interpolate = 1,
            StartPoint = 2,
            EndPoint = 3,
            Zero = 4,
        }

        /// <summary>
        /// SetForeColor, GetLabel and GetDisplaySearchWin group these modes differently, for
        /// example Step counts as running for labels but not for search windows.
        /// </summary>
        public enum EMode
        {
            Design = 1,
            Run = 2,
            Move = 3,
            ActiveDesign = 4,
            NoPaint = 5,
            Aborted = 6,
            Step = 7,
            ShowModel = 8,
            MoveModelOrg = 9,
            Sizing = 10,
            TeachError = 11,
        }

        public enum EOcrFontType
        {
            SEMI = 1,
            UserDefined = 2,
        }

        public enum EOcrPolarity
        {
            DarkOnLight = 1,
            LightOnDark = 2,
        }

        public enum EOperation
        {
            Open = 1,
            Close = 2,
            Erode = 3,
            Dilate = 4,
            Smooth = 5,
            Sharpen1 = 6,
            Sharpen2 = 7,
            HorizontalEdge = 8,
            VerticalEdge = 9,
            EdgeDetect1 = 10,
            EdgeDetect2 = 11,
            LaPlace1 = 12,
            LaPlace2 = 13,
            Thin = 14,
            Thicken = 15,
            Binarize = 16,
            Rotate = 17,
            FlipHorizontal = 18,
            FlipVertical = 19,
            FlipBoth = 20,
            ColorFilter = 21,
            SubtractAbs = 22,
            Zoom = 23,
            ColorStretch = 24,
            Shift = 25,
            DetectFocus = 26,
            Copy = 27,
        }

        /// <summary>
        /// The pairs LightToDark/DarkOnLight and DarkToLight/LightOnDark share values, so
        /// converting 1 or 2 back to a name can give either member of its pair.
        /// </summary>
        public enum EPolarity
        {
            LightToDark = 1,
            DarkOnLight = 1,
            DarkToLight = 2,
            LightOnDark = 2,
            Both = 3,
        }

        /// <summary>
        /// Starts at None = 0 and runs alphabetically from Angle = 1 to Text = 42.
        /// </summary>
        public enum EResultTextType
        {
            None = 0,
            Angle = 1,
            Angle1 = 2,
            Angle2 = 3,
            Area = 4,
            CameraXY = 5,
            CameraXY1 = 6,
            CameraXY2 = 7,
            CameraXY3 = 8,
            CameraXY4 = 9,
            ColorName = 10,
            ColorValue = 11,
            Compactness = 12,
            Contrast = 13,
            DefectLevel = 14,
            FitError = 15,
            FocusValue = 16,
            Holes = 17,
            Length = 18,
            MaxError = 19,
            MaxX = 20,
            MaxY = 21,
            MinX = 22,
            MinY = 23,
            Passed = 24,
            Perimeter = 25,
            PixelLength = 26,
            PixelRadius = 27,
            PixelXY = 28,
            PixelXY1 = 29,
            PixelXY2 = 30,
            PixelXY3 = 31,
            PixelXY4 = 32,
            RobotXY = 33,
            RobotXY1 = 34,
            RobotXY2 = 35,
            RobotXY3 = 36,
            RobotXY4 = 37,
            Roughness = 38,
            Scale = 39,
            Score = 40,
            Strength = 41,
            Text = 42,
        }

        public enum ERotationDirection
        {
            CCW = 1,
            CW = 2,
        }

        public enum ESearchType
        {
            Line = 1,
            Arc = 2,
        }

        public enum ESizeToFind
        {
            Any = 0,
            Largest = 1,
            Smallest = 2,
        }

        public enum ESort
        {
            None = 0,
            PixelX = 1,
            PixelY = 2,
            PixelXY = 3,
            CameraX = 4,
            CameraY = 5,
            CameraXY = 6,
            RobotX = 7,
            RobotY = 8,
            RobotXY = 9,
        }

        public enum EThresholdColor
        {
            Black = 1,
            White = 2,
        }

        /// <summary>
        /// A struct, so reading an element of SLineSearchResults.EdgeResults into a local gives a
        /// copy; changes to that copy do not reach the array.
        /// </summary>
        public struct SLineFinderEdgeResults
        {
            public bool Found;
            public double PixelX;
            public double PixelY;
            public int Score;
            public int Contrast;
            public int Strength;
            public int Polarity;
        }
    }
}

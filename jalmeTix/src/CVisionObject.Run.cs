/*
 * Loads, saves and runs one vision step of a sequence, and sets some of its values. Load and Save
 * read and write the step's settings under keys prefixed "Sequence<n>/Step<m>/" in a
 * beldaNor.CWBCommon store, and both clear m_changed. The Run overload taking updateRobotCoords
 * first runs, recursively, the steps this one takes its position from. It then runs the image ops
 * in between and asks Vision to run this step by name. SetAngleStartEnd and SetProperty check the
 * value, pass it through VSet unless Vision is in data-only or server mode, and only then store it
 * and set Changed; failures go to Vision.RaiseError instead of being returned.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace jalmeTix
{
    public partial class CVisionObject
    {
        /// <summary>
        /// Reads each setting with a default that is used when the key is absent, so an older or
        /// partial file still loads. Fields with no key here keep their current values. A step that
        /// completes always returns true. Any robot position string that is present must hold six
        /// comma-separated numbers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Load(beldaNor.CWBCommon wb)
        {
            bool retVal = false;
            string prefix = null;
            string[] wordStrArr;
            int intVal;
            string sval = null, robotCoord = null;

            robotCoord = null;
            wordStrArr = null;

            // Every key of the step shares this prefix; for example, sequence 2, step 5 gives
            // "Sequence2/Step5/".
            prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);
            m_abortSeqOnFail = wb.EnvGetValue(prefix + "AbortSeqOnFail", false);


            m_angleBase = wb.EnvGetValue(prefix + "AngleBase", 0.0);
            m_angleEnd = wb.EnvGetValue(prefix + "AngleEnd", 45.0);
            m_angleMode = (EAngleMode)wb.EnvGetValue(prefix + "AngleMode", (int)EAngleMode.Default);
            m_angleOffset = wb.EnvGetValue(prefix + "AngleOffset", 0.0);
            m_angleObjResult = wb.EnvGetValue(prefix + "AngleObjResult", 1);
            m_angleStart = wb.EnvGetValue(prefix + "AngleStart", 0.0);
            // Referenced steps are stored under "...Object" keys. A value of 0 means no reference,
            // which Run tests with "> 0" before using Sequence[...].
            m_angleStep = wb.EnvGetValue(prefix + "AngleObject", 0);
            m_arcSearchType = (EArcSearchType)wb.EnvGetValue(prefix + "ArcSearchType", (int)EArcSearchType.Circle);
            m_backColor = (EBackColor)wb.EnvGetValue(prefix + "BackColor", (int)EBackColor.None);
            wb.EnvGetValue(prefix + "Caption", "", ref m_caption);
            m_centerStep = wb.EnvGetValue(prefix + "CenterPointObject", 0);
            m_centerOffsetX = wb.EnvGetValue(prefix + "CenterPntOffsetX", 0);
            m_centerOffsetY = wb.EnvGetValue(prefix + "CenterPntOffsetY", 0);
            m_centerPntObjResult = wb.EnvGetValue(prefix + "CenterPntObjResult", 1);
            m_centerPntRotOffset = wb.EnvGetValue(prefix + "CenterPntRotOffset", false);
            m_colorMode = (EColorMode)wb.EnvGetValue(prefix + "ColorMode", (int)EColorMode.RGB);
            m_contrastTarget = wb.EnvGetValue(prefix + "ContrastTarget", 0);
            m_contrastVariation = wb.EnvGetValue(prefix + "ContrastVariation", 0);
            m_currentResult = wb.EnvGetValue(prefix + "CurrentResult", 1);
            m_directed = wb.EnvGetValue(prefix + "Directed", true);
            m_direction = (EDirection)wb.EnvGetValue(prefix + "Direction", (int)EDirection.InsideOut);
            m_defectAreaExtended = wb.EnvGetValue(prefix + "DefectAreaExtended", false);
            m_defectLevelThreshNeg = wb.EnvGetValue(prefix + "DefectLevelThreshNeg", 2);
            m_defectLevelThreshPos = wb.EnvGetValue(prefix + "DefectLevelThreshPos", 2);
            m_edgeSort = (EEdgeSort)wb.EnvGetValue(prefix + "EdgeSort", (int)EDGE_DEFAULT_EDGESORT);
            m_edgeType = (EEdgeType)wb.EnvGetValue(prefix + "EdgeType", (int)EDGE_DEFAULT_EDGETYPE);
            m_edgeThreshold = wb.EnvGetValue(prefix + "EdgeThreshold", 2);
            m_enabled = wb.EnvGetValue(prefix + "Enabled", true);
            m_endStep = wb.EnvGetValue(prefix + "EndPointObject", 0);
            m_endPntObjResult = wb.EnvGetValue(prefix + "EndPntObjResult", 1);
            m_endPointType = (ELinePointType)wb.EnvGetValue(prefix + "EndPointType", (int)ELinePointType.Point);
            // Colors are stored by name. sval is shared by every color read, so each read must
            // stay directly followed by its ParseColorName.
            wb.EnvGetValue(prefix + "FailColor", Color.Red.Name, ref sval); m_failColor = beldaNor.Utils.ParseColorName(sval);
            m_fillHoles = wb.EnvGetValue(prefix + "FillHoles", false);
            m_fittingThreshold = wb.EnvGetValue(prefix + "FittingThreshold", DEFAULT_FITTINGTHRESHOLD);
            m_foundColor = (EFoundColor)wb.EnvGetValue(prefix + "FoundColor", (int)EFoundColor.LightGreen);
            m_frameResult = wb.EnvGetValue(prefix + "FrameResult", 1);
            m_frameStep = wb.EnvGetValue(prefix + "Frame", 0);
            m_frameVectorAngle1 = wb.EnvGetValue(prefix + "FrameVectorAngle1", 0.0);
            m_frameVectorAngle2 = wb.EnvGetValue(prefix + "FrameVectorAngle2", 0.0);
            m_frameVectorLength1 = wb.EnvGetValue(prefix + "FrameVectorLength1", 0.0);
            m_frameVectorLength2 = wb.EnvGetValue(prefix + "FrameVectorLength2", 0.0);
            m_graphics = (EGraphics)wb.EnvGetValue(prefix + "Graphics", (int)EGraphics.All);
            wb.EnvGetValue(prefix + "LabelBackColor", Color.Transparent.Name, ref sval); m_labelBackColor = beldaNor.Utils.ParseColorName(sval);
            m_inspectEndOffset = wb.EnvGetValue(prefix + "InspectEndOffset", 0.0);
            m_inspectStartOffset = wb.EnvGetValue(prefix + "InspectStartOffset", 0.0);
            m_luminanceCorrection = (ELuminanceCorrection)wb.EnvGetValue(prefix + "LuminanceCorrection", (int)ELuminanceCorrection.None);
            m_missingEdgeType = (EMissingEdgeType)wb.EnvGetValue(prefix + "MissingEdgeType", (int)EMissingEdgeType.Interpolate);

            // The name is replaced only by a non-empty value, so an absent or empty key keeps the
            // name the step already had.
            wb.EnvGetValue(prefix + "Name", "", ref sval);
            //Name is enforced here if value found in file.
            if (String.IsNullOrEmpty(sval)==false)
                m_name = sval;
            m_numberToFind = wb.EnvGetValue(prefix + "NumberToFind", 1);
            wb.EnvGetValue(prefix + "PassColor", Color.LightGreen.Name, ref sval); m_passColor = beldaNor.Utils.ParseColorName(sval);
            m_passType = (EPassTypes)wb.EnvGetValue(prefix + "PassType", (int)EPassTypes.SomeFound);
            m_polarity = (EPolarity)wb.EnvGetValue(prefix + "Polarity", (int)EPolarity.LightToDark);
            m_rejectOnEdge = wb.EnvGetValue(prefix + "RejectOnEdge", false);

            // The calibrated flag is read on its own; the three positions below set their Defined
            // flags independently of it.
            m_robotPlacePosInfo.Calibrated = wb.EnvGetValue(prefix + "CalRobotPlacePos", false);

            // Each robot position is one "X,Y,Z,U,V,W" string in the order RobotPosText writes it.
            // An empty or absent value only clears Defined and leaves the stored coordinates
            // untouched.
            wb.EnvGetValue(prefix + "RobotOrgPosCamFrame", "", ref robotCoord);
            if (String.IsNullOrEmpty(robotCoord) == false)
            {
                wordStrArr = robotCoord.Split(',');
                m_robotPlacePosInfo.OrgPosCamFrame.Defined = true;
                m_robotPlacePosInfo.OrgPosCamFrame.X = double.Parse(wordStrArr[0]);
                m_robotPlacePosInfo.OrgPosCamFrame.Y = double.Parse(wordStrArr[1]);
                m_robotPlacePosInfo.OrgPosCamFrame.Z = double.Parse(wordStrArr[2]);
                m_robotPlacePosInfo.OrgPosCamFrame.U = double.Parse(wordStrArr[3]);
                m_robotPlacePosInfo.OrgPosCamFrame.V = double.Parse(wordStrArr[4]);
                m_robotPlacePosInfo.OrgPosCamFrame.W = double.Parse(wordStrArr[5]);
            }
            else
                m_robotPlacePosInfo.OrgPosCamFrame.Defined = false;
            // robotCoord is reused for each position, so every read must come before the split
            // that uses it.
            wb.EnvGetValue(prefix + "RobotOrgPosOverCam", "", ref robotCoord);
            if (String.IsNullOrEmpty(robotCoord) == false)
            {
                wordStrArr = robotCoord.Split(',');
                m_robotPlacePosInfo.OrgPosOverCamera.Defined = true;
                m_robotPlacePosInfo.OrgPosOverCamera.X = double.Parse(wordStrArr[0]);
                m_robotPlacePosInfo.OrgPosOverCamera.Y = double.Parse(wordStrArr[1]);
                m_robotPlacePosInfo.OrgPosOverCamera.Z = double.Parse(wordStrArr[2]);
                m_robotPlacePosInfo.OrgPosOverCamera.U = double.Parse(wordStrArr[3]);
                m_robotPlacePosInfo.OrgPosOverCamera.V = double.Parse(wordStrArr[4]);
                m_robotPlacePosInfo.OrgPosOverCamera.W = double.Parse(wordStrArr[5]);
            }
            else
                m_robotPlacePosInfo.OrgPosOverCamera.Defined = false;
            // Same format and rule for the place target position.
            wb.EnvGetValue(prefix + "RobotPlaceTargetPos", "", ref robotCoord);
            if (String.IsNullOrEmpty(robotCoord).Equals(false))
            {
                wordStrArr = robotCoord.Split(',');
                m_robotPlacePosInfo.PlaceTargetPos.Defined = true;
                m_robotPlacePosInfo.PlaceTargetPos.X = double.Parse(wordStrArr[0]);
                m_robotPlacePosInfo.PlaceTargetPos.Y = double.Parse(wordStrArr[1]);
                m_robotPlacePosInfo.PlaceTargetPos.Z = double.Parse(wordStrArr[2]);
                m_robotPlacePosInfo.PlaceTargetPos.U = double.Parse(wordStrArr[3]);
                m_robotPlacePosInfo.PlaceTargetPos.V = double.Parse(wordStrArr[4]);
                m_robotPlacePosInfo.PlaceTargetPos.W = double.Parse(wordStrArr[5]);
            }
            else
                m_robotPlacePosInfo.PlaceTargetPos.Defined = false;

            m_runtimeContour = wb.EnvGetValue(prefix + "RuntimeContour", true);
            m_samplingPitch = wb.EnvGetValue(prefix + "SamplingPitch", 0);
            m_scoreWeightContrast = wb.EnvGetValue(prefix + "ScoreWeightContrast", 50);
            // The two score weights always add up to 100: a contrast weight of 70 gives a strength
            // weight of 30. The strength weight has no key of its own.
            m_scoreWeightStrength = 100 - m_scoreWeightContrast;
            m_searchLength1 = wb.EnvGetValue(prefix + "SearchLength1", 20);
            m_searchLength2 = wb.EnvGetValue(prefix + "SearchLength2", 20);
            m_searchLength3 = wb.EnvGetValue(prefix + "SearchLength3", 20);
            m_searchLength4 = wb.EnvGetValue(prefix + "SearchLength4", 20);
            // The search type default is the raw value 1 cast to ESearchType, not a named member.
            m_searchType = (ESearchType)wb.EnvGetValue(prefix + "SearchType", 1);
            m_searchWidth = wb.EnvGetValue(prefix + "SearchWidth", 3);
            m_showExtensions = wb.EnvGetValue(prefix + "ShowExtensions", false);
            m_sizeToFind = (ESizeToFind)wb.EnvGetValue(prefix + "SizeToFind", (int)ESizeToFind.Largest);
            m_skewFitEnable = wb.EnvGetValue(prefix + "SkewFitEnable", false);
            m_sort = (ESort)wb.EnvGetValue(prefix + "Sort", (int)ESort.None);
            m_startStep = wb.EnvGetValue(prefix + "StartPointObject", 0);
            m_startPntObjResult = wb.EnvGetValue(prefix + "StartPntObjResult", 1);
            m_startPointType = (ELinePointType)wb.EnvGetValue(prefix + "StartPointType", (int)ELinePointType.Point);
            m_strengthTarget = wb.EnvGetValue(prefix + "StrengthTarget", 0);
            m_strengthVariation = wb.EnvGetValue(prefix + "StrengthVariation", 0);
            m_contourTolerance = wb.EnvGetValue(prefix + "ContourTolerance", CONTOUR_DEFAULT_TOLERANCE);

            // The search window's default type comes from m_defaultSearchWinType, so it can differ
            // between kinds of step.
            m_searchWin.WindowType = (EWindowType)wb.EnvGetValue(prefix + "SearchWinType", (int)m_defaultSearchWinType);
            m_searchWin.Angle = wb.EnvGetValue(prefix + "SearchWinAngle", 0.0);
            m_searchWin.Left = wb.EnvGetValue(prefix + "SearchWinLeft", 1);
            m_searchWin.Top = wb.EnvGetValue(prefix + "SearchWinTop", 1);
            m_searchWin.Width = wb.EnvGetValue(prefix + "SearchWinWidth", 100);
            m_searchWin.Height = wb.EnvGetValue(prefix + "SearchWinHeight", 100);

            // The model origin and model window exist only for steps that have a model window.
            // When m_modelWin is null their keys are neither read here nor written by Save.
            if (m_modelWin != null)
            {
                m_modelOrgAutoCenter = wb.EnvGetValue(prefix + "ModelOrgAutoCenter", true);
                // read old file Org x,y as integers
                intVal = wb.EnvGetValue(prefix + "ModelOrgX", 1);
                // use old Org if new is missing for backwards compatibility
                m_modelOrgX = wb.EnvGetValue(prefix + "ModelOrgXD", (double)intVal);
                // read old file Org x,y as integers
                intVal = wb.EnvGetValue(prefix + "ModelOrgY", 1);
                //use old Org if new is missing for backwards compatibility
                m_modelOrgY = wb.EnvGetValue(prefix + "ModelOrgYD", (double)intVal);
                m_modelWin.WindowType = (EWindowType)wb.EnvGetValue(prefix + "ModelWinType", (int)EWindowType.Rectangle);
                m_modelWin.Angle = wb.EnvGetValue(prefix + "ModelWinAngle", 0.0);
                m_modelWin.Left = wb.EnvGetValue(prefix + "ModelWinLeft", 25);
                m_modelWin.Top = wb.EnvGetValue(prefix + "ModelWinTop", 25);
                m_modelWin.Width = wb.EnvGetValue(prefix + "ModelWinWidth", 50);
                m_modelWin.Height = wb.EnvGetValue(prefix + "ModelWinHeight", 50);
            }
            m_modelStep = wb.EnvGetValue(prefix + "ModelObject", 0);

            // read old file x,y as integers
            intVal = wb.EnvGetValue(prefix + "X1", 1);
            // use old value if new is missing for backwards compatibility
            m_x1 = wb.EnvGetValue(prefix + "X1D", (double)intVal);
            // read old file x,y as integers
            intVal = wb.EnvGetValue(prefix + "Y1", 1);
            //use old value if new is missing for backwards compatibility
            m_y1 = wb.EnvGetValue(prefix + "Y1D", (double)intVal);
            // read old file x,y as integers
            intVal = wb.EnvGetValue(prefix + "X2", 100);
            // use old value if new is missing for backwards compatibility
            m_x2 = wb.EnvGetValue(prefix + "X2D", (double)intVal);
            // read old file x,y as integers
            intVal = wb.EnvGetValue(prefix + "Y2", 100);
            //use old value if new is missing for backwards compatibility
            m_y2 = wb.EnvGetValue(prefix + "Y2D", (double)intVal);
            // The fields now match the file, so the step starts out unchanged.
            m_changed = false;
            retVal = true;
            return retVal;
        }
        /// <summary>
        /// Writes the step under "Sequence&lt;n&gt;/Step&lt;m&gt;/": every persistent property the
        /// step shows, under its file name, then the keys Load reads that are not properties
        /// (windows, model origin, line points, robot place positions). Steps with keys of their
        /// own override this and call it first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Save(beldaNor.CWBCommon wb)
        {
            string prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);
            CVisProperties saveProps = new CVisProperties();

            // All GUI properties are collected in EPropertyMode.All and written by
            // SavePersistentProps before the keys below are set one by one.
            GetGUIProps(saveProps, EPropertyMode.All);
            CVisionSequence.SavePersistentProps(wb, prefix, saveProps);
            wb.EnvSetValue(prefix + "Name", m_name);
            wb.EnvSetValue(prefix + "CurrentResult", m_currentResult);
            wb.EnvSetValue(prefix + "Enabled", m_enabled);
            wb.EnvSetValue(prefix + "CalRobotPlacePos", m_robotPlacePosInfo.Calibrated);
            // An undefined position is written as "", which Load reads back as undefined.
            wb.EnvSetValue(prefix + "RobotOrgPosCamFrame", RobotPosText(m_robotPlacePosInfo.OrgPosCamFrame));
            wb.EnvSetValue(prefix + "RobotOrgPosOverCam", RobotPosText(m_robotPlacePosInfo.OrgPosOverCamera));
            wb.EnvSetValue(prefix + "RobotPlaceTargetPos", RobotPosText(m_robotPlacePosInfo.PlaceTargetPos));

            wb.EnvSetValue(prefix + "SearchWinType", (int)m_searchWin.WindowType);
            wb.EnvSetValue(prefix + "SearchWinAngle", m_searchWin.Angle);
            wb.EnvSetValue(prefix + "SearchWinLeft", m_searchWin.Left);
            wb.EnvSetValue(prefix + "SearchWinTop", m_searchWin.Top);
            wb.EnvSetValue(prefix + "SearchWinWidth", m_searchWin.Width);
            wb.EnvSetValue(prefix + "SearchWinHeight", m_searchWin.Height);
            if (m_modelWin != null)
            {
                wb.EnvSetValue(prefix + "ModelOrgAutoCenter", m_modelOrgAutoCenter);
                wb.EnvSetValue(prefix + "ModelOrgXD", m_modelOrgX);
                wb.EnvSetValue(prefix + "ModelOrgYD", m_modelOrgY);
                wb.EnvSetValue(prefix + "ModelWinType", (int)m_modelWin.WindowType);
                wb.EnvSetValue(prefix + "ModelWinAngle", m_modelWin.Angle);
                wb.EnvSetValue(prefix + "ModelWinLeft", m_modelWin.Left);
                wb.EnvSetValue(prefix + "ModelWinTop", m_modelWin.Top);
                wb.EnvSetValue(prefix + "ModelWinWidth", m_modelWin.Width);
                wb.EnvSetValue(prefix + "ModelWinHeight", m_modelWin.Height);
            }
            wb.EnvSetValue(prefix + "ModelObject", m_modelStep);
            // Only the double keys are written. Once saved, a file no longer depends on Load's
            // fallback to the integer X1/Y1/X2/Y2 keys.
            wb.EnvSetValue(prefix + "X1D", m_x1);
            wb.EnvSetValue(prefix + "Y1D", m_y1);
            wb.EnvSetValue(prefix + "X2D", m_x2);
            wb.EnvSetValue(prefix + "Y2D", m_y2);
            // The store now matches the fields, so the change flag is cleared.
            m_changed = false;
            return true;
        }

        /// <summary>
        /// "X,Y,Z,U,V,W" of a defined position, as Load reads it; "" for an undefined one.
        /// </summary>
        private static string RobotPosText(beldaNor.CRobotPoint pos)
        {
            // A null position is written the same way as an undefined one.
            if (pos == null || !pos.Defined)
                return "";
            // The invariant culture keeps "." as the decimal mark, so the commas separate exactly
            // six fields, for example "1.5,2,0,90,0,180".
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", pos.X, pos.Y, pos.Z, pos.U, pos.V, pos.W);
        }

        /// <summary>
        /// The base class loads nothing and returns 7508 whatever the path; fileMustExist is not
        /// used here.
        /// </summary>
        public virtual int LoadModel(string path, [MarshalAs(UnmanagedType.U1)] bool fileMustExist)
        {
            return 7508;
        }

        /// <summary>
        /// The model saved beside the project: the vision server reads it, a client takes the
        /// model as taught when that file exists.
        /// </summary>
        protected void LoadSavedModel()
        {
            // Without a project directory there is no model file to load or check.
            if (string.IsNullOrEmpty(Sequence.Project.ProjectDir))
                return;
            // A server loads the model file and passes false for fileMustExist. A client only
            // records whether the file exists, so its m_modelOK follows the file on disk.
            if (Vision.ServerMode)
                this.LoadModel(this.GetModelFileName(), false);
            else
                m_modelOK = File.Exists(this.GetModelFileName());
        }

        /// <summary>A client's teach: the vision server teaches, and the client takes the model as taught.</summary>
        protected int TeachOnServer(bool addSample, bool keepDontCares)
        {
            // status is passed by reference but not read afterwards; only the returned code
            // decides the outcome.
            int status = 0;
            int ret = Vision.VTeach(Sequence.Project.ProjectNumber, Sequence.Name, m_name, addSample, keepDontCares, ref status);
            // Success marks the model as taught, and a failure leaves m_modelOK as it was. The
            // code is returned either way.
            if (ret == 0)
                m_modelOK = true;
            return ret;
        }
        /// <summary>
        /// Parses a color tolerance in the form the current color mode needs and shows an error box
        /// when the text does not fit. tolerance is passed by reference, so callers must check the
        /// return value before using it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ParseModelColorTolerance(string txt, ref int tolerance)
        {
            bool retVal;
            string[] wordStrArr;
            char[] wordSeps = null;
            wordStrArr = null;
            int h, s, v;
            v = 0;
            s = 0;
            h = 0;

            wordSeps = new char[2] { ' ', ',' };
            // The text is split on spaces and commas, and empty entries are dropped. "10, 20  30"
            // gives three words.
            wordStrArr = txt.Split(wordSeps, StringSplitOptions.RemoveEmptyEntries);

            if (m_colorMode == EColorMode.RGB)
            {
                // RGB mode takes exactly one integer from 0 to 442. TryParse writes tolerance
                // before the range check, so "500" returns false but leaves tolerance at 500.
                retVal = (wordStrArr.Length == 1);
                if (retVal)
                    retVal = int.TryParse(wordStrArr[0], out tolerance);
                if (retVal)
                    retVal = ((tolerance >= 0) && (tolerance <= 442));
                if (retVal == false)
                    beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3963), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Other modes take exactly three integers, h, s and v. tolerance is left unchanged
                // unless all three parse and are in range.
                retVal = (wordStrArr.Length == 3);
                if (retVal)
                    retVal = int.TryParse(wordStrArr[0], out h);
                if (retVal)
                    retVal = int.TryParse(wordStrArr[1], out s);
                if (retVal)
                    retVal = int.TryParse(wordStrArr[2], out v);
                if (retVal)
                {
                    // h (0 to 180), s and v (0 to 255 each) are packed into one integer. For "10
                    // 20 30", the result is 10*65536 + 20*256 + 30 = 660510.
                    if ((h >= 0 && h <= 180) && (s >= 0 && s <= 255) && (v >= 0 && v <= 255))
                        tolerance = (h << 16) + (s << 8) + v;
                    else
                        retVal = false;
                }

                // Each mode shows its own caption when its input is rejected.
                if (retVal == false)
                    beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3964), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return retVal;
        }
        /// <summary>
        /// The base class reads no result lines, leaves index where it was, and returns 0.
        /// </summary>
        public virtual int ReadResultData(ref int index, string[] dataLines)
        {
            return 0;
        }
        /// <summary>
        /// Execute this object after updating the robot coordinate frame
        /// </summary>
        public int Run(double x, double y, double z, double u, double j4, double j6, [MarshalAs(UnmanagedType.U1)] bool showProcessing)
        {
            int retVal;

            // The robot frame is updated before anything else, so the step's Run() works with the
            // new coordinates.
            Sequence.UpdateFrame(x, y, z, u, j4, j6, false);
            // Unlike the other Run overload, this switch sets the display mode every time and has
            // no case for V_OCR or V_CODE. Those two therefore fall to the default and show color
            // here.
            switch (ObjectType)
            {
                case EObjectTypes.V_CORR:
                case EObjectTypes.V_BLOB:
                case EObjectTypes.V_EDGE:
                case EObjectTypes.V_POLAR: //force grayscale mode for polar transform tool
                case EObjectTypes.V_GEO:
                case EObjectTypes.V_LINEFINDER:
                case EObjectTypes.V_ARCFINDER:
                case EObjectTypes.V_DEFECTFINDER:
                case EObjectTypes.V_LINEINSPECTOR:
                case EObjectTypes.V_ARCINSPECTOR:
                    Vision.ShowGrayscale = true;
                    break;
                case EObjectTypes.V_IMAGEOP:
                    // The image ops ColorFilter and ColorStretch work
                    // on color and so turn grayscale display off; every other image op shows
                    // grayscale.
                    if ((((CImageOp)this).Operation == EOperation.ColorFilter) ||
                        (((CImageOp)this).Operation == EOperation.ColorStretch))
                        Vision.ShowGrayscale = false;
                    else
                        Vision.ShowGrayscale = true;
                    break;
                default:
                    Vision.ShowGrayscale = false;
                    break;
            }

            // ShowProcessing is set only for the duration of Run() and is reset to false
            // afterwards.
            ShowProcessing = showProcessing;

            // The step works on the sequence's current image buffer, which is taken just before
            // running.
            ImageBuffer = Sequence.ImageBuffer;
            retVal = Run();
            ShowProcessing = false;
            return retVal;
        }
        /// <summary>
        /// Runs this step as part of its sequence. Every step it takes its position from is run
        /// first, by this same method with showProcessing false, so dependencies run recursively.
        /// The image ops up to this step follow, and then Vision runs the step itself. Returns the
        /// first non-zero status, or the status of this step's own run.
        /// </summary>
        public virtual int Run([MarshalAs(UnmanagedType.U1)] bool updateRobotCoords, [MarshalAs(UnmanagedType.U1)] bool showProcessing)
        {
            CVisionObject obj = null;
            int retVal;
            CImageOp ipObj;
            CVPoint pntObj;
            CVFrame frmObj;
            CLineInspector lineInsp;
            CArcInspector arcInsp = null;
            
            frmObj = null;
            lineInsp = null;
            pntObj = null;
            ipObj = null;
            retVal = 0;
            obj = null;

            // The display mode is chosen only when processing is shown; otherwise ShowGrayscale
            // keeps whatever value it had.
            if (showProcessing)
            {
                switch (ObjectType)
                {
                    case EObjectTypes.V_CORR:
                    case EObjectTypes.V_BLOB:
                    case EObjectTypes.V_EDGE:
                    case EObjectTypes.V_POLAR: //force grayscale mode for polar transform tool
                    case EObjectTypes.V_OCR:
                    case EObjectTypes.V_CODE:
                    case EObjectTypes.V_GEO:
                    case EObjectTypes.V_LINEFINDER:
                    case EObjectTypes.V_ARCFINDER:
                    case EObjectTypes.V_DEFECTFINDER:
                    case EObjectTypes.V_LINEINSPECTOR:
                    case EObjectTypes.V_ARCINSPECTOR:
                        Vision.ShowGrayscale = true;
                        break;
                    case EObjectTypes.V_IMAGEOP:
                        if ((((CImageOp)this).Operation == EOperation.ColorFilter) ||
                            (((CImageOp)this).Operation == EOperation.ColorStretch))
                            Vision.ShowGrayscale = false;
                        else
                            Vision.ShowGrayscale = true;
                        break;
                    default:
                        Vision.ShowGrayscale = false;
                        break;
                }
            }
            // In each case below, obj ends up as the last dependency that was run, and a non-zero
            // retVal stops any further dependencies in that case.
            switch (ObjectType)
            {
                case EObjectTypes.V_CORR:
                case EObjectTypes.V_BLOB:
                case EObjectTypes.V_POLAR:
                case EObjectTypes.V_OCR:
                case EObjectTypes.V_CODE:
                case EObjectTypes.V_GEO:
                case EObjectTypes.V_COLORMATCH:
                case EObjectTypes.V_LINEFINDER:
                case EObjectTypes.V_ARCFINDER:
                case EObjectTypes.V_DEFECTFINDER:
                    // A center point step takes priority over a frame step, and only one of them
                    // runs.
                    if (m_centerStep > 0)
                        obj = Sequence[m_centerStep];
                    else if (m_frameStep > 0)
                        obj = Sequence[m_frameStep];
                    if (obj != null)
                        retVal = obj.Run(updateRobotCoords, false);
                    break;
                case EObjectTypes.V_EDGE:
                case EObjectTypes.V_LINE:
                    //arc edge search gets its position from the center point or the frame
                    if (ObjectType == EObjectTypes.V_EDGE && m_searchType == ESearchType.Arc)
                    {
                        if (m_centerStep > 0)
                            obj = Sequence[m_centerStep];
                        else if (m_frameStep > 0)
                            obj = Sequence[m_frameStep];
                        if (obj != null)
                            retVal = obj.Run(updateRobotCoords, false);
                    }
                    else
                    {
                        //If window pos from an object then run that first
                        if (m_startStep > 0)
                        {
                            obj = Sequence[m_startStep];
                            retVal = obj.Run(updateRobotCoords, false);
                        }
                        if (retVal == 0 && m_endStep > 0)
                        {
                            obj = Sequence[m_endStep];
                            retVal = obj.Run(updateRobotCoords, false);
                        }
                        if (retVal == 0 && m_startStep == 0 && m_endStep == 0 && m_frameStep > 0)
                        {
                            obj = Sequence[m_frameStep];
                            retVal = obj.Run(updateRobotCoords, false);
                        }
                    }
                    break;
                case EObjectTypes.V_POINT:
                    pntObj = (CVPoint)(this);
                    // A point runs its line steps in order. The center point or frame is used only
                    // when neither line step is set.
                    if (pntObj.LineStep1 > 0)
                    {
                        obj = Sequence[pntObj.LineStep1];
                        retVal = obj.Run(updateRobotCoords, false);
                    }
                    if (retVal == 0 && pntObj.LineStep2 > 0)
                    {
                        obj = Sequence[pntObj.LineStep2];
                        retVal = obj.Run(updateRobotCoords, false);
                    }
                    //without line steps run the center point or frame object
                    if (retVal == 0 && pntObj.LineStep1 == 0 && pntObj.LineStep2 == 0)
                    {
                        if (m_centerStep > 0)
                        {
                            obj = Sequence[m_centerStep];
                            retVal = obj.Run(updateRobotCoords, false);
                        }
                        else if (m_frameStep > 0)
                        {
                            obj = Sequence[m_frameStep];
                            retVal = obj.Run(updateRobotCoords, false);
                        }
                    }
                    break;
                case EObjectTypes.V_FRAME:
                    frmObj = (CVFrame)(this);
                    // A frame runs its origin step, then its Y axis step if the origin succeeded.
                    if (frmObj.OriginStep > 0)
                    {
                        obj = Sequence[frmObj.OriginStep];
                        retVal = obj.Run(updateRobotCoords, false);
                    }
                    if ((retVal == 0) && (frmObj.YAxisStep > 0))
                    {
                        obj = Sequence[frmObj.YAxisStep];
                        retVal = obj.Run(updateRobotCoords, false);
                    }
                    break;
                case EObjectTypes.V_IMAGEOP:
                    ipObj = (CImageOp)(this);
                    // An image op runs its frame first, then, if that succeeded, one step chosen
                    // by its operation.
                    if (m_frameStep > 0)
                        obj = Sequence[m_frameStep];
                    if (obj != null)
                        retVal = obj.Run(updateRobotCoords, false);
                    if (retVal == 0)
                    {
                        //run angle or shift object if needed
                        if (ipObj.Operation == EOperation.Rotate && ipObj.AngleStep > 0)
                            obj = Sequence[ipObj.AngleStep];
                        else if (ipObj.Operation == EOperation.Shift && ipObj.ShiftStep > 0)
                            obj = Sequence[ipObj.ShiftStep];
                        else
                            obj = null;
                        if (obj != null)
                            retVal = obj.Run(updateRobotCoords, false);
                    }
                    break;
                // These types have no dependencies, so obj stays null and the image ops start from
                // step 1.
                case EObjectTypes.V_SEQ:    //nothing to see
                case EObjectTypes.V_CAL:    //nothing to see
                    break;
                case EObjectTypes.V_LINEINSPECTOR:
                    lineInsp = (CLineInspector)(this);
                    // A line inspector uses its line step alone when one is set; otherwise it
                    // follows the same start, end and frame rule as a line edge.
                    if (lineInsp.LineStep > 0)
                    {
                        obj = Sequence[lineInsp.LineStep];
                        retVal = obj.Run(updateRobotCoords, false);
                    }
                    else
                    {
                        //If window pos from an object then run that first
                        if (m_startStep > 0)
                        {
                            obj = Sequence[m_startStep];
                            retVal = obj.Run(updateRobotCoords, false);
                        }
                        if (retVal == 0 && m_endStep > 0)
                        {
                            obj = Sequence[m_endStep];
                            retVal = obj.Run(updateRobotCoords, false);
                        }
                        if (retVal == 0 && m_startStep == 0 && m_endStep == 0 && m_frameStep > 0)
                        {
                            obj = Sequence[m_frameStep];
                            retVal = obj.Run(updateRobotCoords, false);
                        }
                    }
                    break;
                case EObjectTypes.V_ARCINSPECTOR:
                    arcInsp = (CArcInspector)(this);
                    // The arc step takes priority, then the center point, then the frame; at most
                    // one of them runs.
                    if (arcInsp.ArcStep > 0)
                        obj = Sequence[arcInsp.ArcStep];
                    else if (m_centerStep > 0)
                        obj = Sequence[m_centerStep];
                    else if (m_frameStep > 0)
                        obj = Sequence[m_frameStep];
                    if (obj != null)
                        retVal = obj.Run(updateRobotCoords, false);
                    break;
                // Box and corner finders run no dependencies here.
                case EObjectTypes.V_BOXFINDER:
                    break;
                case EObjectTypes.V_CORNERFINDER:
                    break;
                case EObjectTypes.V_CONTOUR:
                    // A contour may run all four referenced steps in this order, stopping at the
                    // first failure. obj is the last one that ran.
                    if (m_startStep > 0)
                    {
                        obj = Sequence[m_startStep];
                        retVal = obj.Run(updateRobotCoords, false);
                    }
                    if (retVal == 0 && m_endStep > 0)
                    {
                        obj = Sequence[m_endStep];
                        retVal = obj.Run(updateRobotCoords, false);
                    }
                    if (retVal == 0 && m_frameStep > 0)
                    {
                        obj = Sequence[m_frameStep];
                        retVal = obj.Run(updateRobotCoords, false);
                    }
                    if (retVal == 0 && m_centerStep > 0)
                    {
                        obj = Sequence[m_centerStep];
                        retVal = obj.Run(updateRobotCoords, false);
                    }
                    break;
            }
            // retVal can only be non-zero after a dependency run, so obj is the failing step and
            // its name fills the message. This step itself is not run.
            if (retVal != 0)
                beldaNor.Utils.MsgBox( String.Format( beldaNor.CCaptions.GetCaption(1232), obj.Name));
            else
            {
                // Image ops run from the last dependency's step up to this step. With no
                // dependency they start at step 1 and pass the extra true argument.
                if (obj != null)
                    Sequence.RunImageOps(obj.StepNumber, StepNumber);
                else
                    Sequence.RunImageOps(1, StepNumber, true);
                // Vision runs the step by camera, sequence name and step name, and its status
                // becomes the return value.
                retVal = Vision.RunObject(Sequence.Camera, Sequence.Name, m_name, updateRobotCoords, showProcessing);
            }
            return retVal;
        }
        /// <summary>
        /// Executes this object; derived objects override this method
        /// </summary>
        public virtual int Run()
        {
            return 0;
        }
        /// <summary>
        /// The base class writes no model file and returns 7508 whatever the path.
        /// </summary>
        public virtual int SaveModel(string path)
        {
            return 7508;
        }
        /// <summary>
        /// API for setting search window start and stop angles
        /// </summary>
        public void SetAngleStartEnd(double angleStart, double angleEnd)
        {
            int retVal = 0;
            double delta, minDelta;

            // The span between the angles must be at least minDelta and at most 360 degrees. For
            // an arc inspector the inspect offsets are added to the minimum: with offsets of 5 and
            // 5 the minimum is 20, so 0 to 45 passes and 0 to 15 fails with 7509.
            delta = Math.Abs(angleEnd - angleStart);
            if (ObjectType == EObjectTypes.V_ARCINSPECTOR)
                minDelta = 10.0 + m_inspectStartOffset + m_inspectEndOffset;
            else
                minDelta = 10.0;
            if (delta < minDelta || delta > 360.0)
                retVal = 7509;

            // Outside data-only and server mode, the start angle is sent first and the end angle
            // only if the start was accepted.
            if (retVal == 0 && Vision.SetDataOnly == false && Vision.ServerMode == false)
                retVal = VSet(EVisionProps.VP_ANGLESTART, angleStart);

            if (retVal == 0 && Vision.SetDataOnly == false && Vision.ServerMode == false)
                retVal = VSet(EVisionProps.VP_ANGLEEND, angleEnd);

            // The fields and the search window's angles change only after both checks pass. Any
            // failure is raised through Vision rather than returned, and nothing is stored.
            if (retVal == 0)
            {
                m_angleStart = angleStart;
                m_angleEnd = angleEnd;
                m_searchWin.AngleStart = m_angleStart;
                m_searchWin.AngleEnd = m_angleEnd;
                Changed = true;
            }
            else
                Vision.RaiseError(retVal);
        }
        /// <summary>
        /// The base class takes no don't-care pixels in either form and returns 7508.
        /// </summary>
        public virtual int SetDontCarePixels(string dontCarePixelsStr)
        {
            return 7508;
        }
        public virtual int SetDontCarePixels(Byte[] dontCarePixels)
        {
            return 7508;
        }
        /// <summary>
        /// Update FrameVector (Length and Angles) based on the specified search window and the frame specified by frameStep
        /// </summary>
        public virtual void SetFrameVector()
        {
            CVFrame frmObj = null;
            bool checkAngleStart;

            checkAngleStart=false;

            // With no frame, the first length and both angles are cleared.
            if (m_frameStep == 0)
            {
                m_frameVectorLength1 = 0.0;
                m_frameVectorAngle1 = 0.0;
                m_frameVectorAngle2 = 0.0;
            }
            else
            {
                // The referenced step must be a CVFrame; the cast throws for any other object.
                frmObj = (CVFrame)Sequence[m_frameStep];
                double winCenterY, winCenterX;
                winCenterX = m_searchWin.CenterX;
                winCenterY = m_searchWin.CenterY;
                // The distance and direction run from the frame origin to the window center.
                // Origin (0,0) and center (3,4) give a length of 5 and Atan2 = 0.927 radians, from
                // which the frame's VectorAngle is subtracted.
                m_frameVectorLength1 = Math.Sqrt(Math.Pow(winCenterX - frmObj.OriginX, 2) + Math.Pow(winCenterY - frmObj.OriginY, 2));
                m_frameVectorAngle1 = Math.Atan2(winCenterY - frmObj.OriginY, winCenterX - frmObj.OriginX) - frmObj.VectorAngle;
                // For a rotated rectangle, the second angle follows the window's own angle,
                // converted by Module1.dp and made relative to the frame.
                if (m_searchWin.WindowType == EWindowType.RotatedRectangle)
                    m_frameVectorAngle2 = -m_searchWin.Angle * Module1.dp - frmObj.VectorAngle;
                else
                {
                    checkAngleStart = false;
                    //For arc finder, arc inspector, contour (arc) the angle 2 is relative to the AngleStart of search window
                    switch (ObjectType)
                    {
                        case EObjectTypes.V_ARCFINDER:
                        case EObjectTypes.V_ARCINSPECTOR:
                            checkAngleStart = true;
                            break;
                        case EObjectTypes.V_CONTOUR:
                            checkAngleStart = (((CContour)this).ContourMode == EContourMode.Arc);
                            break;
                    }
                    if (checkAngleStart)
                        m_frameVectorAngle2 = -m_searchWin.AngleStart * Module1.dp - frmObj.VectorAngle;
                    else
                        m_frameVectorAngle2 = 0.0;
                }
            }
        }
        /// <summary>
        /// Checks the value against an inclusive range, passes it to Vision unless in data-only or
        /// server mode, and only then stores it and sets Changed. With a range of 0 to 100, a value
        /// of 100 is accepted; 101 raises 7509 and leaves propVar unchanged.
        /// </summary>
        public void SetProperty(EVisionProps propCode, ref double propVar, double newValue, double minimum, double maximum)
        {
            int retVal = 0;
            if (newValue < minimum || newValue > maximum)
                retVal = 7509;
            else
            {
                // In data-only or server mode the value is only stored locally.
                if (Vision.SetDataOnly == false && Vision.ServerMode == false)
                    retVal = VSet(propCode, newValue);
            }
            if (retVal == 0)
            {
                propVar = newValue;
                Changed = true;
            }
            else
                Vision.RaiseError(retVal);
        }
        /// <summary>
        /// Integer form with the same rules: inclusive range, VSet only outside data-only and
        /// server mode, and propVar written only on success.
        /// </summary>
        public void SetProperty(EVisionProps propCode, ref int propVar, int newValue, int minimum, int maximum)
        {
            int retVal = 0;
            if (newValue < minimum || newValue > maximum)
                retVal = 7509;
            else
            {
                if (Vision.SetDataOnly == false && Vision.ServerMode == false)
                    retVal = VSet(propCode, newValue);
            }
            if (retVal == 0)
            {
                propVar = newValue;
                Changed = true;
            }
            else
                Vision.RaiseError(retVal);
        }
        /// <summary>
        /// Sends a value that has no field of its own (one of a list of models) to the vision
        /// server, as SetProperty does; false when it was refused, after raising its error.
        /// </summary>
        protected bool SendProperty(EVisionProps propCode, object newValue)
        {
            int retVal = 0;
            if (Vision.SetDataOnly == false && Vision.ServerMode == false)
                retVal = VSet(propCode, Convert.ToString(newValue, System.Globalization.CultureInfo.InvariantCulture));
            if (retVal != 0)
                Vision.RaiseError(retVal);
            return retVal == 0;
        }
    }
}

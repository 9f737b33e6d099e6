/*
 * Holds the per-object state of a vision step: design settings, copies of the settings used for
 * the last run, the result array, and defaults set by the constructor. Most property setters
 * follow one pattern. Unless Vision is in data-only or server mode, the value goes to the camera
 * through VSet, which routes by this object's Name through Sequence. A zero error code stores the
 * value locally and sets Changed; any other code goes to Vision.RaiseError. Result getters take a
 * 1-based result number, validate it with CheckResult, and read the 0-based m_results array. Some
 * rules depend on the camera's supported versions.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;

using beldaNor;

namespace jalmeTix
{
    //
    // Mivolix vision object
    //
    // All vision objects derive from this class!
    //
    unsafe public partial class CVisionObject
    {
        //
        // Mivolix vision module fields
        //
        public static Mivolix MivolixProcessor;
        /// <summary>
        /// These are raw pointers to unmanaged image structures, which the garbage collector
        /// neither tracks nor moves. The constructor sets both to null, so code that dereferences
        /// them cannot assume an image is attached.
        /// </summary>
        protected unsafe CImageMivolix* m_mivolixImageBuffer;
        protected unsafe CImageMivolix* m_mivolixColorImageBuffer;
        //
        // Vision object fields
        //
        public bool NotInCamera;
        /// <summary>
        /// The owning sequence. VGet and VSet route through it by Name, and it also supplies the
        /// calibration index, the camera link frame, the camera's supported versions, and lookup of
        /// other steps by name or step number.
        /// </summary>
        public CVisionSequence Sequence;
        /// <summary>
        /// Supplies the SetDataOnly, ServerMode and OffLineMode flags that decide whether a setter
        /// talks to the camera. It also supplies RaiseError, which the setters call instead of
        /// returning an error code.
        /// </summary>
        public CVision Vision;
        /// <summary>
        /// Created by the constructor. UpdateResults calls Stats.UpdateStats after sorting, so the
        /// statistics see the results in their final order.
        /// </summary>
        public CStats Stats;

        /// <summary>
        /// These defaults are static, so every vision object shares one value. The constructor
        /// copies some of them into instance fields, so a later change to a static reaches only
        /// objects constructed after that change.
        /// </summary>
        protected static bool CONTOUR_DEFAULT_RUNTIMECONTOUR;
        protected static int CONTOUR_DEFAULT_SAMPLINGPITCH;
        protected static double CONTOUR_DEFAULT_TOLERANCE;
        protected static int DEFAULT_DEFECTLEVELTHRESHNEG;
        protected static int DEFAULT_DEFECTLEVELTHRESHPOS;
        protected static int DEFAULT_SEARCHLENGTH;
        protected static int EDGE_DEFAULT_EDGETHRESHOLD;
        protected static int EDGE_DEFAULT_ACCEPT;
        protected static EEdgeSort EDGE_DEFAULT_EDGESORT;
        protected static EEdgeType EDGE_DEFAULT_EDGETYPE;
        protected static int EDGE_DEFAULT_SEARCH_WIDTH;
        protected static int EDGE_MAX_NUMBERTOFIND;
        protected static int EDGE_SEARCH_WIDTH_MIN;
        protected static int EDGE_SEARCH_WIDTH_MAX;
        protected static double DEFAULT_FITTINGTHRESHOLD;
        protected static int ARC_RADIUSINNER_MAX;
        protected static int ARC_RADIUSOUTER_MAX;
        protected static double XY12MAX;
        protected static double XY12MIN;

        protected bool m_abortSeqOnFail;
        /// <summary>
        /// The Accept setter passes bounds of 0 to 1000 for colour match and 1 to 1000 for every
        /// other type.
        /// </summary>
        protected int m_accept;
        /// <summary>
        /// The AngleBase setter picks its bounds from m_directed: 0 to 360 when directed, -90 to 90
        /// otherwise.
        /// </summary>
        protected double m_angleBase;
        protected bool m_angleEnable;
        /// <summary>
        /// AngleStart and AngleEnd are validated against each other. For the types that take the
        /// check, the gap must be at least 10 degrees, or more for arc finders, and at most 360.
        /// </summary>
        protected double m_angleEnd;
        protected EAngleMode m_angleMode;
        /// <summary>
        /// Step number of the object the angle comes from. AngleObject maps 0 to and from the name
        /// "Screen".
        /// </summary>
        protected int m_angleStep;
        protected double m_angleOffset;
        /// <summary>
        /// A 1-based result of the referenced step. AddAngleObjectProps displays 0 as "All", while
        /// the AngleObjResult setter passes bounds of 1 to 100.
        /// </summary>
        protected int m_angleObjResult;
        protected double m_angleRange;
        protected double m_angleStart;
        protected EArcSearchType m_arcSearchType;
        protected EBackColor m_backColor;
        /// <summary>
        /// UpdateResults copies this into m_runCaption, along with the edge type, pass, fail and
        /// label colours and the graphics setting.
        /// </summary>
        protected string m_caption;
        protected bool m_canMultiSearch;
        protected bool m_canShowModel;
        protected int m_centerOffsetX;
        protected int m_centerOffsetY;
        /// <summary>
        /// 1-based result of the centre point reference; AddCenterPointProps displays 0 as "All".
        /// </summary>
        protected int m_centerPntObjResult;
        /// <summary>
        /// Shown in the property list only on RC70 cameras and only for objects that are not text
        /// objects.
        /// </summary>
        protected bool m_centerPntRotOffset;
        protected int m_centerStep;
        protected double m_centerX;
        protected double m_centerY;
        /// <summary>
        /// Setters in this class set the Changed property, not this field directly, and only after
        /// a new value has been stored.
        /// </summary>
        protected bool m_changed;
        protected EColorMode m_colorMode;
        protected int m_confusion;
        protected int m_contrastTarget;
        protected int m_contrastVariation;
        protected double m_contourTolerance;
        protected string m_copyModelFile;
        protected int m_currentModel;
        /// <summary>
        /// A 1-based result number. In server mode CalRobotPlacePos reads m_results[m_currentResult
        /// - 1] after checking it.
        /// </summary>
        protected int m_currentResult;
        protected EWindowType m_defaultSearchWinType;
        protected bool m_defectAreaExtended;
        protected int m_defectLevelThreshNeg;
        protected int m_defectLevelThreshPos;
        protected bool m_directed;
        protected EDirection m_direction;
        protected int m_dragStepNumber;
        protected EEdgeSort m_edgeSort;
        protected int m_edgeThreshold;
        protected EEdgeType m_edgeType;
        protected bool m_enabled;
        protected bool m_enableEdgeTune;
        protected int m_endPntObjResult;
        protected ELinePointType m_endPointType;
        protected int m_endStep;
        protected Color m_failColor;
        protected bool m_fillHoles;
        protected double m_fittingThreshold;
        protected EFoundColor m_foundColor;
        protected double m_frameVectorAngle1;
        protected double m_frameVectorAngle2;
        protected double m_frameVectorLength1;
        protected double m_frameVectorLength2;
        protected int m_frameStep;
        protected int m_frameResult;
        protected EGraphics m_graphics;
        protected bool m_hasDontCares;
        protected bool m_hasModel;
        protected bool m_hasModelWindow;
        protected bool m_hasPixelXYUResult;
        protected bool m_hasResults;
        protected bool m_hasSearchWindow;
        protected bool m_hidden;
        protected bool m_ignoreChange;
        protected int m_imageBuffer;
        /// <summary>
        /// For arc finders, the start and end inspect offsets are added to the 10-degree minimum
        /// span that AngleStart and AngleEnd enforce.
        /// </summary>
        protected double m_inspectEndOffset;
        protected double m_inspectStartOffset;
        protected bool m_isTempCopy;
        protected Color m_labelBackColor;
        protected bool m_lineFitEnabled;
        protected ELuminanceCorrection m_luminanceCorrection;
        protected bool m_loading;
        protected double m_maxAngleRange;
        protected int m_maxArea;
        protected int m_maxNumberToFind;
        protected double m_minAngleRange;
        protected int m_minArea;
        protected int m_minModelHeight;
        protected int m_minModelWidth;
        protected EMissingEdgeType m_missingEdgeType;
        protected EMode m_mode;
        protected bool m_modelChanged;
        protected bool m_modelDeleted;
        protected string m_modelFileExtension;
        protected bool m_modelOK;
        protected bool m_modelOrgAutoCenter;
        protected double m_modelOrgX;
        protected double m_modelOrgY;
        protected int m_modelStep;
        protected CVisWindow m_modelWin;
        protected string m_name;
        protected bool m_noShowModelWin;
        /// <summary>
        /// Number of leading m_results entries that UpdateResults sorts. Sorting only runs when
        /// this is above 1.
        /// </summary>
        protected int m_numberFound;
        protected int m_numberOfEdges;
        protected int m_numberToFind;
        /// <summary>
        /// Number of m_results entries that UpdateResults walks when converting found results to
        /// camera and robot coordinates. It must not exceed the array length.
        /// </summary>
        protected int m_numOfResults;
        protected EObjectTypes m_objectType;
        protected string m_oldName;
        protected Color m_passColor;
        protected bool m_passed;
        protected EPassTypes m_passType;
        protected EPolarity m_polarity;
        protected List<CMyPropertyData> m_propData;
        protected bool m_propsDisplayed;
        protected int m_radius;
        protected double m_radiusInner;
        protected double m_radiusOuter;
        protected bool m_rejectOnEdge;
        /// <summary>
        /// Stored 0-based, while each get_ accessor takes a 1-based result number and subtracts one
        /// after CheckResult. The constructor allocates a single entry.
        /// </summary>
        protected SResults[] m_results;
        /// <summary>
        /// This field is readonly, but its members are still filled in by CalRobotPlacePos.
        /// </summary>
        protected readonly SRobotPlacePosInfo m_robotPlacePosInfo;
        protected bool m_runable;
        protected bool m_runableRead;
        protected bool m_runtimeContour;
        /// <summary>
        /// The m_run fields hold the settings in effect when the last results were produced, kept
        /// apart from the design fields so later edits do not change how those results are shown.
        /// UpdateResults fills several of them from the design fields.
        /// </summary>
        protected EArcSearchType m_runArcSearchType;
        protected Color m_runLabelBackColor;
        protected string m_runCaption;
        protected int m_runCenterOffsetX;
        protected int m_runCenterOffsetY;
        protected int m_runCenterPntObjResult;
        protected bool m_runCenterPntRotOffset;
        protected int m_runCenterStep;
        protected EEdgeType m_runEdgeType;
        protected int m_runEndStep;
        protected int m_runEndPntObjResult;
        protected Color m_runFailColor;
        protected int m_runFrameResult;
        protected int m_runFrameStep;
        protected EGraphics m_runGraphics;
        protected int m_runModelOrgX;
        protected int m_runModelOrgY;
        protected CVisWindow m_runModelWin;
        protected int m_runNumberOfEdges;
        protected int m_runNumberToFind;
        protected Color m_runPassColor;
        protected int m_runRadius;
        protected ESearchType m_runSearchType;
        protected CVisWindow m_runSearchWin;
        protected int m_runStartStep;
        protected int m_runStartPntObjResult;
        protected int m_samplingPitch;
        protected int m_scoreWeightContrast;
        protected int m_scoreWeightStrength;
        /// <summary>
        /// The four search lengths set the smallest search window in UpdateSWinMinHeightWidth. For
        /// a box finder, lengths 2 and 4 set the height and lengths 1 and 3 set the width.
        /// </summary>
        protected int m_searchLength1;
        protected int m_searchLength2;
        protected int m_searchLength3;
        protected int m_searchLength4;
        /// <summary>
        /// Design search window. AngleStart and AngleEnd write its arc angles, UpdateSearchWin
        /// copies a moved window into it, and UpdateSWinMinHeightWidth sets its minimum size.
        /// </summary>
        protected CVisWindow m_searchWin;
        protected ESearchType m_searchType;
        protected int m_searchWidth;
        protected bool m_showExtensions;
        protected CVisWindow m_showModelWin;
        protected ESizeToFind m_sizeToFind;
        protected bool m_skewFitEnable;
        protected int m_stepNumber;
        /// <summary>
        /// Chosen sort key. UpdateResults depends on the order of ESort's members when it maps this
        /// value to a field comparison.
        /// </summary>
        protected ESort m_sort;
        protected ELinePointType m_startPointType;
        protected int m_startPntObjResult;
        protected int m_startStep;
        protected int m_strengthTarget;
        protected int m_strengthVariation;
        protected bool m_teachable;
        protected bool m_thresholdAuto;
        protected EThresholdColor m_thresholdColor;
        protected int m_thresholdHigh;
        protected int m_thresholdLow;
        protected int m_time;
        protected int m_timeout;
        protected Stopwatch m_timer;
        /// <summary>
        /// Corner coordinates. The constructor sets them to 1,1 and 100,100, the same corners it
        /// gives both search windows.
        /// </summary>
        protected double m_x1;
        protected double m_y1;
        protected double m_x2;
        protected double m_y2;

        /// <summary>
        /// Only assigns defaults. Sequence and Vision stay null here, so any member that reads them
        /// throws NullReferenceException until they are assigned.
        /// </summary>
        public CVisionObject()
        {
            // A readonly field can only be assigned in a constructor or an initializer, so this is
            // the one place the instance is created.
            m_robotPlacePosInfo = new SRobotPlacePosInfo();

            // angle settings
            m_abortSeqOnFail = false;
            m_angleBase = 0d;
            // A start of 0 and an end of 45 give a span of 45 degrees, inside the 10 to 360 range
            // that AngleStart and AngleEnd enforce for the types they check.
            m_angleEnd = 45d;
            m_angleMode = EAngleMode.Default;
            m_angleOffset = 0d;
            m_angleStart = 0d;
            m_angleStep = 0;
            // References to another step's result start at 1, the first result, never at the 0
            // that the property list shows as "All".
            m_angleObjResult = 1;
            m_arcSearchType = EArcSearchType.Circle;

            // labels and reference objects
            m_labelBackColor = Color.Transparent;
            m_backColor = EBackColor.None;
            m_canShowModel = false;
            m_caption = "";
            m_canMultiSearch = false;
            m_centerOffsetX = 0;
            m_centerOffsetY = 0;
            m_centerPntObjResult = 1;
            m_centerPntRotOffset = false;
            m_centerStep = 0;
            m_changed = false;
            m_colorMode = EColorMode.RGB;
            m_contrastTarget = 0;
            m_contrastVariation = 0;
            m_copyModelFile = "";
            m_currentModel = 1;
            m_currentResult = 1;
            m_directed = true;
            m_defectAreaExtended = false;
            m_defectLevelThreshNeg = 2;
            m_defectLevelThreshPos = 2;
            m_defaultSearchWinType = EWindowType.Rectangle;

            // edge settings
            m_polarity = EPolarity.LightToDark;
            // Read from the static defaults when the object is constructed.
            m_edgeSort = EDGE_DEFAULT_EDGESORT;
            m_edgeThreshold = 2;
            m_edgeType = EDGE_DEFAULT_EDGETYPE;
            m_enabled = true;
            m_endStep = 0;
            m_endPntObjResult = 1;
            m_mivolixImageBuffer = null;
            m_mivolixColorImageBuffer = null;
            m_failColor = Color.Red;
            m_fillHoles = false;
            m_fittingThreshold = DEFAULT_FITTINGTHRESHOLD;
            m_foundColor = EFoundColor.LightGreen;
            m_frameStep = 0;
            m_frameResult = 1;
            m_frameVectorAngle1 = 0d;
            m_frameVectorAngle2 = 0d;
            m_frameVectorLength1 = 0d;
            m_frameVectorLength2 = 0d;
            m_graphics = EGraphics.All;

            // state flags
            m_hasDontCares = false;
            m_hasModel = false;
            m_hasModelWindow = false;
            m_hasResults = false;
            m_hasPixelXYUResult = false;
            m_hasSearchWindow = false;
            m_hidden = false;
            m_ignoreChange = false;
            m_imageBuffer = 0;
            m_inspectEndOffset = 0d;
            m_inspectStartOffset = 0d;
            m_isTempCopy = false;
            m_lineFitEnabled = true;
            m_luminanceCorrection = ELuminanceCorrection.None;
            m_loading = false;
            m_maxNumberToFind = 1;
            // Assigned through the Mode property rather than m_mode, so that setter's code also
            // runs during construction.
            Mode = EMode.Design;

            // model settings
            m_maxAngleRange = 0d;
            m_minAngleRange = 0d;
            m_minModelWidth = 1;
            m_minModelHeight = 1;
            m_missingEdgeType = EMissingEdgeType.Interpolate;
            m_modelChanged = false;
            m_modelDeleted = false;
            m_modelFileExtension = "mdl";
            m_modelOK = false;
            m_modelStep = 0;
            m_modelWin = null;
            m_name = null;
            m_noShowModelWin = false;
            NotInCamera = false;
            m_numberToFind = 1;
            // One result slot, matching the single-entry m_results array created below.
            // UpdateResults indexes m_results up to this count, so the two must stay in step.
            m_numOfResults = 1;
            m_oldName = "";
            m_passColor = Color.LightGreen;
            m_passed = false;
            m_passType = EPassTypes.SomeFound;
            m_propData = new List<CMyPropertyData>();
            m_propsDisplayed = false;

            // results and run-time state
            m_results = new SResults[1];
            m_runable = true;
            m_runableRead = false;
            m_runCenterPntObjResult = 1;
            m_runCenterStep = 0;
            m_runFrameResult = 0;
            m_runFrameStep = 0;
            m_runModelWin = null;
            m_runNumberToFind = 1;
            // The run-time and design search windows both start out as 1,1 to 100,100, matching
            // m_x1..m_y2.
            m_runSearchWin = new CVisWindow(1, 1, 100, 100);
            m_runtimeContour = true;
            m_scoreWeightContrast = 50;
            m_scoreWeightStrength = 50;
            m_samplingPitch = 0;

            // search settings
            m_searchLength1 = 20;
            m_searchLength2 = 20;
            m_searchLength3 = 20;
            m_searchLength4 = 20;
            m_searchWidth = 3;
            m_searchWin = new CVisWindow(1, 1, 100, 100);
            m_showExtensions = false;
            m_showModelWin = null;
            m_skewFitEnable = false;
            m_sort = ESort.None;
            m_startStep = 0;
            m_startPntObjResult = 1;
            m_strengthTarget = 0;
            m_strengthVariation = 0;
            m_teachable = false;
            m_thresholdAuto = false;
            m_thresholdLow = 0;
            m_thresholdHigh = 128;
            // One Stopwatch per object, created here and reused.
            m_timer = new Stopwatch();
            m_contourTolerance = CONTOUR_DEFAULT_TOLERANCE;
            m_x1 = 1d;
            m_y1 = 1d;
            m_x2 = 100d;
            m_y2 = 100d;
            // Created here so UpdateResults can call Stats.UpdateStats without a null check.
            Stats = new CStats();
        }

        public bool AbortSeqOnFail
        {
            // Marshals the boolean as a single byte rather than the default four-byte form when
            // the property is used across interop.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_abortSeqOnFail;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // SetProperty receives the property code, the backing field by reference and the
                // new value. Unlike the numeric setters, no bounds are passed.
                SetProperty(EVisionProps.VP_ABORTSEQONFAIL, ref m_abortSeqOnFail, value);
            }
        }

        public virtual int Accept
        {
            get
            {
                return m_accept;
            }
            set
            {
                // Colour match allows an accept value of 0; every other type needs at least 1. The
                // upper limit is 1000 for all types.
                if (ObjectType == EObjectTypes.V_COLORMATCH)
                {
                    // For example, 0 lies within the bounds here but below the lower bound passed
                    // for every other object type.
                    SetProperty(EVisionProps.VP_ACCEPT, ref m_accept, value, 0, 1000);
                }
                else
                {
                    SetProperty(EVisionProps.VP_ACCEPT, ref m_accept, value, 1, 1000);
                }
            }
        }

        /// <summary>
        /// Returns the angle of one result. Unlike the camera coordinate getters, it passes false
        /// as CheckResult's third argument.
        /// </summary>
        public double get_Angle(int result)
        {
            // Result indexes are 1-based; CheckResult checks the index before the array is read.
            CheckResult(result, true, false);
            result -= 1;
            return m_results[result].Angle;
        }

        public virtual double AngleBase
        {
            get
            {
                return m_angleBase;
            }
            set
            {
                // directed is fixed at true, so the test only asks whether m_directed is set.
                bool directed = true;
                // Directed angles range from 0 to 360; undirected angles are limited to -90 to 90.
                if (m_directed == directed)
                {
                    SetProperty(EVisionProps.VP_ANGLEBASE, ref m_angleBase, value, 0, 360);
                }
                else
                {
                    SetProperty(EVisionProps.VP_ANGLEBASE, ref m_angleBase, value, -90, 90);
                }
            }
        }

        public virtual bool AngleEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_angleEnable;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetProperty(EVisionProps.VP_ANGLEENABLE, ref m_angleEnable, value);
            }
        }

        public virtual double AngleEnd
        {
            get
            {
                return m_angleEnd;
            }
            set
            {
                bool needsCheck = false;
                int error = 0;
                // Minimum span in degrees. Only the arc finder case raises it above 10.
                double angleRange2 = 10d;
                needsCheck = false;
                EObjectTypes objectType = ObjectType;
                // ObjectType is shifted down by 3 so the switch can reuse the enum's own names as
                // case labels. Each label therefore stands for the type three places further on,
                // not for the type it names; None here means the type whose value is 3. The same
                // offset is used in AngleStart, and both switches must stay in step.
                EObjectTypes objectType2 = objectType - 3;
                switch (objectType2)
                {
                    case EObjectTypes.None:
                        if (SearchType == ESearchType.Arc)
                            needsCheck = true;
                        break;

                    // These cases, like the others that only break, skip the span check, so any
                    // end angle goes to the camera without a local check.
                    case EObjectTypes.V_CORR:
                    case EObjectTypes.V_BLOB:
                    case EObjectTypes.V_EDGE:
                    case EObjectTypes.V_POLAR:
                    case EObjectTypes.V_LINE:
                    case EObjectTypes.V_POINT:
                    case EObjectTypes.V_FRAME:
                    case EObjectTypes.V_IMAGEOP:
                    case EObjectTypes.V_OCR:
                    case EObjectTypes.V_CODE:
                    case EObjectTypes.V_GEO:
                    case EObjectTypes.V_SEQ:
                        break;

                    case EObjectTypes.V_CAL:
                        needsCheck = true;
                        break;

                    case EObjectTypes.V_COLORMATCH:
                        break;

                    case EObjectTypes.V_LINEFINDER:
                        break;

                    case EObjectTypes.V_ARCFINDER:
                        needsCheck = true;
                        // Arc finder needs at least the two inspect offsets plus 10 degrees of
                        // span. For example, start and end offsets of 5 each require |end - start|
                        // to be at least 20.
                        angleRange2 = m_inspectStartOffset + m_inspectEndOffset + 10d;
                        break;

                    case EObjectTypes.V_DEFECTFINDER:
                        break;

                    case EObjectTypes.V_LINEINSPECTOR:
                        break;

                    case EObjectTypes.V_ARCINSPECTOR:
                        {
                            bool isArc;
                            // The cast requires the object to be a CContour. Only contours in Arc
                            // mode take the span check.
                            if (((CContour)this).ContourMode == EContourMode.Arc)
                            {
                                isArc = true;
                            }
                            else
                            {
                                isArc = false;
                            }
                            needsCheck = isArc;
                            break;
                        }
                }

                if (needsCheck)
                {
                    // The span is measured against the current start angle, so setting end before
                    // start can fail even when the final pair would be valid.
                    double angleRange = System.Math.Abs(value - m_angleStart);
                    // For example, with a start of 30, an end of 35 gives a span of 5 and fails,
                    // and an end of 400 gives 370 and also fails. An end of 120 gives 90 and
                    // passes.
                    if (angleRange < angleRange2 || angleRange > 360)
                    {
                        error = 7509;
                    }
                }

                // In data-only or server mode the value is stored locally without being sent to
                // the camera. A local check failure still raises the error.
                if (error == 0 && !Vision.SetDataOnly && !Vision.ServerMode)
                {
                    error = VSet(EVisionProps.VP_ANGLEEND, value);
                }

                if (error == 0)
                {
                    m_angleEnd = value;
                    if (needsCheck)
                    {
                        // The search window arc is updated only for types that take part in the
                        // span check, so it follows the angle only for arc-shaped searches.
                        m_searchWin.AngleEnd = m_angleEnd;
                    }
                    // Changed is set only after the value has been stored; any error leaves both
                    // m_angleEnd and the search window unchanged.
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(error);
                }
            }
        }

        public string AngleObject
        {
            get
            {
                string result;
                if (m_angleStep == 0)
                {
                    result = "Screen";
                }
                else
                {
                    // Looks up the referenced step by number through the sequence's integer
                    // indexer.
                    result = Sequence[m_angleStep].Name;
                }
                return result;
            }
            set
            {
                int error = 0;
                CVisionObject newO = null;
                error = 0;
                // The name reaches the camera before any of the local checks below run.
                if (!Vision.SetDataOnly && !Vision.ServerMode)
                {
                    error = VSet(EVisionProps.VP_ANGLEOBJECT, value);
                }
                if (error == 0)
                {
                    // The comparison ignores case, and "Screen" stores step 0, which the getter
                    // maps back to "Screen".
                    if (string.Compare(value, "Screen", true) == 0)
                    {
                        m_angleStep = 0;
                    }
                    else
                    {
                        // Looks up the referenced step by name; a null result means no such step.
                        newO = Sequence[value];
                        if (newO != null)
                        {
                            beldaNor.SSupportVersions csv = Sequence.CameraSupportedVersions;

                            // Only cameras that support RC740 get the extra rule: the reference
                            // must be a valid angle source and come earlier in the sequence than
                            // this step.
                            if (csv.RC740 == true)
                            {
                                if (IsValidForAngleObject(newO.ObjectType) == false)
                                {
                                    error = 7509;
                                }
                                // For example, if this object is step 5, a reference at step 5 or
                                // later is rejected and one at step 3 is accepted.
                                if (newO.StepNumber >= this.StepNumber)
                                {
                                    error = 7509;
                                }
                            }
                            if (error == 0)
                            {
                                // The step number is stored, not the name, so the getter always
                                // reports the referenced step's current name.
                                m_angleStep = newO.StepNumber;
                            }
                        }
                        else
                        {
                            // No step in the sequence has that name.
                            error = 7506;
                        }
                    }
                    if (error == 0)
                    {
                        Changed = true;
                    }
                }
                // Every failure, whether from the camera or from the local checks, ends in this
                // single RaiseError.
                if (error != 0)
                {
                    Vision.RaiseError(error);
                }
            }
        }

        public virtual double AngleOffset
        {
            get
            {
                return m_angleOffset;
            }
            set
            {
                // The offset is limited to one full turn in either direction.
                SetProperty(EVisionProps.VP_ANGLEOFFSET, ref m_angleOffset, value, -360, 360);
            }
        }

        public virtual int AngleObjResult
        {
            get
            {
                return m_angleObjResult;
            }
            set
            {
                // The bounds passed are 1 and 100, while AddAngleObjectProps displays 0 as "All".
                SetProperty(EVisionProps.VP_ANGLEOBJECTRESULT, ref m_angleObjResult, value, 1, 100);
            }
        }

        public jalmeTix.CVisionObject.EAngleMode AngleMode
        {
            get
            {
                return m_angleMode;
            }
            set
            {
                int error = 0;
                EAngleMode angleMode = value;
                // Only Default and UseAngleBase are accepted. Any other value raises 7509 without
                // reaching the camera.
                switch (angleMode)
                {
                    case EAngleMode.Default:
                    case EAngleMode.UseAngleBase:
                        if (Vision.SetDataOnly == false && Vision.ServerMode == false)
                        {
                            // The enum is sent to the camera as its integer value.
                            error = VSet(EVisionProps.VP_ANGLEMODE, (int)value);
                        }
                        break;

                    default:
                        error = 7509;
                        break;
                }
                if (error == 0)
                {
                    m_angleMode = value;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(error);
                }
            }
        }

        public virtual double AngleRange
        {
            get
            {
                return m_angleRange;
            }
            set
            {
                // There is no local range check. The camera's answer decides, and in data-only or
                // server mode any value is stored.
                int error = 0;
                if (Vision.SetDataOnly == false && Vision.ServerMode == false)
                {
                    error = VSet(EVisionProps.VP_ANGLERANGE, value);
                }
                if (error == 0)
                {
                    m_angleRange = value;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(error);
                }
            }
        }

        public virtual double AngleStart
        {
            get
            {
                return m_angleStart;
            }
            set
            {
                bool needsCheck = false;
                int error = 0;
                double angleRange2 = 10d;
                needsCheck = false;
                EObjectTypes objectType = ObjectType;
                // This uses the same three-place shift as AngleEnd, so each case label below
                // stands for the type three places further on.
                EObjectTypes objectType2 = objectType - 3;
                switch (objectType2)
                {
                    case EObjectTypes.None:
                        if (SearchType == ESearchType.Arc)
                            needsCheck = true;
                        break;

                    case EObjectTypes.V_CORR:

                        break;
                    case EObjectTypes.V_BLOB:
                        break;
                    case EObjectTypes.V_EDGE:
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
                        break;
                    case EObjectTypes.V_OCR:
                        break;
                    case EObjectTypes.V_CODE:
                        break;
                    case EObjectTypes.V_GEO:
                        break;
                    case EObjectTypes.V_SEQ:
                        break;

                    case EObjectTypes.V_CAL:
                        needsCheck = true;
                        break;

                    case EObjectTypes.V_COLORMATCH:
                        break;

                    case EObjectTypes.V_LINEFINDER:
                        break;

                    case EObjectTypes.V_ARCFINDER:
                        needsCheck = true;
                        angleRange2 = m_inspectStartOffset + m_inspectEndOffset + 10d;
                        break;

                    case EObjectTypes.V_DEFECTFINDER:
                        break;

                    case EObjectTypes.V_LINEINSPECTOR:
                        break;

                    case EObjectTypes.V_ARCINSPECTOR:
                        {
                            bool isArc;
                            if (((CContour)this).ContourMode == EContourMode.Arc)
                            {
                                isArc = true;
                            }
                            else
                            {
                                isArc = false;
                            }
                            needsCheck = isArc;
                            break;
                        }
                }

                if (needsCheck)
                {
                    // This mirrors the span check in AngleEnd, measured against the stored end
                    // angle.
                    double angleRange = System.Math.Abs(m_angleEnd - value);
                    // For example, with an end of 45, a start of 40 gives a span of 5 and is
                    // rejected, and a start of 0 gives 45 and passes.
                    if (angleRange < angleRange2 || angleRange > 360)
                    {
                        error = 7509;
                    }
                }

                if (error == 0 && !Vision.SetDataOnly && !Vision.ServerMode)
                {
                    error = VSet(EVisionProps.VP_ANGLESTART, value);
                }

                if (error == 0)
                {
                    m_angleStart = value;
                    if (needsCheck)
                    {
                        // Only types that took the span check move the search window's start
                        // angle.
                        m_searchWin.AngleStart = m_angleStart;
                    }
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(error);
                }
            }
        }

        /// <summary>
        /// Unlike AngleObject, the setter stores the step number directly. Nothing is sent to the
        /// camera, no check is made, and Changed is not set.
        /// </summary>
        public int AngleStep
        {
            get
            {
                return m_angleStep;
            }
            set
            {
                m_angleStep = value;
            }
        }

        public jalmeTix.CVisionObject.EArcSearchType ArcSearchType
        {
            get
            {
                jalmeTix.CVisionObject.EArcSearchType result;
                // Cameras without RC714 support always report Circle, whatever value is stored.
                beldaNor.SSupportVersions csv = Sequence.CameraSupportedVersions;
                if (csv.RC714 == false)
                {
                    result = EArcSearchType.Circle;
                }
                else
                {
                    result = m_arcSearchType;
                }
                return result;
            }
            set
            {
                int error = 0;
                if (Vision.ServerMode == false && Vision.SetDataOnly == false)
                {
                    // The value goes to the camera before it is checked locally. Anything other
                    // than Arc or Sector is then rejected with 7509, even after the camera has
                    // accepted it.
                    error = VSet(EVisionProps.VP_ARCSEARCHTYPE, (int)value);
                }
                if (error == 0)
                {
                    EArcSearchType arcSearchType = value;
                    // Circle and Ellipse are the values kept; any other value raises 7509.
                    switch (arcSearchType)
                    {
                        case EArcSearchType.Circle:
                        case EArcSearchType.Ellipse:
                            break;

                        default:
                            error = 7509;
                            break;
                    }
                }
                if (error == 0)
                {
                    m_arcSearchType = value;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(error);
                }
            }
        }

        /// <summary>
        /// The base class has no area: it returns 0 and never checks the result number. Because the
        /// method is virtual, derived types can return their own value.
        /// </summary>
        public virtual double get_Area(int result)
        {
            return 0;
        }

        public jalmeTix.CVisionObject.EBackColor BackColor
        {
            get
            {
                return m_backColor;
            }
            set
            {
                int error = 0;
                Color backColor = default(Color);
                // The label colour is mapped only in server mode. Outside it, m_labelBackColor is
                // set to the default Color, and in data-only mode no check is made at all.
                if (Vision.SetDataOnly == false)
                {
                    if (Vision.ServerMode == false)
                    {
                        error = VSet(EVisionProps.VP_BACKCOLOR, (int)value);
                    }
                    else
                    {
                        // In server mode the value is mapped but not sent. None becomes
                        // Transparent, the same label colour the constructor starts with.
                        switch (value)
                        {
                            case EBackColor.None:
                                backColor = Color.Transparent;
                                break;

                            case EBackColor.Black:
                                backColor = Color.Black;
                                break;

                            case EBackColor.White:
                                backColor = Color.White;
                                break;

                            default:
                                error = 7509;
                                break;
                        }
                    }
                }
                if (error == 0)
                {
                    m_backColor = value;
                    m_labelBackColor = backColor;
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(error);
                }
            }
        }

        public string CalRobotPlacePos
        {
            get
            {
                // Reports only the Calibrated flag, formatted by GetSpelBoolStr. The stored
                // origins and place target are not part of the string.
                return Sequence.Vision.GetSpelBoolStr(m_robotPlacePosInfo.Calibrated);
            }
            set
            {
                int error = 0;
                string[] s = null;
                CCalib cb = null;
                // In server mode this holds a boxed copy of the current result. Each cast below
                // unboxes that copy.
                ValueType val = null;
                CCameraLinkFrame clf = null;
                CRobotLocal objPos = new CRobotLocal();
                CRobotLocal objCalPos = new CRobotLocal();
                CRobotPoint pt = new CRobotPoint();
                CRobotPoint robAxesCamOrgPos = new CRobotPoint();
                CRobotPoint pt2CamRotCtr = new CRobotPoint();
                CRobotPoint pt2 = new CRobotPoint();
                CRobotPoint pt3 = new CRobotPoint();

                double overCamOrgY;
                double overCamOrgX;
                double robotLinkOrgU;
                double overCamOrgU;
                double camFrameOrgX;
                double camFrameOrgY;
                double camFrameOrgU;

                bool calibrated = false;

                objPos = new CRobotLocal();
                objCalPos = new CRobotLocal();
                pt = new CRobotPoint();
                robAxesCamOrgPos = new CRobotPoint();
                pt2CamRotCtr = new CRobotPoint();
                pt2 = new CRobotPoint();
                pt3 = new CRobotPoint();

                if (!Vision.SetDataOnly && !Vision.ServerMode)
                {
                    // The whole string goes to the camera before it is parsed here, so a parse
                    // failure below comes after the camera has it.
                    error = VSet(EVisionProps.VP_CALROBOTPLACEPOS, value);
                }
                
                if (error == 0)
                {
                    // The string is comma-separated; field 0 is the calibrated flag and, when it
                    // is true, fields 1 to 6 are X, Y, Z, U, V, W of the place point. A value
                    // without commas leaves only field 0, so a true flag with no coordinates
                    // throws on the first parse.
                    s = value.Split(',');
                    calibrated = Utils.ParseBool(s[0]);

                    if (calibrated == true)
                    {
                        // The calibration comes from the sequence's current CalIndex. A null
                        // calibration raises 7544 and returns with nothing stored and Changed not
                        // set.
                        cb = Sequence.Project.get_Calibs(Sequence.CalIndex);
                        if (cb == null)
                        {
                            Vision.RaiseError(7544);
                            return;
                        }
                        // Each coordinate is read with double.Parse, which uses the current
                        // culture's number format and throws FormatException on a field that is
                        // not a number.
                        pt.X = double.Parse(s[1]);
                        pt.Y = double.Parse(s[2]);
                        pt.Z = double.Parse(s[3]);
                        pt.U = double.Parse(s[4]);
                        pt.V = double.Parse(s[5]);
                        pt.W = double.Parse(s[6]);

                        // The camera hands back six derived numbers here; in server mode they come
                        // from the current result and the camera link frame instead. Both paths
                        // fill the same six locals, and everything after this branch reads only
                        // those locals.
                        if (!Vision.ServerMode)
                        {
                            string str = null;
                            // The returned error code is not used here. str must hold at least six
                            // comma-separated numbers for the parses below.
                            VGet(EVisionProps.VP_CALROBOTPLACEPOSDATA, ref str);
                            s = str.Split(',');
                            overCamOrgX = double.Parse(s[0]);
                            overCamOrgY = double.Parse(s[1]);
                            overCamOrgU = double.Parse(s[2]);
                            camFrameOrgX = double.Parse(s[3]);
                            camFrameOrgY = double.Parse(s[4]);
                            // The sixth field is scaled by Module1.dq before use, and the
                            // server-mode branch applies the same factor to the link frame angle,
                            // so both paths reach the calibration step in the same units.
                            camFrameOrgU = double.Parse(s[5]) * Module1.dq;
                        }
                        else
                        {
                            // This check raises an error but does not return. When the orientation
                            // does not match, the later calls on cb still run.
                            if ((cb == null) || cb.CameraOrientation != CCalib.ECameraOrientation.FixedUpward)
                            {
                                Vision.RaiseError(7544);
                            }
                            // The current result must exist and have been found before its robot
                            // coordinates are read. It is 1-based, hence the minus one on the next
                            // line.
                            CheckResult(m_currentResult, true, true);
                            // Boxing the struct copies it, so the reads below see the result as it
                            // stood at this point.
                            val = m_results[m_currentResult - 1];
                            overCamOrgX = ((SResults)val).RobotX;
                            overCamOrgY = ((SResults)val).RobotY;
                            overCamOrgU = ((SResults)val).RobotU;
                            // The camera link frame supplies the camera frame origin in
                            // calibration world coordinates, before the conversion below.
                            clf = Sequence.CameraLinkFrame;
                            camFrameOrgX = clf.OriginX;
                            camFrameOrgY = clf.OriginY;
                            camFrameOrgU = clf.Angle * Module1.dq;
                        }
                        // The three link values are converted in place from calibration world
                        // coordinates to robot world coordinates. From here on they hold the
                        // camera frame origin X, Y and U that are stored below.
                        cb.CalWorldToRobotWorld(ref camFrameOrgX, ref camFrameOrgY, ref camFrameOrgU);
                        // OrgPosCamFrame receives the converted robot-world camera frame origin.
                        // OrgPosOverCamera receives the over-camera values as they were read.
                        m_robotPlacePosInfo.OrgPosCamFrame.Defined = true;
                        m_robotPlacePosInfo.OrgPosCamFrame.X = camFrameOrgX;
                        m_robotPlacePosInfo.OrgPosCamFrame.Y = camFrameOrgY;
                        m_robotPlacePosInfo.OrgPosCamFrame.U = camFrameOrgU;
                        m_robotPlacePosInfo.OrgPosOverCamera.Defined = true;
                        m_robotPlacePosInfo.OrgPosOverCamera.X = overCamOrgX;
                        m_robotPlacePosInfo.OrgPosOverCamera.Y = overCamOrgY;
                        m_robotPlacePosInfo.OrgPosOverCamera.U = overCamOrgU;
                        // objPos becomes a local coordinate frame built from the taught place
                        // point.
                        objPos.Define(pt);
                        pt2.X = camFrameOrgX;
                        pt2.Y = camFrameOrgY;
                        pt2.U = camFrameOrgU;
                        // V and W of the camera frame point are copied from the first calibration
                        // point, because the link data gives only X, Y and U.
                        pt2.V = cb[1].V;
                        pt2.W = cb[1].W;
                        // objCalPos becomes a local coordinate frame built from the camera frame
                        // origin.
                        objCalPos.Define(pt2);
                        pt3.X = overCamOrgX;
                        pt3.Y = overCamOrgY;
                        // The over-camera origin X and Y are carried through the camera frame
                        // local to get the camera rotation center. The place target is then the
                        // reverse of that point through the local built from the taught place
                        // point.
                        objCalPos.ForwardTranslate(pt3, pt2CamRotCtr);
                        // Only X and Y of the rotation centre are copied into the point that is
                        // reverse translated.
                        double xx = pt2CamRotCtr.X;
                        double yy = pt2CamRotCtr.Y;
                        robAxesCamOrgPos.X = xx;
                        robAxesCamOrgPos.Y = yy;
                        objPos.ReverseTranslate(robAxesCamOrgPos, m_robotPlacePosInfo.PlaceTargetPos);
                        // The place target and the Calibrated flag are set only after every step
                        // above has succeeded. An exception part way through leaves the old
                        // Calibrated value in place.
                        m_robotPlacePosInfo.PlaceTargetPos.Defined = true;
                        m_robotPlacePosInfo.Calibrated = true;
                    }
                    else
                    {
                        // A false flag only clears Calibrated. The stored origins and place target
                        // keep their earlier values.
                        m_robotPlacePosInfo.Calibrated = false;
                    }
                    // Changed is set on both the calibrated path and the cleared path, but not
                    // when a null calibration returns early.
                    Changed = true;
                }
                else
                {
                    Vision.RaiseError(error);
                }
            }
        }

        /// <summary>
        /// UpdateResults fills CameraX only for found results and only when a completed calibration
        /// exists. Otherwise this returns whatever the entry held before.
        /// </summary>
        public double get_CameraX(int result)
        {
            CheckResult(result, true, true);
            result -= 1;
            return m_results[result].CameraX;
        }

        /// <summary>
        /// CameraX1 to CameraX4 read extra point fields of the same result entry, with the same
        /// checks as get_CameraX. UpdateResults does not convert these fields; it fills only
        /// CameraX and CameraY.
        /// </summary>
        public double get_CameraX1(int result)
        {
            CheckResult(result, true, true);
            result -= 1;
            return m_results[result].CameraX1;
        }

        public double get_CameraX2(int result)
        {
            CheckResult(result, true, true);
            result -= 1;
            return m_results[result].CameraX2;
        }

        public double get_CameraX3(int result)
        {
            CheckResult(result, true, true);
            result -= 1;
            return m_results[result].CameraX3;
        }

        public double get_CameraX4(int result)
        {
            CheckResult(result, true, true);
            result -= 1;
            return m_results[result].CameraX4;
        }

        public string get_CameraXYU(int result)
        {
            // This is the one camera getter whose second CheckResult flag is false, so it returns
            // a Found flag, X, Y and angle for results that were not found, giving
            // "Found,X,Y,Angle".
            CheckResult(result, false, true);
            result -= 1;
            object[] args = new object[4];
            args[0] = Vision.GetSpelBoolStr(m_results[result].Found);
            args[1] = m_results[result].CameraX;
            args[2] = m_results[result].CameraY;
            args[3] = m_results[result].Angle;
            // With the invariant culture the decimal separator is always a point, so a value such
            // as 12.5 never becomes "12,5" and cannot break the comma-separated fields.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2},{3}", args);
        }

        /// <summary>
        /// Filled together with CameraX by PixelToCameraWorld in UpdateResults.
        /// </summary>
        public double get_CameraY(int result)
        {
            CheckResult(result, true, true);
            result -= 1;
            return m_results[result].CameraY;
        }

        /// <summary>
        /// Reads the first extra Y point of the entry, with the same 1-based index and checks as
        /// get_CameraX1.
        /// </summary>
        public double get_CameraY1(int result)
        {
            CheckResult(result, true, true);
            result -= 1;
            return m_results[result].CameraY1;
        }

        /// <summary>
        /// Reads the second extra Y point, with the same checks as the other camera getters.
        /// </summary>
        public double get_CameraY2(int result)
        {
            CheckResult(result, true, true);
            result -= 1;
            return m_results[result].CameraY2;
        }
    }
}

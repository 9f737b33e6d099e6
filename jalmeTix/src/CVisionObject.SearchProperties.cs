/*
 * Holds the search, threshold, start-point and result properties of a vision object, plus helpers
 * that move its search window from another step's results. Most setters share one pattern: unless
 * Vision.ServerMode or Vision.SetDataOnly is on, the value goes to VSet first; only a zero error
 * code stores the field and sets Changed, and any other code goes to Vision.RaiseError. Per-result
 * accessors take 1-based result numbers and read m_results at that number minus one. CheckFrame
 * and CheckCenterObject look up another step in Sequence, place a copy of the window from that
 * step's result, and copy it back only on success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using PropGrid70;
using beldaNor;

namespace jalmeTix
{
	public partial class CVisionObject
	{
		//------------------------------------------------
		public bool RuntimeContour
		{
			get
			{
				return m_runtimeContour;
			}
			set
			{
				int errorCode = 0;

				// In server or set-data-only mode nothing is sent to VSet, so errorCode stays 0
				// and the value is stored locally only.
				if (Vision.ServerMode || Vision.SetDataOnly)
				{
				}
				else
				{
					errorCode = VSet(EVisionProps.VP_RUNTIME_CONTOUR, value);
				}
				if (errorCode == 0)
				{
					m_runtimeContour = value;
					// Turning runtime contour on clears m_teachable, which the Teachable getter
					// requires.
					m_teachable = !(m_runtimeContour);
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//------------------------------------------------
		public int SamplingPitch
		{
			get
			{
				return m_samplingPitch;
			}
			set
			{ SetProperty(EVisionProps.VP_SAMPLINGPITCH, ref m_samplingPitch, value, 0, 999); }
		}

		//-----
		public double get_Scale(int result)
		{
			// Result numbers are 1-based: result 1 reads m_results[0].
			result = result - 1;
			return m_results[result].Scale;
		}

		//---------
		public int get_Score(int result)
		{
			result = result - 1;
			return m_results[result].Score;
		}

		//-----
		public int ScoreWeightContrast
		{
			get
			{
				return m_scoreWeightContrast;
			}
			set
			{
				int errorCode = 0;

				// The 0–100 check runs before the mode checks, so an out-of-range weight is
				// rejected with 7509 in every mode.
				if (value < 0 || value > 100)
				{
					errorCode = 7509;
				}
				else if (Vision.SetDataOnly)
				{
				}
				else if (Vision.ServerMode)
				{
				}
				else
				{
					errorCode = VSet(EVisionProps.VP_SCORE_WEIGHT_CONTRAST, value);
				}
				if (errorCode == 0)
				{
					m_scoreWeightContrast = value;
					// The two weights are kept summing to 100: setting contrast to 30 stores
					// strength 70.
					m_scoreWeightStrength = 100 - value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//--------
		public int ScoreWeightStrength
		{
			get
			{
				return m_scoreWeightStrength;
			}
			set
			{
				int errorCode = 0;

				if (value < 0 || value > 100)
				{
					errorCode = 7509;
				}
				else if (Vision.SetDataOnly)
				{
				}
				else if (Vision.ServerMode)
				{
				}
				else
				{
					errorCode = VSet(EVisionProps.VP_SCORE_WEIGHT_STRENGTH, value);
				}
				if (errorCode == 0)
				{
					m_scoreWeightStrength = value;
					// Mirror of ScoreWeightContrast: setting strength to 70 stores contrast 30.
					m_scoreWeightContrast = 100 - value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//--------
		public int SearchLength
		{
			get
			{
				return m_searchLength1;
			}
			set
			{
				int errorCode = 0;
				int mySearchLength;

				// The limit comes from the shorter window side, e.g. a 200 x 120 window gives 120
				// / 2 - 10 = 50.
				if (m_searchWin.Height < m_searchWin.Width)
				{
					mySearchLength = m_searchWin.Height / 2 - 10;
				}
				else
				{
					mySearchLength = m_searchWin.Width / 2 - 10;
				}
				// The local 10..mySearchLength check applies only in server or set-data-only mode;
				// otherwise the VSet result alone decides.
				if (Vision.ServerMode == false && Vision.SetDataOnly == false)
				{
					errorCode = VSet(EVisionProps.VP_SEARCHLEN, value);
				}
				else if (value < 10 || value > mySearchLength)
				{
					errorCode = 7509;
				}
				if (errorCode == 0)
				{
					// All four side lengths take the same value, which is why the getter can
					// return m_searchLength1.
					m_searchLength1 = value;
					m_searchLength2 = value;
					m_searchLength3 = value;
					m_searchLength4 = value;
					UpdateSWinMinHeightWidth();
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//--------
		public int SearchLength1
		{
			get
			{
				return m_searchLength1;
			}
			set
			{
				// Lengths 1 and 3 are bounded by the window width, 2 and 4 by its height: a width
				// of 100 allows at most 100 / 2 - 10 = 40.
				int myMaxSearchLengthX = m_searchWin.Width / 2 - 10;

				SetProperty(EVisionProps.VP_SEARCHLEN1, ref m_searchLength1, value, 10, myMaxSearchLengthX);
				UpdateSWinMinHeightWidth();
			}
		}

		//----
		public int SearchLength2
		{
			get
			{
				return m_searchLength2;
			}
			set
			{
				int myMaxSearchLengthY = m_searchWin.Height / 2 - 10;

				SetProperty(EVisionProps.VP_SEARCHLEN2, ref m_searchLength2, value, 10, myMaxSearchLengthY);
				UpdateSWinMinHeightWidth();
			}
		}

		//----
		public int SearchLength3
		{
			get
			{
				return m_searchLength3;
			}
			set
			{
				int myMaxSearchLengthX = m_searchWin.Width / 2 - 10;

				SetProperty(EVisionProps.VP_SEARCHLEN3, ref m_searchLength3, value, 10, myMaxSearchLengthX);
				UpdateSWinMinHeightWidth();
			}
		}

		//---------------------
		public int SearchLength4
		{
			get
			{
				return m_searchLength4;
			}
			set
			{
				int myMaxSearchLengthY = m_searchWin.Height / 2 - 10;

				SetProperty(EVisionProps.VP_SEARCHLEN4, ref m_searchLength4, value, 10, myMaxSearchLengthY);
				UpdateSWinMinHeightWidth();
			}
		}


		//------------------
		public ESearchType SearchType
		{
			get
			{
				return m_searchType;
			}
			set
			{
				int errorCode = 0;

				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					// VSet is tried before the local range check; in server or set-data-only mode
					// only the range check applies.
					errorCode = VSet(EVisionProps.VP_SEARCHTYPE, (int)value);
				}
				// The range test relies on the enum ordering, with Line lowest and Arc highest
				// among the allowed values.
				if (errorCode == 0 && (value < ESearchType.Line || value > ESearchType.Arc))
				{
					errorCode = 7509;
				}
				if (errorCode == 0)
				{
					m_searchType = value;
					// Line only switches the window to a rectangle; Arc takes the window center
					// into m_centerX/m_centerY and pushes the stored radius and angles into the
					// window; any other in-range value only updates m_searchType.
					switch (m_searchType)
					{
						case ESearchType.Line:
							m_searchWin.WindowType = EWindowType.Rectangle;
							break;
						case ESearchType.Arc:
							m_searchWin.WindowType = EWindowType.EdgeArc;
							m_centerX = m_searchWin.CenterX;
							m_centerY = m_searchWin.CenterY;
							m_searchWin.RadiusOuter = m_radius;
							m_searchWin.AngleStart = m_angleStart;
							m_searchWin.AngleEnd = m_angleEnd;
							break;
					}
					// The window refresh is skipped in server mode but still runs in set-data-only
					// mode.
					if (Vision.ServerMode == false)
					{
						UpdateSearchWin();
					}
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//------
		public int SearchWidth
		{
			get
			{
				return m_searchWidth;
			}
			set
			{ SetProperty(EVisionProps.VP_SEARCHWIDTH, ref m_searchWidth, value, 2, 99); }
		}

		//-----
		public CVisWindow SearchWin
		{
			get
			{
				return m_searchWin;
			}
		}

		//--------
		public double SearchWinAngle
		{
			get
			{
				return m_searchWin.Angle;
			}
			set
			{
				int errorCode = 0;

				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					errorCode = VSet(EVisionProps.VP_SWANGLE, value);
				}
				if (errorCode == 0)
				{
					// The search-window geometry has no separate backing field: the values live in
					// m_searchWin itself.
					m_searchWin.Angle = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//-
		public int SearchWinCenterX
		{
			get
			{
				return m_searchWin.CenterX;
			}
			set
			{
				int errorCode = 0;

				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					errorCode = VSet(EVisionProps.VP_SWCENTERX, value);
				}
				if (errorCode == 0)
				{
					m_searchWin.CenterX = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//--
		public int SearchWinCenterY
		{
			get
			{
				return m_searchWin.CenterY;
			}
			set
			{
				int errorCode = 0;

				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					errorCode = VSet(EVisionProps.VP_SWCENTERY, value);
				}
				if (errorCode == 0)
				{
					m_searchWin.CenterY = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//------------
		public virtual int SearchWinHeight
		{
			get
			{
				return m_searchWin.Height;
			}
			set
			{
				int errorCode = 0;

				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					errorCode = VSet(EVisionProps.VP_SWHEIGHT, value);
				}
				if (errorCode == 0)
				{
					m_searchWin.Height = value;
					// Circle windows keep width equal to height, so setting height 80 on a circle
					// also makes the width 80.
					if (SearchWinType == EWindowType.Circle)
					{
						m_searchWin.Width = value;
					}
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//-
		public int SearchWinLeft
		{
			get
			{
				return m_searchWin.Left;
			}
			set
			{
				int errorCode = 0;

				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					errorCode = VSet(EVisionProps.VP_SWLEFT, value);
				}
				if (errorCode == 0)
				{
					m_searchWin.Left = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//--
		public int SearchWinTop
		{
			get
			{
				return m_searchWin.Top;
			}
			set
			{
				int errorCode = 0;

				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					errorCode = VSet(EVisionProps.VP_SWTOP, value);
				}
				if (errorCode == 0)
				{
					m_searchWin.Top = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//------
		public EWindowType SearchWinType
		{
			get
			{
				return m_searchWin.WindowType;
			}
			set
			{
				int errorCode = 0;

				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					errorCode = VSet(EVisionProps.VP_SWTYPE, (int)value);
				}
				if (errorCode == 0)
				{
					// VSet is called before local validation; only Circle, Rectangle and
					// RotatedRectangle are stored, and any other type raises 7509 even when VSet
					// returned 0.
					switch (value)
					{
						case EWindowType.Circle:
						case EWindowType.Rectangle:
						case EWindowType.RotatedRectangle:
							m_searchWin.WindowType = value;
							Changed = true;
							break;
						default:
							errorCode = 7509;
							break;
					}
				}

				if (errorCode != 0)
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//--------------
		public virtual int SearchWinWidth
		{
			get
			{
				return m_searchWin.Width;
			}
			set
			{
				int errorCode = 0;

				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					errorCode = VSet(EVisionProps.VP_SWWIDTH, value);
				}
				if (errorCode == 0)
				{
					m_searchWin.Width = value;
					// Circle windows keep height equal to width.
					if (SearchWinType == EWindowType.Circle)
					{
						m_searchWin.Height = value;
					}
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//----
		public bool ShowExtensions
		{
			get
			{
				return m_showExtensions;
			}
			set
			{
				int errorCode = 0;

				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					if (!Vision.ServerMode)
					{
						errorCode = VSet(EVisionProps.VP_SHOWEXTS, value);
					}
				}
				if (errorCode == 0)
				{
					m_showExtensions = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//------------
		public CVisWindow ShowModelWin
		{
			get
			{
				return m_showModelWin;
			}
		}

		//----
		public virtual bool ShowProcessing
		{
			// The base setter ignores the value and the getter reports false; derived classes may
			// override both.
			set
			{
			}
			get
			{
				return false;
			}
		}

		//----
		public ESizeToFind SizeToFind
		{
			get
			{
				return m_sizeToFind;
			}
			set
			{
				int errorCode = 0;

				if (!Vision.SetDataOnly && !Vision.ServerMode)
				{
					errorCode = VSet(EVisionProps.VP_SIZETOFIND, (int)value);
				}
				if (errorCode == 0)
				{
					switch (value)
					{
						// Besides Largest and Smallest, the enum's zero value is accepted.
						case 0:
						case ESizeToFind.Largest:
						case ESizeToFind.Smallest:
							m_sizeToFind = value;
							Changed = true;
							break;
						default:
							errorCode = 7509;
							break;
					}
				}

				if (errorCode != 0)
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//-----
		public bool SkewFitEnable
		{
			get
			{
				return m_skewFitEnable;
			}
			set
			{
				int errorCode = 0;

				if (!Vision.SetDataOnly && !Vision.ServerMode)
				{
					errorCode = VSet(EVisionProps.VP_SKEWFITENABLE, value);
				}
				if (errorCode == 0)
				{
					m_skewFitEnable = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//--
		public double get_SkewDirection(int result)
		{
			result = result - 1;
			return m_results[result].SkewDirection;
		}

		//---
		public double get_SkewRatio(int result)
		{
			result = result - 1;
			return m_results[result].SkewRatio;
		}

		//--------------
		public ESort Sort
		{
			get
			{
				return m_sort;
			}
			set
			{
				int errorCode = 0;

				// In set-data-only mode any value is stored unchecked; in server mode it must be
				// zero or one of the listed members; otherwise VSet decides.
				if (!Vision.SetDataOnly)
				{
					if (Vision.ServerMode)
					{
						switch (value)
						{
							case 0:
							case ESort.PixelX:
							case ESort.PixelY:
							case ESort.PixelXY:
							case ESort.CameraX:
							case ESort.CameraY:
							case ESort.CameraXY:
							case ESort.RobotX:
							case ESort.RobotY:
							case ESort.RobotXY:
								break;
							default:
								errorCode = 7509;
								break;
						}
					}
					else
					{
						errorCode = VSet(EVisionProps.VP_SORT, (int)value);
					}
				}
				if (errorCode == 0)
				{
					m_sort = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}


		//---------------
		public int StartPntObjResult
		{
			get
			{
				return m_startPntObjResult;
			}
			set
			{ SetProperty(EVisionProps.VP_STARTPNTOBJRESULT, ref m_startPntObjResult, value, 0, 100); }
		}

		//--------
		public string StartPointObject
		{
			get
			{
				string result;
				// Step 0 stands for the screen; any other step is looked up by number in Sequence
				// to report its name.
				if (m_startStep == 0)
				{
					result = "Screen";
				}
				else
				{
					result = Sequence[m_startStep].Name;
				}
				return result;
			}
			set
			{
				int errorCode;
				CVisionObject myObj = null;

				errorCode = 0;
				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					// The name is sent to VSet before it is resolved locally, so an unknown name
					// can still reach VSet.
					errorCode = VSet(EVisionProps.VP_STARTPOINT, value);
				}
				if (errorCode == 0)
				{
					// "Screen" is matched case-insensitively and also resets the start result
					// number to 1.
					if (string.Compare(value, "Screen", StringComparison.OrdinalIgnoreCase) == 0)
					{
						m_startStep = 0;
						m_startPntObjResult = 1;
					}
					else
					{
						// An unknown object name raises 7506; a known one stores that object's
						// step number.
						myObj = Sequence[value];
						if (myObj != null)
						{
							m_startStep = myObj.StepNumber;
						}
						else
						{
							errorCode = 7506;
						}
					}
					if (errorCode == 0)
					{
						Changed = true;
					}
				}
				if (errorCode != 0)
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//------------
		public ELinePointType StartPointType
		{
			get
			{
				return m_startPointType;
			}
			set
			{
				int errorCode = 0;

				if (!Vision.SetDataOnly)
				{
					if (Vision.ServerMode)
					{
						// In server mode only start point types 0 to 7 are accepted.
						if (value < 0 || (int)value > 7)
						{
							errorCode = 7509;
						}
					}
					else
					{
						errorCode = VSet(EVisionProps.VP_STARTPOINTTYPE, (int)value);
					}
				}
				if (errorCode == 0)
				{
					m_startPointType = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//------
		public int StartStep
		{
			get
			{
				return m_startStep;
			}
			set
			{
				string myStartObj = null;

				// Converts the step number to a name and routes it through StartPointObject, so
				// validation, the VSet call and Changed all happen there; 0 maps to "Screen".
				if (value == 0)
				{
					myStartObj = "Screen";
				}
				else
				{
					myStartObj = Sequence[value].Name;
				}
				StartPointObject = myStartObj;
			}
		}

		//---------
		public int StepNumber
		{
			get
			{
				return m_stepNumber;
			}
			set
			{
				m_stepNumber = value;
			}
		}

		//--------
		public int get_Strength(int result)
		{
			// CheckResult is called with the 1-based number before it is converted to an array
			// index.
			CheckResult(result, true, false);
			result = result - 1;
			return m_results[result].Strength;
		}

		//------
		public int StrengthTarget
		{
			get
			{
				return m_strengthTarget;
			}
			set
			{
				SetProperty(EVisionProps.VP_STRENGTH_TARGET, ref m_strengthTarget, value, 0, 100);
			}
		}

		//------------
		public int StrengthVariation
		{
			get
			{
				return m_strengthVariation;
			}
			set
			{
				SetProperty(EVisionProps.VP_STRENGTH_VARIATION, ref m_strengthVariation, value, 0, 100);
			}
		}

		//---------
		public virtual bool Teachable
		{
			get
			{
				// All four conditions must hold: the teachable flag (cleared by RuntimeContour),
				// no model step, the object enabled, and the system not offline.
				return m_teachable && m_modelStep == 0 && m_enabled && !Vision.OffLineMode;
			}
		}

		//------------------
		public virtual EThresholdColor ThresholdColor
		{
			get
			{
				return m_thresholdColor;
			}
			set
			{
				int errorCode = 0;

				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					errorCode = VSet(EVisionProps.VP_THRESHOLD_COLOR, (int)value);
				}
				if (errorCode == 0)
				{
					switch (value)
					{
						case EThresholdColor.Black:
						case EThresholdColor.White:
							m_thresholdColor = value;
							Changed = true;
							break;
						default:
							errorCode = 7509;
							break;
					}
				}

				if (errorCode != 0)
				{
					Vision.RaiseError(errorCode);
				}
			}
		}


		//---------
		public virtual bool ThresholdAuto
		{
			get
			{
				// Reports true only when the stored flag is set and the camera supports RC714; the
				// setter stores the flag either way.
				return m_thresholdAuto && Sequence.CameraSupportedVersions.RC714;
			}
			set
			{ SetProperty(EVisionProps.VP_THRESHOLD_AUTO, ref m_thresholdAuto, value); }
		}

		//----
		public virtual int ThresholdHigh
		{
			get
			{
				int result = 0;
				int errorCode = 0;
				// Three sources: a live VGet when not in server mode, not importing and not a
				// temporary copy; otherwise, with auto threshold in run mode, the current result's
				// value; otherwise the stored field.
				if (Vision.ServerMode == false && !Vision.Importing && !IsTempCopy)
				{
					errorCode = VGet(EVisionProps.VP_THRESHOLD_HIGH, ref result);
				}
				else if (m_thresholdAuto && Mode == EMode.Run)
				{
					CheckResult(m_currentResult, false, false);
					int index = m_currentResult - 1;
					result = m_results[index].ThresholdHigh;
				}
				else
				{
					result = m_thresholdHigh;
				}
				return result;
			}
			set
			{
				// High must exceed the current low, e.g. low 100 needs high of at least 101; with
				// auto threshold active on an RC714 camera, 7570 is raised; SetProperty then
				// applies the 0–255 bounds.
				if (value <= m_thresholdLow)
				{
					Vision.RaiseError(7509);
				}
				else if (m_thresholdAuto && Sequence.CameraSupportedVersions.RC714)
				{
					Vision.RaiseError(7570);
				}
				SetProperty(EVisionProps.VP_THRESHOLD_HIGH, ref m_thresholdHigh, value, 0, 255);
			}
		}

		//---
		public virtual int ThresholdLow
		{
			get
			{
				int result = 0;
				int errorCode = 0;
				// Same three-way source selection as ThresholdHigh, reading the low value.
				if (Vision.ServerMode == false && !Vision.Importing && !IsTempCopy)
				{
					errorCode = VGet(EVisionProps.VP_THRESHOLD_LOW, ref result);
				}
				else if (m_thresholdAuto && Mode == EMode.Run)
				{
					CheckResult(m_currentResult, false, false);
					int index = m_currentResult - 1;
					result = m_results[index].ThresholdLow;
				}
				else
				{
					result = m_thresholdLow;
				}
				return result;
			}
			set
			{
				// Low must stay below the current high, e.g. high 200 allows low of at most 199.
				if (value >= m_thresholdHigh)
				{
					Vision.RaiseError(7509);
				}
				else if (m_thresholdAuto && Sequence.CameraSupportedVersions.RC714)
				{
					Vision.RaiseError(7570);
				}
				SetProperty(EVisionProps.VP_THRESHOLD_LOW, ref m_thresholdLow, value, 0, 255);
			}
		}

		//--
		public int Time
		{
			get
			{
				return m_time;
			}
		}

		//------
		public int Timeout
		{
			get
			{
				return m_timeout;
			}
			set
			{
				int errorCode = 0;

				// No local range check: the value is stored unless VSet reports an error.
				if (!Vision.SetDataOnly && !Vision.ServerMode)
				{
					errorCode = VSet(EVisionProps.VP_TIMEOUT, value);
				}
				if (errorCode == 0)
				{
					m_timeout = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//----
		[System.Runtime.CompilerServices.IndexerName("TimedOut")]
		public bool this[int result]
		{
			// IndexerName gives this indexer the metadata name TimedOut; the result number is
			// checked with CheckResult, then converted to a 0-based index.
			get
			{
				CheckResult(result, false, false);
				result = result - 1;
				return m_results[result].TimedOut;
			}
		}

		//----
		public virtual double TotalArea
		{
			// The base object reports no area; derived classes may override.
			get
			{
				return 0;
			}
		}

		//-------
		public virtual double X1
		{
			get
			{
				return m_x1;
			}
			set
			{
				int errorCode = 0;

				// The XY12MIN..XY12MAX bounds are checked before any mode test, so they apply in
				// every mode.
				if (value < XY12MIN || value > XY12MAX)
				{
					errorCode = 7509;
				}
				else if (Vision.SetDataOnly)
				{
				}
				else if (Vision.ServerMode)
				{
				}
				else
				{
					errorCode = VSet(EVisionProps.VP_X1, value);
				}
				if (errorCode == 0)
				{
					m_x1 = value;
					// The window gets the value rounded half away from zero: 12.5 becomes 13,
					// -12.5 becomes -13, and 12.4 becomes 12.
					m_searchWin.X1 = (int)(m_x1 > 0 ? m_x1 + 0.5 : m_x1 - 0.5);
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//-
		public virtual double Y1
		{
			get
			{
				return m_y1;
			}
			set
			{
				int errorCode = 0;

				if (value < XY12MIN || value > XY12MAX)
				{
					errorCode = 7509;
				}
				else if (Vision.SetDataOnly)
				{
				}
				else if (Vision.ServerMode)
				{
				}
				else
				{
					errorCode = VSet(EVisionProps.VP_Y1, value);
				}
				if (errorCode == 0)
				{
					m_y1 = value;
					// Rounded the same way as X1 before it is stored in the integer window
					// coordinate.
					m_searchWin.Y1 = (int)(m_y1 > 0 ? m_y1 + 0.5 : m_y1 - 0.5);
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//--
		public virtual double X2
		{
			get
			{
				return m_x2;
			}
			set
			{
				int errorCode = 0;

				if (value < XY12MIN || value > XY12MAX)
				{
					errorCode = 7509;
				}
				else if (Vision.SetDataOnly)
				{
				}
				else if (Vision.ServerMode)
				{
				}
				else
				{
					errorCode = VSet(EVisionProps.VP_X2, value);
				}
				if (errorCode == 0)
				{
					m_x2 = value;
					// Rounded the same way as X1 before it is stored in the integer window
					// coordinate.
					m_searchWin.X2 = (int)(m_x2 > 0 ? m_x2 + 0.5 : m_x2 - 0.5);
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}

		//---
		public virtual double Y2
		{
			get
			{
				return m_y2;
			}
			set
			{
				int errorCode = 0;

				if (value < XY12MIN || value > XY12MAX)
				{
					errorCode = 7509;
				}
				else if (Vision.SetDataOnly)
				{
				}
				else if (Vision.ServerMode)
				{
				}
				else
				{
					errorCode = VSet(EVisionProps.VP_Y2, value);
				}
				if (errorCode == 0)
				{
					m_y2 = value;
					// Rounded the same way as X1 before it is stored in the integer window
					// coordinate.
					m_searchWin.Y2 = (int)(m_y2 > 0 ? m_y2 + 0.5 : m_y2 - 0.5);
					Changed = true;
				}
				else
				{
					Vision.RaiseError(errorCode);
				}
			}
		}


		//-
		public virtual void AllocResults(int count)
		{
			// m_hasResults is set false together with a fresh array of count default-valued
			// entries; a count of 0 gives an empty array, and a negative count makes the
			// allocation throw.
			m_hasResults = false;
			m_results = null;
			m_results = new SResults[count];
			Array.Clear(m_results, 0, count);
		}


		//---
		public bool CheckCenterObject(int resultNumber, CVisWindow searchWin)
		{
			bool result;
			CVisionObject myObject = null;
			CVisWindow myWindow = null;

			myObject = null;
			myWindow = new CVisWindow();
			// The step at m_runCenterStep supplies the position; the result must lie in
			// 1..NumOfResults and be found, or false is returned and searchWin is left as it was.
			myObject = Sequence[m_runCenterStep];
			int deltaY = default;
			int deltaX = default;
			if (resultNumber > 0 && resultNumber <= myObject.NumOfResults && myObject.get_Found(resultNumber))
			{
				myWindow.Copy(searchWin);
				// The offsets are added to the found pixel position, then rounded half away from
				// zero: pixel X 100.4 plus deltaX 5 gives 105.4, which becomes center 105.
				GetCenterObjectOffsets(resultNumber, ref deltaX, ref deltaY);
				double myX = myObject.get_PixelX(resultNumber) + deltaX;
				double myY = myObject.get_PixelY(resultNumber) + deltaY;
				myWindow.CenterX = (int)(myX > 0 ? myX + 0.5 : myX - 0.5);
				myWindow.CenterY = (int)(myY > 0 ? myY + 0.5 : myY - 0.5);
				// The edited copy is written back only on success, so a failed check never
				// half-moves the window.
				searchWin.Copy(myWindow);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		//--
		public bool CheckCenterObject(int resultNumber)
		{
			// Uses this object's own search window.
			return CheckCenterObject(resultNumber, m_searchWin);
		}

		//--
		public bool CheckCenterObject()
		{
			// Uses the configured center-object result number and this object's search window.
			return CheckCenterObject(m_centerPntObjResult, m_searchWin);
		}


		//----
		public virtual bool CheckFrame(int result, CVisWindow searchWin)
		{
			bool returnValue;
			CVFrame frame;
			CVisWindow myWindow = null;
			frame = null;
			double myVectorAngle;
			bool IsArcFit = default;
			double myX, myY;
			myWindow = new CVisWindow();
			// The step at m_runFrameStep is cast to CVFrame, so it must be a frame object.
			frame = (CVFrame)Sequence[m_runFrameStep];
			if (result > 0 && result <= frame.NumOfResults && frame.get_Found(result))
			{
				myWindow.Copy(searchWin);
				myVectorAngle = frame.get_RunVectorAngle(result);
				// The new center is the frame origin plus a polar offset of length
				// m_frameVectorLength1 at angle m_frameVectorAngle1 plus the frame's run angle, in
				// radians as Math.Cos expects: origin (100, 50), total angle 0 and length 20 give
				// (120, 50).
				myX = frame.get_RunOriginX(result) + Math.Cos(m_frameVectorAngle1 + myVectorAngle) * m_frameVectorLength1;
				myY = frame.get_RunOriginY(result) + Math.Sin(m_frameVectorAngle1 + myVectorAngle) * m_frameVectorLength1;
				myWindow.CenterX = (int)(myX > 0 ? myX + 0.5 : myX - 0.5);
				myWindow.CenterY = (int)(myY > 0 ? myY + 0.5 : myY - 0.5);
				if (myWindow.WindowType == EWindowType.RotatedRectangle)
				{
					// Rotated rectangles take the negated sum of the run angle and
					// m_frameVectorAngle2, scaled by Module1.dq.
					myWindow.Angle = -(myVectorAngle + m_frameVectorAngle2) * Module1.dq;
				}
				else
				{
					IsArcFit = false;
					// Arc fitting applies to edges in Arc search mode, to line and defect finders
					// in every case, and to contours in Arc mode; other object types keep their
					// angles.
					switch (ObjectType)
					{
						case EObjectTypes.V_EDGE:
							IsArcFit = m_searchType == ESearchType.Arc;
							break;
						case EObjectTypes.V_LINEFINDER:
						case EObjectTypes.V_DEFECTFINDER:
							IsArcFit = true;
							break;
						case EObjectTypes.V_CONTOUR:
							IsArcFit = ((CContour)this).ContourMode == EContourMode.Arc;
							break;
					}
					
					if (IsArcFit)
					{
						// The current sweep is kept and only the start is moved: start 10 and end
						// 100 give a sweep of 90, so the new end is the new start plus 90.
						double mySweep = AngleEnd - AngleStart;
						double myAngleStart = -(myVectorAngle + m_frameVectorAngle2) * Module1.dq;
						double myAngleEnd = myAngleStart + mySweep;
						SetAngleStartEnd(myAngleStart, myAngleEnd);
						// The angles are read back from m_searchWin after SetAngleStartEnd,
						// whichever window was passed in.
						myWindow.AngleStart = m_searchWin.AngleStart;
						myWindow.AngleEnd = m_searchWin.AngleEnd;
					}
				}

				searchWin.Copy(myWindow);
				returnValue = true;
			}
			else
			{
				returnValue = false;
			}
			return returnValue;
		}


		//---
		public bool CheckFrame(int result)
		{
			// Uses this object's own search window.
			return CheckFrame(result, m_searchWin);
		}

		//--
		public bool CheckFrame()
		{
			// Uses the configured frame result number and this object's search window.
			return CheckFrame(m_frameResult, m_searchWin);
		}

		//-----
		public virtual int CheckReadyToRun()
		{
			// The base object reports 0; derived classes may override.
			return 0;
		}

		//---
		public virtual void CloseTeachWindow()
		{
		}


	}
}

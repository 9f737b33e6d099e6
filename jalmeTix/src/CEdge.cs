/*
 * Finds edges along one search line with the Mivolix edge search and reports their positions,
 * scores, contrasts and strengths. Run sets up the whole run itself: it copies the run settings,
 * allocates the result slots and works out the line's two ends. The ends come either from the arc
 * window at its start angle or from the line ends and the steps they may follow. FindEdges runs
 * only when both ends are known and fills the slots in the order the library returns them; Run
 * then counts the found ones, records the time and publishes the results.
 */
using System;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGEdge object: it finds up to NumberToFind edges along its search line, from
	/// (X1,Y1) to (X2,Y2) (the ends may follow start and end point steps or a frame), averaging
	/// SearchWidth pixels across the line. In arc search the line runs radially through the arc
	/// window at its start angle, from the inner to the outer radius (or back, per Direction).
	/// </summary>
	public unsafe class CEdge : CSearchObject
	{
		/// <summary>
		/// the maximum number of edges which can be found per step
		/// </summary>
		private static int EDGE_MAXFIND = 100;

		// ---------
		// PUBLIC
		// ---------

		public CEdge()
		{
			m_objectType = EObjectTypes.V_EDGE;
			m_hasPixelXYUResult = true;
			m_accept = EDGE_DEFAULT_ACCEPT;
			m_edgeThreshold = EDGE_DEFAULT_EDGETHRESHOLD;
			m_searchWidth = EDGE_DEFAULT_SEARCH_WIDTH;
			m_maxNumberToFind = CEdge.EDGE_MAXFIND;
			m_searchType = ESearchType.Line;
			m_searchWin.WindowType = EWindowType.Line;
		}

		/// <summary>
		/// Finds the edges on the search line.
		/// </summary>
		public override int Run()
		{
			bool startFound = false, endFound = false;
			double x1 = m_x1, y1 = m_y1, x2 = m_x2, y2 = m_y2;
			double a;
			int ret = 0;
			int i;

			// Run is overridden whole, so the bookkeeping a run needs is done here: mode, timer,
			// run copies of the settings, result allocation, and at the end the counts, time and
			// UpdateResults.
			Mode = EMode.Run;
			m_timer.Reset();
			m_timer.Start();
			this.CopyRunSettings();
			m_runSearchType = m_searchType;
			m_runStartStep = m_startStep;
			m_runEndStep = m_endStep;
			m_runStartPntObjResult = m_startPntObjResult;
			m_runEndPntObjResult = m_endPntObjResult;
			// At least one slot is allocated, so NumberToFind 0 still leaves result 1 to read.
			this.AllocResults(Math.Max(1, m_numberToFind));
			if (m_searchType == ESearchType.Arc)
			{
				// The window is placed on the centre step's result when one is set, and otherwise
				// on the frame result. Its found status stands for both ends.
				startFound = this.PlaceSearchWin((m_runCenterStep > 0) ? m_runCenterPntObjResult : m_runFrameResult, m_runSearchWin);
				endFound = startFound;
				a = m_runSearchWin.AngleStart * Module1.dp;
				// Both ends lie on the ray at the start angle. The minus on the sine term puts
				// positive angles above the centre, since image y grows downward. With centre
				// (200,150), radii 20 and 60 and a start angle of 0, the line runs from (220,150)
				// to (260,150).
				x1 = m_runSearchWin.CenterX + m_runSearchWin.RadiusInner * Math.Cos(a);
				y1 = m_runSearchWin.CenterY - m_runSearchWin.RadiusInner * Math.Sin(a);
				x2 = m_runSearchWin.CenterX + m_runSearchWin.RadiusOuter * Math.Cos(a);
				y2 = m_runSearchWin.CenterY - m_runSearchWin.RadiusOuter * Math.Sin(a);
				if (m_direction == EDirection.OutsideIn)
				{
					// a is reused as the swap temporary; OutsideIn makes the search run from the
					// outer radius inward.
					a = x1; x1 = x2; x2 = a;
					a = y1; y1 = y2; y2 = a;
				}
			}
			else
			{
				// These decide startFound and endFound and the two end coordinates used for the
				// line.
				this.ProcessLineStart(m_startPntObjResult, ref startFound, ref x1, ref y1);
				this.ProcessLineEnd(m_endPntObjResult, ref endFound, ref x2, ref y2);
			}
			// If either end is not found, no search runs, ret stays 0 and every slot stays not
			// found, so the run ends with NumberFound 0 rather than an error.
			if (startFound && endFound)
			{
				ret = this.FindEdges(x1, y1, x2, y2);
			}

			// Every allocated slot counts as a result; NumberFound counts only those marked Found.
			m_numOfResults = m_results.Length;
			m_numberFound = 0;
			for (i = 0; i < m_numOfResults; i++)
			{
				if (m_results[i].Found)
				{
					m_numberFound++;
				}
			}
			m_timer.Stop();
			m_time = (int)m_timer.ElapsedMilliseconds;
			m_hasResults = true;
			this.UpdateResults();
			return ret;
		}

		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			props.RemoveAll();
			props.Data = this.m_propData;
			props.SupportedVersions = this.Sequence.CameraSupportedVersions;

			this.AddCommonProperty(props, EVisionProps.VP_ABORTSEQONFAIL);
			this.AddCommonProperty(props, EVisionProps.VP_ACCEPT, EDGE_DEFAULT_ACCEPT);
			this.AddCommonProperty(props, EVisionProps.VP_CAPTION);
			this.AddCommonProperty(props, EVisionProps.VP_CONTRAST_TARGET);
			this.AddCommonProperty(props, EVisionProps.VP_CONTRAST_VARIATION);
			this.AddCommonProperty(props, EVisionProps.VP_CURRESULT);
			this.AddCommonProperty(props, EVisionProps.VP_EDGE_SORT);
			this.AddCommonProperty(props, EVisionProps.VP_EDGE_THRESHOLD);
			this.AddCommonProperty(props, EVisionProps.VP_EDGE_TYPE);
			this.AddCommonProperty(props, EVisionProps.VP_ENABLED);
			this.AddEndPointProps(props);
			this.AddCommonProperty(props, EVisionProps.VP_FAILCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_FRAME);
			this.AddCommonProperty(props, EVisionProps.VP_FRAMERESULT);
			this.AddCommonProperty(props, EVisionProps.VP_GRAPHICS);
			this.AddCommonProperty(props, EVisionProps.VP_LABELBACKCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_NAME);
			this.AddCommonProperty(props, EVisionProps.VP_NUMTOFIND);
			this.AddCommonProperty(props, EVisionProps.VP_PASSCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_PASSTYPE);
			this.AddCommonProperty(props, EVisionProps.VP_POLARITY);
			this.AddCommonProperty(props, EVisionProps.VP_SCORE_WEIGHT_CONTRAST);
			this.AddCommonProperty(props, EVisionProps.VP_SEARCHWIDTH);
			this.AddStartPointProps(props);
			this.AddCommonProperty(props, EVisionProps.VP_STRENGTH_TARGET);
			this.AddCommonProperty(props, EVisionProps.VP_STRENGTH_VARIATION);
			this.AddX1Y1X2Y2Props(props, mode);
		}

		public override void GetGUIResults(CMyProperties results)
		{
			results.RemoveAll();
			this.AddCommonResult(results, EVisionProps.VP_CAMERAX);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAY);
			this.AddCommonResult(results, EVisionProps.VP_CONTRAST);
			this.AddCommonResult(results, EVisionProps.VP_FOUND);
			this.AddCommonResult(results, EVisionProps.VP_NUMFOUND);
			this.AddCommonResult(results, EVisionProps.VP_PASSED);
			this.AddCommonResult(results, EVisionProps.VP_PIXELX);
			this.AddCommonResult(results, EVisionProps.VP_PIXELY);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTX);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTY);
			this.AddCommonResult(results, EVisionProps.VP_SCORE);
			this.AddCommonResult(results, EVisionProps.VP_STRENGTH);
			this.AddCommonResult(results, EVisionProps.VP_TIME);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Load(CWBCommon wb)
		{
			string prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);

			base.Load(wb);
			// Only Accept is read here, after the base load, defaulting to EDGE_DEFAULT_ACCEPT.
			m_accept = wb.EnvGetValue(prefix + "Accept", EDGE_DEFAULT_ACCEPT);
			m_changed = false;
			return true;
		}

		/// <summary>
		/// Opens the edge tuning window on this edge.
		/// </summary>
		public override void Tune()
		{
			frmEdgeTune tuneForm = new frmEdgeTune();
			tuneForm.Edge = this;
			// This call is modal and returns only when the tuning window closes.
			tuneForm.ShowDialog();
		}

		// ---------
		// PROTECTED
		// ---------

		/// <summary>
		/// The edges of the line (x1,y1)-(x2,y2), in the order EdgeSort gives.
		/// </summary>
		protected int FindEdges(double x1, double y1, double x2, double y2)
		{
			// Asks for as many edges as there are slots, and the items array has the same length,
			// so the output fits it.
			_EIL_EDGE_PROPERTY prop = this.GetEdgeProperty(m_results.Length);
			_EIL_EDGE_RESULT_HEADER header = new _EIL_EDGE_RESULT_HEADER();
			_EIL_EDGE_RESULT_ITEM[] items = new _EIL_EDGE_RESULT_ITEM[m_results.Length];
			int ret, i;

			if (m_mivolixImageBuffer == null)
			{
				return 7529;
			}
			fixed (_EIL_EDGE_RESULT_ITEM* pItems = items)
			{
				// The whole image is searched with no mask, so the returned x and y are full-image
				// coordinates and are stored without any window offset.
				ret = Module1.EilEdgeSearchWithMaskD(Module1.ImageGetEil(m_mivolixImageBuffer), null, x1, y1, x2, y2, &prop, &header, pItems);
			}
			if (ret != 0)
			{
				return MivolixProcessor.CheckMivolixError(ret);
			}
			// The run window's line is updated only after a successful search, rounded with
			// Math.Round's default half-to-even rule: 12.5 becomes 12 and 13.5 becomes 14.
			m_runSearchWin.LineX1 = (int)Math.Round(x1);
			m_runSearchWin.LineY1 = (int)Math.Round(y1);
			m_runSearchWin.LineX2 = (int)Math.Round(x2);
			m_runSearchWin.LineY2 = (int)Math.Round(y2);
			for (i = 0; i < header.numfound; i++)
			{
				m_results[i].Found = true;
				m_results[i].PixelX = items[i].x;
				m_results[i].PixelY = items[i].y;
				// Every edge gets the line's direction, taken with y flipped so it turns
				// counterclockwise on screen. For a line from (0,10) to (10,0), atan2 gives a
				// quarter of pi before the Module1.dq factor.
				m_results[i].Angle = Math.Atan2(y1 - y2, x2 - x1) * Module1.dq;
				m_results[i].Score = items[i].score;
				m_results[i].Contrast = items[i].contrast;
				m_results[i].Strength = items[i].strength;
			}
			return 0;
		}
	}
}

/*
 * Finds a straight line in the image: Search takes the corners of the rotated search window,
 * spreads at least two search lines across it and passes them to FitLine. FitLine calls
 * Module1.EilLineSearch on the image buffer to find an edge on each line and fit a line through
 * those edges. The edges of each line are kept in m_edgeResults, indexed by result like the base
 * class's m_results, so AllocResults and SwapResults resize and reorder both arrays together. The
 * fitted ends, fit error and max error go into the result slot Search was given.
 */
using System;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGLineFinder object: NumberOfEdges search lines cross its (rotated) search window
	/// from the top side to the bottom side; the first edge on each is found and a line is fitted
	/// through them. Edges farther than FittingThreshold from the first fit are left out.
	/// </summary>
	public unsafe class CLineFinder : CSearchObject
	{
		/// <summary>
		/// the edges of the last run, per result and search line
		/// </summary>
		protected SLineFinderEdgeResults[][] m_edgeResults;

		// ---------
		// PUBLIC
		// ---------

		public CLineFinder()
		{
			m_objectType = EObjectTypes.V_LINEFINDER;
			m_canMultiSearch = true;
			m_hasSearchWindow = true;
			m_hasPixelXYUResult = true;
			m_accept = EDGE_DEFAULT_ACCEPT;
			m_edgeThreshold = EDGE_DEFAULT_EDGETHRESHOLD;
			// Five search lines by default; Load falls back to the same value when NumberOfEdges
			// is not stored.
			m_numberOfEdges = 5;
			m_defaultSearchWinType = EWindowType.RotatedRectangle;
			m_searchWin.WindowType = EWindowType.RotatedRectangle;
			// One slot so the array exists before AllocResults sizes it for the real result count.
			m_edgeResults = new SLineFinderEdgeResults[1][];
		}

		public override void AllocResults(int count)
		{
			base.AllocResults(count);
			// Sized to the base results so each result index has its own edge array; every entry
			// stays null until Search fills it.
			m_edgeResults = new SLineFinderEdgeResults[count][];
		}

		/// <summary>
		/// A found line.
		/// </summary>
		protected override void DrawResult(int result)
		{
			// Draws between the two pixel ends that Search stored through SetLineResult.
			Sequence.GDI.DrawLine(m_results[result].PixelX1, m_results[result].PixelY1, m_results[result].PixelX2, m_results[result].PixelY2);
		}

		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			// Cleared first so entries left from an earlier call are not shown with this object's
			// properties.
			props.RemoveAll();
			props.Data = this.m_propData;
			props.SupportedVersions = this.Sequence.CameraSupportedVersions;

			this.AddCommonProperty(props, EVisionProps.VP_ABORTSEQONFAIL);
			this.AddCommonProperty(props, EVisionProps.VP_ACCEPT, EDGE_DEFAULT_ACCEPT);
			this.AddCommonProperty(props, EVisionProps.VP_CAPTION);
			this.AddCommonProperty(props, EVisionProps.VP_CONTRAST_TARGET);
			this.AddCommonProperty(props, EVisionProps.VP_CONTRAST_VARIATION);
			this.AddCommonProperty(props, EVisionProps.VP_CURRESULT);
			this.AddCommonProperty(props, EVisionProps.VP_EDGE_THRESHOLD);
			this.AddCommonProperty(props, EVisionProps.VP_ENABLED);
			this.AddCommonProperty(props, EVisionProps.VP_FAILCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_FITTINGTHRESHOLD);
			this.AddCommonProperty(props, EVisionProps.VP_FRAME);
			this.AddCommonProperty(props, EVisionProps.VP_FRAMERESULT);
			this.AddCommonProperty(props, EVisionProps.VP_GRAPHICS);
			this.AddCommonProperty(props, EVisionProps.VP_LABELBACKCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_NAME);
			this.AddCommonProperty(props, EVisionProps.VP_NUMOFEDGES);
			this.AddCommonProperty(props, EVisionProps.VP_PASSCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_PASSTYPE);
			this.AddCommonProperty(props, EVisionProps.VP_POLARITY);
			this.AddCommonProperty(props, EVisionProps.VP_SCORE_WEIGHT_CONTRAST);
			this.AddCommonProperty(props, EVisionProps.VP_SEARCHWIDTH);
			this.AddSearchWinProps(props);
			this.AddCommonProperty(props, EVisionProps.VP_STRENGTH_TARGET);
			this.AddCommonProperty(props, EVisionProps.VP_STRENGTH_VARIATION);
		}

		public override void GetGUIResults(CMyProperties results)
		{
			results.RemoveAll();
			this.AddCommonResult(results, EVisionProps.VP_ANGLE);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAX1);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAY1);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAX2);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAY2);
			// FitError and MaxError are created directly with pixel units instead of through
			// AddCommonResult.
			results.Create((int)EVisionProps.VP_FITERROR, "FitError", 0, 0, "pixels");
			this.AddCommonResult(results, EVisionProps.VP_FOUND);
			this.AddCommonResult(results, EVisionProps.VP_LENGTH);
			results.Create((int)EVisionProps.VP_MAXERROR, "MaxError", 0, 0, "pixels");
			this.AddCommonResult(results, EVisionProps.VP_PASSED);
			this.AddCommonResult(results, EVisionProps.VP_PIXELLENGTH);
			this.AddCommonResult(results, EVisionProps.VP_PIXELX1);
			this.AddCommonResult(results, EVisionProps.VP_PIXELY1);
			this.AddCommonResult(results, EVisionProps.VP_PIXELX2);
			this.AddCommonResult(results, EVisionProps.VP_PIXELY2);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTX1);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTY1);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTX2);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTY2);
			this.AddCommonResult(results, EVisionProps.VP_TIME);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Load(CWBCommon wb)
		{
			// Ties stored values to this step's place in its sequence; sequence 2, step 3 reads
			// keys such as Sequence2/Step3/Accept.
			string prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);

			base.Load(wb);
			m_accept = wb.EnvGetValue(prefix + "Accept", EDGE_DEFAULT_ACCEPT);
			m_numberOfEdges = wb.EnvGetValue(prefix + "NumberOfEdges", 5);
			// Cleared after reading so the loaded state is not flagged as changed.
			m_changed = false;
			return true;
		}

		public override void SwapResults(int index1, int index2)
		{
			SLineFinderEdgeResults[] edges;

			// The edge arrays are swapped along with the base results so each result keeps its own
			// edges.
			base.SwapResults(index1, index2);
			edges = m_edgeResults[index1];
			m_edgeResults[index1] = m_edgeResults[index2];
			m_edgeResults[index2] = edges;
		}

		// ---------
		// PROTECTED
		// ---------

		/// <summary>
		/// Fits a line through the edges found on numLines search lines, the first from (x1,y1)
		/// to (x2,y2), the next ones shifted by (xinc,yinc) each. line gets the fitted line's ends
		/// (x1,y1,x2,y2), fit error and max error; false when no line was found.
		/// </summary>
		protected bool FitLine(double x1, double y1, double x2, double y2, double xinc, double yinc, int numLines,
			double[] line, out SLineFinderEdgeResults[] edges)
		{
			_EIL_LINE_FITING_PROPERTY prop = new _EIL_LINE_FITING_PROPERTY();
			_EIL_LINE_RESULT_HEADER header = new _EIL_LINE_RESULT_HEADER();
			// One item per search line; the native search writes into this array through pItems.
			_EIL_EDGE_RESULT_ITEM[] items = new _EIL_EDGE_RESULT_ITEM[numLines];
			int ret, k;

			prop.edge = this.GetEdgeProperty(1);
			prop.numlines = numLines;
			// Two edges are the fewest a line can be fitted through.
			prop.minedges = 2;
			prop.fitthreshold = m_fittingThreshold;
			// fixed pins items so the garbage collector cannot move it while native code writes
			// through the pointer.
			fixed (_EIL_EDGE_RESULT_ITEM* pItems = items)
			{
				// The start and end of the first line are rounded to whole pixels, but xinc and
				// yinc stay fractional so the later lines keep even spacing.
				ret = Module1.EilLineSearch(Module1.ImageGetEil(m_mivolixImageBuffer), (int)Math.Round(x1), (int)Math.Round(y1),
					(int)Math.Round(x2), (int)Math.Round(y2), xinc, yinc, &prop, &header, pItems);
			}
			// Edges are copied out even when the search fails, so the caller still gets per-line
			// results for a failed fit.
			edges = new SLineFinderEdgeResults[numLines];
			for (k = 0; k < numLines; k++)
			{
				edges[k].Found = items[k].found != 0;
				edges[k].PixelX = items[k].x;
				edges[k].PixelY = items[k].y;
				edges[k].Score = items[k].score;
				edges[k].Contrast = items[k].contrast;
				edges[k].Strength = items[k].strength;
				edges[k].Polarity = (int)items[k].polarity;
			}
			// On a nonzero return or no found line, line is left unchanged.
			if (ret != 0 || header.found == 0)
			{
				return false;
			}
			line[0] = header.x1;
			line[1] = header.y1;
			line[2] = header.x2;
			line[3] = header.y2;
			line[4] = header.fiterror;
			line[5] = header.maxerror;
			return true;
		}

		/// <summary>
		/// The search lines run from the window's top side to its bottom side, spread evenly
		/// between its left and right sides.
		/// </summary>
		protected override int Search(CVisWindow win, int firstResult, int maxResults)
		{
			System.Drawing.Point tl, tr, bl;
			double[] line = new double[6];
			int numLines;

			// Without an image buffer, a nonzero code is returned and the results are not touched.
			if (m_mivolixImageBuffer == null)
			{
				return 7529;
			}
			// At least two lines, because the spacing below divides by numLines - 1; with 5 edges
			// and a level top side 100 pixels wide, the lines sit 25 pixels apart.
			numLines = Math.Max(m_numberOfEdges, 2);
			tl = win[CVisWindow.PointIndexNorthWest];
			tr = win[CVisWindow.PointIndexNorthEast];
			bl = win[CVisWindow.PointIndexSouthWest];
			// The first line runs down the window's left side, from NW to SW, and each later line
			// is shifted along the top side, so the last one starts at NE; out writes straight
			// into this result's edge slot.
			if (this.FitLine(tl.X, tl.Y, bl.X, bl.Y, (tr.X - tl.X) / (double)(numLines - 1), (tr.Y - tl.Y) / (double)(numLines - 1),
				numLines, line, out m_edgeResults[firstResult]))
			{
				// Found is set only on success; otherwise the slot keeps whatever the base results
				// held.
				m_results[firstResult].Found = true;
				this.SetLineResult(firstResult, line[0], line[1], line[2], line[3]);
				m_results[firstResult].FitError = line[4];
				m_results[firstResult].MaxError = line[5];
			}
			// Returns 0 whether or not a line was found; a missing line shows only in Found.
			return 0;
		}
	}
}

/*
 * Checks an outline in a step's search window in one of three modes chosen by ContourMode. Line
 * mode scans parallel lines across the rotated rectangle and fits one line through their edges.
 * Arc mode hands the search to the arc finder this class derives from. Blob mode takes a single
 * blob found with the blob thresholds. The mode setter keeps the window type matched to the mode,
 * and after a line or arc search a result whose MaxError exceeds m_contourTolerance is set back to
 * not found.
 */
using System;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGContour object: it traces an outline in its search window and checks its
	/// shape. Line contours are found as by a line finder, arc contours as by an arc finder, and
	/// are found only when no edge lies farther than ContourTolerance from the fitted line or
	/// circle. Blob contours are the outline of the largest blob (thresholds as a blob object).
	/// </summary>
	public unsafe class CContour : CArcFinder
	{
		private EContourMode m_contourMode;

		// ---------
		// PUBLIC
		// ---------

		public CContour()
		{
			m_objectType = EObjectTypes.V_CONTOUR;
			m_contourMode = EContourMode.Line;
			m_contourTolerance = CONTOUR_DEFAULT_TOLERANCE;
			m_defaultSearchWinType = EWindowType.RotatedRectangle;
			m_searchWin.WindowType = EWindowType.RotatedRectangle;
			m_thresholdLow = 0;
			m_thresholdHigh = 128;
			m_minArea = 25;
			m_maxArea = 100000;
		}

		/// <summary>
		/// 0: the image library holds the contour search
		/// </summary>
		public static int ContourCheck()
		{
			return 0;
		}

		public EContourMode ContourMode
		{
			get
			{
				return m_contourMode;
			}
			set
			{
				int ret = 0;

				// In server mode, or when only data is being set, the value is stored without
				// asking the vision server. Otherwise a non-zero VSet reply leaves the mode
				// unchanged and raises that error.
				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					ret = VSet(EVisionProps.VP_CONTOURMODE, (int)value);
				}
				if (ret == 0)
				{
					m_contourMode = value;
					// line contours use a rotated rectangle, arc contours an arc window
					m_searchWin.WindowType = (value == EContourMode.Arc) ? EWindowType.Arc : EWindowType.RotatedRectangle;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(ret);
				}
			}
		}

		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			base.GetGUIProps(props, mode);
			// ContourMode has no common property definition, so it is created here as a drop-down
			// defaulting to Line, after the base's properties.
			props.Create((int)EVisionProps.VP_CONTOURMODE, "ContourMode", 0, 0, m_contourMode, "", EContourMode.Line, true, EPropValueStyle.DropDown);
			this.AddCommonProperty(props, EVisionProps.VP_CONTOURTOL);
			this.AddCommonProperty(props, EVisionProps.VP_THRESHOLD_HIGH);
			this.AddCommonProperty(props, EVisionProps.VP_THRESHOLD_LOW);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Load(CWBCommon wb)
		{
			string prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);

			base.Load(wb);
			// The mode is read straight into the field, bypassing the setter, so nothing is sent
			// to the server during a load.
			m_contourMode = (EContourMode)wb.EnvGetValue(prefix + "ContourMode", (int)EContourMode.Line);
			m_thresholdHigh = wb.EnvGetValue(prefix + "ThresholdHigh", 128);
			m_thresholdLow = wb.EnvGetValue(prefix + "ThresholdLow", 0);
			m_changed = false;
			return true;
		}

		// ---------
		// PROTECTED
		// ---------

		protected override int Search(CVisWindow win, int firstResult, int maxResults)
		{
			System.Drawing.Point tl, tr, bl;
			CImageMivolix* image;
			CImageMivolix* mask;
			int numLines, ret, left, top;
			_EIL_LINE_FITING_PROPERTY prop = new _EIL_LINE_FITING_PROPERTY();
			_EIL_LINE_RESULT_HEADER header = new _EIL_LINE_RESULT_HEADER();
			_EIL_EDGE_RESULT_ITEM[] items;
			_EIL_BLOB_PROPERTY blobProp = new _EIL_BLOB_PROPERTY();
			_EIL_BLOB_RESULT_HEADER blobHeader = new _EIL_BLOB_RESULT_HEADER();
			_EIL_BLOB_RESULT_ITEM blob = new _EIL_BLOB_RESULT_ITEM();

			if (m_mivolixImageBuffer == null)
			{
				// No mode can search without an image buffer; the code 7529 is returned as is.
				return 7529;
			}
			switch (m_contourMode)
			{
				case EContourMode.Arc:
					ret = base.Search(win, firstResult, maxResults);
					break;
				case EContourMode.Blob:
					ret = this.GetSearchImage(m_mivolixImageBuffer, win, out image, out mask, out left, out top);
					if (ret != 0)
					{
						// A negative reply returns 0 with no result found, as in the blob step; a
						// positive one is returned as the error.
						return ret < 0 ? 0 : ret;
					}
					blobProp.size = sizeof(_EIL_BLOB_PROPERTY);
					blobProp.thlow = m_thresholdLow;
					blobProp.thhigh = m_thresholdHigh;
					// Unlike the blob step, only Polarity decides which side is the object.
					// DarkOnLight marks in-range pixels, so with the defaults 0 to 128 the dark
					// pixels form the blob, and ThresholdColor plays no part.
					blobProp.inside = (m_polarity == EPolarity.DarkOnLight) ? 1 : 0;
					blobProp.minarea = m_minArea;
					blobProp.maxarea = m_maxArea;
					// Only one blob is asked for, so the single blob item is enough as the result
					// buffer.
					blobProp.maxresults = 1;
					ret = (mask == null) ? Module1.EilBlobSearch(Module1.ImageGetEil(image), &blobProp, &blobHeader, &blob) :
						Module1.EilBlobSearchWithMask(Module1.ImageGetEil(image), Module1.ImageGetEil(mask), &blobProp, &blobHeader, &blob);
					ReleaseSearchImage(image, mask);
					if (ret == 0 && blobHeader.numfound > 0)
					{
						m_results[firstResult].Found = true;
						m_results[firstResult].PixelX = blob.cx + left + 0.5;
						m_results[firstResult].PixelY = blob.cy + top + 0.5;
						m_results[firstResult].Angle = blob.angle;
						m_results[firstResult].Perimeter = blob.perimeter;
					}
					// This returns here, so the tolerance check below never applies in Blob mode,
					// and Blob mode never sets MaxError.
					return MivolixProcessor.CheckMivolixError(ret);
				default:
					// At least two scan lines are used, so the spacing below never divides by
					// zero.
					numLines = Math.Max(m_numberOfEdges, 2);
					tl = win[CVisWindow.PointIndexNorthWest];
					tr = win[CVisWindow.PointIndexNorthEast];
					bl = win[CVisWindow.PointIndexSouthWest];
					items = new _EIL_EDGE_RESULT_ITEM[numLines];
					prop.edge = this.GetEdgeProperty(1);
					prop.numlines = numLines;
					prop.minedges = 2;
					// Scan lines start on the NW-to-NE edge and run toward the SW side, spaced
					// evenly. With tl = (100,50), tr = (200,50) and numLines = 5 the step is
					// (25,0), giving starts at x = 100, 125, 150, 175 and 200.
					fixed (_EIL_EDGE_RESULT_ITEM* pItems = items)
					{
						ret = Module1.EilLineSearch(Module1.ImageGetEil(m_mivolixImageBuffer), tl.X, tl.Y, bl.X, bl.Y,
							(tr.X - tl.X) / (double)(numLines - 1), (tr.Y - tl.Y) / (double)(numLines - 1), &prop, &header, pItems);
					}
					if (ret == 0 && header.found != 0)
					{
						m_results[firstResult].Found = true;
						this.SetLineResult(firstResult, header.x1, header.y1, header.x2, header.y2);
						m_results[firstResult].FitError = header.fiterror;
						m_results[firstResult].MaxError = header.maxerror;
					}
					ret = MivolixProcessor.CheckMivolixError(ret);
					break;
			}
			// the shape holds only when every edge lies within the tolerance
			if (m_results[firstResult].Found && m_results[firstResult].MaxError > m_contourTolerance)
			{
				// Only Found is cleared; the fitted line and its errors stay in the result.
				m_results[firstResult].Found = false;
			}
			return ret;
		}
	}
}

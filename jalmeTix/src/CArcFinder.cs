/*
 * Finds an arc by fitting a circle to edges found along radial lines laid across an arc window,
 * with the edge search and fit done by the native EilArcSearch. Each fit fills the base result
 * (centre, fit errors) and a matching SArcResults entry (radius, end angles). AllocResults,
 * SwapResults and the Format/Parse pair keep the two arrays the same length and order. Public
 * getters take 1-based result numbers and subtract one, while DrawResult, Search and the protected
 * overrides use 0-based indices. Millimetre values come from the sequence's calibration when read,
 * not from the search.
 */
using System;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGArcFinder object: NumberOfEdges radial search lines cross its arc window between
	/// the inner and outer radius (from the inside out, or the outside in, as Direction says), and
	/// a circle is fitted through the edges found. The result is the circle's centre.
	/// </summary>
	public unsafe class CArcFinder : CSearchObject
	{
		/// <summary>
		/// the arc values beyond SResults, one per result
		/// </summary>
		public struct SArcResults
		{
			public double PixelRadius;
			public double Angle1;
			public double Angle2;
		}

		/// <summary>
		/// Runs parallel to m_results; the constructor allocates one entry so the getters can index
		/// it before AllocResults is first called.
		/// </summary>
		private SArcResults[] m_arcResults;

		// ---------
		// PUBLIC
		// ---------

		public CArcFinder()
		{
			m_objectType = EObjectTypes.V_ARCFINDER;
			m_canMultiSearch = true;
			m_hasSearchWindow = true;
			m_hasPixelXYUResult = true;
			m_accept = EDGE_DEFAULT_ACCEPT;
			m_edgeThreshold = EDGE_DEFAULT_EDGETHRESHOLD;
			// Matches the default Load uses when NumberOfEdges is missing.
			m_numberOfEdges = 12;
			m_direction = EDirection.InsideOut;
			m_defaultSearchWinType = EWindowType.Arc;
			m_searchWin.WindowType = EWindowType.Arc;
			m_arcResults = new SArcResults[1];
		}

		/// <summary>
		/// the radius of the found arc in pixels (the default indexed property)
		/// </summary>
		public new double this[int result]
		{
			get
			{
				this.CheckResult(result, true, false);
				// Result numbers start at 1: result 1 reads element 0.
				return m_arcResults[result - 1].PixelRadius;
			}
		}

		/// <summary>
		/// the angle (degrees) of the first edge of the found arc, counterclockwise from the x axis
		/// </summary>
		public double get_Angle1(int result)
		{
			this.CheckResult(result, true, false);
			return m_arcResults[result - 1].Angle1;
		}

		/// <summary>
		/// the angle (degrees) of the last edge of the found arc
		/// </summary>
		public double get_Angle2(int result)
		{
			this.CheckResult(result, true, false);
			return m_arcResults[result - 1].Angle2;
		}

		/// <summary>
		/// the diameter in millimetres; the arc is fitted as a circle, so both diameters are equal
		/// </summary>
		public double get_FoundMajorDiam(int result)
		{
			return 2.0 * this.get_FoundRadius(result);
		}

		public double get_FoundMinorDiam(int result)
		{
			return 2.0 * this.get_FoundRadius(result);
		}

		/// <summary>
		/// the radius in millimetres, through the sequence's calibration (0 without one)
		/// </summary>
		public double get_FoundRadius(int result)
		{
			CCalib calib;

			this.CheckResult(result, true, false);
			calib = (Sequence.CalIndex > 0) ? Sequence.Project.get_Calibs(Sequence.CalIndex) : null;
			if (calib == null || !calib.CalComplete)
			{
				return 0.0;
			}
			// Only the X scale is applied, e.g. 50 pixels at 0.02 mm per pixel gives 1.0 mm; a
			// missing or incomplete calibration yields 0 rather than a pixel value.
			return m_arcResults[result - 1].PixelRadius * calib.XmmPerPixel;
		}

		public double get_PixelMajorDiam(int result)
		{
			// Goes through the indexer, so the same 1-based check applies.
			return 2.0 * this[result];
		}

		public double get_PixelMinorDiam(int result)
		{
			return 2.0 * this[result];
		}

		public override void AllocResults(int count)
		{
			base.AllocResults(count);
			// Replacing the array after the base call keeps both result arrays at count entries;
			// earlier arc values are lost.
			m_arcResults = new SArcResults[count];
		}

		/// <summary>
		/// the inner radius of the arc window
		/// </summary>
		public override double RadiusInner
		{
			get
			{
				return m_searchWin.RadiusInner;
			}
			set
			{
				this.SetProperty(EVisionProps.VP_RADIUSINNER, ref m_radiusInner, value, 0, ARC_RADIUSINNER_MAX);
				// Copying the field after SetProperty keeps the window, which the getter reads, in
				// step with it.
				m_searchWin.RadiusInner = m_radiusInner;
			}
		}

		/// <summary>
		/// the outer radius of the arc window
		/// </summary>
		public override double RadiusOuter
		{
			get
			{
				return m_searchWin.RadiusOuter;
			}
			set
			{
				this.SetProperty(EVisionProps.VP_RADIUSOUTER, ref m_radiusOuter, value, 0, ARC_RADIUSOUTER_MAX);
				m_searchWin.RadiusOuter = m_radiusOuter;
			}
		}

		/// <summary>
		/// A found arc, as its circle.
		/// </summary>
		protected override void DrawResult(int result)
		{
			// Takes a 0-based index, unlike the public getters.
			Sequence.GDI.DrawCircle(m_results[result].PixelX, m_results[result].PixelY, m_arcResults[result].PixelRadius);
		}

		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			props.RemoveAll();
			props.Data = this.m_propData;
			props.SupportedVersions = this.Sequence.CameraSupportedVersions;

			this.AddCommonProperty(props, EVisionProps.VP_ABORTSEQONFAIL);
			this.AddCommonProperty(props, EVisionProps.VP_ACCEPT, EDGE_DEFAULT_ACCEPT);
			this.AddCommonProperty(props, EVisionProps.VP_CAPTION);
			this.AddCenterPointProps(props);
			this.AddCommonProperty(props, EVisionProps.VP_CONTRAST_TARGET);
			this.AddCommonProperty(props, EVisionProps.VP_CONTRAST_VARIATION);
			this.AddCommonProperty(props, EVisionProps.VP_CURRESULT);
			this.AddCommonProperty(props, EVisionProps.VP_DIRECTION);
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
			this.AddArcWinProps(props);
			this.AddCommonProperty(props, EVisionProps.VP_STRENGTH_TARGET);
			this.AddCommonProperty(props, EVisionProps.VP_STRENGTH_VARIATION);
		}

		public override void GetGUIResults(CMyProperties results)
		{
			results.RemoveAll();
			// Arc-specific values are created directly with their units; shared ones come from
			// AddCommonResult.
			results.Create((int)EVisionProps.VP_ANGLE1, "Angle1", 0, 0, "deg");
			results.Create((int)EVisionProps.VP_ANGLE2, "Angle2", 0, 0, "deg");
			this.AddCommonResult(results, EVisionProps.VP_CAMERAX);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAY);
			results.Create((int)EVisionProps.VP_FITERROR, "FitError", 0, 0, "pixels");
			this.AddCommonResult(results, EVisionProps.VP_FOUND);
			results.Create((int)EVisionProps.VP_FOUNDRADIUS, "FoundRadius", 0, 0, "mm");
			results.Create((int)EVisionProps.VP_MAXERROR, "MaxError", 0, 0, "pixels");
			this.AddCommonResult(results, EVisionProps.VP_NUMFOUND);
			this.AddCommonResult(results, EVisionProps.VP_PASSED);
			results.Create((int)EVisionProps.VP_PIXELRADIUS, "PixelRadius", 0, 0, "pixels");
			this.AddCommonResult(results, EVisionProps.VP_PIXELX);
			this.AddCommonResult(results, EVisionProps.VP_PIXELY);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTX);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTY);
			this.AddCommonResult(results, EVisionProps.VP_TIME);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Load(CWBCommon wb)
		{
			// Keys look like Sequence2/Step5/Accept for step 5 of sequence 2.
			string prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);

			base.Load(wb);
			m_accept = wb.EnvGetValue(prefix + "Accept", EDGE_DEFAULT_ACCEPT);
			m_numberOfEdges = wb.EnvGetValue(prefix + "NumberOfEdges", 12);
			// Arc radii and angles are read only when the loaded window type is Arc.
			if (m_searchWin.WindowType == EWindowType.Arc)
			{
				this.LoadArcWin(wb, prefix);
			}
			// Cleared last so the values just read do not count as unsaved changes.
			m_changed = false;
			return true;
		}

		public override void SwapResults(int index1, int index2)
		{
			SArcResults arcResult;

			// Swapping both arrays keeps each arc entry paired with its base result.
			base.SwapResults(index1, index2);
			arcResult = m_arcResults[index1];
			m_arcResults[index1] = m_arcResults[index2];
			m_arcResults[index2] = arcResult;
		}

		// ---------
		// PROTECTED
		// ---------

		protected override string FormatExtraResult(int result)
		{
			SArcResults r = m_arcResults[result];

			// Appends radius, Angle1 and Angle2 as three comma-led fields; ParseExtraResult must
			// read them in this order.
			return string.Format(",{0},{1},{2}", r.PixelRadius, r.Angle1, r.Angle2);
		}

		protected override void ParseExtraResult(int result, string[] fields, int first)
		{
			// Reads the three fields from index first on, in FormatExtraResult's order.
			m_arcResults[result].PixelRadius = double.Parse(fields[first]);
			m_arcResults[result].Angle1 = double.Parse(fields[first + 1]);
			m_arcResults[result].Angle2 = double.Parse(fields[first + 2]);
		}

		/// <summary>
		/// The first search line lies at the window's start angle; the others follow
		/// counterclockwise up to its end angle.
		/// </summary>
		protected override int Search(CVisWindow win, int firstResult, int maxResults)
		{
			_EIL_ARC_FITING_PROPERTY prop = new _EIL_ARC_FITING_PROPERTY();
			_EIL_ARC_RESULT_HEADER header = new _EIL_ARC_RESULT_HEADER();
			_EIL_EDGE_RESULT_ITEM[] items;
			double cx = win.CenterX, cy = win.CenterY;
			// a is given to Math.Cos and Math.Sin, so it is in radians; sweep stays in the
			// window's degrees.
			double a = win.AngleStart * Module1.dp;
			double sweep = win.AngleEnd - win.AngleStart;
			double r1, r2, angleInc, edgeAngle;
			int numLines, ret, k, first = -1, last = -1;

			if (m_mivolixImageBuffer == null)
			{
				// Without an image buffer no search runs and this fixed code is returned.
				return 7529;
			}
			// At least three lines, matching minedges, since a circle needs three points.
			numLines = Math.Max(m_numberOfEdges, 3);
			// A full turn spreads lines evenly without repeating the start (12 lines: 30 degrees
			// apart); a partial arc includes both ends (90 degrees, 12 lines: 90/11, about 8.18
			// degrees).
			angleInc = (sweep >= 360.0) ? 360.0 / numLines : sweep / (numLines - 1);
			// r1 and r2 give the first line's start and end, so the search runs inward or outward
			// as Direction says.
			r1 = (m_direction == EDirection.InsideOut) ? win.RadiusInner : win.RadiusOuter;
			r2 = (m_direction == EDirection.InsideOut) ? win.RadiusOuter : win.RadiusInner;
			items = new _EIL_EDGE_RESULT_ITEM[numLines];
			prop.edge = this.GetEdgeProperty(1);
			prop.numlines = numLines;
			prop.minedges = 3;
			prop.fitthreshold = m_fittingThreshold;
			fixed (_EIL_EDGE_RESULT_ITEM* pItems = items)
			{
				// Only the first line is passed as endpoints; y uses cy minus r times sin(a)
				// because image y grows downward, which makes angles run counterclockwise on
				// screen. The centre and angleInc place the other lines.
				ret = Module1.EilArcSearch(Module1.ImageGetEil(m_mivolixImageBuffer),
					(int)Math.Round(cx + r1 * Math.Cos(a)), (int)Math.Round(cy - r1 * Math.Sin(a)),
					(int)Math.Round(cx + r2 * Math.Cos(a)), (int)Math.Round(cy - r2 * Math.Sin(a)),
					cx, cy, angleInc, &prop, &header, pItems);
			}
			if (ret != 0)
			{
				return MivolixProcessor.CheckMivolixError(ret);
			}
			// Returns 0 both here and after a fit; only the result's Found flag tells them apart.
			if (header.found == 0)
			{
				return 0;
			}
			// Finds the first and last lines that hit an edge, which bound the found arc.
			for (k = 0; k < numLines; k++)
			{
				if (items[k].found != 0)
				{
					if (first < 0)
					{
						first = k;
					}
					last = k;
				}
			}
			m_results[firstResult].Found = true;
			m_results[firstResult].PixelX = header.cx;
			m_results[firstResult].PixelY = header.cy;
			m_results[firstResult].FitError = header.fiterror;
			m_results[firstResult].MaxError = header.maxerror;
			m_arcResults[firstResult].PixelRadius = header.radius;
			// atan2 takes cy minus y to undo the downward image y, and Module1.dq turns the
			// radians into degrees; an edge straight above the centre gives 90, one below gives
			// -90, stored as 270.
			edgeAngle = Math.Atan2(header.cy - items[first].y, items[first].x - header.cx) * Module1.dq;
			m_arcResults[firstResult].Angle1 = edgeAngle < 0 ? edgeAngle + 360.0 : edgeAngle;
			edgeAngle = Math.Atan2(header.cy - items[last].y, items[last].x - header.cx) * Module1.dq;
			m_arcResults[firstResult].Angle2 = edgeAngle < 0 ? edgeAngle + 360.0 : edgeAngle;
			return 0;
		}
	}
}

using System;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGArcInspector object: it inspects an edge along an arc, the circle found by its
	/// ArcStep, else the circle of its window (Radius around its centre, which may follow a center
	/// point step or a frame). Radial search lines reach half the band between RadiusInner and
	/// RadiusOuter to either side of the circle, every SamplingPitch pixels of arc (2 when 0),
	/// between the window's start and end angle less the inspect offsets. DefectLevel is the
	/// largest distance of an edge from the circle (pixels); a defect is found when an edge lies
	/// farther out than DefectLevelThreshPos or farther in than DefectLevelThreshNeg.
	/// </summary>
	public unsafe class CArcInspector : CSearchObject
	{
		/// <summary>
		/// the area (pixels) between the edge and the inspected line, per result
		/// </summary>
		private double[] m_areas;

		private int m_arcStep;

		// ---------
		// PUBLIC
		// ---------

		public CArcInspector()
		{
			m_objectType = EObjectTypes.V_ARCINSPECTOR;
			m_accept = EDGE_DEFAULT_ACCEPT;
			m_edgeThreshold = EDGE_DEFAULT_EDGETHRESHOLD;
			m_passType = EPassTypes.AllNotFound;
			m_defaultSearchWinType = EWindowType.ArcInspector;
			m_searchWin.WindowType = EWindowType.ArcInspector;
			m_arcStep = 0;
		}

		/// <summary>
		/// the arc finder step whose circle is inspected, 0 for the window's own
		/// </summary>
		public int ArcStep
		{
			get
			{
				return m_arcStep;
			}
			set
			{
				this.SetProperty(EVisionProps.VP_ARCOBJECT, ref m_arcStep, value, 0, 999);
			}
		}

		/// <summary>
		/// the area (pixels) between the edge found and the inspected line (the default indexed
		/// property)
		/// </summary>
		public new double this[int result]
		{
			get
			{
				this.CheckResult(result, true, false);
				return m_areas[result - 1];
			}
		}

		public override void AllocResults(int count)
		{
			base.AllocResults(count);
			m_areas = new double[count];
		}

		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			props.RemoveAll();
			props.Data = this.m_propData;
			props.SupportedVersions = this.Sequence.CameraSupportedVersions;

			this.AddCommonProperty(props, EVisionProps.VP_ABORTSEQONFAIL);
			this.AddCommonProperty(props, EVisionProps.VP_ACCEPT, EDGE_DEFAULT_ACCEPT);
			props.Create((int)EVisionProps.VP_ARCOBJECT, "ArcObject", "ArcStep", 0, 0, EPropRelation.None, m_arcStep, "", 0, true, EPropValueStyle.DropDown);
			this.AddCommonProperty(props, EVisionProps.VP_CAPTION);
			this.AddCenterPointProps(props);
			props.Create((int)EVisionProps.VP_DEFECTLEVELTHRESHNEG, "DefectLevelThreshNeg", 0, 0, m_defectLevelThreshNeg, "pixels", DEFAULT_DEFECTLEVELTHRESHNEG, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, "");
			props.Create((int)EVisionProps.VP_DEFECTLEVELTHRESHPOS, "DefectLevelThreshPos", 0, 0, m_defectLevelThreshPos, "pixels", DEFAULT_DEFECTLEVELTHRESHPOS, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, "");
			this.AddCommonProperty(props, EVisionProps.VP_EDGE_THRESHOLD);
			this.AddCommonProperty(props, EVisionProps.VP_ENABLED);
			this.AddCommonProperty(props, EVisionProps.VP_FAILCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_FRAME);
			this.AddCommonProperty(props, EVisionProps.VP_FRAMERESULT);
			this.AddCommonProperty(props, EVisionProps.VP_GRAPHICS);
			this.AddCommonProperty(props, EVisionProps.VP_LABELBACKCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_NAME);
			this.AddCommonProperty(props, EVisionProps.VP_PASSCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_PASSTYPE);
			this.AddCommonProperty(props, EVisionProps.VP_POLARITY);
			this.AddCommonProperty(props, EVisionProps.VP_SAMPLINGPITCH);
			this.AddCommonProperty(props, EVisionProps.VP_SEARCHWIDTH);
			this.AddArcWinProps(props);
		}

		public override void GetGUIResults(CMyProperties results)
		{
			results.RemoveAll();
			results.Create((int)EVisionProps.VP_DEFECTLEVEL, "DefectLevel", 0, 0, "pixels");
			this.AddCommonResult(results, EVisionProps.VP_FOUND);
			this.AddCommonResult(results, EVisionProps.VP_LENGTH);
			this.AddCommonResult(results, EVisionProps.VP_PASSED);
			this.AddCommonResult(results, EVisionProps.VP_PIXELLENGTH);
			this.AddCommonResult(results, EVisionProps.VP_TIME);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Load(CWBCommon wb)
		{
			string prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);

			base.Load(wb);
			m_accept = wb.EnvGetValue(prefix + "Accept", EDGE_DEFAULT_ACCEPT);
			m_arcStep = wb.EnvGetValue(prefix + "ArcStep", 0);
			this.LoadArcWin(wb, prefix);
			m_changed = false;
			return true;
		}

		/// <summary>
		/// Inspects the circle of the arc step, or of the (placed) window.
		/// </summary>
		protected override int Search(CVisWindow win, int firstResult, int maxResults)
		{
			CArcFinder arcObj;
			double cx = win.CenterX, cy = win.CenterY, r = win.Radius;
			double half = Math.Max((win.RadiusOuter - win.RadiusInner) / 2.0, 5);
			double a1, a2, a, pitch, angleInc, dist, maxPos = 0, maxNeg = 0;
			int numLines, ret, k;
			_EIL_ARC_FITING_PROPERTY prop = new _EIL_ARC_FITING_PROPERTY();
			_EIL_ARC_RESULT_HEADER header = new _EIL_ARC_RESULT_HEADER();
			_EIL_EDGE_RESULT_ITEM[] items;

			if (m_mivolixImageBuffer == null)
			{
				return 7529;
			}
			if (m_arcStep > 0)
			{
				arcObj = Sequence[m_arcStep] as CArcFinder;
				if (arcObj == null || !arcObj.get_Found(1))
				{
					return 0;
				}
				cx = arcObj.get_PixelX(1);
				cy = arcObj.get_PixelY(1);
				r = arcObj[1];
			}
			if (r <= half)
			{
				return 0;
			}
			a1 = win.AngleStart + m_inspectStartOffset * Module1.dq / r;
			a2 = win.AngleEnd - m_inspectEndOffset * Module1.dq / r;
			if (a2 - a1 <= 0)
			{
				return 0;
			}
			pitch = (m_samplingPitch > 0) ? m_samplingPitch : 2;
			angleInc = pitch / r * Module1.dq;
			numLines = Math.Min((int)((a2 - a1) / angleInc) + 1, 1000);
			items = new _EIL_EDGE_RESULT_ITEM[numLines];
			prop.edge = this.GetEdgeProperty(1);
			prop.numlines = numLines;
			prop.minedges = 3;
			a = a1 * Module1.dp;
			fixed (_EIL_EDGE_RESULT_ITEM* pItems = items)
			{
				ret = Module1.EilArcSearch(Module1.ImageGetEil(m_mivolixImageBuffer),
					(int)Math.Round(cx + (r - half) * Math.Cos(a)), (int)Math.Round(cy - (r - half) * Math.Sin(a)),
					(int)Math.Round(cx + (r + half) * Math.Cos(a)), (int)Math.Round(cy - (r + half) * Math.Sin(a)),
					cx, cy, angleInc, &prop, &header, pItems);
			}
			if (ret != 0)
			{
				return MivolixProcessor.CheckMivolixError(ret);
			}
			for (k = 0; k < numLines; k++)
			{
				if (items[k].found != 0)
				{
					dist = Math.Sqrt((items[k].x - cx) * (items[k].x - cx) + (items[k].y - cy) * (items[k].y - cy)) - r;
					maxPos = Math.Max(maxPos, dist);
					maxNeg = Math.Max(maxNeg, -dist);
					m_areas[firstResult] += Math.Abs(dist) * pitch;
				}
			}
			m_results[firstResult].PixelX = cx;
			m_results[firstResult].PixelY = cy;
			m_results[firstResult].PixelLength = (a2 - a1) * Module1.dp * r;
			m_results[firstResult].DefectLevel = Math.Max(maxPos, maxNeg);
			m_results[firstResult].Found = maxPos > m_defectLevelThreshPos || maxNeg > m_defectLevelThreshNeg;
			return 0;
		}
	}
}

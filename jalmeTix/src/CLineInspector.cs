using System;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGLineInspector object: it inspects an edge along a line, the result line of its
	/// LineStep, or else the line from its start point to its end point. Search lines cross the
	/// line every SamplingPitch pixels (2 when 0), between InspectStartOffset and
	/// InspectEndOffset from its ends, reaching half the window height to either side; the edge
	/// on each is compared with the line. DefectLevel is the largest distance (pixels); a defect
	/// is found when an edge lies farther than DefectLevelThreshPos on the positive (left) side or
	/// DefectLevelThreshNeg on the other.
	/// </summary>
	public unsafe class CLineInspector : CSearchObject
	{
		/// <summary>
		/// the area (pixels) between the edge and the inspected line, per result
		/// </summary>
		private double[] m_areas;

		private int m_lineStep;

		// ---------
		// PUBLIC
		// ---------

		public CLineInspector()
		{
			m_objectType = EObjectTypes.V_LINEINSPECTOR;
			m_accept = EDGE_DEFAULT_ACCEPT;
			m_edgeThreshold = EDGE_DEFAULT_EDGETHRESHOLD;
			m_passType = EPassTypes.AllNotFound;
			m_searchWin.WindowType = EWindowType.LineInspector;
			m_lineStep = 0;
		}

		/// <summary>
		/// the line finder (or line) step whose line is inspected, 0 for the start and end points
		/// </summary>
		public int LineStep
		{
			get
			{
				return m_lineStep;
			}
			set
			{
				this.SetProperty(EVisionProps.VP_LINEOBJECT, ref m_lineStep, value, 0, 999);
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
			this.AddCommonProperty(props, EVisionProps.VP_CAPTION);
			props.Create((int)EVisionProps.VP_DEFECTLEVELTHRESHNEG, "DefectLevelThreshNeg", 0, 0, m_defectLevelThreshNeg, "pixels", DEFAULT_DEFECTLEVELTHRESHNEG, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, "");
			props.Create((int)EVisionProps.VP_DEFECTLEVELTHRESHPOS, "DefectLevelThreshPos", 0, 0, m_defectLevelThreshPos, "pixels", DEFAULT_DEFECTLEVELTHRESHPOS, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, "");
			this.AddCommonProperty(props, EVisionProps.VP_EDGE_THRESHOLD);
			this.AddCommonProperty(props, EVisionProps.VP_ENABLED);
			this.AddEndPointProps(props);
			this.AddCommonProperty(props, EVisionProps.VP_FAILCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_GRAPHICS);
			this.AddCommonProperty(props, EVisionProps.VP_LABELBACKCOLOR);
			props.Create((int)EVisionProps.VP_LINEOBJECT, "LineObject", "LineStep", 0, 0, EPropRelation.None, m_lineStep, "", 0, true, EPropValueStyle.DropDown);
			this.AddCommonProperty(props, EVisionProps.VP_NAME);
			this.AddCommonProperty(props, EVisionProps.VP_PASSCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_PASSTYPE);
			this.AddCommonProperty(props, EVisionProps.VP_POLARITY);
			this.AddCommonProperty(props, EVisionProps.VP_SAMPLINGPITCH);
			this.AddCommonProperty(props, EVisionProps.VP_SEARCHWIDTH);
			this.AddStartPointProps(props);
			this.AddX1Y1X2Y2Props(props, mode);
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
			m_lineStep = wb.EnvGetValue(prefix + "LineStep", 0);
			m_changed = false;
			return true;
		}

		public override int Run()
		{
			CVisionObject lineObj;
			bool startFound = false, endFound = false;
			double x1 = m_x1, y1 = m_y1, x2 = m_x2, y2 = m_y2;
			double length, ux, uy, nx, ny, pitch, half, sx, sy, start, end, dist, maxPos = 0, maxNeg = 0;
			int numLines, ret = 0, k;
			_EIL_LINE_FITING_PROPERTY prop = new _EIL_LINE_FITING_PROPERTY();
			_EIL_LINE_RESULT_HEADER header = new _EIL_LINE_RESULT_HEADER();
			_EIL_EDGE_RESULT_ITEM[] items;

			Mode = EMode.Run;
			m_timer.Reset();
			m_timer.Start();
			this.CopyRunSettings();
			this.AllocResults(1);
			if (m_lineStep > 0)
			{
				lineObj = Sequence[m_lineStep];
				startFound = endFound = lineObj.get_Found(1);
				if (startFound)
				{
					x1 = lineObj.get_PixelX1(1);
					y1 = lineObj.get_PixelY1(1);
					x2 = lineObj.get_PixelX2(1);
					y2 = lineObj.get_PixelY2(1);
				}
			}
			else
			{
				this.ProcessLineStart(m_startPntObjResult, ref startFound, ref x1, ref y1);
				this.ProcessLineEnd(m_endPntObjResult, ref endFound, ref x2, ref y2);
			}
			length = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
			start = m_inspectStartOffset;
			end = length - m_inspectEndOffset;
			if (m_mivolixImageBuffer == null)
			{
				ret = 7529;
			}
			else if (startFound && endFound && end - start >= 2)
			{
				ux = (x2 - x1) / length;
				uy = (y2 - y1) / length;
				// the left normal on screen
				nx = uy;
				ny = -ux;
				pitch = (m_samplingPitch > 0) ? m_samplingPitch : 2;
				numLines = Math.Min((int)((end - start) / pitch) + 1, 1000);
				half = Math.Max(m_searchWin.Height / 2.0, 5);
				items = new _EIL_EDGE_RESULT_ITEM[numLines];
				prop.edge = this.GetEdgeProperty(1);
				prop.numlines = numLines;
				prop.minedges = 2;
				sx = x1 + ux * start;
				sy = y1 + uy * start;
				fixed (_EIL_EDGE_RESULT_ITEM* pItems = items)
				{
					ret = Module1.EilLineSearch(Module1.ImageGetEil(m_mivolixImageBuffer),
						(int)Math.Round(sx + nx * half), (int)Math.Round(sy + ny * half), (int)Math.Round(sx - nx * half), (int)Math.Round(sy - ny * half),
						ux * pitch, uy * pitch, &prop, &header, pItems);
				}
				for (k = 0; k < numLines && ret == 0; k++)
				{
					if (items[k].found != 0)
					{
						dist = (items[k].x - x1) * nx + (items[k].y - y1) * ny;
						maxPos = Math.Max(maxPos, dist);
						maxNeg = Math.Max(maxNeg, -dist);
						m_areas[0] += Math.Abs(dist) * pitch;
					}
				}
				m_results[0].PixelLength = end - start;
				m_results[0].DefectLevel = Math.Max(maxPos, maxNeg);
				m_results[0].Found = maxPos > m_defectLevelThreshPos || maxNeg > m_defectLevelThreshNeg;
				this.SetLineResult(0, x1, y1, x2, y2);
				m_results[0].PixelLength = end - start;
				ret = MivolixProcessor.CheckMivolixError(ret);
			}
			m_numOfResults = 1;
			m_numberFound = m_results[0].Found ? 1 : 0;
			m_timer.Stop();
			m_time = (int)m_timer.ElapsedMilliseconds;
			m_hasResults = true;
			this.UpdateResults();
			return ret;
		}
	}
}

/*
 * Builds line results for a vision sequence step. Run takes each line's start and end either from
 * fixed coordinates or from other steps' results. When a start or end step is set to all results,
 * Run makes one line per result of that step, and DrawResult draws the found lines. GetGUIProps
 * and GetGUIResults rebuild the property list and the result list shown for this step. Run fills
 * m_results and both counts before it calls UpdateResults, so drawing and the result lists see the
 * data from that run.
 */
using System;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGLine object: a line from its start point to its end point, each a fixed screen
	/// point (X1,Y1 and X2,Y2, which may follow a frame) or the result of another step. When the
	/// start or end step's result is 0 ("all"), there is one line per result of that step.
	/// </summary>
	public class CVLine : CSearchObject
	{
		// ---------
		// PUBLIC
		// ---------

		public CVLine()
		{
			// Marks the step as a line object that may return several results, each with pixel
			// coordinates, and gives its search window the line shape used to edit the two end
			// points.
			m_objectType = EObjectTypes.V_LINE;
			m_canMultiSearch = true;
			m_hasPixelXYUResult = true;
			m_searchWin.WindowType = EWindowType.Line;
		}

		/// <summary>
		/// A found line.
		/// </summary>
		protected override void DrawResult(int result)
		{
			// result is a 0-based index into m_results; the line runs from (PixelX1,PixelY1) to
			// (PixelX2,PixelY2) as stored by SetLineResult in Run.
			Sequence.GDI.DrawLine(m_results[result].PixelX1, m_results[result].PixelY1, m_results[result].PixelX2, m_results[result].PixelY2);
		}

		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			// The list is cleared first, so each call rebuilds it from the current values; Data
			// links it to this step's property data.
			props.RemoveAll();
			props.Data = this.m_propData;
			props.SupportedVersions = this.Sequence.CameraSupportedVersions;

			this.AddCommonProperty(props, EVisionProps.VP_ABORTSEQONFAIL);
			this.AddCommonProperty(props, EVisionProps.VP_CAPTION);
			this.AddCommonProperty(props, EVisionProps.VP_CURRESULT);
			this.AddCommonProperty(props, EVisionProps.VP_ENABLED);
			this.AddEndPointProps(props);
			this.AddCommonProperty(props, EVisionProps.VP_FAILCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_FRAME);
			this.AddCommonProperty(props, EVisionProps.VP_FRAMERESULT);
			this.AddCommonProperty(props, EVisionProps.VP_GRAPHICS);
			this.AddCommonProperty(props, EVisionProps.VP_LABELBACKCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_NAME);
			this.AddCommonProperty(props, EVisionProps.VP_PASSCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_PASSTYPE);
			this.AddCommonProperty(props, EVisionProps.VP_SHOWEXTS);
			this.AddStartPointProps(props);
			this.AddX1Y1X2Y2Props(props, mode);
		}

		public override void GetGUIResults(CMyProperties results)
		{
			// Cleared first, like the property list, so only the values below are listed.
			results.RemoveAll();
			this.AddCommonResult(results, EVisionProps.VP_ANGLE);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAX1);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAY1);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAX2);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAY2);
			this.AddCommonResult(results, EVisionProps.VP_FOUND);
			this.AddCommonResult(results, EVisionProps.VP_LENGTH);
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
		}

		/// <summary>
		/// Builds the line of each result from the start and end points.
		/// </summary>
		public override int Run()
		{
			int i, count;
			bool startFound = false, endFound = false;
			double x1, y1, x2, y2;

			Mode = EMode.Run;
			this.CopyRunSettings();
			m_runStartStep = m_startStep;
			m_runEndStep = m_endStep;
			m_runStartPntObjResult = m_startPntObjResult;
			m_runEndPntObjResult = m_endPntObjResult;
			count = 1;
			// The start step decides the count when it is set to all results (result 0), and the
			// end step decides only otherwise. For example, start step 3 with result 0 and four
			// results gives count 4, even if the end step is also set to all.
			if (m_startStep > 0 && m_startPntObjResult == 0)
			{
				count = Sequence[m_startStep].NumOfResults;
			}
			else if (m_endStep > 0 && m_endPntObjResult == 0)
			{
				count = Sequence[m_endStep].NumOfResults;
			}
			// Math.Max keeps at least one result, so a referenced step with no results still
			// yields one result that is not found.
			this.AllocResults(Math.Max(count, 1));
			m_numberFound = 0;
			for (i = 0; i < m_results.Length; i++)
			{
				// Each pass starts from the fixed points; ProcessLineStart and ProcessLineEnd may
				// replace them with the referenced step's point.
				x1 = m_x1;
				y1 = m_y1;
				x2 = m_x2;
				y2 = m_y2;
				// A step set to all supplies its (i+1)th result, because step results are 1-based
				// while m_results is 0-based; a fixed result number is used on every pass.
				this.ProcessLineStart((m_startPntObjResult == 0) ? i + 1 : m_startPntObjResult, ref startFound, ref x1, ref y1);
				this.ProcessLineEnd((m_endPntObjResult == 0) ? i + 1 : m_endPntObjResult, ref endFound, ref x2, ref y2);
				if (startFound && endFound)
				{
					m_results[i].Found = true;
					this.SetLineResult(i, x1, y1, x2, y2);
					m_numberFound++;
				}
			}
			// m_numOfResults counts every allocated result, found or not, while m_numberFound
			// counts only those with both ends found.
			m_numOfResults = m_results.Length;
			m_hasResults = true;
			this.UpdateResults();
			return 0;
		}
	}
}

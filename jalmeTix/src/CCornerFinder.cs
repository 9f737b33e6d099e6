using System;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGCornerFinder object: it finds the corner where the left and the top side of
	/// its (rotated) search window meet an edge: both sides are found as by a box finder
	/// (SearchLength1 into the window from the left, SearchLength2 from the top) and crossed. The
	/// result's angle is that of the top side.
	/// </summary>
	public unsafe class CCornerFinder : CBoxFinder
	{
		// ---------
		// PUBLIC
		// ---------

		public CCornerFinder()
		{
			m_objectType = EObjectTypes.V_CORNERFINDER;
		}

		/// <summary>
		/// The two sides of a found corner.
		/// </summary>
		protected override void DrawResult(int result)
		{
			Sequence.GDI.DrawLine(m_results[result].PixelX1, m_results[result].PixelY1, m_results[result].PixelX, m_results[result].PixelY);
			Sequence.GDI.DrawLine(m_results[result].PixelX, m_results[result].PixelY, m_results[result].PixelX2, m_results[result].PixelY2);
		}

		public override void GetGUIResults(CMyProperties results)
		{
			results.RemoveAll();
			this.AddCommonResult(results, EVisionProps.VP_ANGLE);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAX);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAY);
			results.Create((int)EVisionProps.VP_FITERROR, "FitError", 0, 0, "pixels");
			this.AddCommonResult(results, EVisionProps.VP_FOUND);
			results.Create((int)EVisionProps.VP_MAXERROR, "MaxError", 0, 0, "pixels");
			this.AddCommonResult(results, EVisionProps.VP_PASSED);
			this.AddCommonResult(results, EVisionProps.VP_PIXELX);
			this.AddCommonResult(results, EVisionProps.VP_PIXELY);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTX);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTY);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTU);
			this.AddCommonResult(results, EVisionProps.VP_TIME);
		}

		// ---------
		// PROTECTED
		// ---------

		/// <summary>
		/// PixelX1,Y1 and PixelX2,Y2 keep the far ends of the left and the top side for drawing.
		/// </summary>
		protected override int Search(CVisWindow win, int firstResult, int maxResults)
		{
			double[] left = new double[6], top = new double[6];
			SLineFinderEdgeResults[] leftEdges, topEdges;
			double x = 0, y = 0;
			int n = firstResult;
			bool found;

			if (m_mivolixImageBuffer == null)
			{
				return 7529;
			}
			found = this.FitSide(win, 1, m_searchLength1, left, out leftEdges);
			found = this.FitSide(win, 2, m_searchLength2, top, out topEdges) && found;
			m_edgeResults[n] = new SLineFinderEdgeResults[leftEdges.Length + topEdges.Length];
			leftEdges.CopyTo(m_edgeResults[n], 0);
			topEdges.CopyTo(m_edgeResults[n], leftEdges.Length);
			if (!found || !Intersect(left, top, ref x, ref y))
			{
				return 0;
			}
			m_results[n].Found = true;
			m_results[n].PixelX = x;
			m_results[n].PixelY = y;
			// the ends of the sides away from the corner
			m_results[n].PixelX1 = (Math.Abs(left[0] - x) + Math.Abs(left[1] - y) > Math.Abs(left[2] - x) + Math.Abs(left[3] - y)) ? left[0] : left[2];
			m_results[n].PixelY1 = (m_results[n].PixelX1 == left[0]) ? left[1] : left[3];
			m_results[n].PixelX2 = (Math.Abs(top[0] - x) + Math.Abs(top[1] - y) > Math.Abs(top[2] - x) + Math.Abs(top[3] - y)) ? top[0] : top[2];
			m_results[n].PixelY2 = (m_results[n].PixelX2 == top[0]) ? top[1] : top[3];
			m_results[n].Angle = Math.Atan2(top[1] - top[3], top[2] - top[0]) * Module1.dq;
			m_results[n].FitError = Math.Max(left[4], top[4]);
			m_results[n].MaxError = Math.Max(left[5], top[5]);
			return 0;
		}
	}
}

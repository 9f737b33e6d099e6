using System;
using System.Drawing;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGBoxFinder object: it finds the four sides of a box in its (rotated) search
	/// window, each with a line search of NumberOfEdges lines reaching SearchLength1..4 into the
	/// window from the left, top, right and bottom side (from outside in, or inside out as
	/// Direction says). Its result is the box's centre, its four corners (1 top left, 2 top right,
	/// 3 bottom right, 4 bottom left) and the angle of its top side.
	/// </summary>
	public unsafe class CBoxFinder : CLineFinder
	{
		// ---------
		// PUBLIC
		// ---------

		public CBoxFinder()
		{
			m_objectType = EObjectTypes.V_BOXFINDER;
			m_direction = EDirection.OutsideIn;
			m_numberOfEdges = 5;
		}

		/// <summary>
		/// The sides of a found box.
		/// </summary>
		protected override void DrawResult(int result)
		{
			Sequence.GDI.DrawLine(m_results[result].PixelX1, m_results[result].PixelY1, m_results[result].PixelX2, m_results[result].PixelY2);
			Sequence.GDI.DrawLine(m_results[result].PixelX2, m_results[result].PixelY2, m_results[result].PixelX3, m_results[result].PixelY3);
			Sequence.GDI.DrawLine(m_results[result].PixelX3, m_results[result].PixelY3, m_results[result].PixelX4, m_results[result].PixelY4);
			Sequence.GDI.DrawLine(m_results[result].PixelX4, m_results[result].PixelY4, m_results[result].PixelX1, m_results[result].PixelY1);
		}

		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			base.GetGUIProps(props, mode);
			this.AddCommonProperty(props, EVisionProps.VP_DIRECTION);
			this.AddSearchLengthProps(props);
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
			this.AddCommonResult(results, EVisionProps.VP_PIXELX1);
			this.AddCommonResult(results, EVisionProps.VP_PIXELY1);
			this.AddCommonResult(results, EVisionProps.VP_PIXELX2);
			this.AddCommonResult(results, EVisionProps.VP_PIXELY2);
			this.AddCommonResult(results, EVisionProps.VP_PIXELX3);
			this.AddCommonResult(results, EVisionProps.VP_PIXELY3);
			this.AddCommonResult(results, EVisionProps.VP_PIXELX4);
			this.AddCommonResult(results, EVisionProps.VP_PIXELY4);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTX);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTY);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTU);
			this.AddCommonResult(results, EVisionProps.VP_TIME);
		}

		// ---------
		// PROTECTED
		// ---------

		/// <summary>
		/// Fits the line of one side of win: side 1 left, 2 top, 3 right, 4 bottom. The search lines
		/// reach length pixels into the window and are spread along the side, a tenth of it kept
		/// free at both ends.
		/// </summary>
		protected bool FitSide(CVisWindow win, int side, int length, double[] line, out SLineFinderEdgeResults[] edges)
		{
			Point tl = win[CVisWindow.PointIndexNorthWest];
			Point tr = win[CVisWindow.PointIndexNorthEast];
			Point bl = win[CVisWindow.PointIndexSouthWest];
			double w = Math.Sqrt(Math.Pow(tr.X - tl.X, 2) + Math.Pow(tr.Y - tl.Y, 2));
			double h = Math.Sqrt(Math.Pow(bl.X - tl.X, 2) + Math.Pow(bl.Y - tl.Y, 2));
			double ux = (tr.X - tl.X) / w, uy = (tr.Y - tl.Y) / w;
			double vx = (bl.X - tl.X) / h, vy = (bl.Y - tl.Y) / h;
			double sx, sy, dx, dy, ax, ay, span, margin, t;
			int numLines = Math.Max(m_numberOfEdges, 2);

			switch (side)
			{
				case 1:
					sx = tl.X; sy = tl.Y; dx = ux; dy = uy; ax = vx; ay = vy; span = h;
					break;
				case 2:
					sx = tl.X; sy = tl.Y; dx = vx; dy = vy; ax = ux; ay = uy; span = w;
					break;
				case 3:
					sx = tr.X; sy = tr.Y; dx = -ux; dy = -uy; ax = vx; ay = vy; span = h;
					break;
				default:
					sx = bl.X; sy = bl.Y; dx = -vx; dy = -vy; ax = ux; ay = uy; span = w;
					break;
			}
			margin = span / 10.0;
			sx += ax * margin;
			sy += ay * margin;
			t = (span - 2 * margin) / (numLines - 1);
			if (m_direction == EDirection.InsideOut)
			{
				return this.FitLine(sx + dx * length, sy + dy * length, sx, sy, ax * t, ay * t, numLines, line, out edges);
			}
			return this.FitLine(sx, sy, sx + dx * length, sy + dy * length, ax * t, ay * t, numLines, line, out edges);
		}

		/// <summary>
		/// The crossing of two fitted lines (x1,y1,x2,y2 each); false for parallel lines.
		/// </summary>
		protected static bool Intersect(double[] a, double[] b, ref double x, ref double y)
		{
			double dax = a[2] - a[0], day = a[3] - a[1], dbx = b[2] - b[0], dby = b[3] - b[1];
			double den = dax * dby - day * dbx;
			double t;

			if (Math.Abs(den) < 1e-12)
			{
				return false;
			}
			t = ((b[0] - a[0]) * dby - (b[1] - a[1]) * dbx) / den;
			x = a[0] + t * dax;
			y = a[1] + t * day;
			return true;
		}

		protected override int Search(CVisWindow win, int firstResult, int maxResults)
		{
			double[][] lines = new double[4][];
			SLineFinderEdgeResults[][] edges = new SLineFinderEdgeResults[4][];
			double[] x = new double[4], y = new double[4];
			int[] lengths = new int[] { m_searchLength1, m_searchLength2, m_searchLength3, m_searchLength4 };
			bool found = true;
			int side, n = firstResult;

			if (m_mivolixImageBuffer == null)
			{
				return 7529;
			}
			for (side = 0; side < 4; side++)
			{
				lines[side] = new double[6];
				found = this.FitSide(win, side + 1, lengths[side], lines[side], out edges[side]) && found;
			}
			m_edgeResults[n] = new SLineFinderEdgeResults[edges[0].Length * 4];
			for (side = 0; side < 4; side++)
			{
				edges[side].CopyTo(m_edgeResults[n], side * edges[0].Length);
			}
			// corners: top-left, top-right, bottom-right, bottom-left
			found = found && Intersect(lines[0], lines[1], ref x[0], ref y[0]) && Intersect(lines[1], lines[2], ref x[1], ref y[1]) &&
				Intersect(lines[2], lines[3], ref x[2], ref y[2]) && Intersect(lines[3], lines[0], ref x[3], ref y[3]);
			if (!found)
			{
				return 0;
			}
			m_results[n].Found = true;
			m_results[n].PixelX1 = x[0];
			m_results[n].PixelY1 = y[0];
			m_results[n].PixelX2 = x[1];
			m_results[n].PixelY2 = y[1];
			m_results[n].PixelX3 = x[2];
			m_results[n].PixelY3 = y[2];
			m_results[n].PixelX4 = x[3];
			m_results[n].PixelY4 = y[3];
			m_results[n].PixelX = (x[0] + x[1] + x[2] + x[3]) / 4.0;
			m_results[n].PixelY = (y[0] + y[1] + y[2] + y[3]) / 4.0;
			m_results[n].Angle = Math.Atan2(y[0] - y[1], x[1] - x[0]) * Module1.dq;
			m_results[n].FitError = Math.Max(Math.Max(lines[0][4], lines[1][4]), Math.Max(lines[2][4], lines[3][4]));
			m_results[n].MaxError = Math.Max(Math.Max(lines[0][5], lines[1][5]), Math.Max(lines[2][5], lines[3][5]));
			return 0;
		}
	}
}

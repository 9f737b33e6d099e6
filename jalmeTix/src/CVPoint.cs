/*
 * Computes a single point result for a vision sequence step, chosen by m_pointType. The point is a
 * fixed screen point that can move with a center point step or a frame, the midpoint of a line
 * step, or the crossing of two line steps. Run places the point, stores its pixel position and
 * angle in m_results[0], and reads the colour under it with ColorAt. m_colorValues runs parallel
 * to m_results: AllocResults resizes both, SwapResults swaps both, and FormatExtraResult and
 * ParseExtraResult carry the colour as an extra field of each result line. Load restores the line
 * steps and the point type from the stored settings.
 */
using System;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGPoint object: a fixed screen point (X,Y, which may follow a center point step
	/// or a frame), the midpoint of a line step, or the intersection of two line steps. Its result
	/// also holds the colour of the image at the point.
	/// </summary>
	public unsafe class CVPoint : CSearchObject
	{
		public enum EPointType
		{
			Screen = 1,
			Midpoint = 2,
			Intersection = 3,
		}

		private EPointType m_pointType;
		/// <summary>
		/// Step numbers of the line steps used by Midpoint (the first only) and Intersection
		/// (both); 0 means none is set, and Run then reports the point as not found.
		/// </summary>
		private int m_lineStep1;
		private int m_lineStep2;
		/// <summary>
		/// One colour per result, indexed from 0; AllocResults replaces the array whenever results
		/// are reallocated.
		/// </summary>
		private int[] m_colorValues;

		// ---------
		// PUBLIC
		// ---------

		public CVPoint()
		{
			m_objectType = EObjectTypes.V_POINT;
			m_hasPixelXYUResult = true;
			m_pointType = EPointType.Screen;
			m_lineStep1 = 0;
			m_lineStep2 = 0;
			// Starts with one slot, so the indexer and FormatExtraResult have an entry before the
			// first run.
			m_colorValues = new int[1];
		}

		/// <summary>
		/// the colour of the image at the point of a result, 0x00RRGGBB (the default indexed
		/// property)
		/// </summary>
		public new int this[int result]
		{
			get
			{
				// result is 1-based here, so result 1 reads m_colorValues[0]; CheckResult is given
				// the number before the array is read.
				this.CheckResult(result, true, false);
				return m_colorValues[result - 1];
			}
		}

		public int LineStep1
		{
			get
			{
				return m_lineStep1;
			}
			set
			{
				// SetProperty receives the allowed range 0 to 999 for the step number.
				this.SetProperty(EVisionProps.VP_LINEOBJ1, ref m_lineStep1, value, 0, 999);
			}
		}

		public int LineStep2
		{
			get
			{
				return m_lineStep2;
			}
			set
			{
				this.SetProperty(EVisionProps.VP_LINEOBJ2, ref m_lineStep2, value, 0, 999);
			}
		}

		public EPointType PointType
		{
			get
			{
				return m_pointType;
			}
			set
			{
				int ret = 0;

				// Outside server mode, and unless only data is being set, the value is first sent
				// through VSet. The field changes only if that returns 0; otherwise the old type
				// stays and the error code is raised.
				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					ret = VSet(EVisionProps.VP_POINTTYPE, (int)value);
				}
				if (ret == 0)
				{
					m_pointType = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(ret);
				}
			}
		}

		/// <summary>
		/// the screen point
		/// </summary>
		public double X
		{
			get
			{
				// X and Y read and write the inherited m_x1 and m_y1, which Run uses as the fixed
				// point.
				return m_x1;
			}
			set
			{
				this.SetProperty(EVisionProps.VP_X, ref m_x1, value, XY12MIN, XY12MAX);
			}
		}

		public double Y
		{
			get
			{
				return m_y1;
			}
			set
			{
				this.SetProperty(EVisionProps.VP_Y, ref m_y1, value, XY12MIN, XY12MAX);
			}
		}

		public override void AllocResults(int count)
		{
			base.AllocResults(count);
			// Rebuilt with the same count, so colour indices keep matching result indices; earlier
			// colours are discarded and new slots read 0.
			m_colorValues = new int[count];
		}

		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			props.RemoveAll();
			props.Data = this.m_propData;
			props.SupportedVersions = this.Sequence.CameraSupportedVersions;

			this.AddCommonProperty(props, EVisionProps.VP_ABORTSEQONFAIL);
			this.AddCommonProperty(props, EVisionProps.VP_CAPTION);
			this.AddCenterPointProps(props);
			this.AddCommonProperty(props, EVisionProps.VP_ENABLED);
			this.AddCommonProperty(props, EVisionProps.VP_FAILCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_FRAME);
			this.AddCommonProperty(props, EVisionProps.VP_FRAMERESULT);
			this.AddCommonProperty(props, EVisionProps.VP_GRAPHICS);
			this.AddCommonProperty(props, EVisionProps.VP_LABELBACKCOLOR);
			// The line step choices are offered as drop-downs holding the current step numbers.
			props.Create((int)EVisionProps.VP_LINEOBJ1, "LineObject1", "LineStep1", 0, 0, EPropRelation.None, m_lineStep1, "", 0, true, EPropValueStyle.DropDown);
			props.Create((int)EVisionProps.VP_LINEOBJ2, "LineObject2", "LineStep2", 0, 0, EPropRelation.None, m_lineStep2, "", 0, true, EPropValueStyle.DropDown);
			this.AddCommonProperty(props, EVisionProps.VP_NAME);
			this.AddCommonProperty(props, EVisionProps.VP_PASSCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_PASSTYPE);
			props.Create((int)EVisionProps.VP_POINTTYPE, "PointType", 0, 0, m_pointType, "", EPointType.Screen, true, EPropValueStyle.DropDown);
			props.Create((int)EVisionProps.VP_X, "X", 0, 0, m_x1, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 7, "");
			props.Create((int)EVisionProps.VP_Y, "Y", 0, 0, m_y1, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 7, "");
		}

		public override void GetGUIResults(CMyProperties results)
		{
			results.RemoveAll();
			this.AddCommonResult(results, EVisionProps.VP_ANGLE);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAX);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAY);
			results.Create((int)EVisionProps.VP_COLORVALUE, "ColorValue", 0, 0, "");
			this.AddCommonResult(results, EVisionProps.VP_FOUND);
			this.AddCommonResult(results, EVisionProps.VP_PASSED);
			this.AddCommonResult(results, EVisionProps.VP_PIXELX);
			this.AddCommonResult(results, EVisionProps.VP_PIXELY);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTX);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTY);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTU);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Load(CWBCommon wb)
		{
			// Settings are keyed by sequence and step number, for example
			// "Sequence1/Step4/LineStep1"; missing keys fall back to 0, 0 and Screen.
			string prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);

			base.Load(wb);
			m_lineStep1 = wb.EnvGetValue(prefix + "LineStep1", 0);
			m_lineStep2 = wb.EnvGetValue(prefix + "LineStep2", 0);
			m_pointType = (EPointType)wb.EnvGetValue(prefix + "PointType", (int)EPointType.Screen);
			// Cleared after loading, so the restored values do not mark the step as edited.
			m_changed = false;
			return true;
		}

		/// <summary>
		/// Works out the point and reads the colour under it.
		/// </summary>
		public override int Run()
		{
			CVisionObject line1, line2;
			double x = m_x1, y = m_y1, angle = 0;
			bool found = true;
			CVisWindow win;

			Mode = EMode.Run;
			this.CopyRunSettings();
			// There is exactly one result per run, and AllocResults resets its colour slot to 0.
			this.AllocResults(1);
			switch (m_pointType)
			{
				case EPointType.Midpoint:
					line1 = (m_lineStep1 > 0) ? Sequence[m_lineStep1] : null;
					// Midpoint needs a set line step whose first result was found. For example,
					// ends (10,20) and (30,40) give (20,30), and the point takes the line's angle.
					found = line1 != null && line1.get_Found(1);
					if (found)
					{
						x = (line1.get_PixelX1(1) + line1.get_PixelX2(1)) / 2.0;
						y = (line1.get_PixelY1(1) + line1.get_PixelY2(1)) / 2.0;
						angle = line1.get_Angle(1);
					}
					break;
				case EPointType.Intersection:
					line1 = (m_lineStep1 > 0) ? Sequence[m_lineStep1] : null;
					line2 = (m_lineStep2 > 0) ? Sequence[m_lineStep2] : null;
					// The checks short-circuit, so Intersect runs only when both line steps exist
					// and their first results were found; it fails for parallel lines.
					found = line1 != null && line2 != null && line1.get_Found(1) && line2.get_Found(1) &&
						Intersect(line1.get_PixelX1(1), line1.get_PixelY1(1), line1.get_PixelX2(1), line1.get_PixelY2(1),
							line2.get_PixelX1(1), line2.get_PixelY1(1), line2.get_PixelX2(1), line2.get_PixelY2(1), ref x, ref y);
					if (found)
					{
						angle = line1.get_Angle(1);
					}
					break;
				default:
					// a screen point moves with a center point step or a frame
					win = new CVisWindow((int)Math.Round(m_x1), (int)Math.Round(m_y1), 1, 1);
					found = this.PlaceSearchWin((m_runCenterStep > 0) ? m_runCenterPntObjResult : m_runFrameResult, win);
					// The window's center is used only when a center or frame step is set;
					// otherwise the unrounded X,Y stay as the result.
					if (found && (m_runCenterStep > 0 || m_runFrameStep > 0))
					{
						x = win.CenterX;
						y = win.CenterY;
					}
					break;
			}
			m_results[0].Found = found;
			// When the point is not found, the pixel values and angle are not written and the
			// colour stays 0.
			if (found)
			{
				m_results[0].PixelX = x;
				m_results[0].PixelY = y;
				m_results[0].Angle = angle;
				m_colorValues[0] = this.ColorAt(x, y);
			}
			m_numOfResults = 1;
			m_numberFound = found ? 1 : 0;
			m_hasResults = true;
			this.UpdateResults();
			return 0;
		}

		public override void SwapResults(int index1, int index2)
		{
			int color;

			base.SwapResults(index1, index2);
			// The colours are swapped too, so each colour stays with its moved result.
			color = m_colorValues[index1];
			m_colorValues[index1] = m_colorValues[index2];
			m_colorValues[index2] = color;
		}

		// ---------
		// PROTECTED
		// ---------

		protected override string FormatExtraResult(int result)
		{
			// The colour follows the base result fields as one comma-separated value.
			// ParseExtraResult reads it back from the same position, so the two must change
			// together.
			return "," + m_colorValues[result].ToString();
		}

		protected override void ParseExtraResult(int result, string[] fields, int first)
		{
			m_colorValues[result] = int.Parse(fields[first]);
		}

		// ---------
		// PRIVATE
		// ---------

		/// <summary>
		/// 0x00RRGGBB of the colour image at (x,y), 0 outside it or without an image.
		/// </summary>
		private int ColorAt(double x, double y)
		{
			_EIL_IMG* eil;
			byte* pixel;
			// Coordinates are truncated, not rounded, so x 12.7 reads column 12.
			int ix = (int)x, iy = (int)y;

			if (m_mivolixColorImageBuffer == null)
			{
				return 0;
			}
			eil = Module1.ImageGetEil(m_mivolixColorImageBuffer);
			// Only an image of type 3 is read, and only inside its width and height; anything else
			// gives 0.
			if (eil->type != 3 || ix < 0 || iy < 0 || ix >= eil->width || iy >= eil->height)
			{
				return 0;
			}
			// Rows are pitch bytes apart and pixels are three bytes wide. Byte 2 goes to bits
			// 16-23, byte 1 to bits 8-15 and byte 0 to bits 0-7.
			pixel = (byte*)eil->pixels + iy * eil->pitch + ix * 3;
			return (pixel[2] << 16) | (pixel[1] << 8) | pixel[0];
		}

		/// <summary>
		/// The crossing of the lines through (ax1,ay1)-(ax2,ay2) and (bx1,by1)-(bx2,by2); false for
		/// parallel lines.
		/// </summary>
		private static bool Intersect(double ax1, double ay1, double ax2, double ay2, double bx1, double by1, double bx2, double by2, ref double x, ref double y)
		{
			double dax = ax2 - ax1, day = ay2 - ay1, dbx = bx2 - bx1, dby = by2 - by1;
			// den is the cross product of the two directions; it is near zero when the lines are
			// parallel or a line has zero length.
			double den = dax * dby - day * dbx;
			double t;

			if (Math.Abs(den) < 1e-12)
			{
				return false;
			}
			// t is the position along line A where it meets line B. For example, A (0,0)-(2,2) and
			// B (0,2)-(2,0) give den -8, t 0.5 and the point (1,1). The lines are unbounded, so t
			// may lie outside 0 to 1.
			t = ((bx1 - ax1) * dby - (by1 - ay1) * dbx) / den;
			x = ax1 + t * dax;
			y = ay1 + t * day;
			return true;
		}
	}
}

using System;
using System.Reflection;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// Base of the vision objects that search the image inside their search window (blob,
	/// correlation, geometric, polar, colour match, defect finder, OCR, code reader). Run places the
	/// window (on a center point step or a frame, one search per parent result when the parent's
	/// result 0, "all", is used), searches it through the image library and updates the results.
	/// </summary>
	public abstract unsafe class CSearchObject : CVisionObject
	{
		// ---------
		// PUBLIC
		// ---------

		/// <summary>
		/// the model that the properties of a list of models (ModelColor, ModelColorTol, ...) and
		/// Teach act on, counted as the object counts its models; a client hands it to the vision
		/// server
		/// </summary>
		public override int CurrentModel
		{
			get
			{
				return m_currentModel;
			}
			set
			{
				if (this.SendProperty(EVisionProps.VP_CURRMODEL, value))
				{
					m_currentModel = value;
				}
			}
		}

		/// <summary>
		/// the run method is called when the step is run in the vision server
		/// </summary>
		public override int Run()
		{
			int ret = 0;
			int i;
			int numSearches;
			CVisionObject parentObj = null;
			CVisWindow win = null;

			Mode = EMode.Run;
			m_timer.Reset();
			m_timer.Start();
			this.CopyRunSettings();

			if (this.HasMultipleSearch)
			{
				// One search per result of the center point (or frame) step, each result of this
				// step belonging to the parent result of the same number.
				parentObj = (m_runCenterStep > 0) ? Sequence[m_runCenterStep] : Sequence[m_runFrameStep];
				numSearches = parentObj.NumOfResults;
				this.AllocResults(numSearches);
				for (i = 0; i < numSearches && ret == 0; i++)
				{
					win = new CVisWindow();
					win.Copy(m_searchWin);
					if (this.PlaceSearchWin(i + 1, win))
					{
						ret = this.Search(win, i, 1);
					}
				}
			}
			else
			{
				this.AllocResults(Math.Max(1, this.m_runNumberToFind));
				if (this.PlaceSearchWin((m_runCenterStep > 0) ? m_runCenterPntObjResult : m_runFrameResult, m_runSearchWin))
				{
					ret = this.Search(m_runSearchWin, 0, m_results.Length);
				}
			}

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

		/// <summary>
		/// Draws the windows and labels, then each found result in run mode (the current one in
		/// the pass colour, the others darker).
		/// </summary>
		public override void Draw()
		{
			int i;

			base.Draw();
			if (m_hidden || (this.Mode != EMode.Run) || (m_runGraphics == EGraphics.None && !Vision.ForceGraphicsOn))
			{
				return;
			}
			for (i = 0; i < m_numOfResults; i++)
			{
				if (m_results[i].Found)
				{
					Sequence.GDI.ForeColor = (i + 1 == m_currentResult) ? m_runPassColor : beldaNor.Utils.GetDarkColor(m_runPassColor);
					this.DrawResult(i);
				}
			}
		}

		/// <summary>
		/// Reads the results written by WriteResultData on the vision server: a header line and
		/// one line per result.
		/// </summary>
		public override int ReadResultData(ref int index, string[] dataLines)
		{
			string[] fields;
			int i;

			fields = dataLines[index++].Split(',');
			m_runCaption = fields[0];
			m_numOfResults = int.Parse(fields[1]);
			m_runPassColor = beldaNor.Utils.ParseColorName(fields[2]);
			m_runFailColor = beldaNor.Utils.ParseColorName(fields[3]);
			m_runLabelBackColor = beldaNor.Utils.ParseColorName(fields[4]);
			m_runGraphics = (EGraphics)int.Parse(fields[5]);
			m_passed = fields[6] == "1";
			m_time = int.Parse(fields[7]);
			m_runCenterStep = int.Parse(fields[8]);
			m_runCenterPntObjResult = int.Parse(fields[9]);
			m_runFrameStep = int.Parse(fields[10]);
			m_runFrameResult = int.Parse(fields[11]);
			// The run window closes the line; its own fields are comma separated too.
			m_runSearchWin.Parse(string.Join(",", fields, 12, fields.Length - 12).TrimEnd('\n'));

			this.AllocResults(m_numOfResults);
			m_numberFound = 0;
			for (i = 0; i < m_numOfResults; i++)
			{
				fields = dataLines[index++].TrimEnd('\n').Split(',');
				this.ParseResult(i, fields);
				if (m_results[i].Found)
				{
					m_numberFound++;
				}
			}
			if (!m_enabled)
			{
				Mode = EMode.Design;
			}
			else if ((Sequence.AbortStep > 0) && (StepNumber > Sequence.AbortStep))
			{
				Mode = EMode.Aborted;
			}
			else
			{
				Mode = EMode.Run;
			}
			m_hasResults = true;
			return 0;
		}

		/// <summary>
		/// Writes the results for the client: a header line with the run settings and one line per
		/// result.
		/// </summary>
		public override int WriteResultData(ref int index, string[] dataLines)
		{
			int i;

			dataLines[index++] = m_runCaption + "," +
				m_numOfResults.ToString() + "," +
				m_runPassColor.Name + "," +
				m_runFailColor.Name + "," +
				m_runLabelBackColor.Name + "," +
				((int)m_runGraphics).ToString() + "," +
				(m_passed ? 1 : 0).ToString() + "," +
				m_time.ToString() + "," +
				m_runCenterStep.ToString() + "," +
				m_runCenterPntObjResult.ToString() + "," +
				m_runFrameStep.ToString() + "," +
				m_runFrameResult.ToString() + "," +
				m_runSearchWin.ToString() + "\n";
			for (i = 0; i < m_numOfResults; i++)
			{
				dataLines[index++] = this.FormatResult(i) + "\n";
			}
			return 0;
		}

		// ---------
		// PROTECTED
		// ---------

		/// <summary>
		/// Searches win (already placed) and fills at most maxResults results from firstResult on.
		/// Returns 0 or an error code; not finding anything is no error. Objects that search along
		/// lines of their own (edge, point, line) run without it.
		/// </summary>
		protected virtual int Search(CVisWindow win, int firstResult, int maxResults)
		{
			return 0;
		}

		/// <summary>
		/// Draws found result i (0-based): a cross turned by its angle.
		/// </summary>
		protected virtual void DrawResult(int result)
		{
			int size = (int)(10 * Sequence.DrawIndicatorScale);

			Sequence.GDI.DrawCross(m_results[result].PixelX, m_results[result].PixelY, m_results[result].Angle * Module1.dp, size, size);
		}

		/// <summary>
		/// The values of result i beyond the common ones, for WriteResultData, each after a comma.
		/// </summary>
		protected virtual string FormatExtraResult(int result)
		{
			return "";
		}

		/// <summary>
		/// Reads back what FormatExtraResult wrote; fields[first] is its first value.
		/// </summary>
		protected virtual void ParseExtraResult(int result, string[] fields, int first)
		{
		}

		/// <summary>
		/// The rows of an arc window (centre, radii, angles), kept in the project file under
		/// their names.
		/// </summary>
		protected void AddArcWinProps(CVisProperties props)
		{
			props.Create((int)EVisionProps.VP_SWCENTERX, "SearchWinCenterX", 0, 0, m_searchWin.CenterX, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
			props.Create((int)EVisionProps.VP_SWCENTERY, "SearchWinCenterY", 0, 0, m_searchWin.CenterY, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
			props.Create((int)EVisionProps.VP_RADIUSINNER, "RadiusInner", 0, 0, m_searchWin.RadiusInner, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 6, "");
			props.Create((int)EVisionProps.VP_RADIUSOUTER, "RadiusOuter", 0, 0, m_searchWin.RadiusOuter, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 6, "");
			props.Create((int)EVisionProps.VP_ANGLESTART, "AngleStart", 0, 0, m_searchWin.AngleStart, "deg", 0.0, true, EPropValueStyle.Edit, EPropEditStyle.PosNegFloat, 6, "");
			props.Create((int)EVisionProps.VP_ANGLEEND, "AngleEnd", 0, 0, m_searchWin.AngleEnd, "deg", 360.0, true, EPropValueStyle.Edit, EPropEditStyle.PosNegFloat, 6, "");
		}

		/// <summary>
		/// Reads back what AddArcWinProps keeps into the arc window.
		/// </summary>
		protected void LoadArcWin(beldaNor.CWBCommon wb, string prefix)
		{
			m_searchWin.CenterX = wb.EnvGetValue(prefix + "SearchWinCenterX", m_searchWin.CenterX);
			m_searchWin.CenterY = wb.EnvGetValue(prefix + "SearchWinCenterY", m_searchWin.CenterY);
			m_searchWin.RadiusOuter = wb.EnvGetValue(prefix + "RadiusOuter", m_searchWin.RadiusOuter);
			m_searchWin.RadiusInner = wb.EnvGetValue(prefix + "RadiusInner", m_searchWin.RadiusInner);
			m_searchWin.AngleStart = wb.EnvGetValue(prefix + "AngleStart", m_searchWin.AngleStart);
			m_searchWin.AngleEnd = wb.EnvGetValue(prefix + "AngleEnd", m_searchWin.AngleEnd);
		}

		/// <summary>
		/// The edge search settings of this step for the image library.
		/// </summary>
		protected _EIL_EDGE_PROPERTY GetEdgeProperty(int maxResults)
		{
			_EIL_EDGE_PROPERTY prop = new _EIL_EDGE_PROPERTY();

			prop.size = sizeof(_EIL_EDGE_PROPERTY);
			prop.polarity = this.GetEILEdgePolarity(m_polarity);
			prop.threshold = m_edgeThreshold;
			prop.width = m_searchWidth;
			prop.maxresults = maxResults;
			prop.sort = this.GetEILEdgeSort(m_edgeSort);
			prop.contrasttarget = m_contrastTarget;
			prop.contrastvariation = m_contrastVariation;
			prop.strengthtarget = m_strengthTarget;
			prop.strengthvariation = m_strengthVariation;
			prop.weightcontrast = m_scoreWeightContrast;
			prop.accept = m_accept;
			return prop;
		}

		/// <summary>
		/// Fills result n with the line (x1,y1)-(x2,y2): its end points, midpoint, length and
		/// angle (degrees, counterclockwise from the x axis).
		/// </summary>
		protected void SetLineResult(int n, double x1, double y1, double x2, double y2)
		{
			m_results[n].PixelX1 = x1;
			m_results[n].PixelY1 = y1;
			m_results[n].PixelX2 = x2;
			m_results[n].PixelY2 = y2;
			m_results[n].PixelX = (x1 + x2) / 2.0;
			m_results[n].PixelY = (y1 + y2) / 2.0;
			m_results[n].PixelLength = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
			m_results[n].Angle = Math.Atan2(y1 - y2, x2 - x1) * Module1.dq;
		}

		/// <summary>
		/// The settings in force for this run, kept for the drawing and the result data.
		/// </summary>
		protected void CopyRunSettings()
		{
			m_runCenterStep = m_centerStep;
			m_runCenterPntObjResult = m_centerPntObjResult;
			m_runCenterOffsetX = m_centerOffsetX;
			m_runCenterOffsetY = m_centerOffsetY;
			m_runCenterPntRotOffset = m_centerPntRotOffset;
			m_runFrameStep = m_frameStep;
			m_runFrameResult = m_frameResult;
			m_runNumberToFind = m_numberToFind;
			m_runSearchWin.Copy(m_searchWin);
		}

		/// <summary>
		/// Moves win onto result number result of the center point step, or of the frame; false
		/// when that result was not found.
		/// </summary>
		protected bool PlaceSearchWin(int result, CVisWindow win)
		{
			bool placed = true;

			if (m_runCenterStep > 0)
			{
				placed = this.CheckCenterObject(result, win);
			}
			else if (m_runFrameStep > 0)
			{
				placed = this.CheckFrame(result, win);
			}
			return placed;
		}

		/// <summary>
		/// The buffer image under win's bounds (clipped to the image) as a child image, and for a
		/// window that is no upright rectangle a mask that is 255 inside the window and 0 outside.
		/// Returns 0, -1 when the window lies outside the image, or an error code. The caller frees
		/// both with ReleaseSearchImage.
		/// </summary>
		protected int GetSearchImage(CImageMivolix* source, CVisWindow win, out CImageMivolix* image, out CImageMivolix* mask, out int left, out int top)
		{
			int ret;
			int width = 0, height = 0, right, bottom;
			int l = 0, t = 0;

			image = null;
			mask = null;
			left = 0;
			top = 0;
			if (source == null)
			{
				return 7529;
			}
			win.GetBounds(ref l, ref t, ref width, ref height);
			right = Math.Min(l + width, Module1.gj(source));
			bottom = Math.Min(t + height, Module1.gh(source));
			left = Math.Max(l, 0);
			top = Math.Max(t, 0);
			if (right - left < 1 || bottom - top < 1)
			{
				return -1;
			}
			image = NewImage(false);
			ret = Module1.ImageCreateChild(image, source, left, top, right - left, bottom - top);
			if (ret == 0 && win.NeedsMask)
			{
				mask = NewImage(false);
				ret = Module1.ImageCreate(mask, right - left, bottom - top);
				if (ret == 0)
				{
					FillMask(mask, win, left, top);
				}
			}
			if (ret != 0)
			{
				ReleaseSearchImage(image, mask);
				image = null;
				mask = null;
				ret = MivolixProcessor.CheckMivolixError(ret);
			}
			return ret;
		}

		protected static void ReleaseSearchImage(CImageMivolix* image, CImageMivolix* mask)
		{
			if (image != null)
			{
				Module1.ImageDelete(image, 1);
			}
			if (mask != null)
			{
				Module1.ImageDelete(mask, 1);
			}
		}

		protected static CImageMivolix* NewImage(bool isColor)
		{
			CImageMivolix* image = (CImageMivolix*)Module1.@new((uint)sizeof(CImageMivolix));
			return Module1.ImageConstruct(image, isColor);
		}

		// ---------
		// PRIVATE
		// ---------

		/// <summary>
		/// Sets the mask pixels inside win: a rotated rectangle (turned counterclockwise by its
		/// angle about its center), a circle, or an arc band between its radii and angles.
		/// </summary>
		private static void FillMask(CImageMivolix* mask, CVisWindow win, int left, int top)
		{
			_EIL_IMG* eil = Module1.ImageGetEil(mask);
			double angle = win.Angle * Module1.dp;
			double cosA = Math.Cos(angle), sinA = Math.Sin(angle);
			double cx = win.CenterX, cy = win.CenterY;
			double dx, dy, lx, ly, dist, a, sweep;
			bool inside;
			byte* row;
			int x, y;

			for (y = 0; y < eil->height; y++)
			{
				row = (byte*)eil->pixels + y * eil->pitch;
				for (x = 0; x < eil->width; x++)
				{
					dx = x + left - cx;
					dy = y + top - cy;
					switch (win.WindowType)
					{
						case EWindowType.RotatedRectangle:
							lx = dx * cosA - dy * sinA;
							ly = dx * sinA + dy * cosA;
							inside = Math.Abs(lx) <= win.Width / 2.0 && Math.Abs(ly) <= win.Height / 2.0;
							break;
						case EWindowType.Circle:
							inside = dx * dx + dy * dy <= win.Radius * win.Radius;
							break;
						case EWindowType.Arc:
						case EWindowType.EdgeArc:
							dist = Math.Sqrt(dx * dx + dy * dy);
							a = Math.Atan2(-dy, dx) * Module1.dq - win.AngleStart;
							a -= 360.0 * Math.Floor(a / 360.0);
							sweep = win.AngleEnd - win.AngleStart;
							inside = dist >= win.RadiusInner && dist <= win.RadiusOuter && (sweep >= 360.0 || a <= sweep);
							break;
						default:
							inside = true;
							break;
					}
					row[x] = inside ? (byte)255 : (byte)0;
				}
			}
		}

		private string FormatResult(int result)
		{
			System.Text.StringBuilder line = new System.Text.StringBuilder();
			object boxed = m_results[result];

			foreach (FieldInfo field in typeof(SResults).GetFields())
			{
				object value = field.GetValue(boxed);
				if (line.Length > 0)
				{
					line.Append(',');
				}
				line.Append(value is bool ? (((bool)value) ? "1" : "0") : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
			}
			line.Append(this.FormatExtraResult(result));
			return line.ToString();
		}

		private void ParseResult(int result, string[] fields)
		{
			FieldInfo[] resultFields = typeof(SResults).GetFields();
			object boxed = new SResults();
			int i;

			for (i = 0; i < resultFields.Length; i++)
			{
				if (resultFields[i].FieldType == typeof(bool))
				{
					resultFields[i].SetValue(boxed, fields[i] == "1");
				}
				else
				{
					resultFields[i].SetValue(boxed, Convert.ChangeType(fields[i], resultFields[i].FieldType, System.Globalization.CultureInfo.InvariantCulture));
				}
			}
			m_results[result] = (SResults)boxed;
			this.ParseExtraResult(result, fields, resultFields.Length);
		}
	}
}

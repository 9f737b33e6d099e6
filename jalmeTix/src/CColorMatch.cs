using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGColorMatch object: it holds a list of named colour models (colour and
	/// tolerance, in RGB or HSV as ColorMode says) and finds which of them the mean colour of its
	/// search window matches best. Models are numbered from 1; colours are packed 0x00RRGGBB, or
	/// H (12 bits), S, V in HSV mode.
	/// </summary>
	public unsafe class CColorMatch : CSearchObject
	{
		/// <summary>
		/// the colour values beyond SResults, one per result
		/// </summary>
		public struct SColorResults
		{
			public int ColorIndex;
			public int ColorValue;
		}

		private List<string> m_modelNames;
		private List<int> m_modelColors;
		private List<int> m_modelColorTols;
		private SColorResults[] m_colorResults;

		// ---------
		// PUBLIC
		// ---------

		public CColorMatch()
		{
			m_objectType = EObjectTypes.V_COLORMATCH;
			m_canMultiSearch = true;
			m_hasSearchWindow = true;
			m_teachable = true;
			m_accept = 500;
			m_colorMode = EColorMode.RGB;
			m_modelNames = new List<string>();
			m_modelColors = new List<int>();
			m_modelColorTols = new List<int>();
			m_colorResults = new SColorResults[1];
		}

		/// <summary>
		/// the name of model index (the default indexed property)
		/// </summary>
		public new string this[int index]
		{
			get
			{
				return this.get_ModelName(index);
			}
		}

		/// <summary>
		/// the tolerance a new model starts with
		/// </summary>
		public int DefaultModelColorTol
		{
			get
			{
				return (m_colorMode == EColorMode.RGB) ? 10 : 0x0A1414;
			}
		}

		public int get_ColorIndex(int result)
		{
			this.CheckResult(result, true, false);
			return m_colorResults[result - 1].ColorIndex;
		}

		public string get_ColorName(int result)
		{
			int index = this.get_ColorIndex(result);

			return (index > 0 && index <= m_modelNames.Count) ? m_modelNames[index - 1] : "";
		}

		public int get_ColorValue(int result)
		{
			this.CheckResult(result, true, false);
			return m_colorResults[result - 1].ColorValue;
		}

		public int get_ModelColor(int index)
		{
			return m_modelColors[index - 1];
		}

		public int get_ModelColorTol(int index)
		{
			return m_modelColorTols[index - 1];
		}

		public override string get_ModelName(int index)
		{
			return m_modelNames[index - 1];
		}

		/// <summary>
		/// the colour of the current model
		/// </summary>
		public int ModelColor
		{
			get
			{
				return m_modelColors[m_currentModel - 1];
			}
			set
			{
				if (this.SendProperty(EVisionProps.VP_MODELCOLOR, value))
				{
					m_modelColors[m_currentModel - 1] = value;
					Changed = true;
				}
			}
		}

		public int ModelColorTol
		{
			get
			{
				return m_modelColorTols[m_currentModel - 1];
			}
			set
			{
				if (this.SendProperty(EVisionProps.VP_MODELCOLORTOL, value))
				{
					m_modelColorTols[m_currentModel - 1] = value;
					Changed = true;
				}
			}
		}

		public override string ModelName
		{
			get
			{
				return m_modelNames[m_currentModel - 1];
			}
			set
			{
				if (this.SendProperty(EVisionProps.VP_MODELNAME, value))
				{
					m_modelNames[m_currentModel - 1] = value;
					Changed = true;
				}
			}
		}

		/// <summary>
		/// Setting it adds models (named "Color&lt;n&gt;", black, default tolerance) or drops the
		/// last ones.
		/// </summary>
		public override int NumOfModels
		{
			get
			{
				return m_modelColors.Count;
			}
			set
			{
				if (!this.SendProperty(EVisionProps.VP_NUMOFMODELS, value))
				{
					return;
				}
				while (m_modelColors.Count < value)
				{
					m_modelNames.Add(string.Format("Color{0}", m_modelColors.Count + 1));
					m_modelColors.Add(0);
					m_modelColorTols.Add(this.DefaultModelColorTol);
				}
				while (m_modelColors.Count > value && value >= 0)
				{
					this.DeleteModel(m_modelColors.Count);
				}
				Changed = true;
			}
		}

		public override void AllocResults(int count)
		{
			base.AllocResults(count);
			m_colorResults = new SColorResults[count];
		}

		/// <summary>
		/// The models after index move up one, on the vision server too.
		/// </summary>
		public void DeleteModel(int index)
		{
			int current, i;

			m_modelNames.RemoveAt(index - 1);
			m_modelColors.RemoveAt(index - 1);
			m_modelColorTols.RemoveAt(index - 1);
			current = (m_currentModel > m_modelColors.Count) ? Math.Max(1, m_modelColors.Count) : m_currentModel;
			for (i = index; i <= m_modelColors.Count; i++)
			{
				this.CurrentModel = i;
				this.ModelName = m_modelNames[i - 1];
				this.ModelColor = m_modelColors[i - 1];
				this.ModelColorTol = m_modelColorTols[i - 1];
			}
			this.NumOfModels = m_modelColors.Count;
			this.CurrentModel = current;
			Changed = true;
		}

		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			props.RemoveAll();
			props.Data = this.m_propData;
			props.SupportedVersions = this.Sequence.CameraSupportedVersions;

			this.AddCommonProperty(props, EVisionProps.VP_ABORTSEQONFAIL);
			this.AddCommonProperty(props, EVisionProps.VP_ACCEPT, 500);
			this.AddCommonProperty(props, EVisionProps.VP_CAPTION);
			this.AddCenterPointProps(props);
			props.Create((int)EVisionProps.VP_COLORMODE, "ColorMode", 0, 0, m_colorMode, "", EColorMode.RGB, true, EPropValueStyle.DropDown);
			this.AddCommonProperty(props, EVisionProps.VP_CURRESULT);
			this.AddCommonProperty(props, EVisionProps.VP_ENABLED);
			this.AddCommonProperty(props, EVisionProps.VP_FAILCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_FRAME);
			this.AddCommonProperty(props, EVisionProps.VP_FRAMERESULT);
			this.AddCommonProperty(props, EVisionProps.VP_GRAPHICS);
			this.AddCommonProperty(props, EVisionProps.VP_LABELBACKCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_NAME);
			this.AddCommonProperty(props, EVisionProps.VP_PASSCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_PASSTYPE);
			this.AddSearchWinProps(props);
		}

		public override void GetGUIResults(CMyProperties results)
		{
			results.RemoveAll();
			results.Create((int)EVisionProps.VP_COLORINDEX, "ColorIndex", 0, 0, "");
			results.Create((int)EVisionProps.VP_COLORNAME, "ColorName", 0, 0, "");
			results.Create((int)EVisionProps.VP_COLORVALUE, "ColorValue", 0, 0, "");
			this.AddCommonResult(results, EVisionProps.VP_FOUND);
			this.AddCommonResult(results, EVisionProps.VP_PASSED);
			this.AddCommonResult(results, EVisionProps.VP_SCORE);
			this.AddCommonResult(results, EVisionProps.VP_TIME);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Load(CWBCommon wb)
		{
			string prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);
			string name = null;
			int i, count;

			base.Load(wb);
			m_accept = wb.EnvGetValue(prefix + "Accept", 500);
			m_modelNames.Clear();
			m_modelColors.Clear();
			m_modelColorTols.Clear();
			count = wb.EnvGetValue(prefix + "NumOfModels", 0);
			for (i = 1; i <= count; i++)
			{
				wb.EnvGetValue(string.Format("{0}Model{1}Name", prefix, i), string.Format("Color{0}", i), ref name);
				m_modelNames.Add(name);
				m_modelColors.Add(wb.EnvGetValue(string.Format("{0}Model{1}Color", prefix, i), 0));
				m_modelColorTols.Add(wb.EnvGetValue(string.Format("{0}Model{1}ColorTol", prefix, i), this.DefaultModelColorTol));
			}
			m_modelOK = count > 0;
			m_changed = false;
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Save(CWBCommon wb)
		{
			string prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);
			int i;

			base.Save(wb);
			wb.EnvSetValue(prefix + "NumOfModels", m_modelColors.Count);
			for (i = 1; i <= m_modelColors.Count; i++)
			{
				wb.EnvSetValue(string.Format("{0}Model{1}Name", prefix, i), m_modelNames[i - 1]);
				wb.EnvSetValue(string.Format("{0}Model{1}Color", prefix, i), m_modelColors[i - 1]);
				wb.EnvSetValue(string.Format("{0}Model{1}ColorTol", prefix, i), m_modelColorTols[i - 1]);
			}
			return true;
		}

		public override void SwapResults(int index1, int index2)
		{
			SColorResults colorResult;

			base.SwapResults(index1, index2);
			colorResult = m_colorResults[index1];
			m_colorResults[index1] = m_colorResults[index2];
			m_colorResults[index2] = colorResult;
		}

		/// <summary>
		/// Opens the window that edits the colour models.
		/// </summary>
		public override void ShowTeachWindow()
		{
			frmColorMatchTeach teachForm = new frmColorMatchTeach();
			teachForm.ColorMatch = this;
			teachForm.ShowDialog();
		}

		/// <summary>
		/// Takes the mean colour of the search window as the current model's colour. A client
		/// passes the call to the vision server and takes the model as taught.
		/// </summary>
		public override int Teach([MarshalAs(UnmanagedType.U1)] bool addSample, [MarshalAs(UnmanagedType.U1)] bool keepDontCares)
		{
			int ret, value = 0, index = 0, score = 0;

			if (!Vision.ServerMode)
			{
				return this.TeachOnServer(addSample, keepDontCares);
			}
			if (m_currentModel < 1 || m_currentModel > m_modelColors.Count)
			{
				return 7509;
			}
			this.ImageBuffer = Sequence.ImageBuffer;
			ret = this.MatchColors(m_searchWin, ref index, ref score, ref value);
			if (ret == 0)
			{
				this.ModelColor = value;
				m_modelOK = true;
				m_modelChanged = true;
			}
			return ret;
		}

		/// <summary>
		/// The vision guide's teach: opens the window that adds and teaches the colour models.
		/// </summary>
		public override int Teach()
		{
			this.ShowTeachWindow();
			return 0;
		}

		// ---------
		// PROTECTED
		// ---------

		protected override string FormatExtraResult(int result)
		{
			return string.Format(",{0},{1}", m_colorResults[result].ColorIndex, m_colorResults[result].ColorValue);
		}

		protected override void ParseExtraResult(int result, string[] fields, int first)
		{
			m_colorResults[result].ColorIndex = int.Parse(fields[first]);
			m_colorResults[result].ColorValue = int.Parse(fields[first + 1]);
		}

		protected override int Search(CVisWindow win, int firstResult, int maxResults)
		{
			int ret, index = 0, score = 0, value = 0;

			ret = this.MatchColors(win, ref index, ref score, ref value);
			if (ret != 0)
			{
				return ret < 0 ? 0 : ret;
			}
			m_colorResults[firstResult].ColorIndex = index;
			m_colorResults[firstResult].ColorValue = value;
			m_results[firstResult].Score = score;
			m_results[firstResult].Found = index > 0 && score >= m_accept;
			m_results[firstResult].PixelX = win.CenterX;
			m_results[firstResult].PixelY = win.CenterY;
			return 0;
		}

		// ---------
		// PRIVATE
		// ---------

		/// <summary>
		/// The mean colour of win in the colour image (packed for ColorMode) and the model it
		/// matches best, with its score.
		/// </summary>
		private int MatchColors(CVisWindow win, ref int index, ref int score, ref int value)
		{
			CImageMivolix* image;
			CImageMivolix* mask;
			int left, top, ret, i;
			_EIL_COLORRANGE[] ranges = new _EIL_COLORRANGE[Math.Max(1, m_modelColors.Count)];
			_EIL_COLORMATCH_PROPERTY prop = new _EIL_COLORMATCH_PROPERTY();
			_EIL_COLORMATCH_RESULT result = new _EIL_COLORMATCH_RESULT();

			ret = this.GetSearchImage(m_mivolixColorImageBuffer, win, out image, out mask, out left, out top);
			if (ret != 0)
			{
				return ret;
			}
			for (i = 0; i < m_modelColors.Count; i++)
			{
				ranges[i] = ColorRange(m_modelColors[i], m_modelColorTols[i], m_colorMode);
			}
			prop.size = sizeof(_EIL_COLORMATCH_PROPERTY);
			prop.colormode = (m_colorMode == EColorMode.HSV) ? 1 : 0;
			fixed (_EIL_COLORRANGE* pRanges = ranges)
			{
				ret = (mask == null) ?
					Module1.EilImgColorMatch(Module1.ImageGetEil(image), m_modelColors.Count, pRanges, &prop, &result) :
					Module1.EilImgColorMatchWithMask(Module1.ImageGetEil(image), Module1.ImageGetEil(mask), m_modelColors.Count, pRanges, &prop, &result);
			}
			ReleaseSearchImage(image, mask);
			if (ret != 0)
			{
				return MivolixProcessor.CheckMivolixError(ret);
			}
			index = result.index;
			score = result.score;
			value = (m_colorMode == EColorMode.HSV) ? PackHSV(result.value) : result.value;
			return 0;
		}

		/// <summary>
		/// The library's range for a packed model colour and tolerance: one tolerance for all
		/// channels in RGB mode, one per channel (packed like the colour) in HSV mode.
		/// </summary>
		internal static _EIL_COLORRANGE ColorRange(int color, int tolerance, EColorMode mode)
		{
			_EIL_COLORRANGE range = new _EIL_COLORRANGE();

			if (mode == EColorMode.HSV)
			{
				range.c1 = (color >> 16) & 0xfff;
				range.tol1 = (tolerance >> 16) & 0xff;
				range.tol2 = (tolerance >> 8) & 0xff;
				range.tol3 = tolerance & 0xff;
			}
			else
			{
				range.c1 = (color >> 16) & 0xff;
				range.tol1 = range.tol2 = range.tol3 = tolerance;
			}
			range.c2 = (color >> 8) & 0xff;
			range.c3 = color & 0xff;
			return range;
		}

		/// <summary>
		/// 0x00RRGGBB as H (degrees, bits 16-27), S and V (0..255).
		/// </summary>
		internal static int PackHSV(int rgb)
		{
			int r = (rgb >> 16) & 0xff, g = (rgb >> 8) & 0xff, b = rgb & 0xff;
			int max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b));
			double d = max - min, h = 0;
			int s = (max == 0) ? 0 : (int)(255.0 * d / max + 0.5);

			if (d > 0)
			{
				if (max == r)
					h = 60.0 * (((g - b) / d) % 6.0);
				else if (max == g)
					h = 60.0 * ((b - r) / d + 2);
				else
					h = 60.0 * ((r - g) / d + 4);
			}
			if (h < 0)
				h += 360.0;
			return (((int)(h + 0.5) % 360) << 16) | (s << 8) | max;
		}
	}
}

/*
 * Changes the pixels under a step's search window in place, so later steps see the altered image.
 * Search takes views of the grey and the colour image over the window, runs the chosen operation
 * on one or both, copies the colour result into grey after a colour-only operation, and releases
 * both views. Teach sets parameters from the image: thresholds for binarizing, or a model colour
 * for the colour filter. The colour filter's models live in two parallel lists, where model 0 is
 * passed apart from the ranges. Model and count changes are sent to the vision server before they
 * are stored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGImageOp object: it changes the image inside its search window, so the steps
	/// after it see the result: morphology and filters (Iterations times), binarize, rotate (by
	/// RotationAngle or the angle of the AngleObject step), shift (onto the ShiftObject step's
	/// result), zoom, flips, colour filter (the colour models, 0 being the colour left outside
	/// them), colour stretch (MinRGB to MaxRGB), subtraction of the stored snapshot and focus
	/// measurement. Grey operations work on the grey image; colour ones on the colour image, and
	/// the grey image follows.
	/// </summary>
	public unsafe class CImageOp : CSearchObject
	{
		private EOperation m_operation;
		private int m_iterations;
		private double m_rotationAngle;
		private double m_zoomFactor;
		private int m_shiftStep;
		private Color m_maxRGB;
		private Color m_minRGB;
		/// <summary>
		/// Written only by a DetectFocus search, so it keeps the last measured value while other
		/// operations run.
		/// </summary>
		private double m_focusValue;
		/// <summary>
		/// Parallel lists: index i of m_modelColors and m_modelColorTols belongs to the same model,
		/// and every method here changes both together. The constructor starts them with model 0 at
		/// colour 0, tolerance 0.
		/// </summary>
		private List<int> m_modelColors;
		private List<int> m_modelColorTols;

		// ---------
		// PUBLIC
		// ---------

		public CImageOp()
		{
			m_objectType = EObjectTypes.V_IMAGEOP;
			m_hasSearchWindow = true;
			m_teachable = true;
			m_operation = EOperation.Open;
			m_iterations = 1;
			m_rotationAngle = 0.0;
			m_zoomFactor = 1.0;
			m_shiftStep = 0;
			m_maxRGB = Color.White;
			m_minRGB = Color.Black;
			m_colorMode = EColorMode.RGB;
			m_modelColors = new List<int>();
			m_modelColorTols = new List<int>();
			m_modelColors.Add(0);
			m_modelColorTols.Add(0);
		}

		/// <summary>
		/// 0: the image library holds the image operations
		/// </summary>
		public static int ImageOpCheck()
		{
			return 0;
		}

		/// <summary>
		/// the tolerance of colour model index (the default indexed property)
		/// </summary>
		public new int this[int index]
		{
			get
			{
				// There is no range check beyond the list's own, so an index past the last model
				// throws ArgumentOutOfRangeException.
				return m_modelColorTols[index];
			}
		}

		/// <summary>
		/// how often morphology and filters are applied
		/// </summary>
		public int Iterations
		{
			get
			{
				return m_iterations;
			}
			set
			{
				// The range 1 to 99 is handed to SetProperty together with the value.
				this.SetProperty(EVisionProps.VP_ITERATIONS, ref m_iterations, value, 1, 99);
			}
		}

		/// <summary>
		/// the turn (degrees, counterclockwise) of Rotate when no angle step is set
		/// </summary>
		public double RotationAngle
		{
			get
			{
				return m_rotationAngle;
			}
			set
			{
				this.SetProperty(EVisionProps.VP_ROTATIONANGLE, ref m_rotationAngle, value, -360.0, 360.0);
			}
		}

		/// <summary>
		/// the magnification of Zoom about the window's centre
		/// </summary>
		public double ZoomFactor
		{
			get
			{
				return m_zoomFactor;
			}
			set
			{
				this.SetProperty(EVisionProps.VP_ZOOMFACTOR, ref m_zoomFactor, value, 0.1, 10.0);
			}
		}

		public int DefaultModelColorTol
		{
			get
			{
				// This is the tolerance of models added by NumOfModels and Load's default, so it
				// depends on ColorMode at that moment: 10 in RGB and 0x0A1414 in any other mode.
				return (m_colorMode == EColorMode.RGB) ? 10 : 0x0A1414;
			}
		}

		/// <summary>
		/// the focus value the last DetectFocus run measured (mean squared grey gradient)
		/// </summary>
		public double FocusValue
		{
			get
			{
				return m_focusValue;
			}
		}

		public Color MaxRGB
		{
			get
			{
				return m_maxRGB;
			}
			set
			{
				this.SetProperty(EVisionProps.VP_MAXRGB, ref m_maxRGB, value);
			}
		}

		public Color MinRGB
		{
			get
			{
				return m_minRGB;
			}
			set
			{
				this.SetProperty(EVisionProps.VP_MINRGB, ref m_minRGB, value);
			}
		}

		/// <summary>
		/// the colour of the current colour model (models count from 0)
		/// </summary>
		public int ModelColor
		{
			get
			{
				// m_currentModel indexes both lists. The setters store the value only after
				// SendProperty succeeds, so a refused value leaves the model as it was.
				return m_modelColors[m_currentModel];
			}
			set
			{
				if (this.SendProperty(EVisionProps.VP_MODELCOLOR, value))
				{
					m_modelColors[m_currentModel] = value;
					Changed = true;
				}
			}
		}

		public int ModelColorTol
		{
			get
			{
				return m_modelColorTols[m_currentModel];
			}
			set
			{
				if (this.SendProperty(EVisionProps.VP_MODELCOLORTOL, value))
				{
					m_modelColorTols[m_currentModel] = value;
					Changed = true;
				}
			}
		}

		public int get_ModelColor(int index)
		{
			return m_modelColors[index];
		}

		public override int NumOfModels
		{
			get
			{
				return m_modelColors.Count;
			}
			set
			{
				// If the server refuses the count, nothing changes locally.
				if (!this.SendProperty(EVisionProps.VP_NUMOFMODELS, value))
				{
					return;
				}
				// Growing appends models with colour 0 and the mode's default tolerance. Shrinking
				// deletes from the end but stops at one model, so a value of 0 or less deletes
				// nothing. Going from 4 to 2 deletes index 3, then index 2.
				while (m_modelColors.Count < value)
				{
					m_modelColors.Add(0);
					m_modelColorTols.Add(this.DefaultModelColorTol);
				}
				while (m_modelColors.Count > value && value >= 1)
				{
					// DeleteColorModel sets NumOfModels again. By then the count already equals
					// value, so the loops of that nested call do nothing.
					this.DeleteColorModel(m_modelColors.Count - 1);
				}
				Changed = true;
			}
		}

		/// <summary>
		/// The models after index move up one, on the vision server too.
		/// </summary>
		public void DeleteColorModel(int index)
		{
			int current, i;

			// The models are removed locally first. Every model from index up is then sent again
			// at its new index, by selecting it and setting its colour and tolerance through the
			// setters.
			m_modelColors.RemoveAt(index);
			m_modelColorTols.RemoveAt(index);
			// The model to select afterwards is worked out before the loop, because the loop moves
			// CurrentModel. With 4 models, current 3 and index 1 deleted, 3 models remain, current
			// becomes 2, models 1 and 2 are sent again, and model 2 is selected at the end.
			current = (m_currentModel >= m_modelColors.Count) ? m_modelColors.Count - 1 : m_currentModel;
			for (i = index; i < m_modelColors.Count; i++)
			{
				this.CurrentModel = i;
				this.ModelColor = m_modelColors[i];
				this.ModelColorTol = m_modelColorTols[i];
			}
			// The new count is sent after the shifted models, and then the kept model is selected
			// again.
			this.NumOfModels = m_modelColors.Count;
			this.CurrentModel = current;
			Changed = true;
		}

		public EOperation Operation
		{
			get
			{
				return m_operation;
			}
			set
			{
				int ret = 0;

				// In server mode, or when only data is being set, the value is stored without
				// asking the server. Otherwise a non-zero VSet reply leaves the operation
				// unchanged and raises that error.
				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					ret = VSet(EVisionProps.VP_OPERATION, (int)value);
				}
				if (ret == 0)
				{
					m_operation = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(ret);
				}
			}
		}

		/// <summary>
		/// the step whose result a Shift operation moves to the window's centre
		/// </summary>
		public int ShiftStep
		{
			get
			{
				return m_shiftStep;
			}
			set
			{
				// Only earlier steps can be chosen, since the range is 0 to StepNumber - 1. 0
				// means no shift step, in which case Shift does nothing.
				this.SetProperty(EVisionProps.VP_SHIFTOBJECT, ref m_shiftStep, value, 0, StepNumber - 1);
			}
		}

		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			// The list is rebuilt from empty, in alphabetical order of names. Settings with no
			// common definition are created here with their defaults and edit styles.
			props.RemoveAll();
			props.Data = this.m_propData;
			props.SupportedVersions = this.Sequence.CameraSupportedVersions;

			this.AddCommonProperty(props, EVisionProps.VP_ABORTSEQONFAIL);
			this.AddAngleObjectProps(props);
			this.AddCommonProperty(props, EVisionProps.VP_CAPTION);
			props.Create((int)EVisionProps.VP_COLORMODE, "ColorMode", 0, 0, m_colorMode, "", EColorMode.RGB, true, EPropValueStyle.DropDown);
			this.AddCommonProperty(props, EVisionProps.VP_ENABLED);
			this.AddCommonProperty(props, EVisionProps.VP_FRAME);
			this.AddCommonProperty(props, EVisionProps.VP_FRAMERESULT);
			this.AddCommonProperty(props, EVisionProps.VP_GRAPHICS);
			props.Create((int)EVisionProps.VP_ITERATIONS, "Iterations", 0, 0, m_iterations, "", 1, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 2, "");
			this.AddCommonProperty(props, EVisionProps.VP_LABELBACKCOLOR);
			props.Create((int)EVisionProps.VP_MAXRGB, "MaxRGB", 0, 0, m_maxRGB, "", Color.White, true, EPropValueStyle.DropDown);
			props.Create((int)EVisionProps.VP_MINRGB, "MinRGB", 0, 0, m_minRGB, "", Color.Black, true, EPropValueStyle.DropDown);
			this.AddCommonProperty(props, EVisionProps.VP_NAME);
			props.Create((int)EVisionProps.VP_OPERATION, "Operation", 0, 0, m_operation, "", EOperation.Open, true, EPropValueStyle.DropDown);
			props.Create((int)EVisionProps.VP_ROTATIONANGLE, "RotationAngle", 0, 0, m_rotationAngle, "deg", 0.0, true, EPropValueStyle.Edit, EPropEditStyle.PosNegFloat, 6, "");
			this.AddSearchWinProps(props);
			props.Create((int)EVisionProps.VP_SHIFTOBJECT, "ShiftObject", "ShiftStep", 0, 0, EPropRelation.None, m_shiftStep, "", 0, true, EPropValueStyle.DropDown);
			this.AddCommonProperty(props, EVisionProps.VP_THRESHOLD_COLOR);
			this.AddCommonProperty(props, EVisionProps.VP_THRESHOLD_HIGH);
			this.AddCommonProperty(props, EVisionProps.VP_THRESHOLD_LOW);
			props.Create((int)EVisionProps.VP_ZOOMFACTOR, "ZoomFactor", 0, 0, m_zoomFactor, "", 1.0, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 5, "");
		}

		public override void GetGUIResults(CMyProperties results)
		{
			results.RemoveAll();
			// FocusValue is the only result of this step's own, and only DetectFocus fills it.
			results.Create((int)EVisionProps.VP_FOCUSVALUE, "FocusValue", 0, 0, "");
			this.AddCommonResult(results, EVisionProps.VP_TIME);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Load(CWBCommon wb)
		{
			string prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);
			string color = null;
			int i, count;

			base.Load(wb);
			// ColorMode is read before the models because their default tolerance,
			// DefaultModelColorTol, depends on it.
			m_colorMode = (EColorMode)wb.EnvGetValue(prefix + "ColorMode", (int)EColorMode.RGB);
			m_iterations = wb.EnvGetValue(prefix + "Iterations", 1);
			// Both colour names are read into one reused string and parsed by
			// Utils.ParseColorName; the defaults are the names of White and Black.
			wb.EnvGetValue(prefix + "MaxRGB", Color.White.Name, ref color);
			m_maxRGB = Utils.ParseColorName(color);
			wb.EnvGetValue(prefix + "MinRGB", Color.Black.Name, ref color);
			m_minRGB = Utils.ParseColorName(color);
			m_operation = (EOperation)wb.EnvGetValue(prefix + "Operation", (int)EOperation.Open);
			m_rotationAngle = wb.EnvGetValue(prefix + "RotationAngle", 0.0);
			m_shiftStep = wb.EnvGetValue(prefix + "ShiftStep", 0);
			m_thresholdColor = (EThresholdColor)wb.EnvGetValue(prefix + "ThresholdColor", (int)EThresholdColor.Black);
			m_thresholdHigh = wb.EnvGetValue(prefix + "ThresholdHigh", 128);
			m_thresholdLow = wb.EnvGetValue(prefix + "ThresholdLow", 0);
			m_zoomFactor = wb.EnvGetValue(prefix + "ZoomFactor", 1.0);
			count = wb.EnvGetValue(prefix + "NumOfModels", 1);
			// The lists are rebuilt from NumOfModels, which defaults to 1, with keys such as
			// Sequence1/Step3/Model0Color and Sequence1/Step3/Model0ColorTol for each index.
			m_modelColors.Clear();
			m_modelColorTols.Clear();
			for (i = 0; i < count; i++)
			{
				m_modelColors.Add(wb.EnvGetValue(string.Format("{0}Model{1}Color", prefix, i), 0));
				m_modelColorTols.Add(wb.EnvGetValue(string.Format("{0}Model{1}ColorTol", prefix, i), this.DefaultModelColorTol));
			}
			m_changed = false;
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Save(CWBCommon wb)
		{
			string prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);
			int i;

			base.Save(wb);
			// After the base save, writes the model count and each model under the keys Load
			// reads.
			wb.EnvSetValue(prefix + "NumOfModels", m_modelColors.Count);
			for (i = 0; i < m_modelColors.Count; i++)
			{
				wb.EnvSetValue(string.Format("{0}Model{1}Color", prefix, i), m_modelColors[i]);
				wb.EnvSetValue(string.Format("{0}Model{1}ColorTol", prefix, i), m_modelColorTols[i]);
			}
			return true;
		}

		/// <summary>
		/// The colour filter's models are edited in their own window.
		/// </summary>
		public override void ShowTeachWindow()
		{
			frmImageOpColorTeach teachForm;

			// Only the colour filter has a teach window; for every other operation this does
			// nothing.
			if (m_operation == EOperation.ColorFilter)
			{
				teachForm = new frmImageOpColorTeach();
				teachForm.ImageOp = this;
				teachForm.ShowDialog();
			}
		}

		/// <summary>
		/// Binarize: the thresholds of the window (Otsu's split, the in-range side taking the
		/// threshold colour). Colour filter: the mean colour under the model window (the search
		/// window when there is none) becomes the current model's colour. A client passes the
		/// call to the vision server.
		/// </summary>
		public override int Teach()
		{
			CImageMivolix* image;
			CImageMivolix* mask;
			int left, top, ret, low = 0, high = 0, status = 0;
			_EIL_COLORMATCH_PROPERTY prop = new _EIL_COLORMATCH_PROPERTY();
			_EIL_COLORMATCH_RESULT result = new _EIL_COLORMATCH_RESULT();

			if (!Vision.ServerMode)
			{
				// VTeach gets the project number, the sequence name and this step's name, and
				// fills status.
				return Vision.VTeach(Sequence.Project.ProjectNumber, Sequence.Name, m_name, false, false, ref status);
			}
			// From here on this runs on the server only; the sequence's image buffer is assigned
			// to the step before the views are taken.
			this.ImageBuffer = Sequence.ImageBuffer;
			// The colour filter teaches from the colour image and every other operation from the
			// grey one; the model window is used when set, and the search window otherwise.
			ret = this.GetSearchImage((m_operation == EOperation.ColorFilter) ? m_mivolixColorImageBuffer : m_mivolixImageBuffer,
				(m_modelWin != null) ? m_modelWin : m_searchWin, out image, out mask, out left, out top);
			if (ret != 0)
			{
				// A negative reply, which Search treats as nothing to do, is an error here and is
				// returned as 7509.
				return ret < 0 ? 7509 : ret;
			}
			if (m_operation == EOperation.ColorFilter)
			{
				prop.size = sizeof(_EIL_COLORMATCH_PROPERTY);
				// The match runs over the whole view with no range list; in HSV mode its value is
				// packed by CColorMatch.PackHSV before it is stored.
				ret = Module1.EilImgColorMatch(Module1.ImageGetEil(image), 0, null, &prop, &result);
				if (ret == 0)
				{
					// Stored through the ModelColor setter, so it goes to the current model and is
					// sent to the server like a change made by hand.
					this.ModelColor = (m_colorMode == EColorMode.HSV) ? CColorMatch.PackHSV(result.value) : result.value;
				}
			}
			else
			{
				// Every operation other than ColorFilter takes this branch. Otsu's low and high
				// are written straight into the fields, bypassing their setters, with the polarity
				// taken from ThresholdColor.
				ret = Module1.EilImgBinarizeThreshold(Module1.ImageGetEil(image), &low, &high, _EIL_THRESHOLD_METHOD.EIL_THRESHOLD_OTSU,
					(m_thresholdColor == EThresholdColor.Black) ? _EIL_POLARITY.EIL_POLARITY_DARK : _EIL_POLARITY.EIL_POLARITY_BRIGHT, 0);
				if (ret == 0)
				{
					m_thresholdLow = low;
					m_thresholdHigh = high;
					Changed = true;
				}
			}
			// Released before the result is checked so both paths free the images; m_modelChanged
			// is set only on success.
			ReleaseSearchImage(image, mask);
			if (ret == 0)
			{
				m_modelChanged = true;
			}
			return MivolixProcessor.CheckMivolixError(ret);
		}

		public override int Teach([MarshalAs(UnmanagedType.U1)] bool addSample, [MarshalAs(UnmanagedType.U1)] bool keepDontCares)
		{
			// Both arguments are ignored; every teach runs the same single teach.
			return this.Teach();
		}

		// ---------
		// PROTECTED
		// ---------

		/// <summary>
		/// Applies the operation to the part of the image under win.
		/// </summary>
		protected override int Search(CVisWindow win, int firstResult, int maxResults)
		{
			CImageMivolix* image;
			CImageMivolix* colorImage;
			CImageMivolix* mask;
			CImageMivolix* orgImage;
			CImageMivolix* unused;
			CVisionObject obj;
			SImageBuffer buffer;
			int left, top, ret, i;
			double angle, cx, cy, focus = 0;
			bool isColorOp;
			_EIL_IMG* grey;
			_EIL_IMG* color;
			_EIL_IMG* eilMask;
			_EIL_ARITH_PROPERTY arith = new _EIL_ARITH_PROPERTY();
			_EIL_COLRANGE_RGBBOX box = new _EIL_COLRANGE_RGBBOX();
			_EIL_COLORRANGE[] ranges;

			ret = this.GetSearchImage(m_mivolixImageBuffer, win, out image, out mask, out left, out top);
			if (ret != 0)
			{
				// A negative reply means there is nothing to change and is not an error.
				return ret < 0 ? 0 : ret;
			}
			colorImage = NewImage(true);
			// The colour view is a child of the colour buffer placed at the same left and top as
			// the grey view.
			Module1.ImageCreateChild(colorImage, m_mivolixColorImageBuffer, left, top, Module1.gj(image), Module1.gh(image));
			grey = Module1.ImageGetEil(image);
			color = Module1.ImageGetEil(colorImage);
			eilMask = (mask != null) ? Module1.ImageGetEil(mask) : null;
			// The window centre relative to the views, used by Rotate, Shift and Zoom: with
			// CenterX 320 and left 220, cx is 100.
			cx = win.CenterX - left;
			cy = win.CenterY - top;
			isColorOp = false;
			switch (m_operation)
			{
				case EOperation.Open:
				case EOperation.Close:
				case EOperation.Erode:
				case EOperation.Dilate:
				case EOperation.Thin:
				case EOperation.Thicken:
					// Morphology and filters work on the grey image only, in place, with
					// Iterations passed to the library.
					ret = (eilMask == null) ? Module1.EilImgMorph(grey, grey, m_iterations, MorphMode(m_operation)) :
						Module1.EilImgMorphWithMask(grey, grey, eilMask, m_iterations, MorphMode(m_operation));
					break;
				case EOperation.Smooth:
				case EOperation.Sharpen1:
				case EOperation.Sharpen2:
				case EOperation.HorizontalEdge:
				case EOperation.VerticalEdge:
				case EOperation.EdgeDetect1:
				case EOperation.EdgeDetect2:
				case EOperation.LaPlace1:
				case EOperation.LaPlace2:
					ret = (eilMask == null) ? Module1.EilImgConv(grey, grey, m_iterations, ConvMode(m_operation)) :
						Module1.EilImgConvWithMask(grey, grey, eilMask, m_iterations, ConvMode(m_operation));
					break;
				case EOperation.Binarize:
					// In-range pixels take the threshold colour.
					ret = (eilMask == null) ?
						Module1.EilImgBinarize(grey, grey, m_thresholdLow, m_thresholdHigh,
							(m_thresholdColor == EThresholdColor.Black) ? _EIL_POLARITY.EIL_POLARITY_DARK : _EIL_POLARITY.EIL_POLARITY_BRIGHT) :
						Module1.EilImgBinarizeWithMask(grey, eilMask, m_thresholdLow, m_thresholdHigh,
							(m_thresholdColor == EThresholdColor.Black) ? _EIL_POLARITY.EIL_POLARITY_DARK : _EIL_POLARITY.EIL_POLARITY_BRIGHT);
					break;
				case EOperation.Rotate:
					angle = m_rotationAngle;
					// The angle step's result overrides RotationAngle; result 1 is used when
					// m_angleObjResult is 0 or less. The angle is negated, so the image turns
					// opposite to the found angle. If that result is not found, the image is left
					// as it is and, with ret still 0, the step counts as found.
					if (m_angleStep > 0)
					{
						obj = Sequence[m_angleStep];
						if (!obj.get_Found(Math.Max(1, m_angleObjResult)))
						{
							break;
						}
						angle = -obj.get_Angle(Math.Max(1, m_angleObjResult));
					}
					// Source and destination points are the same, so the turn happens about the
					// window centre.
					ret = MoveImage(grey, color, eilMask, cx, cy, cx, cy, angle, 1.0);
					break;
				case EOperation.Shift:
					if (m_shiftStep > 0)
					{
						obj = Sequence[m_shiftStep];
						// Moves result 1 of the shift step onto the window centre. With PixelX
						// 150.5, left 100 and cx 80, the point at 50.5 in the view goes to 80.
						if (obj.get_Found(1))
						{
							ret = MoveImage(grey, color, eilMask, obj.get_PixelX(1) - left, obj.get_PixelY(1) - top, cx, cy, 0.0, 1.0);
						}
					}
					break;
				case EOperation.Zoom:
					// Zoom scales about the window centre with no turn.
					ret = MoveImage(grey, color, eilMask, cx, cy, cx, cy, 0.0, m_zoomFactor);
					break;
				case EOperation.FlipHorizontal:
				case EOperation.FlipVertical:
				case EOperation.FlipBoth:
					// Flips, like rotate, shift and zoom, change both images, so grey and colour
					// stay aligned.
					ret = FlipImage(grey, color, eilMask, FlipMode(m_operation));
					break;
				case EOperation.ColorFilter:
					isColorOp = true;
					// The array has at least one element because fixed on an empty array yields a
					// null pointer. Model 0 is passed apart as the colour outside the ranges, and
					// each later model becomes one range, built in RGB whatever ColorMode is. With
					// 3 models, models 1 and 2 give two ranges.
					ranges = new _EIL_COLORRANGE[Math.Max(1, m_modelColors.Count - 1)];
					for (i = 1; i < m_modelColors.Count; i++)
					{
						ranges[i - 1] = CColorMatch.ColorRange(m_modelColors[i], m_modelColorTols[i], EColorMode.RGB);
					}
					// With only model 0 there are no ranges, so the filter is skipped and ret
					// stays 0.
					if (m_modelColors.Count > 1)
					{
						fixed (_EIL_COLORRANGE* pRanges = ranges)
						{
							ret = (eilMask == null) ?
								Module1.EilImgColorFilter(color, color, (uint)m_modelColors[0], m_modelColors.Count - 1, pRanges) :
								Module1.EilImgColorFilterWithMask(color, color, eilMask, (uint)m_modelColors[0], m_modelColors.Count - 1, pRanges);
						}
					}
					break;
				case EOperation.ColorStretch:
					isColorOp = true;
					// Each channel's box runs from the MinRGB value to the MaxRGB value.
					box.lowr = m_minRGB.R;
					box.lowg = m_minRGB.G;
					box.lowb = m_minRGB.B;
					box.highr = m_maxRGB.R;
					box.highg = m_maxRGB.G;
					box.highb = m_maxRGB.B;
					ret = (eilMask == null) ? Module1.EilImgColorRangeStretch(color, color, &box, 1) :
						Module1.EilImgColorRangeStretchWithMask(color, color, eilMask, &box, 1);
					break;
				case EOperation.SubtractAbs:
					// The difference from the image stored by the last snapshot.
					buffer = Sequence.Project.GetBuffer(Sequence.Project.get_Cameras(Sequence.Camera), m_imageBuffer);
					ret = this.GetSearchImage(buffer.OrgImage, win, out orgImage, out unused, out left, out top);
					if (ret == 0)
					{
						arith.size = sizeof(_EIL_ARITH_PROPERTY);
						// In SUBABS mode grey becomes its absolute difference from the stored
						// image, written in place.
						arith.mode = _EIL_ARITHMODE.EIL_ARITH_SUBABS;
						ret = (eilMask == null) ? Module1.EilImgArith(grey, Module1.ImageGetEil(orgImage), grey, &arith) :
							Module1.EilImgArithWithMask(grey, Module1.ImageGetEil(orgImage), grey, eilMask, &arith);
						ReleaseSearchImage(orgImage, unused);
					}
					break;
				case EOperation.DetectFocus:
					ret = (eilMask == null) ? Module1.EilGetFocusValue(grey, &focus, 0) : Module1.EilGetFocusValueWithMask(grey, eilMask, &focus, 0);
					// The value is assigned whatever ret is.
					m_focusValue = focus;
					break;
			}
			if (ret == 0 && isColorOp)
			{
				// the grey image follows the colour result
				ret = Module1.EilImgCopy(color, grey);
			}
			// The colour view has no mask of its own. Both views are released on every path that
			// got past GetSearchImage.
			ReleaseSearchImage(colorImage, null);
			ReleaseSearchImage(image, mask);
			// The step's single result is found exactly when the operation reported no error.
			m_results[firstResult].Found = (ret == 0);
			return MivolixProcessor.CheckMivolixError(ret);
		}

		// ---------
		// PRIVATE
		// ---------

		private static int MoveImage(_EIL_IMG* grey, _EIL_IMG* color, _EIL_IMG* mask, double xs, double ys, double xd, double yd, double angle, double scale)
		{
			int ret;

			// The grey image moves first and the colour one only if that worked, both with
			// bilinear interpolation. Search passes the point to move as xs,ys and its target as
			// xd,yd.
			ret = (mask == null) ? Module1.EilImgMoveEx(grey, grey, xs, ys, xd, yd, angle, scale, _EIL_ITPLALG.EIL_ITPLALG_BILINEAR) :
				Module1.EilImgMoveExWithMask(grey, grey, mask, xs, ys, xd, yd, angle, scale, _EIL_ITPLALG.EIL_ITPLALG_BILINEAR);
			if (ret == 0)
			{
				ret = (mask == null) ? Module1.EilImgMoveEx(color, color, xs, ys, xd, yd, angle, scale, _EIL_ITPLALG.EIL_ITPLALG_BILINEAR) :
					Module1.EilImgMoveExWithMask(color, color, mask, xs, ys, xd, yd, angle, scale, _EIL_ITPLALG.EIL_ITPLALG_BILINEAR);
			}
			return ret;
		}

		private static int FlipImage(_EIL_IMG* grey, _EIL_IMG* color, _EIL_IMG* mask, _EIL_FLIPMODE mode)
		{
			int ret;

			// Same order as MoveImage: the colour image is flipped only after the grey flip
			// succeeds.
			ret = (mask == null) ? Module1.EilImgFlip(grey, grey, mode) : Module1.EilImgFlipWithMask(grey, grey, mask, mode);
			if (ret == 0)
			{
				ret = (mask == null) ? Module1.EilImgFlip(color, color, mode) : Module1.EilImgFlipWithMask(color, color, mask, mode);
			}
			return ret;
		}

		private static _EIL_FLIPMODE FlipMode(EOperation operation)
		{
			// Search calls this only for the three flip operations; any other value falls to
			// FlipBoth.
			switch (operation)
			{
				case EOperation.FlipHorizontal:
					return _EIL_FLIPMODE.EIL_FLIPMODE_HORIZONTAL;
				case EOperation.FlipVertical:
					return _EIL_FLIPMODE.EIL_FLIPMODE_VERTICAL;
				default:
					return _EIL_FLIPMODE.EIL_FLIPMODE_BOTH;
			}
		}

		private static _EIL_MORPHMODE MorphMode(EOperation operation)
		{
			// Any operation not listed maps to THICKEN; Search calls this only for the six
			// morphology operations.
			switch (operation)
			{
				case EOperation.Open:
					return _EIL_MORPHMODE.EIL_MORPHMODE_OPEN;
				case EOperation.Close:
					return _EIL_MORPHMODE.EIL_MORPHMODE_CLOSE;
				case EOperation.Erode:
					return _EIL_MORPHMODE.EIL_MORPHMODE_ERODE;
				case EOperation.Dilate:
					return _EIL_MORPHMODE.EIL_MORPHMODE_DILATE;
				case EOperation.Thin:
					return _EIL_MORPHMODE.EIL_MORPHMODE_THIN;
				default:
					return _EIL_MORPHMODE.EIL_MORPHMODE_THICKEN;
			}
		}

		private static _EIL_CNVMODE ConvMode(EOperation operation)
		{
			// Any operation not listed maps to LAPLACE2; Search calls this only for the nine
			// filter operations.
			switch (operation)
			{
				case EOperation.Smooth:
					return _EIL_CNVMODE.EIL_CNVMODE_SMOOTH;
				case EOperation.Sharpen1:
					return _EIL_CNVMODE.EIL_CNVMODE_SHARPEN1;
				case EOperation.Sharpen2:
					return _EIL_CNVMODE.EIL_CNVMODE_SHARPEN2;
				case EOperation.HorizontalEdge:
					return _EIL_CNVMODE.EIL_CNVMODE_HORZEDGE;
				case EOperation.VerticalEdge:
					return _EIL_CNVMODE.EIL_CNVMODE_VERTEDGE;
				case EOperation.EdgeDetect1:
					return _EIL_CNVMODE.EIL_CNVMODE_EDGE1;
				case EOperation.EdgeDetect2:
					return _EIL_CNVMODE.EIL_CNVMODE_EDGE2;
				case EOperation.LaPlace1:
					return _EIL_CNVMODE.EIL_CNVMODE_LAPLACE1;
				default:
					return _EIL_CNVMODE.EIL_CNVMODE_LAPLACE2;
			}
		}
	}
}

using System;
using System.IO;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGCorrelation object: it finds its taught model (the image under the model window)
	/// in the search window by normalised grey-value correlation, optionally over an angle range.
	/// Results are at the model origin; scores run from 0 to 1000.
	/// </summary>
	public unsafe class CCorrelation : CSearchObject
	{
		/// <summary>
		/// the maximum number of correlation results which can be found per step
		/// </summary>
		private static int CORR_MAX_NUMBERTOFIND = 100;

		/// <summary>
		/// the taught model in the image library
		/// </summary>
		protected _EIL_PATMDL m_model;

		// ---------
		// PUBLIC
		// ---------

		public CCorrelation()
		{
			m_objectType = EObjectTypes.V_CORR;
			m_canMultiSearch = true;
			m_canShowModel = true;
			m_hasModel = true;
			m_hasModelWindow = true;
			m_hasSearchWindow = true;
			m_hasPixelXYUResult = true;
			m_teachable = true;
			m_accept = 700;
			m_confusion = 800;
			m_angleRange = 10.0;
			m_maxNumberToFind = CCorrelation.CORR_MAX_NUMBERTOFIND;
			m_modelOrgAutoCenter = true;
			m_modelWin = new CVisWindow(25, 25, 50, 50);
			m_showModelWin = new CVisWindow();
			m_model = new _EIL_PATMDL();
		}

		~CCorrelation()
		{
			this.DeleteNativeModel();
		}

		public override void DeleteModel()
		{
			this.DeleteNativeModel();
			m_modelOK = false;
			m_modelDeleted = true;
		}

		/// <summary>
		/// The don't-care pixels of the model, a byte a model pixel row by row: nonzero where the
		/// pixel is left out of the search.
		/// </summary>
		public override int GetDontCarePixels(ref byte[] data, ref int byteCount)
		{
			CImageMivolix* mask;
			_EIL_IMG* eil;
			int ret, x, y;

			if (!m_modelOK)
			{
				return 7511;
			}
			mask = NewImage(false);
			ret = Module1.ImageCreate(mask, m_model.width, m_model.height);
			if (ret == 0)
			{
				ret = this.NativeModelMask(mask, false);
			}
			if (ret == 0)
			{
				eil = Module1.ImageGetEil(mask);
				byteCount = eil->width * eil->height;
				data = new byte[byteCount];
				for (y = 0; y < eil->height; y++)
				{
					for (x = 0; x < eil->width; x++)
					{
						data[y * eil->width + x] = (byte)((((byte*)eil->pixels)[y * eil->pitch + x] == 0) ? 1 : 0);
					}
				}
			}
			ReleaseSearchImage(mask, null);
			return MivolixProcessor.CheckMivolixError(ret);
		}

		public override int GetModelInfo(ref double modelOrgX, ref double modelOrgY, ref int modelWidth, ref int modelHeight)
		{
			if (!m_modelOK)
			{
				return 7511;
			}
			modelOrgX = m_modelOrgX;
			modelOrgY = m_modelOrgY;
			modelWidth = m_model.width;
			modelHeight = m_model.height;
			return 0;
		}

		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			props.RemoveAll();
			props.Data = this.m_propData;
			props.SupportedVersions = this.Sequence.CameraSupportedVersions;

			this.AddCommonProperty(props, EVisionProps.VP_ABORTSEQONFAIL);
			this.AddCommonProperty(props, EVisionProps.VP_ACCEPT, 700);
			this.AddAngleProps(props);
			this.AddCommonProperty(props, EVisionProps.VP_CAPTION);
			this.AddCenterPointProps(props);
			this.AddCommonProperty(props, EVisionProps.VP_CONFUSION, 800);
			this.AddCommonProperty(props, EVisionProps.VP_CURRESULT);
			this.AddCommonProperty(props, EVisionProps.VP_ENABLED);
			this.AddCommonProperty(props, EVisionProps.VP_FAILCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_FRAME);
			this.AddCommonProperty(props, EVisionProps.VP_FRAMERESULT);
			this.AddCommonProperty(props, EVisionProps.VP_GRAPHICS);
			this.AddCommonProperty(props, EVisionProps.VP_LABELBACKCOLOR);
			this.AddModelWinProps(props);
			this.AddCommonProperty(props, EVisionProps.VP_NAME);
			this.AddCommonProperty(props, EVisionProps.VP_NUMTOFIND);
			this.AddCommonProperty(props, EVisionProps.VP_PASSCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_PASSTYPE);
			this.AddCommonProperty(props, EVisionProps.VP_REJECTONEDGE);
			this.AddSearchWinProps(props);
			this.AddCommonProperty(props, EVisionProps.VP_SHOWMODEL);
			this.AddCommonProperty(props, EVisionProps.VP_SORT);
		}

		public override void GetGUIResults(CMyProperties results)
		{
			results.RemoveAll();
			this.AddCommonResult(results, EVisionProps.VP_ANGLE);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAX);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAY);
			this.AddCommonResult(results, EVisionProps.VP_FOUND);
			this.AddCommonResult(results, EVisionProps.VP_FOUNDONEDGE);
			this.AddCommonResult(results, EVisionProps.VP_NUMFOUND);
			this.AddCommonResult(results, EVisionProps.VP_PASSED);
			this.AddCommonResult(results, EVisionProps.VP_PIXELX);
			this.AddCommonResult(results, EVisionProps.VP_PIXELY);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTX);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTY);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTU);
			this.AddCommonResult(results, EVisionProps.VP_SCORE);
			this.AddCommonResult(results, EVisionProps.VP_TIME);
		}

		/// <summary>
		/// Reads the settings; the vision server also reads the model saved beside the project, a
		/// client takes the model as taught when that file exists.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Load(CWBCommon wb)
		{
			string prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);

			base.Load(wb);
			m_accept = wb.EnvGetValue(prefix + "Accept", 700);
			m_confusion = wb.EnvGetValue(prefix + "Confusion", 800);
			m_angleEnable = wb.EnvGetValue(prefix + "AngleEnable", false);
			m_angleRange = wb.EnvGetValue(prefix + "AngleRange", 10.0);
			this.LoadSavedModel();
			m_changed = false;
			return true;
		}

		/// <summary>
		/// Reads a model file saved by SaveModel. A missing file is an error only when
		/// fileMustExist is set.
		/// </summary>
		public override int LoadModel(string path, [MarshalAs(UnmanagedType.U1)] bool fileMustExist)
		{
			int ret;

			if (!File.Exists(path))
			{
				return fileMustExist ? 7508 : 0;
			}
			ret = this.RestoreNativeModel(path);
			if (ret == 0)
			{
				m_modelOK = true;
				m_modelDeleted = false;
			}
			return MivolixProcessor.CheckMivolixError(ret);
		}

		public override int SaveModel(string path)
		{
			int ret;

			if (!m_modelOK)
			{
				return 7511;
			}
			ret = this.SaveNativeModel(path);
			if (ret == 0)
			{
				m_modelChanged = false;
			}
			return MivolixProcessor.CheckMivolixError(ret);
		}

		/// <summary>
		/// Takes the don't-care pixels (as GetDontCarePixels gives them) into the model and keeps
		/// the model in the model file beside the project.
		/// </summary>
		public override int SetDontCarePixels(byte[] dontCarePixels)
		{
			CImageMivolix* mask;
			_EIL_IMG* eil;
			int ret, x, y;

			if (!m_modelOK)
			{
				return 7511;
			}
			mask = NewImage(false);
			ret = Module1.ImageCreate(mask, m_model.width, m_model.height);
			if (ret == 0)
			{
				eil = Module1.ImageGetEil(mask);
				for (y = 0; y < eil->height; y++)
				{
					for (x = 0; x < eil->width; x++)
					{
						((byte*)eil->pixels)[y * eil->pitch + x] = (byte)((dontCarePixels[y * eil->width + x] != 0) ? 0 : 255);
					}
				}
				ret = this.NativeModelMask(mask, true);
			}
			ReleaseSearchImage(mask, null);
			ret = MivolixProcessor.CheckMivolixError(ret);
			if (ret == 0 && !string.IsNullOrEmpty(Sequence.Project.ProjectDir))
			{
				ret = this.SaveModel(this.GetModelFileName());
			}
			return ret;
		}

		/// <summary>
		/// Draws the model into the sequence's image as the show-model display shows it: zoomed,
		/// centred where it fits the image, else from the image's left or top edge scrolled by the
		/// offsets (in zoomed pixels); the rest of the image is black.
		/// </summary>
		public override int ShowModel(double zoom, int xOffset, int yOffset)
		{
			CImageMivolix* image;
			int ret, width, height;
			double left, top;

			if (!m_modelOK)
			{
				return 7511;
			}
			this.ImageBuffer = Sequence.ImageBuffer;
			if (m_mivolixImageBuffer == null)
			{
				return 7529;
			}
			image = NewImage(false);
			ret = Module1.ImageCreate(image, m_model.width, m_model.height);
			if (ret == 0)
			{
				ret = this.DrawNativeModel(image);
			}
			if (ret == 0)
			{
				width = Module1.gj(m_mivolixImageBuffer);
				height = Module1.gh(m_mivolixImageBuffer);
				left = (m_model.width * zoom <= width) ? (width - m_model.width * zoom) / 2 : -xOffset;
				top = (m_model.height * zoom <= height) ? (height - m_model.height * zoom) / 2 : -yOffset;
				// pixel centres: model pixel 0 covers [left, left + zoom)
				ret = Module1.EilImgMoveEx(Module1.ImageGetEil(image), Module1.ImageGetEil(m_mivolixImageBuffer), -0.5, -0.5, left - 0.5, top - 0.5, 0.0, zoom, _EIL_ITPLALG.EIL_ITPLALG_NEAREST);
			}
			ReleaseSearchImage(image, null);
			return MivolixProcessor.CheckMivolixError(ret);
		}

		/// <summary>
		/// Teaches the model from the image under the model window. A client passes the call to
		/// the vision server and takes the model as taught, with the server's model origin; the
		/// server keeps the model in the model file beside the project.
		/// </summary>
		public override int Teach([MarshalAs(UnmanagedType.U1)] bool addSample, [MarshalAs(UnmanagedType.U1)] bool keepDontCares)
		{
			int ret;
			CImageMivolix* image;
			CImageMivolix* mask;
			int left, top;

			if (!Vision.ServerMode)
			{
				ret = this.TeachOnServer(addSample, keepDontCares);
				if (ret == 0)
				{
					m_modelDeleted = false;
					this.VGet(EVisionProps.VP_MODELORGX, ref m_modelOrgX);
					this.VGet(EVisionProps.VP_MODELORGY, ref m_modelOrgY);
				}
				return ret;
			}
			this.ImageBuffer = Sequence.ImageBuffer;
			ret = this.GetSearchImage(m_mivolixImageBuffer, m_modelWin, out image, out mask, out left, out top);
			if (ret == 0)
			{
				ret = MivolixProcessor.CheckMivolixError(this.CreateNativeModel(image));
				ReleaseSearchImage(image, mask);
			}
			else if (ret < 0)
			{
				// a model window outside the image
				ret = 7509;
			}
			if (ret == 0)
			{
				m_modelOK = true;
				m_modelDeleted = false;
				m_modelChanged = true;
				if (m_modelOrgAutoCenter)
				{
					m_modelOrgX = m_modelWin.Width / 2.0;
					m_modelOrgY = m_modelWin.Height / 2.0;
				}
				if (!string.IsNullOrEmpty(Sequence.Project.ProjectDir))
				{
					ret = this.SaveModel(this.GetModelFileName());
				}
			}
			return ret;
		}

		public override int Teach()
		{
			return this.Teach(false, false);
		}

		// ---------
		// PROTECTED
		// ---------

		protected void AddAngleProps(CVisProperties props)
		{
			props.Create((int)EVisionProps.VP_ANGLEENABLE, "AngleEnable", 15005, 0, m_angleEnable, "", false, true, EPropValueStyle.DropDown);
			props.Create((int)EVisionProps.VP_ANGLERANGE, "AngleRange", 15008, 0, m_angleRange, "deg", 10.0, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 5, "");
		}

		protected virtual int CreateNativeModel(CImageMivolix* image)
		{
			_EIL_PATMDL_PROPERTY prop = new _EIL_PATMDL_PROPERTY();

			prop.size = sizeof(_EIL_PATMDL_PROPERTY);
			fixed (_EIL_PATMDL* model = &m_model)
			{
				return Module1.EilPatModelCreate(Module1.ImageGetEil(image), model, &prop);
			}
		}

		protected virtual int DrawNativeModel(CImageMivolix* image)
		{
			fixed (_EIL_PATMDL* model = &m_model)
			{
				return Module1.EilPatModelDraw(model, Module1.ImageGetEil(image));
			}
		}

		/// <summary>
		/// Reads the model's mask into mask, or with set takes mask as the model's mask (0: don't
		/// care).
		/// </summary>
		protected virtual int NativeModelMask(CImageMivolix* mask, bool set)
		{
			fixed (_EIL_PATMDL* model = &m_model)
			{
				return set ? Module1.EilPatModelSetMask(model, Module1.ImageGetEil(mask)) : Module1.EilPatModelGetMask(model, Module1.ImageGetEil(mask));
			}
		}

		protected virtual void DeleteNativeModel()
		{
			if (m_model.handle != 0)
			{
				fixed (_EIL_PATMDL* model = &m_model)
				{
					Module1.EilPatModelDelete(model);
				}
			}
		}

		protected virtual int RestoreNativeModel(string path)
		{
			sbyte* ansiPath = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(path);
			int ret;

			fixed (_EIL_PATMDL* model = &m_model)
			{
				ret = Module1.EilPatModelRestore(model, ansiPath);
			}
			Marshal.FreeHGlobal((IntPtr)(void*)ansiPath);
			return ret;
		}

		protected virtual int SaveNativeModel(string path)
		{
			sbyte* ansiPath = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(path);
			int ret;

			fixed (_EIL_PATMDL* model = &m_model)
			{
				ret = Module1.EilPatModelSave(model, ansiPath);
			}
			Marshal.FreeHGlobal((IntPtr)(void*)ansiPath);
			return ret;
		}

		protected virtual int SearchNativeModel(CImageMivolix* image, CImageMivolix* mask, _EIL_PAT_PROPERTY* prop, _EIL_PAT_RESULT_HEADER* header, _EIL_PAT_RESULT_ITEM* items)
		{
			fixed (_EIL_PATMDL* model = &m_model)
			{
				return (mask == null) ?
					Module1.EilPatSearch(Module1.ImageGetEil(image), model, prop, header, items) :
					Module1.EilPatSearchWithMask(Module1.ImageGetEil(image), Module1.ImageGetEil(mask), model, prop, header, items);
			}
		}

		/// <summary>
		/// Finds the model in win; each result is placed at the model origin, turned with the
		/// found angle.
		/// </summary>
		protected override int Search(CVisWindow win, int firstResult, int maxResults)
		{
			CImageMivolix* image;
			CImageMivolix* mask;
			int left, top, ret, i, n;
			double angle, ox, oy;
			_EIL_PAT_PROPERTY prop = new _EIL_PAT_PROPERTY();
			_EIL_PAT_RESULT_HEADER header = new _EIL_PAT_RESULT_HEADER();
			_EIL_PAT_RESULT_ITEM[] items = new _EIL_PAT_RESULT_ITEM[maxResults];

			if (!m_modelOK)
			{
				return 7511;
			}
			ret = this.GetSearchImage(m_mivolixImageBuffer, win, out image, out mask, out left, out top);
			if (ret != 0)
			{
				return ret < 0 ? 0 : ret;
			}
			prop.size = sizeof(_EIL_PAT_PROPERTY);
			prop.accept = m_accept;
			prop.confusion = m_confusion;
			prop.maxresults = maxResults;
			prop.angleenable = m_angleEnable ? 1 : 0;
			prop.anglestart = -m_angleRange;
			prop.angleend = m_angleRange;
			prop.anglestep = 1.0;
			prop.timeout = m_timeout;
			fixed (_EIL_PAT_RESULT_ITEM* pItems = items)
			{
				ret = this.SearchNativeModel(image, mask, &prop, &header, pItems);
			}
			ReleaseSearchImage(image, mask);
			if (ret != 0)
			{
				return MivolixProcessor.CheckMivolixError(ret);
			}

			for (i = 0; i < header.numfound; i++)
			{
				n = firstResult + i;
				angle = items[i].angle * Module1.dp;
				// The origin's offset from the model centre, turned counterclockwise on screen.
				ox = m_modelOrgX - (m_model.width - 1) / 2.0;
				oy = m_modelOrgY - (m_model.height - 1) / 2.0;
				m_results[n].Found = true;
				m_results[n].PixelX = items[i].x + left + ox * Math.Cos(angle) + oy * Math.Sin(angle);
				m_results[n].PixelY = items[i].y + top - ox * Math.Sin(angle) + oy * Math.Cos(angle);
				m_results[n].Angle = items[i].angle;
				m_results[n].Score = items[i].score;
				m_results[n].Scale = items[i].scale;
				m_results[n].TimedOut = header.timedout != 0;
				m_results[n].FoundOnEdge = this.IsFoundOnEdge(n);
			}
			return 0;
		}
	}
}

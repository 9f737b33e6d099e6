using System;
using System.IO;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGDefectFinder object: it compares its search window with the template taught
	/// from a good part. Pixels brighter by more than DefectLevelThreshPos percent of full scale, or
	/// darker by more than DefectLevelThreshNeg, are defect pixels; connected ones whose area lies
	/// between MinArea and MaxArea are the defects found, with the blob measurements.
	/// </summary>
	public unsafe class CDefectFinder : CBlob
	{
		/// <summary>
		/// the taught template: the grey image of the search window
		/// </summary>
		private CImageMivolix* m_template;

		// ---------
		// PUBLIC
		// ---------

		public CDefectFinder()
		{
			m_objectType = EObjectTypes.V_DEFECTFINDER;
			m_hasModel = true;
			m_teachable = true;
			m_canShowModel = false;
			m_minArea = 1;
			m_passType = EPassTypes.AllNotFound;
			m_template = null;
		}

		~CDefectFinder()
		{
			this.DeleteModel();
		}

		public override void DeleteModel()
		{
			if (m_template != null)
			{
				Module1.ImageDelete(m_template, 1);
				m_template = null;
			}
			m_modelOK = false;
		}

		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			base.GetGUIProps(props, mode);
			props.Create((int)EVisionProps.VP_DEFECTLEVELTHRESHNEG, "DefectLevelThreshNeg", 0, 0, m_defectLevelThreshNeg, "%", DEFAULT_DEFECTLEVELTHRESHNEG, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, "");
			props.Create((int)EVisionProps.VP_DEFECTLEVELTHRESHPOS, "DefectLevelThreshPos", 0, 0, m_defectLevelThreshPos, "%", DEFAULT_DEFECTLEVELTHRESHPOS, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, "");
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Load(CWBCommon wb)
		{
			base.Load(wb);
			this.LoadSavedModel();
			m_changed = false;
			return true;
		}

		/// <summary>
		/// Reads a template saved by SaveModel (a BMP image).
		/// </summary>
		public override int LoadModel(string path, [MarshalAs(UnmanagedType.U1)] bool fileMustExist)
		{
			sbyte* ansiPath;
			int ret;

			if (!File.Exists(path))
			{
				return fileMustExist ? 7508 : 0;
			}
			this.DeleteModel();
			m_template = NewImage(false);
			ansiPath = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(path);
			ret = Module1.ImageImport(m_template, ansiPath);
			Marshal.FreeHGlobal((IntPtr)(void*)ansiPath);
			m_modelOK = (ret == 0);
			return MivolixProcessor.CheckMivolixError(ret);
		}

		public override int SaveModel(string path)
		{
			if (!m_modelOK)
			{
				return 7511;
			}
			m_modelChanged = false;
			return MivolixProcessor.CheckMivolixError(Module1.ImageExport(m_template, path, _EIL_IMPFMT.EIL_IMPFMT_BMP));
		}

		/// <summary>
		/// Takes the image under the search window as the template of a good part. A client passes
		/// the call to the vision server and takes the model as taught.
		/// </summary>
		public override int Teach([MarshalAs(UnmanagedType.U1)] bool addSample, [MarshalAs(UnmanagedType.U1)] bool keepDontCares)
		{
			CImageMivolix* image;
			CImageMivolix* mask;
			int left, top, ret;

			if (!Vision.ServerMode)
			{
				return this.TeachOnServer(addSample, keepDontCares);
			}
			this.ImageBuffer = Sequence.ImageBuffer;
			ret = this.GetSearchImage(m_mivolixImageBuffer, m_searchWin, out image, out mask, out left, out top);
			if (ret < 0)
			{
				return 7509;
			}
			if (ret != 0)
			{
				return ret;
			}
			this.DeleteModel();
			m_template = NewImage(false);
			ret = Module1.ImageCreate(m_template, Module1.gj(image), Module1.gh(image));
			if (ret == 0)
			{
				ret = Module1.ImageCopy(m_template, image);
			}
			ReleaseSearchImage(image, mask);
			ret = MivolixProcessor.CheckMivolixError(ret);
			m_modelOK = (ret == 0);
			if (ret == 0)
			{
				m_modelChanged = true;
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

		/// <summary>
		/// Compares the window with the template, which must have the window's size.
		/// </summary>
		protected override int Search(CVisWindow win, int firstResult, int maxResults)
		{
			CImageMivolix* image;
			CImageMivolix* mask;
			int left, top, ret, i, n;
			_EIL_DEFECT_PROPERTY prop = new _EIL_DEFECT_PROPERTY();
			_EIL_DEFECT_RESULT_HEADER header = new _EIL_DEFECT_RESULT_HEADER();
			_EIL_DEFECT_RESULT_ITEM[] items = new _EIL_DEFECT_RESULT_ITEM[maxResults];

			if (!m_modelOK)
			{
				return 7511;
			}
			ret = this.GetSearchImage(m_mivolixImageBuffer, win, out image, out mask, out left, out top);
			if (ret != 0)
			{
				return ret < 0 ? 0 : ret;
			}
			if (Module1.gj(image) != Module1.gj(m_template) || Module1.gh(image) != Module1.gh(m_template))
			{
				ReleaseSearchImage(image, mask);
				return 7511;
			}
			prop.size = sizeof(_EIL_DEFECT_PROPERTY);
			prop.threshpos = Math.Max(1, (m_defectLevelThreshPos * 255 + 50) / 100);
			prop.threshneg = Math.Max(1, (m_defectLevelThreshNeg * 255 + 50) / 100);
			prop.minarea = m_minArea;
			prop.maxarea = m_maxArea;
			prop.maxresults = maxResults;
			fixed (_EIL_DEFECT_RESULT_ITEM* pItems = items)
			{
				ret = (mask == null) ?
					Module1.EilDefectSearch(Module1.ImageGetEil(image), Module1.ImageGetEil(m_template), &prop, &header, pItems) :
					Module1.EilDefectSearchWithMask(Module1.ImageGetEil(image), Module1.ImageGetEil(m_template), Module1.ImageGetEil(mask), &prop, &header, pItems);
			}
			ReleaseSearchImage(image, mask);
			if (ret != 0)
			{
				return MivolixProcessor.CheckMivolixError(ret);
			}
			for (i = 0; i < header.numfound; i++)
			{
				n = firstResult + i;
				this.SetBlobResult(n, items[i].area, items[i].cx + left + 0.5, items[i].cy + top + 0.5, items[i].angle,
					items[i].perimeter, items[i].minx + left, items[i].maxx + left, items[i].miny + top, items[i].maxy + top,
					items[i].compactness, items[i].holes, items[i].majord, items[i].minord, items[i].maxferet, items[i].roughness);
			}
			return 0;
		}
	}
}

using System;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGGeometric object: it finds its taught model like a correlation object, through
	/// the geometric model functions of the image library, and keeps the model's edge pixels for
	/// showing the model.
	/// </summary>
	public unsafe class CGeometric : CCorrelation
	{
		/// <summary>
		/// the polarities a geometric search accepts
		/// </summary>
		public enum ESearchPolarity
		{
			Same = 1,
			SameAndReversed = 2,
			Blended = 3,
		}

		/// <summary>
		/// the geometric model in the image library
		/// </summary>
		private _EIL_GEOMDL m_geoModel;

		/// <summary>
		/// the model's edge pixels, for showing the model
		/// </summary>
		private double[] m_edgePixelsX;
		private double[] m_edgePixelsY;

		private bool m_needReloadEdgePixels;

		// ---------
		// PUBLIC
		// ---------

		public CGeometric()
		{
			m_objectType = EObjectTypes.V_GEO;
			m_timeout = 2000;
			m_geoModel = new _EIL_GEOMDL();
			m_needReloadEdgePixels = true;
		}

		/// <summary>
		/// 0: the image library holds the geometric search
		/// </summary>
		public static int GeometricCheck()
		{
			return 0;
		}

		/// <summary>
		/// 0: the image library holds the polar search
		/// </summary>
		public static int PolarCheck()
		{
			return 0;
		}

		/// <summary>
		/// whether a result was found with reversed polarity; the search finds the taught
		/// polarity only
		/// </summary>
		public new bool this[int result]
		{
			get
			{
				this.CheckResult(result, true, false);
				return false;
			}
		}

		public bool get_Overlapped(int result)
		{
			this.CheckResult(result, true, false);
			return false;
		}

		public bool NeedReloadEdgePixels
		{
			get
			{
				return m_needReloadEdgePixels;
			}
			set
			{
				m_needReloadEdgePixels = value;
			}
		}

		/// <summary>
		/// Fetches the model's edge pixels: from the image library in the vision server, from the
		/// camera for a network camera. A local client has no way to ask for them and keeps what
		/// it has.
		/// </summary>
		public void GetEdgePixels()
		{
			CCamera cam = Sequence.Project.get_Cameras(Sequence.Camera);
			int[] chainIndices = null;
			double[] chain;
			int count = 0;
			int i;

			m_needReloadEdgePixels = false;
			if (Vision.ServerMode)
			{
				if (!m_modelOK)
				{
					m_edgePixelsX = null;
					m_edgePixelsY = null;
					return;
				}
				fixed (_EIL_GEOMDL* model = &m_geoModel)
				{
					Module1.EilGeomModelGetChain(model, null, &count);
					chain = new double[2 * Math.Max(count, 1)];
					fixed (double* pChain = chain)
					{
						Module1.EilGeomModelGetChain(model, pChain, &count);
					}
				}
				m_edgePixelsX = new double[count];
				m_edgePixelsY = new double[count];
				for (i = 0; i < count; i++)
				{
					m_edgePixelsX[i] = chain[2 * i];
					m_edgePixelsY[i] = chain[2 * i + 1];
				}
			}
			else if (cam != null && cam.IsRealNetworkCamera && !Vision.OffLineMode)
			{
				cam.NetworkCamera.GetEdgePixels(Sequence.Name, m_name, ref chainIndices, ref m_edgePixelsX, ref m_edgePixelsY);
			}
		}

		/// <summary>
		/// In model display the edge pixels are marked on the model window.
		/// </summary>
		public override void Draw()
		{
			int i;

			base.Draw();
			if (this.Mode != EMode.ShowModel || m_edgePixelsX == null || m_hidden)
			{
				return;
			}
			Sequence.GDI.ForeColor = m_passColor;
			for (i = 0; i < m_edgePixelsX.Length; i++)
			{
				Sequence.GDI.DrawLine(m_modelWin.X1 + m_edgePixelsX[i], m_modelWin.Y1 + m_edgePixelsY[i], m_modelWin.X1 + m_edgePixelsX[i] + 1, m_modelWin.Y1 + m_edgePixelsY[i]);
			}
		}

		public override int Teach([MarshalAs(UnmanagedType.U1)] bool addSample, [MarshalAs(UnmanagedType.U1)] bool keepDontCares)
		{
			int ret = base.Teach(addSample, keepDontCares);

			if (ret == 0)
			{
				m_needReloadEdgePixels = true;
			}
			return ret;
		}

		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			base.GetGUIProps(props, mode);
			props.Create((int)EVisionProps.VP_TIMEOUT, "Timeout", 0, 0, m_timeout, "ms", 2000, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 6, "");
		}

		public override void GetGUIResults(CMyProperties results)
		{
			base.GetGUIResults(results);
			results.Create((int)EVisionProps.VP_OVERLAPPED, "Overlapped", 0, 0, "");
			results.Create((int)EVisionProps.VP_REVERSED, "Reversed", 0, 0, "");
			this.AddCommonResult(results, EVisionProps.VP_SCALE);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Load(CWBCommon wb)
		{
			string prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);

			base.Load(wb);
			m_timeout = wb.EnvGetValue(prefix + "Timeout", 2000);
			m_needReloadEdgePixels = true;
			m_changed = false;
			return true;
		}

		// ---------
		// PROTECTED
		// ---------

		protected override int CreateNativeModel(CImageMivolix* image)
		{
			_EIL_GEOMDL_PROPERTY prop = new _EIL_GEOMDL_PROPERTY();

			int ret;

			prop.size = sizeof(_EIL_GEOMDL_PROPERTY);
			fixed (_EIL_GEOMDL* model = &m_geoModel)
			{
				ret = Module1.EilGeomModelCreate(Module1.ImageGetEil(image), model, &prop);
			}
			m_model.width = m_geoModel.width;
			m_model.height = m_geoModel.height;
			return ret;
		}

		protected override void DeleteNativeModel()
		{
			if (m_geoModel.handle != 0)
			{
				fixed (_EIL_GEOMDL* model = &m_geoModel)
				{
					Module1.EilGeomModelDelete(model);
				}
			}
		}

		protected override int DrawNativeModel(CImageMivolix* image)
		{
			fixed (_EIL_GEOMDL* model = &m_geoModel)
			{
				return Module1.EilGeomModelDraw(model, Module1.ImageGetEil(image));
			}
		}

		protected override int NativeModelMask(CImageMivolix* mask, bool set)
		{
			fixed (_EIL_GEOMDL* model = &m_geoModel)
			{
				return set ? Module1.EilGeomModelSetMask(model, Module1.ImageGetEil(mask)) : Module1.EilGeomModelGetMask(model, Module1.ImageGetEil(mask));
			}
		}

		protected override int RestoreNativeModel(string path)
		{
			sbyte* ansiPath = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(path);
			int ret;

			fixed (_EIL_GEOMDL* model = &m_geoModel)
			{
				ret = Module1.EilGeomModelRestore(model, ansiPath);
			}
			Marshal.FreeHGlobal((IntPtr)(void*)ansiPath);
			m_model.width = m_geoModel.width;
			m_model.height = m_geoModel.height;
			return ret;
		}

		protected override int SaveNativeModel(string path)
		{
			sbyte* ansiPath = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(path);
			int ret;

			fixed (_EIL_GEOMDL* model = &m_geoModel)
			{
				ret = Module1.EilGeomModelSave(model, ansiPath);
			}
			Marshal.FreeHGlobal((IntPtr)(void*)ansiPath);
			return ret;
		}

		protected override int SearchNativeModel(CImageMivolix* image, CImageMivolix* mask, _EIL_PAT_PROPERTY* prop, _EIL_PAT_RESULT_HEADER* header, _EIL_PAT_RESULT_ITEM* items)
		{
			// The geometric structures have the same layout as the pattern ones.
			m_model.width = m_geoModel.width;
			m_model.height = m_geoModel.height;
			fixed (_EIL_GEOMDL* model = &m_geoModel)
			{
				return (mask == null) ?
					Module1.EilGeomSearch(Module1.ImageGetEil(image), model, (_EIL_GEOM_PROPERTY*)prop, (_EIL_GEOM_RESULT_HEADER*)header, (_EIL_GEOM_RESULT_ITEM*)items) :
					Module1.EilGeomSearchWithMask(Module1.ImageGetEil(image), Module1.ImageGetEil(mask), model, (_EIL_GEOM_PROPERTY*)prop, (_EIL_GEOM_RESULT_HEADER*)header, (_EIL_GEOM_RESULT_ITEM*)items);
			}
		}
	}
}

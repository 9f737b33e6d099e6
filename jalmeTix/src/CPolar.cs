using System;
using System.IO;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGPolar object: it finds how far a part is turned about its centre (the search
	/// window's centre, which may follow a center point step or a frame). The grey values along
	/// a ring of Radius, averaged over Thickness, are taught as the model; a run finds the turn
	/// (degrees, counterclockwise) that best matches the model by normalised correlation.
	/// </summary>
	public unsafe class CPolar : CSearchObject
	{
		/// <summary>
		/// samples on the ring, one per degree
		/// </summary>
		private static int POLAR_SAMPLES = 360;

		private int m_thickness;
		private double[] m_profile;

		// ---------
		// PUBLIC
		// ---------

		public CPolar()
		{
			m_objectType = EObjectTypes.V_POLAR;
			m_canMultiSearch = true;
			m_hasModel = true;
			m_hasModelWindow = true;
			m_hasSearchWindow = true;
			m_hasPixelXYUResult = true;
			m_teachable = true;
			m_accept = 700;
			m_radius = 50;
			m_thickness = 5;
			m_defaultSearchWinType = EWindowType.Circle;
			m_searchWin.WindowType = EWindowType.Circle;
			m_profile = null;
		}

		/// <summary>
		/// the width (pixels) of the ring that is averaged
		/// </summary>
		public int Thickness
		{
			get
			{
				return m_thickness;
			}
			set
			{
				this.SetProperty(EVisionProps.VP_THICKNESS, ref m_thickness, value, 1, 100);
			}
		}

		public override int Radius
		{
			get
			{
				return m_radius;
			}
			set
			{
				this.SetProperty(EVisionProps.VP_RADIUS, ref m_radius, value, 1, 10000);
			}
		}

		public override void DeleteModel()
		{
			m_profile = null;
			m_modelOK = false;
		}

		/// <summary>
		/// The ring of the model: its radius and thickness.
		/// </summary>
		public override int GetModelInfo(ref double modelOrgX, ref double modelOrgY, ref int modelWidth, ref int modelHeight)
		{
			modelOrgX = m_radius;
			modelOrgY = m_thickness;
			modelWidth = 2 * m_radius;
			modelHeight = 2 * m_radius;
			return 0;
		}

		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			props.RemoveAll();
			props.Data = this.m_propData;
			props.SupportedVersions = this.Sequence.CameraSupportedVersions;

			this.AddCommonProperty(props, EVisionProps.VP_ABORTSEQONFAIL);
			this.AddCommonProperty(props, EVisionProps.VP_ACCEPT, 700);
			this.AddCommonProperty(props, EVisionProps.VP_CAPTION);
			this.AddCenterPointProps(props);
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
			this.AddCommonProperty(props, EVisionProps.VP_RADIUS);
			this.AddSearchWinProps(props);
			props.Create((int)EVisionProps.VP_THICKNESS, "Thickness", 0, 0, m_thickness, "pixels", 5, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, "");
		}

		public override void GetGUIResults(CMyProperties results)
		{
			results.RemoveAll();
			this.AddCommonResult(results, EVisionProps.VP_ANGLE);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAX);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAY);
			this.AddCommonResult(results, EVisionProps.VP_FOUND);
			this.AddCommonResult(results, EVisionProps.VP_PASSED);
			this.AddCommonResult(results, EVisionProps.VP_PIXELX);
			this.AddCommonResult(results, EVisionProps.VP_PIXELY);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTX);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTY);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTU);
			this.AddCommonResult(results, EVisionProps.VP_SCORE);
			this.AddCommonResult(results, EVisionProps.VP_TIME);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Load(CWBCommon wb)
		{
			string prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);

			base.Load(wb);
			m_accept = wb.EnvGetValue(prefix + "Accept", 700);
			m_radius = wb.EnvGetValue(prefix + "Radius", 50);
			m_thickness = wb.EnvGetValue(prefix + "Thickness", 5);
			this.LoadSavedModel();
			m_changed = false;
			return true;
		}

		/// <summary>
		/// Reads a model file saved by SaveModel: the ring's samples as doubles.
		/// </summary>
		public override int LoadModel(string path, [MarshalAs(UnmanagedType.U1)] bool fileMustExist)
		{
			BinaryReader reader;
			int i;

			if (!File.Exists(path))
			{
				return fileMustExist ? 7508 : 0;
			}
			using (reader = new BinaryReader(File.OpenRead(path)))
			{
				m_profile = new double[CPolar.POLAR_SAMPLES];
				for (i = 0; i < m_profile.Length; i++)
				{
					m_profile[i] = reader.ReadDouble();
				}
			}
			m_modelOK = true;
			return 0;
		}

		public override int SaveModel(string path)
		{
			BinaryWriter writer;
			int i;

			if (!m_modelOK)
			{
				return 7511;
			}
			using (writer = new BinaryWriter(File.Create(path)))
			{
				for (i = 0; i < m_profile.Length; i++)
				{
					writer.Write(m_profile[i]);
				}
			}
			m_modelChanged = false;
			return 0;
		}

		/// <summary>
		/// Takes the ring around the search window's centre as the model. A client passes the call
		/// to the vision server and takes the model as taught.
		/// </summary>
		public override int Teach([MarshalAs(UnmanagedType.U1)] bool addSample, [MarshalAs(UnmanagedType.U1)] bool keepDontCares)
		{
			int ret = 0;

			if (!Vision.ServerMode)
			{
				return this.TeachOnServer(addSample, keepDontCares);
			}
			this.ImageBuffer = Sequence.ImageBuffer;
			if (m_mivolixImageBuffer == null)
			{
				return 7529;
			}
			m_profile = this.SampleRing(m_searchWin.CenterX, m_searchWin.CenterY);
			m_modelOK = true;
			m_modelChanged = true;
			if (!string.IsNullOrEmpty(Sequence.Project.ProjectDir))
			{
				ret = this.SaveModel(this.GetModelFileName());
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
		/// Correlates the ring around win's centre with the model at every turn of one degree.
		/// </summary>
		protected override int Search(CVisWindow win, int firstResult, int maxResults)
		{
			double[] ring;
			double best = -1, score, sm = 0, smm = 0, sr = 0, srr = 0, srm, n = CPolar.POLAR_SAMPLES;
			int shift, i, bestShift = 0;

			if (!m_modelOK)
			{
				return 7511;
			}
			if (m_mivolixImageBuffer == null)
			{
				return 7529;
			}
			ring = this.SampleRing(win.CenterX, win.CenterY);
			for (i = 0; i < CPolar.POLAR_SAMPLES; i++)
			{
				sm += m_profile[i];
				smm += m_profile[i] * m_profile[i];
				sr += ring[i];
				srr += ring[i] * ring[i];
			}
			for (shift = 0; shift < CPolar.POLAR_SAMPLES; shift++)
			{
				srm = 0;
				for (i = 0; i < CPolar.POLAR_SAMPLES; i++)
				{
					srm += ring[(i + shift) % CPolar.POLAR_SAMPLES] * m_profile[i];
				}
				score = (n * srr - sr * sr) * (n * smm - sm * sm);
				score = (score > 1e-9) ? (n * srm - sr * sm) / Math.Sqrt(score) : 0;
				if (score > best)
				{
					best = score;
					bestShift = shift;
				}
			}
			m_results[firstResult].Score = (int)(Math.Max(best, 0) * 1000);
			m_results[firstResult].Found = m_results[firstResult].Score >= m_accept;
			m_results[firstResult].PixelX = win.CenterX;
			m_results[firstResult].PixelY = win.CenterY;
			m_results[firstResult].Angle = (bestShift > CPolar.POLAR_SAMPLES / 2) ? bestShift - CPolar.POLAR_SAMPLES : bestShift;
			return 0;
		}

		// ---------
		// PRIVATE
		// ---------

		/// <summary>
		/// The mean grey value across the ring (Radius, Thickness) at each degree, counterclockwise
		/// from the x axis.
		/// </summary>
		private double[] SampleRing(double cx, double cy)
		{
			_EIL_IMG* eil = Module1.ImageGetEil(m_mivolixImageBuffer);
			double[] ring = new double[CPolar.POLAR_SAMPLES];
			double a, r, x, y, sum;
			int i, k, count, ix, iy;

			for (i = 0; i < CPolar.POLAR_SAMPLES; i++)
			{
				a = i * 2.0 * Math.PI / CPolar.POLAR_SAMPLES;
				sum = 0;
				count = 0;
				for (k = 0; k < Math.Max(m_thickness, 1); k++)
				{
					r = m_radius - m_thickness / 2.0 + k + 0.5;
					x = cx + r * Math.Cos(a);
					y = cy - r * Math.Sin(a);
					ix = (int)x;
					iy = (int)y;
					if (ix < 0 || iy < 0 || ix >= eil->width || iy >= eil->height)
					{
						continue;
					}
					sum += *((byte*)eil->pixels + iy * eil->pitch + ix * eil->type);
					count++;
				}
				ring[i] = (count > 0) ? sum / count : 0;
			}
			return ring;
		}
	}
}

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGOcr object: optical character recognition in its search window. The
	/// recognition of the image library is a plain stand-in that reads no characters, so a run
	/// finds no text. The user font (the characters taught, each with its sample images) is kept
	/// by the object, so teaching and the font window work.
	/// </summary>
	public unsafe class COcr : CSearchObject
	{
		/// <summary>
		/// which dictionary the recognition uses
		/// </summary>
		public enum EDictionaryMode
		{
			All = 1,
			AlplhaNumeric = 2,
			NoSystemDictionary = 3,
		}

		/// <summary>
		/// the characters of the user font
		/// </summary>
		public class SFontData
		{
			public string[] CharsInFont = new string[0];
		}

		/// <summary>
		/// the size (pixels) of a character sample image
		/// </summary>
		private static int OCR_SAMPLE_SIZE = 256;

		private string m_text;
		private int[] m_charScores;
		private string m_charToTeach;
		private SFontData m_fontData;
		private Dictionary<string, List<byte[]>> m_font;

		// ---------
		// PUBLIC
		// ---------

		public COcr()
		{
			m_objectType = EObjectTypes.V_OCR;
			m_hasSearchWindow = true;
			m_teachable = true;
			m_accept = 500;
			m_text = "";
			m_charScores = new int[0];
			m_charToTeach = "";
			m_fontData = new SFontData();
			m_font = new Dictionary<string, List<byte[]>>();
		}

		/// <summary>
		/// the lowest Y of the characters of a result (the default indexed property)
		/// </summary>
		public new double this[int result]
		{
			get
			{
				this.CheckResult(result, true, false);
				return m_results[result - 1].PixelY;
			}
		}

		public double get_MaxX(int result)
		{
			this.CheckResult(result, true, false);
			return m_results[result - 1].PixelX;
		}

		public double get_MaxY(int result)
		{
			this.CheckResult(result, true, false);
			return m_results[result - 1].PixelY;
		}

		public double get_MinX(int result)
		{
			this.CheckResult(result, true, false);
			return m_results[result - 1].PixelX;
		}

		/// <summary>
		/// the score of each character read
		/// </summary>
		public int[] CharScores
		{
			get
			{
				return m_charScores;
			}
		}

		/// <summary>
		/// the character the next Teach adds samples to
		/// </summary>
		public string CharToTeach
		{
			get
			{
				return m_charToTeach;
			}
			set
			{
				m_charToTeach = value;
			}
		}

		public SFontData FontData
		{
			get
			{
				return m_fontData;
			}
		}

		/// <summary>
		/// the text read in the last run
		/// </summary>
		public string Text
		{
			get
			{
				return m_text;
			}
		}

		/// <summary>
		/// Removes sample number sample (from 1) of a character, or all its samples with 0.
		/// </summary>
		public int DeleteCharacter(string character, int sample)
		{
			List<byte[]> samples;

			if (!m_font.TryGetValue(character, out samples) || sample > samples.Count)
			{
				return 7509;
			}
			if (sample == 0 || samples.Count == 1)
			{
				m_font.Remove(character);
			}
			else
			{
				samples.RemoveAt(sample - 1);
			}
			this.UpdateFontInfo();
			Changed = true;
			return 0;
		}

		/// <summary>
		/// Copies sample number sample (from 1) of a character into img, 256 x 256 grey values.
		/// A character or sample that does not exist leaves img as it is.
		/// </summary>
		public void GetCharImage(string character, int sample, byte[] img)
		{
			List<byte[]> samples;

			if (m_font.TryGetValue(character.Replace("\u000B", ","), out samples) && sample >= 1 && sample <= samples.Count)
			{
				Array.Copy(samples[sample - 1], img, Math.Min(img.Length, samples[sample - 1].Length));
			}
		}

		public int GetNumOfSamples(string character)
		{
			List<byte[]> samples;

			return m_font.TryGetValue(character, out samples) ? samples.Count : 0;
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
			this.AddCommonProperty(props, EVisionProps.VP_ENABLED);
			this.AddCommonProperty(props, EVisionProps.VP_FAILCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_FRAME);
			this.AddCommonProperty(props, EVisionProps.VP_FRAMERESULT);
			this.AddCommonProperty(props, EVisionProps.VP_GRAPHICS);
			this.AddCommonProperty(props, EVisionProps.VP_LABELBACKCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_NAME);
			this.AddCommonProperty(props, EVisionProps.VP_PASSCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_PASSTYPE);
			this.AddCommonProperty(props, EVisionProps.VP_POLARITY);
			this.AddSearchWinProps(props);
		}

		public override void GetGUIResults(CMyProperties results)
		{
			results.RemoveAll();
			this.AddCommonResult(results, EVisionProps.VP_FOUND);
			this.AddCommonResult(results, EVisionProps.VP_PASSED);
			this.AddCommonResult(results, EVisionProps.VP_SHOWALLRESULTS);
			results.Create((int)EVisionProps.VP_TEXT, "Text", 0, 0, "");
			this.AddCommonResult(results, EVisionProps.VP_TIME);
		}

		/// <summary>
		/// Lists each character read with its score.
		/// </summary>
		public void ShowCharResults()
		{
			frmCharResults resultsForm = new frmCharResults(this);
			resultsForm.ShowDialog();
		}

		public override void ShowTeachWindow()
		{
			frmOcrTeach teachForm = new frmOcrTeach();
			teachForm.OCR = this;
			teachForm.ShowDialog();
		}

		/// <summary>
		/// Adds the image under the search window, scaled to the sample size, as a sample of
		/// CharToTeach (the only sample unless addSample).
		/// </summary>
		public override int Teach([MarshalAs(UnmanagedType.U1)] bool addSample, [MarshalAs(UnmanagedType.U1)] bool keepDontCares)
		{
			CImageMivolix* image;
			CImageMivolix* mask;
			CImageMivolix* sample;
			_EIL_IMG* eil;
			byte[] pixels;
			List<byte[]> samples;
			int left, top, ret, y;

			if (string.IsNullOrEmpty(m_charToTeach))
			{
				return 7509;
			}
			this.ImageBuffer = Sequence.ImageBuffer;
			ret = this.GetSearchImage(m_mivolixImageBuffer, m_searchWin, out image, out mask, out left, out top);
			if (ret != 0)
			{
				return ret < 0 ? 7509 : ret;
			}
			sample = NewImage(false);
			ret = Module1.ImageCreate(sample, COcr.OCR_SAMPLE_SIZE, COcr.OCR_SAMPLE_SIZE);
			if (ret == 0)
			{
				ret = Module1.ImageResize(sample, image, COcr.OCR_SAMPLE_SIZE / (double)Module1.gj(image), COcr.OCR_SAMPLE_SIZE / (double)Module1.gh(image), _EIL_ITPLALG.EIL_ITPLALG_BILINEAR);
			}
			if (ret == 0)
			{
				eil = Module1.ImageGetEil(sample);
				pixels = new byte[COcr.OCR_SAMPLE_SIZE * COcr.OCR_SAMPLE_SIZE];
				for (y = 0; y < COcr.OCR_SAMPLE_SIZE; y++)
				{
					Marshal.Copy((IntPtr)((byte*)eil->pixels + y * eil->pitch), pixels, y * COcr.OCR_SAMPLE_SIZE, COcr.OCR_SAMPLE_SIZE);
				}
				if (!m_font.TryGetValue(m_charToTeach, out samples) || !addSample)
				{
					samples = new List<byte[]>();
					m_font[m_charToTeach] = samples;
				}
				samples.Add(pixels);
				this.UpdateFontInfo();
				m_modelChanged = true;
			}
			ReleaseSearchImage(sample, null);
			ReleaseSearchImage(image, mask);
			return MivolixProcessor.CheckMivolixError(ret);
		}

		/// <summary>
		/// Refreshes FontData from the characters taught.
		/// </summary>
		public void UpdateFontInfo()
		{
			m_fontData.CharsInFont = new string[m_font.Count];
			m_font.Keys.CopyTo(m_fontData.CharsInFont, 0);
		}

		// ---------
		// PROTECTED
		// ---------

		/// <summary>
		/// The recognition stand-in reads no characters.
		/// </summary>
		protected override int Search(CVisWindow win, int firstResult, int maxResults)
		{
			CImageMivolix* image;
			CImageMivolix* mask;
			int left, top, ret;
			_EIL_OCR_PROPERTY prop = new _EIL_OCR_PROPERTY();
			_EIL_OCR_RESULT_HEADER header = new _EIL_OCR_RESULT_HEADER();
			_EIL_OCR_RESULT_ITEM item = new _EIL_OCR_RESULT_ITEM();

			m_text = "";
			m_charScores = new int[0];
			ret = this.GetSearchImage(m_mivolixImageBuffer, win, out image, out mask, out left, out top);
			if (ret != 0)
			{
				return ret < 0 ? 0 : ret;
			}
			prop.size = sizeof(_EIL_OCR_PROPERTY);
			ret = Module1.EilOcrRecog(Module1.ImageGetEil(image), &prop, &header, &item);
			ReleaseSearchImage(image, mask);
			m_results[firstResult].Found = (ret == 0 && header.numfound > 0);
			return MivolixProcessor.CheckMivolixError(ret);
		}
	}
}

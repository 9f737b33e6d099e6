using System;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGCodeReader object: it reads a bar code or 2D code in its search window. The
	/// code reading of the image library is a plain stand-in that reads no code, so a run finds
	/// nothing.
	/// </summary>
	public unsafe class CCodeReader : CSearchObject
	{
		/// <summary>
		/// the module colours a data matrix may have
		/// </summary>
		public enum EDataMatrixPolarity
		{
			DarkOnLight = 1,
			LightOnDark = 2,
			Both = 3,
		}

		private string[] m_texts;
		private ECodeTypes[] m_foundCodeTypes;

		// ---------
		// PUBLIC
		// ---------

		public CCodeReader()
		{
			m_objectType = EObjectTypes.V_CODE;
			m_hasSearchWindow = true;
			m_texts = new string[1];
			m_foundCodeTypes = new ECodeTypes[1];
		}

		/// <summary>
		/// the text of the code of a result (the default indexed property)
		/// </summary>
		public new string this[int result]
		{
			get
			{
				this.CheckResult(result, true, false);
				return m_texts[result - 1] ?? "";
			}
		}

		public ECodeTypes get_FoundCodeType(int result)
		{
			this.CheckResult(result, true, false);
			return m_foundCodeTypes[result - 1];
		}

		/// <summary>
		/// the name of a code type, as the property list shows it
		/// </summary>
		public string GetCodeTypeName(ECodeTypes codeType)
		{
			return (codeType == ECodeTypes.None) ? "" : codeType.ToString();
		}

		public override void AllocResults(int count)
		{
			base.AllocResults(count);
			m_texts = new string[count];
			m_foundCodeTypes = new ECodeTypes[count];
			for (int i = 0; i < count; i++)
			{
				m_foundCodeTypes[i] = ECodeTypes.None;
			}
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
			this.AddCommonProperty(props, EVisionProps.VP_NAME);
			this.AddCommonProperty(props, EVisionProps.VP_PASSCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_PASSTYPE);
			this.AddSearchWinProps(props);
		}

		public override void GetGUIResults(CMyProperties results)
		{
			results.RemoveAll();
			this.AddCommonResult(results, EVisionProps.VP_FOUND);
			results.Create((int)EVisionProps.VP_FOUNDCODETYPE, "FoundCodeType", 0, 0, "");
			this.AddCommonResult(results, EVisionProps.VP_PASSED);
			results.Create((int)EVisionProps.VP_TEXT, "Text", 0, 0, "");
			this.AddCommonResult(results, EVisionProps.VP_TIME);
		}

		// ---------
		// PROTECTED
		// ---------

		/// <summary>
		/// The code reading stand-in reads no code.
		/// </summary>
		protected override int Search(CVisWindow win, int firstResult, int maxResults)
		{
			CImageMivolix* image;
			CImageMivolix* mask;
			int left, top, ret;
			_EIL_CR_PROPERTY prop = new _EIL_CR_PROPERTY();
			_EIL_CR_RESULT_HEADER header = new _EIL_CR_RESULT_HEADER();
			_EIL_CR_RESULT_ITEM item = new _EIL_CR_RESULT_ITEM();

			ret = this.GetSearchImage(m_mivolixImageBuffer, win, out image, out mask, out left, out top);
			if (ret != 0)
			{
				return ret < 0 ? 0 : ret;
			}
			prop.size = sizeof(_EIL_CR_PROPERTY);
			ret = Module1.EilCodeReaderDecode(Module1.ImageGetEil(image), &prop, &header, &item);
			ReleaseSearchImage(image, mask);
			m_results[firstResult].Found = (ret == 0 && header.numfound > 0);
			return MivolixProcessor.CheckMivolixError(ret);
		}
	}
}

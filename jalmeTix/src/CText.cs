/*
 * Acts as a vision step that shows text in a search window. Its property values load from the
 * workbook under the step's own key prefix and are listed for the property grid. Search writes one
 * result at the window centre. That result is found unless ResultObjStep names another step, in
 * which case it copies that step's found flag for its current result.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGText object: it shows its caption in its window, on TextBackColor; with a
	/// result step it is found when that step found its current result.
	/// </summary>
	public class CText : CSearchObject
	{
		private int m_resultObjStep;
		private Color m_textBackColor;

		// ---------
		// PUBLIC
		// ---------

		public CText()
		{
			m_objectType = EObjectTypes.V_TEXT;
			m_hasSearchWindow = true;
			m_resultObjStep = 0;
			m_textBackColor = Color.Transparent;
		}

		/// <summary>
		/// 0: the image library holds the character recognition
		/// </summary>
		public static int OCRCheck()
		{
			return 0;
		}

		/// <summary>
		/// 0: the image library holds the text display
		/// </summary>
		public static int TextCheck()
		{
			return 0;
		}

		public int ResultObjStep
		{
			get
			{
				return m_resultObjStep;
			}
			set
			{
				// The bounds 0 and 999 go to SetProperty; 0 means no result step, and then Search
				// always marks the text found.
				this.SetProperty(EVisionProps.VP_RESULTOBJECT, ref m_resultObjStep, value, 0, 999);
			}
		}

		public Color TextBackColor
		{
			get
			{
				return m_textBackColor;
			}
			set
			{
				this.SetProperty(EVisionProps.VP_TEXTBACKCOLOR, ref m_textBackColor, value);
			}
		}

		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			props.RemoveAll();
			props.Data = this.m_propData;
			props.SupportedVersions = this.Sequence.CameraSupportedVersions;

			this.AddCommonProperty(props, EVisionProps.VP_CAPTION);
			this.AddCenterPointProps(props);
			this.AddCommonProperty(props, EVisionProps.VP_ENABLED);
			this.AddCommonProperty(props, EVisionProps.VP_FAILCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_FRAME);
			this.AddCommonProperty(props, EVisionProps.VP_FRAMERESULT);
			this.AddCommonProperty(props, EVisionProps.VP_GRAPHICS);
			this.AddCommonProperty(props, EVisionProps.VP_NAME);
			this.AddCommonProperty(props, EVisionProps.VP_PASSCOLOR);
			props.Create((int)EVisionProps.VP_RESULTOBJECT, "ResultObject", "ResultObjStep", 0, 0, EPropRelation.None, m_resultObjStep, "", 0, true, EPropValueStyle.DropDown);
			this.AddSearchWinProps(props);
			props.Create((int)EVisionProps.VP_TEXTBACKCOLOR, "TextBackColor", 0, 0, m_textBackColor, "", Color.Transparent, true, EPropValueStyle.DropDown);
		}

		public override void GetGUIResults(CMyProperties results)
		{
			results.RemoveAll();
			this.AddCommonResult(results, EVisionProps.VP_FOUND);
			this.AddCommonResult(results, EVisionProps.VP_PASSED);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Load(CWBCommon wb)
		{
			// Keys are scoped per step: sequence 2, step 5 gives "Sequence2/Step5/TextBackColor".
			string prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);
			string color = null;

			base.Load(wb);
			m_resultObjStep = wb.EnvGetValue(prefix + "ResultObjStep", 0);
			// The colour is stored by name, with the name of Transparent as the default, and is
			// turned back into a Color on the next line.
			wb.EnvGetValue(prefix + "TextBackColor", Color.Transparent.Name, ref color);
			m_textBackColor = Utils.ParseColorName(color);
			// Cleared after loading so the values just read are not marked as changed.
			m_changed = false;
			return true;
		}

		// ---------
		// PROTECTED
		// ---------

		/// <summary>
		/// A text has nothing to draw per result beyond its window and label.
		/// </summary>
		protected override void DrawResult(int result)
		{
		}

		protected override int Search(CVisWindow win, int firstResult, int maxResults)
		{
			// Only a positive step number looks up another step.
			CVisionObject obj = (m_resultObjStep > 0) ? Sequence[m_resultObjStep] : null;

			// The index is clamped to 1..NumOfResults and is never below 1. For example,
			// CurrentResult 0 with 3 results reads result 1, and CurrentResult 5 reads result 3.
			m_results[firstResult].Found = (obj == null) || obj.get_Found(Math.Max(1, Math.Min(obj.CurrentResult, obj.NumOfResults)));
			// The result position is the window centre in image pixels, not a located feature.
			m_results[firstResult].PixelX = win.CenterX;
			m_results[firstResult].PixelY = win.CenterY;
			return 0;
		}
	}
}

/*
 * Button that stores a caption ID for CCaptions.LoadCaptions to turn into its Text.
 * EnableFocusCues feeds the ShowFocusCues override, so the designer can switch off the focus
 * rectangle.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace beldaNor
{
	public class ecButton : System.Windows.Forms.Button
	{
		private int m_captionID ;
		private System.ComponentModel.Container components;
		private bool m_enableFocusCues ;

		public ecButton()
		{
			bool success = false ;
			try
			{
				m_captionID = 0 ;
				m_enableFocusCues = true ;
				success = true ;
			}
			finally
			{
				// Disposes only if the body above throws before success is set.
				if( !success )
					Dispose(true) ;
			}
		}

		[
		Category("Appearance"),
		Browsable(true),
		Description("Sets caption ID"),
		DefaultValue(0)
		]
		public int CaptionID
		{
			set { m_captionID = value ; }
			get { return m_captionID ; }
		}

		[
		Category("Appearance"),
		Browsable(true),
		Description("Sets whether to show focus"),
		DefaultValue(true)
		]
		public bool EnableFocusCues
		{
			set { m_enableFocusCues = value ; }
			get { return m_enableFocusCues ; }
		}

		public void LoadCaption()
		{
			int capID = m_captionID ;
			// IDs of 0 or less keep the designer text; IDs of 6000 or more throw inside
			// GetCaption.
			if( capID>0 )
				this.Text = CCaptions.GetCaption(capID) ;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
				finally
				{
					// base.Dispose runs in finally so it still happens if components.Dispose
					// throws.
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}

		protected override bool ShowFocusCues
		{
			// False hides the focus rectangle even while the button has focus.
			get { return m_enableFocusCues ; }
		}

		private void InitializeComponent()
		{
		}
	}
}

/*
 * Label that stores a caption ID so CCaptions.LoadCaptions can replace its Text with the matching
 * caption.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace beldaNor
{
	public class ecLabel : System.Windows.Forms.Label
	{
		private int m_captionID ;
		private System.ComponentModel.Container components;

		public ecLabel()
		{
			bool success = false ;
			try
			{
				m_captionID = 0 ;
				success = true ;
			}
			finally
			{
				if( !success )
					Dispose(true) ;
			}
		}

		[
		Browsable(true),
		Description("Sets caption ID"),
		DefaultValue(0),
		Category("Appearance")
		]
		public int CaptionID
		{
			set { m_captionID = value ; }
			get { return m_captionID ; }
		}

		public void LoadCaption()
		{
			int capID = m_captionID ;
			// Caption ID 0, the default, leaves the designer text in place.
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
						components.Dispose();
				}
				finally
				{
					// Runs in finally so base cleanup still happens if components.Dispose throws.
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}

		private void InitializeComponent()
		{
		}
	}
}

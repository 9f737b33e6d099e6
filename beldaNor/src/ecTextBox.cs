/*
 * A TextBox that carries two plain values, a caption ID and an ignore-change flag, which nothing
 * in this class reads, and that starts with an empty context menu strip.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace beldaNor
{
	public class ecTextBox : System.Windows.Forms.TextBox
	{
		/// <summary>
		/// Exposed as CaptionID in the designer's Appearance category, with a default of 0.
		/// </summary>
		private int m_captionID;
		private bool m_ignoreChange;

		public ecTextBox()
		{
			m_captionID = 0;
			m_ignoreChange = false;

			// The empty strip stands in place of the built-in edit menu, so a right-click offers
			// no items.
			this.ContextMenuStrip = new ContextMenuStrip();
		}

        [System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("Sets caption ID")]
        [System.ComponentModel.DefaultValue(0)]
		[System.ComponentModel.Browsable(true)] 
		public int CaptionID
		{
			get
			{
				return m_captionID;
			}
			set
			{
				m_captionID = value;
			}
		}

		public bool IgnoreChange
		{
			get
			{
				return m_ignoreChange;
			}
			set
			{
				m_ignoreChange = value;
			}
		}

		private System.ComponentModel.Container components = null;
		
		private void InitializeComponent()
		{
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}

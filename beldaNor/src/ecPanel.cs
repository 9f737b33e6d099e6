/*
 * A Panel that can skip painting its own background and can switch to double-buffered painting
 * done entirely by the control. Both options stay off until a caller turns them on.
 */
using System.Windows.Forms;

namespace beldaNor
{
	public class ecPanel : System.Windows.Forms.Panel
	{
		private System.ComponentModel.Container components = null;
		private bool	m_disablePaintBackground;

		public ecPanel()
		{
			m_disablePaintBackground = false;
		}

		public bool DisablePaintBackground
		{
			get { return m_disablePaintBackground; }
			set { m_disablePaintBackground = value; }
		}

		/// <summary>
		/// Makes the protected SetStyle available to outside code. Nothing here turns these bits
		/// off again.
		/// </summary>
		public void EnableDoubleBuffering()
		{
			// Set the value of the double-buffering style bits to true
			this.SetStyle(ControlStyles.DoubleBuffer | 
						  ControlStyles.UserPaint | 
						  ControlStyles.AllPaintingInWmPaint,
						  true);
			this.UpdateStyles();
		}

		// Paint the background of the base class.
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// With the flag set, no background is drawn, so the Paint handler must fill every
			// pixel itself.
			if (!m_disablePaintBackground)
				base.OnPaintBackground(e);
		}

		private void InitializeComponent()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

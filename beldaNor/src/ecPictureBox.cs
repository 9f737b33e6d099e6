/*
 * A PictureBox subclass with no behavior of its own beyond disposing its component container along
 * with the control.
 */
using System.Windows.Forms;

namespace beldaNor
{
	public class ecPictureBox : System.Windows.Forms.PictureBox
	{
		private System.ComponentModel.Container components = null;

		public ecPictureBox()
		{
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

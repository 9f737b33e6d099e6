namespace jalmeTix
{
	public class CVisGDI : beldaNor.CGDI
	{
		public CVisGDI()
		{

		}
		/// <summary>
		/// Index 0, 2, 7 and 5 are the corners that get joined, in that order, so the window needs
		/// at least eight points; the other indices are not drawn.
		/// </summary>
		public void DrawWindow(CVisWindow win)
		{
			// top right to left
			base.DrawLine(win[0].X , win[0].Y , win[2].X , win[2].Y);
			// right top to bot
			base.DrawLine(win[2].X , win[2].Y , win[7].X , win[7].Y);
			// bot right to left
			base.DrawLine(win[7].X , win[7].Y , win[5].X , win[5].Y);
			// left bot to top
			base.DrawLine(win[5].X , win[5].Y , win[0].X , win[0].Y);
		}
		/// <summary>
		/// Draws only the edge from 0 to 2 and the edge from 5 to 0, which meet at point 0.
		/// </summary>
		public void DrawWindowCorner(CVisWindow win)
		{
			// top right to left
			base.DrawLine(win[0].X , win[0].Y , win[2].X , win[2].Y);
			// left bot to top
			base.DrawLine(win[5].X , win[5].Y , win[0].X , win[0].Y);
		}
	}
}

namespace beldaTo
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// The icons of the forms' image lists are not part of the sources. A list gets plain
	/// placeholder images instead, one filled circle per colour given, so that states the forms
	/// show by icon (an I/O bit on or off) can still be told apart. Color.Empty gives a blank
	/// image.
	/// </summary>
	internal static class PlaceholderImages
	{
		public static void Fill(ImageList list, params Color[] colors)
		{
			list.Images.Clear();
			foreach (Color color in colors)
			{
				Bitmap image = new Bitmap(list.ImageSize.Width, list.ImageSize.Height);
				if (!color.IsEmpty)
				{
					using (Graphics g = Graphics.FromImage(image))
					using (Brush brush = new SolidBrush(color))
					{
						g.FillEllipse(brush, 2, 2, image.Width - 4, image.Height - 4);
					}
				}
				list.Images.Add(image);
			}
		}
	}
}

namespace jalmeTix
{
	public enum EVideoColorMode
	{
		/// <summary>
		/// Monochrome is 0 and is the default. Color is 1 and Grayscale is 2.
		/// </summary>
		Monochrome,
		Color,
		Grayscale
	}
}

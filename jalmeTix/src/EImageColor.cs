namespace jalmeTix
{
	public enum EImageColor
	{
		/// <summary>
		/// Starts at 1, so Grayscale is 5 and 0 matches no member.
		/// </summary>
		All = 1,
		Red,
		Green,
		Blue,
		Grayscale
	}
}

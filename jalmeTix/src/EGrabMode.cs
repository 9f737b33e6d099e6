namespace jalmeTix
{
	public enum EGrabMode
	{
		/// <summary>
		/// None is 0 and is the default. The rest follow as 1 to 3.
		/// </summary>
		None,
		Strobed,
		Controlled,
		NextFrame
	}
}

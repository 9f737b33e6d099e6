namespace jalmeTix
{
	public enum ECameraTypes
	{
		/// <summary>
		/// Starts at 1, so CompactVision is 2 and a default value of 0 matches no member.
		/// </summary>
		PCVision = 1,
		CompactVision
	}
}

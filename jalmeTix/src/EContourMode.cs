namespace jalmeTix
{
	public enum EContourMode
	{
		/// <summary>
		/// Numbering starts at 1: Line is 2 and Arc is 3. The value 0 is unnamed.
		/// </summary>
		Blob = 1,
		Line,
		Arc
	}
}

namespace jalmeTix
{
	public enum EPassTypes
	{
		/// <summary>
		/// All four values are explicit, 1 to 4, so reordering the lines keeps each value. The
		/// value 0 is unnamed.
		/// </summary>
		SomeFound = 1,
		AllFound = 2,
		SomeNotFound = 3,
		AllNotFound = 4
	}
}

namespace jalmeTix
{
	public enum EStatTypes
	{
		/// <summary>
		/// Values run 1 to 4 in this order, so StdDev is 4. The value 0 is unnamed.
		/// </summary>
		Minimum = 1,
		Mean,
		Maximum,
		StdDev
	}
}

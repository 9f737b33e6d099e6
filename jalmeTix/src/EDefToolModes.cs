namespace jalmeTix
{
	public enum EDefToolModes
	{
		/// <summary>
		/// Values run 1 to 4 in declaration order. The value 0 is unnamed.
		/// </summary>
		UpWithCal = 1,
		FixedWithoutCal,
		MobileJ4J6,
		MobileJ5
	}
}

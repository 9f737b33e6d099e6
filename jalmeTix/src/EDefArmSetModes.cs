namespace jalmeTix
{
	public enum EDefArmSetModes
	{
		/// <summary>
		/// Rough is 1 and Fine is 2. A value of 0 matches neither.
		/// </summary>
		Rough = 1,
		Fine
	}
}

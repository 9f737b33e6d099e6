namespace jalmeTix
{
	public enum EDefShowWarning
	{
		/// <summary>
		/// Always is 0, so it is also the default. None sits below it at -1.
		/// </summary>
		Always,
		DependsOnSpeed,
		None = -1
	}
}

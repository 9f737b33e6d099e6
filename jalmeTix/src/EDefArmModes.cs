namespace jalmeTix
{
	public enum EDefArmModes
	{
		/// <summary>
		/// This is the only member, with value 1. A default value of 0 names no mode.
		/// </summary>
		MobileJ2 = 1
	}
}

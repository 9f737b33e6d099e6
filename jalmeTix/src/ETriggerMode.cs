namespace jalmeTix
{
	public enum ETriggerMode
	{
		/// <summary>
		/// Leading is 1 and Trailing is 2. The value 0 is unnamed.
		/// </summary>
		Leading = 1,
		Trailing
	}
}

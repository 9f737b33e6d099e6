namespace jalmeTix
{
	public enum EPropertyMode
	{
		/// <summary>
		/// Numbered 1 to 3. A default value of 0 is not a named mode.
		/// </summary>
		All = 1,
		GUI,
		Runtime
	}
}

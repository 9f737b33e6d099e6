namespace jalmeTix
{
	public enum ECameraInterfaces
	{
		/// <summary>
		/// Any is 0 and is the default. Adding a member in between would renumber GigE.
		/// </summary>
		Any,
		USB,
		GigE
	}
}

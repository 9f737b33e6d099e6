namespace jalmeTix
{
	public enum EDefToolSearchMode
	{
		/// <summary>
		/// Sequence is 1 and CalPlateCenter is 2. A default value of 0 is unnamed.
		/// </summary>
		Sequence = 1,
		CalPlateCenter
	}
}

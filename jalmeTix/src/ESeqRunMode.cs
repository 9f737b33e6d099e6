namespace jalmeTix
{
	public enum ESeqRunMode
	{
		/// <summary>
		/// Values run 1 to 3. The value 0 names no run mode.
		/// </summary>
		Normal = 1,
		AsyncProcess,
		NoAsync
	}
}

namespace jalmeTix
{
	public enum EDefLocalModes
	{
		/// <summary>
		/// Values run 1 to 3 in this order. Inserting a member would shift FixedCamera.
		/// </summary>
		CalPlateJ6Cam = 1,
		CalPlateJ5Cam,
		FixedCamera
	}
}

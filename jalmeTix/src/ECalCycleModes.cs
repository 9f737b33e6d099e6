namespace jalmeTix
{
	public enum ECalCycleModes
	{
		/// <summary>
		/// Numbering starts at 1, so the default value 0 has no name. Later members count on from
		/// here: DefArm is 2 and GoCenter is 5.
		/// </summary>
		CameraCalibration = 1,
		DefArm,
		DefTool,
		DefLocal,
		GoCenter
	}
}

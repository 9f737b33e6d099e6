namespace jalmeTix
{
	public enum ETeachCalPointSteps
	{
		/// <summary>
		/// Values are consecutive: None is 0, Ref is 1, and Finish is 21. Each position comes just
		/// before its At180 partner, so a position has an odd value and its partner is one higher,
		/// for example Center 11 and CenterAt180 12. Inserting a member breaks that pairing.
		/// </summary>
		None,
		Ref,
		RefAt180,
		TopLeft,
		TopLeftAt180,
		TopCenter,
		TopCenterAt180,
		TopRight,
		TopRightAt180,
		MiddleLeft,
		MiddleLeftAt180,
		Center,
		CenterAt180,
		MiddleRight,
		MiddleRightAt180,
		BottomLeft,
		BottomLeftAt180,
		BottomCenter,
		BottomCenterAt180,
		BottomRight,
		BottomRightAt180,
		Finish
	}
}

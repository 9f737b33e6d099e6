namespace jalmeTix
{
	/// <summary>
	/// Represents a line given by its two end points.
	/// </summary>
	public struct SLine
	{
		/// <summary>
		/// Integer end points, unlike the double coordinates of SEcImagePos, so only whole-number
		/// positions can be held here.
		/// </summary>
		public int X1;
		public int Y1;
		public int X2;
		public int Y2;
	};
}

namespace jalmeTix
{
	/// <summary>
	/// Represents a line given by its two end points in fractional pixels, as a line finder
	/// reports it; SLine holds the same in whole pixels.
	/// </summary>
	public struct SLineD
	{
		public double X1;
		public double Y1;
		public double X2;
		public double Y2;
	};
}

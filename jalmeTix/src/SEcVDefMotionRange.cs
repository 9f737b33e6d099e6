/*
 * Groups three motion settings, each a value with its own enabled flag beside it.
 */
namespace jalmeTix
{
	public struct SEcVDefMotionRange
	{
		public bool MaxMoveDistEnabled;
		public double MaxMoveDist;

		public bool MaxPoseDiffAngleEnabled;
		public double MaxPoseDiffAngle;
		
		public bool LJMModeEnabled;
		public int LJMMode;
	};
}

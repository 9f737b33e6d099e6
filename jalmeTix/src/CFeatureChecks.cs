namespace jalmeTix
{
	// The feature checks CVision runs once when it loads: each asks whether the image library
	// holds one of its search features and returns 0 when it does. The replacement library
	// (stubs/eil) holds them all.

	/// <summary>
	/// correlation search
	/// </summary>
	public static class CCorr
	{
		public static int CornerCheck()
		{
			return 0;
		}
	}

	/// <summary>
	/// code reading
	/// </summary>
	public static class CCode
	{
		public static int CodeCheck()
		{
			return 0;
		}
	}

	/// <summary>
	/// lines
	/// </summary>
	public static class CLine
	{
		public static int LineCheck()
		{
			return 0;
		}
	}

	/// <summary>
	/// points
	/// </summary>
	public static class CPoint
	{
		public static int PointCheck()
		{
			return 0;
		}
	}

	/// <summary>
	/// frames
	/// </summary>
	public static class CFrame
	{
		public static int FrameCheck()
		{
			return 0;
		}
	}

	/// <summary>
	/// line fitting (line finder)
	/// </summary>
	public static class CLineFit
	{
		public static int LineFitCheck()
		{
			return 0;
		}
	}

	/// <summary>
	/// arc fitting (arc finder)
	/// </summary>
	public static class CArcFit
	{
		public static int ArcFitCheck()
		{
			return 0;
		}
	}

	/// <summary>
	/// defect search (defect finder)
	/// </summary>
	public static class CDistFit
	{
		public static int DistFitCheck()
		{
			return 0;
		}
	}

	/// <summary>
	/// line inspection
	/// </summary>
	public static class CLineInt
	{
		public static int LineIntCheck()
		{
			return 0;
		}
	}

	/// <summary>
	/// arc inspection
	/// </summary>
	public static class CArcInt
	{
		public static int ArcIntCheck()
		{
			return 0;
		}
	}

	/// <summary>
	/// box and corner finding
	/// </summary>
	public static class CBlobFit
	{
		public static int BlobFitCheck()
		{
			return 0;
		}
	}

	/// <summary>
	/// feature identification (contours)
	/// </summary>
	public static class CFeatIDFit
	{
		public static int FeatIDFitCheck()
		{
			return 0;
		}
	}
}

namespace jalmeTix
{
	/// <summary>
	/// Represents an image position.
	/// </summary>
	public struct SEcImagePos
	{
		/// <summary>
		/// X coordinate of the image position.
		/// </summary>
		public double X;

		/// <summary>
		/// Y coordinate of the image position.
		/// </summary>
		public double Y;
	};
}

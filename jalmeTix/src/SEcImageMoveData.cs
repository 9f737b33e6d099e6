namespace jalmeTix
{
	/// <summary>
	/// Ten plain doubles and no methods. A default instance holds 0.0 in every field, so an unset
	/// value cannot be told apart from an all-zero one.
	/// </summary>
	public struct SEcImageMoveData
	{
		/// <summary>
		/// JXJU
		/// </summary>
		public double JXJU;
		/// <summary>
		/// JXJV
		/// </summary>
		public double JXJV;
		/// <summary>
		/// JYJU
		/// </summary>
		public double JYJU;
		/// <summary>
		/// JYJV
		/// </summary>
		public double JYJV;
		/// <summary>
		/// LocalX
		/// </summary>
		public double LocalX;
		/// <summary>
		/// LocalY
		/// </summary>
		public double LocalY;
		/// <summary>
		/// LocalZ
		/// </summary>
		public double LocalZ;
		/// <summary>
		/// LocalU
		/// </summary>
		public double LocalU;
		/// <summary>
		/// LocalV
		/// </summary>
		public double LocalV;
		/// <summary>
		/// LocalW
		/// </summary>
		public double LocalW;
	};
}

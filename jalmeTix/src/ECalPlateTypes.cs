namespace jalmeTix
{
	public enum ECalPlateTypes
	{
		/// <summary>
		/// None is 0, so a new or default field reads as None. The other members follow as 1 to 4.
		/// </summary>
		None,
		Large,
		Medium,
		Small,
		ExtraSmall
	}
}

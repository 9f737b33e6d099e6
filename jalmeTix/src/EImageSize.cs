namespace jalmeTix
{
	public enum EImageSize
	{
		/// <summary>
		/// SizeUnknown is 0, so an unset value reads as unknown. Inserting a size would renumber
		/// every size after it.
		/// </summary>
		SizeUnknown,
		Size320x240,
		Size640x480,
		Size800x600,
		Size1024x768,
		Size1280x1024,
		Size1600x1200,
		Size2048x1536,
		Size2560x1920,
		Size3664x2748
	}
}

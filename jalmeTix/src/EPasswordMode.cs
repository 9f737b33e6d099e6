namespace jalmeTix
{
	internal enum EPasswordMode
	{
		/// <summary>
		/// Password is 1 and Passcode is 2. A default value of 0 is unnamed.
		/// </summary>
		Password = 1,
		Passcode
	}
}

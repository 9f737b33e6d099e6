namespace beldaNor
{
	//----------------------------------------
	// error message lookup
	//----------------------------------------
	public class CErrorMessages
	{
		/// <summary>
		/// Nothing here fills this array or sets m_init, so lookups need it filled by other code.
		/// </summary>
		private static string[] m_errorMessages;
		private static string m_file = null;
		private static bool m_init = false;

		//---------------------------
		// error message text lookup
		//---------------------------

		public static string GetErrorMessage(int errCode)
		{
			// A null array throws here; codes out of range give an empty string.
			if (errCode >= 0 && errCode < m_errorMessages.Length)
			{
				return m_errorMessages[errCode];
			}
			else
			{
				return "";
			}
		}

		//------------------------------------------
		// file containing error messages to display
		//------------------------------------------

        public static string File
        {
            get
            {
                return m_file;
            }

            // Only stores the path; no messages are loaded when it changes.
            set
            {
				m_file = value;
            }
        }

		//------------------------
		// have we been initalized
		//------------------------

		public static bool Initialized
		{
			get
			{
				return m_init;
			}
		}
	}
}

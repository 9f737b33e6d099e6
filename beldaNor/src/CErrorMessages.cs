namespace beldaNor
{
	//----------------------------------------
	// error message lookup
	//----------------------------------------
	public class CErrorMessages
	{
		/// <summary>
		/// Filled by Initialize, indexed by error code.
		/// </summary>
		private static string[] m_errorMessages;
		private static string m_file = null;
		private static bool m_init = false;

		//---------------------------
		// read the error message file
		//---------------------------

		/// <summary>
		/// Reads the error message file of the language: a text file in the language's code page
		/// with one message a line, "number,text". Lines that do not start with a number are
		/// skipped. Returns false when the file cannot be read.
		/// </summary>
		public static bool Initialize(string file, int langID)
		{
			int codePage;
			int code;
			int maxCode = 0;
			string line;
			System.Collections.Generic.Dictionary<int, string> messages = new System.Collections.Generic.Dictionary<int, string>();

			m_file = file;
			m_init = false;
			switch (langID)
			{
				case 1:
					codePage = 932;
					break;
				case 4:
					codePage = 950;
					break;
				case 5:
					codePage = 936;
					break;
				default:
					codePage = 1252;
					break;
			}
			m_errorMessages = new string[0];
			if (!System.IO.File.Exists(file))
			{
				return false;
			}
			using (System.IO.StreamReader reader = new System.IO.StreamReader(file, System.Text.Encoding.GetEncoding(codePage)))
			{
				while ((line = reader.ReadLine()) != null)
				{
					int comma = line.IndexOf(',');
					if (comma > 0 && int.TryParse(line.Substring(0, comma).Trim(), out code) && code >= 0)
					{
						messages[code] = line.Substring(comma + 1);
						if (code > maxCode)
						{
							maxCode = code;
						}
					}
				}
			}
			m_errorMessages = new string[maxCode + 1];
			for (code = 0; code <= maxCode; code++)
			{
				m_errorMessages[code] = "";
			}
			foreach (System.Collections.Generic.KeyValuePair<int, string> message in messages)
			{
				m_errorMessages[message.Key] = message.Value;
			}
			m_init = true;
			return true;
		}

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

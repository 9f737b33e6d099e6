/*
 * Loads localized caption strings from a binary file into a static array indexed by caption ID,
 * and hands them to the custom controls. Callers set File and LangID first, then call Initialize.
 * Initialize reads File plus ".dat" using the code page that LangID selected. After that,
 * GetCaption serves the strings, and LoadCaptions walks a control tree asking each ec control to
 * fetch its caption by ID. All state is static, so there is one caption set per process and each
 * Initialize replaces it.
 */
using System;
using System.IO ;
using System.Windows.Forms;
using System.Text;

namespace beldaNor
{
	//****************************************************
	//*** CCaptions 
	//****************************************************
	public class CCaptions
	{
		private const string PRODUCT_NAME = "MIVOLIX RC+ 7.0" ;

		// Language IDs of the caption files
		public const int CAPTION_ENGLISH = 0 ;
		public const int CAPTION_JAPANESE = 1 ;
		public const int CAPTION_GERMAN = 2 ;
		public const int CAPTION_FRENCH = 3 ;
		public const int CAPTION_CHINESE_TRAD = 4 ;
		public const int CAPTION_CHINESE_SIMP = 5 ;
		public const int CAPTION_SWEDISH = 6 ;
		public const int CAPTION_KOREAN = 7 ;
		public const int CAPTION_CZECH = 8 ;

		/// <summary>
		/// Caption IDs of message box texts.
		/// </summary>
		public static class EMsgBoxCaptions
		{
			public const int MSGBOX_NO_ROBOTS = 624 ;
			public const int MSGBOX_NO_FG = 5812 ;
			public const int MSGBOX_NO_FORCE_ROBOTS = 5813 ;
			public const int MSGBOX_FG_BAD_ROBOT_NO = 5814 ;
			public const int MSGBOX_NO_ENABLED_FCSENSORS = 5815 ;
		}
		/// <summary>
		/// Array size: reading starts at ID 1 and stops before this value, so usable caption IDs
		/// are 1 to 5999, and GetCaption throws for IDs outside 0 to 5999.
		/// </summary>
		private static int MAX_CAPTIONS = 6000 ;
		private static bool m_init = false ;
		private static string	[]m_captions ;
		private static string	m_file ;
		private static int		m_langID ;
		private static int		m_codePage ;
		private static FileStream m_dataFile = null ;
		private static BinaryReader m_dataReader = null ;
		private static bool m_showIDs = false ;

		//----------------------------------------------
		public CCaptions()
		{}

		//----------------------------------------------
		public static string GetCaption(int captionID)
		{
			// Returns the placeholder "ID=n" when ShowIDs is on or the slot is empty, e.g.
			// GetCaption(624) gives "ID=624" if that record had length 0. Throws if Initialize has
			// not run, because m_captions is still null.
			if( m_showIDs==false && m_captions[captionID]!=null)
				return m_captions[captionID];

			return string.Format("ID={0}", captionID) ;
		}
		//----------------------------------------------
		public static string File
		{
			set { m_file = value ; }
			get { return m_file ; }
		}
		//----------------------------------------------
		public static bool Initialized
		{
			get { return m_init ; }
		}
		//----------------------------------------------
		public static int LangID
		{
			get { return m_langID ; }
			set 
			{ 
				m_langID = value ;
				// Only IDs 0 to 5 set a code page; any other ID leaves m_codePage as it was, so
				// LangID must be set before Initialize picks the encoding.
				switch( m_langID )
				{
					case 0:
					case 2:
					case 3:
						m_codePage = 1252 ;
						break ;
					case 1:
						m_codePage = 932 ;
						break ;
					case 4:
						m_codePage = 950 ;
						break ;
					case 5:
						m_codePage = 936 ;
						break ;
				}
			}
		}
		//----------------------------------------------
		public static bool ShowIDs
		{
			set { m_showIDs = value ; }
			get { return m_showIDs ; }
		}

		//----------------------------------------------
		public static bool Initialize()
		{
			int capID ;
			byte []bytes = null ;
			int numBytes, totalBytes ;
			bool ret = true ;
			string filename ;
			string msg ;
			Encoding encodingJis = null, encodingEng = null ;
		
			// The array is replaced before the file check, so a call that fails here drops the
			// captions of an earlier successful load.
			m_captions = new string[MAX_CAPTIONS] ;
            filename = m_file + ".dat";

            //--------------------------------------------
            // Make sure caption file exists
            //--------------------------------------------
            if (!new FileInfo(filename).Exists)
            {
                msg = string.Format(
                    "{0} cannot open language caption file '{1}'\n\n" +
                    "Please reinstall {0}",
	                PRODUCT_NAME,
                    filename);
                MessageBox.Show(msg, PRODUCT_NAME);
                return false;
            }           
            
            //--------------------------------------------
            // Read all captions 
            //--------------------------------------------
			try
			{
			    m_dataFile = new FileStream(filename, FileMode.Open, FileAccess.Read) ;
			    m_dataReader = new BinaryReader(m_dataFile, Encoding.GetEncoding(m_codePage)) ;
			    // The file length in bytes decides where the loop ends; the cast to int limits it
			    // to files under 2 GB.
			    int fileBytes = (int)m_dataFile.Length ;

                // Records map to IDs in file order starting at 1, so slot 0 is never filled.
                capID = 1;
			    totalBytes = 0 ;

			    encodingJis = Encoding.GetEncoding(m_codePage) ;
			    encodingEng = Encoding.GetEncoding(1252) ;
			    m_dataFile.Seek(0, SeekOrigin.Begin) ;
			
			    do
			    {
				    // Each record is a 2-byte little-endian length read by BinaryReader, followed
				    // by that many encoded bytes read straight from the stream.
				    numBytes = m_dataReader.ReadInt16() ;
				    if( numBytes>0 )
				    {
					    bytes = new byte[numBytes] ;
					    m_dataFile.Read(bytes, 0, numBytes) ;
					    // IDs 4241 to 4255 are decoded with code page 1252 whatever LangID is.
					    if( capID >= 4241 && capID <= 4255) //English only
						    m_captions[capID] = encodingEng.GetString(bytes);
					    else
						    m_captions[capID] = encodingJis.GetString(bytes) ;
					    bytes = null ;
				    }
				    else
				    {
					    // A length of 0 or less stores null, so GetCaption falls back to "ID=n"
					    // for that ID.
					    m_captions[capID] = null ;
				    }
				
				    // Counts the 2 prefix bytes plus the record length: records of 5 and 0 bytes
				    // move totalBytes to 7, then 9. The loop ends once totalBytes reaches the file
				    // length or the ID reaches 6000.
				    totalBytes += numBytes+2 ;
				    ++capID ;
			    } while(totalBytes<fileBytes && capID<MAX_CAPTIONS) ;
		    }
			catch(System.Exception exception)
			{
				// Captions decoded before the exception stay in the array, but Initialized reports
				// false.
				ret = false ;
				msg = string.Format("{0} cannot initialize captions\n\n{1}",
					PRODUCT_NAME,
					exception.Message) ;
				MessageBox.Show(msg, PRODUCT_NAME) ;
			}
			finally
			{
				// Closing in finally releases the file on both success and failure.
				if( m_dataReader!=null )
					m_dataReader.Close() ;
				if( m_dataFile!=null )
					m_dataFile.Close() ;
			}

			// The missing-file path returns before this, leaving m_init unchanged.
			m_init = ret ;
			return ret ;
		}

		//----------------------------------------------
		public static void LoadCaptions(Control.ControlCollection controls)
		{
			// Recurses through nested containers. Matching compares exact runtime type names, so a
			// subclass of an ec control does not match and is only searched for its children.
			foreach(Control control in controls)
			{
				string typeName = control.GetType().ToString() ;

				if( typeName=="beldaNor.ecButton" )
				{
					ecButton b = (ecButton)control;
					b.LoadCaption() ;
				}
				else if( typeName=="beldaNor.ecLabel" )
				{
					ecLabel label = (ecLabel)control ;
					label.LoadCaption() ;
				}
				else if( typeName=="beldaNor.ecRadioButton" )
				{
					ecRadioButton rb = (ecRadioButton)control ;
					rb.LoadCaption() ;
				}
				else if( typeName=="beldaNor.ecCheckBox" )
				{
					ecCheckBox cb = (ecCheckBox)control ;
					cb.LoadCaption() ;
                }
                else if (typeName == "beldaNor.ecGroupBox")
                {
                    ecGroupBox gb = (ecGroupBox)control;
                    gb.LoadCaption();
                    // Group boxes are the only ec type whose children are also visited; ecButton,
                    // ecLabel, ecRadioButton and ecCheckBox are not searched further.
                    LoadCaptions(((ecGroupBox)control).Controls);
				}
				else if( control.HasChildren )
				{
					LoadCaptions(control.Controls) ;
				}
			}
		}
	}
}

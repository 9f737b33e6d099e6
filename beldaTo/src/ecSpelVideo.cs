/*
 * Holds two on/off flags, one for graphics and one for video, behind read/write properties that
 * add no logic of their own. The flags and both property accessors carry one-byte marshaling
 * attributes, so any interop caller exchanges each value as a single byte.
 */
using System.Runtime.InteropServices;

namespace beldaTo
{
	//*********************************************************************************************
	// This class provides access to the SPEL's video commands
	//*********************************************************************************************
	internal class ecSpelVideo
	{
		ecCore		m_appMain;
		/// <summary>
		/// U1 marshals this flag as a one-byte value instead of the four-byte Win32 BOOL that a
		/// bool gets by default.
		/// </summary>
		[MarshalAs(UnmanagedType.U1)]
		private bool 		m_graphicsEnabled;
		[MarshalAs(UnmanagedType.U1)]
		private bool 		m_videoEnabled;

		//*****************************************************************************************
		// Constructor
		//*****************************************************************************************
		public ecSpelVideo()			//constructor
		{
		}

		//*****************************************************************************************
		// Properties 
		//*****************************************************************************************
		public bool GraphicsEnabled
		{
			// The param and return attributes give the setter's input and the getter's result the
			// same one-byte layout as the backing field.
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_graphicsEnabled = value;
			}
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_graphicsEnabled;
			}
		}

		/// <summary>
		/// Works the same way as GraphicsEnabled, using the video flag.
		/// </summary>
		public bool VideoEnabled
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_videoEnabled = value;
			}
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_videoEnabled;
			}
		}

		//*****************************************************************************************
		// Methods
		//*****************************************************************************************
		public void SetDisplay(int hwnd, int displayWidth, int displayHeight)
		{
		}
	}
}

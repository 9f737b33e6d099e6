using System.Runtime.InteropServices;

namespace jalmeTix
{
	/// <summary>
	/// Wrapper of one native image: the _EIL_IMG pointer (a 32-bit address) in the first 4 bytes,
	/// then the flags Module1 reads by offset: byte 4 owned (the library created the image), byte 5
	/// child (a view of another image's pixels), byte 6 colour. It lives in native memory
	/// (Module1.@new) and is set up and torn down by Module1.ImageConstruct and ImageDelete.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	public struct CImageMivolix
	{
		private int m_eilImage;
		private byte m_owned;
		private byte m_child;
		private byte m_isColor;
	}
}

using System.Runtime.InteropServices;

namespace jalmeTix
{
	/// <summary>
	/// A grab library of local cameras (one DLL per camera interface), with the loaded flag at
	/// offset 68 and the module handle at 72 that Module1 reads. Grab libraries are camera drivers
	/// that can't be had here, so none is ever loaded: the flag and the handle stay 0.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 76)]
	public struct CCameraGrabLib
	{
		[FieldOffset(68)] private byte m_loaded;
		[FieldOffset(72)] private int m_module;
	}
}

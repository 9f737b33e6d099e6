using System.Runtime.InteropServices;

namespace jalmeTix
{
	/// <summary>
	/// The user data the grab callbacks (Module1.g_TransferEndCB, g_ExposureEndFailedCB) get: the
	/// done flag at offset 8, the failed flag at 9 and the error code at 16.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 20)]
	public struct SCallbackData
	{
		[FieldOffset(8)] public byte Done;
		[FieldOffset(9)] public byte Failed;
		[FieldOffset(16)] public int ErrorCode;
	}
}

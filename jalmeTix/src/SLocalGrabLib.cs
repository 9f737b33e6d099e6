using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace jalmeTix
{
public class SLocalGrabLib : IDisposable 
{
public string FileName;
public ECameraInterfaces Interface;
unsafe public CCameraGrabLib* GrabLib;
	/// <summary>
	/// Names the grab library of one camera interface. The library instance starts zeroed, that
	/// is not loaded; it is released by Dispose.
	/// </summary>
	public unsafe SLocalGrabLib(string fileName, ECameraInterfaces @interface)
	{
	  FileName = fileName;
	  Interface = @interface;
	  GrabLib = (CCameraGrabLib*)Module1.@new((uint)sizeof(CCameraGrabLib));
	  Module1.memset(GrabLib, 0, (uint)sizeof(CCameraGrabLib));
	}
	#region local function
	private unsafe void ReleaseGrabLib()
	{
	  // Skips the native call when no grab library instance was ever assigned, or after it was
	  // released, so a second Dispose releases nothing.
	  if (GrabLib!=null)
	    Module1.CameraGrabLibDelete(GrabLib,1);
	  GrabLib = null;
	}
	#endregion
	protected virtual void Dispose( 
		[MarshalAs( UnmanagedType.U1 )] bool app_is_disposing )
	{
	  // Releases the native instance only on explicit disposal, never when the flag is false.
	  if ( app_is_disposing )
	  {
	    ReleaseGrabLib();
	  }
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
}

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
	#region local function
	private unsafe void ReleaseGrabLib()
	{
	  // Skips the native call when no grab library instance was ever assigned.
	  if (GrabLib!=null)
	    Module1.fn(GrabLib,1);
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

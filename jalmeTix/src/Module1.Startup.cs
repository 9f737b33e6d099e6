using System;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>
/// GC root of the C++/CLI module start-up: the first 4 bytes hold a GCHandle as an int.
/// </summary>
internal struct at
{
	internal int handle;
}

/// <summary>
/// C++ exception descriptors the runtime imports of Module1 take by pointer; their content is
/// never read here.
/// </summary>
internal struct _s__ThrowInfo
{
	internal uint attributes;
}

internal struct _EXCEPTION_POINTERS
{
	internal IntPtr exceptionRecord;
	internal IntPtr contextRecord;
}

internal enum __enative_startup_state
{
	__uninitialized,
	__initializing,
	__initialized
}

/// <summary>
/// Start-up types of the C++/CLI module: the progress states of each start-up phase, the
/// language support block holding the GC root, and a type of this module for its handle.
/// </summary>
internal class k
{
	internal class Progress
	{
		internal enum State
		{
			Uninitialized,
			Started,
			Initialized
		}
	}

	internal struct LanguageSupport
	{
		internal at root;
	}

	internal class ThisModule
	{
	}
}

internal partial class Module1
{
	/// <summary>
	/// Degrees to radians (cs, ct, cw, db, dp, ds, CrDegree, DEG2RAD) and radians to degrees (cu,
	/// cx, da, dq, dr, CrRadian, RAD2DEG), under the names the callers use.
	/// </summary>
	internal const double cs = Math.PI / 180.0;
	internal const double ct = Math.PI / 180.0;
	internal const double cw = Math.PI / 180.0;
	internal const double db = Math.PI / 180.0;
	internal const double dp = Math.PI / 180.0;
	internal const double ds = Math.PI / 180.0;
	internal const double CrDegree = Math.PI / 180.0;
	internal const double DEG2RAD = Math.PI / 180.0;
	internal const double cu = 180.0 / Math.PI;
	internal const double cx = 180.0 / Math.PI;
	internal const double da = 180.0 / Math.PI;
	internal const double dq = 180.0 / Math.PI;
	internal const double dr = 180.0 / Math.PI;
	internal const double CrRadian = 180.0 / Math.PI;
	internal const double RAD2DEG = 180.0 / Math.PI;

	/// <summary>
	/// Upper limits of the jog distance for jog distance selection 3, 2 and 1, as the robot
	/// manager has them.
	/// </summary>
	internal const float cm = 10f;
	internal const float cn = 30f;
	internal const float co = 180f;

	[DllImport("eil.dll")]
	public static extern int EilSetValue(jalmeTix.ParamID paramID, int value);

	/// <summary>
	/// Native start-up state of the module. Nothing in this assembly runs the C++ start-up, so the
	/// state stays as the loader leaves it: DllMain not called, runtime not started.
	/// </summary>
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state = __enative_startup_state.__uninitialized;
	internal static bool eo;
	internal static bool ep;
	internal static bool eq;
	internal static bool ez;
	internal static int er;
	internal static uint fd;
	internal static unsafe delegate*<void>* fe;
	internal static unsafe delegate*<void>* ff;

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool gv()
	{
		return isDefaultDomain;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool gw()
	{
		return ShouldInitializeNative();
	}

	internal static void gz()
	{
		isDefaultDomain = true;
	}

	internal static unsafe void ho(k.LanguageSupport* support)
	{
		domainInitialized = 1;
	}

	internal static void hr()
	{
		perProcessState = k.Progress.State.Uninitialized;
	}

	internal static void _app_exit_callback()
	{
		perAppDomainState = k.Progress.State.Uninitialized;
	}

	internal static void _exit_callback()
	{
		nativeState = k.Progress.State.Uninitialized;
	}

	/// <summary>
	/// The lock object lives behind a GCHandle stored in lockHandle.
	/// </summary>
	internal static unsafe void id(object value)
	{
		lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	internal static unsafe object ie()
	{
		if (lockHandle == null)
		{
			return null;
		}
		return GCHandle.FromIntPtr(new IntPtr(lockHandle)).Target;
	}

	internal static unsafe void ig()
	{
		if (lockHandle != null)
		{
			GCHandle.FromIntPtr(new IntPtr(lockHandle)).Free();
			lockHandle = null;
		}
	}

	/// <summary>
	/// Copies srcImage into image (ImageApply).
	/// </summary>
	internal static unsafe int lo(jalmeTix.CImageMivolix* image, jalmeTix.CImageMivolix* srcImage)
	{
		return EilImgCopy(ImageGetEil(srcImage), ImageGetEil(image));
	}

	/// <summary>
	/// Rotates srcImage by angle degrees about its centre into image (ImageRotate).
	/// </summary>
	internal static unsafe int lp(jalmeTix.CImageMivolix* image, jalmeTix.CImageMivolix* srcImage, double angle)
	{
		_EIL_IMG* src = ImageGetEil(srcImage);
		double xc = *(int*)((nint)src + 4) / 2.0;
		double yc = *(int*)((nint)src + 8) / 2.0;
		return EilImgMove(src, ImageGetEil(image), xc, yc, xc, yc, angle, _EIL_ITPLALG.EIL_ITPLALG_NEAREST);
	}

	/// <summary>
	/// As lp; with isNeedMask only the pixels under maskImage are moved.
	/// </summary>
	internal static unsafe int lq(jalmeTix.CImageMivolix* image, jalmeTix.CImageMivolix* srcImage, jalmeTix.CImageMivolix* maskImage, double angle, [MarshalAs(UnmanagedType.U1)] bool isNeedMask)
	{
		if (!isNeedMask)
		{
			return lp(image, srcImage, angle);
		}
		_EIL_IMG* src = ImageGetEil(srcImage);
		double xc = *(int*)((nint)src + 4) / 2.0;
		double yc = *(int*)((nint)src + 8) / 2.0;
		return EilImgMoveExWithMask(src, ImageGetEil(image), ImageGetEil(maskImage), xc, yc, xc, yc, angle, 1.0, _EIL_ITPLALG.EIL_ITPLALG_NEAREST);
	}

	/// <summary>
	/// Width (offset 4 of _EIL_IMG) and height (offset 8) of an image.
	/// </summary>
	internal static unsafe int gj(jalmeTix.CImageMivolix* image)
	{
		return *(int*)((nint)ImageGetEil(image) + 4);
	}

	internal static unsafe int gh(jalmeTix.CImageMivolix* image)
	{
		return *(int*)((nint)ImageGetEil(image) + 8);
	}

	/// <summary>
	/// Packs every pixel of a color image (3 bytes a pixel, blue first; rows of the pitch at
	/// offset 12 from the pixel pointer at offset 16) into one int 0x00RRGGBB a pixel, row by
	/// row. Returns 0.
	/// </summary>
	internal static unsafe int gf(jalmeTix.CImageMivolix* image, int* colors)
	{
		_EIL_IMG* eil = ImageGetEil(image);
		int width = *(int*)((nint)eil + 4);
		int height = *(int*)((nint)eil + 8);
		int pitch = *(int*)((nint)eil + 12);
		byte* pixels = (byte*)*(uint*)((nint)eil + 16);
		for (int y = 0; y < height; y++)
		{
			byte* row = pixels + y * pitch;
			for (int x = 0; x < width; x++)
			{
				colors[y * width + x] = (row[3 * x + 2] << 16) | (row[3 * x + 1] << 8) | row[3 * x];
			}
		}
		return 0;
	}
}

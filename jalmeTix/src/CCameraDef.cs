/*
 * Plain data record for one camera model's settings, plus two static size limits shared by the
 * whole program.
 */
using System.Net.Sockets;

namespace jalmeTix
{
public class CCameraDef
{
	public ECameraTypes CameraType;
	public int DefaultBrightness;
	public int DefaultContrast;
	public int DefaultExposureTime;
	public int DefaultRedGain;
	public int DefaultGreenGain;
	public int DefaultBlueGain;
	public string GrabLib;
	public string IDModel;
	public ECameraInterfaces Interface;
	public bool IsColor;
	public bool IsDefault;
	public bool IsObsolete;
	public string Model;
	public double PixelSize;
	public int VideoHeight;

	/// <summary>
	/// These limits are static and mutable, so a change made through any code applies to every
	/// camera definition at once.
	/// </summary>
	public static int MaxVideoHeight = 3664;
	public static int MaxVideoWidth = 2748;

	public int VideoWidth;
}

} // namespace jalmeTix

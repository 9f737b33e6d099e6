/*
 * Holds one result as a value record nested in CVisionObject: flags, an angle, and X/Y values in
 * pixel, camera and robot form, each as a main value plus four numbered ones, along with assorted
 * measures and thresholds.
 */
using System.Runtime.Serialization.Formatters.Soap;
using System.Resources;
using System.Drawing.Design;
using System.Windows.Forms;

namespace jalmeTix
{
	public partial class CVisionObject
	{
		/// <summary>
		/// As a struct it is copied on assignment, so edits to a copy leave the source unchanged; a
		/// default instance has all numbers zero and all flags false.
		/// </summary>
		public struct SResults
		{
			public double Angle;
			public bool Found;
			public double CameraX;
			public double CameraX1;
			public double CameraX2;
			public double CameraX3;
			public double CameraX4;
			public double CameraY;
			public double CameraY1;
			public double CameraY2;
			public double CameraY3;
			public double CameraY4;
			public int Contrast;
			public double DefectLevel;
			public bool FoundOnEdge;
			public double Length;
			public double FitError;
			public double MaxError;
			public double Perimeter;
			public double PixelLength;
			public double PixelX;
			public double PixelX1;
			public double PixelX2;
			public double PixelX3;
			public double PixelX4;
			public double PixelY;
			public double PixelY1;
			public double PixelY2;
			public double PixelY3;
			public double PixelY4;
			public double RobotX;
			public double RobotX1;
			public double RobotX2;
			public double RobotX3;
			public double RobotX4;
			public double RobotY;
			public double RobotY1;
			public double RobotY2;
			public double RobotY3;
			public double RobotY4;
			/// <summary>
			/// RobotU has no pixel or camera counterpart and no numbered variants.
			/// </summary>
			public double RobotU;
			public double Scale;
			public int Score;
			public double SkewDirection;
			public double SkewRatio;
			public int Strength;
			public bool TimedOut;
			public int ThresholdHigh;
			public int ThresholdLow;
		}
	}
}

using System;


namespace jalmeTix
{
	/// <summary>
	/// Frame of the robot link a mobile camera is mounted on, in calibration world coordinates:
	/// its origin and its angle (radians). A calibration with a mobile camera maps pixels through
	/// it (CCalib.MakeCamLinkToWorldMatrix).
	/// </summary>
	public class CCameraLinkFrame
	{
		public int			RobotNumber;
		public double		OriginX;
		public double		OriginY;
		public double		OriginZ;
		public double		Angle;

		public CCameraLinkFrame()
		{
			RobotNumber = 1;
			OriginX = 0.0;
			OriginY = 0.0;
			OriginZ = 0.0;
			Angle = 0.0;
		}

		/// <summary>
		/// Defines the frame from the robot position (x, y, z, u in calibration world, u in
		/// degrees) and the joint angles j4 and j6 (degrees). The link of a J2 camera turns
		/// without joint 4 (u - j4), a J5 camera's link without joint 6 (u - j6); the J4 and J6
		/// links, and fixed cameras, turn with u.
		/// </summary>
		public void DefineFrame(CCalib.ECameraOrientation orientation, double x, double y, double z, double u, double j4, double j6)
		{
			double angle = u;

			switch (orientation)
			{
				case CCalib.ECameraOrientation.MobileJ2:
					angle = u - j4;
					break;
				case CCalib.ECameraOrientation.MobileJ5:
					angle = u - j6;
					break;
			}
			OriginX = x;
			OriginY = y;
			OriginZ = z;
			Angle = angle * Math.PI / 180.0;
		}

		/// <summary>
		/// Takes over the frame of source; the robot number stays.
		/// </summary>
		public void Copy(CCameraLinkFrame source)
		{
			OriginX = source.OriginX;
			OriginY = source.OriginY;
			OriginZ = source.OriginZ;
			Angle = source.Angle;
		}
	}
}

using System;

namespace beldaTo
{
	#region Class CLegacyForceSensor
	class CLegacyForceSensor
	{
		#region Class constructor
		public CLegacyForceSensor()
		{
			// Initialize the progress bar scaling variable(s)
			string sEmpty = "";

			// Both arrays hold six slots even though each describes three axes, because callers
			// index torques from three to five.
			MaxForces = new double[6];
			MaxTorques = new double[6];
			// Zero maxima leave every bar with no range until real limits are loaded from the
			// calibration data.
			Array.Clear( MaxForces, 0, 6 );
			Array.Clear( MaxTorques, 0, 6 );
			NIDAQDevice = sEmpty;
			CalFile = sEmpty;
			ForceUnits = sEmpty;
			TorqueUnits = sEmpty;
			TempCompAvailable = false;
			TempCompEnabled = false;
		}
		#endregion

		#region Data members
		public string NIDAQDevice;			// NIDAQ device identifier, per NI-DAQ config utility

		public string CalFile;				// Filename of sensor char file

		public string ForceUnits;			// Units of Fx, FY and Fz forces

		public double[] MaxForces;			// Maximum values of Fx, Fy and Fz forces, to reflect
									//  in the progress bars

		public double[] MaxTorques;			// Maximum values of TX, TY and TZ torques, to reflect
									//  in the progress bars

		public string TorqueUnits;			// Units of TX, TY and TZ torques

		public bool TempCompAvailable;		// At least some units of this sensor have temp comp

		/// <summary>
		/// Enabled only requests compensation; it holds nothing about the calibration file itself.
		/// </summary>
		public bool TempCompEnabled;		// TRUE if sensor temperature compensation enabled.
									//   - note, "available and enabled" do not imply
									//     that the .cal file in use is temp compensated
		#endregion
	} // class CLegacyForceSensor
	#endregion Class CLegacyForceSensor
} // namespace beldaTo

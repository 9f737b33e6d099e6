namespace jalmeTix 
{
	using System;

	/// <summary>
	/// This class is used to calculate statistics about each enabled result.
	/// </summary>
	public partial class CStats
	{
		#region Constants

		/// <summary>
		/// Maximum number of results to save stats about.
		/// </summary>
		public static int STATS_MAX_RESULTS = 100;

		//These are minimum values to use for various statistics.
		private static double STAT_INIT_MIN = 999999;
		
		//These are maximum values to use for various statistics.
		private static double STAT_INIT_MAX = -999999;

		#endregion
		#region Structures

		[Serializable]
		public struct SStats
		{
			/// <summary>
			/// This field is never set by this class, so entries are identified by their array
			/// index.
			/// </summary>
			public int resultNum;		// Result number this applies to.
			/// <summary>
			/// This counts the cycles in which this result was found. It is the divisor for every
			/// mean except time.
			/// </summary>
			public int foundTotal;
			public double angleTotal;
			public double angleSqrdTotal;
			public double angleMin;
			public double angleMax;
			public double areaTotal;
			public double areaSqrdTotal;
			public double areaMin;
			public double areaMax;
			public double cameraXTotal;
			public double cameraXSqrdTotal;
			public double cameraXMin;
			public double cameraXMax;
			public double cameraYTotal;
			public double cameraYSqrdTotal;
			public double cameraYMin;
			public double cameraYMax;
			public double lengthTotal;
			public double lengthMin;
			public double lengthMax;
			public double lengthSqrdTotal;
			public double pixelLengthTotal;
			public double pixelLengthMin;
			public double pixelLengthMax;
			public double pixelLengthSqrdTotal;
			public double pixelXTotal;		// Pixel information
			public double pixelXSqrdTotal;
			public double pixelXMin;
			public double pixelXMax;
			public double pixelYTotal;
			public double pixelYSqrdTotal;
			public double pixelYMin;
			public double pixelYMax;
			public double robotXTotal;		// Robot information
			public double robotXSqrdTotal;
			public double robotXMin;
			public double robotXMax;
			public double robotYTotal;
			public double robotYSqrdTotal;
			public double robotYMin;
			public double robotYMax;
			public double robotUTotal;
			public double robotUSqrdTotal;
			public double robotUMin;
			public double robotUMax;
			public double scoreTotal;
			public double scoreSqrdTotal;
			public double scoreMin;
			public double scoreMax;
			public double timeTotal;
			public double timeSqrdTotal;
			public double timeMin;
			public double timeMax;
		};

		/// <summary>
		/// This structure defines the header that precedes the array of 
		/// stat structures.
		/// </summary>
		[Serializable]
		public struct SStatsHeader
		{
			/// <summary>
			/// This holds the number of results whose SStats entries follow the header.
			/// </summary>
			public int numOfResults;
			public int totalCycles;
		};

		#endregion 
		#region Member Variables

		/// <summary>
		/// Entry i holds result number i + 1. Entry 0 also holds the cycle-time statistics.
		/// </summary>
		private SStats[] m_stats;			// List of stats.
		private int m_numOfResults;		// Number of stats currently being kept.
		/// <summary>
		/// This counts every UpdateStats call since the last Reset, found or not, and it is the
		/// divisor for the time statistics.
		/// </summary>
		private int m_totalCycles;		// Total number of cycles to collect this data.

		#endregion 
		#region Public Methods

		/// <summary>
		/// Constructor
		/// </summary>
		public CStats()
		{
			//Reset statistics.
			m_numOfResults	= 0;
			m_totalCycles	= 0;

			//Start off with just one struct.
			m_stats = new SStats[1];

			// Reset fills the single starting entry with the sentinel min and max values. A
			// default struct would hold zeros, and those would read as real samples.
			Reset();
		}

		/// <summary>
		/// This method returns the calculated angle statistic.
		/// </summary>
		/// <param name="statType">
		/// Type of statistic.
		/// </param>
		/// <param name="resultNumber">
		/// Result number.
		/// 1 to # of Results
		/// </param>
		/// <returns>
		/// Statistic that was requested.
		/// </returns>
		public double GetAngleStat(EStatTypes statType, 
			int resultNumber)
		{
			//Declarations
			SStats oStat;
			// This is 0 for any statType that is not handled and for statistics that have no
			// samples yet.
			double dblTemp = 0.0;

			//Check statistics for current results.
			CheckStatResult(resultNumber);

			//Statistics are zero based.
			resultNumber--;

			//Get statistics.
			oStat = m_stats[resultNumber];

			//Find the correct statistic.
			switch(statType)
			{
				case EStatTypes.Minimum:
				{
					// The min is reported only once a sample has lowered it below STAT_INIT_MIN.
					// Otherwise the result is 0.
					if (oStat.angleMin < STAT_INIT_MIN)
						dblTemp = oStat.angleMin;
				}
				break;
				
				case EStatTypes.Mean:
				{
					// With no found samples the mean is 0, which avoids dividing by zero.
					if (oStat.foundTotal > 0)
						dblTemp = oStat.angleTotal / oStat.foundTotal;
				}
				break;

				case EStatTypes.Maximum:
				{
					// The max is reported only once a sample has raised it above STAT_INIT_MAX.
					// Otherwise the result is 0.
					if (oStat.angleMax > STAT_INIT_MAX)
						dblTemp = oStat.angleMax;
				}
				break;

				case EStatTypes.StdDev:
				{
					// CalcStdDev returns 0 for fewer than two samples.
					dblTemp = CalcStdDev(oStat.foundTotal, oStat.angleSqrdTotal, oStat.angleTotal);
				}
				break;

			}//End switch(statType)

			//Return statistic.
			return dblTemp;
		}

		/// <summary>
		/// This method returns the calculated area statistic.
		/// </summary>
		/// <param name="statType">
		/// Type of statistic.
		/// </param>
		/// <param name="resultNumber">
		/// Result number.
		/// 1 to # of Results
		/// </param>
		/// <returns>
		/// Statistic that was requested.
		/// </returns>
		public double GetAreaStat(EStatTypes statType, 
			int resultNumber)
		{
			//Declarations
			SStats oStat;
			double dblTemp = 0.0;

			//Check statistics for current results.
			CheckStatResult(resultNumber);

			//Statistics are zero based.
			resultNumber--;

			//Get statistics.
			oStat = m_stats[resultNumber];

			//Find the correct statistic.
			switch(statType)
			{
				case EStatTypes.Minimum:
				{
					if (oStat.areaMin < STAT_INIT_MIN)
						dblTemp = oStat.areaMin;
				}
				break;
				
				case EStatTypes.Mean:
				{
					if (oStat.foundTotal > 0)
						dblTemp = oStat.areaTotal / oStat.foundTotal;
				}
				break;

				case EStatTypes.Maximum:
				{
					if (oStat.areaMax > STAT_INIT_MAX)
						dblTemp = oStat.areaMax;
				}
				break;

				case EStatTypes.StdDev:
				{
					dblTemp = CalcStdDev(oStat.foundTotal, oStat.areaSqrdTotal, oStat.areaTotal);
				}
				break;

			}//End switch(statType)

			//Return statistic.
			return dblTemp;
		}

		/// <summary>
		/// This method returns the calculated camera x coordinate statistic.
		/// </summary>
		/// <param name="statType">
		/// Type of statistic.
		/// </param>
		/// <param name="resultNumber">
		/// Result number.
		/// 1 to # of Results
		/// </param>
		/// <returns>
		/// Statistic that was requested.
		/// </returns>
		public double GetCameraXStat(EStatTypes statType, 
			int resultNumber)
		{
			//Declarations
			SStats oStat;
			double dblTemp = 0.0;

			//Check statistics for current results.
			CheckStatResult(resultNumber);

			//Statistics are zero based.
			resultNumber--;

			//Get statistics.
			oStat = m_stats[resultNumber];

			//Find the correct statistic.
			switch(statType)
			{
				case EStatTypes.Minimum:
				{
					if (oStat.cameraXMin < STAT_INIT_MIN)
						dblTemp = oStat.cameraXMin;
				}
				break;
				
				case EStatTypes.Mean:
				{
					if (oStat.foundTotal > 0)
						dblTemp = oStat.cameraXTotal / oStat.foundTotal;
				}
				break;

				case EStatTypes.Maximum:
				{
					if (oStat.cameraXMax > STAT_INIT_MAX)
						dblTemp = oStat.cameraXMax;
				}
				break;

				case EStatTypes.StdDev:
				{
					dblTemp = CalcStdDev(oStat.foundTotal, oStat.cameraXSqrdTotal, oStat.cameraXTotal);
				}
				break;

			}//End switch(statType)

			//Return statistic.
			return dblTemp;
		}

		/// <summary>
		/// This method returns the calculated camera y coordinate statistic.
		/// </summary>
		/// <param name="statType">
		/// Type of statistic.
		/// </param>
		/// <param name="resultNumber">
		/// Result number.
		/// 1 to # of Results
		/// </param>
		/// <returns>
		/// Statistic that was requested.
		/// </returns>
		public double GetCameraYStat(EStatTypes statType, 
			int resultNumber)
		{
			//Declarations
			SStats oStat;
			double dblTemp = 0.0;

			//Check statistics for current results.
			CheckStatResult(resultNumber);

			//Statistics are zero based.
			resultNumber--;

			//Get statistics.
			oStat = m_stats[resultNumber];

			//Find the correct statistic.
			switch(statType)
			{
				case EStatTypes.Minimum:
				{
					if (oStat.cameraYMin < STAT_INIT_MIN)
						dblTemp = oStat.cameraYMin;
				}
				break;
				
				case EStatTypes.Mean:
				{
					if (oStat.foundTotal > 0)
						dblTemp = oStat.cameraYTotal / oStat.foundTotal;
				}
				break;

				case EStatTypes.Maximum:
				{
					if (oStat.cameraYMax > STAT_INIT_MAX)
						dblTemp = oStat.cameraYMax;
				}
				break;

				case EStatTypes.StdDev:
				{
					dblTemp = CalcStdDev(oStat.foundTotal, oStat.cameraYSqrdTotal, oStat.cameraYTotal);
				}
				break;

			}//End switch(statType)

			//Return statistic.
			return dblTemp;
		}
		
		/// <summary>
		/// This method returns the calculated length statistic.
		/// </summary>
		/// <param name="statType">
		/// Type of statistic.
		/// </param>
		/// <param name="resultNumber">
		/// Result number.
		/// 1 to # of Results
		/// </param>
		/// <returns>
		/// Statistic that was requested.
		/// </returns>
		public double GetLengthStat(EStatTypes statType, 
			int resultNumber)
		{
			//Declarations
			SStats oStat;
			double dblTemp = 0.0;

			//Check statistics for current results.
			CheckStatResult(resultNumber);

			//Statistics are zero based.
			resultNumber--;

			//Get statistics.
			oStat = m_stats[resultNumber];

			//Find the correct statistic.
			switch(statType)
			{
				case EStatTypes.Minimum:
				{
					if (oStat.lengthMin < STAT_INIT_MIN)
						dblTemp = oStat.lengthMin;
				}
				break;
				
				case EStatTypes.Mean:
				{
					if (oStat.foundTotal > 0)
						dblTemp = oStat.lengthTotal / oStat.foundTotal;
				}
				break;

				case EStatTypes.Maximum:
				{
					if (oStat.lengthMax > STAT_INIT_MAX)
						dblTemp = oStat.lengthMax;
				}
				break;

				case EStatTypes.StdDev:
				{
					dblTemp = CalcStdDev(oStat.foundTotal, oStat.lengthSqrdTotal, oStat.lengthTotal);
				}
				break;

			}//End switch(statType)

			//Return statistic.
			return dblTemp;
		}

		/// <summary>
		/// This method returns the calculated pixel length statistic.
		/// </summary>
		/// <param name="statType">
		/// Type of statistic.
		/// </param>
		/// <param name="resultNumber">
		/// Result number.
		/// 1 to # of Results
		/// </param>
		/// <returns>
		/// Statistic that was requested.
		/// </returns>
		public double GetPixelLengthStat(EStatTypes statType, 
			int resultNumber)
		{
			//Declarations
			SStats oStat;
			double dblTemp = 0.0;

			//Check statistics for current results.
			CheckStatResult(resultNumber);

			//Statistics are zero based.
			resultNumber--;

			//Get statistics.
			oStat = m_stats[resultNumber];

			//Find the correct statistic.
			switch(statType)
			{
				case EStatTypes.Minimum:
				{
					if (oStat.pixelLengthMin < STAT_INIT_MIN)
						dblTemp = oStat.pixelLengthMin;
				}
				break;
				
				case EStatTypes.Mean:
				{
					if (oStat.foundTotal > 0)
						dblTemp = oStat.pixelLengthTotal / oStat.foundTotal;
				}
				break;

				case EStatTypes.Maximum:
				{
					if (oStat.pixelLengthMax > STAT_INIT_MAX)
						dblTemp = oStat.pixelLengthMax;
				}
				break;

				case EStatTypes.StdDev:
				{
					dblTemp = CalcStdDev(oStat.foundTotal, oStat.pixelLengthSqrdTotal, oStat.pixelLengthTotal);
				}
				break;

			}//End switch(statType)

			//Return statistic.
			return dblTemp;
		}

		/// <summary>
		/// This method returns the calculated pixel x coordinate statistic.
		/// </summary>
		/// <param name="statType">
		/// Type of statistic.
		/// </param>
		/// <param name="resultNumber">
		/// Result number.
		/// 1 to # of Results
		/// </param>
		/// <returns>
		/// Statistic that was requested.
		/// </returns>
		public double GetPixelXStat(EStatTypes statType, 
			int resultNumber)
		{
			//Declarations
			SStats oStat;
			double dblTemp = 0.0;

			//Check statistics for current results.
			CheckStatResult(resultNumber);

			//Statistics are zero based.
			resultNumber--;

			//Get statistics.
			oStat = m_stats[resultNumber];

			//Find the correct statistic.
			switch(statType)
			{
				case EStatTypes.Minimum:
				{
					if (oStat.pixelXMin < STAT_INIT_MIN)
						dblTemp = oStat.pixelXMin;
				}
				break;
				
				case EStatTypes.Mean:
				{
					if (oStat.foundTotal > 0)
						dblTemp = oStat.pixelXTotal / oStat.foundTotal;
				}
				break;

				case EStatTypes.Maximum:
				{
					if (oStat.pixelXMax > STAT_INIT_MAX)
						dblTemp = oStat.pixelXMax;
				}
				break;

				case EStatTypes.StdDev:
				{
					dblTemp = CalcStdDev(oStat.foundTotal, oStat.pixelXSqrdTotal, oStat.pixelXTotal);
				}
				break;

			}//End switch(statType)

			//Return statistic.
			return dblTemp;
		}

		/// <summary>
		/// This method returns the calculated pixel y coordinate statistic.
		/// </summary>
		/// <param name="statType">
		/// Type of statistic.
		/// </param>
		/// <param name="resultNumber">
		/// Result number.
		/// 1 to # of Results
		/// </param>
		/// <returns>
		/// Statistic that was requested.
		/// </returns>
		public double GetPixelYStat(EStatTypes statType, 
			int resultNumber)
		{
			//Declarations
			SStats oStat;
			double dblTemp = 0.0;

			//Check statistics for current results.
			CheckStatResult(resultNumber);

			//Statistics are zero based.
			resultNumber--;

			//Get statistics.
			oStat = m_stats[resultNumber];

			//Find the correct statistic.
			switch(statType)
			{
				case EStatTypes.Minimum:
				{
					if (oStat.pixelYMin < STAT_INIT_MIN)
						dblTemp = oStat.pixelYMin;
				}
				break;
				
				case EStatTypes.Mean:
				{
					if (oStat.foundTotal > 0)
						dblTemp = oStat.pixelYTotal / oStat.foundTotal;
				}
				break;

				case EStatTypes.Maximum:
				{
					if (oStat.pixelYMax > STAT_INIT_MAX)
						dblTemp = oStat.pixelYMax;
				}
				break;

				case EStatTypes.StdDev:
				{
					dblTemp = CalcStdDev(oStat.foundTotal, oStat.pixelYSqrdTotal, oStat.pixelYTotal);
				}
				break;

			}//End switch(statType)

			//Return statistic.
			return dblTemp;
		}

		/// <summary>
		/// This method returns the calculated robot u statistic.
		/// </summary>
		/// <param name="statType">
		/// Type of statistic.
		/// </param>
		/// <param name="resultNumber">
		/// Result number.
		/// 1 to # of Results
		/// </param>
		/// <returns>
		/// Statistic that was requested.
		/// </returns>
		public double GetRobotUStat(EStatTypes statType, 
			int resultNumber)
		{
			//Declarations
			SStats oStat;
			double dblTemp = 0.0;

			//Check statistics for current results.
			CheckStatResult(resultNumber);

			//Statistics are zero based.
			resultNumber--;
	
			//Get statistics.
			oStat = m_stats[resultNumber];

			//Find the correct statistic.
			switch(statType)
			{
				case EStatTypes.Minimum:
				{
					if (oStat.robotUMin < STAT_INIT_MIN)
						dblTemp = oStat.robotUMin;
				}
				break;
				
				case EStatTypes.Mean:
				{
					if (oStat.foundTotal > 0)
						dblTemp = oStat.robotUTotal / oStat.foundTotal;
				}
				break;

				case EStatTypes.Maximum:
				{
					if (oStat.robotUMax > STAT_INIT_MAX)
						dblTemp = oStat.robotUMax;
				}
				break;

				case EStatTypes.StdDev:
				{
					dblTemp = CalcStdDev(oStat.foundTotal, oStat.robotUSqrdTotal, oStat.robotUTotal);
				}
				break;

			}//End switch(statType)

			//Return statistic.
			return dblTemp;
		}

		/// <summary>
		/// This method returns the calculated robot x coordinate statistic.
		/// </summary>
		/// <param name="statType">
		/// Type of statistic.
		/// </param>
		/// <param name="resultNumber">
		/// Result number.
		/// 1 to # of Results
		/// </param>
		/// <returns>
		/// Statistic that was requested.
		/// </returns>
		public double GetRobotXStat(EStatTypes statType, 
			int resultNumber)
		{
			//Declarations
			SStats oStat;
			double dblTemp = 0.0;

			//Check statistics for current results.
			CheckStatResult(resultNumber);

			//Statistics are zero based.
			resultNumber--;

			//Get statistics.
			oStat = m_stats[resultNumber];

			//Find the correct statistic.
			switch(statType)
			{
				case EStatTypes.Minimum:
				{
					if (oStat.robotXMin < STAT_INIT_MIN)
						dblTemp = oStat.robotXMin;
				}
				break;
				
				case EStatTypes.Mean:
				{
					if (oStat.foundTotal > 0)
						dblTemp = oStat.robotXTotal / oStat.foundTotal;
				}
				break;

				case EStatTypes.Maximum:
				{
					if (oStat.robotXMax > STAT_INIT_MAX)
						dblTemp = oStat.robotXMax;
				}
				break;

				case EStatTypes.StdDev:
				{
					dblTemp = CalcStdDev(oStat.foundTotal, oStat.robotXSqrdTotal, oStat.robotXTotal);
				}
				break;

			}//End switch(statType)

			//Return statistic.
			return dblTemp;
		}

		/// <summary>
		/// This method returns the calculated robot y coordinate statistic.
		/// </summary>
		/// <param name="statType">
		/// Type of statistic.
		/// </param>
		/// <param name="resultNumber">
		/// Result number.
		/// 1 to # of Results
		/// </param>
		/// <returns>
		/// Statistic that was requested.
		/// </returns>
		public double GetRobotYStat(EStatTypes statType, 
			int resultNumber)
		{
			//Declarations
			SStats oStat;
			double dblTemp = 0.0;

			//Check statistics for current results.
			CheckStatResult(resultNumber);

			//Statistics are zero based.
			resultNumber--;

			//Get statistics.
			oStat = m_stats[resultNumber];

			//Find the correct statistic.
			switch(statType)
			{
				case EStatTypes.Minimum:
				{
					if (oStat.robotYMin < STAT_INIT_MIN)
						dblTemp = oStat.robotYMin;
				}
				break;
				
				case EStatTypes.Mean:
				{
					if (oStat.foundTotal > 0)
						dblTemp = oStat.robotYTotal / oStat.foundTotal;
				}
				break;

				case EStatTypes.Maximum:
				{
					if (oStat.robotYMax > STAT_INIT_MAX)
						dblTemp = oStat.robotYMax;
				}
				break;

				case EStatTypes.StdDev:
				{
					dblTemp = CalcStdDev(oStat.foundTotal, oStat.robotYSqrdTotal, oStat.robotYTotal);
				}
				break;

			}//End switch(statType)

			//Return statistic.
			return dblTemp;
		}
		
		/// <summary>
		/// This method returns the calculated score statistic.
		/// </summary>
		/// <param name="statType">
		/// Type of statistic.
		/// </param>
		/// <param name="resultNumber">
		/// Result number.
		/// 1 to # of Results
		/// </param>
		/// <returns>
		/// Statistic that was requested.
		/// </returns>
		public double GetScoreStat(EStatTypes statType, 
			int resultNumber)
		{
			//Declarations
			SStats oStat;
			double dblTemp = 0.0;

			//Check statistics for current results.
			CheckStatResult(resultNumber);

			//Statistics are zero based.
			resultNumber--;

			//Get statistics.
			oStat = m_stats[resultNumber];

			//Find the correct statistic.
			switch(statType)
			{
				case EStatTypes.Minimum:
				{
					if (oStat.scoreMin < STAT_INIT_MIN)
						dblTemp = oStat.scoreMin;
				}
				break;
				
				case EStatTypes.Mean:
				{
					if (oStat.foundTotal > 0)
						dblTemp = oStat.scoreTotal / oStat.foundTotal;
				}
				break;

				case EStatTypes.Maximum:
				{
					if (oStat.scoreMax > STAT_INIT_MAX)
						dblTemp = oStat.scoreMax;
				}
				break;

				case EStatTypes.StdDev:
				{
					dblTemp = CalcStdDev(oStat.foundTotal, oStat.scoreSqrdTotal, oStat.scoreTotal);
				}
				break;

			}//End switch(statType)

			//Return statistic.
			return dblTemp;
		}

		/// <summary>
		/// This method returns the calculated time statistic.
		/// </summary>
		/// <param name="statType">
		/// Type of statistic.
		/// </param>
		/// <param name="resultNumber">
		/// Result number.
		/// 1 to # of Results
		/// </param>
		/// <returns>
		/// Statistic that was requested.
		/// </returns>
		public double GetTimeStat(EStatTypes statType, 
			int resultNumber)
		{
			//Declarations
			SStats oStat;
			double dblTemp = 0.0;

			//Check statistics for current results.
			CheckStatResult(resultNumber);

			//Statistics are zero based.
			resultNumber--;

			//Get statistics.
			oStat = m_stats[resultNumber];

			//Find the correct statistic.
			switch(statType)
			{
				case EStatTypes.Minimum:
				{
					if (oStat.timeMin < STAT_INIT_MIN)
						dblTemp = oStat.timeMin;
				}
				break;
				
				case EStatTypes.Mean:
				{
					// Time is divided by the cycle count, not by foundTotal, because time is
					// recorded once per cycle whether or not anything was found.
					if (m_totalCycles > 0)
						dblTemp = oStat.timeTotal / m_totalCycles;
				}
				break;

				case EStatTypes.Maximum:
				{
					if (oStat.timeMax > STAT_INIT_MAX)
						dblTemp = oStat.timeMax;
				}
				break;

				case EStatTypes.StdDev:
				{
					// The time deviation uses m_totalCycles as its sample count, for the same
					// reason as the mean.
					dblTemp = CalcStdDev(m_totalCycles, oStat.timeSqrdTotal, oStat.timeTotal);
				}
				break;

			}//End switch(statType)

			//Return statistic.
			return dblTemp;
		}

		/// <summary>
		/// This method returns the total number of times the object was found.
		/// </summary>
		/// <returns>
		/// Total number of times found.
		/// </returns>
		public int GetTotalFound()
		{
			//Declarations
			int iFound;

			//Get total stats found.
			iFound = m_stats[0].foundTotal;

			//Return total stats found.
			return iFound;
		}

		/// <summary>
		/// This method returns the total number of cycle statistics collected.
		/// </summary>
		/// <returns>
		/// Total number of cycle statistics collected.
		/// </returns>
		public int GetTotalCycles()
		{
			//Declarations
			int iCycles;

			//Get total stats cycles.
			iCycles = m_totalCycles;

			//Return total stats cycles.
			return iCycles;
		}

		/// <summary>
		/// This method resets all the statistics that are recorded.
		/// </summary>
		public void Reset()
		{
			//Declarations
			int iLoop;
			// These starting values must lie beyond STAT_INIT_MIN and STAT_INIT_MAX, because the
			// getters treat a min not below 999999, or a max not above -999999, as "no sample" and
			// return 0.
			double dblInitMin = 999999999;
			double dblInitMax = -999999999;

			//Reset total cycle count.
			m_totalCycles = 0;
		
			//Loop for all stats.
			for (iLoop=0; iLoop < m_stats.Length; iLoop++)
			{
				//Reset stats.
				m_stats[iLoop].angleMin			= dblInitMin;
				// Max starts very low and min very high, so the first sample replaces both.
				m_stats[iLoop].angleMax			= dblInitMax;
				m_stats[iLoop].angleTotal		= 0.0;
				m_stats[iLoop].angleSqrdTotal	= 0.0;
				m_stats[iLoop].areaMin			= dblInitMin;
				m_stats[iLoop].areaMax			= dblInitMax;
				m_stats[iLoop].areaSqrdTotal	= 0.0;
				m_stats[iLoop].areaTotal		= 0.0;
				// foundTotal returns to 0 so that the Mean getters return 0 until something is
				// found again.
				m_stats[iLoop].foundTotal		= 0;
				m_stats[iLoop].lengthMin		= dblInitMin;
				m_stats[iLoop].lengthMax		= dblInitMax;
				m_stats[iLoop].lengthTotal		= 0.0;
				m_stats[iLoop].lengthSqrdTotal	= 0.0;
				m_stats[iLoop].pixelLengthMin			= dblInitMin;
				m_stats[iLoop].pixelLengthMax			= dblInitMax;
				m_stats[iLoop].pixelLengthTotal		    = 0.0;
				m_stats[iLoop].pixelLengthSqrdTotal	    = 0.0;
				m_stats[iLoop].pixelXMin		= dblInitMin;
				m_stats[iLoop].pixelXMax		= dblInitMax;
				m_stats[iLoop].pixelXTotal		= 0.0;
				m_stats[iLoop].pixelXSqrdTotal	= 0.0;
				m_stats[iLoop].pixelYMin		= dblInitMin;
				m_stats[iLoop].pixelYMax		= dblInitMax;
				m_stats[iLoop].pixelYTotal		= 0.0;
				m_stats[iLoop].pixelYSqrdTotal	= 0.0;
				m_stats[iLoop].cameraXMin		= dblInitMin;
				m_stats[iLoop].cameraXMax		= dblInitMax;
				m_stats[iLoop].cameraXTotal		= 0.0;
				m_stats[iLoop].cameraXSqrdTotal	= 0.0;
				m_stats[iLoop].cameraYMin		= dblInitMin;
				m_stats[iLoop].cameraYMax		= dblInitMax;
				m_stats[iLoop].cameraYTotal		= 0.0;
				m_stats[iLoop].cameraYSqrdTotal	= 0.0;
				m_stats[iLoop].robotXMin		= dblInitMin;
				m_stats[iLoop].robotXMax		= dblInitMax;
				m_stats[iLoop].robotXTotal		= 0.0;
				m_stats[iLoop].robotXSqrdTotal	= 0.0;
				m_stats[iLoop].robotYMin		= dblInitMin;
				m_stats[iLoop].robotYMax		= dblInitMax;
				m_stats[iLoop].robotYTotal		= 0.0;
				m_stats[iLoop].robotYSqrdTotal	= 0.0;
				m_stats[iLoop].robotUMin		= dblInitMin;
				m_stats[iLoop].robotUMax		= dblInitMax;
				m_stats[iLoop].robotUTotal		= 0.0;
				m_stats[iLoop].robotUSqrdTotal	= 0.0;
				m_stats[iLoop].scoreMin			= dblInitMin;
				m_stats[iLoop].scoreMax			= dblInitMax;
				m_stats[iLoop].scoreTotal		= 0.0;
				m_stats[iLoop].scoreSqrdTotal	= 0.0;
				m_stats[iLoop].timeTotal		= 0.0;
				m_stats[iLoop].timeSqrdTotal	= 0.0;
				m_stats[iLoop].timeMax			= dblInitMax;
				m_stats[iLoop].timeMin			= dblInitMin;
			}
		}

		/// <summary>
		/// This method gets the new result structure and updates all the stats.
		/// </summary>
		/// <param name="obj">
		/// New vision result.
		/// </param>
		public void UpdateStats(CVisionObject obj)
		{
			//Declarations.
			int iLoop, iFase;
			EObjectTypes eType;
			bool bHave2DCalib;
			// This stays null when there is no positive calibration index, and then all
			// calibration flags stay false.
			CCalib oCalib=null;
			bool bCalibComplete;
			int iCalIndex;
			bool bHaveRobotCalib;
			bHave2DCalib = false;
			bHaveRobotCalib = false;

			//Get number of results
			m_numOfResults = obj.NumOfResults;
			// The number of results is capped at 100, matching STATS_MAX_RESULTS.
			if (m_numOfResults > 100)
				m_numOfResults = 100;
		
			// Make sure m_statsStats is big enough.
			if (Math.Max(m_numOfResults, 1) != m_stats.Length)
			{
				// Declarations.
				SStats[] newStats;

				// Create and initialize new stats structure.
				newStats = new SStats[Math.Max(m_numOfResults, 1)];

				if (m_stats != null)
				{
					// Copy old stats to current statistics buffer.
					int copySizes;
					// Only the overlapping entries are copied, so the copy never overruns either
					// array.
					if (m_numOfResults < m_stats.Length)
						copySizes = m_numOfResults;
					else
						copySizes = m_stats.Length;
					Array.Copy(m_stats, newStats, copySizes);
				
					// Release old structure.
					m_stats = null;
				}

				// Cache new stats and reset to time statistic.
				m_stats = newStats;
				// Reset also sets m_totalCycles to 0, so the increment that follows makes this the
				// first counted cycle.
				Reset();
			}

			// Increment cycle count.
			m_totalCycles++;

			// Compile and save the stats for current results.

			eType = obj.ObjectType;
			
			// A calibration is looked up only for a positive CalIndex. Zero or a negative index
			// means no camera or robot statistics are gathered.
			iCalIndex=obj.Sequence.CalIndex;
			if(iCalIndex>0)
            {
				oCalib = obj.Vision.get_Calibs(iCalIndex);
            }

			if(oCalib!=null)
			{
				// Camera coordinates are counted only when the calibration is complete. Without
				// that, the camera, length and robot sums stay at their reset values.
				if((iCalIndex>0)&&(oCalib.CalComplete))
					 bCalibComplete = true;
				else 
					 bCalibComplete = false;

				bHave2DCalib = bCalibComplete;

				if (bHave2DCalib == true)
				{
					CCalib.ECameraOrientation eOrient;
					eOrient = oCalib.CameraOrientation;
					// Standalone and Conveyor orientations have no robot mapping, so the robot
					// statistics are left untouched.
					if (eOrient == CCalib.ECameraOrientation.Standalone || 
						eOrient == CCalib.ECameraOrientation.Conveyor)
					{
						//No Robot Calib.
						bHaveRobotCalib = false;
					}
					else
					{
						// A robot calibration is only ever assumed on top of a complete 2D
						// calibration.
						bHaveRobotCalib = true;
					}
				}
			}

			// iLoop indexes the zero-based array, while iFase is the one-based result number the
			// vision object expects.
			for (iLoop = 0, iFase = 1; iLoop < m_numOfResults; iLoop++, iFase++)
			{
				// Only found results add to foundTotal and to the sums, so the means divide by
				// foundTotal, not by the cycle count.
				if (obj.get_Found(iFase))
				{
					m_stats[iLoop].foundTotal++;

					//Update stats based on result type.
					switch (eType)
					{
						case EObjectTypes.V_CORR:
						case EObjectTypes.V_BLOB:
						case EObjectTypes.V_EDGE:
						case EObjectTypes.V_LINE:
						case EObjectTypes.V_OCR:
						case EObjectTypes.V_CODE:
						case EObjectTypes.V_CAL:
						case EObjectTypes.V_LINEFINDER:
						case EObjectTypes.V_ARCFINDER:
						case EObjectTypes.V_DEFECTFINDER:
						case EObjectTypes.V_LINEINSPECTOR:
						case EObjectTypes.V_ARCINSPECTOR:
						case EObjectTypes.V_BOXFINDER:
							UpdateOneStat(obj.get_PixelX(iFase),
								ref m_stats[iLoop].pixelXMin,
								ref m_stats[iLoop].pixelXMax, 
								ref m_stats[iLoop].pixelXSqrdTotal, 
								ref m_stats[iLoop].pixelXTotal);
							UpdateOneStat(obj.get_PixelY(iFase),
								ref m_stats[iLoop].pixelYMin, 
								ref m_stats[iLoop].pixelYMax, 
								ref m_stats[iLoop].pixelYSqrdTotal, 
								ref m_stats[iLoop].pixelYTotal);
						// The camera fields are filled only under a complete 2D calibration, so
						// their means still divide by foundTotal, which includes uncalibrated
						// cycles.
						if (bHave2DCalib)
						{
							UpdateOneStat(obj.get_CameraX(iFase),
								ref m_stats[iLoop].cameraXMin,
								ref m_stats[iLoop].cameraXMax, 
								ref m_stats[iLoop].cameraXSqrdTotal, 
								ref m_stats[iLoop].cameraXTotal);
							UpdateOneStat(obj.get_CameraY(iFase),
								ref m_stats[iLoop].cameraYMin, 
								ref m_stats[iLoop].cameraYMax, 
								ref m_stats[iLoop].cameraYSqrdTotal, 
								ref m_stats[iLoop].cameraYTotal);
						}
							if (bHaveRobotCalib)
							{
								UpdateOneStat(obj.get_RobotX(iFase),
									ref m_stats[iLoop].robotXMin, 
									ref m_stats[iLoop].robotXMax,
									ref m_stats[iLoop].robotXSqrdTotal, 
									ref m_stats[iLoop].robotXTotal);
								UpdateOneStat(obj.get_RobotY(iFase),
									ref m_stats[iLoop].robotYMin, 
									ref m_stats[iLoop].robotYMax,
									ref m_stats[iLoop].robotYSqrdTotal, 
									ref m_stats[iLoop].robotYTotal);

								// Robot U is skipped for V_EDGE even when a robot calibration
								// exists.
								if (eType != EObjectTypes.V_EDGE)
								{
									UpdateOneStat(obj.get_RobotU(iFase),
										ref m_stats[iLoop].robotUMin, 
										ref m_stats[iLoop].robotUMax,
										ref m_stats[iLoop].robotUSqrdTotal, 
										ref m_stats[iLoop].robotUTotal);
								}
							}
							break;
						case EObjectTypes.V_POLAR:
						case EObjectTypes.V_COLORMATCH:
							// For V_POLAR and V_COLORMATCH the angle is recorded here, so these
							// types must stay out of the angle switch below, or each sample would
							// be added twice.
							UpdateOneStat(obj.get_Angle(iFase),
								ref m_stats[iLoop].angleMin, 
								ref m_stats[iLoop].angleMax, 
								ref m_stats[iLoop].angleSqrdTotal, 
								ref m_stats[iLoop].angleTotal);
							
							UpdateOneStat(obj.get_PixelLength(iFase),
								ref m_stats[iLoop].pixelLengthMin, 
								ref m_stats[iLoop].pixelLengthMax, 
								ref m_stats[iLoop].pixelLengthSqrdTotal, 
								ref m_stats[iLoop].pixelLengthTotal);
							// Calibrated length needs a complete 2D calibration, while pixel
							// length is always recorded.
							if(bHave2DCalib)
							{
								UpdateOneStat(obj.get_Length(iFase),
									ref m_stats[iLoop].lengthMin, 
									ref m_stats[iLoop].lengthMax, 
									ref m_stats[iLoop].lengthSqrdTotal, 
									ref m_stats[iLoop].lengthTotal);
							}
							break;
						case EObjectTypes.V_POINT:
							break;
						case EObjectTypes.V_FRAME:
							break;
						case EObjectTypes.V_IMAGEOP:
							break;
						case EObjectTypes.V_GEO:
							break;
						case EObjectTypes.V_SEQ:
							break;
					}

					// The angle, score and area switches are independent, so one type may feed
					// several statistics in one cycle.
					switch (eType)
					{
						case EObjectTypes.V_CORR:
						case EObjectTypes.V_EDGE:
						case EObjectTypes.V_LINE:
						case EObjectTypes.V_OCR:
						case EObjectTypes.V_CODE:
						case EObjectTypes.V_ARCFINDER:
						case EObjectTypes.V_ARCINSPECTOR:
						case EObjectTypes.V_BOXFINDER:
							UpdateOneStat(obj.get_Angle(iFase),
								ref m_stats[iLoop].angleMin, 
								ref m_stats[iLoop].angleMax, 
								ref m_stats[iLoop].angleSqrdTotal, 
								ref m_stats[iLoop].angleTotal);
							break;
					}


					switch (eType)
					{
						case EObjectTypes.V_CORR:
						case EObjectTypes.V_EDGE:
						case EObjectTypes.V_BLOB:
						case EObjectTypes.V_CAL:
						case EObjectTypes.V_CODE:
							UpdateOneStat(obj.get_Score(iFase),
								ref m_stats[iLoop].scoreMin, 
								ref m_stats[iLoop].scoreMax,
								ref m_stats[iLoop].scoreSqrdTotal, 
								ref m_stats[iLoop].scoreTotal);
							break;
					}

					switch (eType)
					{
						case EObjectTypes.V_BLOB:
						case EObjectTypes.V_POINT:
						case EObjectTypes.V_POLAR:
						case EObjectTypes.V_CORR:
						case EObjectTypes.V_EDGE:
						case EObjectTypes.V_CODE:
						case EObjectTypes.V_COLORMATCH:
						case EObjectTypes.V_LINEFINDER:
						case EObjectTypes.V_ARCFINDER:
						case EObjectTypes.V_DEFECTFINDER:
						case EObjectTypes.V_LINEINSPECTOR:
						case EObjectTypes.V_ARCINSPECTOR:
							UpdateOneStat(obj.get_Area(iFase),
							ref m_stats[iLoop].areaMin, 
							ref m_stats[iLoop].areaMax,
							ref m_stats[iLoop].areaSqrdTotal, 
							ref m_stats[iLoop].areaTotal);
							break;
					}
				}
			}

			//Compile time based stats.
			switch(eType)
			{
				case EObjectTypes.V_BLOB:
				case EObjectTypes.V_CAL:
				case EObjectTypes.V_CODE:
				case EObjectTypes.V_COLORMATCH:
				case EObjectTypes.V_LINEFINDER:
				case EObjectTypes.V_ARCFINDER:
				case EObjectTypes.V_DEFECTFINDER:
				case EObjectTypes.V_LINEINSPECTOR:
				case EObjectTypes.V_ARCINSPECTOR:
				case EObjectTypes.V_BOXFINDER:
				case EObjectTypes.V_CORNERFINDER:
					// Time is kept only in entry 0, once per cycle, whichever results were found.
					// Time getters called with any other result number read an entry whose time
					// fields stay at their reset values.
					UpdateOneStat(obj.Time, 
						ref m_stats[0].timeMin,
						ref m_stats[0].timeMax, 
						ref m_stats[0].timeSqrdTotal, 
						ref m_stats[0].timeTotal);
					break;
				case EObjectTypes.V_CORR:
				case EObjectTypes.V_EDGE:
				case EObjectTypes.V_FRAME:
				case EObjectTypes.V_IMAGEOP:
				case EObjectTypes.V_OCR:
					UpdateOneStat(obj.Time, 
						ref m_stats[0].timeMin, 
						ref m_stats[0].timeMax, 
						ref m_stats[0].timeSqrdTotal, 
						ref m_stats[0].timeTotal);
					break;
			}
		}

		#endregion 
		#region Private Methods

		/// <summary>
		/// This method calculates the standard deviation of some pixel statistic.
		/// </summary>
		/// <param name="samples">
		/// Number of samples.
		/// </param>
		/// <param name="sqrdTotal">
		/// Sum of the square of the statistic over n samples.
		/// </param>
		/// <param name="total">
		/// Sum of the statistic over n samples.
		/// </param>
		/// <returns>
		/// Standard deviation.
		/// </returns>
		private double CalcStdDev(int samples, 
			double sqrdTotal, 
			double total)
		{
			//Declarations
			double dblStdDev;

			// Fewer than two samples give 0, because the (samples - 1) divisor needs at least two.
			// An all-zero sum of squares also gives 0, since every sample was then 0.
			if (samples > 1 
				&& sqrdTotal > 0.0)
			{
				// This is the sample standard deviation from running sums: sqrt(|sumSq -
				// total^2/n| / (n - 1)). For example, the values 2 and 4 give total 6, sumSq 20
				// and n 2, so (20 - 36/2) / 1 = 2 and the result is about 1.414. Abs keeps a tiny
				// negative difference from floating-point rounding out of the square root.
				dblStdDev = System.Math.Pow(System.Math.Abs(sqrdTotal 
					- System.Math.Pow(total, 2) / samples) / (samples - 1), .5);
			}
			else
			{
				dblStdDev = 0.0;
			}
			//Return standard deviation.
			return dblStdDev;
		}

		/// <summary>
		/// This method updates the value of one statistic.  With only 1 reference to 
		/// minValue, maxValue, sqrdTotal, and total, this method should be inlinable.
		/// </summary>
		/// <param name="newValue">
		/// Value to add the statistic
		/// </param>
		/// <param name="minValue">
		/// Minimum value for the statistic.
		/// </param>
		/// <param name="maxValue">
		/// Maximum value for the statistic.
		/// </param>
		/// <param name="sqrdTotal">
		/// Sum of the squares of the statistic.
		/// </param>
		/// <param name="total">
		/// Sum of the statistic.
		/// </param>
		private void UpdateOneStat(double newValue, 
			ref double minValue, 
			ref double maxValue, 
			ref double sqrdTotal,
			ref double total)
		{
			//Update totals
			total += newValue;
			// The sum of squares is kept alongside the total so that the deviation can be computed
			// without storing every sample.
			sqrdTotal += System.Math.Pow(newValue, 2);

			//Update min.
			if (newValue < minValue)
				minValue = newValue;

			//Update max.
			if (newValue > maxValue)
				maxValue = newValue;
		}

		/// <summary>
		/// Checks a 1-based result number against the results being kept; any other number
		/// raises vision error 7509.
		/// </summary>
		private void CheckStatResult(int resultNumber)
		{
			if (resultNumber < 1 || resultNumber > m_stats.Length)
				throw new System.Runtime.InteropServices.ExternalException(string.Format("Vision error {0}", 7509), 7509);
		}

		#endregion 

		#region Persistence

		/// <summary>
		/// Reads the statistics Save wrote: the header, then one entry per result.
		/// </summary>
		public void Load(System.IO.Stream stream)
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			SStatsHeader header = (SStatsHeader)formatter.Deserialize(stream);

			m_numOfResults = header.numOfResults;
			m_totalCycles = header.totalCycles;
			m_stats = (SStats[])formatter.Deserialize(stream);
		}

		/// <summary>
		/// Writes the header (number of results, total cycles), then the entries.
		/// </summary>
		public void Save(System.IO.Stream stream)
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			SStatsHeader header = new SStatsHeader();

			header.numOfResults = m_stats.Length;
			header.totalCycles = m_totalCycles;
			formatter.Serialize(stream, header);
			formatter.Serialize(stream, m_stats);
		}

		#endregion
	}
}

/*
 * Scrolls the stored graph series one sample left, leaving the last slot for a new sample; each
 * group of series moves only when its Use flag is set.
 */
using System;
using System.Windows.Forms;
using System.Management;

using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Principal;


namespace beldaTo
{
	internal partial class frmForceMonitor2 : System.Windows.Forms.Form
	{
		private delegate void FM2NewDataDelagate(Object sender, CController.FM2NewDataEventArgs e) ;

		private struct STriggerLevels
		{
			public float UpperLevel ;
			public float LowerLevel ;
		}
		
		private partial class SGraphData
		{
			public void ShiftLeft()
			{
				int t ;
				// Ascending t reads each right neighbour before overwriting it; the last slot
				// keeps its old value, e.g. with 4 points Y values a,b,c,d become b,c,d,d.
				for ( t = 0 ; t < NumOfPoints - 1 ; t ++ )
				{
					if ( UseForceData )
					{
						// Only Y is copied, so each point keeps its fixed X position on the time
						// axis.
						FxPoints[t].Y = FxPoints[t+1].Y ;
						FyPoints[t].Y = FyPoints[t+1].Y ;
						FzPoints[t].Y = FzPoints[t+1].Y ;
					}
					if ( UseTorqueData )
					{
						TxPoints[t].Y = TxPoints[t+1].Y ;
						TyPoints[t].Y = TyPoints[t+1].Y ;
						TzPoints[t].Y = TzPoints[t+1].Y ;
					}
					if ( UseCurPosData )
					{
						CurXPoints[t].Y = CurXPoints[t+1].Y ;
						CurYPoints[t].Y = CurYPoints[t+1].Y ;
						CurZPoints[t].Y = CurZPoints[t+1].Y ;
					}
					if ( UseRefPosData  )
					{
						RefXPoints[t].Y = RefXPoints[t+1].Y ;
						RefYPoints[t].Y = RefYPoints[t+1].Y ;
						RefZPoints[t].Y = RefZPoints[t+1].Y ;
					}
					if ( UseDiffPosData )
					{
						DiffXPoints[t].Y = DiffXPoints[t+1].Y ;
						DiffYPoints[t].Y = DiffYPoints[t+1].Y ;
						DiffZPoints[t].Y = DiffZPoints[t+1].Y ;
					}
					if ( Use2DPosData  )
					{
						// Whole points are copied here, so both plotted coordinates shift
						// together.
						CurXYPoints[t] = CurXYPoints[t+1] ;
						CurYZPoints[t] = CurYZPoints[t+1] ;
						CurXZPoints[t] = CurXZPoints[t+1] ;
						RefXYPoints[t] = RefXYPoints[t+1] ;
						RefYZPoints[t] = RefYZPoints[t+1] ;
						RefXZPoints[t] = RefXZPoints[t+1] ;
					}
				}
			}
		}
	}
}

using System;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
	#region Class frmLegacyForceMonitor
	internal partial class frmLegacyForceMonitor : Form
	{
		#region Data members
		/// <summary>
		/// Must be set before the form loads; Load, the sensor handlers and FormClosed all go
		/// through it without a null check.
		/// </summary>
		public ecCore AppMain;						// Owning application core
		/// <summary>
		/// Non-zero makes Load reparent this dialog under that window; zero leaves the owner alone.
		/// </summary>
		public int OwnerHwnd;						// Window handle of owner, 0 = none

		private System.Windows.Forms.Label[] m_forceLabels;
		private System.Windows.Forms.Label[] m_forceUnits;
		/// <summary>
		/// These three arrays share one index order, X, Y, Z, TX, TY, TZ, and stay null until Load
		/// fills them, so nothing may touch them earlier.
		/// </summary>
		private System.Windows.Forms.ProgressBar[] m_progressBars;
		#endregion

		#region Class Constructor
		public frmLegacyForceMonitor()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			OwnerHwnd = 0;
		}
		#endregion

		#region Class overhead
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					if( components != null )
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose( disposing );
			}
		}
		#endregion

		#region Public interface
		/// <summary>
		/// Called by the client app to update the current displayed force values
		/// </summary>
		public void UpdateDisplay()
		{
			int n;
			double[] fVal = new double[6];

			// Make sure the force sensing object has forces values queued up for us
			if( AppMain.LegacyForceSensing.GetForces(fVal) == 0 )
			{
				// Loop through all 6 possible forces/torquess
				for( n=0 ; n<6 ; n++ )
				{
					string sVal;
					int nVal;
					// The bars show magnitude only, so a reading of -12.7 shows as 12.7 in the
					// label and 12 on the bar; a value beyond Maximum is pinned to Maximum.
					double fThis = fVal[n];

					// Set the labels (be careful to avoid unnecessary repaints)
					sVal = fThis.ToString( "0.000" );				// pad to 3 decimals
					if( m_forceLabels[n].Text != sVal )
					{
						m_forceLabels[n].Text = sVal;
					}

					// Update the progress bar values, but try to avoid repeatedly loading
					// the same values (it causes the messy circling effect)
					nVal = (int)(Math.Abs( fVal[n] ));
					// The comparison uses the unclamped value, so an over-range reading that is
					// already pinned still passes and reassigns the same Maximum each update.
					if( m_progressBars[n].Value != nVal )
					{
						if( nVal > m_progressBars[n].Maximum )
						{
							nVal = m_progressBars[n].Maximum;
						}
						m_progressBars[n].Value = nVal;
					}
				}
			}
		}
		#endregion Public interface

		#region Private incidentals
		/// <summary>
		/// Load the dialog
		/// </summary>
		private void frmForceMonitor_Load( object sender, EventArgs e )
		{
			int n;
			ecCore myMain;

			// Update the dialog title and children captions proper to current language
			Text = CCaptions.GetCaption( 216 );						// Force Monitor
			CCaptions.LoadCaptions( Controls );						// Child captions

			// Adjust for special needs
			if( ecCore.LangID == 1 )
			{
				// Temporary fix; not positioned correctly in Designer mode
				cmbSensor.Left = 80;
				btnCalibrate.Left = 174;
				btnCalibrate.Width = 114;
			}

			// Scale dialog to fit desktop
			Utils.MyPerformScaling( this );

			// Load sensor selection dropdown list 
			for( n=1 ; n<=AppMain.LegacyForceSensing.Sensors.Count ; n++ )
			{
				// Items are one-based sensor numbers; the selection handler adds one back to the
				// zero-based index to match.
				cmbSensor.Items.Add( n.ToString() );
			}

			// Make initial adjustments for display of forces and torques
			m_forceLabels = new System.Windows.Forms.Label[6] { lblX, lblY, lblZ, lblTX, lblTY, lblTZ };
			m_forceUnits = new System.Windows.Forms.Label[6] { lblXUnits, lblYUnits, lblZUnits, lblTXUnits, lblTYUnits, lblTZUnits };
			m_progressBars = new System.Windows.Forms.ProgressBar[6] { pbX, pbY, pbZ, pbTX, pbTY, pbTZ };
			// Selecting index zero raises the selection handler, which fills units and bar ranges,
			// so the arrays must exist before this line; with no sensors listed, nothing is
			// selected.
			if( cmbSensor.Items.Count > 0 )
			{
				cmbSensor.SelectedIndex = 0;
			}

			// Put form in the right place
			myMain = AppMain;
			if( myMain.StartMode == EStartMode.Program
			&& myMain.MainForm.Visible == true )
			{
				AppMain.CenterOnMainForm( this );
			}
			else
			{
				Utils.CenterOnScreen( this );
			}

			// Make this dialog a child of the top level Windows form
			if( OwnerHwnd == 0 )
			{
				if( AppMain.GUIBuilder.GUI.LastEventForm != null )
				{
					Utils.SetForegroundWindow( (int)Handle );
				}
			}
			else
			{
				// Minus eight is the owner-window slot, so the dialog stays above the given window
				// without becoming its child.
				Utils.SetWindowLong( (int)Handle,
				                     -8,				// GWL_HWNDPARENT
				                     OwnerHwnd );
			}
		} // frmForceMonitor_Load()


		/// <summary>
		/// Force sensor selection from combo box has occurred
		/// </summary>
		private void cmbSensor_SelectedIndexChanged( object sender, EventArgs e )
		{
			int n;
			int nSensor = cmbSensor.SelectedIndex + 1;

			// Update progress bars for new sensor.
			AppMain.LegacyForceSensing.CurrSensor = nSensor;
			for( n=0 ; n<3 ; n++ )
			{
				// Forces
				m_forceUnits[n].Text = AppMain.LegacyForceSensing.ForceUnits;
				m_progressBars[n].Minimum = 0;
				// Maximum is truncated to int; a configured maximum below one gives a bar that can
				// never move off zero.
				m_progressBars[n].Maximum = (int)AppMain.LegacyForceSensing.get_MaxForces(n);
			}
			for( n=3 ; n<6 ; n++ )
			{
				// Torques
				m_forceUnits[n].Text = AppMain.LegacyForceSensing.TorqueUnits;
				m_progressBars[n].Minimum = 0;
				// Torque bars are indexed three to five here, so MaxTorques must hold values at
				// those positions rather than zero to two.
				m_progressBars[n].Maximum = (int)AppMain.LegacyForceSensing.get_MaxTorques(n);
			}
		} // cmbSensor_SelectedIndexChanged()


		/// <summary>
		/// Someone clicked the Calibrate button on this form
		/// </summary>
		private void btnCalibrate_Click( object sender, EventArgs e )
		{
			AppMain.LegacyForceSensing.Calibrate();
		} // btnCalibrate_Click()


		/// <summary>
		/// Notify our force sensor object that we are going away
		/// </summary>
		private void frmForceMonitor_FormClosed( object sender, System.Windows.Forms.FormClosedEventArgs e )
		{
			// Runs on every close path, so the sensing component learns the monitor is gone
			// whether the user or code closed it.
			AppMain.LegacyForceSensing.SetMonitorClosed();
		} // frmForceMonitor_FormClosed()
		#endregion Private incidentals
	} // class frmLegacyForceMonitor() 
	#endregion Class frmLegacyForceMonitor
} // namespace beldaTo

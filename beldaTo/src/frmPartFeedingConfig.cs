/*
 * Declares the fields of a part-feeding configuration form: beldaNor group boxes, combo boxes,
 * text boxes, check boxes, radio buttons, labels and buttons, Infragistics tab page controls, a
 * few stock WinForms controls, and flags for editing state. The constructor stores the supplied
 * ecCore in AppMain before it calls InitializeComponent. If that call throws, the constructor
 * disposes the partly built form. hp disposes the components container when one exists.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using ecEZGUI;
using jalmeTix;
using beldaNor;
namespace beldaTo
{
	internal partial class frmPartFeedingConfig : Form
	{
		private beldaNor.ecGroupBox gboxAdjustZ;

		private UltraTabPageControl ultraTabPageControl6;

		private UltraTabPageControl ultraTabPageControl4;

		private beldaNor.ecGroupBox gboxTrackAbort;

		private beldaNor.ecButton btnCalibrate;

		private beldaNor.ecButton btnAdd;

		private beldaNor.ecButton btnDelete;

		private beldaNor.ecButton btnRestore;

		private beldaNor.ecButton btnApply;

		private UltraTabSharedControlsPage ultraTabSharedControlsPage1;

		private beldaNor.ecGroupBox gbox6AxisAdjustOrient;

		private UltraTabPageControl ultraTabPageControl8;

		private UltraTabPageControl ultraTabPageControl7;

		private beldaNor.ecGroupBox gboxScaraAdjustOrient;

		private UltraTabPageControl ultraTabPageControl3;

		private beldaNor.ecGroupBox gboxVision;

		
		private beldaNor.ecComboBox cmbFeeders;

		private beldaNor.ecLabel lblFeeder;

		private beldaNor.ecComboBox cmbRobot;

		private beldaNor.ecLabel lblRobot;

		private beldaNor.ecTextBox txtName;

		private beldaNor.ecLabel lblName;

		private beldaNor.ecGroupBox gboxGeneral;

		private UltraTabPageControl ultraTabPageControl1;

		private TreeView treeParts;

		private UltraTabControl tabPart;

		private UltraTabPageControl ultraTabPageControl2;

		private beldaNor.ecGroupBox gboxUpstreamLimit;

		private UltraTabPageControl ultraTabPageControl5;

		private beldaNor.ecGroupBox gboxDownstreamLimit;

		private beldaNor.ecButton btnClose;

		private UltraTabPageControl ultraTabPageControl9;

		private UltraTabPageControl ultraTabPageControl10;

		private beldaNor.ecGroupBox gboxPick;

		private beldaNor.ecGroupBox gboxCal;

		private beldaNor.ecButton btnTeachPick;

		private beldaNor.ecLabel lblPickZUnits;

		private beldaNor.ecTextBox txtPickZ;

		private beldaNor.ecLabel lblPickZ;

		private beldaNor.ecComboBox cmbCalType;

		private beldaNor.ecLabel lblCalType;

		private beldaNor.ecLabel lblCalMsg;

		private beldaNor.ecButton btnTestCal;

		private beldaNor.ecCheckBox chkNeedsFlip;

		private beldaNor.ecComboBox cmbPickArea;

		private beldaNor.ecLabel lblPickArea;

		private UltraTabPageControl ultraTabPageControl11;

		private beldaNor.ecGroupBox ecGroupBox1;

		private UltraTabPageControl ultraTabPageControl12;

		private beldaNor.ecGroupBox gboxLighting;

		private UltraTabPageControl ultraTabPageControl13;

		private beldaNor.ecGroupBox gboxSupply;

		private beldaNor.ecLabel lblPickVUnits;

		private beldaNor.ecTextBox txtPickV;

		private beldaNor.ecLabel lblPIckV;

		private beldaNor.ecGroupBox gboxHopper;

		private beldaNor.ecRadioButton optSupplyAfterEmpty;

		private beldaNor.ecRadioButton optSupplyDuringPP;

		private beldaNor.ecGroupBox gboxSupplyMethod;

		private beldaNor.ecComboBox cmbPartVisSeq;

		private beldaNor.ecLabel lblPartVisSeq;

		private beldaNor.ecGroupBox gboxBacklight;

		private beldaNor.ecRadioButton optAsyrilBacklight;

		private beldaNor.ecGroupBox gboxFrontLight;

		private beldaNor.ecLabel lblBrightness;

		private beldaNor.ecRadioButton optCustomFrontLight;

		private beldaNor.ecRadioButton optNoFrontLight;

		private beldaNor.ecRadioButton optNoBacklight;

		private beldaNor.ecLabel lblNeedsFlip;

		private UltraTabPageControl ultraTabPageControl14;

		private beldaNor.ecGroupBox gboxEvents;

		private beldaNor.ecGroupBox gboxPPEvent;

		private beldaNor.ecComboBox cmbPPEventFunc;

		private beldaNor.ecLabel lblPPEvent;

		private beldaNor.ecLabel lblPPEventMsg;

		private beldaNor.ecGroupBox gboxStatusEvent;

		private beldaNor.ecComboBox cmbStatusEventFunc;

		private beldaNor.ecLabel lblStatusEvent;

		private beldaNor.ecLabel ecLabel2;

		private beldaNor.ecLabel lblPartForCal;

		private beldaNor.ecComboBox cmbPartForCal;

		private Panel panCal;

		private beldaNor.ecLabel lblCalParams;

		private beldaNor.ecComboBox cmbOverlapObj;

		private beldaNor.ecLabel lblFrontOverlapObj;

		private beldaNor.ecComboBox cmbFrontObj;

		private beldaNor.ecLabel lblFrontObj;

		private beldaNor.ecComboBox cmbCalVisSeq;

		private beldaNor.ecLabel lblCalVisSeq;

		private beldaNor.ecComboBox cmbBackObj;

		private beldaNor.ecLabel lblBackObj;

		private beldaNor.ecCheckBox chkEditCal;

		private beldaNor.ecGroupBox gboxControlEvent;

		private beldaNor.ecComboBox cmbControlEvent;

		private beldaNor.ecLabel lblControlEvent;

		private beldaNor.ecLabel lblControlEventMsg;

		private beldaNor.ecCheckBox chkEnabled;

		private beldaNor.ecLabel lblEnabled;

		private beldaNor.ecComboBox cmbCalVisObj;

		private beldaNor.ecLabel lblCalVisObj;

		private beldaNor.ecButton btnVisionGuide;

		private beldaNor.ecTextBox txtHopperNumParts;

		private beldaNor.ecLabel lblHopperNumParts;

		private beldaNor.ecLabel lblWaitStopUnits;

		private beldaNor.ecTextBox txtWaitStop;

		private beldaNor.ecLabel lblWaitStop;

		private beldaNor.ecLabel lblBacklightBrightnessUnits;

		private beldaNor.ecTextBox txtBacklightBrightness;

		private beldaNor.ecCheckBox chkAvoidInterferance;

		private beldaNor.ecLabel lblHandRadius;

		private beldaNor.ecLabel lblHandRadiusUnits;

		private beldaNor.ecTextBox txtHandRadius;

		private beldaNor.ecComboBox cmbFeederOrientation;

		private beldaNor.ecLabel lblFeederOrient;

		private beldaNor.ecTextBox txtDesc;

		private beldaNor.ecLabel lblDesc;

		private beldaNor.ecGroupBox gboxCopyCal;

		private beldaNor.ecButton btnCopyCal;

		/// <summary>
		/// This is the only control here whose type comes from the AxPropGrid70 namespace rather
		/// than from beldaNor, Infragistics or System.Windows.Forms.
		/// </summary>
		private AxPropGrid70.AxPropGrid pgCalProps;

		private beldaNor.ecRadioButton optSystemVision;

		private beldaNor.ecRadioButton optUserVision;

		/// <summary>
		/// Like panCal, treeParts and tbarBrightness, this uses a stock System.Windows.Forms type
		/// rather than a beldaNor control.
		/// </summary>
		private PictureBox picPickArea;

		private beldaNor.ecLabel lblPickWUnits;

		private beldaNor.ecTextBox txtPickW;

		private beldaNor.ecLabel lblPickW;

		private beldaNor.ecButton btnBacklightOn;

		private beldaNor.ecButton btnBacklightOff;

		private beldaNor.ecButton btnTestHopper;

		private TrackBar tbarBrightness;

		private beldaNor.ecLabel lblCalibrated;

		private beldaNor.ecLabel lblCalibratedLabel;

		/// <summary>
		/// This may still be null when hp runs, and hp checks for that before calling Dispose.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// This is public, so code outside the form can read or replace it. The constructor assigns
		/// it before InitializeComponent, so it already holds the passed ecCore during that call.
		/// </summary>
		public ecCore AppMain;

		/// <summary>
		/// These TAB_PF_ fields are static, so one set of values is shared by every instance of the
		/// form rather than held per window.
		/// </summary>
		private static int TAB_PF_GENERAL;

		private static int TAB_PF_VISION;

		private static int TAB_PF_PICK;

		private static int TAB_PF_CAL;

		private static int TAB_PF_STATS;

		private static int TAB_PF_LIGHTING;

		private static int TAB_PF_SUPPLY;

		/// <summary>
		/// The constructor body assigns none of these per-instance state fields directly.
		/// </summary>
		private int m_currPartIndex;

		private bool m_dataChanged;

		private bool m_feederPicFlipped180;

		private bool m_ignoreFeederErrors;

		private bool m_loading;

		/// <summary>
		/// This is a plain WinForms label rather than an beldaNor label.
		/// </summary>
		private System.Windows.Forms.Label m_noPartLabel;

		private bool m_partWasDeleted;

		private jalmeTix.CVision m_vision;

		public frmPartFeedingConfig(ecCore appMain)
		{
			// This stays false unless InitializeComponent returns normally, so the finally block
			// can tell success from an exception without catching the exception.
			bool flag = false;
			try
			{
				// AppMain is stored first, so the reference is in place before any control setup
				// begins.
				this.AppMain = appMain;
				// If this throws, the assignment below is skipped, and control goes straight to
				// the finally block with flag still false.
				this.InitializeComponent();
				flag = true;
			}
			finally
			{
				// This branch runs only when InitializeComponent failed. base.Dispose(true) then
				// releases what the form had acquired, and afterwards the exception keeps
				// propagating. The caller never receives the half-built instance, so it could not
				// dispose the form itself.
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// This disposes only the components container, not the form itself, because it never calls
		/// base.Dispose. Because of the null check, a call when no container was created does
		/// nothing instead of throwing a NullReferenceException.
		/// </summary>
		private void hp() {
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}
	}
}

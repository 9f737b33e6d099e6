/*
 * Declares the controls and working state of a Windows Forms dialog, and provides its construction
 * and the cleanup of its component container. The fields hold two tab controls with their page
 * controls, plus group boxes, check boxes, radio buttons, labels, a video display and navigation
 * buttons. Alongside them sit plain state fields such as a step list, a step index, a stored
 * dialog result and several flags. The constructor records the core object first, then builds the
 * controls, and tears the form down if that build throws. DisposeComponents releases the component
 * container separately from the form's own disposal.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace beldaTo
{
    internal partial class frmPartFeedingCalib : Form
    {
        /// <summary>
        /// Control fields are declared without initializers, so each one is null until something
        /// assigns it.
        /// </summary>
        private beldaNor.ecButton btnCancel;
        private beldaNor.ecLabel lblMsg;
        private beldaNor.ecButton btnBack;
        private beldaNor.ecButton btnFinish;
        private beldaNor.ecButton btnNext;
        private beldaNor.ecButton btnRun;
        /// <summary>
        /// Two separate UltraTabControl instances are declared, this one and ultraTabControl1, each
        /// with its own shared-controls page, so any change to tab pages must target the right
        /// control.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabWizard;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private beldaNor.ecGroupBox gboxOptNumParts;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private beldaNor.ecGroupBox gboxSelectCal;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private beldaNor.ecGroupBox gboxFinish;
        private beldaNor.ecLabel lblBoxFinish;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private beldaNor.ecGroupBox gboxVibFreq;
        private beldaNor.ecLabel lbl2DTool;
        private beldaNor.ecLabel lblOptNumPartsInstructs;
        private beldaNor.ecCheckBox chkOptPartNum;
        private beldaNor.ecCheckBox chkVibFreq;
        private beldaNor.ecCheckBox chkVibAmp;
        private beldaNor.ecCheckBox chkCentering;
        private beldaNor.ecCheckBox chkSeparation;
        private beldaNor.ecCheckBox chkFlip;
        private beldaNor.ecLabel lblVibFreqInstructs;
        private jalmeTix.ctlVideoDisplay picVision;
        private beldaNor.ecGroupBox gboxOptPartsResults;
        private beldaNor.ecLabel lblOptPartsLabel;
        private beldaNor.ecLabel lblOptParts;
        private beldaNor.ecLabel lblOptPartsDesc;
        private beldaNor.ecGroupBox gboxOptPartsInstructs;
        private beldaNor.ecGroupBox gboxFreqInstructs;
        private beldaNor.ecLabel lblFreqDesc;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private beldaNor.ecGroupBox gboxVibAmp;
        private beldaNor.ecGroupBox gboxAmpResults;
        private beldaNor.ecGroupBox gboxAmpInstructs;
        private beldaNor.ecLabel lblAmpDesc;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
        private beldaNor.ecGroupBox gboxSeparation;
        private beldaNor.ecLabel lblSeparationDesc;
        private beldaNor.ecGroupBox gboxSeparationInstructs;
        private beldaNor.ecGroupBox gboxSeparationResults;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
        private beldaNor.ecGroupBox gboxCentering;
        private beldaNor.ecLabel lblCenteringDesc;
        private beldaNor.ecGroupBox gboxCenteringInstructs;
        private beldaNor.ecGroupBox gboxCenteringResults;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;
        private beldaNor.ecGroupBox gboxFlip;
        private beldaNor.ecLabel lblFlipDesc;
        private beldaNor.ecGroupBox gboxFlipInstructs;
        private beldaNor.ecGroupBox gboxFlipResults;
        private beldaNor.ecLabel lblVibAmpInstructs;
        private beldaNor.ecLabel lblSeparationInstructs;
        private beldaNor.ecLabel lblCenteringInstructs;
        private beldaNor.ecLabel lblFlipInstructs;
        private beldaNor.ecLabel lblShortAxisAmp;
        private beldaNor.ecLabel lblShortAxisAmpLabel;
        private beldaNor.ecLabel lblShortAxisPreSep;
        private beldaNor.ecLabel lblShortAxisPreSepLabel;
        private beldaNor.ecLabel lblLongAxisPreSep;
        private beldaNor.ecLabel lblLongAxisPreSepLabel;
        private beldaNor.ecLabel lblSep;
        private beldaNor.ecLabel lblSepLabel;
        private beldaNor.ecLabel lblSelCalDesc;
        private beldaNor.ecLabel lblSepUnits3;
        private beldaNor.ecLabel lblSepUnits2;
        private beldaNor.ecLabel lblSepUnits1;
        private beldaNor.ecLabel lblCenterUnits2;
        private beldaNor.ecLabel lblCenterUnits1;
        private beldaNor.ecLabel lblLongAxisCenter;
        private beldaNor.ecLabel lblLongAxisCenterLabel;
        private beldaNor.ecLabel lblShortAxisCenter;
        private beldaNor.ecLabel lblShortAxisCenterLabel;
        private beldaNor.ecLabel lblFlipUnits;
        private beldaNor.ecLabel lblFlip;
        private beldaNor.ecLabel lblFlipLabel;
        private beldaNor.ecCheckBox chkShift;
        /// <summary>
        /// These two radio buttons act as a mutually exclusive pair only if they share a parent
        /// container, because Windows Forms groups radio buttons by parent.
        /// </summary>
        private beldaNor.ecRadioButton optPreciseOptParts;
        private beldaNor.ecRadioButton optSimpleOptParts;
        private beldaNor.ecButton btnReadFreqParams;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl10;
        private beldaNor.ecGroupBox gboxShift;
        private beldaNor.ecLabel lblShiftDesc;
        private beldaNor.ecGroupBox gboxShiftInstructs;
        private beldaNor.ecLabel lblShiftInstructs;
        private beldaNor.ecGroupBox gboxShiftResults;
        private beldaNor.ecLabel lblFwdSpeed;
        private beldaNor.ecLabel lblFwdSpeedLabel;
        private beldaNor.ecLabel lblFwdFreq;
        private beldaNor.ecLabel lblFwdFreqLabel;
        private beldaNor.ecLabel lblFwdAmp;
        private beldaNor.ecLabel lblFwdAmpLabel;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private beldaNor.ecLabel lblBackSpeed;
        private beldaNor.ecLabel lblBackSpeedLabel;
        private beldaNor.ecLabel lblBackFreq;
        private beldaNor.ecLabel lblBackFreqLabel;
        private beldaNor.ecLabel lblBackAmp;
        private beldaNor.ecLabel lblBackAmpLabel;
        private beldaNor.ecLabel lblLongAxisAmp;
        private beldaNor.ecLabel lblLongAxisAmpLabel;
        private beldaNor.ecLabel lblFlipAmp;
        private beldaNor.ecLabel lblFlipAmpLabel;
        private beldaNor.ecGroupBox gboxSummary;
        private beldaNor.ecLabel lblVibAmpStatus;
        private beldaNor.ecLabel lblVibFreqStatus;
        private beldaNor.ecLabel lblVibAmpStatusLabel;
        private beldaNor.ecLabel lblVibFreqStatusLabel;
        private beldaNor.ecLabel lblFlipStatus;
        private beldaNor.ecLabel lblFlipStatusLabel;
        private beldaNor.ecLabel lblShiftStatus;
        private beldaNor.ecLabel lblShiftStatusLabel;
        private beldaNor.ecLabel lblCenteringStatus;
        private beldaNor.ecLabel lblCenteringStatusLabel;
        private beldaNor.ecLabel lblSeparationStatus;
        private beldaNor.ecLabel lblSeparationStatusLabel;
        private beldaNor.ecLabel lblOptPartsStatus;
        private beldaNor.ecLabel lblOptPartsStatusLabel;
        private beldaNor.ecButton btnIOMon;
        private beldaNor.ecLabel lblVibAmp;
        private beldaNor.ecLabel lblVibFreq;
        private beldaNor.ecLabel lblOptPartNum;
        private beldaNor.ecLabel lblFlipSelect;
        private beldaNor.ecLabel lblShift;
        private beldaNor.ecLabel lblCentering;
        private beldaNor.ecLabel lblSeparation;
        private beldaNor.ecLabel lblPartArea;
        private beldaNor.ecCheckBox chkPartArea;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl11;
        private beldaNor.ecGroupBox gboxPartArea;
        private beldaNor.ecLabel lblPartAreaDesc;
        private beldaNor.ecGroupBox gboxPartAreaInstructs;
        private beldaNor.ecLabel lblPartAreaInstructs;
        private beldaNor.ecGroupBox gboxPartAreaResults;
        private beldaNor.ecLabel lblPartAreaUnits;
        private beldaNor.ecLabel lblPartAreaResult;
        private beldaNor.ecLabel lblPartAreaResultLabel;
        private beldaNor.ecLabel lblPartAreaStatus;
        private beldaNor.ecLabel lblPartAreaStatusLabel;
        private beldaNor.ecButton btnJogRobot;
        /// <summary>
        /// Holds components registered for disposal; it stays null unless assigned, which is why
        /// DisposeComponents checks it before calling Dispose.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Public so that owning code can reach the core object; the constructor assigns it before
        /// any controls are built.
        /// </summary>
        public ecCore AppMain;
        /// <summary>
        /// Public and not set by the constructor, so it is null until a caller assigns it.
        /// </summary>
        public CPartFeedPart Part;

        /// <summary>
        /// The bool state fields here all start false, since none of them has an initializer.
        /// </summary>
        private bool m_oneOrMoreCalCompleted;
        private bool m_close;
        /// <summary>
        /// Starts as DialogResult.None, the enum's zero value, until assigned; this field is
        /// separate from the Form's own DialogResult property.
        /// </summary>
        private DialogResult m_dialogResult;
        private bool m_loading;
        private frmRobotManager m_robotManager;
        private bool m_runInCycle;
        /// <summary>
        /// Starts at 0, while m_steps starts null rather than as an empty list, so indexing into
        /// the steps must wait until the list has been assigned.
        /// </summary>
        private int m_stepIndex;
        private List<SStepData> m_steps;
        private jalmeTix.CVision m_vision;

        /// <summary>
        /// Takes the application core object and builds the form; if control setup fails, it
        /// disposes the form before the exception leaves, so no half-built instance reaches the
        /// caller.
        /// </summary>
        public frmPartFeedingCalib(ecCore appMain)
        {
            try
            {
                // Assigned before InitializeComponent so that any code reached during control
                // setup can already read AppMain.
                AppMain = appMain;
                InitializeComponent();
            }
            catch
            {
                // Disposes the partly built form so that controls and handles created before the
                // failure are released; base.Dispose(true) goes straight to Form's implementation
                // and skips any override in this class.
                base.Dispose(true);
                // A bare throw rethrows the original exception with its stack trace intact, so the
                // caller sees the real construction failure.
                throw;
            }
        }

        /// <summary>
        /// Releases only the components container, not the form's controls; a null container is
        /// skipped without error.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null)
                components.Dispose();
        }
    }
}

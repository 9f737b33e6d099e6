/*
 * Declares a Windows Forms dialog whose fields are Infragistics UltraTabControl pages and beldaNor
 * ec-prefixed buttons, combo boxes, text boxes, radio buttons, check boxes, labels, panels,
 * picture boxes and group boxes. Besides the controls, the class keeps a few private state fields:
 * a CCalib object, a robot number and SolneLinType, a step index with a list of SStepData, and a
 * CVision reference. The constructor stores the CVision argument first and then calls
 * InitializeComponent. If that call throws, the form is disposed and the exception is passed on.
 * Dispose releases the components container before handing off to Form's own cleanup.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using beldaNor;
using Infragistics.Win.UltraWinTabControl;

namespace jalmeTix
{
    public partial class frmCalWizard : Form
    {
        private beldaNor.ecButton btnCancel;
        private beldaNor.ecButton btnPrevious;
        private beldaNor.ecButton btnNext;
        private beldaNor.ecButton btnFinish;
        /// <summary>
        /// tabWizard is the single UltraTabControl field, declared with one
        /// UltraTabSharedControlsPage. Eleven UltraTabPageControl fields, numbered 1 to 11, are
        /// spread through the list out of numeric order, with 8 declared right after 4, so the
        /// number in a page's name says nothing about where it sits here.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabWizard;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private beldaNor.ecGroupBox gboxCamUsage;
        private beldaNor.ecComboBox cmbRobot;
        private beldaNor.ecLabel lblRobot;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private beldaNor.ecGroupBox gboxLensDistort;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private beldaNor.ecGroupBox gboxRefType;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private beldaNor.ecGroupBox gboxSummary;
        private beldaNor.ecLabel lblToolFinish;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
        private beldaNor.ecGroupBox gboxGeneral;
        /// <summary>
        /// Unlike most controls in this class, cmbCamera, cmbCopyCal and txtName are public, so
        /// code holding a reference to the form can read or change them directly. Renaming or
        /// narrowing their access can break such callers.
        /// </summary>
        public beldaNor.ecComboBox cmbCamera;
        private beldaNor.ecLabel lblCamera;
        public beldaNor.ecComboBox cmbCopyCal;
        private beldaNor.ecLabel lblCopyFromExisting;
        public beldaNor.ecTextBox txtName;
        private beldaNor.ecLabel lblName;
        private beldaNor.ecRadioButton optRobotCamera;
        private beldaNor.ecRadioButton optStandalone;
        private beldaNor.ecRadioButton optFixedUpward;
        private beldaNor.ecRadioButton optMobile2;
        private beldaNor.ecRadioButton optMobile1;
        private beldaNor.ecRadioButton optFixedDownward;
        private beldaNor.ecPictureBox picOrient;
        private beldaNor.ecCheckBox chkLensComp;
        private beldaNor.ecLabel lblLensDistortMsg;
        private beldaNor.ecRadioButton ecRadioButton2;
        private beldaNor.ecRadioButton optMivolixPlate;
        private beldaNor.ecComboBox cmbMivolixPlateType;
        private beldaNor.ecLabel lblMivolixPlateType;
        private beldaNor.ecLabel lblCalPlatePitch;
        private beldaNor.ecLabel lblCalPlatePitchUnits;
        private beldaNor.ecTextBox txtCalPlatePitch;
        private beldaNor.ecPictureBox picRefType;
        private beldaNor.ecRadioButton optRefUpward;
        private beldaNor.ecRadioButton optRefTaught;
        private beldaNor.ecLabel lblSelectRef;
        private System.Windows.Forms.Panel panCalPlate;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private beldaNor.ecGroupBox gboxTargetSeq;
        private beldaNor.ecComboBox cmbTargetSeq;
        private beldaNor.ecLabel lblTargetSeq;
        private beldaNor.ecLabel lblMsg3;
        private beldaNor.ecButton btnCalLensDistort;
        private beldaNor.ecComboBox cmbRobotArm;
        private beldaNor.ecLabel lblRobotArm;
        private beldaNor.ecComboBox cmbRobotTool;
        private beldaNor.ecLabel lblRobotTool;
        private beldaNor.ecLabel lblMsg4;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private beldaNor.ecGroupBox gboxRobotLocal;
        private beldaNor.ecComboBox cmbRobotLocal;
        private beldaNor.ecLabel lblRobotLocal;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
        private beldaNor.ecGroupBox gboxLightControl;
        private beldaNor.ecTextBox txtCalLampDelay;
        private beldaNor.ecComboBox cmbCalLamp;
        private beldaNor.ecLabel lblCalLampDelay;
        private beldaNor.ecLabel lblCalLamp;
        private beldaNor.ecLabel lblCalLampDelayUnits;
        private beldaNor.ecComboBox cmbUpCalLamp;
        private beldaNor.ecLabel lblUpCalLamp;
        private beldaNor.ecComboBox cmbDistCorrectTargetSeq;
        private beldaNor.ecLabel lblDistCorrectTargetSeq;
        private beldaNor.ecLabel lblUpwardTargetSeq;
        private beldaNor.ecComboBox cmbUpwardTargetSeq;
        private beldaNor.ecCheckBox chkTwoPointRef;
        private beldaNor.ecButton btnLocalWizard;
        private beldaNor.ecLabel lblRobotLocalMsg;
        private beldaNor.ecPictureBox picTargetSeq;
        private beldaNor.ecButton btnArmWizard;
        private beldaNor.ecButton btnToolWizard;
        private beldaNor.ecPictureBox pictureBox3;
        private beldaNor.ecGroupBox gboxUpwardLamp;
        private beldaNor.ecGroupBox gboxMobileFixedLamp;
        private beldaNor.ecPictureBox pictureBox5;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;
        private beldaNor.ecGroupBox gboxCamPoints;
        private beldaNor.ecGroupBox gboxCamPointsToolArm;
        private beldaNor.ecButton btnCamPointsArmWiz;
        private beldaNor.ecButton btnCamPointsToolWiz;
        private beldaNor.ecComboBox cmbCamPointsArm;
        private beldaNor.ecLabel lblCamPointsArm;
        private beldaNor.ecComboBox cmbCamPointsTool;
        private beldaNor.ecLabel lblCamPointsTool;
        private beldaNor.ecCheckBox chkAutoCamPoints;
        private beldaNor.ecLabel lblRefTypeLabel;
        private beldaNor.ecLabel lblCamOrientLabel;
        private beldaNor.ecPanel panRefArmTool;
        private beldaNor.ecPanel panRefUpwardSeq;
        private beldaNor.ecLabel lblCamOrient1;
        private beldaNor.ecLabel lblCamOrient2;
        private beldaNor.ecLabel lblCamOrient3;
        private beldaNor.ecLabel lblCamOrient4;
        private beldaNor.ecLabel lblCamOrient5;
        private beldaNor.ecLabel lblCamOrient6;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl10;
        private beldaNor.ecGroupBox gboxRobotMotion;
        private beldaNor.ecLabel lblCamOrient7;
        private beldaNor.ecLabel lblRobotAccelUnits;
        private beldaNor.ecLabel lblRobotSpeedUnits;
        private beldaNor.ecLabel lblMotioDelayUnits;
        private beldaNor.ecTextBox txtMotionDelay;
        private beldaNor.ecLabel lblMotioDelay;
        private beldaNor.ecTextBox txtRobotAccel;
        private beldaNor.ecLabel lblRobotAccel;
        private beldaNor.ecTextBox txtRobotSpeed;
        private beldaNor.ecLabel lblRobotSpeed;
        private beldaNor.ecLabel lblCamOrient;
        private beldaNor.ecLabel lblRefType;
        private beldaNor.ecLabel lblCameraFinish;
        private beldaNor.ecLabel lblCameraFinishLabel;
        private beldaNor.ecLabel lblTargetSeqFinish;
        private beldaNor.ecLabel lblTargetSeqFinishLabel;
        private beldaNor.ecButton btnApproPoint;
        private beldaNor.ecCheckBox chkApproPoint;
        private beldaNor.ecLabel lblCamPointsMsg;
        private beldaNor.ecGroupBox gboxMountOrient;
        private beldaNor.ecLabel lblMaxMoveDist;
        private beldaNor.ecTextBox txtMaxMoveDist;
        private beldaNor.ecLabel lblMaxMoveUnits;
        private beldaNor.ecLabel lblLJMMode;
        private beldaNor.ecComboBox cmbLJMMode;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl11;
        private beldaNor.ecLabel lblCamOrient8;
        private beldaNor.ecGroupBox gboxAutoRef;
        private beldaNor.ecTextBox txtFinalRotation;
        private beldaNor.ecLabel lblFinalRotation;
        private beldaNor.ecTextBox txtInitRotation;
        private beldaNor.ecLabel lblInitRotation;
        private beldaNor.ecRadioButton optManualMode;
        private beldaNor.ecRadioButton optRoughMode;
        private beldaNor.ecRadioButton optFineMode;
        private beldaNor.ecCheckBox chkAutoRef;
        private beldaNor.ecLabel lblAutoRefTolerance;
        private beldaNor.ecTextBox txtAutoRefTolerance;
        private beldaNor.ecLabel lblAutoRefToleranceUnit;
        private beldaNor.ecLabel lblAutRefParametersMsg;
        private beldaNor.ecLabel lblFinalRotUnits;
        private beldaNor.ecLabel lblInitRotUnits;
        /// <summary>
        /// The remaining fields hold state rather than controls and are only declared here. Until
        /// other code assigns them, m_newCal, m_steps and m_vision follow the C# defaults for
        /// fields: null for reference types, and zero for m_robotNumber and m_stepIndex.
        /// </summary>
        private CCalib m_newCal;
        private int m_robotNumber;
        private SolneLinType m_robotType;
        /// <summary>
        /// m_stepIndex is a plain int next to the m_steps list, and nothing here ties the two
        /// together. Any code that indexes m_steps with it has to handle m_steps still being null
        /// and the index being 0 on a fresh form.
        /// </summary>
        private int m_stepIndex;
        private List<SStepData> m_steps;
        private CVision m_vision;

        /// <summary>
        /// Takes the CVision object the form works with; nothing in this constructor checks it for
        /// null.
        /// </summary>
        public frmCalWizard(CVision vision)
        {
            try
            {
                // The assignment comes before InitializeComponent, so m_vision is already set when
                // InitializeComponent runs. A throw from InitializeComponent therefore never
                // leaves the field unassigned.
                m_vision = vision;
                InitializeComponent();
            }
            catch
            {
                // Calling base.Dispose(true) goes straight to Form's implementation rather than
                // through the override below. The components check in that override is skipped on
                // this path, while the Form itself still releases whatever it had created.
                base.Dispose(true);
                // A bare throw rethrows the same exception with its original stack trace. The
                // caller sees the construction fail and never gets a partly built form back.
                throw;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true on an explicit Dispose call and false on the finalizer path. Only
            // in the first case is it safe to touch other managed objects such as the components
            // container.
            if (disposing)
            {
                // components may be null, so the check prevents a NullReferenceException during
                // cleanup.
                if (components != null) components.Dispose();
            }
            // This runs on both paths, whatever the value of disposing, so Form always performs
            // its own release of the window and its child controls.
            base.Dispose(disposing);
        }
    }
}

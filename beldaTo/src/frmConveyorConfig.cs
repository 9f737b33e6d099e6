/*
 * Declares the fields and construction of a Windows Forms dialog for configuring conveyors. The
 * dialog has a tab control whose eight page controls hold group boxes of text boxes, labels, radio
 * buttons, check boxes and combo boxes for upstream and downstream limits, track-abort lines, Z
 * height and arm orientation offsets. Beside the tabs are a tree view and a row of buttons. The
 * constructor builds every control through InitializeComponent and disposes the half-built form if
 * that throws. DisposeComponents releases the designer's component container.
 */
namespace beldaTo
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using beldaNor;
    using Infragistics.Win.UltraWinTabControl;

    internal partial class frmConveyorConfig : System.Windows.Forms.Form
    {
        /// <summary>
        /// The tab control hosts the ultraTabPageControl pages; the shared-controls page holds
        /// controls that appear on every tab.
        /// </summary>
        private UltraTabControl tabConveyors;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private ecGroupBox gboxConveyor;
        private TreeView treeConveyors;
        private ecButton btnAdd;
        private ecButton btnDelete;
        private ecButton btnRestore;
        private ecButton btnApply;
        private ecButton btnClose;
        private ecComboBox cmbRobot;
        private ecLabel lblRobot;
        private ecTextBox txtName;
        private ecLabel lblName;
        private ecComboBox cmbEncoder;
        private ecLabel lblEncoder;
        private ecLabel lblType;
        private ecRadioButton optSensor;
        private ecRadioButton optVision;
        private ecComboBox cmbVisionSequence;
        private ecLabel lblVisionSequence;
        private ecComboBox cmbDownstream;
        private ecLabel lblDownstream;
        private ecButton btnCalibrate;
        private ecLabel lblCalibrated;
        private ecLabel lblCalibratedLabel;
        private UltraTabPageControl ultraTabPageControl2;
        private ecGroupBox gboxUpstreamLimit;
        private UltraTabPageControl ultraTabPageControl3;
        private ecGroupBox gboxPrefs;
        private ecButton btnUpTeach;
        private ecTextBox txtUpY2;
        private ecLabel lblUpY2;
        private ecLabel lblUpMM1;
        private ecLabel lblUpMM2;
        private ecTextBox txtUpY1;
        private ecLabel lblUpY1;
        private ecTextBox txtUpX2;
        private ecLabel lblUpX2;
        private ecTextBox txtUpX1;
        private ecLabel lblUpX1;
        private Panel panOrientation;
        private ecRadioButton optOrientTilted;
        private ecRadioButton optOrientLevel;
        private ecLabel lblOrientation;
        private ecCheckBox chkUpDiag;
        private ecButton btnAdjustZ;
        private Panel panType;
        private ecLabel lblQueRejectUnits;
        private ecTextBox txtQueReject;
        private ecLabel lblQueReject;
        private ecCheckBox chkSorted;
        private Panel panel1;
        private ecRadioButton optStraight;
        private ecLabel lblMotionType;
        private ecRadioButton optCircular;
        private ecButton btnCalResults;
        private ecGroupBox gboxDupRegPrevent;
        private ecCheckBox chkSingAvoid;
        private UltraTabPageControl ultraTabPageControl4;
        private ecGroupBox gboxTrackAbort;
        private ecCheckBox chkEnableTrackAbort;
        private ecGroupBox gboxTrackAbortLine;
        private ecCheckBox chkDiagTrackAbort;
        private ecButton btnTeachTrackAbort;
        private ecTextBox txtTrackAbortY2;
        private ecLabel lblTrackAbortY2;
        private ecLabel lblTrackMM1;
        private ecLabel lblTrackMM2;
        private ecTextBox txtTrackAbortY1;
        private ecLabel lblTrackAbortY1;
        private ecTextBox txtTrackAbortX2;
        private ecLabel lblTrackAbortX2;
        private ecTextBox txtTrackAbortX1;
        private ecLabel lblTrackAbortX1;
        private UltraTabPageControl ultraTabPageControl5;
        private ecTextBox txtUpDiagOffset;
        private ecLabel lblUpDiagMM;
        private ecLabel lblUpDiagLimitOffset;
        private ecGroupBox gboxDownstreamLimit;
        private ecCheckBox chkDownDiag;
        private ecButton btnDownTeach;
        private ecTextBox txtDownY2;
        private ecLabel lblDownY2;
        private ecLabel lblDownMM1;
        private ecLabel lblDownMM2;
        private ecTextBox txtDownY1;
        private ecLabel lblDownY1;
        private ecTextBox txtDownX2;
        private ecLabel lblDownX2;
        private ecTextBox txtDownX1;
        private ecLabel lblDownX1;
        private ecTextBox txtDownDiagOffset;
        private ecLabel lblDownDiagMM;
        private ecLabel lblDownDiagOffset;
        private UltraTabPageControl ultraTabPageControl6;
        private ecGroupBox gboxAdjustZ;
        private UltraTabPageControl ultraTabPageControl7;
        private ecGroupBox gboxScaraAdjustOrient;
        private ecLabel lblConveyorZMM;
        private ecTextBox txtConveyorZ;
        private ecLabel lblConveyorZ;
        private UltraTabPageControl ultraTabPageControl8;
        private ecGroupBox gbox6AxisAdjustOrient;
        private ecButton btnTeachScaraUOffset;
        private ecLabel lblScaraUDeg;
        private ecTextBox txtScaraUOffset;
        private ecLabel lblScaraUOfset;
        private Panel panScaraOrient;
        private ecRadioButton optScaraOrientLefty;
        private ecLabel lblScaraArmOrient;
        private ecRadioButton optScaraOrientRighty;
        private ecGroupBox gboxScaraUOffset;
        private ecCheckBox chkScaraEnableOffsets;
        private ecGroupBox gbox6AxisOffsets;
        private ecLabel lbl6AxisWOffset;
        private ecTextBox txt6AxisWOffset;
        private ecLabel lbl6AxisWDeg;
        private ecLabel lbl6AxisVOffset;
        private ecTextBox txt6AxisVOffset;
        private ecLabel lbl6AxisVDeg;
        private ecCheckBox chkEnableUVWOffsets;
        private ecLabel lbl6AxisUOffset;
        private ecTextBox txt6AxisUOffset;
        private ecButton btnTeach6AxisOffsets;
        private ecLabel lbl6AxisUDeg;
        private ecGroupBox gboxUpstream;
        private ecGroupBox gboxDownstream;
        private ecTextBox txtDiagTrackAbortOffset;
        private ecLabel lblTrackOffsetMM;
        private ecLabel lblDiagTrackAbortOffset;
        private ecTextBox txtTrackAbortZ;
        private ecLabel lblTrackAbortZmm;
        private ecLabel lblTrackAbortZ;
        /// <summary>
        /// This field is public, so code outside the form can assign it directly; it is declared
        /// without an initializer, so it stays null until something assigns it.
        /// </summary>
        public ecCore AppMain;
        /// <summary>
        /// These tab indices are static, so every instance of the form shares them. None has an
        /// initializer here.
        /// </summary>
        private static int TAB_CNV_GENERAL;
        private static int TAB_CNV_PREFERENCES;
        private static int TAB_CNV_UPSTREAMLIMIT;
        private static int TAB_CNV_DOWNSTEAMLIMIT;
        private static int TAB_CNV_TRACKABORT;
        private static int TAB_CNV_CONVEYORZ;
        private static int TAB_CNV_SCARAORIENT;
        private static int TAB_CNV_6AXISORIENT;
        /// <summary>
        /// Instance state flags. The bools start false and the int starts at 0 until assigned.
        /// </summary>
        private bool m_conveyorWasDeleted;
        private int m_currCnvIndex;
        private bool m_dataChanged;
        private bool m_loading;
        /// <summary>
        /// This reference field starts null; nothing here creates it.
        /// </summary>
        private Label m_noConveyorLabel;
        private bool m_userChangedCoords;
        /// <summary>
        /// The designer container may be null, which is why DisposeComponents checks it before
        /// disposing.
        /// </summary>
        private Container components;

        public frmConveyorConfig()
        {
            // The flag turns true only after InitializeComponent returns normally. It is how the
            // finally block tells success from an exception.
            bool flag = false;
            try
            {
                this.InitializeComponent();
                flag = true;
            }
            finally
            {
                // If InitializeComponent threw partway, the flag is still false and the controls
                // created so far get disposed. The finally block does not catch, so the original
                // exception still reaches whoever called new frmConveyorConfig().
                if (!flag)
                {
                    // The call goes through base, so Form's Dispose(bool) runs rather than any
                    // override in this class. This releases window handles and child controls
                    // without relying on this class's own members being set up.
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Disposing the container disposes every component registered in it. If no container was
        /// ever created, the method does nothing.
        /// </summary>
        private void DisposeComponents()
        {
            // The field is copied to a local first, so the null check and the Dispose call both
            // act on the same reference.
            Container container = this.components;
            if (container != null)
            {
                ((IDisposable) container).Dispose();
            }
        }
    }
}

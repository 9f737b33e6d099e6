/*
 * Declares part of a Windows Forms window that holds an I/O monitor object and the core
 * application object, along with the tabs, grids, option buttons and combo boxes that
 * InitializeComponent builds. The constructor sets m_loading, stores the two references, builds
 * the controls and then resets RunForOperator and OwnerHwnd. If any of those steps throws, the
 * partly built form is disposed before the exception leaves the constructor. DisposeComponents
 * releases the component container.
 */
namespace beldaTo
{
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    internal partial class frmIOMon : Form
    {
        /// <summary>
        /// Public so callers can reach the monitor passed to the constructor; the constructor
        /// stores it without checking it for null.
        /// </summary>
        public CIOMonitor IOMonitor;
        private beldaNor.ecCheckBox chkHexValues;
        /// <summary>
        /// Cleared by the constructor after InitializeComponent, so any value set while the
        /// controls were being created is overwritten with false.
        /// </summary>
        public bool RunForOperator;
        public beldaNor.ecCheckBox chkEdit;
        public beldaNor.ecButton btnRead;
        public beldaNor.ecButton btnWrite;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private beldaNor.ecGroupBox gboxPGStatus;
        private beldaNor.ecLabel lblPGJoint;
        private beldaNor.ecComboBox cmbPGJoint;
        private beldaNor.ecLabel lblPGRobot;
        private beldaNor.ecComboBox cmbPGRobot;
        private beldaNor.ecLabel lblPGOutputs;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgPGOutputs;
        private beldaNor.ecLabel lblPGInputs;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgPGInputs;
        private beldaNor.ecLabel lblPGChannel;
        private beldaNor.ecLabel lblPGBoard;
        private beldaNor.ecRadioButton optReal1;
        private beldaNor.ecRadioButton optReal2;
        /// <summary>
        /// Held as an int window handle and reset to 0 by the constructor after the controls are
        /// built, so it reads 0 until a caller assigns one.
        /// </summary>
        public int OwnerHwnd;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabIOMon;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private beldaNor.ecButton btnDeleteCustom;
        private beldaNor.ecButton btnAddCustom;
        private beldaNor.ecComboBox cmbStandard2;
        private beldaNor.ecComboBox cmbStandard1;
        private beldaNor.ecPanel pan2;
        private beldaNor.ecRadioButton optWords2;
        private beldaNor.ecRadioButton optBytes2;
        private beldaNor.ecRadioButton optBits2;
        private beldaNor.ecPanel pan1;
        private beldaNor.ecRadioButton optWords1;
        private beldaNor.ecRadioButton optBytes1;
        private beldaNor.ecRadioButton optBits1;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgStandard2;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgStandard1;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgCustom1;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgCustom2;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgCustom3;
        private ImageList imgList;
        private beldaNor.ecButton btnRestore;
        private beldaNor.ecButton btnApply;
        /// <summary>
        /// Container released by DisposeComponents, which tests it for null before disposing it.
        /// </summary>
        private IContainer components;
        public ecCore AppMain;
        /// <summary>
        /// These static fields have no initializers, so each holds 0 until it is assigned, and
        /// every instance of the form shares them.
        /// </summary>
        private static int IOMON_TAB_STANDARDVIEW;
        private static int IOMON_TAB_CUSTOMVIEW1;
        private static int IOMON_TAB_CUSTOMVIEW2;
        private static int IOMON_TAB_CUSTOMVIEW3;
        private static int IOMON_TAB_PGSTATUS;
        private MyGridDrawFilter m_dgDrawFilter;
        private static int STD_COL_INDEX;
        private static int STD_COL_STATUS;
        private static int STD_COL_LABEL;
        private static int STD_COL_VALUE;
        private static int STD_COL_CHANGED;
        private static int CUST_COL_TYPE;
        private static int CUST_COL_PORT;
        private static int CUST_COL_STATUS;
        private static int CUST_COL_LABEL;
        private static int CUST_COL_VALUE;
        private static int PG_COL_PIN;
        private static int PG_COL_STATUS;
        /// <summary>
        /// State for the two standard views, one set per suffix (1 and 2). All of these start as
        /// false or 0.
        /// </summary>
        private bool m_canEdit1 = false;
        private bool m_canEdit2 = false;
        private int m_ioType1 = 0;
        private int m_valueType1 = 0;
        private bool m_stdView1Changed = false;
        private int m_ioType2 = 0;
        private int m_valueType2 = 0;
        private bool m_stdView2Changed = false;
        private bool m_customChanged = false;
        private bool m_showPGStatus = false;
        private bool m_stdView1EditMode = false;
        private bool m_stdView2EditMode = false;
        private bool m_stdView1ReadOnce = false;
        private bool m_stdView2ReadOnce = false;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager m_tbarMgr;
        /// <summary>
        /// Of these lifecycle flags, only m_loading is set here, by the constructor; the others
        /// stay false until they are changed.
        /// </summary>
        private bool m_closing;
        private bool m_loading;
        private bool m_processCloseInCmdQueue;
        private bool m_unloading;
        private DataTable[] m_customTables;
        private Infragistics.Win.UltraWinGrid.UltraGrid[] m_customGrids;
        private DataTable[] m_pgStatusTables;
        private DataTable[] m_standardTables;

        public frmIOMon(CIOMonitor ioMonitor, ecCore appMain)
        {
            // Becomes true only after every step in the try block has finished; the finally block
            // reads it to tell success from an exception.
            bool flag = false;
            try
            {
                // Set first so that it is already true while InitializeComponent runs.
                this.m_loading = true;
                this.IOMonitor = ioMonitor;
                this.AppMain = appMain;
                this.InitializeComponent();
                this.RunForOperator = false;
                this.OwnerHwnd = 0;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    // Releases the partly constructed form when construction failed. Since there
                    // is no catch block, the exception still propagates to the caller.
                    base.Dispose(true);
                }
            }
        }

        private void DisposeComponents()
        {
            // Skips disposal when no container was ever created.
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }
    }
}

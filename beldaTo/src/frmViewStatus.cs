/*
 * Declares a Windows Forms window and its controls: a tree view, an Infragistics tab control with
 * fifteen tab page controls, grids, group boxes, labels, text boxes, combo boxes, radio buttons,
 * an image list and several editor controls. Private fields track the current file, robot and
 * robot type, project, controller, robots, history and status path. DataTable fields hold history,
 * I/O, remote input and output and tasks. The constructor only calls InitializeComponent, so
 * non-control fields start at their defaults of null, 0 or false until assigned.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ecForce;


namespace beldaTo {
    internal partial class frmViewStatus : System.Windows.Forms.Form {
        private System.Windows.Forms.TreeView treeStatus;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabStatus;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private beldaNor.ecGroupBox gboxGeneral;
        private beldaNor.ecGroupBox gboxIO;
        private beldaNor.ecGroupBox gboxTasks;
        private beldaNor.ecGroupBox gboxRobot;
        private beldaNor.ecLabel lblStatusFolder;
        private beldaNor.ecTextBox txtStatusFolder;
        private beldaNor.ecButton btnStatusFolder;
        /// <summary>
        /// The dg prefix does not fix the control type. The UltraGrid fields are dgTasks, dgIO,
        /// dgHistory, dgInstalledIO, dgRemoteIn, dgRemoteOut, dgController, dgRobotGeneral,
        /// dgRobotJoint, dgAnalogIO1 and dgAnalogIO2. dgRobot and dgGeneral are AxPropGrid
        /// controls, and dgPoints is an ecPointEditor.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid dgTasks;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgIO;
        private beldaNor.ecComboBox cmbIO;
        private beldaNor.ecPanel pan1;
        private beldaNor.ecRadioButton optWords;
        private beldaNor.ecRadioButton optBytes;
        private beldaNor.ecRadioButton optBits;
        private ImageList imgList;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private beldaNor.ecGroupBox gboxHistory;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgHistory;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private beldaNor.ecGroupBox gboxIOInstalled;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
        private beldaNor.ecGroupBox gboxIORemote;
        private beldaNor.ecLabel lblFbusSlaveID;
        private beldaNor.ecLabel lblFbusSlaveType;
        private beldaNor.ecLabel lblFbusSlaveTypeLabel;
        private beldaNor.ecLabel lblFbusSlaveIDLabel;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgInstalledIO;
        private beldaNor.ecLabel lblStatusDate;
        private beldaNor.ecLabel lblStatusDateLabel;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;
        private beldaNor.ecGroupBox gboxSourceFile;
        private beldaNor.ecGroupBox gboxPointFile;
        /// <summary>
        /// This is public, unlike the other controls, so code outside the form can reach the point
        /// editor directly.
        /// </summary>
        public beldaNor.ecPointEditor dgPoints;
        private beldaNor.ecPanel panSourceFile;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgRemoteIn;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgRemoteOut;
        private beldaNor.ecCheckBox chkHexValues;
        /// <summary>
        /// Unlike txtStatusFolder, txtFSName and txtFSDescription, which are beldaNor ecTextBox
        /// controls, txtEdit is an AxProgedit control.
        /// </summary>
        private AxProgEdit70.AxProgedit txtEdit;
        private AxPropGrid70.AxPropGrid dgRobot;
        private beldaNor.ecComboBox cmbTimeZone;
        private beldaNor.ecLabel lblTimeZone;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl10;
        private beldaNor.ecGroupBox gboxForceFile;
        /// <summary>
        /// This is public so code outside the form can reach the force editor directly.
        /// </summary>
        public ecForce.ctlForceEditor m_ctlForceEditor;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl11;
        private beldaNor.ecGroupBox gboxForceSensors;
        private beldaNor.ecLabel lblFSEnabled;
        private beldaNor.ecLabel lblFSRobot;
        private beldaNor.ecLabel lblFSEnabledLabel;
        private beldaNor.ecTextBox txtFSDescription;
        private beldaNor.ecLabel lblFSDescription;
        private beldaNor.ecLabel lblFSRobotLabel;
        private beldaNor.ecTextBox txtFSName;
        private beldaNor.ecLabel lblFSName;
        private beldaNor.ecLabel lblFSSerial;
        private beldaNor.ecLabel lblFSSerialLabel;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl12;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl13;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl14;
        private beldaNor.ecGroupBox gboxController;
        private beldaNor.ecLabel lblControllerMsg;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgController;
        private beldaNor.ecGroupBox gboxRobotGeneral;
        private beldaNor.ecLabel lblRobotGenMsg;
        private beldaNor.ecLabel lblRobotGen;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgRobotGeneral;
        private beldaNor.ecGroupBox gboxRobotJoint;
        private beldaNor.ecLabel lblRobotJointMsg;
        private beldaNor.ecLabel lblRobotJoint;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgRobotJoint;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl15;
        private beldaNor.ecGroupBox gboxAnalogIO;
        private System.Windows.Forms.Panel panAnalogIO;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgAnalogIO2;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgAnalogIO1;
        private AxPropGrid70.AxPropGrid dgGeneral;

        /// <summary>
        ///Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components;

        #region Global Variables
        /// <summary>
        /// A public field with no initializer, so it is null until something assigns it. Code
        /// outside the form can also replace it at any time.
        /// </summary>
        public ecCore AppMain;


        // Image private constants for file tree
        private static int IMGINDEX_FOLDEROPEN;
        /// <summary>
        /// These static ints have no initializer, so each reads 0 until assigned. Being static, one
        /// value is shared by every instance of this form rather than held per window.
        /// </summary>
        private static int IMGINDEX_FOLDERCLOSED;
        private static int IMGINDEX_PROGRAM;
        private static int IMGINDEX_POINTS;
        private static int IMGINDEX_DEFPOINTS;
        private static int IMGINDEX_FORCE;

        //Controller tracking
        CController m_controller;

        //path references
        string m_currFileName;
        /// <summary>
        /// m_currRobot starts at 0 and m_currRobotType at the zero value of its enum type, whether
        /// or not that value is a named member.
        /// </summary>
        int m_currRobot;
        beldaNor.SolneLinType m_currRobotType;
        /// <summary>
        /// An array field with no initializer, so it is null, not empty, until assigned. Code that
        /// reads its Length before then throws.
        /// </summary>
        frmSystemHistory.SErrHist[] m_historyArray;
        /// <summary>
        /// Starts as false. It is a plain per-instance bool, not shared between windows the way
        /// m_prevPath is.
        /// </summary>
        bool m_loading;
        /// <summary>
        /// Being static, this path outlives any one window and is seen by the next window opened in
        /// the same process.
        /// </summary>
        static string m_prevPath;
        /// <summary>
        /// m_project, m_projectFile and m_statusPath have no initializer, so each is null, not an
        /// empty string, until assigned.
        /// </summary>
        CProject m_project;
        string m_projectFile;
        string m_statusPath;

        //Robot Tracking
        int m_robotCount;
        /// <summary>
        /// m_robots is null and m_robotCount is 0 after construction. Nothing in this declaration
        /// keeps the count in step with the collection.
        /// </summary>
        CRobots m_robots;

        //Data Set Tracking

        private DataTable m_historyDataTable;
        /// <summary>
        /// Each DataTable field here, and m_ioStatus, has no initializer, so it is null until a
        /// table or object is created and assigned to it.
        /// </summary>
        private DataTable m_ioDataTable;
        private CIOStatus m_ioStatus;
        /// <summary>
        /// m_maintJointNumber and m_maintRobotNumber both start at 0 until assigned.
        /// </summary>
        private int m_maintJointNumber;
        private int m_maintRobotNumber;
        private DataTable m_remoteInDataTable;
        private DataTable m_remoteOutDataTable;
        private DataTable m_taskDataTable;


        #endregion   //Global Variables



        /// <summary>
        /// InitializeComponent creates every control field declared above; they are null until it
        /// returns, so any setup that touches them must come after this call.
        /// </summary>
        public frmViewStatus() {
            // Required for Windows Form Designer support
            InitializeComponent();
        }
    }
}

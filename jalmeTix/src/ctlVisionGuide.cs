/*
 * Declares part of a vision-guide control derived from ctlVisionGuideBase: the controls for its
 * tab pages, run, jog, teach-point and robot panels, and the state fields those panels share. The
 * constructor marks the control as initializing, calls InitializeComponent, and only then creates
 * six property containers, so those containers are null while that call runs. If construction
 * throws partway, the finally block releases the base class before the exception leaves. Disposal
 * runs jz before the base Dispose, which detaches two event handlers and then disposes the
 * component container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ec = beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// Summary description for ctlVisionGuide.
	/// </summary>
	public partial class ctlVisionGuide : ctlVisionGuideBase
  {
    /// <summary>
    /// Each control field has no initializer, so it stays null until assigned; the constructor
    /// calls InitializeComponent before anything in this part reads them.
    /// </summary>
    private Ec.ecButton btnTeach;
    private jalmeTix.ctlVideoDisplay picVision;
    private Infragistics.Win.UltraWinTabControl.UltraTabControl tabVision;
    private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
    private System.Windows.Forms.ComboBox cmbSeq;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbarMgrVision;
    private System.Windows.Forms.ComboBox cmbObj;
    private Ec.ecButton btnRunObject;
    private Ec.ecButton btnChangeOrder;
    private Ec.ecGroupBox gboxRun;
    private Ec.ecButton btnRunSequence;
    private Ec.ecButton btnAbort;
    private Ec.ecButton btnStep;
    private Ec.ecTextBox txtCycles;
    private Ec.ecLabel lblCycles;
    private AxPropGrid70.AxPropGrid dgSeqProps;
    private AxPropGrid70.AxPropGrid dgSeqResults;
    private AxPropGrid70.AxPropGrid dgObjResults;
    private AxPropGrid70.AxPropGrid dgObjProps;
    private AxPropGrid70.AxPropGrid dgCalResults;
    private AxPropGrid70.AxPropGrid dgCalProps;
    private System.Windows.Forms.ComboBox cmbCal;
    private Ec.ecButton btnCalibrate;
    private Ec.ecButton btnTeachPoints;
    private System.Windows.Forms.Panel panMain;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panMain_Toolbars_Dock_Area_Left;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panMain_Toolbars_Dock_Area_Right;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panMain_Toolbars_Dock_Area_Top;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panMain_Toolbars_Dock_Area_Bottom;
    private System.Windows.Forms.Panel panSteps;
    private System.Windows.Forms.DataGridView dgSteps;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgStepsStep;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgStepsObject;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgStepsType;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
    private Ec.ecGroupBox gboxJogging;
    private Ec.ecButton btnJogWPlus;
    private Ec.ecButton btnJogWMinus;
    private Ec.ecButton btnJogVPlus;
    private Ec.ecButton btnJogVMinus;
    private Ec.ecButton btnJogUPlus;
    private Ec.ecButton btnJogUMinus;
    private Ec.ecButton btnJogZMinus;
    private Ec.ecButton btnJogZPlus;
    private Ec.ecButton btnJogRight;
    private Ec.ecButton btnJogLeft;
    private Ec.ecButton btnJogDown;
    private Ec.ecButton btnJogUp;
    private Ec.ecComboBox cmbSpeed;
    private Ec.ecLabel lblSpeed;
    private Ec.ecComboBox cmbJogMode;
    private Ec.ecLabel lblMode;
    private ImageList imgList;
    private Ec.ecGroupBox gboxTeachPoints;
    private Ec.ecButton btnTeachPoint;
    private Ec.ecButton btnFinish;
    private Ec.ecButton btnCancel;
    private Ec.ecButton btnBack;
    private Ec.ecButton btnNext;
    private Ec.ecLabel lblPrompt;
    private Ec.ecGroupBox gboxJogDist;
    private Ec.ecRadioButton optJogDistShort;
    private Ec.ecRadioButton optJogDistMedium;
    private Ec.ecRadioButton optJogDistLong;
    private Ec.ecRadioButton optJogDistContinuous;
    private Ec.ecTextBox txtJogDist6;
    private Ec.ecTextBox txtJogDist5;
    private Ec.ecTextBox txtJogDist4;
    private Ec.ecTextBox txtJogDist3;
    private Ec.ecTextBox txtJogDist2;
    private Ec.ecTextBox txtJogDist1;
    private Ec.ecLabel lblJogDist6;
    private Ec.ecLabel lblJogDist5;
    private Ec.ecLabel lblJogDist4;
    private Ec.ecLabel lblJogDist3;
    private Ec.ecLabel lblJogDist2;
    private Ec.ecLabel lblJogDist1;
    private Ec.ecGroupBox gboxShowModel;
    private Ec.ecButton btnOKShowModel;
    private Ec.ecButton btnCancelShowModel;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
    private Ec.ecGroupBox gboxMotors;
    private Ec.ecButton btnMotorOff;
    private Ec.ecButton btnMotorOn;
    private Ec.ecGroupBox gboxPower;
    private Ec.ecButton btnPowerLow;
    private Ec.ecButton btnPowerHigh;
    private Ec.ecPanel panRobot;
    private Ec.ecComboBox cmbRobot;
    private Ec.ecLabel lblRobot;
    private Ec.ecLabel lblArm;
    private Ec.ecComboBox cmbArm;
    private Ec.ecLabel lblTool;
    private Ec.ecComboBox cmbTool;
    private Ec.ecLabel lblLocal;
    private Ec.ecComboBox cmbLocal;
    private Ec.ecGroupBox gboxFreeJoints;
    private Ec.ecButton btnLockAll;
    private Ec.ecButton btnFreeAll;
    private Ec.ecButton btnHome;
    private Ec.ecButton btnReset;
    private Ec.ecButton btnMcal;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBar;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// These indexes are static with no initializer, so all instances of the control share one
    /// value for each.
    /// </summary>
    private static int IMGINDEX_UP;
    private static int IMGINDEX_DOWN;
    private static int IMGINDEX_LEFT;
    private static int IMGINDEX_RIGHT;
    private static int IMGINDEX_CW;
    private static int IMGINDEX_CCW;
    private static int STATUSBAR_PANEL_MESSAGE;
    private static int STATUSBAR_PANEL_CURSOR;
    private static int TAB_SEQ;
    private static int TAB_OBJ;
    private static int TAB_CAL;
    private static int TAB_JOG;
    private static int TAB_ROBOT;
    /// <summary>
    /// Flags start false and references null; the constructor explicitly sets only Vision,
    /// m_copyObject and m_initializing among these.
    /// </summary>
    bool m_aborted = false;
    /// <summary>
    /// Each property group has a CVisProperties paired with a beldaNor.CMyProperties, and both are
    /// created in the constructor.
    /// </summary>
    CVisProperties m_calProps;
    beldaNor.CMyProperties m_calResults;
    beldaNor.ecCheckBox[] m_chkFreeJoints;
    private bool m_closeUp = false;
    CVisionObject m_copyObject = null;
    private System.Windows.Forms.Button m_currJogButton = null;
    bool m_firstStepExecuted;
    EVisionHelpIDs m_helpID;
    bool m_initializing = false;
    bool m_jogInCycle = false;
    System.Drawing.Point m_jogUpLocation;
    System.Drawing.Point m_jogDownLocation;
    System.Drawing.Point m_jogLeftLocation;
    System.Drawing.Point m_jogRightLocation;
    private bool m_jogDistChanged;
    private float[] m_jogDists;
    int m_maxVertScroll;
    int m_maxHorizScroll;
    EModes m_mode;
    CVisionObject m_modelObject;
    double m_modelOrgX;
    double m_modelOrgY;
    int m_nextStep;
    EObjectTypes m_newObjectType;
    CVisProperties m_objProps;
    beldaNor.CMyProperties m_objResults;
    private System.Windows.Forms.PictureBox m_picBrush;
    private System.Windows.Forms.PictureBox m_picDisplayImageFile;
    private bool m_preserveListSelections;
    bool m_processObjectKeys;
    bool m_robotTabInitialized = false;
    private bool m_runMode = false;
    private bool m_seqInCycle = false;
    private CVisProperties m_seqProps;
    private beldaNor.CMyProperties m_seqResults;
    private bool m_showingModel = false;
    private bool m_stepInCycle = false;
    int m_teachCalCurrentStep;
    private System.Collections.Generic.List<STeachCalData> m_teachCalData;
    private System.Windows.Forms.TextBox[] m_txtJogDist;
    private bool m_videoEnabled;
    private double m_zoom;
	#region Ctor

	public ctlVisionGuide() {  
		
		// Becomes true only after every statement before it in the try block has run without
		// throwing; the finally block reads it to tell success from failure.
		bool xfail = false;
		try 
		{
			// Starting with Vision null means jz skips the handler removal if the control is
			// disposed before a vision object is assigned.
			Vision = null;
			m_copyObject = null;

			// Set before InitializeComponent, so code that reads it during that call sees true.
			m_initializing = true;

			this.MdiMode = true;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// These six containers exist only after InitializeComponent returns; any code that
			// reads them during that call would find them null.
			m_calProps = new CVisProperties();
			m_calResults = new beldaNor.CMyProperties();
			m_objProps = new CVisProperties();
			m_objResults= new beldaNor.CMyProperties();
			m_seqProps = new CVisProperties();
			m_seqResults = new beldaNor.CMyProperties();

			xfail = true;
		}
		finally 
		{
			// If a statement above threw, xfail is still false and base.Dispose(true) releases the
			// base class. The exception still propagates because there is no catch. This path
			// calls base.Dispose directly, so the override below and jz do not run.
			if (!xfail) 
			{
 		    base.Dispose(true);
			}
		}
	}

	/// <summary>
	/// Overrides the base method, so every Dispose of the control runs jz first.
	/// </summary>
	protected override void Dispose(bool disposing) 
	{
		// jz runs whatever the disposing flag is, so with disposing false the handlers are still
		// removed and components is still disposed before the base call.
		jz();
		base.Dispose(disposing);
	}

	#endregion



	#region Win Form Designer generated code
   private void jz() 
   {
      // Both removals depend on Vision: with Vision null, as the constructor leaves it, neither
      // handler is detached. Removing with a newly built delegate works because delegates compare
      // equal when their target and method match.
      if (Vision != null) 
      {
         picVision.Mouse.PropsChanged -= new CVGMouse.PropsChangedEventHandler(PropsChangedByMouse);
         Vision.VideoSizeChanged -= new CVision.VideoSizeChangedEventHandler(VideoSizeChanged);
      }

      // components is null until something assigns it, and this check keeps disposal from throwing
      // in that case.
      if (components != null) 
      { 
         components.Dispose();
      }
   }
   #endregion
}
}

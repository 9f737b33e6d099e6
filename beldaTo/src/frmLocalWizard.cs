/*
 * Runs a dialog that defines one robot local frame on the controller, either from one or three
 * points taught by jogging, or from a vision run with a mobile camera over a calibration plate or
 * with a fixed camera. The wizard path is a list of SStepData that btnNext_Click builds one stage
 * at a time. Each entry names a step and the tab page that shows it, and InitStepData sets
 * captions and button states for the entry at m_stepIndex. Teach steps store robot positions in
 * m_points, and the execute step has VDefLocal fill m_localDefPoint. Reaching Finish sends a LOCAL
 * command at once; the definition captured when leaving SelectLocal is sent back on close unless
 * Finish was clicked. The Load handler must run first because it creates the step list, the point
 * slots and the robot manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using beldaNor;
using jalmeTix;

namespace beldaTo
{
  internal partial class frmLocalWizard : Form
  {
    /// <summary>
    /// Controls built in InitializeComponent. The page controls are numbered by creation, not by
    /// tab order, so ultraTabPageControl5 is the fourth tab (Step4) and ultraTabPageControl4 is the
    /// fifth (Finish).
    /// </summary>
    private Infragistics.Win.UltraWinTabControl.UltraTabControl tabWizard;
    private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
    private beldaNor.ecButton btnFinish;
    private beldaNor.ecButton btnNext;
    private beldaNor.ecButton btnPrevious;
    private beldaNor.ecGroupBox gboxSelectLocal;
    private beldaNor.ecComboBox cmbLocalNumber;
    private beldaNor.ecLabel lblSelectLocalNumber;
    private beldaNor.ecGroupBox gboxTeachOrigin;
    private beldaNor.ecGroupBox gboxTeachX;
    private beldaNor.ecGroupBox gboxStep5;
    private beldaNor.ecLabel lblLocalDefined;
    private beldaNor.ecLabel lblNewDef;
    private beldaNor.ecLabel lblPrevDef;
    private beldaNor.ecLabel lblNewDefLabel;
    private beldaNor.ecLabel lblPrevDefLabel;
    private beldaNor.ecLabel lblLocalFinish;
    private beldaNor.ecComboBox cmbPoints;
    private beldaNor.ecLabel lblHowManyPoints;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
    private beldaNor.ecGroupBox gboxTeachY;
    private beldaNor.ecLabel lblTeachOrigin;
    private beldaNor.ecPictureBox picStep2;
    private beldaNor.ecLabel lblTeachX;
    private beldaNor.ecPictureBox picStep3;
    private beldaNor.ecLabel lblTeachY;
    private beldaNor.ecPictureBox picStep4;
    private beldaNor.ecRadioButton optAlignY;
    private beldaNor.ecRadioButton optAlignX;
    private beldaNor.ecLabel lblAlignmentAxis;
    private beldaNor.ecCheckBox chkUseU;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
    private beldaNor.ecGroupBox gboxChooseMethod;
    private beldaNor.ecRadioButton optDefCalPlateLocal;
    private beldaNor.ecRadioButton optManualDefine;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
    private beldaNor.ecGroupBox gboxSelSeq;
    private beldaNor.ecLabel lblSequence;
    private beldaNor.ecComboBox cmbSeq;
    private beldaNor.ecLabel lblCamera;
    private beldaNor.ecComboBox cmbCamera;
    private beldaNor.ecLabel lblSeqMsg;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
    private beldaNor.ecGroupBox gboxExec;
    private beldaNor.ecLabel lblExecMsg;
    private beldaNor.ecButton btnExec;
    private System.Windows.Forms.Panel panNumPoints;
    private beldaNor.ecLabel lblCalPlate;
    private beldaNor.ecComboBox cmbCalPlate;
    private beldaNor.ecRadioButton optDefFixedCamLocal;
    private beldaNor.ecComboBox cmbCamOrTargetTool;
    private beldaNor.ecLabel lblCamOrTargetTool;
    private beldaNor.ecLabel lblTargetTolUnits;
    private beldaNor.ecTextBox txtTargetTol;
    private beldaNor.ecLabel lblTargetTol;
    private beldaNor.ecCheckBox chkRefPoint;
    private System.Windows.Forms.Panel panCamMount;
    private beldaNor.ecRadioButton optCamJ6;
    private beldaNor.ecRadioButton optCamJ5;
    private beldaNor.ecLabel lblCamMount;
    private beldaNor.ecComboBox cmbLJMMode;
    private beldaNor.ecLabel lblMaxPoseDiffUnits;
    private beldaNor.ecTextBox txtMaxPoseDiff;
    private beldaNor.ecLabel lblMaxMoveUnits;
    private beldaNor.ecTextBox txtMaxMoveDist;
    private beldaNor.ecLabel lblLJMMode;
    private beldaNor.ecLabel lblMaxPoseDiff;
    private beldaNor.ecLabel lblMaxMoveDist;
    private beldaNor.ecLabel lblJ6CamMsg;
    private beldaNor.ecLabel lblRobotSpeed;
    private beldaNor.ecLabel lblRobotAccel;
    private beldaNor.ecTextBox txtRobotSpeed;
    private beldaNor.ecTextBox txtRobotAccel;
    private beldaNor.ecLabel lblAccelUnits;
    private beldaNor.ecLabel lblSpeedUnits;
    private System.Windows.Forms.Panel panChooseMethod;
    private beldaNor.ecButton btnCancel;
    private int m_step;
    /// <summary>
    /// True only while a LOCAL command sent from the Finish page is in effect; SelectLocal and
    /// FormClosed read it to decide whether to roll back.
    /// </summary>
    private bool m_localChanged;
    /// <summary>
    /// Parsed when leaving SelectLocal and used by the LOCAL, LocalClr and VDefLocal calls.
    /// </summary>
    private int m_localNumber;
    /// <summary>
    /// Either 1 or 3, taken from cmbPoints when leaving SelectLocal; it bounds the loop that builds
    /// the manual LOCAL command.
    /// </summary>
    private int m_numberOfPoints;
    /// <summary>
    /// Assigned only when leaving SelectLocal. It is read on Finish and in RestorePrevLocal, and
    /// both are reached only after that step, because m_localChanged can't become true sooner.
    /// </summary>
    private beldaNor.CRobotPoint m_prevLocal;
    /// <summary>
    /// Three fixed slots filled by btnTeach_Click; which step writes which slot is described there.
    /// </summary>
    private beldaNor.CRobotPoint[] m_points;
    /// <summary>
    /// Created once in Load and reused for every teach step; Finish and Cancel hand it to
    /// AppMain.RobotManager.Close.
    /// </summary>
    private frmRobotManager m_robotManager;
    private beldaNor.ecButton btnTeach;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
    /// <summary>
    /// Disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;
    public ecCore AppMain;
    /// <summary>
    /// Tool and arm active when the camera point was taught, restored by btnExec_Click before it
    /// moves back to that point.
    /// </summary>
    private int m_camPointTool;
    private int m_camPointArm;
    /// <summary>
    /// The disabled option whose tool tip is showing, or null; it keeps panChooseMethod_MouseMove
    /// from opening a second tip.
    /// </summary>
    private System.Windows.Forms.Control m_currToolTipControl;
    /// <summary>
    /// The method option to fall back to when the calibration plate option is refused for lack of
    /// sequences.
    /// </summary>
    private beldaNor.ecRadioButton m_lastCheckedOption;
    /// <summary>
    /// Output of VDefLocal; the Finish step sends its XY string for the camera methods.
    /// </summary>
    private beldaNor.CRobotPoint m_localDefPoint;
    /// <summary>
    /// Captured in Load, so every controller call and motion range lookup uses the robot that was
    /// current when the wizard opened.
    /// </summary>
    private int m_robotNumber;
    /// <summary>
    /// Position in m_steps, not a tab index; btnNext_Click and btnPrevious_Click move it by one.
    /// </summary>
    private int m_stepIndex;
    private List<SStepData> m_steps;
    private System.Windows.Forms.ToolTip m_toolTips;
    private jalmeTix.CVision m_vision;

    public frmLocalWizard(ecCore appMain)
    {
      // The vision object is read once here and kept for the life of the form.
      AppMain = appMain;
      m_vision = appMain.VisionGuide.Vision;
      InitializeComponent();
    }

    /// <summary>
    /// Sets the captions and the button states for the current step.
    /// </summary>
    private void InitStepData()
    {
      // Only the Finish case builds a command.
      string cmd = null;
      // Step numbers in captions follow the position in the path, so they shift with the method.
      // With three manual points, ChooseMethod is step 1, SelectLocal 2, TeachOrigin 3,
      // TeachXPoint 4, TeachYPoint 5 and Finish 6.
      int stepNumber = m_stepIndex + 1;

      // This first pass sets only the page texts; the second switch below sets the button states.
      switch (m_steps[m_stepIndex].Step)
      {
        case ESteps.ChooseMethod:
          gboxChooseMethod.Text = string.Format(CCaptions.GetCaption(4453), stepNumber);
          break;
        case ESteps.SelectLocal:
          gboxSelectLocal.Text = string.Format(CCaptions.GetCaption(1286), stepNumber);
          break;
        case ESteps.TeachOrigin:
          gboxTeachOrigin.Text = string.Format(CCaptions.GetCaption(1289), stepNumber);
          lblTeachOrigin.Text = CCaptions.GetCaption(1290);
          // TeachCamPoint and TeachRefPoint reuse this group box and picture box, so the origin
          // caption and picture are reloaded every time this step is shown.
          Utils.LoadPictureBoxImage(picStep2, ecCore.AppImagePath + "localOrigin.jpg");
          break;
        case ESteps.TeachXPoint:
          gboxTeachX.Text = string.Format(CCaptions.GetCaption(1303), stepNumber);
          break;
        case ESteps.TeachYPoint:
          gboxTeachY.Text = string.Format(CCaptions.GetCaption(1305), stepNumber);
          break;
        case ESteps.SelCamAndSeq:
          gboxSelSeq.Text = string.Format(CCaptions.GetCaption(4454), stepNumber);
          // The calibration plate method shows the plate, reference point and camera mount
          // controls; the fixed camera method hides them and relabels the tool combo.
          if (optDefCalPlateLocal.Checked)
          {
            lblSeqMsg.Text = CCaptions.GetCaption(4428);
            lblCalPlate.Visible = true;
            cmbCalPlate.Visible = true;
            lblCamOrTargetTool.Text = CCaptions.GetCaption(4432);
            chkRefPoint.Visible = true;
            panCamMount.Visible = true;
          }
          else
          {
            lblSeqMsg.Text = CCaptions.GetCaption(4429);
            lblCalPlate.Visible = false;
            cmbCalPlate.Visible = false;
            lblCamOrTargetTool.Text = CCaptions.GetCaption(4433);
            chkRefPoint.Visible = false;
            panCamMount.Visible = false;
          }
          break;
        case ESteps.TeachCamPoint:
          gboxTeachOrigin.Text = string.Format(CCaptions.GetCaption(4444), stepNumber);
          lblTeachOrigin.Text = CCaptions.GetCaption(4446);
          // The picture depends on the method and, for the plate method, on the joint chosen for
          // the camera mount.
          if (optDefCalPlateLocal.Checked)
          {
            if (optCamJ5.Checked)
            {
              Utils.LoadPictureBoxImage(picStep2, ecCore.AppImagePath + "defLocalTeachJ5Cam.jpg");
            }
            else
            {
              Utils.LoadPictureBoxImage(picStep2, ecCore.AppImagePath + "defLocalTeachJ6Cam.jpg");
            }
          }
          else
          {
            Utils.LoadPictureBoxImage(picStep2, ecCore.AppImagePath + "defLocalTeachFixed.jpg");
          }
          break;
        case ESteps.TeachRefPoint:
          gboxTeachOrigin.Text = string.Format(CCaptions.GetCaption(4973), stepNumber);
          lblTeachOrigin.Text = CCaptions.GetCaption(4974);
          Utils.LoadPictureBoxImage(picStep2, ecCore.AppImagePath + "defLocalTeachRef.jpg");
          break;
        case ESteps.ExecVDefLocal:
          gboxExec.Text = string.Format(CCaptions.GetCaption(4455), m_stepIndex + 1);
          break;
      }

      // Button states are applied after the texts on every visit, so going Back and then Next
      // again recomputes them from the step data.
      switch (m_steps[m_stepIndex].Step)
      {
        case ESteps.ChooseMethod:
          btnPrevious.Enabled = false;
          btnNext.Enabled = true;
          btnTeach.Enabled = false;
          btnFinish.Enabled = false;
          break;

        case ESteps.SelectLocal:
          // The point count, U, V, W and axis controls apply only to the manual method.
          panNumPoints.Visible = optManualDefine.Checked;
          btnPrevious.Enabled = m_stepIndex > 0;
          btnNext.Enabled = true;
          btnTeach.Enabled = false;
          btnFinish.Enabled = false;
          break;

        case ESteps.TeachOrigin:
        case ESteps.TeachXPoint:
        case ESteps.TeachYPoint:
        case ESteps.TeachCamPoint:
        case ESteps.TeachRefPoint:
          btnPrevious.Enabled = true;
          // Next stays disabled until a teach succeeds. Complete survives Back navigation, so a
          // step taught earlier shows Next enabled again.
          btnNext.Enabled = m_steps[m_stepIndex].Complete;
          btnTeach.Enabled = true;
          btnFinish.Enabled = false;
          break;

        case ESteps.SelCamAndSeq:
          btnPrevious.Enabled = true;
          // A sequence must be selected before moving on; cmbSeq_SelectedIndexChanged enables Next
          // when one is picked.
          btnNext.Enabled = cmbSeq.SelectedIndex >= 0;
          btnTeach.Enabled = false;
          btnFinish.Enabled = false;
          break;

        case ESteps.ExecVDefLocal:
          btnPrevious.Enabled = true;
          // Set by btnExec_Click, so Next opens only after a successful VDefLocal run.
          btnNext.Enabled = m_steps[m_stepIndex].Complete;
          btnTeach.Enabled = false;
          btnFinish.Enabled = false;
          break;

        // Reaching the Finish step sends the new definition to the controller right away, and
        // Cancel or closing the form rolls it back. Going back and forward again resends it.
        case ESteps.Finish:
          if (optManualDefine.Checked)
          {
            // For example, local 4 gives the prefix "LOCAL 4".
            string localCmd = "LOCAL " + m_localNumber.ToString();
            // The command is built one point at a time. For example, three points with X alignment
            // give "LOCAL n,<p1>,<p2>,<p3>,X". Only point 3 appends the axis, so a one-point
            // command has none.
            for (int point = 1; point <= m_numberOfPoints; point++)
            {
              switch (point)
              {
                case 1:
                  // Without the U, V, W option, the rotation of the single taught point is zeroed,
                  // so the local is only translated.
                  if (!chkUseU.Checked)
                  {
                    m_points[0].U = 0d;
                    m_points[0].V = 0d;
                    m_points[0].W = 0d;
                  }
                  // Point 1 starts the command, so cmd is no longer null when points 2 and 3 are
                  // appended.
                  cmd = string.Format("{0},{1}", localCmd, m_points[0].GetXYString());
                  break;
                case 2:
                  cmd = cmd + "," + m_points[1].GetXYString();
                  break;
                case 3:
                  cmd = cmd + "," + m_points[2].GetXYString();
                  if (optAlignX.Checked)
                  {
                    cmd = cmd + ",X";
                  }
                  else
                  {
                    cmd = cmd + ",Y";
                  }
                  break;
              }
            }
          }
          else
          {
            // The camera path sends the pose that VDefLocal wrote into m_localDefPoint.
            cmd = string.Format("LOCAL {0}, {1}", m_localNumber, m_localDefPoint.GetXYString());
          }

          // A result of 0 means the controller accepted the command; any other value is turned
          // into a message below.
          int result = AppMain.Controller.ExecSPELCmd(cmd, true, false, false, 5000);
          if (result == 0)
          {
            // The controller state is refreshed before the new definition is read back, so
            // lblNewDef shows what the controller holds rather than the string that was sent.
            AppMain.ProcessCmdsAndUpdate();
            // This flag makes FormClosed restore the previous local; it is set only after the
            // controller accepts the command.
            m_localChanged = true;
            lblLocalDefined.Text = string.Format(CCaptions.GetCaption(1891), cmbLocalNumber.Text);
            lblNewDef.Text = AppMain.Robots.CurrRobot.Local.GetPoint(m_localNumber).GetXYString();
            lblLocalFinish.Text = CCaptions.GetCaption(1550);
          }
          else
          {
            // A rejection leaves m_localChanged as it was, so a definition sent on an earlier
            // visit to this page is still rolled back on close.
            lblLocalDefined.Text = string.Format(CCaptions.GetCaption(2876), cmbLocalNumber.Text);
            lblNewDef.Text = CCaptions.GetCaption(2856);
            lblLocalFinish.Text = CCaptions.GetCaption(2877);
            Utils.MsgBox(AppMain.Controller.MakeErrMsg(result));
          }

          // An undefined previous local is shown with a caption instead of coordinates.
          if (!m_prevLocal.Defined)
          {
            lblPrevDef.Text = CCaptions.GetCaption(2856);
          }
          else
          {
            lblPrevDef.Text = m_prevLocal.GetXYString();
          }

          btnTeach.Enabled = false;
          // Back is allowed so the operator can reteach or execute again; returning here resends
          // the command.
          btnPrevious.Enabled = true;
          btnNext.Enabled = false;
          // Finish stays disabled after a failure, so a rejected definition can't be confirmed.
          btnFinish.Enabled = result == 0;
          break;
      }
    }

    /// <summary>
    /// Builds the controls and the eight tabs in this order: Step1, Step2, Step3, Step4, Finish,
    /// ChooseType, SelCamSeq and ExecCamLocal, which are tab indices 0 to 7 for SStepData.TabIndex.
    /// The wizard style hides the tab headers, so only the selected page is shown.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.gboxSelectLocal = new beldaNor.ecGroupBox();
      this.panNumPoints = new System.Windows.Forms.Panel();
      this.chkUseU = new beldaNor.ecCheckBox();
      this.optAlignY = new beldaNor.ecRadioButton();
      this.optAlignX = new beldaNor.ecRadioButton();
      this.lblAlignmentAxis = new beldaNor.ecLabel();
      this.cmbPoints = new beldaNor.ecComboBox();
      this.lblHowManyPoints = new beldaNor.ecLabel();
      this.cmbLocalNumber = new beldaNor.ecComboBox();
      this.lblSelectLocalNumber = new beldaNor.ecLabel();
      this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.gboxTeachOrigin = new beldaNor.ecGroupBox();
      this.lblTeachOrigin = new beldaNor.ecLabel();
      this.picStep2 = new beldaNor.ecPictureBox();
      this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.gboxTeachX = new beldaNor.ecGroupBox();
      this.lblTeachX = new beldaNor.ecLabel();
      this.picStep3 = new beldaNor.ecPictureBox();
      this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.gboxTeachY = new beldaNor.ecGroupBox();
      this.lblTeachY = new beldaNor.ecLabel();
      this.picStep4 = new beldaNor.ecPictureBox();
      this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.gboxStep5 = new beldaNor.ecGroupBox();
      this.lblLocalFinish = new beldaNor.ecLabel();
      this.lblNewDef = new beldaNor.ecLabel();
      this.lblPrevDef = new beldaNor.ecLabel();
      this.lblNewDefLabel = new beldaNor.ecLabel();
      this.lblPrevDefLabel = new beldaNor.ecLabel();
      this.lblLocalDefined = new beldaNor.ecLabel();
      this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.gboxChooseMethod = new beldaNor.ecGroupBox();
      this.panChooseMethod = new System.Windows.Forms.Panel();
      this.optManualDefine = new beldaNor.ecRadioButton();
      this.optDefFixedCamLocal = new beldaNor.ecRadioButton();
      this.optDefCalPlateLocal = new beldaNor.ecRadioButton();
      this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.gboxSelSeq = new beldaNor.ecGroupBox();
      this.lblJ6CamMsg = new beldaNor.ecLabel();
      this.panCamMount = new System.Windows.Forms.Panel();
      this.optCamJ6 = new beldaNor.ecRadioButton();
      this.optCamJ5 = new beldaNor.ecRadioButton();
      this.lblCamMount = new beldaNor.ecLabel();
      this.chkRefPoint = new beldaNor.ecCheckBox();
      this.cmbCamOrTargetTool = new beldaNor.ecComboBox();
      this.lblCamOrTargetTool = new beldaNor.ecLabel();
      this.lblCalPlate = new beldaNor.ecLabel();
      this.cmbCalPlate = new beldaNor.ecComboBox();
      this.lblSequence = new beldaNor.ecLabel();
      this.cmbSeq = new beldaNor.ecComboBox();
      this.lblCamera = new beldaNor.ecLabel();
      this.cmbCamera = new beldaNor.ecComboBox();
      this.lblSeqMsg = new beldaNor.ecLabel();
      this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.gboxExec = new beldaNor.ecGroupBox();
      this.lblAccelUnits = new beldaNor.ecLabel();
      this.lblSpeedUnits = new beldaNor.ecLabel();
      this.lblRobotAccel = new beldaNor.ecLabel();
      this.lblRobotSpeed = new beldaNor.ecLabel();
      this.txtRobotAccel = new beldaNor.ecTextBox();
      this.txtRobotSpeed = new beldaNor.ecTextBox();
      this.cmbLJMMode = new beldaNor.ecComboBox();
      this.lblMaxPoseDiffUnits = new beldaNor.ecLabel();
      this.txtMaxPoseDiff = new beldaNor.ecTextBox();
      this.lblMaxMoveUnits = new beldaNor.ecLabel();
      this.txtMaxMoveDist = new beldaNor.ecTextBox();
      this.lblLJMMode = new beldaNor.ecLabel();
      this.lblMaxPoseDiff = new beldaNor.ecLabel();
      this.lblMaxMoveDist = new beldaNor.ecLabel();
      this.lblTargetTolUnits = new beldaNor.ecLabel();
      this.txtTargetTol = new beldaNor.ecTextBox();
      this.lblTargetTol = new beldaNor.ecLabel();
      this.lblExecMsg = new beldaNor.ecLabel();
      this.btnExec = new beldaNor.ecButton();
      this.btnTeach = new beldaNor.ecButton();
      this.tabWizard = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
      this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
      this.btnFinish = new beldaNor.ecButton();
      this.btnNext = new beldaNor.ecButton();
      this.btnPrevious = new beldaNor.ecButton();
      this.btnCancel = new beldaNor.ecButton();
      this.ultraTabPageControl1.SuspendLayout();
      this.gboxSelectLocal.SuspendLayout();
      this.panNumPoints.SuspendLayout();
      this.ultraTabPageControl2.SuspendLayout();
      this.gboxTeachOrigin.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picStep2)).BeginInit();
      this.ultraTabPageControl3.SuspendLayout();
      this.gboxTeachX.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picStep3)).BeginInit();
      this.ultraTabPageControl5.SuspendLayout();
      this.gboxTeachY.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picStep4)).BeginInit();
      this.ultraTabPageControl4.SuspendLayout();
      this.gboxStep5.SuspendLayout();
      this.ultraTabPageControl6.SuspendLayout();
      this.gboxChooseMethod.SuspendLayout();
      this.panChooseMethod.SuspendLayout();
      this.ultraTabPageControl7.SuspendLayout();
      this.gboxSelSeq.SuspendLayout();
      this.panCamMount.SuspendLayout();
      this.ultraTabPageControl8.SuspendLayout();
      this.gboxExec.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tabWizard)).BeginInit();
      this.tabWizard.SuspendLayout();
      this.SuspendLayout();
      // 
      // ultraTabPageControl1
      // 
      this.ultraTabPageControl1.Controls.Add(this.gboxSelectLocal);
      this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabPageControl1.Name = "ultraTabPageControl1";
      this.ultraTabPageControl1.Size = new System.Drawing.Size(512, 284);
      // 
      // gboxSelectLocal
      // 
      this.gboxSelectLocal.CaptionID = 1286;
      this.gboxSelectLocal.Controls.Add(this.panNumPoints);
      this.gboxSelectLocal.Controls.Add(this.cmbLocalNumber);
      this.gboxSelectLocal.Controls.Add(this.lblSelectLocalNumber);
      this.gboxSelectLocal.Location = new System.Drawing.Point(0, 0);
      this.gboxSelectLocal.Name = "gboxSelectLocal";
      this.gboxSelectLocal.Size = new System.Drawing.Size(508, 284);
      this.gboxSelectLocal.TabIndex = 0;
      this.gboxSelectLocal.TabStop = false;
      this.gboxSelectLocal.Text = "Step 1: Select Local Number";
      // 
      // panNumPoints
      // 
      this.panNumPoints.Controls.Add(this.chkUseU);
      this.panNumPoints.Controls.Add(this.optAlignY);
      this.panNumPoints.Controls.Add(this.optAlignX);
      this.panNumPoints.Controls.Add(this.lblAlignmentAxis);
      this.panNumPoints.Controls.Add(this.cmbPoints);
      this.panNumPoints.Controls.Add(this.lblHowManyPoints);
      this.panNumPoints.Location = new System.Drawing.Point(100, 120);
      this.panNumPoints.Name = "panNumPoints";
      this.panNumPoints.Size = new System.Drawing.Size(400, 120);
      this.panNumPoints.TabIndex = 2;
      // 
      // chkUseU
      // 
      this.chkUseU.CaptionID = 3036;
      this.chkUseU.Enabled = false;
      this.chkUseU.IgnoreChange = false;
      this.chkUseU.Location = new System.Drawing.Point(30, 52);
      this.chkUseU.Name = "chkUseU";
      this.chkUseU.Size = new System.Drawing.Size(366, 16);
      this.chkUseU.TabIndex = 2;
      this.chkUseU.Text = "&Use U, V, W tool coordinates for local rotation";
      this.chkUseU.UseVisualStyleBackColor = true;
      // 
      // optAlignY
      // 
      this.optAlignY.AutoSize = true;
      this.optAlignY.Enabled = false;
      this.optAlignY.Location = new System.Drawing.Point(160, 86);
      this.optAlignY.Name = "optAlignY";
      this.optAlignY.Size = new System.Drawing.Size(32, 17);
      this.optAlignY.TabIndex = 5;
      this.optAlignY.Text = "Y";
      this.optAlignY.UseVisualStyleBackColor = true;
      // 
      // optAlignX
      // 
      this.optAlignX.AutoSize = true;
      this.optAlignX.Checked = true;
      this.optAlignX.Enabled = false;
      this.optAlignX.Location = new System.Drawing.Point(116, 86);
      this.optAlignX.Name = "optAlignX";
      this.optAlignX.Size = new System.Drawing.Size(32, 17);
      this.optAlignX.TabIndex = 4;
      this.optAlignX.TabStop = true;
      this.optAlignX.Text = "X";
      this.optAlignX.UseVisualStyleBackColor = true;
      // 
      // lblAlignmentAxis
      // 
      this.lblAlignmentAxis.AutoSize = true;
      this.lblAlignmentAxis.CaptionID = 3037;
      this.lblAlignmentAxis.Enabled = false;
      this.lblAlignmentAxis.Location = new System.Drawing.Point(28, 88);
      this.lblAlignmentAxis.Name = "lblAlignmentAxis";
      this.lblAlignmentAxis.Size = new System.Drawing.Size(78, 13);
      this.lblAlignmentAxis.TabIndex = 3;
      this.lblAlignmentAxis.Text = "&Alignment Axis:";
      // 
      // cmbPoints
      // 
      this.cmbPoints.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbPoints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbPoints.FormattingEnabled = true;
      this.cmbPoints.IgnoreSelectionChange = false;
      this.cmbPoints.Location = new System.Drawing.Point(188, 8);
      this.cmbPoints.Name = "cmbPoints";
      this.cmbPoints.Size = new System.Drawing.Size(120, 21);
      this.cmbPoints.TabIndex = 1;
      this.cmbPoints.SelectedIndexChanged += new System.EventHandler(this.cmbPoints_SelectedIndexChanged);
      // 
      // lblHowManyPoints
      // 
      this.lblHowManyPoints.AutoSize = true;
      this.lblHowManyPoints.CaptionID = 1288;
      this.lblHowManyPoints.Location = new System.Drawing.Point(28, 12);
      this.lblHowManyPoints.Name = "lblHowManyPoints";
      this.lblHowManyPoints.Size = new System.Drawing.Size(149, 13);
      this.lblHowManyPoints.TabIndex = 0;
      this.lblHowManyPoints.Text = "&How many points will be used:";
      // 
      // cmbLocalNumber
      // 
      this.cmbLocalNumber.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbLocalNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbLocalNumber.FormattingEnabled = true;
      this.cmbLocalNumber.IgnoreSelectionChange = false;
      this.cmbLocalNumber.Location = new System.Drawing.Point(288, 84);
      this.cmbLocalNumber.Name = "cmbLocalNumber";
      this.cmbLocalNumber.Size = new System.Drawing.Size(44, 21);
      this.cmbLocalNumber.TabIndex = 1;
      this.cmbLocalNumber.SelectedIndexChanged += new System.EventHandler(this.cmbLocalNumber_SelectedIndexChanged);
      // 
      // lblSelectLocalNumber
      // 
      this.lblSelectLocalNumber.AutoSize = true;
      this.lblSelectLocalNumber.CaptionID = 1287;
      this.lblSelectLocalNumber.Location = new System.Drawing.Point(128, 88);
      this.lblSelectLocalNumber.Name = "lblSelectLocalNumber";
      this.lblSelectLocalNumber.Size = new System.Drawing.Size(147, 13);
      this.lblSelectLocalNumber.TabIndex = 0;
      this.lblSelectLocalNumber.Text = "&Select local number to define:";
      // 
      // ultraTabPageControl2
      // 
      this.ultraTabPageControl2.Controls.Add(this.gboxTeachOrigin);
      this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabPageControl2.Name = "ultraTabPageControl2";
      this.ultraTabPageControl2.Size = new System.Drawing.Size(512, 284);
      // 
      // gboxTeachOrigin
      // 
      this.gboxTeachOrigin.CaptionID = 1289;
      this.gboxTeachOrigin.Controls.Add(this.lblTeachOrigin);
      this.gboxTeachOrigin.Controls.Add(this.picStep2);
      this.gboxTeachOrigin.Location = new System.Drawing.Point(0, 0);
      this.gboxTeachOrigin.Name = "gboxTeachOrigin";
      this.gboxTeachOrigin.Size = new System.Drawing.Size(508, 284);
      this.gboxTeachOrigin.TabIndex = 0;
      this.gboxTeachOrigin.TabStop = false;
      this.gboxTeachOrigin.Text = "Step 2: Teach Origin Point";
      // 
      // lblTeachOrigin
      // 
      this.lblTeachOrigin.CaptionID = 1290;
      this.lblTeachOrigin.Location = new System.Drawing.Point(304, 40);
      this.lblTeachOrigin.Name = "lblTeachOrigin";
      this.lblTeachOrigin.Size = new System.Drawing.Size(184, 216);
      this.lblTeachOrigin.TabIndex = 0;
      this.lblTeachOrigin.Text = "Click the Teach button and align the end effector with the local origin.";
      this.lblTeachOrigin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // picStep2
      // 
      this.picStep2.BackColor = System.Drawing.Color.White;
      this.picStep2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.picStep2.Location = new System.Drawing.Point(16, 40);
      this.picStep2.Name = "picStep2";
      this.picStep2.Size = new System.Drawing.Size(268, 216);
      this.picStep2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.picStep2.TabIndex = 2;
      this.picStep2.TabStop = false;
      // 
      // ultraTabPageControl3
      // 
      this.ultraTabPageControl3.Controls.Add(this.gboxTeachX);
      this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabPageControl3.Name = "ultraTabPageControl3";
      this.ultraTabPageControl3.Size = new System.Drawing.Size(512, 284);
      // 
      // gboxTeachX
      // 
      this.gboxTeachX.CaptionID = 1303;
      this.gboxTeachX.Controls.Add(this.lblTeachX);
      this.gboxTeachX.Controls.Add(this.picStep3);
      this.gboxTeachX.Location = new System.Drawing.Point(0, 0);
      this.gboxTeachX.Name = "gboxTeachX";
      this.gboxTeachX.Size = new System.Drawing.Size(508, 284);
      this.gboxTeachX.TabIndex = 0;
      this.gboxTeachX.TabStop = false;
      this.gboxTeachX.Text = "Step 3: Teach X Point";
      // 
      // lblTeachX
      // 
      this.lblTeachX.CaptionID = 1304;
      this.lblTeachX.Location = new System.Drawing.Point(304, 40);
      this.lblTeachX.Name = "lblTeachX";
      this.lblTeachX.Size = new System.Drawing.Size(184, 216);
      this.lblTeachX.TabIndex = 0;
      this.lblTeachX.Text = "Click the Teach button and align the end effector with a point on the local X axis.";
      this.lblTeachX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // picStep3
      // 
      this.picStep3.BackColor = System.Drawing.Color.White;
      this.picStep3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.picStep3.Location = new System.Drawing.Point(16, 40);
      this.picStep3.Name = "picStep3";
      this.picStep3.Size = new System.Drawing.Size(268, 216);
      this.picStep3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.picStep3.TabIndex = 4;
      this.picStep3.TabStop = false;
      // 
      // ultraTabPageControl5
      // 
      this.ultraTabPageControl5.Controls.Add(this.gboxTeachY);
      this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabPageControl5.Name = "ultraTabPageControl5";
      this.ultraTabPageControl5.Size = new System.Drawing.Size(512, 284);
      // 
      // gboxTeachY
      // 
      this.gboxTeachY.CaptionID = 1305;
      this.gboxTeachY.Controls.Add(this.lblTeachY);
      this.gboxTeachY.Controls.Add(this.picStep4);
      this.gboxTeachY.Location = new System.Drawing.Point(0, 0);
      this.gboxTeachY.Name = "gboxTeachY";
      this.gboxTeachY.Size = new System.Drawing.Size(508, 284);
      this.gboxTeachY.TabIndex = 0;
      this.gboxTeachY.TabStop = false;
      this.gboxTeachY.Text = "Step 4: Teach Y Point";
      // 
      // lblTeachY
      // 
      this.lblTeachY.CaptionID = 1316;
      this.lblTeachY.Location = new System.Drawing.Point(304, 40);
      this.lblTeachY.Name = "lblTeachY";
      this.lblTeachY.Size = new System.Drawing.Size(184, 216);
      this.lblTeachY.TabIndex = 0;
      this.lblTeachY.Text = "Click the Teach button and align the end effector with a point on the local Y axis.";
      this.lblTeachY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // picStep4
      // 
      this.picStep4.BackColor = System.Drawing.Color.White;
      this.picStep4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.picStep4.Location = new System.Drawing.Point(16, 40);
      this.picStep4.Name = "picStep4";
      this.picStep4.Size = new System.Drawing.Size(268, 216);
      this.picStep4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.picStep4.TabIndex = 6;
      this.picStep4.TabStop = false;
      // 
      // ultraTabPageControl4
      // 
      this.ultraTabPageControl4.Controls.Add(this.gboxStep5);
      this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabPageControl4.Name = "ultraTabPageControl4";
      this.ultraTabPageControl4.Size = new System.Drawing.Size(512, 284);
      // 
      // gboxStep5
      // 
      this.gboxStep5.CaptionID = 1892;
      this.gboxStep5.Controls.Add(this.lblLocalFinish);
      this.gboxStep5.Controls.Add(this.lblNewDef);
      this.gboxStep5.Controls.Add(this.lblPrevDef);
      this.gboxStep5.Controls.Add(this.lblNewDefLabel);
      this.gboxStep5.Controls.Add(this.lblPrevDefLabel);
      this.gboxStep5.Controls.Add(this.lblLocalDefined);
      this.gboxStep5.Location = new System.Drawing.Point(0, 0);
      this.gboxStep5.Name = "gboxStep5";
      this.gboxStep5.Size = new System.Drawing.Size(508, 284);
      this.gboxStep5.TabIndex = 0;
      this.gboxStep5.TabStop = false;
      this.gboxStep5.Text = "Finish";
      // 
      // lblLocalFinish
      // 
      this.lblLocalFinish.CaptionID = 1550;
      this.lblLocalFinish.Location = new System.Drawing.Point(68, 228);
      this.lblLocalFinish.Name = "lblLocalFinish";
      this.lblLocalFinish.Size = new System.Drawing.Size(368, 52);
      this.lblLocalFinish.TabIndex = 5;
      this.lblLocalFinish.Text = "Click Finish to save the new definition or click Cancel";
      this.lblLocalFinish.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // lblNewDef
      // 
      this.lblNewDef.AutoSize = true;
      this.lblNewDef.Location = new System.Drawing.Point(180, 152);
      this.lblNewDef.Name = "lblNewDef";
      this.lblNewDef.Size = new System.Drawing.Size(156, 13);
      this.lblNewDef.TabIndex = 4;
      this.lblNewDef.Text = "XY (5.000, 6.000, 7.000, 8.000)";
      // 
      // lblPrevDef
      // 
      this.lblPrevDef.AutoSize = true;
      this.lblPrevDef.Location = new System.Drawing.Point(180, 120);
      this.lblPrevDef.Name = "lblPrevDef";
      this.lblPrevDef.Size = new System.Drawing.Size(156, 13);
      this.lblPrevDef.TabIndex = 2;
      this.lblPrevDef.Text = "XY (1.000, 2.000, 3.000, 4.000)";
      // 
      // lblNewDefLabel
      // 
      this.lblNewDefLabel.AutoSize = true;
      this.lblNewDefLabel.CaptionID = 1549;
      this.lblNewDefLabel.Location = new System.Drawing.Point(68, 152);
      this.lblNewDefLabel.Name = "lblNewDefLabel";
      this.lblNewDefLabel.Size = new System.Drawing.Size(79, 13);
      this.lblNewDefLabel.TabIndex = 3;
      this.lblNewDefLabel.Text = "New Definition:";
      // 
      // lblPrevDefLabel
      // 
      this.lblPrevDefLabel.AutoSize = true;
      this.lblPrevDefLabel.CaptionID = 1548;
      this.lblPrevDefLabel.Location = new System.Drawing.Point(68, 120);
      this.lblPrevDefLabel.Name = "lblPrevDefLabel";
      this.lblPrevDefLabel.Size = new System.Drawing.Size(98, 13);
      this.lblPrevDefLabel.TabIndex = 1;
      this.lblPrevDefLabel.Text = "Previous Definition:";
      // 
      // lblLocalDefined
      // 
      this.lblLocalDefined.Location = new System.Drawing.Point(92, 68);
      this.lblLocalDefined.Name = "lblLocalDefined";
      this.lblLocalDefined.Size = new System.Drawing.Size(316, 24);
      this.lblLocalDefined.TabIndex = 0;
      this.lblLocalDefined.Text = "Local xx has been sucessfully defined";
      this.lblLocalDefined.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // ultraTabPageControl6
      // 
      this.ultraTabPageControl6.Controls.Add(this.gboxChooseMethod);
      this.ultraTabPageControl6.Location = new System.Drawing.Point(0, 0);
      this.ultraTabPageControl6.Name = "ultraTabPageControl6";
      this.ultraTabPageControl6.Size = new System.Drawing.Size(512, 284);
      // 
      // gboxChooseMethod
      // 
      this.gboxChooseMethod.Controls.Add(this.panChooseMethod);
      this.gboxChooseMethod.Location = new System.Drawing.Point(0, 0);
      this.gboxChooseMethod.Name = "gboxChooseMethod";
      this.gboxChooseMethod.Size = new System.Drawing.Size(508, 284);
      this.gboxChooseMethod.TabIndex = 0;
      this.gboxChooseMethod.TabStop = false;
      this.gboxChooseMethod.Text = "Select the method used to define the local";
      // 
      // panChooseMethod
      // 
      this.panChooseMethod.Controls.Add(this.optManualDefine);
      this.panChooseMethod.Controls.Add(this.optDefFixedCamLocal);
      this.panChooseMethod.Controls.Add(this.optDefCalPlateLocal);
      this.panChooseMethod.Location = new System.Drawing.Point(12, 32);
      this.panChooseMethod.Name = "panChooseMethod";
      this.panChooseMethod.Size = new System.Drawing.Size(480, 228);
      this.panChooseMethod.TabIndex = 3;
      this.panChooseMethod.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panChooseMethod_MouseMove);
      // 
      // optManualDefine
      // 
      this.optManualDefine.AutoSize = true;
      this.optManualDefine.CaptionID = 4427;
      this.optManualDefine.Checked = true;
      this.optManualDefine.Location = new System.Drawing.Point(128, 68);
      this.optManualDefine.Name = "optManualDefine";
      this.optManualDefine.Size = new System.Drawing.Size(226, 17);
      this.optManualDefine.TabIndex = 0;
      this.optManualDefine.TabStop = true;
      this.optManualDefine.Text = "Manually define the local using jog && teach";
      this.optManualDefine.UseVisualStyleBackColor = true;
      this.optManualDefine.CheckedChanged += new System.EventHandler(this.optManualDefine_CheckedChanged);
      // 
      // optDefFixedCamLocal
      // 
      this.optDefFixedCamLocal.AutoSize = true;
      this.optDefFixedCamLocal.CaptionID = 4426;
      this.optDefFixedCamLocal.Location = new System.Drawing.Point(128, 140);
      this.optDefFixedCamLocal.Name = "optDefFixedCamLocal";
      this.optDefFixedCamLocal.Size = new System.Drawing.Size(184, 17);
      this.optDefFixedCamLocal.TabIndex = 2;
      this.optDefFixedCamLocal.Text = "Detect the local of a fixed camera";
      this.optDefFixedCamLocal.UseVisualStyleBackColor = true;
      this.optDefFixedCamLocal.CheckedChanged += new System.EventHandler(this.optDefFixedCamLocal_CheckedChanged);
      // 
      // optDefCalPlateLocal
      // 
      this.optDefCalPlateLocal.AutoSize = true;
      this.optDefCalPlateLocal.CaptionID = 4425;
      this.optDefCalPlateLocal.Location = new System.Drawing.Point(128, 104);
      this.optDefCalPlateLocal.Name = "optDefCalPlateLocal";
      this.optDefCalPlateLocal.Size = new System.Drawing.Size(306, 17);
      this.optDefCalPlateLocal.TabIndex = 1;
      this.optDefCalPlateLocal.Text = "Detect the local of a calibration plate using a mobile camera";
      this.optDefCalPlateLocal.UseVisualStyleBackColor = true;
      this.optDefCalPlateLocal.CheckedChanged += new System.EventHandler(this.optDefCalPlateLocal_CheckedChanged);
      // 
      // ultraTabPageControl7
      // 
      this.ultraTabPageControl7.Controls.Add(this.gboxSelSeq);
      this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabPageControl7.Name = "ultraTabPageControl7";
      this.ultraTabPageControl7.Size = new System.Drawing.Size(512, 284);
      // 
      // gboxSelSeq
      // 
      this.gboxSelSeq.Controls.Add(this.lblJ6CamMsg);
      this.gboxSelSeq.Controls.Add(this.panCamMount);
      this.gboxSelSeq.Controls.Add(this.chkRefPoint);
      this.gboxSelSeq.Controls.Add(this.cmbCamOrTargetTool);
      this.gboxSelSeq.Controls.Add(this.lblCamOrTargetTool);
      this.gboxSelSeq.Controls.Add(this.lblCalPlate);
      this.gboxSelSeq.Controls.Add(this.cmbCalPlate);
      this.gboxSelSeq.Controls.Add(this.lblSequence);
      this.gboxSelSeq.Controls.Add(this.cmbSeq);
      this.gboxSelSeq.Controls.Add(this.lblCamera);
      this.gboxSelSeq.Controls.Add(this.cmbCamera);
      this.gboxSelSeq.Controls.Add(this.lblSeqMsg);
      this.gboxSelSeq.Location = new System.Drawing.Point(0, 0);
      this.gboxSelSeq.Name = "gboxSelSeq";
      this.gboxSelSeq.Size = new System.Drawing.Size(508, 284);
      this.gboxSelSeq.TabIndex = 0;
      this.gboxSelSeq.TabStop = false;
      this.gboxSelSeq.Text = "Select vision components";
      // 
      // lblJ6CamMsg
      // 
      this.lblJ6CamMsg.AutoSize = true;
      this.lblJ6CamMsg.CaptionID = 4435;
      this.lblJ6CamMsg.Location = new System.Drawing.Point(268, 104);
      this.lblJ6CamMsg.Name = "lblJ6CamMsg";
      this.lblJ6CamMsg.Size = new System.Drawing.Size(150, 13);
      this.lblJ6CamMsg.TabIndex = 11;
      this.lblJ6CamMsg.Text = "Note:  Must be mounted on J6";
      // 
      // panCamMount
      // 
      this.panCamMount.Controls.Add(this.optCamJ6);
      this.panCamMount.Controls.Add(this.optCamJ5);
      this.panCamMount.Controls.Add(this.lblCamMount);
      this.panCamMount.Location = new System.Drawing.Point(280, 96);
      this.panCamMount.Name = "panCamMount";
      this.panCamMount.Size = new System.Drawing.Size(212, 32);
      this.panCamMount.TabIndex = 10;
      // 
      // optCamJ6
      // 
      this.optCamJ6.AutoSize = true;
      this.optCamJ6.Checked = true;
      this.optCamJ6.Location = new System.Drawing.Point(164, 6);
      this.optCamJ6.Name = "optCamJ6";
      this.optCamJ6.Size = new System.Drawing.Size(36, 17);
      this.optCamJ6.TabIndex = 2;
      this.optCamJ6.TabStop = true;
      this.optCamJ6.Text = "J6";
      this.optCamJ6.UseVisualStyleBackColor = true;
      // 
      // optCamJ5
      // 
      this.optCamJ5.AutoSize = true;
      this.optCamJ5.Location = new System.Drawing.Point(116, 6);
      this.optCamJ5.Name = "optCamJ5";
      this.optCamJ5.Size = new System.Drawing.Size(36, 17);
      this.optCamJ5.TabIndex = 1;
      this.optCamJ5.Text = "J5";
      this.optCamJ5.UseVisualStyleBackColor = true;
      // 
      // lblCamMount
      // 
      this.lblCamMount.AutoSize = true;
      this.lblCamMount.CaptionID = 5013;
      this.lblCamMount.Location = new System.Drawing.Point(4, 8);
      this.lblCamMount.Name = "lblCamMount";
      this.lblCamMount.Size = new System.Drawing.Size(105, 13);
      this.lblCamMount.TabIndex = 0;
      this.lblCamMount.Text = "Camera mounted on:";
      // 
      // chkRefPoint
      // 
      this.chkRefPoint.AutoSize = true;
      this.chkRefPoint.CaptionID = 5005;
      this.chkRefPoint.IgnoreChange = false;
      this.chkRefPoint.Location = new System.Drawing.Point(192, 244);
      this.chkRefPoint.Name = "chkRefPoint";
      this.chkRefPoint.Size = new System.Drawing.Size(166, 17);
      this.chkRefPoint.TabIndex = 9;
      this.chkRefPoint.Text = "Teach Local Reference Point";
      this.chkRefPoint.UseVisualStyleBackColor = true;
      // 
      // cmbCamOrTargetTool
      // 
      this.cmbCamOrTargetTool.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbCamOrTargetTool.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbCamOrTargetTool.FormattingEnabled = true;
      this.cmbCamOrTargetTool.IgnoreSelectionChange = false;
      this.cmbCamOrTargetTool.Location = new System.Drawing.Point(192, 172);
      this.cmbCamOrTargetTool.Name = "cmbCamOrTargetTool";
      this.cmbCamOrTargetTool.Size = new System.Drawing.Size(68, 21);
      this.cmbCamOrTargetTool.TabIndex = 6;
      // 
      // lblCamOrTargetTool
      // 
      this.lblCamOrTargetTool.AutoSize = true;
      this.lblCamOrTargetTool.CaptionID = 4432;
      this.lblCamOrTargetTool.Location = new System.Drawing.Point(100, 176);
      this.lblCamOrTargetTool.Name = "lblCamOrTargetTool";
      this.lblCamOrTargetTool.Size = new System.Drawing.Size(70, 13);
      this.lblCamOrTargetTool.TabIndex = 5;
      this.lblCamOrTargetTool.Text = "Camera Tool:";
      // 
      // lblCalPlate
      // 
      this.lblCalPlate.AutoSize = true;
      this.lblCalPlate.CaptionID = 4430;
      this.lblCalPlate.Location = new System.Drawing.Point(100, 212);
      this.lblCalPlate.Name = "lblCalPlate";
      this.lblCalPlate.Size = new System.Drawing.Size(86, 13);
      this.lblCalPlate.TabIndex = 7;
      this.lblCalPlate.Text = "Calibration Plate:";
      // 
      // cmbCalPlate
      // 
      this.cmbCalPlate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbCalPlate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbCalPlate.FormattingEnabled = true;
      this.cmbCalPlate.IgnoreSelectionChange = false;
      this.cmbCalPlate.Location = new System.Drawing.Point(192, 208);
      this.cmbCalPlate.Name = "cmbCalPlate";
      this.cmbCalPlate.Size = new System.Drawing.Size(168, 21);
      this.cmbCalPlate.TabIndex = 8;
      // 
      // lblSequence
      // 
      this.lblSequence.AutoSize = true;
      this.lblSequence.CaptionID = 3924;
      this.lblSequence.Location = new System.Drawing.Point(100, 140);
      this.lblSequence.Name = "lblSequence";
      this.lblSequence.Size = new System.Drawing.Size(59, 13);
      this.lblSequence.TabIndex = 3;
      this.lblSequence.Text = "Sequence:";
      // 
      // cmbSeq
      // 
      this.cmbSeq.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbSeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbSeq.FormattingEnabled = true;
      this.cmbSeq.IgnoreSelectionChange = false;
      this.cmbSeq.Location = new System.Drawing.Point(192, 136);
      this.cmbSeq.Name = "cmbSeq";
      this.cmbSeq.Size = new System.Drawing.Size(168, 21);
      this.cmbSeq.TabIndex = 4;
      this.cmbSeq.SelectedIndexChanged += new System.EventHandler(this.cmbSeq_SelectedIndexChanged);
      // 
      // lblCamera
      // 
      this.lblCamera.AutoSize = true;
      this.lblCamera.CaptionID = 1396;
      this.lblCamera.Location = new System.Drawing.Point(100, 104);
      this.lblCamera.Name = "lblCamera";
      this.lblCamera.Size = new System.Drawing.Size(46, 13);
      this.lblCamera.TabIndex = 1;
      this.lblCamera.Text = "Camera:";
      // 
      // cmbCamera
      // 
      this.cmbCamera.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbCamera.FormattingEnabled = true;
      this.cmbCamera.IgnoreSelectionChange = false;
      this.cmbCamera.Location = new System.Drawing.Point(192, 100);
      this.cmbCamera.Name = "cmbCamera";
      this.cmbCamera.Size = new System.Drawing.Size(68, 21);
      this.cmbCamera.TabIndex = 2;
      this.cmbCamera.SelectedIndexChanged += new System.EventHandler(this.cmbCamera_SelectedIndexChanged);
      // 
      // lblSeqMsg
      // 
      this.lblSeqMsg.CaptionID = 4428;
      this.lblSeqMsg.Location = new System.Drawing.Point(88, 40);
      this.lblSeqMsg.Name = "lblSeqMsg";
      this.lblSeqMsg.Size = new System.Drawing.Size(336, 44);
      this.lblSeqMsg.TabIndex = 0;
      this.lblSeqMsg.Text = "Select the camera and sequence used to find the calibration plate.\r\n\r\nSpecify the calibration plate type.";
      // 
      // ultraTabPageControl8
      // 
      this.ultraTabPageControl8.Controls.Add(this.gboxExec);
      this.ultraTabPageControl8.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabPageControl8.Name = "ultraTabPageControl8";
      this.ultraTabPageControl8.Size = new System.Drawing.Size(512, 284);
      // 
      // gboxExec
      // 
      this.gboxExec.Controls.Add(this.lblAccelUnits);
      this.gboxExec.Controls.Add(this.lblSpeedUnits);
      this.gboxExec.Controls.Add(this.lblRobotAccel);
      this.gboxExec.Controls.Add(this.lblRobotSpeed);
      this.gboxExec.Controls.Add(this.txtRobotAccel);
      this.gboxExec.Controls.Add(this.txtRobotSpeed);
      this.gboxExec.Controls.Add(this.cmbLJMMode);
      this.gboxExec.Controls.Add(this.lblMaxPoseDiffUnits);
      this.gboxExec.Controls.Add(this.txtMaxPoseDiff);
      this.gboxExec.Controls.Add(this.lblMaxMoveUnits);
      this.gboxExec.Controls.Add(this.txtMaxMoveDist);
      this.gboxExec.Controls.Add(this.lblLJMMode);
      this.gboxExec.Controls.Add(this.lblMaxPoseDiff);
      this.gboxExec.Controls.Add(this.lblMaxMoveDist);
      this.gboxExec.Controls.Add(this.lblTargetTolUnits);
      this.gboxExec.Controls.Add(this.txtTargetTol);
      this.gboxExec.Controls.Add(this.lblTargetTol);
      this.gboxExec.Controls.Add(this.lblExecMsg);
      this.gboxExec.Controls.Add(this.btnExec);
      this.gboxExec.Location = new System.Drawing.Point(0, 0);
      this.gboxExec.Name = "gboxExec";
      this.gboxExec.Size = new System.Drawing.Size(508, 284);
      this.gboxExec.TabIndex = 0;
      this.gboxExec.TabStop = false;
      this.gboxExec.Text = "Execute vision local definition";
      // 
      // lblAccelUnits
      // 
      this.lblAccelUnits.AutoSize = true;
      this.lblAccelUnits.Location = new System.Drawing.Point(436, 184);
      this.lblAccelUnits.Name = "lblAccelUnits";
      this.lblAccelUnits.Size = new System.Drawing.Size(15, 13);
      this.lblAccelUnits.TabIndex = 17;
      this.lblAccelUnits.Text = "%";
      // 
      // lblSpeedUnits
      // 
      this.lblSpeedUnits.AutoSize = true;
      this.lblSpeedUnits.Location = new System.Drawing.Point(436, 144);
      this.lblSpeedUnits.Name = "lblSpeedUnits";
      this.lblSpeedUnits.Size = new System.Drawing.Size(15, 13);
      this.lblSpeedUnits.TabIndex = 14;
      this.lblSpeedUnits.Text = "%";
      // 
      // lblRobotAccel
      // 
      this.lblRobotAccel.AutoSize = true;
      this.lblRobotAccel.CaptionID = 4912;
      this.lblRobotAccel.Location = new System.Drawing.Point(316, 180);
      this.lblRobotAccel.Name = "lblRobotAccel";
      this.lblRobotAccel.Size = new System.Drawing.Size(69, 13);
      this.lblRobotAccel.TabIndex = 15;
      this.lblRobotAccel.Text = "Robot Accel:";
      // 
      // lblRobotSpeed
      // 
      this.lblRobotSpeed.AutoSize = true;
      this.lblRobotSpeed.CaptionID = 4911;
      this.lblRobotSpeed.Location = new System.Drawing.Point(316, 144);
      this.lblRobotSpeed.Name = "lblRobotSpeed";
      this.lblRobotSpeed.Size = new System.Drawing.Size(73, 13);
      this.lblRobotSpeed.TabIndex = 12;
      this.lblRobotSpeed.Text = "Robot Speed:";
      // 
      // txtRobotAccel
      // 
      this.txtRobotAccel.IgnoreChange = false;
      this.txtRobotAccel.Location = new System.Drawing.Point(392, 176);
      this.txtRobotAccel.MaxLength = 3;
      this.txtRobotAccel.Name = "txtRobotAccel";
      this.txtRobotAccel.Size = new System.Drawing.Size(40, 20);
      this.txtRobotAccel.TabIndex = 16;
      this.txtRobotAccel.Text = "10";
      this.txtRobotAccel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRobotAccel_KeyPress);
      // 
      // txtRobotSpeed
      // 
      this.txtRobotSpeed.IgnoreChange = false;
      this.txtRobotSpeed.Location = new System.Drawing.Point(392, 140);
      this.txtRobotSpeed.MaxLength = 3;
      this.txtRobotSpeed.Name = "txtRobotSpeed";
      this.txtRobotSpeed.Size = new System.Drawing.Size(40, 20);
      this.txtRobotSpeed.TabIndex = 13;
      this.txtRobotSpeed.Text = "10";
      this.txtRobotSpeed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRobotSpeed_KeyPress);
      // 
      // cmbLJMMode
      // 
      this.cmbLJMMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbLJMMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbLJMMode.FormattingEnabled = true;
      this.cmbLJMMode.IgnoreSelectionChange = false;
      this.cmbLJMMode.Location = new System.Drawing.Point(392, 104);
      this.cmbLJMMode.Name = "cmbLJMMode";
      this.cmbLJMMode.Size = new System.Drawing.Size(56, 21);
      this.cmbLJMMode.TabIndex = 11;
      // 
      // lblMaxPoseDiffUnits
      // 
      this.lblMaxPoseDiffUnits.AutoSize = true;
      this.lblMaxPoseDiffUnits.Location = new System.Drawing.Point(245, 180);
      this.lblMaxPoseDiffUnits.Name = "lblMaxPoseDiffUnits";
      this.lblMaxPoseDiffUnits.Size = new System.Drawing.Size(25, 13);
      this.lblMaxPoseDiffUnits.TabIndex = 9;
      this.lblMaxPoseDiffUnits.Text = "deg";
      // 
      // txtMaxPoseDiff
      // 
      this.txtMaxPoseDiff.IgnoreChange = false;
      this.txtMaxPoseDiff.Location = new System.Drawing.Point(185, 176);
      this.txtMaxPoseDiff.MaxLength = 6;
      this.txtMaxPoseDiff.Name = "txtMaxPoseDiff";
      this.txtMaxPoseDiff.Size = new System.Drawing.Size(56, 20);
      this.txtMaxPoseDiff.TabIndex = 8;
      this.txtMaxPoseDiff.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxPoseDiff_KeyPress);
      // 
      // lblMaxMoveUnits
      // 
      this.lblMaxMoveUnits.AutoSize = true;
      this.lblMaxMoveUnits.Location = new System.Drawing.Point(245, 144);
      this.lblMaxMoveUnits.Name = "lblMaxMoveUnits";
      this.lblMaxMoveUnits.Size = new System.Drawing.Size(23, 13);
      this.lblMaxMoveUnits.TabIndex = 6;
      this.lblMaxMoveUnits.Text = "mm";
      // 
      // txtMaxMoveDist
      // 
      this.txtMaxMoveDist.IgnoreChange = false;
      this.txtMaxMoveDist.Location = new System.Drawing.Point(185, 140);
      this.txtMaxMoveDist.MaxLength = 6;
      this.txtMaxMoveDist.Name = "txtMaxMoveDist";
      this.txtMaxMoveDist.Size = new System.Drawing.Size(56, 20);
      this.txtMaxMoveDist.TabIndex = 5;
      this.txtMaxMoveDist.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxMoveDist_KeyPress);
      // 
      // lblLJMMode
      // 
      this.lblLJMMode.AutoSize = true;
      this.lblLJMMode.CaptionID = 5020;
      this.lblLJMMode.Location = new System.Drawing.Point(316, 108);
      this.lblLJMMode.Name = "lblLJMMode";
      this.lblLJMMode.Size = new System.Drawing.Size(59, 13);
      this.lblLJMMode.TabIndex = 10;
      this.lblLJMMode.Text = "LJM mode:";
      // 
      // lblMaxPoseDiff
      // 
      this.lblMaxPoseDiff.AutoSize = true;
      this.lblMaxPoseDiff.CaptionID = 5019;
      this.lblMaxPoseDiff.Location = new System.Drawing.Point(45, 180);
      this.lblMaxPoseDiff.Name = "lblMaxPoseDiff";
      this.lblMaxPoseDiff.Size = new System.Drawing.Size(135, 13);
      this.lblMaxPoseDiff.TabIndex = 7;
      this.lblMaxPoseDiff.Text = "Max pose angle difference:";
      // 
      // lblMaxMoveDist
      // 
      this.lblMaxMoveDist.AutoSize = true;
      this.lblMaxMoveDist.CaptionID = 5018;
      this.lblMaxMoveDist.Location = new System.Drawing.Point(45, 144);
      this.lblMaxMoveDist.Name = "lblMaxMoveDist";
      this.lblMaxMoveDist.Size = new System.Drawing.Size(102, 13);
      this.lblMaxMoveDist.TabIndex = 4;
      this.lblMaxMoveDist.Text = "Max move distance:";
      // 
      // lblTargetTolUnits
      // 
      this.lblTargetTolUnits.AutoSize = true;
      this.lblTargetTolUnits.Location = new System.Drawing.Point(245, 108);
      this.lblTargetTolUnits.Name = "lblTargetTolUnits";
      this.lblTargetTolUnits.Size = new System.Drawing.Size(33, 13);
      this.lblTargetTolUnits.TabIndex = 3;
      this.lblTargetTolUnits.Text = "pixels";
      // 
      // txtTargetTol
      // 
      this.txtTargetTol.IgnoreChange = false;
      this.txtTargetTol.Location = new System.Drawing.Point(185, 104);
      this.txtTargetTol.MaxLength = 5;
      this.txtTargetTol.Name = "txtTargetTol";
      this.txtTargetTol.Size = new System.Drawing.Size(56, 20);
      this.txtTargetTol.TabIndex = 2;
      this.txtTargetTol.Text = "1.0";
      this.txtTargetTol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTargetTol_KeyPress);
      // 
      // lblTargetTol
      // 
      this.lblTargetTol.AutoSize = true;
      this.lblTargetTol.CaptionID = 4412;
      this.lblTargetTol.Location = new System.Drawing.Point(45, 108);
      this.lblTargetTol.Name = "lblTargetTol";
      this.lblTargetTol.Size = new System.Drawing.Size(92, 13);
      this.lblTargetTol.TabIndex = 1;
      this.lblTargetTol.Text = "Target Tolerance:";
      // 
      // lblExecMsg
      // 
      this.lblExecMsg.CaptionID = 4431;
      this.lblExecMsg.Location = new System.Drawing.Point(88, 32);
      this.lblExecMsg.Name = "lblExecMsg";
      this.lblExecMsg.Size = new System.Drawing.Size(336, 44);
      this.lblExecMsg.TabIndex = 0;
      this.lblExecMsg.Text = "Click the Execute button to run the automatic local detection.\r\n\r\nCAUTION: The robot will move so the camera can detect the local\r\n.";
      this.lblExecMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // btnExec
      // 
      this.btnExec.CaptionID = 2625;
      this.btnExec.Location = new System.Drawing.Point(212, 224);
      this.btnExec.Name = "btnExec";
      this.btnExec.Size = new System.Drawing.Size(80, 24);
      this.btnExec.TabIndex = 18;
      this.btnExec.Text = "Execute";
      this.btnExec.UseVisualStyleBackColor = true;
      this.btnExec.Click += new System.EventHandler(this.btnExec_Click);
      // 
      // btnTeach
      // 
      this.btnTeach.CaptionID = 1645;
      this.btnTeach.Enabled = false;
      this.btnTeach.Location = new System.Drawing.Point(336, 296);
      this.btnTeach.Name = "btnTeach";
      this.btnTeach.Size = new System.Drawing.Size(80, 24);
      this.btnTeach.TabIndex = 3;
      this.btnTeach.Text = "Teach...";
      this.btnTeach.UseVisualStyleBackColor = true;
      this.btnTeach.Click += new System.EventHandler(this.btnTeach_Click);
      // 
      // tabWizard
      // 
      this.tabWizard.Controls.Add(this.ultraTabSharedControlsPage1);
      this.tabWizard.Controls.Add(this.ultraTabPageControl1);
      this.tabWizard.Controls.Add(this.ultraTabPageControl2);
      this.tabWizard.Controls.Add(this.ultraTabPageControl3);
      this.tabWizard.Controls.Add(this.ultraTabPageControl4);
      this.tabWizard.Controls.Add(this.ultraTabPageControl5);
      this.tabWizard.Controls.Add(this.ultraTabPageControl6);
      this.tabWizard.Controls.Add(this.ultraTabPageControl7);
      this.tabWizard.Controls.Add(this.ultraTabPageControl8);
      this.tabWizard.Location = new System.Drawing.Point(4, 4);
      this.tabWizard.Name = "tabWizard";
      this.tabWizard.SharedControlsPage = this.ultraTabSharedControlsPage1;
      this.tabWizard.Size = new System.Drawing.Size(512, 284);
      this.tabWizard.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
      this.tabWizard.TabIndex = 0;
      ultraTab1.Key = "Step1";
      ultraTab1.TabPage = this.ultraTabPageControl1;
      ultraTab1.Text = "Step1";
      ultraTab2.Key = "Step2";
      ultraTab2.TabPage = this.ultraTabPageControl2;
      ultraTab2.Text = "Step2";
      ultraTab3.Key = "Step3";
      ultraTab3.TabPage = this.ultraTabPageControl3;
      ultraTab3.Text = "Step3";
      ultraTab4.Key = "Step4";
      ultraTab4.TabPage = this.ultraTabPageControl5;
      ultraTab4.Text = "Step4";
      ultraTab5.Key = "Finish";
      ultraTab5.TabPage = this.ultraTabPageControl4;
      ultraTab5.Text = "Finish";
      ultraTab6.Key = "ChooseType";
      ultraTab6.TabPage = this.ultraTabPageControl6;
      ultraTab6.Text = "ChooseType";
      ultraTab7.Key = "SelCamSeq";
      ultraTab7.TabPage = this.ultraTabPageControl7;
      ultraTab7.Text = "SelCamSeq";
      ultraTab8.Key = "ExecCamLocal";
      ultraTab8.TabPage = this.ultraTabPageControl8;
      ultraTab8.Text = "ExecCamLocal";
      this.tabWizard.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8});
      this.tabWizard.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabWizard_SelectedTabChanged);
      // 
      // ultraTabSharedControlsPage1
      // 
      this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
      this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
      this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(512, 284);
      // 
      // btnFinish
      // 
      this.btnFinish.CaptionID = 1207;
      this.btnFinish.Enabled = false;
      this.btnFinish.Location = new System.Drawing.Point(432, 296);
      this.btnFinish.Name = "btnFinish";
      this.btnFinish.Size = new System.Drawing.Size(80, 24);
      this.btnFinish.TabIndex = 4;
      this.btnFinish.Text = "Finish";
      this.btnFinish.UseVisualStyleBackColor = true;
      this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
      // 
      // btnNext
      // 
      this.btnNext.CaptionID = 854;
      this.btnNext.Enabled = false;
      this.btnNext.Location = new System.Drawing.Point(240, 296);
      this.btnNext.Name = "btnNext";
      this.btnNext.Size = new System.Drawing.Size(80, 24);
      this.btnNext.TabIndex = 2;
      this.btnNext.Text = "Next >";
      this.btnNext.UseVisualStyleBackColor = true;
      this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
      // 
      // btnPrevious
      // 
      this.btnPrevious.CaptionID = 853;
      this.btnPrevious.Enabled = false;
      this.btnPrevious.Location = new System.Drawing.Point(144, 296);
      this.btnPrevious.Name = "btnPrevious";
      this.btnPrevious.Size = new System.Drawing.Size(80, 24);
      this.btnPrevious.TabIndex = 1;
      this.btnPrevious.Text = "< Back";
      this.btnPrevious.UseVisualStyleBackColor = true;
      this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.CaptionID = 2;
      this.btnCancel.Location = new System.Drawing.Point(28, 296);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(80, 24);
      this.btnCancel.TabIndex = 0;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // frmLocalWizard
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(517, 328);
      this.Controls.Add(this.btnTeach);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnPrevious);
      this.Controls.Add(this.btnNext);
      this.Controls.Add(this.btnFinish);
      this.Controls.Add(this.tabWizard);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.HelpButton = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmLocalWizard";
      this.ShowInTaskbar = false;
      this.Text = "Local Wizard";
      this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmLocalWizard_HelpButtonClicked);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmLocalWizard_FormClosed);
      this.Load += new System.EventHandler(this.frmLocalWizard_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmLocalWizard_HelpRequested);
      this.ultraTabPageControl1.ResumeLayout(false);
      this.gboxSelectLocal.ResumeLayout(false);
      this.gboxSelectLocal.PerformLayout();
      this.panNumPoints.ResumeLayout(false);
      this.panNumPoints.PerformLayout();
      this.ultraTabPageControl2.ResumeLayout(false);
      this.gboxTeachOrigin.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picStep2)).EndInit();
      this.ultraTabPageControl3.ResumeLayout(false);
      this.gboxTeachX.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picStep3)).EndInit();
      this.ultraTabPageControl5.ResumeLayout(false);
      this.gboxTeachY.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picStep4)).EndInit();
      this.ultraTabPageControl4.ResumeLayout(false);
      this.gboxStep5.ResumeLayout(false);
      this.gboxStep5.PerformLayout();
      this.ultraTabPageControl6.ResumeLayout(false);
      this.gboxChooseMethod.ResumeLayout(false);
      this.panChooseMethod.ResumeLayout(false);
      this.panChooseMethod.PerformLayout();
      this.ultraTabPageControl7.ResumeLayout(false);
      this.gboxSelSeq.ResumeLayout(false);
      this.gboxSelSeq.PerformLayout();
      this.panCamMount.ResumeLayout(false);
      this.panCamMount.PerformLayout();
      this.ultraTabPageControl8.ResumeLayout(false);
      this.gboxExec.ResumeLayout(false);
      this.gboxExec.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tabWizard)).EndInit();
      this.tabWizard.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Fills the camera list with every camera that has at least one usable sequence.
    /// </summary>
    private void UpdateCameras()
    {
      // The list is rebuilt from scratch each time Next is pressed on the method step, because the
      // qualifying cameras depend on the method.
      cmbCamera.Items.Clear();
      // Cameras and sequences are both numbered from 1.
      for (int camera = 1; camera <= AppMain.VisionGuide.MaxCameras; camera++)
      {
        // Each camera is paired with each sequence; the inner loop stops at the first match for
        // that camera.
        for (int seqIndex = 1; seqIndex <= m_vision.Sequences.Count; seqIndex++)
        {
          // The vision object is indexed from 1 here.
          CVisionSequence sequence = m_vision[seqIndex];
          // A camera is listed once, on its first qualifying sequence. The calibration plate
          // method accepts sequences with no objects, while the fixed camera method needs at least
          // one.
          if (sequence.Camera == camera && sequence.CameraSupportedVersions.RC730 &&
              (optDefCalPlateLocal.Checked || sequence.Objects.Count > 0))
          {
            // The camera number is both the display text and the value, which lets btnTeach_Click
            // parse cmbCamera.Text as an integer.
            cmbCamera.Items.Add(new SListItem(camera.ToString(), camera));
            break;
          }
        }
      }

      // When no camera qualifies, nothing is selected, so cmbSeq is not refilled. btnNext_Click
      // checks the empty list and stays on the method step.
      if (cmbCamera.Items.Count > 0)
      {
        // Selecting an item raises cmbCamera_SelectedIndexChanged, which refills the sequence list
        // for this camera.
        cmbCamera.SelectedIndex = 0;
      }
    }

    /// <summary>
    /// Builds the step list from the method step, fills the lists and the motion limits of the
    /// camera methods, and creates the robot manager used to teach the points.
    /// </summary>
    private void frmLocalWizard_Load(object sender, EventArgs e)
    {
      // Control texts are replaced by the captions their CaptionID properties name, which is why
      // the designer texts serve only as defaults.
      CCaptions.LoadCaptions(Controls);
      // Escape now acts like the Cancel button, so it takes the same close path, including the
      // rollback in FormClosed.
      CancelButton = btnCancel;

      m_robotNumber = AppMain.Robots.CurrRobotNum;
      m_localChanged = false;
      // These tool tips are shown by hand in panChooseMethod_MouseMove, for options that are
      // disabled.
      m_toolTips = new ToolTip();

      m_robotManager = new frmRobotManager();
      m_robotManager.MinimizeBox = false;
      m_robotManager.MaximizeBox = false;
      m_robotManager.Robot = AppMain.Robots.CurrRobot;
      m_robotManager.RobotManager = AppMain.RobotManager;
      m_robotManager.AppMain = AppMain;
      m_robotManager.Mode = 3;

      // The path starts with the method step on tab 5 and grows as Next is pressed.
      m_steps = new List<SStepData>();
      // Tab index 5 is the ChooseType page.
      m_steps.Add(new SStepData(ESteps.ChooseMethod, 5));
      m_stepIndex = 0;

      // All three slots exist from the start, so a one-point path still has objects in slots 1 and
      // 2.
      m_points = new CRobotPoint[3];
      for (int i = 0; i < 3; i++)
        m_points[i] = new CRobotPoint();
      m_localDefPoint = new CRobotPoint();

      // Local numbers 1 to 15 are added as plain integers, which lets btnNext_Click parse the
      // combo text.
      for (int i = 1; i < 16; i++)
        cmbLocalNumber.Items.Add(i);
      cmbLocalNumber.SelectedIndex = 0;
      cmbPoints.Items.Add(new SListItem("1", 1));
      cmbPoints.Items.Add(new SListItem("3", 3));
      // Selecting the one-point item raises cmbPoints_SelectedIndexChanged, which enables the U,
      // V, W option and disables the axis controls.
      cmbPoints.SelectedIndex = 0;
      optAlignX.Checked = true;

      // The camera methods need vision; without it only manual definition is offered.
      optManualDefine.Checked = true;
      optDefCalPlateLocal.Enabled = AppMain.VisionGuide.Enabled;
      optDefFixedCamLocal.Enabled = AppMain.VisionGuide.Enabled;
      optCamJ6.Checked = true;
      // Each item's Value is the enum's integer value, which btnExec_Click casts back to
      // ECalPlateTypes.
      foreach (ECalPlateTypes plate in new ECalPlateTypes[] { ECalPlateTypes.Large, ECalPlateTypes.Medium, ECalPlateTypes.Small, ECalPlateTypes.ExtraSmall })
        cmbCalPlate.Items.Add(new SListItem(plate.ToString(), (int)plate));
      cmbCalPlate.SelectedIndex = 0;
      // Tools 0 to 15; the Value is passed to VDefLocal as the target tool.
      for (int i = 0; i < 16; i++)
        cmbCamOrTargetTool.Items.Add(new SListItem(i.ToString(), i));
      cmbCamOrTargetTool.SelectedIndex = 0;
      for (int i = CEcCommon.LJMMODE_MIN; i <= CEcCommon.LJMMODE_MAX; i++)
        cmbLJMMode.Items.Add(i);
      // The list starts at LJMMODE_MIN, so the saved mode minus the minimum is its list index; a
      // saved mode equal to LJMMODE_MIN selects the first item.
      cmbLJMMode.SelectedIndex = CEcCommon.VDefMotionRanges[m_robotNumber].LJMMode - CEcCommon.LJMMODE_MIN;
      // These defaults overwrite the designer texts, so the motion limits start from the per-robot
      // values saved by the last execution.
      txtTargetTol.Text = CEcDefLocal.ECLOCAL_TARGETTOL_DEFAULT.ToString();
      txtMaxMoveDist.Text = CEcCommon.VDefMotionRanges[m_robotNumber].MaxMoveDist.ToString("0.0");
      txtMaxPoseDiff.Text = CEcCommon.VDefMotionRanges[m_robotNumber].MaxPoseDiffAngle.ToString("0.0");
      txtRobotSpeed.Text = CEcCommon.ROBOTSPEED_DEFAULT.ToString();
      txtRobotAccel.Text = CEcCommon.ROBOTACCEL_DEFAULT.ToString();

      Utils.MyPerformScaling(this);
      AppMain.CenterOnMainForm(this);

      // The wizard opens on the ChooseType page, the only step in the list so far.
      tabWizard.SelectedTab = tabWizard.Tabs[m_steps[m_stepIndex].TabIndex];
      InitStepData();
      Utils.SetCursor(Cursors.Default);
    }

    private void frmLocalWizard_HelpButtonClicked(object sender, CancelEventArgs e)
    {
      // Cancel stops the default help cursor mode and shows the wizard's help topic instead.
      e.Cancel = true;
      AppMain.ShowHelp(EHelpID.RobotMgrLocalWizard);
    }

    private void frmLocalWizard_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // Pressing F1 shows the same topic as the title bar help button.
      AppMain.ShowHelp(EHelpID.RobotMgrLocalWizard);
    }

    private void btnFinish_Click(object sender, EventArgs e)
    {
      // Marking the last step complete is what stops FormClosed from rolling back the local sent
      // on the Finish page.
      m_steps[m_stepIndex].Complete = true;
      // The shared robot manager is closed before the dialog result is set.
      AppMain.RobotManager.Close(m_robotManager, true);
      DialogResult = DialogResult.OK;
      Close();
    }

    private void btnNext_Click(object sender, EventArgs e)
    {
      // Only ChooseMethod, SelectLocal and SelCamAndSeq change the step list; every other step
      // just advances.
      switch (m_steps[m_stepIndex].Step)
      {
        case ESteps.ChooseMethod:
          // Choosing a method discards every later step, keeping only ChooseMethod at index 0, so
          // switching between manual and camera methods never leaves steps from the other path
          // behind.
          for (int i = m_steps.Count - 1; i > 0; i--)
          {
            m_steps.RemoveAt(i);
          }

          // The list is rebuilt for every method, but it is checked only for the camera methods,
          // which stop here with a message when no camera qualifies.
          UpdateCameras();
          if (optDefCalPlateLocal.Checked && cmbCamera.Items.Count == 0)
          {
            Utils.MsgBox(CCaptions.GetCaption(5014));
            return;
          }
          if (optDefFixedCamLocal.Checked && cmbCamera.Items.Count == 0)
          {
            Utils.MsgBox(CCaptions.GetCaption(5015));
            return;
          }
          // Tab index 0 is the Step1 page, which holds the local number and point count controls.
          m_steps.Add(new SStepData(ESteps.SelectLocal, 0));
          break;

        case ESteps.SelectLocal:
          // Steps after SelectLocal are rebuilt from scratch each time, so a change to the point
          // count or method after going back produces a fresh path with all Complete flags
          // cleared.
          for (int i = m_steps.Count - 1; i > m_stepIndex; i--)
          {
            m_steps.RemoveAt(i);
          }

          // A definition already sent from the Finish page is rolled back before a new one is chosen.
          if (m_localChanged)
          {
            RestorePrevLocal();
            AppMain.ProcessCmdsAndUpdate();
            m_localChanged = false;
          }

          // The local number comes from the combo text, so the listed items must be plain integers
          // or int.Parse throws.
          m_localNumber = int.Parse(cmbLocalNumber.Text);
          // The current definition is captured before anything is sent, so it can be shown on the
          // Finish page and restored if the wizard closes unfinished.
          m_prevLocal = AppMain.Robots.CurrRobot.Local.GetPoint(m_localNumber);
          if (optManualDefine.Checked)
          {
            // With one point only m_points[0] is sent; with three, the X and Y points follow.
            m_numberOfPoints = ((SListItem)cmbPoints.SelectedItem).Value;
            // The camera point reuses tab 1, the teach-origin page; InitStepData rewrites its
            // caption and picture for TeachCamPoint and TeachRefPoint.
            m_steps.Add(new SStepData(ESteps.TeachOrigin, 1));
            // Three points give ChooseMethod, SelectLocal, TeachOrigin, TeachXPoint, TeachYPoint
            // and Finish, six entries; one point gives four.
            if (m_numberOfPoints == 3)
            {
              m_steps.Add(new SStepData(ESteps.TeachXPoint, 2));
              m_steps.Add(new SStepData(ESteps.TeachYPoint, 3));
            }
          }
          else
          {
            // Camera path order is selection, camera point, execution, then Finish; the optional
            // reference point step is inserted before ExecVDefLocal when leaving SelCamAndSeq.
            m_steps.Add(new SStepData(ESteps.SelCamAndSeq, 6));
            m_steps.Add(new SStepData(ESteps.TeachCamPoint, 1));
            m_steps.Add(new SStepData(ESteps.ExecVDefLocal, 7));
          }
          // Finish is always the last entry, which FormClosed relies on when it checks the last
          // step's Complete flag.
          m_steps.Add(new SStepData(ESteps.Finish, 4));
          break;

        case ESteps.SelCamAndSeq:
          // Only the calibration plate method can have a reference point step; for the fixed
          // camera method the list is left as built.
          if (optDefCalPlateLocal.Checked)
          {
            // Add or remove the reference point step to match the check box
            bool refStepFound = false;
            // The search stops at index 1 so the ChooseMethod step at index 0 is never examined or
            // removed.
            for (int i = m_steps.Count - 1; i > 0; i--)
            {
              if (m_steps[i].Step == ESteps.TeachRefPoint)
              {
                if (!chkRefPoint.Checked)
                {
                  m_steps.RemoveAt(i);
                }
                refStepFound = true;
                break;
              }
            }

            // When the box is checked and the step is already present, nothing changes, so its
            // Complete flag and taught point are kept.
            if (chkRefPoint.Checked && !refStepFound)
            {
              for (int i = m_steps.Count - 1; i > 0; i--)
              {
                if (m_steps[i].Step == ESteps.ExecVDefLocal)
                {
                  // Inserting at the ExecVDefLocal index places the reference step directly before
                  // execution, so its taught point lands in m_points[1] before btnExec_Click reads
                  // it.
                  m_steps.Insert(i, new SStepData(ESteps.TeachRefPoint, 1));
                  break;
                }
              }
            }
          }
          break;
      }

      // Advancing by one index works for both appended and inserted steps, because each is placed
      // directly after the current entry.
      m_stepIndex++;
      // m_steps holds the wizard path built so far; TabIndex maps each step to a tab in
      // tabWizard.Tabs, so 0 to 3 are Step1 to Step4, 4 is Finish, 5 is ChooseType, 6 is SelCamSeq
      // and 7 is ExecCamLocal. Advancing here assumes the switch above has already appended the
      // next step.
      tabWizard.SelectedTab = tabWizard.Tabs[m_steps[m_stepIndex].TabIndex];
      InitStepData();
    }

    private void btnPrevious_Click(object sender, EventArgs e)
    {
      // Going back removes no steps and clears no Complete flags, and it does not roll back a
      // local sent on the Finish page; that happens when leaving SelectLocal or on close.
      if (m_stepIndex > 0)
      {
        m_stepIndex--;
        tabWizard.SelectedTab = tabWizard.Tabs[m_steps[m_stepIndex].TabIndex];
        InitStepData();
      }
    }

    private void btnTeach_Click(object sender, EventArgs e)
    {
      // Each check returns 0 when the controller is ready. The short-circuit stops at the first
      // failure, so the teach dialog never opens while an error, emergency stop, open safeguard or
      // motor-off state remains.
      if (AppMain.Controller.CheckErrorAndReset(4441) == 0 &&
          AppMain.Controller.CheckEstopAndReset(639) == 0 &&
          AppMain.Controller.CheckSafeguard(640) == 0 &&
          AppMain.Controller.CheckMotorsOn(m_robotNumber, 1173) == 0)
      {
        // Each prompt tells the operator which point is expected before the modal teach dialog
        // opens.
        switch (m_steps[m_stepIndex].Step)
        {
          case ESteps.TeachOrigin:
            m_robotManager.lblPrompt.Text = CCaptions.GetCaption(2803);
            break;
          case ESteps.TeachXPoint:
            m_robotManager.lblPrompt.Text = CCaptions.GetCaption(2804);
            break;
          case ESteps.TeachYPoint:
            m_robotManager.lblPrompt.Text = CCaptions.GetCaption(2805);
            break;
          case ESteps.TeachCamPoint:
            // The camera combo's text is the camera number, so this parse succeeds for any listed
            // camera.
            m_robotManager.DefaultCamera = int.Parse(cmbCamera.Text);
            // The sequence is passed by its name, the text of the selected item.
            m_robotManager.DefaultVisSeq = cmbSeq.Text;
            m_robotManager.ShowVideo(true);
            m_robotManager.lblPrompt.Text = CCaptions.GetCaption(4449);
            break;
          case ESteps.TeachRefPoint:
            // The video view shown for the camera point is switched off for the reference point.
            m_robotManager.ShowVideo(false);
            m_robotManager.lblPrompt.Text = CCaptions.GetCaption(4975);
            break;
        }

        // Only an OK result records a position; any other result leaves the step incomplete and
        // the point slot unchanged.
        if (m_robotManager.ShowDialog() == DialogResult.OK)
        {
          m_steps[m_stepIndex].Complete = true;
          btnNext.Enabled = true;

          // The arm and tool are read after the dialog closes, so the position is recorded in
          // whatever arm and tool the operator left active.
          CRobot robot = m_robotManager.Robot;
          int arm = robot.Arm.CurrentArm;
          int tool = robot.Tool.CurrentTool;
          switch (m_steps[m_stepIndex].Step)
          {
            case ESteps.TeachOrigin:
              // The teach steps write into fixed slots: origin and camera point in m_points[0], X
              // point and reference point in m_points[1], Y point in m_points[2]. The manual and
              // camera paths share slots 0 and 1, which is safe only because each run follows one
              // path.
              AppMain.Controller.GetCurrPos(m_robotNumber, arm, tool, 0, m_points[0]);
              break;
            case ESteps.TeachXPoint:
              AppMain.Controller.GetCurrPos(m_robotNumber, arm, tool, 0, m_points[1]);
              break;
            case ESteps.TeachYPoint:
              AppMain.Controller.GetCurrPos(m_robotNumber, arm, tool, 0, m_points[2]);
              break;
            case ESteps.TeachCamPoint:
              AppMain.Controller.GetCurrPos(m_robotNumber, arm, tool, 0, m_points[0]);
              // The arm and tool are saved so execution can restore the same arm and tool before
              // moving back to the taught camera point.
              m_camPointArm = arm;
              m_camPointTool = tool;
              break;
            case ESteps.TeachRefPoint:
              AppMain.Controller.GetCurrPos(m_robotNumber, arm, tool, 0, m_points[1]);
              break;
          }
          // A successful teach advances the wizard automatically, as if Next had been pressed.
          btnNext_Click(this, null);
        }
      }
    }

    /// <summary>
    /// The tab selection is driven by btnNext_Click and btnPrevious_Click, which set SelectedTab
    /// and then call InitStepData, so nothing is done here.
    /// </summary>
    private void tabWizard_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
    {
    }

    private void cmbLocalNumber_SelectedIndexChanged(object sender, EventArgs e)
    {
      // InitStepData also enables Next on the SelectLocal step, so this only repeats that state.
      btnNext.Enabled = true;
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      // Closing with Cancel triggers FormClosed, which rolls back a local sent on the Finish page.
      AppMain.RobotManager.Close(m_robotManager, true);
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void cmbPoints_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Only the values 1 and 3 exist in the list; any other value would leave the controls as
      // they are.
      int numberOfPoints = ((SListItem)cmbPoints.SelectedItem).Value;
      if (numberOfPoints == 1)
      {
        chkUseU.Enabled = true;
        lblAlignmentAxis.Enabled = false;
        optAlignX.Enabled = false;
        optAlignY.Enabled = false;
      }
      else if (numberOfPoints == 3)
      {
        chkUseU.Enabled = false;
        lblAlignmentAxis.Enabled = true;
        optAlignX.Enabled = true;
        optAlignY.Enabled = true;
      }
    }

    private void frmLocalWizard_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Restore the previous local if the wizard was not finished
      if (!m_steps[m_steps.Count - 1].Complete && m_localChanged)
      {
        RestorePrevLocal();
      }
      // This runs on every close, whether or not a rollback was needed.
      AppMain.CheckDisconnectNetworkCameras();
    }

    /// <summary>
    /// Sends the local's definition from before the wizard back to the controller, or clears the
    /// local when it was undefined.
    /// </summary>
    private void RestorePrevLocal()
    {
      // Used when leaving SelectLocal after a definition was sent, and on close when the wizard
      // was not finished.
      string cmd;
      if (m_prevLocal.Defined)
      {
        string localCmd = "LOCAL " + m_localNumber.ToString();
        // For example, a defined local 4 is resent as "LOCAL 4," followed by the saved XY string.
        cmd = string.Format("{0},{1}", localCmd, m_prevLocal.GetXYString());
      }
      else
      {
        // An undefined previous local is cleared rather than redefined, so the controller returns
        // to the state it was in before the wizard.
        cmd = "LocalClr " + m_localNumber.ToString();
      }
      AppMain.Controller.ExecSPELCmd(cmd, true, true, false, 5000);
    }

    private void cmbCamera_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The guard covers the selection change raised while the camera list is being cleared.
      if (cmbCamera.Items.Count > 0)
      {
        int camera = ((SListItem)cmbCamera.SelectedItem).Value;
        // The sequence list is rebuilt for the chosen camera on every change.
        cmbSeq.Items.Clear();
        // With Sorted set, the list order is alphabetical, so SListItem.Value, not the list
        // position, carries the sequence index.
        cmbSeq.Sorted = true;
        for (int seqIndex = 1; seqIndex <= m_vision.Sequences.Count; seqIndex++)
        {
          CVisionSequence sequence = m_vision[seqIndex];
          // Hidden sequences are left out here, although UpdateCameras counts them when deciding
          // whether a camera is listed.
          if (!sequence.Hidden && sequence.Camera == camera &&
              (optDefCalPlateLocal.Checked || sequence.Objects.Count > 0))
          {
            // The display text is the sequence name, which btnTeach_Click and btnExec_Click read
            // back through cmbSeq.Text.
            cmbSeq.Items.Add(new SListItem(sequence.Name, seqIndex));
          }
        }

        if (cmbSeq.Items.Count > 0)
        {
          // The first sequence alphabetically is selected, which raises
          // cmbSeq_SelectedIndexChanged and enables Next.
          cmbSeq.SelectedIndex = 0;
        }
      }
    }

    private void cmbSeq_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Picking a sequence is enough to leave SelCamAndSeq.
      btnNext.Enabled = true;
    }

    private void btnExec_Click(object sender, EventArgs e)
    {
      // The sequence is passed to VDefLocal by name.
      string sequence = cmbSeq.Text;
      // The Value stored in Load is the enum's integer value, so this cast recovers the plate
      // type.
      ECalPlateTypes calPlateType = (ECalPlateTypes)((SListItem)cmbCalPlate.SelectedItem).Value;
      EDefLocalModes mode;
      if (optDefCalPlateLocal.Checked)
      {
        // The mount joint chosen on the selection page picks between the two calibration plate
        // modes.
        mode = optCamJ5.Checked ? EDefLocalModes.CalPlateJ5Cam : EDefLocalModes.CalPlateJ6Cam;
      }
      else
      {
        mode = EDefLocalModes.FixedCamera;
      }
      // InitStepData labels this combo as the camera tool or the target tool, depending on the
      // method; its value is passed to VDefLocal either way.
      int targetTool = ((SListItem)cmbCamOrTargetTool.SelectedItem).Value;
      CRobot robot = AppMain.Robots.CurrRobot;

      double targetTol;
      // Each field is range-checked before any motion. The first invalid field shows its allowed
      // range and returns, so the robot does not move.
      if (!double.TryParse(txtTargetTol.Text, out targetTol) ||
          targetTol < CEcDefLocal.ECLOCAL_TARGETTOL_MIN || targetTol > CEcDefLocal.ECLOCAL_TARGETTOL_MAX)
      {
        Utils.MsgBox(string.Format(CCaptions.GetCaption(4416), CEcDefLocal.ECLOCAL_TARGETTOL_MIN, CEcDefLocal.ECLOCAL_TARGETTOL_MAX));
        return;
      }

      double maxMoveDist;
      if (!double.TryParse(txtMaxMoveDist.Text, out maxMoveDist) ||
          maxMoveDist < CEcCommon.MAXMOVEDIST_MIN || maxMoveDist > CEcCommon.MAXMOVEDIST_MAX)
      {
        Utils.MsgBox(string.Format(CCaptions.GetCaption(5016), CEcCommon.MAXMOVEDIST_MIN, CEcCommon.MAXMOVEDIST_MAX));
        return;
      }

      double maxPoseDiff;
      if (!double.TryParse(txtMaxPoseDiff.Text, out maxPoseDiff) ||
          maxPoseDiff < CEcCommon.MAXPOSEDIFF_MIN || maxPoseDiff > CEcCommon.MAXPOSEDIFF_MAX)
      {
        Utils.MsgBox(string.Format(CCaptions.GetCaption(5017), CEcCommon.MAXPOSEDIFF_MIN, CEcCommon.MAXPOSEDIFF_MAX));
        return;
      }

      int robotSpeed;
      if (!int.TryParse(txtRobotSpeed.Text, out robotSpeed) ||
          robotSpeed < CEcCommon.ROBOTSPEED_MIN || robotSpeed > CEcCommon.ROBOTSPEED_MAX)
      {
        Utils.MsgBox(string.Format(CCaptions.GetCaption(5686), CEcCommon.ROBOTSPEED_MIN, CEcCommon.ROBOTSPEED_MAX));
        return;
      }

      int robotAccel;
      if (!int.TryParse(txtRobotAccel.Text, out robotAccel) ||
          robotAccel < CEcCommon.ROBOTACCEL_MIN || robotAccel > CEcCommon.ROBOTACCEL_MAX)
      {
        Utils.MsgBox(string.Format(CCaptions.GetCaption(5687), CEcCommon.ROBOTACCEL_MIN, CEcCommon.ROBOTACCEL_MAX));
        return;
      }

      // cmbLJMMode.Text must parse as an integer; an empty selection throws here.
      int ljmMode = int.Parse(cmbLJMMode.Text);

      // The same readiness checks as for teaching, plus an axes locked check, because this step
      // moves the robot on its own.
      if (AppMain.Controller.CheckErrorAndReset(4441) != 0 ||
          AppMain.Controller.CheckEstopAndReset(639) != 0 ||
          AppMain.Controller.CheckSafeguard(640) != 0 ||
          AppMain.Controller.CheckAxesLocked(m_robotNumber, 3922) != 0 ||
          AppMain.Controller.CheckMotorsOn(m_robotNumber, 1173) != 0)
      {
        return;
      }

      // The reference point is passed only for the calibration plate method with the check box
      // set; otherwise VDefLocal gets null.
      CRobotPoint refPoint = (optDefCalPlateLocal.Checked && chkRefPoint.Checked) ? m_points[1] : null;

      // The motion limits are written to shared per-robot settings, so they stay in effect after
      // this form closes.
      CEcCommon.VDefMotionRanges[m_robotNumber].MaxMoveDist = maxMoveDist;
      CEcCommon.VDefMotionRanges[m_robotNumber].MaxPoseDiffAngle = maxPoseDiff;
      CEcCommon.VDefMotionRanges[m_robotNumber].LJMMode = ljmMode;

      // Use the arm and tool that were active when the camera point was taught
      int arm = m_camPointArm;
      // The tool is set only if the arm already matches or the Arm command succeeded, so a failed
      // arm switch leaves the tool unchanged.
      if (robot.Arm.CurrentArm == arm ||
          AppMain.Controller.ExecSPELCmd(string.Format("Arm {0}", arm), true, false, false, 2000) == 0)
      {
        int tool = m_camPointTool;
        if (robot.Tool.CurrentTool != tool)
        {
          AppMain.Controller.ExecSPELCmd(string.Format("Tool {0}", tool), true, false, false, 2000);
        }
      }

      // Answering No returns after any Arm or Tool command above has already been sent.
      if (Utils.AskYesNo(CCaptions.GetCaption(5029)) == DialogResult.No)
      {
        return;
      }

      // The robot first returns to the taught camera point, with a 30 s timeout for the move.
      // VDefLocal runs only if that move succeeds.
      int result = AppMain.Controller.ExecSPELCmd(string.Format("Go {0}", m_points[0].GetXYString(true, robot.Type)), true, false, false, 30000);
      if (result == 0)
      {
        // On success VDefLocal writes the detected frame into m_localDefPoint, which the Finish
        // step sends as the LOCAL definition.
        result = m_vision.VDefLocal(m_robotNumber, true, false, m_localNumber, mode, sequence, calPlateType,
                                    targetTool, targetTol, refPoint, 0, robotSpeed, robotAccel, m_localDefPoint);
      }

      if (result != 0)
      {
        // The message shows the numeric result together with the controller's text for it, whether
        // the move or VDefLocal failed.
        Utils.MsgBox(string.Format(CCaptions.GetCaption(1834), result, AppMain.Controller.GetErrorMsg(result)), MessageBoxIcon.Hand);
      }

      // A failed run leaves the step incomplete and Next disabled, so the operator must execute
      // again before the definition can be sent.
      m_steps[m_stepIndex].Complete = result == 0;
      btnNext.Enabled = result == 0;
      if (result == 0)
      {
        // Advancing goes to Finish, since the reference step, if any, comes before this one; the
        // Finish page sends the definition at once.
        btnNext_Click(this, null);
      }
    }

    private void txtTargetTol_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Control keys return before the filter, so clipboard shortcuts and backspace keep working.
      switch (e.KeyChar)
      {
        // Copy, backspace, paste and cut
        case '\u0003':
        case '\b':
        case '\u0016':
        case '\u0018':
          return;
      }
      // Digits and '.' are allowed, so the text may still hold several dots; TryParse rejects that
      // later.
      if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != ".")
      {
        // Replacing the character with '\0' makes the text box ignore the keystroke.
        e.KeyChar = '\0';
      }
    }

    private void txtMaxMoveDist_KeyPress(object sender, KeyPressEventArgs e)
    {
      switch (e.KeyChar)
      {
        // Copy, backspace, paste and cut
        case '\u0003':
        case '\b':
        case '\u0016':
        case '\u0018':
          return;
      }
      // The same filter as the target tolerance: digits and dots only, and TryParse catches
      // malformed text.
      if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != ".")
      {
        e.KeyChar = '\0';
      }
    }

    private void txtMaxPoseDiff_KeyPress(object sender, KeyPressEventArgs e)
    {
      switch (e.KeyChar)
      {
        // Copy, backspace, paste and cut
        case '\u0003':
        case '\b':
        case '\u0016':
        case '\u0018':
          return;
      }
      // Digits and dots only; btnExec_Click checks the parsed value against MAXPOSEDIFF_MIN and
      // MAXPOSEDIFF_MAX.
      if (!char.IsDigit(e.KeyChar) && e.KeyChar.ToString() != ".")
      {
        e.KeyChar = '\0';
      }
    }

    private void txtRobotSpeed_KeyPress(object sender, KeyPressEventArgs e)
    {
      switch (e.KeyChar)
      {
        // Copy, backspace, paste and cut
        case '\u0003':
        case '\b':
        case '\u0016':
        case '\u0018':
          return;
      }
      // Speed and acceleration are whole numbers, so the decimal point is blocked as well.
      if (!char.IsDigit(e.KeyChar))
      {
        e.KeyChar = '\0';
      }
    }

    private void txtRobotAccel_KeyPress(object sender, KeyPressEventArgs e)
    {
      switch (e.KeyChar)
      {
        // Copy, backspace, paste and cut
        case '\u0003':
        case '\b':
        case '\u0016':
        case '\u0018':
          return;
      }
      // The same whole-number filter as the speed field; the range is checked in btnExec_Click.
      if (!char.IsDigit(e.KeyChar))
      {
        e.KeyChar = '\0';
      }
    }

    /// <summary>
    /// Shows the tool tip of a disabled option, which does not show its own tool tip.
    /// </summary>
    private void panChooseMethod_MouseMove(object sender, MouseEventArgs e)
    {
      // The mouse location is relative to the panel, as GetChildAtPoint expects.
      Control child = panChooseMethod.GetChildAtPoint(e.Location);
      if (child != null)
      {
        // A tool tip shows only when none is open, and it is hidden once the pointer leaves all
        // children. Moving straight from one disabled option to another keeps the first tip.
        if (!child.Enabled && m_currToolTipControl == null)
        {
          string tip = m_toolTips.GetToolTip(child);
          // The tip is placed in the child's own coordinates: a pointer at panel x 200 over an
          // option whose Left is 128 puts it at x 72, just below the option.
          m_toolTips.Show(tip, child, e.X - child.Left, child.Height + Utils.ScaleY(4));
          m_currToolTipControl = child;
        }
      }
      else if (m_currToolTipControl != null)
      {
        m_toolTips.Hide(m_currToolTipControl);
        m_currToolTipControl = null;
      }
    }

    private void optManualDefine_CheckedChanged(object sender, EventArgs e)
    {
      if (optManualDefine.Checked)
      {
        // The manual option is checked in Load, so from then on there is always an option to fall
        // back to.
        m_lastCheckedOption = optManualDefine;
      }
    }

    private void optDefCalPlateLocal_CheckedChanged(object sender, EventArgs e)
    {
      if (optDefCalPlateLocal.Checked)
      {
        // Without any vision sequences the camera method can't proceed, so the selection reverts
        // to the option that was last checked.
        if (!m_vision.HasSequences)
        {
          Utils.MsgBox(string.Format(CCaptions.GetCaption(5811), Utils.ParseNewline(CCaptions.GetCaption(5807))));
          // Unchecking raises this handler again, where Checked is false and nothing happens;
          // rechecking the previous option then raises that option's handler.
          optDefCalPlateLocal.Checked = false;
          // This relies on m_lastCheckedOption being set earlier, which happens when
          // optManualDefine is checked at start-up; if it were still null this line would throw.
          m_lastCheckedOption.Checked = true;
        }
        else
        {
          m_lastCheckedOption = optDefCalPlateLocal;
        }
      }
    }

    /// <summary>
    /// Nothing is checked here for the fixed camera option; btnNext_Click rejects it when
    /// UpdateCameras finds no camera with a sequence that has objects.
    /// </summary>
    private void optDefFixedCamLocal_CheckedChanged(object sender, EventArgs e)
    {
    }

    protected override void Dispose(bool disposing)
    {
      // Disposes the container created in InitializeComponent.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// One entry in the dynamic step list: which step it is, whether it is done, and which tab page
    /// shows it.
    /// </summary>
    private class SStepData
    {
      /// <summary>
      /// Selects the case in InitStepData, btnNext_Click and btnTeach_Click.
      /// </summary>
      public ESteps Step;
      /// <summary>
      /// Complete gates the Next button on teach and execute steps. On the last step it tells
      /// FormClosed the wizard finished, so no rollback runs.
      /// </summary>
      public bool Complete;
      /// <summary>
      /// Index into tabWizard.Tabs; several steps can share a tab, as TeachOrigin, TeachCamPoint
      /// and TeachRefPoint all use tab 1.
      /// </summary>
      public int TabIndex;

      public SStepData(ESteps step, int tabIndex)
      {
        Step = step;
        // Each new step starts incomplete, which is why rebuilding the path clears progress.
        Complete = false;
        TabIndex = tabIndex;
      }
    }

    /// <summary>
    /// The names must stay in sync with the cases in InitStepData, btnNext_Click and
    /// btnTeach_Click. The numeric values are not tab indices.
    /// </summary>
    private enum ESteps
    {
      ChooseMethod = 0,
      SelectLocal = 1,
      TeachOrigin = 2,
      TeachXPoint = 3,
      TeachYPoint = 4,
      SelCamAndSeq = 5,
      TeachCamPoint = 6,
      TeachRefPoint = 7,
      ExecVDefLocal = 8,
      Finish = 9,
    }
  }
}

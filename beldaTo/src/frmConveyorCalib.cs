/*
 * Runs a step-by-step wizard that calibrates a tracking conveyor, or re-teaches one of its limits,
 * its Z height or its orientation, and writes the results into Conveyor. Load builds the ordered
 * page list in m_steps from Mode and the conveyor's type and motion. Teach captures what the
 * current page needs: robot positions through the modal robot-manager dialog, encoder counts and
 * vision results through controller commands. It then marks the page taught and advances through
 * the same handler as Next. Finish turns the captured data into frame, pulse-rate and limit
 * values. The Shown handler keeps a message-pumping loop running until m_close is set, then closes
 * the dialog with m_result. AppMain, Conveyor and Mode must be set before the form loads.
 */
#pragma warning disable 162, 219, 414


using System;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using beldaNor;
using jalmeTix;

namespace beldaTo
{
	internal partial class frmConveyorCalib:System.Windows.Forms.Form
	{
    /// <summary>
    /// Host object used for the controller, the current robot, vision, help, centring and the I/O
    /// monitor. Load reads it at once, so it must be assigned before the form is shown.
    /// </summary>
    public ecCore AppMain;
    /// <summary>
    /// Finish writes every computed value straight into this object, and the direction radio
    /// buttons change its Direction as soon as they are clicked, even if the wizard is later
    /// cancelled.
    /// </summary>
    public CConveyor Conveyor;      // conveyor being calibrated
    /// <summary>
    /// Selects which pages Load puts in m_steps, which extra checks Teach runs, and which branch
    /// Finish takes.
    /// </summary>
    public EConveyorCalibModes Mode;   // calibration mode
    /// <summary>
    /// Jog and teach dialog created in Load and shown modally by TeachPoint for every robot
    /// position the wizard records.
    /// </summary>
    private frmRobotManager m_robotManager;
    /// <summary>
    /// Copied into DialogResult when the Shown loop ends. It stays None unless Cancel sets Cancel
    /// or a successful Finish sets OK.
    /// </summary>
    private System.Windows.Forms.DialogResult m_result = System.Windows.Forms.DialogResult.None;
    /// <summary>
    /// Encoder count read right after the robot is taught on the first part. Subtracting
    /// m_partsAtSensorPulses gives the pulses the part travelled from the sensor or camera to the
    /// robot.
    /// </summary>
    private int m_partsAtRobotPulses = 0;
    /// <summary>
    /// Encoder count when the part was at the sensor, or when the vision sequence ran. It is the
    /// start of the travel measured by m_partsAtRobotPulses.
    /// </summary>
    private int m_partsAtSensorPulses = 0;
    /// <summary>
    /// For a straight conveyor, the count read at the upstream teach. For a circular one it is read
    /// in the Rotary2 step, and minus m_partsAtRobotPulses it gives the pulses from part 1 to part
    /// 4.
    /// </summary>
    private int m_conveyorPulses1 = 0;
    /// <summary>
    /// Count read at the downstream teach in a full calibration. Teach refuses the page if it
    /// equals m_conveyorPulses1, because FinishStraightCalib divides by their difference.
    /// </summary>
    private int m_conveyorPulses2 = 0;
    /// <summary>
    /// Camera X and Y of the two parts found by the calibration vision sequence in the RunVision
    /// step. Only X and Y are filled.
    /// </summary>
    private CRobotPoint m_visionAtPart1;
    private CRobotPoint m_visionAtPart2;
    /// <summary>
    /// World positions of the robot on parts 1 to 4. Parts 3 and 4 exist only for circular
    /// conveyors, where they fix the circle's centre.
    /// </summary>
    private CRobotPoint m_robotAtPart1;
    private CRobotPoint m_robotAtPart2;
    private CRobotPoint m_robotAtPart3;
    private CRobotPoint m_robotAtPart4;
    /// <summary>
    /// Position taught on the SCARA and six-axis orientation pages.
    /// </summary>
    private CRobotPoint m_robotAtPick;
    /// <summary>
    /// Downstream limit point. m_robotDownstream2 is taught for a tilted conveyor, and built from
    /// the downstream point for a level one.
    /// </summary>
    private CRobotPoint m_robotDownstream;
    private CRobotPoint m_robotDownstream2;
    /// <summary>
    /// Upstream limit point, also the first point of the temporary frame in FinishStraightCalib.
    /// </summary>
    private CRobotPoint m_robotUpstream;
    /// <summary>
    /// End points of the diagonal upstream and downstream limit lines, two per line.
    /// </summary>
    private CRobotPoint m_robotDiagUpstream1;
    private CRobotPoint m_robotDiagUpstream2;
    private CRobotPoint m_robotDiagDownstream1;
    private CRobotPoint m_robotDiagDownstream2;
    /// <summary>
    /// Point on a parallel track-abort line, and the two end points of a diagonal one.
    /// </summary>
    private CRobotPoint m_robotTrackAbort;
    private CRobotPoint m_robotDiagTrackAbort1;
    private CRobotPoint m_robotDiagTrackAbort2;
    /// <summary>
    /// Ordered wizard pages built by Load, with Finish always last. m_stepIndex selects the current
    /// page, and the navigation handlers only move within this list.
    /// </summary>
    private List<SStepData> m_steps;
    /// <summary>
    /// Drives panResults visibility. UpdateStepMessage sets it to false on every page.
    /// </summary>
    private bool m_resultsVisible;
    /// <summary>
    /// Index into m_steps of the page on screen. It starts at 0 in Load and changes only in Back
    /// and Next.
    /// </summary>
    private int m_stepIndex;
    private int m_lastStep;
    /// <summary>
    /// Page identifiers. The numbers are never compared or added in this code, and the order pages
    /// appear in is decided only by the list Load builds.
    /// </summary>
    private enum ESteps
    {
      AtSensor = 1,
      SensorWorkpiece = 2,
      RunVision = 3,
      VisionWorkpiece1 = 4,
      VisionWorkpiece2 = 5,
      Rotary1 = 6,
      Rotary2 = 7,
      Upstream = 8,
      Downstream = 9,
      Downstream2 = 10,
      DiagUpstream1 = 11,
      DiagUpstream2 = 12,
      DiagDownstream1 = 13,
      DiagDownstream2 = 14,
      AdjustZ = 15,
      TrackAbortLine = 16,
      DiagTrackAbortLine1 = 17,
      DiagTrackAbortLine2 = 18,
      AskToTeachRobotOrient = 19,
      ScaraOrientation = 21,
      VisionOrientWorkpiece = 20,
      SixAxisOrientation = 22,
      Finish = 23
    }

    /// <summary>
    /// One wizard page and whether it has been taught. Back and Next enable the Next button from
    /// Taught, so a page already taught can be passed again without re-teaching.
    /// </summary>
    private class SStepData
    {
      public ESteps StepNumber = ESteps.AtSensor;
      public bool Taught = false;
      
      public SStepData(ESteps stepNumber)
      {
          StepNumber = stepNumber;
          Taught = false;
      }
    }

    /// <summary>
    /// Help topic for the current page. UpdateStepMessage sets it and both help handlers pass it to
    /// AppMain.ShowHelp.
    /// </summary>
    private EHelpID m_helpID;
    /// <summary>
    /// Read from the machine registry in Load.
    /// </summary>
    private bool m_sideBySideEnabled;
    /// <summary>
    /// Exit flag for the loop in the Shown handler. Cancel, a successful Finish and FormClosing set
    /// it to true.
    /// </summary>
    private bool m_close;
    /// <summary>
    /// Non-null only after ShowVision has run, which happens for vision conveyors in full or
    /// orientation calibration. Every video-related step is guarded by a null check on it.
    /// </summary>
    private CVision m_vision;
    /// <summary>
    /// Live camera view, placed to the right of the instructions picture. It becomes the primary
    /// display while vision is in use.
    /// </summary>
    private jalmeTix.ctlVideoDisplay picVision;
    /// <summary>
    /// Registry-controlled. When true, Teach stores fixed counts instead of reading the encoder: 0
    /// at the sensor or vision step, 10000 at the part, 20000 upstream and 30000 downstream. A
    /// straight run then gets 10000 travel pulses over a 10000-pulse span.
    /// </summary>
    private bool m_simulatePulses = false;
    /// <summary>
    /// When true, GetConveyorPulses returns 0 and success without contacting the controller, and
    /// the equal-count check on the downstream page is skipped.
    /// </summary>
    private bool m_ignorePulseErrors = false;    // true = ignore pulse errors

		private beldaNor.ecRadioButton optRightToLeft;
		private beldaNor.ecRadioButton optLeftToRight;
		private beldaNor.ecLabel lblPartFlow;
		private beldaNor.ecPictureBox picInstructs;
		private beldaNor.ecGroupBox gboxCal;
		private beldaNor.ecLabel lblMsg;
		private beldaNor.ecButton btnNext;
		private beldaNor.ecButton btnTeach;
		private beldaNor.ecButton btnFinish;
		private beldaNor.ecButton btnCancel;
		private beldaNor.ecButton btnBack;
		private System.Windows.Forms.Panel panPartFlow;
		private beldaNor.ecLabel lblInstructs;
		private beldaNor.ecLabel lblVision;
		private beldaNor.ecButton btnIOMon;
		private beldaNor.ecPanel panResults;
		private beldaNor.ecLabel lblEncRes;
		private beldaNor.ecLabel lblEncResLabel;
		private beldaNor.ecLabel lblOrientW;
		private beldaNor.ecLabel lblOrientV;
		private beldaNor.ecLabel lblOrientU;
		private beldaNor.ecLabel lblCnvOrient;
		private beldaNor.ecLabel lblOrgZ;
		private beldaNor.ecLabel lblOrgY;
		private beldaNor.ecLabel lblOrgX;
		private beldaNor.ecLabel lblCnvOrg;
		private System.Windows.Forms.Panel panAskOrient;
		private beldaNor.ecRadioButton optTeachOrientNo;
		private beldaNor.ecLabel lblAskTrackOrient1;
		private beldaNor.ecRadioButton optTeachOrientYes;
		private beldaNor.ecLabel lblAskTrackOrient2;
		private System.Windows.Forms.Panel panVisionPartOrient;
		private beldaNor.ecComboBox cmbSeq;
		private beldaNor.ecLabel lblVisOrientSeq;
		private beldaNor.ecLabel lblVisPartOrient1;
		private beldaNor.ecLabel lblVisPartOrient2;
		private System.Windows.Forms.Panel panSelect;
		private beldaNor.ecRadioButton optVision;
		private beldaNor.ecRadioButton optInstructions;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Builds the designer controls. The texts in them are later replaced by captions in Load.
        /// </summary>
        public frmConveyorCalib()
		{
            //Required for Windows Form Designer support
            //

            try
            {
                // If building the controls throws, the partly built form is disposed and the same
                // exception is rethrown to the caller.
                this.InitializeComponent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // Disposes the designer component container only for an explicit dispose. The finally
            // block makes sure the base form is always disposed too.
            try
            {
                if ((disposing == true))
                {
                    if ((!(this.components == null)))
                    {
                        this.components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // NOTE: The following procedure is required by the Windows Form Designer. It can 
        // be modified using the Windows Form Designer. Do not modify it using the code editor.

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConveyorCalib));
            this.panPartFlow = new System.Windows.Forms.Panel();
            this.lblPartFlow = new beldaNor.ecLabel();
            this.optRightToLeft = new beldaNor.ecRadioButton();
            this.optLeftToRight = new beldaNor.ecRadioButton();
            this.picInstructs = new beldaNor.ecPictureBox();
            this.panAskOrient = new System.Windows.Forms.Panel();
            this.optTeachOrientNo = new beldaNor.ecRadioButton();
            this.lblAskTrackOrient1 = new beldaNor.ecLabel();
            this.optTeachOrientYes = new beldaNor.ecRadioButton();
            this.lblAskTrackOrient2 = new beldaNor.ecLabel();
            this.panVisionPartOrient = new System.Windows.Forms.Panel();
            this.lblVisPartOrient2 = new beldaNor.ecLabel();
            this.cmbSeq = new beldaNor.ecComboBox();
            this.lblVisOrientSeq = new beldaNor.ecLabel();
            this.lblVisPartOrient1 = new beldaNor.ecLabel();
            this.panResults = new beldaNor.ecPanel();
            this.lblEncRes = new beldaNor.ecLabel();
            this.lblEncResLabel = new beldaNor.ecLabel();
            this.lblOrientW = new beldaNor.ecLabel();
            this.lblOrientV = new beldaNor.ecLabel();
            this.lblOrientU = new beldaNor.ecLabel();
            this.lblCnvOrient = new beldaNor.ecLabel();
            this.lblOrgZ = new beldaNor.ecLabel();
            this.lblOrgY = new beldaNor.ecLabel();
            this.lblOrgX = new beldaNor.ecLabel();
            this.lblCnvOrg = new beldaNor.ecLabel();
            this.btnIOMon = new beldaNor.ecButton();
            this.lblVision = new beldaNor.ecLabel();
            this.lblInstructs = new beldaNor.ecLabel();
            this.gboxCal = new beldaNor.ecGroupBox();
            this.btnCancel = new beldaNor.ecButton();
            this.btnBack = new beldaNor.ecButton();
            this.btnNext = new beldaNor.ecButton();
            this.btnTeach = new beldaNor.ecButton();
            this.btnFinish = new beldaNor.ecButton();
            this.lblMsg = new beldaNor.ecLabel();
            this.panSelect = new System.Windows.Forms.Panel();
            this.optVision = new beldaNor.ecRadioButton();
            this.optInstructions = new beldaNor.ecRadioButton();
            this.picVision = new jalmeTix.ctlVideoDisplay();
            this.panPartFlow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInstructs)).BeginInit();
            this.panAskOrient.SuspendLayout();
            this.panVisionPartOrient.SuspendLayout();
            this.panResults.SuspendLayout();
            this.gboxCal.SuspendLayout();
            this.panSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // panPartFlow
            // 
            this.panPartFlow.Controls.Add(this.lblPartFlow);
            this.panPartFlow.Controls.Add(this.optRightToLeft);
            this.panPartFlow.Controls.Add(this.optLeftToRight);
            this.panPartFlow.Location = new System.Drawing.Point(8, 392);
            this.panPartFlow.Name = "panPartFlow";
            this.panPartFlow.Size = new System.Drawing.Size(348, 24);
            this.panPartFlow.TabIndex = 5;
            // 
            // lblPartFlow
            // 
            this.lblPartFlow.AutoSize = true;
            this.lblPartFlow.CaptionID = 2340;
            this.lblPartFlow.Location = new System.Drawing.Point(4, 4);
            this.lblPartFlow.Name = "lblPartFlow";
            this.lblPartFlow.Size = new System.Drawing.Size(99, 13);
            this.lblPartFlow.TabIndex = 2;
            this.lblPartFlow.Text = "Part Flow Direction:";
            // 
            // optRightToLeft
            // 
            this.optRightToLeft.AutoSize = true;
            this.optRightToLeft.CaptionID = 2284;
            this.optRightToLeft.Location = new System.Drawing.Point(220, 2);
            this.optRightToLeft.Name = "optRightToLeft";
            this.optRightToLeft.Size = new System.Drawing.Size(87, 17);
            this.optRightToLeft.TabIndex = 4;
            this.optRightToLeft.TabStop = true;
            this.optRightToLeft.Text = "&Right To Left";
            this.optRightToLeft.UseVisualStyleBackColor = true;
            this.optRightToLeft.CheckedChanged += new System.EventHandler(this.optDirection_CheckedChanged);
            // 
            // optLeftToRight
            // 
            this.optLeftToRight.AutoSize = true;
            this.optLeftToRight.CaptionID = 2283;
            this.optLeftToRight.Location = new System.Drawing.Point(112, 2);
            this.optLeftToRight.Name = "optLeftToRight";
            this.optLeftToRight.Size = new System.Drawing.Size(87, 17);
            this.optLeftToRight.TabIndex = 3;
            this.optLeftToRight.TabStop = true;
            this.optLeftToRight.Text = "&Left To Right";
            this.optLeftToRight.UseVisualStyleBackColor = true;
            this.optLeftToRight.CheckedChanged += new System.EventHandler(this.optDirection_CheckedChanged);
            // 
            // picInstructs
            // 
            this.picInstructs.BackColor = System.Drawing.Color.White;
            this.picInstructs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picInstructs.Image = ((System.Drawing.Image)(resources.GetObject("picInstructs.Image")));
            this.picInstructs.Location = new System.Drawing.Point(8, 28);
            this.picInstructs.Name = "picInstructs";
            this.picInstructs.Size = new System.Drawing.Size(480, 360);
            this.picInstructs.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picInstructs.TabIndex = 1;
            this.picInstructs.TabStop = false;
            this.picInstructs.Paint += new System.Windows.Forms.PaintEventHandler(this.picInstructs_Paint);
            // 
            // panAskOrient
            // 
            this.panAskOrient.BackColor = System.Drawing.Color.White;
            this.panAskOrient.Controls.Add(this.optTeachOrientNo);
            this.panAskOrient.Controls.Add(this.lblAskTrackOrient1);
            this.panAskOrient.Controls.Add(this.optTeachOrientYes);
            this.panAskOrient.Controls.Add(this.lblAskTrackOrient2);
            this.panAskOrient.Location = new System.Drawing.Point(44, 60);
            this.panAskOrient.Name = "panAskOrient";
            this.panAskOrient.Size = new System.Drawing.Size(408, 184);
            this.panAskOrient.TabIndex = 10;
            this.panAskOrient.Visible = false;
            // 
            // optTeachOrientNo
            // 
            this.optTeachOrientNo.AutoSize = true;
            this.optTeachOrientNo.Location = new System.Drawing.Point(216, 140);
            this.optTeachOrientNo.Name = "optTeachOrientNo";
            this.optTeachOrientNo.Size = new System.Drawing.Size(39, 17);
            this.optTeachOrientNo.TabIndex = 3;
            this.optTeachOrientNo.Text = "No";
            this.optTeachOrientNo.UseVisualStyleBackColor = true;
            // 
            // lblAskTrackOrient1
            // 
            this.lblAskTrackOrient1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAskTrackOrient1.Location = new System.Drawing.Point(32, 28);
            this.lblAskTrackOrient1.Name = "lblAskTrackOrient1";
            this.lblAskTrackOrient1.Size = new System.Drawing.Size(348, 68);
            this.lblAskTrackOrient1.TabIndex = 2;
            this.lblAskTrackOrient1.Text = "The system can automatically maintain robot tracking orientation.\r\n\r\nIf disabled" +
                ", then you must control the robot tracking orientation in your program.";
            // 
            // optTeachOrientYes
            // 
            this.optTeachOrientYes.AutoSize = true;
            this.optTeachOrientYes.Checked = true;
            this.optTeachOrientYes.Location = new System.Drawing.Point(148, 140);
            this.optTeachOrientYes.Name = "optTeachOrientYes";
            this.optTeachOrientYes.Size = new System.Drawing.Size(43, 17);
            this.optTeachOrientYes.TabIndex = 1;
            this.optTeachOrientYes.TabStop = true;
            this.optTeachOrientYes.Text = "Yes";
            this.optTeachOrientYes.UseVisualStyleBackColor = true;
            // 
            // lblAskTrackOrient2
            // 
            this.lblAskTrackOrient2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAskTrackOrient2.Location = new System.Drawing.Point(100, 104);
            this.lblAskTrackOrient2.Name = "lblAskTrackOrient2";
            this.lblAskTrackOrient2.Size = new System.Drawing.Size(228, 28);
            this.lblAskTrackOrient2.TabIndex = 0;
            this.lblAskTrackOrient2.Text = "Do you want to enable and teach automatic \r\nrobot tracking orientation?";
            // 
            // panVisionPartOrient
            // 
            this.panVisionPartOrient.BackColor = System.Drawing.Color.White;
            this.panVisionPartOrient.Controls.Add(this.lblVisPartOrient2);
            this.panVisionPartOrient.Controls.Add(this.cmbSeq);
            this.panVisionPartOrient.Controls.Add(this.lblVisOrientSeq);
            this.panVisionPartOrient.Controls.Add(this.lblVisPartOrient1);
            this.panVisionPartOrient.Location = new System.Drawing.Point(20, 88);
            this.panVisionPartOrient.Name = "panVisionPartOrient";
            this.panVisionPartOrient.Size = new System.Drawing.Size(408, 184);
            this.panVisionPartOrient.TabIndex = 11;
            this.panVisionPartOrient.Visible = false;
            // 
            // lblVisPartOrient2
            // 
            this.lblVisPartOrient2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVisPartOrient2.Location = new System.Drawing.Point(32, 92);
            this.lblVisPartOrient2.Name = "lblVisPartOrient2";
            this.lblVisPartOrient2.Size = new System.Drawing.Size(348, 56);
            this.lblVisPartOrient2.TabIndex = 6;
            this.lblVisPartOrient2.Text = "2. Place part on conveyor within camera FOV.\r\n\r\n3. Click Teach to find the part.";
            // 
            // cmbSeq
            // 
            this.cmbSeq.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSeq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSeq.FormattingEnabled = true;
            this.cmbSeq.IgnoreSelectionChange = false;
            this.cmbSeq.Location = new System.Drawing.Point(132, 56);
            this.cmbSeq.Name = "cmbSeq";
            this.cmbSeq.Size = new System.Drawing.Size(196, 21);
            this.cmbSeq.TabIndex = 5;
            // 
            // lblVisOrientSeq
            // 
            this.lblVisOrientSeq.AutoSize = true;
            this.lblVisOrientSeq.Location = new System.Drawing.Point(68, 60);
            this.lblVisOrientSeq.Name = "lblVisOrientSeq";
            this.lblVisOrientSeq.Size = new System.Drawing.Size(59, 13);
            this.lblVisOrientSeq.TabIndex = 4;
            this.lblVisOrientSeq.Text = "Sequence:";
            // 
            // lblVisPartOrient1
            // 
            this.lblVisPartOrient1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVisPartOrient1.Location = new System.Drawing.Point(32, 36);
            this.lblVisPartOrient1.Name = "lblVisPartOrient1";
            this.lblVisPartOrient1.Size = new System.Drawing.Size(348, 20);
            this.lblVisPartOrient1.TabIndex = 3;
            this.lblVisPartOrient1.Text = "1. Select a vision sequence to find the part";
            // 
            // panResults
            // 
            this.panResults.BackColor = System.Drawing.Color.White;
            this.panResults.Controls.Add(this.lblEncRes);
            this.panResults.Controls.Add(this.lblEncResLabel);
            this.panResults.Controls.Add(this.lblOrientW);
            this.panResults.Controls.Add(this.lblOrientV);
            this.panResults.Controls.Add(this.lblOrientU);
            this.panResults.Controls.Add(this.lblCnvOrient);
            this.panResults.Controls.Add(this.lblOrgZ);
            this.panResults.Controls.Add(this.lblOrgY);
            this.panResults.Controls.Add(this.lblOrgX);
            this.panResults.Controls.Add(this.lblCnvOrg);
            this.panResults.Location = new System.Drawing.Point(44, 304);
            this.panResults.Name = "panResults";
            this.panResults.Size = new System.Drawing.Size(408, 80);
            this.panResults.TabIndex = 9;
            this.panResults.Visible = false;
            // 
            // lblEncRes
            // 
            this.lblEncRes.AutoSize = true;
            this.lblEncRes.Location = new System.Drawing.Point(132, 56);
            this.lblEncRes.Name = "lblEncRes";
            this.lblEncRes.Size = new System.Drawing.Size(101, 13);
            this.lblEncRes.TabIndex = 20;
            this.lblEncRes.Text = "000.000 mm / pulse";
            // 
            // lblEncResLabel
            // 
            this.lblEncResLabel.AutoSize = true;
            this.lblEncResLabel.CaptionID = 3820;
            this.lblEncResLabel.Location = new System.Drawing.Point(20, 56);
            this.lblEncResLabel.Name = "lblEncResLabel";
            this.lblEncResLabel.Size = new System.Drawing.Size(103, 13);
            this.lblEncResLabel.TabIndex = 19;
            this.lblEncResLabel.Text = "Encoder Resolution:";
            // 
            // lblOrientW
            // 
            this.lblOrientW.AutoSize = true;
            this.lblOrientW.Location = new System.Drawing.Point(304, 32);
            this.lblOrientW.Name = "lblOrientW";
            this.lblOrientW.Size = new System.Drawing.Size(84, 13);
            this.lblOrientW.TabIndex = 18;
            this.lblOrientW.Text = "W: 000.000 deg";
            // 
            // lblOrientV
            // 
            this.lblOrientV.AutoSize = true;
            this.lblOrientV.Location = new System.Drawing.Point(220, 32);
            this.lblOrientV.Name = "lblOrientV";
            this.lblOrientV.Size = new System.Drawing.Size(80, 13);
            this.lblOrientV.TabIndex = 17;
            this.lblOrientV.Text = "V: 000.000 deg";
            // 
            // lblOrientU
            // 
            this.lblOrientU.AutoSize = true;
            this.lblOrientU.Location = new System.Drawing.Point(132, 32);
            this.lblOrientU.Name = "lblOrientU";
            this.lblOrientU.Size = new System.Drawing.Size(81, 13);
            this.lblOrientU.TabIndex = 16;
            this.lblOrientU.Text = "U: 000.000 deg";
            // 
            // lblCnvOrient
            // 
            this.lblCnvOrient.AutoSize = true;
            this.lblCnvOrient.CaptionID = 3819;
            this.lblCnvOrient.Location = new System.Drawing.Point(20, 32);
            this.lblCnvOrient.Name = "lblCnvOrient";
            this.lblCnvOrient.Size = new System.Drawing.Size(109, 13);
            this.lblCnvOrient.TabIndex = 15;
            this.lblCnvOrient.Text = "Conveyor Orientation:";
            // 
            // lblOrgZ
            // 
            this.lblOrgZ.AutoSize = true;
            this.lblOrgZ.Location = new System.Drawing.Point(304, 8);
            this.lblOrgZ.Name = "lblOrgZ";
            this.lblOrgZ.Size = new System.Drawing.Size(78, 13);
            this.lblOrgZ.TabIndex = 14;
            this.lblOrgZ.Text = "Z: 000.000 mm";
            // 
            // lblOrgY
            // 
            this.lblOrgY.AutoSize = true;
            this.lblOrgY.Location = new System.Drawing.Point(220, 8);
            this.lblOrgY.Name = "lblOrgY";
            this.lblOrgY.Size = new System.Drawing.Size(78, 13);
            this.lblOrgY.TabIndex = 13;
            this.lblOrgY.Text = "Y: 000.000 mm";
            // 
            // lblOrgX
            // 
            this.lblOrgX.AutoSize = true;
            this.lblOrgX.Location = new System.Drawing.Point(132, 8);
            this.lblOrgX.Name = "lblOrgX";
            this.lblOrgX.Size = new System.Drawing.Size(78, 13);
            this.lblOrgX.TabIndex = 12;
            this.lblOrgX.Text = "X: 000.000 mm";
            // 
            // lblCnvOrg
            // 
            this.lblCnvOrg.AutoSize = true;
            this.lblCnvOrg.CaptionID = 3818;
            this.lblCnvOrg.Location = new System.Drawing.Point(20, 8);
            this.lblCnvOrg.Name = "lblCnvOrg";
            this.lblCnvOrg.Size = new System.Drawing.Size(85, 13);
            this.lblCnvOrg.TabIndex = 11;
            this.lblCnvOrg.Text = "Conveyor Origin:";
            // 
            // btnIOMon
            // 
            this.btnIOMon.CaptionID = 81;
            this.btnIOMon.Location = new System.Drawing.Point(408, 392);
            this.btnIOMon.Name = "btnIOMon";
            this.btnIOMon.Size = new System.Drawing.Size(80, 24);
            this.btnIOMon.TabIndex = 8;
            this.btnIOMon.Text = "I/O Monitor";
            this.btnIOMon.UseVisualStyleBackColor = true;
            this.btnIOMon.Click += new System.EventHandler(this.btnIOMon_Click);
            // 
            // lblVision
            // 
            this.lblVision.AutoSize = true;
            this.lblVision.CaptionID = 860;
            this.lblVision.Location = new System.Drawing.Point(500, 12);
            this.lblVision.Name = "lblVision";
            this.lblVision.Size = new System.Drawing.Size(35, 13);
            this.lblVision.TabIndex = 7;
            this.lblVision.Text = "Vision";
            this.lblVision.Visible = false;
            // 
            // lblInstructs
            // 
            this.lblInstructs.AutoSize = true;
            this.lblInstructs.CaptionID = 859;
            this.lblInstructs.Location = new System.Drawing.Point(8, 12);
            this.lblInstructs.Name = "lblInstructs";
            this.lblInstructs.Size = new System.Drawing.Size(61, 13);
            this.lblInstructs.TabIndex = 6;
            this.lblInstructs.Text = "Instructions";
            // 
            // gboxCal
            // 
            this.gboxCal.Controls.Add(this.btnCancel);
            this.gboxCal.Controls.Add(this.btnBack);
            this.gboxCal.Controls.Add(this.btnNext);
            this.gboxCal.Controls.Add(this.btnTeach);
            this.gboxCal.Controls.Add(this.btnFinish);
            this.gboxCal.Controls.Add(this.lblMsg);
            this.gboxCal.Location = new System.Drawing.Point(8, 416);
            this.gboxCal.Name = "gboxCal";
            this.gboxCal.Size = new System.Drawing.Size(480, 96);
            this.gboxCal.TabIndex = 1;
            this.gboxCal.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(20, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBack
            // 
            this.btnBack.CaptionID = 853;
            this.btnBack.Location = new System.Drawing.Point(112, 64);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(80, 24);
            this.btnBack.TabIndex = 4;
            this.btnBack.Text = "<< &Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.CaptionID = 854;
            this.btnNext.Location = new System.Drawing.Point(204, 64);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(80, 24);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "&Next >>";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnTeach
            // 
            this.btnTeach.CaptionID = 855;
            this.btnTeach.Location = new System.Drawing.Point(296, 64);
            this.btnTeach.Name = "btnTeach";
            this.btnTeach.Size = new System.Drawing.Size(80, 24);
            this.btnTeach.TabIndex = 2;
            this.btnTeach.Text = "&Teach";
            this.btnTeach.UseVisualStyleBackColor = true;
            this.btnTeach.Click += new System.EventHandler(this.btnTeach_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.CaptionID = 1207;
            this.btnFinish.Location = new System.Drawing.Point(388, 64);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(80, 24);
            this.btnFinish.TabIndex = 1;
            this.btnFinish.Text = "&Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.White;
            this.lblMsg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMsg.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMsg.Location = new System.Drawing.Point(4, 16);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(468, 40);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "Message";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panSelect
            // 
            this.panSelect.Controls.Add(this.optVision);
            this.panSelect.Controls.Add(this.optInstructions);
            this.panSelect.Location = new System.Drawing.Point(100, 4);
            this.panSelect.Name = "panSelect";
            this.panSelect.Size = new System.Drawing.Size(192, 24);
            this.panSelect.TabIndex = 12;
            this.panSelect.Visible = false;
            // 
            // optVision
            // 
            this.optVision.AutoSize = true;
            this.optVision.CaptionID = 860;
            this.optVision.Location = new System.Drawing.Point(101, 4);
            this.optVision.Name = "optVision";
            this.optVision.Size = new System.Drawing.Size(53, 17);
            this.optVision.TabIndex = 1;
            this.optVision.TabStop = true;
            this.optVision.Text = "Vision";
            this.optVision.UseVisualStyleBackColor = true;
            this.optVision.CheckedChanged += new System.EventHandler(this.optVision_CheckedChanged);
            // 
            // optInstructions
            // 
            this.optInstructions.AutoSize = true;
            this.optInstructions.CaptionID = 859;
            this.optInstructions.Location = new System.Drawing.Point(4, 4);
            this.optInstructions.Name = "optInstructions";
            this.optInstructions.Size = new System.Drawing.Size(79, 17);
            this.optInstructions.TabIndex = 0;
            this.optInstructions.TabStop = true;
            this.optInstructions.Text = "Instructions";
            this.optInstructions.UseVisualStyleBackColor = true;
            this.optInstructions.CheckedChanged += new System.EventHandler(this.optInstructions_CheckedChanged);
            // 
            // picVision
            // 
            this.picVision.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picVision.Camera = 0;
            this.picVision.ControlPanelVisible = false;
            this.picVision.GraphicsEnabled = false;
            this.picVision.Location = new System.Drawing.Point(500, 28);
            this.picVision.Name = "picVision";
            this.picVision.Size = new System.Drawing.Size(480, 360);
            this.picVision.TabIndex = 13;
            this.picVision.ToolTipText = "";
            this.picVision.VideoEnabled = false;
            // 
            // frmConveyorCalib
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(493, 520);
            this.Controls.Add(this.picVision);
            this.Controls.Add(this.panSelect);
            this.Controls.Add(this.panVisionPartOrient);
            this.Controls.Add(this.panAskOrient);
            this.Controls.Add(this.panResults);
            this.Controls.Add(this.btnIOMon);
            this.Controls.Add(this.lblVision);
            this.Controls.Add(this.lblInstructs);
            this.Controls.Add(this.panPartFlow);
            this.Controls.Add(this.gboxCal);
            this.Controls.Add(this.picInstructs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConveyorCalib";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Conveyor Tracking Calibration";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmConveyorCalib_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmConveyorCalib_FormClosing);
            this.Load += new System.EventHandler(this.frmConveyorCalib_Load);
            this.Shown += new System.EventHandler(this.frmConveyorCalib_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmConveyorCalib_HelpRequested);
            this.panPartFlow.ResumeLayout(false);
            this.panPartFlow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInstructs)).EndInit();
            this.panAskOrient.ResumeLayout(false);
            this.panAskOrient.PerformLayout();
            this.panVisionPartOrient.ResumeLayout(false);
            this.panVisionPartOrient.PerformLayout();
            this.panResults.ResumeLayout(false);
            this.panResults.PerformLayout();
            this.gboxCal.ResumeLayout(false);
            this.panSelect.ResumeLayout(false);
            this.panSelect.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Private methods

        // Calculates the rotary angle in degrees from the conveyor origin point to the downstream point.
        private double CalcRotaryDownstream(double p0x, double p0y, double LocalX, double LocalY, CRobotPoint robotDownstreamPoint)
        {
            // Returns the signed angle in degrees, about the centre (LocalX, LocalY), from the
            // origin point (p0x, p0y) to the given point. Atan2 is applied to the cross and dot
            // products of the two radius vectors. For example, origin (10,0), centre (0,0) and
            // point (0,10) give a cross product of 100 and a dot product of 0, so 90 degrees. A
            // CCW conveyor keeps 90, while a CW conveyor turns it into -270.
            double deltaInc;
            CRobotPoint point0 = new CRobotPoint();
            point0.X = p0x;
            point0.Y = p0y;

            CRobotPoint P2 = new CRobotPoint();
            P2.Copy(robotDownstreamPoint);

            deltaInc = System.Math.Atan2(((P2.Y - LocalY) * (point0.X - LocalX) - (point0.Y - LocalY) * (P2.X - LocalX)), ((point0.Y - LocalY) * (P2.Y - LocalY) + (point0.X - LocalX) * (P2.X - LocalX))) * 180 / System.Math.PI;
            EConveyorCircularDirection direction = Conveyor.CircularDirection;
            // CCW conveyors keep angles in [0, 360) and CW conveyors in (-360, 0], so the limit
            // always lies ahead in the direction of travel. Any other direction value is returned
            // in Atan2's range of -180 to 180.
            if (direction == EConveyorCircularDirection.CCW)
            {
                if (deltaInc < 0.0)
                {
                    deltaInc = deltaInc + 360;
                }
            }
            else if (direction == EConveyorCircularDirection.CW)
            {
                if (deltaInc > 0.0)
                {
                    deltaInc = deltaInc - 360;
                }
            }
            return deltaInc;
        }
        // Calculates the rotary angle in degrees from the conveyor origin point to the upstream point.
        private double CalcRotaryUpstream(double p0x, double p0y, double LocalX, double LocalY, CRobotPoint robotUpstreamPoint)
        {
            // Same signed-angle calculation and direction normalisation as CalcRotaryDownstream.
            // Finish also uses it to turn a circular track-abort point into an angle.
            double deltaInc;
            CRobotPoint point0 = new CRobotPoint();
            point0.X = p0x;
            point0.Y = p0y;

            CRobotPoint P2 = new CRobotPoint();
            P2.Copy(robotUpstreamPoint);

            deltaInc = System.Math.Atan2(((P2.Y - LocalY) * (point0.X - LocalX) - (point0.Y - LocalY) * (P2.X - LocalX)), ((point0.Y - LocalY) * (P2.Y - LocalY) + (point0.X - LocalX) * (P2.X - LocalX))) * 180 / System.Math.PI;
            EConveyorCircularDirection direction = Conveyor.CircularDirection;
            if (direction == EConveyorCircularDirection.CCW)
            {
                if (deltaInc < 0.0)
                {
                    deltaInc = deltaInc + 360;
                }
            }
            else if (direction == EConveyorCircularDirection.CW)
            {
                if (deltaInc > 0.0)
                {
                    deltaInc = deltaInc - 360;
                }
            }
            return deltaInc;
        }
        // Checks the downstream teach point.
        private bool CheckDownstream()
        {
            // Validates a newly taught downstream limit against the limits already stored in
            // Conveyor. Points are converted to conveyor-local X with WorldToLocal, and a diagonal
            // limit is reduced to its smaller and larger X. Returns false after showing a
            // captioned message if the limit would overlap the upstream limit or the abort line.
            CRobotPoint loc1 = new CRobotPoint();
            CRobotPoint loc2 = new CRobotPoint();
            double minDownX;
            double maxDownX;
            if (Mode == EConveyorCalibModes.DiagDownstream)
            {
                CRobotPoint robot1 = m_robotDiagDownstream1;
                CRobotPoint robot2 = m_robotDiagDownstream2;
                // The two diagonal points must differ in both world X and world Y, so a pair lying
                // on a line parallel to either axis, or the same point twice, is rejected.
                if (robot1.X != robot2.X && robot1.Y != robot2.Y)
                {
                    WorldToLocal(m_robotDiagDownstream1, loc1);
                    WorldToLocal(m_robotDiagDownstream2, loc2);
                    minDownX = System.Math.Min(loc1.X, loc2.X);
                    maxDownX = System.Math.Max(loc1.X, loc2.X);
                }
                else
                {
                    beldaNor.Utils.MsgBox(CCaptions.GetCaption(3453), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            else
            {
                WorldToLocal(m_robotDownstream, loc1);
                minDownX = loc1.X;
                maxDownX = minDownX;
            }

            // The whole downstream limit must lie beyond the furthest upstream X. For example, an
            // upstream limit at 100 and a downstream point at local X 80 is refused.
            if (minDownX <= this.GetMaxUpStreamX())
            {
                beldaNor.Utils.MsgBox(CCaptions.GetCaption(2370));
                return false;
            }

            // downstream X must be smaller than track abort line X
            if (Conveyor.AbortLineExists || Conveyor.DiagonalAbortLineExists)
            {
                // The farthest downstream point must stay short of the nearest abort-line X,
                // whichever abort-line form exists.
                if (maxDownX >= this.GetMinTrackAbortX()) {
                    beldaNor.Utils.MsgBox(CCaptions.GetCaption(3984), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            return true;
        }
        // Checks track abort line.
        private bool CheckTrackAbort()
        {
            // Validates a newly taught track-abort line. Its nearest local X must be greater than
            // the farthest downstream limit X. Diagonal points that share an X or a Y value are
            // refused before any conversion.
            CRobotPoint loc1 = new CRobotPoint();
            CRobotPoint loc2 = new CRobotPoint();
            double minTrackAbortX;
            if (Mode == EConveyorCalibModes.DiagTrackAbortLine)
            {
                // Diagonal track abort line
                CRobotPoint robot1 = m_robotDiagTrackAbort1;
                CRobotPoint robot2 = m_robotDiagTrackAbort2;
                if (robot1.X != robot2.X && robot1.Y != robot2.Y)
                {
                    // do calculations
                    WorldToLocal(m_robotDiagTrackAbort1, loc1);
                    WorldToLocal(m_robotDiagTrackAbort2, loc2);
                    // Only the smaller X of a diagonal abort line matters, because that end is the
                    // one closest to the downstream limit.
                    minTrackAbortX = System.Math.Min(loc1.X, loc2.X);
                }
                else
                {
                    beldaNor.Utils.MsgBox(CCaptions.GetCaption(3937), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            else
            {
                // parallel track abort line
                WorldToLocal(m_robotTrackAbort, loc1);
                minTrackAbortX = loc1.X;
            }
            // An abort line level with or behind the downstream limit is refused.
            if (minTrackAbortX <= this.GetMaxDownStreamX())
            {
                beldaNor.Utils.MsgBox(CCaptions.GetCaption(3983), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }
        // Checks the upstream teach point.
        private bool CheckUpstream()
        {
            // Validates a newly taught upstream limit. maxDownX here holds the largest upstream
            // local X, which must be less than the smallest downstream X from GetMinDownStreamX.
            CRobotPoint loc1 = new CRobotPoint();
            CRobotPoint loc2 = new CRobotPoint();
            double maxDownX;
            if (Mode == EConveyorCalibModes.DiagUpstream)
            {
                CRobotPoint robot1 = m_robotDiagUpstream1;
                CRobotPoint robot2 = m_robotDiagUpstream2;
                if (robot1.X != robot2.X && robot1.Y != robot2.Y)
                {
                    WorldToLocal(m_robotDiagUpstream1, loc1);
                    WorldToLocal(m_robotDiagUpstream2, loc2);
                    maxDownX = System.Math.Max(loc1.X, loc2.X);
                }
                else
                {
                    beldaNor.Utils.MsgBox(CCaptions.GetCaption(3453), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            else
            {
                WorldToLocal(m_robotUpstream, loc1);
                maxDownX = loc1.X;
            }
            // Equality is refused as well, so the upstream and downstream limits can never touch.
            if (maxDownX >= this.GetMinDownStreamX())
            {
                beldaNor.Utils.MsgBox(CCaptions.GetCaption(2370));
                return false;
            }
            return true;
        }

        // Final processing for a straight conveyor teach.
        private int FinishStraightCalib()
        {
            // Computes the straight conveyor's frame, pulse rate, camera angle and limits from the
            // full-calibration teach points, and writes them into Conveyor. A temporary frame is
            // defined from the upstream and downstream points. Part 1 is moved back along its X by
            // the distance it travelled since the sensor or camera, to give the origin. The frame
            // is then rebuilt at that origin and the limits are expressed in it. Always returns 0.
            CRobotLocal local;
            CConveyor conv;
            double fracPulse;
            double y;     // y offset in field of view
            double theta; // conveyor orientation
            int ret = 0;
            local = new CRobotLocal();
            CRobotPoint P1 = new CRobotPoint();
            CRobotPoint P4 = new CRobotPoint();
            CRobotPoint P3 = new CRobotPoint();

            // Set the conveyors z value to that of the robot at part1
            if (Conveyor.Orientation == EConveyorOrientation.Level)
            {
                // On a level conveyor every defining point gets part 1's Z, so the frame lies in a
                // horizontal plane through the part surface.
                m_robotUpstream.Z = m_robotAtPart1.Z;
                m_robotDownstream.Z = m_robotAtPart1.Z;
                m_robotAtPart2.Z = m_robotAtPart1.Z;

                // Create a new downstream point that is tangent to the a transfer 
                // point to avoid singlurities when tracking.
                m_robotDownstream2.Copy(m_robotDownstream);
                // The second downstream point is set 100 units lower in world Y than the first,
                // which gives Define a third point off the conveyor line without a separate teach.
                m_robotDownstream2.Y = m_robotDownstream2.Y - (double)100;  // add a constant offset in the Y axis
            }

            // Temporary frame. Every coordinate below is in it until the ReverseTranslate calls.
            local.Define(m_robotUpstream, m_robotDownstream, m_robotDownstream2);

            local.ForwardTranslate(m_robotAtPart1, P1);
            local.ForwardTranslate(m_robotDownstream, P3);
            local.ForwardTranslate(m_robotDownstream2, P4);

            // Travel of the part in pulses between the sensor or vision event and the robot teach.
            fracPulse = m_partsAtRobotPulses - m_partsAtSensorPulses;
            double partsDistance = P3.X;
            double conveyorDistance = m_conveyorPulses2 - m_conveyorPulses1;
            // Distance per pulse, taken as the downstream point's X in the temporary frame divided
            // by the pulses counted between the upstream and downstream teaches. For example, X
            // 500 over 30000 - 20000 pulses gives 0.05 per pulse.
            double distPerPulse = partsDistance / conveyorDistance;

            // Distance the part travelled before the robot reached it. In the example above, a
            // 10000-pulse travel gives 500.
            double x = fracPulse * distPerPulse;  // computed distance

            y = 0;
            theta = 0;
            // For vision conveyors in addition to the distance travelled, also calculate
            // the difference in the x and y axis
            if (Conveyor.Type == EConveyorTypes.Vision)
            {
                // These reads and the theta calculation below use m_robotAtPart1 and
                // m_robotAtPart2 after the ForwardTranslate calls have run on P1v and P2v.
                CRobotPoint P1v = m_robotAtPart1;
                CRobotPoint P2v = m_robotAtPart2;
                local.ForwardTranslate(P1v, P1v);
                local.ForwardTranslate(P2v, P2v);

                // Comes into effect because parts are moving when teach is performed between
                // them.
                theta = System.Math.Atan2(m_robotAtPart2.Y - m_robotAtPart1.Y, m_robotAtPart2.X - m_robotAtPart1.X) - System.Math.Atan2(m_visionAtPart2.Y - m_visionAtPart1.Y, m_visionAtPart2.X - m_visionAtPart1.X);

                // Wraps the difference of the two Atan2 angles back into -π..π. For example, 3.5
                // rad becomes 3.5 - 2π ≈ -2.78 rad.
                if (theta > System.Math.PI)
                {
                    theta = theta - (2 * System.Math.PI);
                }
                if (theta < -System.Math.PI)
                {
                    theta = theta + (2 * System.Math.PI);
                }

                // The camera position of part 1 is rotated by theta into the frame's axes and
                // added to the travel, so the origin falls on the camera's reference point and not
                // on the part itself.
                x = (System.Math.Cos(theta) * m_visionAtPart1.X) - (System.Math.Sin(theta) * m_visionAtPart1.Y) + x;
                y = ((System.Math.Sin(theta) * m_visionAtPart1.X)) + ((System.Math.Cos(theta) * m_visionAtPart1.Y));
            }

            // The negative with the x value is because the parts are moving in the negative x direction.
            P1.X = P1.X - x;
            P1.Y = P1.Y - y;
            // Shifts the downstream points by the same offset as the origin, so the new frame has
            // the temporary frame's axes and only its origin moves.
            P3.X = P3.X + P1.X;
            P3.Y = P3.Y + P1.Y;
            P4.X = P4.X + P1.X;
            P4.Y = P4.Y + P1.Y;
            local.ReverseTranslate(P1, P1);
            local.ReverseTranslate(P3, P3);
            local.ReverseTranslate(P4, P4);
            // Final frame, defined back in world coordinates. Its X, Y, Z and U are stored below.
            local.Define(P1, P3, P4);

            conv = Conveyor;
            // The pulse count and the matching distance are stored separately, and their ratio is
            // the encoder resolution.
            conv.PulseRate1 = conveyorDistance;
            conv.PulseRate2 = partsDistance;
            conv.CamX = 1;
            conv.CamY = 1;
            // The camera rotation found above, stored in degrees. It is 0 for sensor conveyors.
            conv.CamA = theta * (180 / System.Math.PI);
            conv.LocalX = local.X;
            conv.LocalY = local.Y;
            conv.LocalZ = local.Z;
            conv.LocalU = local.U;
            if (conv.Orientation == EConveyorOrientation.Level)
            {
                // For a conveyor with level orientation W and V are always zero
                // because of our assumption of the conveyor always being perfectly 
                //flat.
                conv.LocalV = 0;
                conv.LocalW = 0;
            }
            else
            {
                conv.LocalV = local.V;
                conv.LocalW = local.W;
            }

            // translate upstream.xyz into local coordinate system
            local.ForwardTranslate(m_robotUpstream, m_robotUpstream);
            // Upstream limit as an X coordinate in the final frame. m_robotUpstream is overwritten
            // with its local coordinates.
            Conveyor.UpstreamLimit = m_robotUpstream.X;

            // translate downstream.xyz into local coordinate system
            local.ForwardTranslate(m_robotDownstream, m_robotDownstream);
            conv = Conveyor;
            conv.DownstreamLimit = m_robotDownstream.X;

            // translate diagonal upstream into local coordinate system
            if (conv.DiagonalUpstreamExists)
            {
                // Diagonal limit points are converted in place into the final frame, and only
                // their X and Y are kept.
                local.ForwardTranslate(m_robotDiagUpstream1, m_robotDiagUpstream1);
                local.ForwardTranslate(m_robotDiagUpstream2, m_robotDiagUpstream2);
                conv = Conveyor;
                conv.Upstream1X = m_robotDiagUpstream1.X;
                conv.Upstream1Y = m_robotDiagUpstream1.Y;
                conv.Upstream2X = m_robotDiagUpstream2.X;
                conv.Upstream2Y = m_robotDiagUpstream2.Y;
            }

            // translate diagonal downstream into local coordinate system.
            if (conv.DiagonalDownstreamExists)
            {
                local.ForwardTranslate(m_robotDiagDownstream1, m_robotDiagDownstream1);
                local.ForwardTranslate(m_robotDiagDownstream2, m_robotDiagDownstream2);
                conv = Conveyor;
                conv.Downstream1X = m_robotDiagDownstream1.X;
                conv.Downstream1Y = m_robotDiagDownstream1.Y;
                conv.Downstream2X = m_robotDiagDownstream2.X;
                conv.Downstream2Y = m_robotDiagDownstream2.Y;
            }

            return ret;
        }
        // Final processsing for a circular conveyor
        private int FinishCircularCalib()
        {
            // Computes a circular conveyor's centre, pulse rate, origin point, camera angle and
            // angular limits, and writes them into Conveyor. The centre comes from the parts
            // taught at three places on the circle. The origin P0 is found by turning part 1 back
            // around the centre by the angle it travelled before the teach. Limits and the frame
            // rotation are angles measured from that origin. Always returns 0.
            CRobotPoint cen;
            double x;
            double y;
            double theta;
            double MaxXDeltaPulses;
            double angleToLastPart;
            double delTheta;
            cen = new CRobotPoint();
            CRobotPoint P0 = new CRobotPoint();    // conveyor origin point on the circle
            CRobotPoint P1 = new CRobotPoint();
            CRobotPoint P2 = new CRobotPoint();
            CConveyor conv;
            CRobotPoint midPoint13 = new CRobotPoint();
            CRobotPoint midPoint24 = new CRobotPoint();
            CRobotPoint P1Temp = new CRobotPoint();
            CRobotPoint P2Temp = new CRobotPoint();
            CRobotPoint P3Temp = new CRobotPoint();
            CRobotPoint P4Temp = new CRobotPoint();
            CRobotPoint Vision_at_Part1Temp = new CRobotPoint();
            CRobotPoint Vision_at_Part2Temp = new CRobotPoint();

            // Description:
            // Step1) Find the center of circular motion within conveyor xy plane
            //
            // The perpendicular bisectors between the taught parts 1 and 3 and between
            // parts 3 and 4 intersect at the center of circular motion.
            if (Conveyor.Type == EConveyorTypes.Sensor)
            {
                P1Temp.Copy(m_robotAtPart1);
                P3Temp.Copy(m_robotAtPart3);
                P4Temp.Copy(m_robotAtPart4);

                // Slopes of the perpendicular bisectors of chord P1-P3 and chord P3-P4. P1 and P3,
                // and P3 and P4, must differ in Y, since each slope divides by that difference.
                double A1 = (P3Temp.X - P1Temp.X) / (P1Temp.Y - P3Temp.Y);
                double A2 = (P4Temp.X - P3Temp.X) / (P3Temp.Y - P4Temp.Y);

                midPoint13.X = ((P3Temp.X + P1Temp.X) / 2.0);
                midPoint13.Y = ((P3Temp.Y + P1Temp.Y) / 2.0);
                midPoint24.X = ((P4Temp.X + P3Temp.X) / 2.0);
                midPoint24.Y = ((P4Temp.Y + P3Temp.Y) / 2.0);

                double midPoint13BisectLine = midPoint13.Y - midPoint13.X * A1;
                // Intersection of the two bisectors. For example, P1 (10,0), P3 (0,10) and P4
                // (-10,0) give slopes 1 and -1, midpoints (5,5) and (-5,5), and centre (0,0).
                cen.X = (midPoint24.Y - midPoint24.X * A2 - midPoint13BisectLine) / (A1 - A2);
                cen.Y = A1 * cen.X + midPoint13BisectLine;
                cen.Z = P1Temp.Z;

                // Now that we have the center, calculate the angle of rotatation and then determine
                // the X and Y coordinate used to track the part.  We do this by rotating the 
                // part by the rotation angle.
                MaxXDeltaPulses = m_conveyorPulses1 - m_partsAtRobotPulses;
                double part1X = P1Temp.X - cen.X;
                double part1Y = P1Temp.Y - cen.Y;
                double part4X = P4Temp.X - cen.X;
                double part4Y = P4Temp.Y - cen.Y;
                // Signed angle in degrees from part 1 to part 4 about the centre, taken with Atan2
                // of the cross and dot products.
                angleToLastPart = System.Math.Atan2(part1X * part4Y - part4X * part1Y, part1X * part4X + part1Y * part4Y) * 180 / System.Math.PI;

                // Angle travelled by part 1 between the sensor and the teach, in radians. For
                // example, 10000 pulses with 90 degrees per 20000 pulses gives 45 degrees.
                delTheta = (m_partsAtRobotPulses - m_partsAtSensorPulses) * (angleToLastPart / MaxXDeltaPulses) * System.Math.PI / 180;

                // These lines work out P0 = centre + R(-delTheta)·(P1 - centre). Part 1 is rotated
                // about the centre by minus the travelled angle, which puts it back where it was
                // at the sensor.
                x = System.Math.Sin(delTheta) * P1Temp.Y;
                y = System.Math.Cos(delTheta) * P1Temp.X + x + cen.X;
                x = y - System.Math.Cos(delTheta) * cen.X;
                P0.X = x - ((System.Math.Sin(delTheta) * cen.Y));

                x = System.Math.Cos(delTheta) * P1Temp.Y;
                y = x - System.Math.Sin(delTheta) * P1Temp.X + cen.Y;
                x = System.Math.Sin(delTheta) * cen.X + y;

                P0.Y = x - ((System.Math.Cos(delTheta) * cen.Y));
                P0.Z = P1Temp.Z;

                // Calculate the angle between the part and the point the origin of the
                // conveyor.
                theta = (System.Math.Atan2(P0.Y - cen.Y, P0.X - cen.X) * 180 / System.Math.PI);

                // A sensor conveyor has no camera, so the camera angle is zero.
                Conveyor.CamA = 0;
            }
            else
            {
                // There are four points used for calibration in Vision Based Circular Conveyor
                P1Temp.Copy(m_robotAtPart1);
                P2Temp.Copy(m_robotAtPart2);
                P3Temp.Copy(m_robotAtPart3);
                P4Temp.Copy(m_robotAtPart4);
                Vision_at_Part1Temp.Copy(m_visionAtPart1);
                Vision_at_Part2Temp.Copy(m_visionAtPart2);

                // Same three-point centre construction as the sensor branch, using the vision
                // parts' robot positions.
                double A1 = (P3Temp.X - P1Temp.X) / (P1Temp.Y - P3Temp.Y);
                double A2 = (P4Temp.X - P3Temp.X) / (P3Temp.Y - P4Temp.Y);

                midPoint13.X = ((P3Temp.X + P1Temp.X) / 2.0);
                midPoint13.Y = ((P3Temp.Y + P1Temp.Y) / 2.0);

                midPoint24.X = ((P4Temp.X + P3Temp.X) / 2.0);
                midPoint24.Y = ((P4Temp.Y + P3Temp.Y) / 2.0);

                double midPoint13BisectLine = midPoint13.Y - midPoint13.X * A1;
                cen.X = (midPoint24.Y - midPoint24.X * A2 - midPoint13BisectLine) / (A1 - A2);
                cen.Y = A1 * cen.X + midPoint13BisectLine;
                cen.Z = P1Temp.Z;

                // Now that we have the center, calculate the angle of rotatation and then determine
                // the X and Y coordinate used to track the part.  We do this by rotating the 
                // part by the rotation angle.
                MaxXDeltaPulses = m_conveyorPulses1 - m_partsAtRobotPulses;
                double part1X = P1Temp.X - cen.X;
                double part1Y = P1Temp.Y - cen.Y;
                double part4X = P4Temp.X - cen.X;
                double part4Y = P4Temp.Y - cen.Y;
                angleToLastPart = System.Math.Atan2(part1X * part4Y - part4X * part1Y, part1X * part4X + part1Y * part4Y) * 180 / System.Math.PI;

                delTheta = (m_partsAtRobotPulses - m_partsAtSensorPulses) * (angleToLastPart / MaxXDeltaPulses) * System.Math.PI / 180;

                // Both vision parts are turned back by the same travelled angle, giving where they
                // were when the camera saw them.
                x = System.Math.Sin(delTheta) * P1Temp.Y;
                y = System.Math.Cos(delTheta) * P1Temp.X + x + cen.X;
                x = y - System.Math.Cos(delTheta) * cen.X;
                P1.X = x - ((System.Math.Sin(delTheta) * cen.Y));

                x = System.Math.Cos(delTheta) * P1Temp.Y;
                y = x - System.Math.Sin(delTheta) * P1Temp.X + cen.Y;
                x = System.Math.Sin(delTheta) * cen.X + y;

                P1.Y = x - ((System.Math.Cos(delTheta) * cen.Y));
                P1.Z = P1Temp.Z;

                x = System.Math.Sin(delTheta) * P2Temp.Y;
                y = System.Math.Cos(delTheta) * P2Temp.X + x + cen.X;
                x = y - System.Math.Cos(delTheta) * cen.X;
                P2.X = x - ((System.Math.Sin(delTheta) * cen.Y));
                x = System.Math.Cos(delTheta) * P2Temp.Y;
                y = x - System.Math.Sin(delTheta) * P2Temp.X + cen.Y;
                x = System.Math.Sin(delTheta) * cen.X + y;
                P2.Y = x - ((System.Math.Cos(delTheta) * cen.Y));
                P2.Z = P2Temp.Z;

                double vision1y = Vision_at_Part2Temp.Y - Vision_at_Part1Temp.Y;
                double P1_to_P2y = P2.Y - P1.Y;
                double vision1x = Vision_at_Part2Temp.X - Vision_at_Part1Temp.X;
                double P1_to_P2x = P2.X - P1.X;
                // Signed angle in degrees from the camera's part1-to-part2 direction to the
                // robot's. The -1 reverses the Atan2 result, which measures from robot to camera.
                double theta1 = System.Math.Atan2(P1_to_P2x * vision1y - vision1x * P1_to_P2y, P1_to_P2x * vision1x + P1_to_P2y * vision1y) * -1 * 180 / System.Math.PI;

                // The conveyor origin lies midway between the two parts, corrected by
                // the rotated vision offsets.
                double theta1Rad = theta1 / 180 * System.Math.PI;
                double visionSumX = Vision_at_Part2Temp.X + Vision_at_Part1Temp.X;
                double visionSumY = Vision_at_Part2Temp.Y + Vision_at_Part1Temp.Y;
                double sumX = P2.X + P1.X - System.Math.Cos(theta1Rad) * visionSumX;
                P0.X = (System.Math.Sin(theta1Rad) * visionSumY + sumX) * 0.5;
                double sumY = P2.Y + P1.Y - System.Math.Sin(theta1Rad) * visionSumX;
                P0.Y = (sumY - System.Math.Cos(theta1Rad) * visionSumY) * 0.5;
                P0.Z = 0.5 * (P2.Z + P1.Z);

                // Calculate the angle between the part and the point the origin of the
                // conveyor.
                theta = (System.Math.Atan2(P0.Y - cen.Y, P0.X - cen.X) * 180 / System.Math.PI);

                // The camera rotation is stored relative to the frame's U angle.
                Conveyor.CamA = theta1 - theta;
            }

            // Limits are stored as signed angles from P0 around the centre, normalised by the
            // conveyor's circular direction.
            Conveyor.UpstreamLimit = CalcRotaryUpstream(P0.X, P0.Y, cen.X, cen.Y, m_robotUpstream);
            conv = Conveyor;
            conv.DownstreamLimit = CalcRotaryDownstream(P0.X, P0.Y, cen.X, cen.Y, m_robotDownstream);
            // For a circular conveyor, the pulse rate pairs the pulse count with the degrees
            // turned over it.
            conv.PulseRate1 = MaxXDeltaPulses;
            conv.PulseRate2 = angleToLastPart;
            conv.LocalX = cen.X;
            conv.LocalY = cen.Y;
            conv.LocalZ = cen.Z;
            conv.LocalU = theta;
            conv.LocalV = 0;                                 // Sweeping the same plane no reason for V to be nonzero.
            conv.LocalW = 0;
            // Now calculate length then find the x an y point at point P0

            conv = Conveyor;
            // Length with respect to the World.
            conv.CamL = System.Math.Sqrt(System.Math.Pow(P0.Y - cen.Y, 2) + System.Math.Pow(P0.X - cen.X, 2));
            conv.P0X = P0.X;
            conv.P0Y = P0.Y;
            conv.CamX = 1;
            conv.CamY = 1;
            return 0;
        }

        // Reads the conveyor pulse register
        private bool GetConveyorPulses(int conveyorNumber, [MarshalAs(UnmanagedType.U1)]bool latched, ref int pulses, [MarshalAs(UnmanagedType.U1)]bool noMsg)
        {
            // Reads one conveyor encoder count with a PRINT command run on the current robot.
            // latched selects the CNV_LPULSE query instead of CNV_PULSE. On success the reply is
            // parsed as an integer into pulses. On a controller error, pulses is set to 0, a
            // message is shown unless noMsg is set, and false is returned. When pulse errors are
            // ignored, it returns 0 and true at once.
            int ret;
            CController cont;
            string cmd;
            int robnum;
            string sret = null;
            if (m_ignorePulseErrors)
            {
                pulses = 0;
                return true;
            }
            if (latched)
            {
                object argvals3 = conveyorNumber;
                cmd = string.Format("PRINT CNV_LPULSE({0})", argvals3);
            }
            else
            {
                object argvals5 = conveyorNumber;
                cmd = string.Format("PRINT CNV_PULSE({0})", argvals5);
            }
            cont = AppMain.Controller;
            robnum = cont.AppMain.Robots.CurrRobotNum;
            ret = cont.ExecSPELCmd(robnum, cmd, ref sret, false, true, false, 4000, false, 0);
            if (ret == 0)
            {
                // A reply that is not a plain integer makes int.Parse throw, and that exception is
                // not caught here.
                pulses = int.Parse(sret);
            }
            else
            {
                pulses = 0;
                if (!noMsg)
                {
                    beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(ret), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                }
                return false;
            }
            return true;
        }
        // Gets the maximum downstream x coordinate
        private double GetMaxDownStreamX()
        {
            // Farthest downstream X from the values stored in Conveyor. The diagonal form takes
            // the larger of its two end X values.
            double maxDownStreamX;
            CConveyor conv = this.Conveyor;
            if (conv.DiagonalDownstreamExists)
            {
                maxDownStreamX = System.Math.Max(conv.Downstream1X, conv.Downstream2X);
            }
            else
            {
                maxDownStreamX = conv.DownstreamLimit;
            }
            return maxDownStreamX;
        }
        // Gets the maximum upstream x coordinate.
        private double GetMaxUpStreamX()
        {
            // Farthest upstream X from the values stored in Conveyor. The diagonal form takes the
            // larger of its two end X values.
            double maxUpStreamX;
            CConveyor conv = this.Conveyor;
            if (conv.DiagonalUpstreamExists)
            {
                maxUpStreamX = System.Math.Max(conv.Upstream1X, conv.Upstream2X);
            }
            else
            {
                maxUpStreamX = conv.UpstreamLimit;
            }
            return maxUpStreamX;
        }
        // Gets the minimum downstream x coordinate.
        private double GetMinDownStreamX()
        {
            // Nearest downstream X from the values stored in Conveyor. The diagonal form takes the
            // smaller of its two end X values.
            double minDownStreamX;
            CConveyor conv = this.Conveyor;
            if (conv.DiagonalDownstreamExists)
            {
                minDownStreamX = System.Math.Min(conv.Downstream1X, conv.Downstream2X);
            }
            else
            {
                minDownStreamX = conv.DownstreamLimit;
            }
            return minDownStreamX;
        }
        // Gets the minimum track abort line x coordinate.
        private double GetMinTrackAbortX()
        {
            // Nearest abort-line X. The diagonal form takes the smaller of its two end X values,
            // otherwise the parallel line's stored X is used.
            double minAbortX;
            if (Conveyor.DiagonalAbortLineExists)
            {
                minAbortX = Conveyor.TrackAbortLineX1;
                if (Conveyor.TrackAbortLineX2 < minAbortX)
                {
                    minAbortX = Conveyor.TrackAbortLineX2;
                }
            }
            else
            {
                minAbortX = Conveyor.ParallelTrackAbortLine;
            }
            return minAbortX;
        }
        // Converts an xyz robot point form local to world coordinates
        private int LocalToWorld(CRobotPoint src, CRobotPoint dest)
        {
            // This is the inverse of WorldToLocal and follows the same rules. In-place use is
            // allowed, and on failure dest is left unchanged, a message is shown and the
            // controller's error code is returned.
            object[] argvals = null;
            string[] xyz;
            char[] seps;
            int ret;
            CController cont;
            int robnum;
            string cmd;
            int convNum;
            string sret = null;
            convNum = this.Conveyor.ConveyorNumber;
            object argvals8 =  src.X;
            object argvals10 =  src.Y;
            object argvals12 =  src.Z;
            object argvals14 = (int)convNum;
            argvals = new Object[] { argvals8, argvals10, argvals12, argvals14 };
            // The numbers are formatted with the invariant culture, so a comma decimal separator
            // in the PC's locale cannot break the command or the comma-separated reply.
            cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, "PRINT CX(XY({0},{1},{2},0)/cnv({3})@0),\",\",CY(XY({0},{1},{2},0)/cnv({3})@0),\",\",CZ(XY({0},{1},{2},0)/cnv({3})@0)", argvals);
            cont = AppMain.Controller;
            robnum = cont.AppMain.Robots.CurrRobotNum;
            ret = cont.ExecSPELCmd(robnum, cmd, ref sret, false, true, false, 4000, false, 0);
            if (ret == 0)
            {
                seps = new char[] { ',' };
                // The reply must hold exactly the three values in X, Y, Z order. Each is parsed as
                // a float, so the stored coordinates carry single-precision values.
                xyz = sret.Split(seps);
                dest.X = float.Parse(xyz[0], System.Globalization.CultureInfo.InvariantCulture);
                dest.Y = float.Parse(xyz[1], System.Globalization.CultureInfo.InvariantCulture);
                dest.Z = float.Parse(xyz[2], System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(ret), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
            return ret;
        }
        // Converts an xyz robot point from world to local coordinates
        private int WorldToLocal(CRobotPoint src, CRobotPoint dest)
        {
            // Converts a world point into conveyor ConveyorNumber's frame with a controller
            // command that returns X, Y and Z separated by commas. src and dest may be the same
            // object, because every input is captured before dest is written. On failure a message
            // is shown, dest is left unchanged and the controller's error code is returned.
            object[] argvals = null;
            string[] xyz;
            char[] seps;
            int ret;
            CController cont;
            int robnum;
            string cmd;
            int convNum;
            string sret = null;
            convNum = this.Conveyor.ConveyorNumber;
            object argvals8 =  src.X;
            object argvals10 =  src.Y;
            object argvals12 =  src.Z;
            object argvals14 = (int)convNum;
            argvals = new Object[] { argvals8, argvals10, argvals12, argvals14 };
            // Uses the same command shape as LocalToWorld. The reply is parsed the same way, also
            // through float.Parse.
            cmd = string.Format(System.Globalization.CultureInfo.InvariantCulture, "PRINT CX(XY({0},{1},{2},0)@cnv({3})),\",\",CY(XY({0},{1},{2},0)@cnv({3})),\",\",CZ(XY({0},{1},{2},0)@cnv({3}))", argvals);
            cont = AppMain.Controller;
            robnum = cont.AppMain.Robots.CurrRobotNum;
            ret = cont.ExecSPELCmd(robnum, cmd, ref sret, false, true, false, 4000, false, 0);
            if (ret == 0)
            {
                seps = new char[] { ',' };
                xyz = sret.Split(seps);
                dest.X = float.Parse(xyz[0], System.Globalization.CultureInfo.InvariantCulture);
                dest.Y = float.Parse(xyz[1], System.Globalization.CultureInfo.InvariantCulture);
                dest.Z = float.Parse(xyz[2], System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(ret), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
            return ret;
        }
        // Moves the robot into the teach position and then teachs the current location.
        private bool TeachPoint(CRobotPoint point)
        {
            // Records one robot position for the current page. The robot manager's default camera
            // and sequence are taken from the conveyor's calibration sequence, then the manager is
            // shown modally. On OK, the current position is read into point. The video display is
            // restored after the dialog closes whether or not it returned OK. Returns false if the
            // dialog was not accepted or the position read failed.
            beldaNor.Utils.SetCursor(Cursors.WaitCursor);
            CVisionSequence seq;
            int toolnum;
            int localnum;
            int armnum;
            int ret;
            CVision vision = m_vision;
            if (vision != null)
            {
                seq = vision[this.Conveyor.VisionCalSequence];
                if (seq != null)
                {
                    m_robotManager.DefaultCamera = seq.Camera;
                    m_robotManager.DefaultVisSeq = seq.Name;
                }
            }
            // The wizard blocks here while the operator jogs the robot. The manager's prompt was
            // set by the Teach handler before this call.
            bool isOK = m_robotManager.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            vision = m_vision;
            if (vision != null)
            {
                // picVision is made the primary display again and set live, with the calibration
                // sequence and its camera selected again.
                vision.VideoDisplays.Primary = this.picVision;
                m_vision.CurrentSequence = m_vision[this.Conveyor.VisionCalSequence];
                if (m_vision.CurrentSequence != null)
                {
                    m_vision.CurrentCamera = m_vision.CurrentSequence.Camera;
                }
                picVision.ShowLive = true;
            }
            if (!isOK)
            {
                return false;
            }
            localnum = AppMain.Robots.CurrRobot.Local.CurrentLocal;
            armnum = AppMain.Robots.CurrRobot.Arm.CurrentArm;
            toolnum = AppMain.Robots.CurrRobot.Tool.CurrentTool;
            // The robot number comes from Conveyor, while the arm, tool and local numbers come
            // from the application's current robot.
            ret = AppMain.Controller.GetCurrPos(Conveyor.RobotNumber, armnum, toolnum, localnum, point);
            if (ret != 0)
            {
                beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(ret), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }
        // Updates the instructions message
        private void UpdateStepMessage()
        {
            // Refreshes every page-dependent part of the form for the current step: the message,
            // the instruction picture, the help topic, the Teach caption, and the visibility of
            // the part-flow and overlay panels. Pictures are looked up as AppDriveAndPath +
            // conveyor\<language>\<prefix><page>. For example, a left-to-right sensor conveyor on
            // the Upstream page in English looks for
            // conveyor\english\cnvLtoRTeachSensorUpstream.wmf first.
            string picName = null;
            string orientStr;
            int captionID;
            string languageStr;
            bool picExists;
            string fileName;
            string msg;
            bool partFlowVis;
            bool askTeachVis;
            bool visionOrientVis;
            visionOrientVis = false;
            askTeachVis = false;
            ESteps step = m_steps[m_stepIndex].StepNumber;
            CConveyor conv = Conveyor;
            EConveyorMotionTypes motion = conv.MotionType;
            // The picture prefix follows the part-flow direction for straight conveyors and the
            // rotation sense for circular ones. A circular direction that is not CW uses the CCW
            // pictures.
            if (motion == EConveyorMotionTypes.Straight)
            {
                if (conv.Direction == EConveyorDirection.LeftToRight)
                {
                    orientStr = "cnvLtoR";
                }
                else
                {
                    orientStr = "cnvRtoL";
                }
            }
            else if (conv.CircularDirection == EConveyorCircularDirection.CW)
            {
                orientStr = "cnvCW";
            }
            else
            {
                orientStr = "cnvCCW";
            }
            string picExt = ".wmf";
            // The same caption ID the designer gives btnTeach. Pages that need a different Teach
            // label switch it to 3460.
            captionID = 855;
            // The direction radio buttons are offered only for straight conveyors, and are hidden
            // again on the Finish page.
            partFlowVis = motion == EConveyorMotionTypes.Straight;
            m_resultsVisible = false;
            switch (step)
            {
                case ESteps.AtSensor:
                    lblMsg.Text = CCaptions.GetCaption(2263);
                    picName = orientStr + "TeachSensor";
                    m_helpID = EHelpID.ConveyorSensorTeach;
                    break;
                case ESteps.SensorWorkpiece:
                    lblMsg.Text = string.Format(CCaptions.GetCaption(2264), 1);
                    picName = orientStr + "TeachSensorPart";
                    m_helpID = EHelpID.ConveyorSensorTeachPart;
                    captionID = 3460;
                    break;
                case ESteps.RunVision:
                    lblMsg.Text = CCaptions.GetCaption(2259);
                    picName = orientStr + "TeachVision";
                    m_helpID = EHelpID.ConveyorVisionTeach;
                    break;
                case ESteps.VisionWorkpiece1:
                    lblMsg.Text = string.Format(CCaptions.GetCaption(2261), 1);
                    picName = orientStr + "TeachVisionPart1";
                    m_helpID = EHelpID.ConveyorVisionPart1;
                    captionID = 3460;
                    break;
                case ESteps.VisionWorkpiece2:
                    lblMsg.Text = string.Format(CCaptions.GetCaption(2261), 2);
                    picName = orientStr + "TeachVisionPart2";
                    m_helpID = EHelpID.ConveyorVisionPart2;
                    captionID = 3460;
                    break;
                case ESteps.Rotary1:
                    lblMsg.Text = string.Format(CCaptions.GetCaption(2264), 1);
                    // Circular pages reuse sensor-part pictures numbered 2 and 3, or vision-part
                    // pictures numbered 3 and 4, depending on the conveyor type.
                    if (Conveyor.Type == EConveyorTypes.Sensor)
                    {
                        picName = orientStr + "TeachSensorPart2";
                    }
                    else
                    {
                        picName = orientStr + "TeachVisionPart3";
                    }
                    m_helpID = EHelpID.ConveyorSensorTeachPart;
                    captionID = 3460;
                    break;
                case ESteps.Rotary2:
                    lblMsg.Text = string.Format(CCaptions.GetCaption(2264), 1);
                    if (Conveyor.Type == EConveyorTypes.Sensor)
                    {
                        picName = orientStr + "TeachSensorPart3";
                    }
                    else
                    {
                        picName = orientStr + "TeachVisionPart4";
                    }
                    m_helpID = EHelpID.ConveyorSensorTeachPart;
                    captionID = 3460;
                    break;
                case ESteps.Upstream:
                    lblMsg.Text = CCaptions.GetCaption(2257);
                    switch (Conveyor.Type)
                    {
                        case EConveyorTypes.Sensor:
                            picName = orientStr + "TeachSensorUpstream";
                            m_helpID = EHelpID.ConveyorSensorTeachUpstream;
                            break;
                        case EConveyorTypes.Vision:
                            picName = orientStr + "TeachVisionUpstream";
                            m_helpID = EHelpID.ConveyorVisionDownstream;
                            break;
                    }
                    captionID = 3460;
                    break;
                case ESteps.Downstream:
                    lblMsg.Text = CCaptions.GetCaption(2258);
                    switch (Conveyor.Type)
                    {
                        case EConveyorTypes.Sensor:
                            picName = orientStr + "TeachSensorDownstream";
                            m_helpID = EHelpID.ConveyorSensorTeachDownstream;
                            break;
                        case EConveyorTypes.Vision:
                            picName = orientStr + "TeachVisionDownstream";
                            m_helpID = EHelpID.ConveyorVisionDownstream;
                            break;
                    }
                    captionID = 3460;
                    break;
                case ESteps.Downstream2:
                    lblMsg.Text = CCaptions.GetCaption(2759);
                    switch (Conveyor.Type)
                    {
                        case EConveyorTypes.Sensor:
                            picName = orientStr + "TeachSensorDownstream2";
                            m_helpID = EHelpID.ConveyorSensorTeachDownstream2;
                            break;
                        case EConveyorTypes.Vision:
                            lblMsg.Text = CCaptions.GetCaption(2759);
                            picName = orientStr + "TeachVisionDownstream2";
                            m_helpID = EHelpID.ConveyorVisionDownstream;
                            break;
                    }
                    captionID = 3460;
                    break;
                case ESteps.DiagUpstream1:
                    lblMsg.Text = string.Format(CCaptions.GetCaption(3456), 1);
                    picName = orientStr + "TeachDiagUpstream1";
                    m_helpID = EHelpID.ConveyorTeachDiagUpstream;
                    captionID = 3460;
                    break;
                case ESteps.DiagUpstream2:
                    lblMsg.Text = string.Format(CCaptions.GetCaption(3456), 2);
                    picName = orientStr + "TeachDiagUpstream2";
                    m_helpID = EHelpID.ConveyorTeachDiagUpstream;
                    captionID = 3460;
                    break;
                case ESteps.DiagDownstream1:
                    lblMsg.Text = string.Format(CCaptions.GetCaption(3457), 1);
                    picName = orientStr + "TeachDiagDownstream1";
                    m_helpID = EHelpID.ConveyorTeachDiagUpstream;
                    captionID = 3460;
                    break;
                case ESteps.DiagDownstream2:
                    lblMsg.Text = string.Format(CCaptions.GetCaption(3457), 2);
                    picName = orientStr + "TeachDiagDownstream2";
                    m_helpID = EHelpID.ConveyorTeachDiagUpstream;
                    captionID = 3460;
                    break;
                case ESteps.AdjustZ:
                    lblMsg.Text = CCaptions.GetCaption(3458);
                    picName = orientStr + "TeachZ";
                    m_helpID = EHelpID.ConveyorTeachZ;
                    captionID = 3460;
                    break;

                case ESteps.TrackAbortLine:
                    {
                        lblMsg.Text = CCaptions.GetCaption(3822);
                        picName = orientStr + "TeachTrackAbortLine";
                        m_helpID = EHelpID.ConveyorTrackAbortLine;
                        captionID = 3460;
                        break;
                    }
                case ESteps.DiagTrackAbortLine1:
                    {
                        lblMsg.Text = string.Format(CCaptions.GetCaption(3823), 1);
                        picName = orientStr + "TeachDiagTrackAbortLine1";
                        m_helpID = EHelpID.ConveyorTrackAbortLine;
                        captionID = 3460;
                        break;
                    }
                case ESteps.DiagTrackAbortLine2:
                    {
                        lblMsg.Text = string.Format(CCaptions.GetCaption(3823), 2);
                        picName = orientStr + "TeachDiagTrackAbortLine2";
                        m_helpID = EHelpID.ConveyorTrackAbortLine;
                        captionID = 3460;
                        break;
                    }
                case ESteps.AskToTeachRobotOrient:
                    {
                        picName = "";
                        // Centres the question panel over the instructions picture. With the
                        // designer sizes, (480 / 2 - 408 / 2) = 36 gives left 8 + 36 = 44, and
                        // (360 / 2 - 184 / 2) = 88 gives top 28 + 88 = 116.
                        int w = picInstructs.Width;
                        int panWidth = this.panAskOrient.Width;
                        int panLeft = w / 2 - panWidth / 2;
                        this.panAskOrient.Left = picInstructs.Left + panLeft;
                        int h = picInstructs.Height;
                        int panHeight = this.panAskOrient.Height;
                        int panTop = h / 2 - panHeight / 2;
                        this.panAskOrient.Top = picInstructs.Top + panTop;
                        askTeachVis = true;
                        break;
                    }

                case ESteps.VisionOrientWorkpiece:
                    {
                        // This picture has no direction prefix, and lblMsg is not changed, so the
                        // previous message stays on screen.
                        picName = "TeachVisionPartOrient";
                        int panWidth2 = this.panVisionPartOrient.Width / 2;
                        int panX2 = picInstructs.Width / 2 - panWidth2;
                        this.panVisionPartOrient.Left = picInstructs.Left + panX2;

                        int panHeight2 = this.panVisionPartOrient.Height / 2;
                        int panY2 = picInstructs.Height / 2 - panHeight2;
                        this.panVisionPartOrient.Top = picInstructs.Top + panY2;

                        visionOrientVis = true;
                        break;
                    }
                case ESteps.ScaraOrientation:
                    {
                        lblMsg.Text = CCaptions.GetCaption(3821);
                        picName = orientStr + "TeachOrientScara";
                        m_helpID = EHelpID.ConveyorScaraOrientation;
                        captionID = 3460;
                        break;
                    }
                case ESteps.SixAxisOrientation:
                    {
                        lblMsg.Text = CCaptions.GetCaption(3821);
                        picName = orientStr + "TeachOrient6Axis";
                        m_helpID = EHelpID.ConveyorSixAxisOrientation;
                        captionID = 3460;
                        break;
                    }
                case ESteps.Finish:
                    lblMsg.Text = CCaptions.GetCaption(2262);
                    picName = "finish";
                    // The finish picture is looked for as .bmp first, and then as .jpg. The .bmp
                    // fallback repeats the same name.
                    picExt = ".bmp";
                    m_resultsVisible = false;
                    m_helpID = EHelpID.ConveyorSensorFinish;
                    partFlowVis = false;
                    picInstructs.Refresh();
                    break;
            }
            this.lblPartFlow.Visible = partFlowVis;
            this.optLeftToRight.Visible = partFlowVis;
            this.optRightToLeft.Visible = partFlowVis;
            btnTeach.Text = CCaptions.GetCaption(captionID);
            this.panResults.Visible = m_resultsVisible;
            this.panAskOrient.Visible = askTeachVis;
            this.panVisionPartOrient.Visible = visionOrientVis;
            if (!string.IsNullOrEmpty(picName))
            {
                object arg11 = ecCore.AppDriveAndPath;
                // Language IDs 1, 2 and 3 choose the Japanese, German and French picture folders,
                // and any other value uses English.
                switch (ecCore.LangID)
                {
                    case 1:
                        languageStr = "japanese";
                        break;
                    case 2:
                        languageStr = "german";
                        break;
                    case 3:
                        languageStr = "french";
                        break;
                    default:
                        languageStr = "english";
                        break;
                }
                string arg14 = languageStr;
                string arg15 = picName;
                fileName = string.Format("{0}conveyor\\{1}\\{2}", arg11, arg14, arg15);
                // The warning names the first path tried, with the page's preferred extension,
                // even though .jpg and .bmp were also tried.
                string picName2 = fileName + picExt;
                string fileNameWithExt = fileName + picExt;
                picExists = File.Exists(fileNameWithExt);
                if (!picExists)
                {
                    fileNameWithExt = fileName + ".jpg";
                    picExists = File.Exists(fileNameWithExt);

                    if (!picExists)
                    {
                        fileNameWithExt = fileName + ".bmp";
                        picExists = File.Exists(fileNameWithExt);
                    }
                }
                if (picExists)
                {
                    this.picInstructs.Load(fileNameWithExt);
                }
                else
                {
                    this.picInstructs.Image = null;
                    msg = string.Format(CCaptions.GetCaption(1867), picName2);
                    beldaNor.Utils.MsgBox(msg, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            else
            {
                // Pages with no picture name, such as the orientation question, clear the picture
                // and show only their overlay panel.
                picInstructs.Image = null;
            }
        }

        #endregion

        #region Control event handlers

        // Event handler for the click of the Back button.
        private void btnBack_Click(object sender, System.EventArgs e)
        {
            // Moves one page back, never below index 0. If the new page is an orientation page and
            // the operator answered No, the index moves back further past the pages that answer
            // skipped. Finish is disabled again, Teach is enabled, and Next follows the Taught
            // flag of the page now on screen.
            int stepIndex;
            stepIndex = this.m_stepIndex;
            if (stepIndex > 0)
            {
                this.m_stepIndex = stepIndex - 1;
            }
            switch (m_steps[m_stepIndex].StepNumber)
            {
                case ESteps.ScaraOrientation:
                    if (optTeachOrientNo.Checked)
                    {
                        m_stepIndex = m_stepIndex - 1;
                    }
                    break;
                case ESteps.SixAxisOrientation:
                    if (optTeachOrientNo.Checked)
                    {
                        m_stepIndex = m_stepIndex - 2;
                    }
                    break;
            }
            if (m_stepIndex == 0)
            {
                btnBack.Enabled = false;
            }
            UpdateStepMessage();
            btnFinish.Enabled = false;
            btnNext.Enabled = m_steps[m_stepIndex].Taught;
            btnTeach.Enabled = true;
        }
        // Event handler for the click of the Cancel button.
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Only sets flags. The loop in the Shown handler sees m_close, ends, and closes the
            // dialog with Cancel.
            this.m_result = System.Windows.Forms.DialogResult.Cancel;
            m_close = true;
        }
        // Event handler for the Finish button.
        private void btnFinish_Click(object sender, System.EventArgs e)
        {
            // Applies the wizard's captured data to Conveyor according to Mode. A full calibration
            // runs the straight or circular computation. The single-limit modes convert their
            // points in place to conveyor-local coordinates, or to angles from the stored origin
            // for circular conveyors. Any controller error leaves the form open without marking
            // the conveyor calibrated. An exception is shown, logged and also leaves it open.
            CConveyor conv;
            int ret = 0;
            try
            {
                beldaNor.Utils.SetCursor(Cursors.WaitCursor);
                switch (Mode)
                {
                    case EConveyorCalibModes.All:
                        if (Conveyor.MotionType == EConveyorMotionTypes.Straight)
                        {
                            ret = this.FinishStraightCalib();
                        }
                        else
                        {
                            ret = this.FinishCircularCalib();
                        }
                        break;
                    case EConveyorCalibModes.Upstream:
                        conv = Conveyor;
                        if (conv.MotionType == EConveyorMotionTypes.Straight)
                        {
                            ret = WorldToLocal(m_robotUpstream, m_robotUpstream);
                            if (ret != 0)
                            {
                                break;
                            }
                            Conveyor.UpstreamLimit = (double)m_robotUpstream.X;
                        }
                        else
                        {
                            // A circular upstream limit is an angle measured from the P0 and
                            // centre values stored by an earlier full calibration.
                            Conveyor.UpstreamLimit = CalcRotaryUpstream(conv.P0X, conv.P0Y, conv.LocalX, conv.LocalY, m_robotUpstream);
                        }
                        break;
                    case EConveyorCalibModes.DiagUpstream:
                        // Both diagonal points must convert before anything is stored, so a
                        // failure on the second leaves the stored limits unchanged.
                        ret = WorldToLocal(m_robotDiagUpstream1, m_robotDiagUpstream1);
                        if (ret == 0)
                        {
                            ret = WorldToLocal(m_robotDiagUpstream2, m_robotDiagUpstream2);
                        }
                        if (ret != 0)
                        {
                            break;
                        }
                        CRobotPoint point0 = m_robotDiagUpstream1;
                        conv = Conveyor;
                        conv.Upstream1X = (double)point0.X;
                        conv.Upstream1Y = (double)point0.Y;
                        CRobotPoint point1 = m_robotDiagUpstream2;
                        conv.Upstream2X = (double)point1.X;
                        conv.Upstream2Y = (double)point1.Y;
                        break;
                    case EConveyorCalibModes.Downstream:
                        conv = Conveyor;
                        if (conv.MotionType == EConveyorMotionTypes.Straight)
                        {
                            ret = WorldToLocal(m_robotDownstream, m_robotDownstream);
                            if (ret != 0)
                            {
                                break;
                            }
                            Conveyor.DownstreamLimit = m_robotDownstream.X;
                        }
                        else
                        {
                            Conveyor.DownstreamLimit = CalcRotaryDownstream(conv.P0X, conv.P0Y, conv.LocalX, conv.LocalY, m_robotDownstream);
                        }
                        break;
                    case EConveyorCalibModes.DiagDownstream:
                        ret = WorldToLocal(m_robotDiagDownstream1, m_robotDiagDownstream1);
                        if (ret == 0)
                        {
                            ret = WorldToLocal(m_robotDiagDownstream2, m_robotDiagDownstream2);
                        }
                        if (ret != 0)
                        {
                            break;
                        }
                        CRobotPoint point3 = m_robotDiagDownstream1;
                        conv = Conveyor;
                        conv.Downstream1X = (double)point3.X;
                        conv.Downstream1Y = (double)point3.Y;
                        CRobotPoint point4 = m_robotDiagDownstream2;
                        conv.Downstream2X = (double)point4.X;
                        conv.Downstream2Y = (double)point4.Y;
                        break;
                    case EConveyorCalibModes.AdjustZ:
                        // The taught point is moved onto the frame's X = 0, Y = 0 axis at its
                        // local height, and then converted back. The resulting world Z becomes the
                        // frame origin's Z.
                        ret = WorldToLocal(m_robotAtPart1, m_robotAtPart1);
                        if (ret != 0)
                        {
                            break;
                        }
                        m_robotAtPart1.X = 0;
                        m_robotAtPart1.Y = 0;
                        ret = LocalToWorld(m_robotAtPart1, m_robotAtPart1);
                        if (ret != 0)
                        {
                            break;
                        }
                        Conveyor.LocalZ = m_robotAtPart1.Z;
                        break;
                    case EConveyorCalibModes.TrackAbortLine:
                        conv = Conveyor;
                        if (conv.MotionType == EConveyorMotionTypes.Straight)
                        {
                            ret = WorldToLocal(m_robotTrackAbort, m_robotTrackAbort);
                            if (ret != 0)
                            {
                                break;
                            }
                            Conveyor.ParallelTrackAbortLine = (double)m_robotTrackAbort.X;
                        }
                        else
                        {
                            // A circular abort line is stored as the signed angle from the origin,
                            // found with the same calculation as the upstream limit.
                            Conveyor.ParallelTrackAbortLine = CalcRotaryUpstream(conv.P0X, conv.P0Y, conv.LocalX, conv.LocalY, m_robotTrackAbort);
                        }
                        break;
                    case EConveyorCalibModes.DiagTrackAbortLine:
                        ret = WorldToLocal(m_robotDiagTrackAbort1, m_robotDiagTrackAbort1);
                        if (ret == 0)
                        {
                            ret = WorldToLocal(m_robotDiagTrackAbort2, m_robotDiagTrackAbort2);
                        }
                        if (ret != 0)
                        {
                            break;
                        }
                        CRobotPoint point12 = m_robotDiagTrackAbort1;
                        conv = Conveyor;
                        conv.TrackAbortLineX1 = (double)point12.X;
                        conv.TrackAbortLineY1 = (double)point12.Y;
                        CRobotPoint point13 = m_robotDiagTrackAbort2;
                        conv.TrackAbortLineX2 = (double)point13.X;
                        conv.TrackAbortLineY2 = (double)point13.Y;
                        break;
                }
                beldaNor.Utils.SetCursor(Cursors.Default);
            }
            catch (Exception ex)
            {
                beldaNor.Utils.MsgBox(ex.Message);
                ecCore.LogGUIError(ex);
                return;
            }
            // Only a fully successful pass marks the conveyor calibrated and closes the dialog
            // with OK.
            if (ret == 0)
            {
                Conveyor.Calibrated = true;
                m_result = System.Windows.Forms.DialogResult.OK;
                m_close = true;
            }
        }
        // Event handler for the Next button.
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // Advances only while a page exists after the current one, so it does nothing on the
            // Finish page. Teach calls it after every successful teach, so it also performs the
            // automatic move to the next page.
            int stepIndex;
            stepIndex = this.m_stepIndex;
            if (stepIndex < this.m_steps.Count - 1)
            {
                switch (m_steps[stepIndex].StepNumber)
                {
                    case ESteps.AskToTeachRobotOrient:
                        {
                            if (this.optTeachOrientYes != null)
                            {
                                m_stepIndex = m_stepIndex + 1;
                            }
                            // Skip over the teach orientation page
                            else if (Conveyor.Type == EConveyorTypes.Vision)
                            {
                                m_stepIndex = m_stepIndex + 3;
                            }
                            else
                            {
                                // For sensor conveyors we do not have the additional
                                // page asking the user to select a sequence
                                m_stepIndex = m_stepIndex + 2;
                            }
                            break;
                        }

                    default:
                        {
                            m_stepIndex = m_stepIndex + 1;
                            break;
                        }

                }
                btnBack.Enabled = true;
                // On the Finish page, only Finish and Back can be used. On any other page, Next is
                // enabled only if that page was already taught.
                if (m_steps[m_stepIndex].StepNumber == ESteps.Finish)
                {
                    btnFinish.Enabled = true;
                    btnNext.Enabled = false;
                    btnTeach.Enabled = false;
                }
                else
                {
                    btnNext.Enabled = m_steps[m_stepIndex].Taught;
                }
                UpdateStepMessage();
            }
        }
        // Event handler for the click of the Teach Button.
        private void btnTeach_Click(object sender, System.EventArgs e)
        {
            // Performs the current page's capture. Any failure returns early, leaving the page
            // untaught and on screen. On success the page is marked taught and the form moves on
            // through btnNext_Click, so the operator does not need to press Next.
            bool isOK = true;
            bool found = false;
            CVisionSequence seq;
            int convoNum;
            convoNum = this.Conveyor.ConveyorNumber;
            object currRobot = AppMain.Robots.CurrRobot;
            ESteps step = this.m_steps[this.m_stepIndex].StepNumber;
            // The robot manager shows the same instruction as the wizard while the operator jogs.
            this.m_robotManager.lblPrompt.Text = lblMsg.Text;
            switch (step)
            {
                case ESteps.AtSensor:
                    if (!m_simulatePulses)
                    {
                        // The latched count is tried first with no error message, and the live
                        // count read below is the fallback that does report errors.
                        isOK = GetConveyorPulses(convoNum, true, ref m_partsAtSensorPulses, true);
                        if (isOK)
                        {
                            // If the latched pulses are zero, assume the conveyor encoders were reset.
                            // Not a big deal.   In this case we use the nonlatched encoder pulses.
                            if (m_partsAtSensorPulses != 0)
                            {
                                break;
                            }
                            isOK = GetConveyorPulses(convoNum, false, ref m_partsAtSensorPulses, false);
                        }
                        if (!isOK)
                        {
                            return;
                        }
                    }
                    else
                    {
                        m_partsAtSensorPulses = 0;
                    }
                    break;
                case ESteps.SensorWorkpiece:
                    // The position is taught first, and the count read afterwards reflects the
                    // conveyor when the teach dialog closed.
                    if (!TeachPoint(m_robotAtPart1))
                    {
                        return;
                    }
                    if (!m_simulatePulses)
                    {
                        if (!GetConveyorPulses(convoNum, false, ref m_partsAtRobotPulses, false))
                        {
                            return;
                        }
                    }
                    else
                    {
                        m_partsAtRobotPulses = 10000;
                    }
                    break;
                case ESteps.RunVision: {
                        int lastObject;
                        string objName;
                        // Runs the calibration sequence once. The objects at indexes Count-1 and
                        // Count must both be found, and their camera X and Y become vision parts 1
                        // and 2.
                        seq = m_vision[this.Conveyor.VisionCalSequence];
                        m_vision.RunSequence(seq);
                        lastObject = seq.Objects.Count;
                        objName = seq[lastObject - 1].Name;
                        seq.VGet(objName, EVisionProps.VP_FOUND, ref found);
                        if (!found)
                        {
                            // Failed to locate part 1 because it reports not found.
                            string errStr = string.Format(CCaptions.GetCaption(858), 1);
                            beldaNor.Utils.MsgBox(errStr, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return;
                        }
                        seq.VGet(objName, EVisionProps.VP_CAMERAX, ref m_visionAtPart1.X);
                        seq.VGet(objName, EVisionProps.VP_CAMERAY, ref m_visionAtPart1.Y);
                        objName = seq[lastObject].Name;
                        seq.VGet(objName, EVisionProps.VP_FOUND, ref found);
                        if (!found)
                        {
                            // Failed to locate part 2 because it reports not found.
                            string errStr = string.Format(CCaptions.GetCaption(858), 2);
                            beldaNor.Utils.MsgBox(errStr, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return;
                        }
                        seq.VGet(objName, EVisionProps.VP_CAMERAX, ref m_visionAtPart2.X);
                        seq.VGet(objName, EVisionProps.VP_CAMERAY, ref m_visionAtPart2.Y);
                        if (!m_simulatePulses)
                        {
                            // The live count at the moment the sequence ran marks the start of the
                            // parts' travel to the robot.
                            if (!GetConveyorPulses(convoNum, false, ref m_partsAtSensorPulses, false))
                            {
                                return;
                            }
                        }
                        else
                        {
                            m_partsAtSensorPulses = 0;
                        }
                        break;
                    }
                case ESteps.VisionWorkpiece1:
                    if (!TeachPoint(m_robotAtPart1))
                    {
                        return;
                    }
                    if (!m_simulatePulses)
                    {
                        if (!GetConveyorPulses(convoNum, false, ref m_partsAtRobotPulses, false))
                        {
                            return;
                        }
                    }
                    else
                    {
                        m_partsAtRobotPulses = 10000;
                    }
                    break;
                case ESteps.VisionWorkpiece2:
                    if (!TeachPoint(m_robotAtPart2))
                    {
                        return;
                    }
                    break;
                case ESteps.Rotary1:
                    if (!TeachPoint(m_robotAtPart3))
                    {
                        return;
                    }
                    break;
                case ESteps.Rotary2:
                    // Here the count is read before the teach dialog opens. If the read fails, the
                    // dialog is not shown.
                    if (!GetConveyorPulses(convoNum, false, ref m_conveyorPulses1, false) || !TeachPoint(m_robotAtPart4))
                    {
                        return;
                    }
                    break;
                case ESteps.Upstream:
                    if (!TeachPoint(m_robotUpstream))
                    {
                        return;
                    }
                    // Only a full straight calibration records the upstream count. A circular one
                    // has already read m_conveyorPulses1 on the Rotary2 page.
                    if (Mode == EConveyorCalibModes.All && Conveyor.MotionType == EConveyorMotionTypes.Straight)
                    {
                        if (!m_simulatePulses)
                        {
                            if (!GetConveyorPulses(convoNum, false, ref m_conveyorPulses1, false))
                            {
                                return;
                            }
                        }
                        else
                        {
                            m_conveyorPulses1 = 20000;
                        }
                    }

                    // A stand-alone upstream re-teach is checked against the stored downstream
                    // limit before it is accepted.
                    if (Mode == EConveyorCalibModes.Upstream && Conveyor.MotionType == EConveyorMotionTypes.Straight)
                    {
                        // Checking the minimum teachbable distance.
                        if (!CheckUpstream())
                        {
                            return;
                        }
                    }
                    break;
                case ESteps.Downstream:
                    if (!TeachPoint(m_robotDownstream))
                    {
                        return;
                    }
                    if (Mode == EConveyorCalibModes.All)
                    {
                        if (!m_simulatePulses)
                        {
                            if (GetConveyorPulses(convoNum, false, ref m_conveyorPulses2, false) == false)
                            {
                                return;
                            }
                            // Equal counts mean the conveyor did not move between the upstream and
                            // downstream teaches, which would make the distance per pulse in
                            // FinishStraightCalib undefined.
                            if (!m_ignorePulseErrors && (m_conveyorPulses1 == m_conveyorPulses2))
                            {
                                beldaNor.Utils.MsgBox(CCaptions.GetCaption(2303), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                return;
                            }
                        }
                        else
                        {
                            m_conveyorPulses2 = 30000;
                        }
                    }

                    // A stand-alone downstream re-teach is checked against the stored upstream
                    // limit and abort line.
                    if (Mode == EConveyorCalibModes.Downstream && Conveyor.MotionType == EConveyorMotionTypes.Straight)
                    {
                        // Checking the minimum teachbable distance.
                        if (!CheckDownstream())
                        {
                            return;
                        }
                    }
                    break;
                case ESteps.Downstream2:
                    if (!TeachPoint(m_robotDownstream2))
                    {
                        return;
                    }
                    break;
                case ESteps.DiagUpstream1:
                    if (!TeachPoint(m_robotDiagUpstream1))
                    {
                        return;
                    }
                    break;
                case ESteps.DiagUpstream2:
                    // In a diagonal-limit teach the pair is checked against the stored limits once
                    // both of its points exist.
                    if (!TeachPoint(m_robotDiagUpstream2) || (Mode == EConveyorCalibModes.DiagUpstream && !CheckUpstream()))
                    {
                        return;
                    }
                    break;
                case ESteps.DiagDownstream1:
                    if (!TeachPoint(m_robotDiagDownstream1))
                    {
                        return;
                    }
                    break;
                case ESteps.DiagDownstream2:
                    // The overlap check runs only in the diagonal-downstream mode, and only once
                    // both points of the pair are taught.
                    if (!TeachPoint(m_robotDiagDownstream2) || (Mode == EConveyorCalibModes.DiagDownstream && !CheckDownstream()))
                    {
                        return;
                    }
                    break;
                case ESteps.AdjustZ:
                    if (!TeachPoint(m_robotAtPart1))
                    {
                        return;
                    }
                    break;
                case ESteps.TrackAbortLine:
                    if (!TeachPoint(m_robotTrackAbort))
                    {
                        return;
                    }
                    // The abort line is checked against the downstream limit only when it is
                    // re-taught on its own.
                    if (Mode == EConveyorCalibModes.TrackAbortLine)
                    {
                        // Checking the minimum teachbable distance.
                        if (!CheckTrackAbort())
                        {
                            return;
                        }
                    }
                    break;
                case ESteps.DiagTrackAbortLine1:
                    if (!TeachPoint(m_robotDiagTrackAbort1))
                    {
                        return;
                    }
                    break;
                case ESteps.DiagTrackAbortLine2:
                    if (!TeachPoint(m_robotDiagTrackAbort2))
                    {
                        return;
                    }
                    if (Mode == EConveyorCalibModes.DiagTrackAbortLine)
                    {
                        // Checking the minimum teachbable distance.
                        if (!CheckTrackAbort())
                        {
                            return;
                        }
                    }
                    break;
                // The question page captures nothing, so Teach only marks it taught and advances.
                case ESteps.AskToTeachRobotOrient:
                    {
                        break;
                    }

                case ESteps.VisionOrientWorkpiece:
                    {
                        // A sequence must be chosen. The selected one is run, and the page is
                        // accepted only if its object at index Count is found. No position is
                        // stored from it.
                        if (this.cmbSeq.SelectedIndex < 0)
                        {
                            string errStr = "No sequence was specified";
                            beldaNor.Utils.MsgBox(errStr, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return;
                        }
                        seq = this.m_vision[this.cmbSeq.Text];
                        this.m_vision.RunSequence(seq);
                        int lastObject = seq.Objects.Count;
                        string objName = seq[lastObject].Name;
                        seq.VGet(objName, EVisionProps.VP_FOUND, ref found);
                        if (!found)
                        {
                            // Failed to locate part because it reports not found.
                            string errStr = string.Format(CCaptions.GetCaption(858), 1);
                            beldaNor.Utils.MsgBox(errStr, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return;
                        }
                        break;
                    }
                case ESteps.ScaraOrientation:
                    if (!TeachPoint(m_robotAtPick))
                    {
                        return;
                    }
                    break;
                case ESteps.SixAxisOrientation:
                    if (!TeachPoint(m_robotAtPick))
                    {
                        return;
                    }
                    break;
            }

            // Reached only after the page's capture succeeded.
            btnNext.Enabled = true;
            m_steps[m_stepIndex].Taught = true;
            btnNext_Click(sender, e);
        }

        #endregion

        #region Miscellaneous form events

        // Event handler for the click of the Help button.
        private void frmConveyorCalib_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops Windows Forms from entering its question-mark help mode, and the
            // page's help topic opens instead.
            e.Cancel = true;
            AppMain.ShowHelp(m_helpID);
        }
        // Event handler for a request for help on this form.
        private void frmConveyorCalib_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // F1 opens the same page-specific topic as the title-bar help button.
            AppMain.ShowHelp(m_helpID);
        }
        // Event handler invoked when the form is loaded for the first time.
        private void frmConveyorCalib_Load(object sender, System.EventArgs e)
        {
            // Prepares the wizard before it is first shown: captions and language layout, registry
            // flags, the page list, the sequence list for orientation pages, empty teach points,
            // and the robot manager. The order matters at the end. Setting a direction radio
            // button fires optDirection_CheckedChanged, which calls UpdateStepMessage, so m_steps
            // must already exist when that happens.
            int i;
            bool visCurrentSequence = false;
            this.CancelButton = btnCancel;
            beldaNor.CCaptions.LoadCaptions(Controls);
            this.Text = beldaNor.CCaptions.GetCaption(857);
            switch (ecCore.LangID)
            {
                // For German and French, the direction radio buttons are moved right to make room
                // for longer label text.
                case 2:
                    this.optRightToLeft.Left = this.optRightToLeft.Left + 24;
                    break;
                case 3:
                    this.optLeftToRight.Left = this.optLeftToRight.Left + 30;
                    this.optRightToLeft.Left = this.optRightToLeft.Left + 40;
                    break;
            }
            m_resultsVisible = false;
            // Registry switches for ignoring pulse errors, side-by-side display and simulated
            // pulses. The defaults are false, true and false.
            this.m_ignorePulseErrors = beldaNor.Utils.GetMachineRegistryValue("Misc", "CnvIgnorePulseErrors", false);
            this.m_sideBySideEnabled = beldaNor.Utils.GetMachineRegistryValue("Misc", "CnvSideBySideEnabled", true);
            this.m_simulatePulses = beldaNor.Utils.GetMachineRegistryValue("Misc", "CnvSimulatePulses", false);
            this.btnBack.Enabled = false;
            this.btnNext.Enabled = false;
            // Load the list of operational steps.
            m_stepIndex = 0;
            m_steps = new List<SStepData>();
            switch (Mode)
            {
                case EConveyorCalibModes.All:
                    EConveyorTypes ConveyorType = Conveyor.Type;
                    if (ConveyorType == EConveyorTypes.Vision)
                    {
                        // A vision conveyor turns on the live camera view before its vision pages
                        // are added.
                        ShowVision();
                        m_steps.Add(new SStepData(ESteps.RunVision));
                        m_steps.Add(new SStepData(ESteps.VisionWorkpiece1));
                        m_steps.Add(new SStepData(ESteps.VisionWorkpiece2));
                    }
                    else if (ConveyorType == EConveyorTypes.Sensor)
                    {
                        m_steps.Add(new SStepData(ESteps.AtSensor));
                        m_steps.Add(new SStepData(ESteps.SensorWorkpiece));
                        m_vision = null;
                    }

                    // Circular conveyors add two extra part teaches on the circle, which
                    // FinishCircularCalib needs to find the centre.
                    if (Conveyor.MotionType == EConveyorMotionTypes.Circular)
                    {
                        m_steps.Add(new SStepData(ESteps.Rotary1));
                        m_steps.Add(new SStepData(ESteps.Rotary2));
                    }
                    m_steps.Add(new SStepData(ESteps.Upstream));
                    m_steps.Add(new SStepData(ESteps.Downstream));
                    CConveyor Conv = Conveyor;
                    // Only straight conveyors get the second downstream teach for a tilted
                    // orientation, and the diagonal limit teaches.
                    if (Conv.MotionType == EConveyorMotionTypes.Straight)
                    {
                        if (Conv.Orientation == EConveyorOrientation.Tilted)
                        {
                            m_steps.Add(new SStepData(ESteps.Downstream2));
                        }
                        if (Conveyor.DiagonalUpstreamExists)
                        {
                            m_steps.Add(new SStepData(ESteps.DiagUpstream1));
                            m_steps.Add(new SStepData(ESteps.DiagUpstream2));
                        }
                        if (Conveyor.DiagonalDownstreamExists)
                        {
                            m_steps.Add(new SStepData(ESteps.DiagDownstream1));
                            m_steps.Add(new SStepData(ESteps.DiagDownstream2));
                        }
                    }
                    break;
                case EConveyorCalibModes.Upstream:
                    m_steps.Add(new SStepData(ESteps.Upstream));
                    break;
                case EConveyorCalibModes.DiagUpstream:
                    m_steps.Add(new SStepData(ESteps.DiagUpstream1));
                    m_steps.Add(new SStepData(ESteps.DiagUpstream2));
                    break;
                case EConveyorCalibModes.Downstream:
                    m_steps.Add(new SStepData(ESteps.Downstream));
                    break;
                case EConveyorCalibModes.DiagDownstream:
                    m_steps.Add(new SStepData(ESteps.DiagDownstream1));
                    m_steps.Add(new SStepData(ESteps.DiagDownstream2));
                    break;
                case EConveyorCalibModes.AdjustZ:
                    {
                        m_steps.Add(new SStepData(ESteps.AdjustZ));
                        break;
                    }

                case EConveyorCalibModes.TrackAbortLine:
                    {
                        m_steps.Add(new SStepData(ESteps.TrackAbortLine));
                        break;
                    }
                case EConveyorCalibModes.DiagTrackAbortLine:
                    {
                        m_steps.Add(new SStepData(ESteps.DiagTrackAbortLine1));
                        m_steps.Add(new SStepData(ESteps.DiagTrackAbortLine2));
                        break;
                    }
                case EConveyorCalibModes.ScaraOrientation:
                    {
                        if (Conveyor.Type == EConveyorTypes.Vision)
                        {
                            // Add the step to ask the user to select the vision sequence for
                            // the robot tracking orientation calibration
                            m_steps.Add(new SStepData(ESteps.VisionOrientWorkpiece));
                            ShowVision();
                            visCurrentSequence = true;
                        }
                        m_steps.Add(new SStepData(ESteps.ScaraOrientation));
                        break;
                    }
                case EConveyorCalibModes.SixAxisOrientation:
                    {
                        if (Conveyor.Type == EConveyorTypes.Vision)
                        {
                            // Add the step to ask the user to select the vision sequence for
                            // the robot tracking orientation calibration
                            m_steps.Add(new SStepData(ESteps.VisionOrientWorkpiece));
                            ShowVision();
                            visCurrentSequence = true;
                        }
                        m_steps.Add(new SStepData(ESteps.SixAxisOrientation));
                        break;
                    }

            }
            // Every mode ends with the Finish page, so m_steps always has at least one entry.
            m_steps.Add(new SStepData(ESteps.Finish));

            if (visCurrentSequence)
            {
                cmbSeq.Sorted = true;
                // Fills the sequence list with every vision sequence name, sorted, and selects the
                // first one if any exist.
                for (i = 1;i<=(AppMain.VisionGuide.Vision.Sequences.Count);i++)
                {
                    cmbSeq.Items.Add(AppMain.VisionGuide.Vision[i].Name);
                }
                if (cmbSeq.Items.Count > 0)
                {
                    cmbSeq.SelectedIndex = 0;
                }
            }


            // All points are created empty here. Each is filled only by its own Teach page or by
            // vision results.
            this.m_robotAtPart1 = new CRobotPoint();
            this.m_robotAtPart2 = new CRobotPoint();
            this.m_robotAtPart3 = new CRobotPoint();
            this.m_robotAtPart4 = new CRobotPoint();
            this.m_robotAtPick = new CRobotPoint();
            this.m_robotDownstream = new CRobotPoint();
            this.m_robotDownstream2 = new CRobotPoint();
            this.m_robotUpstream = new CRobotPoint();
            this.m_robotDiagUpstream1 = new CRobotPoint();
            this.m_robotDiagUpstream2 = new CRobotPoint();
            this.m_robotDiagDownstream1 = new CRobotPoint();
            this.m_robotDiagDownstream2 = new CRobotPoint();
            this.m_robotTrackAbort = new CRobotPoint();
            this.m_robotDiagTrackAbort1 = new CRobotPoint();
            this.m_robotDiagTrackAbort2 = new CRobotPoint();
            this.m_visionAtPart1 = new CRobotPoint();
            this.m_visionAtPart2 = new CRobotPoint();
            // The same robot manager instance is reused for every teach in this wizard.
            m_robotManager = new frmRobotManager();
            m_robotManager.MinimizeBox = false;
            m_robotManager.MaximizeBox = false;
            m_robotManager.Robot = AppMain.Robots.CurrRobot;
            m_robotManager.RobotManager = AppMain.RobotManager;
            m_robotManager.AppMain = AppMain;
            m_robotManager.Mode = frmRobotManager.RobotManagerMode.Calibration;
            m_robotManager.Text = beldaNor.CCaptions.GetCaption(3311);
            this.btnFinish.Enabled = false;
            beldaNor.Utils.MyPerformScaling(this);
            AppMain.CenterOnMainForm(this);
            // The designer leaves both radio buttons unchecked, so this assignment always raises
            // CheckedChanged and draws the first page.
            if (this.Conveyor.Direction == EConveyorDirection.LeftToRight)
            {
                this.optLeftToRight.Checked = true;
            }
            else
            {
                this.optRightToLeft.Checked = true;
            }
        }
        // Event handler for the CheckedChanged event if either direction radio button.
        private void optDirection_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs for both radio buttons whenever either changes. The direction is written into
            // Conveyor at once, and the page is redrawn so the picture matches the new flow.
            if (this.optLeftToRight.Checked)
            {
                this.Conveyor.Direction = EConveyorDirection.LeftToRight;
            }
            else
            {
                this.Conveyor.Direction = EConveyorDirection.RightToLeft;
            }
            UpdateStepMessage();
        }
        // Event handler for Shown event of this form.
        private void frmConveyorCalib_Shown(object sender, System.EventArgs e)
        {
            // Keeps the form alive until m_close is set. The loop updates vision, pumps messages
            // and sleeps about 10 ms, so every other handler runs from inside this one. When the
            // loop ends, the saved primary display is restored, picVision is removed, and
            // DialogResult is assigned. Assigning DialogResult closes the modal dialog.
            if (m_vision != null)
            {
                this.picVision.ShowLive = true;
            }  
            m_close = false;
            beldaNor.Utils.SetCursor(Cursors.Default);
            do
            {
                if (this.m_vision != null)
                {
                    this.m_vision.Update();
                }
                beldaNor.Utils.MyDoEvents();
                System.Threading.Thread.Sleep(10);
            } while (m_close == false);
            if (m_vision != null)
            {
                this.m_vision.VideoDisplays.RestorePrimary();
                this.m_vision.VideoDisplays.Remove(picVision.ID);
            }
            this.DialogResult = this.m_result;
        }

        private void frmConveyorCalib_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Closing the window directly also ends the Shown loop, leaving m_result as it was.
            m_close = true;
        }

        private void btnIOMon_Click(Object sender, EventArgs e)
        {
            // Opens the I/O monitor modally on top of the wizard.
            AppMain.IOMonitor.ShowDialog(false);
        }

        private void picInstructs_Paint(Object sender, PaintEventArgs e)
        {
            if (m_resultsVisible)
            {
                Graphics g = e.Graphics;
            }
        }

        private void optInstructions_CheckedChanged(Object sender, EventArgs e)
        {
            // Shows the instruction picture and part-flow selector in place of the camera view.
            if (optInstructions.Checked)
            {
                this.picVision.Visible = false;
                this.picInstructs.Visible = true;
                this.panPartFlow.Visible = true;
            }
        }

        /// <summary>
        /// Makes picVision the primary display for the conveyor's vision calibration sequence. The
        /// Shown loop updates it, and restores the previous primary display when it ends.
        /// </summary>
        private void ShowVision()
        {
            // The current primary display is saved before picVision replaces it, so the Shown loop
            // can restore it when the wizard ends.
            m_vision = AppMain.VisionGuide.Vision;
            m_vision.VideoDisplays.Add(picVision);
            m_vision.VideoDisplays.SavePrimary();
            m_vision.VideoDisplays.Primary = picVision;
            picVision.VideoEnabled = true;
            picVision.GraphicsEnabled = true;
            CVisionSequence seq = m_vision[this.Conveyor.VisionCalSequence];
            if (seq != null)
            {
                m_vision.CurrentCamera = seq.Camera;
                m_vision.CurrentSequence = seq;
            }
            // Checking this button runs optVision_CheckedChanged, which hides the instruction
            // picture and shows the camera view.
            optVision.Checked = true;
        }

        private void optVision_CheckedChanged(Object sender, EventArgs e)
        {
            // Shows the camera view in place of the instruction picture and part-flow selector.
            if (optVision.Checked)
            {
                this.picVision.Visible = true;
                this.picInstructs.Visible = false;
                this.panPartFlow.Visible = false;
            }
        }
        #endregion
    }

}

/*
 * Runs a dialog that adds a robot to the controller setup or, when ChangeMode is set, edits an
 * existing one. The caller sets AppMain, ChangeMode and RobotNumber before the form loads, because
 * the load handler reads all three. For a standard robot the choices cascade from motion system to
 * drive unit, robot family, joint count, series and model. Each SelectedIndexChanged handler
 * rebuilds the next list and selects a default, which fires the next handler. The joint-count
 * handler asks the controller for matching robot models and keeps them in m_robotInfo, which the
 * series list, the model list and the load handler's preselection all read. For a pulse-generator
 * robot, board A, board B and the PG robot type feed LoadPGJointList, and m_loading keeps two of
 * those handlers idle while the form loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
    internal partial class frmAddRobot : Form
    {
        /// <summary>
        /// Outer panel that holds the general, standard and selected-robot panels; the
        /// motion-system handler sets its width to the scaled 296 or 496 pixels.
        /// </summary>
        private ecGroupBox gboxAddRobot;
        private ecLabel lblName;
        private ecTextBox txtName;
        private ecTextBox txtSerial;
        private ecLabel lblSerial;
        private ecButton btnCancel;
        private ecButton btnOK;
        /// <summary>
        /// Holds at most two entries, Standard with value 1 and PG with value 2, added in load
        /// according to what the controller can still take; it is locked in change mode.
        /// </summary>
        private ecComboBox cmbMotionSystem;
        private ecLabel lblMotionSystem;
        /// <summary>
        /// Holds the cascading drive unit, family, joints, series and model lists; it is visible
        /// only while the Standard motion system is selected.
        /// </summary>
        private ecGroupBox gboxStandard;
        private ecLabel lblModel;
        /// <summary>
        /// Filled by LoadSeriesList with plain strings rather than SListItem entries, so its items
        /// are compared and read as strings.
        /// </summary>
        private ecComboBox cmbSeries;
        private ecLabel lblSeries;
        /// <summary>
        /// Items are SListItem entries whose Value indexes AppMain.DriveUnits; it is disabled in
        /// change mode so the edited robot keeps its drive unit.
        /// </summary>
        private ecComboBox cmbDriveUnit;
        private ecLabel lblDriveUnit;
        /// <summary>
        /// Lists robot families with SListItem values 2, 3 and 5, which LoadSeriesList and
        /// cmbRobotType_SelectedIndexChanged read as family codes.
        /// </summary>
        private ecComboBox cmbRobotType;
        private ecLabel lblRobotFamily;
        /// <summary>
        /// Each item is an SListItem that carries its SRobotInfo entry as extra data, added by
        /// cmbSeries_SelectedIndexChanged.
        /// </summary>
        private ecComboBox cmbModel;
        /// <summary>
        /// Holds joint counts as strings; its handler parses the text with int.Parse, so every item
        /// has to be numeric.
        /// </summary>
        private ecComboBox cmbAxes;
        private ecLabel lblJoints;
        /// <summary>
        /// Starts hidden and nested in gboxStandard; the motion-system handler swaps the visibility
        /// of the two panels.
        /// </summary>
        private ecGroupBox gboxPG;
        /// <summary>
        /// Holds count strings from "1" upward, built by LoadPGJointList; no selection handler is
        /// attached to it.
        /// </summary>
        private ecComboBox cmbPGJoints;
        private ecLabel lblPGJoints;
        /// <summary>
        /// Items carry 1-based PG board numbers as both their text and their value.
        /// </summary>
        private ecComboBox cmbPGBoardA;
        private ecLabel lblPGBoardA;
        /// <summary>
        /// Two entries, Cartesian with value 2 and Joint with value 1; LoadPGJointList tests the
        /// value against 1 to choose the joint cap.
        /// </summary>
        private ecComboBox cmbPGRobotType;
        private ecLabel lblPGRobotType;
        /// <summary>
        /// Index 0 is a "none" entry with value 0; later entries are boards numbered above board A.
        /// </summary>
        private ecComboBox cmbPGBoardB;
        private ecLabel lblPGBoardB;
        /// <summary>
        /// Display panel filled by UpdateRobotDisplay; it is hidden while the PG motion system is
        /// selected.
        /// </summary>
        private ecGroupBox gboxSelectedRobot;
        /// <summary>
        /// Shows the series thumbnail scaled with Zoom, and no image when the series is empty or
        /// the file is absent.
        /// </summary>
        private ecPictureBox picRobot;
        private ecGroupBox gboxGeneral;
        private ecLabel lblRobotMaxPayloadLabel;
        /// <summary>
        /// Its text is the payload in kg; UpdateRobotDisplay may move it and its label up into the
        /// second or third row.
        /// </summary>
        private ecLabel lblRobotMaxPayload;
        private ecLabel lblRobotModel;
        private ecLabel lblRobotLengthLabel3;
        private ecLabel lblRobotLength3;
        private ecLabel lblRobotLengthLabel2;
        private ecLabel lblRobotLength2;
        private ecLabel lblRobotLengthLabel1;
        private ecLabel lblRobotTypeLabel;
        private ecLabel lblRobotLength1;
        private ecLabel lblRobotDisplayType;
        private ecLabel lblRobotModelLabel;
        private Container components;
        /// <summary>
        /// Must be set before the form loads; the load handler and every selection handler reach
        /// the controller, the drive units and the robots through it.
        /// </summary>
        public ecCore AppMain;
        /// <summary>
        /// False adds a new robot. True edits the robot at RobotNumber, and its own amplifiers, PG
        /// channels and boards then count as free.
        /// </summary>
        public bool ChangeMode;
        /// <summary>
        /// Read only in change mode, as the index into AppMain.Robots and as the robot number
        /// passed to the controller.
        /// </summary>
        public int RobotNumber;
        /// <summary>
        /// Nine slots filled by GetRobotInfo in change mode and null otherwise;
        /// cmbRobotType_SelectedIndexChanged counts its nonzero slots as the robot's current
        /// joints.
        /// </summary>
        private int[] m_currJointType;
        /// <summary>
        /// Model name of the edited robot, matched against the modelName entries of m_robotInfo to
        /// preselect its series and model.
        /// </summary>
        private string m_currModel;
        /// <summary>
        /// Family of the edited robot; the drive unit handler compares it with the family list
        /// values to preselect one.
        /// </summary>
        private SolneLinFamily m_currRobotFamily;
        /// <summary>
        /// Robot type returned by GetRobotInfo for the edited robot.
        /// </summary>
        private SolneLinType m_currRobotType;
        /// <summary>
        /// Passed to every GetEnumRobotInfo call; load sets it from the dry-run flag and the
        /// IgnoreAmps registry value.
        /// </summary>
        private bool m_ignoreAmps;
        /// <summary>
        /// True only while frmAddRobot_Load runs; the PG board B and PG robot type handlers skip
        /// their work while it is set.
        /// </summary>
        private bool m_loading;
        private CRobot.SArmData m_prevArmData;
        /// <summary>
        /// Candidate models returned by the controller for the current joint layout. It is null
        /// after load resets it and stays null until the first joint-count query. Each query
        /// replaces it, and the second Cartesian two-joint query enlarges it.
        /// </summary>
        private CController.SRobotInfo[] m_robotInfo;
        /// <summary>
        /// Robot number sent to the controller and used to index AppMain.Robots when editing; in
        /// add mode it is one past the robot count.
        /// </summary>
        private int m_robotNumber;
        /// <summary>
        /// Type name of the first model in the selected series; when it is empty,
        /// UpdateRobotDisplay hides the type row.
        /// </summary>
        private string m_robotTypeName;
        /// <summary>
        /// Boxed SRobotInfo for the selected model; every read unboxes it with a cast, so it must
        /// hold an SRobotInfo whenever cmbModel has text.
        /// </summary>
        private ValueType m_selectedRobotInfo;

        /// <summary>
        /// Starts in add mode with robot number 0; callers set AppMain, ChangeMode and RobotNumber
        /// after construction, since only the load handler acts on them.
        /// </summary>
        public frmAddRobot()
        {
            // If InitializeComponent throws, the form is disposed before the exception leaves the
            // constructor.
            bool disposing = false;
            try
            {
                ChangeMode = false;
                RobotNumber = 0;
                this.InitializeComponent();
                disposing = true;
            }
            finally
            {
                if (!disposing)
                {
                    // Calls the base Dispose directly, so the override's DisposeComponents step is
                    // skipped on this failure path.
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// When disposing, the components container is released first, and the finally block makes
        /// the base form dispose even if that step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path the managed components are left alone and only the base
                // form cleans up.
                base.Dispose(false);
            }
        }

        private void DisposeComponents()
        {
            Container containers = this.components;
            // The container can be null, and the check keeps Dispose from throwing in that case.
            if (containers != null)
            {
                containers.Dispose();
            }
        }

        /// <summary>
        /// Builds every control and its layout, nests gboxPG inside gboxStandard and the three
        /// inner panels inside gboxAddRobot, and wires the selection, click, key-press and help
        /// handlers that drive the dialog. Each container's layout is suspended while its children
        /// are added and resumed at the end, so positions are applied in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAddRobot));
            this.gboxPG = new ecGroupBox();
            this.cmbPGBoardB = new ecComboBox();
            this.lblPGBoardB = new ecLabel();
            this.cmbPGRobotType = new ecComboBox();
            this.lblPGRobotType = new ecLabel();
            this.cmbPGJoints = new ecComboBox();
            this.lblPGJoints = new ecLabel();
            this.cmbPGBoardA = new ecComboBox();
            this.lblPGBoardA = new ecLabel();
            this.btnCancel = new ecButton();
            this.btnOK = new ecButton();
            this.gboxAddRobot = new ecGroupBox();
            this.gboxGeneral = new ecGroupBox();
            this.txtName = new ecTextBox();
            this.lblName = new ecLabel();
            this.lblSerial = new ecLabel();
            this.cmbMotionSystem = new ecComboBox();
            this.txtSerial = new ecTextBox();
            this.lblMotionSystem = new ecLabel();
            this.gboxSelectedRobot = new ecGroupBox();
            this.lblRobotMaxPayloadLabel = new ecLabel();
            this.lblRobotMaxPayload = new ecLabel();
            this.lblRobotModel = new ecLabel();
            this.lblRobotLengthLabel3 = new ecLabel();
            this.lblRobotLength3 = new ecLabel();
            this.lblRobotLengthLabel2 = new ecLabel();
            this.lblRobotLength2 = new ecLabel();
            this.lblRobotLengthLabel1 = new ecLabel();
            this.lblRobotTypeLabel = new ecLabel();
            this.lblRobotLength1 = new ecLabel();
            this.lblRobotDisplayType = new ecLabel();
            this.lblRobotModelLabel = new ecLabel();
            this.picRobot = new ecPictureBox();
            this.gboxStandard = new ecGroupBox();
            this.cmbAxes = new ecComboBox();
            this.lblJoints = new ecLabel();
            this.cmbRobotType = new ecComboBox();
            this.lblRobotFamily = new ecLabel();
            this.cmbModel = new ecComboBox();
            this.cmbDriveUnit = new ecComboBox();
            this.lblDriveUnit = new ecLabel();
            this.lblModel = new ecLabel();
            this.cmbSeries = new ecComboBox();
            this.lblSeries = new ecLabel();
            this.gboxPG.SuspendLayout();
            this.gboxAddRobot.SuspendLayout();
            this.gboxGeneral.SuspendLayout();
            this.gboxSelectedRobot.SuspendLayout();
            ((ISupportInitialize)this.picRobot).BeginInit();
            this.gboxStandard.SuspendLayout();
            this.SuspendLayout();
            // gboxPG
            this.gboxPG.Controls.Add(this.cmbPGBoardB);
            this.gboxPG.Controls.Add(this.lblPGBoardB);
            this.gboxPG.Controls.Add(this.cmbPGRobotType);
            this.gboxPG.Controls.Add(this.lblPGRobotType);
            this.gboxPG.Controls.Add(this.cmbPGJoints);
            this.gboxPG.Controls.Add(this.lblPGJoints);
            this.gboxPG.Controls.Add(this.cmbPGBoardA);
            this.gboxPG.Controls.Add(this.lblPGBoardA);
            this.gboxPG.Location = new Point(256, 204);
            this.gboxPG.Name = "gboxPG";
            this.gboxPG.Size = new Size(268, 212);
            this.gboxPG.TabIndex = 10;
            this.gboxPG.TabStop = false;
            this.gboxPG.Visible = false;
            // cmbPGBoardB
            this.cmbPGBoardB.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbPGBoardB.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPGBoardB.Enabled = false;
            this.cmbPGBoardB.FormattingEnabled = true;
            this.cmbPGBoardB.IgnoreSelectionChange = false;
            this.cmbPGBoardB.Location = new Point(108, 60);
            this.cmbPGBoardB.Name = "cmbPGBoardB";
            this.cmbPGBoardB.Size = new Size(76, 21);
            this.cmbPGBoardB.TabIndex = 3;
            this.cmbPGBoardB.SelectedIndexChanged += new EventHandler(this.cmbPGBoardB_SelectedIndexChanged);
            // lblPGBoardB
            this.lblPGBoardB.AutoSize = true;
            this.lblPGBoardB.CaptionID = 2488;
            this.lblPGBoardB.Enabled = false;
            this.lblPGBoardB.Location = new Point(20, 64);
            this.lblPGBoardB.Name = "lblPGBoardB";
            this.lblPGBoardB.Size = new Size(66, 13);
            this.lblPGBoardB.TabIndex = 2;
            this.lblPGBoardB.Text = "PG &Board B:";
            // cmbPGRobotType
            this.cmbPGRobotType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbPGRobotType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPGRobotType.FormattingEnabled = true;
            this.cmbPGRobotType.IgnoreSelectionChange = false;
            this.cmbPGRobotType.Location = new Point(108, 96);
            this.cmbPGRobotType.Name = "cmbPGRobotType";
            this.cmbPGRobotType.Size = new Size(136, 21);
            this.cmbPGRobotType.TabIndex = 5;
            this.cmbPGRobotType.SelectedIndexChanged += new EventHandler(this.cmbPGRobotType_SelectedIndexChanged);
            // lblPGRobotType
            this.lblPGRobotType.AutoSize = true;
            this.lblPGRobotType.CaptionID = 2583;
            this.lblPGRobotType.Location = new Point(20, 100);
            this.lblPGRobotType.Name = "lblPGRobotType";
            this.lblPGRobotType.Size = new Size(66, 13);
            this.lblPGRobotType.TabIndex = 4;
            this.lblPGRobotType.Text = "Robot &Type:";
            // cmbPGJoints
            this.cmbPGJoints.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbPGJoints.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPGJoints.FormattingEnabled = true;
            this.cmbPGJoints.IgnoreSelectionChange = false;
            this.cmbPGJoints.Location = new Point(108, 132);
            this.cmbPGJoints.Name = "cmbPGJoints";
            this.cmbPGJoints.Size = new Size(48, 21);
            this.cmbPGJoints.TabIndex = 7;
            // lblPGJoints
            this.lblPGJoints.AutoSize = true;
            this.lblPGJoints.CaptionID = 2552;
            this.lblPGJoints.Location = new Point(20, 136);
            this.lblPGJoints.Name = "lblPGJoints";
            this.lblPGJoints.Size = new Size(69, 13);
            this.lblPGJoints.TabIndex = 6;
            this.lblPGJoints.Text = "Robot &Joints:";
            // cmbPGBoardA
            this.cmbPGBoardA.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbPGBoardA.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPGBoardA.FormattingEnabled = true;
            this.cmbPGBoardA.IgnoreSelectionChange = false;
            this.cmbPGBoardA.Location = new Point(108, 24);
            this.cmbPGBoardA.Name = "cmbPGBoardA";
            this.cmbPGBoardA.Size = new Size(76, 21);
            this.cmbPGBoardA.TabIndex = 1;
            this.cmbPGBoardA.SelectedIndexChanged += new EventHandler(this.cmbPGBoardA_SelectedIndexChanged);
            // lblPGBoardA
            this.lblPGBoardA.AutoSize = true;
            this.lblPGBoardA.CaptionID = 2582;
            this.lblPGBoardA.Location = new Point(20, 28);
            this.lblPGBoardA.Name = "lblPGBoardA";
            this.lblPGBoardA.Size = new Size(66, 13);
            this.lblPGBoardA.TabIndex = 0;
            this.lblPGBoardA.Text = "&PG Board A:";
            // btnCancel
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new Point(260, 372);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // btnOK
            this.btnOK.CaptionID = 1;
            this.btnOK.Location = new Point(160, 372);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // gboxAddRobot
            this.gboxAddRobot.Controls.Add(this.gboxGeneral);
            this.gboxAddRobot.Controls.Add(this.gboxSelectedRobot);
            this.gboxAddRobot.Controls.Add(this.gboxStandard);
            this.gboxAddRobot.Location = new Point(4, 0);
            this.gboxAddRobot.Name = "gboxAddRobot";
            this.gboxAddRobot.Size = new Size(506, 364);
            this.gboxAddRobot.TabIndex = 0;
            this.gboxAddRobot.TabStop = false;
            // gboxGeneral
            this.gboxGeneral.Controls.Add(this.txtName);
            this.gboxGeneral.Controls.Add(this.lblName);
            this.gboxGeneral.Controls.Add(this.lblSerial);
            this.gboxGeneral.Controls.Add(this.cmbMotionSystem);
            this.gboxGeneral.Controls.Add(this.txtSerial);
            this.gboxGeneral.Controls.Add(this.lblMotionSystem);
            this.gboxGeneral.Location = new Point(16, 12);
            this.gboxGeneral.Name = "gboxGeneral";
            this.gboxGeneral.Size = new Size(268, 120);
            this.gboxGeneral.TabIndex = 0;
            this.gboxGeneral.TabStop = false;
            // txtName
            this.txtName.Location = new Point(108, 16);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(132, 20);
            this.txtName.TabIndex = 1;
            this.txtName.KeyPress += new KeyPressEventHandler(this.txtName_KeyPress);
            // lblName
            this.lblName.AutoSize = true;
            this.lblName.CaptionID = 2021;
            this.lblName.Location = new Point(12, 20);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(38, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "&Name:";
            // lblSerial
            this.lblSerial.AutoSize = true;
            this.lblSerial.CaptionID = 2022;
            this.lblSerial.Location = new Point(12, 52);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new Size(46, 13);
            this.lblSerial.TabIndex = 2;
            this.lblSerial.Text = "&Serial #:";
            // cmbMotionSystem
            this.cmbMotionSystem.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbMotionSystem.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMotionSystem.FormattingEnabled = true;
            this.cmbMotionSystem.IgnoreSelectionChange = false;
            this.cmbMotionSystem.Location = new Point(108, 80);
            this.cmbMotionSystem.Name = "cmbMotionSystem";
            this.cmbMotionSystem.Size = new Size(136, 21);
            this.cmbMotionSystem.TabIndex = 5;
            this.cmbMotionSystem.SelectedIndexChanged += new EventHandler(this.cmbMotionSystem_SelectedIndexChanged);
            // txtSerial
            this.txtSerial.Location = new Point(108, 48);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new Size(96, 20);
            this.txtSerial.TabIndex = 3;
            // lblMotionSystem
            this.lblMotionSystem.AutoSize = true;
            this.lblMotionSystem.CaptionID = 2489;
            this.lblMotionSystem.Location = new Point(12, 84);
            this.lblMotionSystem.Name = "lblMotionSystem";
            this.lblMotionSystem.Size = new Size(79, 13);
            this.lblMotionSystem.TabIndex = 4;
            this.lblMotionSystem.Text = "&Motion System:";
            // gboxSelectedRobot
            this.gboxSelectedRobot.CaptionID = 3714;
            this.gboxSelectedRobot.Controls.Add(this.lblRobotMaxPayloadLabel);
            this.gboxSelectedRobot.Controls.Add(this.lblRobotMaxPayload);
            this.gboxSelectedRobot.Controls.Add(this.lblRobotModel);
            this.gboxSelectedRobot.Controls.Add(this.lblRobotLengthLabel3);
            this.gboxSelectedRobot.Controls.Add(this.lblRobotLength3);
            this.gboxSelectedRobot.Controls.Add(this.lblRobotLengthLabel2);
            this.gboxSelectedRobot.Controls.Add(this.lblRobotLength2);
            this.gboxSelectedRobot.Controls.Add(this.lblRobotLengthLabel1);
            this.gboxSelectedRobot.Controls.Add(this.lblRobotTypeLabel);
            this.gboxSelectedRobot.Controls.Add(this.lblRobotLength1);
            this.gboxSelectedRobot.Controls.Add(this.lblRobotDisplayType);
            this.gboxSelectedRobot.Controls.Add(this.lblRobotModelLabel);
            this.gboxSelectedRobot.Controls.Add(this.picRobot);
            this.gboxSelectedRobot.Location = new Point(300, 12);
            this.gboxSelectedRobot.Name = "gboxSelectedRobot";
            this.gboxSelectedRobot.Size = new Size(190, 340);
            this.gboxSelectedRobot.TabIndex = 2;
            this.gboxSelectedRobot.TabStop = false;
            this.gboxSelectedRobot.Text = "Selected Robot";
            // lblRobotMaxPayloadLabel
            this.lblRobotMaxPayloadLabel.AutoSize = true;
            this.lblRobotMaxPayloadLabel.CaptionID = 1679;
            this.lblRobotMaxPayloadLabel.Location = new Point(20, 128);
            this.lblRobotMaxPayloadLabel.Name = "lblRobotMaxPayloadLabel";
            this.lblRobotMaxPayloadLabel.Size = new Size(70, 13);
            this.lblRobotMaxPayloadLabel.TabIndex = 10;
            this.lblRobotMaxPayloadLabel.Text = "Max payload:";
            // lblRobotMaxPayload
            this.lblRobotMaxPayload.AutoSize = true;
            this.lblRobotMaxPayload.Location = new Point(104, 128);
            this.lblRobotMaxPayload.Name = "lblRobotMaxPayload";
            this.lblRobotMaxPayload.Size = new Size(44, 13);
            this.lblRobotMaxPayload.TabIndex = 11;
            this.lblRobotMaxPayload.Text = "payload";
            // lblRobotModel
            this.lblRobotModel.AutoSize = true;
            this.lblRobotModel.Location = new Point(104, 28);
            this.lblRobotModel.Name = "lblRobotModel";
            this.lblRobotModel.Size = new Size(35, 13);
            this.lblRobotModel.TabIndex = 1;
            this.lblRobotModel.Text = "model";
            // lblRobotLengthLabel3
            this.lblRobotLengthLabel3.AutoSize = true;
            this.lblRobotLengthLabel3.Location = new Point(20, 108);
            this.lblRobotLengthLabel3.Name = "lblRobotLengthLabel3";
            this.lblRobotLengthLabel3.Size = new Size(75, 13);
            this.lblRobotLengthLabel3.TabIndex = 8;
            this.lblRobotLengthLabel3.Text = "Z Axis Length:";
            // lblRobotLength3
            this.lblRobotLength3.AutoSize = true;
            this.lblRobotLength3.Location = new Point(104, 108);
            this.lblRobotLength3.Name = "lblRobotLength3";
            this.lblRobotLength3.Size = new Size(42, 13);
            this.lblRobotLength3.TabIndex = 9;
            this.lblRobotLength3.Text = "length3";
            // lblRobotLengthLabel2
            this.lblRobotLengthLabel2.AutoSize = true;
            this.lblRobotLengthLabel2.Location = new Point(20, 88);
            this.lblRobotLengthLabel2.Name = "lblRobotLengthLabel2";
            this.lblRobotLengthLabel2.Size = new Size(75, 13);
            this.lblRobotLengthLabel2.TabIndex = 6;
            this.lblRobotLengthLabel2.Text = "Y Axis Length:";
            // lblRobotLength2
            this.lblRobotLength2.AutoSize = true;
            this.lblRobotLength2.Location = new Point(104, 88);
            this.lblRobotLength2.Name = "lblRobotLength2";
            this.lblRobotLength2.Size = new Size(42, 13);
            this.lblRobotLength2.TabIndex = 7;
            this.lblRobotLength2.Text = "length2";
            // lblRobotLengthLabel1
            this.lblRobotLengthLabel1.AutoSize = true;
            this.lblRobotLengthLabel1.Location = new Point(20, 68);
            this.lblRobotLengthLabel1.Name = "lblRobotLengthLabel1";
            this.lblRobotLengthLabel1.Size = new Size(75, 13);
            this.lblRobotLengthLabel1.TabIndex = 4;
            this.lblRobotLengthLabel1.Text = "X Axis Length:";
            // lblRobotTypeLabel
            this.lblRobotTypeLabel.AutoSize = true;
            this.lblRobotTypeLabel.CaptionID = 280;
            this.lblRobotTypeLabel.Location = new Point(20, 48);
            this.lblRobotTypeLabel.Name = "lblRobotTypeLabel";
            this.lblRobotTypeLabel.Size = new Size(34, 13);
            this.lblRobotTypeLabel.TabIndex = 2;
            this.lblRobotTypeLabel.Text = "Type:";
            // lblRobotLength1
            this.lblRobotLength1.AutoSize = true;
            this.lblRobotLength1.Location = new Point(104, 68);
            this.lblRobotLength1.Name = "lblRobotLength1";
            this.lblRobotLength1.Size = new Size(42, 13);
            this.lblRobotLength1.TabIndex = 5;
            this.lblRobotLength1.Text = "length1";
            // lblRobotDisplayType
            this.lblRobotDisplayType.AutoSize = true;
            this.lblRobotDisplayType.Location = new Point(104, 48);
            this.lblRobotDisplayType.Name = "lblRobotDisplayType";
            this.lblRobotDisplayType.Size = new Size(27, 13);
            this.lblRobotDisplayType.TabIndex = 3;
            this.lblRobotDisplayType.Text = "type";
            // lblRobotModelLabel
            this.lblRobotModelLabel.AutoSize = true;
            this.lblRobotModelLabel.CaptionID = 2025;
            this.lblRobotModelLabel.Location = new Point(20, 28);
            this.lblRobotModelLabel.Name = "lblRobotModelLabel";
            this.lblRobotModelLabel.Size = new Size(39, 13);
            this.lblRobotModelLabel.TabIndex = 0;
            this.lblRobotModelLabel.Text = "&Model:";
            // picRobot
            this.picRobot.BackColor = Color.White;
            this.picRobot.BorderStyle = BorderStyle.Fixed3D;
            this.picRobot.Location = new Point(20, 160);
            this.picRobot.Name = "picRobot";
            this.picRobot.Size = new Size(150, 150);
            this.picRobot.SizeMode = PictureBoxSizeMode.Zoom;
            this.picRobot.TabIndex = 0;
            this.picRobot.TabStop = false;
            // gboxStandard
            this.gboxStandard.Controls.Add(this.gboxPG);
            this.gboxStandard.Controls.Add(this.cmbAxes);
            this.gboxStandard.Controls.Add(this.lblJoints);
            this.gboxStandard.Controls.Add(this.cmbRobotType);
            this.gboxStandard.Controls.Add(this.lblRobotFamily);
            this.gboxStandard.Controls.Add(this.cmbModel);
            this.gboxStandard.Controls.Add(this.cmbDriveUnit);
            this.gboxStandard.Controls.Add(this.lblDriveUnit);
            this.gboxStandard.Controls.Add(this.lblModel);
            this.gboxStandard.Controls.Add(this.cmbSeries);
            this.gboxStandard.Controls.Add(this.lblSeries);
            this.gboxStandard.Location = new Point(16, 140);
            this.gboxStandard.Name = "gboxStandard";
            this.gboxStandard.Size = new Size(268, 212);
            this.gboxStandard.TabIndex = 1;
            this.gboxStandard.TabStop = false;
            // cmbAxes
            this.cmbAxes.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbAxes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAxes.FormattingEnabled = true;
            this.cmbAxes.IgnoreSelectionChange = false;
            this.cmbAxes.Location = new Point(104, 96);
            this.cmbAxes.Name = "cmbAxes";
            this.cmbAxes.Size = new Size(48, 21);
            this.cmbAxes.TabIndex = 5;
            this.cmbAxes.SelectedIndexChanged += new EventHandler(this.cmbAxes_SelectedIndexChanged);
            // lblJoints
            this.lblJoints.AutoSize = true;
            this.lblJoints.CaptionID = 2552;
            this.lblJoints.Location = new Point(16, 100);
            this.lblJoints.Name = "lblJoints";
            this.lblJoints.Size = new Size(69, 13);
            this.lblJoints.TabIndex = 4;
            this.lblJoints.Text = "Robot &Joints:";
            // cmbRobotType
            this.cmbRobotType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbRobotType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRobotType.FormattingEnabled = true;
            this.cmbRobotType.IgnoreSelectionChange = false;
            this.cmbRobotType.Location = new Point(104, 60);
            this.cmbRobotType.Name = "cmbRobotType";
            this.cmbRobotType.Size = new Size(136, 21);
            this.cmbRobotType.TabIndex = 3;
            this.cmbRobotType.SelectedIndexChanged += new EventHandler(this.cmbRobotType_SelectedIndexChanged);
            // lblRobotFamily
            this.lblRobotFamily.AutoSize = true;
            this.lblRobotFamily.CaptionID = 4358;
            this.lblRobotFamily.Location = new Point(16, 64);
            this.lblRobotFamily.Name = "lblRobotFamily";
            this.lblRobotFamily.Size = new Size(71, 13);
            this.lblRobotFamily.TabIndex = 2;
            this.lblRobotFamily.Text = "Robot &Family:";
            // cmbModel
            this.cmbModel.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbModel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbModel.FormattingEnabled = true;
            this.cmbModel.IgnoreSelectionChange = false;
            this.cmbModel.Location = new Point(104, 168);
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.Size = new Size(136, 21);
            this.cmbModel.TabIndex = 9;
            this.cmbModel.SelectedIndexChanged += new EventHandler(this.cmbModel_SelectedIndexChanged);
            // cmbDriveUnit
            this.cmbDriveUnit.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbDriveUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDriveUnit.FormattingEnabled = true;
            this.cmbDriveUnit.IgnoreSelectionChange = false;
            this.cmbDriveUnit.Location = new Point(104, 24);
            this.cmbDriveUnit.Name = "cmbDriveUnit";
            this.cmbDriveUnit.Size = new Size(100, 21);
            this.cmbDriveUnit.TabIndex = 1;
            this.cmbDriveUnit.SelectedIndexChanged += new EventHandler(this.cmbDriveUnit_SelectedIndexChanged);
            // lblDriveUnit
            this.lblDriveUnit.AutoSize = true;
            this.lblDriveUnit.CaptionID = 2027;
            this.lblDriveUnit.Location = new Point(16, 28);
            this.lblDriveUnit.Name = "lblDriveUnit";
            this.lblDriveUnit.Size = new Size(57, 13);
            this.lblDriveUnit.TabIndex = 0;
            this.lblDriveUnit.Text = "&Drive Unit:";
            // lblModel
            this.lblModel.AutoSize = true;
            this.lblModel.CaptionID = 2025;
            this.lblModel.Location = new Point(16, 168);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new Size(39, 13);
            this.lblModel.TabIndex = 8;
            this.lblModel.Text = "&Model:";
            // cmbSeries
            this.cmbSeries.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbSeries.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSeries.FormattingEnabled = true;
            this.cmbSeries.IgnoreSelectionChange = false;
            this.cmbSeries.Location = new Point(104, 132);
            this.cmbSeries.Name = "cmbSeries";
            this.cmbSeries.Size = new Size(100, 21);
            this.cmbSeries.TabIndex = 7;
            this.cmbSeries.SelectedIndexChanged += new EventHandler(this.cmbSeries_SelectedIndexChanged);
            // lblSeries
            this.lblSeries.AutoSize = true;
            this.lblSeries.CaptionID = 2023;
            this.lblSeries.Location = new Point(16, 136);
            this.lblSeries.Name = "lblSeries";
            this.lblSeries.Size = new Size(39, 13);
            this.lblSeries.TabIndex = 6;
            this.lblSeries.Text = "S&eries:";
            // frmAddRobot
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(516, 403);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gboxAddRobot);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddRobot";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Add New Robot";
            this.HelpButtonClicked += new CancelEventHandler(this.frmAddRobot_HelpButtonClicked);
            this.Load += new EventHandler(this.frmAddRobot_Load);
            this.HelpRequested += new HelpEventHandler(this.frmAddRobot_HelpRequested);
            this.gboxPG.ResumeLayout(false);
            this.gboxPG.PerformLayout();
            this.gboxAddRobot.ResumeLayout(false);
            this.gboxGeneral.ResumeLayout(false);
            this.gboxGeneral.PerformLayout();
            this.gboxSelectedRobot.ResumeLayout(false);
            this.gboxSelectedRobot.PerformLayout();
            ((ISupportInitialize)this.picRobot).EndInit();
            this.gboxStandard.ResumeLayout(false);
            this.gboxStandard.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The image folder and file use the series text up to its first dash. Example: "AB-12"
        /// looks for GUI\Images\AB\thumb_AB.jpg under the application path. A dash at position 0
        /// keeps the whole text. A missing file clears the picture instead of throwing.
        /// </summary>
        public static void LoadRobotImage(ecCore appMain, PictureBox picRobot, string series)
        {
            string filename;
            int index;
            string format = series;
            // A null series throws here; UpdateRobotDisplay passes the text only when it is not
            // empty.
            index = series.IndexOf("-");
            if (index > 0) {
                format = series.Substring(0, index);
            }
            // No separator is added after AppDriveAndPath, so the result is a valid path only when
            // that value ends with a backslash.
            filename = string.Format("{0}GUI\\Images\\{1}\\thumb_{2}.jpg", ecCore.AppDriveAndPath, format, format);
            if (File.Exists(filename)) {
                // Load reads the image from the file at once and replaces the current picture.
                picRobot.Load(filename);
            } else {
                picRobot.Image = null;
            }
        }

        /// <summary>
        /// Rebuilds the joint-count choices for a pulse-generator robot from the free channels on
        /// board A, then on board B if one is picked. The cap is 7 joints when the selected PG
        /// robot type has value 1 (Joint) and 4 otherwise (Cartesian). If no channel is free the
        /// list stays empty.
        /// </summary>
        private void LoadPGJointList()
        {
            int maxJoints;
            // Requires a PG robot type to be selected; load selects index 0 right after filling
            // that list.
            if (((SListItem)this.cmbPGRobotType.SelectedItem).Value != 1) {
                maxJoints = 4;
            } else {
                maxJoints = 7;
            }
            int channel;
            bool[] channelsUsed;
            ecCore appMain;
            int jointCount;
            // Clearing drops any earlier joint choice, and nothing is reselected here, so the user
            // picks a count again after each rebuild.
            this.cmbPGJoints.Items.Clear();
            int usableChannels = 0;
            // Board list values are 1-based board numbers, so subtracting 1 gives the index into
            // PGBoards. Example: board value 1 reads PGBoards[0].
            int boardIndex = ((SListItem)this.cmbPGBoardA.SelectedItem).Value - 1;
            channel = 0;
            appMain = this.AppMain;
            // ChannelsUsed is read again on every pass, so the loop bound follows the array the
            // controller currently returns.
            channelsUsed = appMain.Controller.PGBoards[boardIndex].ChannelsUsed;
            if (0 < channelsUsed.Length)
            {
                do
                {
                    // A used channel still counts when editing, as long as its index is below the
                    // robot's current PG joint count, because those channels belong to the robot
                    // being changed. Example: a robot with 3 PG joints frees channels 0 to 2 on
                    // board A for itself.
                    if (!channelsUsed[channel] || (!this.ChangeMode ? false : this.AppMain.Robots[this.m_robotNumber].NumOfPGJoints > channel))
                    {
                        usableChannels = usableChannels + 1;
                        if (usableChannels >= maxJoints)
                        {
                            // Breaking at the cap stops the count, and any further free channels
                            // on the board are ignored.
                            break;
                        }
                    }
                    channel = channel + 1;
                    appMain = this.AppMain;
                    channelsUsed = appMain.Controller.PGBoards[boardIndex].ChannelsUsed;
                }
                while (channel < channelsUsed.Length);
            }
            // Board B is counted only when an entry past the "none" item at index 0 is selected
            // and board A did not already reach the cap.
            if (this.cmbPGBoardB.SelectedIndex > 0 && usableChannels < maxJoints)
            {
                // Same 1-based to 0-based conversion for board B; the "none" entry at index 0
                // never reaches this line.
                boardIndex = ((SListItem)this.cmbPGBoardB.SelectedItem).Value - 1;
                channel = 0;
                appMain = this.AppMain;
                channelsUsed = appMain.Controller.PGBoards[boardIndex].ChannelsUsed;
                if (0 < channelsUsed.Length)
                {
                    do
                    {
                        // On board B the robot's own channels are tested with an offset of 4, so
                        // board A is taken to provide the first four joints. Example: a robot with
                        // 6 PG joints holds channels 0 and 1 of board B.
                        if (!channelsUsed[channel] || (!this.ChangeMode ? false : this.AppMain.Robots[this.m_robotNumber].NumOfPGJoints > channel + 4))
                        {
                            usableChannels = usableChannels + 1;
                            // Example: with the Cartesian cap of 4, three free channels on board A
                            // and five on board B stop the count at 4 after one channel of B.
                            if (usableChannels >= maxJoints)
                            {
                                break;
                            }
                        }
                        channel = channel + 1;
                        appMain = this.AppMain;
                        channelsUsed = appMain.Controller.PGBoards[boardIndex].ChannelsUsed;
                    }
                    while (channel < channelsUsed.Length);
                }
            }
            // Offers every count from 1 up to the number of usable channels. Example: 5 free
            // channels give the choices "1" to "5".
            jointCount = 1;
            // With no usable channel the list stays empty and no joint count can be chosen.
            if (1 <= usableChannels)
            {
                do
                {
                    int id = jointCount;
                    this.cmbPGJoints.Items.Add(id.ToString());
                    jointCount = jointCount + 1;
                }
                while (jointCount <= usableChannels);
            }
        }

        /// <summary>
        /// Fills the series list with the distinct series in m_robotInfo whose family code matches
        /// the selected robot family: 2 for Cartesian, 3 for SCARA, 5 for six-axis. Any other
        /// family adds nothing. With append set, the list is not cleared, so a second query can add
        /// its series without duplicates.
        /// </summary>
        private void LoadSeriesList(bool append)
        {
            CController.SRobotInfo[] mRobotInfo;
            int infoIndex;
            bool familyMatches;
            SolneLinFamily solneLinFamily;
            string series;
            // Saves the current cursor and shows the wait cursor while the list is rebuilt; the
            // saved cursor is put back at the end.
            Cursor cursor = Utils.GetCursor();
            Utils.SetCursor(Cursors.WaitCursor);
            // The family comes from the selected family entry's value, so a family has to be
            // selected before this runs.
            solneLinFamily = (SolneLinFamily)(((SListItem)this.cmbRobotType.SelectedItem).Value);
            if (!append)
            {
                // Without append the list is cleared first, which also clears the series
                // selection.
                this.cmbSeries.Items.Clear();
            }
            infoIndex = 0;
            mRobotInfo = this.m_robotInfo;
            // m_robotInfo must already be filled by cmbAxes_SelectedIndexChanged; the load handler
            // sets it to null, so reading Length before that query would throw.
            if (0 < mRobotInfo.Length)
            {
                do
                {
                    switch (solneLinFamily)
                    {
                        case SolneLinFamily.Cartesian:
                            {
                                // family is each entry's own code as returned by the controller,
                                // and only exact matches on these three codes are kept.
                                familyMatches = mRobotInfo[infoIndex].family == 2;
                                break;
                            }
                        case SolneLinFamily.Scara:
                            {
                                familyMatches = mRobotInfo[infoIndex].family == 3;
                                break;
                            }
                        case SolneLinFamily.SixAxis:
                            {
                                familyMatches = mRobotInfo[infoIndex].family == 5;
                                break;
                            }
                        default:
                            {
                                familyMatches = false;
                                break;
                            }
                    }
                    if (familyMatches)
                    {
                        series = mRobotInfo[infoIndex].series;
                        bool exists = false;
                        int index = 0;
                        if (0 < this.cmbSeries.Items.Count)
                        {
                            do
                            {
                                // The duplicate check is a linear, case-sensitive string compare
                                // against the current items, so each series appears once even when
                                // many models share it.
                                if (series == (string)this.cmbSeries.Items[index])
                                {
                                    exists = true;
                                    break;
                                }
                                index = index + 1;
                            }
                            while (index < this.cmbSeries.Items.Count);
                        }
                        if (!exists)
                        {
                            // Items keep the order in which their series first appear in
                            // m_robotInfo. Example: models in series S, S, T give the list S, T.
                            this.cmbSeries.Items.Add(series);
                        }
                    }
                    infoIndex = infoIndex + 1;
                    mRobotInfo = this.m_robotInfo;
                }
                while (infoIndex < mRobotInfo.Length);
            }
            Utils.SetCursor(cursor);
        }

        /// <summary>
        /// Shows the chosen model, type, picture, axis lengths and payload. Sizes appear only when
        /// a model is selected, because m_selectedRobotInfo is read only then.
        /// </summary>
        private void UpdateRobotDisplay()
        {
            bool modelSelected = false;
            // The model label mirrors cmbModel's text; an empty text shows "???" and skips the
            // size and payload rows.
            if (!string.IsNullOrEmpty(this.cmbModel.Text))
            {
                this.lblRobotModel.Text = this.cmbModel.Text;
                modelSelected = true;
            }
            else
            {
                this.lblRobotModel.Text = "???";
            }
            // The type row is hidden when the series handler found no type name.
            if (!string.IsNullOrEmpty(this.m_robotTypeName))
            {
                this.lblRobotDisplayType.Text = this.m_robotTypeName;
                this.lblRobotDisplayType.Visible = true;
            }
            else
            {
                this.lblRobotDisplayType.Text = "???";
                this.lblRobotDisplayType.Visible = false;
            }
            // The picture follows the series, not the model, so every model in a series shows the
            // same thumbnail.
            if (!string.IsNullOrEmpty(this.cmbSeries.Text))
            {
                frmAddRobot.LoadRobotImage(this.AppMain, this.picRobot, this.cmbSeries.Text);
            }
            else
            {
                this.picRobot.Image = null;
            }
            if (modelSelected)
            {
                double xLength;
                double yLength;
                double zLength;
                // The type value is shifted by 1, so case 0 is type 1. Types with one or two
                // lengths move the payload row up into the first hidden row so no gap is left.
                switch (((CController.SRobotInfo)this.m_selectedRobotInfo).type - 1)
                {
                    case 0:
                        {
                            // Type 1 hides every size and payload row; the payload text below is
                            // still written but stays hidden.
                            this.lblRobotLengthLabel1.Visible = false;
                            this.lblRobotLength1.Visible = false;
                            this.lblRobotLengthLabel2.Visible = false;
                            this.lblRobotLength2.Visible = false;
                            this.lblRobotLengthLabel3.Visible = false;
                            this.lblRobotLength3.Visible = false;
                            this.lblRobotMaxPayloadLabel.Visible = false;
                            this.lblRobotMaxPayload.Visible = false;
                            this.lblRobotMaxPayloadLabel.Visible = false;
                            this.lblRobotMaxPayload.Visible = false;
                            break;
                        }
                    case 1:
                        {
                            // Caption 2816 serves as a format string whose placeholder receives
                            // the axis name.
                            this.lblRobotLengthLabel1.Text = string.Format(CCaptions.GetCaption(2816), "X");
                            xLength = ((CController.SRobotInfo)this.m_selectedRobotInfo).xLength;
                            // Lengths use the current culture's number format followed by " mm".
                            // Example: 350.5 gives "350.5 mm" where the dot is the decimal
                            // separator.
                            this.lblRobotLength1.Text = string.Concat(xLength.ToString(), " mm");
                            this.lblRobotLengthLabel2.Text = string.Format(CCaptions.GetCaption(2816), "Y");
                            yLength = ((CController.SRobotInfo)this.m_selectedRobotInfo).yLength;
                            this.lblRobotLength2.Text = string.Concat(yLength.ToString(), " mm");
                            this.lblRobotLengthLabel3.Text = string.Format(CCaptions.GetCaption(2816), "Z");
                            zLength = ((CController.SRobotInfo)this.m_selectedRobotInfo).zLength;
                            this.lblRobotLength3.Text = string.Concat(zLength.ToString(), " mm");
                            this.lblRobotLengthLabel1.Visible = true;
                            this.lblRobotLength1.Visible = true;
                            this.lblRobotLengthLabel2.Visible = true;
                            this.lblRobotLength2.Visible = true;
                            this.lblRobotLengthLabel3.Visible = true;
                            this.lblRobotLength3.Visible = true;
                            this.lblRobotMaxPayloadLabel.Visible = true;
                            this.lblRobotMaxPayload.Visible = true;
                            break;
                        }
                    case 2:
                    case 5:
                        {
                            // Types 3 and 6 show a combined J1 + J2 reach from xLength and a Z
                            // stroke from zLength; yLength is not shown.
                            this.lblRobotLengthLabel1.Text = string.Format(CCaptions.GetCaption(2816), "J1 + J2");
                            xLength = ((CController.SRobotInfo)this.m_selectedRobotInfo).xLength;
                            this.lblRobotLength1.Text = string.Concat(xLength.ToString(), " mm");
                            this.lblRobotLengthLabel2.Text = string.Format(CCaptions.GetCaption(2816), "Z");
                            zLength = ((CController.SRobotInfo)this.m_selectedRobotInfo).zLength;
                            this.lblRobotLength2.Text = string.Concat(zLength.ToString(), " mm");
                            this.lblRobotLengthLabel1.Visible = true;
                            this.lblRobotLength1.Visible = true;
                            this.lblRobotLengthLabel2.Visible = true;
                            this.lblRobotLength2.Visible = true;
                            this.lblRobotLengthLabel3.Visible = false;
                            this.lblRobotLength3.Visible = false;
                            this.lblRobotMaxPayloadLabel.Visible = true;
                            this.lblRobotMaxPayload.Visible = true;
                            // Point is a struct, so the payload labels receive copies of the third
                            // row's positions.
                            Point location = this.lblRobotLengthLabel3.Location;
                            this.lblRobotMaxPayloadLabel.Location = location;
                            location = this.lblRobotLength3.Location;
                            this.lblRobotMaxPayload.Location = location;
                            break;
                        }
                    case 3:
                        {
                            // Type 4 uses caption 281 as a fixed label for xLength, with Z from
                            // zLength in the second row.
                            this.lblRobotLengthLabel1.Text = CCaptions.GetCaption(281);
                            xLength = ((CController.SRobotInfo)this.m_selectedRobotInfo).xLength;
                            this.lblRobotLength1.Text = string.Concat(xLength.ToString(), " mm");
                            this.lblRobotLengthLabel2.Text = string.Format(CCaptions.GetCaption(2816), "Z");
                            zLength = ((CController.SRobotInfo)this.m_selectedRobotInfo).zLength;
                            this.lblRobotLength2.Text = string.Concat(zLength.ToString(), " mm");
                            this.lblRobotLengthLabel1.Visible = true;
                            this.lblRobotLength1.Visible = true;
                            this.lblRobotLengthLabel2.Visible = true;
                            this.lblRobotLength2.Visible = true;
                            this.lblRobotLengthLabel3.Visible = false;
                            this.lblRobotLength3.Visible = false;
                            this.lblRobotMaxPayloadLabel.Visible = true;
                            this.lblRobotMaxPayload.Visible = true;
                            Point location1 = this.lblRobotLengthLabel3.Location;
                            this.lblRobotMaxPayloadLabel.Location = location1;
                            location1 = this.lblRobotLength3.Location;
                            this.lblRobotMaxPayload.Location = location1;
                            break;
                        }
                    case 4:
                    case 6:
                        {
                            // Types 5 and 7 show only xLength under caption 281, so the payload
                            // moves up into the second row.
                            this.lblRobotLengthLabel1.Text = CCaptions.GetCaption(281);
                            xLength = ((CController.SRobotInfo)this.m_selectedRobotInfo).xLength;
                            this.lblRobotLength1.Text = string.Concat(xLength.ToString(), " mm");
                            this.lblRobotLengthLabel1.Visible = true;
                            this.lblRobotLength1.Visible = true;
                            this.lblRobotLengthLabel2.Visible = false;
                            this.lblRobotLength2.Visible = false;
                            this.lblRobotLengthLabel3.Visible = false;
                            this.lblRobotLength3.Visible = false;
                            this.lblRobotMaxPayloadLabel.Visible = true;
                            this.lblRobotMaxPayload.Visible = true;
                            Point location2 = this.lblRobotLengthLabel2.Location;
                            this.lblRobotMaxPayloadLabel.Location = location2;
                            location2 = this.lblRobotLength2.Location;
                            this.lblRobotMaxPayload.Location = location2;
                            break;
                        }
                }
                // Written for every type once a model is selected. Example: maxPayload 6 shows "6
                // kg".
                this.lblRobotMaxPayload.Text = string.Format("{0} kg", ((CController.SRobotInfo)this.m_selectedRobotInfo).maxPayload);
            }
            else
            {
                // Without a model, all size and payload rows are hidden, leaving only the model
                // and type rows and the picture.
                this.lblRobotLengthLabel1.Visible = false;
                this.lblRobotLength1.Visible = false;
                this.lblRobotLengthLabel2.Visible = false;
                this.lblRobotLength2.Visible = false;
                this.lblRobotLengthLabel3.Visible = false;
                this.lblRobotLength3.Visible = false;
                this.lblRobotMaxPayloadLabel.Visible = false;
                this.lblRobotMaxPayload.Visible = false;
            }
        }

        /// <summary>
        /// Sets captions, per-language layout and the lists. In change mode it also loads the
        /// robot's stored data and preselects its settings. m_loading stays true throughout so the
        /// PG board B and PG robot type handlers skip redundant list rebuilds.
        /// </summary>
        private void frmAddRobot_Load(object sender, EventArgs e)
        {
            bool axisConfig = false;
            CRobot robot;
            CController.SPGBoard item;
            int ignoreAmps;
            int index;
            int boardNumber;
            Point location;
            string robotName;
            string serialNumber = null;
            robotName = null;
            robot = null;
            // Set before any list is filled, since filling and selecting items below fires the
            // selection handlers.
            this.m_loading = true;
            Utils.SetCursor(Cursors.WaitCursor);
            // Enter activates OK and Escape activates Cancel.
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            if (!ChangeMode)
            {
                // Caption 2028 titles the add dialog and caption 2387 titles the edit dialog.
                this.Text = CCaptions.GetCaption(2028);
            }
            else
            {
                this.Text = CCaptions.GetCaption(2387);
            }
            CCaptions.LoadCaptions(this.Controls);
            // Cleared so the type row starts hidden until a series supplies a type name.
            this.m_robotTypeName = "";
            // Language IDs other than 1, 3 and 5 keep the designer positions.
            int langID = ecCore.LangID;
            // Some language IDs need wider label columns, so input controls are shifted right; the
            // values are fixed pixel offsets before scaling.
            switch (langID)
            {
                case 1:
                    {
                        // Language 1 moves the general inputs to 124 and the standard lists to
                        // 108, and pulls the selected-robot labels left to 14.
                        this.txtName.Left = 124;
                        this.txtSerial.Left = 124;
                        this.cmbMotionSystem.Left = 124;
                        this.cmbDriveUnit.Left = 108;
                        this.cmbRobotType.Left = 108;
                        this.cmbAxes.Left = 108;
                        this.cmbSeries.Left = 108;
                        this.cmbModel.Left = 108;
                        this.lblRobotModelLabel.Left = 14;
                        this.lblRobotTypeLabel.Left = 14;
                        this.lblRobotLengthLabel1.Left = 14;
                        this.lblRobotLengthLabel2.Left = 14;
                        this.lblRobotLengthLabel3.Left = 14;
                        this.lblRobotMaxPayloadLabel.Left = 14;
                        break;
                    }
                case 3:
                    {
                        // Language 3 moves the general inputs to 134 and the standard lists to
                        // 116; txtName.Width is set twice, and the later value of 120 is the one
                        // that stays.
                        this.txtName.Left = 134;
                        this.txtName.Width = 134;
                        this.txtSerial.Left = 134;
                        this.cmbMotionSystem.Left = 134;
                        this.cmbMotionSystem.Width = 120;
                        this.lblRobotModelLabel.Left = 12;
                        this.lblRobotTypeLabel.Left = 12;
                        this.lblRobotLengthLabel1.Left = 12;
                        this.lblRobotLengthLabel2.Left = 12;
                        this.lblRobotLengthLabel3.Left = 12;
                        this.lblRobotMaxPayloadLabel.Left = 12;
                        this.cmbDriveUnit.Left = 116;
                        this.cmbRobotType.Left = 116;
                        this.cmbAxes.Left = 116;
                        this.cmbSeries.Left = 116;
                        this.cmbModel.Left = 116;
                        this.txtName.Width = 120;
                        break;
                    }
                case 5:
                    {
                        // Language 5 uses relative shifts. Example: txtName at Left 108 and Width
                        // 132 becomes Left 128 and Width 122, so its right edge moves from 240 to
                        // 250.
                        this.txtName.Left = this.txtName.Left + 20;
                        this.txtName.Width = this.txtName.Width - 10;
                        this.txtSerial.Left = this.txtSerial.Left + 20;
                        this.txtSerial.Width = this.txtSerial.Width - 10;
                        this.cmbMotionSystem.Left = this.cmbMotionSystem.Left + 20;
                        this.cmbMotionSystem.Width = this.cmbMotionSystem.Width - 10;
                        break;
                    }
            }
            if (!ChangeMode)
            {
                // A new robot is numbered one past the current count, so robot numbers are
                // 1-based.
                this.m_robotNumber = this.AppMain.Robots.Count + 1;
            }
            else
            {
                int robotNumber = this.RobotNumber;
                this.m_robotNumber = robotNumber;
                // Nine slots, matching the joint arrays built in cmbAxes_SelectedIndexChanged.
                this.m_currJointType = new int[9];
                // The name and serial are filled only when the query returns 0. Model, family,
                // type and joint types are passed by reference and read later whatever the result.
                if (this.AppMain.Controller.GetRobotInfo(robotNumber, ref this.m_currModel, ref robotName, ref serialNumber, ref this.m_currRobotFamily, ref this.m_currRobotType, ref this.m_currJointType, ref axisConfig) == 0)
                {
                    // Name and serial fill the text boxes only on success; otherwise the boxes
                    // stay empty for the user to fill in.
                    this.txtName.Text = robotName;
                    this.txtSerial.Text = serialNumber;
                }
            }
            // Amplifier checks are skipped in dry run or when the machine registry value
            // IgnoreAmps is set.
            if (!this.AppMain.Controller.DryRun && !Utils.GetMachineRegistryValue("Controller", "IgnoreAmps", false))
            {
                ignoreAmps = 0;
            }
            else
            {
                ignoreAmps = 1;
            }
            this.m_ignoreAmps = ignoreAmps != 0;
            // Cleared so that this dialog's joint-count query fills it fresh.
            this.m_robotInfo = null;
            // The PG panel is moved out of the standard panel onto its parent and placed at the
            // same spot, so hiding the standard panel does not also hide it.
            this.gboxPG.Parent = this.gboxStandard.Parent;
            location = this.gboxStandard.Location;
            this.gboxPG.Location = location;
            if (ChangeMode)
            {
                // Fetched only in change mode; robot stays null otherwise, and the conditions
                // below test ChangeMode before they touch it.
                robot = this.AppMain.Robots[this.RobotNumber];
            }
            // A motion system is offered if the controller can add one or if the robot being
            // edited already uses it, so editing works even when no new robot of that kind fits.
            if (this.AppMain.Controller.CanAddStandardRobot || (ChangeMode ? robot.MotionSystemType == CRobot.EMotionSystemType.Standard : false))
            {
                // The item values 1 and 2 are later compared with the robot's motion system type,
                // cast to int, to preselect an entry.
                this.cmbMotionSystem.Items.Add(new SListItem("Standard", 1));
            }
            if (this.AppMain.Controller.CanAddPGRobot || (ChangeMode ? robot.MotionSystemType == CRobot.EMotionSystemType.PulseGen : false))
            {
                this.cmbMotionSystem.Items.Add(new SListItem("PG", 2));
                index = 0;
                if (0 < this.AppMain.Controller.PGBoards.Length)
                {
                    do
                    {
                        item = this.AppMain.Controller.PGBoards[index];
                        // In change mode fully used boards stay listed, since the edited robot may
                        // occupy their channels.
                        if (item.Installed && item.SystemType != CController.EPGSystemType.Encoder && (!item.AllChannelsUsed || ChangeMode))
                        {
                            // Board numbers are shown and stored 1-based. Example: PGBoards[0] is
                            // listed as "1".
                            boardNumber = index + 1;
                            this.cmbPGBoardA.Items.Add(new SListItem(boardNumber.ToString(), boardNumber));
                        }
                        index = index + 1;
                    }
                    while (index < this.AppMain.Controller.PGBoards.Length);
                }
                // Board B starts disabled with only the "none" entry (caption 2423, value 0) until
                // board A's handler offers more.
                this.lblPGBoardB.Enabled = false;
                this.cmbPGBoardB.Enabled = false;
                this.cmbPGBoardB.Items.Add(new SListItem(CCaptions.GetCaption(2423), 0));
            }
            // Widths set later by the motion-system handler go through Utils.ScaleX, since they
            // are assigned after this call.
            Utils.MyPerformScaling(this);
            // Filling the drive unit list is expected to trigger the chain through family, joints
            // and series, which fills m_robotInfo; the model lookup below needs it.
            if (!ChangeMode || robot.MotionSystemType == CRobot.EMotionSystemType.Standard)
            {
                this.LoadDriveUnitList();
            }
            // Cartesian is added first, so index 0 makes it the default PG type.
            this.cmbPGRobotType.Items.Add(new SListItem("Cartesian", 2));
            this.cmbPGRobotType.Items.Add(new SListItem("Joint", 1));
            // m_loading is true, so this selection does not rebuild the PG joint list.
            this.cmbPGRobotType.SelectedIndex = 0;
            if (ChangeMode)
            {
                ValueType sRobotInfo = null;
                // Locks the drive unit list in change mode.
                this.cmbDriveUnit.Enabled = false;
                index = 0;
                if (0 < this.cmbMotionSystem.Items.Count)
                {
                    do
                    {
                        // A linear search for the entry whose value matches the robot's motion
                        // system; if none matches, nothing is selected here and the default near
                        // the end picks index 0.
                        if (((SListItem)this.cmbMotionSystem.Items[index]).Value != (int)robot.MotionSystemType)
                        {
                            index = index + 1;
                        }
                        else
                        {
                            // Selecting the entry runs the motion-system handler, which sets the
                            // panel layout and dialog width.
                            this.cmbMotionSystem.SelectedIndex = index;
                            break;
                        }
                    }
                    while (index < this.cmbMotionSystem.Items.Count);
                }
                // Locks the motion system so that an edit cannot switch between Standard and PG.
                this.cmbMotionSystem.Enabled = false;
                if (robot.MotionSystemType != CRobot.EMotionSystemType.Standard)
                {
                    index = 0;
                    if (0 < this.cmbPGRobotType.Items.Count)
                    {
                        do
                        {
                            SListItem item2 = (SListItem)this.cmbPGRobotType.Items[index];
                            // Compares the robot's type, cast to int, with the PG type values 2
                            // and 1.
                            if ((int)robot.Type != item2.Value)
                            {
                                index = index + 1;
                            }
                            else
                            {
                                // Its handler returns early while m_loading is set, so this choice
                                // does not rebuild the joint list during load.
                                this.cmbPGRobotType.SelectedIndex = index;
                                break;
                            }
                        }
                        while (index < this.cmbPGRobotType.Items.Count);
                    }
                    index = 0;
                    if (0 < this.cmbPGJoints.Items.Count)
                    {
                        do
                        {
                            // This search runs before the PG joint list is filled, since board A
                            // is selected only later through the motion-system handler; when that
                            // list is empty, nothing is preselected here.
                            if (robot.NumOfPGJoints != int.Parse((string)this.cmbPGJoints.Items[index]))
                            {
                                index = index + 1;
                            }
                            else
                            {
                                this.cmbPGJoints.SelectedIndex = index;
                                break;
                            }
                        }
                        while (index < this.cmbPGJoints.Items.Count);
                    }
                }
                else
                {
                    index = 0;
                    // Looks up the stored model by name, then selects its series and model. Each
                    // selection fires its handler and rebuilds the dependent list.
                    if (0 < this.m_robotInfo.Length)
                    {
                        do
                        {
                            // string.Compare is culture-sensitive and case-sensitive here; a zero
                            // result counts as the same model.
                            if (string.Compare(this.m_robotInfo[index].modelName, this.m_currModel) != 0)
                            {
                                index = index + 1;
                            }
                            else
                            {
                                // Assigning the struct to a ValueType variable boxes a copy, so a
                                // null value after the loop means no match.
                                sRobotInfo = this.m_robotInfo[index];
                                break;
                            }
                        }
                        while (index < this.m_robotInfo.Length);
                    }
                    // When the stored model is not among the candidates, the series and model
                    // chosen by the earlier cascade stay in place.
                    if (sRobotInfo != null)
                    {
                        index = 0;
                        if (0 < this.cmbSeries.Items.Count)
                        {
                            do
                            {
                                if (string.Compare(((CController.SRobotInfo)sRobotInfo).series, (string)this.cmbSeries.Items[index]) != 0)
                                {
                                    index = index + 1;
                                }
                                else
                                {
                                    // Selecting the series runs cmbSeries_SelectedIndexChanged,
                                    // which rebuilds the model list searched next.
                                    this.cmbSeries.SelectedIndex = index;
                                    break;
                                }
                            }
                            while (index < this.cmbSeries.Items.Count);
                        }
                        index = 0;
                        if (0 < this.cmbModel.Items.Count)
                        {
                            do
                            {
                                // Model items are compared by their SListItem text, which is the
                                // model name added by the series handler.
                                if (string.Compare(((CController.SRobotInfo)sRobotInfo).modelName, ((SListItem)this.cmbModel.Items[index]).Text) != 0)
                                {
                                    index = index + 1;
                                }
                                else
                                {
                                    this.cmbModel.SelectedIndex = index;
                                    break;
                                }
                            }
                            while (index < this.cmbModel.Items.Count);
                        }
                    }
                }
            }
            // The form is placed relative to the main form, since its StartPosition is Manual.
            this.AppMain.CenterOnMainForm(this);
            // For a new robot this first selection fires the motion-system handler, which starts
            // the chain that fills the other lists.
            if (this.cmbMotionSystem.SelectedIndex < 0)
            {
                // Needs at least one motion system in the list; in change mode a match found above
                // skips this assignment.
                this.cmbMotionSystem.SelectedIndex = 0;
            }
            // Resets to the default cursor rather than a saved one.
            Utils.SetCursor(Cursors.Default);
            // Cleared last, so handlers fired by the user afterwards rebuild their lists normally.
            this.m_loading = false;
        }

        private void frmAddRobot_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Cancelling stops the help cursor mode and shows the topic directly.
            e.Cancel = true;
            this.AppMain.ShowHelp(EHelpID.SetupCtrlrAddRobot);
        }

        /// <summary>
        /// F1 opens the same help topic as the title-bar help button.
        /// </summary>
        private void frmAddRobot_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.AppMain.ShowHelp(EHelpID.SetupCtrlrAddRobot);
        }

        /// <summary>
        /// Setting DialogResult closes a form shown with ShowDialog and returns Cancel to the
        /// caller.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Builds the joint descriptor array for the chosen joint count and asks the controller
        /// which robot models fit it, then refreshes the series list. Each used slot holds the
        /// drive unit's config flag ORed with a 1-based amplifier number. Example: with amps 0 and
        /// 2 free and two joints, the slots become flag|1 and flag|3.
        /// </summary>
        private void cmbAxes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int ampCount;
            int[] jointTypes;
            CDriveUnit driveUnit;
            int num3;
            CController.SRobotInfo[] mRobotInfo;
            int ampIndex;
            int num4;
            bool[] ampAvailable;
            CDriveUnit.SAmplifier[] amplifiers;
            CRobot.SJoint[] joints;
            int jointIndex;
            CRobot cRobot = null;
            CController.SRobotInfo[] sRobotInfoArr = null;
            // The joint count comes from the list text, and every item is a numeric string, so
            // int.Parse succeeds.
            int jointCount = int.Parse(this.cmbAxes.Text);
            Cursor cursor = Utils.GetCursor();
            Utils.SetCursor(Cursors.WaitCursor);
            // Both lists are cleared before the query, which also clears their selections so a
            // series can be selected again at the end.
            this.cmbModel.Items.Clear();
            this.cmbSeries.Items.Clear();
            // Nine slots, one per possible joint; unused slots stay 0.
            jointTypes = new int[9];
            Array.Clear(jointTypes, 0, jointTypes.Length);
            // The drive unit item's value indexes AppMain.DriveUnits directly.
            int driveUnitNumber = ((SListItem)this.cmbDriveUnit.SelectedItem).Value;
            driveUnit = this.AppMain.DriveUnits[driveUnitNumber];
            if (this.ChangeMode)
            {
                cRobot = this.AppMain.Robots[this.m_robotNumber];
            }
            ampCount = driveUnit.Amplifiers.Length;
            // One flag per amplifier, indexed from 0.
            ampAvailable = new bool[ampCount];
            num3 = 0;
            if (0 < ampCount)
            {
                do
                {
                    // When editing, an amplifier already assigned to one of this robot's joints
                    // counts as available, so the robot can keep its own amps.
                    ampAvailable[num3] = driveUnit.get_AmpAvailable(num3);
                    if (this.ChangeMode)
                    {
                        jointIndex = 0;
                        joints = cRobot.Joints;
                        if (0 < joints.Length)
                        {
                            // Joint amplifier numbers are 1-based, so amplifier index num3 matches
                            // AmpNumber num3 + 1.
                            int ampNumber = num3 + 1;
                            do
                            {
                                if (joints[jointIndex].AmpNumber == ampNumber)
                                {
                                    ampAvailable[num3] = true;
                                }
                                jointIndex = jointIndex + 1;
                                joints = cRobot.Joints;
                            }
                            while (jointIndex < joints.Length);
                        }
                    }
                    num3 = num3 + 1;
                }
                while (num3 < driveUnit.Amplifiers.Length);
            }
            // Example: three joints requested with only amplifier indexes 1 and 4 free fill slot 0
            // with flag|2 and slot 1 with flag|5, and leave slot 2 at 0.
            ampIndex = 0;
            num4 = 0;
            if (0 < ampAvailable.Length)
            {
                do
                {
                    if (ampAvailable[ampIndex])
                    {
                        // Each slot ORs the drive unit's config flag with the 1-based amplifier
                        // number; slots fill in amplifier order.
                        jointTypes[num4] = jointTypes[num4] | (int)driveUnit.ConfigFlag;
                        jointTypes[num4] = jointTypes[num4] | ampIndex + 1;
                        num4 = num4 + 1;
                        // Stops once the requested joint count is met; later free amps are left
                        // unused.
                        if (num4 == jointCount)
                        {
                            break;
                        }
                    }
                    ampIndex = ampIndex + 1;
                }
                while (ampIndex < ampAvailable.Length);
            }
            // A nonzero return is an error code. It is shown to the user and the series list is
            // left empty; the wait cursor is not restored on this path.
            int enumRobotInfo = this.AppMain.Controller.GetEnumRobotInfo(this.m_robotNumber, this.m_ignoreAmps, jointTypes, ref this.m_robotInfo);
            if (enumRobotInfo != 0)
            {
                Utils.MsgBox(this.AppMain.Controller.GetErrorMsg(enumRobotInfo));
            }
            else
            {
                ampIndex = 0;
                if (0 < this.m_robotInfo.Length)
                {
                    do
                    {
                        // Every returned entry shares the same jointTypes array, not a copy, so a later
                        // change to that array would show in all of them.
                        this.m_robotInfo[ampIndex].jointType = jointTypes;
                        ampIndex = ampIndex + 1;
                    }
                    while (ampIndex < this.m_robotInfo.Length);
                }
                // Rebuilds the series list from scratch for the first query's results.
                this.LoadSeriesList(false);
                int familyValue = ((SListItem)this.cmbRobotType.SelectedItem).Value;
                // For a Cartesian family (value 2) with two joints, a second query is run with the
                // joints placed from slot 1 onward, starting at amplifier index 1. Its results are
                // added to the first query's results, and the series list is extended rather than
                // rebuilt.
                if (familyValue == 2 && jointCount == 2)
                {
                    // A fresh array, so the first query's entries keep the array assigned to them
                    // above.
                    jointTypes = new int[9];
                    Array.Clear(jointTypes, 0, jointTypes.Length);
                    ampIndex = 1;
                    num4 = 0;
                    amplifiers = driveUnit.Amplifiers;
                    // Needs at least two amplifiers; with only one, the loop is skipped and the
                    // all-zero layout is still sent to the controller.
                    if (1 < amplifiers.Length)
                    {
                        do
                        {
                            // Example: with amplifier indexes 1 and 2 free, slot 1 becomes flag|2
                            // and slot 2 becomes flag|3; amplifier index 0 is never used in this
                            // layout.
                            if (ampAvailable[ampIndex])
                            {
                                // num4 is incremented before it is used as an index, so slot 0
                                // stays zero and the two joints fill slots 1 and 2.
                                num4 = num4 + 1;
                                jointTypes[num4] = jointTypes[num4] | (int)driveUnit.ConfigFlag;
                                jointTypes[num4] = jointTypes[num4] | ampIndex + 1;
                                if (num4 == 2)
                                {
                                    break;
                                }
                            }
                            ampIndex = ampIndex + 1;
                            amplifiers = driveUnit.Amplifiers;
                        }
                        while (ampIndex < amplifiers.Length);
                    }
                    // Keeps the first query's results so they can be copied into the merged array.
                    mRobotInfo = this.m_robotInfo;
                    enumRobotInfo = this.AppMain.Controller.GetEnumRobotInfo(this.m_robotNumber, this.m_ignoreAmps, jointTypes, ref sRobotInfoArr);
                    if (enumRobotInfo != 0)
                    {
                        Utils.MsgBox(this.AppMain.Controller.GetErrorMsg(enumRobotInfo));
                        // On this path m_robotInfo still holds the first query's results and the
                        // series list built from them.
                        return;
                    }
                    // The merged array holds the first query's entries first, then the second's.
                    // Only the second group gets the new joint array.
                    this.m_robotInfo = new CController.SRobotInfo[sRobotInfoArr.Length + mRobotInfo.Length];
                    num3 = 0;
                    if (0 < mRobotInfo.Length)
                    {
                        do
                        {
                            this.m_robotInfo[num3] = mRobotInfo[num3];
                            num3 = num3 + 1;
                        }
                        while (num3 < mRobotInfo.Length);
                    }
                    ampIndex = 0;
                    // The second group starts right after the first. Example: 3 entries from the
                    // first query and 2 from the second put the second group at indexes 3 and 4.
                    num4 = mRobotInfo.Length;
                    if (0 < sRobotInfoArr.Length)
                    {
                        do
                        {
                            this.m_robotInfo[num4] = sRobotInfoArr[ampIndex];
                            this.m_robotInfo[num4].jointType = jointTypes;
                            ampIndex = ampIndex + 1;
                            num4 = num4 + 1;
                        }
                        while (ampIndex < sRobotInfoArr.Length);
                    }
                    // Append mode adds only the series that are not already listed.
                    this.LoadSeriesList(true);
                }
                // Selects the first series only if none is selected yet, which then fills the
                // model list through cmbSeries_SelectedIndexChanged.
                if (this.cmbSeries.Items.Count > 0 && this.cmbSeries.SelectedIndex < 0)
                {
                    this.cmbSeries.SelectedIndex = 0;
                }
                // Restores the cursor saved on entry.
                Utils.SetCursor(cursor);
            }
        }

        /// <summary>
        /// Offers robot families by amplifier count. In add mode this uses the amps still available
        /// (EZ-module amps when the unit has EZ modules); in change mode it uses all amps
        /// installed. With fewer than 3 amps the only choice is caption 3329 (value 2). With 3 or 4
        /// amps, caption 3327 (value 3) is also offered, but only without EZ modules. With exactly
        /// 6 amps, captions 3327, 3328 (value 5) and 3329 are offered. Any other count offers only
        /// caption 3329.
        /// </summary>
        private void cmbDriveUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            int ampsInstalled;
            CDriveUnit item;
            Cursor cursor = Utils.GetCursor();
            Utils.SetCursor(Cursors.WaitCursor);
            // Clearing the family list drops its selection, so a default is chosen again below.
            this.cmbRobotType.Items.Clear();
            int val = ((SListItem)this.cmbDriveUnit.SelectedItem).Value;
            item = this.AppMain.DriveUnits[val];
            if (!this.ChangeMode)
            {
                if (!item.HasEZModules)
                {
                    ampsInstalled = item.AmpsAvailable;
                }
                else
                {
                    ampsInstalled = item.EZModuleAmpsAvailable;
                }
            }
            else
            {
                ampsInstalled = item.AmpsInstalled;
            }
            // Example: in add mode, a unit without EZ modules and with 4 free amps lists caption
            // 3327 and then 3329, so value 3 becomes the default; with 5 free amps only 3329 is
            // listed.
            if (ampsInstalled < 3)
            {
                this.cmbRobotType.Items.Add(new SListItem(CCaptions.GetCaption(3329), 2));
            }
            else if (ampsInstalled <= 4)
            {
                if (!item.HasEZModules)
                {
                    this.cmbRobotType.Items.Add(new SListItem(CCaptions.GetCaption(3327), 3));
                }
                this.cmbRobotType.Items.Add(new SListItem(CCaptions.GetCaption(3329), 2));
            }
            else if (ampsInstalled != 6)
            {
                this.cmbRobotType.Items.Add(new SListItem(CCaptions.GetCaption(3329), 2));
            }
            else
            {
                this.cmbRobotType.Items.Add(new SListItem(CCaptions.GetCaption(3327), 3));
                this.cmbRobotType.Items.Add(new SListItem(CCaptions.GetCaption(3328), 5));
                this.cmbRobotType.Items.Add(new SListItem(CCaptions.GetCaption(3329), 2));
            }
            // When editing, preselects the robot's current family. If that family is not offered,
            // the first entry is used.
            if (this.ChangeMode)
            {
                int num = 0;
                if (0 < this.cmbRobotType.Items.Count)
                {
                    do
                    {
                        if (((SListItem)this.cmbRobotType.Items[num]).Value != (int)this.m_currRobotFamily)
                        {
                            num = num + 1;
                        }
                        else
                        {
                            this.cmbRobotType.SelectedIndex = num;
                            break;
                        }
                    }
                    while (num < this.cmbRobotType.Items.Count);
                }
            }
            if (this.cmbRobotType.Items.Count > 0 && this.cmbRobotType.SelectedIndex < 0)
            {
                // The index is -1 after the clear, so this is a change and it runs
                // cmbRobotType_SelectedIndexChanged, which fills the joint-count list.
                this.cmbRobotType.SelectedIndex = 0;
            }
            Utils.SetCursor(cursor);
        }

        /// <summary>
        /// Value 1 is Standard. Anything else is PG, which hides the standard panel and the robot
        /// picture and narrows the dialog. The buttons are recentred on the new width.
        /// </summary>
        private void cmbMotionSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any value other than 1 is treated as PG.
            if (((SListItem)this.cmbMotionSystem.SelectedItem).Value != 1)
            {
                this.gboxPG.Visible = true;
                this.gboxStandard.Visible = false;
                // Selecting board A fires its handler, which fills board B and the joint list;
                // this assumes at least one PG board qualified in load.
                this.cmbPGBoardA.SelectedIndex = 0;
                // The widths are scaled to match the scaling applied to the form in load.
                this.gboxAddRobot.Width = Utils.ScaleX(296);
                this.Width = Utils.ScaleX(310);
                this.gboxSelectedRobot.Visible = false;
            }
            else
            {
                this.gboxStandard.Visible = true;
                this.gboxPG.Visible = false;
                // In change mode the drive unit keeps the value chosen during load, so the family
                // and model choices are not reset.
                if (!this.ChangeMode && this.cmbDriveUnit.Items.Count > 0)
                {
                    this.cmbDriveUnit.SelectedIndex = 0;
                }
                this.gboxAddRobot.Width = Utils.ScaleX(496);
                this.Width = Utils.ScaleX(512);
                this.gboxSelectedRobot.Visible = true;
            }
            // Example: with an unscaled width of 512 and an 80-pixel OK button, OK sits at 166 and
            // Cancel at 266, leaving 20 pixels between them.
            this.btnOK.Left = this.Width / 2 - this.btnOK.Width - 10;
            this.btnCancel.Left = this.Width / 2 + 10;
            // Refreshes the selected-robot panel; in the PG layout the panel is hidden, but its
            // labels are still updated.
            this.UpdateRobotDisplay();
        }

        private void cmbSeries_SelectedIndexChanged(object sender, EventArgs e)
        {
            int len;
            string str;
            Cursor cursor = Utils.GetCursor();
            Utils.SetCursor(Cursors.WaitCursor);
            // Clearing the model list drops the model selection, so UpdateRobotDisplay below shows
            // no model until one is picked.
            this.cmbModel.Items.Clear();
            // Reset so that the type name comes from the first model of the new series.
            this.m_robotTypeName = "";
            len = 0;
            if (0 < this.m_robotInfo.Length)
            {
                do
                {
                    str = this.m_robotInfo[len].modelName;
                    // An exact, case-sensitive comparison with the series text shown in the list.
                    if (this.m_robotInfo[len].series == this.cmbSeries.Text)
                    {
                        // Each model item carries its SRobotInfo entry as the third argument, with
                        // 0 as its value.
                        this.cmbModel.Items.Add(new SListItem(str, 0, this.m_robotInfo[len]));
                        if (string.IsNullOrEmpty(this.m_robotTypeName))
                        {
                            // Only the first match sets the name, so a series that mixes robot
                            // types shows the first model's type.
                            this.m_robotTypeName = CRobot.GetRobotTypeName((SolneLinType)this.m_robotInfo[len].type);
                        }
                    }
                    len = len + 1;
                }
                while (len < this.m_robotInfo.Length);
            }
            this.UpdateRobotDisplay();
            Utils.SetCursor(cursor);
        }

        /// <summary>
        /// Fills the joint-count list for the selected family and picks a default index. When
        /// editing, the robot's current joints, counted as nonzero entries in m_currJointType, are
        /// added back to the free amps because they are already its own.
        /// </summary>
        private void cmbRobotType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int jointCount;
            int val;
            int num;
            CDriveUnit driveUnit;
            // The index selected at the end; it stays 0 unless a case below chooses another.
            int num1 = 0;
            int num2;
            int[] numArray;
            int num3;
            int val2;
            Cursor cursor = Utils.GetCursor();
            Utils.SetCursor(Cursors.WaitCursor);
            int val1 = ((SListItem)this.cmbDriveUnit.SelectedItem).Value;
            driveUnit = this.AppMain.DriveUnits[val1];
            jointCount = 0;
            // Current joint count of the edited robot, taken from its nonzero joint type slots; it
            // stays 0 when adding. Example: three nonzero slots followed by zeros count as 3
            // joints.
            if (this.ChangeMode)
            {
                num3 = 0;
                numArray = this.m_currJointType;
                num2 = numArray.Length;
                if (0 < num2)
                {
                    do
                    {
                        if (numArray[num3] != 0)
                        {
                            jointCount = jointCount + 1;
                        }
                        num3 = num3 + 1;
                    }
                    while (num3 < num2);
                }
            }
            this.cmbAxes.Items.Clear();
            // The switch subtracts 2 from the family value: case 0 is value 2, case 1 is value 3,
            // and cases 3 and 5 are values 5 and 7.
            switch (((SListItem)this.cmbRobotType.SelectedItem).Value - 2)
            {
                case 0:
                    {
                        if (!this.ChangeMode)
                        {
                            // Adding uses the EZ-module amp count when the unit has EZ modules and
                            // the free amp count otherwise.
                            val = driveUnit.HasEZModules ? driveUnit.EZModuleAmpsAvailable : driveUnit.AmpsAvailable;
                        }
                        else
                        {
                            // Editing adds the robot's own joints to the free amps and does not
                            // check for EZ modules.
                            val = driveUnit.AmpsAvailable + jointCount;
                        }
                        // This family is capped at 4 joints. Example: in change mode, 3 free amps
                        // plus 2 current joints would give 5, which is cut to 4.
                        if (val > 4)
                        {
                            val = 4;
                        }
                        num = 1;
                        if (1 <= val)
                        {
                            do
                            {
                                int num4 = num;
                                this.cmbAxes.Items.Add(num4.ToString());
                                // When editing, the default selection is the entry equal to the
                                // current joint count; in add mode it stays at index 0.
                                if (this.ChangeMode && num == jointCount)
                                {
                                    // Items start at "1", so count num sits at index num - 1.
                                    // Example: 2 current joints select index 1.
                                    num1 = num - 1;
                                }
                                num = num + 1;
                            }
                            while (num <= val);
                        }
                        this.cmbAxes.Enabled = true;
                        break;
                    }
                case 1:
                    {
                        // Uses the free amps plus the current joints in both modes, with no
                        // EZ-module case.
                        val2 = driveUnit.AmpsAvailable + jointCount;
                        // More than 3 usable amps offers 3 or 4 joints and defaults to "4" unless
                        // the robot currently has exactly 1 to 3 joints. Exactly 3 offers only
                        // "3", with the list disabled. Fewer adds nothing, so the list is empty.
                        if (val2 > 3)
                        {
                            this.cmbAxes.Items.Add("3");
                            this.cmbAxes.Items.Add("4");
                            this.cmbAxes.Enabled = true;
                            if (jointCount == 0 || jointCount >= 4)
                            {
                                num1 = 1;
                            }
                        }
                        else if (val2 > 2)
                        {
                            this.cmbAxes.Items.Add("3");
                            this.cmbAxes.Enabled = false;
                        }
                        break;
                    }
                case 3:
                case 5:
                    {
                        // These families offer a single locked entry of 6 joints.
                        this.cmbAxes.Items.Add("6");
                        this.cmbAxes.Enabled = false;
                        break;
                    }
            }
            // Setting the index fires cmbAxes_SelectedIndexChanged, which runs the controller
            // query; an empty list with index 0 would throw here.
            this.cmbAxes.SelectedIndex = num1;
            // Refreshes the selected-robot panel after the joint query has rebuilt the series and
            // model lists.
            this.UpdateRobotDisplay();
            Utils.SetCursor(cursor);
        }

        /// <summary>
        /// Board B choices are only boards numbered above board A, installed, not encoder-type, and,
        /// unless editing, not fully used. Index 0 is always "none" (caption 2423) with value 0. Board B stays
        /// disabled when nothing beyond "none" is offered.
        /// </summary>
        private void cmbPGBoardA_SelectedIndexChanged(object sender, EventArgs e)
        {
            int pGBoards;
            CController.SPGBoard pGBoard;
            CController.SPGBoard[] controller;
            // Board A's 0-based index, taken from its 1-based list value.
            int val = ((SListItem)this.cmbPGBoardA.SelectedItem).Value - 1;
            this.LoadPGJointList();
            this.cmbPGBoardB.Items.Clear();
            // The "none" entry is added first, so board B index 0 means no second board.
            this.cmbPGBoardB.Items.Add(new SListItem(CCaptions.GetCaption(2423), 0));
            // val is the 0-based index of board A and list values are 1-based, so the scan starts
            // at the next board and labels it one higher. Example: board A value 2 starts at index
            // 2, labelled "3".
            int num = val + 1;
            controller = this.AppMain.Controller.PGBoards;
            if (num < controller.Length)
            {
                pGBoards = num + 1;
                do
                {
                    pGBoard = controller[num];
                    // The same filter as the board A list in load: installed, not encoder-type,
                    // and with free channels unless editing.
                    if (pGBoard.Installed && pGBoard.SystemType != CController.EPGSystemType.Encoder && (!pGBoard.AllChannelsUsed || this.ChangeMode))
                    {
                        int num2 = pGBoards;
                        this.cmbPGBoardB.Items.Add(new SListItem(num2.ToString(), pGBoards));
                    }
                    num = num + 1;
                    pGBoards = pGBoards + 1;
                    controller = this.AppMain.Controller.PGBoards;
                }
                while (num < controller.Length);
            }
            // The label and the list are enabled together, only when a real board follows the
            // "none" entry.
            this.lblPGBoardB.Enabled = this.cmbPGBoardB.Items.Count > 1;
            this.cmbPGBoardB.Enabled = this.lblPGBoardB.Enabled;
            // Resetting board B to "none" runs its handler, which rebuilds the joint list again
            // outside load.
            this.cmbPGBoardB.SelectedIndex = 0;
        }

        /// <summary>
        /// Board B changes rebuild the joint list only after loading ends; while the form loads,
        /// board A's handler has already built the list and selects board B's first entry itself.
        /// </summary>
        private void cmbPGBoardB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_loading)
            {
                this.LoadPGJointList();
            }
        }

        /// <summary>
        /// Ignored during load so that selecting the first robot type in the load handler does not
        /// rebuild the joint list before the boards are filled; when editing, the load handler then
        /// selects the stored type and this handler runs again once load is over.
        /// </summary>
        private void cmbPGRobotType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_loading)
            {
                this.LoadPGJointList();
            }
        }

        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                // Ctrl+C, Backspace, Ctrl+V and Ctrl+X pass through so editing and the clipboard
                // still work.
                case '\u0003':
                case '\b':
                case '\u0016':
                case '\u0018':
                    return;
            }
            string str;
            // Letters and digits from any script pass, since char.IsLetterOrDigit accepts any
            // Unicode letter or digit.
            char keyChar = e.KeyChar;
            str = keyChar.ToString();
            // Names are limited to letters, digits and underscore; other typed characters are
            // dropped. Text pasted with Ctrl+V is not filtered here.
            if (!char.IsLetterOrDigit(e.KeyChar) && !(str == "_"))
            {
                e.KeyChar = '\0';
            }
        }
    }
}

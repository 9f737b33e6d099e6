/*
 * Shows a dialog that builds one motion command string from a chosen command type and up to three
 * parameters, and returns it in MotionCommand with DialogResult OK. The caller sets AppMain,
 * PointEditor, CmdToExec and PointNumber before showing it, because the Load handler reads all
 * four. Load wires the three label, combo and text box triples into arrays, calls ShowParam for
 * each column to pick a point list, a numeric text box or a ROT list, then repositions the columns
 * and resizes the form to fit. Every combo or text change reruns UpdateBtnExecute, and Execute
 * formats the string from the point numbers and field texts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
    partial class frmExecMotionCmd : Form
    {
        private beldaNor.ecGroupBox gboxExecMotion;
        private beldaNor.ecButton btnExecute;
        private beldaNor.ecButton btnCancel;
        private beldaNor.ecComboBox cmbParam3;
        private beldaNor.ecComboBox cmbParam2;
        private beldaNor.ecComboBox cmbParam1;
        private beldaNor.ecLabel lblParm3;
        private beldaNor.ecLabel lblParm2;
        private beldaNor.ecLabel lblParm1;
        private beldaNor.ecTextBox txtParm3;
        private beldaNor.ecTextBox txtParm2;
        private beldaNor.ecTextBox txtParm1;
        private beldaNor.ecLabel lblCmd;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Read in Load for the ECP option check and for centering, so it must be set before the
        /// form is shown.
        /// </summary>
        public ecCore AppMain;
        /// <summary>
        /// Chooses which columns Load shows and which format btnExecute_Click uses; a value matched
        /// by no case leaves the command label empty and MotionCommand unset.
        /// </summary>
        public EMotionCmd CmdToExec;
        /// <summary>
        /// Result of the dialog: null until Execute is clicked, then the formatted command, for
        /// example "Go P5".
        /// </summary>
        public string MotionCommand = null;
        /// <summary>
        /// Point number to preselect in the target point list; LoadCmbPoints matches it against
        /// point indices, not list positions.
        /// </summary>
        public int PointNumber = 0;
        /// <summary>
        /// Source of the point table that LoadCmbPoints reads; must be set before Load runs.
        /// </summary>
        public ecPointEditor PointEditor = null;

        /// <summary>
        /// Parameter kinds stored in SCmdParam.paramType; 0, the default, is the kind of a hidden
        /// column.
        /// </summary>
        private static int PARAM_TYPE_POINT = 1;
        private static int PARAM_TYPE_TEXT = 2;
        private static int PARAM_TYPE_ROT = 3;
        private static int PARAM_TYPE_ROTECP = 4;

        /// <summary>
        /// Values are explicit, so declaration order does not matter; both switches match by
        /// member.
        /// </summary>
        public enum EMotionCmd
        {
            Move = 2,
            Arc = 7,
            Pulse0 = 10,
            JumpTLZ = 9,
            Arc3 = 8,
            Jump3CP = 6,
            Jump3 = 5,
            JumpZ0 = 4,
            Jump = 3,
            TGo = 1,
            Go = 0
        }
        /// <summary>
        /// Per-column state: whether the column is shown and which PARAM_TYPE_ constant decides its
        /// control.
        /// </summary>
        public struct SCmdParam
        {
            public bool paramVisible;
            public int paramType;
        }

        /// <summary>
        /// Holds three boxed SCmdParam values, one per column; readers cast back to SCmdParam and
        /// ShowParam replaces the whole element, since a boxed copy cannot be changed in place.
        /// </summary>
        private ValueType[] m_params;
        /// <summary>
        /// Index 0 to 2 of these three arrays is the same column; they are filled from the designer
        /// controls in Load, so they are null until Load runs.
        /// </summary>
        private ecLabel[] m_lblParams;
        private ecComboBox[] m_cmbParams;
        private ecTextBox[] m_txtParams;
        /// <summary>
        /// List position, not point number, of PointNumber inside a point combo, set by
        /// LoadCmbPoints and then assigned to the target combo's SelectedIndex.
        /// </summary>
        private int m_pointNumberIndex;

        public frmExecMotionCmd()
        {
            // If InitializeComponent throws, the flag stays false and the finally block disposes
            // the partly built form before the exception leaves the constructor.
            bool b_bIntialized = false;
            try
            {
                InitializeComponent();
                this.PointNumber = 0;
                b_bIntialized = true;
            }
            finally
            {
                if (b_bIntialized == false)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Disposs that form.
        /// </summary>
        /// <param name="b_bDisposing"></param>
        protected override void Dispose(bool b_bDisposing)
        {
            // On explicit disposal the components container is released first; the finally block
            // still runs the base disposal if that throws.
            if (b_bDisposing)
            {
                try
                {
                    DisposeCode();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExecMotionCmd));
            this.gboxExecMotion = new beldaNor.ecGroupBox();
            this.cmbParam3 = new beldaNor.ecComboBox();
            this.cmbParam2 = new beldaNor.ecComboBox();
            this.cmbParam1 = new beldaNor.ecComboBox();
            this.lblParm3 = new beldaNor.ecLabel();
            this.lblParm2 = new beldaNor.ecLabel();
            this.lblParm1 = new beldaNor.ecLabel();
            this.txtParm3 = new beldaNor.ecTextBox();
            this.txtParm2 = new beldaNor.ecTextBox();
            this.txtParm1 = new beldaNor.ecTextBox();
            this.lblCmd = new beldaNor.ecLabel();
            this.btnExecute = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.gboxExecMotion.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxExecMotion
            // 
            this.gboxExecMotion.Controls.Add(this.cmbParam3);
            this.gboxExecMotion.Controls.Add(this.cmbParam2);
            this.gboxExecMotion.Controls.Add(this.cmbParam1);
            this.gboxExecMotion.Controls.Add(this.lblParm3);
            this.gboxExecMotion.Controls.Add(this.lblParm2);
            this.gboxExecMotion.Controls.Add(this.lblParm1);
            this.gboxExecMotion.Controls.Add(this.txtParm3);
            this.gboxExecMotion.Controls.Add(this.txtParm2);
            this.gboxExecMotion.Controls.Add(this.txtParm1);
            this.gboxExecMotion.Controls.Add(this.lblCmd);
            this.gboxExecMotion.Location = new System.Drawing.Point(8, 0);
            this.gboxExecMotion.Name = "gboxExecMotion";
            this.gboxExecMotion.Size = new System.Drawing.Size(488, 124);
            this.gboxExecMotion.TabIndex = 0;
            this.gboxExecMotion.TabStop = false;
            // 
            // cmbParam3
            // 
            this.cmbParam3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbParam3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParam3.FormattingEnabled = true;
            this.cmbParam3.IgnoreSelectionChange = false;
            this.cmbParam3.Location = new System.Drawing.Point(340, 84);
            this.cmbParam3.Name = "cmbParam3";
            this.cmbParam3.Size = new System.Drawing.Size(136, 21);
            this.cmbParam3.TabIndex = 9;
            this.cmbParam3.SelectedIndexChanged += new System.EventHandler(this.cmbParam_SelectedIndexChanged);
            // 
            // cmbParam2
            // 
            this.cmbParam2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbParam2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParam2.FormattingEnabled = true;
            this.cmbParam2.IgnoreSelectionChange = false;
            this.cmbParam2.Location = new System.Drawing.Point(196, 84);
            this.cmbParam2.Name = "cmbParam2";
            this.cmbParam2.Size = new System.Drawing.Size(136, 21);
            this.cmbParam2.TabIndex = 6;
            this.cmbParam2.SelectedIndexChanged += new System.EventHandler(this.cmbParam_SelectedIndexChanged);
            // 
            // cmbParam1
            // 
            this.cmbParam1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbParam1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParam1.FormattingEnabled = true;
            this.cmbParam1.IgnoreSelectionChange = false;
            this.cmbParam1.Location = new System.Drawing.Point(52, 84);
            this.cmbParam1.Name = "cmbParam1";
            this.cmbParam1.Size = new System.Drawing.Size(136, 21);
            this.cmbParam1.TabIndex = 3;
            this.cmbParam1.SelectedIndexChanged += new System.EventHandler(this.cmbParam_SelectedIndexChanged);
            // 
            // lblParm3
            // 
            this.lblParm3.AutoSize = true;
            this.lblParm3.Location = new System.Drawing.Point(340, 36);
            this.lblParm3.Name = "lblParm3";
            this.lblParm3.Size = new System.Drawing.Size(40, 13);
            this.lblParm3.TabIndex = 7;
            this.lblParm3.Text = "Parm 3";
            // 
            // lblParm2
            // 
            this.lblParm2.AutoSize = true;
            this.lblParm2.Location = new System.Drawing.Point(196, 36);
            this.lblParm2.Name = "lblParm2";
            this.lblParm2.Size = new System.Drawing.Size(40, 13);
            this.lblParm2.TabIndex = 4;
            this.lblParm2.Text = "Parm 2";
            // 
            // lblParm1
            // 
            this.lblParm1.AutoSize = true;
            this.lblParm1.Location = new System.Drawing.Point(52, 36);
            this.lblParm1.Name = "lblParm1";
            this.lblParm1.Size = new System.Drawing.Size(40, 13);
            this.lblParm1.TabIndex = 1;
            this.lblParm1.Text = "Parm 1";
            // 
            // txtParm3
            // 
            this.txtParm3.Location = new System.Drawing.Point(340, 52);
            this.txtParm3.Name = "txtParm3";
            this.txtParm3.Size = new System.Drawing.Size(68, 20);
            this.txtParm3.TabIndex = 8;
            this.txtParm3.TextChanged += new System.EventHandler(this.txtParm_TextChanged);
            this.txtParm3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtParm_KeyPress);
            // 
            // txtParm2
            // 
            this.txtParm2.Location = new System.Drawing.Point(196, 52);
            this.txtParm2.Name = "txtParm2";
            this.txtParm2.Size = new System.Drawing.Size(68, 20);
            this.txtParm2.TabIndex = 5;
            this.txtParm2.TextChanged += new System.EventHandler(this.txtParm_TextChanged);
            this.txtParm2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtParm_KeyPress);
            // 
            // txtParm1
            // 
            this.txtParm1.Location = new System.Drawing.Point(52, 52);
            this.txtParm1.Name = "txtParm1";
            this.txtParm1.Size = new System.Drawing.Size(68, 20);
            this.txtParm1.TabIndex = 2;
            this.txtParm1.TextChanged += new System.EventHandler(this.txtParm_TextChanged);
            this.txtParm1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtParm_KeyPress);
            // 
            // lblCmd
            // 
            this.lblCmd.AutoSize = true;
            this.lblCmd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCmd.Location = new System.Drawing.Point(16, 56);
            this.lblCmd.Name = "lblCmd";
            this.lblCmd.Size = new System.Drawing.Size(28, 16);
            this.lblCmd.TabIndex = 0;
            this.lblCmd.Text = "Go";
            // 
            // btnExecute
            // 
            this.btnExecute.CaptionID = 2625;
            this.btnExecute.Enabled = false;
            this.btnExecute.Location = new System.Drawing.Point(40, 132);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(80, 24);
            this.btnExecute.TabIndex = 1;
            this.btnExecute.Text = "E&xecute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(132, 132);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmExecMotionCmd
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(504, 163);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.gboxExecMotion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExecMotionCmd";
            this.ShowInTaskbar = false;
            this.Text = "Execute Motion Command";
            this.Load += new System.EventHandler(this.frmExecMotionCmd_Load);
            this.gboxExecMotion.ResumeLayout(false);
            this.gboxExecMotion.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initializes the visibility and caption of the parameters.
        /// </summary>
        /// <param name="paramNum"></param>
        /// <param name="paramVisible"></param>
        private void ShowParam(int paramNum, bool paramVisible)
        {
            ShowParam(paramNum, paramVisible, 0, null, null);
        }

        /// <summary>
        /// Shows parameter paramNum (1 to 3) with its caption: a point list, a text box with
        /// defaultText, or a ROT list with an empty entry for none.
        /// </summary>
        private void ShowParam(int paramNum, bool paramVisible, int paramType, string caption, string defaultText)
        {
            // Callers number columns 1 to 3, but the arrays are indexed from 0.
            int i = paramNum - 1;
            SCmdParam param = new SCmdParam();
            param.paramVisible = paramVisible;
            param.paramType = paramType;
            // The state is stored before the controls change, because setting Text or
            // SelectedIndex below raises events that run UpdateBtnExecute, which reads it.
            m_params[i] = param;

            m_lblParams[i].Visible = paramVisible;
            // A text column shows only its text box, any other visible type shows only its combo,
            // and a hidden column hides all three controls.
            m_txtParams[i].Visible = paramVisible && paramType == PARAM_TYPE_TEXT;
            m_cmbParams[i].Visible = paramVisible && paramType != PARAM_TYPE_TEXT;
            if (!paramVisible)
                return;

            m_lblParams[i].Text = caption;
            if (paramType == PARAM_TYPE_TEXT)
            {
                m_txtParams[i].Text = defaultText;
            }
            else if (paramType == PARAM_TYPE_POINT)
            {
                LoadCmbPoints(m_cmbParams[i]);
            }
            else
            {
                // Handles both ROT and ROTECP. The list starts with an empty entry, selected
                // below, which means no modifier and becomes an empty field in the command string.
                m_cmbParams[i].Items.Clear();
                m_cmbParams[i].Items.Add("");
                m_cmbParams[i].Items.Add("ROT");
                // The ECP entries appear only for ROTECP with the ECP option active; otherwise
                // ROTECP gives the same two entries as ROT.
                if (paramType == PARAM_TYPE_ROTECP && AppMain.Options.IsOptionActive(EOptions.ECP))
                {
                    m_cmbParams[i].Items.Add("ECP");
                    m_cmbParams[i].Items.Add("ROT ECP");
                }
                m_cmbParams[i].SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Loads a given combo box with point label strings.
        /// </summary>
        /// <param name="cmbPoints"></param>
        private void LoadCmbPoints(beldaNor.ecComboBox cmbPoints)
        {
            cmbPoints.Items.Clear();

            int i;
            CRobotPoint point;
            String s_sLabel;

            // Counts items added so far, so after each add it equals the position of the item just
            // added.
            int listIndex = -1;

            // Only defined points are listed. Example: with points 0, 3 and 5 defined and
            // PointNumber 5, the items are P0, P3 and P5 and m_pointNumberIndex becomes 2.
            for (i = 0; i < ecPointEditor.MAX_POINTS; i++)
            {
                point = PointEditor.get_Points(i);
                if (point.Defined == true)
                {
                    // The item text is P plus the point number, with " - " and the label when one
                    // is set; the item carries i as its value, which btnExecute_Click reads back.
                    s_sLabel = "P" + i;
                    if (!string.IsNullOrEmpty(point.Label))
                    {
                        s_sLabel += " - " + point.Label;
                        
                    }
                    
                    SListItem item = new SListItem(s_sLabel, i);
                    cmbPoints.Items.Add(item);

                    listIndex++;

                    // This sets the default combo point number.
                    int defPoint = PointNumber;
                    // A negative PointNumber never matches, and if no defined point matches,
                    // m_pointNumberIndex keeps its earlier value.
                    if ((defPoint >= 0) && (i == defPoint))
                    {
                        m_pointNumberIndex = listIndex;
                    }
                }
            }
        }


        /// <summary>
        /// Makes the "Execute" button available or unavailable, depending on
        /// whether every visible parameter has been filled in.
        /// </summary>
        private void UpdateBtnExecute()
        {
            int i;
            bool enable = true;

            i = 0;
            // See if any visible parameter is still empty.
            do
            {
                ValueType val = m_params[i];
                SCmdParam param = (SCmdParam)val;

                // Only the clause for the column's own type can be false, so each column checks
                // one thing: empty text for a text box, no selection for a point list. A ROT or
                // ROTECP list blocks only in the first column, where i is 0; in columns 2 and 3,
                // as used by Move, Arc and Arc3, the empty entry is allowed.
                if (param.paramVisible
                    && ((param.paramType != PARAM_TYPE_TEXT) || (m_txtParams[i].Text == ""))
                    && ((param.paramType != PARAM_TYPE_POINT) || (m_cmbParams[i].Text == ""))
                    && ((param.paramType != PARAM_TYPE_ROT) || (i <= 0 && m_cmbParams[i].Text == ""))
                    && ((param.paramType != PARAM_TYPE_ROTECP) || (i <= 0 && m_cmbParams[i].Text == "")))
                {
                    enable = false;
                    break;
                }

                i++;
            } while (i < 3);

            btnExecute.Enabled = enable;
        }

        private void frmExecMotionCmd_Load(object sender, EventArgs e)
        {
            string s_Cmd = null;

            // Enter clicks Execute and Escape clicks Cancel.
            AcceptButton = this.btnExecute;
            CancelButton = this.btnCancel;
            CCaptions.LoadCaptions(Controls);

            this.Text = CCaptions.GetCaption(2624);

            String s_sCombo = CCaptions.GetCaption(2626);
            String s_sLocal = CCaptions.GetCaption(2628);
            String s_sRest = CCaptions.GetCaption(2629);
            String s_sJumpHeight = CCaptions.GetCaption(2630);
            String s_sLimit = CCaptions.GetCaption(2631);
            String s_sROT = "ROT:";
            String s_sROT_ECP = "ROT ECP:";

            // The arrays are built here, so ShowParam and UpdateBtnExecute may only run after this
            // point; all three columns start hidden with type 0.
            m_params = new ValueType[3];

            int i = 0;
            do
            {
                SCmdParam param = new SCmdParam();

                m_params[i] = param;
                i++;
            } while (i < 3);

            m_lblParams = new ecLabel[3];

            m_lblParams[0] = this.lblParm1;
            m_lblParams[1] = this.lblParm2;
            m_lblParams[2] = this.lblParm3;

            m_cmbParams = new ecComboBox[3];

            m_cmbParams[0] = this.cmbParam1;
            m_cmbParams[1] = this.cmbParam2;
            m_cmbParams[2] = this.cmbParam3;

            m_txtParams = new ecTextBox[3];

            m_txtParams[0] = this.txtParm1;
            m_txtParams[1] = this.txtParm2;
            m_txtParams[2] = this.txtParm3;



            // For single-target commands the point combo is selected after all ShowParam calls, so
            // the last UpdateBtnExecute run sees every column set up. Jump3 and Jump3CP preselect
            // the third column instead, and Arc and Arc3 preselect no point, so Execute stays
            // disabled until the user picks the remaining points.
            switch (CmdToExec)
            {
                case EMotionCmd.Go:
                    this.ShowParam(1, true, PARAM_TYPE_POINT, s_sCombo, null);
                    this.ShowParam(2, false);
                    this.ShowParam(3, false);
                    cmbParam1.SelectedIndex = m_pointNumberIndex;
                    s_Cmd = "Go";
                    break;
                case EMotionCmd.TGo:
                    this.ShowParam(1, true, PARAM_TYPE_POINT, s_sCombo, null);
                    this.ShowParam(2, false);
                    this.ShowParam(3, false);
                    cmbParam1.SelectedIndex = m_pointNumberIndex;
                    s_Cmd = "TGo";
                    break;

                case EMotionCmd.Move:
                    this.ShowParam(1, true, PARAM_TYPE_POINT, s_sCombo, null);
                    // Both branches use ROTECP and differ only in caption; ShowParam adds the ECP
                    // entries by the same option check.
                    if (AppMain.Options.IsOptionActive(EOptions.ECP))
                         this.ShowParam(2, true, PARAM_TYPE_ROTECP, s_sROT_ECP, null);
                    else
                        this.ShowParam(2, true, PARAM_TYPE_ROTECP, s_sROT, null);
                    this.ShowParam(3, false);
                    cmbParam1.SelectedIndex = m_pointNumberIndex;
                    s_Cmd = "Move";
                    break;
                case EMotionCmd.Jump:
                    this.ShowParam(1, true, PARAM_TYPE_POINT, s_sCombo, null);
                    // Text columns start with "0", so an empty field does not block Execute at
                    // first.
                    this.ShowParam(2, true, PARAM_TYPE_TEXT, "+Z:", "0");
                    this.ShowParam(3, true, PARAM_TYPE_TEXT, "LimZ:", "0");
                    cmbParam1.SelectedIndex = m_pointNumberIndex;
                    s_Cmd = "Jump";
                    break;
                case EMotionCmd.JumpZ0:
                    this.ShowParam(1, true, PARAM_TYPE_POINT, s_sCombo, null);
                    this.ShowParam(2, true, PARAM_TYPE_TEXT, "LimZ:", "0");
                    this.ShowParam(3, false);
                    cmbParam1.SelectedIndex = m_pointNumberIndex;
                    s_Cmd = "Jump :Z(0)";
                    break;
                case EMotionCmd.Jump3:
                    this.ShowParam(1, true, PARAM_TYPE_POINT, s_sLocal, null);
                    this.ShowParam(2, true, PARAM_TYPE_POINT, s_sRest, null);
                    this.ShowParam(3, true, PARAM_TYPE_POINT, s_sCombo, null);
                    cmbParam3.SelectedIndex = m_pointNumberIndex;
                    s_Cmd = "Jump3";
                    break;
                case EMotionCmd.Jump3CP:
                    this.ShowParam(1, true, PARAM_TYPE_POINT, s_sLocal, null);
                    this.ShowParam(2, true, PARAM_TYPE_POINT, s_sRest, null);
                    this.ShowParam(3, true, PARAM_TYPE_POINT, s_sCombo, null);
                    cmbParam3.SelectedIndex = m_pointNumberIndex;
                    s_Cmd = "Jump3CP";
                    break;
                case EMotionCmd.Arc:
                    this.ShowParam(1, true, PARAM_TYPE_POINT, s_sJumpHeight, null);
                    this.ShowParam(2, true, PARAM_TYPE_POINT, s_sLimit, null);
                    this.ShowParam(3, true, PARAM_TYPE_ROT, s_sROT, null);
                    s_Cmd = "Arc";
                    break;
                case EMotionCmd.Arc3:
                    this.ShowParam(1, true, PARAM_TYPE_POINT, s_sJumpHeight, null);
                    this.ShowParam(2, true, PARAM_TYPE_POINT, s_sLimit, null);
                    if (AppMain.Options.IsOptionActive(EOptions.ECP))
                        this.ShowParam(3, true, PARAM_TYPE_ROTECP, s_sROT_ECP, null);
                    else
                        this.ShowParam(3, true, PARAM_TYPE_ROTECP, s_sROT, null);
                    s_Cmd = "Arc3";
                    break;
                default:
                    break;
            }

            // The command label auto-sizes to this text, and the layout below starts from its new
            // width.
            lblCmd.Text = s_Cmd;

            //  Reset positions of text boxes

            m_txtParams[0].Left = lblCmd.Width + lblCmd.Left + 8;

            // Each column's label, text box and combo share one left edge. Column 2 starts 8
            // pixels past column 1's combo, which is wider than its text box; with the designer
            // sizes and a command label ending at 44, the columns start at 52, 196 and 340.
            m_lblParams[0].Left = m_txtParams[0].Left;
            m_cmbParams[0].Left = m_txtParams[0].Left;

            m_txtParams[1].Left = m_cmbParams[0].Width + m_cmbParams[0].Left + 8;
            m_cmbParams[1].Left = m_txtParams[1].Left;
            m_lblParams[1].Left = m_txtParams[1].Left;

            // Column 3 follows whichever control of column 2 is shown.
            if (m_cmbParams[1].Visible)
            {
                m_txtParams[2].Left = m_cmbParams[1].Width + m_cmbParams[1].Left + 8;

            }
            else
            {
                m_txtParams[2].Left = m_txtParams[1].Width + m_txtParams[1].Left + 8;

            }

            m_cmbParams[2].Left = m_txtParams[2].Left;
            m_lblParams[2].Left = m_txtParams[2].Left;


            int newWidth;

            // The right edge of the last shown control sets the width; when column 2 is hidden,
            // its left edge is used instead. Example: with a combo in column 3 at 340 and 136
            // wide, newWidth is 476, the group box becomes 486 wide and the form 508.
            if (m_cmbParams[2].Visible)
                newWidth = m_cmbParams[2].Left + m_cmbParams[2].Width;
            else if (m_txtParams[2].Visible)
                newWidth = m_txtParams[2].Left + m_txtParams[2].Width;
            else if (m_cmbParams[1].Visible)
                newWidth = m_cmbParams[1].Left + m_cmbParams[1].Width;
            else if (m_txtParams[1].Visible)
                newWidth = m_txtParams[1].Left + m_txtParams[1].Width;
            else if (!m_lblParams[1].Visible)
                newWidth = m_lblParams[1].Left;
            else if (!m_lblParams[2].Visible)
                newWidth = m_lblParams[2].Left;
            else
                newWidth = this.gboxExecMotion.Width - 10;

            this.gboxExecMotion.Width = newWidth + 10;

            this.Width = newWidth + 32;

            // placing buttons at the middle
            btnExecute.Left = (this.Width / 2) - btnExecute.Width - 6;
            // Execute ends 6 pixels left of the centre and Cancel starts 6 pixels right of it; for
            // a form 508 wide, Execute sits at 168 and Cancel at 260.
            btnCancel.Left = (this.Width / 2) + 6;

            beldaNor.Utils.MyPerformScaling(this);      // this needs to be after the size adjustment
            // A manual start position keeps the location set by CenterOnMainForm from being
            // replaced by the default placement when the form is shown.
            this.StartPosition = FormStartPosition.Manual;
            AppMain.CenterOnMainForm(this);
        }



        private void btnExecute_Click(object sender, EventArgs e)
        {
            // Non-point columns and point columns with nothing selected leave 0 here.
            int[] paramValues = new int[3];

            int i = 0;
            do
            {
                if ((m_cmbParams[i].SelectedIndex >= 0)
                        && (((SCmdParam)m_params[i]).paramType == PARAM_TYPE_POINT))
                {
                    // Point combos hold SListItem entries from LoadCmbPoints, whose value is the
                    // point number, not the list position.
                    SListItem item = (SListItem)m_cmbParams[i].SelectedItem;
                    paramValues[i] = item.Value;


                }
                i++;
            } while (i < 3);



            // Example: Go with point 5 gives "Go P5"; Move with ROT gives "Move P5 ROT", and with
            // the empty entry only a trailing space follows the point. Text fields are inserted as
            // typed.
            switch (CmdToExec)
            {
                case EMotionCmd.Go:
                    MotionCommand = string.Format("Go P{0}", paramValues[0]);
                    break;
                case EMotionCmd.TGo:
                    MotionCommand = string.Format("TGo P{0}", paramValues[0]);
                    break;
                case EMotionCmd.Move:
                    MotionCommand = string.Format("Move P{0} {1}", paramValues[0], cmbParam2.Text);
                    break;
                case EMotionCmd.Jump:
                    MotionCommand = string.Format("Jump P{0} +Z({1}) LIMZ {2}", paramValues[0], txtParm2.Text, txtParm3.Text);
                    break;
                case EMotionCmd.JumpZ0:
                    MotionCommand = string.Format("Jump P{0} :Z(0) LIMZ {1}", paramValues[0], txtParm2.Text);
                    break;
                case EMotionCmd.Jump3:
                    MotionCommand = string.Format("Jump3 P{0}, P{1}, P{2}", paramValues[0], paramValues[1], paramValues[2]);
                    break;
                case EMotionCmd.Jump3CP:
                    MotionCommand = string.Format("Jump3CP P{0}, P{1}, P{2}", paramValues[0], paramValues[1], paramValues[2]);
                    break;
                case EMotionCmd.Arc:
                    MotionCommand = string.Format("Arc P{0}, P{1} {2}", paramValues[0], paramValues[1], cmbParam3.Text);
                    break;
                case EMotionCmd.Arc3:
                    MotionCommand = string.Format("Arc3 P{0}, P{1} {2}", paramValues[0], paramValues[1], cmbParam3.Text);
                    break;
                default:
                    break;
            }
            // With DialogResult OK the caller knows MotionCommand has been set.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {

        }

        private void cmbParam_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any selection change rechecks whether all required columns are filled.
            UpdateBtnExecute();
        }

        private void txtParm_TextChanged(object sender, EventArgs e)
        {
            UpdateBtnExecute();
        }

        private void txtParm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace, character 8, passes through; other keys are kept only if they are a
            // digit, a period or a minus sign.
            if (e.KeyChar != 8)
            {
                string sChar = e.KeyChar.ToString();

                // Replacing the key with the null character stops it from being entered.
                if (!char.IsDigit(e.KeyChar) && (sChar != ".") && (sChar != "-"))
                    e.KeyChar = '\0';
            }
        }


        private void DisposeCode()
        {
            // The container is disposed only when one is set.
            Container cpnt = components;
            if (cpnt != null)
            {
                cpnt.Dispose();
            }
        }
    }
}

/*
 * A modal dialog that reads one robot's motion range from the CVision object, shows the maximum
 * move distance and LJM mode for editing, and writes them back when OK is pressed. The constructor
 * stores the vision object and robot number, and both handlers use them. Load fetches the current
 * values, and OK fetches them again so that the pose angle is written back unchanged. Keystrokes
 * in the distance box are filtered to digits and '.', and the text is parsed only when OK is
 * pressed.
 */
namespace jalmeTix
{
    using System;
    using System.Windows.Forms;
    using beldaNor;

    public partial class frmConfigVDefRange : Form
    {
        #region Controls

        private beldaNor.ecGroupBox gboxRange;
        private beldaNor.ecLabel lblLJMMode;
        private beldaNor.ecLabel lblMaxMoveDist;
        private beldaNor.ecButton btnCancel;
        private beldaNor.ecButton btnOK;
        private beldaNor.ecComboBox cmbLJMMode;
        private beldaNor.ecLabel lblMaxMoveUnits;
        private beldaNor.ecTextBox txtMaxMoveDist;
        private beldaNor.ecLabel lblMsg;
        private System.ComponentModel.Container components;

        #endregion

        #region Variables - Private

        /// <summary>
        /// Robot index passed to every VDefGetMotionRange and VDefSetMotionRange call, set once in
        /// the constructor.
        /// </summary>
        private int m_robotNumber;
        private CVision m_vision;
        /// <summary>
        /// Filled in Load from RCIF.get_RobotType for the chosen robot.
        /// </summary>
        private SolneLinType m_robotType;

        #endregion

        public frmConfigVDefRange(CVision vision, int robotNumber)
        {
            this.m_vision = vision;
            this.m_robotNumber = robotNumber;
            //This call is required by the Windows Form Designer.
            this.InitializeComponent();
            //Add any constructor code after InitializeComponent call
        }

        /// <summary>
        /// Components are released only on an explicit dispose, not on the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires up the Load handler, both button clicks and the key
        /// filter on the distance box.
        /// </summary>
        private void InitializeComponent()
        {
            this.gboxRange = new beldaNor.ecGroupBox();
            this.lblMsg = new beldaNor.ecLabel();
            this.cmbLJMMode = new beldaNor.ecComboBox();
            this.lblMaxMoveUnits = new beldaNor.ecLabel();
            this.txtMaxMoveDist = new beldaNor.ecTextBox();
            this.lblLJMMode = new beldaNor.ecLabel();
            this.lblMaxMoveDist = new beldaNor.ecLabel();
            this.btnCancel = new beldaNor.ecButton();
            this.btnOK = new beldaNor.ecButton();
            this.gboxRange.SuspendLayout();
            this.SuspendLayout();
            //
            // gboxRange
            //
            this.gboxRange.Controls.Add(this.lblMsg);
            this.gboxRange.Controls.Add(this.cmbLJMMode);
            this.gboxRange.Controls.Add(this.lblMaxMoveUnits);
            this.gboxRange.Controls.Add(this.txtMaxMoveDist);
            this.gboxRange.Controls.Add(this.lblLJMMode);
            this.gboxRange.Controls.Add(this.lblMaxMoveDist);
            this.gboxRange.Location = new System.Drawing.Point(4, 0);
            this.gboxRange.Name = "gboxRange";
            this.gboxRange.Size = new System.Drawing.Size(284, 152);
            this.gboxRange.TabIndex = 0;
            this.gboxRange.TabStop = false;
            //
            // lblMsg
            //
            this.lblMsg.CaptionID = 5022;
            this.lblMsg.Location = new System.Drawing.Point(40, 24);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(236, 32);
            this.lblMsg.TabIndex = 8;
            this.lblMsg.Text = "Sets the motion range limit when using AutoCamPoints or AutoReference";
            //
            // cmbLJMMode
            //
            this.cmbLJMMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbLJMMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLJMMode.FormattingEnabled = true;
            this.cmbLJMMode.IgnoreSelectionChange = false;
            this.cmbLJMMode.Location = new System.Drawing.Point(160, 104);
            this.cmbLJMMode.Name = "cmbLJMMode";
            this.cmbLJMMode.Size = new System.Drawing.Size(56, 21);
            this.cmbLJMMode.TabIndex = 7;
            //
            // lblMaxMoveUnits
            //
            this.lblMaxMoveUnits.AutoSize = true;
            this.lblMaxMoveUnits.Location = new System.Drawing.Point(220, 76);
            this.lblMaxMoveUnits.Name = "lblMaxMoveUnits";
            this.lblMaxMoveUnits.Size = new System.Drawing.Size(23, 13);
            this.lblMaxMoveUnits.TabIndex = 4;
            this.lblMaxMoveUnits.Text = "mm";
            //
            // txtMaxMoveDist
            //
            this.txtMaxMoveDist.Location = new System.Drawing.Point(160, 72);
            this.txtMaxMoveDist.MaxLength = 5;
            this.txtMaxMoveDist.Name = "txtMaxMoveDist";
            this.txtMaxMoveDist.Size = new System.Drawing.Size(56, 20);
            this.txtMaxMoveDist.TabIndex = 3;
            this.txtMaxMoveDist.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtKeyPress);
            //
            // lblLJMMode
            //
            this.lblLJMMode.AutoSize = true;
            this.lblLJMMode.Location = new System.Drawing.Point(32, 108);
            this.lblLJMMode.Name = "lblLJMMode";
            this.lblLJMMode.Size = new System.Drawing.Size(59, 13);
            this.lblLJMMode.TabIndex = 2;
            this.lblLJMMode.Text = "LJM mode:";
            //
            // lblMaxMoveDist
            //
            this.lblMaxMoveDist.AutoSize = true;
            this.lblMaxMoveDist.Location = new System.Drawing.Point(32, 76);
            this.lblMaxMoveDist.Name = "lblMaxMoveDist";
            this.lblMaxMoveDist.Size = new System.Drawing.Size(126, 13);
            this.lblMaxMoveDist.TabIndex = 0;
            this.lblMaxMoveDist.Text = "Maximum move distance:";
            //
            // btnCancel
            //
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(156, 156);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnOK
            //
            this.btnOK.CaptionID = 1;
            this.btnOK.Location = new System.Drawing.Point(56, 156);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // frmConfigVDefRange
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(294, 186);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gboxRange);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigVDefRange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Motion Range";
            this.Load += new System.EventHandler(this.frmConfigVDefRange_Load);
            this.gboxRange.ResumeLayout(false);
            this.gboxRange.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the motion range of the robot: the maximum move distance, and the LJM mode
        /// (0 = off, 1 to 8) for robots that take one.
        /// </summary>
        private void frmConfigVDefRange_Load(object sender, EventArgs e)
        {
            double maxMoveDist = 0.0;
            double maxPoseDiffAngle = 0.0;
            int ljmMode = 0;

            // Captions are loaded before scaling and before the data is shown, so the scaling
            // applies to the final caption texts.
            beldaNor.CCaptions.LoadCaptions(this.Controls);
            beldaNor.Utils.MyPerformScaling(this);
            m_robotType = m_vision.RCIF.get_RobotType(m_robotNumber);
            // All three ref values are overwritten by the call; the dialog shows only the distance
            // and the mode.
            m_vision.VDefGetMotionRange(m_robotNumber, ref maxMoveDist, ref maxPoseDiffAngle, ref ljmMode);
            // The format "0.###" keeps at most three decimals, so 3.14159 shows as "3.142" and 100
            // shows as "100".
            txtMaxMoveDist.Text = maxMoveDist.ToString("0.###");
            cmbLJMMode.Items.Clear();
            // Nine items, 0 to 8, so each item's index equals its mode; the SelectedIndex
            // assignment below depends on this, and a mode outside 0 to 8 makes it throw.
            for (int i = 0; i <= 8; i++)
            {
                cmbLJMMode.Items.Add(i.ToString());
            }
            cmbLJMMode.SelectedIndex = ljmMode;
            // StartPosition is Manual, so centring here after scaling sets the final position.
            this.CenterToParent();
        }

        /// <summary>
        /// Stores the range through VDefSetMotionRange; a value it rejects shows the error and
        /// keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            double maxMoveDist = 0.0;
            double maxPoseDiffAngle = 0.0;
            int ljmMode = 0;
            int rslt;

            // Read again only to get maxPoseDiffAngle, which the dialog doesn't show; the distance
            // and the mode are replaced below.
            m_vision.VDefGetMotionRange(m_robotNumber, ref maxMoveDist, ref maxPoseDiffAngle, ref ljmMode);
            if (!double.TryParse(txtMaxMoveDist.Text, out maxMoveDist))
            {
                // A parse failure reuses the caption code as an error code, so it goes through the
                // same GetErrorMsg path as a value VDefSetMotionRange rejects.
                rslt = (int)ECCAPTION.cs_VDefMotionRngInvalidMaxMoveDist;
            }
            else
            {
                // The combo's index is passed as the mode, which holds because the items are 0 to
                // 8 in order.
                rslt = m_vision.VDefSetMotionRange(m_robotNumber, maxMoveDist, maxPoseDiffAngle, cmbLJMMode.SelectedIndex);
            }
            if (rslt != 0)
            {
                beldaNor.Utils.MsgBox(m_vision.RCIF.GetErrorMsg(rslt));
                return;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets a ShowDialog caller read Cancel.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// This function Capture key pressed to enter only numeric data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            string sInput;
            // KeyPress delivers Ctrl+C, Ctrl+V and Ctrl+X as control characters 3, 22 and 24;
            // returning early leaves them and Backspace unchanged, so clipboard and editing keys
            // keep working.
            switch ((int)e.KeyChar)
            {
                case 3:                     //Ctrl+C
                case 8:                     //Backspace
                case 22:                    //Ctrl+V
                case 24:                    //Ctrl+X
                    {
                        return;
                    }

                default:
                    {
                        sInput = e.KeyChar.ToString();
                        // Only the single key is checked, not the text it joins, so "1..2" can be
                        // typed; TryParse in OK then rejects it.
                        if (!(char.IsDigit(e.KeyChar)) && sInput != ".")
                        {
                            // Replacing the character with '\0' swallows the key, so apart from
                            // the keys above only digits and '.' reach the box.
                            e.KeyChar = '\0';
                        }
                        break;
                    }
            }
        }
    }
}

/*
 * A fixed dialog for testing one part feeder's hopper. On load it localizes its captions, moves a
 * few controls when LangID is 1, shows the part's optimum load count or a "not calibrated"
 * caption, and sets the duration to 1000. Hopper On checks that the duration is between 1 and
 * 30000 and passes the feeder number and duration to AppMain.PartFeeding.TurnHopperOn. Hopper Off
 * makes the same call with false and 0.
 */
namespace beldaTo
{
    using beldaNor;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal class frmPartFeedingHopper : Form
    {
        private beldaNor.ecGroupBox gboxHopper;
        private beldaNor.ecButton btnClose;
        private beldaNor.ecLabel lblDurationUnits;
        private beldaNor.ecTextBox txtDuration;
        private beldaNor.ecLabel lblDuration;
        private beldaNor.ecButton btnHopperOff;
        private beldaNor.ecButton btnHopperOn;
        private beldaNor.ecLabel lblMsg;
        private beldaNor.ecLabel lblOptParts;
        private beldaNor.ecLabel lblOptPartsLabel;
        private Container components = null;
        public ecCore AppMain;
        public CPartFeedPart Part;

        public frmPartFeedingHopper(ecCore appMain, CPartFeedPart part)
        {
            try 
            {
                this.AppMain = appMain;
                this.Part = part;
                this.InitializeComponent();
            }
            catch
            {
                // If InitializeComponent throws, the half-built form is disposed before the
                // exception is rethrown to the caller.
                base.Dispose(true);
                throw;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnHopperOff_Click(object sender, EventArgs e)
        {
            this.AppMain.PartFeeding.TurnHopperOn(this.Part.FeederNumber, false, 0);
        }

        private void btnHopperOn_Click(object sender, EventArgs e)
        {
            int num;
            // 0x7530 is 30000. TryParse fails on empty text, so an empty box shows the message.
            // MaxLength 5 still allows up to 99999, so "45000" parses but fails the range check.
            if (int.TryParse(this.txtDuration.Text, out num) && ((num >= 1) && (num <= 0x7530)))
            {
                this.AppMain.PartFeeding.TurnHopperOn(this.Part.FeederNumber, true, num);
            }
            else
            {
                // The caption is formatted with the same bounds, 1 and 30000, that the check above
                // uses.
                Utils.MsgBox(string.Format(CCaptions.GetCaption(0x1658), 1, 0x7530), MessageBoxIcon.Hand);
            }
        }

        private void frmPartFeedingHopper_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void frmPartFeedingHopper_Load(object sender, EventArgs e)
        {
            CCaptions.LoadCaptions(this.Controls);
            this.Text = CCaptions.GetCaption(0x1659);
            if (ecCore.LangID == 1)
            {
                this.lblOptParts.Top = this.lblOptPartsLabel.Top;
                this.lblOptParts.Left = 0x60;
                this.txtDuration.Left = 0x60;
                this.lblDurationUnits.Left = 0x9c;
            }
            CPartFeedPart part = this.Part;
            // Bit 3 of CalibrationStatus selects the count. For example, a status of 8 gives
            // (8>>3)&1 = 1, so CorrectMaxNum is shown.
            if (((part.CalibrationStatus >> 3) & 1) != 0)
            {
                this.lblOptParts.Text = part.CorrectMaxNum.ToString();
            }
            else
            {
                this.lblOptParts.Text = CCaptions.GetCaption(0x166a);
            }
            // The default of 1000 is inside the accepted range, so Hopper On works without editing
            // the box.
            this.txtDuration.Text = "1000";
            this.CancelButton = this.btnClose;
            Utils.MyPerformScaling(this);
        }

        private void InitializeComponent()
        {
            this.gboxHopper = new beldaNor.ecGroupBox();
            this.lblOptParts = new beldaNor.ecLabel();
            this.lblOptPartsLabel = new beldaNor.ecLabel();
            this.lblMsg = new beldaNor.ecLabel();
            this.btnHopperOff = new beldaNor.ecButton();
            this.btnHopperOn = new beldaNor.ecButton();
            this.lblDurationUnits = new beldaNor.ecLabel();
            this.txtDuration = new beldaNor.ecTextBox();
            this.lblDuration = new beldaNor.ecLabel();
            this.btnClose = new beldaNor.ecButton();
            this.gboxHopper.SuspendLayout();
            base.SuspendLayout();
            this.gboxHopper.Controls.Add(this.lblOptParts);
            this.gboxHopper.Controls.Add(this.lblOptPartsLabel);
            this.gboxHopper.Controls.Add(this.lblMsg);
            this.gboxHopper.Controls.Add(this.btnHopperOff);
            this.gboxHopper.Controls.Add(this.btnHopperOn);
            this.gboxHopper.Controls.Add(this.lblDurationUnits);
            this.gboxHopper.Controls.Add(this.txtDuration);
            this.gboxHopper.Controls.Add(this.lblDuration);
            this.gboxHopper.Location = new Point(8, 4);
            this.gboxHopper.Name = "gboxHopper";
            this.gboxHopper.Size = new Size(0xe4, 0xc0);
            this.gboxHopper.TabIndex = 0;
            this.gboxHopper.TabStop = false;
            this.lblOptParts.AutoSize = true;
            this.lblOptParts.Location = new Point(0x74, 0x4c);
            this.lblOptParts.Name = "lblOptParts";
            this.lblOptParts.Size = new Size(0x49, 13);
            this.lblOptParts.TabIndex = 2;
            this.lblOptParts.Text = "Not calibrated";
            this.lblOptPartsLabel.CaptionID = 0x1669;
            this.lblOptPartsLabel.Location = new Point(0x18, 0x44);
            this.lblOptPartsLabel.Name = "lblOptPartsLabel";
            this.lblOptPartsLabel.Size = new Size(0x58, 0x20);
            this.lblOptPartsLabel.TabIndex = 1;
            this.lblOptPartsLabel.Text = "Optimum number of parts to load:";
            this.lblMsg.CaptionID = 0x1668;
            this.lblMsg.Location = new Point(20, 20);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new Size(0xc0, 0x24);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "Test hopper operation by setting the duration time and clicking Hopper On.";
            this.btnHopperOff.CaptionID = 0x168b;
            this.btnHopperOff.Location = new Point(120, 0x90);
            this.btnHopperOff.Name = "btnHopperOff";
            this.btnHopperOff.Size = new Size(80, 0x18);
            this.btnHopperOff.TabIndex = 6;
            this.btnHopperOff.Text = "Hopper Off";
            this.btnHopperOff.UseVisualStyleBackColor = true;
            this.btnHopperOff.Click += new EventHandler(this.btnHopperOff_Click);
            this.btnHopperOn.CaptionID = 0x168a;
            this.btnHopperOn.Location = new Point(0x1c, 0x90);
            this.btnHopperOn.Name = "btnHopperOn";
            this.btnHopperOn.Size = new Size(80, 0x18);
            this.btnHopperOn.TabIndex = 5;
            this.btnHopperOn.Text = "Hopper On";
            this.btnHopperOn.UseVisualStyleBackColor = true;
            this.btnHopperOn.Click += new EventHandler(this.btnHopperOn_Click);
            this.lblDurationUnits.AutoSize = true;
            this.lblDurationUnits.Location = new Point(0xb0, 0x70);
            this.lblDurationUnits.Name = "lblDurationUnits";
            this.lblDurationUnits.Size = new Size(20, 13);
            this.lblDurationUnits.TabIndex = 2;
            this.lblDurationUnits.Text = "ms";
            this.txtDuration.IgnoreChange = false;
            this.txtDuration.Location = new Point(120, 0x6c);
            this.txtDuration.MaxLength = 5;
            this.txtDuration.Name = "txtDuration";
            this.txtDuration.Size = new Size(0x34, 20);
            this.txtDuration.TabIndex = 4;
            this.txtDuration.KeyPress += new KeyPressEventHandler(this.txtDuration_KeyPress);
            this.lblDuration.AutoSize = true;
            this.lblDuration.CaptionID = 0x166b;
            this.lblDuration.Location = new Point(0x18, 0x70);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new Size(50, 13);
            this.lblDuration.TabIndex = 3;
            this.lblDuration.Text = "Duration:";
            this.btnClose.CaptionID = 14;
            this.btnClose.Location = new Point(0x54, 0xcc);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(80, 0x18);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            base.AutoScaleMode = AutoScaleMode.None;
            base.ClientSize = new Size(0xf4, 0xec);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.gboxHopper);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmPartFeedingHopper";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Test Hopper";
            base.FormClosing += new FormClosingEventHandler(this.frmPartFeedingHopper_FormClosing);
            base.Load += new EventHandler(this.frmPartFeedingHopper_Load);
            this.gboxHopper.ResumeLayout(false);
            this.gboxHopper.PerformLayout();
            base.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }
                finally
                {
                    // Because this runs in finally, the base form is disposed even if disposing
                    // components throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void txtDuration_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Codes 3, 8, 0x16 and 0x18 are Ctrl+C, Backspace, Ctrl+V and Ctrl+X, so copying,
            // deleting and pasting still work. Pasted text is not filtered here, which is why the
            // On handler parses it again.
            switch (((int) e.KeyChar))
            {
                case 3:
                case 8:
                case 0x16:
                case 0x18:
                    break;

                default:
                    if (!char.IsDigit(e.KeyChar))
                    {
                        // The character is replaced with NUL so the box inserts nothing for a
                        // non-digit key.
                        e.KeyChar = '\0';
                    }
                    break;
            }
        }
    }
}

/*
 * Shows a modal dialog for a component alarm that displays the component name, serial and alarm
 * type and asks for an installation date. The caller sets ComponentName, Serial and AlarmType
 * before showing the form. Load copies them into the labels, replacing the designer's placeholder
 * text, and picks captions according to the alarm type. OK stores the picker's value in
 * InstallationDate, which the caller reads after a DialogResult of OK.
 */
using System;
using System.Windows.Forms;

namespace beldaTo
{
    internal class frmControllerAlarmChange : System.Windows.Forms.Form
    {

        private beldaNor.ecGroupBox gboxChange;
        private beldaNor.ecButton btnCancel;
        private beldaNor.ecButton btnOK;
        private System.Windows.Forms.DateTimePicker dateInstall;

        public string ComponentName;
        public string Serial;
        /// <summary>
        /// Decides the captions in Load: Battery gets one caption pair, and any other value gets
        /// the second pair.
        /// </summary>
        public CController.EAlarmType AlarmType;

        /// <summary>
        /// New install date that has been selected
        /// </summary>
        public DateTime InstallationDate;

        private beldaNor.ecLabel lblMsg;
        private beldaNor.ecLabel lblInstallDate;
        private beldaNor.ecLabel lblAlarmType;
        private beldaNor.ecLabel lblAlarmTypeLabel;
        private beldaNor.ecLabel lblSerial;
        private beldaNor.ecLabel lblSerialLabel;
        private beldaNor.ecLabel lblComponent;
        private beldaNor.ecLabel lblComponentLabel;

        private System.ComponentModel.Container components = null;


        public frmControllerAlarmChange()
        {
            InitializeComponent();
        }

        #region Code added by the designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.gboxChange = new beldaNor.ecGroupBox();
            this.lblAlarmType = new beldaNor.ecLabel();
            this.lblAlarmTypeLabel = new beldaNor.ecLabel();
            this.lblSerial = new beldaNor.ecLabel();
            this.lblSerialLabel = new beldaNor.ecLabel();
            this.lblComponent = new beldaNor.ecLabel();
            this.lblComponentLabel = new beldaNor.ecLabel();
            this.lblMsg = new beldaNor.ecLabel();
            this.lblInstallDate = new beldaNor.ecLabel();
            this.dateInstall = new System.Windows.Forms.DateTimePicker();
            this.btnCancel = new beldaNor.ecButton();
            this.btnOK = new beldaNor.ecButton();
            this.gboxChange.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxChange
            // 
            this.gboxChange.Controls.Add(this.lblAlarmType);
            this.gboxChange.Controls.Add(this.lblAlarmTypeLabel);
            this.gboxChange.Controls.Add(this.lblSerial);
            this.gboxChange.Controls.Add(this.lblSerialLabel);
            this.gboxChange.Controls.Add(this.lblComponent);
            this.gboxChange.Controls.Add(this.lblComponentLabel);
            this.gboxChange.Controls.Add(this.lblMsg);
            this.gboxChange.Controls.Add(this.lblInstallDate);
            this.gboxChange.Controls.Add(this.dateInstall);
            this.gboxChange.Location = new System.Drawing.Point(8, 4);
            this.gboxChange.Name = "gboxChange";
            this.gboxChange.Size = new System.Drawing.Size(292, 176);
            this.gboxChange.TabIndex = 0;
            this.gboxChange.TabStop = false;
            // 
            // lblAlarmType
            // 
            this.lblAlarmType.AutoSize = true;
            this.lblAlarmType.Location = new System.Drawing.Point(108, 68);
            this.lblAlarmType.Name = "lblAlarmType";
            this.lblAlarmType.Size = new System.Drawing.Size(40, 13);
            this.lblAlarmType.TabIndex = 20;
            this.lblAlarmType.Text = "Battery";
            // 
            // lblAlarmTypeLabel
            // 
            this.lblAlarmTypeLabel.AutoSize = true;
            this.lblAlarmTypeLabel.CaptionID = 3955;
            this.lblAlarmTypeLabel.Location = new System.Drawing.Point(20, 68);
            this.lblAlarmTypeLabel.Name = "lblAlarmTypeLabel";
            this.lblAlarmTypeLabel.Size = new System.Drawing.Size(63, 13);
            this.lblAlarmTypeLabel.TabIndex = 19;
            this.lblAlarmTypeLabel.Text = "Alarm Type:";
            // 
            // lblSerial
            // 
            this.lblSerial.AutoSize = true;
            this.lblSerial.Location = new System.Drawing.Point(108, 44);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(43, 13);
            this.lblSerial.TabIndex = 18;
            this.lblSerial.Text = "123456";
            // 
            // lblSerialLabel
            // 
            this.lblSerialLabel.AutoSize = true;
            this.lblSerialLabel.CaptionID = 3954;
            this.lblSerialLabel.Location = new System.Drawing.Point(20, 44);
            this.lblSerialLabel.Name = "lblSerialLabel";
            this.lblSerialLabel.Size = new System.Drawing.Size(46, 13);
            this.lblSerialLabel.TabIndex = 17;
            this.lblSerialLabel.Text = "Serial #:";
            // 
            // lblComponent
            // 
            this.lblComponent.AutoSize = true;
            this.lblComponent.Location = new System.Drawing.Point(108, 20);
            this.lblComponent.Name = "lblComponent";
            this.lblComponent.Size = new System.Drawing.Size(51, 13);
            this.lblComponent.TabIndex = 16;
            this.lblComponent.Text = "Controller";
            // 
            // lblComponentLabel
            // 
            this.lblComponentLabel.AutoSize = true;
            this.lblComponentLabel.CaptionID = 3953;
            this.lblComponentLabel.Location = new System.Drawing.Point(20, 20);
            this.lblComponentLabel.Name = "lblComponentLabel";
            this.lblComponentLabel.Size = new System.Drawing.Size(64, 13);
            this.lblComponentLabel.TabIndex = 15;
            this.lblComponentLabel.Text = "Component:";
            // 
            // lblMsg
            // 
            this.lblMsg.Location = new System.Drawing.Point(20, 112);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(244, 20);
            this.lblMsg.TabIndex = 14;
            this.lblMsg.Text = "Enter the date when the new battery was installed";
            // 
            // lblInstallDate
            // 
            this.lblInstallDate.AutoSize = true;
            this.lblInstallDate.CaptionID = 3958;
            this.lblInstallDate.Location = new System.Drawing.Point(20, 140);
            this.lblInstallDate.Name = "lblInstallDate";
            this.lblInstallDate.Size = new System.Drawing.Size(86, 13);
            this.lblInstallDate.TabIndex = 13;
            this.lblInstallDate.Text = "Installation Date:";
            // 
            // dateInstall
            // 
            this.dateInstall.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateInstall.Location = new System.Drawing.Point(112, 136);
            this.dateInstall.Name = "dateInstall";
            this.dateInstall.Size = new System.Drawing.Size(148, 20);
            this.dateInstall.TabIndex = 12;
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(164, 188);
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
            this.btnOK.Location = new System.Drawing.Point(64, 188);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmControllerAlarmChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(309, 220);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gboxChange);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmControllerAlarmChange";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Change Alarm";
            this.Load += new System.EventHandler(this.frmControllerAlarmChange_Load);
            this.gboxChange.ResumeLayout(false);
            this.gboxChange.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // DateTimePicker.Value keeps a time of day even with the Short format, so the stored
            // date can carry the time the picker was initialised with.
            DateTime d = this.dateInstall.Value;
            this.InstallationDate = d;

            DialogResult = DialogResult.OK;
            Close();
        }

        //// initialize dialog inputs
        private void frmControllerAlarmChange_Load(object sender, EventArgs e)
        {
            // Only Esc is mapped here; Enter is not bound to OK, so the user must click the OK
            // button.
            base.CancelButton = this.btnCancel;

            beldaNor.CCaptions.LoadCaptions(this.Controls);
            this.Text = beldaNor.CCaptions.GetCaption(3952);

            // These lines overwrite the designer placeholders, so the fields must be set before
            // the form is shown, because Load runs when the form is first displayed.
            this.lblComponent.Text = this.ComponentName;
            this.lblSerial.Text = this.Serial;

            if (this.AlarmType == global::beldaTo.CController.EAlarmType.Battery)
            {
                // Battery
                this.lblAlarmType.Text = beldaNor.CCaptions.GetCaption(3950); 
                this.lblMsg.Text = beldaNor.CCaptions.GetCaption(3956);
            }
            else
            {
                this.lblAlarmType.Text = beldaNor.CCaptions.GetCaption(3951);
                this.lblMsg.Text = beldaNor.CCaptions.GetCaption(3957);
            }
            beldaNor.Utils.MyPerformScaling(this);
            beldaNor.Utils.CenterOnScreen(this);
        }
    }
}

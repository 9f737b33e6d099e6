/*
 * Shows a camera's model, ID and maximum resolution in a fixed dialog and, for GigE cameras, lets
 * the user edit, apply or restore its IP address, mask and gateway. Load fills m_cameraInfo from
 * the vision layer, copies its network values into the m_ip fields and the text boxes, then clears
 * m_dataChanged. Edits in the text boxes set that flag and enable Apply and Restore. Apply checks
 * the three strings, sends them to the server and, on success, makes them the new stored values,
 * which Restore writes back. Closing is refused while the flag is set.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Infragistics.Win;
using System.Runtime.InteropServices;
using ProcessClient;

namespace jalmeTix
{
    /// <summary>
    /// Expects a CLocalCamera whose Camera and Vision members are usable from Load onward, since
    /// every handler reaches through them without null checks.
    /// </summary>
    public class frmConfigGigECamera : Form
    {
        /// <summary>
        /// Refreshed by UpdateCameraInfo at load and after each Apply; its OutsideOfSubnet value
        /// decides whether White Balance is enabled.
        /// </summary>
        private SLocalCameraInfo m_cameraInfo;
        private CLocalCamera m_localCamera = null;
        /// <summary>
        /// Set by any text change in the three IP boxes and cleared at the end of Load, Apply and
        /// Restore; IsApplyRestoreNeeded reads it to block closing.
        /// </summary>
        private bool m_dataChanged;
        /// <summary>
        /// These three hold the settings last known to be on the camera: read at load, replaced
        /// only after a successful Apply, and used by Restore.
        /// </summary>
        private string m_ipAddress;
        private string m_ipMask;
        private string m_ipGateway;

        /////////////////////////////////////////////////////////////////
        //
        // Начало участка кода, содержащего обязательные описания
        //     Конструкторы, реализации интерфейсов и т.д.
        //
        /////////////////////////////////////////////////////////////////

        #region Открытые конструкторы

        public frmConfigGigECamera(CLocalCamera localCamera)
            : base()
        {
            // If InitializeComponent throws, the controls created so far are disposed before the
            // exception is rethrown.
            try
            {
                m_localCamera = localCamera;
                this.InitializeComponent();
            }
            catch
            {
                this.Dispose(true);
                throw;
            }
        }

        #endregion Открытые конструкторы

        /////////////////////////////////////////////////////////////////
        //
        // Конец участка кода, содержащего обязательные описания
        //     Конструкторы, реализации интерфейсов и т.д.
        //
        /////////////////////////////////////////////////////////////////

        #region region_declarations

        private beldaNor.ecButton btnRestore;
        private beldaNor.ecButton btnApply;
        private beldaNor.ecButton btnClose;
        private beldaNor.ecGroupBox gboxConfig;
        private beldaNor.ecLabel lblMACAddress;
        private beldaNor.ecLabel lblMACAddressLabel;
        private beldaNor.ecTextBox txtGateway;
        private beldaNor.ecLabel lblGateway;
        private beldaNor.ecTextBox txtIPMask;
        private beldaNor.ecLabel lblIPMask;
        private beldaNor.ecTextBox txtIPAddress;
        private beldaNor.ecLabel lblIPAddress;
        private beldaNor.ecLabel lblSerial;
        private beldaNor.ecLabel lblSerialLabel;
        private beldaNor.ecLabel lblResolution;
        private beldaNor.ecLabel lblResolutionLabel;
        private beldaNor.ecLabel lblModel;
        private beldaNor.ecLabel lblModelLabel;
        private beldaNor.ecButton btnWhiteBalance;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Returns true after showing a caption message when unsaved edits exist, and callers treat
        /// true as a reason not to close. It never applies or restores anything itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsApplyRestoreNeeded()
        {
            if (m_dataChanged)
            {
                beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(320));
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// When disposing is false, the components container is not touched and only the base form
        /// is cleaned up.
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
                    // In the finally block, so the base form is disposed even if disposing the
                    // components throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Apply, Restore and White Balance start disabled, and only the handlers below enable
        /// them. The three IP text boxes share one TextChanged handler and one KeyPress handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnRestore = new beldaNor.ecButton();
            this.btnApply = new beldaNor.ecButton();
            this.btnClose = new beldaNor.ecButton();
            this.gboxConfig = new beldaNor.ecGroupBox();
            this.lblMACAddress = new beldaNor.ecLabel();
            this.lblMACAddressLabel = new beldaNor.ecLabel();
            this.txtGateway = new beldaNor.ecTextBox();
            this.lblGateway = new beldaNor.ecLabel();
            this.txtIPMask = new beldaNor.ecTextBox();
            this.lblIPMask = new beldaNor.ecLabel();
            this.txtIPAddress = new beldaNor.ecTextBox();
            this.lblIPAddress = new beldaNor.ecLabel();
            this.lblSerial = new beldaNor.ecLabel();
            this.lblSerialLabel = new beldaNor.ecLabel();
            this.lblResolution = new beldaNor.ecLabel();
            this.lblResolutionLabel = new beldaNor.ecLabel();
            this.lblModel = new beldaNor.ecLabel();
            this.lblModelLabel = new beldaNor.ecLabel();
            this.btnWhiteBalance = new beldaNor.ecButton();
            this.gboxConfig.SuspendLayout();
            this.SuspendLayout();
            //
            // btnRestore
            //
            this.btnRestore.CaptionID = 497;
            this.btnRestore.Enabled = false;
            this.btnRestore.Location = new System.Drawing.Point(280, 92);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(100, 24);
            this.btnRestore.TabIndex = 7;
            this.btnRestore.Text = "&Restore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            //
            // btnApply
            //
            this.btnApply.CaptionID = 106;
            this.btnApply.Enabled = false;
            this.btnApply.Location = new System.Drawing.Point(280, 60);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(100, 24);
            this.btnApply.TabIndex = 6;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            //
            // btnClose
            //
            this.btnClose.CaptionID = 14;
            this.btnClose.Location = new System.Drawing.Point(280, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 24);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // gboxConfig
            //
            this.gboxConfig.Controls.Add(this.lblMACAddress);
            this.gboxConfig.Controls.Add(this.lblMACAddressLabel);
            this.gboxConfig.Controls.Add(this.txtGateway);
            this.gboxConfig.Controls.Add(this.lblGateway);
            this.gboxConfig.Controls.Add(this.txtIPMask);
            this.gboxConfig.Controls.Add(this.lblIPMask);
            this.gboxConfig.Controls.Add(this.txtIPAddress);
            this.gboxConfig.Controls.Add(this.lblIPAddress);
            this.gboxConfig.Controls.Add(this.lblSerial);
            this.gboxConfig.Controls.Add(this.lblSerialLabel);
            this.gboxConfig.Controls.Add(this.lblResolution);
            this.gboxConfig.Controls.Add(this.lblResolutionLabel);
            this.gboxConfig.Controls.Add(this.lblModel);
            this.gboxConfig.Controls.Add(this.lblModelLabel);
            this.gboxConfig.Location = new System.Drawing.Point(4, 4);
            this.gboxConfig.Name = "gboxConfig";
            this.gboxConfig.Size = new System.Drawing.Size(264, 244);
            this.gboxConfig.TabIndex = 4;
            this.gboxConfig.TabStop = false;
            //
            // lblMACAddress
            //
            this.lblMACAddress.AutoSize = true;
            this.lblMACAddress.Location = new System.Drawing.Point(132, 100);
            this.lblMACAddress.Name = "lblMACAddress";
            this.lblMACAddress.Size = new System.Drawing.Size(73, 13);
            this.lblMACAddress.TabIndex = 9;
            this.lblMACAddress.Text = "xxxx-yyyy-zzzz";
            //
            // lblMACAddressLabel
            //
            this.lblMACAddressLabel.AutoSize = true;
            this.lblMACAddressLabel.CaptionID = 3204;
            this.lblMACAddressLabel.Location = new System.Drawing.Point(20, 100);
            this.lblMACAddressLabel.Name = "lblMACAddressLabel";
            this.lblMACAddressLabel.Size = new System.Drawing.Size(74, 13);
            this.lblMACAddressLabel.TabIndex = 8;
            this.lblMACAddressLabel.Text = "MAC Address:";
            //
            // txtGateway
            //
            this.txtGateway.Location = new System.Drawing.Point(132, 200);
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(108, 20);
            this.txtGateway.TabIndex = 15;
            this.txtGateway.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            this.txtGateway.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            //
            // lblGateway
            //
            this.lblGateway.AutoSize = true;
            this.lblGateway.CaptionID = 3201;
            this.lblGateway.CausesValidation = false;
            this.lblGateway.Location = new System.Drawing.Point(20, 204);
            this.lblGateway.Name = "lblGateway";
            this.lblGateway.Size = new System.Drawing.Size(65, 13);
            this.lblGateway.TabIndex = 14;
            this.lblGateway.Text = "IP &Gateway:";
            //
            // txtIPMask
            //
            this.txtIPMask.Location = new System.Drawing.Point(132, 168);
            this.txtIPMask.Name = "txtIPMask";
            this.txtIPMask.Size = new System.Drawing.Size(108, 20);
            this.txtIPMask.TabIndex = 13;
            this.txtIPMask.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            this.txtIPMask.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            //
            // lblIPMask
            //
            this.lblIPMask.AutoSize = true;
            this.lblIPMask.CaptionID = 3200;
            this.lblIPMask.Location = new System.Drawing.Point(20, 172);
            this.lblIPMask.Name = "lblIPMask";
            this.lblIPMask.Size = new System.Drawing.Size(49, 13);
            this.lblIPMask.TabIndex = 12;
            this.lblIPMask.Text = "IP &Mask:";
            //
            // txtIPAddress
            //
            this.txtIPAddress.Location = new System.Drawing.Point(132, 136);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(108, 20);
            this.txtIPAddress.TabIndex = 11;
            this.txtIPAddress.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            this.txtIPAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPAddress_KeyPress);
            //
            // lblIPAddress
            //
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.CaptionID = 3199;
            this.lblIPAddress.Location = new System.Drawing.Point(20, 140);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(61, 13);
            this.lblIPAddress.TabIndex = 10;
            this.lblIPAddress.Text = "IP A&ddress:";
            //
            // lblSerial
            //
            this.lblSerial.AutoSize = true;
            this.lblSerial.Location = new System.Drawing.Point(132, 52);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(31, 13);
            this.lblSerial.TabIndex = 3;
            this.lblSerial.Text = "1234";
            //
            // lblSerialLabel
            //
            this.lblSerialLabel.AutoSize = true;
            this.lblSerialLabel.CaptionID = 3639;
            this.lblSerialLabel.Location = new System.Drawing.Point(20, 52);
            this.lblSerialLabel.Name = "lblSerialLabel";
            this.lblSerialLabel.Size = new System.Drawing.Size(21, 13);
            this.lblSerialLabel.TabIndex = 2;
            this.lblSerialLabel.Text = "ID:";
            //
            // lblResolution
            //
            this.lblResolution.AutoSize = true;
            this.lblResolution.CaptionID = 3178;
            this.lblResolution.Location = new System.Drawing.Point(132, 76);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(52, 13);
            this.lblResolution.TabIndex = 7;
            this.lblResolution.Text = "resolution";
            //
            // lblResolutionLabel
            //
            this.lblResolutionLabel.AutoSize = true;
            this.lblResolutionLabel.CaptionID = 3194;
            this.lblResolutionLabel.Location = new System.Drawing.Point(20, 76);
            this.lblResolutionLabel.Name = "lblResolutionLabel";
            this.lblResolutionLabel.Size = new System.Drawing.Size(60, 13);
            this.lblResolutionLabel.TabIndex = 6;
            this.lblResolutionLabel.Text = "Resolution:";
            //
            // lblModel
            //
            this.lblModel.AutoSize = true;
            this.lblModel.CaptionID = 3178;
            this.lblModel.Location = new System.Drawing.Point(132, 28);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(35, 13);
            this.lblModel.TabIndex = 1;
            this.lblModel.Text = "model";
            //
            // lblModelLabel
            //
            this.lblModelLabel.AutoSize = true;
            this.lblModelLabel.CaptionID = 3189;
            this.lblModelLabel.Location = new System.Drawing.Point(20, 28);
            this.lblModelLabel.Name = "lblModelLabel";
            this.lblModelLabel.Size = new System.Drawing.Size(39, 13);
            this.lblModelLabel.TabIndex = 0;
            this.lblModelLabel.Text = "Model:";
            //
            // btnWhiteBalance
            //
            this.btnWhiteBalance.CaptionID = 1956;
            this.btnWhiteBalance.Enabled = false;
            this.btnWhiteBalance.Location = new System.Drawing.Point(280, 136);
            this.btnWhiteBalance.Name = "btnWhiteBalance";
            this.btnWhiteBalance.Size = new System.Drawing.Size(100, 24);
            this.btnWhiteBalance.TabIndex = 8;
            this.btnWhiteBalance.Text = "White Balance...";
            this.btnWhiteBalance.UseVisualStyleBackColor = true;
            this.btnWhiteBalance.Click += new System.EventHandler(this.btnWhiteBalance_Click);
            //
            // frmConfigGigECamera
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(390, 253);
            this.Controls.Add(this.btnWhiteBalance);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.gboxConfig);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigGigECamera";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Configure GigE Camera";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmConfigGigECamera_FormClosing);
            this.Load += new System.EventHandler(this.frmConfigGigECamera_Load);
            this.gboxConfig.ResumeLayout(false);
            this.gboxConfig.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Looks the camera up by Camera.CameraID and replaces m_cameraInfo with the result.
        /// </summary>
        private void UpdateCameraInfo()
        {
            this.m_cameraInfo =
                this.m_localCamera.Vision.GetLocalCameraInfo(this.m_localCamera.Camera.CameraID);
        }



        #region Closure_btnApply_Click
        /// <summary>
        /// A return code of 0 from both VerifyIPSettings and SetCameraNetworkParams means success.
        /// Any other value is passed to GetErrorMsg. For example, if the check returns a nonzero
        /// code, the server call is skipped and that same code reaches the message box.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            int ret = 0;
            String strIP = null, strMask= null, strGateway = null;
            // For a camera that is not GigE, the whole network block is skipped and the handler
            // goes straight to the refresh and button updates.
            if (this.m_localCamera.Camera.Interface == ECameraInterfaces.GigE)
            {

                strIP = this.txtIPAddress.Text;
                strMask = this.txtIPMask.Text;
                strGateway = this.txtGateway.Text;
                ret = beldaNor.Utils.VerifyIPSettings(strIP, strMask, strGateway);
                if (ret == 0)
                {
                    // The wait cursor covers only the blocking server call.
                    beldaNor.Utils.SetCursor(Cursors.WaitCursor);
                    ret = this.m_localCamera.Camera.Vision.ServerIF.SetCameraNetworkParams(
                        this.m_localCamera.Camera.CameraNumber, strIP, strMask, strGateway);
                    beldaNor.Utils.SetCursor(Cursors.Default);
                }
                

                // Covers both a failed VerifyIPSettings and a failed server call; the stored
                // values stay unchanged, so Restore still brings back the last applied settings.
                if (ret != 0)
                {
                    beldaNor.Utils.MsgBox(this.m_localCamera.Vision.RCIF.GetErrorMsg(ret), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The stored values only move forward after the server accepts the new settings,
                // so Restore goes back to the last successful apply, not to the values read at
                // load time.
                m_ipAddress = strIP;
                m_ipMask = strMask;
                m_ipGateway = strGateway;
            }
            // Camera info is re-read after the apply because OutsideOfSubnet may now differ, and
            // the White Balance state below depends on it.
            UpdateCameraInfo();
            // This chained assignment disables both Apply and Restore.
            btnApply.Enabled =
            btnRestore.Enabled = false;
            // White balance is only offered for colour cameras inside the subnet; the same rule is
            // used at load time.
            btnWhiteBalance.Enabled = (m_localCamera.Camera.CameraDef.IsColor == true) && (m_cameraInfo.OutsideOfSubnet == false);
            // No text box is written after this point, so nothing sets the flag again during this
            // handler.
            m_dataChanged = false;
            // For a camera that is not GigE, m_ipAddress is never assigned in this form, so this
            // writes null to the camera.
            m_localCamera.Camera.IPAddress = m_ipAddress;
       }
        #endregion

        #region Closure_btnRestore_Click
        /// <summary>
        /// The text boxes return to the last applied values, or to the load-time values if nothing
        /// has been applied yet.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            // Setting the text fires TextChanged and marks the data as changed again, so the flag
            // and button resets below must come after these lines.
            this.txtIPAddress.Text = m_ipAddress;
            this.txtIPMask.Text = m_ipMask;
            this.txtGateway.Text = m_ipGateway;
            this.btnApply.Enabled =
            this.btnRestore.Enabled = false;
            this.m_dataChanged = false;
        }
        #endregion

        #region Closure_frmConfigGigECamera_Load
        /// <summary>
        /// The order matters. Captions are loaded first, then the layout is adjusted per language,
        /// then the fields are filled, then the flag is cleared, and scaling and centring come
        /// last.
        /// </summary>
        private void frmConfigGigECamera_Load(object sender, EventArgs e)
        {
            beldaNor.CCaptions.LoadCaptions(this.Controls);

            this.Text = beldaNor.CCaptions.GetCaption(3686);

            // Pressing Escape now clicks btnClose, so it passes through the same unsaved-edits
            // check.
            this.CancelButton = this.btnClose;

            // Language-specific layout is set after LoadCaptions because the captions change the
            // label widths. Language 1 moves the columns and language 2 widens the buttons and the
            // form.
            switch (m_localCamera.Vision.LangID)
            {
                case 1:
                    lblModelLabel.Left = 16;
                    lblSerialLabel.Left = 16;
                    lblResolutionLabel.Left = 16;
                    lblMACAddressLabel.Left = 16;
                    lblIPAddress.Left = 16;
                    lblIPMask.Left = 16;
                    lblGateway.Left = 16;
                    lblModel.Left = 136;
                    lblSerial.Left = 136;
                    lblResolution.Left = 136;
                    lblMACAddress.Left = 136;
                    txtIPAddress.Left = 136;
                    txtIPMask.Left = 136;
                    txtGateway.Left = 136;
                    break;
                case 2:
                    this.btnClose.Width += 14;
                    this.btnApply.Width += 14;
                    this.btnRestore.Width += 14;
                    this.Width += 14;
                    break;
                default:
                    break;
            }
            this.lblModel.Text = this.m_localCamera.Camera.Model;
            this.lblSerial.Text = this.m_localCamera.Camera.CameraID;
            // GetImageSizeResolution fills x and y by reference. For example, x = 1280 and y =
            // 1024 show as "1280 x 1024".
            int x = 0, y = 0;
            this.m_localCamera.Vision.GetImageSizeResolution(
                this.m_localCamera.Camera.MaxImageSize, ref x, ref y);
            this.lblResolution.Text = string.Format("{0} x {1}", x, y);

            UpdateCameraInfo();
            // Only GigE cameras show and use the MAC and IP fields.
            if (this.m_localCamera.Camera.Interface == ECameraInterfaces.GigE)
            {

                // Loading the stored values into the text boxes fires TextChanged, which sets
                // m_dataChanged and enables Apply/Restore; the flag and buttons are reset further
                // down, so those resets must stay after these assignments.
                this.m_ipAddress = this.m_cameraInfo.IPAddress;
                this.m_ipMask = this.m_cameraInfo.IPMask;
                this.m_ipGateway = this.m_cameraInfo.IPGateway;


                // The MAC address is shown as a label only and is never part of Apply.
                this.lblMACAddress.Text = this.m_cameraInfo.MACAddress;
                this.txtIPAddress.Text = this.m_ipAddress;
                this.txtIPMask.Text = this.m_ipMask;
                this.txtGateway.Text = this.m_ipGateway;
                
                btnApply.Enabled =
                btnRestore.Enabled = false;
            }
            else
            {
                // The chained assignments hide Apply and Restore, and below that, every network
                // label and text box.
                this.btnApply.Visible =
                this.btnRestore.Visible = false;
                // With Apply and Restore hidden, White Balance moves up into Apply's place.
                System.Drawing.Point location = btnApply.Location;
                btnWhiteBalance.Location = location;

                this.lblMACAddressLabel.Visible =
                    this.lblMACAddress.Visible =
                    this.lblIPAddress.Visible =
                    this.txtIPAddress.Visible =
                    this.lblIPMask.Visible =
                    this.txtIPMask.Visible =
                    this.lblGateway.Visible =
                    this.txtGateway.Visible = false;

            }

            // This is the same rule Apply uses: the camera must be colour and must not be outside
            // the subnet.
            btnWhiteBalance.Enabled = (m_localCamera.Camera.CameraDef.IsColor == true) && (m_cameraInfo.OutsideOfSubnet == false);
            // Non-colour cameras hide the button entirely. A colour camera outside the subnet
            // shows it disabled.
            btnWhiteBalance.Visible = (m_localCamera.Camera.CameraDef.IsColor == true);
            // Cleared last, because every text assignment above has already set it through
            // TextChanged.
            m_dataChanged = false;
            // Scaling and centring come after every position and width change above, so they use
            // the final layout.
            beldaNor.Utils.MyPerformScaling(this);
            // StartPosition is Manual, so the dialog is centred here explicitly, after scaling has
            // set its final size.
            this.CenterToParent();
            beldaNor.Utils.SetCursor(Cursors.Default);
        }
        #endregion

        #region Closure_frmConfigGigECamera_FormClosing
        /// <summary>
        /// This also covers closing by the title bar or Escape, because CancelButton goes to
        /// btnClose and then to Close.
        /// </summary>
        private void frmConfigGigECamera_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Setting Cancel keeps the form open, so the user must choose Apply or Restore first.
            // Close() from btnClose also raises this event.
            if (IsApplyRestoreNeeded())
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region Closure_btnClose_Click
        private void btnClose_Click(object sender, EventArgs e)
        {
            // btnClose shows the warning itself, so FormClosing does not run for this path and the
            // message is not shown twice.
            if (IsApplyRestoreNeeded())
            {
                return;
            }
            this.Close();
        }
        #endregion

        /// <summary>
        /// Typing '5' or '.' passes and Backspace passes, but a letter such as 'a' is dropped
        /// before it reaches the box.
        /// </summary>
        private void txtIPAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            string strKeyChar = null; 
            // Code 8 is Backspace and must pass so that digits can still be deleted.
            if (e.KeyChar != 8)
            {
                strKeyChar = e.KeyChar.ToString();
                if (!Char.IsDigit(e.KeyChar) && strKeyChar != ".")
                {
                    // Setting the char to '\0' drops the key. Only digits and dots get through, so
                    // pasted text is not filtered and VerifyIPSettings in Apply is still the real
                    // check.
                    e.KeyChar = '\0';
                }
            }
        }

        /// <summary>
        /// All three IP text boxes share this handler, so any edit, including a programmatic one,
        /// marks the form as changed.
        /// </summary>
        private void txtIPAddress_TextChanged(object sender, EventArgs e)
        {
            // This runs for the programmatic writes in Load and Restore as well as for typing,
            // which is why those methods reset the flag and buttons afterwards.
            this.btnApply.Enabled =
                this.btnRestore.Enabled = true;
            this.m_dataChanged = true;
        }

        /// <summary>
        /// Opens the white balance dialog for this camera and blocks until the user closes it. It
        /// can be reached only when Load or Apply has enabled the button.
        /// </summary>
        private void btnWhiteBalance_Click(object sender, EventArgs e)
        {
            frmWhiteBalance frmWhiteBalance = null;
            frmWhiteBalance = new frmWhiteBalance(this.m_localCamera.Camera);
            frmWhiteBalance.ShowDialog();
        }
    }
}

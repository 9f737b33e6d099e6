/*
 * Dialog that sets a camera's IP address, mask and gateway. On load it pre-fills the mask and
 * gateway, either from the controller or from the first local network interface that is up. OK
 * validates the three strings, then sends them to the camera: by broadcast for CompactVision
 * cameras, or by model and camera ID for other types. The caller must set Camera before showing
 * the form, since Load and OK both read it. IPAddress and IPMask are filled only when the dialog
 * ends with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Net.NetworkInformation;
using beldaNor;
using jalmeTix;

namespace beldaTo
{
    class frmSetCameraNetwork : Form
    {
        /// <summary>
        /// AppMain is stored before the controls are built. If InitializeComponent throws, the
        /// partly built form is disposed before the exception is rethrown.
        /// </summary>
        public frmSetCameraNetwork(ecCore appMain)
        {
            try
            {
                AppMain = appMain;
                InitializeComponent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }


        #region Private Variables


        private beldaNor.ecGroupBox gboxConfigNetwork;


        private beldaNor.ecTextBox txtGateway;

        private beldaNor.ecLabel lblGateway;

        private beldaNor.ecTextBox txtIPMask;

        private beldaNor.ecLabel lblIPMask;

        private beldaNor.ecTextBox txtIPAddress;

        private beldaNor.ecLabel lblIPAddress;

        private beldaNor.ecButton btnCancel;

        private beldaNor.ecButton btnOK;

        /// <summary>
        /// InitializeComponent never assigns this container, so it can stay null, and Dispose
        /// checks for that.
        /// </summary>
        private System.ComponentModel.Container components;

        #endregion

        #region Default Methods


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            try
            {
                if (disposing)
                {
					
					if( components != null )
						components.Dispose();
				}
            }

            finally
            {
                // Call the base-most dispose method of this object. 
                // This ensures that the dispose method of Form, Object, and MarshalByRefObject are all called 
                // and that the unmanaged resources are disposed.
                base.Dispose(disposing);
            }
		}
		#endregion



        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.gboxConfigNetwork = new beldaNor.ecGroupBox();
            this.txtGateway = new beldaNor.ecTextBox();
            this.lblGateway = new beldaNor.ecLabel();
            this.txtIPMask = new beldaNor.ecTextBox();
            this.lblIPMask = new beldaNor.ecLabel();
            this.txtIPAddress = new beldaNor.ecTextBox();
            this.lblIPAddress = new beldaNor.ecLabel();
            this.btnCancel = new beldaNor.ecButton();
            this.btnOK = new beldaNor.ecButton();
            this.gboxConfigNetwork.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxConfigNetwork
            // 
            this.gboxConfigNetwork.Controls.Add(this.txtGateway);
            this.gboxConfigNetwork.Controls.Add(this.lblGateway);
            this.gboxConfigNetwork.Controls.Add(this.txtIPMask);
            this.gboxConfigNetwork.Controls.Add(this.lblIPMask);
            this.gboxConfigNetwork.Controls.Add(this.txtIPAddress);
            this.gboxConfigNetwork.Controls.Add(this.lblIPAddress);
            this.gboxConfigNetwork.Location = new System.Drawing.Point(8, 0);
            this.gboxConfigNetwork.Name = "gboxConfigNetwork";
            this.gboxConfigNetwork.Size = new System.Drawing.Size(272, 172);
            this.gboxConfigNetwork.TabIndex = 0;
            this.gboxConfigNetwork.TabStop = false;
            // 
            // txtGateway
            // 
            this.txtGateway.Location = new System.Drawing.Point(112, 120);
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(108, 20);
            this.txtGateway.TabIndex = 19;
            // 
            // lblGateway
            // 
            this.lblGateway.AutoSize = true;
            this.lblGateway.CaptionID = 3201;
            this.lblGateway.CausesValidation = false;
            this.lblGateway.Location = new System.Drawing.Point(40, 124);
            this.lblGateway.Name = "lblGateway";
            this.lblGateway.Size = new System.Drawing.Size(65, 13);
            this.lblGateway.TabIndex = 18;
            this.lblGateway.Text = "IP &Gateway:";
            // 
            // txtIPMask
            // 
            this.txtIPMask.Location = new System.Drawing.Point(112, 80);
            this.txtIPMask.Name = "txtIPMask";
            this.txtIPMask.Size = new System.Drawing.Size(108, 20);
            this.txtIPMask.TabIndex = 17;
            // 
            // lblIPMask
            // 
            this.lblIPMask.AutoSize = true;
            this.lblIPMask.CaptionID = 3200;
            this.lblIPMask.Location = new System.Drawing.Point(40, 84);
            this.lblIPMask.Name = "lblIPMask";
            this.lblIPMask.Size = new System.Drawing.Size(49, 13);
            this.lblIPMask.TabIndex = 16;
            this.lblIPMask.Text = "IP &Mask:";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(112, 40);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(108, 20);
            this.txtIPAddress.TabIndex = 15;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.CaptionID = 3199;
            this.lblIPAddress.Location = new System.Drawing.Point(40, 44);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(61, 13);
            this.lblIPAddress.TabIndex = 14;
            this.lblIPAddress.Text = "IP A&ddress:";
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(148, 180);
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
            this.btnOK.Location = new System.Drawing.Point(52, 180);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmSetCameraNetwork
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(288, 210);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gboxConfigNetwork);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetCameraNetwork";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Configure Camera Network";
            this.Load += new System.EventHandler(this.frmSetCameraNetwork_Load);
            this.gboxConfigNetwork.ResumeLayout(false);
            this.gboxConfigNetwork.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		#region Event Handlers

        /// <summary>
        /// Closes a modal dialog without changing IPAddress or IPMask.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            int errCode;
            string gateway, ipMask, ipAddress;
            CVision vision = AppMain.VisionGuide.Vision;

            // Every path below resets the cursor to default before showing a message or closing.
            Utils.SetCursor(Cursors.WaitCursor);
            ipAddress = txtIPAddress.Text;
            ipMask = txtIPMask.Text;
            gateway = txtGateway.Text;

            // Validation runs first; a nonzero code skips the camera call and is turned into text
            // by the controller.
            errCode = Utils.VerifyIPSettings(ipAddress, ipMask, gateway);
            if (errCode == 0)
            {
                // The camera call depends on its type: CompactVision uses the interface address
                // and MAC, other types use model and camera ID.
                if( Camera.Type == ECameraTypes.CompactVision )
                    errCode = vision.SetCVNetParmsViaBroadcast(Camera.InterfaceIPAddress, Camera.MACAddress, 
                        ipAddress, ipMask, gateway);
                else
                    errCode = vision.SetPVCameraNetParms(Camera.Model, Camera.CameraID, ipAddress, ipMask,
                        gateway);
                // On failure the form stays open, so the user can edit the fields and press OK
                // again.
                if (errCode != 0)
                {
                    Utils.SetCursor(Cursors.Default);
                    Utils.MsgBox(AppMain.Controller.GetErrorMsg(errCode), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // Outputs are published only after the camera accepts the settings; the
                    // gateway is sent but not kept in a public field.
                    IPAddress = ipAddress;
                    IPMask = ipMask;
                    Utils.SetCursor(Cursors.Default);
                    DialogResult = DialogResult.OK;
                }
            }
            else
            {
                Utils.SetCursor(Cursors.Default);
                Utils.MsgBox(AppMain.Controller.GetErrorMsg(errCode), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }


        private void frmSetCameraNetwork_Load(object sender, System.EventArgs e)
        {
            int index;
            NetworkInterface[] networkInterfaces;
            NetworkInterface networkInterface;
            IPInterfaceProperties IPinfo;
            string gateway, ipMask;
            string ipAddress = null;

            gateway = null;
            ipMask = null;

            CCaptions.LoadCaptions(Controls);
            Text = CCaptions.GetCaption(4005);

            // Enter triggers OK and Esc triggers Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            // When LangID is 1, the labels shift 20 px left and the boxes 28 px right, e.g.
            // lblIPAddress moves from 40 to 20 and txtIPAddress from 112 to 140.
            if (ecCore.LangID == 1)
            {
                lblIPAddress.Left = lblIPAddress.Left - 20;
                lblIPMask.Left = lblIPMask.Left - 20;
                lblGateway.Left = lblGateway.Left - 20;

                txtIPAddress.Left = txtIPAddress.Left + 28;
                txtIPMask.Left = txtIPMask.Left + 28;
                txtGateway.Left = txtGateway.Left + 28;
            }

            // Only the mask and gateway are copied into the text boxes; the fetched address is not
            // shown, so the address field starts empty.
            if (Camera.Type == ECameraTypes.CompactVision && AppMain.CanUseSpelSockets())
            {
                AppMain.Controller.GetIPAddressAndMask(ref ipAddress, ref ipMask);
                AppMain.Controller.GetGateway(ref gateway);
                txtIPMask.Text = ipMask;
                txtGateway.Text = gateway;
            }
            else
            {
                // The first interface that is up supplies the values. The loop then stops, even if
                // that interface has no IPv4 mask or gateway.
                networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
                for (index = 0; index < networkInterfaces.Length; index++)
                {
                    networkInterface = networkInterfaces[index];
                    if (networkInterface.OperationalStatus == OperationalStatus.Up)
                    {
                        IPinfo = networkInterface.GetIPProperties();
                        foreach (UnicastIPAddressInformation unicast in IPinfo.UnicastAddresses)
                        {
                            // The first IPv4 unicast address that has a mask is used; IPv6 entries
                            // are skipped.
                            if (unicast.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && unicast.IPv4Mask != null)
                            {
                                txtIPMask.Text = unicast.IPv4Mask.ToString();
                                break;
                            }
                        }
                        if (IPinfo.GatewayAddresses.Count > 0)
                            txtGateway.Text = IPinfo.GatewayAddresses[0].Address.ToString();
                        break;
                    }
                }
            }  /* else */

            // Scaling runs before centering, so the position is computed from the final size.
            Utils.MyPerformScaling(this);
            CenterToParent();
        }


        #endregion

        #region Public Variables

        public ecCore AppMain;
        /// <summary>
        /// Must be set by the caller before Load runs.
        /// </summary>
        public jalmeTix.CCamera Camera;
        public string IPAddress;
        public string IPMask;

        #endregion

    }
}

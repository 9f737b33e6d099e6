/*
 * Shows a modal choice between an Ethernet connection and a virtual one, and hands the answer back
 * through public fields. The Load handler sets the default buttons, positions the form, and
 * applies captions and scaling. It then fills the copy list with the names of virtual connections
 * from AppMain.Controller. OK writes ConnectType, plus VirtualToCopy for the virtual case, then
 * closes with DialogResult.OK for the caller to read those fields.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using beldaNor;
using static beldaTo.ecCore;

#pragma warning disable CA1416
namespace beldaTo
{
    internal partial class frmNewControllerConnection : System.Windows.Forms.Form
	{
	
	#region Designer Defined Items
		private beldaNor.ecGroupBox gboxNewConnection;
		private beldaNor.ecRadioButton optEthernet;
		private beldaNor.ecRadioButton optVirtual;
        private beldaNor.ecLabel lblCopyVirtual;
		private beldaNor.ecComboBox cmbVirtual;
		private beldaNor.ecButton btnOK;
		private beldaNor.ecLabel lblSelect;
		private beldaNor.ecButton btnCancel;
		/// <summary>
		/// Set by the constructor before Load runs, which needs it to reach the controller
		/// connections and the main form.
		/// </summary>
		public ecCore AppMain;

        public CController.EConnectType ConnectType;
        public string VirtualToCopy;
		#endregion
		
		#region Overrides
		
		public frmNewControllerConnection(ecCore appMain)
		{
			InitializeComponent();
            AppMain = appMain;
		}
		#endregion

        #region Event Handlers
        private void btnCancel_Click(Object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		
		private void btnOK_Click(Object sender, EventArgs e)
		{
			// Any state other than Ethernet checked, including neither option checked, gives a
			// virtual connection, and VirtualToCopy is assigned only on that path.
			if (optEthernet.Checked)
			{
				ConnectType = CController.EConnectType.ConnectTypeETH;
			}
			else
			{
				ConnectType = CController.EConnectType.ConnectTypeVirtual;
                VirtualToCopy = cmbVirtual.Text;
			}
			
			DialogResult = DialogResult.OK;
			Close();
			
			return;
		}
		
		private void optEthernet_CheckedChanged(Object eventSender, System.EventArgs eventArgs)
		{
			return;
		}
		
		private void optVirtual_CheckedChanged(Object eventSender, System.EventArgs eventArgs)
		{
			cmbVirtual.Enabled = optVirtual.Checked;
		}

		private void frmNewControllerConnection_Load(object sender, EventArgs e)
		{
			AcceptButton = btnOK;
			CancelButton = btnCancel;

			// Replaces the designer's CenterParent so that the location set by CenterOnMainForm is
			// kept.
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			AppMain.CenterOnMainForm(this);

            CCaptions.LoadCaptions(Controls);
            Text = CCaptions.GetCaption(3689);
            Utils.MyPerformScaling(this);

            // The blank entry sorts to the top of this sorted list and, when picked, makes
            // VirtualToCopy come back empty.
            cmbVirtual.Items.Add(string.Empty);

            int i;

            for (i = 0; i < AppMain.Controller.Connections.Count; i++)
            {
                CController.SConnection objConnection = AppMain.Controller.Connections[i];
                if (objConnection.Type == CController.EConnectType.ConnectTypeVirtual)
                {
                    cmbVirtual.Items.Add(objConnection.Name);
                }
            }

            // When TrialVersion is set, Ethernet cannot be picked and the virtual option is
            // preselected.
            if (TrialVersion)
            {
                optEthernet.Enabled = false;
                optVirtual.Checked = true;
            }
		}
		#endregion

	}
}

#pragma warning restore CA1416

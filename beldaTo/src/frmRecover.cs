/*
 * Provides a dialog for completing an interrupted move. Holding the Recover button sends a recover
 * command to the controller and keeps the form responsive by pumping messages until the controller
 * reports the recover complete or the button is released. On completion Continue becomes the only
 * way forward and closes with OK. If the safeguard is on, the dialog closes with Cancel. If the
 * button is released early, the controller is paused. Stop halts all controller tasks before
 * cancelling.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace beldaTo
{
	/// <summary>
	/// Summary description for frmRecover.
	/// </summary>
	internal class frmRecover : Form
	{
        private beldaNor.ecPictureBox picRecover;
        private beldaNor.ecLabel lblRecoverTitle;
        private beldaNor.ecButton btnRecover;
        private beldaNor.ecButton btnContinue;
        private beldaNor.ecButton btnStop;
        private beldaNor.ecButton btnCancel;
        private beldaNor.ecLabel lblMsg;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        public ecCore AppMain;
        /// <summary>
        /// Cleared at the start of each recover and set by the MouseUp handler; the wait loop in
        /// btnRecover_MouseDown polls it to end early when the button is released.
        /// </summary>
        private bool m_mouseUp = false;
        /// <summary>
        /// Re-entrancy guard: MyDoEvents inside the wait loop can deliver another MouseDown, which
        /// must return at once instead of starting a second recover.
        /// </summary>
        private bool m_recoverInCycle = false;
    
	public frmRecover( ecCore appMain )
	{
      AppMain = appMain;
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.picRecover = new beldaNor.ecPictureBox();
            this.lblRecoverTitle = new beldaNor.ecLabel();
            this.btnRecover = new beldaNor.ecButton();
            this.btnContinue = new beldaNor.ecButton();
            this.btnStop = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.lblMsg = new beldaNor.ecLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picRecover)).BeginInit();
            this.SuspendLayout();
            // 
            // picRecover
            // 
            this.picRecover.BackColor = System.Drawing.Color.White;
            this.picRecover.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picRecover.Location = new System.Drawing.Point(0, 0);
            this.picRecover.Name = "picRecover";
            this.picRecover.Size = new System.Drawing.Size(364, 180);
            this.picRecover.TabIndex = 0;
            this.picRecover.TabStop = false;
            // 
            // lblRecoverTitle
            // 
            this.lblRecoverTitle.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecoverTitle.ForeColor = System.Drawing.Color.Red;
            this.lblRecoverTitle.Location = new System.Drawing.Point(20, 24);
            this.lblRecoverTitle.Name = "lblRecoverTitle";
            this.lblRecoverTitle.Size = new System.Drawing.Size(324, 24);
            this.lblRecoverTitle.TabIndex = 1;
            this.lblRecoverTitle.Text = "Recover Position";
            this.lblRecoverTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRecover
            // 
            this.btnRecover.CaptionID = 2691;
            this.btnRecover.Location = new System.Drawing.Point(4, 188);
            this.btnRecover.Name = "btnRecover";
            this.btnRecover.Size = new System.Drawing.Size(80, 44);
            this.btnRecover.TabIndex = 2;
            this.btnRecover.Text = "Recover";
            this.btnRecover.UseVisualStyleBackColor = true;
            this.btnRecover.Click += new System.EventHandler(this.btnRecover_Click);
            this.btnRecover.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRecover_MouseDown);
            this.btnRecover.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRecover_MouseUp);
            // 
            // btnContinue
            // 
            this.btnContinue.CaptionID = 33;
            this.btnContinue.Location = new System.Drawing.Point(96, 188);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(80, 44);
            this.btnContinue.TabIndex = 3;
            this.btnContinue.Text = "&Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnStop
            // 
            this.btnStop.CaptionID = 41;
            this.btnStop.Location = new System.Drawing.Point(188, 188);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(80, 44);
            this.btnStop.TabIndex = 4;
            this.btnStop.Text = "&Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(280, 188);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 44);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.CaptionID = 2690;
            this.lblMsg.Location = new System.Drawing.Point(24, 84);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(312, 84);
            this.lblMsg.TabIndex = 6;
            this.lblMsg.Text = "This Splicer was switched Off while moving to a position. To complete the move, p" +
                "ress the Recover button and proceed to move all axes slowly until the Recover ive" +
                "s Continue.";
            // 
            // frmRecover
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 240);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnRecover);
            this.Controls.Add(this.lblRecoverTitle);
            this.Controls.Add(this.picRecover);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRecover";
            this.Text = "Recover Position";
            this.Load += new System.EventHandler(this.frmRecover_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picRecover)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private void frmRecover_Load(object sender, EventArgs e)
        {
          AcceptButton = btnRecover;
          CancelButton = btnCancel;
          beldaNor.CCaptions.LoadCaptions(this.Controls);
          Text = beldaNor.CCaptions.GetCaption(2689);
          // Reparenting makes both labels draw on top of the picture box; with picRecover at (0,0)
          // their locations stay unchanged.
          lblRecoverTitle.Parent = picRecover;
          lblMsg.Parent = picRecover;
          // Stays disabled until a recover ends with RecoverComplete true.
          btnContinue.Enabled = false;
          beldaNor.Utils.MyPerformScaling(this);
          CenterToParent();
        }

        private void btnRecover_Click(object sender, EventArgs e) {}

        private void btnContinue_Click(object sender, EventArgs e)
        {
          DialogResult = DialogResult.OK;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
          AppMain.Controller.StopAllTasks(CController.EStopType.StopAll);
          DialogResult = DialogResult.Cancel;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
          DialogResult = DialogResult.Cancel;
        }

        private void btnRecover_MouseDown(object sender, MouseEventArgs e)
        {
          if (m_recoverInCycle) return;
          m_recoverInCycle = true;
          try
          {
            m_mouseUp = false;
            CController ctrl;
            // Only rc 0 enters the wait loop; 2523 skips the wait without an error box; any other
            // code shows its error message.
            int rc = AppMain.Controller.ExecSPELCmd("_RECOVER ALL,0", false, false, true, 5000);
            switch ( rc )
            {
                case 0:
                break;
                case 2523:
                break;
                default:
                beldaNor.Utils.MsgBox(AppMain.Controller.MakeErrMsg(rc), MessageBoxIcon.Error);
                break;
            }
            if (rc == 0)
            {
              //Pause the application while waiting for the recover operation to complete
              do 
              {
                beldaNor.Utils.MyDoEvents();
                System.Threading.Thread.Sleep(10);
              } while (!AppMain.Controller.RecoverComplete && !m_mouseUp);
              // Safeguard wins over completion; otherwise the loop ended because the button was
              // released, so the controller is paused.
              ctrl = AppMain.Controller;
              if (ctrl.SafeguardOn)
              {
                //The Safeguard is on - do not allow Continue enabled
                DialogResult = DialogResult.Cancel;
              }
              else if (ctrl.RecoverComplete)
              {
                btnRecover.Enabled = false;
                btnContinue.Enabled = true;
              }
              else
                ctrl.Pause();
            }
          }
          finally
          {
            // Runs even if the command or a message box throws, so later presses are not locked
            // out.
            m_recoverInCycle = false;
          }
        }


        private void btnRecover_MouseUp(object sender, MouseEventArgs e)
        {
          // The wait loop sees this on its next 10 ms poll.
          m_mouseUp = true;
        }
  }
}

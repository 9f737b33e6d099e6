/*
 * Designer half of the connection dialog: builds the group box, the two option buttons, the copy
 * list and the OK and Cancel buttons, and hooks their events to the handlers in the other partial
 * file.
 */
#pragma warning disable 1591

namespace beldaTo
{
    partial class frmNewControllerConnection
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not from a finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gboxNewConnection = new beldaNor.ecGroupBox();
            this.lblSelect = new beldaNor.ecLabel();
            this.lblCopyVirtual = new beldaNor.ecLabel();
            this.cmbVirtual = new beldaNor.ecComboBox();
            this.optVirtual = new beldaNor.ecRadioButton();
            this.optEthernet = new beldaNor.ecRadioButton();
            this.btnOK = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.gboxNewConnection.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxNewConnection
            // 
            this.gboxNewConnection.Controls.Add(this.lblSelect);
            this.gboxNewConnection.Controls.Add(this.lblCopyVirtual);
            this.gboxNewConnection.Controls.Add(this.cmbVirtual);
            this.gboxNewConnection.Controls.Add(this.optVirtual);
            this.gboxNewConnection.Controls.Add(this.optEthernet);
            this.gboxNewConnection.Location = new System.Drawing.Point(4, 0);
            this.gboxNewConnection.Name = "gboxNewConnection";
            this.gboxNewConnection.Size = new System.Drawing.Size(280, 164);
            this.gboxNewConnection.TabIndex = 0;
            this.gboxNewConnection.TabStop = false;
            // 
            // lblSelect
            // 
            this.lblSelect.CaptionID = 3693;
            this.lblSelect.Location = new System.Drawing.Point(24, 20);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(240, 23);
            this.lblSelect.TabIndex = 0;
            this.lblSelect.Text = "Select connection type to create";
            this.lblSelect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCopyVirtual
            // 
            this.lblCopyVirtual.AutoSize = true;
            this.lblCopyVirtual.CaptionID = 3692;
            this.lblCopyVirtual.Location = new System.Drawing.Point(48, 108);
            this.lblCopyVirtual.Name = "lblCopyVirtual";
            this.lblCopyVirtual.Size = new System.Drawing.Size(172, 13);
            this.lblCopyVirtual.TabIndex = 3;
            this.lblCopyVirtual.Text = "Copy from &existing virtual controller:";
            // 
            // cmbVirtual
            // 
            this.cmbVirtual.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbVirtual.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVirtual.FormattingEnabled = true;
            this.cmbVirtual.IgnoreSelectionChange = false;
            this.cmbVirtual.Location = new System.Drawing.Point(48, 124);
            this.cmbVirtual.Name = "cmbVirtual";
            this.cmbVirtual.Size = new System.Drawing.Size(196, 21);
            this.cmbVirtual.Sorted = true;
            this.cmbVirtual.TabIndex = 4;
            // 
            // optVirtual
            // 
            this.optVirtual.AutoSize = true;
            this.optVirtual.CaptionID = 3691;
            this.optVirtual.Location = new System.Drawing.Point(28, 84);
            this.optVirtual.Name = "optVirtual";
            this.optVirtual.Size = new System.Drawing.Size(191, 17);
            this.optVirtual.TabIndex = 2;
            this.optVirtual.TabStop = true;
            this.optVirtual.Text = "C&onnection to new virtual controller";
            this.optVirtual.UseVisualStyleBackColor = true;
            this.optVirtual.CheckedChanged += new System.EventHandler(this.optVirtual_CheckedChanged);
            // 
            // optEthernet
            // 
            this.optEthernet.AutoSize = true;
            this.optEthernet.CaptionID = 3690;
            this.optEthernet.Location = new System.Drawing.Point(28, 56);
            this.optEthernet.Name = "optEthernet";
            this.optEthernet.Size = new System.Drawing.Size(217, 17);
            this.optEthernet.TabIndex = 1;
            this.optEthernet.TabStop = true;
            this.optEthernet.Text = "&Connection to real controller via Ethernet";
            this.optEthernet.UseVisualStyleBackColor = true;
            this.optEthernet.CheckedChanged += new System.EventHandler(this.optEthernet_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.CaptionID = 1;
            this.btnOK.Location = new System.Drawing.Point(52, 172);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(156, 172);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmNewControllerConnection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(289, 203);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gboxNewConnection);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNewControllerConnection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Controller Connection";
            this.Load += new System.EventHandler(this.frmNewControllerConnection_Load);
            this.gboxNewConnection.ResumeLayout(false);
            this.gboxNewConnection.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

#pragma warning restore 1591

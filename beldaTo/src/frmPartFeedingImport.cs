/*
 * Shows a dialog that takes one part from a part feeding file and either appends it to the
 * application's current part feeding or copies it over an existing part, then saves. AppMain and
 * FilePath must be set before the form loads, because the Load handler reads the file into its own
 * CPartFeeding and lists both sets of parts. The radio buttons and both list handlers keep OK
 * enabled only while a complete choice exists. OK copies the part, renumbers it and saves, and
 * shows an error box if anything fails.
 */
namespace beldaTo {
	using System;
	using System.Windows.Forms;
	
	
	/// <summary>
	/// Import part feeding settings form.
	/// </summary>
	class frmPartFeedingImport: System.Windows.Forms.Form {
			
		#region Auto-Generated Code
		
		private beldaNor.ecGroupBox gboxSource;
		private System.Windows.Forms.ListBox lstImportParts;
		private beldaNor.ecLabel lblSelectImportPart;
		private beldaNor.ecRadioButton optOverwrite;
		private beldaNor.ecRadioButton optAdd;
		private beldaNor.ecLabel lblSelectOverwrite;
		private System.Windows.Forms.ListBox lstCurrParts;
		private beldaNor.ecGroupBox gboxDest;
		private beldaNor.ecButton btnOK;
		private beldaNor.ecButton btnCancel;
		private System.ComponentModel.Container components = null;
		
		public frmPartFeedingImport() {					

			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

        //Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// The finally makes sure the base form is disposed even if disposing the component
				// container throws.
				try {
					if (components != null) {
						components.Dispose();
					}
				} finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			}
		}
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent() {
            this.gboxSource = new beldaNor.ecGroupBox();
            this.lstImportParts = new System.Windows.Forms.ListBox();
            this.lblSelectImportPart = new beldaNor.ecLabel();
            this.optOverwrite = new beldaNor.ecRadioButton();
            this.optAdd = new beldaNor.ecRadioButton();
            this.lblSelectOverwrite = new beldaNor.ecLabel();
            this.lstCurrParts = new System.Windows.Forms.ListBox();
            this.gboxDest = new beldaNor.ecGroupBox();
            this.btnOK = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.gboxSource.SuspendLayout();
            this.gboxDest.SuspendLayout();
            this.SuspendLayout();
            // 
            // gboxSource
            // 
            this.gboxSource.CaptionID = 5764;
            this.gboxSource.Controls.Add(this.lstImportParts);
            this.gboxSource.Controls.Add(this.lblSelectImportPart);
            this.gboxSource.Location = new System.Drawing.Point(8, 4);
            this.gboxSource.Name = "gboxSource";
            this.gboxSource.Size = new System.Drawing.Size(204, 276);
            this.gboxSource.TabIndex = 0;
            this.gboxSource.TabStop = false;
            this.gboxSource.Text = "Part to Import";
            // 
            // lstImportParts
            // 
            this.lstImportParts.FormattingEnabled = true;
            this.lstImportParts.Location = new System.Drawing.Point(16, 64);
            this.lstImportParts.Name = "lstImportParts";
            this.lstImportParts.Size = new System.Drawing.Size(172, 147);
            this.lstImportParts.TabIndex = 1;
            this.lstImportParts.SelectedIndexChanged += new System.EventHandler(this.lstImportParts_SelectedIndexChanged);
            // 
            // lblSelectImportPart
            // 
            this.lblSelectImportPart.AutoSize = true;
            this.lblSelectImportPart.CaptionID = 5765;
            this.lblSelectImportPart.Location = new System.Drawing.Point(16, 44);
            this.lblSelectImportPart.Name = "lblSelectImportPart";
            this.lblSelectImportPart.Size = new System.Drawing.Size(104, 13);
            this.lblSelectImportPart.TabIndex = 0;
            this.lblSelectImportPart.Text = "Select part to import:";
            // 
            // optOverwrite
            // 
            this.optOverwrite.AutoSize = true;
            this.optOverwrite.CaptionID = 5768;
            this.optOverwrite.Location = new System.Drawing.Point(20, 56);
            this.optOverwrite.Name = "optOverwrite";
            this.optOverwrite.Size = new System.Drawing.Size(144, 17);
            this.optOverwrite.TabIndex = 2;
            this.optOverwrite.TabStop = true;
            this.optOverwrite.Text = "Overwrite an existing part";
            this.optOverwrite.UseVisualStyleBackColor = true;
            this.optOverwrite.CheckedChanged += new System.EventHandler(this.optOverwrite_CheckedChanged);
            // 
            // optAdd
            // 
            this.optAdd.AutoSize = true;
            this.optAdd.CaptionID = 5767;
            this.optAdd.Location = new System.Drawing.Point(20, 28);
            this.optAdd.Name = "optAdd";
            this.optAdd.Size = new System.Drawing.Size(111, 17);
            this.optAdd.TabIndex = 0;
            this.optAdd.TabStop = true;
            this.optAdd.Text = "Add as a new part";
            this.optAdd.UseVisualStyleBackColor = true;
            this.optAdd.CheckedChanged += new System.EventHandler(this.optAdd_CheckedChanged);
            // 
            // lblSelectOverwrite
            // 
            this.lblSelectOverwrite.AutoSize = true;
            this.lblSelectOverwrite.CaptionID = 5769;
            this.lblSelectOverwrite.Location = new System.Drawing.Point(36, 88);
            this.lblSelectOverwrite.Name = "lblSelectOverwrite";
            this.lblSelectOverwrite.Size = new System.Drawing.Size(119, 13);
            this.lblSelectOverwrite.TabIndex = 3;
            this.lblSelectOverwrite.Text = "Select part to overwrite:";
            // 
            // lstCurrParts
            // 
            this.lstCurrParts.FormattingEnabled = true;
            this.lstCurrParts.Location = new System.Drawing.Point(36, 108);
            this.lstCurrParts.Name = "lstCurrParts";
            this.lstCurrParts.Size = new System.Drawing.Size(172, 147);
            this.lstCurrParts.TabIndex = 0;
            this.lstCurrParts.SelectedIndexChanged += new System.EventHandler(this.lstCurrParts_SelectedIndexChanged);
            // 
            // gboxDest
            // 
            this.gboxDest.CaptionID = 5765;
            this.gboxDest.Controls.Add(this.lstCurrParts);
            this.gboxDest.Controls.Add(this.lblSelectOverwrite);
            this.gboxDest.Controls.Add(this.optOverwrite);
            this.gboxDest.Controls.Add(this.optAdd);
            this.gboxDest.Location = new System.Drawing.Point(224, 4);
            this.gboxDest.Name = "gboxDest";
            this.gboxDest.Size = new System.Drawing.Size(228, 276);
            this.gboxDest.TabIndex = 1;
            this.gboxDest.TabStop = false;
            this.gboxDest.Text = "Destination Part";
            // 
            // btnOK
            // 
            this.btnOK.CaptionID = 1;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(136, 288);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(236, 288);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmPartFeedingImport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(460, 320);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gboxDest);
            this.Controls.Add(this.gboxSource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPartFeedingImport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Import Part Feeding";
            this.Load += new System.EventHandler(this.frmPartFeedingImport_Load);
            this.gboxSource.ResumeLayout(false);
            this.gboxSource.PerformLayout();
            this.gboxDest.ResumeLayout(false);
            this.gboxDest.PerformLayout();
            this.ResumeLayout(false);

        }
		
		#endregion

		#region Import Part Feeding

		/// <summary>
		/// Main application object.
		/// </summary>
		public ecCore AppMain;

		/// <summary>
		/// File path of the file containing the part feeding information.
		/// </summary>
		public string FilePath;

		/// <summary>
		/// Holds the parts read from FilePath, kept apart from AppMain.PartFeeding; btnOK_Click
		/// picks its source part from here.
		/// </summary>
		private CPartFeeding importPartFeeding;

		/// <summary>
		/// Handle the Load event.
		/// </summary>
		private void frmPartFeedingImport_Load(object sender, System.EventArgs e) {

			beldaNor.CCaptions.LoadCaptions(this.Controls);
			this.Text = beldaNor.CCaptions.GetCaption(5745);

			//Set up the OK and Cancel buttons.			
			this.AcceptButton = btnOK;			
			this.CancelButton = btnCancel;			

			//Load the parts from the file to be imported.


			this.importPartFeeding = new CPartFeeding(AppMain);
			this.importPartFeeding.Enabled = true;           
			this.importPartFeeding.Load(this.FilePath);

            //Load the parts from the file to be imported.

			for(int i = 1;i <= this.importPartFeeding.Parts.Count;++i) {
				// Parts is indexed from 1, so list item k holds part k+1. btnOK_Click depends on
				// this when it adds 1 to SelectedIndex.
				this.lstImportParts.Items.Add(string.Format("Part {0}: {1}", i, this.importPartFeeding.Parts[i].Name));
			}
			
			//Load the parts from the current part feeding.
			if (this.AppMain.PartFeeding.Parts.Count > 0) {
				for(int i = 1;i <= this.AppMain.PartFeeding.Parts.Count ;i++) {
					this.lstCurrParts.Items.Add(string.Format("Part {0}: {1}", i, this.AppMain.PartFeeding.Parts[i].Name));
				}
			} else {
				// With no current parts there is nothing to overwrite, so only adding is offered.
				this.optOverwrite.Enabled = false;
			}
			
			// This fires optAdd_CheckedChanged, which disables the current-parts list. Nothing is
			// selected yet, so OK stays disabled.
			this.optAdd.Checked = true;

			beldaNor.Utils.MyPerformScaling(this);
			this.AppMain.CenterOnMainForm(this);
		}

		#endregion

		#region Controls

		/// <summary>
		/// Exit the dialog.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Import the selected part.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e) {
			
			//Variables.
			CPartFeedPart p;
			int i;

			// Starts false, so an exception thrown before Save returns still leads the finally
			// block to show the error box.
			bool valid = false;
			try {
				
				beldaNor.Utils.SetCursor(Cursors.WaitCursor);

				//Get the selected part from the file to be imported.
				CPartFeedPart part = this.importPartFeeding.Parts[this.lstImportParts.SelectedIndex + 1];
					
				//Add new part, or copy into the selected part.					
				if (this.optAdd.Checked) {							
					// In add mode the part is appended and its number is the new count: with 3
					// parts it becomes part 4.
					p = new CPartFeedPart();
					this.AppMain.PartFeeding.Parts.Add(p);
					i = this.AppMain.PartFeeding.Parts.Count;
				} else {				
					// In overwrite mode list position 2 maps to part 3.
					i = this.lstCurrParts.SelectedIndex + 1;
					p = this.AppMain.PartFeeding.Parts[i];												
				}
					
				p.Copy(part);
				// This is set after Copy so that the number written is the part's place in the
				// current collection.
				p.PartNumber = i;
					
                //Save the changes to the file.
				valid = this.AppMain.PartFeeding.Save();
									
				this.DialogResult = DialogResult.OK;

			}
			catch (Exception ex) {
				// When an exception is thrown, DialogResult is never set, so the dialog stays
				// open.
				valid = false;
				ecCore.LogGUIError(ex);
			} finally {

				beldaNor.Utils.SetCursor(Cursors.Default);
				if (valid == false) {
					beldaNor.Utils.MsgBox(
                        beldaNor.CCaptions.GetCaption(5744),
						MessageBoxIcon.Hand
                    );
				}
			}
		}


		/// <summary>
		/// Check to enable OK button.
		/// </summary>
		private void lstCurrParts_SelectedIndexChanged(object sender, System.EventArgs e) {
			// OK needs an import part, and in overwrite mode also a current part; the import list
			// handler applies the same rule.
			this.btnOK.Enabled = ((this.optAdd.Checked && this.lstImportParts.SelectedIndex >= 0) || (this.optOverwrite.Checked && this.lstImportParts.SelectedIndex >= 0 && this.lstCurrParts.SelectedIndex >= 0));
		}

		/// <summary>
		/// Check to enable OK button.
		/// </summary>
		private void lstImportParts_SelectedIndexChanged(object sender, System.EventArgs e) {
			this.btnOK.Enabled = ((this.optAdd.Checked && this.lstImportParts.SelectedIndex >= 0) || (this.optOverwrite.Checked && this.lstImportParts.SelectedIndex >= 0 && this.lstCurrParts.SelectedIndex >= 0));
		}

		/// <summary>
		/// Disable the list control.
		/// </summary>
		private void optAdd_CheckedChanged(object sender, System.EventArgs e) {
			if (this.optAdd.Checked == true) {
				this.lstCurrParts.Enabled = false;
				this.lblSelectOverwrite.Enabled = false;
				// In add mode only the import selection matters.
				this.btnOK.Enabled = (this.lstImportParts.SelectedIndex >= 0 ? true : false);
			}
		}

		/// <summary>
		/// Enable the list control.
		/// </summary>
		private void optOverwrite_CheckedChanged(object sender, System.EventArgs e) {
			if ((this.optOverwrite.Checked == true)) {
				this.lstCurrParts.Enabled = true;
				this.lblSelectOverwrite.Enabled = true;
				// In overwrite mode OK also waits for a part to be chosen in lstCurrParts.
				this.btnOK.Enabled = (this.lstImportParts.SelectedIndex >= 0 && this.lstCurrParts.SelectedIndex >= 0 ? true : false);
			}
		}

		#endregion

	}
}

/*
 * Shows a dialog that asks whether to open the project's program file or its point file, opens the
 * chosen file and closes. AppMain must be set before the form is shown, because Load, Open and
 * help all use it.
 */
namespace beldaTo
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;
	using beldaNor;
	

	internal class frmFileOpenSimple : System.Windows.Forms.Form
	{
		private beldaNor.ecRadioButton optPoints;
		private beldaNor.ecRadioButton optProgram;
		private beldaNor.ecButton btnCancel;
		private beldaNor.ecButton btnOpen;
		private beldaNor.ecGroupBox gboxOpenFile;
		//Required by the Windows Form Designer
		private System.ComponentModel.Container components;

		public beldaTo.ecCore AppMain;

		public frmFileOpenSimple() 
		{
			//Required for Windows Form Designer support
			InitializeComponent();
		}			

		//Clean up any resources being used.
		protected override void Dispose( bool disposing ) 
		{
			if( disposing ) 
			{
				if( components != null )
					components.Dispose();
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
			beldaNor.ecGroupBox _ecGroupBox1;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFileOpenSimple));
			this.optPoints = new beldaNor.ecRadioButton();
			this.optProgram = new beldaNor.ecRadioButton();
			this.btnCancel = new beldaNor.ecButton();
			this.btnOpen = new beldaNor.ecButton();
			_ecGroupBox1 = new beldaNor.ecGroupBox();
			this.gboxOpenFile = _ecGroupBox1;
			this.gboxOpenFile.SuspendLayout();
			this.SuspendLayout();
			// 
			// optPoints
			// 
			this.optPoints.AutoSize = true;
			this.optPoints.CaptionID = 234;
			this.optPoints.Location = new System.Drawing.Point(68, 72);
			this.optPoints.Name = "optPoints";
			this.optPoints.Size = new System.Drawing.Size(54, 17);
			this.optPoints.TabIndex = 4;
			this.optPoints.TabStop = true;
			this.optPoints.Text = "P&oints";
			this.optPoints.UseVisualStyleBackColor = true;
			// 
			// optProgram
			// 
			this.optProgram.AutoSize = true;
			this.optProgram.CaptionID = 233;
			this.optProgram.Location = new System.Drawing.Point(68, 40);
			this.optProgram.Name = "optProgram";
			this.optProgram.Size = new System.Drawing.Size(64, 17);
			this.optProgram.TabIndex = 3;
			this.optProgram.TabStop = true;
			this.optProgram.Text = "&Program";
			this.optProgram.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(108, 132);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOpen
			// 
			this.btnOpen.CaptionID = 29;
			this.btnOpen.Location = new System.Drawing.Point(16, 132);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(80, 24);
			this.btnOpen.TabIndex = 5;
			this.btnOpen.Text = "Open";
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// gboxOpenFile
			// 
			this.gboxOpenFile.Controls.Add(this.optPoints);
			this.gboxOpenFile.Controls.Add(this.optProgram);
			this.gboxOpenFile.Location = new System.Drawing.Point(8, 4);
			this.gboxOpenFile.Name = "gboxOpenFile";
			this.gboxOpenFile.Size = new System.Drawing.Size(196, 120);
			this.gboxOpenFile.TabIndex = 7;
			this.gboxOpenFile.TabStop = false;
			// 
			// frmFileOpenSimple
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(211, 163);
			this.Controls.Add(this.gboxOpenFile);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOpen);
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFileOpenSimple";
			this.Text = "Open File";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmFileOpenSimple_HelpButtonClicked);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmFileOpenSimple_HelpRequested);
			this.Load += new System.EventHandler(this.frmFileOpenSimple_Load);
			this.gboxOpenFile.ResumeLayout(false);
			this.gboxOpenFile.PerformLayout();
			this.ResumeLayout(false);
		}		
		#endregion

		private void frmFileOpenSimple_Load(object sender, System.EventArgs e)
		{
			this.AcceptButton = this.btnOpen;
			this.CancelButton = this.btnCancel;
			beldaNor.CCaptions.LoadCaptions(this.Controls);
			// Caption 138 replaces the designer title after LoadCaptions has set the child
			// controls.
			this.Text = beldaNor.CCaptions.GetCaption(138);
			// Without this, neither option is checked and Open would take the point-file branch.
			this.optProgram.Select();
			Utils.MyPerformScaling(this);
			this.AppMain.CenterOnMainForm(this);
		}

		private void btnOpen_Click(object sender, System.EventArgs e) 
		{

			Utils.SetCursor(Cursors.WaitCursor);
			if (this.optProgram.Checked)
			{
				// Only the first entry of each list is opened, so the list must hold at least one
				// file.
				this.AppMain.Project.ProgramFiles[0].Open();
			}
			else
			{
				this.AppMain.Project.PointFiles[0].Open();
			}
			Utils.SetCursor(Cursors.Default);
			this.Close();
		}

		private void frmFileOpenSimple_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			this.AppMain.ShowHelp(EHelpID.SetupCtrlrRS232);
		}

		private void frmFileOpenSimple_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling skips the default question-mark cursor mode, so the title-bar button
			// opens the same topic as F1 at once.
			e.Cancel = true;
			this.AppMain.ShowHelp(EHelpID.SetupCtrlrRS232);
		}		
	}
}

/*
 * Edits, for each operator video display, which camera it follows and which vision sequences it
 * shows. On load it copies the project's display settings into a local array and fills the
 * display-count and camera combos. Choosing a display count leads to picking the display to
 * configure, which picks its camera, which rebuilds the sequence checklist. Checklist edits are
 * written back into the local copy. Apply copies that copy into the project, reloads the operator
 * display and saves the project file; Restore reloads only the current display, and the Shown
 * handler keeps the application running until FormClosing sets the closed flag.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using beldaNor;
using jalmeTix;

using SpelT = SpelParser70Lib;

namespace beldaTo
{
	class frmOperatorConfigVideo : Form
	{
		private ecGroupBox gboxConfig;
		private ecComboBox cmbDisplayToConfig;
		private ecLabel lblDisplayToConfig;
		private ecGroupBox gboxConfigDisplay;
		private ecCheckedListBox lstSequences;
		private ecLabel lblSequence;
		private ecComboBox cmbCamera;
		private ecLabel lblCamera;
		private ecComboBox cmbNumOfDisplays;
		private ecLabel lblNumOfDisplays;
		private ecButton btnRestore;
		private ecButton btnApply;
		private ecButton btnClose;
		private System.ComponentModel.Container components = null;

		public ecCore AppMain;
		public frmOperator DisplayForm;
		/// <summary>
		/// One-based number of the display being edited, used as an index into the local copy after
		/// subtracting one.
		/// </summary>
		public int CurrDisplayNum;

		/// <summary>
		/// Set by FormClosing; ends the polling loop started in the Shown handler.
		/// </summary>
		private bool m_closed = false;
		private bool m_dataChanged = false;
		/// <summary>
		/// True while code rather than the user is changing controls, so DataChanged and the
		/// checklist handler ignore those changes.
		/// </summary>
		private bool m_loading = false;
		/// <summary>
		/// Local working copy of the project's displays; index is display number minus one, and
		/// edits stay here until Apply.
		/// </summary>
		private CProject.SVideoDisplay[] m_videoDisplays;
		private CVision m_vision;

		public frmOperatorConfigVideo(ecCore appMain)
		{
			AppMain = appMain;

			m_vision = appMain.VisionGuide.Vision;

			InitializeComponent();

			CurrDisplayNum = 1;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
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
			this.gboxConfig = new beldaNor.ecGroupBox();
			this.cmbNumOfDisplays = new beldaNor.ecComboBox();
			this.lblNumOfDisplays = new beldaNor.ecLabel();
			this.btnRestore = new beldaNor.ecButton();
			this.btnApply = new beldaNor.ecButton();
			this.btnClose = new beldaNor.ecButton();
			this.gboxConfigDisplay = new beldaNor.ecGroupBox();
			this.lblCamera = new beldaNor.ecLabel();
			this.lstSequences = new beldaNor.ecCheckedListBox();
			this.lblSequence = new beldaNor.ecLabel();
			this.cmbCamera = new beldaNor.ecComboBox();
			this.cmbDisplayToConfig = new beldaNor.ecComboBox();
			this.lblDisplayToConfig = new beldaNor.ecLabel();
			this.gboxConfig.SuspendLayout();
			this.gboxConfigDisplay.SuspendLayout();
			this.SuspendLayout();
			// 
			// gboxConfig
			// 
			this.gboxConfig.Controls.Add(this.cmbDisplayToConfig);
			this.gboxConfig.Controls.Add(this.lblDisplayToConfig);
			this.gboxConfig.Controls.Add(this.gboxConfigDisplay);
			this.gboxConfig.Controls.Add(this.cmbNumOfDisplays);
			this.gboxConfig.Controls.Add(this.lblNumOfDisplays);
			this.gboxConfig.Location = new System.Drawing.Point(5, 0);
			this.gboxConfig.Name = "gboxConfig";
			this.gboxConfig.Size = new System.Drawing.Size(280, 268);
			this.gboxConfig.TabIndex = 8;
			this.gboxConfig.TabStop = false;
			// 
			// cmbNumOfDisplays
			// 
			this.cmbNumOfDisplays.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbNumOfDisplays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNumOfDisplays.FormattingEnabled = true;
			this.cmbNumOfDisplays.IgnoreSelectionChange = false;
			this.cmbNumOfDisplays.Location = new System.Drawing.Point(152, 20);
			this.cmbNumOfDisplays.Name = "cmbNumOfDisplays";
			this.cmbNumOfDisplays.Size = new System.Drawing.Size(52, 21);
			this.cmbNumOfDisplays.TabIndex = 1;
			this.cmbNumOfDisplays.SelectedIndexChanged += new System.EventHandler(this.cmbNumOfDisplays_SelectedIndexChanged);
			// 
			// lblNumOfDisplays
			// 
			this.lblNumOfDisplays.AutoSize = true;
			this.lblNumOfDisplays.CaptionID = 5008;
			this.lblNumOfDisplays.Location = new System.Drawing.Point(16, 24);
			this.lblNumOfDisplays.Name = "lblNumOfDisplays";
			this.lblNumOfDisplays.Size = new System.Drawing.Size(133, 13);
			this.lblNumOfDisplays.TabIndex = 0;
			this.lblNumOfDisplays.Text = "Number Of Video Displays:";
			// 
			// btnRestore
			// 
			this.btnRestore.CaptionID = 497;
			this.btnRestore.Location = new System.Drawing.Point(293, 88);
			this.btnRestore.Name = "btnRestore";
			this.btnRestore.Size = new System.Drawing.Size(80, 24);
			this.btnRestore.TabIndex = 11;
			this.btnRestore.Text = "&Restore";
			this.btnRestore.UseVisualStyleBackColor = true;
			this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
			// 
			// btnApply
			// 
			this.btnApply.CaptionID = 106;
			this.btnApply.Location = new System.Drawing.Point(293, 52);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(80, 24);
			this.btnApply.TabIndex = 10;
			this.btnApply.Text = "&Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnClose
			// 
			this.btnClose.CaptionID = 14;
			this.btnClose.Location = new System.Drawing.Point(293, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 9;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// gboxConfigDisplay
			// 
			this.gboxConfigDisplay.Controls.Add(this.lstSequences);
			this.gboxConfigDisplay.Controls.Add(this.lblSequence);
			this.gboxConfigDisplay.Controls.Add(this.cmbCamera);
			this.gboxConfigDisplay.Controls.Add(this.lblCamera);
			this.gboxConfigDisplay.Location = new System.Drawing.Point(20, 84);
			this.gboxConfigDisplay.Name = "gboxConfigDisplay";
			this.gboxConfigDisplay.Size = new System.Drawing.Size(240, 172);
			this.gboxConfigDisplay.TabIndex = 2;
			this.gboxConfigDisplay.TabStop = false;
			// 
			// lblCamera
			// 
			this.lblCamera.AutoSize = true;
			this.lblCamera.CaptionID = 2694;
			this.lblCamera.Location = new System.Drawing.Point(12, 24);
			this.lblCamera.Name = "lblCamera";
			this.lblCamera.Size = new System.Drawing.Size(46, 13);
			this.lblCamera.TabIndex = 2;
			this.lblCamera.Text = "Camera:";
			// 
			// lstSequences
			// 
			this.lstSequences.FormattingEnabled = true;
			this.lstSequences.IgnoreChange = false;
			this.lstSequences.Location = new System.Drawing.Point(76, 64);
			this.lstSequences.Name = "lstSequences";
			this.lstSequences.Size = new System.Drawing.Size(132, 94);
			this.lstSequences.TabIndex = 5;
			this.lstSequences.SelectedValueChanged += new System.EventHandler(this.lstSequences_SelectedValueChanged);
			// 
			// lblSequence
			// 
			this.lblSequence.AutoSize = true;
			this.lblSequence.CaptionID = 3924;
			this.lblSequence.Location = new System.Drawing.Point(12, 64);
			this.lblSequence.Name = "lblSequence";
			this.lblSequence.Size = new System.Drawing.Size(59, 13);
			this.lblSequence.TabIndex = 4;
			this.lblSequence.Text = "Sequence:";
			// 
			// cmbCamera
			// 
			this.cmbCamera.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbCamera.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCamera.FormattingEnabled = true;
			this.cmbCamera.IgnoreSelectionChange = false;
			this.cmbCamera.Location = new System.Drawing.Point(76, 20);
			this.cmbCamera.Name = "cmbCamera";
			this.cmbCamera.Size = new System.Drawing.Size(52, 21);
			this.cmbCamera.TabIndex = 3;
			this.cmbCamera.SelectedIndexChanged += new System.EventHandler(this.cmbCamera_SelectedIndexChanged);
			// 
			// cmbDisplayToConfig
			// 
			this.cmbDisplayToConfig.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbDisplayToConfig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDisplayToConfig.FormattingEnabled = true;
			this.cmbDisplayToConfig.IgnoreSelectionChange = false;
			this.cmbDisplayToConfig.Location = new System.Drawing.Point(152, 52);
			this.cmbDisplayToConfig.Name = "cmbDisplayToConfig";
			this.cmbDisplayToConfig.Size = new System.Drawing.Size(52, 21);
			this.cmbDisplayToConfig.TabIndex = 4;
			this.cmbDisplayToConfig.SelectedIndexChanged += new System.EventHandler(this.cmbDisplayToConfig_SelectedIndexChanged);
			// 
			// lblDisplayToConfig
			// 
			this.lblDisplayToConfig.AutoSize = true;
			this.lblDisplayToConfig.CaptionID = 5009;
			this.lblDisplayToConfig.Location = new System.Drawing.Point(16, 56);
			this.lblDisplayToConfig.Name = "lblDisplayToConfig";
			this.lblDisplayToConfig.Size = new System.Drawing.Size(108, 13);
			this.lblDisplayToConfig.TabIndex = 3;
			this.lblDisplayToConfig.Text = "Display To Configure:";
			// 
			// frmOperatorConfigVideo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(379, 270);
			this.Controls.Add(this.gboxConfig);
			this.Controls.Add(this.btnRestore);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOperatorConfigVideo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Configure Video Displays";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOperatorConfigVideo_FormClosing);
			this.Load += new System.EventHandler(this.frmOperatorConfigVideo_Load);
			this.Shown += new System.EventHandler(this.frmOperatorConfigVideo_Shown);
			this.gboxConfig.ResumeLayout(false);
			this.gboxConfig.PerformLayout();
			this.gboxConfigDisplay.ResumeLayout(false);
			this.gboxConfigDisplay.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Enables Apply and Restore only for user changes; during loading it does nothing.
		/// </summary>
		private void DataChanged()
		{
			if (!this.m_loading)
			{
				this.btnApply.Enabled = true;
				this.btnRestore.Enabled = true;
				this.m_dataChanged = true;
			}
		}

		private void SaveDisplaySettings(int displayNum)
		{
		}

		private void frmOperatorConfigVideo_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.m_closed = true;
		}

		private void frmOperatorConfigVideo_Load(object sender, EventArgs e)
		{
			int ni;
			int nj;
			int nNumOfSeqs;
			CProject.SVideoDisplay oVideoDisplay;
			CProject.SVideoDisplay oDisplay;

			CProject oProject = this.AppMain.Project;

			this.m_closed = false;
			// Stays true until the end of Load, so the cascade started by selecting the display
			// count does not enable Apply or Restore.
			this.m_loading = true;
			this.m_dataChanged = false;

			this.CancelButton = this.btnClose;

			beldaNor.CCaptions.LoadCaptions(this.Controls);
			this.Text = beldaNor.CCaptions.GetCaption(4456);

			switch (ecCore.LangID)
			{
				case CLanguage.ENGLISH:
					{
						//7.5.15.# combo box extra space
						this.cmbCamera.Width += 16;
						break;
					}
				case CLanguage.CHINESE_S:
					{
						//7.5.15.# combo box extra space
						this.cmbCamera.Width += 18;
						break;
					}
			}

			// Only 1, 2, 4 and 6 are offered; if the project's count matches none of them, nothing
			// is selected and the display and camera combos stay unfilled.
			this.cmbNumOfDisplays.Items.Add(1);
			this.cmbNumOfDisplays.Items.Add(2);
			this.cmbNumOfDisplays.Items.Add(4);
			this.cmbNumOfDisplays.Items.Add(6);

			nNumOfSeqs = oProject.OprWinSettings.Displays.Count;

			// Builds a new SVideoDisplay for each project display, copying the camera and each
			// sequence entry one by one.
			this.m_videoDisplays = new CProject.SVideoDisplay[nNumOfSeqs];
			for (ni = 0; ni < nNumOfSeqs; ni++)
			{
				oDisplay = new CProject.SVideoDisplay();
				oVideoDisplay = oProject.OprWinSettings.Displays[ni];
				oDisplay.Camera = oVideoDisplay.Camera;
				for (nj = 0; nj < oVideoDisplay.Sequences.Count; nj++)
				{
					oDisplay.Sequences.Add(oVideoDisplay.Sequences[nj]);
				}
				// Save local copy
				this.m_videoDisplays[ni] = oDisplay;
			}

			// Item 0 is the auto entry, followed by one-based numbers of the cameras used in the
			// project, so an index is not a camera number. For example, if only cameras 2 and 3
			// are used, item 1 holds 2.
			this.cmbCamera.Items.Add(beldaNor.CCaptions.GetCaption(2695));
			for (ni = 1; ni <= this.m_vision.Cameras.Count; ni++)
			{
				if (this.m_vision.IsCameraUsedInProject(ni))
				{
					this.cmbCamera.Items.Add(ni);
				}
			}
			
			for (ni = 0; ni <= this.cmbNumOfDisplays.Items.Count - 1; ni++)
			{
				if ((int)this.cmbNumOfDisplays.Items[ni] == oProject.OprWinSettings.NumOfDisplays)
				{
					this.cmbNumOfDisplays.SelectedIndex = ni;
					break;
				}
			}

			this.btnApply.Enabled = false;
			this.btnRestore.Enabled = false;

			this.lstSequences.CheckOnClick = true;

			Utils.MyPerformScaling(this);
			this.AppMain.CenterOnMainForm(this);
			this.m_loading = false;
		}

		/// <summary>
		/// Runs until the form closes: pumps messages, lets the application process commands, and
		/// sleeps 10 ms each pass.
		/// </summary>
		private void frmOperatorConfigVideo_Shown(object sender, EventArgs e)
		{
			do
			{
				Application.DoEvents();
				this.AppMain.ProcessCmdsAndUpdate();
				Thread.Sleep(10);
			}
			while (!this.m_closed);
		}

		/// <summary>
		/// Fills the display list with 1..N and keeps the current display if it is still in range.
		/// For example, with display 5 current and N changed to 4, the loop ends with ni equal to 4
		/// and display 1 is selected.
		/// </summary>
		private void cmbNumOfDisplays_SelectedIndexChanged(object sender, EventArgs e)
		{
			int ni;
			int nNumOfDisplays = int.Parse(this.cmbNumOfDisplays.Text);
			this.cmbDisplayToConfig.Items.Clear();
			for (ni = 1; ni <= nNumOfDisplays; ni++)
			{
				this.cmbDisplayToConfig.Items.Add(ni);
			}
			for (ni = 0; ni < nNumOfDisplays; ni++)
			{
				if ((int)this.cmbDisplayToConfig.Items[ni] == this.CurrDisplayNum)
				{
					this.cmbDisplayToConfig.SelectedIndex = ni;
					break;
				}
			}
			if (ni == nNumOfDisplays)
			{
				this.cmbDisplayToConfig.SelectedIndex = 0;
			}
			this.DataChanged();
		}

		private void cmbDisplayToConfig_SelectedIndexChanged(object sender, EventArgs e)
		{
			int ni;
			int nDisplayNum;
			CProject.SVideoDisplay oDisplay;
			int nActualNumOfCameras;
			// Saves and forces the loading flag so that the camera selection and checklist rebuild
			// below are not reported as user changes.
			bool bPreviousLoadingState = this.m_loading;
			this.m_loading = true;

			nDisplayNum = int.Parse(this.cmbDisplayToConfig.Text);
			this.CurrDisplayNum = nDisplayNum;
			oDisplay = this.m_videoDisplays[nDisplayNum - 1];
			
			// Clearing the selection first makes the assignment below raise the change event even
			// if the index is unchanged; the camera handler ignores the -1.
			this.cmbCamera.SelectedIndex = -1;
			nActualNumOfCameras = this.AppMain.VisionGuide.Cameras.Count;
			// A camera number beyond the guide's camera count falls back to 0, the auto option.
			if (oDisplay.Camera > nActualNumOfCameras)
			{
				oDisplay.Camera = 0;
			}
			// 7.6.16.0 Added select Auto camera option.
			if (oDisplay.Camera == 0)
			{
				this.cmbCamera.SelectedIndex = 0;
			}
			else
			{
				// A camera not listed in the combo leaves the selection at -1, so the checklist is
				// not rebuilt.
				for (ni = 1; ni <= this.cmbCamera.Items.Count - 1; ni++)
				{
					if (oDisplay.Camera == (int)this.cmbCamera.Items[ni])
					{
						this.cmbCamera.SelectedIndex = ni;
						break;
					}
				}
			}
			this.m_loading = bPreviousLoadingState;
		}

		private void cmbCamera_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skips the -1 reset made by the display handler.
			if (this.cmbCamera.SelectedIndex < 0)
				return;

			int ni, nj, nSelectedCamera;
			CProject.SVideoDisplay oDisplay;
			int nDisplayNum = int.Parse(this.cmbDisplayToConfig.Text);

			this.CurrDisplayNum = nDisplayNum;
			oDisplay = this.m_videoDisplays[nDisplayNum - 1];
			if (this.cmbCamera.SelectedIndex == 0)
			{
				oDisplay.Camera = 0;
			}
			else
			{
				oDisplay.Camera = (int)this.cmbCamera.SelectedItem;
			}

			this.lstSequences.Items.Clear();
			// Entry 0 of Sequences is a flag, 1 for show all and 0 for the checked ones; sequence
			// numbers follow from entry 1.
			bool bAutoCamera = oDisplay.Sequences[0] == 1;
			string scheduleSeqName = this.m_vision.CurrentProject.GetSortedSeqName(0);
			bool allSelected = true;

			this.lstSequences.AddItem(beldaNor.CCaptions.GetCaption(2695), true, bAutoCamera, 0);
			for (ni = 1; ni <= this.m_vision.GetNonHiddenSeqCount(); ni++)
			{
				string strCurrentSeqName = this.m_vision.CurrentProject.GetSortedSeqName(ni);
				CVisionSequence oSeq = this.m_vision[strCurrentSeqName];
				// 7.6.16.0 Added select Auto camera option.
				nSelectedCamera = oDisplay.Camera;
				// With camera 0, all non-hidden sequences are listed; otherwise only those on the
				// chosen camera.
				if ((oSeq.Camera == nSelectedCamera) || (nSelectedCamera == 0))
				{
					bool bFound = false;
					for (nj = 1; nj <= oDisplay.Sequences.Count - 1; nj++)
					{
						if (oDisplay.Sequences[nj] == oSeq.SequenceNumber)
						{
							bFound = true;
							// The flag stays true only if no listed sequence appears in the stored
							// list.
							allSelected = false;
							break;
						}
					}
					this.lstSequences.AddItem(strCurrentSeqName, !bAutoCamera, bFound, ni);
				}
			}

			// When none was found, the display falls back to show-all and the auto item is
			// checked.
			if (allSelected)
			{
				// 7.6.0.0 Added show all sequences option.
				oDisplay.Sequences[0] = 1;
				// set Auto camera item
				this.lstSequences.SetItemChecked(0, true);
			}
			this.DataChanged();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close(); // triggers frmOperatorConfigVideo_FormClosing
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			int ni;
			int nj;
			CProject.SVideoDisplay oDisplay;
			CProject oProject = this.AppMain.Project;
			CProject.SVideoDisplay oSetDisplay;
			int nNumOfDisplays = int.Parse(this.cmbNumOfDisplays.Text);

			// The count is written before validation, so a rejected display leaves the count and
			// any earlier displays already written to the project.
			oProject.OprWinSettings.NumOfDisplays = nNumOfDisplays;
			for (ni = 0; ni < this.m_videoDisplays.Length; ni++)
			{
				oDisplay = this.m_videoDisplays[ni];
				// A display whose list holds only the 0 flag has neither show-all nor any
				// sequence; a message names it, one-based, and Apply stops.
				if ((oDisplay.Sequences.Count == 1) && (oDisplay.Sequences[0] == 0))
				{
					beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(5010), ni + 1));
					return;
				}
				else
				{
					oSetDisplay = oProject.OprWinSettings.Displays[ni];
					oSetDisplay.Camera = oDisplay.Camera;
					oSetDisplay.Sequences.Clear();
					for (nj = 0; nj < oDisplay.Sequences.Count; nj++)
					{
						oSetDisplay.Sequences.Add(oDisplay.Sequences[nj]);
					}
				}
			}
			this.btnApply.Enabled = false;
			this.btnRestore.Enabled = false;

			// The operator form reloads its settings from the project before video is enabled and
			// the file is saved.
			this.DisplayForm.LoadVideoDisplaySettings(true);
			this.DisplayForm.EnableVideo(true);

			this.AppMain.Project.SaveProjectFile();

			this.m_dataChanged = false;
		}

		private void btnRestore_Click(object sender, EventArgs e)
		{
			int ni;
			CProject.SVideoDisplay oDisplay;
			CProject.SVideoDisplay oGetDisplay;
			int nThisDisplay;
			CProject oProject = this.AppMain.Project;
			// Reselecting the project's count can fire the cascade that calls DataChanged, so the
			// buttons are disabled again at the end.
			for (ni = 0; ni <= this.cmbNumOfDisplays.Items.Count - 1; ni++)
			{
				if ((int)this.cmbNumOfDisplays.Items[ni] == oProject.OprWinSettings.NumOfDisplays)
				{
					this.cmbNumOfDisplays.SelectedIndex = ni;
					break;
				}
			}
			// Only the current display is reset from the project; other displays keep their local
			// edits.
			nThisDisplay = this.CurrDisplayNum - 1;
			oDisplay = this.m_videoDisplays[nThisDisplay];
			oGetDisplay = oProject.OprWinSettings.Displays[nThisDisplay];
			oDisplay.Camera = oGetDisplay.Camera;
			oDisplay.Sequences.Clear();
			for (ni = 0; ni < oGetDisplay.Sequences.Count; ni++)
			{
				oDisplay.Sequences.Add(oGetDisplay.Sequences[ni]);
			}

			// Called directly so the camera combo and checklist show the restored values.
			this.cmbDisplayToConfig_SelectedIndexChanged(this, null);

			this.btnApply.Enabled = false;
			this.btnRestore.Enabled = false;

			this.m_dataChanged = false;
		}

		private void lstSequences_SelectedValueChanged(object sender, EventArgs e)
		{
			int ni;
			bool bAutoCameraChecked = false;
			string strSeqName;
			if (!this.m_loading)
			{
				// Rebuilds this display's list from the checklist. For example, with auto
				// unchecked and one checked sequence numbered 3, the list becomes [0, 3]; with
				// nothing checked it becomes [0], which Apply rejects.
				CProject.SVideoDisplay oDisplay = this.m_videoDisplays[this.CurrDisplayNum - 1];
				oDisplay.Sequences.Clear();
				for (ni = 0; ni <= this.lstSequences.Items.Count - 1; ni++)
				{
					if (ni == 0)
					{
						// "Auto Camera" was checked
						bAutoCameraChecked = this.lstSequences.GetItemCheckState(0) == CheckState.Checked;
						int nSeq = bAutoCameraChecked ? 1 : 0; // 1 = show all sequences, 0 = show the selected ones
						oDisplay.Sequences.Add(nSeq);
					}
					else
					{
						// the other items can only be selected while "Auto Camera" is not checked
						if (this.lstSequences.GetItemCheckState(ni) == CheckState.Checked)
						{
							// A sequence checked while auto is checked is unchecked instead of
							// stored.
							if (!bAutoCameraChecked)
							{
								strSeqName = this.lstSequences.GetItemText(this.lstSequences.Items[ni]);
								oDisplay.Sequences.Add(this.m_vision[strSeqName].SequenceNumber);
							}
							// if this item can't be selected then diselect it
							else
							{
								this.lstSequences.SetItemCheckState(ni, CheckState.Unchecked);
							}
						}
						((ecCheckedListBox.CheckedListBoxItem)this.lstSequences.Items[ni]).Enabled = !bAutoCameraChecked;
					}
				}
				this.DataChanged();
			}
		}
	}
}

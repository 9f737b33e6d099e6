/*
 * Edits the run window's video displays: how many there are (1, 2, 4 or 6), and for each display
 * its camera and the vision sequences it shows. Load copies the project's display settings into a
 * private working array, and the combo and checklist handlers change only that copy, cascading
 * from display count to display number to camera to sequence list. Apply writes the copy back to
 * the project, reloads the run form and saves the workspace; Restore reloads only the current
 * display from the project. While shown, the form runs its own loop that pumps messages and
 * application commands until it closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
	internal class frmRunConfigVideo : System.Windows.Forms.Form
	{
		private ecGroupBox gboxConfig;
		private ecComboBox cmbNumOfDisplays;
		private ecLabel lblNumOfDisplays;
		private ecButton btnRestore;
		private ecButton btnApply;
		private ecButton btnClose;
		private ecComboBox cmbDisplayToConfig;
		private ecLabel lblDisplayToConfig;
		private ecGroupBox gboxConfigDisplay;
		private ecCheckedListBox lstSequences;
		private ecLabel lblSequence;
		private ecComboBox cmbCamera;
		private ecLabel lblCamera;
		private System.ComponentModel.Container components = null;
		public ecCore AppMain;
		public frmRun DisplayForm;
		/// <summary>
		/// One-based number of the display being edited; it indexes m_videoDisplays as
		/// CurrDisplayNum - 1.
		/// </summary>
		public int CurrDisplayNum; // Currently selected Video Display
		private bool m_closed;
		private bool m_dataChanged; // True if the data in this form has been changed but not updated in the project file
		private bool m_loading; // True if the form is loading
		/// <summary>
		/// In each entry's Sequences, element 0 is a flag: 1 when the first checklist item is
		/// checked, which disables the sequence items. The later elements are the checked sequence
		/// numbers.
		/// </summary>
		private CProject.SVideoDisplay[] m_videoDisplays; // Array of Video Display settings
		private jalmeTix.CVision m_vision;

		public frmRunConfigVideo(ecCore appMain)
		{
			// The flag lets the finally block dispose the base form only when a step such as
			// InitializeComponent throws, so a half-built form is not left undisposed.
			bool succeeded = false;
			try 
			{
				AppMain = appMain;
				m_vision = appMain.VisionGuide.Vision;

				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				CurrDisplayNum = 1;
				succeeded = true;
			}
			finally
			{
				if (! succeeded)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try {
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
			}
			finally {
				base.Dispose( disposing );
			}
		}

		private void InitializeComponent()
		{
			this.gboxConfig = new beldaNor.ecGroupBox();
			this.cmbDisplayToConfig = new beldaNor.ecComboBox();
			this.lblDisplayToConfig = new beldaNor.ecLabel();
			this.gboxConfigDisplay = new beldaNor.ecGroupBox();
			this.lstSequences = new beldaNor.ecCheckedListBox();
			this.lblSequence = new beldaNor.ecLabel();
			this.cmbCamera = new beldaNor.ecComboBox();
			this.lblCamera = new beldaNor.ecLabel();
			this.cmbNumOfDisplays = new beldaNor.ecComboBox();
			this.lblNumOfDisplays = new beldaNor.ecLabel();
			this.btnRestore = new beldaNor.ecButton();
			this.btnApply = new beldaNor.ecButton();
			this.btnClose = new beldaNor.ecButton();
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
			this.gboxConfig.Location = new System.Drawing.Point(4, 0);
			this.gboxConfig.Name = "gboxConfig";
			this.gboxConfig.Size = new System.Drawing.Size(280, 268);
			this.gboxConfig.TabIndex = 0;
			this.gboxConfig.TabStop = false;
			// 
			// cmbDisplayToConfig
			// 
			this.cmbDisplayToConfig.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbDisplayToConfig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDisplayToConfig.FormattingEnabled = true;
			this.cmbDisplayToConfig.IgnoreSelectionChange = false;
			this.cmbDisplayToConfig.Location = new System.Drawing.Point(152, 48);
			this.cmbDisplayToConfig.Name = "cmbDisplayToConfig";
			this.cmbDisplayToConfig.Size = new System.Drawing.Size(52, 21);
			this.cmbDisplayToConfig.TabIndex = 4;
			this.cmbDisplayToConfig.SelectedIndexChanged += new System.EventHandler(this.cmbDisplayToConfig_SelectedIndexChanged);
			// 
			// lblDisplayToConfig
			// 
			this.lblDisplayToConfig.AutoSize = true;
			this.lblDisplayToConfig.CaptionID = 5009;
			this.lblDisplayToConfig.Location = new System.Drawing.Point(16, 52);
			this.lblDisplayToConfig.Name = "lblDisplayToConfig";
			this.lblDisplayToConfig.Size = new System.Drawing.Size(108, 13);
			this.lblDisplayToConfig.TabIndex = 3;
			this.lblDisplayToConfig.Text = "Display To Configure:";
			// 
			// gboxConfigDisplay
			// 
			this.gboxConfigDisplay.Controls.Add(this.lstSequences);
			this.gboxConfigDisplay.Controls.Add(this.lblSequence);
			this.gboxConfigDisplay.Controls.Add(this.cmbCamera);
			this.gboxConfigDisplay.Controls.Add(this.lblCamera);
			this.gboxConfigDisplay.Location = new System.Drawing.Point(20, 80);
			this.gboxConfigDisplay.Name = "gboxConfigDisplay";
			this.gboxConfigDisplay.Size = new System.Drawing.Size(240, 172);
			this.gboxConfigDisplay.TabIndex = 2;
			this.gboxConfigDisplay.TabStop = false;
			// 
			// lstSequences
			// 
			this.lstSequences.FormattingEnabled = true;
			this.lstSequences.IgnoreChange = false;
			this.lstSequences.Location = new System.Drawing.Point(76, 60);
			this.lstSequences.Name = "lstSequences";
			this.lstSequences.Size = new System.Drawing.Size(132, 94);
			this.lstSequences.TabIndex = 5;
			this.lstSequences.SelectedValueChanged += new System.EventHandler(this.lstSequences_SelectedValueChanged);
			// 
			// lblSequence
			// 
			this.lblSequence.AutoSize = true;
			this.lblSequence.CaptionID = 3924;
			this.lblSequence.Location = new System.Drawing.Point(12, 60);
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
			this.cmbCamera.Location = new System.Drawing.Point(76, 16);
			this.cmbCamera.Name = "cmbCamera";
			this.cmbCamera.Size = new System.Drawing.Size(52, 21);
			this.cmbCamera.TabIndex = 3;
			this.cmbCamera.SelectedIndexChanged += new System.EventHandler(this.cmbCamera_SelectedIndexChanged);
			// 
			// lblCamera
			// 
			this.lblCamera.AutoSize = true;
			this.lblCamera.CaptionID = 2694;
			this.lblCamera.Location = new System.Drawing.Point(12, 20);
			this.lblCamera.Name = "lblCamera";
			this.lblCamera.Size = new System.Drawing.Size(46, 13);
			this.lblCamera.TabIndex = 2;
			this.lblCamera.Text = "Camera:";
			// 
			// cmbNumOfDisplays
			// 
			this.cmbNumOfDisplays.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbNumOfDisplays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNumOfDisplays.FormattingEnabled = true;
			this.cmbNumOfDisplays.IgnoreSelectionChange = false;
			this.cmbNumOfDisplays.Location = new System.Drawing.Point(152, 16);
			this.cmbNumOfDisplays.Name = "cmbNumOfDisplays";
			this.cmbNumOfDisplays.Size = new System.Drawing.Size(52, 21);
			this.cmbNumOfDisplays.TabIndex = 1;
			this.cmbNumOfDisplays.SelectedIndexChanged += new System.EventHandler(this.cmbNumOfDisplays_SelectedIndexChanged);
			// 
			// lblNumOfDisplays
			// 
			this.lblNumOfDisplays.AutoSize = true;
			this.lblNumOfDisplays.CaptionID = 5008;
			this.lblNumOfDisplays.Location = new System.Drawing.Point(16, 20);
			this.lblNumOfDisplays.Name = "lblNumOfDisplays";
			this.lblNumOfDisplays.Size = new System.Drawing.Size(133, 13);
			this.lblNumOfDisplays.TabIndex = 0;
			this.lblNumOfDisplays.Text = "Number Of Video Displays:";
			// 
			// btnRestore
			// 
			this.btnRestore.CaptionID = 497;
			this.btnRestore.Location = new System.Drawing.Point(292, 88);
			this.btnRestore.Name = "btnRestore";
			this.btnRestore.Size = new System.Drawing.Size(80, 24);
			this.btnRestore.TabIndex = 7;
			this.btnRestore.Text = "&Restore";
			this.btnRestore.UseVisualStyleBackColor = true;
			this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
			// 
			// btnApply
			// 
			this.btnApply.CaptionID = 106;
			this.btnApply.Location = new System.Drawing.Point(292, 52);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(80, 24);
			this.btnApply.TabIndex = 6;
			this.btnApply.Text = "&Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnClose
			// 
			this.btnClose.CaptionID = 14;
			this.btnClose.Location = new System.Drawing.Point(292, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmRunConfigVideo
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(379, 270);
			this.Controls.Add(this.btnRestore);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.gboxConfig);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRunConfigVideo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Configure Video Displays";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRunConfigVideo_FormClosing);
			this.Load += new System.EventHandler(this.frmRunConfigVideo_Load);
			this.Shown += new System.EventHandler(this.frmRunConfigVideo_Shown);
			this.gboxConfig.ResumeLayout(false);
			this.gboxConfig.PerformLayout();
			this.gboxConfigDisplay.ResumeLayout(false);
			this.gboxConfigDisplay.PerformLayout();
			this.ResumeLayout(false);

		}


		/// <summary>
		/// Ignored while m_loading is set, so control updates made by the code during load or
		/// display switching do not enable Apply and Restore as user edits.
		/// </summary>
		private void DataChanged()
		{
			if (! m_loading)
			{
				btnApply.Enabled = true;
				btnRestore.Enabled = true;
				m_dataChanged = true;
			}
		}

		private void SaveDisplaySettings(int displayNum)
		{
		}

		/// <summary>
		/// Copies every working display into the project. A display whose Sequences holds only the
		/// flag 0 (first item unchecked, no sequence checked) stops the copy with a message naming
		/// its one-based number; NumOfDisplays and any earlier displays are already written by
		/// then.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			CProject.SVideoDisplay srcDisplay;
			CProject.SVideoDisplay dstDisplay;
			int i, j;

			CProject prj = AppMain.Project;
			int numDisplays = int.Parse(cmbNumOfDisplays.Text);

			prj.RunWindow.NumOfDisplays = numDisplays;
			for (i = 0; i < m_videoDisplays.Length; i++)
			{
				srcDisplay = m_videoDisplays[i];

				if (srcDisplay.Sequences.Count == 1 && (int) srcDisplay.Sequences[0] == 0)
				{
					Utils.MsgBox(string.Format(CCaptions.GetCaption(5010), (i+1)));
					return;
				}

				dstDisplay = prj.RunWindow.Displays[i];

				dstDisplay.Camera = srcDisplay.Camera;
				dstDisplay.Sequences.Clear();
				for (j = 0; j < srcDisplay.Sequences.Count; j++)
				{
					dstDisplay.Sequences.Add(srcDisplay.Sequences[j]);
				}
			}

			btnApply.Enabled = false;
			btnRestore.Enabled = false;
			// The run form reloads from the project only after the copy; then video is enabled and
			// the workspace is saved.
			DisplayForm.LoadWorkspaceSettings();
			DisplayForm.EnableVideo(true);
			AppMain.Project.SaveProjectWorkspace(false);
			m_dataChanged = false;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Resets the display-count combo and only the currently selected display from the project;
		/// edits to other displays stay in the working copy.
		/// </summary>
		private void btnRestore_Click(object sender, System.EventArgs e)
		{
			int i;
			CProject.SVideoDisplay videoDisplay;
			CProject.SVideoDisplay savedDisplay;
			CProject prj = AppMain.Project;
			int j;

			// Update form
			for (i = 0; i<cmbNumOfDisplays.Items.Count; i++)
			{
				if ((int) cmbNumOfDisplays.Items[i] == prj.RunWindow.NumOfDisplays)
				{
					cmbNumOfDisplays.SelectedIndex = i;
					break;
				}
			}

			j = CurrDisplayNum - 1;
			videoDisplay = m_videoDisplays[j];
			savedDisplay = prj.RunWindow.Displays[j];
			videoDisplay.Camera = savedDisplay.Camera;
			videoDisplay.Sequences.Clear();
			for (i = 0; i < savedDisplay.Sequences.Count; i++)
			{
				videoDisplay.Sequences.Add(savedDisplay.Sequences[i]);
			}


			// Re-running the display selection handler refreshes the camera combo and sequence
			// list from the restored copy.
			cmbDisplayToConfig_SelectedIndexChanged(this, null);

			btnApply.Enabled = false;
			btnRestore.Enabled = false;
			m_dataChanged = false;
		}

		private void frmRunConfigVideo_Load(object sender, System.EventArgs e)
		{
			int i;
			int j;
			int k;
			int numDisplays;
			CProject.SVideoDisplay videoDisplay;
			CProject.SVideoDisplay currentDisplay;
			CProject prj = AppMain.Project;

			m_closed = false;
			this.m_loading = true;
			m_dataChanged = false;
			this.CancelButton = btnClose;
			CCaptions.LoadCaptions(this.Controls);
			this.Text = CCaptions.GetCaption(4456);
			switch (ecCore.LangID)
			{
				case 2:
					cmbCamera.Width = cmbCamera.Width + 16; // Necessary for wide labels
					break;
				case 3:
					cmbCamera.Width = cmbCamera.Width + 18; // Necessary for wide labels
					break;
			}


			// Configure All
			// Load the displays combo box

			cmbNumOfDisplays.Items.Add(1);
			cmbNumOfDisplays.Items.Add(2);
			cmbNumOfDisplays.Items.Add(4);
			cmbNumOfDisplays.Items.Add(6);

			// The working array is sized from the project's display list, not from NumOfDisplays,
			// so displays beyond the selected count keep their settings and are still copied on
			// Apply.
			numDisplays = prj.RunWindow.Displays.Count;

			m_videoDisplays = new CProject.SVideoDisplay[numDisplays];
			for (i = 0; i < numDisplays; i++)
			{
				videoDisplay = new CProject.SVideoDisplay();
				currentDisplay = prj.RunWindow.Displays[i];
				videoDisplay.Camera = currentDisplay.Camera;
				for (j = 0; j < currentDisplay.Sequences.Count; j++)
				{
					videoDisplay.Sequences.Add(currentDisplay.Sequences[j]);
				}
				m_videoDisplays[i] = videoDisplay;
			}

			// DisplayCamera
			// Load the camera combo box
			cmbCamera.Items.Add(CCaptions.GetCaption(2695));
			for (i = 1; i <= m_vision.Cameras.Count; i++)
			{
				if (m_vision.IsCameraUsedInProject(i))
				{
					cmbCamera.Items.Add(i);
				}
			}

			for (i = 0; i < cmbNumOfDisplays.Items.Count; i++)
			{
				// This selection starts the handler chain that fills the display, camera and
				// sequence controls while m_loading suppresses DataChanged. If the project's count
				// is not 1, 2, 4 or 6, nothing is selected.
				if ((int)cmbNumOfDisplays.Items[i] == prj.RunWindow.NumOfDisplays)
				{
					cmbNumOfDisplays.SelectedIndex = i;
					break;
				}
			}


			btnApply.Enabled = false;
			btnRestore.Enabled = false;
			lstSequences.CheckOnClick = true;

			Utils.MyPerformScaling(this);

			AppMain.CenterOnMainForm(this);

			this.m_loading = false;
		}

		/// <summary>
		/// Stays inside the Shown event, pumping messages and application commands about every 10
		/// ms, and returns only after FormClosing sets m_closed.
		/// </summary>
		private void frmRunConfigVideo_Shown(object sender, System.EventArgs e)
		{
			do
			{
				Application.DoEvents();
				AppMain.ProcessCmdsAndUpdate();
				System.Threading.Thread.Sleep(10);
			} while (! m_closed);
		}

		private void frmRunConfigVideo_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			m_closed = true;
		}

		/// <summary>
		/// Keeps CurrDisplayNum if it is still in range, otherwise selects display 1; with
		/// CurrDisplayNum 4 and a new count of 2, the loop ends at i == 2 and index 0 is chosen.
		/// Clearing the items first means setting SelectedIndex always raises the display handler.
		/// </summary>
		private void cmbNumOfDisplays_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i;
			int numDisplays = int.Parse(cmbNumOfDisplays.Text);

			cmbDisplayToConfig.Items.Clear();
			for (i = 1; i <= numDisplays; i++)
			{
				cmbDisplayToConfig.Items.Add(i);

			}

			for (i = 0; i < numDisplays; i++)
			{
				if ((int) cmbDisplayToConfig.Items[i] == CurrDisplayNum)
				{
					cmbDisplayToConfig.SelectedIndex = i;
					break;
				}
			}

			if (i == numDisplays)
			{
				cmbDisplayToConfig.SelectedIndex = 0;
			}

			DataChanged();
		}

		private void cmbDisplayToConfig_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i;
			// Saving and restoring m_loading keeps the camera and list changes made here from
			// counting as edits, and still works when this runs nested inside Load.
			bool loading = m_loading;
			int numCameras;
			CProject.SVideoDisplay videoDisplay;
			int displayNum;

			m_loading = true;
			displayNum = int.Parse(cmbDisplayToConfig.Text);
			CurrDisplayNum = displayNum;
			videoDisplay = m_videoDisplays[displayNum - 1];

			// Clear previous selections
			cmbCamera.SelectedIndex = -1;

			// Update number of cameras since they may have just been removed
			numCameras = AppMain.VisionGuide.Cameras.Count;
			if (videoDisplay.Camera > numCameras)
			{
				videoDisplay.Camera = 0;
			}

			// Select the camera
			if (videoDisplay.Camera == 0)
			{
				// Since the selection was first cleared to -1, setting an index here always raises
				// the camera handler, even for the previous index. If the camera is not in the
				// combo, the selection stays -1 and the list is not rebuilt.
				cmbCamera.SelectedIndex = 0;
			}
			else
			{
				for (i = 1; i < cmbCamera.Items.Count; i++)
				{
					if (videoDisplay.Camera == (int) cmbCamera.Items[i])
					{
						cmbCamera.SelectedIndex = i;
						break;
					}
				}
			}

			m_loading = loading;
		}

		/// <summary>
		/// Returns early on -1, which is set while switching displays. Otherwise it stores the
		/// chosen camera and rebuilds the checklist: the flag item first, then each non-hidden
		/// sorted sequence for that camera.
		/// </summary>
		private void cmbCamera_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int i, j;
			bool found;
			string seqName;
			jalmeTix.CVisionSequence vgSeq;
			int cameraNumber;
			CProject.SVideoDisplay videoDisplay;
			int displayNum;
			bool showVideo;
			int startIndex;

			if (cmbCamera.SelectedIndex == -1)
			{
				return;
			}
			displayNum = int.Parse(cmbDisplayToConfig.Text);
			CurrDisplayNum = displayNum;
			videoDisplay = m_videoDisplays[displayNum - 1];

			// Set the video display's camera number
			if (cmbCamera.SelectedIndex == 0)
			{
				videoDisplay.Camera = 0;
			}
			else
			{
				videoDisplay.Camera = (int) cmbCamera.SelectedItem;
			}

			// Clear this list
			lstSequences.Items.Clear();

			// Add the Hide Sequence selections
			if (videoDisplay.Sequences[0] == 1)
			{
				startIndex = 0;
			}
			else
			{
				startIndex = 1;
			}
			// A flag of 1 makes showVideo false, so item 0 starts checked and the sequence items
			// are added disabled.
			showVideo = (startIndex != 0);

			m_vision.CurrentProject.GetSortedSeqName(0);

			// found stays true only when no listed sequence matches a stored number; in that case
			// the flag is set to 1 and item 0 is checked.
			found = true;
			lstSequences.AddItem(CCaptions.GetCaption(2695), true, ! showVideo, 0);

			// Add the rest of the available sequences for this camera
			for (i = 1; i <= m_vision.GetNonHiddenSeqCount(); i++)
			{
				seqName = m_vision.CurrentProject.GetSortedSeqName(i);
				vgSeq = m_vision[seqName];
				cameraNumber = videoDisplay.Camera;
				if (vgSeq.Camera == cameraNumber || cameraNumber == 0)
				{
					bool isChecked = false;
					// j starts at 1 because element 0 is the flag, not a sequence number.
					for (j = 1; j < videoDisplay.Sequences.Count; j++)
					{
						if (videoDisplay.Sequences[j] == vgSeq.SequenceNumber)
						{
							isChecked = true;
							found = false; // to detect no selection
							break;
						}
					}
					lstSequences.AddItem(seqName, showVideo, isChecked, i);
				}
			}

			if (found)
			{
				videoDisplay.Sequences[0] = 1;
				lstSequences.SetItemChecked(0, true);
			}

			DataChanged();

		}

		/// <summary>
		/// Rebuilds the current display's Sequences from the checklist. If item 0 is checked, the
		/// result is [1] and every other item is unchecked and disabled. Otherwise it is [0]
		/// followed by each checked item's SequenceNumber, e.g. [0, 3, 5].
		/// </summary>
		private void lstSequences_SelectedValueChanged(object sender, System.EventArgs e)
		{
			int i;
			bool showVideo = false;
			CProject.SVideoDisplay videoDisplay;
			jalmeTix.CVisionSequence vgSeq;
			int displayNum;

			if (! m_loading)
			{
				displayNum = CurrDisplayNum;
				videoDisplay = (CProject.SVideoDisplay) m_videoDisplays[displayNum - 1];
				videoDisplay.Sequences.Clear();

				for (i = 0; i < lstSequences.Items.Count; i++)
				{
					if (i == 0)
					{
						showVideo = (lstSequences.GetItemCheckState(0) != CheckState.Checked);
						int seqNum = (!showVideo) ? 1 : 0;
						videoDisplay.Sequences.Add(seqNum);
					}
					else
					{
						if (lstSequences.GetItemCheckState(i) == CheckState.Checked)
						{
							if (showVideo)
							{
								// Looks the sequence up by the item's text, so item text must
								// match the sequence name that the vision indexer accepts.
								vgSeq = m_vision[lstSequences.GetItemText(lstSequences.Items[i])];
								videoDisplay.Sequences.Add(vgSeq.SequenceNumber);
							}
							else
							{
								lstSequences.SetItemCheckState(i, CheckState.Unchecked);
							}
						}
						((ecCheckedListBox.CheckedListBoxItem) lstSequences.Items[i]).Enabled = showVideo;
					}
				}
				DataChanged();
			}
		}
	}
}

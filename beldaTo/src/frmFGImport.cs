/*
 * Shows a dialog that loads a second force from FilePath, lists its sequences and copies the
 * chosen ones into the force held by AppMain.ForceGuide. AppMain and FilePath must be set before
 * the form loads. The Load handler builds m_importForce from that path, and the OK handler reads
 * it. If a chosen name already exists in the target, the user is asked before it is overwritten;
 * otherwise a new sequence is created for the source's robot number. After any copy, the target
 * force is saved and reloaded, and the project is marked as needing a rebuild.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace beldaTo
{
	internal class frmFGImport : Form
	{

		#region "Class Variables"

		#endregion

		#region "Class Properties"

		public ecCore AppMain;

		public string FilePath;

		/// <summary>
		/// Source force built in frmFGImport_Load from FilePath; btnOK_Click copies sequences out
		/// of it by name.
		/// </summary>
		private ecForce.CForce m_importForce;
		#endregion

		#region "Class Constructors"

		public frmFGImport()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			//Add any initialization after the InitializeComponent() call

		}

		#endregion

		#region "Class Destructors"

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				// The finally block makes the base class dispose even if disposing the designer
				// components throws.
				try {
					if (components != null) {
						components.Dispose();
					}
				}
				finally {
					base.Dispose(disposing);
				}
			} else {
				base.Dispose(disposing);
			}
		}

		#endregion

		private beldaNor.ecButton btnOK;
		private beldaNor.ecButton btnCancel;

		//Form overrides dispose to clean up the component list.
		private beldaNor.ecGroupBox gboxVisionImport;
		private ListBox lstSequences;
		private beldaNor.ecLabel lblSelectSequences;
		//Required by the Windows Form Designer
		private System.ComponentModel.Container components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFGImport));
            this.btnOK = new beldaNor.ecButton();
            this.btnCancel = new beldaNor.ecButton();
            this.gboxVisionImport = new beldaNor.ecGroupBox();
            this.lstSequences = new System.Windows.Forms.ListBox();
            this.lblSelectSequences = new beldaNor.ecLabel();
            this.gboxVisionImport.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.CaptionID = 1;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(40, 236);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(136, 236);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gboxVisionImport
            // 
            this.gboxVisionImport.Controls.Add(this.lstSequences);
            this.gboxVisionImport.Controls.Add(this.lblSelectSequences);
            this.gboxVisionImport.Location = new System.Drawing.Point(4, 4);
            this.gboxVisionImport.Name = "gboxVisionImport";
            this.gboxVisionImport.Size = new System.Drawing.Size(248, 220);
            this.gboxVisionImport.TabIndex = 3;
            this.gboxVisionImport.TabStop = false;
            // 
            // lstSequences
            // 
            this.lstSequences.FormattingEnabled = true;
            this.lstSequences.Location = new System.Drawing.Point(12, 36);
            this.lstSequences.Name = "lstSequences";
            this.lstSequences.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSequences.Size = new System.Drawing.Size(224, 160);
            this.lstSequences.TabIndex = 1;
            this.lstSequences.SelectedIndexChanged += new System.EventHandler(this.lstSequences_SelectedIndexChanged);
            // 
            // lblSelectSequences
            // 
            this.lblSelectSequences.AutoSize = true;
            this.lblSelectSequences.CaptionID = 2491;
            this.lblSelectSequences.Location = new System.Drawing.Point(12, 16);
            this.lblSelectSequences.Name = "lblSelectSequences";
            this.lblSelectSequences.Size = new System.Drawing.Size(138, 13);
            this.lblSelectSequences.TabIndex = 0;
            this.lblSelectSequences.Text = "Select &sequences to import:";
            // 
            // frmFGImport
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(259, 267);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gboxVisionImport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFGImport";
            this.ShowInTaskbar = false;
            this.Text = "Force Guide Import";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmFGImport_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmFGImport_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmFGImport_HelpRequested);
            this.gboxVisionImport.ResumeLayout(false);
            this.gboxVisionImport.PerformLayout();
            this.ResumeLayout(false);

		}

		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnOK_Click(System.Object sender, System.EventArgs e)
		{
			ecForce.CForce myForce;
			string sequenceName;
			int i;
			ecForce.CFGSequence sequence;
			ecCore appMain;
			bool forceChanged = false;
			int newSequenceNumber = 0;
			bool forceGuideVisible;

			beldaNor.Utils.SetCursor(Cursors.WaitCursor);
			// Visibility is read before the guide is closed, so it can be shown again at the end
			// only if it was open.
			forceGuideVisible = AppMain.ForceGuide.IsVisible();
			AppMain.ForceGuide.Close(true, false);
			// turn off the force guide while we do this
			myForce = AppMain.ForceGuide.Force;
			m_importForce.Importing = true;
			myForce.Importing = true;
			// The source force uses the target's RCIF while sequences are copied.
			m_importForce.RCIF = AppMain.ForceGuide.Force.RCIF;

			for (i = 0; i < lstSequences.SelectedItems.Count; i++) {
				sequenceName = (string)lstSequences.SelectedItems[i];
				sequence = myForce.get_Sequences(sequenceName);
				// An existing name needs the user's consent; answering No skips it without setting
				// forceChanged.
				if ((object)sequence != null) {
					if (beldaNor.Utils.AskYesNo(string.Format(beldaNor.CCaptions.GetCaption(2493), sequenceName)) == DialogResult.No)
						continue;
				} else {
					// For a new name, the sequence is created with the source sequence's robot
					// number, and newSequenceNumber is passed by ref on each iteration.
					int robotNumber = m_importForce.get_Sequences(sequenceName).RobotNumber;
					sequence = myForce.CreateSequence(robotNumber, sequenceName, null, ref newSequenceNumber);
				}
				sequence.Copy(m_importForce.get_Sequences(sequenceName));
				forceChanged = true;
			}
			myForce.Importing = false;
			// Saving, reloading and invalidating the build happen only if at least one sequence
			// was copied; the explorer refresh below runs either way.
			if (forceChanged) {
				myForce.Save();
				myForce.Load();
				myForce.Compiled = false;
				AppMain.Project.BuildComplete = false;
				AppMain.Project.RebuildRequired = true;
				AppMain.Project.SaveProjectFile();
				AppMain.EnableProjectBuild(true);
			}
			AppMain.MainForm.UpdateExplorerForceGuide();
			if (forceGuideVisible) {
				// turn the force guide back on
				appMain = AppMain;
				appMain.ForceGuide.Show(appMain.MainForm);
			}
			beldaNor.Utils.SetCursor(Cursors.Default);
			Close();
		}

		private void frmFGImport_Load(System.Object sender, System.EventArgs e)
		{
			int SequenceIndex;

			FileInfo FInfo;
			CRCIF RCIF = new CRCIF();

			RCIF.AppMain = AppMain;

			beldaNor.CCaptions.LoadCaptions(this.Controls);
			this.Text = beldaNor.CCaptions.GetCaption(5373);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			m_importForce = new ecForce.CForce();
			m_importForce.RCIF = RCIF;
			FInfo = new FileInfo(FilePath);
			// For example, a path of C:\proj\Demo.force gives ProjectDir C:\proj\ and ProjectName
			// Demo; because IndexOf finds the first dot, a.b.force gives a.
			m_importForce.ProjectDir = FInfo.DirectoryName + "\\";
			string filename = FInfo.Name;
			int N = filename.IndexOf(".");
			string forcename = filename.Substring(0, N);
			m_importForce.ProjectName = forcename;
			m_importForce.Load();
			// Sequences are fetched by 1-based number here, but by name in btnOK_Click.
			for (SequenceIndex = 1; SequenceIndex <= m_importForce.Sequences.Count; SequenceIndex++) {
				lstSequences.Items.Add(m_importForce.get_Sequences(SequenceIndex).Name);
			}
			beldaNor.Utils.MyPerformScaling(this);
			AppMain.CenterOnMainForm(this);
		}

		private void frmFGImport_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//Gets called when context-sensitive help button is clicked.
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.SetupCtrlrRS232);
		}

		private void frmFGImport_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppMain.ShowHelp(EHelpID.SetupCtrlrRS232);
		}

		private void lstSequences_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With MultiExtended selection, SelectedIndex is -1 only when nothing is selected, so
			// OK is enabled while at least one item is chosen.
			btnOK.Enabled = lstSequences.SelectedIndex >= 0;
		}
	}
}

/*
 * Loads a second vision project from the file at FilePath into a private CVision, lists its
 * visible sequences and its calibrations, and on OK copies the chosen items into the vision object
 * held by AppMain.VisionGuide. The caller must set AppMain and FilePath before the form loads,
 * because the Load handler reads both. The import object is built in Load and is the source for
 * every copy in the OK handler. OK copies sequences, then calibrations, then relinks sequences to
 * calibrations; it saves and reloads the target only if something changed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using beldaNor;
using jalmeTix;


namespace beldaTo
{
    /// <summary>
    /// Dialog that loads another project's vision data and copies the chosen sequences and
    /// calibrations into the current project.
    /// </summary>
    class frmVisionImport : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by the caller; used for centering in Load, for the vision guide and target vision in
        /// OK, and for help.
        /// </summary>
        public ecCore AppMain;
        /// <summary>
        /// Full path of the project file to import; its directory becomes the import project's
        /// ProjectDir and its name up to the first dot becomes the project name.
        /// </summary>
        public string FilePath;

        /// <summary>
        /// Created in the Load handler and read by the OK handler; every copied sequence and
        /// calibration comes from this object.
        /// </summary>
        private CVision m_importVision;


        #region Windows Form Designer generated code

        public frmVisionImport()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        //Required by the Windows Form Designer
        private System.ComponentModel.Container components = null;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private beldaNor.ecGroupBox gboxVisionImport;
        private beldaNor.ecLabel lblSelectCalibrations;
        private beldaNor.ecLabel lblSelectSequences;
        private beldaNor.ecButton btnCancel;
        private beldaNor.ecButton btnOK;
        private System.Windows.Forms.ListBox lstCalibrations;
        private System.Windows.Forms.ListBox lstSequences;

        /// <summary>
        /// Both lists use MultiExtended selection, so several items can be picked with Shift or
        /// Ctrl, and OK is disabled until a list selection changes.
        /// </summary>
        private void InitializeComponent()
        {
            gboxVisionImport = new beldaNor.ecGroupBox();
            lstCalibrations = new System.Windows.Forms.ListBox();
            lstSequences = new System.Windows.Forms.ListBox();
            lblSelectCalibrations = new beldaNor.ecLabel();
            lblSelectSequences = new beldaNor.ecLabel();
            btnCancel = new beldaNor.ecButton();
            btnOK = new beldaNor.ecButton();
            this.gboxVisionImport.SuspendLayout();
            this.SuspendLayout();
            //
            //gboxVisionImport
            //
            this.gboxVisionImport.Controls.Add(this.lstCalibrations);
            this.gboxVisionImport.Controls.Add(this.lstSequences);
            this.gboxVisionImport.Controls.Add(this.lblSelectCalibrations);
            this.gboxVisionImport.Controls.Add(this.lblSelectSequences);
            this.gboxVisionImport.Location = new System.Drawing.Point(8, 0);
            this.gboxVisionImport.Name = "gboxVisionImport";
            this.gboxVisionImport.Size = new System.Drawing.Size(248, 300);
            this.gboxVisionImport.TabIndex = 0;
            this.gboxVisionImport.TabStop = false;
            //
            //lstCalibrations
            //
            this.lstCalibrations.FormattingEnabled = true;
            this.lstCalibrations.Location = new System.Drawing.Point(12, 180);
            this.lstCalibrations.Name = "lstCalibrations";
            this.lstCalibrations.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstCalibrations.Size = new System.Drawing.Size(224, 108);
            this.lstCalibrations.TabIndex = 3;
            this.lstCalibrations.SelectedIndexChanged += lstCalibrations_SelectedIndexChanged;
            //
            //lstSequences
            //
            this.lstSequences.FormattingEnabled = true;
            this.lstSequences.Location = new System.Drawing.Point(12, 36);
            this.lstSequences.Name = "lstSequences";
            this.lstSequences.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSequences.Size = new System.Drawing.Size(224, 108);
            this.lstSequences.TabIndex = 1;
            this.lstSequences.SelectedIndexChanged += lstSequences_SelectedIndexChanged;
            //
            //lblSelectCalibrations
            //
            this.lblSelectCalibrations.AutoSize = true;
            this.lblSelectCalibrations.CaptionID = 2492;
            this.lblSelectCalibrations.Location = new System.Drawing.Point(12, 160);
            this.lblSelectCalibrations.Name = "lblSelectCalibrations";
            this.lblSelectCalibrations.Size = new System.Drawing.Size(139, 13);
            this.lblSelectCalibrations.TabIndex = 2;
            this.lblSelectCalibrations.Text = "Select &calibrations to import:";
            //
            //lblSelectSequences
            //
            this.lblSelectSequences.AutoSize = true;
            this.lblSelectSequences.CaptionID = 2491;
            this.lblSelectSequences.Location = new System.Drawing.Point(12, 16);
            this.lblSelectSequences.Name = "lblSelectSequences";
            this.lblSelectSequences.Size = new System.Drawing.Size(138, 13);
            this.lblSelectSequences.TabIndex = 0;
            this.lblSelectSequences.Text = "Select &sequences to import:";
            //
            //btnCancel
            //
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(140, 308);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            //btnOK
            //
            this.btnOK.CaptionID = 1;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(44, 308);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            //frmVisionImport
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(264, 342);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gboxVisionImport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVisionImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Vision Import";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(frmVisionImport_HelpButtonClicked);
            this.Load += new System.EventHandler(frmVisionImport_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(frmVisionImport_HelpRequested);
            this.gboxVisionImport.ResumeLayout(false);
            this.gboxVisionImport.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sequences are copied before calibrations so that the calibration loop can test
        /// sequence-number links against sequences that already exist in the target.
        /// </summary>
        private void btnOK_Click(System.Object sender, System.EventArgs e)
        {
            CVision vision;
            CCalib calib;
            int sn;
            string sq, cl, cb_name;
            int i, j;
            bool modified = false;

            Utils.SetCursor(Cursors.WaitCursor);

            // Visibility is read before Close so the guide can be reopened at the end only if it
            // was showing.
            bool visionGuideCenter = AppMain.VisionGuide.IsVisible();

            AppMain.VisionGuide.Close(false);

            vision = AppMain.VisionGuide.Vision;
            // Both objects stay in Importing mode and the target in SetDataOnly mode while items
            // are copied; the target's flags are cleared again before saving.
            m_importVision.Importing = true;
            vision.Importing = true;
            vision.SetDataOnly = true;

            m_importVision.RCIF = AppMain.VisionGuide.Vision.RCIF;

            for (j = 0; j < lstSequences.SelectedItems.Count; j++)
            {
                sq = (string)lstSequences.SelectedItems[j];

                if (vision[sq] != null)
                {
                    // Answering No keeps the existing sequence untouched; Yes overwrites it with
                    // the imported copy below.
                    if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(2493), sq)) == DialogResult.No)
                        continue;
                }
                else
                {
                    // A camera number missing from this project falls back to camera 1.
                    sn = m_importVision[sq].Camera;
                    if (vision.CameraExists(sn) == false)
                        sn = 1;
                    vision.CreateSequence(sn, vision.CurrentProject, sq, null);
                }

                // Reached for a freshly created sequence and for an existing one the user chose to
                // overwrite, so vision[sq] is non-null here in both cases.
                vision[sq].Copy(m_importVision[sq]);
                modified = true;
            }


            for (i = 0; i < lstCalibrations.SelectedItems.Count; i++)
            {
                cl = (string)lstCalibrations.SelectedItems[i];

                if (vision.get_Calibs(cl) != null)
                {
                    if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(2497), cl)) == DialogResult.No)
                        continue;
                }
                else
                {
                    sn = m_importVision.get_Calibs(cl).Camera;
                    if (vision.CameraExists(sn) == false)
                        sn = 1;
                    // Created empty with the resolved camera number; the Copy below fills in the
                    // imported data.
                    vision.CreateCalib(sn, vision.CurrentProject, cl, null, false);
                }
                calib = vision.get_Calibs(cl);
                calib.Copy(m_importVision.get_Calibs(cl));
                // Sequence numbers are carried over from the source project, so links to numbers
                // with no sequence here are cleared to 0.
                if ((calib.TargetSeqNum > 0) && (vision[calib.TargetSeqNum] == null))
                    calib.TargetSeqNum = 0;
                if ((calib.UpwardSeqNum > 0) && (vision[calib.UpwardSeqNum] == null))
                    calib.UpwardSeqNum = 0;
                modified = true;
            }

            // check whether the calibration associated with a sequence is imported
            for (j = 0; j < lstSequences.SelectedItems.Count; j++)
            {
                sq = (string)lstSequences.SelectedItems[j];
                if (vision[sq] != null)
                {
                    cb_name = m_importVision[sq].Calibration;
                    // The calibration name comes from the source sequence and is applied only when
                    // a calibration of that name exists in the target, whether imported now or
                    // already there; "None" is matched case-insensitively and skipped.
                    if (string.Compare(cb_name, "None", true) != 0)
                    {
                        if (vision.get_Calibs(cb_name) != null)
                            vision[sq].Calibration = cb_name;
                    }
                }
            }

            vision.Importing = false;
            // Both flags are cleared before Save, while m_importVision keeps Importing set.
            vision.SetDataOnly = false;

            // If every item was declined, nothing is saved or reloaded.
            if (modified)
            {
                vision.Save();
                // Reloading after saving rebuilds the target from the file that was just written.
                vision.Load();
            }

            if (visionGuideCenter)
                AppMain.VisionGuide.Show(AppMain.MainForm);

            Utils.SetCursor(Cursors.Default);

            this.Close();
        }

        /// <summary>
        /// Runs once when the form is shown; an exception from loading the project file propagates
        /// out of this handler.
        /// </summary>
        void frmVisionImport_Load(object sender, System.EventArgs e)
        {
            CCaptions.LoadCaptions(this.Controls);
            this.Text = CCaptions.GetCaption(2490);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;

            // A new CVision each time, so nothing carries over from an earlier import.
            m_importVision = new CVision();

            string vision_name;
            int n;
            string seq_name, calib_name;

            FileInfo importFileInfo = new FileInfo(FilePath);
            // DirectoryName has no trailing separator, so one is appended before the path is used
            // as ProjectDir.
            m_importVision.CurrentProject.ProjectDir = importFileInfo.DirectoryName + "\\";

            // The project name is the file name up to its first dot, so "line.a.vis" gives "line".
            n = importFileInfo.Name.IndexOf(".");
            // A file name with no dot makes IndexOf return -1, which Substring rejects with an
            // ArgumentOutOfRangeException.
            vision_name = importFileInfo.Name.Substring(0, n);
            m_importVision.CurrentProject.ProjectName = vision_name;

            m_importVision.Importing = true;
            m_importVision.Load();

            seq_name = m_importVision.CurrentProject.GetSortedSeqName(0);

            // Sorted names are indexed from 1 here, so the loop runs up to the count inclusive;
            // hidden sequences are not offered.
            for (int i = 1; i <= m_importVision.CurrentProject.GetNonHiddenSeqCount(); i++)
            {
                seq_name = m_importVision.CurrentProject.GetSortedSeqName(i);
                lstSequences.Items.Add(seq_name);
            }

            calib_name = m_importVision.CurrentProject.GetSortedCalName(0);

            // This bound is the full calibration count rather than a non-hidden count, so every
            // calibration is listed.
            for (int i = 1; i <= m_importVision.Calibs.Count; i++)
            {
                calib_name = m_importVision.CurrentProject.GetSortedCalName(i);
                lstCalibrations.Items.Add(calib_name);
            }

            // Scaling and centering run after both lists are filled and the captions are loaded.
            Utils.MyPerformScaling(this);
            AppMain.CenterOnMainForm(this);
        }

        private void frmVisionImport_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling stops the form from entering its help-cursor mode; help opens directly
            // instead.
            e.Cancel = true;
            AppMain.ShowHelp(EHelpID.FileImportVision);
        }

        private void frmVisionImport_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Pressing F1 raises HelpRequested and opens the same help topic as the title-bar
            // button.
            AppMain.ShowHelp(EHelpID.FileImportVision);
        }

        private void lstSequences_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // OK starts disabled and stays enabled after any selection change, even if everything
            // is later deselected.
            btnOK.Enabled = true;
        }

        private void lstCalibrations_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Same rule as the sequence list: a change in either list enables OK.
            btnOK.Enabled = true;
        }
    }
}

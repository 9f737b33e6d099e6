/*
 * Provides a dialog for adding and removing character samples in an OCR font held by the COcr
 * object in OCR. On load it fills cmbCharacter with the distinct strings of the font. Picking a
 * character fills cmbSamples with sample numbers 1 to N, and picking a sample fetches that
 * sample's 256x256 grey image from OCR and shows it. Teach and Delete call into OCR, show an error
 * message when the return code is nonzero, and otherwise rebuild the list. The radio buttons, text
 * box and character list keep the enabled state of Teach and Delete in step with each other.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
    public class frmOcrTeach : System.Windows.Forms.Form
    {
        #region "Windows Form Designer generated code "

        public frmOcrTeach() : base()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Must be set by the caller before the form loads, because frmOcrTeach_Load already calls
        /// LoadFontList, and every handler uses this field.
        /// </summary>
        public COcr OCR; // link to OCR teach object

        //Form overrides dispose to clean up the component list.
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

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private beldaNor.ecGroupBox gboxTeach;
        private beldaNor.ecButton btnClose;
        private beldaNor.ecButton btnTeach;
        private beldaNor.ecButton btnDelete;
        private beldaNor.ecComboBox cmbCharacter;
        private System.Windows.Forms.PictureBox picCharacter;
        private beldaNor.ecLabel lblMsg;
        private beldaNor.ecTextBox txtNewChar;
        private beldaNor.ecRadioButton optExistingChar;
        private beldaNor.ecRadioButton optNewChar;
        private beldaNor.ecLabel lblSample;
        private beldaNor.ecComboBox cmbSamples;

        //Required by the Windows Form Designer
        private System.ComponentModel.Container components = null;

        private void InitializeComponent()
        {
            this.gboxTeach = new beldaNor.ecGroupBox();
            this.lblSample = new beldaNor.ecLabel();
            this.cmbSamples = new beldaNor.ecComboBox();
            this.lblMsg = new beldaNor.ecLabel();
            this.txtNewChar = new beldaNor.ecTextBox();
            this.optExistingChar = new beldaNor.ecRadioButton();
            this.optNewChar = new beldaNor.ecRadioButton();
            this.cmbCharacter = new beldaNor.ecComboBox();
            this.picCharacter = new System.Windows.Forms.PictureBox();
            this.btnClose = new beldaNor.ecButton();
            this.btnTeach = new beldaNor.ecButton();
            this.btnDelete = new beldaNor.ecButton();
            this.gboxTeach.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCharacter)).BeginInit();
            this.SuspendLayout();
            // 
            // gboxTeach
            // 
            this.gboxTeach.Controls.Add(this.lblSample);
            this.gboxTeach.Controls.Add(this.cmbSamples);
            this.gboxTeach.Controls.Add(this.lblMsg);
            this.gboxTeach.Controls.Add(this.txtNewChar);
            this.gboxTeach.Controls.Add(this.optExistingChar);
            this.gboxTeach.Controls.Add(this.optNewChar);
            this.gboxTeach.Controls.Add(this.cmbCharacter);
            this.gboxTeach.Controls.Add(this.picCharacter);
            this.gboxTeach.Location = new System.Drawing.Point(4, 4);
            this.gboxTeach.Name = "gboxTeach";
            this.gboxTeach.Size = new System.Drawing.Size(280, 420);
            this.gboxTeach.TabIndex = 0;
            this.gboxTeach.TabStop = false;
            // 
            // lblSample
            // 
            this.lblSample.AutoSize = true;
            this.lblSample.Location = new System.Drawing.Point(84, 116);
            this.lblSample.Name = "lblSample";
            this.lblSample.Size = new System.Drawing.Size(45, 13);
            this.lblSample.TabIndex = 5;
            this.lblSample.Text = "Sample:";
            // 
            // cmbSamples
            // 
            this.cmbSamples.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbSamples.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSamples.FormattingEnabled = true;
            this.cmbSamples.IgnoreSelectionChange = false;
            this.cmbSamples.Location = new System.Drawing.Point(136, 112);
            this.cmbSamples.Name = "cmbSamples";
            this.cmbSamples.Size = new System.Drawing.Size(64, 21);
            this.cmbSamples.TabIndex = 6;
            this.cmbSamples.SelectedIndexChanged += new System.EventHandler(cmbSamples_SelectedIndexChanged);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.CaptionID = 1682;
            this.lblMsg.Location = new System.Drawing.Point(16, 20);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(171, 13);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "Select character to teach or delete";
            // 
            // txtNewChar
            // 
            this.txtNewChar.Location = new System.Drawing.Point(136, 48);
            this.txtNewChar.MaxLength = 3;
            this.txtNewChar.Name = "txtNewChar";
            this.txtNewChar.Size = new System.Drawing.Size(64, 20);
            this.txtNewChar.TabIndex = 1;
            this.txtNewChar.TextChanged += new System.EventHandler(txtNewChar_TextChanged);
            // 
            // optExistingChar
            // 
            this.optExistingChar.AutoSize = true;
            this.optExistingChar.CaptionID = 1681;
            this.optExistingChar.Location = new System.Drawing.Point(16, 80);
            this.optExistingChar.Name = "optExistingChar";
            this.optExistingChar.Size = new System.Drawing.Size(113, 17);
            this.optExistingChar.TabIndex = 3;
            this.optExistingChar.Text = "&Existing Character:";
            this.optExistingChar.UseVisualStyleBackColor = true;
            this.optExistingChar.CheckedChanged += new System.EventHandler(optExistingChar_CheckedChanged);
            // 
            // optNewChar
            // 
            this.optNewChar.AutoSize = true;
            this.optNewChar.CaptionID = 1680;
            this.optNewChar.Checked = true;
            this.optNewChar.Location = new System.Drawing.Point(16, 48);
            this.optNewChar.Name = "optNewChar";
            this.optNewChar.Size = new System.Drawing.Size(99, 17);
            this.optNewChar.TabIndex = 2;
            this.optNewChar.TabStop = true;
            this.optNewChar.Text = "&New Character:";
            this.optNewChar.UseVisualStyleBackColor = true;
            this.optNewChar.CheckedChanged += new System.EventHandler(optNewChar_CheckedChanged);
            // 
            // cmbCharacter
            // 
            this.cmbCharacter.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbCharacter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCharacter.FormattingEnabled = true;
            this.cmbCharacter.IgnoreSelectionChange = false;
            this.cmbCharacter.Location = new System.Drawing.Point(136, 80);
            this.cmbCharacter.Name = "cmbCharacter";
            this.cmbCharacter.Size = new System.Drawing.Size(64, 21);
            this.cmbCharacter.TabIndex = 4;
            this.cmbCharacter.SelectedIndexChanged += new System.EventHandler(cmbCharacter_SelectedIndexChanged);
            // 
            // picCharacter
            // 
            this.picCharacter.BackColor = System.Drawing.Color.Gray;
            this.picCharacter.BorderStyle = BorderStyle.Fixed3D;
            this.picCharacter.Location = new System.Drawing.Point(12, 148);
            this.picCharacter.Name = "picCharacter";
            this.picCharacter.Size = new System.Drawing.Size(256, 256);
            this.picCharacter.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picCharacter.TabIndex = 2;
            this.picCharacter.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.CaptionID = 14;
            this.btnClose.Location = new System.Drawing.Point(296, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // btnTeach
            // 
            this.btnTeach.CaptionID = 3644;
            this.btnTeach.Location = new System.Drawing.Point(296, 48);
            this.btnTeach.Name = "btnTeach";
            this.btnTeach.Size = new System.Drawing.Size(80, 24);
            this.btnTeach.TabIndex = 2;
            this.btnTeach.Text = "&Teach";
            this.btnTeach.UseVisualStyleBackColor = true;
            this.btnTeach.Click += new EventHandler(btnTeach_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.CaptionID = 3643;
            this.btnDelete.Location = new System.Drawing.Point(296, 84);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(80, 24);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(btnDelete_Click);
            // 
            // frmOcrTeach
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(386, 432);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnTeach);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.gboxTeach);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOcrTeach";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Teach OCR Font";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(frmOcrTeach_HelpButtonClicked);
            this.Load += new EventHandler(frmOcrTeach_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(frmOcrTeach_HelpRequested);
            this.gboxTeach.ResumeLayout(false);
            this.gboxTeach.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCharacter)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Shows the sample picked in cmbSamples for the character picked in cmbCharacter. It runs
        /// only through cmbSamples_SelectedIndexChanged.
        /// </summary>
        private void DisplayImage()
        {
            int y;
            Bitmap bmpDisp = null;
            byte[] img = null;
            BitmapData data = null;
            ColorPalette palette = null;
            Rectangle rect = default(Rectangle);
            string tmpChar = null;

            //  Set image size based on image type to get from OCR object
            img = new byte[256 * 256];

            //  Get the image
            int tmpNum = this.cmbSamples.SelectedIndex + 1;
            // Commas in the character text are replaced with U+000B before the lookup. Sample
            // numbers are 1-based, so list index 0 asks for sample 1.
            tmpChar = this.cmbCharacter.Text.Replace(",", "\u000B");
            this.OCR.GetCharImage(tmpChar, tmpNum, img);

            //  Create a temporary bitmap to get a copy of the image
            bmpDisp = new Bitmap(256, 256, PixelFormat.Format8bppIndexed);

            //  Setup the palette for greyscale
            palette = bmpDisp.Palette;
            // Palette entry y becomes grey (y,y,y), so each byte the OCR object writes is shown as
            // its own brightness: 0 is black and 255 is white.
            for (y = 0; y < 256; y++)
                palette.Entries[y] = Color.FromArgb(y, y, y);
            bmpDisp.Palette = palette;

            //  Now copy the image into the bitmap and display it.
            rect = new Rectangle(0, 0, 256, 256);
            data = bmpDisp.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
            IntPtr ptr = data.Scan0;
            // Copies all 65536 bytes in one block. This relies on each 8-bit row of a
            // 256-pixel-wide bitmap being exactly 256 bytes, so the buffer rows line up with the
            // bitmap stride.
            Marshal.Copy(img, 0, ptr, img.Length);
            bmpDisp.UnlockBits(data);

            this.picCharacter.Image = bmpDisp;
        }

        /// <summary>
        /// Rebuilds cmbCharacter from the font and selects selectionText if it is present,
        /// otherwise the first item. Selecting an item raises cmbCharacter_SelectedIndexChanged,
        /// which loads the samples and the image.
        /// </summary>
        private void LoadFontList(string selectionText)
        {
            int i, j;
            List<string> chars = new List<string>();
            string chr = null;
            bool found;

            //  Put contents of OCR font in char list.

            //  Get updated font info
            this.OCR.UpdateFontInfo();

            //  Remove all existing items in the character combo list
            this.cmbCharacter.Items.Clear();

            // A string found several times in CharsInFont is listed only once. For example,
            // "A","B","A" gives "A","B". The check compares each string against the list built so
            // far.
            for (i = 0; i < this.OCR.FontData.CharsInFont.Length; i++)
            {
                chr = this.OCR.FontData.CharsInFont[i];
                found = false;
                for (j = 0; j < chars.Count; j++)
                {
                    if (String.Compare(chr,chars[j]) == 0)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found) chars.Add(chr);
            }

            //  Loop through list of chars and add each char to the chars combo box list
            for (i = 0; i < chars.Count; i++)
                this.cmbCharacter.Items.Add(chars[i]);

            //  Load any sample images for first one in the list
            if (this.cmbCharacter.Items.Count > 0)
            {
                //  Select item specified in 'selectionText'
                if (!String.IsNullOrEmpty(selectionText))
                {
                    // The combo is Sorted (set in frmOcrTeach_Load), so item order differs from
                    // CharsInFont order and the item has to be found by its text. Items.Clear
                    // above resets SelectedIndex to -1, so the fallback below and the change event
                    // both take effect.
                    for (i = 0; i < this.cmbCharacter.Items.Count; i++)
                    {
                        if (String.Compare(selectionText, (string)(this.cmbCharacter.Items[i])) == 0)
                        {
                            this.cmbCharacter.SelectedIndex = i;
                            break;
                        }
                    }
                }

                //  If still no item is selected, then simply select the first item in the combobox
                if (this.cmbCharacter.SelectedIndex < 0) this.cmbCharacter.SelectedIndex = 0;
            }
            else
            {
                // With an empty font there is nothing to teach against or delete, so the image,
                // sample list and both buttons are cleared.
                this.picCharacter.Image = null;
                this.btnTeach.Enabled = false;
                this.btnDelete.Enabled = false;
                this.cmbSamples.Items.Clear();
            }
        }

        private void frmOcrTeach_Load(object sender, System.EventArgs e)
        {
            //  Display all captions in current language
            CCaptions.LoadCaptions(this.Controls);

            //  Set window text
            this.Text = CCaptions.GetCaption(907);

            //  Set form's CancelButton property so Esc closes window
            this.CancelButton = this.btnClose;

            //  Disable delete and teach buttons
            this.btnDelete.Enabled = false;
            // Both buttons start disabled. If the font has characters, the selection made by
            // LoadFontList re-enables them and checks optExistingChar.
            this.btnTeach.Enabled = false;

            //  Sort character list
            this.cmbCharacter.Sorted = true;

            //  Load the characters in the current OCR font
            this.LoadFontList(null);

            //  Scale controls (if necessary)
            Utils.MyPerformScaling(this);
            // StartPosition is Manual, so the form is centred here, after scaling has set its
            // final size.
            CenterToParent();
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Deletes one sample of the selected character, or all of its samples. Sample 0 passed to
        /// DeleteCharacter means all samples.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            frmOcrDeleteChar dlg = null;
            string tmpChar = null;
            int tmpNumSamples = 0;
            int tmpSelSample = 0;
            int Retval = 0;

            tmpChar = this.cmbCharacter.Text;

            //  Get the number of samples for the character being deleted and get input from user if it has more than 1 sample
            tmpNumSamples = this.OCR.GetNumOfSamples(tmpChar);
            // With several samples, frmOcrDeleteChar lets the user choose one sample or all of
            // them, starting at the sample now shown. With one sample or none, a yes/no prompt
            // confirms removal of the whole character.
            if (tmpNumSamples > 1)
            {
                dlg = new frmOcrDeleteChar();
                dlg.CharToDelete = tmpChar;
                dlg.NumOfSamples = tmpNumSamples;
                dlg.SampleToDelete = this.cmbSamples.SelectedIndex + 1;
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return; // Cancel
                if (dlg.DeleteAllSamples) tmpSelSample = 0;
                else tmpSelSample = dlg.SampleToDelete;
            }
            else
            {
                if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(2735), tmpChar)) == DialogResult.No) return;
                else tmpSelSample = 0;
            }

            // Any nonzero result is treated as an error and shown with its message. A zero result
            // reloads the list with no preferred selection.
            Retval = this.OCR.DeleteCharacter(tmpChar, tmpSelSample);
            if (Retval != 0) Utils.MsgBox(this.OCR.Vision.RCIF.GetErrorMsg(Retval), MessageBoxButtons.OK, MessageBoxIcon.Error);
            else LoadFontList(null);
        }

        /// <summary>
        /// Teaches either the text typed in txtNewChar or the selected existing character. Only the
        /// existing-character path asks, through frmTeachModel, whether to add a sample; a new
        /// character is always taught with addSample false.
        /// </summary>
        private void btnTeach_Click(object sender, System.EventArgs e)
        {
            frmTeachModel dlg = null;
            string tmpChr = null;
            int Retval = 0;

            //  Check whether we're creating a new character or adding another sample image to existing character.  If new character, then
            //  just use text entered in 'txtNewChar'.  If existing character, then get string from the character list.  If teaching a new
            //  character or teaching another sample of an existing character, then allow 'don't care' option to be enabled
            bool addSample = false;
            if (this.optNewChar.Checked)
            {
                tmpChr = this.txtNewChar.Text;
            }
            else
            {
                //  Get string to teach
                tmpChr = this.cmbCharacter.Text;

                //  Ask whether we want to add another sample when teaching.  Don't display the 'KeepDontCares' checkbox
                //  when teaching an existing character
                dlg = new frmTeachModel(this.OCR.Vision, this.OCR);
                dlg.AddSampleEnabled = true;
                dlg.KeepDontCaresEnabled = false;
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel) return; // Cancel
                addSample = dlg.AddSample;
            }

            // This is checked after the dialog, so an empty new-character box is reported only
            // when Teach is clicked.
            if (String.IsNullOrEmpty(tmpChr)) // string can't be empty
            {
                Utils.MsgBox(CCaptions.GetCaption(3713));
                return;
            }

            // CharToTeach has to be assigned before Teach runs.
            this.OCR.CharToTeach = tmpChr;
            Retval = this.OCR.Teach(addSample, false);
            if (Retval != 0)
            {
                Utils.MsgBox(string.Format(CCaptions.GetCaption(3712), Retval, this.OCR.Vision.RCIF.GetErrorMsg(Retval)));
            }
            else
            {
                // Reselects the character just taught. Clearing txtNewChar raises TextChanged only
                // if it held text; that handler then checks optNewChar and disables Teach.
                LoadFontList(tmpChr);
                this.txtNewChar.Text = "";
                this.txtNewChar.Focus();

                //  Reload num of samples combo box
                this.cmbSamples.Items.Clear();
                // The selection change inside LoadFontList already filled this list and selected
                // sample 1. It is filled again here so that the newest sample, the last index, is
                // the one shown.
                for (int x = 1; x <= this.OCR.GetNumOfSamples(this.cmbCharacter.Text); x++)
                    this.cmbSamples.Items.Add(x);

                //  Select the last sample
                this.cmbSamples.SelectedIndex = this.cmbSamples.Items.Count - 1;
            }
        }

        /// <summary>
        /// In New mode Delete is always off and Teach needs typed text. In Existing mode both
        /// buttons follow whether a character is selected.
        /// </summary>
        private void optNewChar_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.optNewChar.Checked)
            {
                this.btnDelete.Enabled = false;
                this.btnTeach.Enabled = (!String.IsNullOrEmpty(txtNewChar.Text));
            }
            else
            {
                this.btnDelete.Enabled = (this.cmbCharacter.SelectedIndex >= 0);
                this.btnTeach.Enabled = this.btnDelete.Enabled;
            }
        }

        /// <summary>
        /// Checking either radio button raises CheckedChanged on both, so this handler only keeps
        /// Delete in step and leaves Teach to optNewChar_CheckedChanged.
        /// </summary>
        private void optExistingChar_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.optNewChar.Checked)
            {
                this.btnDelete.Enabled = false;
            }
            else
            {
                this.btnDelete.Enabled = (this.cmbCharacter.SelectedIndex >= 0);
            }
        }

        /// <summary>
        /// Picking a character switches to Existing mode, which raises both radio CheckedChanged
        /// handlers. The sample list is then filled with 1 to GetNumOfSamples; for example, 3
        /// samples gives items 1, 2 and 3.
        /// </summary>
        private void cmbCharacter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int x;

            this.optExistingChar.Checked = true;
            this.btnDelete.Enabled = (this.cmbCharacter.SelectedIndex >= 0);
            this.btnTeach.Enabled = (this.cmbCharacter.SelectedIndex >= 0);

            //  Reload num of samples combo box (if there are multiple samples)
            this.cmbSamples.Items.Clear();
            for (x = 1; x <= this.OCR.GetNumOfSamples(this.cmbCharacter.Text); x++)
                this.cmbSamples.Items.Add(x);

            //  Select the first sample item.  This should automatically cause the character image to be displayed.
            this.cmbSamples.SelectedIndex = 0;
        }

        /// <summary>
        /// Typing switches to New mode, and Teach stays enabled only while the box is non-empty.
        /// </summary>
        private void txtNewChar_TextChanged(object sender, System.EventArgs e)
        {
            this.optNewChar.Checked = true;
            this.btnTeach.Enabled = (!String.IsNullOrEmpty(this.txtNewChar.Text));
        }

        private void cmbSamples_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DisplayImage();
        }

        /// <summary>
        /// Setting Cancel stops the form from entering its question-mark help mode, so the button
        /// opens the help topic straight away.
        /// </summary>
        private void frmOcrTeach_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            this.OCR.Vision.ShowHelp(EVisionHelpIDs.TeachOCR);
        }

        /// <summary>
        /// Opens the same help topic when F1 is pressed.
        /// </summary>
        private void frmOcrTeach_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.OCR.Vision.ShowHelp(EVisionHelpIDs.TeachOCR);
        }
    }
}

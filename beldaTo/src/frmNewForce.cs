/*
 * Collects a label and a description for a new force in a modal dialog. Keys typed into the label
 * are filtered one by one, and OK checks the whole label again before closing with
 * DialogResult.OK. Cancel closes with DialogResult.Cancel. Callers reach the entered text through
 * the public text boxes.
 */
using System;
using System.Windows.Forms;

namespace beldaTo
{
    internal partial class frmNewForce : System.Windows.Forms.Form
    {
        private beldaNor.ecButton btnCancel;

        private beldaNor.ecButton btnOK;

        private beldaNor.ecGroupBox gboxNewPoint;

        /// <summary>
        /// Only these three controls are public, so code outside the form can read or set them
        /// directly.
        /// </summary>
        public beldaNor.ecLabel lblForceNumber;

        public beldaNor.ecTextBox txtDescription;

        private beldaNor.ecLabel lblDescription;

        public beldaNor.ecTextBox txtLabel;
        private beldaNor.ecLabel lblLabel;
        public frmNewForce()
        {
            InitializeComponent();
        }

        //********************************************************************************************************************************************
        private void btnCancel_Click(Object sender, System.EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        //********************************************************************************************************************************************
        private void btnOK_Click(Object sender, System.EventArgs e)
        {

            // An empty label passes. Otherwise every character must be a letter, digit or
            // underscore, and the first must not be a digit: "a_1" passes, "1a" fails at index 0
            // and "a-b" fails at '-'. Pasted text does not go through KeyPress, so this recheck
            // still applies to it.
            if (!string.IsNullOrEmpty(txtLabel.Text))
            {
                string strLabel = txtLabel.Text;
                for (int i = 0; i < strLabel.Length; i++)
                {
                    char c = strLabel[i];
                    if (!(i == 0 && char.IsDigit(c)) && (c == '_' || char.IsLetterOrDigit(c)))
                    {
                        continue;
                    }
                    // At the first bad character a message is shown and the dialog stays open.
                    beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3083), System.Windows.Forms.MessageBoxIcon.Hand);
                    return;
                }
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
        //********************************************************************************************************************************************
        private void frmNewForce_Load(object sender, System.EventArgs e)
        {
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;

            beldaNor.CCaptions.LoadCaptions(this.Controls);
            this.Text = beldaNor.CCaptions.GetCaption(4079);
            // MaxLength caps the label at 32 characters, and KeyPress adds its own limit of 32
            // based on GetNumOfBytesInString.
            this.txtLabel.MaxLength = 32;
            this.txtDescription.MaxLength = 255;
            this.txtLabel.ImeMode = System.Windows.Forms.ImeMode.Inherit;
            this.txtDescription.ImeMode = System.Windows.Forms.ImeMode.Inherit;
            beldaNor.Utils.MyPerformScaling(this);

            // Centering runs after scaling so that it uses the form's final size.
            beldaNor.Utils.CenterOnScreen(this);
        }
        //********************************************************************************************************************************************
        private void txtLabel_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Backspace (8) is always let through, and setting KeyChar to '\0' drops the key.
            if (e.KeyChar != 8)
            {
                string strChar = e.KeyChar.ToString();
                // At the start position only letters are accepted, so a typed first character
                // cannot be a digit or underscore. Elsewhere, letters, digits and underscore are
                // accepted until the GetNumOfBytesInString count of the current text reaches 32.
                if (this.txtLabel.SelectionStart == 0)
                {
                    // cannot start with a character that is not a letter
                    if (!char.IsLetter(e.KeyChar))
                        e.KeyChar = '\0';
                }
                else
                {
                    if (!char.IsLetterOrDigit(e.KeyChar) && strChar != "_")
                        e.KeyChar = '\0';
                    else if (beldaNor.Utils.GetNumOfBytesInString(this.txtLabel.Text) >= 32)
                        e.KeyChar = '\0';
                }
            }
        }
    }
}

/*
 * A group box whose heading can be set from the caption table by number through LoadCaption.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace beldaNor
{
    public class ecGroupBox : System.Windows.Forms.GroupBox
    {
        private int m_captionID;
        private System.ComponentModel.Container components = null;

        public ecGroupBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_captionID = 0;
        }

        #region properties

        /// <summary>
        /// Caption number; 0, the default, keeps the heading typed in the designer.
        /// </summary>
        [Browsable(true), Description("Sets caption ID"), Category("Appearance"), DefaultValue(0)]
        public int CaptionID
        {
            get { return m_captionID; }
            set { m_captionID = value; }
        }

        #endregion

        #region public methods

        public void LoadCaption()
        {
            int captionID;

            captionID = m_captionID;
            // The lookup happens only for a positive ID and only when LoadCaption is called, so
            // changing CaptionID alone does not change the heading.
            if (captionID > 0)
            {
                Text = CCaptions.GetCaption(captionID);
            }
        }

        #endregion

        private void InitializeComponent()
        {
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
    }
}

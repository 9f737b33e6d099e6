/*
 * A radio button whose label can be set from the caption table by number through LoadCaption.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace beldaNor
{
    public class ecRadioButton : System.Windows.Forms.RadioButton
    {
        private	int				m_captionID;
        private System.ComponentModel.Container components = null;

        public ecRadioButton()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_captionID			= 0;
        }

        #region properties

        /// <summary>
        /// Caption number; 0, the default, leaves the designer's label in place.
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
            int		captionID;

            captionID = m_captionID;
            // A positive ID replaces Text with the caption text, while zero or a negative ID
            // leaves it. Nothing happens until LoadCaption is called, so setting CaptionID alone
            // changes no label.
            if (captionID > 0)
            {
                Text = CCaptions.GetCaption(captionID);
            }
        }

        #endregion

        private void InitializeComponent()
        {
        }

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
    }
}

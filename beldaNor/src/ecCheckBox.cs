/*
 * A check box that can set its text from the caption table by number, and that carries a flag
 * callers can use to mark changes they make themselves.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace beldaNor
{
    public class ecCheckBox : System.Windows.Forms.CheckBox
    {
        private	int			m_captionID;
        private	bool		m_ignoreChange;
        private System.ComponentModel.Container components = null;

        public ecCheckBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_captionID			= 0;
            m_ignoreChange		= false;
        }

        #region properties

        /// <summary>
        /// Caption number shown in the designer; 0, the default, leaves the designed text in place.
        /// </summary>
        [Browsable(true), Description("Sets caption ID"), Category("Appearance"), DefaultValue(0)]
        public int CaptionID
        {
            get { return m_captionID; }
            set {m_captionID = value; }
        }

        /// <summary>
        /// Only stored; nothing in this class reads it.
        /// </summary>
        public bool IgnoreChange
        {
	        get { return m_ignoreChange; }
	        set { m_ignoreChange = value; }
        }

	    #endregion

        #region public methods

        public void LoadCaption()
        {
            int		captionID;

            captionID = m_captionID;
            // IDs of 0 or less skip the lookup, so Text keeps its current value; a positive ID
            // replaces it with the caption text.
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

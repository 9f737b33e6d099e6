/*
 * A checked list box whose entries are CheckedListBoxItem objects carrying text, an enabled flag
 * and a tag. AddItem adds them either from text or from a caption number. A disabled entry cannot
 * start out plainly checked: a checked disabled entry is stored as indeterminate instead.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace beldaNor
{
    public partial class ecCheckedListBox : System.Windows.Forms.CheckedListBox
    {
        private	bool				m_ignoreChange;

        /// <summary>
        /// List entry. The list shows it through ToString, which returns Text, while Enabled and
        /// Tag ride along for the code that reads the items back.
        /// </summary>
        public class CheckedListBoxItem
        {
            private string			m_text;
            private bool			m_enabled;
            private object			m_tag;
        
            public CheckedListBoxItem(string text, bool enabled, object tag)
            {
                m_text		= text;
                m_enabled	= enabled;
                m_tag		= tag;
            }

            public CheckedListBoxItem(string text, bool enabled)
            {
                m_text		= text;
                m_enabled	= enabled;
                m_tag		= null;
            }

            public CheckedListBoxItem(string text)
            {
                m_text		= text;
                m_enabled	= true;
                m_tag		= null;
            }

	        public bool Enabled
	        {
		        get { return m_enabled;}
		        set { m_enabled = value;}
	        }

	        public object Tag
	        {
		        get {return m_tag; }
		        set { m_tag = value; }
	        }

	        public string Text
	        {
		        get { return m_text; }
		        set { m_text = value; }
	        }

            public override string ToString()
            {
                return m_text;
            }
        }

        public ecCheckedListBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_ignoreChange		= false;
            this.DrawMode		= DrawMode.OwnerDrawFixed;
        }

        #region properties

        public bool IgnoreChange
        {
	        get { return m_ignoreChange; }
	        set { m_ignoreChange = value; }
        }

        #endregion

        #region public methods

        public void AddItem(string text, bool enabled, bool @checked, object tag)
        {
            CheckState			state;

            // Enabled entries take the checked flag as given. Disabled ones map it to a check
            // state: AddItem("x", false, true) stores Indeterminate and AddItem("x", false, false)
            // stores Unchecked, so a disabled entry is never Checked when it is added.
            if (enabled)
            {
                Items.Add(new CheckedListBoxItem(text, enabled, tag), @checked);
            }
            else
            {
                state  = @checked ? CheckState.Indeterminate : CheckState.Unchecked;
                Items.Add(new CheckedListBoxItem(text, enabled, tag), state);
            }
        }

        public void AddItem(string text, bool enabled, bool @checked)
        {
            AddItem(text, enabled, @checked, null);
        }


        public void AddItem(Int32 captionID, bool enabled, bool @checked, object tag)
        {
            string      text;

            // The caption overloads look the text up once, when the item is added, and then behave
            // like the text overloads; a later caption change does not update existing items.
            text = CCaptions.GetCaption(captionID);

            AddItem(text, enabled, @checked, tag);
        }

        public void AddItem(Int32 captionID, bool enabled, bool @checked)
        {
            string      text;
            text = CCaptions.GetCaption(captionID);

            AddItem(text, enabled, @checked);
        }

        #endregion
    }
}

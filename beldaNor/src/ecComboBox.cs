/*
 * A drop-down-list combo box that draws its own items, so that a disabled box shows grey text on
 * the control colour. It also carries a flag callers can use to mark selection changes they make
 * themselves.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace beldaNor
{
    public class ecComboBox : System.Windows.Forms.ComboBox
    {
        private System.ComponentModel.Container components = null;
        private	bool			m_ignoreSelectionChange;

        public ecComboBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            m_ignoreSelectionChange = false;

            // DropDownList keeps the user from typing free text, and owner-draw routes all item
            // painting through ecComboBox_DrawItem.
            DropDownStyle = ComboBoxStyle.DropDownList;
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DrawItem += new DrawItemEventHandler(ecComboBox_DrawItem); 
        }

        #region properties

        /// <summary>
        /// Only stored; nothing in this class reads it.
        /// </summary>
        public bool IgnoreSelectionChange
        {
	        get { return m_ignoreSelectionChange; }
	        set { m_ignoreSelectionChange = value; }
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

        private void ecComboBox_DrawItem(System.Object sender, System.Windows.Forms.DrawItemEventArgs e) {

            string		s;
            object		item;

            Graphics	g;
            Rectangle	r;
            StringFormat format;

            g = e.Graphics;
            r = e.Bounds;
            format = new StringFormat();

            // An index of -1 comes for the edit area when nothing is selected; nothing is drawn
            // then.
            if (e.Index >= 0)
            {
                item	= Items[e.Index];
                s		= Items[e.Index].ToString();

                format.LineAlignment		= StringAlignment.Center;;


                // When enabled, the row gets the standard background, then highlight text if it is
                // focused or selected and the control's ForeColor otherwise. When disabled, the
                // row gets a Control-coloured fill and GrayText whatever its state. LineAlignment
                // centres the text vertically.
                if (Enabled)
                {
                    e.DrawBackground();
                    if ((e.State & (DrawItemState.Focus | DrawItemState.Selected)) != 0)
                    {
                        g.DrawString(s, this.Font, SystemBrushes.HighlightText, r, format);
                    }
                    else
                    {
                        Color ForeColor = this.ForeColor;
                        g.DrawString(s, this.Font, new SolidBrush(ForeColor), r, format);
                    }
                }

                else
                {
                    g.FillRectangle(SystemBrushes.Control, r);
                    g.DrawString(s, this.Font, SystemBrushes.GrayText, r, format);
                }
            }
        }
    }
}

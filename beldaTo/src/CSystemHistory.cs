/*
 * Holds one System History window for reuse: the first Show creates it, links it back to this
 * object and centers it on the main form, and later calls show it again or activate it. m_init
 * records that the window exists; SetClosed clears it, so the next Show builds a fresh window.
 */
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
    class CSystemHistory
    {
        public ecCore AppMain = null;

        private frmSystemHistory m_theForm = null;                      // System History
        /// <summary>
        /// Close and IsVisible touch the form only while this is true; SetClosed leaves m_theForm
        /// pointing at the old window until Show replaces it.
        /// </summary>
        private bool m_init = false;

        public CSystemHistory(ecCore appMain)
        {
            AppMain = appMain;
            m_init = false;
        }

        public void Close()
        {
            if (m_init)
            {
                m_theForm.Close();
            }
        }

        public bool IsVisible()
        {
            if (m_init)
            {
                return m_theForm.Visible;
            }
            return false;
        }

        public void SetClosed()
        {
            m_init = false;
        }

        public void Show(Form parent)
        {
            Utils.SetCursor(Cursors.WaitCursor);

            if (!m_init)
            {
                frmSystemHistory f = new frmSystemHistory();
                m_theForm = f;
                f.AppMain = AppMain;
                m_theForm.SystemHistory = this;
                AppMain.CenterOnMainForm(m_theForm);
                m_init = true;
            }

            if (!m_theForm.Visible)
            {
                m_theForm.Show(parent);
            }
            else
            {
                m_theForm.Activate();
            }

            Utils.SetCursor(Cursors.Default);
        }
    }
}

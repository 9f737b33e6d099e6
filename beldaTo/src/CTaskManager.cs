/*
 * Holds one Task Manager window for reuse and forwards controller events and updates to it only
 * after it has been created. Show first requires ConnectFromGUI(false) to return 0, then creates
 * and shows the window, shows it again if hidden, or focuses it if visible; a newly shown window
 * is filled at once through InitUpdateStatus. SetClosed clears the created flag so the next Show
 * builds a new window.
 */
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
    partial class CTaskManager
    {
        public ecCore AppMain = null;

        private frmTaskManager m_theForm = null;                      // Task Manager
        private bool m_init = false;

        public CTaskManager(ecCore appMain)
        {
            AppMain = appMain;
            m_init = false;
        }

        public void Close(bool forceUnload)
        {
            if (m_init)
            {
                m_theForm.Close(forceUnload);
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

        public void ProcessControllerEvent(CController.ControllerEventArgs e)
        {
            if (m_init)
            {
                m_theForm.ProcessControllerEvent(e);
            }
        }

        /// <summary>
        /// Fills the task list at once, so a window shown again does not wait for the next update.
        /// </summary>
        private void InitUpdateStatus()
        {
            m_theForm.Update();
        }

        public void SetClosed()
        {
            m_init = false;
        }

        public void Show(Form parent, int newOwnerHwnd)
        {
            Utils.SetCursor(Cursors.WaitCursor);

            // On any nonzero result no window is touched, but the wait cursor is still reset.
            if (AppMain.Controller.ConnectFromGUI(false) == 0)
            {
                if (!m_init)
                {
                    m_theForm = new frmTaskManager(AppMain);
                    m_theForm.TaskManager = this;
                    m_theForm.OwnerHwnd = newOwnerHwnd;
                    m_theForm.Show(parent);

                    InitUpdateStatus();

                    m_init = true;
                }
                else if (!m_theForm.Visible)
                {
                    m_theForm.Show(parent);
                    InitUpdateStatus();
                }
                else
                {
                    m_theForm.Focus();
                }
            }

            Utils.SetCursor(Cursors.Default);
        }

        public void Update()
        {
            // Ignored until the first successful Show; afterwards it reaches the form even while
            // hidden.
            if (m_init)
            {
                m_theForm.Update();
            }
        }
    }
}

/*
 * Wraps one operator form so callers can send it text, error messages, input and video switches
 * and controller events without checking whether it exists. A flag set in ShowDialog and cleared
 * in SetClosed gates these calls, so while no form is up they do nothing, Active returns false and
 * GetForm returns null. ShowDialog hides the main form, builds the operator form, links it back to
 * this wrapper and blocks until it closes.
 */
using System.Windows.Forms;

namespace beldaTo
{
    class COperatorWindow
    {
        /// <summary>
        /// Must be assigned before ShowDialog or SetClosed, both of which dereference it without a
        /// check.
        /// </summary>
        public ecCore AppMain;
        private frmOperator m_theForm;
        /// <summary>
        /// True only from ShowDialog creating the form until SetClosed; m_theForm is null before
        /// the first ShowDialog.
        /// </summary>
        private bool m_init;

        ////**************************************** Constructor *****************************************

        public COperatorWindow()
        {
            m_init = false;
        }

        ////*************************************** Property - Form ***************************************

        public bool Active
        {
            get
            {
                if (m_init)
                {
                    return m_theForm.Active;
                }
                else
                    return false;
            }
        }

        public void AppendText(string txt)
        {
            if (m_init)
                m_theForm.AppendText(txt);
        }

        public void AppendErrorText(string errInfo, string errMsg)
        {
            if (m_init)
            {
                m_theForm.AppendErrorText(errInfo, errMsg);
            }
        }
        public void AppendErrorText(string errMsg)
        {
            if (m_init)
            {
                m_theForm.AppendErrorText(errMsg);
            }
        }

        public void Close()
        {
            if (m_init)
                m_theForm.Close();
        }

        public void ClearText()
        {
            if (m_init)
                m_theForm.ClearText();
        }

        public void EnableInput(int taskID)
        {
            if (m_init)
            {
                m_theForm.EnableInput(taskID);
            }
        }

        public void EnableVideo(bool enable)
        {
            if (m_init)
            {
                m_theForm.EnableVideo(enable);
            }
        }

        public System.Windows.Forms.Form GetForm()
        {
            if (m_init)
            {
                return m_theForm;
            }
            else
                return null;
        }

        public void ProcessControllerEvent(CController.ControllerEventArgs e)
        {
            if (m_init)
            {
                m_theForm.ProcessControllerEvent(e);
            }
        }

        public void SetClosed()
        {
            // Clearing the flag first turns later forwarding calls into no-ops before the camera
            // check runs.
            m_init = false;
            AppMain.CheckDisconnectNetworkCameras();
        }

        public void ShowDialog()
        {
            AppMain.MainForm.Visible = false;

            frmOperator aForm = new frmOperator();
            m_theForm = aForm;
            m_theForm.AppMain = AppMain;
            m_theForm.OperatorWindow = this;
            // Set before the blocking ShowDialog so calls made while the form is open reach it.
            m_init = true;

            m_theForm.ShowDialog();
        }
    }
}

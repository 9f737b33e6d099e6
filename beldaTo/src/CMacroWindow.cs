/*
 * Wraps a macro form that is created only on the first Show and then reused. The m_init flag
 * guards every call that forwards to the form, so copy, cut, paste, undo, close and the state
 * queries do nothing or return false until the form exists. SetClosed clears the flag, so the next
 * Show builds a fresh form. UpdateMacros reloads the project's macros even when no form exists.
 */
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
    class CMacroWindow
    {
        public ecCore AppMain;
        private frmMacros m_theForm;
        private bool m_init;

        public CMacroWindow()
        {
            m_init = false;
        }

        public void Close(bool forceUnload)
        {
            if (!m_init) return;
            m_theForm.Close(forceUnload);
        }

        public void Copy()
        {
            if (!m_init) return;
            m_theForm.Copy();
        }

        public void Cut()
        {
            if (!m_init) return;
            m_theForm.Cut();
        }

        public bool IsActive()
        {
            if (!m_init) return false;
            return m_theForm.IsActive();
        }

        public bool IsVisible()
        {
            if (!m_init) return false;
            return m_theForm.Visible;
        }

        public void Paste()
        {
            if (!m_init) return;
            m_theForm.Paste();
        }

        public void SetClosed()
        {
            m_init = false;
        }

        public void Show(System.Windows.Forms.Form parent, int keyCode)
        {
            ecCore t;
            SWindow wParms;
            CProject project;
            
            t = AppMain;
            // In monitor mode Show returns before creating, showing or activating the form.
            if (t.Controller.MonitorMode) return;
            project = t.Project;
            wParms = null;
            if (project.IsOpen) wParms = project.MacrosWindow;
           Utils.SetCursor(Cursors.WaitCursor);
            if (!m_init)
            {
                m_theForm = new frmMacros();
                m_theForm.AppMain = AppMain;
                m_theForm.MacroWindow = this;
                // A saved position is used only when the project is open and the saved width and
                // height are both positive. Otherwise the form is centred on the main form if that
                // is visible, or else on the screen.
                if (wParms != null && wParms.Width > 0 && wParms.Height > 0)
                {
                    Point loc = new Point(wParms.Left, wParms.Top);
                    m_theForm.Location = loc;
                }
                else if (AppMain.MainForm.Visible)
                    AppMain.CenterOnMainForm(m_theForm);
                else
                    Utils.CenterOnScreen(m_theForm);

                m_init = true;
            }
            // KeyCode is set on every call, including when an existing form is only activated.
            m_theForm.KeyCode = keyCode;
           if (m_theForm.Visible != true)
                m_theForm.Show(parent);
            else
                m_theForm.Activate();

           // Maps keyCode to a combo index: 0 selects 0, 112 selects 0, 115 selects 3 and 117
           // selects 4.
           if (keyCode == 0)
               m_theForm.cmbFunctionKey.SelectedIndex = 0;
           else if (keyCode > 115)
               m_theForm.cmbFunctionKey.SelectedIndex = keyCode - 113;
           else
               m_theForm.cmbFunctionKey.SelectedIndex = keyCode - 112;
            Utils.SetCursor(Cursors.Default);
        }

        public void Undo()
        {
            if (!m_init) return;
            m_theForm.Undo();
        }

        public void UpdateMacros()
        {
            AppMain.Project.LoadMacros();
            if (!m_init) return;
            // Changed is reset, then the selection handler is called directly with the form as
            // sender so the form refreshes from the reloaded macros.
            m_theForm.Changed = false;
            frmMacros f = m_theForm;
            f.cmbFunctionKey_SelectedIndexChanged(f, null);
        }
    }
}

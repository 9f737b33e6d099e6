/*
 * Wraps one command-window form so callers can use it without knowing whether it is open. The
 * m_init flag records whether m_theForm is live. Every forwarding method checks it and does
 * nothing (or returns false) when it is off, and apart from the constructor only SetClosed clears
 * it. Show builds an MDI child the first time, restoring placement saved in the open project, and
 * on later calls brings the existing form forward. ShowDialog always replaces any existing form
 * with a new modal one.
 */
using System.Drawing;
using System.Windows.Forms;

namespace beldaTo
{
    #region CCommandWindow class
    //-----------------------------------------------
    internal class CCommandWindow
    //-----------------------------------------------
    {
        // variables
        bool m_init;
        /// <summary>
        /// Show and ShowDialog read security and project data through this public field with no
        /// null check, so it must be assigned before either is called.
        /// </summary>
        public ecCore AppMain;
        /// <summary>
        /// The reference is kept after SetClosed, but it is ignored until Show or ShowDialog builds
        /// a new form.
        /// </summary>
        frmCommandWindow m_theForm;
        //---------------------------------------------------------------------------
        public CCommandWindow()
        //---------------------------------------------------------------------------
        {
            m_init = false;
        }
        //---------------------------------------------------------------------------
        public void ClearText()
        //---------------------------------------------------------------------------
        {
            if (m_init)
                m_theForm.ClearText();
        }
        //---------------------------------------------------------------------------
        public void Close()
        //---------------------------------------------------------------------------
        {
            if (m_init)
                m_theForm.Close();
        }
        //---------------------------------------------------------------------------
        public void ExecCmd(string cmd)
        //---------------------------------------------------------------------------
        {
            if (m_init)
                m_theForm.ExecCmd(cmd);
        }
        //---------------------------------------------------------------------------
        public bool IsVisible()
        //---------------------------------------------------------------------------
        {
            if (m_init)
                return m_theForm.Visible;
            else
                return false;

        }
        //---------------------------------------------------------------------------
        public void LoadContents()
        //---------------------------------------------------------------------------
        {
            if (m_init)
                m_theForm.LoadContents();
        }
        //---------------------------------------------------------------------------
        public void SaveContents()
        //---------------------------------------------------------------------------
        {
            if (m_init)
                m_theForm.SaveContents();
        }
        //---------------------------------------------------------------------------
        public void SetClosed()
        //---------------------------------------------------------------------------
        {
            // Only the flag is reset and the form is left alone, so forwarding stops and the next
            // Show builds a fresh form.
            m_init = false;
        }
        //---------------------------------------------------------------------------
        public void Show(Form parent)
        //---------------------------------------------------------------------------
        {
            // Without the CommandWindow right the call does nothing: no form is created or
            // activated.
            if (AppMain.Security.UserHasRight(EUserRights.CommandWindow, false) == true)
            {
                SWindow cmdWindow;

	            CProject Doc = AppMain.Project;
	            // With no open project there is no saved placement, so a new form falls back to
	            // SetDefaultSize below.
	            if (Doc.IsOpen == true)
		            cmdWindow = Doc.CmdWindow;
	            else
		            cmdWindow = null;

	            Cursor cursor = beldaNor.Utils.GetCursor();
	            beldaNor.Utils.SetCursor(Cursors.WaitCursor);

	            if (m_init == false)
	            {
		            m_theForm = new frmCommandWindow(AppMain);

		            m_theForm.MdiParent = parent;
                    m_theForm.CommandWindow = this;
		            m_theForm.UpdatePreferences();

		            // restore placement
		            if (cmdWindow != null && cmdWindow.Width > 0 && cmdWindow.Height > 0)
		            {
			            // Saved placement is used only when both stored dimensions are positive; a
			            // stored width of 0 goes to SetDefaultSize even if Left and Top were
			            // saved.
			            Point newLocation = new Point(cmdWindow.Left, cmdWindow.Top);
			            m_theForm.Location = newLocation;

			            // The stored width and height pass through ReverseScaleSize, so they are
			            // not applied to the form as they stand.
			            Size newSize = beldaNor.Utils.ReverseScaleSize(cmdWindow.Width, cmdWindow.Height);
			            m_theForm.Size = newSize;
		            }
		            else
		            {
			            m_theForm.SetDefaultSize();
		            }

		            if (cmdWindow != null && cmdWindow.WinState == FormWindowState.Minimized)
                        m_theForm.WindowState = FormWindowState.Minimized;

                    // The flag goes on before Show, so any wrapper call made while the form is
                    // being shown already reaches it.
                    m_init = true;
		            m_theForm.Show();
                }
	            else
	            {
                    // An existing form is set to the application's MDI restore state and activated
                    // rather than rebuilt, so its location and size are not reset.
                    m_theForm.WindowState = AppMain.MdiRestoreState;
		            AppMain.MainForm.MyActivateMdiChild(m_theForm);
	            }

	            beldaNor.Utils.SetCursor(cursor);
            }
        }
        //---------------------------------------------------------------------------
        public void ShowDialog(Form parent)
        //---------------------------------------------------------------------------
        {
            if (AppMain.Security.UserHasRight(EUserRights.CommandWindow, false) == true)
            {
                // A form already open from Show or ShowDialog is closed first because m_theForm is
                // about to be replaced.
                if (m_init == true)
                    m_theForm.Close();

                m_theForm = new frmCommandWindow(AppMain);
		
                // The modal form gets a fixed 600 by 400 size, is centred on the parent and has no
                // minimize or maximize button; saved project placement is not used.
                m_theForm.Size = new System.Drawing.Size(600, 400);
		
                m_theForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;	
                m_theForm.MinimizeBox = false;
                m_theForm.MaximizeBox = false;
                m_theForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                m_theForm.CommandWindow = this;
                m_theForm.UpdatePreferences();
                // ShowDialog blocks until the dialog closes, and m_init stays true after that
                // unless SetClosed is called.
                m_init = true;
                m_theForm.ShowDialog(parent);
            }
        }
        //---------------------------------------------------------------------------
        public void UpdatePreferences()
        //---------------------------------------------------------------------------
        {
            if (m_init == true)
                m_theForm.UpdatePreferences();
        }
        //---------------------------------------------------------------------------
    }
    #endregion
}

/*
 * Keeps one find/replace form, created on the first Show and reused afterwards, with m_init
 * recording whether it exists. Close and ResetFindPosition do nothing until the form exists.
 * SetClosed clears m_init so the next Show builds a fresh form.
 */
namespace beldaTo;

using System.Windows.Forms;
using beldaNor;

internal class CFindReplace
{
    public ecCore AppMain;

    public CFindReplace()
    {
        m_init = false;
    }

    public void Close()
    {
        if (m_init)
        {
            m_theForm.Close();
        }
    }

    public void FindNext()
    {
        m_theForm.FindNext();
    }

    public bool IsVisible()
    {
        return m_init && m_theForm.Visible;
    }

    public void ResetFindPosition()
    {
        if (m_init)
        {
            m_theForm.ResetFindPosition();
        }
    }

    public void SetClosed()
    {
        m_init = false;
    }

    /// <summary>
    /// Shows, reshows or focuses the form, picks a tab if tabIndex is not negative, prefills the
    /// search text and sets the search scope.
    /// </summary>
    public void Show(Form parent, int tabIndex, string textToFind)
    {
        Utils.SetCursor(Cursors.WaitCursor);
        frmFindReplace form = m_theForm;

        if (!m_init)
        {
            form = new frmFindReplace();
            m_theForm = form;
            m_theForm.AppMain = AppMain;
            m_theForm.FindReplace = this;
            m_theForm.Show(parent);
            m_init = true;
        }
        else if (!m_theForm.Visible)
        {
            m_theForm.Show(parent);
        }
        else
        {
            m_theForm.Focus();
        }

        if (tabIndex >= 0)
        {
            m_theForm.tabFindReplace.SelectedTab = m_theForm.tabFindReplace.Tabs[tabIndex];
        }

        // Only text before the first carriage return is kept, and each tab becomes a backslash
        // followed by t. For example, "x", tab, "y", CR LF, "z" becomes x\ty.
        if (!string.IsNullOrEmpty(textToFind))
        {
            int i = textToFind.IndexOf('\r');
            if (i >= 0)
            {
                textToFind = textToFind.Substring(0, i);
            }
            textToFind = textToFind.Replace("\t", "\\t");
            m_theForm.cmbFindWhat.Text = textToFind;
        }

        CMyMdiChild child = AppMain.CurrentChild;
        // Current-file scope is offered only when the active child supports find/replace. Find
        // mode 1 then selects it, and any other mode selects all files.
        if (child != null && child.CanFindReplace)
        {
            m_theForm.optCurrFile.Enabled = true;
            if (m_theForm.m_findMode == 1)
            {
                m_theForm.optCurrFile.Select();
            }
            else
            {
                m_theForm.optAllFiles.Select();
            }
        }
        else
        {
            m_theForm.optCurrFile.Enabled = false;
            m_theForm.optAllFiles.Select();
        }

        m_theForm.cmbFindWhat.Focus();
        Utils.SetCursor(Cursors.Default);
    }

    private bool m_init;

    private frmFindReplace m_theForm;
}

using System.Windows.Forms;

namespace beldaTo
{
    /// <summary>
    /// ** CMyMdiChild **
    ///
    /// Base of the document windows the main window holds as MDI children (program editors, point
    /// and force files, robot manager, run window, vision and GUI builder windows). The main
    /// window's File and Edit commands act on the active child through these members; a child
    /// overrides the ones it supports.
    /// </summary>
    internal class CMyMdiChild : Form
    {
        public ecCore AppMain;

        /// <summary>
        /// Index of the child's document in Project.ProjectDocs.
        /// </summary>
        public int DocIndex;

        /// <summary>
        /// True while the child fills its controls, so change events don't count as edits.
        /// </summary>
        protected bool m_loading;

        /// <summary>
        /// The help topic F1 shows for the child.
        /// </summary>
        protected EHelpID m_helpID;

        /// <summary>
        /// Whether Find and Replace search this child's document.
        /// </summary>
        public bool CanFindReplace;

        /// <summary>
        /// Saves the child's document; false when it could not be saved.
        /// </summary>
        public virtual bool Save()
        {
            return true;
        }

        /// <summary>
        /// Drops the changes and shows the saved document again.
        /// </summary>
        public virtual void Restore()
        {
        }

        public virtual void Rename(bool saveAs)
        {
        }

        public virtual void Copy()
        {
        }

        public virtual void Cut()
        {
        }

        public virtual void Paste()
        {
        }

        public virtual void Undo()
        {
        }

        public virtual void Redo()
        {
        }

        public virtual void SelectAll()
        {
        }

        public virtual void ShowHelp()
        {
            AppMain.ShowHelp(m_helpID);
        }

        /// <summary>
        /// Places a newly opened child at the top left of the main window's client area, three
        /// quarters of its size.
        /// </summary>
        public void SetDefaultSize()
        {
            this.WindowState = FormWindowState.Normal;
            if (this.MdiParent != null)
            {
                System.Drawing.Size area = this.MdiParent.ClientSize;
                this.Location = new System.Drawing.Point(0, 0);
                this.Size = new System.Drawing.Size(area.Width * 3 / 4, area.Height * 3 / 4);
            }
        }

        /// <summary>
        /// Page Up and Page Down of the main window's document keys.
        /// </summary>
        public virtual void PageUpOrDown(KeyEventArgs e)
        {
        }
    }
}

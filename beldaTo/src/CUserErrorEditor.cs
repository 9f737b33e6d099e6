/*
 * Presents one lazily created frmUserErrors MDI child through the IProjectDoc interface, so the
 * project can handle the user error list like its other documents. The first call to Show creates
 * the form and restores its saved position, size and state from the project's
 * UserErrorEditorWindow. Later calls to Show only activate the form. m_init records whether the
 * form exists, and Activate, Close, IsVisible and UpdateUserErrors do nothing until it is set. The
 * search, replace, line and selection members do nothing or return false or an empty string.
 */
namespace beldaTo
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinTabControl;

	using beldaNor;

	internal class CUserErrorEditor : IProjectDoc
	{
		public ecCore AppMain;

		/// <summary>
		/// Set once the form has been created in Show and never cleared here; it guards every use
		/// of m_theForm except Save.
		/// </summary>
		public bool m_init;
		private bool m_canCloseWithoutSave; 
		private frmUserErrors m_theForm;
		private int m_docIndex;
		
		// constructor

		public CUserErrorEditor(ecCore appMain)
		{
			AppMain = appMain;
			m_canCloseWithoutSave = false;
			m_init = false; 
			m_docIndex = 0;
		}
		
		// properties
		public bool CanCloseWithoutSave
		{
			get {return m_canCloseWithoutSave;}
			set {m_canCloseWithoutSave = value;} 
		}

		public virtual int DocIndex
		{
			set 
			{ 
				m_docIndex = value;
			} 
			get 
			{ 
				return m_docIndex;
			} 
		}
		public virtual int DocType
		{
			get 
			{ 
				return 5;
			} 
		}
		public virtual string FileName
		{ 
			get 
			{ 
				return "UserErrors.dat";
			} 
		}

		public virtual string SelectedText
		{ 
			get
			{
				return "";
			} 
		}
		// Methods 

		public virtual void Activate()
		{
			if (m_init)
				m_theForm.Activate();
		}
		
		public void Close()
		{
			if (m_init)
				m_theForm.Close();
		}

		/// <summary>
		/// Writes a header holding the current version and a label count of zero; if the file
		/// cannot be opened, nothing is written.
		/// </summary>
		public void CreateEmptyFile(string path)
		{
			CWBCommon theFile = new CWBCommon();

			if (theFile.EnvOpenFile(path) == true)
			{
				theFile.EnvSetValue("RCVersion", ecCore.Version);
				theFile.EnvSetValue("NumberOfLabels", 0);
				theFile.EnvFlushFile();
				theFile.EnvCloseFile();
			}
		}

		public virtual bool Find(string findText, ref int lineIndex, ref int colIndex, bool onlyIfOpen, 
				bool userFind, bool wholeWord, bool matchCase)
		{
			// user errors can't be searched
			return false;
		}
		
		public virtual string GetLine(int lineNumber)
		{
			// this method is meaningless for user errors
			return "";
		}
		
		public virtual void GetCurrLineCol(ref int lineNumber, ref int colNumber)
		{
			// this method is meaningless for user errors
			return;
		}

		public virtual void GetSelectLinesCols(ref int selStartLine, ref int selStartCol, ref int selEndLine, ref int selEndCol)
		{
			// this method is meaningless for user errors
			return;
		}
		public bool IsVisible()
		{
			if (!m_init)
				return false;
			return m_theForm.Visible;
		}
		
		public virtual void Replace(string replaceText)
		{
			// does nothing for user errors
		}

		/// <summary>
		/// Delegates to the form, which exists only after Show has run.
		/// </summary>
		public bool Save()
		{
			return m_theForm.Save();
		}
	
		public void Show(Form parent, string label)
		{
			// Shows or creates the form first, so ShowLabel always acts on a live form.
			Show(parent);
			m_theForm.ShowLabel(label);
		}
		
		public void Show(Form parent)
		{
			SWindow projectWindow = AppMain.Project.UserErrorEditorWindow;

			Utils.SetCursor(Cursors.WaitCursor);
			m_canCloseWithoutSave = false; // for Save As Task
			if (!m_init)
			{
				m_theForm = new frmUserErrors(this, AppMain);
				m_theForm.MdiParent = parent;
				// these properties are window specific
				m_init = true;

				// A stored width and height above zero mean a saved layout exists; the saved size
				// is passed through ReverseScaleSize before it is applied.
				if (projectWindow.Width > 0 && projectWindow.Height > 0)
				{
					Point p;
					p = new Point(projectWindow.Left, projectWindow.Top); 
					m_theForm.Location = p;
				
					Size tempSize;
					tempSize = Utils.ReverseScaleSize(projectWindow.Width, projectWindow.Height);
					m_theForm.Size = tempSize;
				}
				else
				{
					m_theForm.SetDefaultSize();
				}

				// show saved state if first time initialized and no other windows are visible

				if (projectWindow != null && !AppMain.MainForm.HasVisibleMDIChildren)
				{
					FormWindowState state = projectWindow.WinState;
					// A saved minimized state is skipped so the editor does not open minimized.
					if (state != FormWindowState.Minimized)
						m_theForm.WindowState = state;
				}

				m_theForm.Show();
			}
			else
			{	
				AppMain.MainForm.MyActivateMdiChild(m_theForm);			
			}

			Utils.SetCursor(Cursors.Default);
		}

		// does nothing for user errors since they have no selection
		public virtual void Unselect()
		{
			
		}
		
		public void UpdateUserErrors()
		{
			if (m_init)
				m_theForm.ReloadErrors();
		}
	}
}

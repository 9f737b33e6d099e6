/*
 * Wraps an OpenFileDialog that restores the current directory when it closes and does its own
 * existence check. The built-in check is turned off; instead, the FileOk handler shows caption 444
 * formatted with the chosen path and cancels the OK, so the dialog stays open for another choice.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace beldaNor
{
	public class CMyOpenFileDialog
	{

		private OpenFileDialog m_openFileDialog;

		public CMyOpenFileDialog ()
		{
			m_openFileDialog = new OpenFileDialog ();
			m_openFileDialog.RestoreDirectory = true;
			m_openFileDialog.CheckFileExists = false;
			m_openFileDialog.ShowReadOnly = false;
			m_openFileDialog.FileOk += new CancelEventHandler (CheckFileOK);
		}
		public string FileName
		{
			get { return m_openFileDialog.FileName; }
			set { m_openFileDialog.FileName = value; }
		}
		public string Filter
		{
			get { return m_openFileDialog.Filter; }
			set { m_openFileDialog.Filter = value; }
		}
		public int FilterIndex
		{
			// Read-only here. It gives the index of the filter the user picked, for reading after
			// ShowDialog.
			get { return m_openFileDialog.FilterIndex; }
		}
		public string InitialDirectory
		{
			get { return m_openFileDialog.InitialDirectory; }
			set { m_openFileDialog.InitialDirectory = value; }
		}
		public string Title
		{
			get { return m_openFileDialog.Title; }
			set { m_openFileDialog.Title = value; }
		}
		public DialogResult ShowDialog ()
		{
			return m_openFileDialog.ShowDialog ();
		}
		private void CheckFileOK (object sender, CancelEventArgs e)
		{
			OpenFileDialog ofd = (OpenFileDialog) sender;
			if (!System.IO.File.Exists (ofd.FileName))
			{
				Utils.MsgBox (String.Format (CCaptions.GetCaption (444), ofd.FileName));
				e.Cancel = true;
			}
		}
	}
}

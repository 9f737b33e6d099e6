/*
 * Wraps a SaveFileDialog whose built-in overwrite prompt is off and replaced by its own FileOk
 * handler, which asks using caption 443 formatted with the path. Only an existing file triggers
 * the question. Answering No cancels the OK so the dialog stays open; any other answer lets it
 * close.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;


namespace beldaNor
{
	public class CMySaveFileDialog
	{

		private SaveFileDialog m_saveFileDialog;

		public CMySaveFileDialog ()
		{
			m_saveFileDialog = new SaveFileDialog ();
			m_saveFileDialog.RestoreDirectory = true;
			// The handler casts its sender to SaveFileDialog, so it only serves as the FileOk
			// handler of this dialog.
			m_saveFileDialog.FileOk += new CancelEventHandler (CheckFileOK);
			m_saveFileDialog.OverwritePrompt = false;
		}
		public string FileName
		{
			get { return m_saveFileDialog.FileName; }
			set { m_saveFileDialog.FileName = value; }
		}
		public string Filter
		{
			get { return m_saveFileDialog.Filter; }
			set { m_saveFileDialog.Filter = value; }
		}
		public int FilterIndex
		{
			get { return m_saveFileDialog.FilterIndex; }
			set { m_saveFileDialog.FilterIndex = value; }
		}
		public string InitialDirectory
		{
			get { return m_saveFileDialog.InitialDirectory; }
			set { m_saveFileDialog.InitialDirectory = value; }
		}
		public string Title
		{
			get { return m_saveFileDialog.Title; }
			set { m_saveFileDialog.Title = value; }
		}
		public DialogResult ShowDialog ()
		{
			return m_saveFileDialog.ShowDialog ();
		}
		private void CheckFileOK (object sender,CancelEventArgs e)
		{
			SaveFileDialog sfd = (SaveFileDialog) sender;
			if (System.IO.File.Exists (sfd.FileName))
			{
				if (Utils.AskYesNo (String.Format (CCaptions.GetCaption (443), sfd.FileName)) 
					== DialogResult.No)
				{
					e.Cancel = true;
				}
			}
		}
	}
}

namespace beldaTo
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	using beldaNor;

	/// <summary>
	/// Owns the single I/O label editor window (frmIOLabels), an MDI child of the main window, and
	/// looks up the labels of the current project for the I/O monitor, the status viewer and the
	/// force guide. m_init marks whether the window exists; the window clears it when it closes.
	/// </summary>
	internal class CIOLabelEditor
	{
		public ecCore AppMain;

		public bool m_init;
		private bool m_canCloseWithoutSave;
		private frmIOLabels m_theForm;

		// constructor

		public CIOLabelEditor(ecCore appMain)
		{
			AppMain = appMain;
			m_canCloseWithoutSave = false;
			m_init = false;
		}

		// properties
		public bool CanCloseWithoutSave
		{
			get {return m_canCloseWithoutSave;}
			set {m_canCloseWithoutSave = value;}
		}

		// Methods

		/// <summary>
		/// The label list of an I/O group: 0..2 input bit, byte, word; 3..5 output bit, byte, word;
		/// 6..8 memory bit, byte, word. Any other group has no labels.
		/// </summary>
		private static List<SIOLabel> GetIOLabelList(CProject project, int ioGroup)
		{
			if (project == null)
				return null;
			switch (ioGroup)
			{
				case 0:
					return project.InputBitLabels;
				case 1:
					return project.InputByteLabels;
				case 2:
					return project.InputWordLabels;
				case 3:
					return project.OutputBitLabels;
				case 4:
					return project.OutputByteLabels;
				case 5:
					return project.OutputWordLabels;
				case 6:
					return project.MemoryBitLabels;
				case 7:
					return project.MemoryByteLabels;
				case 8:
					return project.MemoryWordLabels;
			}
			return null;
		}

		/// <summary>
		/// Gets the label and description of one I/O point. isLabel is true when the project holds
		/// a label for it. Otherwise, when showRemote is set, an input or output bit the controller
		/// uses as a remote signal gets the remote signal's name as its label.
		/// </summary>
		public static void GetIOLabel(CController controller, CProject project, int ioGroup, int index,
			ref string label, ref string description, ref bool isLabel, bool showRemote)
		{
			label = "";
			description = "";
			isLabel = false;

			List<SIOLabel> labels = null;
			if (project != null && project.IsOpen)
				labels = GetIOLabelList(project, ioGroup);
			if (labels != null)
			{
				foreach (SIOLabel ioLabel in labels)
				{
					if (ioLabel.Index == index)
					{
						label = ioLabel.Label;
						description = ioLabel.Description;
						isLabel = true;
						return;
					}
				}
			}

			if (showRemote && controller != null && (ioGroup == 0 || ioGroup == 3))
			{
				CController.SRemoteSignal[] signals = (ioGroup == 0) ? controller.RemoteInputs : controller.RemoteOutputs;
				if (signals == null)
					return;
				foreach (CController.SRemoteSignal signal in signals)
				{
					if (signal.Enabled && signal.Bit == index)
					{
						label = signal.Name;
						return;
					}
				}
			}
		}

		public void Close()
		{
			if (m_init)
				m_theForm.Close();
		}

		public bool IsVisible()
		{
			if (!m_init)
				return false;
			return m_theForm.Visible;
		}

		/// <summary>
		/// Opens the editor and shows the label named; ioType 0 is inputs, 1 outputs, 2 memory.
		/// </summary>
		public void Show(Form parent, int ioType, string label)
		{
			// The form must exist before ShowLabel, so Show(parent) runs first.
			Show(parent);
			if (!string.IsNullOrEmpty(label))
				m_theForm.ShowLabel(ioType, label);
		}

		public void Show(Form parent)
		{
			SWindow projectWindow = AppMain.Project.IOLabelEditorWindow;

			Utils.SetCursor(Cursors.WaitCursor);
			m_canCloseWithoutSave = false;
			if (!m_init)
			{
				m_theForm = new frmIOLabels(this, AppMain);
				m_theForm.MdiParent = parent;
				m_init = true;

				// A zero width or height means no geometry was saved, so the form keeps its
				// designer size.
				if (projectWindow != null && projectWindow.Width > 0 && projectWindow.Height > 0)
				{
					m_theForm.Location = new Point(projectWindow.Left, projectWindow.Top);
					m_theForm.Size = Utils.ReverseScaleSize(projectWindow.Width, projectWindow.Height);
				}

				if (projectWindow != null && !AppMain.MainForm.HasVisibleMDIChildren)
				{
					FormWindowState state = projectWindow.WinState;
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

		/// <summary>
		/// Sorts a label list by I/O index, so printing and the editor list the labels in order.
		/// </summary>
		public void SortIOLabels(List<SIOLabel> labels)
		{
			if (labels == null)
				return;
			labels.Sort(delegate(SIOLabel a, SIOLabel b) { return a.Index.CompareTo(b.Index); });
		}
	}
}

namespace beldaTo
{
	using System;
	using System.Windows.Forms;

	using beldaNor;

	/// <summary>
	/// frmFilePrint: the tree of printable items and the source files queued from it.
	/// </summary>
	internal partial class frmFilePrint
	{
		/// <summary>
		/// Fills the tree: the project summary, the program, include and point files (each file
		/// node carries its SPrintFile), and the I/O labels and user errors when there are any. The
		/// file of the active editor starts checked.
		/// </summary>
		private void frmFilePrint_Load(object sender, System.EventArgs e)
		{
			this.AcceptButton = this.btnPrint;
			this.CancelButton = this.btnCancel;
			CCaptions.LoadCaptions(this.Controls);
			this.Text = CCaptions.GetCaption(35);
			CProject project = this.AppMain.Project;
			string activeFile = "";
			CMyMdiChild child = this.AppMain.CurrentChild;
			if (child != null && child.DocIndex >= 0 && child.DocIndex < project.ProjectDocs.Count)
			{
				activeFile = project.ProjectDocs[child.DocIndex].FileName;
			}
			this.treePrint.BeginUpdate();
			this.treePrint.Nodes.Clear();
			this.treePrint.Nodes.Add("Summary", CCaptions.GetCaption(1520));
			TreeNode programs = this.treePrint.Nodes.Add("Programs", CCaptions.GetCaption(407));
			foreach (CProgramFile f in project.ProgramFiles)
			{
				this.AddFileNode(programs, f.FileName, f.Path, (int)EPrintDocTypes.Program, activeFile);
			}
			TreeNode includes = this.treePrint.Nodes.Add("Includes", CCaptions.GetCaption(408));
			foreach (CIncludeFile f in project.IncludeFiles)
			{
				this.AddFileNode(includes, f.FileName, f.Path, (int)EPrintDocTypes.Include, activeFile);
			}
			TreeNode points = this.treePrint.Nodes.Add("Points", CCaptions.GetCaption(409));
			foreach (CPointFile f in project.PointFiles)
			{
				this.AddFileNode(points, f.FileName, f.Path, (int)EPrintDocTypes.Points, activeFile);
			}
			this.m_ioLabelsExist = project.InputBitLabels.Count + project.InputByteLabels.Count + project.InputWordLabels.Count +
				project.OutputBitLabels.Count + project.OutputByteLabels.Count + project.OutputWordLabels.Count +
				project.MemoryBitLabels.Count + project.MemoryByteLabels.Count + project.MemoryWordLabels.Count > 0;
			if (this.m_ioLabelsExist)
			{
				this.treePrint.Nodes.Add("IOLabels", CCaptions.GetCaption(1514));
			}
			this.m_userErrors = project.GetUserErrors();
			this.m_userErrorsExist = this.m_userErrors.Count > 0;
			if (this.m_userErrorsExist)
			{
				this.treePrint.Nodes.Add("UserErrors", CCaptions.GetCaption(1864));
			}
			this.treePrint.ExpandAll();
			this.treePrint.EndUpdate();
			this.UpdatePrintButton();
			Utils.MyPerformScaling(this);
			this.AppMain.CenterOnMainForm(this);
		}

		private void AddFileNode(TreeNode group, string fileName, string path, int fileType, string activeFile)
		{
			TreeNode node = group.Nodes.Add(fileName, fileName);
			node.Tag = new frmFilePrint.SPrintFile(fileName, path, fileType);
			if (string.Compare(fileName, activeFile, true) == 0)
			{
				node.Checked = true;
			}
		}

		/// <summary>
		/// Queues the checked files of one kind (1 programs, 2 includes, 3 points) in tree order.
		/// </summary>
		private void AddSourceFiles(int fileType)
		{
			string key = (fileType == (int)EPrintDocTypes.Program) ? "Programs" :
				((fileType == (int)EPrintDocTypes.Include) ? "Includes" : "Points");
			TreeNode group = this.treePrint.Nodes[key];
			if (group == null)
			{
				return;
			}
			foreach (TreeNode node in group.Nodes)
			{
				if (node.Checked)
				{
					this.AddOneSourceFile((frmFilePrint.EPrintDocTypes)fileType, node.Tag);
				}
			}
		}
	}
}

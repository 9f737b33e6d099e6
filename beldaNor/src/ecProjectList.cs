using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace beldaNor
{
    public partial class ecProjectList : UserControl
    {
        /// <summary>
        /// One entry per folder or project found under the Projects directory; parentPath is the
        /// key of the tree node it hangs under.
        /// </summary>
        private class FolderData
        {
			public String name = null;
			public String parentPath = null;
			public String path = null;
			public bool isProject = false;
        }

		/// <summary>
		/// What the selected node is: a folder that may hold projects, or a project.
		/// </summary>
		public enum ESelectType
		{
			ParentFolder = 1,
			ProjectFolder = 2,
		}

		public event ClickEventHandler Click;
		public delegate void ClickEventHandler(object sender, System.EventArgs e);
		public event DoubleClickEventHandler DoubleClick;
		/// <summary>
		/// Receives only the project node's text, and only for nodes drawn with the project image.
		/// </summary>
		public delegate void DoubleClickEventHandler(string p0);

        private bool m_updating;
		private String m_rootDir = null;
		private String m_projectFileExtension = null;
		private FolderData[] m_folders = null;
		// The node last selected: Mono's tree forgets its selection once its window is gone, as after its dialog closed.
		private TreeNode m_selectedNode = null;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TreeView treeProjects;
		private System.Windows.Forms.ImageList imgList;

		public ecProjectList()
		{
			// Set before and after InitializeComponent so no refresh runs while the designer code
			// wires up the tree.
			m_updating = false;
			InitializeComponent();
			m_updating = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ecProjectList));
			this.treeProjects = new System.Windows.Forms.TreeView();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();

			this.treeProjects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeProjects.HideSelection = false;
			this.treeProjects.ImageIndex = 0;
			this.treeProjects.ImageList = this.imgList;
			this.treeProjects.Location = new System.Drawing.Point(0, 0);
			this.treeProjects.Name = "treeProjects";
			this.treeProjects.SelectedImageIndex = 0;
			this.treeProjects.Size = new System.Drawing.Size(150, 150);
			this.treeProjects.TabIndex = 0;
			this.treeProjects.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeProjects_AfterCollapse);
			this.treeProjects.DoubleClick += new System.EventHandler(this.treeProjects_DoubleClick);
			this.treeProjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeProjects_AfterSelect);
			this.treeProjects.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeProjects_AfterExpand);
			this.treeProjects.Click += new System.EventHandler(this.treeProjects_Click);

			this.imgList.Images.AddStrip(new System.Drawing.Bitmap(48, 16)); // the three folder and project icons, blank: no art ships with the suite
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			this.imgList.Images.SetKeyName(0, "OPENFOLD.ICO");
			this.imgList.Images.SetKeyName(1, "CLSDFOLD.ICO");
			this.imgList.Images.SetKeyName(2, "project.ico");

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.treeProjects);
			this.Name = "ecProjectList";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Requires a selected node; the path is rebuilt from RootDir plus the node's FullPath, so
		/// the root node's text must match the folder on disk.
		/// </summary>
		public void AddFolder(String newFolderName)
		{
			// create folder on disk
			String fullPath = m_rootDir + "\\" + treeProjects.SelectedNode.FullPath + "\\" + newFolderName;
			Directory.CreateDirectory(fullPath);

			// add folder to tree
			TreeNode node = treeProjects.SelectedNode.Nodes.Add(fullPath, newFolderName, 0, 0);
			// RefreshList clears and rebuilds every node, so the node added just above is no
			// longer the one in the tree unless updates are suspended.
			RefreshList();

			// make sure they can see it
			node.EnsureVisible();
		}

		/// <summary>
		/// While set, changes to RootDir and ProjectFileExtension do not rebuild the tree;
		/// EndUpdate rebuilds once.
		/// </summary>
		public void BeginUpdate()
		{
			m_updating = true;
		}

		public void EndUpdate()
		{
			m_updating = false;
			RefreshList();
		}

		/// <summary>
		/// Needs a selected node that has a parent; on the root node Parent is null.
		/// </summary>
		public String ParentPath
		{
			get
			{
				return m_rootDir + "\\" + m_selectedNode.Parent.FullPath;
			}
		}

		public String Path
		{
			get
			{
				return m_rootDir + "\\" + m_selectedNode.FullPath;
			}
		}

		public String ProjectName
		{
			get
			{
				return m_selectedNode.Text;
			}
		}

		public String ProjectFileExtension
		{
			get
			{
				return m_projectFileExtension;
			}
			set
			{
				m_projectFileExtension = value;
				RefreshList();
			}
		}

		public String RootDir
		{
			get
			{
				return m_rootDir;
			}
			set
			{
				m_rootDir = value;
				RefreshList();
			}
		}

		/// <summary>
		/// Returns 2 for a project node (image 2) and 1 for anything else, folders and no selection included.
		/// </summary>
		public ESelectType SelectionType
		{
			get
			{
				if (m_selectedNode != null && m_selectedNode.ImageIndex == 2)
				{
					return ESelectType.ProjectFolder;
				}
				else
				{
					return ESelectType.ParentFolder;
				}
			}
		}

        /// <summary>
        /// Sorts sibling entries by name, ignoring case, then adds all folders before any project
        /// so a project's parent folder node already exists.
        /// </summary>
        private void FillTree()
		{
			// sort folder list in simple bubble sort
			if (m_folders.GetUpperBound(0) >= 0)
			{
				bool swapped = false;
				int i;
				do
				{
					swapped = false;
					for (i = 0; i < m_folders.GetLength(0) - 1; i++)
					{
						// Only neighbours with the same parent are compared, so entries of
						// different parents keep their order and siblings that are not adjacent
						// are never ordered against each other.
						if (string.Compare(m_folders[i + 1].parentPath, m_folders[i].parentPath, true) == 0)
						{
							if (string.Compare(m_folders[i + 1].name, m_folders[i].name, true) < 0)
							{
								FolderData tempData = m_folders[i];
								m_folders[i] = m_folders[i + 1];
								m_folders[i + 1] = tempData;
								swapped = true;
							}
						}
					}
				} while (swapped);
			}

			// add folders to tree
			foreach (FolderData i in m_folders)
			{
				if (!i.isProject)
				{
					// Returns null when no node has the key parentPath, and adding to that null
					// throws.
					TreeNode parentNode = FindParentNode(treeProjects.Nodes, i.parentPath);

					parentNode.Nodes.Add(i.path, i.name, 1, 1);
				}
			}

			// add projects folders to tree
			foreach (FolderData i in m_folders)
			{
				if (i.isProject)
				{
                    TreeNode parentNode = FindParentNode(treeProjects.Nodes, i.parentPath);

					// Project keys are lower-cased; folder keys are stored as given, so a child's
					// parentPath must match that exact form to be found.
					TreeNode item = parentNode.Nodes.Add(i.path.ToLower(), i.name, 2, 2);
					item.Text = i.name;
				}
			}
		}

		/// <summary>
		/// Depth-first search by node key, checking each level before descending; the first match
		/// wins.
		/// </summary>
		private TreeNode FindParentNode(TreeNodeCollection nodes, String key)
		{
			if (nodes.ContainsKey(key))
			{
				return nodes[nodes.IndexOfKey(key)];
			}
			else if (nodes.Count > 0)
			{
				foreach (TreeNode node in nodes)
				{
					if (node.Nodes.Count > 0)
					{
						TreeNode ret = FindParentNode(node.Nodes, key);
						if (ret != null)
						{
							return ret;
						}
					}
				}
			}

			return null;
		}

		private void RefreshList()
		{
			// Does nothing while updating or when RootDir is null or empty, leaving the tree as it
			// was.
			if (!m_updating && !string.IsNullOrEmpty(m_rootDir))
			{
				treeProjects.BeginUpdate();
				treeProjects.Nodes.Clear();
				// Kept in its own letter case: the root key is also the folder searched, and file
				// names are case-sensitive where the suite runs under Mono.
				String projectsPath = m_rootDir + "\\Projects";
				TreeNode root = treeProjects.Nodes.Add(projectsPath, "Projects");
				root.ImageIndex = 0;

				// initialize folders array
				m_folders = new FolderData[0];

				if (Directory.Exists(projectsPath))
				{
					// scan folders for projects & folders
					ScanFolders(projectsPath);
				}

				// sort list and populate tree
				FillTree();

				root.Expand();
				// Selecting the root raises AfterSelect and so the Click event on every rebuild.
				treeProjects.SelectedNode = root;
				treeProjects.EndUpdate();
			}
		}

		/// <summary>
		/// Adds every folder under path to m_folders. A folder holding a project file (the given
		/// extension, sprj when none is set) is a project and is not searched further.
		/// </summary>
		private void ScanFolders(String path)
		{
			String extension = string.IsNullOrEmpty(m_projectFileExtension) ? "sprj" : m_projectFileExtension;
			foreach (String dir in Directory.GetDirectories(path))
			{
				FolderData data = new FolderData();
				data.name = System.IO.Path.GetFileName(dir);
				data.parentPath = path;
				data.path = dir;
				data.isProject = Directory.GetFiles(dir, "*." + extension).Length > 0;
				Array.Resize(ref m_folders, m_folders.Length + 1);
				m_folders[m_folders.Length - 1] = data;
				if (!data.isProject)
				{
					ScanFolders(dir);
				}
			}
		}

		private void treeProjects_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			e.Node.ImageIndex = 1;
			e.Node.SelectedImageIndex = 1;
		}

		private void treeProjects_AfterExpand(object sender, TreeViewEventArgs e)
		{
			e.Node.ImageIndex = 0;
			e.Node.SelectedImageIndex = 0;
		}

		private void treeProjects_DoubleClick(object sender, System.EventArgs e)
		{
			// only respond to valid projects
			TreeNode node = treeProjects.SelectedNode;
			// SelectedImageIndex 2 marks a project node; folders and the root are ignored.
			if (node != null && node.SelectedImageIndex == 2)
			{
				DoubleClick?.Invoke(node.Text);
			}
		}

		private void treeProjects_Click(object sender, System.EventArgs e)
		{
		}

		private void treeProjects_AfterSelect(object sender, TreeViewEventArgs e)
		{
			m_selectedNode = e.Node;
			Click?.Invoke(this, e);
		}
	}
}

/*
 * Runs a dialog for editing which program, include, point and force files belong to a project and
 * which robot each point or force file is assigned to. On load it fills working lists from
 * AppMain.Project and clears each entry's IsNew and IsRemoved flags. Every edit changes those
 * lists and then rebuilds the tree from scratch with InitTree. Tree node names carry a
 * three-letter kind prefix ("prg", "inc", "pts", "frc", "rbt"), and Add, Remove and Set Default
 * read that prefix to decide what to act on. OK checks the user's rights and that every robot has
 * a point file; any other close puts back the saved default and robot values.
 */
using beldaNor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace beldaTo
{
	/// <summary>
	/// AppMain must be set before the form loads, because Load reads the project, the force guide
	/// setting and the main form from it.
	/// </summary>
	internal class frmProjectEdit : System.Windows.Forms.Form
	{
		private ecLabel lblFileName;

		private ecTextBox txtFileName;

		private ecLabel lblFileType;

		private ecComboBox cmbFileType;

		private ListBox lstFiles;

		private ecButton btnOK;

		private ecButton btnCancel;

		private ecButton btnAdd;

		private ecGroupBox gboxProjectFiles;

		private ecGroupBox gboxProjectMake;

		private TreeView treeMake;

		private ecButton btnRemove;

		private IContainer components;

		public ecCore AppMain;

		/// <summary>
		/// Working robot count, copied from the project on load; New Robot raises it and removing
		/// the highest robot node lowers it. A robot 0 node is shown in addition to robots 1
		/// through this count.
		/// </summary>
		public int NumberOfRobots;

		/// <summary>
		/// Working lists: an entry removed here stays in the list flagged IsRemoved unless it was
		/// added in this session (IsNew), in which case it is dropped from the list.
		/// </summary>
		public List<CProgramFile> ProgramFiles;

		public List<CIncludeFile> IncludeFiles;

		public List<CPointFile> PointFiles;

		/// <summary>
		/// Stays empty when the force guide is disabled, since Load only fills it in that case.
		/// </summary>
		public List<CForceFile> ForceFiles;

		// Set Default and a restored Add change the project's own files in place, so their
		// defaults and robots as the dialog opened are put back unless it closes with OK.
		private List<bool> m_pointDefaults, m_forceDefaults;

		/// <summary>
		/// Entry i of each saved list belongs to entry i of PointFiles or ForceFiles as they stood
		/// just after loading.
		/// </summary>
		private List<int> m_pointRobots, m_forceRobots;

		private ImageList imgList;

		/// <summary>
		/// Set in the static constructor to the positions of the seven keys in imgList; InitTree
		/// and AfterSelect use the same numbers as literals.
		/// </summary>
		private static int PROJEDIT_IMGINDEX_FOLDEROPEN;

		private static int PROJEDIT_IMGINDEX_FOLDERCLOSED;

		private static int PROJEDIT_IMGINDEX_PROGRAM;

		private static int PROJEDIT_IMGINDEX_POINTS;

		private static int PROJEDIT_IMGINDEX_DEFPOINTS;

		private static int PROJEDIT_IMGINDEX_FORCE;

		private static int PROJEDIT_IMGINDEX_DEFFORCE;

		private ecButton btnNewRobot;

		private ecButton btnSetDefault;

		public frmProjectEdit()
		{
			// If InitializeComponent throws, the partly built form is disposed before the
			// exception leaves the constructor.
			bool initialized = false;
			try
			{
				InitializeComponent();
				initialized = true;
			}
			finally
			{
				if (!initialized)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Clears and refills the tree in a fixed order: program files, include files, robot
		/// points, then robot forces when the force guide is on. In each group the entries not
		/// flagged IsRemoved are sorted by Name. SListItem keeps the index into the working list so
		/// the node can show that entry's FileName. The top groups are level 0, robot nodes and
		/// program or include files level 1, and point or force files level 2.
		/// </summary>
		private void InitTree()
		{
			treeMake.BeginUpdate();
			treeMake.HideSelection = false;
			treeMake.Nodes.Clear();
			// One scratch list is reused for every group, so it is cleared after each group is
			// built.
			List<SListItem> list = new List<SListItem>();

			for (int i = 0; i < ProgramFiles.Count; i++)
			{
				if (!ProgramFiles[i].IsRemoved)
				{
					list.Add(new SListItem(ProgramFiles[i].Name, i));
				}
			}
			list.Sort(SListItem.CompareByText);
			TreeNode programNode = treeMake.Nodes.Add("ProgramFiles", CCaptions.GetCaption(1554));
			programNode.ImageIndex = 1;
			int count = 0;
			foreach (SListItem item in list)
			{
				count++;
				// The node key is the prefix plus Name and the text is FileName; Remove and Set
				// Default later find the entry by that text, not by the key.
				TreeNode node = programNode.Nodes.Add("prg" + item.Text, ProgramFiles[item.Value].FileName);
				node.ImageIndex = 2;
				node.SelectedImageIndex = 2;
			}
			if (count > 0)
			{
				programNode.Expand();
			}
			list.Clear();

			for (int i = 0; i < IncludeFiles.Count; i++)
			{
				if (!IncludeFiles[i].IsRemoved)
				{
					list.Add(new SListItem(IncludeFiles[i].Name, i));
				}
			}
			list.Sort(SListItem.CompareByText);
			TreeNode includeNode = treeMake.Nodes.Add("IncludeFiles", CCaptions.GetCaption(1555));
			includeNode.ImageIndex = 1;
			count = 0;
			foreach (SListItem item in list)
			{
				count++;
				TreeNode node = includeNode.Nodes.Add("inc" + item.Text, IncludeFiles[item.Value].FileName);
				node.ImageIndex = 2;
				node.SelectedImageIndex = 2;
			}
			if (count > 0)
			{
				includeNode.Expand();
			}
			list.Clear();

			TreeNode pointsNode = treeMake.Nodes.Add("RobotPoints", CCaptions.GetCaption(1556));
			pointsNode.ImageIndex = 1;
			// Robot 0 is listed even when the robot count is zero. Its entries are added without
			// an IsDefault tag, so they always get the plain points icon.
			TreeNode robotNode = pointsNode.Nodes.Add("rbt0", CCaptions.GetCaption(3302));
			robotNode.ImageIndex = 1;
			count = 0;
			for (int i = 0; i < PointFiles.Count; i++)
			{
				CPointFile cPointFile = PointFiles[i];
				if (cPointFile.RobotNumber == 0 && !cPointFile.IsRemoved)
				{
					list.Add(new SListItem(cPointFile.Name, i));
				}
			}
			list.Sort(SListItem.CompareByText);
			foreach (SListItem item in list)
			{
				count++;
				TreeNode node = robotNode.Nodes.Add("pts" + item.Text, PointFiles[item.Value].FileName);
				node.ImageIndex = 3;
				node.SelectedImageIndex = 3;
			}
			if (count > 0)
			{
				robotNode.Expand();
			}
			list.Clear();

			// One node per robot even when it has no files; with NumberOfRobots 2 the group holds
			// rbt0, rbt1 and rbt2.
			for (int robot = 1; robot <= NumberOfRobots; robot++)
			{
				count = 0;
				robotNode = pointsNode.Nodes.Add("rbt" + robot.ToString(), string.Format(CCaptions.GetCaption(1557), robot));
				robotNode.ImageIndex = 1;
				for (int i = 0; i < PointFiles.Count; i++)
				{
					CPointFile cPointFile = PointFiles[i];
					if (cPointFile.RobotNumber == robot && !cPointFile.IsRemoved)
					{
						list.Add(new SListItem(cPointFile.Name, i, cPointFile.IsDefault));
					}
				}
				list.Sort(SListItem.CompareByText);
				foreach (SListItem item in list)
				{
					count++;
					TreeNode node = robotNode.Nodes.Add("pts" + item.Text, PointFiles[item.Value].FileName);
					// The tag holds IsDefault: default files get icon 4 and the others 3, and
					// AfterSelect relies on these icons to enable the buttons.
					int imageIndex = ((bool)item.Tag) ? 4 : 3;
					node.ImageIndex = imageIndex;
					node.SelectedImageIndex = imageIndex;
				}
				if (count > 0)
				{
					robotNode.Expand();
				}
				list.Clear();
			}
			pointsNode.Expand();

			// The forces branch copies the points layout with icons 5 and 6 and exists only while
			// the force guide is enabled.
			if (AppMain.ForceGuide.Enabled)
			{
				list.Clear();
				TreeNode forcesNode = treeMake.Nodes.Add("RobotForces", CCaptions.GetCaption(5422));
				forcesNode.ImageIndex = 1;
				robotNode = forcesNode.Nodes.Add("rbt0", CCaptions.GetCaption(3302));
				robotNode.ImageIndex = 1;
				count = 0;
				for (int i = 0; i < ForceFiles.Count; i++)
				{
					CForceFile cForceFile = ForceFiles[i];
					if (cForceFile.RobotNumber == 0 && !cForceFile.IsRemoved)
					{
						list.Add(new SListItem(cForceFile.Name, i));
					}
				}
				list.Sort(SListItem.CompareByText);
				foreach (SListItem item in list)
				{
					count++;
					TreeNode node = robotNode.Nodes.Add("frc" + item.Text, ForceFiles[item.Value].FileName);
					node.ImageIndex = 5;
					node.SelectedImageIndex = 5;
				}
				if (count > 0)
				{
					robotNode.Expand();
				}
				list.Clear();

				for (int robot = 1; robot <= NumberOfRobots; robot++)
				{
					count = 0;
					robotNode = forcesNode.Nodes.Add("rbt" + robot.ToString(), string.Format(CCaptions.GetCaption(1557), robot));
					robotNode.ImageIndex = 1;
					for (int i = 0; i < ForceFiles.Count; i++)
					{
						CForceFile cForceFile = ForceFiles[i];
						if (cForceFile.RobotNumber == robot && !cForceFile.IsRemoved)
						{
							list.Add(new SListItem(cForceFile.Name, i, cForceFile.IsDefault));
						}
					}
					list.Sort(SListItem.CompareByText);
					foreach (SListItem item in list)
					{
						count++;
						TreeNode node = robotNode.Nodes.Add("frc" + item.Text, ForceFiles[item.Value].FileName);
						int imageIndex = ((bool)item.Tag) ? 6 : 5;
						node.ImageIndex = imageIndex;
						node.SelectedImageIndex = imageIndex;
					}
					if (count > 0)
					{
						robotNode.Expand();
					}
					list.Clear();
				}
				forcesNode.Expand();
			}
			treeMake.EndUpdate();
		}

		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmProjectEdit));
			lblFileName = new ecLabel();
			txtFileName = new ecTextBox();
			lblFileType = new ecLabel();
			cmbFileType = new ecComboBox();
			lstFiles = new ListBox();
			btnOK = new ecButton();
			btnCancel = new ecButton();
			btnAdd = new ecButton();
			gboxProjectFiles = new ecGroupBox();
			gboxProjectMake = new ecGroupBox();
			treeMake = new TreeView();
			imgList = new ImageList(components);
			btnRemove = new ecButton();
			btnNewRobot = new ecButton();
			btnSetDefault = new ecButton();
			gboxProjectFiles.SuspendLayout();
			gboxProjectMake.SuspendLayout();
			SuspendLayout();
			lblFileName.AutoSize = true;
			lblFileName.CaptionID = 175;
			lblFileName.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			lblFileName.Location = new Point(8, 24);
			lblFileName.Name = "lblFileName";
			lblFileName.Size = new Size(57, 13);
			lblFileName.TabIndex = 0;
			lblFileName.Text = "File Name:";
			txtFileName.Location = new Point(8, 40);
			txtFileName.Name = "txtFileName";
			txtFileName.Size = new Size(184, 20);
			txtFileName.TabIndex = 1;
			txtFileName.TextChanged += new EventHandler(txtFileName_TextChanged);
			txtFileName.KeyPress += new KeyPressEventHandler(txtFileName_KeyPress);
			lblFileType.AutoSize = true;
			lblFileType.CaptionID = 210;
			lblFileType.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			lblFileType.Location = new Point(8, 72);
			lblFileType.Name = "lblFileType";
			lblFileType.Size = new Size(53, 13);
			lblFileType.TabIndex = 2;
			lblFileType.Text = "File Type:";
			cmbFileType.DrawMode = DrawMode.OwnerDrawFixed;
			cmbFileType.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbFileType.FormattingEnabled = true;
			cmbFileType.IgnoreSelectionChange = false;
			cmbFileType.Location = new Point(8, 88);
			cmbFileType.Name = "cmbFileType";
			cmbFileType.Size = new Size(184, 21);
			cmbFileType.TabIndex = 3;
			cmbFileType.SelectedIndexChanged += new EventHandler(cmbFileType_SelectedIndexChanged);
			lstFiles.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			lstFiles.FormattingEnabled = true;
			lstFiles.Location = new Point(8, 120);
			lstFiles.Name = "lstFiles";
			lstFiles.Size = new Size(184, 121);
			lstFiles.TabIndex = 4;
			lstFiles.Click += new EventHandler(lstFiles_Click);
			lstFiles.DoubleClick += new EventHandler(lstFiles_DoubleClick);
			btnOK.CaptionID = 1;
			btnOK.Location = new Point(172, 268);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(80, 24);
			btnOK.TabIndex = 6;
			btnOK.Text = "OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.CaptionID = 2;
			btnCancel.Location = new Point(264, 268);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(80, 24);
			btnCancel.TabIndex = 7;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnAdd.CaptionID = 176;
			btnAdd.Enabled = false;
			btnAdd.Location = new Point(216, 48);
			btnAdd.Name = "btnAdd";
			btnAdd.Size = new Size(80, 24);
			btnAdd.TabIndex = 1;
			btnAdd.Text = "Add >>";
			btnAdd.UseVisualStyleBackColor = true;
			btnAdd.Click += new EventHandler(btnAdd_Click);
			gboxProjectFiles.CaptionID = 599;
			gboxProjectFiles.Controls.Add(cmbFileType);
			gboxProjectFiles.Controls.Add(lblFileName);
			gboxProjectFiles.Controls.Add(txtFileName);
			gboxProjectFiles.Controls.Add(lblFileType);
			gboxProjectFiles.Controls.Add(lstFiles);
			gboxProjectFiles.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			gboxProjectFiles.Location = new Point(8, 8);
			gboxProjectFiles.Name = "gboxProjectFiles";
			gboxProjectFiles.Size = new Size(204, 252);
			gboxProjectFiles.TabIndex = 0;
			gboxProjectFiles.TabStop = false;
			gboxProjectFiles.Text = "Project Files";
			gboxProjectMake.CaptionID = 600;
			gboxProjectMake.Controls.Add(treeMake);
			gboxProjectMake.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			gboxProjectMake.Location = new Point(300, 8);
			gboxProjectMake.Name = "gboxProjectMake";
			gboxProjectMake.Size = new Size(212, 252);
			gboxProjectMake.TabIndex = 5;
			gboxProjectMake.TabStop = false;
			gboxProjectMake.Text = "Project Make";
			treeMake.ImageIndex = 0;
			treeMake.ImageList = imgList;
			treeMake.Location = new Point(12, 28);
			treeMake.Name = "treeMake";
			treeMake.SelectedImageIndex = 0;
			treeMake.Size = new Size(188, 212);
			treeMake.TabIndex = 0;
			treeMake.AfterCollapse += new TreeViewEventHandler(treeMake_AfterCollapse);
			treeMake.AfterExpand += new TreeViewEventHandler(treeMake_AfterExpand);
			treeMake.AfterSelect += new TreeViewEventHandler(treeMake_AfterSelect);
			imgList.Images.AddStrip(new Bitmap(112, 16)); // the seven tree icons, blank: no art ships with the suite
			imgList.TransparentColor = Color.Transparent;
			imgList.Images.SetKeyName(0, "OPENFOLD.ICO");
			imgList.Images.SetKeyName(1, "CLSDFOLD.ICO");
			imgList.Images.SetKeyName(2, "edProjectProgram.ICO");
			imgList.Images.SetKeyName(3, "POINTS.ICO");
			imgList.Images.SetKeyName(4, "DEFPOINTS.ICO");
			imgList.Images.SetKeyName(5, "force.ico");
			imgList.Images.SetKeyName(6, "forceDef.ico");
			btnRemove.CaptionID = 9;
			btnRemove.Enabled = false;
			btnRemove.Location = new Point(216, 88);
			btnRemove.Name = "btnRemove";
			btnRemove.Size = new Size(80, 24);
			btnRemove.TabIndex = 2;
			btnRemove.Text = "Remove";
			btnRemove.UseVisualStyleBackColor = true;
			btnRemove.Click += new EventHandler(btnRemove_Click);
			btnNewRobot.CaptionID = 177;
			btnNewRobot.Location = new Point(216, 148);
			btnNewRobot.Name = "btnNewRobot";
			btnNewRobot.Size = new Size(80, 24);
			btnNewRobot.TabIndex = 3;
			btnNewRobot.Text = "New Ro&bot";
			btnNewRobot.UseVisualStyleBackColor = true;
			btnNewRobot.Click += new EventHandler(btnNewRobot_Click);
			btnSetDefault.CaptionID = 178;
			btnSetDefault.Enabled = false;
			btnSetDefault.Location = new Point(216, 188);
			btnSetDefault.Name = "btnSetDefault";
			btnSetDefault.Size = new Size(80, 24);
			btnSetDefault.TabIndex = 4;
			btnSetDefault.Text = "Set &Default";
			btnSetDefault.UseVisualStyleBackColor = true;
			btnSetDefault.Click += new EventHandler(btnSetDefault_Click);
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(521, 298);
			Controls.Add(btnSetDefault);
			Controls.Add(btnNewRobot);
			Controls.Add(btnRemove);
			Controls.Add(gboxProjectMake);
			Controls.Add(gboxProjectFiles);
			Controls.Add(btnAdd);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			HelpButton = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmProjectEdit";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = "Edit Project";
			HelpButtonClicked += new CancelEventHandler(frmProjectEdit_HelpButtonClicked);
			Load += new EventHandler(frmProjectEdit_Load);
			FormClosed += new FormClosedEventHandler(frmProjectEdit_FormClosed);
			HelpRequested += new HelpEventHandler(frmProjectEdit_HelpRequested);
			gboxProjectFiles.ResumeLayout(false);
			gboxProjectFiles.PerformLayout();
			gboxProjectMake.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// AcceptButton is the Add button, so Enter in the name box adds a file rather than closing
		/// the dialog.
		/// </summary>
		private void frmProjectEdit_Load(object sender, EventArgs e)
		{
			AcceptButton = btnAdd;
			CancelButton = btnCancel;
			txtFileName.MaxLength = 24;
			txtFileName.ImeMode = ImeMode.Inherit;
			// Only language IDs 1 and 2 get size changes; they are applied before scaling so the
			// scaling covers them.
			switch (ecCore.LangID)
			{
			case 1:
				btnAdd.Width = btnAdd.Width + 30;
				btnRemove.Width = btnRemove.Width + 30;
				btnNewRobot.Width = btnNewRobot.Width + 30;
				btnSetDefault.Width = btnSetDefault.Width + 30;
				Width = Width + 30;
				btnOK.Left = btnOK.Left + 15;
				btnCancel.Left = btnCancel.Left + 15;
				gboxProjectMake.Left = gboxProjectMake.Left + 30;
				break;
			case 2:
				btnNewRobot.Height = btnNewRobot.Height + 14;
				btnSetDefault.Top = btnSetDefault.Top + 8;
				btnSetDefault.Height = btnSetDefault.Height + 14;
				break;
			}
			Utils.MyPerformScaling(this);
			AppMain.CenterOnMainForm(this);
			CCaptions.LoadCaptions(Controls);
			Text = CCaptions.GetCaption(122);
			// New lists are built on each load. Clearing the flags on the project's entries makes
			// IsNew and IsRemoved describe only this session.
			ProgramFiles = new List<CProgramFile>();
			IncludeFiles = new List<CIncludeFile>();
			PointFiles = new List<CPointFile>();
			ForceFiles = new List<CForceFile>();
			NumberOfRobots = AppMain.Project.NumberOfRobots;
			foreach (CProgramFile programFile in AppMain.Project.ProgramFiles)
			{
				programFile.IsNew = false;
				programFile.IsRemoved = false;
				ProgramFiles.Add(programFile);
			}
			foreach (CIncludeFile includeFile in AppMain.Project.IncludeFiles)
			{
				includeFile.IsNew = false;
				includeFile.IsRemoved = false;
				IncludeFiles.Add(includeFile);
			}
			foreach (CPointFile pointFile in AppMain.Project.PointFiles)
			{
				pointFile.IsNew = false;
				pointFile.IsRemoved = false;
				PointFiles.Add(pointFile);
			}
			if (AppMain.ForceGuide.Enabled)
			{
				foreach (CForceFile forceFile in AppMain.Project.ForceFiles)
				{
					forceFile.IsNew = false;
					forceFile.IsRemoved = false;
					ForceFiles.Add(forceFile);
				}
			}
			// The snapshot is taken after the lists are filled and before any edit, so FormClosed
			// can undo Set Default and a restored Add.
			m_pointDefaults = PointFiles.ConvertAll(p => p.IsDefault);
			m_pointRobots = PointFiles.ConvertAll(p => p.RobotNumber);
			m_forceDefaults = ForceFiles.ConvertAll(p => p.IsDefault);
			m_forceRobots = ForceFiles.ConvertAll(p => p.RobotNumber);
			InitTree();
			cmbFileType.Items.Add(CCaptions.GetCaption(195));
			cmbFileType.Items.Add(CCaptions.GetCaption(196));
			cmbFileType.Items.Add(CCaptions.GetCaption(197));
			if (AppMain.ForceGuide.Enabled)
			{
				cmbFileType.Items.Add(CCaptions.GetCaption(4042));
			}
			// Changing the index from none to 0 fires SelectedIndexChanged, which fills the file
			// list with the project's .prg files.
			cmbFileType.SelectedIndex = 0;
		}

		/// <summary>
		/// Runs for every close other than OK (Cancel, Escape or the title bar) and puts back
		/// IsDefault and RobotNumber for the entries that came from the project.
		/// </summary>
		private void frmProjectEdit_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				return;
			}
			// The project's files come first in the lists; only files added here are removed.
			for (int i = 0; i < m_pointDefaults.Count; i++)
			{
				PointFiles[i].IsDefault = m_pointDefaults[i];
				PointFiles[i].RobotNumber = m_pointRobots[i];
			}
			for (int i = 0; i < m_forceDefaults.Count; i++)
			{
				ForceFiles[i].IsDefault = m_forceDefaults[i];
				ForceFiles[i].RobotNumber = m_forceRobots[i];
			}
		}

		/// <summary>
		/// Folder nodes show the closed icon when collapsed and the open one when expanded; the
		/// Expand calls in InitTree also reach the expand handler.
		/// </summary>
		private void treeMake_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			e.Node.ImageIndex = 1;
			e.Node.SelectedImageIndex = 1;
		}

		private void treeMake_AfterExpand(object sender, TreeViewEventArgs e)
		{
			e.Node.ImageIndex = 0;
			e.Node.SelectedImageIndex = 0;
		}

		/// <summary>
		/// Without the EditProject right the dialog just stays open. Then each robot from 1 to
		/// NumberOfRobots needs at least one point file not flagged removed; robot 0 is not
		/// checked. With two robots and robot 2 having only removed files, the message names robot
		/// 2 and OK is refused.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (!AppMain.Security.UserHasRight(EUserRights.EditProject, false))
			{
				return;
			}
			for (int robot = 1; robot <= NumberOfRobots; robot++)
			{
				bool found = false;
				foreach (CPointFile pointFile in PointFiles)
				{
					if (pointFile.RobotNumber == robot && !pointFile.IsRemoved)
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					Utils.MsgBox(string.Format(CCaptions.GetCaption(626), robot));
					return;
				}
			}
			AppMain.Security.LogAudit(EAuditActions.ChangedProjectMake, "");
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Maps the type index to an extension and lists the matching files in the project folder;
		/// index 3 exists only when the force guide added that item.
		/// </summary>
		private void cmbFileType_SelectedIndexChanged(object sender, EventArgs e)
		{
			string text = null;
			switch (cmbFileType.SelectedIndex)
			{
			case 0:
				text = ".prg";
				break;
			case 1:
				text = ".inc";
				break;
			case 2:
				text = ".pts";
				break;
			case 3:
				text = ".frc";
				break;
			}
			ecCore.FillFileList(AppMain.Project.ProjectDir, "*" + text, lstFiles);
			txtFileName.Focus();
		}

		/// <summary>
		/// Looks at the text after the first dot, ignoring case: "Cell.PTS" selects points, while
		/// "a.b.prg" gives "b.prg" and changes nothing. A leading dot (index 0) is ignored, and
		/// "frc" is matched only when the force item exists. Any non-empty text enables Add.
		/// </summary>
		private void txtFileName_TextChanged(object sender, EventArgs e)
		{
			string text = txtFileName.Text;
			int num = text.IndexOf(".");
			if (num > 0)
			{
				string text2 = text.Substring(num + 1);
				text2 = text2.ToLower();
				if (text2 == "prg")
				{
					cmbFileType.SelectedIndex = 0;
				}
				else if (text2 == "inc")
				{
					cmbFileType.SelectedIndex = 1;
				}
				else if (text2 == "pts")
				{
					cmbFileType.SelectedIndex = 2;
				}
				else if (AppMain.ForceGuide.Enabled && text2 == "frc")
				{
					cmbFileType.SelectedIndex = 3;
				}
			}
			btnAdd.Enabled = text.Length > 0;
		}

		/// <summary>
		/// A level-2 file node counts as its parent robot node, so a robot can come from either the
		/// points or the forces branch. Top group nodes, program and include nodes and no selection
		/// give a prefix other than "rbt" and show the given message.
		/// </summary>
		private bool TryGetSelectedRobot(int messageCaptionID, out int robotNumber)
		{
			robotNumber = 0;
			TreeNode selectedNode = treeMake.SelectedNode;
			string prefix;
			if (selectedNode == null)
			{
				prefix = "";
			}
			else
			{
				if (selectedNode.Level == 2)
				{
					selectedNode = selectedNode.Parent;
				}
				prefix = selectedNode.Name.Substring(0, 3);
			}
			if (prefix != "rbt")
			{
				Utils.MsgBox(CCaptions.GetCaption(messageCaptionID));
				return false;
			}
			// A key such as "rbt12" gives robot 12.
			robotNumber = int.Parse(selectedNode.Name.Substring(3));
			return true;
		}

		/// <summary>
		/// The file type comes from the combo box, not from the typed text, and the name is cut at
		/// its first dot: "Cell.pts" becomes "Cell".
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			string extension = null;
			int robotNumber = 0;
			string name = txtFileName.Text;
			if (!AppMain.Project.CheckFileName(name))
			{
				Utils.MsgBox(CCaptions.GetCaption(1045));
				return;
			}
			int dotIndex = name.IndexOf(".");
			if (dotIndex >= 0)
			{
				name = name.Substring(0, dotIndex);
			}
			bool restored = false;
			if (cmbFileType.SelectedIndex == 0)
			{
				extension = ".prg";
				// Names are compared ignoring case. A live entry is a duplicate; an entry flagged
				// removed is restored instead of a new one being created.
				CProgramFile programFile = ProgramFiles.Find(p => string.Compare(p.Name, name, true) == 0);
				if (programFile != null)
				{
					if (!programFile.IsRemoved)
					{
						Utils.MsgBox(string.Format(CCaptions.GetCaption(871), name + extension));
						return;
					}
					programFile.IsRemoved = false;
					restored = true;
				}
			}
			else if (cmbFileType.SelectedIndex == 1)
			{
				extension = ".inc";
				CIncludeFile includeFile = IncludeFiles.Find(p => string.Compare(p.Name, name, true) == 0);
				if (includeFile != null)
				{
					if (!includeFile.IsRemoved)
					{
						Utils.MsgBox(string.Format(CCaptions.GetCaption(871), name + extension));
						return;
					}
					includeFile.IsRemoved = false;
					restored = true;
				}
			}
			else if (cmbFileType.SelectedIndex == 2)
			{
				extension = ".pts";
				// For point and force files a robot must be selected before the duplicate check,
				// so a missing robot is reported first; a restored file moves to that robot.
				if (!TryGetSelectedRobot(1932, out robotNumber))
				{
					return;
				}
				CPointFile pointFile = PointFiles.Find(p => string.Compare(p.Name, name, true) == 0);
				if (pointFile != null)
				{
					if (!pointFile.IsRemoved)
					{
						Utils.MsgBox(string.Format(CCaptions.GetCaption(871), name + extension));
						return;
					}
					pointFile.IsRemoved = false;
					pointFile.RobotNumber = robotNumber;
					restored = true;
				}
			}
			else if (cmbFileType.SelectedIndex == 3)
			{
				extension = ".frc";
				if (!TryGetSelectedRobot(4092, out robotNumber))
				{
					return;
				}
				CForceFile forceFile = ForceFiles.Find(p => string.Compare(p.Name, name, true) == 0);
				if (forceFile != null)
				{
					if (!forceFile.IsRemoved)
					{
						Utils.MsgBox(string.Format(CCaptions.GetCaption(871), name + extension));
						return;
					}
					forceFile.IsRemoved = false;
					forceFile.RobotNumber = robotNumber;
					restored = true;
				}
			}

			// Only new entries are checked on disk. A missing file is created empty after the user
			// agrees, with the point and force kinds created through the project, and the file
			// list is refreshed.
			if (!restored)
			{
				string path = AppMain.Project.ProjectDir + name + extension;
				if (!new FileInfo(path).Exists)
				{
					if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(455), name)) == DialogResult.No)
					{
						return;
					}
					if (cmbFileType.SelectedIndex == 2)
					{
						AppMain.Project.CreateEmptyPointFile(path);
					}
					else if (cmbFileType.SelectedIndex == 3)
					{
						AppMain.Project.CreateEmptyForceFile(path);
					}
					else
					{
						ecCore.CreateEmptyFile(path);
					}
					ecCore.FillFileList(AppMain.Project.ProjectDir, "*" + extension, lstFiles);
				}
				if (cmbFileType.SelectedIndex == 0)
				{
					// New entries are flagged IsNew so Remove drops them from the list instead of
					// flagging them.
					CProgramFile cProgramFile = new CProgramFile();
					cProgramFile.Project = AppMain.Project;
					cProgramFile.Name = name;
					cProgramFile.IsNew = true;
					ProgramFiles.Add(cProgramFile);
				}
				else if (cmbFileType.SelectedIndex == 1)
				{
					CIncludeFile cIncludeFile = new CIncludeFile();
					cIncludeFile.Project = AppMain.Project;
					cIncludeFile.Name = name;
					cIncludeFile.IsNew = true;
					IncludeFiles.Add(cIncludeFile);
				}
				else if (cmbFileType.SelectedIndex == 2)
				{
					CPointFile cPointFile = new CPointFile();
					cPointFile.Project = AppMain.Project;
					cPointFile.Name = name;
					cPointFile.IsNew = true;
					PointFiles.Add(cPointFile);
					cPointFile.RobotNumber = robotNumber;
				}
				else if (cmbFileType.SelectedIndex == 3)
				{
					CForceFile cForceFile = new CForceFile();
					cForceFile.Project = AppMain.Project;
					cForceFile.Name = name;
					cForceFile.IsNew = true;
					ForceFiles.Add(cForceFile);
					cForceFile.RobotNumber = robotNumber;
				}
			}

			// If no entry with this robot number is default, the first one in list order becomes
			// default; the first point file added to an empty robot 3 becomes its default.
			if (cmbFileType.SelectedIndex == 2)
			{
				if (!PointFiles.Exists(p => p.RobotNumber == robotNumber && p.IsDefault))
				{
					CPointFile firstPointFile = PointFiles.Find(p => p.RobotNumber == robotNumber);
					if (firstPointFile != null)
					{
						firstPointFile.IsDefault = true;
					}
				}
			}
			else if (cmbFileType.SelectedIndex == 3)
			{
				if (!ForceFiles.Exists(p => p.RobotNumber == robotNumber && p.IsDefault))
				{
					CForceFile firstForceFile = ForceFiles.Find(p => p.RobotNumber == robotNumber);
					if (firstForceFile != null)
					{
						firstForceFile.IsDefault = true;
					}
				}
			}
			// Clearing the name box fires TextChanged, which also sets Add's enabled state from
			// the now empty text.
			InitTree();
			btnAdd.Enabled = false;
			btnRemove.Enabled = false;
			btnSetDefault.Enabled = false;
			txtFileName.Text = "";
		}

		/// <summary>
		/// Needs a selected node, which holds because AfterSelect only enables this button once a
		/// node is selected. File nodes ask for confirmation with their shown name; robot nodes are
		/// removed without asking.
		/// </summary>
		private void btnRemove_Click(object sender, EventArgs e)
		{
			string prefix = treeMake.SelectedNode.Name.Substring(0, 3);
			string fileName;
			if (prefix != "rbt")
			{
				fileName = treeMake.SelectedNode.Text;
			}
			else
			{
				fileName = null;
			}
			if (!string.IsNullOrEmpty(fileName) && Utils.AskYesNo(string.Format(CCaptions.GetCaption(598), fileName)) == DialogResult.No)
			{
				return;
			}
			if (prefix == "prg")
			{
				// Matched by FileName, the node's shown text, ignoring case.
				CProgramFile programFile = ProgramFiles.Find(p => string.Compare(p.FileName, fileName, true) == 0);
				if (programFile != null)
				{
					if (programFile.IsNew)
					{
						ProgramFiles.Remove(programFile);
					}
					else
					{
						programFile.IsRemoved = true;
					}
				}
			}
			else if (prefix == "inc")
			{
				CIncludeFile includeFile = IncludeFiles.Find(p => string.Compare(p.FileName, fileName, true) == 0);
				if (includeFile != null)
				{
					if (includeFile.IsNew)
					{
						IncludeFiles.Remove(includeFile);
					}
					else
					{
						includeFile.IsRemoved = true;
					}
				}
			}
			else if (prefix == "pts")
			{
				CPointFile pointFile = PointFiles.Find(p => string.Compare(p.FileName, fileName, true) == 0);
				if (pointFile != null)
				{
					if (pointFile.IsNew)
					{
						PointFiles.Remove(pointFile);
					}
					else
					{
						pointFile.IsRemoved = true;
					}
				}
			}
			else if (prefix == "frc")
			{
				CForceFile forceFile = ForceFiles.Find(p => string.Compare(p.FileName, fileName, true) == 0);
				if (forceFile != null)
				{
					if (forceFile.IsNew)
					{
						ForceFiles.Remove(forceFile);
					}
					else
					{
						forceFile.IsRemoved = true;
					}
				}
			}
			else if (prefix == "rbt")
			{
				// Every point and force file of that robot is dropped or flagged. FindAll returns
				// a separate list, so removing from PointFiles inside the loop is allowed.
				int robotNumber = int.Parse(treeMake.SelectedNode.Name.Substring(3));
				foreach (CPointFile pointFile in PointFiles.FindAll(p => p.RobotNumber == robotNumber))
				{
					if (pointFile.IsNew)
					{
						PointFiles.Remove(pointFile);
					}
					else
					{
						pointFile.IsRemoved = true;
					}
				}
				foreach (CForceFile forceFile in ForceFiles.FindAll(p => p.RobotNumber == robotNumber))
				{
					if (forceFile.IsNew)
					{
						ForceFiles.Remove(forceFile);
					}
					else
					{
						forceFile.IsRemoved = true;
					}
				}
				// AfterSelect enables Remove on a robot node only for the highest number, so
				// lowering the count removes that node. Robot 0 loses its files, but the count
				// stays the same.
				if (robotNumber > 0)
				{
					NumberOfRobots--;
				}
			}
			btnRemove.Enabled = false;
			btnSetDefault.Enabled = false;
			InitTree();
		}

		/// <summary>
		/// Remove is enabled for any file icon (2 to 6) or for the highest robot node. Set Default
		/// is enabled only for a point or force file that is not yet default (icon 3 or 5) and is
		/// not under robot 0.
		/// </summary>
		private void treeMake_AfterSelect(object sender, TreeViewEventArgs e)
		{
			int imageIndex = e.Node.SelectedImageIndex;
			btnRemove.Enabled = imageIndex == 2 || imageIndex == 3 || imageIndex == 4 || imageIndex == 5 || imageIndex == 6 || e.Node.Name == "rbt" + NumberOfRobots;
			btnSetDefault.Enabled = e.Node.Parent != null && e.Node.Parent.Name != "rbt0" && (imageIndex == 3 || imageIndex == 5);
		}

		private void lstFiles_Click(object sender, EventArgs e)
		{
			if (lstFiles.SelectedIndex >= 0)
			{
				// Copying the name into the box fires TextChanged, which picks the type from its
				// extension.
				txtFileName.Text = lstFiles.SelectedItem.ToString();
			}
		}

		private void lstFiles_DoubleClick(object sender, EventArgs e)
		{
			if (lstFiles.SelectedIndex >= 0)
			{
				btnAdd_Click(sender, e);
			}
		}

		private void frmProjectEdit_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Cancelling stops the form from entering its help cursor mode and opens the help page
			// instead.
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.ProjectEdit);
		}

		private void frmProjectEdit_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppMain.ShowHelp(EHelpID.ProjectEdit);
		}

		private void txtFileName_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Letters, digits, underscore, dot and control keys such as Backspace pass; any other
			// character becomes '\0' and is not entered.
			if (!char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar) && !(e.KeyChar.ToString() == "_") && !(e.KeyChar.ToString() == "."))
			{
				e.KeyChar = '\0';
			}
		}

		private void btnNewRobot_Click(object sender, EventArgs e)
		{
			int numberOfRobots = NumberOfRobots;
			// At 16 robots a message is shown and the count does not change; otherwise the next
			// rebuild adds an empty node for the new robot.
			if (numberOfRobots == 16)
			{
				Utils.MsgBox(CCaptions.GetCaption(625));
				return;
			}
			NumberOfRobots = numberOfRobots + 1;
			btnRemove.Enabled = false;
			btnSetDefault.Enabled = false;
			InitTree();
		}

		/// <summary>
		/// Sets IsDefault on every file of the parent robot to whether its FileName equals the
		/// selected text, so that robot ends with one default; "rbt3" as the parent key gives robot
		/// 3.
		/// </summary>
		private void btnSetDefault_Click(object sender, EventArgs e)
		{
			string prefix = treeMake.SelectedNode.Name.Substring(0, 3);
			string text;
			if (prefix != "rbt")
			{
				text = treeMake.SelectedNode.Text;
			}
			else
			{
				text = null;
			}
			if (prefix == "pts")
			{
				int num = int.Parse(treeMake.SelectedNode.Parent.Name.Substring(3));
				foreach (CPointFile cPointFile in PointFiles)
				{
					if (cPointFile.RobotNumber == num)
					{
						cPointFile.IsDefault = string.Compare(cPointFile.FileName, text, true) == 0;
					}
				}
			}
			else if (prefix == "frc")
			{
				int num2 = int.Parse(treeMake.SelectedNode.Parent.Name.Substring(3));
				foreach (CForceFile cForceFile in ForceFiles)
				{
					if (cForceFile.RobotNumber == num2)
					{
						cForceFile.IsDefault = string.Compare(cForceFile.FileName, text, true) == 0;
					}
				}
			}
			btnRemove.Enabled = false;
			btnSetDefault.Enabled = false;
			InitTree();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The values match the key order set on imgList, from the open folder at 0 to the default
		/// force icon at 6.
		/// </summary>
		static frmProjectEdit()
		{
			PROJEDIT_IMGINDEX_DEFFORCE = 6;
			PROJEDIT_IMGINDEX_FORCE = 5;
			PROJEDIT_IMGINDEX_DEFPOINTS = 4;
			PROJEDIT_IMGINDEX_POINTS = 3;
			PROJEDIT_IMGINDEX_PROGRAM = 2;
			PROJEDIT_IMGINDEX_FOLDERCLOSED = 1;
			PROJEDIT_IMGINDEX_FOLDEROPEN = 0;
		}
	}
}

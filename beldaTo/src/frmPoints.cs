/*
 * MDI child window that hosts the point grid for one CPointFile. CPointFile.Open creates it and
 * sets PointFile and AppMain before it loads. It forwards edit and file commands to the grid and
 * the point file, and turns main-window commands on and off as it is activated, deactivated or its
 * selection changes. Grid edits flow back as Changed or LabelChanged and on to the simulator.
 * Position, size and window state are written back to the point file's Window and WinState so they
 * can be restored later. When it closes with unsaved edits, it asks whether to save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using beldaNor;

namespace beldaTo
{
	internal class frmPoints : CMyMdiChild
    {
		private System.ComponentModel.Container components;
		/// <summary>
		/// Created in InitializeComponent; CPointFile uses it as its point editor.
		/// </summary>
		public beldaNor.ecPointEditor dgPoints;
		/// <summary>
		/// Must be set before the form loads; most handlers use it without a null check, except
		/// Move and Resize.
		/// </summary>
		public CPointFile PointFile;
		/// <summary>
		/// If InitializeComponent throws, the partly built form is disposed before the exception
		/// propagates.
		/// </summary>
		public frmPoints()
		{
			bool success = false;
			try
			{
				PointFile = null;
				InitializeComponent();
				success = true;
			}
			finally
			{
				if (!success)
				{
					base.Dispose(true);
				}
			}
		}
		/// <summary>
		/// Copy and Cut change the selection or the clipboard, so the edit commands are refreshed;
		/// Paste does not refresh them.
		/// </summary>
		public override void Copy()
		{
			dgPoints.Copy();
			UpdateEditMenu();
		}
		public override void Cut()
		{
			dgPoints.Cut();
			UpdateEditMenu();
		}
		public override void Paste()
		{
			dgPoints.Paste();
		}
		public override void Rename([MarshalAs(UnmanagedType.U1)] bool saveAs)
		{
			PointFile.Rename(saveAs);
		}
		public override void Restore()
		{
			PointFile.Restore();
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Save()
		{
			return PointFile.Save();
		}
		public override void SelectAll()
		{
			dgPoints.SelectAll();
		}
		/// <summary>
		/// Cut and Copy need selected text or rows. Paste is off while minimized; with rows
		/// selected it needs points on the clipboard, and otherwise any text.
		/// </summary>
		private void UpdateEditMenu()
		{
			bool flag;
			int num;
			if (!dgPoints.TextSelected && !dgPoints.RowsSelected)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			bool flag2 = num != 0;
            PointFile.Project.AppMain.EnableGUICommand("EditCut", flag2);
            PointFile.Project.AppMain.EnableGUICommand("EditCopy", flag2);
			if (WindowState == FormWindowState.Minimized)
			{
				flag = false;
			}
			else
			{
				if (dgPoints.RowsSelected)
				{
					flag = beldaNor.ecPointEditor.ClipboardHasPoints;
				}
				else
				{
					int num2;
					if (!Clipboard.ContainsData(DataFormats.Text))
					{
						num2 = 0;
					}
					else
					{
						num2 = 1;
					}
					flag = num2 != 0;
				}
			}
            PointFile.Project.AppMain.EnableGUICommand("EditPaste", flag);
		}
		/// <summary>
		/// Disposes the components container, if there is one; Dispose calls it.
		/// </summary>
		private void ep()
		{
			System.ComponentModel.Container container = components;
			if (container != null)
			{
				container.Dispose();
			}
		}
		/// <summary>
		/// Several settings here, such as DisplayMode and NumberOfJoints, are replaced in
		/// frmPoints_Load when the robot is known and the controller is connected.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(frmPoints));
			dgPoints = new beldaNor.ecPointEditor();
			SuspendLayout();
			dgPoints.ActiveRowIndex = 0;
			dgPoints.AdjustHeight = false;
			dgPoints.Changed = true;
			dgPoints.DisplayMode = beldaNor.ecPointEditor.EDisplayModes.All;
			dgPoints.Dock = DockStyle.Fill;
			dgPoints.FirstPointNumber = 0;
			dgPoints.Location = new Point(0, 0);
			dgPoints.Name = "dgPoints";
			dgPoints.NoValidationError = false;
			dgPoints.NumberCaption = "Number";
			dgPoints.NumberOfJoints = 4;
			dgPoints.NumberOfPoints = 1000;
			dgPoints.ReadOnly = false;
			dgPoints.RowScrollRegions = 2;
			dgPoints.ScrollBars = 3;
			dgPoints.ShowCoordsOnly = false;
			dgPoints.ShowDefinedOnly = true;
			dgPoints.ShowR = false;
			dgPoints.ShowRowSelectors = true;
			dgPoints.ShowS = false;
			dgPoints.ShowT = false;
			dgPoints.Size = new Size(511, 319);
			dgPoints.TabIndex = 0;
			dgPoints.MouseDown += new MouseEventHandler(dgPoints_MouseDown);
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(511, 319);
			Controls.Add(dgPoints);
			Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			Name = "frmPoints";
			StartPosition = FormStartPosition.Manual;
			Text = "frmPoints";
			Deactivate += new EventHandler(frmPoints_Deactivate);
			Load += new EventHandler(frmPoints_Load);
			Activated += new EventHandler(frmPoints_Activated);
			FormClosed += new FormClosedEventHandler(frmPoints_FormClosed);
			Move += new EventHandler(frmPoints_Move);
			FormClosing += new FormClosingEventHandler(frmPoints_FormClosing);
			Resize += new EventHandler(frmPoints_Resize);
			ResumeLayout(false);
		}
		/// <summary>
		/// Save and Restore are enabled only when the point file has unsaved edits.
		/// </summary>
		private void frmPoints_Activated(object sender, EventArgs e)
		{
            PointFile.Project.AppMain.EnableGUICommand("FileClose", true);
			CPointFile pointFile = PointFile;
			pointFile.Project.AppMain.EnableGUICommand("FileSave", pointFile.Changed);
            PointFile.Project.AppMain.EnableGUICommand("FileSaveAs", true);
			CPointFile pointFile2 = PointFile;
			pointFile2.Project.AppMain.EnableGUICommand("FileRestore", pointFile2.Changed);
            PointFile.Project.AppMain.EnableGUICommand("FileRename", true);
            PointFile.Project.AppMain.EnableGUICommand("EditSelectAll", true);
			UpdateEditMenu();
		}
		/// <summary>
		/// Only the file commands are disabled; the edit commands keep their last state.
		/// </summary>
		private void frmPoints_Deactivate(object sender, EventArgs e)
		{
            PointFile.Project.AppMain.EnableGUICommand("FileClose", false);
            PointFile.Project.AppMain.EnableGUICommand("FileSave", false);
            PointFile.Project.AppMain.EnableGUICommand("FileSaveAs", false);
            PointFile.Project.AppMain.EnableGUICommand("FileClose", false);
            PointFile.Project.AppMain.EnableGUICommand("FileRestore", false);
            PointFile.Project.AppMain.EnableGUICommand("FileRename", false);
		}
		/// <summary>
		/// Changed is cleared while IsOpen is still true, so its setter still runs its open-window
		/// branch; IsOpen is cleared afterwards. This also undoes the debugger registration made in
		/// Load.
		/// </summary>
		private void frmPoints_FormClosed(object sender, FormClosedEventArgs e)
		{
			PointFile.Changed = false;
			dgPoints.Changed = false;
			PointFile.IsOpen = false;
			PointFile.Project.AppMain.Debugger.PointFileInstances.Remove(this);
		}
		private void frmPoints_Load(object sender, EventArgs e)
		{
			dgPoints.DataChanged += new beldaNor.ecPointEditor.DataChangedEventHandler(dgPoints_DataChanged);
			dgPoints.ReadOnlyEdit += new beldaNor.ecPointEditor.ReadOnlyEditEventHandler(dgPoints_ReadOnlyEdit);
			dgPoints.SelectionChanged += new beldaNor.ecPointEditor.SelectionChangedEventHandler(dgPoints_SelectionChanged);
			CPointFile pointFile = PointFile;
			CProject project = pointFile.Project;
            // The grid is editable only when the project is writable, no controller tasks are
            // running and the user has the edit right.
            bool readOnly = true;
			if (!project.ReadOnly)
			{
				ecCore appMain = project.AppMain;
				if (!appMain.Controller.TasksRunning &&
                    appMain.Security.UserHasRight(EUserRights.EditPoints, true))
				{
                    readOnly = false;
				}
			}
            dgPoints.ReadOnly = readOnly;

			dgPoints.NumberCaption = beldaNor.CCaptions.GetCaption(543);
			dgPoints.PointChanged += new beldaNor.ecPointEditor.PointChangedEventHandler(dgPoints_PointChanged);
			dgPoints.AfterCellUpdate += new beldaNor.ecPointEditor.AfterCellUpdateEventHandler(dgPoints_AfterCellUpdate);
			CPointFile pointFile2 = PointFile;
			CRobot robot = pointFile2.Project.AppMain.Robots[pointFile2.RobotNumber];
			// The layout follows the robot type only when the robot exists and the controller is
			// connected; Scara, Cylindrical and unknown types use the Scara layout.
			if (robot != null && AppMain.Controller.IsConnected)
			{
				switch (robot.Type)
				{
				case SolneLinType.Joint:
					dgPoints.DisplayMode = beldaNor.ecPointEditor.EDisplayModes.Joint;
					break;
				case SolneLinType.Cartesian:
					dgPoints.DisplayMode = beldaNor.ecPointEditor.EDisplayModes.Cartesian;
					break;
				case SolneLinType.SixAxis:
					dgPoints.DisplayMode = beldaNor.ecPointEditor.EDisplayModes.SixAxis;
					break;
				case SolneLinType.RS:
					dgPoints.DisplayMode = beldaNor.ecPointEditor.EDisplayModes.Scara;
					break;
				case SolneLinType.N:
					dgPoints.DisplayMode = beldaNor.ecPointEditor.EDisplayModes.N;
					break;
				case SolneLinType.SevenAxis:
					dgPoints.DisplayMode = beldaNor.ecPointEditor.EDisplayModes.SevenAxis;
					break;
				case SolneLinType.Scara:
				case SolneLinType.Cylindrical:
				default:
					dgPoints.DisplayMode = beldaNor.ecPointEditor.EDisplayModes.Scara;
					break;
				}
				// Joints 6, 7 and 8 decide whether the R, S and T columns are shown.
				dgPoints.ShowR = robot.Joints[6].Installed;
				dgPoints.ShowS = robot.Joints[7].Installed;
				dgPoints.ShowT = robot.Joints[8].Installed;
				dgPoints.NumberOfJoints = robot.NumOfJoints;
			}

            dgPoints.UpdateDisplay();
            m_helpID = EHelpID.PointsEditor;
			PointFile.Project.AppMain.Debugger.PointFileInstances.Add(this);
			beldaNor.Utils.MyPerformScaling(this);
		}
		private void frmPoints_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Asks only when the user closes the window, or when the main window closes without a
			// system shutdown.
			if (e.CloseReason == CloseReason.UserClosing ||
				(e.CloseReason == CloseReason.MdiFormClosing &&
				!ecCore.ShutdownBySystem))
			{
				CPointFile pointFile = PointFile;
				// Yes saves, and cancels the close if the save fails. No marks the file as
				// closable and makes the simulator reload it from disk, dropping the edits. Cancel
				// keeps the window and clears the project's close-without-save state.
				if (pointFile.Changed && !pointFile.CanCloseWithoutSave)
				{
					DialogResult dialogResult =
						beldaNor.Utils.AskYesNoCancel(string.Format(
						beldaNor.CCaptions.GetCaption(426), pointFile.FileName));

					if (dialogResult != DialogResult.Cancel)
					{
						if (dialogResult != DialogResult.Yes)
						{
							if (dialogResult == DialogResult.No)
							{
								this.PointFile.CanCloseWithoutSave = true;
								pointFile = PointFile;
								pointFile.Project.AppMain.Simulator.ReloadPointFile(
									pointFile.RobotNumber, PointFile.FileName);
							}
						}
						else
						{
							if (!PointFile.Save())
							{
								e.Cancel = true;
							}
						}
					}
					else
					{
						e.Cancel = true;
                        PointFile.Project.ClearCloseWithoutSave();
					}
				}
			}
		}
		private void dgPoints_DataChanged(object sender, beldaNor.ecPointEditor.DataChangedEventArgs e)
		{
			this.PointFile.Changed = true;
			if (e.LabelChanged)
			{
				this.PointFile.LabelChanged = true;
			}
		}
		/// <summary>
		/// A read-only project always gets its message. Otherwise, a user without the edit right
		/// returns here with no message from this form, and a user with it gets a different
		/// caption.
		/// </summary>
		private void dgPoints_ReadOnlyEdit(object sender, System.EventArgs e)
		{
			string str;
			if (PointFile.Project.ReadOnly)
			{
				str = beldaNor.CCaptions.GetCaption(1952);
			}
			else
			{
				if (!AppMain.Security.UserHasRight(EUserRights.EditPoints, false))
				{
					return;
				}
				str = beldaNor.CCaptions.GetCaption(1805);
			}
			beldaNor.Utils.MsgBox(str);
		}
		private void dgPoints_SelectionChanged(object sender, beldaNor.ecPointEditor.SelectionChangedEventArgs e)
		{
			UpdateEditMenu();
		}
		/// <summary>
		/// Only normal-state positions are stored, and none while Open is still setting up the
		/// window.
		/// </summary>
		private void frmPoints_Move(object sender, EventArgs e)
		{
			CPointFile pointFile = PointFile;
			if (pointFile != null && !pointFile.Opening && WindowState == FormWindowState.Normal)
			{
			    PointFile.Window.Left = this.Left;
                PointFile.Window.Top  = this.Top;
			}
		}
		/// <summary>
		/// Size is stored only in normal state, but WinState is stored every time. This lets a
		/// minimized or maximized window be restored while keeping its normal bounds.
		/// </summary>
		private void frmPoints_Resize(object sender, EventArgs e)
		{
			CPointFile pointFile = PointFile;
			if (pointFile != null && !pointFile.Opening)
			{
				if (WindowState == FormWindowState.Normal)
				{
				    PointFile.Window.Width  = this.Width;
				    PointFile.Window.Height = this.Height;
				}
				PointFile.WinState = (int) WindowState;
			}
		}
		private void dgPoints_MouseDown(object sender, MouseEventArgs e)
		{
			if (!Focused)
			{
				Focus();
			}
		}
		/// <summary>
		/// Sends the point of the active row to the simulator; PointChanged sends the point carried
		/// by the event instead.
		/// </summary>
		private void dgPoints_AfterCellUpdate(object sender, EventArgs e)
		{
			beldaNor.ecPointEditor dgPoints = this.dgPoints;
			beldaNor.CRobotPoint point = dgPoints.get_Points(dgPoints.ActiveRowIndex);
            CPointFile pointFile = PointFile;
			pointFile.Project.AppMain.Simulator.RCPointChanged(
				pointFile.RobotNumber, PointFile.FileName, point);
		}
		private void dgPoints_PointChanged(object sender, beldaNor.ecPointEditor.PointChangedEventArgs e)
		{
			CPointFile pointFile = PointFile;
			pointFile.Project.AppMain.Simulator.RCPointChanged(
				pointFile.RobotNumber, PointFile.FileName, e.Point);
		}
		/// <summary>
		/// With disposing, base.Dispose(true) runs in finally even if the container's disposal
		/// throws, and the return skips base.Dispose(false).
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ep();
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}
    }
}

/*
 * Shows a dialog that lets the user pick one or more files of one kind from the current project
 * and open them. On load, a kind's radio button is enabled only if the project holds files of that
 * kind. When AppMain.ForceGuide is disabled, the force option is hidden and the layout is made
 * smaller. Checking a radio button refills the list with that kind's file names, and a selection
 * enables Open. Open, or a double-click, calls Open on each project file whose name matches a
 * selected entry, then closes the form.
 */
namespace beldaTo
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using beldaNor;

	internal class frmFileOpen : Form
	{
		/// <summary>
		/// Must be assigned before the form loads, because Load, the help handlers and every list
		/// or open handler read it.
		/// </summary>
		public ecCore AppMain;
		private IContainer components;
		private ecButton btnCancel;
		private ecButton btnOpen;
		private ecGroupBox gboxFileType;
		private ecLabel lblSelectFile;
		private ListBox lstFiles;
		private ecRadioButton optForce;
		private ecRadioButton optInclude;
		private ecRadioButton optPoints;
		private ecRadioButton optProgram;

		public frmFileOpen()
		{
			// The flag lets the finally block dispose the half-built form only when
			// InitializeComponent throws; the exception still propagates.
			bool initialized = false;
			try
			{
				this.InitializeComponent();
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

		private void btnOpen_Click(object sender, EventArgs e)
		{
			Utils.SetCursor(Cursors.WaitCursor);
			// The list allows MultiExtended selection, so several names can be opened at once.
			// Only the checked kind's collection is searched, by exact name equality, so every
			// project file with that name is opened.
			foreach (object current in this.lstFiles.SelectedItems)
			{
				if (this.optProgram.Checked)
				{
					using (IEnumerator<CProgramFile> enumerator2 = this.AppMain.Project.ProgramFiles.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							CProgramFile file = enumerator2.Current;
							if (file.FileName == ((string) current))
							{
								file.Open();
							}
						}
					}
				}
				if (this.optInclude.Checked)
				{
					using (IEnumerator<CIncludeFile> enumerator3 = this.AppMain.Project.IncludeFiles.GetEnumerator())
					{
						while (enumerator3.MoveNext())
						{
							CIncludeFile file2 = enumerator3.Current;
							if (file2.FileName == ((string) current))
							{
								file2.Open();
							}
						}
					}
				}
				if (this.optPoints.Checked)
				{
					using (IEnumerator<CPointFile> enumerator4 = this.AppMain.Project.PointFiles.GetEnumerator())
					{
						while (enumerator4.MoveNext())
						{
							CPointFile file3 = enumerator4.Current;
							if (file3.FileName == ((string) current))
							{
								file3.Open();
							}
						}
					}
				}
				if (this.optForce.Checked)
				{
					using (List<CForceFile>.Enumerator enumerator5 = this.AppMain.Project.ForceFiles.GetEnumerator())
					{
						while (enumerator5.MoveNext())
						{
							CForceFile file4 = enumerator5.Current;
							if (file4.FileName == ((string) current))
							{
								file4.Open();
							}
						}
					}
				}
			}
			Utils.SetCursor(Cursors.Default);
			base.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (this.components != null)
					{
						this.components.Dispose();
					}
				}
				finally
				{
					// Runs in finally so the form itself is disposed even if disposing the
					// components throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		private void frmFileOpen_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		private void frmFileOpen_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Cancelling stops the default context-help cursor mode, so the title-bar help button
			// opens the FileOpen topic directly.
			e.Cancel = true;
			this.AppMain.ShowHelp(EHelpID.FileOpen);
		}

		private void frmFileOpen_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			this.AppMain.ShowHelp(EHelpID.FileOpen);
		}

		private void frmFileOpen_Load(object sender, EventArgs e)
		{
			base.AcceptButton = this.btnOpen;
			base.CancelButton = this.btnCancel;
			CCaptions.LoadCaptions(base.Controls);
			base.Text = CCaptions.GetCaption(0x8a);
			// For language 1, the radio buttons move left from the 0x30 column set in
			// InitializeComponent to 0x20.
			if (ecCore.LangID == 1)
			{
				this.optProgram.Left = 0x20;
				this.optInclude.Left = 0x20;
				this.optPoints.Left = 0x20;
				this.optForce.Left = 0x20;
			}
			// Starts disabled until a list selection exists; lstFiles_SelectedIndexChanged enables
			// it again.
			this.btnOpen.Enabled = false;
			// Gives 1 when the collection has items, else 0. For example, an empty IncludeFiles
			// disables optInclude, so its names can never be listed.
			byte num = (this.AppMain.Project.ProgramFiles.Count > 0) ? ((byte) 1) : ((byte) 0);
			this.optProgram.Enabled = num != 0;
			byte num2 = (this.AppMain.Project.IncludeFiles.Count > 0) ? ((byte) 1) : ((byte) 0);
			this.optInclude.Enabled = num2 != 0;
			byte num3 = (this.AppMain.Project.PointFiles.Count > 0) ? ((byte) 1) : ((byte) 0);
			this.optPoints.Enabled = num3 != 0;
			byte num4 = (this.AppMain.Project.ForceFiles.Count > 0) ? ((byte) 1) : ((byte) 0);
			this.optForce.Enabled = num4 != 0;
			// With the force option hidden, the other three keep their rows at 0x20, 0x40 and
			// 0x60. The group box, buttons and client height then shrink by 0x1c: the client
			// height goes from 0xd8 to 0xbc and the buttons' Top from 0xb8 to 0x9c.
			if (!this.AppMain.ForceGuide.Enabled)
			{
				this.optForce.Visible = false;
				this.optProgram.Top = 0x20;
				this.optInclude.Top = 0x40;
				this.optPoints.Top = 0x60;
				this.lstFiles.Height = 0x79;
				this.gboxFileType.Height = 0x90;
				this.btnOpen.Top = 0x9c;
				this.btnCancel.Top = 0x9c;
				base.ClientSize = new Size(0x157, 0xbc);
			}
			// Called after all the position changes above, so it works on the final layout.
			Utils.MyPerformScaling(this);
			this.AppMain.CenterOnMainForm(this);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager manager = new ComponentResourceManager(typeof(frmFileOpen));
			ecGroupBox box = new ecGroupBox();
			this.gboxFileType = box;
			this.optPoints = new ecRadioButton();
			this.optInclude = new ecRadioButton();
			this.optProgram = new ecRadioButton();
			this.lstFiles = new ListBox();
			this.btnOpen = new ecButton();
			this.btnCancel = new ecButton();
			ecLabel label = new ecLabel();
			this.lblSelectFile = label;
			this.optForce = new ecRadioButton();
			box.SuspendLayout();
			base.SuspendLayout();
			this.gboxFileType.CaptionID = 0xe8;
			this.gboxFileType.Controls.Add(this.optForce);
			this.gboxFileType.Controls.Add(this.optPoints);
			this.gboxFileType.Controls.Add(this.optInclude);
			this.gboxFileType.Controls.Add(this.optProgram);
			this.gboxFileType.Location = new Point(8, 4);
			this.gboxFileType.Name = "gboxFileType";
			this.gboxFileType.Size = new Size(0x9c, 0xac);
			this.gboxFileType.TabIndex = 0;
			this.gboxFileType.TabStop = false;
			this.gboxFileType.Text = "File Type";
			this.optPoints.AutoSize = true;
			this.optPoints.CaptionID = 0xea;
			this.optPoints.Location = new Point(0x30, 0x60);
			this.optPoints.Name = "optPoints";
			this.optPoints.Size = new Size(0x36, 0x11);
			this.optPoints.TabIndex = 2;
			this.optPoints.TabStop = true;
			this.optPoints.Text = "P&oints";
			this.optPoints.UseVisualStyleBackColor = true;
			this.optPoints.CheckedChanged += new EventHandler(this.optPoints_CheckedChanged);
			this.optInclude.AutoSize = true;
			this.optInclude.CaptionID = 0x259;
			this.optInclude.Location = new Point(0x30, 0x40);
			this.optInclude.Name = "optInclude";
			this.optInclude.Size = new Size(60, 0x11);
			this.optInclude.TabIndex = 1;
			this.optInclude.TabStop = true;
			this.optInclude.Text = "&Include";
			this.optInclude.UseVisualStyleBackColor = true;
			this.optInclude.CheckedChanged += new EventHandler(this.optInclude_CheckedChanged);
			this.optProgram.AutoSize = true;
			this.optProgram.CaptionID = 0xe9;
			this.optProgram.Location = new Point(0x30, 0x20);
			this.optProgram.Name = "optProgram";
			this.optProgram.Size = new Size(0x40, 0x11);
			this.optProgram.TabIndex = 0;
			this.optProgram.TabStop = true;
			this.optProgram.Text = "&Program";
			this.optProgram.UseVisualStyleBackColor = true;
			this.optProgram.CheckedChanged += new EventHandler(this.optProgram_CheckedChanged);
			this.lstFiles.FormattingEnabled = true;
			this.lstFiles.Location = new Point(0xb0, 0x1c);
			this.lstFiles.Name = "lstFiles";
			this.lstFiles.SelectionMode = SelectionMode.MultiExtended;
			this.lstFiles.Size = new Size(160, 0x93);
			this.lstFiles.TabIndex = 2;
			this.lstFiles.Click += new EventHandler(this.lstFiles_Click);
			this.lstFiles.SelectedIndexChanged += new EventHandler(this.lstFiles_SelectedIndexChanged);
			this.lstFiles.DoubleClick += new EventHandler(this.lstFiles_DoubleClick);
			this.btnOpen.CaptionID = 0x1d;
			this.btnOpen.Location = new Point(0x54, 0xb8);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new Size(80, 0x18);
			this.btnOpen.TabIndex = 3;
			this.btnOpen.Text = "Open";
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new Point(0xb0, 0xb8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(80, 0x18);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.lblSelectFile.AutoSize = true;
			this.lblSelectFile.CaptionID = 230;
			this.lblSelectFile.Location = new Point(0xb0, 12);
			this.lblSelectFile.Name = "lblSelectFile";
			this.lblSelectFile.Size = new Size(0x5f, 13);
			this.lblSelectFile.TabIndex = 1;
			this.lblSelectFile.Text = "&Select file to open:";
			this.optForce.AutoSize = true;
			this.optForce.CaptionID = 0xfc8;
			this.optForce.Location = new Point(0x30, 0x80);
			this.optForce.Name = "optForce";
			this.optForce.Size = new Size(0x34, 0x11);
			this.optForce.TabIndex = 3;
			this.optForce.TabStop = true;
			this.optForce.Text = "&Force";
			this.optForce.UseVisualStyleBackColor = true;
			this.optForce.CheckedChanged += new EventHandler(this.optForce_CheckedChanged);
			base.AutoScaleMode = AutoScaleMode.None;
			base.ClientSize = new Size(0x157, 0xd8);
			base.Controls.Add(this.lblSelectFile);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOpen);
			base.Controls.Add(this.lstFiles);
			base.Controls.Add(this.gboxFileType);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.HelpButton = true;
			base.Icon = (Icon) manager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmFileOpen";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.Manual;
			this.Text = "Open File";
			base.HelpButtonClicked += new CancelEventHandler(this.frmFileOpen_HelpButtonClicked);
			base.FormClosed += new FormClosedEventHandler(this.frmFileOpen_FormClosed);
			base.Load += new EventHandler(this.frmFileOpen_Load);
			base.HelpRequested += new HelpEventHandler(this.frmFileOpen_HelpRequested);
			box.ResumeLayout(false);
			box.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private void lstFiles_Click(object sender, EventArgs e)
		{
		}

		private void lstFiles_DoubleClick(object sender, EventArgs e)
		{
			// Reuses the Open handler on the current selection, even while btnOpen is disabled.
			this.btnOpen_Click(sender, e);
		}

		private void lstFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Any selection change enables Open, including a change to no selection, which then
			// opens nothing and just closes the form.
			this.btnOpen.Enabled = true;
		}

		private void optForce_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires both when the button is checked and when it is unchecked. The
			// list is refilled only on check, but Open is disabled in both cases because the old
			// selection is gone.
			if (this.optForce.Checked)
			{
				this.lstFiles.Items.Clear();
				using (List<CForceFile>.Enumerator enumerator = this.AppMain.Project.ForceFiles.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						CForceFile current = enumerator.Current;
						this.lstFiles.Items.Add(current.FileName);
					}
				}
			}
			this.btnOpen.Enabled = false;
		}

		private void optInclude_CheckedChanged(object sender, EventArgs e)
		{
			// Follows the same refill-then-disable pattern as optForce_CheckedChanged, using
			// IncludeFiles.
			if (this.optInclude.Checked)
			{
				this.lstFiles.Items.Clear();
				using (List<CIncludeFile>.Enumerator enumerator = this.AppMain.Project.IncludeFiles.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						CIncludeFile current = enumerator.Current;
						this.lstFiles.Items.Add(current.FileName);
					}
				}
			}
			this.btnOpen.Enabled = false;
		}

		private void optPoints_CheckedChanged(object sender, EventArgs e)
		{
			// Follows the same pattern, using PointFiles.
			if (this.optPoints.Checked)
			{
				this.lstFiles.Items.Clear();
				using (List<CPointFile>.Enumerator enumerator = this.AppMain.Project.PointFiles.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						CPointFile current = enumerator.Current;
						this.lstFiles.Items.Add(current.FileName);
					}
				}
			}
			this.btnOpen.Enabled = false;
		}

		private void optProgram_CheckedChanged(object sender, EventArgs e)
		{
			// Follows the same pattern, using ProgramFiles.
			if (this.optProgram.Checked)
			{
				this.lstFiles.Items.Clear();
				using (List<CProgramFile>.Enumerator enumerator = this.AppMain.Project.ProgramFiles.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						CProgramFile current = enumerator.Current;
						this.lstFiles.Items.Add(current.FileName);
					}
				}
			}
			this.btnOpen.Enabled = false;
		}
	}
}

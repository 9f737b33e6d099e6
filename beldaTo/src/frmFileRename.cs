/*
 * A modal dialog that collects a new program file name, showing the current name and a list of
 * existing files the user can pick from. Keystrokes in the name box are filtered, picking a list
 * entry copies it into the box, and OK is enabled only while the box has text. On OK the name must
 * pass the project's CheckFileName. Its extension is then replaced by FileExt, and no file of that
 * name may exist in ProjectDir. Only then does the dialog close with DialogResult.OK. AppMain,
 * FileExt and HelpID are public fields that the form reads but never sets.
 */
namespace beldaTo
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using beldaNor;
	
	
	internal class frmFileRename : Form
	{
		private ecGroupBox gboxFileRename;
		
		public ecLabel lblNewName;

		public ecTextBox txtNewName;

		private ecButton btnOK;

		private ecButton btnCancel;

		public ecLabel lblCurrNameLabel;

		public ecLabel lblCurrName;

		public ecLabel lblExistingFiles;

		public ListBox lstFiles;

		private System.ComponentModel.Container components = null;
		
		public ecCore AppMain;
		
		public string FileExt;
		
		public EHelpID HelpID;
		
		public frmFileRename()
		{
			this.InitializeComponent();
		}
		
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			try
			{
				if ((disposing & this.components != null))
				{
					this.components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		
		private void InitializeComponent()
		{
			this.lblNewName = new ecLabel();
			this.txtNewName = new ecTextBox();
			this.btnOK = new ecButton();
			this.btnCancel = new ecButton();
			this.lblCurrNameLabel = new ecLabel();
			this.lblCurrName = new ecLabel();
			this.lstFiles = new ListBox();
			this.lblExistingFiles = new ecLabel();
			ecGroupBox groupBox = new ecGroupBox();
			this.gboxFileRename = groupBox;
			this.gboxFileRename.SuspendLayout();
			this.SuspendLayout();
			this.lblNewName.AutoSize = true;
			this.lblNewName.Location = new Point(8, 60);
			this.lblNewName.Name = "lblNewName";
			this.lblNewName.Size = new Size(105, 13);
			this.lblNewName.TabIndex = 2;
			this.lblNewName.Text = "New Program Name:";
			this.txtNewName.Location = new Point(8, 76);
			this.txtNewName.Name = "txtNewName";
			this.txtNewName.Size = new Size(164, 20);
			this.txtNewName.TabIndex = 3;
			this.txtNewName.KeyPress += new KeyPressEventHandler(this.txtNewName_KeyPress);
			this.txtNewName.TextChanged += new EventHandler(this.txtNewName_TextChanged);
			this.btnOK.CaptionID = 1;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new Point(196, 12);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new Point(196, 44);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.lblCurrNameLabel.AutoSize = true;
			this.lblCurrNameLabel.Location = new Point(8, 16);
			this.lblCurrNameLabel.Name = "lblCurrNameLabel";
			this.lblCurrNameLabel.Size = new Size(136, 13);
			this.lblCurrNameLabel.TabIndex = 0;
			this.lblCurrNameLabel.Text = "Current Program File Name:";
			this.lblCurrName.AutoSize = true;
			this.lblCurrName.Location = new Point(8, 36);
			this.lblCurrName.Name = "lblCurrName";
			this.lblCurrName.Size = new Size(29, 13);
			this.lblCurrName.TabIndex = 1;
			this.lblCurrName.Text = "main";
			this.lstFiles.FormattingEnabled = true;
			this.lstFiles.Location = new Point(8, 120);
			this.lstFiles.Name = "lstFiles";
			this.lstFiles.Size = new Size(164, 147);
			this.lstFiles.TabIndex = 5;
			this.lstFiles.SelectedIndexChanged += new EventHandler(this.lstFiles_SelectedIndexChanged);
			this.lblExistingFiles.AutoSize = true;
			this.lblExistingFiles.Location = new Point(8, 104);
			this.lblExistingFiles.Name = "lblExistingFiles";
			this.lblExistingFiles.Size = new Size(112, 13);
			this.lblExistingFiles.TabIndex = 4;
			this.lblExistingFiles.Text = "Existing Program Files:";
			this.gboxFileRename.Controls.Add(this.lblExistingFiles);
			this.gboxFileRename.Controls.Add(this.lstFiles);
			this.gboxFileRename.Controls.Add(this.lblCurrName);
			this.gboxFileRename.Controls.Add(this.lblCurrNameLabel);
			this.gboxFileRename.Controls.Add(this.txtNewName);
			this.gboxFileRename.Controls.Add(this.lblNewName);
			this.gboxFileRename.Location = new Point(8, 4);
			this.gboxFileRename.Name = "gboxFileRename";
			this.gboxFileRename.Size = new Size(180, 276);
			this.gboxFileRename.TabIndex = 0;
			this.gboxFileRename.TabStop = false;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(284, 288);
			this.Controls.Add(this.gboxFileRename);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFileRename";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Rename";
			this.HelpButtonClicked += new CancelEventHandler(this.frmFileRename_HelpButtonClicked);
			this.HelpRequested += new HelpEventHandler(this.frmFileRename_HelpRequested);
			this.Load += new EventHandler(this.frmFileRename_Load);
			this.gboxFileRename.ResumeLayout(false);
			this.gboxFileRename.PerformLayout();
			this.ResumeLayout(false);
		}
		
		private void frmFileRename_Load(object sender, EventArgs e)
		{
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			// MaxLength limits only what the user types or pastes, so a longer name copied in from
			// lstFiles is not cut to 24 characters.
			this.txtNewName.MaxLength = 24;
			this.txtNewName.ImeMode = ImeMode.Inherit;
			beldaNor.CCaptions.LoadCaptions(this.Controls);
			beldaNor.Utils.MyPerformScaling(this);
			// AppMain must be assigned before the form loads.
			this.AppMain.CenterOnMainForm(this);
		}
		
		private void btnOK_Click(object sender, EventArgs e)
		{
			string newName = this.txtNewName.Text;
			// CheckFileName sees the raw text, extension included, because stripping happens only
			// after this check passes.
			bool rejected = !this.AppMain.Project.CheckFileName(newName);
			if (rejected)
			{
				beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(1045));
				// DialogResult is left unset on this path, so the dialog stays open for another
				// try.
				this.txtNewName.Focus();
			}
			else
			{
				newName = ecCore.StripFileExtension(newName);
				// The extension is stripped and FileExt appended, so "abc" and "abc.x" are both
				// checked as "abc" plus FileExt. ProjectDir is concatenated directly, so it must
				// end with a path separator.
				rejected = new FileInfo(this.AppMain.Project.ProjectDir + newName + this.FileExt).Exists;
				if (rejected)
				{
					// The message shows the name as it would be saved, e.g. "abc.x" typed with
					// FileExt ".y" reports "abc.y".
					beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(448), newName + this.FileExt));
					this.txtNewName.Focus();
				}
				else
				{
					// Setting DialogResult makes ShowDialog return OK. Cancel reaches the caller
					// through CancelButton.
					base.DialogResult = DialogResult.OK;
					base.Close();
				}
			}
		}
		
		private void frmFileRename_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Cancelling stops the default context-help cursor mode, so only the project help
			// opens.
			e.Cancel = true;
			this.AppMain.ShowHelp(this.HelpID);
		}
		
		private void frmFileRename_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			this.AppMain.ShowHelp(this.HelpID);
		}
		
		private void txtNewName_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Backspace is let through so the name can still be edited.
			bool notBackspace = e.KeyChar != '\b';
			if (notBackspace)
			{
				string a = Convert.ToString(e.KeyChar);
				// For example, '-' or a space fails all three tests and is dropped.
				// char.IsLetterOrDigit also accepts non-ASCII letters such as 'é'.
				bool notAllowed = !char.IsLetterOrDigit(e.KeyChar) & (a != "_") & (a != ".");
				if (notAllowed)
				{
					// Setting KeyChar to '\0' discards the keystroke.
					e.KeyChar = '\0';
				}
			}
		}
		
		private void lstFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool itemSelected = this.lstFiles.SelectedIndex >= 0;
			if (itemSelected)
			{
				// SelectedIndex is -1 when the selection is cleared. Setting Text here raises
				// TextChanged, which enables OK.
				this.txtNewName.Text = (string)this.lstFiles.SelectedItem;
			}
		}
		
		private void txtNewName_TextChanged(object sender, EventArgs e)
		{
			bool hasName = this.txtNewName.Text.Length > 0;
			// OK stays disabled while the name is empty.
			this.btnOK.Enabled = hasName;
		}
	}
}

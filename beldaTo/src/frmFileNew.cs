/*
 * Runs a modal dialog that collects a new file's name, type and robot, checks them against the
 * open project and the disk, and creates the file through AppMain.Project. The caller must set
 * AppMain before showing it, and may preset FileType and RobotNumber to choose the first
 * selections. Load fills the type and robot lists. Picking a type refills the list of existing
 * files that have its extension, and typing an extension switches the type to match. On OK the
 * name is checked, split at its first dot and tested for duplicates, then passed to one Add*File
 * call; the result goes into the matching public field before DialogResult is set to OK.
 */
using System;
using System.IO;
using System.Windows.Forms;

using beldaNor;

namespace beldaTo
{
	internal class frmFileNew : Form
	{
		private ecLabel lblFileType;
		public ecComboBox cmbFileType;
		private ecLabel lblName;
		public ecTextBox txtFileName;
		private ecButton btnOK;
		private ecButton btnCancel;
		private ecLabel lblExistingFiles;
		private ListBox lstFiles;
		private ecGroupBox gboxFileNew;
		public ecComboBox cmbRobot;
		private ecLabel lblRobot;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Must be assigned before the form loads; Load and the OK, type and help handlers
		/// dereference it.
		/// </summary>
		public ecCore AppMain;

		/// <summary>
		/// On load, this picks the initial type when an item's value matches it; after a successful
		/// OK, it holds the type that was created.
		/// </summary>
		public int FileType;
		/// <summary>
		/// OK sets only the field for the created type; the other three stay null.
		/// </summary>
		public CProgramFile ProgramFile = null;
		public CIncludeFile IncludeFile = null;
		public CPointFile PointFile = null;
		public CForceFile ForceFile = null;
		/// <summary>
		/// Equals the robot combo index. Item 0 is a caption entry and items 1..N are robots 1..N.
		/// </summary>
		public int RobotNumber;

		public frmFileNew()
		{
			InitializeComponent();

			FileType = 0;
			RobotNumber = 1;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFileNew));
			this.lblFileType = new beldaNor.ecLabel();
			this.cmbFileType = new beldaNor.ecComboBox();
			this.lblName = new beldaNor.ecLabel();
			this.txtFileName = new beldaNor.ecTextBox();
			this.btnOK = new beldaNor.ecButton();
			this.btnCancel = new beldaNor.ecButton();
			this.lblExistingFiles = new beldaNor.ecLabel();
			this.lstFiles = new System.Windows.Forms.ListBox();
			this.gboxFileNew = new beldaNor.ecGroupBox();
			this.cmbRobot = new beldaNor.ecComboBox();
			this.lblRobot = new beldaNor.ecLabel();
			this.gboxFileNew.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblFileType
			// 
			this.lblFileType.AutoSize = true;
			this.lblFileType.CaptionID = ((short)(401));
			this.lblFileType.Location = new System.Drawing.Point(8, 60);
			this.lblFileType.Name = "lblFileType";
			this.lblFileType.Size = new System.Drawing.Size(53, 13);
			this.lblFileType.TabIndex = 2;
			this.lblFileType.Text = "File Type:";
			// 
			// cmbFileType
			// 
			this.cmbFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFileType.FormattingEnabled = true;
			this.cmbFileType.IgnoreSelectionChange = false;
			this.cmbFileType.Location = new System.Drawing.Point(8, 76);
			this.cmbFileType.Name = "cmbFileType";
			this.cmbFileType.Size = new System.Drawing.Size(164, 21);
			this.cmbFileType.TabIndex = 3;
			this.cmbFileType.SelectedIndexChanged += new System.EventHandler(this.cmbFileType_SelectedIndexChanged);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.CaptionID = ((short)(400));
			this.lblName.Location = new System.Drawing.Point(8, 16);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(57, 13);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "File Name:";
			// 
			// txtFileName
			// 
			this.txtFileName.Location = new System.Drawing.Point(8, 32);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.Size = new System.Drawing.Size(164, 20);
			this.txtFileName.TabIndex = 1;
			this.txtFileName.TextChanged += new System.EventHandler(this.txtFileName_TextChanged);
			this.txtFileName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFileName_KeyPress);
			// 
			// btnOK
			// 
			this.btnOK.CaptionID = ((short)(1));
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(196, 12);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = ((short)(2));
			this.btnCancel.Location = new System.Drawing.Point(196, 44);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblExistingFiles
			// 
			this.lblExistingFiles.AutoSize = true;
			this.lblExistingFiles.CaptionID = ((short)(402));
			this.lblExistingFiles.Location = new System.Drawing.Point(8, 148);
			this.lblExistingFiles.Name = "lblExistingFiles";
			this.lblExistingFiles.Size = new System.Drawing.Size(70, 13);
			this.lblExistingFiles.TabIndex = 6;
			this.lblExistingFiles.Text = "Existing Files:";
			// 
			// lstFiles
			// 
			this.lstFiles.FormattingEnabled = true;
			this.lstFiles.Location = new System.Drawing.Point(8, 164);
			this.lstFiles.Name = "lstFiles";
			this.lstFiles.Size = new System.Drawing.Size(164, 108);
			this.lstFiles.TabIndex = 7;
			this.lstFiles.Click += new System.EventHandler(this.lstFiles_Click);
			// 
			// gboxFileNew
			// 
			this.gboxFileNew.Controls.Add(this.cmbRobot);
			this.gboxFileNew.Controls.Add(this.lblRobot);
			this.gboxFileNew.Controls.Add(this.lstFiles);
			this.gboxFileNew.Controls.Add(this.lblExistingFiles);
			this.gboxFileNew.Controls.Add(this.txtFileName);
			this.gboxFileNew.Controls.Add(this.lblName);
			this.gboxFileNew.Controls.Add(this.cmbFileType);
			this.gboxFileNew.Controls.Add(this.lblFileType);
			this.gboxFileNew.Location = new System.Drawing.Point(8, 4);
			this.gboxFileNew.Name = "gboxFileNew";
			this.gboxFileNew.Size = new System.Drawing.Size(180, 280);
			this.gboxFileNew.TabIndex = 0;
			this.gboxFileNew.TabStop = false;
			// 
			// cmbRobot
			// 
			this.cmbRobot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRobot.Enabled = false;
			this.cmbRobot.FormattingEnabled = true;
			this.cmbRobot.IgnoreSelectionChange = false;
			this.cmbRobot.Location = new System.Drawing.Point(8, 120);
			this.cmbRobot.Name = "cmbRobot";
			this.cmbRobot.Size = new System.Drawing.Size(164, 21);
			this.cmbRobot.TabIndex = 5;
			// 
			// lblRobot
			// 
			this.lblRobot.AutoSize = true;
			this.lblRobot.CaptionID = ((short)(2143));
			this.lblRobot.Enabled = false;
			this.lblRobot.Location = new System.Drawing.Point(8, 104);
			this.lblRobot.Name = "lblRobot";
			this.lblRobot.Size = new System.Drawing.Size(39, 13);
			this.lblRobot.TabIndex = 4;
			this.lblRobot.Text = "&Robot:";
			// 
			// frmFileNew
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(284, 288);
			this.Controls.Add(this.gboxFileNew);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFileNew";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "New File";
			this.Load += new System.EventHandler(this.frmFileNew_Load);
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmFileNew_HelpButtonClicked);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmFileNew_HelpRequested);
			this.gboxFileNew.ResumeLayout(false);
			this.gboxFileNew.PerformLayout();
			this.ResumeLayout(false);

		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string FileName;
			string Ext;
			int p;
			string s;
			bool Exists;
			int SelectedType;
			SListItem SelectedItem = null;

			s = "";
			FileName = txtFileName.Text;

			// Checks the full typed text, extension included. Text copied in from lstFiles never
			// passes through the KeyPress filter, so it is first checked here.
			if( !AppMain.Project.CheckFileName( FileName ) )
			{
				Utils.MsgBox( CCaptions.GetCaption( (short)1045 ) );
				txtFileName.Focus();
				return;
			}

			// Splits at the first dot: "weld.prg" gives name "weld" and extension ".prg", while
			// "a.b.prg" gives ".b.prg", which fails the test below and yields message 1053.
			p = FileName.IndexOf( "." );
			if( p >= 0 )
            {
				Ext = FileName.Substring( p );
				FileName = FileName.Substring( 0, p );
            }
            else
            {
				Ext = "";
			}
			if( Ext != "" && ( String.Compare( Ext, ".prg", true ) != 0 && String.Compare( Ext, ".inc", true ) != 0 && String.Compare( Ext, ".pts", true ) != 0 && String.Compare( Ext, ".frc", true ) != 0 ) )
				s = CCaptions.GetCaption( (short)1053 );

			int RobotIndex;
			// s holds the error text, and an empty s means checking goes on. SelectedItem is
			// assigned only on this path, which is also the only path that can reach the create
			// branch below.
			if( s.Length == 0 )
			{
				SelectedItem = (SListItem)cmbFileType.SelectedItem;
				SelectedType = SelectedItem.Value;
				Exists = false;

				switch( SelectedType )
				{
				case CFileTypes.ecProgram:
					// FileName has no extension here, so existing names are compared with the base
					// name, ignoring case.
					foreach( CProgramFile exitFile in AppMain.Project.ProgramFiles )
						if( String.Compare( exitFile.Name, FileName, StringComparison.OrdinalIgnoreCase ) == 0 )
						{
							Exists = true;       // file already exists
							break;
						}
					break;

				case CFileTypes.ecInclude:
					foreach( CIncludeFile exitFile in AppMain.Project.IncludeFiles )
						if( String.Compare( exitFile.Name, FileName, true ) == 0 )
						{
							Exists = true;       // file already exists
							break;
						}
					break;

				case CFileTypes.ecPoint:
					foreach( CPointFile exitFile in AppMain.Project.PointFiles )
						if( String.Compare( exitFile.Name, FileName, true ) == 0 )
						{
							Exists = true;      // file already exists
							break;
						}
					break;

				case CFileTypes.ecForce:
					// When there are no force files yet and no connected controller reports force
					// sensors, the user must confirm; answering No leaves the dialog open.
					if( AppMain.Project.ForceFiles.Count == 0 && ( !AppMain.Controller.IsConnected || !AppMain.Controller.HasForceSensors ) )
					{
						if( Utils.AskYesNo( CCaptions.GetCaption( (short)4363 ) ) == DialogResult.No )
						{
							txtFileName.Focus();
							return;
						}
					}
					foreach( CForceFile exitFile in AppMain.Project.ForceFiles )
						if( String.Compare( exitFile.Name, FileName, true ) == 0 )
						{
							Exists = true;      // file already exists
							break;
						}
					break;
				}

				// With no extension typed, the selected type supplies one, so the disk check tests
				// for example ProjectDir + "weld.prg".
				if( Ext == "" )
					Ext = SelectedType == CFileTypes.ecProgram ? ".prg" : SelectedType == CFileTypes.ecInclude ? ".inc" : SelectedType == CFileTypes.ecPoint ? ".pts" : ".frc";

				// A duplicate in the project is an error. A file that exists only on disk instead
				// asks the user (caption 667), and No leaves the dialog open.
				if( Exists )
				{
					s = String.Format( CCaptions.GetCaption( (short)871 ), FileName + Ext );
				}
				else if( File.Exists( AppMain.Project.ProjectDir + FileName + Ext ) )
				{
					if( Utils.AskYesNo( String.Format( CCaptions.GetCaption( (short)667 ), FileName + Ext ) ) == DialogResult.No )
					{
						txtFileName.Focus();
						return;
					}
				}
			}
			if( s.Length > 0 )
			{
				Utils.MsgBox( s );
				txtFileName.Focus();
			}
			else
			{
				Utils.SetCursor( Cursors.WaitCursor );
				// SelectedItem is non-null here because s was empty at the checking step.
				FileType = SelectedItem.Value;

				try
				{
					// Only the base name before the first dot is passed to the Add*File calls.
					FileName = txtFileName.Text;
					p = FileName.IndexOf( "." );
					if( p >= 0 )
						FileName = FileName.Substring( 0, p );

					switch( FileType )
					{
						case CFileTypes.ecProgram:
							ProgramFile = AppMain.Project.AddProgramFile( FileName, true );
							break;

						case CFileTypes.ecInclude:
							IncludeFile = AppMain.Project.AddIncludeFile( FileName, true );
							break;

						case CFileTypes.ecPoint:
							// The combo index is used as the robot number, since index 0 is the
							// caption entry.
							RobotIndex = cmbRobot.SelectedIndex;
							RobotNumber = RobotIndex;
							PointFile = AppMain.Project.AddPointFile( RobotIndex, FileName, true, true );
							break;

						case CFileTypes.ecForce:
							RobotIndex = cmbRobot.SelectedIndex;
							RobotNumber = RobotIndex;
							ForceFile = AppMain.Project.AddForceFile( RobotIndex, FileName, true, true );
							break;
					}
				}
				catch( Exception ex )
				{
					// A failed add restores the cursor and shows the message, leaving the dialog
					// open for another try.
					Utils.SetCursor( Cursors.Default );
					Utils.MsgBox( ex.Message );
					return;
				}

				// The wait cursor stays up until Close returns.
				DialogResult = DialogResult.OK;
				Close();
				Utils.SetCursor( Cursors.Default );
			}
		}																				

		private void btnCancel_Click( object sender, EventArgs e )
		{
			Close();
		}

		private void frmFileNew_Load( object sender, System.EventArgs e )
		{
			AcceptButton = btnOK;
			CancelButton = btnCancel;

			// Load File type list
			cmbFileType.Items.Add( new SListItem(CCaptions.GetCaption( (short)407 ), CFileTypes.ecProgram) );
            cmbFileType.Items.Add( new SListItem(CCaptions.GetCaption( (short)408 ), CFileTypes.ecInclude) );
            cmbFileType.Items.Add( new SListItem(CCaptions.GetCaption( (short)409 ), CFileTypes.ecPoint) );
            // Item order matters: txtFileName_TextChanged selects indices 0 to 3 for prg, inc, pts
            // and frc, and the force item exists only while ForceGuide is enabled.
            if( AppMain.ForceGuide.Enabled )
                cmbFileType.Items.Add( new SListItem(CCaptions.GetCaption( (short)4048 ), CFileTypes.ecForce) );		// ForceGuide file

			// Robot list
			cmbRobot.Items.Add( CCaptions.GetCaption( (short)3302 ) );
			// Item i is robot i, so a RobotNumber of i selects index i. Robot names come from the
			// controller only while it is connected; otherwise only numbers up to the project's
			// robot count are listed.
			if( AppMain.Controller.IsConnected )
			{
				for( int i = 1; i <= AppMain.Robots.Count; i++ )
				{
					int index = i;
					cmbRobot.Items.Add( index.ToString() + ", " + AppMain.Robots[i].Name );
					if( i == RobotNumber )
						cmbRobot.SelectedIndex = i;
				}
			}
			else
			{
				for( int i = 1; i <= AppMain.Project.NumberOfRobots; i++ )
				{
					int index = i;
					cmbRobot.Items.Add( index.ToString() );
					if( i == RobotNumber )
						cmbRobot.SelectedIndex = i;
				}
			}
			if( cmbRobot.SelectedIndex < 0 )
				cmbRobot.SelectedIndex = 0;

			// Select the file type
			int index1 = 0;
			// Runs after the robot list is filled, because setting SelectedIndex fires
			// cmbFileType_SelectedIndexChanged, which reads cmbRobot.Items.Count and fills
			// lstFiles.
			while( index1 < cmbFileType.Items.Count )
			{
				if( ((SListItem)cmbFileType.Items[index1]).Value == FileType )
				{
					cmbFileType.SelectedIndex = index1;
					break;
				}
				index1 += 1;
			}
			// When no item's value equals FileType, the first item is used.
			if( cmbFileType.SelectedIndex == -1 )
				cmbFileType.SelectedIndex = 0;

			// File name edit box
			txtFileName.MaxLength = 24;
			txtFileName.ImeMode = ImeMode.Inherit;

			CCaptions.LoadCaptions( Controls );			
			Text = CCaptions.GetCaption( (short)7 );
			Utils.MyPerformScaling( this );

			// Center form on main form
			AppMain.CenterOnMainForm( this );
		}

		private void cmbFileType_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			string FilePattern = "";
			bool AllowRobot = false;

			// Only point and force files take a robot, so only they enable the robot controls.
			switch( ((SListItem)cmbFileType.SelectedItem).Value )
			{
				case CFileTypes.ecProgram:
					FilePattern = ".prg";
					break;

				case CFileTypes.ecInclude:
					FilePattern = ".inc";
					break;

				case CFileTypes.ecPoint:
					FilePattern = ".pts";
					AllowRobot = cmbRobot.Items.Count > 0;
					break;

				case CFileTypes.ecForce:
					FilePattern = ".frc";
					AllowRobot = cmbRobot.Items.Count > 0;
					break;
			}
			lblRobot.Enabled = AllowRobot;
			cmbRobot.Enabled = AllowRobot;

			// Fill list with existing files as a guide to the user
			ecCore.FillFileList( AppMain.Project.ProjectDir, "*" + FilePattern, lstFiles );

			txtFileName.Focus();
		}

		private void txtFileName_TextChanged( object sender, EventArgs e )
		{
			// p > 0 ignores a leading dot. The text after the first dot, lowercased, picks the
			// type index: "ab.PRG" selects 0. Setting the index reruns
			// cmbFileType_SelectedIndexChanged, which refreshes lstFiles.
			int p = txtFileName.Text.IndexOf( "." );
			if( p > 0 )
			{
				string s = txtFileName.Text.Substring( p + 1 );
				s = s.ToLower();
				if( s == "prg" )
					cmbFileType.SelectedIndex = 0;
				else if( s == "inc" )
					cmbFileType.SelectedIndex = 1;
				else if( s == "pts" )
					cmbFileType.SelectedIndex = 2;
				else if( AppMain.ForceGuide.Enabled && s == "frc" )
					cmbFileType.SelectedIndex = 3;
			}
			// OK stays disabled while the name is empty.
			btnOK.Enabled = txtFileName.Text.Length > 0;
		}

		private void frmFileNew_HelpRequested( object sender, HelpEventArgs hlpevent )
		{
			AppMain.ShowHelp( EHelpID.FileNew );
		}

		private void frmFileNew_HelpButtonClicked( object sender, System.ComponentModel.CancelEventArgs e )
		{
			// Cancelling stops the default question-mark cursor mode and shows the FileNew help
			// topic at once.
			e.Cancel = true;
			AppMain.ShowHelp( EHelpID.FileNew );
		}

		/// <summary>
		/// Also allows backspace (code 8) and the dot; any other typed key is replaced by '\0' and
		/// dropped.
		/// </summary>
		private void txtFileName_KeyPress( object sender, KeyPressEventArgs e )
		{
			// File Names can be alpha, digit, or underscore.  Filter out anything else
			if( e.KeyChar != 8 && !Char.IsLetterOrDigit( e.KeyChar ) && e.KeyChar.ToString() != "_" && e.KeyChar.ToString() != "." )
			    e.KeyChar = '\0';
		}

		private void lstFiles_Click( object sender, EventArgs e )
		{
			// Copying a listed name into the box fires txtFileName_TextChanged, which may switch
			// the file type.
			if( lstFiles.SelectedIndex >= 0 )
				txtFileName.Text = (string)lstFiles.SelectedItem;
		}
	}
}

/*
 * Imports chosen forms from another GUI Builder project into the current one. When the dialog
 * loads, it reads the project named by FilePath into a separate CGUIBuilder and lists that
 * project's form names. On OK, it copies each selected form into AppMain's GUI, asking before it
 * overwrites a form of the same name, and saves the GUI if anything was copied. The builder window
 * is closed during the copy and shown again only if it was visible before. AppMain and FilePath
 * must be set before the dialog is shown.
 */
namespace beldaTo
{
	#region  NameSpaces 

	#region  Default Namespaces 

	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
using ecGUIBuilder;
using System.IO;

	#endregion

	#region  User Defined Namespaces 

	using beldaNor;

	#endregion

	#endregion

	/// <summary> This windows form is a modal dialog to import forms from another GUI Builder project.
	/// </summary>
	internal class frmGUIBuilderImport : Form
	{
	
	#region  Class Constants 
	#endregion
		
	#region Attributes 

	private beldaNor.ecButton btnOK;
	private beldaNor.ecButton btnCancel;
	private beldaNor.ecGroupBox gboxVisionImport;
	private System.Windows.Forms.ListBox lstForms;
	private beldaNor.ecLabel lblSelectForms;
	private System.ComponentModel.Container components = null;

	/// <summary>
	/// Host application object; Load, OK and both help handlers dereference it, so the caller must
	/// set it before showing the dialog.
	/// </summary>
	public ecCore AppMain;
	/// <summary>
	/// Separate project read from FilePath in Load; OK copies forms out of it by name, so Load must
	/// have run first.
	/// </summary>
	private CGUIBuilder m_importGUIBuilder;
		
	#endregion
	
	#region  Properties 

		/// <summary>
		/// Path of the project file to import; its directory and the part of its name before the
		/// first dot locate the project.
		/// </summary>
		public string FilePath;
		
	#endregion
	
	#region  Construction and Destruction 

		public frmGUIBuilderImport() 
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
		}

		//{{ Dispose methods start here 
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try 
			{
				if (disposing)
				{
					if ((components != null))
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		//}} Dispose methods end here 


	#endregion

	#region  Windows Form Clutter 

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.btnOK = new beldaNor.ecButton();
			this.btnCancel = new beldaNor.ecButton();
			this.gboxVisionImport = new beldaNor.ecGroupBox();
			this.lstForms = new System.Windows.Forms.ListBox();
			this.lblSelectForms = new beldaNor.ecLabel();
			this.gboxVisionImport.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.CaptionID = 1;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(52, 236);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(148, 236);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// gboxVisionImport
			// 
			this.gboxVisionImport.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lstForms,
			this.lblSelectForms});
			this.gboxVisionImport.Location = new System.Drawing.Point(8, 4);
			this.gboxVisionImport.Name = "gboxVisionImport";
			this.gboxVisionImport.Size = new System.Drawing.Size(260, 224);
			this.gboxVisionImport.TabIndex = 0;
			this.gboxVisionImport.TabStop = false;
			// 
			// lstForms
			// 
			this.lstForms.FormattingEnabled = true;
			this.lstForms.Location = new System.Drawing.Point(16, 48);
			this.lstForms.Name = "lstForms";
			this.lstForms.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstForms.Size = new System.Drawing.Size(224, 160);
			this.lstForms.TabIndex = 1;
			this.lstForms.SelectedIndexChanged += new System.EventHandler(this.lstForms_SelectedIndexChanged);
			// 
			// lblSelectForms
			// 
			this.lblSelectForms.AutoSize = true;
			this.lblSelectForms.CaptionID = 2700;
			this.lblSelectForms.Location = new System.Drawing.Point(16, 28);
			this.lblSelectForms.Name = "lblSelectForms";
			this.lblSelectForms.Size = new System.Drawing.Size(111, 13);
			this.lblSelectForms.TabIndex = 0;
			this.lblSelectForms.Text = "Select &forms to import:";
			// 
			// frmGUIBuilderImport
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(278, 269);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.btnOK,
			this.btnCancel,
			this.gboxVisionImport});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmGUIBuilderImport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "GUI Builder Import";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmGUIBuilderImport_HelpButtonClicked);
			this.Load += new System.EventHandler(this.frmGUIBuilderImport_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmGUIBuilderImport_HelpRequested);
			this.gboxVisionImport.ResumeLayout(false);
			this.gboxVisionImport.PerformLayout();
			this.ResumeLayout(false);

		}
		
	#endregion
	
	#region  Event Handlers - Active 
	
	private void btnCancel_Click(System.Object sender, System.EventArgs e)
	{
		Close();
	}
	
	private void btnOK_Click(System.Object sender, System.EventArgs e)
	{
		CGUIBuilder pMyGUI;
		int i;
		string pFormName;
        ecCore appECMain;

		bool bUpdate = false;

		Utils.SetCursor(Cursors.WaitCursor);

		// Visibility is captured before the builder window is closed, so it is reopened only if it
		// was open to begin with.
		bool isGBVisible = AppMain.GUIBuilder.IsVisible();
		AppMain.GUIBuilder.Close();

		pMyGUI = AppMain.GUIBuilder.GUI;

		for(i = 0; i < lstForms.SelectedItems.Count; i++)
		{
			pFormName = (string) lstForms.SelectedItems[i];

			// A same-named form is overwritten only after a Yes; a No skips this item without
			// setting bUpdate.
			if (pMyGUI.Forms[pFormName] != null)
			{
                if (Utils.AskYesNo(string.Format(CCaptions.GetCaption(2701), pFormName)) == System.Windows.Forms.DialogResult.No)
				{
					continue;
				}
			}
			else
			{
				// A new form starts empty here and is filled by the Copy below from the imported
				// form of the same name.
				pMyGUI.CreateForm(pFormName, null);
			}
			pMyGUI.Forms[pFormName].Copy(m_importGUIBuilder.Forms[pFormName], true);

			bUpdate = true;
		}

		// Saves only when at least one form was copied, so answering No to every prompt writes
		// nothing.
		if (bUpdate)
			pMyGUI.Save();

		if (isGBVisible)
		{
			appECMain = this.AppMain;
			appECMain.GUIBuilder.Show(appECMain.MainForm);
		}

		Utils.SetCursor(Cursors.Default);
		Close();
	}
	
	private void frmGUIBuilderImport_Load(System.Object sender, System.EventArgs e)
	{
		CCaptions.LoadCaptions(this.Controls);
		this.Text = CCaptions.GetCaption(2699);
		
		this.AcceptButton = this.btnOK;
		this.CancelButton = this.btnCancel;

		int nIndex;
		System.IO.FileInfo info;
		string name;
		int resIndex;
		info = new System.IO.FileInfo(FilePath);
		this.m_importGUIBuilder = new CGUIBuilder();
		// For C:\Work\proj.gui, ProjectDir becomes C:\Work\ and ProjectName becomes proj, because
		// the name is cut at the first dot.
		this.m_importGUIBuilder.ProjectDir = info.DirectoryName + @"\";
                resIndex = info.Name.IndexOf(".");
		name = info.Name.Substring(0, resIndex);
		this.m_importGUIBuilder.ProjectName = name;
		this.m_importGUIBuilder.Load();
		//populate list box
		
		for (nIndex = 1; nIndex <= this.m_importGUIBuilder.Forms.Count; nIndex++)
		{
			// Forms is indexed from 1 here, so the loop runs from 1 through Count inclusive.
			this.lstForms.Items.Add(this.m_importGUIBuilder.Forms[nIndex].Name);
		}
		Utils.MyPerformScaling(this);
		AppMain.CenterOnMainForm(this);
	}
	
	private void frmGUIBuilderImport_HelpButtonClicked(System.Object sender, System.ComponentModel.CancelEventArgs e)
	{
		//cancel the original event
		e.Cancel = true;
		//show the right help topic
		AppMain.ShowHelp(EHelpID.FileImportGUIBuilder);
	}
	
	private void frmGUIBuilderImport_HelpRequested(System.Object sender, System.Windows.Forms.HelpEventArgs hlpevent)
	{
		AppMain.ShowHelp(EHelpID.FileImportGUIBuilder);
	}
	#endregion

	

	#region  Event Handlers - Passive 
		
	private void lstForms_SelectedIndexChanged(System.Object sender, System.EventArgs e)
	{
		// OK starts disabled and becomes usable on the first selection change.
		btnOK.Enabled = true;
	}
		
	#endregion
	
	
	#region  Method . Property Overrides 

	#endregion
		
	#region  Methods 

	#endregion
		
	#region  Method Actions 
	#endregion
	
	#region  Calculation Methods 
	#endregion
		
	#region  Fault Processing Methods 
	#endregion
		
	}
}

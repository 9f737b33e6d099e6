/*
 * Shows a dialog where the user ticks items in a checkbox tree, then prints or previews them as a
 * single PrintDocument. Print turns the ticked items into a list of SPrintItem entries.
 * MainPageHandler, the PrintPage handler, passes each page to the page handler for the current
 * item's type. Each page handler draws the header through PrintHeader, then as many body lines as
 * fit, and keeps its place between pages in the shared fields m_index and m_pageNumber and in the
 * item's PrintInCycle flag. When an item ends, the next one starts on a new page. Program and
 * include lines are coloured through the parser and PrintColorText only when the chosen printer
 * supports colour.
 */
namespace beldaTo
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	using System.Collections.Generic;

	using beldaNor;
	using System.Runtime.InteropServices;
	
	using System.ComponentModel;
	
	internal partial class frmFilePrint : System.Windows.Forms.Form
	{
		   /// <summary>
		   /// Print, the page handlers and the help handlers all read AppMain, so the caller must
		   /// set it before the dialog is used.
		   /// </summary>
		   public ecCore AppMain;
		   /// <summary>
		   /// Holds the project summary lines. ProjectSummaryPageHandler builds them on the
		   /// summary's first page and clears them after its last page.
		   /// </summary>
		   private List<string> m_linesToPrint;
		   /// <summary>
		   /// Print rebuilds this list on each call. Items print in list order, and
		   /// m_printItemIndex points at the one being printed.
		   /// </summary>
		   private List<frmFilePrint.SPrintItem> m_printItems;
		   /// <summary>
		   /// Set on every page of an IO label item to the project list for that item's IOGroup.
		   /// </summary>
		   private List<SIOLabel> m_ioLabels;
		   private bool m_checking;
		   /// <summary>
		   /// Stays open across all the pages of one program or include file, so each page reads on
		   /// from where the last one stopped.
		   /// </summary>
		   private StreamReader m_streamToPrint;
		   /// <summary>
		   /// Every handler derives its line height, and so its row positions and lines per page,
		   /// from this font.
		   /// </summary>
		   private Font m_printFont;
		   private Font m_printUnderlineFont;
		   /// <summary>
		   /// Loaded on the first page of the user error item and reused for the rest of its pages.
		   /// </summary>
		   private List<CProject.SUserError> m_userErrors;
		   /// <summary>
		   /// Loaded on the first page of a point file item and disposed after its last point.
		   /// </summary>
		   private ecPointEditor m_dgPoints;
		   private ecGroupBox gboxFiles;
		   private PrintDialog printDlg;
		   private ecButton btnPrint;
		   private ecButton btnCancel;
		   private ecButton btnFont;
		   private FontDialog fontDlg;
		   private ecButton btnPreview;
		   private ecLabel lblSelectItems;
		   private TreeView treePrint;
		   private TreeView treeView1;
		   /// <summary>
		   /// Print queues IO label items only when this is true and the IOLabels tree node is
		   /// ticked.
		   /// </summary>
		   private System.Boolean m_ioLabelsExist;
		   private System.ComponentModel.Container components;
		   /// <summary>
		   /// Index into m_printItems of the item being printed. MainPageHandler advances it and
		   /// sets it back to 0 after the last item.
		   /// </summary>
		   private System.Int32 m_printItemIndex;
		   /// <summary>
		   /// Shared row cursor. IO label, point, summary and user error items each set it to 0 on
		   /// their first page and carry it over to the next page.
		   /// </summary>
		   private System.Int32 m_index;
		   /// <summary>
		   /// Each item sets this to 1 on its first page and adds one for each further page.
		   /// PrintHeader prints it, so page numbers restart for every item.
		   /// </summary>
		   private System.Int32 m_pageNumber;
		   /// <summary>
		   /// Copied from the chosen printer's SupportsColor after the print dialog closes.
		   /// ProgramFilePageHandler reads it to decide between coloured and plain output.
		   /// </summary>
		   private System.Boolean m_printColor;
		   private System.Boolean m_userErrorsExist;
		
		/// <summary>
		/// Carries a file's display text, path and type. AddOneSourceFile reads Text and Path from
		/// it.
		/// </summary>
		public struct SPrintFile
		{
			public string Path;
			public string Text;
			public int FileType;
			/// <summary>
			/// Returns Text, so wherever the struct is turned into a string, such as by a list or
			/// tree control, the display text is shown.
			/// </summary>
			public override string ToString()
			{
				return Text;
			}
			public SPrintFile(string text, string path, int fileType)
			{
				this.Text = text;
				this.Path = path;
				this.FileType = fileType;
			}
		}
		
		/// <summary>
		/// A class, not a struct, so when a page handler sets PrintInCycle on the item it receives,
		/// the change stays on the entry in m_printItems for the item's later pages.
		/// </summary>
		public class SPrintItem
		{
			
			public frmFilePrint.EPrintDocTypes PrintDocType;
			public string Path;
			public string FileName;
			public int IOGroup;
			
			public string Title2;
			public bool CenterTitle2;
			public string Title3;
			public bool CenterTitle3;
			/// <summary>
			/// False until the item's first page has been set up. The page handlers use it to tell
			/// a first page from a continuation page and set it back to false when the item ends.
			/// </summary>
			public bool PrintInCycle;
		}

		/// <summary>
		/// Only builds the controls. AppMain is set separately.
		/// </summary>
		public frmFilePrint()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Builds the controls. Print and Preview start disabled and are enabled by
		/// UpdatePrintButton once a tree node is ticked.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFilePrint));
			this.gboxFiles = new ecGroupBox();
			this.lblSelectItems = new ecLabel();
			this.treePrint = new TreeView();
			this.btnPrint = new ecButton();
			this.btnCancel = new ecButton();
			this.btnFont = new ecButton();
			this.printDlg = new PrintDialog();
			this.fontDlg = new FontDialog();
			this.btnPreview = new ecButton();
			this.gboxFiles.SuspendLayout();
			this.SuspendLayout();
			//
			// gboxFiles
			//
			this.gboxFiles.Controls.Add(this.lblSelectItems);
			this.gboxFiles.Controls.Add(this.treePrint);
			this.gboxFiles.Location = new Point(4, 0);
			this.gboxFiles.Name = "gboxFiles";
			this.gboxFiles.Size = new Size(236, 208);
			this.gboxFiles.TabIndex = 0;
			this.gboxFiles.TabStop = false;
			//
			// lblSelectItems
			//
			this.lblSelectItems.AutoSize = true;
			this.lblSelectItems.CaptionID = 1402;
			this.lblSelectItems.Location = new Point(12, 20);
			this.lblSelectItems.Name = "lblSelectItems";
			this.lblSelectItems.Size = new Size(102, 13);
			this.lblSelectItems.TabIndex = 0;
			this.lblSelectItems.Text = "&Select items to print:";
			//
			// treePrint
			//
			this.treePrint.CheckBoxes = true;
			this.treePrint.Location = new Point(12, 36);
			this.treePrint.Name = "treePrint";
			this.treePrint.Size = new Size(208, 156);
			this.treePrint.TabIndex = 1;
			this.treePrint.AfterCheck += new TreeViewEventHandler(this.treePrint_AfterCheck);
			//
			// btnPrint
			//
			this.btnPrint.CaptionID = 35;
			this.btnPrint.Enabled = false;
			this.btnPrint.Location = new Point(252, 8);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new Size(80, 24);
			this.btnPrint.TabIndex = 1;
			this.btnPrint.Text = "&Print...";
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			//
			// btnCancel
			//
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new Point(252, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			// btnFont
			//
			this.btnFont.CaptionID = 1430;
			this.btnFont.Location = new Point(252, 124);
			this.btnFont.Name = "btnFont";
			this.btnFont.Size = new Size(80, 24);
			this.btnFont.TabIndex = 4;
			this.btnFont.Text = "&Font...";
			this.btnFont.UseVisualStyleBackColor = true;
			this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			//
			// printDlg
			//
			this.printDlg.UseEXDialog = true;
			//
			// btnPreview
			//
			this.btnPreview.CaptionID = 1404;
			this.btnPreview.Enabled = false;
			this.btnPreview.Location = new Point(252, 40);
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.Size = new Size(80, 24);
			this.btnPreview.TabIndex = 2;
			this.btnPreview.Text = "Pre&view...";
			this.btnPreview.UseVisualStyleBackColor = true;
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			//
			// frmFilePrint
			//
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(344, 214);
			this.Controls.Add(this.btnPreview);
			this.Controls.Add(this.btnFont);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.gboxFiles);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = (Icon) resources.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFilePrint";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Print";
			this.Load += new System.EventHandler(this.frmFilePrint_Load);
			this.HelpButtonClicked += new CancelEventHandler(this.frmFilePrint_HelpButtonClicked);
			this.HelpRequested += new HelpEventHandler(this.frmFilePrint_HelpRequested);
			this.gboxFiles.ResumeLayout(false);
			this.gboxFiles.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Adds one source file item with a centred-off subtitle built from the display text and a
		/// second line showing the file's last write time in the "G" (general date and long time)
		/// format. IOGroup is always 0 for files.
		/// </summary>
		private void AddOneSourceFile(frmFilePrint.EPrintDocTypes docType, object printFile)
		{
			//printFile is a frmFilePrint.SPrintFile
			int ioGroup = 0;
			FileInfo info1 = new FileInfo(((frmFilePrint.SPrintFile) printFile).Path);
			string title2 = string.Format(CCaptions.GetCaption(1497), ((frmFilePrint.SPrintFile) printFile).Text);
			DateTime dtLastModified = info1.LastWriteTime;
			string title3 = string.Format(CCaptions.GetCaption(1498), dtLastModified.ToString("G"));
			this.AddPrintItem(docType, ioGroup, ((frmFilePrint.SPrintFile) printFile).Text, ((frmFilePrint.SPrintFile) printFile).Path, title2, false, title3, false);
		}

		/// <summary>
		/// Every item starts with PrintInCycle false, so its handler sets itself up on the item's
		/// first page. Title2 and Title3 must not be null, because PrintHeader reads their Length;
		/// callers pass "" when there is no title.
		/// </summary>
		private void AddPrintItem(frmFilePrint.EPrintDocTypes docType, int ioGroup, string fileName, string path, string title2, [MarshalAs(UnmanagedType.U1)]
		bool centerTitle2, string title3, [MarshalAs(UnmanagedType.U1)]
		bool centerTitle3)
		{
			frmFilePrint.SPrintItem si = new frmFilePrint.SPrintItem();
			si.PrintDocType = docType;
			si.IOGroup = ioGroup;
			si.FileName = fileName;
			si.Path = path;
			si.Title2 = title2;
			si.CenterTitle2 = centerTitle2;
			si.Title3 = title3;
			si.CenterTitle3 = centerTitle3;
			si.PrintInCycle = false;
			this.m_printItems.Add(si);
		}

		/// <summary>
		/// Prints one IO label group as a table: one row per label, followed by a blank line. A
		/// group that needs more pages keeps its position in m_index.
		/// </summary>
		private void IOLabelsPageHandler(frmFilePrint.SPrintItem printItem, PrintPageEventArgs e)
		{
			int printedLines;
			
			int strId = 0;
			float fTop = this.m_printFont.GetHeight(e.Graphics);
			Rectangle tempVar = e.MarginBounds;
			float xPos = (float) (tempVar.Left);
			Rectangle tempVar2 = e.MarginBounds;
			float yPos = (float) (tempVar2.Top);
			StringFormat sf = new StringFormat();
			
			// First page of this item: reset the page number and the row cursor. Continuation
			// pages skip this and go on from m_index.
			if (! printItem.PrintInCycle) {
				printItem.PrintInCycle = true;
				this.m_pageNumber = 1;
				this.m_index = 0;
			}
			
			//GET LIST
			switch (printItem.IOGroup) {
				// Group numbers 0 to 8 match the IOGroup values Print assigns, in the same order:
				// input, output and memory, each as bit, byte and word.
				case 0:
					this.m_ioLabels = AppMain.Project.InputBitLabels;
					strId = 1483;
					break;
				case 1:
					this.m_ioLabels = AppMain.Project.InputByteLabels;
					strId = 1484;
					break;
				case 2:
					this.m_ioLabels = AppMain.Project.InputWordLabels;
					strId = 1485;
					break;
				case 3:
					this.m_ioLabels = AppMain.Project.OutputBitLabels;
					strId = 1486;
					break;
				case 4:
					this.m_ioLabels = AppMain.Project.OutputByteLabels;
					strId = 1487;
					break;
				case 5:
					this.m_ioLabels = AppMain.Project.OutputWordLabels;
					strId = 1488;
					break;
				case 6:
					this.m_ioLabels = AppMain.Project.MemoryBitLabels;
					strId = 1489;
					break;
				case 7:
					this.m_ioLabels = AppMain.Project.MemoryByteLabels;
					strId = 1490;
					break;
				case 8:
					this.m_ioLabels = AppMain.Project.MemoryWordLabels;
					strId = 1491;
					break;
			}
			
			AppMain.IOLabelEditor.SortIOLabels(this.m_ioLabels);
			
			Rectangle tempVar3 = e.MarginBounds;
			// int Height divided by a float line height gives a float. For example, a 1000-unit
			// margin height with a 16-unit line gives 62.5, so rows 0 to 62 pass the loop test.
			float maxLines = (float) (tempVar3.Height / fTop);
			printedLines = this.PrintHeader(printItem, e);
			string strDesc = CCaptions.GetCaption(strId);
			string strLabel = CCaptions.GetCaption(911);
			string strNo = CCaptions.GetCaption(912);
			// The column header uses the same widths as the rows below, left-aligned to 11 and 16
			// characters, so the columns line up only with a fixed-pitch font.
			string line = string.Format("{0, -11} {1, -16} {2}", strDesc, strLabel, strNo);
			e.Graphics.DrawString(line, this.m_printFont, Brushes.Black, xPos, printedLines * fTop + yPos, sf);
			
			printedLines = printedLines + 1;
			// Drawing "" paints nothing. Only the counter increase after it matters, which leaves
			// one blank line.
			e.Graphics.DrawString("", this.m_printFont, Brushes.Black, xPos, printedLines * fTop + yPos, sf);
			
			printedLines = printedLines + 1;
			
			while (printedLines < maxLines)
			{
				if (this.m_index >= m_ioLabels.Count) {
					break;
				}
				line = string.Format("{0, -11} {1, -16} {2}", this.m_ioLabels[this.m_index].Index, this.m_ioLabels[this.m_index].Label, this.m_ioLabels[this.m_index].Description);
				e.Graphics.DrawString(line, this.m_printFont, Brushes.Black, xPos, printedLines * fTop + yPos, sf);
				
				printedLines = printedLines + 1;
				e.Graphics.DrawString("", this.m_printFont, Brushes.Black, xPos, printedLines * fTop + yPos, sf);
				
				printedLines = printedLines + 1;
				this.m_index = this.m_index + 1;
			}
			
			// Labels left over mean another page of this same item. Otherwise PrintInCycle is
			// cleared so MainPageHandler moves on to the next item.
			if (this.m_index < m_ioLabels.Count) {
				e.HasMorePages = true;
				this.m_pageNumber = this.m_pageNumber + 1;
			}
			else {
				e.HasMorePages = false;
				printItem.PrintInCycle = false;
			}
		}

		/// <summary>
		/// PrintPage handler for the whole document. The sub-handler sets HasMorePages only for its
		/// own item.
		/// </summary>
		private void MainPageHandler(object sender, PrintPageEventArgs e)
		{
			frmFilePrint.SPrintItem printItem = this.m_printItems[this.m_printItemIndex];
			switch (printItem.PrintDocType)
			{
				case EPrintDocTypes.Program: case EPrintDocTypes.Include: 
					this.ProgramFilePageHandler(printItem, e);
					break;
				case EPrintDocTypes.Points: 
					this.PointFilePageHandler(printItem, e);
					break;
				case EPrintDocTypes.ProjectSummary: 
					this.ProjectSummaryPageHandler(printItem, e);
					break;
				case EPrintDocTypes.IOLabels: 
					this.IOLabelsPageHandler(printItem, e);
					break;
				case EPrintDocTypes.UserErrors: 
					this.UserErrorsPageHandler(printItem, e);
					break;
			}
			// When the current item is finished, HasMorePages is forced true if items remain, so
			// the next item starts on a new page. After the last item the index goes back to 0, so
			// printing the same document again starts from the first item.
			if (!e.HasMorePages) {
				this.m_printItemIndex = this.m_printItemIndex + 1;
				if (this.m_printItemIndex < this.m_printItems.Count) {
					e.HasMorePages = true;
				}
				else {
					this.m_printItemIndex = 0;
				}
			}
		}

		/// <summary>
		/// Prints each defined point of a point file as six lines: label, coordinates, R/S/T,
		/// attributes, joint flags and a blank line.
		/// </summary>
		private void PointFilePageHandler(frmFilePrint.SPrintItem printItem, PrintPageEventArgs e)
		{
			CRobotPoint p;
			int printedLines;
			float yPos;
			
			Rectangle tempVar = e.MarginBounds;
			float xPos = (float) (tempVar.Left);
			Rectangle tempVar2 = e.MarginBounds;
			float yPos2 = (float) (tempVar2.Top);
			// On the first page the point file is loaded into a fresh editor object, and that
			// object is used for the rest of the item's pages.
			if (!printItem.PrintInCycle) {
				this.m_dgPoints = new ecPointEditor();
				this.m_dgPoints.LoadFile(printItem.Path);
				printItem.PrintInCycle = true;
				this.m_pageNumber = 1;
				this.m_index = 0;
			}
			
			
			printedLines = this.PrintHeader(printItem, e);
			
			Rectangle tempVar3 = e.MarginBounds;
			float maxLines = (float) (tempVar3.Height / this.m_printFont.GetHeight(e.Graphics));
			// numLines runs three ahead of printedLines, so the loop stops three lines before the
			// margin-based limit. For example, a header of 4 lines starts numLines at 7.
			float numLines = printedLines + 3;
			while (numLines < maxLines)
			{
				if (this.m_index >= m_dgPoints.NumberOfPoints) {
					break;
				}
				
				p = m_dgPoints[m_index];
				// Points that are not defined print nothing but still move m_index on, so gaps in
				// the point numbering use no page space.
				if (p.Defined) {
					string line = string.Format("{0, -14} {1}", "Point:", p.Number);
					if (!string.IsNullOrEmpty(p.Label)) {
						line += ", " + p.Label;
					}
					if (p.Description.Length > 0) {
						line += ", " + p.Description;
					}
					yPos = this.m_printFont.GetHeight(e.Graphics) * printedLines + yPos2;
					e.Graphics.DrawString(line, this.m_printFont, Brushes.Black, xPos, yPos, new StringFormat());
					
					printedLines = printedLines + 1;
					numLines = numLines + 1;
					
					// Each value is right-aligned in 9 characters with three decimals, so 12.5
					// prints as "   12.500".
					line = string.Format("{0, -14} X:{1, 9:####0.000} Y:{2, 9:####0.000} Z:{3, 9:####0.000} U:{4, 9:####0.000} V:{5, 9:####0.000} W:{6, 9:####0.000}", "Coordinates:", p.X, p.Y, p.Z, p.U, p.V, p.W);
					yPos = this.m_printFont.GetHeight(e.Graphics) * printedLines + yPos2;
					e.Graphics.DrawString(line, this.m_printFont, Brushes.Black, xPos, yPos, new StringFormat());
					
					printedLines = printedLines + 1;
					numLines = numLines + 1;
					
					line = string.Format("{0, -14} R:{1, 9:####0.000} S:{2, 9:####0.000} T:{3, 9:####0.000}", " ", p.R, p.S, p.T);
					yPos = this.m_printFont.GetHeight(e.Graphics) * printedLines + yPos2;
					e.Graphics.DrawString(line, this.m_printFont, Brushes.Black, xPos, yPos, new StringFormat());
					
					printedLines = printedLines + 1;
					numLines = numLines + 1;
					
					int local = p.Local;
					string localStr;
					string heightStr;
					string elbowStr;
					string flipStr;
					// Values of 256 and up print as CNV(n) with n = local − 255, so 256 prints as
					// CNV(1) and 257 as CNV(2). Lower values print as plain numbers.
					if (local >= 256) {
						localStr = string.Format("CNV({0})", (local - 255));
					}
					else {
						localStr = local.ToString();
					}
					
					// Turns the three boolean pose flags into words: Lefty or Righty for the hand,
					// Below or Above for the elbow, and Flip or NoFlip for the wrist.
					if (p.Lefty) {
						heightStr = "Lefty";
					}
					else {
						heightStr = "Righty";
					}
					if (p.Below) {
						elbowStr = "Below";
					}
					else {
						elbowStr = "Above";
					}
					if (p.Flip) {
						flipStr = "Flip";
					}
					else {
						flipStr = "NoFlip";
					}
					line = string.Format("{0, -14} Local:{1, -2}  Hand:{2, -6}  Elbow:{3}  Wrist:{4, -6}", "Attributes:", localStr, heightStr, elbowStr, flipStr);
					
					yPos = this.m_printFont.GetHeight(e.Graphics) * printedLines + yPos2;
					e.Graphics.DrawString(line, this.m_printFont, Brushes.Black, xPos, yPos, new StringFormat());
					
					printedLines = printedLines + 1;
					numLines = numLines + 1;
					
					line = string.Format("{0, -14} J1Flag:{1}  J2Flag:{2}  J4Flag:{3}  J6Flag:{4}  J1Angle:{5}  J4Angle:{6}", " ", p.J1Flag, p.J2Flag, p.J4Flag, p.J6Flag, p.J1Angle, p.J4Angle);
					yPos = this.m_printFont.GetHeight(e.Graphics) * printedLines + yPos2;
					e.Graphics.DrawString(line, this.m_printFont, Brushes.Black, xPos, yPos, new StringFormat());
					printedLines = printedLines + 1;
					numLines = numLines + 1;
					
					yPos = this.m_printFont.GetHeight(e.Graphics) * printedLines + yPos2;
					e.Graphics.DrawString("", this.m_printFont, Brushes.Black, xPos, yPos, new StringFormat());
					
					printedLines = printedLines + 1;
					numLines = numLines + 1;
				}
				
				this.m_index = this.m_index + 1;
			}
			
			// If points remain, this same item continues on the next page. Otherwise the editor
			// loaded on the first page is disposed.
			if (this.m_index < m_dgPoints.NumberOfPoints) {
				e.HasMorePages = true;
				this.m_pageNumber = this.m_pageNumber + 1;
			}
			else {
				e.HasMorePages = false;
				printItem.PrintInCycle = false;
				if (m_dgPoints != null) {
					m_dgPoints.Dispose();
				}
			}
		}

		/// <summary>
		/// Shared by Print and Preview. Each call rebuilds the fonts and the item list from the
		/// current preferences and tree ticks.
		/// </summary>
		private void Print([MarshalAs(UnmanagedType.U1)]
		bool preview)
		{
			PrintDocument eprint = new PrintDocument();
			
			// The font is rebuilt from preferences on each call, so a font picked with the Font
			// button takes effect on the next print. Bold is added through a second Font built
			// from the first.
			this.m_printFont = new Font(this.AppMain.Preferences.Printing.Font.Name, this.AppMain.Preferences.Printing.Font.Size);
			if (this.AppMain.Preferences.Printing.Font.Bold) {
				this.m_printFont = new Font(m_printFont, FontStyle.Bold);
			}
			this.m_printUnderlineFont = new Font(this.m_printFont, FontStyle.Underline);
			
			this.m_printItems = new List<frmFilePrint.SPrintItem>();
			
			this.m_printItemIndex = 0;
			
			// Tree nodes are looked up by key, so the tree must contain nodes keyed Summary,
			// IOLabels and UserErrors.
			if (this.treePrint.Nodes["Summary"].Checked) {
				string blank = "";
				this.AddPrintItem(frmFilePrint.EPrintDocTypes.ProjectSummary, 0, blank, blank, blank, false, CCaptions.GetCaption(1520), true);
			}
			
			// The arguments 1, 2 and 3 equal the EPrintDocTypes values Program, Include and
			// Points.
			this.AddSourceFiles(1);
			this.AddSourceFiles(2);
			this.AddSourceFiles(3);
			
			// Queues one item per non-empty label group, with IOGroup 0 to 8 matching the switch
			// in IOLabelsPageHandler. Empty groups are left out, so they get no pages.
			if (this.m_ioLabelsExist && this.treePrint.Nodes["IOLabels"].Checked) {
				if (AppMain.Project.InputBitLabels.Count > 0) {
					string blank = "";
					this.AddPrintItem(frmFilePrint.EPrintDocTypes.IOLabels, 0, blank, blank, blank, false, CCaptions.GetCaption(1514), true);
				}
				
				if (AppMain.Project.InputByteLabels.Count > 0) {
					string blank = "";
					this.AddPrintItem(frmFilePrint.EPrintDocTypes.IOLabels, 1, blank, blank, blank, false, CCaptions.GetCaption(1514), true);
				}
				
				if (AppMain.Project.InputWordLabels.Count > 0) {
					string blank = "";
					this.AddPrintItem(frmFilePrint.EPrintDocTypes.IOLabels, 2, blank, blank, blank, false, CCaptions.GetCaption(1514), true);
				}
				
				if (AppMain.Project.OutputBitLabels.Count > 0) {
					string blank = "";
					this.AddPrintItem(frmFilePrint.EPrintDocTypes.IOLabels, 3, blank, blank, blank, false, CCaptions.GetCaption(1514), true);
				}
				
				if (AppMain.Project.OutputByteLabels.Count > 0) {
					string blank = "";
					this.AddPrintItem(frmFilePrint.EPrintDocTypes.IOLabels, 4, blank, blank, blank, false, CCaptions.GetCaption(1514), true);
				}
				
				if (AppMain.Project.OutputWordLabels.Count > 0) {
					string blank = "";
					this.AddPrintItem(frmFilePrint.EPrintDocTypes.IOLabels, 5, blank, blank, blank, false, CCaptions.GetCaption(1514), true);
				}
				
				if (AppMain.Project.MemoryBitLabels.Count > 0) {
					string blank = "";
					this.AddPrintItem(frmFilePrint.EPrintDocTypes.IOLabels, 6, blank, blank, blank, false, CCaptions.GetCaption(1514), true);
				}
				
				if (AppMain.Project.MemoryByteLabels.Count > 0) {
					string blank = "";
					this.AddPrintItem(frmFilePrint.EPrintDocTypes.IOLabels, 7, blank, blank, blank, false, CCaptions.GetCaption(1514), true);
				}
				
				if (AppMain.Project.MemoryWordLabels.Count > 0) {
					string blank = "";
					this.AddPrintItem(frmFilePrint.EPrintDocTypes.IOLabels, 8, blank, blank, blank, false, CCaptions.GetCaption(1514), true);
				}
			}
			
			if (this.m_userErrorsExist && this.treePrint.Nodes["UserErrors"].Checked) {
				string blank = "";
				this.AddPrintItem(frmFilePrint.EPrintDocTypes.UserErrors, 0, blank, blank, blank, false, CCaptions.GetCaption(1864), true);
			}
			
			bool bPrintedFile = false;
			
			try {
				eprint.PrintPage += new PrintPageEventHandler(this.MainPageHandler);
				// Margins are in hundredths of an inch, so there is a half-inch margin on every
				// side. The page handlers lay out rows inside MarginBounds.
				eprint.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);
				
				// Whole-document printing only: the current page, page range and selection options
				// are turned off.
				PrintDialog dlg = new PrintDialog();
				dlg.AllowCurrentPage = false;
				dlg.AllowPrintToFile = true;
				dlg.AllowSomePages = false;
				dlg.AllowSelection = false;
				dlg.Document = eprint;
				
				if (dlg.ShowDialog() == DialogResult.OK) {
					this.m_printColor = eprint.PrinterSettings.SupportsColor;
					// The preview runs the same PrintPage handlers against the same document. Only
					// real printing sets bPrintedFile.
					if (preview) {
						PrintPreviewDialog preview_dialog = new PrintPreviewDialog();
						preview_dialog.Document = eprint;
						preview_dialog.StartPosition = FormStartPosition.CenterScreen;
						preview_dialog.WindowState = FormWindowState.Maximized;
						preview_dialog.ShowDialog();
					}
					else {
						eprint.Print();
						bPrintedFile = true;
					}
				}
			} catch (Exception ex) {
				// If do not catch here the standard runtime message is shown.
				Utils.MsgBox(ex.Message);
			}
			
			// The form closes only after a real print. After a preview or a cancelled print
			// dialog, the user can change the selection and try again.
			if (bPrintedFile) {
				this.Close();
			}
			
			
			
		}
		
		/// <summary>
		/// Draws text that holds colour tags of the form `cf&lt;number&gt; followed by a space.
		/// Each tag changes the brush for the text after it, and the tag itself is not drawn.
		/// </summary>
		private void PrintColorText(string text, float x, float y, PrintPageEventArgs e)
		{
			int xend;
			
			// Example: for "x `cf12 y" the tag is at 2. "x " is drawn in black, the code "12" sits
			// between index 5 and the space at 7, and the rest, "y", is drawn in red.
			int iColorTagLoc = text.IndexOf("`cf");
			SolidBrush nextBrush = new SolidBrush(Color.Black);
			SizeF measureSizeBorder = default(SizeF);
			string measureStr;
			StringFormat sf = StringFormat.GenericTypographic;
			
			if (iColorTagLoc >= 0)
			{
				do
				{
					string sTmp = text.Substring(0, iColorTagLoc); //print the first part of the string that is not colored.
					e.Graphics.DrawString(sTmp, this.m_printFont, nextBrush, x, y);
					measureStr = sTmp;
					// GenericTypographic measuring leaves out trailing spaces, so spaces are
					// swapped for '-' first. With the fixed-pitch font the Font button requires,
					// both characters have the same width.
					measureStr = measureStr.Replace(' ', '-');
					measureSizeBorder = e.Graphics.MeasureString(measureStr, m_printFont, 1000, sf);
					x = (float) measureSizeBorder.Width + x;
					
					//Get the index of the space after the color number
					xend = text.IndexOf(" ", iColorTagLoc);
					
					//Extract the color number and put into sTmp
					iColorTagLoc = iColorTagLoc + 3;
					// The tag's first three characters are skipped, and the number runs up to the
					// next space. The text then restarts after that space, so the separating space
					// is never drawn.
					string sColorCode = text.Substring(iColorTagLoc, xend - iColorTagLoc);
					text = text.Substring(xend + 1);
					
					int nextColor = int.Parse(sColorCode);
					
					if (nextBrush != null) {
						nextBrush.Dispose();
					}
					// Codes 2, 9 and 12 give green, blue and red. Any other number gives black. A
					// colour lasts until the next tag or the end of the line.
					switch (nextColor)
					{
						case 2: 
							nextBrush = new SolidBrush(Color.Green);
							break;
						case 9: 
							nextBrush = new SolidBrush(Color.Blue);
							break;
						case 12: 
							nextBrush = new SolidBrush(Color.Red);
							break;
						default: 
							nextBrush = new SolidBrush(Color.Black);
							break;
					}
					
					//see if there are more to color
					iColorTagLoc = text.IndexOf("`cf");
				} while (iColorTagLoc >= 0);
			}
			
			
			//Write the rest of the string that was not colored after the last colored.
			e.Graphics.DrawString(text, this.m_printFont, nextBrush, x, y);
		}

		private void ProgramFilePageHandler(frmFilePrint.SPrintItem printItem, PrintPageEventArgs e)
		{
			string sLine = null;
			float printedLines;
			
			string parsetext = null;
			
			float maxLines;
			string tab;
			
			
			Rectangle tempVar = e.MarginBounds;
			float xPos = (float) (tempVar.Left);
			Rectangle tempVar2 = e.MarginBounds;
			float yPos2 = (float) (tempVar2.Top);
			float yPos;
			float lineHeight = this.m_printFont.GetHeight(e.Graphics);
			sLine = null;
			StringFormat sf = new StringFormat();
			
			
			//If the program file is not already being printed, open the file to print this portion
			if (! printItem.PrintInCycle) {
				// The stream is opened on the item's first page only and stays open in
				// m_streamToPrint until the file ends.
				this.m_streamToPrint = ecCore.GetNewEncStreamReader(printItem.Path);
				printItem.PrintInCycle = true;
				this.m_pageNumber = 1;
			}
			
			int nTabStops = AppMain.Preferences.Editor.TabStops;
			// Builds a string of TabStops spaces. With TabStops 4 the format is "{0,4}", which
			// pads " " to four spaces, and each tab in a line becomes that string.
			tab = "{0," + nTabStops.ToString();
			tab = tab + "}";
			tab = string.Format(tab, " ");
			
			Rectangle tempVar3 = e.MarginBounds;
			maxLines = (float) (tempVar3.Height / lineHeight);
			printedLines = this.PrintHeader(printItem, e);
			
			//Print lines
			while (printedLines < maxLines)
			{
				sLine = this.m_streamToPrint.ReadLine();
				// End of file ends this page early. The null left in sLine then marks the item as
				// finished below.
				if (sLine == null) {
					break;
				}
				
				//check if sLine got a value from reader line reading above
				if (!string.IsNullOrEmpty(sLine)) {
					sLine = sLine.Replace("\t", tab);
					yPos = printedLines * lineHeight + yPos2;
					
					if (m_printColor) {
						//the "printColor" is not just for having a color display but also whether the printer
						//supports a color display.
						if (printItem.PrintDocType == EPrintDocTypes.Program) {
							// The parser check fills parsetext with the line for PrintColorText to
							// draw. Program files use CheckSyntax, and include files use
							// CheckIncSyntax.
							AppMain.Parser.SpelParser.CheckSyntax(sLine, printItem.FileName, 1, ref sLine, ref parsetext);
						}
						else {
							AppMain.Parser.SpelParser.CheckIncSyntax(sLine, printItem.FileName, 1, ref sLine, ref parsetext);
						}
						
						this.PrintColorText(parsetext, xPos, yPos, e);
					}
					else {
						e.Graphics.DrawString(sLine, this.m_printFont, Brushes.Black, xPos, yPos, sf);
					}
				}
				printedLines = printedLines + 1;
			}
			
			// A non-null sLine means the page filled before the file ended, so the same file goes
			// on to the next page. Null means the file is done and the stream is released.
			if (sLine != null) {
				e.HasMorePages = true;
				this.m_pageNumber = this.m_pageNumber + 1;
			}
			else {
				e.HasMorePages = false;
				printItem.PrintInCycle = false;
				this.m_streamToPrint.Close();
				if (m_streamToPrint != null) {
					m_streamToPrint.Dispose();
				}
			}
		}

		private void ProjectSummaryPageHandler(frmFilePrint.SPrintItem printItem, PrintPageEventArgs e)
		{
			float printedLines;
			float lineHeight = this.m_printFont.GetHeight(e.Graphics);
			
			Rectangle tempVar = e.MarginBounds;
			float xPos = (float) (tempVar.Left);
			Rectangle tempVar2 = e.MarginBounds;
			float yPos = (float) (tempVar2.Top);
			if (! printItem.PrintInCycle) {
				printItem.PrintInCycle = true;
				this.m_pageNumber = 1;
				// The summary lines are built once, on the first page, and later pages print from
				// them. Each file name is indented by four spaces under its section heading, and
				// each section ends with a blank line.
				this.m_linesToPrint = new List<string>();
				this.m_index = 0;
				
				
				//Create Strings By File To Be Printed
				this.m_linesToPrint.Add(CCaptions.GetCaption(1522));
				
				foreach (CProgramFile program in this.AppMain.Project.ProgramFiles)
				{
					this.m_linesToPrint.Add(string.Format("    {0}", program.FileName));
				}
				
				this.m_linesToPrint.Add("");
				this.m_linesToPrint.Add(CCaptions.GetCaption(1523));
				foreach (CPointFile pt in this.AppMain.Project.PointFiles)
				{
					this.m_linesToPrint.Add(string.Format("    {0}", pt.FileName));
				}
				this.m_linesToPrint.Add("");
				
			}
			
			printedLines = this.PrintHeader(printItem, e);
			
			Rectangle tempVar3 = e.MarginBounds;
			float maxLines = (float) (tempVar3.Height / lineHeight);
			// One summary line per row. m_index carries the next line over to the following page.
			while (printedLines < maxLines)
			{
				if (this.m_index >= this.m_linesToPrint.Count) {
					break;
				}
				
				e.Graphics.DrawString(this.m_linesToPrint[this.m_index], this.m_printFont, Brushes.Black, xPos, printedLines * lineHeight + yPos, new StringFormat());
				
				printedLines = printedLines + 1;
				this.m_index = this.m_index + 1;
			}
			
			
			if (this.m_index < this.m_linesToPrint.Count) {
				e.HasMorePages = true;
				this.m_pageNumber = this.m_pageNumber + 1;
			}
			else {
				e.HasMorePages = false;
				printItem.PrintInCycle = false;
				this.m_linesToPrint.Clear();
			}
		}

		/// <summary>
		/// Draws the header and returns the first free row for the body. The top row holds the
		/// project name on the left, the version in the centre and the page number on the right,
		/// all in one margin-width rectangle.
		/// </summary>
		private int PrintHeader(frmFilePrint.SPrintItem printItem, PrintPageEventArgs e)
		{
			StringFormat sf = new StringFormat();
			RectangleF rect;
			float fTop;
			int printedLines;
			float yPos;
			
			Rectangle tempVar = e.MarginBounds;
			float xPos = (float) (tempVar.Left);
			Rectangle tempVar2 = e.MarginBounds;
			float yPos2 = (float) (tempVar2.Top);
			
			fTop = this.m_printFont.GetHeight(e.Graphics);
			
			string projString = string.Format(CCaptions.GetCaption(1496), this.AppMain.Project.Name);
			string versString = "MIVOLIX RC+ v" + ecCore.GetDisplayVersion();
			string pageString = string.Format(CCaptions.GetCaption(1495), this.m_pageNumber);
			
			sf = new StringFormat();
			
			Rectangle tempVar3 = e.MarginBounds;
			rect = new RectangleF(xPos, yPos2, (float) (tempVar3.Width), fTop);
			sf.Alignment = StringAlignment.Near;
			e.Graphics.DrawString(projString, this.m_printFont, Brushes.Black, rect, sf);
			sf.Alignment = StringAlignment.Center;
			e.Graphics.DrawString(versString, this.m_printFont, Brushes.Black, rect, sf);
			sf.Alignment = StringAlignment.Far;
			e.Graphics.DrawString(pageString, this.m_printFont, Brushes.Black, rect, sf);
			
			printedLines = 1;
			yPos = (float) (fTop + yPos2);
			
			// If only Title3 is set, an empty Title2 row is still used, so Title3 always sits on
			// the third row. IO label and user error items, whose Title2 is "", get that blank
			// row.
			if (printItem.Title2.Length > 0 || printItem.Title3.Length > 0) {
				if (printItem.CenterTitle2) {
					sf.Alignment = StringAlignment.Center;
				}
				else {
					sf.Alignment = StringAlignment.Near;
				}
				
				Rectangle tempVar4 = e.MarginBounds;
				RectangleF rect1 = new RectangleF(xPos, yPos, (float) (tempVar4.Width), fTop);
				e.Graphics.DrawString(printItem.Title2, this.m_printFont, Brushes.Black, rect1, sf);
				
				yPos = yPos + fTop;
				printedLines = 2;
			}
			
			
			if (printItem.Title3.Length > 0) {
				if (printItem.CenterTitle3) {
					sf.Alignment = StringAlignment.Center;
				}
				else {
					sf.Alignment = StringAlignment.Near;
				}
				
				Rectangle tempVar5 = e.MarginBounds;
				RectangleF rect2 = new RectangleF(xPos, yPos, (float) (tempVar5.Width), fTop);
				e.Graphics.DrawString(printItem.Title3, this.m_printFont, Brushes.Black, rect2, sf);
				printedLines = printedLines + 1;
			}
			// One blank row is added under the header. With both titles the header uses rows 0 to
			// 2 and returns 4. With no titles it returns 2.
			return printedLines + 1;
		}

		/// <summary>
		/// Print and Preview are enabled only while TreeNodesHaveChecks reports a ticked node in
		/// the tree.
		/// </summary>
		private void UpdatePrintButton()
		{
			bool bEnable = ecCore.TreeNodesHaveChecks(this.treePrint.Nodes);
			btnPrint.Enabled = bEnable;
			btnPreview.Enabled = bEnable;
		}

		private void UserErrorsPageHandler(frmFilePrint.SPrintItem printItem, PrintPageEventArgs e)
		{
			int printedLines;
			float yPos;
			string line;
			int index;
			float maxLines;
			
			Rectangle tempVar = e.MarginBounds;
			float xPos = (float) (tempVar.Left);
			Rectangle tempVar2 = e.MarginBounds;
			float yPos2 = (float) (tempVar2.Top);
			
			if (! printItem.PrintInCycle) {
				// The user error list is fetched from the project on the first page only and then
				// paged through with m_index.
				this.m_userErrors = AppMain.Project.GetUserErrors();
				printItem.PrintInCycle = true;
				this.m_pageNumber = 1;
				this.m_index = 0;
			}
			
			Rectangle tempVar3 = e.MarginBounds;
			maxLines = (float) (tempVar3.Height / m_printFont.GetHeight(e.Graphics));
			printedLines = this.PrintHeader(printItem, e);
			
			string strError = CCaptions.GetCaption(1535);
			string strLabel = CCaptions.GetCaption(911);
			string strMessage = CCaptions.GetCaption(914);
			// Column widths of 8 and 16 characters, the same as the rows, so the columns line up
			// under the fixed-pitch print font.
			line = string.Format("{0, -8} {1, -16} {2}", strError, strLabel, strMessage);
			yPos = this.m_printFont.GetHeight(e.Graphics) * printedLines + yPos2;
			e.Graphics.DrawString(line, this.m_printFont, Brushes.Black, xPos, yPos, new StringFormat());
			
			printedLines = printedLines + 1;
			
			// One line per error with no blank line between them. Unlike IO labels, each entry
			// takes a single row.
			while (printedLines < maxLines)
			{
				index = this.m_index;
				if (index >= m_userErrors.Count) {
					break;
				}
				line = string.Format("{0, -8} {1, -16} {2}", this.m_userErrors[this.m_index].error, this.m_userErrors[this.m_index].label, this.m_userErrors[index].message);
				yPos = this.m_printFont.GetHeight(e.Graphics) * printedLines + yPos2;
				e.Graphics.DrawString(line, this.m_printFont, Brushes.Black, xPos, yPos, new StringFormat());
				
				printedLines = printedLines + 1;
				this.m_index = this.m_index + 1;
			}
			
			if (this.m_index < m_userErrors.Count) {
				e.HasMorePages = true;
				this.m_pageNumber = this.m_pageNumber + 1;
			}
			else {
				e.HasMorePages = false;
				printItem.PrintInCycle = false;
			}
		}

		private void frmFilePrint_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Cancelling the event stops the form from switching to context-help mode, and the
			// help topic is opened straight away.
			e.Cancel = true;
			
			AppMain.ShowHelp(EHelpID.FilePrint);
		}

		private void frmFilePrint_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Opens the same topic when help is requested, such as by pressing F1.
			AppMain.ShowHelp(EHelpID.FilePrint);
			
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			Print(false);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnFont_Click(object sender, System.EventArgs e)
		{
			short outBold;
			float outSize;
			object outName;
			
			CMyFont tempFont = new CMyFont();
			
			CMyFont preferenceFont = this.AppMain.Preferences.Printing.Font;
			tempFont.Bold = preferenceFont.Bold;
			tempFont.Name = preferenceFont.Name;
			tempFont.Size = preferenceFont.Size;
			// Only fixed-pitch fonts are offered, because column alignment and PrintColorText's
			// measuring rely on every character having the same width.
			this.fontDlg.FixedPitchOnly = true;
			this.fontDlg.FontMustExist = true;
			this.fontDlg.ShowEffects = false;
			this.fontDlg.AllowVerticalFonts = false;
			this.fontDlg.AllowSimulations = false;
			this.fontDlg.AllowScriptChange = false;
			
			
			
			string oldName = tempFont.Name;
			fontDlg.Font = new Font(oldName, tempFont.Size);
			bool oldBold = tempFont.Bold;
			if (oldBold) {
				fontDlg.Font = new Font(fontDlg.Font, FontStyle.Bold);
			}
			// Sizes are limited to between 9 and 16 points.
			fontDlg.MinSize = 9;
			fontDlg.MaxSize = 16;
			fontDlg.ShowDialog();
			// The dialog opens again, after a message, for as long as the chosen font is italic.
			// Cancelling leaves the font as it was set before the dialog, which is not italic
			// unless the saved preference was.
			if (fontDlg.Font.Italic) {
				do {
					Utils.MsgBox(CCaptions.GetCaption(2434));
					fontDlg.ShowDialog();
				} while (fontDlg.Font.Italic);
			}
			// Preferences are written only when the name, size or bold style actually changed.
			// Cancelling, or confirming the same font, saves nothing.
			if ((oldName != fontDlg.Font.Name) || ((double) tempFont.Size != fontDlg.Font.Size) || ((oldBold != fontDlg.Font.Bold))) {
				outName = fontDlg.Font.Name;
				tempFont.Name = ((string) outName);
				outSize = fontDlg.Font.Size;
				tempFont.Size = (outSize);
				outBold = (byte) ((fontDlg.Font.Bold ? 1 : 0));
				tempFont.Bold = outBold == 1;
				CMyFont filPrinting = this.AppMain.Preferences.Printing.Font;
				filPrinting.Bold = outBold == 1;
				filPrinting.Name = ((string) outName);
				filPrinting.Size = outSize;
				this.AppMain.Preferences.Printing.Save();
			}
			
			return;
		}

		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			Print(true);
		}

		private void treePrint_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Setting subNode.Checked raises AfterCheck again for each child. m_checking is true
			// during that, so those nested calls return at once. Only the outer call cascades, and
			// the buttons are refreshed once.
			if (! m_checking) {
				m_checking = true;
				if (e.Node.Nodes.Count > 0) {
					bool Checked = e.Node.Checked;
					foreach (TreeNode subNode in e.Node.Nodes)
					{
						// Each child change raises AfterCheck, which returns at once because
						// m_checking is set, so only direct children follow the ticked node and
						// grandchildren keep their state.
						subNode.Checked = Checked;
					}
				}
				UpdatePrintButton();
				
				m_checking = false;
			}
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing) {
				// The finally block makes sure base.Dispose still runs if disposing the components
				// throws.
				try {
					if (components != null) {
						components.Dispose();
					}
				} finally {
					base.Dispose(true);
				}
			}
			else {
				base.Dispose(false);
			}
		}
		
		
		/// <summary>
		/// MainPageHandler switches on these values. Program and Include share the program file
		/// handler, and the only difference is which parser check runs when printing in colour.
		/// </summary>
		public enum EPrintDocTypes
		{
			UserErrors = 6,
			IOLabels = 5,
			ProjectSummary = 4,
			Points = 3,
			Include = 2,
			Program = 1
		}
	}
	
}

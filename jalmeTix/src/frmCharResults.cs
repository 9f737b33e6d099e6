/*
 * Shows a fixed-size dialog that lists, per character, what the COcr object found and its score,
 * in a read-only grid. The constructor only stores the COcr object and builds the controls. All
 * data work waits for the Load event, which loads captions, scales and centres the form, then
 * calls InitGrid. InitGrid builds a three-column DataTable, binds it to the grid, styles the
 * columns that binding creates, and fills one row per entry in CharScores.
 */
using System ;
using System.Drawing ;
using System.ComponentModel ;
using System.Windows.Forms ;
using System.Data;

namespace jalmeTix
{
	public class frmCharResults : System.Windows.Forms.Form
    {
        private Infragistics.Win.UltraWinGrid.UltraGrid dgCharResults;

        private beldaNor.ecButton btnClose;

		//Variables	
		private System.ComponentModel.Container components = null ;
        /// <summary>
        /// Source of every grid row; it must be set, with a non-null CharScores, by the time Load
        /// runs, because InitGrid reads CharScores.Length without a check.
        /// </summary>
        private COcr m_ocr; 
        public frmCharResults(COcr ocr)
		{
			// If building the controls throws, whatever was already created is disposed before the
			// exception leaves the constructor.
			try 
            {
                m_ocr = ocr;

				//
				// Required for Windows Form Designer support
				//
				InitializeComponent() ;
			}
			catch (Exception e)
			{
				Dispose() ;
				throw(e) ;
			}
		}

		private void DisposeComponents()
		{
			if (components != null) components.Dispose() ;
		}

		/// <summary>
		/// Components are released only on an explicit dispose; the base call sits in finally so
		/// the form itself is still disposed if releasing components throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeComponents() ;
				}
				finally
				{
					base.Dispose(true) ;
				}
			}
			else
			{
				base.Dispose(false) ;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            this.dgCharResults = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnClose = new beldaNor.ecButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgCharResults)).BeginInit();
            this.SuspendLayout();
            // 
            // dgCharResults
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgCharResults.DisplayLayout.Appearance = appearance1;
            this.dgCharResults.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgCharResults.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance17.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance17.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance17.BorderColor = System.Drawing.SystemColors.Window;
            this.dgCharResults.DisplayLayout.GroupByBox.Appearance = appearance17;
            appearance19.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgCharResults.DisplayLayout.GroupByBox.BandLabelAppearance = appearance19;
            this.dgCharResults.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgCharResults.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance5.BackColor2 = System.Drawing.SystemColors.Control;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgCharResults.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            appearance6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgCharResults.DisplayLayout.Override.ActiveCellAppearance = appearance6;
            appearance8.BackColor = System.Drawing.SystemColors.Highlight;
            appearance8.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgCharResults.DisplayLayout.Override.ActiveRowAppearance = appearance8;
            this.dgCharResults.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgCharResults.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            this.dgCharResults.DisplayLayout.Override.CardAreaAppearance = appearance12;
            appearance16.BorderColor = System.Drawing.Color.Silver;
            appearance16.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgCharResults.DisplayLayout.Override.CellAppearance = appearance16;
            this.dgCharResults.DisplayLayout.Override.CellPadding = 0;
            appearance14.BackColor = System.Drawing.SystemColors.Control;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.dgCharResults.DisplayLayout.Override.GroupByRowAppearance = appearance14;
            appearance4.TextHAlignAsString = "Left";
            this.dgCharResults.DisplayLayout.Override.HeaderAppearance = appearance4;
            this.dgCharResults.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            appearance15.BorderColor = System.Drawing.Color.Silver;
            this.dgCharResults.DisplayLayout.Override.RowAppearance = appearance15;
            appearance7.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgCharResults.DisplayLayout.Override.TemplateAddRowAppearance = appearance7;
            this.dgCharResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgCharResults.Location = new System.Drawing.Point(8, 8);
            this.dgCharResults.Name = "dgCharResults";
            this.dgCharResults.Size = new System.Drawing.Size(208, 244);
            this.dgCharResults.TabIndex = 4;
            this.dgCharResults.Text = "ultraGrid2";
            // 
            // btnClose
            // 
            this.btnClose.CaptionID = 14;
            this.btnClose.Location = new System.Drawing.Point(72, 260);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // frmCharResults
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(226, 292);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.dgCharResults);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCharResults";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Character Results";
            this.Load += new System.EventHandler(this.frmCharResults_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgCharResults)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        private void InitGrid()
        {
            Infragistics.Win.UltraWinGrid.UltraGridColumn ugcol ;
            int i ;
            DataTable dtTable;
            Infragistics.Win.Appearance app = new Infragistics.Win.Appearance();
            DataColumn dc;
            DataRow dr;
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand;
            Infragistics.Win.Appearance appHeader = new Infragistics.Win.Appearance ();

            
            beldaNor.Utils.InitGridAppearance(dgCharResults);
            // Column order matters: the grid's band columns are later fetched by index 0, 1 and 2,
            // so they must match the order the columns are added here.
            dtTable = new DataTable("TableResults");
            dc = new DataColumn("CharNumber", typeof(int));
            dtTable.Columns.Add(dc);
            dc = new DataColumn("Found", typeof(string));
            dtTable.Columns.Add(dc);
            dc = new DataColumn("Score", typeof(string));
            dtTable.Columns.Add(dc);
            
            // Binding must happen before Bands[0] is read, since the band and its columns are
            // created from this table's schema.
            dgCharResults.DataSource = dtTable;

            ultraGridBand = dgCharResults.DisplayLayout.Bands[0];
            app.TextHAlign = Infragistics.Win.HAlign.Center;
            app.TextVAlign = Infragistics.Win.VAlign.Middle;
            appHeader.TextHAlign = Infragistics.Win.HAlign.Left;
            appHeader.TextVAlign = Infragistics.Win.VAlign.Middle;

            ugcol = ultraGridBand.Columns[0];
            ugcol.CellAppearance = app;
            // Widths go through ScaleX so they follow the same scaling MyPerformScaling applies to
            // the rest of the form.
            ugcol.Width = beldaNor.Utils.ScaleX(50);
            ugcol.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ugcol.Header.Caption = beldaNor.CCaptions.GetCaption(766);
            
            ugcol = ultraGridBand.Columns[1];
            ugcol.CellAppearance = app;
            ugcol.Width = beldaNor.Utils.ScaleX(90);
            ugcol.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ugcol.Header.Caption = beldaNor.CCaptions.GetCaption(770);

            ugcol = ultraGridBand.Columns[2];
            ugcol.CellAppearance = app;
            ugcol.Width = beldaNor.Utils.ScaleX(50);
            ugcol.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            ugcol.Header.Caption = beldaNor.CCaptions.GetCaption(771);
            dgCharResults.DisplayLayout.Override.HeaderAppearance = app;
            
            dgCharResults.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            dgCharResults.DisplayLayout.MaxColScrollRegions = 1;
            dgCharResults.DisplayLayout.MaxRowScrollRegions = 1;
            dgCharResults.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;
            dgCharResults.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            dgCharResults.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            dgCharResults.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            dgCharResults.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            dgCharResults.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
            dgCharResults.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            dgCharResults.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            dgCharResults.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
            dgCharResults.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;

            Infragistics.Win.UltraWinGrid.UltraGridRow ugr ;
            // CharScores drives the row count, and Text may be shorter or null. For example, with
            // three scores and Text "AB", the rows are 1/"A", 2/"B" and 3/"" with an empty Found
            // cell.
            for(i=0 ; i < m_ocr.CharScores.Length ; i++)
            {
                dr = dtTable.NewRow();
                // Numbering is 1-based for display, while i stays 0-based for indexing Text and
                // CharScores.
                dr["CharNumber"] = i+1;
                string chf;
                if (m_ocr.Text != null && i < m_ocr.Text.Length)
                    chf = m_ocr.Text.Substring(i,1);
                else 
                    chf = "";
                dr["Found"] = chf;
                dr["Score"] = m_ocr.CharScores[i];
                dtTable.Rows.Add(dr);
                ugr = this.dgCharResults.Rows[i];
            }

            
        }

        /// <summary>
        /// Captions are loaded before the title is set from caption 772. Scaling runs before
        /// CenterToParent so the form is centred at its final size. The grid is filled last, once
        /// the form is laid out. Setting CancelButton lets Escape activate btnClose.
        /// </summary>
        private void frmCharResults_Load(object sender, System.EventArgs e)
        {
            beldaNor.CCaptions.LoadCaptions(this.Controls);
            this.Text = beldaNor.CCaptions.GetCaption(772);
            this.CancelButton = btnClose;
            beldaNor.Utils.MyPerformScaling(this);
            CenterToParent();
            InitGrid();
        }

    }
}

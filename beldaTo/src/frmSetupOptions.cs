/*
 * A dialog that lists the available product options from AppMain.Options in a grid, shows the
 * controller key code and, in extended mode, the USB key code, and lets a user with the
 * ConfigureOptions right enable or disable an option. Load decides extended mode when a USB key is
 * detected or a machine registry value asks for it, then calls SetLayout, which sizes the group
 * box, buttons and form and calls InitOptionsGrid to bind a freshly built DataTable to the grid.
 * Activating a row decides which of Enable and Disable is usable. Enable and Disable write the new
 * state back into the active row's cells and may set m_restartController. FormClosing acts on that
 * flag when the user closes the dialog. The Disable button stays hidden until Ctrl+Alt+D toggles
 * it.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System.Data;

using beldaNor;

#endregion


namespace beldaTo
{
	internal class frmSetupOptions : System.Windows.Forms.Form
	{
		private ecGroupBox gboxOptions;
    private ecTextBox txtOptionsKeyCode;
    private ecLabel lblOptionsKeyCode;
    private ecButton btnEnableOption;
    private Infragistics.Win.UltraWinGrid.UltraGrid dgOptions;
    private ecButton btnClose;
    private ecButton btnDisableOption;
    /// <summary>
    /// The USB key code box and its label start hidden; Load shows them only in extended mode.
    /// </summary>
    private ecTextBox txtUSBOptionsKeyCode;
    private ecLabel lblUSBOptionsKeyCode;
  
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// appMain is stored before the form is shown because Load, the grid setup and every
		/// handler read AppMain, so it must not be null.
		/// </summary>
		public frmSetupOptions(ecCore appMain) :
			base()
		{
			//set class' public variables
			AppMain = appMain;
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are released when disposing; the base class always runs so
			// the form's own handles are freed on both paths.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.gboxOptions = new beldaNor.ecGroupBox();
            this.txtUSBOptionsKeyCode = new beldaNor.ecTextBox();
            this.lblUSBOptionsKeyCode = new beldaNor.ecLabel();
            this.txtOptionsKeyCode = new beldaNor.ecTextBox();
            this.lblOptionsKeyCode = new beldaNor.ecLabel();
            this.dgOptions = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.btnEnableOption = new beldaNor.ecButton();
            this.btnClose = new beldaNor.ecButton();
            this.btnDisableOption = new beldaNor.ecButton();
            this.gboxOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // gboxOptions
            // 
            this.gboxOptions.Controls.Add(this.txtUSBOptionsKeyCode);
            this.gboxOptions.Controls.Add(this.lblUSBOptionsKeyCode);
            this.gboxOptions.Controls.Add(this.txtOptionsKeyCode);
            this.gboxOptions.Controls.Add(this.lblOptionsKeyCode);
            this.gboxOptions.Controls.Add(this.dgOptions);
            this.gboxOptions.Location = new System.Drawing.Point(4, 0);
            this.gboxOptions.Name = "gboxOptions";
            this.gboxOptions.Size = new System.Drawing.Size(414, 270);
            this.gboxOptions.TabIndex = 1;
            this.gboxOptions.TabStop = false;
            // 
            // txtUSBOptionsKeyCode
            // 
            this.txtUSBOptionsKeyCode.BackColor = System.Drawing.Color.White;
            this.txtUSBOptionsKeyCode.Location = new System.Drawing.Point(176, 36);
            this.txtUSBOptionsKeyCode.Name = "txtUSBOptionsKeyCode";
            this.txtUSBOptionsKeyCode.ReadOnly = true;
            this.txtUSBOptionsKeyCode.Size = new System.Drawing.Size(152, 20);
            this.txtUSBOptionsKeyCode.TabIndex = 5;
            this.txtUSBOptionsKeyCode.Visible = false;
            // 
            // lblUSBOptionsKeyCode
            // 
            this.lblUSBOptionsKeyCode.AutoSize = true;
            this.lblUSBOptionsKeyCode.CaptionID = ((short)(259));
            this.lblUSBOptionsKeyCode.Location = new System.Drawing.Point(176, 20);
            this.lblUSBOptionsKeyCode.Name = "lblUSBOptionsKeyCode";
            this.lblUSBOptionsKeyCode.Size = new System.Drawing.Size(120, 13);
            this.lblUSBOptionsKeyCode.TabIndex = 4;
            this.lblUSBOptionsKeyCode.Text = "&USB Options Key Code:";
            this.lblUSBOptionsKeyCode.Visible = false;
            // 
            // txtOptionsKeyCode
            // 
            this.txtOptionsKeyCode.BackColor = System.Drawing.Color.White;
            this.txtOptionsKeyCode.Location = new System.Drawing.Point(20, 36);
            this.txtOptionsKeyCode.Name = "txtOptionsKeyCode";
            this.txtOptionsKeyCode.ReadOnly = true;
            this.txtOptionsKeyCode.Size = new System.Drawing.Size(142, 20);
            this.txtOptionsKeyCode.TabIndex = 3;
            // 
            // lblOptionsKeyCode
            // 
            this.lblOptionsKeyCode.AutoSize = true;
            this.lblOptionsKeyCode.CaptionID = ((short)(2095));
            this.lblOptionsKeyCode.Location = new System.Drawing.Point(20, 20);
            this.lblOptionsKeyCode.Name = "lblOptionsKeyCode";
            this.lblOptionsKeyCode.Size = new System.Drawing.Size(142, 13);
            this.lblOptionsKeyCode.TabIndex = 2;
            this.lblOptionsKeyCode.Text = "&Controller Options Key Code:";
            // 
            // dgOptions
            // 
            this.dgOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            appearance12.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgOptions.DisplayLayout.Appearance = appearance12;
            this.dgOptions.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgOptions.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance13.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance13.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance13.BorderColor = System.Drawing.SystemColors.Window;
            this.dgOptions.DisplayLayout.GroupByBox.Appearance = appearance13;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgOptions.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
            this.dgOptions.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgOptions.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance14.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance14.BackColor2 = System.Drawing.SystemColors.Control;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgOptions.DisplayLayout.GroupByBox.PromptAppearance = appearance14;
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            appearance10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgOptions.DisplayLayout.Override.ActiveCellAppearance = appearance10;
            appearance9.BackColor = System.Drawing.SystemColors.Highlight;
            appearance9.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgOptions.DisplayLayout.Override.ActiveRowAppearance = appearance9;
            this.dgOptions.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgOptions.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance3.BackColor = System.Drawing.SystemColors.Window;
            this.dgOptions.DisplayLayout.Override.CardAreaAppearance = appearance3;
            appearance5.BorderColor = System.Drawing.Color.Silver;
            appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgOptions.DisplayLayout.Override.CellAppearance = appearance5;
            this.dgOptions.DisplayLayout.Override.CellPadding = 0;
            appearance6.BackColor = System.Drawing.SystemColors.Control;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            this.dgOptions.DisplayLayout.Override.GroupByRowAppearance = appearance6;
            appearance2.TextHAlignAsString = "Left";
            this.dgOptions.DisplayLayout.Override.HeaderAppearance = appearance2;
            this.dgOptions.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance11.BackColor = System.Drawing.SystemColors.Window;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            this.dgOptions.DisplayLayout.Override.RowAppearance = appearance11;
            appearance1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgOptions.DisplayLayout.Override.TemplateAddRowAppearance = appearance1;
            this.dgOptions.Location = new System.Drawing.Point(20, 72);
            this.dgOptions.Name = "dgOptions";
            this.dgOptions.Size = new System.Drawing.Size(404, 164);
            this.dgOptions.TabIndex = 0;
            this.dgOptions.Text = "ultraGrid2";
            this.dgOptions.AfterRowActivate += new System.EventHandler(this.dgOptions_AfterRowActivate);
            this.dgOptions.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgOptions_CellChange);
            // 
            // btnEnableOption
            // 
            this.btnEnableOption.CaptionID = ((short)(1630));
            this.btnEnableOption.Location = new System.Drawing.Point(434, 96);
            this.btnEnableOption.Name = "btnEnableOption";
            this.btnEnableOption.Size = new System.Drawing.Size(80, 24);
            this.btnEnableOption.TabIndex = 1;
            this.btnEnableOption.Text = "&Enable...";
            this.btnEnableOption.UseVisualStyleBackColor = true;
            this.btnEnableOption.Click += new System.EventHandler(this.btnEnableOption_Click);
            // 
            // btnClose
            // 
            this.btnClose.CaptionID = ((short)(14));
            this.btnClose.Location = new System.Drawing.Point(434, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 24);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDisableOption
            // 
            this.btnDisableOption.CaptionID = ((short)(1698));
            this.btnDisableOption.Location = new System.Drawing.Point(434, 136);
            this.btnDisableOption.Name = "btnDisableOption";
            this.btnDisableOption.Size = new System.Drawing.Size(80, 24);
            this.btnDisableOption.TabIndex = 5;
            this.btnDisableOption.Text = "&Disable";
            this.btnDisableOption.UseVisualStyleBackColor = true;
            this.btnDisableOption.Visible = false;
            this.btnDisableOption.Click += new System.EventHandler(this.btnDisableOption_Click);
            // 
            // frmSetupOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(528, 274);
            this.Controls.Add(this.btnDisableOption);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnEnableOption);
            this.Controls.Add(this.gboxOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSetupOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Options";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmSetupOptions_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmSetupOptions_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSetupOptions_HelpRequested);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSetupOptions_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSetupOptions_KeyDown);
            this.gboxOptions.ResumeLayout(false);
            this.gboxOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgOptions)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

    /// <summary>
    /// Public so the caller can reach the core after construction; every member below goes through
    /// it for options, controller, security and help.
    /// </summary>
    public ecCore AppMain;
    /// <summary>
    /// Set to true after a successful enable or disable, or when a cell in the OptionID column
    /// changes; Load clears it as its last step.
    /// </summary>
    private bool m_enableChange;
    /// <summary>
    /// True when a USB key is detected or the ShowUSBOptions registry value is set; it shows the
    /// USB column and picks the wider grid, group box and form sizes.
    /// </summary>
    private bool m_extendedMode;
    /// <summary>
    /// Set by the enable and disable handlers when the option change needs the controller
    /// restarted; FormClosing consumes and clears it.
    /// </summary>
    private bool m_restartController;

    /// <summary>
    /// Builds a table with one row per Available entry of AppMain.Options.Data and binds it to
    /// dgOptions. Enabled flags are stored as display text, caption 45 for true and 46 for false.
    /// The hidden OptionID column is what the handlers read to cast a row back to EOptions. Column
    /// widths and the grid width depend on ecCore.LangID and m_extendedMode, and the grid height is
    /// fitted to its rows.
    /// </summary>
    private void InitOptionsGrid()
    {
      Infragistics.Win.UltraWinGrid.UltraGridBand aBand;
      Infragistics.Win.UltraWinGrid.UltraGridColumn aColumn;
      DataTable aTable = new DataTable("TableOptions");
      DataColumn aColumn1 = new DataColumn("Option", typeof(string));
      DataColumn aColumn2 = new DataColumn("ControllerKeyEnabled",typeof(string));
      DataColumn aColumn3 = new DataColumn("USBKeyEnabled",typeof(string));
      DataColumn aColumn4 = new DataColumn("OptionID",typeof(int));
      Infragistics.Win.Appearance aAlignCenter = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance aAlignVCenter = new Infragistics.Win.Appearance();
      int i;
      DataRow aRow;
      COptions aOptions;

      beldaNor.Utils.InitGridAppearance(this.dgOptions);

      aTable.Columns.Add(aColumn1);
      aTable.Columns.Add(aColumn2);
      aTable.Columns.Add(aColumn3);
      aTable.Columns.Add(aColumn4);

      i = 0;
      aOptions = AppMain.Options;
      // The guard plus do-while acts as a plain while loop: with an empty Data array no row is
      // added and the grid binds to an empty table.
      if(i < aOptions.Data.Length)
      {
        do
        {
          if (aOptions.Data[i].Available)
          {
            aRow = aTable.NewRow();
            aRow["Option"] = AppMain.Options.Data[i].Name;
            // The same captions 45 and 46 are written by the enable and disable handlers, so cell
            // text stays consistent with rows built here.
            if(AppMain.Options.Data[i].ControllerKeyEnabled)
              aRow["ControllerKeyEnabled"] = beldaNor.CCaptions.GetCaption( (short) 45);
            else
              aRow["ControllerKeyEnabled"] = beldaNor.CCaptions.GetCaption((short)46);
            if (AppMain.Options.Data[i].USBKeyEnabled)
              aRow["USBKeyEnabled"] = beldaNor.CCaptions.GetCaption((short)45);
            else
              aRow["USBKeyEnabled"] = beldaNor.CCaptions.GetCaption((short)46);
            // Stored as int to match the int column; handlers cast the cell value straight back to
            // EOptions.
            aRow["OptionID"] = (int) AppMain.Options.Data[i].OptionID;
            aTable.Rows.Add(aRow);
          }

          i = i + 1;
          aOptions = AppMain.Options;
        }
        while(i < aOptions.Data.Length);
      }

      // Binding creates band 0 with columns in table order, so indices 0 to 3 below are Option,
      // ControllerKeyEnabled, USBKeyEnabled and OptionID.
      this.dgOptions.DataSource = aTable;

      aBand = dgOptions.DisplayLayout.Bands[0];

      aBand.ColHeaderLines = 2;
      // Despite its name, aAlignCenter left-aligns text horizontally; aAlignVCenter is the one
      // centred both ways.
      aAlignCenter.TextHAlign = Infragistics.Win.HAlign.Left;
      aAlignCenter.TextVAlign = Infragistics.Win.VAlign.Middle;
      aAlignVCenter.TextHAlign = Infragistics.Win.HAlign.Center;
      aAlignVCenter.TextVAlign = Infragistics.Win.VAlign.Middle;
      aColumn = aBand.Columns[0];
      aColumn.CellAppearance = aAlignCenter;
      // The switch is on LangID minus one. For example LangID 1 gives case 0 and width
      // ScaleX(128), LangID 2 gives 118, LangID 4 or 5 gives 122, and any other value gives 136.
      switch(ecCore.LangID - 1)
      {
        case 0:
          aColumn.Width = beldaNor.Utils.ScaleX( 128);
          break;

        case 1:
          aColumn.Width = beldaNor.Utils.ScaleX( 118);
          break;

        case 3:
        case 4:
          aColumn.Width = beldaNor.Utils.ScaleX( 122);
          break;

        default:
          aColumn.Width = beldaNor.Utils.ScaleX( 136);
          break;
      }
      aColumn.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      // Sets the default for every header, but each column below replaces its own header
      // appearance with the centred one.
      this.dgOptions.DisplayLayout.Override.HeaderAppearance = aAlignCenter;
      aColumn.Header.Caption = beldaNor.CCaptions.GetCaption((short)256);
      aColumn.Header.Appearance = aAlignVCenter;

      aColumn = aBand.Columns[1];
      // The case labels differ from the first switch. LangID 1 gives 80, LangID 3, 4 or 5 give 90,
      // and all others give 72, each passed through ScaleX.
      switch(ecCore.LangID - 1)
      {
        case 0:
          aColumn.Width = beldaNor.Utils.ScaleX(  80);
          break;

        case 2:
          aColumn.Width = beldaNor.Utils.ScaleX(  90);
          break;

        case 3:
        case 4:
          aColumn.Width = beldaNor.Utils.ScaleX(  90);
          break;

        default:
          aColumn.Width = beldaNor.Utils.ScaleX(  72);
          break;
      }
      aColumn.CellAppearance = aAlignVCenter;
      aColumn.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      aColumn.Header.Caption = beldaNor.CCaptions.GetCaption((short)257);
      aColumn.Header.Appearance = aAlignVCenter;
      aColumn.LockedWidth = true;

      aColumn = aBand.Columns[2];
      aColumn.Width = beldaNor.Utils.ScaleX(  72);
      aColumn.CellAppearance = aAlignVCenter;
      aColumn.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      aColumn.Header.Caption = beldaNor.CCaptions.GetCaption((short)258);
      aColumn.Header.Appearance = aAlignVCenter;
      // The USB column is hidden unless extended mode is on, and its width is locked like the
      // controller column.
      byte b;
      if (false == m_extendedMode)
        b = (byte)(1);
      else
        b = 0;
      aColumn.Hidden = b != 0;
      aColumn.LockedWidth = true;
      // OptionID is hidden from view but stays readable through Cells["OptionID"] in the handlers.
      aBand.Columns[3].Hidden = true;


      this.dgOptions.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      this.dgOptions.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
      this.dgOptions.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
      this.dgOptions.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
      this.dgOptions.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.dgOptions.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.dgOptions.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;

      this.dgOptions.DisplayLayout.MaxColScrollRegions = 1;
      this.dgOptions.DisplayLayout.MaxRowScrollRegions = 1;
      this.dgOptions.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Default;
      // This switch uses LangID directly, so its case 1 is the same language as case 0 in the
      // switches above. For example, the default language in extended mode gives a grid of
      // ScaleX(310); without extended mode it is ScaleX(210).
      switch(ecCore.LangID)
      {
        case 1:
          if(m_extendedMode)
            this.dgOptions.Width = beldaNor.Utils.ScaleX( 320);
          else
            this.dgOptions.Width = beldaNor.Utils.ScaleX( 210);
          break;

        case 4:
        case 5:
          if(m_extendedMode)
            this.dgOptions.Width = beldaNor.Utils.ScaleX( 330);
          else
            this.dgOptions.Width = beldaNor.Utils.ScaleX( 230);
          break;

        default:
          if(m_extendedMode)
            this.dgOptions.Width = beldaNor.Utils.ScaleX( 310);
          else
            this.dgOptions.Width = beldaNor.Utils.ScaleX( 210);
          break;
      }
      // Columns are resized to fill the width set just above, so the per-language widths act as
      // starting proportions rather than final sizes.
      dgOptions.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
      // The height is derived from the grid's rows; SetLayout then sizes the group box and form
      // from this value.
      this.dgOptions.Height = beldaNor.Utils.CalcGridHeight(this.dgOptions, false);
    }

    /// <summary>
    /// Picks group box width, button column position and form width from LangID and m_extendedMode,
    /// then builds the grid and fits heights to it. For example, the default language in extended
    /// mode gives a group box of 368, buttons at 384 and a form of 482, all scaled. InitOptionsGrid
    /// must run before the height lines because they read dgOptions.Height.
    /// </summary>
    private void SetLayout()
    {
      int left;

      switch(ecCore.LangID)
      {
        case 1:
          if(m_extendedMode)
            gboxOptions.Width = beldaNor.Utils.ScaleX( 358);
          else
            gboxOptions.Width = beldaNor.Utils.ScaleX( 250);
          if(m_extendedMode)
            left = beldaNor.Utils.ScaleX(374);
          else
            left = beldaNor.Utils.ScaleX(266);
          if(m_extendedMode)
            Width = beldaNor.Utils.ScaleX(472);
          else
            Width = beldaNor.Utils.ScaleX(361);
          break;

        case 4:
        case 5:
          if(m_extendedMode)
            gboxOptions.Width = beldaNor.Utils.ScaleX( 348);
          else
            gboxOptions.Width = beldaNor.Utils.ScaleX( 250);
          if(m_extendedMode)
            left = beldaNor.Utils.ScaleX(368);
          else
            left = beldaNor.Utils.ScaleX(266);
          if(m_extendedMode)
            Width = beldaNor.Utils.ScaleX(462);
          else
            Width = beldaNor.Utils.ScaleX(361);
          break;

        default:
          if(m_extendedMode)
            gboxOptions.Width = beldaNor.Utils.ScaleX( 368);
          else
            gboxOptions.Width = beldaNor.Utils.ScaleX( 270);
          if(m_extendedMode)
            left = beldaNor.Utils.ScaleX(384);
          else
            left = beldaNor.Utils.ScaleX(286);
          if(m_extendedMode)
            Width = beldaNor.Utils.ScaleX(482);
          else
            Width = beldaNor.Utils.ScaleX(381);
          break;
      }

      btnClose.Left  = left;
      btnEnableOption.Left  = left;
      btnDisableOption.Left = left;
      InitOptionsGrid();

      // The group box ends 10 scaled units below the grid's bottom, and the client area ends 8
      // below the box. With the designer grid at top 72 and height 164, the box is 236 +
      // ScaleY(10) tall, since its own top is 0.
      gboxOptions.Height = beldaNor.Utils.ScaleY( 10) + (dgOptions.Height + dgOptions.Top);
      ClientSize	=	new System.Drawing.Size( ClientRectangle.Width,
        beldaNor.Utils.ScaleY( 8) + (gboxOptions.Height + gboxOptions.Top));
    }

    /// <summary>
    /// The order matters here. Captions load before the title is set, extended mode is decided
    /// before SetLayout reads it, and scaling runs before SetLayout computes sizes with ScaleX and
    /// ScaleY.
    /// </summary>
    private void frmSetupOptions_Load(object sender, System.EventArgs e)
    {
      CancelButton = btnClose;
      beldaNor.CCaptions.LoadCaptions(this.Controls);
      this.Text = beldaNor.CCaptions.GetCaption((short)2094);
      // For LangID 1 the USB controls shift right by 10 and the controller code box widens to 162
      // to fit the longer label.
      if(ecCore.LangID == 1)
      {
        lblUSBOptionsKeyCode.Left = lblUSBOptionsKeyCode.Left + 10;
        txtUSBOptionsKeyCode.Left = txtUSBOptionsKeyCode.Left + 10;
        txtOptionsKeyCode.Width = 162;
      }
      txtOptionsKeyCode.Text = AppMain.Options.GetControllerKeyCode();
      // The registry flag defaults to false, so without a detected USB key the USB column and code
      // stay hidden.
      if (( (AppMain.Options.USBKeyDetected) ||
        beldaNor.Utils.GetMachineRegistryValue("Misc", "ShowUSBOptions", false)))
      {
        m_extendedMode = true;
        lblUSBOptionsKeyCode.Visible = true;
        txtUSBOptionsKeyCode.Visible = m_extendedMode;
        // The displayed USB code carries the same "USB" prefix that the enable handler checks for
        // in entered codes.
        txtUSBOptionsKeyCode.Text = "USB" + AppMain.Options.USBKeyCode;
      }
      m_restartController = false;
      // With a virtual connection and no USB key, enabling is not offered at all; KeyDown applies
      // the same condition to the hidden Disable toggle.
      if (AppMain.Controller.IsVirtualConnection &&
          !AppMain.Options.USBKeyDetected)
      {
        btnEnableOption.Visible = false;
      }

      beldaNor.Utils.MyPerformScaling(this);

      SetLayout();
      AppMain.CenterOnMainForm(this);
      beldaNor.Utils.SetCursor(Cursors.Default);
      // Cleared last so nothing done during setup counts as a change.
      m_enableChange = false;
    }

    /// <summary>
    /// Cancelling stops the form from entering its pointer help mode and shows the SetupOptions
    /// topic at once instead.
    /// </summary>
    private void frmSetupOptions_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
			e.Cancel = true;
			AppMain.ShowHelp(EHelpID.SetupOptions);
    }

    /// <summary>
    /// F1 shows the same help topic as the title bar help button.
    /// </summary>
    private void frmSetupOptions_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
			AppMain.ShowHelp(EHelpID.SetupOptions);
    }

    /// <summary>
    /// Esc also reaches here because Load makes this the CancelButton; closing raises FormClosing
    /// with UserClosing, which may restart the controller.
    /// </summary>
    private void btnClose_Click(object sender, System.EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Enables the active row's option from a code typed into a modal frmEnableOption dialog. A
    /// code starting with "USB" is checked against the USB enable code with the prefix removed.
    /// Otherwise it is checked against the controller enable code, unless the controller key
    /// already has the option, in which case the code is treated as a USB code and its first three
    /// characters are dropped. For example "USB1234" compares "1234" with GetUSBEnableCode(option).
    /// </summary>
    private void btnEnableOption_Click(object sender, System.EventArgs e)
    {
      int result;
      EOptions aOptionID;
      string code;
      string expectedCode;
      bool opUSBEnabled;

      opUSBEnabled = false;

      if (AppMain.Security.UserHasRight(EUserRights.ConfigureOptions,false))
      {
        if (dgOptions.ActiveRow == null)
          return;
        frmEnableOption enableOption = new frmEnableOption();
        enableOption.AppMain = AppMain;  
        // A row is active here; with no active row the handler has already returned above.
        enableOption.lblCode.Text = string.Format(beldaNor.CCaptions.GetCaption(134), 
                                                    dgOptions.ActiveRow.Cells["Option"].Text);
        enableOption.ShowDialog();
        if (enableOption.DialogResult == DialogResult.OK)
        {
          aOptionID = (EOptions) dgOptions.ActiveRow.Cells["OptionID"].Value;
          code = enableOption.txtCode.Text;
          // At least four characters keeps Substring(0,3) and Substring(3) in range and leaves at
          // least one character to compare; shorter input shows caption 666 and stops.
          if (code.Length < 4)
          {
            beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(666));
            return;
          }
          if (code.Substring(0,3) == "USB")
          {
            opUSBEnabled = true;
            expectedCode = AppMain.Options.GetUSBEnableCode(aOptionID);
            code = code.Substring(3);
          }
          else  //Check for Controller Option
          {
            // Once the controller key has the option, an entry without the prefix still goes down
            // the USB path, so "ABCD1234" is compared as "D1234".
            if (!AppMain.Options.IsControllerKeyEnabled(aOptionID))
              expectedCode = AppMain.Options.GetControllerEnableCode(aOptionID);
            else //Check for USB Option
            {
              opUSBEnabled = true;
              expectedCode = AppMain.Options.GetUSBEnableCode(aOptionID);
              code = code.Substring(3);
            }
          }
          // The comparison is case-sensitive and returns 0 only for equal strings; a mismatch
          // shows caption 665 and changes nothing.
          if (String.Compare(expectedCode, code) == 0)
          {
            if (opUSBEnabled == true)
              result = AppMain.Options.EnableOptionInUSBKey(aOptionID);
            else
              result = AppMain.Options.EnableOptionInController(aOptionID);
            // A result of 0 means success; any other value is turned into text by
            // Controller.GetErrorMsg and nothing in the grid changes.
            if (result == 0)  //No errors enabling the option
            {
              beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(664));
              if (opUSBEnabled == true)
              {
                dgOptions.ActiveRow.Cells["USBKeyEnabled"].Value = beldaNor.CCaptions.GetCaption( (short) 45);
              }
              else
              {
                dgOptions.ActiveRow.Cells["ControllerKeyEnabled"].Value = beldaNor.CCaptions.GetCaption( (short) 45);
              }
              // The buttons are set directly here instead of re-running the row activation rules,
              // so Enable stays off even if the other key could still take the option.
              btnEnableOption.Enabled = false;
              btnDisableOption.Enabled = true;
              // Side effects per option: ECP and VRT close the robot manager, and
              // a restart on close is requested only when the controller key (not the USB key) was
              // changed; OCR always requests a restart.
              switch((EOptions)aOptionID)
              {
                case EOptions.ECP:
                  AppMain.RobotManager.Close( null, true);
                  m_restartController = !opUSBEnabled;
                  break;

                case EOptions.Security:
                case EOptions.PartFeeding:
                  break;

                case EOptions.PCVision: 
                  if(AppMain.ServerIF != null)
                    AppMain.ServerIF.EnableVision(true);
                  break;

                case EOptions.API:
                  break;

                case EOptions.FieldbusMaster:
                  m_restartController = !opUSBEnabled;
                  break;

                case EOptions.GUIBuilder:
                  AppMain.RunWindow.UpdateControls();
                  break;

                case EOptions.OCR:
                  if(AppMain.ServerIF != null)
                    AppMain.ServerIF.EnableOCR(true);
                  m_restartController = true;
                  break;
                
                case EOptions.EasyGUI:
                  break;
                
                case EOptions.LegacyForceSensing:
                  if(AppMain.ServerIF != null)
                    AppMain.ServerIF.EnableForceSensing(true);
                  break;
                
                case EOptions.VRT:
                  AppMain.RobotManager.Close(null, true);
                  m_restartController = !opUSBEnabled;
                  break;
              }
              // Recorded only on success; a code mismatch or a failed enable leaves the flag as it
              // was.
              m_enableChange = true;
            }
            else
              beldaNor.Utils.MsgBox(AppMain.Controller.GetErrorMsg(result));
          }
          else
            beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(665));
        }
      }
    }

    /// <summary>
    /// Enable stays usable while some key can still take the option. For example, if the controller
    /// key has it and a USB key is detected without it, Enable remains on. Disable is usable when
    /// the controller key has the option, or a detected USB key does.
    /// </summary>
    private void dgOptions_AfterRowActivate(object sender, System.EventArgs e)
    {
      EOptions OptID = (EOptions)dgOptions.ActiveRow.Cells["OptionID"].Value;
      COptions opOptions = AppMain.Options;

      //  if the selection is enabled
      if (opOptions.IsControllerKeyEnabled(OptID)
        && (!opOptions.USBKeyDetected
        || opOptions.IsUSBKeyEnabled(OptID)))
        btnEnableOption.Enabled = false;
      else
        btnEnableOption.Enabled = true;
      if (opOptions.IsControllerKeyEnabled(OptID)
        || (opOptions.USBKeyDetected
        && opOptions.IsUSBKeyEnabled(OptID)))
        btnDisableOption.Enabled = true;
      else
        btnDisableOption.Enabled = false;
    }

    /// <summary>
    /// Column index 3 is OptionID, as built in InitOptionsGrid; edits in other columns do not set
    /// the flag.
    /// </summary>
    private void dgOptions_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
    {
      if (e.Cell.Column.Index == 3) // OptionID Column
        m_enableChange = true;
    }

    /// <summary>
    /// KeyPreview lets the form see this before focused controls. Ctrl+Alt+D, without Shift,
    /// toggles the Disable button, but only where Enable is offered too: not on a virtual
    /// connection unless a USB key is detected.
    /// </summary>
    private void frmSetupOptions_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (!AppMain.Controller.IsVirtualConnection ||
          AppMain.Options.USBKeyDetected)
      {
        if (e.Alt == true && e.Shift == false
          && e.Control == true && e.KeyCode == Keys.D)
        {
          byte b;
          if (!btnDisableOption.Visible)
            b = (byte)(1);
          else
            b = 0;
          btnDisableOption.Visible = b != 0;
        }
      }
    }

    /// <summary>
    /// Disables the active row's option after a confirmation in which any answer other than No
    /// proceeds. On success both key cells show caption 46, Enable is re-enabled and restarts are
    /// requested as in the switch below. The wait cursor is reset before any message so the error
    /// box shows the normal cursor.
    /// </summary>
    private void btnDisableOption_Click(object sender, System.EventArgs e)
    {
      int nResult;
      EOptions opOption;

      if(AppMain.Security.UserHasRight(EUserRights.ConfigureOptions, false))
      {
        if(beldaNor.Utils.AskYesNo( String.Format("Are you sure you want to disable the {0} option?",
          this.dgOptions.ActiveRow.Cells["Option"].Value)) != DialogResult.No)
        {
          beldaNor.Utils.SetCursor(Cursors.WaitCursor);
          opOption = (EOptions)dgOptions.ActiveRow.Cells["OptionID"].Value;
          nResult = AppMain.Options.DisableOption(opOption);
          beldaNor.Utils.SetCursor(Cursors.Default);
          // A non-zero result is shown through Controller.MakeErrMsg with a stop icon, and the
          // grid and flags stay unchanged.
          if( nResult != 0 )
            beldaNor.Utils.MsgBox(AppMain.Controller.MakeErrMsg(nResult), MessageBoxIcon.Hand); 
          else
          {
          btnEnableOption.Enabled = true;
            btnDisableOption.Enabled = false; // option disabled.
          this.dgOptions.ActiveRow.Cells["ControllerKeyEnabled"].Value = beldaNor.CCaptions.GetCaption( (short) 46);
          this.dgOptions.ActiveRow.Cells["USBKeyEnabled"].Value = beldaNor.CCaptions.GetCaption( (short) 46);
          beldaNor.Utils.MsgBox("The option was successfully disabled");
          m_enableChange = true;
          // Unlike enabling, disabling ECP, FieldbusMaster and VRT always requests a
          // restart, since the disable is not specific to one key.
          switch(opOption)
          {
            case EOptions.ECP:
              AppMain.RobotManager.Close( null, true);
              m_restartController = true;
              break;

            case EOptions.Security:
            case EOptions.PartFeeding:
              break;

            case EOptions.PCVision:
              if(AppMain.ServerIF != null)
                AppMain.ServerIF.EnableVision(false);
              break;

            case EOptions.API:
              break;

            case EOptions.FieldbusMaster:
              m_restartController = true;
              break;

            case EOptions.GUIBuilder:
              break;

            case EOptions.OCR:
              if(AppMain.ServerIF != null)
                AppMain.ServerIF.EnableOCR(false);
              m_restartController = true;
              break;

            case EOptions.EasyGUI:
              break;

            case EOptions.LegacyForceSensing:
              if(AppMain.ServerIF != null)
                AppMain.ServerIF.EnableForceSensing(false);
              break;

            case EOptions.VRT:  //update tower light software
              AppMain.RobotManager.Close( null, true);
              m_restartController = true;
              break;
          }
          }
        }
      }
    }

    /// <summary>
    /// The restart runs only when the user closes the dialog with the flag set; other close reasons
    /// skip it, and the flag is cleared so it cannot run twice.
    /// </summary>
    private void frmSetupOptions_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      if(e.CloseReason == CloseReason.UserClosing)
      {
        if (m_restartController == true)
        {
          AppMain.RestartController( false,
            true);
          m_restartController = false;
        }
      }
    }
  }
}

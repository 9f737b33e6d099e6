namespace beldaTo
{
    partial class frmIOMon
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIOMon));
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.btnWrite = new beldaNor.ecButton();
            this.btnRead = new beldaNor.ecButton();
            this.chkEdit = new beldaNor.ecCheckBox();
            this.dgStandard2 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.dgStandard1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cmbStandard2 = new beldaNor.ecComboBox();
            this.cmbStandard1 = new beldaNor.ecComboBox();
            this.pan1 = new beldaNor.ecPanel();
            this.optReal1 = new beldaNor.ecRadioButton();
            this.optWords1 = new beldaNor.ecRadioButton();
            this.optBytes1 = new beldaNor.ecRadioButton();
            this.optBits1 = new beldaNor.ecRadioButton();
            this.pan2 = new beldaNor.ecPanel();
            this.optReal2 = new beldaNor.ecRadioButton();
            this.optWords2 = new beldaNor.ecRadioButton();
            this.optBytes2 = new beldaNor.ecRadioButton();
            this.optBits2 = new beldaNor.ecRadioButton();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.dgCustom1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.dgCustom2 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.dgCustom3 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.chkHexValues = new beldaNor.ecCheckBox();
            this.btnRestore = new beldaNor.ecButton();
            this.btnApply = new beldaNor.ecButton();
            this.btnDeleteCustom = new beldaNor.ecButton();
            this.btnAddCustom = new beldaNor.ecButton();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.gboxPGStatus = new beldaNor.ecGroupBox();
            this.lblPGChannel = new beldaNor.ecLabel();
            this.lblPGBoard = new beldaNor.ecLabel();
            this.lblPGOutputs = new beldaNor.ecLabel();
            this.dgPGOutputs = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lblPGInputs = new beldaNor.ecLabel();
            this.dgPGInputs = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.lblPGJoint = new beldaNor.ecLabel();
            this.cmbPGJoint = new beldaNor.ecComboBox();
            this.lblPGRobot = new beldaNor.ecLabel();
            this.cmbPGRobot = new beldaNor.ecComboBox();
            this.tabIOMon = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgStandard2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgStandard1)).BeginInit();
            this.pan1.SuspendLayout();
            this.pan2.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCustom1)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCustom2)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCustom3)).BeginInit();
            this.ultraTabPageControl5.SuspendLayout();
            this.gboxPGStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPGOutputs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPGInputs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabIOMon)).BeginInit();
            this.tabIOMon.SuspendLayout();
            this.ultraTabSharedControlsPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.btnWrite);
            this.ultraTabPageControl1.Controls.Add(this.btnRead);
            this.ultraTabPageControl1.Controls.Add(this.chkEdit);
            this.ultraTabPageControl1.Controls.Add(this.dgStandard2);
            this.ultraTabPageControl1.Controls.Add(this.dgStandard1);
            this.ultraTabPageControl1.Controls.Add(this.cmbStandard2);
            this.ultraTabPageControl1.Controls.Add(this.cmbStandard1);
            this.ultraTabPageControl1.Controls.Add(this.pan1);
            this.ultraTabPageControl1.Controls.Add(this.pan2);
            this.ultraTabPageControl1.Controls.Add(this.chkHexValues);
            this.ultraTabPageControl1.Controls.Add(this.btnRestore);
            this.ultraTabPageControl1.Controls.Add(this.btnApply);
            this.ultraTabPageControl1.Controls.Add(this.btnDeleteCustom);
            this.ultraTabPageControl1.Controls.Add(this.btnAddCustom);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(456, 270);
            // 
            // btnWrite
            // 
            this.btnWrite.CaptionID = 1684;
            this.btnWrite.Enabled = false;
            this.btnWrite.Location = new System.Drawing.Point(156, 240);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(80, 24);
            this.btnWrite.TabIndex = 8;
            this.btnWrite.Text = "Write";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnRead
            // 
            this.btnRead.CaptionID = 1683;
            this.btnRead.Enabled = false;
            this.btnRead.Location = new System.Drawing.Point(64, 240);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(80, 24);
            this.btnRead.TabIndex = 7;
            this.btnRead.Text = "Read";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // chkEdit
            // 
            this.chkEdit.AutoSize = true;
            this.chkEdit.BackColor = System.Drawing.Color.Transparent;
            this.chkEdit.CaptionID = 276;
            this.chkEdit.Enabled = false;
            this.chkEdit.IgnoreChange = false;
            this.chkEdit.Location = new System.Drawing.Point(12, 244);
            this.chkEdit.Name = "chkEdit";
            this.chkEdit.Size = new System.Drawing.Size(44, 17);
            this.chkEdit.TabIndex = 6;
            this.chkEdit.Text = "&Edit";
            this.chkEdit.UseVisualStyleBackColor = false;
            this.chkEdit.CheckedChanged += new System.EventHandler(this.chkEdit_CheckedChanged);
            // 
            // dgStandard2
            // 
            appearance46.BackColor = System.Drawing.SystemColors.Window;
            appearance46.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgStandard2.DisplayLayout.Appearance = appearance46;
            this.dgStandard2.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgStandard2.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance6.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            this.dgStandard2.DisplayLayout.GroupByBox.Appearance = appearance6;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgStandard2.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.dgStandard2.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgStandard2.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance47.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance47.BackColor2 = System.Drawing.SystemColors.Control;
            appearance47.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance47.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgStandard2.DisplayLayout.GroupByBox.PromptAppearance = appearance47;
            appearance43.BackColor = System.Drawing.SystemColors.Window;
            appearance43.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgStandard2.DisplayLayout.Override.ActiveCellAppearance = appearance43;
            appearance35.BackColor = System.Drawing.SystemColors.Highlight;
            appearance35.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgStandard2.DisplayLayout.Override.ActiveRowAppearance = appearance35;
            this.dgStandard2.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgStandard2.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            this.dgStandard2.DisplayLayout.Override.CardAreaAppearance = appearance9;
            appearance48.BorderColor = System.Drawing.Color.Silver;
            appearance48.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgStandard2.DisplayLayout.Override.CellAppearance = appearance48;
            this.dgStandard2.DisplayLayout.Override.CellPadding = 0;
            appearance36.BackColor = System.Drawing.SystemColors.Control;
            appearance36.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance36.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance36.BorderColor = System.Drawing.SystemColors.Window;
            this.dgStandard2.DisplayLayout.Override.GroupByRowAppearance = appearance36;
            appearance26.TextHAlignAsString = "Left";
            this.dgStandard2.DisplayLayout.Override.HeaderAppearance = appearance26;
            this.dgStandard2.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            appearance10.BorderColor = System.Drawing.Color.Silver;
            this.dgStandard2.DisplayLayout.Override.RowAppearance = appearance10;
            appearance16.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgStandard2.DisplayLayout.Override.TemplateAddRowAppearance = appearance16;
            this.dgStandard2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgStandard2.Location = new System.Drawing.Point(236, 56);
            this.dgStandard2.Name = "dgStandard2";
            this.dgStandard2.Size = new System.Drawing.Size(208, 176);
            this.dgStandard2.TabIndex = 5;
            this.dgStandard2.Text = "ultraGrid2";
            this.dgStandard2.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgStandard2_CellChange);
            this.dgStandard2.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.dgStandard2_BeforeEnterEditMode);
            this.dgStandard2.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.dgStandard2_BeforeExitEditMode);
            this.dgStandard2.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.dgStandard2_DoubleClickCell);
            // 
            // dgStandard1
            // 
            appearance49.BackColor = System.Drawing.SystemColors.Window;
            appearance49.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgStandard1.DisplayLayout.Appearance = appearance49;
            this.dgStandard1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgStandard1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance44.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance44.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance44.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance44.BorderColor = System.Drawing.SystemColors.Window;
            this.dgStandard1.DisplayLayout.GroupByBox.Appearance = appearance44;
            appearance37.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgStandard1.DisplayLayout.GroupByBox.BandLabelAppearance = appearance37;
            this.dgStandard1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgStandard1.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance11.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance11.BackColor2 = System.Drawing.SystemColors.Control;
            appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance11.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgStandard1.DisplayLayout.GroupByBox.PromptAppearance = appearance11;
            appearance50.BackColor = System.Drawing.SystemColors.Window;
            appearance50.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgStandard1.DisplayLayout.Override.ActiveCellAppearance = appearance50;
            appearance33.BackColor = System.Drawing.SystemColors.Highlight;
            appearance33.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgStandard1.DisplayLayout.Override.ActiveRowAppearance = appearance33;
            this.dgStandard1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgStandard1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            this.dgStandard1.DisplayLayout.Override.CardAreaAppearance = appearance12;
            appearance17.BorderColor = System.Drawing.Color.Silver;
            appearance17.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgStandard1.DisplayLayout.Override.CellAppearance = appearance17;
            this.dgStandard1.DisplayLayout.Override.CellPadding = 0;
            appearance20.BackColor = System.Drawing.SystemColors.Control;
            appearance20.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance20.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance20.BorderColor = System.Drawing.SystemColors.Window;
            this.dgStandard1.DisplayLayout.Override.GroupByRowAppearance = appearance20;
            appearance13.TextHAlignAsString = "Left";
            this.dgStandard1.DisplayLayout.Override.HeaderAppearance = appearance13;
            this.dgStandard1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            appearance4.BorderColor = System.Drawing.Color.Silver;
            this.dgStandard1.DisplayLayout.Override.RowAppearance = appearance4;
            appearance51.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgStandard1.DisplayLayout.Override.TemplateAddRowAppearance = appearance51;
            this.dgStandard1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgStandard1.Location = new System.Drawing.Point(12, 56);
            this.dgStandard1.Name = "dgStandard1";
            this.dgStandard1.Size = new System.Drawing.Size(208, 176);
            this.dgStandard1.TabIndex = 2;
            this.dgStandard1.Text = "ultraGrid2";
            this.dgStandard1.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgStandard1_CellChange);
            this.dgStandard1.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.dgStandard1_BeforeEnterEditMode);
            this.dgStandard1.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.dgStandard1_BeforeExitEditMode);
            this.dgStandard1.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.dgStandard1_DoubleClickCell);
            // 
            // cmbStandard2
            // 
            this.cmbStandard2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbStandard2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStandard2.FormattingEnabled = true;
            this.cmbStandard2.IgnoreSelectionChange = false;
            this.cmbStandard2.Location = new System.Drawing.Point(236, 12);
            this.cmbStandard2.Name = "cmbStandard2";
            this.cmbStandard2.Size = new System.Drawing.Size(208, 21);
            this.cmbStandard2.TabIndex = 3;
            this.cmbStandard2.SelectedIndexChanged += new System.EventHandler(this.cmbStandard2_SelectedIndexChanged);
            // 
            // cmbStandard1
            // 
            this.cmbStandard1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbStandard1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStandard1.FormattingEnabled = true;
            this.cmbStandard1.IgnoreSelectionChange = false;
            this.cmbStandard1.Location = new System.Drawing.Point(12, 12);
            this.cmbStandard1.Name = "cmbStandard1";
            this.cmbStandard1.Size = new System.Drawing.Size(208, 21);
            this.cmbStandard1.TabIndex = 0;
            this.cmbStandard1.SelectedIndexChanged += new System.EventHandler(this.cmbStandard1_SelectedIndexChanged);
            // 
            // pan1
            // 
            this.pan1.BackColor = System.Drawing.Color.Transparent;
            this.pan1.Controls.Add(this.optReal1);
            this.pan1.Controls.Add(this.optWords1);
            this.pan1.Controls.Add(this.optBytes1);
            this.pan1.Controls.Add(this.optBits1);
            this.pan1.Location = new System.Drawing.Point(12, 32);
            this.pan1.Name = "pan1";
            this.pan1.Size = new System.Drawing.Size(208, 24);
            this.pan1.TabIndex = 1;
            // 
            // optReal1
            // 
            this.optReal1.AutoSize = true;
            this.optReal1.BackColor = System.Drawing.Color.Transparent;
            this.optReal1.Location = new System.Drawing.Point(160, 4);
            this.optReal1.Name = "optReal1";
            this.optReal1.Size = new System.Drawing.Size(47, 17);
            this.optReal1.TabIndex = 3;
            this.optReal1.TabStop = true;
            this.optReal1.Tag = "3";
            this.optReal1.Text = "Real";
            this.optReal1.UseVisualStyleBackColor = false;
            this.optReal1.Click += new System.EventHandler(this.optView1_CheckedChanged);
            // 
            // optWords1
            // 
            this.optWords1.AutoSize = true;
            this.optWords1.BackColor = System.Drawing.Color.Transparent;
            this.optWords1.CaptionID = 573;
            this.optWords1.Location = new System.Drawing.Point(104, 4);
            this.optWords1.Name = "optWords1";
            this.optWords1.Size = new System.Drawing.Size(51, 17);
            this.optWords1.TabIndex = 2;
            this.optWords1.TabStop = true;
            this.optWords1.Tag = "3";
            this.optWords1.Text = "Word";
            this.optWords1.UseVisualStyleBackColor = false;
            this.optWords1.Click += new System.EventHandler(this.optView1_CheckedChanged);
            // 
            // optBytes1
            // 
            this.optBytes1.AutoSize = true;
            this.optBytes1.BackColor = System.Drawing.Color.Transparent;
            this.optBytes1.CaptionID = 572;
            this.optBytes1.Location = new System.Drawing.Point(52, 4);
            this.optBytes1.Name = "optBytes1";
            this.optBytes1.Size = new System.Drawing.Size(46, 17);
            this.optBytes1.TabIndex = 1;
            this.optBytes1.TabStop = true;
            this.optBytes1.Tag = "2";
            this.optBytes1.Text = "Byte";
            this.optBytes1.UseVisualStyleBackColor = false;
            this.optBytes1.Click += new System.EventHandler(this.optView1_CheckedChanged);
            // 
            // optBits1
            // 
            this.optBits1.AutoSize = true;
            this.optBits1.BackColor = System.Drawing.Color.Transparent;
            this.optBits1.CaptionID = 571;
            this.optBits1.Location = new System.Drawing.Point(8, 4);
            this.optBits1.Name = "optBits1";
            this.optBits1.Size = new System.Drawing.Size(37, 17);
            this.optBits1.TabIndex = 0;
            this.optBits1.TabStop = true;
            this.optBits1.Tag = "1";
            this.optBits1.Text = "Bit";
            this.optBits1.UseVisualStyleBackColor = false;
            this.optBits1.Click += new System.EventHandler(this.optView1_CheckedChanged);
            // 
            // pan2
            // 
            this.pan2.BackColor = System.Drawing.Color.Transparent;
            this.pan2.Controls.Add(this.optReal2);
            this.pan2.Controls.Add(this.optWords2);
            this.pan2.Controls.Add(this.optBytes2);
            this.pan2.Controls.Add(this.optBits2);
            this.pan2.Location = new System.Drawing.Point(236, 32);
            this.pan2.Name = "pan2";
            this.pan2.Size = new System.Drawing.Size(208, 24);
            this.pan2.TabIndex = 4;
            // 
            // optReal2
            // 
            this.optReal2.AutoSize = true;
            this.optReal2.BackColor = System.Drawing.Color.Transparent;
            this.optReal2.Location = new System.Drawing.Point(160, 4);
            this.optReal2.Name = "optReal2";
            this.optReal2.Size = new System.Drawing.Size(47, 17);
            this.optReal2.TabIndex = 4;
            this.optReal2.TabStop = true;
            this.optReal2.Tag = "3";
            this.optReal2.Text = "Real";
            this.optReal2.UseVisualStyleBackColor = false;
            this.optReal2.Click += new System.EventHandler(this.optView2_CheckedChanged);
            // 
            // optWords2
            // 
            this.optWords2.AutoSize = true;
            this.optWords2.BackColor = System.Drawing.Color.Transparent;
            this.optWords2.CaptionID = 573;
            this.optWords2.Location = new System.Drawing.Point(104, 4);
            this.optWords2.Name = "optWords2";
            this.optWords2.Size = new System.Drawing.Size(51, 17);
            this.optWords2.TabIndex = 2;
            this.optWords2.TabStop = true;
            this.optWords2.Text = "Word";
            this.optWords2.UseVisualStyleBackColor = false;
            this.optWords2.Click += new System.EventHandler(this.optView2_CheckedChanged);
            // 
            // optBytes2
            // 
            this.optBytes2.AutoSize = true;
            this.optBytes2.BackColor = System.Drawing.Color.Transparent;
            this.optBytes2.CaptionID = 572;
            this.optBytes2.Location = new System.Drawing.Point(52, 4);
            this.optBytes2.Name = "optBytes2";
            this.optBytes2.Size = new System.Drawing.Size(46, 17);
            this.optBytes2.TabIndex = 1;
            this.optBytes2.TabStop = true;
            this.optBytes2.Text = "Byte";
            this.optBytes2.UseVisualStyleBackColor = false;
            this.optBytes2.Click += new System.EventHandler(this.optView2_CheckedChanged);
            // 
            // optBits2
            // 
            this.optBits2.AutoSize = true;
            this.optBits2.BackColor = System.Drawing.Color.Transparent;
            this.optBits2.CaptionID = 571;
            this.optBits2.Location = new System.Drawing.Point(8, 4);
            this.optBits2.Name = "optBits2";
            this.optBits2.Size = new System.Drawing.Size(37, 17);
            this.optBits2.TabIndex = 0;
            this.optBits2.TabStop = true;
            this.optBits2.Text = "Bit";
            this.optBits2.UseVisualStyleBackColor = false;
            this.optBits2.Click += new System.EventHandler(this.optView2_CheckedChanged);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.dgCustom1);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(456, 270);
            // 
            // dgCustom1
            // 
            appearance52.BackColor = System.Drawing.SystemColors.Window;
            appearance52.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgCustom1.DisplayLayout.Appearance = appearance52;
            this.dgCustom1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgCustom1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance18.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance18.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance18.BorderColor = System.Drawing.SystemColors.Window;
            this.dgCustom1.DisplayLayout.GroupByBox.Appearance = appearance18;
            appearance53.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgCustom1.DisplayLayout.GroupByBox.BandLabelAppearance = appearance53;
            this.dgCustom1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgCustom1.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance24.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance24.BackColor2 = System.Drawing.SystemColors.Control;
            appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance24.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgCustom1.DisplayLayout.GroupByBox.PromptAppearance = appearance24;
            appearance38.BackColor = System.Drawing.SystemColors.Window;
            appearance38.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgCustom1.DisplayLayout.Override.ActiveCellAppearance = appearance38;
            appearance7.BackColor = System.Drawing.SystemColors.Highlight;
            appearance7.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgCustom1.DisplayLayout.Override.ActiveRowAppearance = appearance7;
            this.dgCustom1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgCustom1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance54.BackColor = System.Drawing.SystemColors.Window;
            this.dgCustom1.DisplayLayout.Override.CardAreaAppearance = appearance54;
            appearance25.BorderColor = System.Drawing.Color.Silver;
            appearance25.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgCustom1.DisplayLayout.Override.CellAppearance = appearance25;
            this.dgCustom1.DisplayLayout.Override.CellPadding = 0;
            appearance22.BackColor = System.Drawing.SystemColors.Control;
            appearance22.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance22.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance22.BorderColor = System.Drawing.SystemColors.Window;
            this.dgCustom1.DisplayLayout.Override.GroupByRowAppearance = appearance22;
            appearance55.TextHAlignAsString = "Left";
            this.dgCustom1.DisplayLayout.Override.HeaderAppearance = appearance55;
            this.dgCustom1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance39.BackColor = System.Drawing.SystemColors.Window;
            appearance39.BorderColor = System.Drawing.Color.Silver;
            this.dgCustom1.DisplayLayout.Override.RowAppearance = appearance39;
            appearance30.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgCustom1.DisplayLayout.Override.TemplateAddRowAppearance = appearance30;
            this.dgCustom1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgCustom1.Location = new System.Drawing.Point(12, 16);
            this.dgCustom1.Name = "dgCustom1";
            this.dgCustom1.Size = new System.Drawing.Size(340, 216);
            this.dgCustom1.TabIndex = 4;
            this.dgCustom1.Tag = "0";
            this.dgCustom1.Text = "ultraGrid2";
            this.dgCustom1.AfterRowActivate += new System.EventHandler(this.dgCustom_AfterRowActivate);
            this.dgCustom1.AfterCellListCloseUp += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgCustom_AfterCellListCloseUp);
            this.dgCustom1.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.dgCustom_DoubleClickCell);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.dgCustom2);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(456, 270);
            // 
            // dgCustom2
            // 
            appearance31.BackColor = System.Drawing.SystemColors.Window;
            appearance31.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgCustom2.DisplayLayout.Appearance = appearance31;
            this.dgCustom2.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgCustom2.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance40.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance40.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance40.BorderColor = System.Drawing.SystemColors.Window;
            this.dgCustom2.DisplayLayout.GroupByBox.Appearance = appearance40;
            appearance28.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgCustom2.DisplayLayout.GroupByBox.BandLabelAppearance = appearance28;
            this.dgCustom2.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgCustom2.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance8.BackColor2 = System.Drawing.SystemColors.Control;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance8.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgCustom2.DisplayLayout.GroupByBox.PromptAppearance = appearance8;
            appearance56.BackColor = System.Drawing.SystemColors.Window;
            appearance56.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgCustom2.DisplayLayout.Override.ActiveCellAppearance = appearance56;
            appearance23.BackColor = System.Drawing.SystemColors.Highlight;
            appearance23.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgCustom2.DisplayLayout.Override.ActiveRowAppearance = appearance23;
            this.dgCustom2.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgCustom2.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance29.BackColor = System.Drawing.SystemColors.Window;
            this.dgCustom2.DisplayLayout.Override.CardAreaAppearance = appearance29;
            appearance34.BorderColor = System.Drawing.Color.Silver;
            appearance34.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgCustom2.DisplayLayout.Override.CellAppearance = appearance34;
            this.dgCustom2.DisplayLayout.Override.CellPadding = 0;
            appearance41.BackColor = System.Drawing.SystemColors.Control;
            appearance41.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance41.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance41.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance41.BorderColor = System.Drawing.SystemColors.Window;
            this.dgCustom2.DisplayLayout.Override.GroupByRowAppearance = appearance41;
            appearance14.TextHAlignAsString = "Left";
            this.dgCustom2.DisplayLayout.Override.HeaderAppearance = appearance14;
            this.dgCustom2.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance42.BackColor = System.Drawing.SystemColors.Window;
            appearance42.BorderColor = System.Drawing.Color.Silver;
            this.dgCustom2.DisplayLayout.Override.RowAppearance = appearance42;
            appearance19.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgCustom2.DisplayLayout.Override.TemplateAddRowAppearance = appearance19;
            this.dgCustom2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgCustom2.Location = new System.Drawing.Point(12, 16);
            this.dgCustom2.Name = "dgCustom2";
            this.dgCustom2.Size = new System.Drawing.Size(340, 216);
            this.dgCustom2.TabIndex = 5;
            this.dgCustom2.Tag = "1";
            this.dgCustom2.Text = "ultraGrid2";
            this.dgCustom2.AfterRowActivate += new System.EventHandler(this.dgCustom_AfterRowActivate);
            this.dgCustom2.AfterCellListCloseUp += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgCustom_AfterCellListCloseUp);
            this.dgCustom2.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.dgCustom_DoubleClickCell);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.dgCustom3);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(456, 270);
            // 
            // dgCustom3
            // 
            appearance15.BackColor = System.Drawing.SystemColors.Window;
            appearance15.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgCustom3.DisplayLayout.Appearance = appearance15;
            this.dgCustom3.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgCustom3.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance27.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance27.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance27.BorderColor = System.Drawing.SystemColors.Window;
            this.dgCustom3.DisplayLayout.GroupByBox.Appearance = appearance27;
            appearance45.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgCustom3.DisplayLayout.GroupByBox.BandLabelAppearance = appearance45;
            this.dgCustom3.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgCustom3.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance5.BackColor2 = System.Drawing.SystemColors.Control;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance5.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgCustom3.DisplayLayout.GroupByBox.PromptAppearance = appearance5;
            appearance57.BackColor = System.Drawing.SystemColors.Window;
            appearance57.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgCustom3.DisplayLayout.Override.ActiveCellAppearance = appearance57;
            appearance58.BackColor = System.Drawing.SystemColors.Highlight;
            appearance58.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgCustom3.DisplayLayout.Override.ActiveRowAppearance = appearance58;
            this.dgCustom3.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgCustom3.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance59.BackColor = System.Drawing.SystemColors.Window;
            this.dgCustom3.DisplayLayout.Override.CardAreaAppearance = appearance59;
            appearance60.BorderColor = System.Drawing.Color.Silver;
            appearance60.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgCustom3.DisplayLayout.Override.CellAppearance = appearance60;
            this.dgCustom3.DisplayLayout.Override.CellPadding = 0;
            appearance61.BackColor = System.Drawing.SystemColors.Control;
            appearance61.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance61.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance61.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance61.BorderColor = System.Drawing.SystemColors.Window;
            this.dgCustom3.DisplayLayout.Override.GroupByRowAppearance = appearance61;
            appearance62.TextHAlignAsString = "Left";
            this.dgCustom3.DisplayLayout.Override.HeaderAppearance = appearance62;
            this.dgCustom3.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance63.BackColor = System.Drawing.SystemColors.Window;
            appearance63.BorderColor = System.Drawing.Color.Silver;
            this.dgCustom3.DisplayLayout.Override.RowAppearance = appearance63;
            appearance64.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgCustom3.DisplayLayout.Override.TemplateAddRowAppearance = appearance64;
            this.dgCustom3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgCustom3.Location = new System.Drawing.Point(12, 16);
            this.dgCustom3.Name = "dgCustom3";
            this.dgCustom3.Size = new System.Drawing.Size(340, 216);
            this.dgCustom3.TabIndex = 6;
            this.dgCustom3.Tag = "2";
            this.dgCustom3.Text = "ultraGrid2";
            this.dgCustom3.AfterRowActivate += new System.EventHandler(this.dgCustom_AfterRowActivate);
            this.dgCustom3.AfterCellListCloseUp += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgCustom_AfterCellListCloseUp);
            this.dgCustom3.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.dgCustom_DoubleClickCell);
            // 
            // chkHexValues
            // 
            this.chkHexValues.AutoSize = true;
            this.chkHexValues.BackColor = System.Drawing.Color.Transparent;
            this.chkHexValues.CaptionID = 3057;
            this.chkHexValues.IgnoreChange = false;
            this.chkHexValues.Location = new System.Drawing.Point(324, 244);
            this.chkHexValues.Name = "chkHexValues";
            this.chkHexValues.Size = new System.Drawing.Size(122, 17);
            this.chkHexValues.TabIndex = 13;
            this.chkHexValues.Text = "&Hexadecimal Values";
            this.chkHexValues.UseVisualStyleBackColor = false;
            // 
            // btnRestore
            // 
            this.btnRestore.CaptionID = 497;
            this.btnRestore.Location = new System.Drawing.Point(364, 124);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(80, 24);
            this.btnRestore.TabIndex = 12;
            this.btnRestore.Text = "Restore";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Visible = false;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnApply
            // 
            this.btnApply.CaptionID = 106;
            this.btnApply.Location = new System.Drawing.Point(364, 88);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(80, 24);
            this.btnApply.TabIndex = 11;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Visible = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnDeleteCustom
            // 
            this.btnDeleteCustom.CaptionID = 416;
            this.btnDeleteCustom.Location = new System.Drawing.Point(364, 52);
            this.btnDeleteCustom.Name = "btnDeleteCustom";
            this.btnDeleteCustom.Size = new System.Drawing.Size(80, 24);
            this.btnDeleteCustom.TabIndex = 10;
            this.btnDeleteCustom.Text = "Delete";
            this.btnDeleteCustom.UseVisualStyleBackColor = true;
            this.btnDeleteCustom.Visible = false;
            this.btnDeleteCustom.Click += new System.EventHandler(this.btnDeleteCustom_Click);
            // 
            // btnAddCustom
            // 
            this.btnAddCustom.CaptionID = 415;
            this.btnAddCustom.Location = new System.Drawing.Point(364, 16);
            this.btnAddCustom.Name = "btnAddCustom";
            this.btnAddCustom.Size = new System.Drawing.Size(80, 24);
            this.btnAddCustom.TabIndex = 9;
            this.btnAddCustom.Text = "Add";
            this.btnAddCustom.UseVisualStyleBackColor = true;
            this.btnAddCustom.Visible = false;
            this.btnAddCustom.Click += new System.EventHandler(this.btnAddCustom_Click);
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.gboxPGStatus);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(456, 270);
            // 
            // gboxPGStatus
            // 
            this.gboxPGStatus.BackColor = System.Drawing.Color.Transparent;
            this.gboxPGStatus.Controls.Add(this.lblPGChannel);
            this.gboxPGStatus.Controls.Add(this.lblPGBoard);
            this.gboxPGStatus.Controls.Add(this.lblPGOutputs);
            this.gboxPGStatus.Controls.Add(this.dgPGOutputs);
            this.gboxPGStatus.Controls.Add(this.lblPGInputs);
            this.gboxPGStatus.Controls.Add(this.dgPGInputs);
            this.gboxPGStatus.Controls.Add(this.lblPGJoint);
            this.gboxPGStatus.Controls.Add(this.cmbPGJoint);
            this.gboxPGStatus.Controls.Add(this.lblPGRobot);
            this.gboxPGStatus.Controls.Add(this.cmbPGRobot);
            this.gboxPGStatus.Location = new System.Drawing.Point(8, 4);
            this.gboxPGStatus.Name = "gboxPGStatus";
            this.gboxPGStatus.Size = new System.Drawing.Size(440, 256);
            this.gboxPGStatus.TabIndex = 0;
            this.gboxPGStatus.TabStop = false;
            // 
            // lblPGChannel
            // 
            this.lblPGChannel.AutoSize = true;
            this.lblPGChannel.Location = new System.Drawing.Point(280, 20);
            this.lblPGChannel.Name = "lblPGChannel";
            this.lblPGChannel.Size = new System.Drawing.Size(76, 13);
            this.lblPGChannel.TabIndex = 5;
            this.lblPGChannel.Text = "PG Channel: 1";
            // 
            // lblPGBoard
            // 
            this.lblPGBoard.AutoSize = true;
            this.lblPGBoard.Location = new System.Drawing.Point(204, 20);
            this.lblPGBoard.Name = "lblPGBoard";
            this.lblPGBoard.Size = new System.Drawing.Size(65, 13);
            this.lblPGBoard.TabIndex = 4;
            this.lblPGBoard.Text = "PG Board: 1";
            // 
            // lblPGOutputs
            // 
            this.lblPGOutputs.AutoSize = true;
            this.lblPGOutputs.CaptionID = 2588;
            this.lblPGOutputs.Location = new System.Drawing.Point(232, 48);
            this.lblPGOutputs.Name = "lblPGOutputs";
            this.lblPGOutputs.Size = new System.Drawing.Size(47, 13);
            this.lblPGOutputs.TabIndex = 8;
            this.lblPGOutputs.Text = "Outputs:";
            // 
            // dgPGOutputs
            // 
            appearance65.BackColor = System.Drawing.SystemColors.Window;
            appearance65.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgPGOutputs.DisplayLayout.Appearance = appearance65;
            this.dgPGOutputs.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgPGOutputs.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance21.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance21.BorderColor = System.Drawing.SystemColors.Window;
            this.dgPGOutputs.DisplayLayout.GroupByBox.Appearance = appearance21;
            appearance66.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgPGOutputs.DisplayLayout.GroupByBox.BandLabelAppearance = appearance66;
            this.dgPGOutputs.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgPGOutputs.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance67.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance67.BackColor2 = System.Drawing.SystemColors.Control;
            appearance67.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance67.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgPGOutputs.DisplayLayout.GroupByBox.PromptAppearance = appearance67;
            appearance68.BackColor = System.Drawing.SystemColors.Window;
            appearance68.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgPGOutputs.DisplayLayout.Override.ActiveCellAppearance = appearance68;
            appearance69.BackColor = System.Drawing.SystemColors.Highlight;
            appearance69.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgPGOutputs.DisplayLayout.Override.ActiveRowAppearance = appearance69;
            this.dgPGOutputs.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgPGOutputs.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance70.BackColor = System.Drawing.SystemColors.Window;
            this.dgPGOutputs.DisplayLayout.Override.CardAreaAppearance = appearance70;
            appearance71.BorderColor = System.Drawing.Color.Silver;
            appearance71.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgPGOutputs.DisplayLayout.Override.CellAppearance = appearance71;
            this.dgPGOutputs.DisplayLayout.Override.CellPadding = 0;
            appearance72.BackColor = System.Drawing.SystemColors.Control;
            appearance72.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance72.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance72.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance72.BorderColor = System.Drawing.SystemColors.Window;
            this.dgPGOutputs.DisplayLayout.Override.GroupByRowAppearance = appearance72;
            appearance73.TextHAlignAsString = "Left";
            this.dgPGOutputs.DisplayLayout.Override.HeaderAppearance = appearance73;
            this.dgPGOutputs.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance74.BackColor = System.Drawing.SystemColors.Window;
            appearance74.BorderColor = System.Drawing.Color.Silver;
            this.dgPGOutputs.DisplayLayout.Override.RowAppearance = appearance74;
            appearance75.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgPGOutputs.DisplayLayout.Override.TemplateAddRowAppearance = appearance75;
            this.dgPGOutputs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgPGOutputs.Location = new System.Drawing.Point(232, 68);
            this.dgPGOutputs.Name = "dgPGOutputs";
            this.dgPGOutputs.Size = new System.Drawing.Size(190, 176);
            this.dgPGOutputs.TabIndex = 9;
            this.dgPGOutputs.Text = "ultraGrid2";
            // 
            // lblPGInputs
            // 
            this.lblPGInputs.AutoSize = true;
            this.lblPGInputs.CaptionID = 2587;
            this.lblPGInputs.Location = new System.Drawing.Point(16, 48);
            this.lblPGInputs.Name = "lblPGInputs";
            this.lblPGInputs.Size = new System.Drawing.Size(39, 13);
            this.lblPGInputs.TabIndex = 6;
            this.lblPGInputs.Text = "Inputs:";
            // 
            // dgPGInputs
            // 
            appearance76.BackColor = System.Drawing.SystemColors.Window;
            appearance76.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgPGInputs.DisplayLayout.Appearance = appearance76;
            this.dgPGInputs.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgPGInputs.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance77.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance77.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance77.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance77.BorderColor = System.Drawing.SystemColors.Window;
            this.dgPGInputs.DisplayLayout.GroupByBox.Appearance = appearance77;
            appearance78.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgPGInputs.DisplayLayout.GroupByBox.BandLabelAppearance = appearance78;
            this.dgPGInputs.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgPGInputs.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance79.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance79.BackColor2 = System.Drawing.SystemColors.Control;
            appearance79.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance79.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgPGInputs.DisplayLayout.GroupByBox.PromptAppearance = appearance79;
            appearance80.BackColor = System.Drawing.SystemColors.Window;
            appearance80.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgPGInputs.DisplayLayout.Override.ActiveCellAppearance = appearance80;
            appearance81.BackColor = System.Drawing.SystemColors.Highlight;
            appearance81.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgPGInputs.DisplayLayout.Override.ActiveRowAppearance = appearance81;
            this.dgPGInputs.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgPGInputs.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance82.BackColor = System.Drawing.SystemColors.Window;
            this.dgPGInputs.DisplayLayout.Override.CardAreaAppearance = appearance82;
            appearance83.BorderColor = System.Drawing.Color.Silver;
            appearance83.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgPGInputs.DisplayLayout.Override.CellAppearance = appearance83;
            this.dgPGInputs.DisplayLayout.Override.CellPadding = 0;
            appearance84.BackColor = System.Drawing.SystemColors.Control;
            appearance84.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance84.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance84.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance84.BorderColor = System.Drawing.SystemColors.Window;
            this.dgPGInputs.DisplayLayout.Override.GroupByRowAppearance = appearance84;
            appearance85.TextHAlignAsString = "Left";
            this.dgPGInputs.DisplayLayout.Override.HeaderAppearance = appearance85;
            this.dgPGInputs.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance86.BackColor = System.Drawing.SystemColors.Window;
            appearance86.BorderColor = System.Drawing.Color.Silver;
            this.dgPGInputs.DisplayLayout.Override.RowAppearance = appearance86;
            appearance32.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgPGInputs.DisplayLayout.Override.TemplateAddRowAppearance = appearance32;
            this.dgPGInputs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgPGInputs.Location = new System.Drawing.Point(16, 68);
            this.dgPGInputs.Name = "dgPGInputs";
            this.dgPGInputs.Size = new System.Drawing.Size(190, 176);
            this.dgPGInputs.TabIndex = 7;
            this.dgPGInputs.Text = "ultraGrid2";
            // 
            // lblPGJoint
            // 
            this.lblPGJoint.AutoSize = true;
            this.lblPGJoint.CaptionID = 2425;
            this.lblPGJoint.Location = new System.Drawing.Point(112, 20);
            this.lblPGJoint.Name = "lblPGJoint";
            this.lblPGJoint.Size = new System.Drawing.Size(32, 13);
            this.lblPGJoint.TabIndex = 2;
            this.lblPGJoint.Text = "Joint:";
            // 
            // cmbPGJoint
            // 
            this.cmbPGJoint.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPGJoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPGJoint.FormattingEnabled = true;
            this.cmbPGJoint.IgnoreSelectionChange = false;
            this.cmbPGJoint.Location = new System.Drawing.Point(148, 16);
            this.cmbPGJoint.Name = "cmbPGJoint";
            this.cmbPGJoint.Size = new System.Drawing.Size(40, 21);
            this.cmbPGJoint.TabIndex = 3;
            this.cmbPGJoint.SelectedIndexChanged += new System.EventHandler(this.cmbPGJoint_SelectedIndexChanged);
            // 
            // lblPGRobot
            // 
            this.lblPGRobot.AutoSize = true;
            this.lblPGRobot.CaptionID = 2424;
            this.lblPGRobot.Location = new System.Drawing.Point(12, 20);
            this.lblPGRobot.Name = "lblPGRobot";
            this.lblPGRobot.Size = new System.Drawing.Size(39, 13);
            this.lblPGRobot.TabIndex = 0;
            this.lblPGRobot.Text = "Robot:";
            // 
            // cmbPGRobot
            // 
            this.cmbPGRobot.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPGRobot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPGRobot.FormattingEnabled = true;
            this.cmbPGRobot.IgnoreSelectionChange = false;
            this.cmbPGRobot.Location = new System.Drawing.Point(56, 16);
            this.cmbPGRobot.Name = "cmbPGRobot";
            this.cmbPGRobot.Size = new System.Drawing.Size(40, 21);
            this.cmbPGRobot.TabIndex = 1;
            this.cmbPGRobot.SelectedIndexChanged += new System.EventHandler(this.cmbPGRobot_SelectedIndexChanged);
            // 
            // tabIOMon
            // 
            this.tabIOMon.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabIOMon.Controls.Add(this.ultraTabPageControl1);
            this.tabIOMon.Controls.Add(this.ultraTabPageControl2);
            this.tabIOMon.Controls.Add(this.ultraTabPageControl3);
            this.tabIOMon.Controls.Add(this.ultraTabPageControl4);
            this.tabIOMon.Controls.Add(this.ultraTabPageControl5);
            this.tabIOMon.Location = new System.Drawing.Point(4, 4);
            this.tabIOMon.Name = "tabIOMon";
            this.tabIOMon.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.chkHexValues,
            this.btnRestore,
            this.btnApply,
            this.btnDeleteCustom,
            this.btnAddCustom});
            this.tabIOMon.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabIOMon.Size = new System.Drawing.Size(460, 296);
            this.tabIOMon.TabIndex = 0;
            ultraTab1.Key = "Standard";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Standard View";
            ultraTab2.Key = "Custom1";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Custom View 1";
            ultraTab3.Key = "Custom2";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "Custom View 2";
            ultraTab4.Key = "Custom3";
            ultraTab4.TabPage = this.ultraTabPageControl4;
            ultraTab4.Text = "Custom View 3";
            ultraTab5.ExcludedSharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.chkHexValues,
            this.btnRestore,
            this.btnApply,
            this.btnDeleteCustom,
            this.btnAddCustom});
            ultraTab5.Key = "PGStatus";
            ultraTab5.TabPage = this.ultraTabPageControl5;
            ultraTab5.Text = "PG Status";
            this.tabIOMon.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5});
            this.tabIOMon.ActiveTabChanging += new Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventHandler(this.tabIOMon_ActiveTabChanging);
            this.tabIOMon.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabIOMon_SelectedTabChanged);
            this.tabIOMon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabIOMon_MouseDown);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Controls.Add(this.chkHexValues);
            this.ultraTabSharedControlsPage1.Controls.Add(this.btnRestore);
            this.ultraTabSharedControlsPage1.Controls.Add(this.btnApply);
            this.ultraTabSharedControlsPage1.Controls.Add(this.btnDeleteCustom);
            this.ultraTabSharedControlsPage1.Controls.Add(this.btnAddCustom);
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(456, 270);
            // 
            // imgList
            // 
            PlaceholderImages.Fill(this.imgList, System.Drawing.Color.LimeGreen, System.Drawing.Color.Gray);
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "ledon.ico");
            this.imgList.Images.SetKeyName(1, "ledoff.ico");
            // 
            // frmIOMon
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(462, 308);
            this.Controls.Add(this.tabIOMon);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIOMon";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "I/O Monitor";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmIOMon_HelpButtonClicked);
            this.Activated += new System.EventHandler(this.frmIOMon_Activated);
            this.Deactivate += new System.EventHandler(this.frmIOMon_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmIOMon_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmIOMon_FormClosed);
            this.Load += new System.EventHandler(this.frmIOMon_Load);
            this.Shown += new System.EventHandler(this.frmIOMon_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmIOMon_HelpRequested);
            this.Move += new System.EventHandler(this.frmIOMon_Move);
            this.Resize += new System.EventHandler(this.frmIOMon_Resize);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgStandard2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgStandard1)).EndInit();
            this.pan1.ResumeLayout(false);
            this.pan1.PerformLayout();
            this.pan2.ResumeLayout(false);
            this.pan2.PerformLayout();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgCustom1)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgCustom2)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgCustom3)).EndInit();
            this.ultraTabPageControl5.ResumeLayout(false);
            this.gboxPGStatus.ResumeLayout(false);
            this.gboxPGStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPGOutputs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPGInputs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabIOMon)).EndInit();
            this.tabIOMon.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.ResumeLayout(false);
            this.ultraTabSharedControlsPage1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

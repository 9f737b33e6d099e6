/*
 * Sets layout, styling and event wiring for the arms, pallets, ECP, boxes, planes and weight tab
 * pages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace beldaTo
{
    internal partial class frmRobotManager
    {
        /// <summary>
        /// Tab pages start off screen at -10000,-10000; the S and T weight controls share the same
        /// text and unit handlers.
        /// </summary>
        private void InitializeComponentPart5()
        {
            Infragistics.Win.Appearance tempAppearance196 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance197 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance447 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance448 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance198 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance199 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance449 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance200 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance195 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance466 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance201 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance514 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance450 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance451 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance452 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance453 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance454 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance455 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance456 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance457 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance458 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance459 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance460 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance461 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance462 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance463 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance tempAppearance464 = new Infragistics.Win.Appearance();

            System.Drawing.Color colorTransp1 = new System.Drawing.Color();
            System.Drawing.Color colorTransp2 = new System.Drawing.Color();
            System.Drawing.Color colorTransp4 = new System.Drawing.Color();
            System.Drawing.Color colorTransp9 = new System.Drawing.Color();
            System.Drawing.Color colorTransp11 = new System.Drawing.Color();
            System.Drawing.Color colorTransp12 = new System.Drawing.Color();
            System.Drawing.Color colorTransp13 = new System.Drawing.Color();
            System.Drawing.Color colorTransp15 = new System.Drawing.Color();
            System.Drawing.Color colorTransp16 = new System.Drawing.Color();
            System.Drawing.Color colorTransp17 = new System.Drawing.Color();
            System.Drawing.Color colorTransp18 = new System.Drawing.Color();
            System.Drawing.Color colorTransp19 = new System.Drawing.Color();
            System.Drawing.Color colorTransp20 = new System.Drawing.Color();
            System.Drawing.Color colorTransp21 = new System.Drawing.Color();
            System.Drawing.Color colorTransp22 = new System.Drawing.Color();
            System.Drawing.Color colorTransp23 = new System.Drawing.Color();
            System.Drawing.Color colorTransp24 = new System.Drawing.Color();
			// 
            // btnArmWizard
            // 
            this.btnArmWizard.Name = "btnArmWizard";
			this.btnArmWizard.Size = new System.Drawing.Size(84, 24);
			this.btnArmWizard.TabIndex = 2;
			this.btnArmWizard.Text = "Arm &Wizard...";
			this.btnArmWizard.UseVisualStyleBackColor = true;
			this.btnArmWizard.Click += new System.EventHandler(this.btnArmWizard_Click);
			// 
			// lblArmsTitle
			// 
			colorTransp1 = System.Drawing.Color.Transparent;
			this.lblArmsTitle.BackColor = colorTransp1;
            this.lblArmsTitle.CaptionID = 1041;
			this.lblArmsTitle.Location = new System.Drawing.Point(4, 12);
			this.lblArmsTitle.Name = "lblArmsTitle";
			this.lblArmsTitle.Size = new System.Drawing.Size(452, 20);
			this.lblArmsTitle.TabIndex = 0;
			this.lblArmsTitle.Text = "Define arm parameters";
			this.lblArmsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dgArms
			// 
			tempAppearance196.BackColor = System.Drawing.SystemColors.Window;
			tempAppearance196.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.dgArms.DisplayLayout.Appearance = tempAppearance196;
			this.dgArms.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.dgArms.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			tempAppearance197.BackColor = System.Drawing.SystemColors.ActiveBorder;
			tempAppearance197.BackColor2 = System.Drawing.SystemColors.ControlDark;
			tempAppearance197.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			tempAppearance197.BorderColor = System.Drawing.SystemColors.Window;
			this.dgArms.DisplayLayout.GroupByBox.Appearance = tempAppearance197;
			tempAppearance447.ForeColor = System.Drawing.SystemColors.GrayText;
			this.dgArms.DisplayLayout.GroupByBox.BandLabelAppearance = tempAppearance447;
			this.dgArms.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgArms.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";

            tempAppearance448.BackColor = System.Drawing.SystemColors.ControlLightLight;
			tempAppearance448.BackColor2 = System.Drawing.SystemColors.Control;
			tempAppearance448.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            tempAppearance448.ForeColor = System.Drawing.SystemColors.GrayText;
			this.dgArms.DisplayLayout.GroupByBox.PromptAppearance = tempAppearance448;
			tempAppearance198.BackColor = System.Drawing.SystemColors.Window;
            tempAppearance198.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dgArms.DisplayLayout.Override.ActiveCellAppearance = tempAppearance198;
			tempAppearance199.BackColor = System.Drawing.SystemColors.Highlight;
            tempAppearance199.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.dgArms.DisplayLayout.Override.ActiveRowAppearance = tempAppearance199;
            this.dgArms.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgArms.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			tempAppearance449.BackColor = System.Drawing.SystemColors.Window;
			this.dgArms.DisplayLayout.Override.CardAreaAppearance = tempAppearance449;
			tempAppearance200.BorderColor = System.Drawing.Color.Silver;
			tempAppearance200.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.dgArms.DisplayLayout.Override.CellAppearance = tempAppearance200;
			this.dgArms.DisplayLayout.Override.CellPadding = 0;
			tempAppearance195.BackColor = System.Drawing.SystemColors.Control;
			tempAppearance195.BackColor2 = System.Drawing.SystemColors.ControlDark;
			tempAppearance195.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            tempAppearance195.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			tempAppearance195.BorderColor = System.Drawing.SystemColors.Window;
			this.dgArms.DisplayLayout.Override.GroupByRowAppearance = tempAppearance195;
			tempAppearance466.TextHAlignAsString = "Left";
			this.dgArms.DisplayLayout.Override.HeaderAppearance = tempAppearance466;
            this.dgArms.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			tempAppearance201.BackColor = System.Drawing.SystemColors.Window;
			tempAppearance201.BorderColor = System.Drawing.Color.Silver;
			this.dgArms.DisplayLayout.Override.RowAppearance = tempAppearance201;
			tempAppearance514.BackColor = System.Drawing.SystemColors.ControlLight;
			this.dgArms.DisplayLayout.Override.TemplateAddRowAppearance = tempAppearance514;
			this.dgArms.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.dgArms.Location = new System.Drawing.Point(20, 104);
			this.dgArms.Name = "dgArms";
			this.dgArms.Size = new System.Drawing.Size(378, 286);
			this.dgArms.TabIndex = 4;
			this.dgArms.Text = "ultraGrid2";
			this.dgArms.AfterRowActivate += new System.EventHandler(this.dgArms_AfterRowActivate);
			this.dgArms.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgArms_CellChange);
			this.dgArms.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.dgArms_BeforeExitEditMode);
			this.dgArms.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.dgArms_BeforeCellUpdate);
			this.dgArms.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.dgArms_ControlAdded);
			this.dgArms.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.dgArms_ControlRemoved);
			this.dgArms.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgArms_KeyDown);
			this.dgArms.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgArms_KeyPress);
			// 
			// ultraTabPageControl19
			// 
            this.ultraTabPageControl19.Controls.Add(this.gboxPallets);
			this.ultraTabPageControl19.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl19.Name = "ultraTabPageControl19";
			this.ultraTabPageControl19.Size = new System.Drawing.Size(592, 526);

            // 
            // gboxPallets
            // 
            colorTransp12 = System.Drawing.Color.Transparent;
            this.gboxPallets.BackColor = colorTransp12;
            this.gboxPallets.CaptionID = 3776;
            this.gboxPallets.Controls.Add(this.lblPalletsWizard);
            this.gboxPallets.Controls.Add(this.lblPalletsManual);
            this.gboxPallets.Controls.Add(this.btnPalletWizard);
            this.gboxPallets.Controls.Add(this.lblPalletsTitle);
            this.gboxPallets.Controls.Add(this.dgPallets);
            this.gboxPallets.Location = new System.Drawing.Point(8, 4);
            this.gboxPallets.Name = "gboxPallets";
            this.gboxPallets.Size = new System.Drawing.Size(460, 398);
            this.gboxPallets.TabIndex = 0;
            this.gboxPallets.TabStop = false;
            this.gboxPallets.Text = "Pallets";
            // 
            // lblPalletsWizard
            // 
            this.lblPalletsWizard.AutoSize = true;
            this.lblPalletsWizard.CaptionID = 3777;
            this.lblPalletsWizard.Location = new System.Drawing.Point(20, 36);
            this.lblPalletsWizard.Name = "lblPalletsWizard";
            this.lblPalletsWizard.Size = new System.Drawing.Size(126, 13);
            this.lblPalletsWizard.TabIndex = 1;
            this.lblPalletsWizard.Text = "Define pallets with wizard";
            // 
            // lblPalletsManual
            // 
            this.lblPalletsManual.AutoSize = true;
            this.lblPalletsManual.CaptionID = 3779;
            this.lblPalletsManual.Location = new System.Drawing.Point(20, 88);
            this.lblPalletsManual.Name = "lblPalletsManual";
            this.lblPalletsManual.Size = new System.Drawing.Size(114, 13);
            this.lblPalletsManual.TabIndex = 3;
            this.lblPalletsManual.Text = "&Manually define pallets";
            // 
            // btnPalletWizard
            // 
            this.btnPalletWizard.CaptionID = 3778;
            this.btnPalletWizard.Location = new System.Drawing.Point(20, 52);
            this.btnPalletWizard.Name = "btnPalletWizard";
            this.btnPalletWizard.Size = new System.Drawing.Size(104, 24);
            this.btnPalletWizard.TabIndex = 2;
            this.btnPalletWizard.Text = "Pallet &Wizard...";
            this.btnPalletWizard.UseVisualStyleBackColor = true;
            this.btnPalletWizard.Click += new System.EventHandler(this.btnPalletWizard_Click);
            // 
            // lblPalletsTitle
            // 
            colorTransp13 = System.Drawing.Color.Transparent;
            this.lblPalletsTitle.BackColor = colorTransp13;
            this.lblPalletsTitle.CaptionID = 3780;
            this.lblPalletsTitle.Location = new System.Drawing.Point(4, 12);
            this.lblPalletsTitle.Name = "lblPalletsTitle";
            this.lblPalletsTitle.Size = new System.Drawing.Size(452, 20);
            this.lblPalletsTitle.TabIndex = 0;
            this.lblPalletsTitle.Text = "Define pallets";
            this.lblPalletsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgPallets
            // 
            tempAppearance450.BackColor = System.Drawing.SystemColors.Window;
            tempAppearance450.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgPallets.DisplayLayout.Appearance = tempAppearance450;
            this.dgPallets.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgPallets.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            tempAppearance1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            tempAppearance1.BackColor2 = System.Drawing.SystemColors.ControlDark;
            tempAppearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            tempAppearance1.BorderColor = System.Drawing.SystemColors.Window;
            this.dgPallets.DisplayLayout.GroupByBox.Appearance = tempAppearance1;
            tempAppearance2.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgPallets.DisplayLayout.GroupByBox.BandLabelAppearance = tempAppearance2;
            this.dgPallets.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgPallets.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            tempAppearance3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            tempAppearance3.BackColor2 = System.Drawing.SystemColors.Control;
            tempAppearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            tempAppearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgPallets.DisplayLayout.GroupByBox.PromptAppearance = tempAppearance3;
            tempAppearance4.BackColor = System.Drawing.SystemColors.Window;
            tempAppearance4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgPallets.DisplayLayout.Override.ActiveCellAppearance = tempAppearance4;
            tempAppearance5.BackColor = System.Drawing.SystemColors.Highlight;
            tempAppearance5.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgPallets.DisplayLayout.Override.ActiveRowAppearance = tempAppearance5;
            this.dgPallets.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgPallets.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            tempAppearance6.BackColor = System.Drawing.SystemColors.Window;
            this.dgPallets.DisplayLayout.Override.CardAreaAppearance = tempAppearance6;
            tempAppearance7.BorderColor = System.Drawing.Color.Silver;
            tempAppearance7.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgPallets.DisplayLayout.Override.CellAppearance = tempAppearance7;
            this.dgPallets.DisplayLayout.Override.CellPadding = 0;
            tempAppearance451.BackColor = System.Drawing.SystemColors.Control;
            tempAppearance451.BackColor2 = System.Drawing.SystemColors.ControlDark;
            tempAppearance451.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            tempAppearance451.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            tempAppearance451.BorderColor = System.Drawing.SystemColors.Window;
            this.dgPallets.DisplayLayout.Override.GroupByRowAppearance = tempAppearance451;
            tempAppearance8.TextHAlignAsString = "Left";
            this.dgPallets.DisplayLayout.Override.HeaderAppearance = tempAppearance8;
            this.dgPallets.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            tempAppearance9.BackColor = System.Drawing.SystemColors.Window;
            tempAppearance9.BorderColor = System.Drawing.Color.Silver;
            this.dgPallets.DisplayLayout.Override.RowAppearance = tempAppearance9;
            tempAppearance452.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgPallets.DisplayLayout.Override.TemplateAddRowAppearance = tempAppearance452;
            this.dgPallets.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.dgPallets.Location = new System.Drawing.Point(20, 104);
            this.dgPallets.Name = "dgPallets";
            this.dgPallets.Size = new System.Drawing.Size(420, 286);
            this.dgPallets.TabIndex = 4;
            this.dgPallets.Text = "Pallets";
            this.dgPallets.AfterRowActivate += new System.EventHandler(this.dgPallets_AfterRowActivate);
            this.dgPallets.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgPallets_CellChange);
            this.dgPallets.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.dgPallets_BeforeExitEditMode);
            this.dgPallets.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.dgPallets_ControlAdded);
            this.dgPallets.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.dgPallets_ControlRemoved);
            this.dgPallets.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgPallets_KeyDown);
            this.dgPallets.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgPallets_KeyPress);
            // 
            // ultraTabPageControl8
            // 
            this.ultraTabPageControl8.Controls.Add(this.gboxECP);
            this.ultraTabPageControl8.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl8.Name = "ultraTabPageControl8";
            this.ultraTabPageControl8.Size = new System.Drawing.Size(592, 526);
            // 
            // gboxECP
            // 
            colorTransp15 = System.Drawing.Color.Transparent;
            this.gboxECP.BackColor = colorTransp15;
            this.gboxECP.CaptionID = 2932;
            this.gboxECP.Controls.Add(this.lblECPWizard);
            this.gboxECP.Controls.Add(this.lblECPManual);
            this.gboxECP.Controls.Add(this.btnECPWizard);
            this.gboxECP.Controls.Add(this.lblECPTitle);
            this.gboxECP.Controls.Add(this.dgECPs);
            this.gboxECP.Location = new System.Drawing.Point(8, 4);
            this.gboxECP.Name = "gboxECP";
            this.gboxECP.Size = new System.Drawing.Size(460, 398);
            this.gboxECP.TabIndex = 0;
            this.gboxECP.TabStop = false;
            this.gboxECP.Text = "ECP";
            // 
            // lblECPWizard
            // 
            this.lblECPWizard.AutoSize = true;
            this.lblECPWizard.CaptionID = 3781;
            this.lblECPWizard.Location = new System.Drawing.Point(20, 36);
            this.lblECPWizard.Name = "lblECPWizard";
            this.lblECPWizard.Size = new System.Drawing.Size(122, 13);
            this.lblECPWizard.TabIndex = 1;
            this.lblECPWizard.Text = "Define ECPs with wizard";
            // 
            // lblECPManual
            // 
            this.lblECPManual.AutoSize = true;
            this.lblECPManual.CaptionID = 3783;
            this.lblECPManual.Location = new System.Drawing.Point(20, 88);
            this.lblECPManual.Name = "lblECPManual";
            this.lblECPManual.Size = new System.Drawing.Size(110, 13);
            this.lblECPManual.TabIndex = 3;
            this.lblECPManual.Text = "&Manually define ECPs";
            // 
            // btnECPWizard
            // 
            this.btnECPWizard.CaptionID = 3782;
            this.btnECPWizard.Location = new System.Drawing.Point(20, 52);
            this.btnECPWizard.Name = "btnECPWizard";
            this.btnECPWizard.Size = new System.Drawing.Size(84, 24);
            this.btnECPWizard.TabIndex = 2;
            this.btnECPWizard.Text = "ECP &Wizard...";
            this.btnECPWizard.UseVisualStyleBackColor = true;
            this.btnECPWizard.Click += new System.EventHandler(this.btnECPWizard_Click);
            // 
            // lblECPTitle
            // 
            colorTransp16 = System.Drawing.Color.Transparent;
            this.lblECPTitle.BackColor = colorTransp16;
            this.lblECPTitle.CaptionID = 585;
            this.lblECPTitle.Location = new System.Drawing.Point(4, 12);
            this.lblECPTitle.Name = "lblECPTitle";
            this.lblECPTitle.Size = new System.Drawing.Size(452, 20);
            this.lblECPTitle.TabIndex = 0;
            this.lblECPTitle.Text = "Define external control points";
            this.lblECPTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgECPs
            // 
            this.dgECPs.ActiveRowIndex = 0;
            this.dgECPs.AdjustHeight = false;
            this.dgECPs.Changed = true;
            this.dgECPs.DisplayMode = beldaNor.ecPointEditor.EDisplayModes.SixAxis;
            this.dgECPs.FirstPointNumber = 1;
            this.dgECPs.Location = new System.Drawing.Point(20, 104);
            this.dgECPs.Name = "dgECPs";
            this.dgECPs.NoValidationError = false;
            this.dgECPs.NumberCaption = "ECP";
            this.dgECPs.NumberOfJoints = 4;
            this.dgECPs.NumberOfPoints = 15;
            this.dgECPs.ReadOnly = false;
            this.dgECPs.RowScrollRegions = 1;
            this.dgECPs.SaveDisplayMode = false;
            this.dgECPs.ScrollBars = 3;
            this.dgECPs.ShowCoordsOnly = true;
            this.dgECPs.ShowDefinedOnly = true;
            this.dgECPs.ShowR = false;
            this.dgECPs.ShowRowSelectors = false;
            this.dgECPs.ShowS = false;
            this.dgECPs.ShowT = false;
            this.dgECPs.Size = new System.Drawing.Size(420, 286);
            this.dgECPs.TabIndex = 4;
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.gboxBoxes);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(592, 526);
            // 
            // gboxBoxes
            // 
            colorTransp2 = System.Drawing.Color.Transparent;
            this.gboxBoxes.BackColor = colorTransp2;
            this.gboxBoxes.CaptionID = 3237;
            this.gboxBoxes.Controls.Add(this.lblBoxWizard);
            this.gboxBoxes.Controls.Add(this.lblBoxManual);
            this.gboxBoxes.Controls.Add(this.btnBoxWizard);
            this.gboxBoxes.Controls.Add(this.dgBoxes);
            this.gboxBoxes.Controls.Add(this.lblBoxes);
            this.gboxBoxes.Location = new System.Drawing.Point(8, 4);
            this.gboxBoxes.Name = "gboxBoxes";
            this.gboxBoxes.Size = new System.Drawing.Size(460, 398);
            this.gboxBoxes.TabIndex = 0;
            this.gboxBoxes.TabStop = false;
            this.gboxBoxes.Text = "Boxes";
            // 
            // lblBoxWizard
            // 
            this.lblBoxWizard.AutoSize = true;
            this.lblBoxWizard.CaptionID = 3784;
            this.lblBoxWizard.Location = new System.Drawing.Point(20, 36);
            this.lblBoxWizard.Name = "lblBoxWizard";
            this.lblBoxWizard.Size = new System.Drawing.Size(124, 13);
            this.lblBoxWizard.TabIndex = 1;
            this.lblBoxWizard.Text = "Define boxes with wizard";
            // 
            // lblBoxManual
            // 
            this.lblBoxManual.AutoSize = true;
            this.lblBoxManual.CaptionID = 3786;
            this.lblBoxManual.Location = new System.Drawing.Point(20, 88);
            this.lblBoxManual.Name = "lblBoxManual";
            this.lblBoxManual.Size = new System.Drawing.Size(112, 13);
            this.lblBoxManual.TabIndex = 3;
            this.lblBoxManual.Text = "&Manually define boxes";
            // 
            // btnBoxWizard
            // 
            this.btnBoxWizard.CaptionID = 3785;
            this.btnBoxWizard.Location = new System.Drawing.Point(20, 52);
            this.btnBoxWizard.Name = "btnBoxWizard";
            this.btnBoxWizard.Size = new System.Drawing.Size(84, 24);
            this.btnBoxWizard.TabIndex = 2;
            this.btnBoxWizard.Text = "Box &Wizard...";
            this.btnBoxWizard.UseVisualStyleBackColor = true;
            this.btnBoxWizard.Click += new System.EventHandler(this.btnBoxWizard_Click);
            // 
            // dgBoxes
            // 
            tempAppearance453.BackColor = System.Drawing.SystemColors.Window;
            tempAppearance453.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.dgBoxes.DisplayLayout.Appearance = tempAppearance453;
            this.dgBoxes.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgBoxes.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            tempAppearance454.BackColor = System.Drawing.SystemColors.ActiveBorder;
            tempAppearance454.BackColor2 = System.Drawing.SystemColors.ControlDark;
            tempAppearance454.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            tempAppearance454.BorderColor = System.Drawing.SystemColors.Window;
            this.dgBoxes.DisplayLayout.GroupByBox.Appearance = tempAppearance454;
            tempAppearance455.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgBoxes.DisplayLayout.GroupByBox.BandLabelAppearance = tempAppearance455;
            this.dgBoxes.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.dgBoxes.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            tempAppearance456.BackColor = System.Drawing.SystemColors.ControlLightLight;
            tempAppearance456.BackColor2 = System.Drawing.SystemColors.Control;
            tempAppearance456.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            tempAppearance456.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dgBoxes.DisplayLayout.GroupByBox.PromptAppearance = tempAppearance456;
            tempAppearance457.BackColor = System.Drawing.SystemColors.Window;
            tempAppearance457.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgBoxes.DisplayLayout.Override.ActiveCellAppearance = tempAppearance457;
            tempAppearance458.BackColor = System.Drawing.SystemColors.Highlight;
            tempAppearance458.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgBoxes.DisplayLayout.Override.ActiveRowAppearance = tempAppearance458;
            this.dgBoxes.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dgBoxes.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            tempAppearance459.BackColor = System.Drawing.SystemColors.Window;
            this.dgBoxes.DisplayLayout.Override.CardAreaAppearance = tempAppearance459;
            tempAppearance460.BorderColor = System.Drawing.Color.Silver;
            tempAppearance460.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.dgBoxes.DisplayLayout.Override.CellAppearance = tempAppearance460;
            this.dgBoxes.DisplayLayout.Override.CellPadding = 0;
            tempAppearance461.BackColor = System.Drawing.SystemColors.Control;
            tempAppearance461.BackColor2 = System.Drawing.SystemColors.ControlDark;
            tempAppearance461.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            tempAppearance461.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            tempAppearance461.BorderColor = System.Drawing.SystemColors.Window;
            this.dgBoxes.DisplayLayout.Override.GroupByRowAppearance = tempAppearance461;
            tempAppearance462.TextHAlignAsString = "Left";
            this.dgBoxes.DisplayLayout.Override.HeaderAppearance = tempAppearance462;
            this.dgBoxes.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            tempAppearance463.BackColor = System.Drawing.SystemColors.Window;
            tempAppearance463.BorderColor = System.Drawing.Color.Silver;
            this.dgBoxes.DisplayLayout.Override.RowAppearance = tempAppearance463;
            tempAppearance464.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dgBoxes.DisplayLayout.Override.TemplateAddRowAppearance = tempAppearance464;
            this.dgBoxes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.dgBoxes.Location = new System.Drawing.Point(20, 104);
            this.dgBoxes.Name = "dgBoxes";
            this.dgBoxes.Size = new System.Drawing.Size(420, 286);
            this.dgBoxes.TabIndex = 4;
            this.dgBoxes.Text = "ultraGrid2";
            this.dgBoxes.AfterRowActivate += new System.EventHandler(this.dgBoxes_AfterRowActivate);
            this.dgBoxes.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgBoxes_CellChange);
            this.dgBoxes.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.dgBoxes_BeforeExitEditMode);
            this.dgBoxes.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.dgBoxes_ControlAdded);
            this.dgBoxes.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.dgBoxes_ControlRemoved);
            this.dgBoxes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgBoxes_KeyDown);
            this.dgBoxes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgBoxes_KeyPress);
            // 
            // lblBoxes
            // 
            colorTransp4 = System.Drawing.Color.Transparent;
            this.lblBoxes.BackColor = colorTransp4;
            this.lblBoxes.CaptionID = 3238;
            this.lblBoxes.Location = new System.Drawing.Point(4, 12);
            this.lblBoxes.Name = "lblBoxes";
            this.lblBoxes.Size = new System.Drawing.Size(452, 20);
            this.lblBoxes.TabIndex = 0;
            this.lblBoxes.Text = "Define boxes";
            this.lblBoxes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ultraTabPageControl14
            // 
            this.ultraTabPageControl14.Controls.Add(this.gboxPlanes);
            this.ultraTabPageControl14.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl14.Name = "ultraTabPageControl14";
            this.ultraTabPageControl14.Size = new System.Drawing.Size(592, 526);
            // 
            // gboxPlanes
            // 
            colorTransp9 = System.Drawing.Color.Transparent;
            this.gboxPlanes.BackColor = colorTransp9;
            this.gboxPlanes.CaptionID = 3240;
            this.gboxPlanes.Controls.Add(this.lblPlaneWizard);
            this.gboxPlanes.Controls.Add(this.lblPlanesManual);
            this.gboxPlanes.Controls.Add(this.btnPlaneWizard);
            this.gboxPlanes.Controls.Add(this.lblPlanes);
            this.gboxPlanes.Controls.Add(this.dgPlanes);
            this.gboxPlanes.Location = new System.Drawing.Point(8, 4);
            this.gboxPlanes.Name = "gboxPlanes";
            this.gboxPlanes.Size = new System.Drawing.Size(460, 398);
            this.gboxPlanes.TabIndex = 6;
            this.gboxPlanes.TabStop = false;
            this.gboxPlanes.Text = "Planes";
            // 
            // lblPlaneWizard
            // 
            this.lblPlaneWizard.AutoSize = true;
            this.lblPlaneWizard.CaptionID = 3787;
            this.lblPlaneWizard.Location = new System.Drawing.Point(20, 36);
            this.lblPlaneWizard.Name = "lblPlaneWizard";
            this.lblPlaneWizard.Size = new System.Drawing.Size(127, 13);
            this.lblPlaneWizard.TabIndex = 7;
            this.lblPlaneWizard.Text = "Define planes with wizard";
            // 
            // lblPlanesManual
            // 
            this.lblPlanesManual.AutoSize = true;
            this.lblPlanesManual.CaptionID = 3789;
            this.lblPlanesManual.Location = new System.Drawing.Point(20, 88);
            this.lblPlanesManual.Name = "lblPlanesManual";
            this.lblPlanesManual.Size = new System.Drawing.Size(115, 13);
            this.lblPlanesManual.TabIndex = 9;
            this.lblPlanesManual.Text = "&Manually define planes";
            // 
            // btnPlaneWizard
            // 
            this.btnPlaneWizard.CaptionID = 3788;
            this.btnPlaneWizard.Location = new System.Drawing.Point(20, 52);
            this.btnPlaneWizard.Name = "btnPlaneWizard";
            this.btnPlaneWizard.Size = new System.Drawing.Size(96, 24);
            this.btnPlaneWizard.TabIndex = 8;
            this.btnPlaneWizard.Text = "Plane &Wizard...";
            this.btnPlaneWizard.UseVisualStyleBackColor = true;
            this.btnPlaneWizard.Click += new System.EventHandler(this.btnPlaneWizard_Click);
            // 
            // lblPlanes
            // 
            colorTransp11 = System.Drawing.Color.Transparent;
            this.lblPlanes.BackColor = colorTransp11;
            this.lblPlanes.CaptionID = 3241;
            this.lblPlanes.Location = new System.Drawing.Point(4, 12);
            this.lblPlanes.Name = "lblPlanes";
            this.lblPlanes.Size = new System.Drawing.Size(452, 20);
            this.lblPlanes.TabIndex = 5;
            this.lblPlanes.Text = "Define planes";
            this.lblPlanes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dgPlanes
            // 
            this.dgPlanes.ActiveRowIndex = 0;
            this.dgPlanes.AdjustHeight = false;
            this.dgPlanes.Changed = true;
            this.dgPlanes.DisplayMode = beldaNor.ecPointEditor.EDisplayModes.SixAxis;
            this.dgPlanes.FirstPointNumber = 1;
            this.dgPlanes.Location = new System.Drawing.Point(20, 104);
            this.dgPlanes.Name = "dgPlanes";
            this.dgPlanes.NoValidationError = false;
            this.dgPlanes.NumberCaption = "Plane";
            this.dgPlanes.NumberOfJoints = 4;
            this.dgPlanes.NumberOfPoints = 15;
            this.dgPlanes.ReadOnly = false;
            this.dgPlanes.RowScrollRegions = 1;
            this.dgPlanes.SaveDisplayMode = false;
            this.dgPlanes.ScrollBars = 3;
            this.dgPlanes.ShowCoordsOnly = true;
            this.dgPlanes.ShowDefinedOnly = true;
            this.dgPlanes.ShowR = false;
            this.dgPlanes.ShowRowSelectors = false;
            this.dgPlanes.ShowS = false;
            this.dgPlanes.ShowT = false;
            this.dgPlanes.Size = new System.Drawing.Size(420, 286);
            this.dgPlanes.TabIndex = 6;
            // 
            // ultraTabPageControl9
            // 
            this.ultraTabPageControl9.Controls.Add(this.gboxWeight);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Size = new System.Drawing.Size(592, 526);
            // 
            // gboxWeight
            // 
            colorTransp17 = System.Drawing.Color.Transparent;
            this.gboxWeight.BackColor = colorTransp17;
            this.gboxWeight.CaptionID = 2933;
            this.gboxWeight.Controls.Add(this.panWeightT);
            this.gboxWeight.Controls.Add(this.panWeightS);
            this.gboxWeight.Controls.Add(this.lblWeightLengthUnits);
            this.gboxWeight.Controls.Add(this.lblWeightTitle);
            this.gboxWeight.Controls.Add(this.lblLengthDesc);
            this.gboxWeight.Controls.Add(this.lblWeightDesc);
            this.gboxWeight.Controls.Add(this.txtLength);
            this.gboxWeight.Controls.Add(this.lblLength);
            this.gboxWeight.Controls.Add(this.optWeightLbs);
            this.gboxWeight.Controls.Add(this.optWeightKg);
            this.gboxWeight.Controls.Add(this.txtWeight);
            this.gboxWeight.Controls.Add(this.lblWeight);
            this.gboxWeight.Location = new System.Drawing.Point(8, 4);
            this.gboxWeight.Name = "gboxWeight";
            this.gboxWeight.Size = new System.Drawing.Size(460, 485);
            this.gboxWeight.TabIndex = 0;
            this.gboxWeight.TabStop = false;
            this.gboxWeight.Text = "Weight";
            // 
            // panWeightT
            // 
            this.panWeightT.Controls.Add(this.optWeightKgT);
            this.panWeightT.Controls.Add(this.lblWeightT);
            this.panWeightT.Controls.Add(this.optWeightLbsT);
            this.panWeightT.Controls.Add(this.txtWeightT);
            this.panWeightT.Location = new System.Drawing.Point(102, 357);
            this.panWeightT.Name = "panWeightT";
            this.panWeightT.Size = new System.Drawing.Size(290, 37);
            this.panWeightT.TabIndex = 19;
            // 
            // optWeightKgT
            // 
            this.optWeightKgT.AutoSize = true;
            colorTransp19 = System.Drawing.Color.Transparent;
            this.optWeightKgT.BackColor = colorTransp19;
            this.optWeightKgT.CaptionID = 368;
            this.optWeightKgT.Location = new System.Drawing.Point(180, 8);
            this.optWeightKgT.Name = "optWeightKgT";
            this.optWeightKgT.Size = new System.Drawing.Size(37, 17);
            this.optWeightKgT.TabIndex = 16;
            this.optWeightKgT.TabStop = true;
            this.optWeightKgT.Text = "kg";
            this.optWeightKgT.UseVisualStyleBackColor = false;
            this.optWeightKgT.CheckedChanged += new System.EventHandler(this.optWeightKg_CheckedChanged);
            // 
            // lblWeightT
            // 
            this.lblWeightT.AutoSize = true;
            colorTransp18 = System.Drawing.Color.Transparent;
            this.lblWeightT.BackColor = colorTransp18;
            this.lblWeightT.CaptionID = 1457;
            this.lblWeightT.Location = new System.Drawing.Point(14, 12);
            this.lblWeightT.Name = "lblWeightT";
            this.lblWeightT.Size = new System.Drawing.Size(76, 13);
            this.lblWeightT.TabIndex = 14;
            this.lblWeightT.Text = "&T Axis Weight:";
            // 
            // optWeightLbsT
            // 
            this.optWeightLbsT.AutoSize = true;
            colorTransp20 = System.Drawing.Color.Transparent;
            this.optWeightLbsT.BackColor = colorTransp20;
            this.optWeightLbsT.CaptionID = 369;
            this.optWeightLbsT.Location = new System.Drawing.Point(228, 8);
            this.optWeightLbsT.Name = "optWeightLbsT";
            this.optWeightLbsT.Size = new System.Drawing.Size(38, 17);
            this.optWeightLbsT.TabIndex = 17;
            this.optWeightLbsT.TabStop = true;
            this.optWeightLbsT.Text = "lbs";
            this.optWeightLbsT.UseVisualStyleBackColor = false;
            this.optWeightLbsT.CheckedChanged += new System.EventHandler(this.optWeightLbs_CheckedChanged);
            // 
            // txtWeightT
            // 
            this.txtWeightT.Location = new System.Drawing.Point(96, 8);
            this.txtWeightT.Name = "txtWeightT";
            this.txtWeightT.Size = new System.Drawing.Size(68, 20);
            this.txtWeightT.TabIndex = 15;
            this.txtWeightT.TextChanged += new System.EventHandler(this.txtWeight_TextChanged);
            this.txtWeightT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWeight_KeyPress);
            // 
            // panWeightS
            // 
            this.panWeightS.Controls.Add(this.lblWeightS);
            this.panWeightS.Controls.Add(this.txtWeightS);
            this.panWeightS.Controls.Add(this.optWeightKgS);
            this.panWeightS.Controls.Add(this.optWeightLbsS);
            this.panWeightS.Location = new System.Drawing.Point(102, 318);
            this.panWeightS.Name = "panWeightS";
            this.panWeightS.Size = new System.Drawing.Size(290, 35);
            this.panWeightS.TabIndex = 18;
            // 
            // lblWeightS
            // 
            this.lblWeightS.AutoSize = true;
            colorTransp22 = System.Drawing.Color.Transparent;
            this.lblWeightS.BackColor = colorTransp22;
            this.lblWeightS.CaptionID = 1456;
            this.lblWeightS.Location = new System.Drawing.Point(14, 11);
            this.lblWeightS.Name = "lblWeightS";
            this.lblWeightS.Size = new System.Drawing.Size(76, 13);
            this.lblWeightS.TabIndex = 10;
            this.lblWeightS.Text = "&S Axis Weight:";
            // 
            // txtWeightS
            // 
            this.txtWeightS.Location = new System.Drawing.Point(96, 7);
            this.txtWeightS.Name = "txtWeightS";
            this.txtWeightS.Size = new System.Drawing.Size(68, 20);
            this.txtWeightS.TabIndex = 11;
            this.txtWeightS.TextChanged += new System.EventHandler(this.txtWeight_TextChanged);
            this.txtWeightS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWeight_KeyPress);
            // 
            // optWeightKgS
            // 
            this.optWeightKgS.AutoSize = true;
            colorTransp23 = System.Drawing.Color.Transparent;
            this.optWeightKgS.BackColor = colorTransp23;
            this.optWeightKgS.CaptionID = 368;
            this.optWeightKgS.Location = new System.Drawing.Point(180, 7);
            this.optWeightKgS.Name = "optWeightKgS";
            this.optWeightKgS.Size = new System.Drawing.Size(37, 17);
            this.optWeightKgS.TabIndex = 12;
            this.optWeightKgS.TabStop = true;
            this.optWeightKgS.Text = "kg";
            this.optWeightKgS.UseVisualStyleBackColor = false;
            this.optWeightKgS.CheckedChanged += new System.EventHandler(this.optWeightKg_CheckedChanged);
            // 
            // optWeightLbsS
            // 
            this.optWeightLbsS.AutoSize = true;
            colorTransp21 = System.Drawing.Color.Transparent;
            this.optWeightLbsS.BackColor = colorTransp21;
            this.optWeightLbsS.CaptionID = 369;
            this.optWeightLbsS.Location = new System.Drawing.Point(228, 7);
            this.optWeightLbsS.Name = "optWeightLbsS";
            this.optWeightLbsS.Size = new System.Drawing.Size(38, 17);
            this.optWeightLbsS.TabIndex = 13;
            this.optWeightLbsS.TabStop = true;
            this.optWeightLbsS.Text = "lbs";
            this.optWeightLbsS.UseVisualStyleBackColor = false;
            this.optWeightLbsS.CheckedChanged += new System.EventHandler(this.optWeightLbs_CheckedChanged);
            // 
            // lblWeightLengthUnits
            // 
            this.lblWeightLengthUnits.AutoSize = true;
            colorTransp24 = System.Drawing.Color.Transparent;
            this.lblWeightLengthUnits.BackColor = colorTransp24;
            this.lblWeightLengthUnits.CaptionID = 2307;
            this.lblWeightLengthUnits.Location = new System.Drawing.Point(252, 260);
            this.lblWeightLengthUnits.Name = "lblWeightLengthUnits";
            this.lblWeightLengthUnits.Size = new System.Drawing.Size(23, 13);
            this.lblWeightLengthUnits.TabIndex = 9;
            this.lblWeightLengthUnits.Text = "mm";
        }
    }
}

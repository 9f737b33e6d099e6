/*
 * Styles the grid and builds the XYZ-limit and joint-range tab pages, wiring their handlers.
 */
#region "Using directives"

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion "Using directives"

namespace beldaTo
{
    internal partial class frmRobotManager : CMyMdiChild
    {
        #region "Private Methods"

        /// <summary>
        /// Limit boxes share handlers and differ only by their Tag, such as MINX or MAXJ1.
        /// </summary>
        private void InitializeComponentPart7()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();

            // dgVRT
            appearance1.BackColor = SystemColors.ActiveBorder;
            appearance1.BackColor2 = SystemColors.ControlDark;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = SystemColors.Window;
            dgVRT.DisplayLayout.GroupByBox.Appearance = appearance1;
            appearance2.ForeColor = SystemColors.GrayText;
            dgVRT.DisplayLayout.GroupByBox.BandLabelAppearance = appearance2;
            dgVRT.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            dgVRT.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            appearance3.BackColor = SystemColors.ControlLightLight;
            appearance3.BackColor2 = SystemColors.Control;
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance3.ForeColor = SystemColors.GrayText;
            dgVRT.DisplayLayout.GroupByBox.PromptAppearance = appearance3;
            appearance4.BackColor = SystemColors.Window;
            appearance4.ForeColor = SystemColors.ControlText;
            dgVRT.DisplayLayout.Override.ActiveCellAppearance = appearance4;
            appearance5.BackColor = SystemColors.Highlight;
            appearance5.ForeColor = SystemColors.HighlightText;
            dgVRT.DisplayLayout.Override.ActiveRowAppearance = appearance5;
            dgVRT.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            dgVRT.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance6.BackColor = SystemColors.Window;
            dgVRT.DisplayLayout.Override.CardAreaAppearance = appearance6;
            appearance7.BorderColor = Color.Silver;
            appearance7.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            dgVRT.DisplayLayout.Override.CellAppearance = appearance7;
            dgVRT.DisplayLayout.Override.CellPadding = 0;
            appearance8.BackColor = SystemColors.Control;
            appearance8.BackColor2 = SystemColors.ControlDark;
            appearance8.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance8.BorderColor = SystemColors.Window;
            dgVRT.DisplayLayout.Override.GroupByRowAppearance = appearance8;
            appearance9.TextHAlignAsString = "Left";
            dgVRT.DisplayLayout.Override.HeaderAppearance = appearance9;
            dgVRT.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance10.BackColor = SystemColors.Window;
            appearance10.BorderColor = Color.Silver;
            dgVRT.DisplayLayout.Override.RowAppearance = appearance10;
            appearance11.BackColor = SystemColors.ControlLight;
            dgVRT.DisplayLayout.Override.TemplateAddRowAppearance = appearance11;
            dgVRT.Font = new Font("Microsoft Sans Serif", 8.25f);
            dgVRT.Location = new Point(10, 104);
            dgVRT.Name = "dgVRT";
            dgVRT.Size = new Size(378, 286);
            dgVRT.TabIndex = 9;
            dgVRT.Text = "ultraGrid2";
            dgVRT.AfterRowActivate += new EventHandler(dgVRT_AfterRowActivate);
            dgVRT.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(dgVRT_CellChange);
            dgVRT.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(dgVRT_BeforeExitEditMode);
            dgVRT.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(dgVRT_BeforeCellUpdate);
            dgVRT.ControlAdded += new ControlEventHandler(dgVRT_ControlAdded);
            dgVRT.ControlRemoved += new ControlEventHandler(dgVRT_ControlRemoved);
            dgVRT.KeyDown += new KeyEventHandler(dgVRT_KeyDown);
            dgVRT.KeyPress += new KeyPressEventHandler(dgVRT_KeyPress);

            // ultraTabPageControl11
            ultraTabPageControl11.Controls.Add(gboxXYZLimits);
            ultraTabPageControl11.Location = new Point(-10000, -10000);
            ultraTabPageControl11.Name = "ultraTabPageControl11";
            ultraTabPageControl11.Size = new Size(592, 526);

            // gboxXYZLimits
            gboxXYZLimits.BackColor = Color.Transparent;
            gboxXYZLimits.CaptionID = 2926;
            gboxXYZLimits.Controls.Add(lblXYZLimTitle);
            gboxXYZLimits.Controls.Add(lblXYZLimitUnits);
            gboxXYZLimits.Controls.Add(btnReadXYZLimit);
            gboxXYZLimits.Controls.Add(lblXYZLimitsToZ);
            gboxXYZLimits.Controls.Add(lblXYZLimitsZ);
            gboxXYZLimits.Controls.Add(txtMaxZ);
            gboxXYZLimits.Controls.Add(txtMinZ);
            gboxXYZLimits.Controls.Add(lblXYZLimitsToY);
            gboxXYZLimits.Controls.Add(lblXYZLimitsY);
            gboxXYZLimits.Controls.Add(txtMaxY);
            gboxXYZLimits.Controls.Add(txtMinY);
            gboxXYZLimits.Controls.Add(lblXYZLimitsToX);
            gboxXYZLimits.Controls.Add(lblXYZLimitsX);
            gboxXYZLimits.Controls.Add(txtMaxX);
            gboxXYZLimits.Controls.Add(txtMinX);
            gboxXYZLimits.Location = new Point(8, 4);
            gboxXYZLimits.Name = "gboxXYZLimits";
            gboxXYZLimits.Size = new Size(460, 360);
            gboxXYZLimits.TabIndex = 0;
            gboxXYZLimits.TabStop = false;
            gboxXYZLimits.Text = "XYZ Limits";

            // lblXYZLimTitle
            lblXYZLimTitle.BackColor = Color.Transparent;
            lblXYZLimTitle.CaptionID = 575;
            lblXYZLimTitle.Location = new Point(4, 12);
            lblXYZLimTitle.Name = "lblXYZLimTitle";
            lblXYZLimTitle.Size = new Size(452, 20);
            lblXYZLimTitle.TabIndex = 0;
            lblXYZLimTitle.Text = "Define limits for base coordinate system";
            lblXYZLimTitle.TextAlign = ContentAlignment.MiddleCenter;

            // lblXYZLimitUnits
            lblXYZLimitUnits.CaptionID = 226;
            lblXYZLimitUnits.Location = new Point(116, 104);
            lblXYZLimitUnits.Name = "lblXYZLimitUnits";
            lblXYZLimitUnits.Size = new Size(216, 17);
            lblXYZLimitUnits.TabIndex = 1;
            lblXYZLimitUnits.Text = "Values are in millimeters";
            lblXYZLimitUnits.TextAlign = ContentAlignment.MiddleCenter;

            // btnReadXYZLimit
            btnReadXYZLimit.Enabled = false;
            btnReadXYZLimit.Location = new Point(172, 288);
            btnReadXYZLimit.Name = "btnReadXYZLimit";
            btnReadXYZLimit.Size = new Size(120, 24);
            btnReadXYZLimit.TabIndex = 14;
            btnReadXYZLimit.Text = "Read X Minimum";
            btnReadXYZLimit.UseVisualStyleBackColor = true;
            btnReadXYZLimit.Click += new EventHandler(btnReadXYZLimit_Click);

            // lblXYZLimitsToZ
            lblXYZLimitsToZ.AutoSize = true;
            lblXYZLimitsToZ.CaptionID = 1901;
            lblXYZLimitsToZ.Location = new Point(216, 236);
            lblXYZLimitsToZ.Name = "lblXYZLimitsToZ";
            lblXYZLimitsToZ.Size = new Size(20, 13);
            lblXYZLimitsToZ.TabIndex = 12;
            lblXYZLimitsToZ.Text = "To";
            lblXYZLimitsToZ.TextAlign = ContentAlignment.MiddleCenter;

            // lblXYZLimitsZ
            lblXYZLimitsZ.AutoSize = true;
            lblXYZLimitsZ.Location = new Point(92, 236);
            lblXYZLimitsZ.Name = "lblXYZLimitsZ";
            lblXYZLimitsZ.Size = new Size(17, 13);
            lblXYZLimitsZ.TabIndex = 10;
            lblXYZLimitsZ.Text = "&Z:";

            // txtMaxZ
            txtMaxZ.Location = new Point(244, 232);
            txtMaxZ.Name = "txtMaxZ";
            txtMaxZ.Size = new Size(92, 20);
            txtMaxZ.TabIndex = 13;
            txtMaxZ.Tag = "MAXZ";
            txtMaxZ.Click += new EventHandler(txtXYZLim_Click);
            txtMaxZ.TextChanged += new EventHandler(txtXYZLim_TextChanged);
            txtMaxZ.Enter += new EventHandler(txtXYZLim_Enter);
            txtMaxZ.KeyPress += new KeyPressEventHandler(txtXYZLim_KeyPress);

            // txtMinZ
            txtMinZ.Location = new Point(116, 232);
            txtMinZ.Name = "txtMinZ";
            txtMinZ.Size = new Size(92, 20);
            txtMinZ.TabIndex = 11;
            txtMinZ.Tag = "MINZ";
            txtMinZ.Click += new EventHandler(txtXYZLim_Click);
            txtMinZ.TextChanged += new EventHandler(txtXYZLim_TextChanged);
            txtMinZ.Enter += new EventHandler(txtXYZLim_Enter);
            txtMinZ.KeyPress += new KeyPressEventHandler(txtXYZLim_KeyPress);

            // lblXYZLimitsToY
            lblXYZLimitsToY.AutoSize = true;
            lblXYZLimitsToY.CaptionID = 1901;
            lblXYZLimitsToY.Location = new Point(216, 192);
            lblXYZLimitsToY.Name = "lblXYZLimitsToY";
            lblXYZLimitsToY.Size = new Size(20, 13);
            lblXYZLimitsToY.TabIndex = 8;
            lblXYZLimitsToY.Text = "To";
            lblXYZLimitsToY.TextAlign = ContentAlignment.MiddleCenter;

            // lblXYZLimitsY
            lblXYZLimitsY.AutoSize = true;
            lblXYZLimitsY.Location = new Point(92, 192);
            lblXYZLimitsY.Name = "lblXYZLimitsY";
            lblXYZLimitsY.Size = new Size(17, 13);
            lblXYZLimitsY.TabIndex = 6;
            lblXYZLimitsY.Text = "&Y:";

            // txtMaxY
            txtMaxY.Location = new Point(244, 188);
            txtMaxY.Name = "txtMaxY";
            txtMaxY.Size = new Size(92, 20);
            txtMaxY.TabIndex = 9;
            txtMaxY.Tag = "MAXY";
            txtMaxY.Click += new EventHandler(txtXYZLim_Click);
            txtMaxY.TextChanged += new EventHandler(txtXYZLim_TextChanged);
            txtMaxY.Enter += new EventHandler(txtXYZLim_Enter);
            txtMaxY.KeyPress += new KeyPressEventHandler(txtXYZLim_KeyPress);

            // txtMinY
            txtMinY.Location = new Point(116, 188);
            txtMinY.Name = "txtMinY";
            txtMinY.Size = new Size(92, 20);
            txtMinY.TabIndex = 7;
            txtMinY.Tag = "MINY";
            txtMinY.Click += new EventHandler(txtXYZLim_Click);
            txtMinY.TextChanged += new EventHandler(txtXYZLim_TextChanged);
            txtMinY.Enter += new EventHandler(txtXYZLim_Enter);
            txtMinY.KeyPress += new KeyPressEventHandler(txtXYZLim_KeyPress);

            // lblXYZLimitsToX
            lblXYZLimitsToX.AutoSize = true;
            lblXYZLimitsToX.CaptionID = 1901;
            lblXYZLimitsToX.Location = new Point(216, 148);
            lblXYZLimitsToX.Name = "lblXYZLimitsToX";
            lblXYZLimitsToX.Size = new Size(20, 13);
            lblXYZLimitsToX.TabIndex = 4;
            lblXYZLimitsToX.Text = "To";
            lblXYZLimitsToX.TextAlign = ContentAlignment.MiddleCenter;

            // lblXYZLimitsX
            lblXYZLimitsX.AutoSize = true;
            lblXYZLimitsX.Location = new Point(92, 148);
            lblXYZLimitsX.Name = "lblXYZLimitsX";
            lblXYZLimitsX.Size = new Size(17, 13);
            lblXYZLimitsX.TabIndex = 2;
            lblXYZLimitsX.Text = "&X:";

            // txtMaxX
            txtMaxX.Location = new Point(244, 144);
            txtMaxX.Name = "txtMaxX";
            txtMaxX.Size = new Size(92, 20);
            txtMaxX.TabIndex = 5;
            txtMaxX.Tag = "MAXX";
            txtMaxX.Click += new EventHandler(txtXYZLim_Click);
            txtMaxX.TextChanged += new EventHandler(txtXYZLim_TextChanged);
            txtMaxX.Enter += new EventHandler(txtXYZLim_Enter);
            txtMaxX.KeyPress += new KeyPressEventHandler(txtXYZLim_KeyPress);

            // txtMinX
            txtMinX.Location = new Point(116, 144);
            txtMinX.Name = "txtMinX";
            txtMinX.Size = new Size(92, 20);
            txtMinX.TabIndex = 3;
            txtMinX.Tag = "MINX";
            txtMinX.Click += new EventHandler(txtXYZLim_Click);
            txtMinX.TextChanged += new EventHandler(txtXYZLim_TextChanged);
            txtMinX.Enter += new EventHandler(txtXYZLim_Enter);
            txtMinX.KeyPress += new KeyPressEventHandler(txtXYZLim_KeyPress);

            // ultraTabPageControl12
            ultraTabPageControl12.Controls.Add(gboxRange);
            ultraTabPageControl12.Location = new Point(-10000, -10000);
            ultraTabPageControl12.Name = "ultraTabPageControl12";
            ultraTabPageControl12.Size = new Size(592, 526);

            // gboxRange
            gboxRange.BackColor = Color.Transparent;
            gboxRange.CaptionID = 2935;
            gboxRange.Controls.Add(txtRangeMaxJ9);
            gboxRange.Controls.Add(lblRangeToJ9);
            gboxRange.Controls.Add(txtRangeMinJ9);
            gboxRange.Controls.Add(lblRangeJ9);
            gboxRange.Controls.Add(txtRangeMaxJ8);
            gboxRange.Controls.Add(lblRangeToJ8);
            gboxRange.Controls.Add(txtRangeMinJ8);
            gboxRange.Controls.Add(lblRangeJ8);
            gboxRange.Controls.Add(txtRangeMaxJ7);
            gboxRange.Controls.Add(lblRangeToJ7);
            gboxRange.Controls.Add(txtRangeMinJ7);
            gboxRange.Controls.Add(lblRangeJ7);
            gboxRange.Controls.Add(lblRangeTitle);
            gboxRange.Controls.Add(btnReadRangeLimit);
            gboxRange.Controls.Add(lblRangeUnits);
            gboxRange.Controls.Add(txtRangeMaxJ6);
            gboxRange.Controls.Add(lblRangeToJ6);
            gboxRange.Controls.Add(txtRangeMinJ6);
            gboxRange.Controls.Add(lblRangeJ6);
            gboxRange.Controls.Add(txtRangeMaxJ5);
            gboxRange.Controls.Add(lblRangeToJ5);
            gboxRange.Controls.Add(txtRangeMinJ5);
            gboxRange.Controls.Add(lblRangeJ5);
            gboxRange.Controls.Add(txtRangeMaxJ4);
            gboxRange.Controls.Add(lblRangeToJ4);
            gboxRange.Controls.Add(txtRangeMinJ4);
            gboxRange.Controls.Add(lblRangeJ4);
            gboxRange.Controls.Add(txtRangeMaxJ3);
            gboxRange.Controls.Add(lblRangeToJ3);
            gboxRange.Controls.Add(txtRangeMinJ3);
            gboxRange.Controls.Add(lblRangeJ3);
            gboxRange.Controls.Add(txtRangeMaxJ2);
            gboxRange.Controls.Add(lblRangeToJ2);
            gboxRange.Controls.Add(txtRangeMinJ2);
            gboxRange.Controls.Add(lblRangeJ2);
            gboxRange.Controls.Add(txtRangeMaxJ1);
            gboxRange.Controls.Add(lblRangeToJ1);
            gboxRange.Controls.Add(txtRangeMinJ1);
            gboxRange.Controls.Add(lblRangeJ1);
            gboxRange.Location = new Point(8, 4);
            gboxRange.Name = "gboxRange";
            gboxRange.Size = new Size(460, 480);
            gboxRange.TabIndex = 7;
            gboxRange.TabStop = false;
            gboxRange.Text = "Range";

            // txtRangeMaxJ9
            txtRangeMaxJ9.Location = new Point(248, 376);
            txtRangeMaxJ9.Name = "txtRangeMaxJ9";
            txtRangeMaxJ9.Size = new Size(92, 20);
            txtRangeMaxJ9.TabIndex = 38;
            txtRangeMaxJ9.Tag = "MAXJ9";
            txtRangeMaxJ9.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMaxJ9.Enter += new EventHandler(txtRange_Enter);
            txtRangeMaxJ9.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeToJ9
            lblRangeToJ9.AutoSize = true;
            lblRangeToJ9.CaptionID = 1901;
            lblRangeToJ9.Location = new Point(224, 380);
            lblRangeToJ9.Name = "lblRangeToJ9";
            lblRangeToJ9.Size = new Size(20, 13);
            lblRangeToJ9.TabIndex = 37;
            lblRangeToJ9.Text = "To";
            lblRangeToJ9.TextAlign = ContentAlignment.MiddleCenter;

            // txtRangeMinJ9
            txtRangeMinJ9.Location = new Point(128, 376);
            txtRangeMinJ9.Name = "txtRangeMinJ9";
            txtRangeMinJ9.Size = new Size(92, 20);
            txtRangeMinJ9.TabIndex = 36;
            txtRangeMinJ9.Tag = "MINJ9";
            txtRangeMinJ9.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMinJ9.Enter += new EventHandler(txtRange_Enter);
            txtRangeMinJ9.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeJ9
            lblRangeJ9.AutoSize = true;
            lblRangeJ9.Location = new Point(104, 380);
            lblRangeJ9.Name = "lblRangeJ9";
            lblRangeJ9.Size = new Size(21, 13);
            lblRangeJ9.TabIndex = 35;
            lblRangeJ9.Text = "J&9:";

            // txtRangeMaxJ8
            txtRangeMaxJ8.Location = new Point(248, 344);
            txtRangeMaxJ8.Name = "txtRangeMaxJ8";
            txtRangeMaxJ8.Size = new Size(92, 20);
            txtRangeMaxJ8.TabIndex = 34;
            txtRangeMaxJ8.Tag = "MAXJ8";
            txtRangeMaxJ8.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMaxJ8.Enter += new EventHandler(txtRange_Enter);
            txtRangeMaxJ8.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeToJ8
            lblRangeToJ8.AutoSize = true;
            lblRangeToJ8.CaptionID = 1901;
            lblRangeToJ8.Location = new Point(224, 348);
            lblRangeToJ8.Name = "lblRangeToJ8";
            lblRangeToJ8.Size = new Size(20, 13);
            lblRangeToJ8.TabIndex = 33;
            lblRangeToJ8.Text = "To";
            lblRangeToJ8.TextAlign = ContentAlignment.MiddleCenter;

            // txtRangeMinJ8
            txtRangeMinJ8.Location = new Point(128, 344);
            txtRangeMinJ8.Name = "txtRangeMinJ8";
            txtRangeMinJ8.Size = new Size(92, 20);
            txtRangeMinJ8.TabIndex = 32;
            txtRangeMinJ8.Tag = "MINJ8";
            txtRangeMinJ8.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMinJ8.Enter += new EventHandler(txtRange_Enter);
            txtRangeMinJ8.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeJ8
            lblRangeJ8.AutoSize = true;
            lblRangeJ8.Location = new Point(104, 348);
            lblRangeJ8.Name = "lblRangeJ8";
            lblRangeJ8.Size = new Size(21, 13);
            lblRangeJ8.TabIndex = 31;
            lblRangeJ8.Text = "J&8:";

            // txtRangeMaxJ7
            txtRangeMaxJ7.Location = new Point(248, 312);
            txtRangeMaxJ7.Name = "txtRangeMaxJ7";
            txtRangeMaxJ7.Size = new Size(92, 20);
            txtRangeMaxJ7.TabIndex = 30;
            txtRangeMaxJ7.Tag = "MAXJ7";
            txtRangeMaxJ7.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMaxJ7.Enter += new EventHandler(txtRange_Enter);
            txtRangeMaxJ7.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeToJ7
            lblRangeToJ7.AutoSize = true;
            lblRangeToJ7.CaptionID = 1901;
            lblRangeToJ7.Location = new Point(224, 316);
            lblRangeToJ7.Name = "lblRangeToJ7";
            lblRangeToJ7.Size = new Size(20, 13);
            lblRangeToJ7.TabIndex = 29;
            lblRangeToJ7.Text = "To";
            lblRangeToJ7.TextAlign = ContentAlignment.MiddleCenter;

            // txtRangeMinJ7
            txtRangeMinJ7.Location = new Point(128, 312);
            txtRangeMinJ7.Name = "txtRangeMinJ7";
            txtRangeMinJ7.Size = new Size(92, 20);
            txtRangeMinJ7.TabIndex = 28;
            txtRangeMinJ7.Tag = "MINJ7";
            txtRangeMinJ7.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMinJ7.Enter += new EventHandler(txtRange_Enter);
            txtRangeMinJ7.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeJ7
            lblRangeJ7.AutoSize = true;
            lblRangeJ7.Location = new Point(104, 316);
            lblRangeJ7.Name = "lblRangeJ7";
            lblRangeJ7.Size = new Size(21, 13);
            lblRangeJ7.TabIndex = 27;
            lblRangeJ7.Text = "J&7:";

            // lblRangeTitle
            lblRangeTitle.BackColor = Color.Transparent;
            lblRangeTitle.CaptionID = 576;
            lblRangeTitle.Location = new Point(4, 12);
            lblRangeTitle.Name = "lblRangeTitle";
            lblRangeTitle.Size = new Size(452, 20);
            lblRangeTitle.TabIndex = 26;
            lblRangeTitle.Text = "Define limits for each robot joint";
            lblRangeTitle.TextAlign = ContentAlignment.MiddleCenter;

            // btnReadRangeLimit
            btnReadRangeLimit.Enabled = false;
            btnReadRangeLimit.Location = new Point(152, 416);
            btnReadRangeLimit.Name = "btnReadRangeLimit";
            btnReadRangeLimit.Size = new Size(164, 24);
            btnReadRangeLimit.TabIndex = 25;
            btnReadRangeLimit.Text = "Read J1 Minimum";
            btnReadRangeLimit.UseVisualStyleBackColor = true;
            btnReadRangeLimit.Click += new EventHandler(btnReadRangeLimit_Click);

            // lblRangeUnits
            lblRangeUnits.CaptionID = 225;
            lblRangeUnits.Location = new Point(128, 80);
            lblRangeUnits.Name = "lblRangeUnits";
            lblRangeUnits.Size = new Size(212, 24);
            lblRangeUnits.TabIndex = 24;
            lblRangeUnits.Text = "Values are in encoder pulses";
            lblRangeUnits.TextAlign = ContentAlignment.MiddleCenter;

            // txtRangeMaxJ6
            txtRangeMaxJ6.Location = new Point(248, 280);
            txtRangeMaxJ6.Name = "txtRangeMaxJ6";
            txtRangeMaxJ6.Size = new Size(92, 20);
            txtRangeMaxJ6.TabIndex = 23;
            txtRangeMaxJ6.Tag = "MAXJ6";
            txtRangeMaxJ6.Click += new EventHandler(txtRange_Click);
            txtRangeMaxJ6.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMaxJ6.Enter += new EventHandler(txtRange_Enter);
            txtRangeMaxJ6.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeToJ6
            lblRangeToJ6.AutoSize = true;
            lblRangeToJ6.CaptionID = 1901;
            lblRangeToJ6.Location = new Point(224, 284);
            lblRangeToJ6.Name = "lblRangeToJ6";
            lblRangeToJ6.Size = new Size(20, 13);
            lblRangeToJ6.TabIndex = 22;
            lblRangeToJ6.Text = "To";
            lblRangeToJ6.TextAlign = ContentAlignment.MiddleCenter;

            // txtRangeMinJ6
            txtRangeMinJ6.Location = new Point(128, 280);
            txtRangeMinJ6.Name = "txtRangeMinJ6";
            txtRangeMinJ6.Size = new Size(92, 20);
            txtRangeMinJ6.TabIndex = 21;
            txtRangeMinJ6.Tag = "MINJ6";
            txtRangeMinJ6.Click += new EventHandler(txtRange_Click);
            txtRangeMinJ6.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMinJ6.Enter += new EventHandler(txtRange_Enter);
            txtRangeMinJ6.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeJ6
            lblRangeJ6.AutoSize = true;
            lblRangeJ6.Location = new Point(104, 284);
            lblRangeJ6.Name = "lblRangeJ6";
            lblRangeJ6.Size = new Size(21, 13);
            lblRangeJ6.TabIndex = 20;
            lblRangeJ6.Text = "J&6:";

            // txtRangeMaxJ5
            txtRangeMaxJ5.Location = new Point(248, 248);
            txtRangeMaxJ5.Name = "txtRangeMaxJ5";
            txtRangeMaxJ5.Size = new Size(92, 20);
            txtRangeMaxJ5.TabIndex = 19;
            txtRangeMaxJ5.Tag = "MAXJ5";
            txtRangeMaxJ5.Click += new EventHandler(txtRange_Click);
            txtRangeMaxJ5.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMaxJ5.Enter += new EventHandler(txtRange_Enter);
            txtRangeMaxJ5.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeToJ5
            lblRangeToJ5.AutoSize = true;
            lblRangeToJ5.CaptionID = 1901;
            lblRangeToJ5.Location = new Point(224, 252);
            lblRangeToJ5.Name = "lblRangeToJ5";
            lblRangeToJ5.Size = new Size(20, 13);
            lblRangeToJ5.TabIndex = 18;
            lblRangeToJ5.Text = "To";
            lblRangeToJ5.TextAlign = ContentAlignment.MiddleCenter;

            // txtRangeMinJ5
            txtRangeMinJ5.Location = new Point(128, 248);
            txtRangeMinJ5.Name = "txtRangeMinJ5";
            txtRangeMinJ5.Size = new Size(92, 20);
            txtRangeMinJ5.TabIndex = 17;
            txtRangeMinJ5.Tag = "MINJ5";
            txtRangeMinJ5.Click += new EventHandler(txtRange_Click);
            txtRangeMinJ5.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMinJ5.Enter += new EventHandler(txtRange_Enter);
            txtRangeMinJ5.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeJ5
            lblRangeJ5.AutoSize = true;
            lblRangeJ5.Location = new Point(104, 252);
            lblRangeJ5.Name = "lblRangeJ5";
            lblRangeJ5.Size = new Size(21, 13);
            lblRangeJ5.TabIndex = 16;
            lblRangeJ5.Text = "J&5:";

            // txtRangeMaxJ4
            txtRangeMaxJ4.Location = new Point(248, 216);
            txtRangeMaxJ4.Name = "txtRangeMaxJ4";
            txtRangeMaxJ4.Size = new Size(92, 20);
            txtRangeMaxJ4.TabIndex = 15;
            txtRangeMaxJ4.Tag = "MAXJ4";
            txtRangeMaxJ4.Click += new EventHandler(txtRange_Click);
            txtRangeMaxJ4.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMaxJ4.Enter += new EventHandler(txtRange_Enter);
            txtRangeMaxJ4.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeToJ4
            lblRangeToJ4.AutoSize = true;
            lblRangeToJ4.CaptionID = 1901;
            lblRangeToJ4.Location = new Point(224, 220);
            lblRangeToJ4.Name = "lblRangeToJ4";
            lblRangeToJ4.Size = new Size(20, 13);
            lblRangeToJ4.TabIndex = 14;
            lblRangeToJ4.Text = "To";
            lblRangeToJ4.TextAlign = ContentAlignment.MiddleCenter;

            // txtRangeMinJ4
            txtRangeMinJ4.Location = new Point(128, 216);
            txtRangeMinJ4.Name = "txtRangeMinJ4";
            txtRangeMinJ4.Size = new Size(92, 20);
            txtRangeMinJ4.TabIndex = 13;
            txtRangeMinJ4.Tag = "MINJ4";
            txtRangeMinJ4.Click += new EventHandler(txtRange_Click);
            txtRangeMinJ4.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMinJ4.Enter += new EventHandler(txtRange_Enter);
            txtRangeMinJ4.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeJ4
            lblRangeJ4.AutoSize = true;
            lblRangeJ4.Location = new Point(104, 220);
            lblRangeJ4.Name = "lblRangeJ4";
            lblRangeJ4.Size = new Size(21, 13);
            lblRangeJ4.TabIndex = 12;
            lblRangeJ4.Text = "J&4:";

            // txtRangeMaxJ3
            txtRangeMaxJ3.Location = new Point(248, 184);
            txtRangeMaxJ3.Name = "txtRangeMaxJ3";
            txtRangeMaxJ3.Size = new Size(92, 20);
            txtRangeMaxJ3.TabIndex = 11;
            txtRangeMaxJ3.Tag = "MAXJ3";
            txtRangeMaxJ3.Click += new EventHandler(txtRange_Click);
            txtRangeMaxJ3.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMaxJ3.Enter += new EventHandler(txtRange_Enter);
            txtRangeMaxJ3.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeToJ3
            lblRangeToJ3.AutoSize = true;
            lblRangeToJ3.CaptionID = 1901;
            lblRangeToJ3.Location = new Point(224, 188);
            lblRangeToJ3.Name = "lblRangeToJ3";
            lblRangeToJ3.Size = new Size(20, 13);
            lblRangeToJ3.TabIndex = 10;
            lblRangeToJ3.Text = "To";
            lblRangeToJ3.TextAlign = ContentAlignment.MiddleCenter;

            // txtRangeMinJ3
            txtRangeMinJ3.Location = new Point(128, 184);
            txtRangeMinJ3.Name = "txtRangeMinJ3";
            txtRangeMinJ3.Size = new Size(92, 20);
            txtRangeMinJ3.TabIndex = 9;
            txtRangeMinJ3.Tag = "MINJ3";
            txtRangeMinJ3.Click += new EventHandler(txtRange_Click);
            txtRangeMinJ3.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMinJ3.Enter += new EventHandler(txtRange_Enter);
            txtRangeMinJ3.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeJ3
            lblRangeJ3.AutoSize = true;
            lblRangeJ3.Location = new Point(104, 188);
            lblRangeJ3.Name = "lblRangeJ3";
            lblRangeJ3.Size = new Size(21, 13);
            lblRangeJ3.TabIndex = 8;
            lblRangeJ3.Text = "J&3:";

            // txtRangeMaxJ2
            txtRangeMaxJ2.Location = new Point(248, 152);
            txtRangeMaxJ2.Name = "txtRangeMaxJ2";
            txtRangeMaxJ2.Size = new Size(92, 20);
            txtRangeMaxJ2.TabIndex = 7;
            txtRangeMaxJ2.Tag = "MAXJ2";
            txtRangeMaxJ2.Click += new EventHandler(txtRange_Click);
            txtRangeMaxJ2.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMaxJ2.Enter += new EventHandler(txtRange_Enter);
            txtRangeMaxJ2.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeToJ2
            lblRangeToJ2.AutoSize = true;
            lblRangeToJ2.CaptionID = 1901;
            lblRangeToJ2.Location = new Point(224, 156);
            lblRangeToJ2.Name = "lblRangeToJ2";
            lblRangeToJ2.Size = new Size(20, 13);
            lblRangeToJ2.TabIndex = 6;
            lblRangeToJ2.Text = "To";
            lblRangeToJ2.TextAlign = ContentAlignment.MiddleCenter;

            // txtRangeMinJ2
            txtRangeMinJ2.Location = new Point(128, 152);
            txtRangeMinJ2.Name = "txtRangeMinJ2";
            txtRangeMinJ2.Size = new Size(92, 20);
            txtRangeMinJ2.TabIndex = 5;
            txtRangeMinJ2.Tag = "MINJ2";
            txtRangeMinJ2.Click += new EventHandler(txtRange_Click);
            txtRangeMinJ2.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMinJ2.Enter += new EventHandler(txtRange_Enter);
            txtRangeMinJ2.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeJ2
            lblRangeJ2.AutoSize = true;
            lblRangeJ2.Location = new Point(104, 156);
            lblRangeJ2.Name = "lblRangeJ2";
            lblRangeJ2.Size = new Size(21, 13);
            lblRangeJ2.TabIndex = 4;
            lblRangeJ2.Text = "J&2:";

            // txtRangeMaxJ1
            txtRangeMaxJ1.Location = new Point(248, 120);
            txtRangeMaxJ1.Name = "txtRangeMaxJ1";
            txtRangeMaxJ1.Size = new Size(92, 20);
            txtRangeMaxJ1.TabIndex = 3;
            txtRangeMaxJ1.Tag = "MAXJ1";
            txtRangeMaxJ1.Click += new EventHandler(txtRange_Click);
            txtRangeMaxJ1.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMaxJ1.Enter += new EventHandler(txtRange_Enter);
            txtRangeMaxJ1.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeToJ1
            lblRangeToJ1.AutoSize = true;
            lblRangeToJ1.CaptionID = 1901;
            lblRangeToJ1.Location = new Point(224, 124);
            lblRangeToJ1.Name = "lblRangeToJ1";
            lblRangeToJ1.Size = new Size(20, 13);
            lblRangeToJ1.TabIndex = 2;
            lblRangeToJ1.Text = "To";
            lblRangeToJ1.TextAlign = ContentAlignment.MiddleCenter;

            // txtRangeMinJ1
            txtRangeMinJ1.Location = new Point(128, 120);
            txtRangeMinJ1.Name = "txtRangeMinJ1";
            txtRangeMinJ1.Size = new Size(92, 20);
            txtRangeMinJ1.TabIndex = 1;
            txtRangeMinJ1.Tag = "MINJ1";
            txtRangeMinJ1.Click += new EventHandler(txtRange_Click);
            txtRangeMinJ1.TextChanged += new EventHandler(txtRange_Changed);
            txtRangeMinJ1.Enter += new EventHandler(txtRange_Enter);
            txtRangeMinJ1.KeyPress += new KeyPressEventHandler(txtRange_KeyPress);

            // lblRangeJ1
            lblRangeJ1.AutoSize = true;
            lblRangeJ1.Location = new Point(104, 124);
            lblRangeJ1.Name = "lblRangeJ1";
            lblRangeJ1.Size = new Size(21, 13);
            lblRangeJ1.TabIndex = 0;
            lblRangeJ1.Text = "J&1:";

            // ultraTabPageControl13
            ultraTabPageControl13.Controls.Add(gboxHomeConfig);
            ultraTabPageControl13.Location = new Point(-10000, -10000);
            ultraTabPageControl13.Name = "ultraTabPageControl13";
            ultraTabPageControl13.Size = new Size(592, 526);

            // gboxHomeConfig
            gboxHomeConfig.BackColor = Color.Transparent;
            gboxHomeConfig.CaptionID = 569;
            gboxHomeConfig.Controls.Add(gboxHordr);
            gboxHomeConfig.Controls.Add(gboxHomeSet);
        }

        #endregion "Private Methods"
    }
}

/*
 * Builds the home-position, home-order and MCal-order joint pages, then registers the robot
 * manager's 21 tabs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using System.Management;

namespace beldaTo
{
	internal partial class frmRobotManager : CMyMdiChild
	{
		#region Designer Code

		/// <summary>
		/// Each joint's combo box or text box in a group is wired to one shared handler.
		/// </summary>
		private void InitializeComponentPart8()
		{
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab12 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab13 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab14 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab15 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab16 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab17 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab18 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab19 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab20 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab21 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.gboxHomeConfig.Controls.Add(this.lblHomeConfigTitle);
            this.gboxHomeConfig.Location = new System.Drawing.Point(8, 4);
            this.gboxHomeConfig.Name = "gboxHomeConfig";
            this.gboxHomeConfig.Size = new System.Drawing.Size(460, 480);
            this.gboxHomeConfig.TabIndex = 7;
            this.gboxHomeConfig.TabStop = false;
            this.gboxHomeConfig.Text = "Home Configuration";
            // 
            // gboxHordr
            // 
            this.gboxHordr.CaptionID = 823;
            this.gboxHordr.Controls.Add(this.cmbHordrJ9);
            this.gboxHordr.Controls.Add(this.lblHordrJ9);
            this.gboxHordr.Controls.Add(this.cmbHordrJ8);
            this.gboxHordr.Controls.Add(this.lblHordrJ8);
            this.gboxHordr.Controls.Add(this.cmbHordrJ7);
            this.gboxHordr.Controls.Add(this.lblHordrJ7);
            this.gboxHordr.Controls.Add(this.cmbHordrJ6);
            this.gboxHordr.Controls.Add(this.lblHordrJ6);
            this.gboxHordr.Controls.Add(this.cmbHordrJ5);
            this.gboxHordr.Controls.Add(this.lblHordrJ5);
            this.gboxHordr.Controls.Add(this.cmbHordrJ4);
            this.gboxHordr.Controls.Add(this.lblHordrJ4);
            this.gboxHordr.Controls.Add(this.cmbHordrJ3);
            this.gboxHordr.Controls.Add(this.lblHordrJ3);
            this.gboxHordr.Controls.Add(this.cmbHordrJ2);
            this.gboxHordr.Controls.Add(this.lblHordrJ2);
            this.gboxHordr.Controls.Add(this.cmbHordrJ1);
            this.gboxHordr.Controls.Add(this.lblHordrJ1);
            this.gboxHordr.Location = new System.Drawing.Point(248, 52);
            this.gboxHordr.Name = "gboxHordr";
            this.gboxHordr.Size = new System.Drawing.Size(192, 416);
            this.gboxHordr.TabIndex = 29;
            this.gboxHordr.TabStop = false;
            this.gboxHordr.Text = "Home Order";
            // 
            // cmbHordrJ9
            // 
            this.cmbHordrJ9.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbHordrJ9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHordrJ9.FormattingEnabled = true;
            this.cmbHordrJ9.IgnoreSelectionChange = false;
            this.cmbHordrJ9.Location = new System.Drawing.Point(68, 344);
            this.cmbHordrJ9.Name = "cmbHordrJ9";
            this.cmbHordrJ9.Size = new System.Drawing.Size(80, 21);
            this.cmbHordrJ9.TabIndex = 18;
            this.cmbHordrJ9.SelectedIndexChanged += new System.EventHandler(this.cmbHordr_SelectedIndexChanged);
            // 
            // lblHordrJ9
            // 
            this.lblHordrJ9.AutoSize = true;
            this.lblHordrJ9.Location = new System.Drawing.Point(40, 348);
            this.lblHordrJ9.Name = "lblHordrJ9";
            this.lblHordrJ9.Size = new System.Drawing.Size(21, 13);
            this.lblHordrJ9.TabIndex = 17;
            this.lblHordrJ9.Text = "J9:";
            // 
            // cmbHordrJ8
            // 
            this.cmbHordrJ8.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbHordrJ8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHordrJ8.FormattingEnabled = true;
            this.cmbHordrJ8.IgnoreSelectionChange = false;
            this.cmbHordrJ8.Location = new System.Drawing.Point(68, 308);
            this.cmbHordrJ8.Name = "cmbHordrJ8";
            this.cmbHordrJ8.Size = new System.Drawing.Size(80, 21);
            this.cmbHordrJ8.TabIndex = 16;
            this.cmbHordrJ8.SelectedIndexChanged += new System.EventHandler(this.cmbHordr_SelectedIndexChanged);
            // 
            // lblHordrJ8
            // 
            this.lblHordrJ8.AutoSize = true;
            this.lblHordrJ8.Location = new System.Drawing.Point(40, 312);
            this.lblHordrJ8.Name = "lblHordrJ8";
            this.lblHordrJ8.Size = new System.Drawing.Size(21, 13);
            this.lblHordrJ8.TabIndex = 15;
            this.lblHordrJ8.Text = "J8:";
            // 
            // cmbHordrJ7
            // 
            this.cmbHordrJ7.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbHordrJ7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHordrJ7.FormattingEnabled = true;
            this.cmbHordrJ7.IgnoreSelectionChange = false;
            this.cmbHordrJ7.Location = new System.Drawing.Point(68, 272);
            this.cmbHordrJ7.Name = "cmbHordrJ7";
            this.cmbHordrJ7.Size = new System.Drawing.Size(80, 21);
            this.cmbHordrJ7.TabIndex = 14;
            this.cmbHordrJ7.SelectedIndexChanged += new System.EventHandler(this.cmbHordr_SelectedIndexChanged);
            // 
            // lblHordrJ7
            // 
            this.lblHordrJ7.AutoSize = true;
            this.lblHordrJ7.Location = new System.Drawing.Point(40, 276);
            this.lblHordrJ7.Name = "lblHordrJ7";
            this.lblHordrJ7.Size = new System.Drawing.Size(21, 13);
            this.lblHordrJ7.TabIndex = 13;
            this.lblHordrJ7.Text = "J7:";
            // 
            // cmbHordrJ6
            // 
            this.cmbHordrJ6.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbHordrJ6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHordrJ6.FormattingEnabled = true;
            this.cmbHordrJ6.IgnoreSelectionChange = false;
            this.cmbHordrJ6.Location = new System.Drawing.Point(68, 236);
            this.cmbHordrJ6.Name = "cmbHordrJ6";
            this.cmbHordrJ6.Size = new System.Drawing.Size(80, 21);
            this.cmbHordrJ6.TabIndex = 12;
            this.cmbHordrJ6.SelectedIndexChanged += new System.EventHandler(this.cmbHordr_SelectedIndexChanged);
            // 
            // lblHordrJ6
            // 
            this.lblHordrJ6.AutoSize = true;
            this.lblHordrJ6.Location = new System.Drawing.Point(40, 240);
            this.lblHordrJ6.Name = "lblHordrJ6";
            this.lblHordrJ6.Size = new System.Drawing.Size(21, 13);
            this.lblHordrJ6.TabIndex = 11;
            this.lblHordrJ6.Text = "J6:";
            // 
            // cmbHordrJ5
            // 
            this.cmbHordrJ5.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbHordrJ5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHordrJ5.FormattingEnabled = true;
            this.cmbHordrJ5.IgnoreSelectionChange = false;
            this.cmbHordrJ5.Location = new System.Drawing.Point(68, 200);
            this.cmbHordrJ5.Name = "cmbHordrJ5";
            this.cmbHordrJ5.Size = new System.Drawing.Size(80, 21);
            this.cmbHordrJ5.TabIndex = 10;
            this.cmbHordrJ5.SelectedIndexChanged += new System.EventHandler(this.cmbHordr_SelectedIndexChanged);
            // 
            // lblHordrJ5
            // 
            this.lblHordrJ5.AutoSize = true;
            this.lblHordrJ5.Location = new System.Drawing.Point(40, 204);
            this.lblHordrJ5.Name = "lblHordrJ5";
            this.lblHordrJ5.Size = new System.Drawing.Size(21, 13);
            this.lblHordrJ5.TabIndex = 9;
            this.lblHordrJ5.Text = "J5:";
            // 
            // cmbHordrJ4
            // 
            this.cmbHordrJ4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbHordrJ4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHordrJ4.FormattingEnabled = true;
            this.cmbHordrJ4.IgnoreSelectionChange = false;
            this.cmbHordrJ4.Location = new System.Drawing.Point(68, 164);
            this.cmbHordrJ4.Name = "cmbHordrJ4";
            this.cmbHordrJ4.Size = new System.Drawing.Size(80, 21);
            this.cmbHordrJ4.TabIndex = 8;
            this.cmbHordrJ4.SelectedIndexChanged += new System.EventHandler(this.cmbHordr_SelectedIndexChanged);
            // 
            // lblHordrJ4
            // 
            this.lblHordrJ4.AutoSize = true;
            this.lblHordrJ4.Location = new System.Drawing.Point(40, 168);
            this.lblHordrJ4.Name = "lblHordrJ4";
            this.lblHordrJ4.Size = new System.Drawing.Size(21, 13);
            this.lblHordrJ4.TabIndex = 7;
            this.lblHordrJ4.Text = "J4:";
            // 
            // cmbHordrJ3
            // 
            this.cmbHordrJ3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbHordrJ3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHordrJ3.FormattingEnabled = true;
            this.cmbHordrJ3.IgnoreSelectionChange = false;
            this.cmbHordrJ3.Location = new System.Drawing.Point(68, 128);
            this.cmbHordrJ3.Name = "cmbHordrJ3";
            this.cmbHordrJ3.Size = new System.Drawing.Size(80, 21);
            this.cmbHordrJ3.TabIndex = 6;
            this.cmbHordrJ3.SelectedIndexChanged += new System.EventHandler(this.cmbHordr_SelectedIndexChanged);
            // 
            // lblHordrJ3
            // 
            this.lblHordrJ3.AutoSize = true;
            this.lblHordrJ3.Location = new System.Drawing.Point(40, 132);
            this.lblHordrJ3.Name = "lblHordrJ3";
            this.lblHordrJ3.Size = new System.Drawing.Size(21, 13);
            this.lblHordrJ3.TabIndex = 5;
            this.lblHordrJ3.Text = "J3:";
            // 
            // cmbHordrJ2
            // 
            this.cmbHordrJ2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbHordrJ2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHordrJ2.FormattingEnabled = true;
            this.cmbHordrJ2.IgnoreSelectionChange = false;
            this.cmbHordrJ2.Location = new System.Drawing.Point(68, 92);
            this.cmbHordrJ2.Name = "cmbHordrJ2";
            this.cmbHordrJ2.Size = new System.Drawing.Size(80, 21);
            this.cmbHordrJ2.TabIndex = 4;
            this.cmbHordrJ2.SelectedIndexChanged += new System.EventHandler(this.cmbHordr_SelectedIndexChanged);
            // 
            // lblHordrJ2
            // 
            this.lblHordrJ2.AutoSize = true;
            this.lblHordrJ2.Location = new System.Drawing.Point(40, 96);
            this.lblHordrJ2.Name = "lblHordrJ2";
            this.lblHordrJ2.Size = new System.Drawing.Size(21, 13);
            this.lblHordrJ2.TabIndex = 3;
            this.lblHordrJ2.Text = "J2:";
            // 
            // cmbHordrJ1
            // 
            this.cmbHordrJ1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbHordrJ1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHordrJ1.FormattingEnabled = true;
            this.cmbHordrJ1.IgnoreSelectionChange = false;
            this.cmbHordrJ1.Location = new System.Drawing.Point(68, 56);
            this.cmbHordrJ1.Name = "cmbHordrJ1";
            this.cmbHordrJ1.Size = new System.Drawing.Size(80, 21);
            this.cmbHordrJ1.TabIndex = 2;
            this.cmbHordrJ1.SelectedIndexChanged += new System.EventHandler(this.cmbHordr_SelectedIndexChanged);
            // 
            // lblHordrJ1
            // 
            this.lblHordrJ1.AutoSize = true;
            this.lblHordrJ1.Location = new System.Drawing.Point(40, 60);
            this.lblHordrJ1.Name = "lblHordrJ1";
            this.lblHordrJ1.Size = new System.Drawing.Size(21, 13);
            this.lblHordrJ1.TabIndex = 1;
            this.lblHordrJ1.Text = "J1:";
            // 
            // gboxHomeSet
            // 
            this.gboxHomeSet.CaptionID = 822;
            this.gboxHomeSet.Controls.Add(this.lblHomeUnits);
            this.gboxHomeSet.Controls.Add(this.btnReadHomeSet);
            this.gboxHomeSet.Controls.Add(this.txtHomeSetJ9);
            this.gboxHomeSet.Controls.Add(this.lblHomeSetJ9);
            this.gboxHomeSet.Controls.Add(this.txtHomeSetJ8);
            this.gboxHomeSet.Controls.Add(this.lblHomeSetJ8);
            this.gboxHomeSet.Controls.Add(this.txtHomeSetJ7);
            this.gboxHomeSet.Controls.Add(this.lblHomeSetJ7);
            this.gboxHomeSet.Controls.Add(this.txtHomeSetJ6);
            this.gboxHomeSet.Controls.Add(this.lblHomeSetJ6);
            this.gboxHomeSet.Controls.Add(this.txtHomeSetJ5);
            this.gboxHomeSet.Controls.Add(this.lblHomeSetJ5);
            this.gboxHomeSet.Controls.Add(this.txtHomeSetJ4);
            this.gboxHomeSet.Controls.Add(this.lblHomeSetJ4);
            this.gboxHomeSet.Controls.Add(this.txtHomeSetJ3);
            this.gboxHomeSet.Controls.Add(this.lblHomeSetJ3);
            this.gboxHomeSet.Controls.Add(this.txtHomeSetJ2);
            this.gboxHomeSet.Controls.Add(this.lblHomeSetJ2);
            this.gboxHomeSet.Controls.Add(this.txtHomeSetJ1);
            this.gboxHomeSet.Controls.Add(this.lblHomeSetJ1);
            this.gboxHomeSet.Location = new System.Drawing.Point(28, 52);
            this.gboxHomeSet.Name = "gboxHomeSet";
            this.gboxHomeSet.Size = new System.Drawing.Size(192, 416);
            this.gboxHomeSet.TabIndex = 28;
            this.gboxHomeSet.TabStop = false;
            this.gboxHomeSet.Text = "Home Position";
            // 
            // lblHomeUnits
            // 
            this.lblHomeUnits.CaptionID = 225;
            this.lblHomeUnits.Location = new System.Drawing.Point(8, 24);
            this.lblHomeUnits.Name = "lblHomeUnits";
            this.lblHomeUnits.Size = new System.Drawing.Size(176, 20);
            this.lblHomeUnits.TabIndex = 13;
            this.lblHomeUnits.Text = "Values are in encoder pulses";
            this.lblHomeUnits.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnReadHomeSet
            // 
            this.btnReadHomeSet.CaptionID = 568;
            this.btnReadHomeSet.Location = new System.Drawing.Point(20, 376);
            this.btnReadHomeSet.Name = "btnReadHomeSet";
            this.btnReadHomeSet.Size = new System.Drawing.Size(148, 24);
            this.btnReadHomeSet.TabIndex = 12;
            this.btnReadHomeSet.Text = "Read Current Position";
            this.btnReadHomeSet.UseVisualStyleBackColor = true;
            this.btnReadHomeSet.Click += new System.EventHandler(this.btnReadHomeSet_Click);
            // 
            // txtHomeSetJ9
            // 
            this.txtHomeSetJ9.Location = new System.Drawing.Point(52, 344);
            this.txtHomeSetJ9.Name = "txtHomeSetJ9";
            this.txtHomeSetJ9.Size = new System.Drawing.Size(92, 20);
            this.txtHomeSetJ9.TabIndex = 11;
            this.txtHomeSetJ9.TextChanged += new System.EventHandler(this.txtHomeSet_TextChanged);
            this.txtHomeSetJ9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHomeSet_KeyPress);
            // 
            // lblHomeSetJ9
            // 
            this.lblHomeSetJ9.AutoSize = true;
            this.lblHomeSetJ9.Location = new System.Drawing.Point(28, 348);
            this.lblHomeSetJ9.Name = "lblHomeSetJ9";
            this.lblHomeSetJ9.Size = new System.Drawing.Size(21, 13);
            this.lblHomeSetJ9.TabIndex = 10;
            this.lblHomeSetJ9.Text = "J9:";
            // 
            // txtHomeSetJ8
            // 
            this.txtHomeSetJ8.Location = new System.Drawing.Point(52, 308);
            this.txtHomeSetJ8.Name = "txtHomeSetJ8";
            this.txtHomeSetJ8.Size = new System.Drawing.Size(92, 20);
            this.txtHomeSetJ8.TabIndex = 11;
            this.txtHomeSetJ8.TextChanged += new System.EventHandler(this.txtHomeSet_TextChanged);
            this.txtHomeSetJ8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHomeSet_KeyPress);
            // 
            // lblHomeSetJ8
            // 
            this.lblHomeSetJ8.AutoSize = true;
            this.lblHomeSetJ8.Location = new System.Drawing.Point(28, 312);
            this.lblHomeSetJ8.Name = "lblHomeSetJ8";
            this.lblHomeSetJ8.Size = new System.Drawing.Size(21, 13);
            this.lblHomeSetJ8.TabIndex = 10;
            this.lblHomeSetJ8.Text = "J8:";
            // 
            // txtHomeSetJ7
            // 
            this.txtHomeSetJ7.Location = new System.Drawing.Point(52, 272);
            this.txtHomeSetJ7.Name = "txtHomeSetJ7";
            this.txtHomeSetJ7.Size = new System.Drawing.Size(92, 20);
            this.txtHomeSetJ7.TabIndex = 11;
            this.txtHomeSetJ7.TextChanged += new System.EventHandler(this.txtHomeSet_TextChanged);
            this.txtHomeSetJ7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHomeSet_KeyPress);
            // 
            // lblHomeSetJ7
            // 
            this.lblHomeSetJ7.AutoSize = true;
            this.lblHomeSetJ7.Location = new System.Drawing.Point(28, 276);
            this.lblHomeSetJ7.Name = "lblHomeSetJ7";
            this.lblHomeSetJ7.Size = new System.Drawing.Size(21, 13);
            this.lblHomeSetJ7.TabIndex = 10;
            this.lblHomeSetJ7.Text = "J7:";
            // 
            // txtHomeSetJ6
            // 
            this.txtHomeSetJ6.Location = new System.Drawing.Point(52, 236);
            this.txtHomeSetJ6.Name = "txtHomeSetJ6";
            this.txtHomeSetJ6.Size = new System.Drawing.Size(92, 20);
            this.txtHomeSetJ6.TabIndex = 11;
            this.txtHomeSetJ6.TextChanged += new System.EventHandler(this.txtHomeSet_TextChanged);
            this.txtHomeSetJ6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHomeSet_KeyPress);
            // 
            // lblHomeSetJ6
            // 
            this.lblHomeSetJ6.AutoSize = true;
            this.lblHomeSetJ6.Location = new System.Drawing.Point(28, 240);
            this.lblHomeSetJ6.Name = "lblHomeSetJ6";
            this.lblHomeSetJ6.Size = new System.Drawing.Size(21, 13);
            this.lblHomeSetJ6.TabIndex = 10;
            this.lblHomeSetJ6.Text = "J6:";
            // 
            // txtHomeSetJ5
            // 
            this.txtHomeSetJ5.Location = new System.Drawing.Point(52, 200);
            this.txtHomeSetJ5.Name = "txtHomeSetJ5";
            this.txtHomeSetJ5.Size = new System.Drawing.Size(92, 20);
            this.txtHomeSetJ5.TabIndex = 9;
            this.txtHomeSetJ5.TextChanged += new System.EventHandler(this.txtHomeSet_TextChanged);
            this.txtHomeSetJ5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHomeSet_KeyPress);
            // 
            // lblHomeSetJ5
            // 
            this.lblHomeSetJ5.AutoSize = true;
            this.lblHomeSetJ5.Location = new System.Drawing.Point(28, 204);
            this.lblHomeSetJ5.Name = "lblHomeSetJ5";
            this.lblHomeSetJ5.Size = new System.Drawing.Size(21, 13);
            this.lblHomeSetJ5.TabIndex = 8;
            this.lblHomeSetJ5.Text = "J5:";
            // 
            // txtHomeSetJ4
            // 
            this.txtHomeSetJ4.Location = new System.Drawing.Point(52, 164);
            this.txtHomeSetJ4.Name = "txtHomeSetJ4";
            this.txtHomeSetJ4.Size = new System.Drawing.Size(92, 20);
            this.txtHomeSetJ4.TabIndex = 7;
            this.txtHomeSetJ4.TextChanged += new System.EventHandler(this.txtHomeSet_TextChanged);
            this.txtHomeSetJ4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHomeSet_KeyPress);
            // 
            // lblHomeSetJ4
            // 
            this.lblHomeSetJ4.AutoSize = true;
            this.lblHomeSetJ4.Location = new System.Drawing.Point(28, 168);
            this.lblHomeSetJ4.Name = "lblHomeSetJ4";
            this.lblHomeSetJ4.Size = new System.Drawing.Size(21, 13);
            this.lblHomeSetJ4.TabIndex = 6;
            this.lblHomeSetJ4.Text = "J4:";
            // 
            // txtHomeSetJ3
            // 
            this.txtHomeSetJ3.Location = new System.Drawing.Point(52, 128);
            this.txtHomeSetJ3.Name = "txtHomeSetJ3";
            this.txtHomeSetJ3.Size = new System.Drawing.Size(92, 20);
            this.txtHomeSetJ3.TabIndex = 5;
            this.txtHomeSetJ3.TextChanged += new System.EventHandler(this.txtHomeSet_TextChanged);
            this.txtHomeSetJ3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHomeSet_KeyPress);
            // 
            // lblHomeSetJ3
            // 
            this.lblHomeSetJ3.AutoSize = true;
            this.lblHomeSetJ3.Location = new System.Drawing.Point(28, 132);
            this.lblHomeSetJ3.Name = "lblHomeSetJ3";
            this.lblHomeSetJ3.Size = new System.Drawing.Size(21, 13);
            this.lblHomeSetJ3.TabIndex = 4;
            this.lblHomeSetJ3.Text = "J3:";
            // 
            // txtHomeSetJ2
            // 
            this.txtHomeSetJ2.Location = new System.Drawing.Point(52, 92);
            this.txtHomeSetJ2.Name = "txtHomeSetJ2";
            this.txtHomeSetJ2.Size = new System.Drawing.Size(92, 20);
            this.txtHomeSetJ2.TabIndex = 3;
            this.txtHomeSetJ2.TextChanged += new System.EventHandler(this.txtHomeSet_TextChanged);
            this.txtHomeSetJ2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHomeSet_KeyPress);
            // 
            // lblHomeSetJ2
            // 
            this.lblHomeSetJ2.AutoSize = true;
            this.lblHomeSetJ2.Location = new System.Drawing.Point(28, 96);
            this.lblHomeSetJ2.Name = "lblHomeSetJ2";
            this.lblHomeSetJ2.Size = new System.Drawing.Size(21, 13);
            this.lblHomeSetJ2.TabIndex = 2;
            this.lblHomeSetJ2.Text = "J2:";
            // 
            // txtHomeSetJ1
            // 
            this.txtHomeSetJ1.Location = new System.Drawing.Point(52, 56);
            this.txtHomeSetJ1.Name = "txtHomeSetJ1";
            this.txtHomeSetJ1.Size = new System.Drawing.Size(92, 20);
            this.txtHomeSetJ1.TabIndex = 1;
            this.txtHomeSetJ1.TextChanged += new System.EventHandler(this.txtHomeSet_TextChanged);
            this.txtHomeSetJ1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHomeSet_KeyPress);
            // 
            // lblHomeSetJ1
            // 
            this.lblHomeSetJ1.AutoSize = true;
            this.lblHomeSetJ1.Location = new System.Drawing.Point(28, 60);
            this.lblHomeSetJ1.Name = "lblHomeSetJ1";
            this.lblHomeSetJ1.Size = new System.Drawing.Size(21, 13);
            this.lblHomeSetJ1.TabIndex = 0;
            this.lblHomeSetJ1.Text = "J1:";
            // 
            // lblHomeConfigTitle
            // 
            this.lblHomeConfigTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblHomeConfigTitle.CaptionID = 566;
            this.lblHomeConfigTitle.Location = new System.Drawing.Point(28, 24);
            this.lblHomeConfigTitle.Name = "lblHomeConfigTitle";
            this.lblHomeConfigTitle.Size = new System.Drawing.Size(412, 20);
            this.lblHomeConfigTitle.TabIndex = 27;
            this.lblHomeConfigTitle.Text = "Configure home parameters";
            this.lblHomeConfigTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ultraTabPageControl15
            // 
            this.ultraTabPageControl15.Controls.Add(this.gboxMCalOrder);
            this.ultraTabPageControl15.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl15.Name = "ultraTabPageControl15";
            this.ultraTabPageControl15.Size = new System.Drawing.Size(592, 526);
            // 
            // gboxMCalOrder
            // 
            this.gboxMCalOrder.BackColor = System.Drawing.Color.Transparent;
            this.gboxMCalOrder.CaptionID = 3381;
            this.gboxMCalOrder.Controls.Add(this.lblMcordrTitle);
            this.gboxMCalOrder.Controls.Add(this.cmbMcordrJ9);
            this.gboxMCalOrder.Controls.Add(this.lblMcordrJ9);
            this.gboxMCalOrder.Controls.Add(this.cmbMcordrJ1);
            this.gboxMCalOrder.Controls.Add(this.cmbMcordrJ8);
            this.gboxMCalOrder.Controls.Add(this.lblMcordrJ1);
            this.gboxMCalOrder.Controls.Add(this.lblMcordrJ8);
            this.gboxMCalOrder.Controls.Add(this.lblMcordrJ2);
            this.gboxMCalOrder.Controls.Add(this.cmbMcordrJ7);
            this.gboxMCalOrder.Controls.Add(this.cmbMcordrJ2);
            this.gboxMCalOrder.Controls.Add(this.lblMcordrJ7);
            this.gboxMCalOrder.Controls.Add(this.lblMcordrJ3);
            this.gboxMCalOrder.Controls.Add(this.cmbMcordrJ6);
            this.gboxMCalOrder.Controls.Add(this.cmbMcordrJ3);
            this.gboxMCalOrder.Controls.Add(this.lblMcordrJ6);
            this.gboxMCalOrder.Controls.Add(this.lblMcordrJ4);
            this.gboxMCalOrder.Controls.Add(this.cmbMcordrJ5);
            this.gboxMCalOrder.Controls.Add(this.cmbMcordrJ4);
            this.gboxMCalOrder.Controls.Add(this.lblMcordrJ5);
            this.gboxMCalOrder.Location = new System.Drawing.Point(8, 4);
            this.gboxMCalOrder.Name = "gboxMCalOrder";
            this.gboxMCalOrder.Size = new System.Drawing.Size(460, 480);
            this.gboxMCalOrder.TabIndex = 16;
            this.gboxMCalOrder.TabStop = false;
            this.gboxMCalOrder.Text = "MCal Order";
            // 
            // lblMcordrTitle
            // 
            this.lblMcordrTitle.CaptionID = 570;
            this.lblMcordrTitle.Location = new System.Drawing.Point(68, 28);
            this.lblMcordrTitle.Name = "lblMcordrTitle";
            this.lblMcordrTitle.Size = new System.Drawing.Size(336, 28);
            this.lblMcordrTitle.TabIndex = 19;
            this.lblMcordrTitle.Text = "Configure order of sequence for MCAL command";
            this.lblMcordrTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbMcordrJ9
            // 
            this.cmbMcordrJ9.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMcordrJ9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMcordrJ9.FormattingEnabled = true;
            this.cmbMcordrJ9.IgnoreSelectionChange = false;
            this.cmbMcordrJ9.Location = new System.Drawing.Point(200, 372);
            this.cmbMcordrJ9.Name = "cmbMcordrJ9";
            this.cmbMcordrJ9.Size = new System.Drawing.Size(80, 21);
            this.cmbMcordrJ9.TabIndex = 18;
            this.cmbMcordrJ9.SelectedIndexChanged += new System.EventHandler(this.cmbMcordr_SelectedIndexChanged);
            // 
            // lblMcordrJ9
            // 
            this.lblMcordrJ9.AutoSize = true;
            this.lblMcordrJ9.Location = new System.Drawing.Point(172, 376);
            this.lblMcordrJ9.Name = "lblMcordrJ9";
            this.lblMcordrJ9.Size = new System.Drawing.Size(21, 13);
            this.lblMcordrJ9.TabIndex = 17;
            this.lblMcordrJ9.Text = "J9:";
            // 
            // cmbMcordrJ1
            // 
            this.cmbMcordrJ1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMcordrJ1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMcordrJ1.FormattingEnabled = true;
            this.cmbMcordrJ1.IgnoreSelectionChange = false;
            this.cmbMcordrJ1.Location = new System.Drawing.Point(200, 84);
            this.cmbMcordrJ1.Name = "cmbMcordrJ1";
            this.cmbMcordrJ1.Size = new System.Drawing.Size(80, 21);
            this.cmbMcordrJ1.TabIndex = 2;
            this.cmbMcordrJ1.SelectedIndexChanged += new System.EventHandler(this.cmbMcordr_SelectedIndexChanged);
            // 
            // cmbMcordrJ8
            // 
            this.cmbMcordrJ8.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMcordrJ8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMcordrJ8.FormattingEnabled = true;
            this.cmbMcordrJ8.IgnoreSelectionChange = false;
            this.cmbMcordrJ8.Location = new System.Drawing.Point(200, 336);
            this.cmbMcordrJ8.Name = "cmbMcordrJ8";
            this.cmbMcordrJ8.Size = new System.Drawing.Size(80, 21);
            this.cmbMcordrJ8.TabIndex = 16;
            this.cmbMcordrJ8.SelectedIndexChanged += new System.EventHandler(this.cmbMcordr_SelectedIndexChanged);
            // 
            // lblMcordrJ1
            // 
            this.lblMcordrJ1.AutoSize = true;
            this.lblMcordrJ1.Location = new System.Drawing.Point(172, 88);
            this.lblMcordrJ1.Name = "lblMcordrJ1";
            this.lblMcordrJ1.Size = new System.Drawing.Size(21, 13);
            this.lblMcordrJ1.TabIndex = 1;
            this.lblMcordrJ1.Text = "J1:";
            // 
            // lblMcordrJ8
            // 
            this.lblMcordrJ8.AutoSize = true;
            this.lblMcordrJ8.Location = new System.Drawing.Point(172, 340);
            this.lblMcordrJ8.Name = "lblMcordrJ8";
            this.lblMcordrJ8.Size = new System.Drawing.Size(21, 13);
            this.lblMcordrJ8.TabIndex = 15;
            this.lblMcordrJ8.Text = "J8:";
            // 
            // lblMcordrJ2
            // 
            this.lblMcordrJ2.AutoSize = true;
            this.lblMcordrJ2.Location = new System.Drawing.Point(172, 124);
            this.lblMcordrJ2.Name = "lblMcordrJ2";
            this.lblMcordrJ2.Size = new System.Drawing.Size(21, 13);
            this.lblMcordrJ2.TabIndex = 3;
            this.lblMcordrJ2.Text = "J2:";
            // 
            // cmbMcordrJ7
            // 
            this.cmbMcordrJ7.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMcordrJ7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMcordrJ7.FormattingEnabled = true;
            this.cmbMcordrJ7.IgnoreSelectionChange = false;
            this.cmbMcordrJ7.Location = new System.Drawing.Point(200, 300);
            this.cmbMcordrJ7.Name = "cmbMcordrJ7";
            this.cmbMcordrJ7.Size = new System.Drawing.Size(80, 21);
            this.cmbMcordrJ7.TabIndex = 14;
            this.cmbMcordrJ7.SelectedIndexChanged += new System.EventHandler(this.cmbMcordr_SelectedIndexChanged);
            // 
            // cmbMcordrJ2
            // 
            this.cmbMcordrJ2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMcordrJ2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMcordrJ2.FormattingEnabled = true;
            this.cmbMcordrJ2.IgnoreSelectionChange = false;
            this.cmbMcordrJ2.Location = new System.Drawing.Point(200, 120);
            this.cmbMcordrJ2.Name = "cmbMcordrJ2";
            this.cmbMcordrJ2.Size = new System.Drawing.Size(80, 21);
            this.cmbMcordrJ2.TabIndex = 4;
            this.cmbMcordrJ2.SelectedIndexChanged += new System.EventHandler(this.cmbMcordr_SelectedIndexChanged);
            // 
            // lblMcordrJ7
            // 
            this.lblMcordrJ7.AutoSize = true;
            this.lblMcordrJ7.Location = new System.Drawing.Point(172, 304);
            this.lblMcordrJ7.Name = "lblMcordrJ7";
            this.lblMcordrJ7.Size = new System.Drawing.Size(21, 13);
            this.lblMcordrJ7.TabIndex = 13;
            this.lblMcordrJ7.Text = "J7:";
            // 
            // lblMcordrJ3
            // 
            this.lblMcordrJ3.AutoSize = true;
            this.lblMcordrJ3.Location = new System.Drawing.Point(172, 160);
            this.lblMcordrJ3.Name = "lblMcordrJ3";
            this.lblMcordrJ3.Size = new System.Drawing.Size(21, 13);
            this.lblMcordrJ3.TabIndex = 5;
            this.lblMcordrJ3.Text = "J3:";
            // 
            // cmbMcordrJ6
            // 
            this.cmbMcordrJ6.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMcordrJ6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMcordrJ6.FormattingEnabled = true;
            this.cmbMcordrJ6.IgnoreSelectionChange = false;
            this.cmbMcordrJ6.Location = new System.Drawing.Point(200, 264);
            this.cmbMcordrJ6.Name = "cmbMcordrJ6";
            this.cmbMcordrJ6.Size = new System.Drawing.Size(80, 21);
            this.cmbMcordrJ6.TabIndex = 12;
            this.cmbMcordrJ6.SelectedIndexChanged += new System.EventHandler(this.cmbMcordr_SelectedIndexChanged);
            // 
            // cmbMcordrJ3
            // 
            this.cmbMcordrJ3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMcordrJ3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMcordrJ3.FormattingEnabled = true;
            this.cmbMcordrJ3.IgnoreSelectionChange = false;
            this.cmbMcordrJ3.Location = new System.Drawing.Point(200, 156);
            this.cmbMcordrJ3.Name = "cmbMcordrJ3";
            this.cmbMcordrJ3.Size = new System.Drawing.Size(80, 21);
            this.cmbMcordrJ3.TabIndex = 6;
            this.cmbMcordrJ3.SelectedIndexChanged += new System.EventHandler(this.cmbMcordr_SelectedIndexChanged);
            // 
            // lblMcordrJ6
            // 
            this.lblMcordrJ6.AutoSize = true;
            this.lblMcordrJ6.Location = new System.Drawing.Point(172, 268);
            this.lblMcordrJ6.Name = "lblMcordrJ6";
            this.lblMcordrJ6.Size = new System.Drawing.Size(21, 13);
            this.lblMcordrJ6.TabIndex = 11;
            this.lblMcordrJ6.Text = "J6:";
            // 
            // lblMcordrJ4
            // 
            this.lblMcordrJ4.AutoSize = true;
            this.lblMcordrJ4.Location = new System.Drawing.Point(172, 196);
            this.lblMcordrJ4.Name = "lblMcordrJ4";
            this.lblMcordrJ4.Size = new System.Drawing.Size(21, 13);
            this.lblMcordrJ4.TabIndex = 7;
            this.lblMcordrJ4.Text = "J4:";
            // 
            // cmbMcordrJ5
            // 
            this.cmbMcordrJ5.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMcordrJ5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMcordrJ5.FormattingEnabled = true;
            this.cmbMcordrJ5.IgnoreSelectionChange = false;
            this.cmbMcordrJ5.Location = new System.Drawing.Point(200, 228);
            this.cmbMcordrJ5.Name = "cmbMcordrJ5";
            this.cmbMcordrJ5.Size = new System.Drawing.Size(80, 21);
            this.cmbMcordrJ5.TabIndex = 10;
            this.cmbMcordrJ5.SelectedIndexChanged += new System.EventHandler(this.cmbMcordr_SelectedIndexChanged);
            // 
            // cmbMcordrJ4
            // 
            this.cmbMcordrJ4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMcordrJ4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMcordrJ4.FormattingEnabled = true;
            this.cmbMcordrJ4.IgnoreSelectionChange = false;
            this.cmbMcordrJ4.Location = new System.Drawing.Point(200, 192);
            this.cmbMcordrJ4.Name = "cmbMcordrJ4";
            this.cmbMcordrJ4.Size = new System.Drawing.Size(80, 21);
            this.cmbMcordrJ4.TabIndex = 8;
            this.cmbMcordrJ4.SelectedIndexChanged += new System.EventHandler(this.cmbMcordr_SelectedIndexChanged);
            // 
            // lblMcordrJ5
            // 
            this.lblMcordrJ5.AutoSize = true;
            this.lblMcordrJ5.Location = new System.Drawing.Point(172, 232);
            this.lblMcordrJ5.Name = "lblMcordrJ5";
            this.lblMcordrJ5.Size = new System.Drawing.Size(21, 13);
            this.lblMcordrJ5.TabIndex = 9;
            this.lblMcordrJ5.Text = "J5:";
            // 
            // tabRobotManager
            // 
            this.tabRobotManager.Controls.Add(this.ultraTabSharedControlsPage1);
            this.tabRobotManager.Controls.Add(this.tabRobotMgrPageControlPanel);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl2);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl3);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl4);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl5);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl6);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl7);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl8);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl9);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl10);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl11);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl12);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl13);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl1);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl14);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl15);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl19);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl20);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl21);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl22);
            this.tabRobotManager.Controls.Add(this.ultraTabPageControl24);
            this.tabRobotManager.Location = new System.Drawing.Point(4, 30);
            this.tabRobotManager.MaxVisibleTabRows = 13;
            this.tabRobotManager.MinTabWidth = 30;
            this.tabRobotManager.Name = "tabRobotManager";
            this.tabRobotManager.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.btnClear,
            this.btnDefaults,
            this.btnRestore,
            this.btnApply});
            this.tabRobotManager.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabRobotManager.Size = new System.Drawing.Size(680, 530);
            this.tabRobotManager.TabIndex = 0;
            this.tabRobotManager.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop;
            ultraTab1.AllowMoving = Infragistics.Win.DefaultableBoolean.False;
            ultraTab1.Key = "ControlPanel";
            ultraTab1.TabPage = this.tabRobotMgrPageControlPanel;
            ultraTab1.Text = "Control Panel";
            ultraTab2.Key = "Jog";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Jog && Teach";
            ultraTab3.Key = "Points";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            ultraTab3.Text = "Points";
            ultraTab4.Key = "Force";
            ultraTab4.TabPage = this.ultraTabPageControl20;
            ultraTab4.Text = "Forces";
            ultraTab5.Key = "Arch";
            ultraTab5.TabPage = this.ultraTabPageControl4;
            ultraTab5.Text = "Arch";
            ultraTab6.Key = "Locals";
            ultraTab6.TabPage = this.ultraTabPageControl5;
            ultraTab6.Text = "Locals";
            ultraTab7.Key = "Tools";
            ultraTab7.TabPage = this.ultraTabPageControl6;
            ultraTab7.Text = "Tools";
            ultraTab8.Key = "Arms";
            ultraTab8.TabPage = this.ultraTabPageControl7;
            ultraTab8.Text = "Arms";
            ultraTab9.Key = "Pallets";
            ultraTab9.TabPage = this.ultraTabPageControl19;
            ultraTab9.Text = "Pallets";
            ultraTab10.Key = "ECP";
            ultraTab10.TabPage = this.ultraTabPageControl8;
            ultraTab10.Text = "ECP";
            ultraTab11.Key = "Boxes";
            ultraTab11.TabPage = this.ultraTabPageControl1;
            ultraTab11.Text = "Boxes";
            ultraTab12.Key = "Planes";
            ultraTab12.TabPage = this.ultraTabPageControl14;
            ultraTab12.Text = "Planes";
            ultraTab13.Key = "Weight";
            ultraTab13.TabPage = this.ultraTabPageControl9;
            ultraTab13.Text = "Weight";
            ultraTab14.Key = "Inertia";
            ultraTab14.TabPage = this.ultraTabPageControl10;
            ultraTab14.Text = "Inertia";
            ultraTab15.Key = "Mass";
            ultraTab15.TabPage = this.ultraTabPageControl21;
            ultraTab15.Text = "Mass / Gravity";
            ultraTab16.Key = "ForceSensor";
            ultraTab16.TabPage = this.ultraTabPageControl22;
            ultraTab16.Text = "Force Sensor";
            ultraTab17.Key = "VRT";
            ultraTab17.TabPage = this.ultraTabPageControl24;
            ultraTab17.Text = "VRT";
            ultraTab18.Key = "XYZLimits";
            ultraTab18.TabPage = this.ultraTabPageControl11;
            ultraTab18.Text = "XYZ Limits";
            ultraTab19.Key = "Range";
            ultraTab19.TabPage = this.ultraTabPageControl12;
            ultraTab19.Text = "Range";
            ultraTab20.Key = "Home Config";
            ultraTab20.TabPage = this.ultraTabPageControl13;
            ultraTab20.Text = "Home Config";
            ultraTab21.Key = "MCalOrder";
            ultraTab21.TabPage = this.ultraTabPageControl15;
            ultraTab21.Text = "MCal Order";
            this.tabRobotManager.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab9,
            ultraTab10,
            ultraTab11,
            ultraTab12,
            ultraTab13,
            ultraTab14,
            ultraTab15,
            ultraTab16,
            ultraTab17,
            ultraTab18,
            ultraTab19,
            ultraTab20,
            ultraTab21});
		}

		#endregion
	}
}

/*
 * Lays out the jog page and the points, forces, arch, locals, tools and arms pages of the robot
 * manager form by setting position, size, tab order, caption and event handlers on the form's
 * control fields. Repeated groups go through small helpers that take a control, its text and a
 * base position and derive the rest, so one call sets up a whole caption/value pair, option or
 * button. Each helper call depends on its control already existing, and the handlers it wires are
 * the form's own methods.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using beldaNor;

namespace beldaTo
{
	internal partial class frmRobotManager : beldaTo.CMyMdiChild
	{
		/// <summary>
		/// Continues the jog page: the rest of the current position group, the jog distance and
		/// arm orientation groups, the jog buttons with speed and mode, and the jog command tabs.
		/// </summary>
		private void InitializeComponentPart3()
		{
			this.lblCurrPos2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCurrPos2.Location = new System.Drawing.Point(92, 32);
			this.lblCurrPos2.Name = "lblCurrPos2";
			this.lblCurrPos2.Size = new System.Drawing.Size(72, 20);
			this.lblCurrPos2.TabIndex = 3;
			this.lblCurrPos2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCurrPos3.BackColor = System.Drawing.Color.White;
			this.lblCurrPos3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCurrPos3.Location = new System.Drawing.Point(176, 32);
			this.lblCurrPos3.Name = "lblCurrPos3";
			this.lblCurrPos3.Size = new System.Drawing.Size(72, 20);
			this.lblCurrPos3.TabIndex = 5;
			this.lblCurrPos3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCurrPos4.BackColor = System.Drawing.Color.White;
			this.lblCurrPos4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCurrPos4.Location = new System.Drawing.Point(8, 72);
			this.lblCurrPos4.Name = "lblCurrPos4";
			this.lblCurrPos4.Size = new System.Drawing.Size(72, 20);
			this.lblCurrPos4.TabIndex = 7;
			this.lblCurrPos4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCurrPos5.BackColor = System.Drawing.Color.White;
			this.lblCurrPos5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCurrPos5.Location = new System.Drawing.Point(92, 72);
			this.lblCurrPos5.Name = "lblCurrPos5";
			this.lblCurrPos5.Size = new System.Drawing.Size(72, 20);
			this.lblCurrPos5.TabIndex = 9;
			this.lblCurrPos5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCurrPos6.BackColor = System.Drawing.Color.White;
			this.lblCurrPos6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCurrPos6.Location = new System.Drawing.Point(176, 72);
			this.lblCurrPos6.Name = "lblCurrPos6";
			this.lblCurrPos6.Size = new System.Drawing.Size(72, 20);
			this.lblCurrPos6.TabIndex = 11;
			this.lblCurrPos6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblCurrPosLabel1.Location = new System.Drawing.Point(8, 16);
			this.lblCurrPosLabel1.Name = "lblCurrPosLabel1";
			this.lblCurrPosLabel1.Size = new System.Drawing.Size(72, 16);
			this.lblCurrPosLabel1.TabIndex = 1;
			this.lblCurrPosLabel1.Text = "X (mm)";
			this.lblCurrPosLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblCurrPosLabel2.Location = new System.Drawing.Point(92, 16);
			this.lblCurrPosLabel2.Name = "lblCurrPosLabel2";
			this.lblCurrPosLabel2.Size = new System.Drawing.Size(72, 16);
			this.lblCurrPosLabel2.TabIndex = 2;
			this.lblCurrPosLabel2.Text = "Y (mm)";
			this.lblCurrPosLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblCurrPosLabel3.Location = new System.Drawing.Point(176, 16);
			this.lblCurrPosLabel3.Name = "lblCurrPosLabel3";
			this.lblCurrPosLabel3.Size = new System.Drawing.Size(72, 16);
			this.lblCurrPosLabel3.TabIndex = 4;
			this.lblCurrPosLabel3.Text = "Z (mm)";
			this.lblCurrPosLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblCurrPosLabel4.Location = new System.Drawing.Point(8, 56);
			this.lblCurrPosLabel4.Name = "lblCurrPosLabel4";
			this.lblCurrPosLabel4.Size = new System.Drawing.Size(72, 16);
			this.lblCurrPosLabel4.TabIndex = 6;
			this.lblCurrPosLabel4.Text = "U (deg)";
			this.lblCurrPosLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblCurrPosLabel5.Location = new System.Drawing.Point(92, 56);
			this.lblCurrPosLabel5.Name = "lblCurrPosLabel5";
			this.lblCurrPosLabel5.Size = new System.Drawing.Size(72, 16);
			this.lblCurrPosLabel5.TabIndex = 8;
			this.lblCurrPosLabel5.Text = "V (deg)";
			this.lblCurrPosLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblCurrPosLabel6.Location = new System.Drawing.Point(176, 56);
			this.lblCurrPosLabel6.Name = "lblCurrPosLabel6";
			this.lblCurrPosLabel6.Size = new System.Drawing.Size(72, 16);
			this.lblCurrPosLabel6.TabIndex = 10;
			this.lblCurrPosLabel6.Text = "W (deg)";
			this.lblCurrPosLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.optPosWorld.AutoSize = true;
			this.optPosWorld.Checked = true;
			this.optPosWorld.Location = new System.Drawing.Point(256, 28);
			this.optPosWorld.Name = "optPosWorld";
			this.optPosWorld.Size = new System.Drawing.Size(53, 17);
			this.optPosWorld.TabIndex = 12;
			this.optPosWorld.TabStop = true;
			this.optPosWorld.Text = "World";
			this.optPosWorld.UseVisualStyleBackColor = true;
			this.optPosWorld.CheckedChanged += new System.EventHandler(this.optPos_CheckedChanged);
			this.optPosJoint.AutoSize = true;
			this.optPosJoint.Location = new System.Drawing.Point(256, 52);
			this.optPosJoint.Name = "optPosJoint";
			this.optPosJoint.Size = new System.Drawing.Size(49, 17);
			this.optPosJoint.TabIndex = 13;
			this.optPosJoint.Text = "Joint";
			this.optPosJoint.UseVisualStyleBackColor = true;
			this.optPosJoint.CheckedChanged += new System.EventHandler(this.optPos_CheckedChanged);
			this.optPosPulse.AutoSize = true;
			this.optPosPulse.Location = new System.Drawing.Point(256, 76);
			this.optPosPulse.Name = "optPosPulse";
			this.optPosPulse.Size = new System.Drawing.Size(51, 17);
			this.optPosPulse.TabIndex = 14;
			this.optPosPulse.Text = "Pulse";
			this.optPosPulse.UseVisualStyleBackColor = true;
			this.optPosPulse.CheckedChanged += new System.EventHandler(this.optPos_CheckedChanged);
			// 
			// gboxCurrArmOrient
			// 
			this.gboxCurrArmOrient.BackColor = System.Drawing.Color.Transparent;
			this.gboxCurrArmOrient.Controls.Add(this.lblHandLabel);
			this.gboxCurrArmOrient.Controls.Add(this.lblHand);
			this.gboxCurrArmOrient.Controls.Add(this.lblElbowLabel);
			this.gboxCurrArmOrient.Controls.Add(this.lblElbow);
			this.gboxCurrArmOrient.Controls.Add(this.lblWristLabel);
			this.gboxCurrArmOrient.Controls.Add(this.lblWrist);
			this.gboxCurrArmOrient.Controls.Add(this.lblJ1FlagLabel);
			this.gboxCurrArmOrient.Controls.Add(this.lblJ1Flag);
			this.gboxCurrArmOrient.Controls.Add(this.lblJ4FlagLabel);
			this.gboxCurrArmOrient.Controls.Add(this.lblJ4Flag);
			this.gboxCurrArmOrient.Controls.Add(this.lblJ6FlagLabel);
			this.gboxCurrArmOrient.Controls.Add(this.lblJ6Flag);
			this.gboxCurrArmOrient.Controls.Add(this.btnChangeOrient);
			this.gboxCurrArmOrient.Location = new System.Drawing.Point(2, 110);
			this.gboxCurrArmOrient.Name = "gboxCurrArmOrient";
			this.gboxCurrArmOrient.Size = new System.Drawing.Size(328, 76);
			this.gboxCurrArmOrient.TabIndex = 11;
			this.gboxCurrArmOrient.TabStop = false;
			this.gboxCurrArmOrient.Text = "Current Arm Orientation";
			this.InitOrientLabels(this.lblHandLabel, this.lblHand, "Hand:", 8, 16, 0);
			this.InitOrientLabels(this.lblElbowLabel, this.lblElbow, "Elbow:", 92, 16, 2);
			this.InitOrientLabels(this.lblWristLabel, this.lblWrist, "Wrist:", 176, 16, 4);
			this.InitOrientLabels(this.lblJ1FlagLabel, this.lblJ1Flag, "J1Flag:", 8, 46, 6);
			this.InitOrientLabels(this.lblJ4FlagLabel, this.lblJ4Flag, "J4Flag:", 92, 46, 8);
			this.InitOrientLabels(this.lblJ6FlagLabel, this.lblJ6Flag, "J6Flag:", 176, 46, 10);
			this.btnChangeOrient.Location = new System.Drawing.Point(256, 24);
			this.btnChangeOrient.Name = "btnChangeOrient";
			this.btnChangeOrient.Size = new System.Drawing.Size(64, 24);
			this.btnChangeOrient.TabIndex = 12;
			this.btnChangeOrient.Text = "Change...";
			this.btnChangeOrient.UseVisualStyleBackColor = true;
			this.btnChangeOrient.Click += new System.EventHandler(this.btnChangeOrient_Click);
			// 
			// gboxJogDist
			// 
			this.gboxJogDist.BackColor = System.Drawing.Color.Transparent;
			this.gboxJogDist.Controls.Add(this.optJogDistContinuous);
			this.gboxJogDist.Controls.Add(this.optJogDistLong);
			this.gboxJogDist.Controls.Add(this.optJogDistMedium);
			this.gboxJogDist.Controls.Add(this.optJogDistShort);
			this.gboxJogDist.Location = new System.Drawing.Point(2, 190);
			this.gboxJogDist.Name = "gboxJogDist";
			this.gboxJogDist.Size = new System.Drawing.Size(328, 104);
			this.gboxJogDist.TabIndex = 12;
			this.gboxJogDist.TabStop = false;
			this.gboxJogDist.Text = "Jog Distance";
			ecLabel[] jogDistLabels = new ecLabel[] { this.lblJogDist1, this.lblJogDist2, this.lblJogDist3, this.lblJogDist4, this.lblJogDist5, this.lblJogDist6, this.lblJogDist7, this.lblJogDist8, this.lblJogDist9 };
			ecTextBox[] jogDistTexts = new ecTextBox[] { this.txtJogDist1, this.txtJogDist2, this.txtJogDist3, this.txtJogDist4, this.txtJogDist5, this.txtJogDist6, this.txtJogDist7, this.txtJogDist8, this.txtJogDist9 };
			string[] jogDistCaptions = new string[] { "X (mm)", "Y (mm)", "Z (mm)", "U (deg)", "V (deg)", "W (deg)", "R (deg)", "S (deg)", "T (deg)" };
			// The nine distances lie in three rows of three, as the current position labels do.
			for (int i = 0; i < 9; i++)
			{
				int x = 8 + (i % 3) * 84;
				int y = 12 + (i / 3) * 44;
				jogDistLabels[i].Location = new System.Drawing.Point(x, y);
				jogDistLabels[i].Name = "lblJogDist" + (i + 1).ToString();
				jogDistLabels[i].Size = new System.Drawing.Size(72, 16);
				jogDistLabels[i].TabIndex = i * 2;
				jogDistLabels[i].Text = jogDistCaptions[i];
				jogDistLabels[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				jogDistTexts[i].Location = new System.Drawing.Point(x, y + 16);
				jogDistTexts[i].Name = "txtJogDist" + (i + 1).ToString();
				jogDistTexts[i].Size = new System.Drawing.Size(72, 20);
				jogDistTexts[i].TabIndex = i * 2 + 1;
				jogDistTexts[i].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				jogDistTexts[i].TextChanged += new System.EventHandler(this.txtJogDist_TextChanged);
				jogDistTexts[i].KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtJogDist_KeyPress);
				this.gboxJogDist.Controls.Add(jogDistLabels[i]);
				this.gboxJogDist.Controls.Add(jogDistTexts[i]);
			}
			this.InitJogDistOption(this.optJogDistContinuous, "Continuous", 16, 18);
			this.InitJogDistOption(this.optJogDistLong, "Long", 36, 19);
			this.InitJogDistOption(this.optJogDistMedium, "Medium", 56, 20);
			this.InitJogDistOption(this.optJogDistShort, "Short", 76, 21);
			// 
			// gboxJogging
			// 
			this.gboxJogging.BackColor = System.Drawing.Color.Transparent;
			this.gboxJogging.Controls.Add(this.lblSpeed);
			this.gboxJogging.Controls.Add(this.cmbSpeed);
			this.gboxJogging.Controls.Add(this.lblMode);
			this.gboxJogging.Controls.Add(this.cmbJogMode);
			this.gboxJogging.Location = new System.Drawing.Point(4, 4);
			this.gboxJogging.Name = "gboxJogging";
			this.gboxJogging.Size = new System.Drawing.Size(248, 294);
			this.gboxJogging.TabIndex = 22;
			this.gboxJogging.TabStop = false;
			this.gboxJogging.Text = "Jogging";
			this.lblSpeed.AutoSize = true;
			this.lblSpeed.Location = new System.Drawing.Point(8, 20);
			this.lblSpeed.Name = "lblSpeed";
			this.lblSpeed.Size = new System.Drawing.Size(41, 13);
			this.lblSpeed.TabIndex = 0;
			this.lblSpeed.Text = "Speed:";
			this.cmbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSpeed.FormattingEnabled = true;
			this.cmbSpeed.Items.AddRange(new object[] { "Low", "High" });
			this.cmbSpeed.Location = new System.Drawing.Point(56, 16);
			this.cmbSpeed.Name = "cmbSpeed";
			this.cmbSpeed.Size = new System.Drawing.Size(60, 21);
			this.cmbSpeed.TabIndex = 1;
			this.cmbSpeed.SelectedIndexChanged += new System.EventHandler(this.cmbSpeed_SelectedIndexChanged);
			this.lblMode.AutoSize = true;
			this.lblMode.Location = new System.Drawing.Point(124, 20);
			this.lblMode.Name = "lblMode";
			this.lblMode.Size = new System.Drawing.Size(37, 13);
			this.lblMode.TabIndex = 2;
			this.lblMode.Text = "Mode:";
			this.cmbJogMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbJogMode.FormattingEnabled = true;
			this.cmbJogMode.Location = new System.Drawing.Point(164, 16);
			this.cmbJogMode.Name = "cmbJogMode";
			this.cmbJogMode.Size = new System.Drawing.Size(76, 21);
			this.cmbJogMode.TabIndex = 3;
			this.cmbJogMode.SelectedIndexChanged += new System.EventHandler(this.cmbJogMode_SelectedIndexChanged);
			// The jog buttons carry their jog command as text: the X, Y and Z arrows first, then a
			// column of -/+ pairs for U, V, W and the extra axes R, S and T. Images 0 to 5 are the
			// idle arrows, 6 to 11 the same arrows while jogging.
			this.InitJogButton(this.btnJogUp, "-Y", 84, 48, 0, 0);
			this.InitJogButton(this.btnJogLeft, "+X", 24, 92, 2, 1);
			this.InitJogButton(this.btnJogRight, "-X", 144, 92, 3, 2);
			this.InitJogButton(this.btnJogDown, "+Y", 84, 136, 1, 3);
			this.InitJogButton(this.btnJogZPlus, "+Z", 196, 48, 4, 4);
			this.InitJogButton(this.btnJogZMinus, "-Z", 196, 136, 5, 5);
			this.InitJogButton(this.btnJogUMinus, "-U", 8, 188, 5, 6);
			this.InitJogButton(this.btnJogUPlus, "+U", 64, 188, 4, 7);
			this.InitJogButton(this.btnJogVMinus, "-V", 8, 232, 5, 8);
			this.InitJogButton(this.btnJogVPlus, "+V", 64, 232, 4, 9);
			this.InitJogButton(this.btnJogWMinus, "-W", 128, 188, 5, 10);
			this.InitJogButton(this.btnJogWPlus, "+W", 184, 188, 4, 11);
			this.InitJogButton(this.btnJogRMinus, "-R", 128, 232, 5, 12);
			this.InitJogButton(this.btnJogRPlus, "+R", 184, 232, 4, 13);
			this.InitJogButton(this.btnJogSMinus, "-S", 8, 276, 5, 14);
			this.InitJogButton(this.btnJogSPlus, "+S", 64, 276, 4, 15);
			this.InitJogButton(this.btnJogTMinus, "-T", 128, 276, 5, 16);
			this.InitJogButton(this.btnJogTPlus, "+T", 184, 276, 4, 17);
			// 
			// panJogCommands
			// 
			this.panJogCommands.Controls.Add(this.tabJog);
			this.panJogCommands.Location = new System.Drawing.Point(4, 296);
			this.panJogCommands.Name = "panJogCommands";
			this.panJogCommands.Size = new System.Drawing.Size(588, 120);
			this.panJogCommands.TabIndex = 23;
			// 
			// tabJog
			// 
			Infragistics.Win.UltraWinTabControl.UltraTab jogTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab jogTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab jogTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab jogTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.tabJog.Controls.Add(this.ultraTabSharedControlsPage3);
			this.tabJog.Controls.Add(this.ultraTabPageControl18);
			this.tabJog.Controls.Add(this.ultraTabPageControl23);
			this.tabJog.Controls.Add(this.ultraTabPageControl16);
			this.tabJog.Controls.Add(this.ultraTabPageControl17);
			this.tabJog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabJog.Name = "tabJog";
			this.tabJog.SharedControlsPage = this.ultraTabSharedControlsPage3;
			this.tabJog.Size = new System.Drawing.Size(588, 120);
			this.tabJog.TabIndex = 0;
			jogTab1.Key = "Teach";
			jogTab1.TabPage = this.ultraTabPageControl18;
			jogTab1.Text = "Teach";
			jogTab2.Key = "TeachForce";
			jogTab2.TabPage = this.ultraTabPageControl23;
			jogTab2.Text = "Teach Force";
			jogTab3.Key = "Execute";
			jogTab3.TabPage = this.ultraTabPageControl16;
			jogTab3.Text = "Execute Motion";
			jogTab4.Key = "Grippers";
			jogTab4.TabPage = this.ultraTabPageControl17;
			jogTab4.Text = "Grippers";
			this.tabJog.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
			jogTab1,
			jogTab2,
			jogTab3,
			jogTab4});
			this.ultraTabSharedControlsPage3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";
			this.ultraTabSharedControlsPage3.Size = new System.Drawing.Size(584, 94);
			this.ultraTabPageControl18.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl18.Name = "ultraTabPageControl18";
			this.ultraTabPageControl18.Size = new System.Drawing.Size(584, 94);
			this.ultraTabPageControl23.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl23.Name = "ultraTabPageControl23";
			this.ultraTabPageControl23.Size = new System.Drawing.Size(584, 94);
			this.ultraTabPageControl16.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl16.Name = "ultraTabPageControl16";
			this.ultraTabPageControl16.Size = new System.Drawing.Size(584, 94);
			this.ultraTabPageControl17.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl17.Name = "ultraTabPageControl17";
			this.ultraTabPageControl17.Size = new System.Drawing.Size(584, 94);
		}

		/// <summary>
		/// The points, forces, arch, locals, tools and arms pages, and the jog and gripper images.
		/// </summary>
		private void InitializeComponentPart4()
		{
			// 
			// ultraTabPageControl3 (points)
			// 
			this.ultraTabPageControl3.Controls.Add(this.lblPointsPointFile);
			this.ultraTabPageControl3.Controls.Add(this.cmbPointFile);
			this.ultraTabPageControl3.Controls.Add(this.chkShowDefinedPoints);
			this.ultraTabPageControl3.Controls.Add(this.dgPoints);
			this.ultraTabPageControl3.Controls.Add(this.btnDeletePoint);
			this.ultraTabPageControl3.Controls.Add(this.btnDeleteAllPoints);
			this.ultraTabPageControl3.Controls.Add(this.btnSavePoints);
			this.ultraTabPageControl3.Controls.Add(this.btnRestorePoints);
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(592, 526);
			this.lblPointsPointFile.AutoSize = true;
			this.lblPointsPointFile.Location = new System.Drawing.Point(8, 12);
			this.lblPointsPointFile.Name = "lblPointsPointFile";
			this.lblPointsPointFile.Size = new System.Drawing.Size(52, 13);
			this.lblPointsPointFile.TabIndex = 0;
			this.lblPointsPointFile.Text = "Point file:";
			this.cmbPointFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPointFile.FormattingEnabled = true;
			this.cmbPointFile.Location = new System.Drawing.Point(76, 8);
			this.cmbPointFile.Name = "cmbPointFile";
			this.cmbPointFile.Size = new System.Drawing.Size(180, 21);
			this.cmbPointFile.TabIndex = 1;
			this.cmbPointFile.SelectedIndexChanged += new System.EventHandler(this.cmbPointFile_SelectedIndexChanged);
			this.chkShowDefinedPoints.AutoSize = true;
			this.chkShowDefinedPoints.Location = new System.Drawing.Point(272, 10);
			this.chkShowDefinedPoints.Name = "chkShowDefinedPoints";
			this.chkShowDefinedPoints.Size = new System.Drawing.Size(124, 17);
			this.chkShowDefinedPoints.TabIndex = 2;
			this.chkShowDefinedPoints.Text = "Show defined points";
			this.chkShowDefinedPoints.UseVisualStyleBackColor = true;
			this.dgPoints.Location = new System.Drawing.Point(8, 36);
			this.dgPoints.Name = "dgPoints";
			this.dgPoints.Size = new System.Drawing.Size(576, 330);
			this.dgPoints.TabIndex = 3;
			this.dgPoints.DataChanged += new beldaNor.ecPointEditor.DataChangedEventHandler(this.dgPoints_DataChanged);
			this.dgPoints.RowActivated += new beldaNor.ecPointEditor.RowActivatedEventHandler(this.dgPoints_RowActivated);
			this.dgPoints.SelectionChanged += new beldaNor.ecPointEditor.SelectionChangedEventHandler(this.dgPoints_SelectionChanged);
			this.dgPoints.AfterCellUpdate += new beldaNor.ecPointEditor.AfterCellUpdateEventHandler(this.dgPoints_AfterCellUpdate);
			this.dgPoints.ReadOnlyEdit += new beldaNor.ecPointEditor.ReadOnlyEditEventHandler(this.dgPoints_ReadOnlyEdit);
			this.dgPoints.PointChanged += new beldaNor.ecPointEditor.PointChangedEventHandler(this.dgPoints_PointChanged);
			this.dgPoints.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgPoints_MouseDown);
			this.InitPageButton(this.btnDeletePoint, "Delete P0", 8, 374, 96, 4, this.btnDeletePoint_Click);
			this.InitPageButton(this.btnDeleteAllPoints, "Delete All", 112, 374, 96, 5, this.btnDeleteAllPoints_Click);
			this.InitPageButton(this.btnSavePoints, "&Save", 384, 374, 96, 6, this.btnSavePoints_Click);
			this.InitPageButton(this.btnRestorePoints, "&Restore", 488, 374, 96, 7, this.btnRestorePoints_Click);
			// 
			// ultraTabPageControl20 (forces)
			// 
			this.ultraTabPageControl20.Controls.Add(this.lblForceFile);
			this.ultraTabPageControl20.Controls.Add(this.cmbForceFile);
			this.ultraTabPageControl20.Controls.Add(this.ctlForceEditor);
			this.ultraTabPageControl20.Controls.Add(this.btnDeleteForce);
			this.ultraTabPageControl20.Controls.Add(this.btnDeleteAllForces);
			this.ultraTabPageControl20.Controls.Add(this.btnSaveForce);
			this.ultraTabPageControl20.Controls.Add(this.btnRestoreForce);
			this.ultraTabPageControl20.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl20.Name = "ultraTabPageControl20";
			this.ultraTabPageControl20.Size = new System.Drawing.Size(592, 526);
			this.lblForceFile.AutoSize = true;
			this.lblForceFile.Location = new System.Drawing.Point(8, 12);
			this.lblForceFile.Name = "lblForceFile";
			this.lblForceFile.Size = new System.Drawing.Size(54, 13);
			this.lblForceFile.TabIndex = 0;
			this.lblForceFile.Text = "Force file:";
			this.cmbForceFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbForceFile.FormattingEnabled = true;
			this.cmbForceFile.Location = new System.Drawing.Point(76, 8);
			this.cmbForceFile.Name = "cmbForceFile";
			this.cmbForceFile.Size = new System.Drawing.Size(180, 21);
			this.cmbForceFile.TabIndex = 1;
			this.cmbForceFile.SelectedIndexChanged += new System.EventHandler(this.cmbForceFile_SelectedIndexChanged);
			this.ctlForceEditor.Location = new System.Drawing.Point(8, 36);
			this.ctlForceEditor.Name = "ctlForceEditor";
			this.ctlForceEditor.Size = new System.Drawing.Size(576, 330);
			this.ctlForceEditor.TabIndex = 2;
			this.InitPageButton(this.btnDeleteForce, "Delete", 8, 374, 96, 3, this.btnDeleteForce_Click);
			this.InitPageButton(this.btnDeleteAllForces, "Delete All", 112, 374, 96, 4, this.btnDeleteAllForces_Click);
			this.InitPageButton(this.btnSaveForce, "&Save", 384, 374, 96, 5, this.btnSaveForce_Click);
			this.InitPageButton(this.btnRestoreForce, "&Restore", 488, 374, 96, 6, this.btnRestoreForce_Click);
			// 
			// ultraTabPageControl4 (arch)
			// 
			this.ultraTabPageControl4.Controls.Add(this.gboxArch);
			this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl4.Name = "ultraTabPageControl4";
			this.ultraTabPageControl4.Size = new System.Drawing.Size(592, 526);
			this.gboxArch.BackColor = System.Drawing.Color.Transparent;
			this.gboxArch.Controls.Add(this.lblArchTitle);
			this.gboxArch.Controls.Add(this.dgArch);
			this.gboxArch.Location = new System.Drawing.Point(8, 4);
			this.gboxArch.Name = "gboxArch";
			this.gboxArch.Size = new System.Drawing.Size(460, 398);
			this.gboxArch.TabIndex = 0;
			this.gboxArch.TabStop = false;
			this.gboxArch.Text = "Arch";
			this.lblArchTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblArchTitle.Location = new System.Drawing.Point(4, 12);
			this.lblArchTitle.Name = "lblArchTitle";
			this.lblArchTitle.Size = new System.Drawing.Size(452, 20);
			this.lblArchTitle.TabIndex = 0;
			this.lblArchTitle.Text = "Define arch motion parameters";
			this.lblArchTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.dgArch.Location = new System.Drawing.Point(100, 44);
			this.dgArch.Name = "dgArch";
			this.dgArch.Size = new System.Drawing.Size(214, 200);
			this.dgArch.TabIndex = 1;
			this.dgArch.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.dgArch_CellChange);
			this.dgArch.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.dgArch_BeforeExitEditMode);
			this.dgArch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dgArch_KeyPress);
			// 
			// ultraTabPageControl5 (locals)
			// 
			this.ultraTabPageControl5.Controls.Add(this.gboxLocals);
			this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl5.Name = "ultraTabPageControl5";
			this.ultraTabPageControl5.Size = new System.Drawing.Size(592, 526);
			this.InitDefinitionPage(this.gboxLocals, "Locals", this.lblLocalsTitle, "Define local coordinate systems", this.lblLocalWizard, "Define locals with wizard", this.btnLocalWizard, "Local &Wizard...", this.lblManualDefineLocals, "&Manually define locals");
			this.btnLocalWizard.Click += new System.EventHandler(this.btnLocalWizard_Click);
			this.InitPointGrid(this.gboxLocals, this.dgLocals, "Local");
			this.dgLocals.DataChanged += new beldaNor.ecPointEditor.DataChangedEventHandler(this.dgLocals_DataChanged);
			this.dgLocals.RowActivated += new beldaNor.ecPointEditor.RowActivatedEventHandler(this.dgLocals_RowActivated);
			this.dgLocals.ValidationError += new beldaNor.ecPointEditor.ValidationErrorEventHandler(this.dgLocals_ValidationError);
			// 
			// ultraTabPageControl6 (tools)
			// 
			this.ultraTabPageControl6.Controls.Add(this.gboxTools);
			this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl6.Name = "ultraTabPageControl6";
			this.ultraTabPageControl6.Size = new System.Drawing.Size(592, 526);
			this.InitDefinitionPage(this.gboxTools, "Tools", this.lblToolsTitle, "Define tools", this.lblToolsWizard, "Define tools with wizard", this.btnToolWizard, "Tool &Wizard...", this.lblToolsManual, "&Manually define tools");
			this.btnToolWizard.Click += new System.EventHandler(this.btnToolWizard_Click);
			this.InitPointGrid(this.gboxTools, this.dgTools, "Tool");
			this.dgTools.DataChanged += new beldaNor.ecPointEditor.DataChangedEventHandler(this.dgTools_DataChanged);
			this.dgTools.RowActivated += new beldaNor.ecPointEditor.RowActivatedEventHandler(this.dgTools_RowActivated);
			this.dgTools.ValidationError += new beldaNor.ecPointEditor.ValidationErrorEventHandler(this.dgTools_ValidationError);
			// 
			// ultraTabPageControl7 (arms)
			// 
			this.ultraTabPageControl7.Controls.Add(this.gboxArms);
			this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl7.Name = "ultraTabPageControl7";
			this.ultraTabPageControl7.Size = new System.Drawing.Size(592, 526);
			this.InitDefinitionPage(this.gboxArms, "Arms", this.lblArmsTitle, "Define arms", this.lblArmWizard, "Define arms with wizard", this.btnArmWizard, "Arm &Wizard...", this.lblArmsManual, "&Manually define arms");
			this.btnArmWizard.Click += new System.EventHandler(this.btnArmWizard_Click);
			this.gboxArms.Controls.Add(this.dgArms);
			// 
			// ECP and plane grids
			// 
			this.dgECPs.DataChanged += new beldaNor.ecPointEditor.DataChangedEventHandler(this.dgECPs_DataChanged);
			this.dgECPs.RowActivated += new beldaNor.ecPointEditor.RowActivatedEventHandler(this.dgECPs_RowActivated);
			this.dgECPs.ValidationError += new beldaNor.ecPointEditor.ValidationErrorEventHandler(this.dgECPs_ValidationError);
			this.dgPlanes.DataChanged += new beldaNor.ecPointEditor.DataChangedEventHandler(this.dgPlanes_DataChanged);
			this.dgPlanes.RowActivated += new beldaNor.ecPointEditor.RowActivatedEventHandler(this.dgPlanes_RowActivated);
			this.dgPlanes.ValidationError += new beldaNor.ecPointEditor.ValidationErrorEventHandler(this.dgPlanes_ValidationError);
			// 
			// imgList (jog buttons), imgList2 (gripper status)
			// 
			this.imgList.ImageSize = new System.Drawing.Size(16, 16);
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			// The art of the images is not available: idle and jogging arrows, off and on leds and
			// the expand arrows are plain placeholders, gray while idle and green while active.
			PlaceholderImages.Fill(this.imgList, Color.Gray, Color.Gray, Color.Gray, Color.Gray, Color.Gray, Color.Gray,
				Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.LimeGreen);
			this.btnExpand.ImageList = this.imgList3;
		}

		/// <summary>
		/// Lays out one caption/value pair of the arm orientation group. The caption sits 2 pixels
		/// below the value's top so the two texts line up, and the value starts 40 pixels right of
		/// x, just past the 40-wide caption. Names come from the text without its colon, so "Hand:"
		/// gives lblHandLabel and lblHand, and the value takes tabIndex + 1.
		/// </summary>
		private void InitOrientLabels(ecLabel caption, ecLabel value, string text, int x, int y, int tabIndex)
		{
			caption.Location = new System.Drawing.Point(x, y + 2);
			caption.Name = "lbl" + text.TrimEnd(':') + "Label";
			caption.Size = new System.Drawing.Size(40, 16);
			caption.TabIndex = tabIndex;
			caption.Text = text;
			value.BackColor = System.Drawing.Color.White;
			value.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			value.Location = new System.Drawing.Point(x + 40, y);
			value.Name = "lbl" + text.TrimEnd(':');
			value.Size = new System.Drawing.Size(40, 20);
			value.TabIndex = tabIndex + 1;
			value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		}

		/// <summary>
		/// Places one jog distance option in the column at x 256, to the right of the distance
		/// boxes. The name joins the text, so "Long" gives optJogDistLong, and all four options
		/// report to optJogDist_CheckedChanged.
		/// </summary>
		private void InitJogDistOption(ecRadioButton option, string text, int top, int tabIndex)
		{
			option.AutoSize = true;
			option.Location = new System.Drawing.Point(256, top);
			option.Name = "optJogDist" + text;
			option.Size = new System.Drawing.Size(70, 17);
			option.TabIndex = tabIndex;
			option.Text = text;
			option.UseVisualStyleBackColor = true;
			option.CheckedChanged += new System.EventHandler(this.optJogDist_CheckedChanged);
		}

		/// <summary>
		/// Sets up one jog button and adds it to the jogging group. The command text is both
		/// caption and name suffix, so "+X" gives the name btnJog+X. TabIndex is offset by 4 so the
		/// buttons follow speed and mode, which hold 0 to 3; tabIndex 17 becomes 21.
		/// </summary>
		private void InitJogButton(ecButton button, string jogCommand, int x, int y, int imageIndex, int tabIndex)
		{
			button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			button.ImageIndex = imageIndex;
			button.ImageList = this.imgList;
			button.Location = new System.Drawing.Point(x, y);
			button.Name = "btnJog" + jogCommand;
			button.Size = new System.Drawing.Size(52, 40);
			button.TabIndex = 4 + tabIndex;
			button.Text = jogCommand;
			button.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			button.UseVisualStyleBackColor = true;
			button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseDown);
			button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnJog_MouseUp);
			this.gboxJogging.Controls.Add(button);
		}

		/// <summary>
		/// Every page button starts disabled, 24 pixels high, with the caller's click handler. The
		/// button is not put in any container here, so the page must add it itself, as the points
		/// and forces pages do.
		/// </summary>
		private void InitPageButton(ecButton button, string text, int x, int y, int width, int tabIndex, System.EventHandler click)
		{
			button.Location = new System.Drawing.Point(x, y);
			button.Size = new System.Drawing.Size(width, 24);
			button.TabIndex = tabIndex;
			button.Text = text;
			button.UseVisualStyleBackColor = true;
			button.Enabled = false;
			button.Click += click;
		}

		/// <summary>
		/// A definition page: a group box with a title, a wizard button and the grid below, laid
		/// out as the pallets and ECP pages are.
		/// </summary>
		private void InitDefinitionPage(ecGroupBox box, string boxText, ecLabel title, string titleText, ecLabel wizardLabel, string wizardLabelText, ecButton wizardButton, string wizardButtonText, ecLabel manualLabel, string manualLabelText)
		{
			box.BackColor = System.Drawing.Color.Transparent;
			box.Controls.Add(wizardLabel);
			box.Controls.Add(manualLabel);
			box.Controls.Add(wizardButton);
			box.Controls.Add(title);
			box.Location = new System.Drawing.Point(8, 4);
			box.Size = new System.Drawing.Size(460, 398);
			box.TabIndex = 0;
			box.TabStop = false;
			box.Text = boxText;
			title.BackColor = System.Drawing.Color.Transparent;
			title.Location = new System.Drawing.Point(4, 12);
			title.Size = new System.Drawing.Size(452, 20);
			title.TabIndex = 0;
			title.Text = titleText;
			title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// The wizard label, button and manual label stack down at x 20 from y 36 to y 88,
			// which leaves y 104 free for the grid that InitPointGrid places.
			wizardLabel.AutoSize = true;
			wizardLabel.Location = new System.Drawing.Point(20, 36);
			wizardLabel.TabIndex = 1;
			wizardLabel.Text = wizardLabelText;
			wizardButton.Location = new System.Drawing.Point(20, 52);
			wizardButton.Size = new System.Drawing.Size(104, 24);
			wizardButton.TabIndex = 2;
			wizardButton.Text = wizardButtonText;
			wizardButton.UseVisualStyleBackColor = true;
			manualLabel.AutoSize = true;
			manualLabel.Location = new System.Drawing.Point(20, 88);
			manualLabel.TabIndex = 3;
			manualLabel.Text = manualLabelText;
		}

		/// <summary>
		/// Adds a point editor to the box at y 104, below the definition page labels, with 15
		/// points numbered from 1 and the caller's caption for the number column. Its event
		/// handlers are wired by the caller after this call.
		/// </summary>
		private void InitPointGrid(ecGroupBox box, beldaNor.ecPointEditor grid, string numberCaption)
		{
			grid.ActiveRowIndex = 0;
			grid.AdjustHeight = false;
			grid.DisplayMode = beldaNor.ecPointEditor.EDisplayModes.SixAxis;
			grid.FirstPointNumber = 1;
			grid.Location = new System.Drawing.Point(20, 104);
			grid.NumberCaption = numberCaption;
			grid.NumberOfJoints = 4;
			grid.NumberOfPoints = 15;
			grid.ShowCoordsOnly = true;
			grid.ShowDefinedOnly = false;
			grid.ShowRowSelectors = false;
			grid.Size = new System.Drawing.Size(420, 286);
			grid.TabIndex = 4;
			box.Controls.Add(grid);
		}
	}
}

/*
 * Lets the user reorder the steps of the current sequence in a CVision object. On load it copies
 * each step's name and type into a 1-based array and fills a read-only grid from it. Move Up and
 * Move Down swap adjacent entries in that array, then redraw the grid. The sequence itself is
 * changed only by OK, which builds a position map by matching names, passes it to ChangeOrder and
 * marks the vision as changed. CurrentStep, set before the form loads, selects the first
 * highlighted row.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;


using beldaNor;

namespace jalmeTix
{
	public class frmChangeOrder : Form
	{
		private beldaNor.ecGroupBox gboxChangeOrder;
		/// <summary>
		/// Name and type of one step, captured from the sequence when the form loads.
		/// </summary>
		private struct SStepData
		{
			public string Name;
			public string Type;
		}
        private ecButton btnMoveUp;
        private ecButton btnMoveDown;
        private ecButton btnCancel;
        private ecButton btnOK;
        private Panel panSteps;
        private System.ComponentModel.Container components;

		// custom variables
		public int CurrentStep;
		/// <summary>
		/// Set while DrawGrid repopulates the grid, so dgSteps_RowEnter ignores the RowEnter events
		/// raised by clearing and adding rows.
		/// </summary>
		private bool m_drawingGrid;
		/// <summary>
		/// Indexed from 1 like the sequence: slot 0 is unused, and slot i holds the step shown in
		/// grid row i-1.
		/// </summary>
		private SStepData[] m_stepData;
		private CVision m_vision;
        private DataGridView dgSteps;
        private DataGridViewTextBoxColumn dgStepsStep;
        private DataGridViewTextBoxColumn dgStepsObject;
        private DataGridViewTextBoxColumn dgStepsType;

		public frmChangeOrder(CVision vision)
		{
			CurrentStep = 0;
			m_vision = vision;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChangeOrder));
            this.gboxChangeOrder = new beldaNor.ecGroupBox();
            this.btnMoveDown = new beldaNor.ecButton();
            this.btnMoveUp = new beldaNor.ecButton();
            this.panSteps = new System.Windows.Forms.Panel();
            this.dgSteps = new System.Windows.Forms.DataGridView();
            this.dgStepsStep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgStepsObject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgStepsType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCancel = new beldaNor.ecButton();
            this.btnOK = new beldaNor.ecButton();
            this.gboxChangeOrder.SuspendLayout();
            this.panSteps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSteps)).BeginInit();
            this.SuspendLayout();
            // 
            // gboxChangeOrder
            // 
            this.gboxChangeOrder.Controls.Add(this.panSteps);
            this.gboxChangeOrder.Controls.Add(this.btnMoveDown);
            this.gboxChangeOrder.Controls.Add(this.btnMoveUp);
            this.gboxChangeOrder.Location = new System.Drawing.Point(8, 4);
            this.gboxChangeOrder.Name = "gboxChangeOrder";
            this.gboxChangeOrder.Size = new System.Drawing.Size(356, 252);
            this.gboxChangeOrder.TabIndex = 0;
            this.gboxChangeOrder.TabStop = false;
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.CaptionID = 2688;
            this.btnMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDown.Image")));
            this.btnMoveDown.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnMoveDown.Location = new System.Drawing.Point(256, 84);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(88, 48);
            this.btnMoveDown.TabIndex = 1;
            this.btnMoveDown.Text = "Move Down";
            this.btnMoveDown.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnMoveDown.UseVisualStyleBackColor = true;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.CaptionID = 2687;
            this.btnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUp.Image")));
            this.btnMoveUp.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnMoveUp.Location = new System.Drawing.Point(256, 24);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(88, 48);
            this.btnMoveUp.TabIndex = 0;
            this.btnMoveUp.Text = "Move Up";
            this.btnMoveUp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnMoveUp.UseVisualStyleBackColor = true;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // panSteps
            // 
            this.panSteps.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panSteps.Controls.Add(this.dgSteps);
            this.panSteps.Location = new System.Drawing.Point(16, 24);
            this.panSteps.Name = "panSteps";
            this.panSteps.Size = new System.Drawing.Size(228, 208);
            this.panSteps.TabIndex = 15;
            // 
            // dgSteps
            // 
            this.dgSteps.AllowUserToAddRows = false;
            this.dgSteps.AllowUserToDeleteRows = false;
            this.dgSteps.AllowUserToResizeColumns = false;
            this.dgSteps.AllowUserToResizeRows = false;
            this.dgSteps.BackgroundColor = System.Drawing.Color.White;
            this.dgSteps.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgSteps.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgSteps.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgSteps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSteps.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgStepsStep,
            this.dgStepsObject,
            this.dgStepsType});
            this.dgSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgSteps.Location = new System.Drawing.Point(0, 0);
            this.dgSteps.MultiSelect = false;
            this.dgSteps.Name = "dgSteps";
            this.dgSteps.ReadOnly = true;
            this.dgSteps.RowHeadersVisible = false;
            this.dgSteps.RowTemplate.Height = 17;
            this.dgSteps.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgSteps.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgSteps.ShowCellToolTips = false;
            this.dgSteps.ShowEditingIcon = false;
            this.dgSteps.Size = new System.Drawing.Size(224, 204);
            this.dgSteps.TabIndex = 0;
            this.dgSteps.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgSteps_RowEnter);
            // 
            // dgStepsStep
            // 
            this.dgStepsStep.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgStepsStep.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgStepsStep.HeaderText = "Step";
            this.dgStepsStep.Name = "dgStepsStep";
            this.dgStepsStep.ReadOnly = true;
            this.dgStepsStep.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgStepsStep.Width = 50;
            // 
            // dgStepsObject
            // 
            this.dgStepsObject.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dgStepsObject.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgStepsObject.HeaderText = "Object";
            this.dgStepsObject.Name = "dgStepsObject";
            this.dgStepsObject.ReadOnly = true;
            this.dgStepsObject.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgStepsObject.Width = 90;
            // 
            // dgStepsType
            // 
            this.dgStepsType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dgStepsType.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgStepsType.HeaderText = "Type";
            this.dgStepsType.Name = "dgStepsType";
            this.dgStepsType.ReadOnly = true;
            this.dgStepsType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // btnCancel
            // 
            this.btnCancel.CaptionID = 2;
            this.btnCancel.Location = new System.Drawing.Point(196, 264);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.CaptionID = 1;
            this.btnOK.Location = new System.Drawing.Point(96, 264);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 24);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmChangeOrder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(374, 294);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gboxChangeOrder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChangeOrder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Change Step Order";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmChangeOrder_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmChangeOrder_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmChangeOrder_HelpRequested);
            this.gboxChangeOrder.ResumeLayout(false);
            this.panSteps.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSteps)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Helper Functions

        /// <summary>
		/// Draw the Change Order grid
		/// </summary>
		private void DrawGrid()
		{
            m_drawingGrid = true;
            dgSteps.SuspendLayout();
            dgSteps.Rows.Clear();
            object[] cellValues = new object[3];

			// The row count is read from the live sequence rather than from m_stepData, so both
			// must hold the same number of steps.
			for (int i = 1; i <= m_vision.CurrentSequence.Objects.Count; i++)
			{
                cellValues[0] = i;
                cellValues[1] = m_stepData[i].Name;
                cellValues[2] = m_stepData[i].Type;
                dgSteps.Rows.Add(cellValues);
			}
			dgSteps.ResumeLayout();
			m_drawingGrid = false;
		}

		private int TranStep(int stepNum, int tranStepNum)
		{
			// Returns tranStepNum when stepNum is at least that value, otherwise 0; for example
			// (5,3) gives 3 and (2,3) gives 0.
			return (stepNum >= tranStepNum) ? tranStepNum : 0;
		}

		#endregion

		#region Button OnClick Events

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Construct the array for the new order and call Sequence.ChangeOrder()
			CVisionSequence sequence = m_vision.CurrentSequence;
            int cnt = sequence.Objects.Count;
			// newOrder[i] = j means the step that was at position i is now at position j, and slot
			// 0 stays 0. For example, A,B,C reordered to C,A,B gives {0,2,3,1}.
			int[] newOrder = new int[cnt + 1];
			for (int i = 1; i <= cnt; i++)
			{
				for (int j = 1; j <= cnt; j++)
				{
					// Steps are matched by name, so steps that share a name all map to the first
					// matching position.
					if (sequence[i].Name == m_stepData[j].Name)
					{
						newOrder[i] = j;
						break;
					}
				}
			}
			// The sequence and the Changed flag are modified only here, so Cancel leaves both
			// untouched.
			sequence.ChangeOrder(newOrder);
			m_vision.Changed = true;
            this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
            this.DialogResult = DialogResult.Cancel;
		}

        private void btnMoveDown_Click(object sender, System.EventArgs e)
        {
            SStepData TempPars;
            // The reason for this blocky code is to avoid exceptions being thrown in the grid.
            int dnIndex = (int)dgSteps.CurrentRow.Cells[0].Value;
            int upIndex = dnIndex + 1;
            TempPars = m_stepData[upIndex];
            m_stepData[upIndex] = m_stepData[dnIndex];
            m_stepData[dnIndex] = TempPars;
 
            // Now redraw the list
            DrawGrid();
            // Reselecting the moved step keeps the highlight on it. For example, moving step 2 of
            // 4 down selects grid row 2, which is now step 3.
            dgSteps.CurrentCell = dgSteps.Rows[upIndex - 1].Cells[0];
            btnMoveDown.Enabled = upIndex < dgSteps.Rows.Count;
            this.btnMoveUp.Enabled = true;
        }

        private void btnMoveUp_Click(object sender, System.EventArgs e)
        {
            SStepData TempPars;
            // The reason for this blocky code is to avoid exceptions being thrown in the grid.
            int upIndex = (int)dgSteps.CurrentRow.Cells[0].Value;
            int dnIndex = upIndex - 1;
            TempPars = m_stepData[upIndex];
            m_stepData[upIndex] = m_stepData[dnIndex];
            m_stepData[dnIndex] = TempPars;

            // Now redraw the list
            DrawGrid();
			// Moving step 3 up swaps entries 3 and 2 and selects grid row 1. Move Up turns off
			// once the step reaches position 1.
			dgSteps.CurrentCell = dgSteps.Rows[dnIndex - 1].Cells[0];
            this.btnMoveUp.Enabled = dnIndex > 1;
            btnMoveDown.Enabled = true;
        }

        #endregion

        #region Window Management
        /// <summary>
		/// Handler for Form_Load Event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmChangeOrder_Load(object sender, System.EventArgs e)
		{
			// Load captions from dictionary.
			beldaNor.CCaptions.LoadCaptions(this.Controls);
			this.Text = beldaNor.CCaptions.GetCaption(2685);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;

            dgSteps.Columns[0].HeaderText = beldaNor.CCaptions.GetCaption(1421);
            dgSteps.Columns[1].HeaderText = beldaNor.CCaptions.GetCaption(1422);
            dgSteps.Columns[2].HeaderText = beldaNor.CCaptions.GetCaption(1423);

            // Save the original names and types of the steps here so we can use them to construct
			// the new order array later
			m_stepData = new SStepData[1 + m_vision.CurrentSequence.Objects.Count];
			for (int i = 1; i <= m_vision.CurrentSequence.Objects.Count; i++)
			{
				m_stepData[i].Name = m_vision.CurrentSequence[i].Name;
				m_stepData[i].Type = m_vision.CurrentSequence[i].GetObjectTypeName();
			}
			// Both move buttons stay off until a row is entered outside DrawGrid.
			btnMoveUp.Enabled = false;
			btnMoveDown.Enabled = false;

			beldaNor.Utils.MyPerformScaling(this);
			this.CenterToParent();
			DrawGrid();
			// CurrentStep is 1-based, so 0 skips the explicit selection.
			if (CurrentStep > 0)
				dgSteps.CurrentCell = dgSteps.Rows[CurrentStep - 1].Cells[0];
		}

        private void dgSteps_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (m_drawingGrid)
                return;

           // RowIndex is 0-based, so it is converted to a step number: the first row disables Move
           // Up and the last disables Move Down.
           int row = e.RowIndex + 1;
            btnMoveUp.Enabled = (row > 1);
            btnMoveDown.Enabled = (row < dgSteps.Rows.Count);
  }

        #endregion

        #region Help

        private void frmChangeOrder_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
			// Setting Cancel suppresses the help-cursor mode, so the title-bar button opens the
			// help topic at once.
			e.Cancel = true;
			m_vision.ShowHelp(EVisionHelpIDs.ChangeOrder);
		}

        private void frmChangeOrder_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
			// F1 opens the same topic as the title-bar help button.
			m_vision.ShowHelp(EVisionHelpIDs.ChangeOrder);
		}
        #endregion

    }
}

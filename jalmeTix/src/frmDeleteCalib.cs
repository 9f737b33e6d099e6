/*
 * Fills a fixed dialog with the names of every calibration held by the CVision object, sorted, and
 * preselects CalibToDelete when it matches one of them. Selecting an item enables Delete. Delete
 * asks a yes/no question before it sets an OK result. Both the title-bar help button and the help
 * key open the vision object's delete-calibration help.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// Dialog that picks one calibration to delete; the caller may preset CalibToDelete and reads
	/// the selected name from lstCals after an OK result.
	/// </summary>
	public class frmDeleteCalib : Form
	{
		private ecButton btnCancel;
		private ecButton btnDelete;
		private ecGroupBox gboxDeleteSequence;
		public ListBox lstCals;
		private ecLabel lblSelectSequence;

		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private Container components = null;
		private CVision m_vision;

		public string CalibToDelete;

		/// <summary>
		/// If InitializeComponent throws, the partly built form is disposed and the exception is
		/// rethrown to the caller.
		/// </summary>
		public frmDeleteCalib(CVision vision)
		{
			try
			{
				m_vision = vision;
				CalibToDelete = null;
				InitializeComponent();
			}
			catch
			{
				Dispose();
				throw;
			}
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The finally lets base.Dispose run even when disposing the components throws.
				try
				{
					if (components != null)
						components.Dispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		private void InitializeComponent()
		{
			this.btnCancel = new ecButton();
			this.btnDelete = new ecButton();
			this.gboxDeleteSequence = new ecGroupBox();
			this.lstCals = new ListBox();
			this.lblSelectSequence = new ecLabel();
			this.gboxDeleteSequence.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(232, 49);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.CaptionID = 5;
			this.btnDelete.Location = new System.Drawing.Point(232, 13);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(80, 24);
			this.btnDelete.TabIndex = 4;
			this.btnDelete.Text = "Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// gboxDeleteSequence
			// 
			this.gboxDeleteSequence.Controls.Add(this.lstCals);
			this.gboxDeleteSequence.Controls.Add(this.lblSelectSequence);
			this.gboxDeleteSequence.Location = new System.Drawing.Point(4, 0);
			this.gboxDeleteSequence.Name = "gboxDeleteSequence";
			this.gboxDeleteSequence.Size = new System.Drawing.Size(216, 196);
			this.gboxDeleteSequence.TabIndex = 3;
			this.gboxDeleteSequence.TabStop = false;
			// 
			// lstCals
			// 
			this.lstCals.FormattingEnabled = true;
			this.lstCals.Location = new System.Drawing.Point(16, 36);
			this.lstCals.Name = "lstCals";
			this.lstCals.Size = new System.Drawing.Size(184, 147);
			this.lstCals.TabIndex = 1;
			this.lstCals.SelectedIndexChanged += new System.EventHandler(this.lstCals_SelectedIndexChanged);
			// 
			// lblSelectSequence
			// 
			this.lblSelectSequence.AutoSize = true;
			this.lblSelectSequence.CaptionID = 3162;
			this.lblSelectSequence.Location = new System.Drawing.Point(12, 20);
			this.lblSelectSequence.Name = "lblSelectSequence";
			this.lblSelectSequence.Size = new System.Drawing.Size(135, 13);
			this.lblSelectSequence.TabIndex = 0;
			this.lblSelectSequence.Text = "&Select calibration to delete:";
			// 
			// frmDeleteCalib
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(325, 202);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.gboxDeleteSequence);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDeleteCalib";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Delete Calibration";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmDeleteCalib_HelpButtonClicked);
			this.Load += new System.EventHandler(this.frmDeleteCalib_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmDeleteCalib_HelpRequested);
			this.gboxDeleteSequence.ResumeLayout(false);
			this.gboxDeleteSequence.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Delete stays disabled until an item is selected, so SelectedItem is never null when it
		/// is clicked.
		/// </summary>
		private void lstCals_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnDelete.Enabled = (lstCals.SelectedIndex >= 0);
		}

		private void frmDeleteCalib_Load(object sender, EventArgs e)
		{
			// Load the captions...
			CCaptions.LoadCaptions(this.Controls);
			this.Text = CCaptions.GetCaption(2618);		// Delete Calibration

			// Pressing Enter clicks Delete, which still asks for confirmation first.
			this.AcceptButton = btnDelete;
			this.CancelButton = btnCancel;
			Utils.MyPerformScaling(this);

			// Selecting the preset name below raises SelectedIndexChanged, which enables Delete
			// again.
			btnDelete.Enabled = false;
			// Sorting is enabled before the names are added, so list positions follow the sorted
			// order when searched below.
			lstCals.Sorted = true;

			// Add all the calibration to the listbox...
			//
			for (int n = 1; n <= m_vision.Calibs.Count; n++)
				lstCals.Items.Add(m_vision.get_Calibs(n).Name);

			if (CalibToDelete != null)
			{
				for (int n = 0; n < lstCals.Items.Count; n++)
				{
					// The preset name is matched ignoring case; if nothing matches, no item is
					// selected and Delete stays disabled.
					if (string.Compare(CalibToDelete, (string)lstCals.Items[n], true) == 0)
					{
						lstCals.SelectedIndex = n;
						break;
					}
				}
			}

			Utils.CenterOnScreen(this);
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			string		msg;

			msg = string.Format(CCaptions.GetCaption(1106), lstCals.SelectedItem);
			// Saying No leaves the dialog open without a result.
			if (Utils.AskYesNo(msg) == DialogResult.No)
				return;

			// Setting DialogResult closes the modal dialog, and lstCals keeps the chosen name for
			// the caller.
			DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void frmDeleteCalib_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Avoid calling Application.ShowHelp since that has re-opening problems
			//
			e.Cancel = true;
			m_vision.ShowHelp(EVisionHelpIDs.DeleteCalib);
		}

		private void frmDeleteCalib_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// This runs on F1, while the handler above covers the title-bar help button.
			m_vision.ShowHelp(EVisionHelpIDs.DeleteCalib);
		}
	}
}

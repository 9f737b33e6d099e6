using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// Shows the results of a calibration that just ran next to the results it had before, so
	/// the user can accept (OK) or reject (Cancel) the new calibration. LoadOldValues is called
	/// before the calibration runs, LoadNewValues after it.
	/// </summary>
	public class frmCalComplete : Form
	{
		private ecButton btnOK;
		private ecButton btnCancel;
		private ListView lvResults;
		private ColumnHeader colResult;
		private ColumnHeader colPrevious;
		private ColumnHeader colNew;

		private Container components = null;
		private CCalib m_calib;
		private CMyProperties m_oldValues;
		private CMyProperties m_newValues;

		public int OwnerHwnd = 0;            // used for owner window when running modally

		public frmCalComplete(CCalib calib)
		{
			try
			{
				m_calib = calib;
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
			this.btnOK = new ecButton();
			this.btnCancel = new ecButton();
			this.lvResults = new ListView();
			this.colResult = new ColumnHeader();
			this.colPrevious = new ColumnHeader();
			this.colNew = new ColumnHeader();
			this.SuspendLayout();
			// 
			// lvResults
			// 
			this.lvResults.Columns.AddRange(new ColumnHeader[] { this.colResult, this.colPrevious, this.colNew });
			this.lvResults.FullRowSelect = true;
			this.lvResults.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.lvResults.Location = new System.Drawing.Point(8, 8);
			this.lvResults.Name = "lvResults";
			this.lvResults.Size = new System.Drawing.Size(384, 232);
			this.lvResults.TabIndex = 0;
			this.lvResults.View = View.Details;
			this.colResult.Text = "Result";
			this.colResult.Width = 160;
			this.colPrevious.Text = "Previous";
			this.colPrevious.Width = 105;
			this.colNew.Text = "New";
			this.colNew.Width = 105;
			// 
			// btnOK
			// 
			this.btnOK.CaptionID = 1;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(224, 248);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(312, 248);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmCalComplete
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(400, 280);
			this.Controls.Add(this.lvResults);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCalComplete";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Calibration Complete";
			this.Load += new System.EventHandler(this.frmCalComplete_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Keeps the calibration's results as they are now, before the calibration runs.
		/// </summary>
		public void LoadOldValues()
		{
			m_oldValues = ReadResults();
		}

		/// <summary>
		/// Keeps the calibration's results after the calibration ran.
		/// </summary>
		public void LoadNewValues()
		{
			// The calibration that just ran is complete unless the user rejects it.
			bool complete = m_calib.CalComplete;
			m_calib.CalComplete = true;
			m_newValues = ReadResults();
			m_calib.CalComplete = complete;
		}

		private CMyProperties ReadResults()
		{
			CMyProperties results = new CMyProperties();
			m_calib.GetGUIResults(results);
			m_calib.UpdateGUIResults(results);
			return results;
		}

		private void frmCalComplete_Load(object sender, EventArgs e)
		{
			CMyProperty prop;
			ListViewItem item;
			int i;

			CCaptions.LoadCaptions(this.Controls);
			if (OwnerHwnd != 0)
			{
				Utils.SetWindowLong((int)this.Handle, Win32API.GWL_HWNDPARENT, OwnerHwnd);
			}
			Utils.MyPerformScaling(this);

			// One row per result of the new calibration, with the value it had before.
			lvResults.Items.Clear();
			if (m_newValues == null)
				LoadNewValues();
			for (i = 0; i < m_newValues.Count; i++)
			{
				prop = m_newValues[i];
				item = new ListViewItem(prop.PropName);
				item.SubItems.Add((m_oldValues != null && m_oldValues[prop.PropFullName] != null) ? m_oldValues[prop.PropFullName].ValueText : "");
				item.SubItems.Add(prop.ValueText);
				lvResults.Items.Add(item);
			}
		}
	}
}

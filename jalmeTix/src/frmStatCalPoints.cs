/*
 * Shows the nine points of the CCalib passed in as grid rows, with X and Y to three decimals. On
 * OK it parses all eighteen values with the invariant culture before writing any of them back. It
 * then marks each point defined, sets PointsTaught and calls SaveCalPoints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// Teaches the nine points of a standalone (or conveyor) calibration: the world X and Y, in
	/// mm, of each calibration mark, in the order of the target sequence's marks (top left to
	/// bottom right). OK stores them in the calibration and marks the points taught.
	/// </summary>
	public class frmStatCalPoints : Form
	{
		private DataGridView dgPoints;
		private ecButton btnOK;
		private ecButton btnCancel;

		private Container components = null;
		private CCalib m_calib;

		public frmStatCalPoints(CCalib calib)
		{
			try
			{
				m_calib = calib;
				InitializeComponent();
			}
			catch
			{
				// Releases whatever InitializeComponent had already created if it threw partway,
				// then passes the exception on to the caller.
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
			this.dgPoints = new DataGridView();
			this.btnOK = new ecButton();
			this.btnCancel = new ecButton();
			((ISupportInitialize)(this.dgPoints)).BeginInit();
			this.SuspendLayout();
			// 
			// dgPoints
			// 
			this.dgPoints.AllowUserToAddRows = false;
			this.dgPoints.AllowUserToDeleteRows = false;
			this.dgPoints.ColumnCount = 3;
			this.dgPoints.Columns[0].HeaderText = "Point";
			this.dgPoints.Columns[0].ReadOnly = true;
			this.dgPoints.Columns[0].Width = 48;
			this.dgPoints.Columns[1].HeaderText = "X (mm)";
			this.dgPoints.Columns[1].Width = 90;
			this.dgPoints.Columns[2].HeaderText = "Y (mm)";
			this.dgPoints.Columns[2].Width = 90;
			this.dgPoints.Location = new System.Drawing.Point(8, 8);
			this.dgPoints.Name = "dgPoints";
			this.dgPoints.RowHeadersVisible = false;
			this.dgPoints.Size = new System.Drawing.Size(250, 236);
			this.dgPoints.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.CaptionID = 1;
			this.btnOK.Location = new System.Drawing.Point(90, 252);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(178, 252);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmStatCalPoints
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(266, 284);
			this.Controls.Add(this.dgPoints);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmStatCalPoints";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Teach Calibration Points";
			this.Load += new EventHandler(this.frmStatCalPoints_Load);
			((ISupportInitialize)(this.dgPoints)).EndInit();
			this.ResumeLayout(false);
		}

		private void frmStatCalPoints_Load(object sender, EventArgs e)
		{
			CCaptions.LoadCaptions(this.Controls);
			// Runs after LoadCaptions, so the calibration's name replaces any localized title.
			this.Text = m_calib.Name;
			Utils.MyPerformScaling(this);
			for (int n = 1; n <= 9; n++)
			{
				// Row n-1 holds point n. The invariant format (12.5 shows as 12.500) matches the
				// invariant parse in btnOK_Click.
				dgPoints.Rows.Add(n.ToString(), m_calib[n].X.ToString("0.000", CultureInfo.InvariantCulture), m_calib[n].Y.ToString("0.000", CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// Every X and Y must be a number; the first that is not is selected and the dialog stays
		/// open.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Index 0 is unused, so x[n] and y[n] line up with m_calib[n] for n = 1..9.
			double[] x = new double[10];
			double[] y = new double[10];
			int n;

			// Commits a cell still being edited, so its typed text is in Value before parsing.
			dgPoints.EndEdit();
			for (n = 1; n <= 9; n++)
			{
				if (!double.TryParse(Convert.ToString(dgPoints.Rows[n - 1].Cells[1].Value), NumberStyles.Float, CultureInfo.InvariantCulture, out x[n]) ||
					!double.TryParse(Convert.ToString(dgPoints.Rows[n - 1].Cells[2].Value), NumberStyles.Float, CultureInfo.InvariantCulture, out y[n]))
				{
					// The row's X cell is made current whichever of X or Y failed to parse.
					dgPoints.CurrentCell = dgPoints.Rows[n - 1].Cells[1];
					Utils.MsgBox(Vision7509Text());
					return;
				}
			}
			// Reached only when all eighteen values parsed, so a bad entry leaves the calibration
			// untouched.
			for (n = 1; n <= 9; n++)
			{
				m_calib[n].ClearData();
				m_calib[n].X = x[n];
				m_calib[n].Y = y[n];
				m_calib[n].Defined = true;
			}
			m_calib.PointsTaught = true;
			m_calib.SaveCalPoints();
			DialogResult = DialogResult.OK;
		}

		private string Vision7509Text()
		{
			string msg = CErrorMessages.Initialized ? CErrorMessages.GetErrorMessage(7509) : null;
			// Falls back to a fixed text when the message table is not initialized or has no entry
			// 7509.
			return string.IsNullOrEmpty(msg) ? "Invalid value" : msg;
		}
	}
}

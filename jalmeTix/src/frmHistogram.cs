/*
 * Load fetches one count per gray level into m_data and shows the minimum, maximum and mean. The
 * paint handler draws the counts with both threshold values as lines, and any change to the
 * up-down boxes repaints. OK writes only the thresholds that differ from the step's.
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
	/// Shows the gray-level histogram of a step's search window, with the step's low and high
	/// thresholds marked. The thresholds can be changed here; OK stores them in the step.
	/// </summary>
	public class frmHistogram : Form
	{
		private Panel panHistogram;
		private ecLabel lblLow;
		private ecLabel lblHigh;
		private NumericUpDown numLow;
		private NumericUpDown numHigh;
		private ecLabel lblStats;
		private ecButton btnOK;
		private ecButton btnCancel;

		private Container components = null;
		private CVisionObject m_object;
		/// <summary>
		/// Index equals gray level; after Load it is never null.
		/// </summary>
		private int[] m_data;

		public frmHistogram(CVisionObject obj)
		{
			try
			{
				m_object = obj;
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
			this.panHistogram = new Panel();
			this.lblLow = new ecLabel();
			this.lblHigh = new ecLabel();
			this.numLow = new NumericUpDown();
			this.numHigh = new NumericUpDown();
			this.lblStats = new ecLabel();
			this.btnOK = new ecButton();
			this.btnCancel = new ecButton();
			((ISupportInitialize)(this.numLow)).BeginInit();
			((ISupportInitialize)(this.numHigh)).BeginInit();
			this.SuspendLayout();
			// 
			// panHistogram
			// 
			this.panHistogram.BackColor = Color.White;
			this.panHistogram.BorderStyle = BorderStyle.FixedSingle;
			this.panHistogram.Location = new System.Drawing.Point(8, 8);
			this.panHistogram.Name = "panHistogram";
			this.panHistogram.Size = new System.Drawing.Size(258, 160);
			this.panHistogram.TabIndex = 0;
			this.panHistogram.Paint += new PaintEventHandler(this.panHistogram_Paint);
			// 
			// lblStats
			// 
			this.lblStats.Location = new System.Drawing.Point(8, 172);
			this.lblStats.Name = "lblStats";
			this.lblStats.Size = new System.Drawing.Size(258, 16);
			this.lblStats.TabIndex = 1;
			// 
			// lblLow / numLow
			// 
			this.lblLow.AutoSize = true;
			this.lblLow.Location = new System.Drawing.Point(8, 198);
			this.lblLow.Name = "lblLow";
			this.lblLow.TabIndex = 2;
			this.lblLow.Text = "ThresholdLow";
			this.numLow.Location = new System.Drawing.Point(96, 194);
			this.numLow.Maximum = 255;
			this.numLow.Name = "numLow";
			this.numLow.Size = new System.Drawing.Size(56, 20);
			this.numLow.TabIndex = 3;
			this.numLow.ValueChanged += new EventHandler(this.numThreshold_ValueChanged);
			// 
			// lblHigh / numHigh
			// 
			this.lblHigh.AutoSize = true;
			this.lblHigh.Location = new System.Drawing.Point(8, 224);
			this.lblHigh.Name = "lblHigh";
			this.lblHigh.TabIndex = 4;
			this.lblHigh.Text = "ThresholdHigh";
			this.numHigh.Location = new System.Drawing.Point(96, 220);
			this.numHigh.Maximum = 255;
			this.numHigh.Name = "numHigh";
			this.numHigh.Size = new System.Drawing.Size(56, 20);
			this.numHigh.TabIndex = 5;
			this.numHigh.ValueChanged += new EventHandler(this.numThreshold_ValueChanged);
			// 
			// btnOK
			// 
			this.btnOK.CaptionID = 1;
			this.btnOK.Location = new System.Drawing.Point(186, 192);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(186, 220);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmHistogram
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(274, 252);
			this.Controls.Add(this.panHistogram);
			this.Controls.Add(this.lblStats);
			this.Controls.Add(this.lblLow);
			this.Controls.Add(this.numLow);
			this.Controls.Add(this.lblHigh);
			this.Controls.Add(this.numHigh);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHistogram";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Histogram";
			this.Load += new EventHandler(this.frmHistogram_Load);
			((ISupportInitialize)(this.numLow)).EndInit();
			((ISupportInitialize)(this.numHigh)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Reads the histogram of the step's search window; a failed read leaves all bins 0.
		/// </summary>
		private void frmHistogram_Load(object sender, EventArgs e)
		{
			CVisionSequence seq = m_object.Sequence;
			int ret;
			long count = 0, sum = 0;
			int i, min = -1, max = -1;

			CCaptions.LoadCaptions(this.Controls);
			this.Text = m_object.Name;
			m_data = new int[256];
			ret = m_object.Vision.GetHistogram(seq.Project.ProjectNumber, seq.Camera, seq.Name, m_object.Name, ref m_data);
			// A failed or null read falls back to all zeros, which leaves the statistics blank and
			// draws no bars.
			if (ret != 0 || m_data == null)
				m_data = new int[256];
			// Min and max are the first and last levels with a count, and the mean is weighted by
			// count: 10 pixels at level 50 and 30 at level 100 give min 50, max 100, mean 3500 /
			// 40 = 87.5.
			for (i = 0; i < m_data.Length; i++)
			{
				if (m_data[i] > 0)
				{
					if (min < 0) min = i;
					max = i;
				}
				count += m_data[i];
				sum += (long)m_data[i] * i;
			}
			lblStats.Text = (count > 0) ? string.Format("Min {0}  Max {1}  Mean {2:0.0}", min, max, (double)sum / count) : "";
			// Clamped because NumericUpDown throws for a value outside 0 to 255; setting it raises
			// ValueChanged, which repaints.
			numLow.Value = Math.Max(0, Math.Min(255, m_object.ThresholdLow));
			numHigh.Value = Math.Max(0, Math.Min(255, m_object.ThresholdHigh));
			Utils.SetCursor(Cursors.Default);
		}

		private void numThreshold_ValueChanged(object sender, EventArgs e)
		{
			panHistogram.Invalidate();
		}

		/// <summary>
		/// One bar per gray level, scaled to the fullest bin; the thresholds are red lines.
		/// </summary>
		private void panHistogram_Paint(object sender, PaintEventArgs e)
		{
			// max starts at 1, so an all-zero histogram divides by 1 and draws no bars.
			int i, max = 1, h = panHistogram.ClientSize.Height;

			if (m_data == null)
				return;
			for (i = 0; i < m_data.Length; i++)
				if (m_data[i] > max) max = m_data[i];
			for (i = 0; i < m_data.Length; i++)
				e.Graphics.DrawLine(Pens.Black, i + 1, h, i + 1, h - (int)((long)m_data[i] * (h - 2) / max));
			e.Graphics.DrawLine(Pens.Red, (int)numLow.Value + 1, 0, (int)numLow.Value + 1, h);
			e.Graphics.DrawLine(Pens.Red, (int)numHigh.Value + 1, 0, (int)numHigh.Value + 1, h);
		}

		/// <summary>
		/// Stores changed thresholds in the step; the step rejects a low threshold not below the
		/// high one, and the dialog then stays open.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				// High is stored before Low, so the step checks the new low against the high
				// already stored; if a setter throws, what was already stored stays and the dialog
				// remains open.
				if ((int)numHigh.Value != m_object.ThresholdHigh)
					m_object.ThresholdHigh = (int)numHigh.Value;
				if ((int)numLow.Value != m_object.ThresholdLow)
					m_object.ThresholdLow = (int)numLow.Value;
			}
			catch (Exception ex)
			{
				Utils.MsgBox(ex.Message);
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}

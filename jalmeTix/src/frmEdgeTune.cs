/*
 * Lets a user adjust four numbers on an edge object (contrast target, contrast variation, strength
 * target and strength variation), each through a text box paired with a slider. Typing in a box
 * moves its slider through SetSliderFromText, and dragging a slider writes its number into the
 * box. Load sets the slider ranges first, then fills the boxes from Edge, which in turn moves the
 * sliders. OK copies the four slider values, not the box text, back into Edge. Cancel closes the
 * form through its DialogResult without touching Edge.
 */
using beldaNor;
using ProcessClient;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace jalmeTix
{
	internal class frmEdgeTune : Form
	{

		/// <summary>
		/// Read in Load to fill the four text boxes.
		/// </summary>
		public CEdge Edge;
		public frmEdgeTune()
			: base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}



		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// components is not assigned in InitializeComponent, so this check keeps Dispose from
			// calling through a null reference.
			if (disposing)
			{
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The four slider and box pairs and the three charts sit inside gboxEdgeTune, while the OK
		/// and Cancel buttons sit on the form itself.
		/// </summary>
		private ecGroupBox gboxEdgeTune;
		private Infragistics.Win.UltraWinChart.UltraChart chartContrast;
		private ecTextBox txtContrastTarget;
		private ecLabel lblContrastTarget;
		private System.Windows.Forms.TrackBar tbContrastTarget;
		private ecTextBox txtStrengthVar;
		private ecLabel lblStrengthVar;
		private System.Windows.Forms.TrackBar tbStrengthVar;
		private ecTextBox txtStrengthTarget;
		private ecLabel lblStrengthTarget;
		private System.Windows.Forms.TrackBar tbStrengthTarget;
		private Infragistics.Win.UltraWinChart.UltraChart chartStrength;
		private ecTextBox txtContrastVar;
		private ecLabel lblContrastVar;
		private System.Windows.Forms.TrackBar tbContrastVar;
		private Infragistics.Win.UltraWinChart.UltraChart chartScore;
		private ecButton btnOK;
		private ecButton btnCancel;

		//Required by the Windows Form Designer
		private System.ComponentModel.Container components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement1 = null;
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement2 = null;
			Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement3 = null;
			this.gboxEdgeTune = new beldaNor.ecGroupBox();
			this.chartScore = new Infragistics.Win.UltraWinChart.UltraChart();
			this.txtStrengthVar = new beldaNor.ecTextBox();
			this.lblStrengthVar = new beldaNor.ecLabel();
			this.tbStrengthVar = new System.Windows.Forms.TrackBar();
			this.txtStrengthTarget = new beldaNor.ecTextBox();
			this.lblStrengthTarget = new beldaNor.ecLabel();
			this.tbStrengthTarget = new System.Windows.Forms.TrackBar();
			this.chartStrength = new Infragistics.Win.UltraWinChart.UltraChart();
			this.txtContrastVar = new beldaNor.ecTextBox();
			this.lblContrastVar = new beldaNor.ecLabel();
			this.tbContrastVar = new System.Windows.Forms.TrackBar();
			this.txtContrastTarget = new beldaNor.ecTextBox();
			this.lblContrastTarget = new beldaNor.ecLabel();
			this.tbContrastTarget = new System.Windows.Forms.TrackBar();
			this.chartContrast = new Infragistics.Win.UltraWinChart.UltraChart();
			this.btnOK = new beldaNor.ecButton();
			this.btnCancel = new beldaNor.ecButton();
			this.gboxEdgeTune.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chartScore)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStrengthVar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStrengthTarget)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartStrength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbContrastVar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbContrastTarget)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartContrast)).BeginInit();
			this.SuspendLayout();
			// 
			// gboxEdgeTune
			// 
			this.gboxEdgeTune.Controls.Add(this.chartScore);
			this.gboxEdgeTune.Controls.Add(this.txtStrengthVar);
			this.gboxEdgeTune.Controls.Add(this.lblStrengthVar);
			this.gboxEdgeTune.Controls.Add(this.tbStrengthVar);
			this.gboxEdgeTune.Controls.Add(this.txtStrengthTarget);
			this.gboxEdgeTune.Controls.Add(this.lblStrengthTarget);
			this.gboxEdgeTune.Controls.Add(this.tbStrengthTarget);
			this.gboxEdgeTune.Controls.Add(this.chartStrength);
			this.gboxEdgeTune.Controls.Add(this.txtContrastVar);
			this.gboxEdgeTune.Controls.Add(this.lblContrastVar);
			this.gboxEdgeTune.Controls.Add(this.tbContrastVar);
			this.gboxEdgeTune.Controls.Add(this.txtContrastTarget);
			this.gboxEdgeTune.Controls.Add(this.lblContrastTarget);
			this.gboxEdgeTune.Controls.Add(this.tbContrastTarget);
			this.gboxEdgeTune.Controls.Add(this.chartContrast);
			this.gboxEdgeTune.Location = new System.Drawing.Point(8, 0);
			this.gboxEdgeTune.Name = "gboxEdgeTune";
			this.gboxEdgeTune.Size = new System.Drawing.Size(604, 644);
			this.gboxEdgeTune.TabIndex = 0;
			this.gboxEdgeTune.TabStop = false;
			// 
			// chartScore
			// 
			this.chartScore.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.LineChart;
			this.chartScore.AcceptsFocus = false;
			this.chartScore.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
			paintElement1 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			paintElement1.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
			paintElement1.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
			this.chartScore.Axis.PE = paintElement1;
			this.chartScore.Axis.X.Extent = 5;
			this.chartScore.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartScore.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
			this.chartScore.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartScore.Axis.X.Labels.SeriesLabels.FormatString = "";
			this.chartScore.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartScore.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			this.chartScore.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartScore.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Near;
			this.chartScore.Axis.X.LineThickness = 1;
			this.chartScore.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartScore.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartScore.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartScore.Axis.X.MajorGridLines.Visible = true;
			this.chartScore.Axis.X.Margin.Far.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Pixels;
			this.chartScore.Axis.X.Margin.Far.Value = 30D;
			this.chartScore.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartScore.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartScore.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartScore.Axis.X.MinorGridLines.Visible = false;
			this.chartScore.Axis.X.RangeMax = 255D;
			this.chartScore.Axis.X.TickmarkInterval = 16D;
			this.chartScore.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			this.chartScore.Axis.X.Visible = true;
			this.chartScore.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			this.chartScore.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
			this.chartScore.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			this.chartScore.Axis.X2.Labels.SeriesLabels.FormatString = "";
			this.chartScore.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			this.chartScore.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			this.chartScore.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartScore.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartScore.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartScore.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartScore.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartScore.Axis.X2.MajorGridLines.Visible = true;
			this.chartScore.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartScore.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartScore.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartScore.Axis.X2.MinorGridLines.Visible = false;
			this.chartScore.Axis.X2.Visible = false;
			this.chartScore.Axis.Y.Extent = 30;
			this.chartScore.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			this.chartScore.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			this.chartScore.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartScore.Axis.Y.Labels.SeriesLabels.FormatString = "";
			this.chartScore.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			this.chartScore.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartScore.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartScore.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartScore.Axis.Y.LineThickness = 1;
			this.chartScore.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartScore.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartScore.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartScore.Axis.Y.MajorGridLines.Visible = true;
			this.chartScore.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartScore.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartScore.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartScore.Axis.Y.MinorGridLines.Visible = false;
			this.chartScore.Axis.Y.Visible = true;
			this.chartScore.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartScore.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			this.chartScore.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartScore.Axis.Y2.Labels.SeriesLabels.FormatString = "";
			this.chartScore.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartScore.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartScore.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartScore.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartScore.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartScore.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartScore.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartScore.Axis.Y2.MajorGridLines.Visible = true;
			this.chartScore.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartScore.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartScore.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartScore.Axis.Y2.MinorGridLines.Visible = false;
			this.chartScore.Axis.Y2.Visible = false;
			this.chartScore.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartScore.Axis.Z.Labels.ItemFormatString = "";
			this.chartScore.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartScore.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartScore.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartScore.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartScore.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartScore.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartScore.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartScore.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartScore.Axis.Z.MajorGridLines.Visible = true;
			this.chartScore.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartScore.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartScore.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartScore.Axis.Z.MinorGridLines.Visible = false;
			this.chartScore.Axis.Z.Visible = false;
			this.chartScore.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartScore.Axis.Z2.Labels.ItemFormatString = "";
			this.chartScore.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartScore.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartScore.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartScore.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartScore.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartScore.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartScore.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartScore.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartScore.Axis.Z2.MajorGridLines.Visible = true;
			this.chartScore.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartScore.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartScore.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartScore.Axis.Z2.MinorGridLines.Visible = false;
			this.chartScore.Axis.Z2.Visible = false;
			this.chartScore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.chartScore.Border.Thickness = 0;
			this.chartScore.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.chartScore.ColorModel.AlphaLevel = ((byte)(150));
			this.chartScore.ColorModel.ColorBegin = System.Drawing.Color.Blue;
			this.chartScore.ColorModel.ColorEnd = System.Drawing.Color.Blue;
			this.chartScore.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
			this.chartScore.Data.EmptyStyle.LineStyle.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dash;
			this.chartScore.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chartScore.Location = new System.Drawing.Point(12, 332);
			this.chartScore.Name = "chartScore";
			this.chartScore.Size = new System.Drawing.Size(364, 148);
			this.chartScore.TabIndex = 20;
			this.chartScore.TitleBottom.HorizontalAlign = System.Drawing.StringAlignment.Center;
			this.chartScore.TitleBottom.Text = "Edges";
			this.chartScore.TitleLeft.ClipText = false;
			this.chartScore.TitleLeft.Extent = 20;
			this.chartScore.TitleLeft.HorizontalAlign = System.Drawing.StringAlignment.Center;
			this.chartScore.TitleLeft.Text = "Score";
			this.chartScore.TitleLeft.Visible = true;
			this.chartScore.Tooltips.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f);
			this.chartScore.Tooltips.FormatString = "<ITEM_LABEL>: <DATA_VALUE:0>";
			// 
			// txtStrengthVar
			// 
			this.txtStrengthVar.Location = new System.Drawing.Point(388, 272);
			this.txtStrengthVar.Name = "txtStrengthVar";
			this.txtStrengthVar.Size = new System.Drawing.Size(52, 20);
			this.txtStrengthVar.TabIndex = 18;
			this.txtStrengthVar.TextChanged += new System.EventHandler(this.txtStrengthVar_TextChanged);
			// 
			// lblStrengthVar
			// 
			this.lblStrengthVar.AutoSize = true;
			this.lblStrengthVar.Location = new System.Drawing.Point(384, 256);
			this.lblStrengthVar.Name = "lblStrengthVar";
			this.lblStrengthVar.Size = new System.Drawing.Size(94, 13);
			this.lblStrengthVar.TabIndex = 17;
			this.lblStrengthVar.Text = "Strength Variation:";
			// 
			// tbStrengthVar
			// 
			this.tbStrengthVar.Location = new System.Drawing.Point(460, 268);
			this.tbStrengthVar.Name = "tbStrengthVar";
			this.tbStrengthVar.Size = new System.Drawing.Size(96, 45);
			this.tbStrengthVar.TabIndex = 16;
			this.tbStrengthVar.Scroll += new System.EventHandler(this.tbStrengthVar_Scroll);
			// 
			// txtStrengthTarget
			// 
			this.txtStrengthTarget.Location = new System.Drawing.Point(388, 208);
			this.txtStrengthTarget.Name = "txtStrengthTarget";
			this.txtStrengthTarget.Size = new System.Drawing.Size(52, 20);
			this.txtStrengthTarget.TabIndex = 15;
			this.txtStrengthTarget.TextChanged += new System.EventHandler(this.txtStrengthTarget_TextChanged);
			// 
			// lblStrengthTarget
			// 
			this.lblStrengthTarget.AutoSize = true;
			this.lblStrengthTarget.Location = new System.Drawing.Point(384, 192);
			this.lblStrengthTarget.Name = "lblStrengthTarget";
			this.lblStrengthTarget.Size = new System.Drawing.Size(84, 13);
			this.lblStrengthTarget.TabIndex = 14;
			this.lblStrengthTarget.Text = "Strength Target:";
			// 
			// tbStrengthTarget
			// 
			this.tbStrengthTarget.Location = new System.Drawing.Point(460, 204);
			this.tbStrengthTarget.Name = "tbStrengthTarget";
			this.tbStrengthTarget.Size = new System.Drawing.Size(96, 45);
			this.tbStrengthTarget.TabIndex = 13;
			this.tbStrengthTarget.Scroll += new System.EventHandler(this.tbStrengthTarget_Scroll);
			// 
			// chartStrength
			// 
			this.chartStrength.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.LineChart;
			this.chartStrength.AcceptsFocus = false;
			this.chartStrength.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
			paintElement2 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			paintElement2.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
			paintElement2.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
			this.chartStrength.Axis.PE = paintElement2;
			this.chartStrength.Axis.X.Extent = 5;
			this.chartStrength.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartStrength.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
			this.chartStrength.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartStrength.Axis.X.Labels.SeriesLabels.FormatString = "";
			this.chartStrength.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartStrength.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			this.chartStrength.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartStrength.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Near;
			this.chartStrength.Axis.X.LineThickness = 1;
			this.chartStrength.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartStrength.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartStrength.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartStrength.Axis.X.MajorGridLines.Visible = true;
			this.chartStrength.Axis.X.Margin.Far.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Pixels;
			this.chartStrength.Axis.X.Margin.Far.Value = 30D;
			this.chartStrength.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartStrength.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartStrength.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartStrength.Axis.X.MinorGridLines.Visible = false;
			this.chartStrength.Axis.X.RangeMax = 255D;
			this.chartStrength.Axis.X.TickmarkInterval = 16D;
			this.chartStrength.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			this.chartStrength.Axis.X.Visible = true;
			this.chartStrength.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			this.chartStrength.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
			this.chartStrength.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			this.chartStrength.Axis.X2.Labels.SeriesLabels.FormatString = "";
			this.chartStrength.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			this.chartStrength.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			this.chartStrength.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartStrength.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartStrength.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartStrength.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartStrength.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartStrength.Axis.X2.MajorGridLines.Visible = true;
			this.chartStrength.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartStrength.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartStrength.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartStrength.Axis.X2.MinorGridLines.Visible = false;
			this.chartStrength.Axis.X2.Visible = false;
			this.chartStrength.Axis.Y.Extent = 30;
			this.chartStrength.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			this.chartStrength.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			this.chartStrength.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartStrength.Axis.Y.Labels.SeriesLabels.FormatString = "";
			this.chartStrength.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			this.chartStrength.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartStrength.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartStrength.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartStrength.Axis.Y.LineThickness = 1;
			this.chartStrength.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartStrength.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartStrength.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartStrength.Axis.Y.MajorGridLines.Visible = true;
			this.chartStrength.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartStrength.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartStrength.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartStrength.Axis.Y.MinorGridLines.Visible = false;
			this.chartStrength.Axis.Y.Visible = true;
			this.chartStrength.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartStrength.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			this.chartStrength.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartStrength.Axis.Y2.Labels.SeriesLabels.FormatString = "";
			this.chartStrength.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartStrength.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartStrength.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartStrength.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartStrength.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartStrength.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartStrength.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartStrength.Axis.Y2.MajorGridLines.Visible = true;
			this.chartStrength.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartStrength.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartStrength.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartStrength.Axis.Y2.MinorGridLines.Visible = false;
			this.chartStrength.Axis.Y2.Visible = false;
			this.chartStrength.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartStrength.Axis.Z.Labels.ItemFormatString = "";
			this.chartStrength.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartStrength.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartStrength.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartStrength.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartStrength.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartStrength.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartStrength.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartStrength.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartStrength.Axis.Z.MajorGridLines.Visible = true;
			this.chartStrength.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartStrength.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartStrength.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartStrength.Axis.Z.MinorGridLines.Visible = false;
			this.chartStrength.Axis.Z.Visible = false;
			this.chartStrength.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartStrength.Axis.Z2.Labels.ItemFormatString = "";
			this.chartStrength.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartStrength.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartStrength.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartStrength.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartStrength.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartStrength.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartStrength.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartStrength.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartStrength.Axis.Z2.MajorGridLines.Visible = true;
			this.chartStrength.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartStrength.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartStrength.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartStrength.Axis.Z2.MinorGridLines.Visible = false;
			this.chartStrength.Axis.Z2.Visible = false;
			this.chartStrength.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.chartStrength.Border.Thickness = 0;
			this.chartStrength.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.chartStrength.ColorModel.AlphaLevel = ((byte)(150));
			this.chartStrength.ColorModel.ColorBegin = System.Drawing.Color.Blue;
			this.chartStrength.ColorModel.ColorEnd = System.Drawing.Color.Blue;
			this.chartStrength.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
			this.chartStrength.Data.EmptyStyle.LineStyle.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dash;
			this.chartStrength.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chartStrength.Location = new System.Drawing.Point(12, 176);
			this.chartStrength.Name = "chartStrength";
			this.chartStrength.Size = new System.Drawing.Size(364, 148);
			this.chartStrength.TabIndex = 12;
			this.chartStrength.TitleBottom.HorizontalAlign = System.Drawing.StringAlignment.Center;
			this.chartStrength.TitleBottom.Text = "Edges";
			this.chartStrength.TitleLeft.ClipText = false;
			this.chartStrength.TitleLeft.Extent = 20;
			this.chartStrength.TitleLeft.HorizontalAlign = System.Drawing.StringAlignment.Center;
			this.chartStrength.TitleLeft.Text = "Strength";
			this.chartStrength.TitleLeft.Visible = true;
			this.chartStrength.Tooltips.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f);
			this.chartStrength.Tooltips.FormatString = "<ITEM_LABEL>: <DATA_VALUE:0>";
			// 
			// txtContrastVar
			// 
			this.txtContrastVar.Location = new System.Drawing.Point(388, 116);
			this.txtContrastVar.Name = "txtContrastVar";
			this.txtContrastVar.Size = new System.Drawing.Size(52, 20);
			this.txtContrastVar.TabIndex = 10;
			this.txtContrastVar.TextChanged += new System.EventHandler(this.txtContrastVar_TextChanged);
			// 
			// lblContrastVar
			// 
			this.lblContrastVar.AutoSize = true;
			this.lblContrastVar.Location = new System.Drawing.Point(384, 100);
			this.lblContrastVar.Name = "lblContrastVar";
			this.lblContrastVar.Size = new System.Drawing.Size(93, 13);
			this.lblContrastVar.TabIndex = 9;
			this.lblContrastVar.Text = "Contrast Variation:";
			// 
			// tbContrastVar
			// 
			this.tbContrastVar.Location = new System.Drawing.Point(460, 112);
			this.tbContrastVar.Name = "tbContrastVar";
			this.tbContrastVar.Size = new System.Drawing.Size(96, 45);
			this.tbContrastVar.TabIndex = 8;
			this.tbContrastVar.Scroll += new System.EventHandler(this.tbContrastVar_Scroll);
			// 
			// txtContrastTarget
			// 
			this.txtContrastTarget.Location = new System.Drawing.Point(388, 52);
			this.txtContrastTarget.Name = "txtContrastTarget";
			this.txtContrastTarget.Size = new System.Drawing.Size(52, 20);
			this.txtContrastTarget.TabIndex = 5;
			this.txtContrastTarget.TextChanged += new System.EventHandler(this.txtContrastTarget_TextChanged);
			// 
			// lblContrastTarget
			// 
			this.lblContrastTarget.AutoSize = true;
			this.lblContrastTarget.Location = new System.Drawing.Point(384, 36);
			this.lblContrastTarget.Name = "lblContrastTarget";
			this.lblContrastTarget.Size = new System.Drawing.Size(83, 13);
			this.lblContrastTarget.TabIndex = 4;
			this.lblContrastTarget.Text = "Contrast Target:";
			// 
			// tbContrastTarget
			// 
			this.tbContrastTarget.Location = new System.Drawing.Point(460, 48);
			this.tbContrastTarget.Name = "tbContrastTarget";
			this.tbContrastTarget.Size = new System.Drawing.Size(96, 45);
			this.tbContrastTarget.TabIndex = 3;
			this.tbContrastTarget.Scroll += new System.EventHandler(this.tbContrastTarget_Scroll);
			// 
			// chartContrast
			// 
			this.chartContrast.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.ScatterChart;
			this.chartContrast.AcceptsFocus = false;
			this.chartContrast.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
			paintElement3 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
			paintElement3.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
			paintElement3.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
			this.chartContrast.Axis.PE = paintElement3;
			this.chartContrast.Axis.X.Extent = 5;
			this.chartContrast.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartContrast.Axis.X.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			this.chartContrast.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			this.chartContrast.Axis.X.Labels.SeriesLabels.FormatString = "";
			this.chartContrast.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartContrast.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			this.chartContrast.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartContrast.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Near;
			this.chartContrast.Axis.X.LineThickness = 1;
			this.chartContrast.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartContrast.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartContrast.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartContrast.Axis.X.MajorGridLines.Visible = true;
			this.chartContrast.Axis.X.Margin.Far.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Pixels;
			this.chartContrast.Axis.X.Margin.Far.Value = 30D;
			this.chartContrast.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartContrast.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartContrast.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartContrast.Axis.X.MinorGridLines.Visible = false;
			this.chartContrast.Axis.X.RangeMax = 255D;
			this.chartContrast.Axis.X.TickmarkInterval = 16D;
			this.chartContrast.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
			this.chartContrast.Axis.X.Visible = true;
			this.chartContrast.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			this.chartContrast.Axis.X2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			this.chartContrast.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			this.chartContrast.Axis.X2.Labels.SeriesLabels.FormatString = "";
			this.chartContrast.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			this.chartContrast.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
			this.chartContrast.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartContrast.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartContrast.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartContrast.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartContrast.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartContrast.Axis.X2.MajorGridLines.Visible = true;
			this.chartContrast.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartContrast.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartContrast.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartContrast.Axis.X2.MinorGridLines.Visible = false;
			this.chartContrast.Axis.X2.Visible = false;
			this.chartContrast.Axis.Y.Extent = 30;
			this.chartContrast.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			this.chartContrast.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			this.chartContrast.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartContrast.Axis.Y.Labels.SeriesLabels.FormatString = "";
			this.chartContrast.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
			this.chartContrast.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartContrast.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartContrast.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartContrast.Axis.Y.LineThickness = 1;
			this.chartContrast.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartContrast.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartContrast.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartContrast.Axis.Y.MajorGridLines.Visible = true;
			this.chartContrast.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartContrast.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartContrast.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartContrast.Axis.Y.MinorGridLines.Visible = false;
			this.chartContrast.Axis.Y.RangeMax = 255D;
			this.chartContrast.Axis.Y.Visible = true;
			this.chartContrast.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartContrast.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			this.chartContrast.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartContrast.Axis.Y2.Labels.SeriesLabels.FormatString = "";
			this.chartContrast.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartContrast.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartContrast.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartContrast.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartContrast.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartContrast.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartContrast.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartContrast.Axis.Y2.MajorGridLines.Visible = true;
			this.chartContrast.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartContrast.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartContrast.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartContrast.Axis.Y2.MinorGridLines.Visible = false;
			this.chartContrast.Axis.Y2.Visible = false;
			this.chartContrast.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartContrast.Axis.Z.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
			this.chartContrast.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartContrast.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartContrast.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartContrast.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartContrast.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartContrast.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartContrast.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartContrast.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartContrast.Axis.Z.MajorGridLines.Visible = true;
			this.chartContrast.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartContrast.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartContrast.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartContrast.Axis.Z.MinorGridLines.Visible = false;
			this.chartContrast.Axis.Z.Visible = false;
			this.chartContrast.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartContrast.Axis.Z2.Labels.ItemFormatString = "";
			this.chartContrast.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartContrast.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
			this.chartContrast.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
			this.chartContrast.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartContrast.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
			this.chartContrast.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
			this.chartContrast.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
			this.chartContrast.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartContrast.Axis.Z2.MajorGridLines.Visible = true;
			this.chartContrast.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
			this.chartContrast.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
			this.chartContrast.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
			this.chartContrast.Axis.Z2.MinorGridLines.Visible = false;
			this.chartContrast.Axis.Z2.Visible = false;
			this.chartContrast.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.chartContrast.Border.Thickness = 0;
			this.chartContrast.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.chartContrast.ColorModel.AlphaLevel = ((byte)(150));
			this.chartContrast.ColorModel.ColorBegin = System.Drawing.Color.Blue;
			this.chartContrast.ColorModel.ColorEnd = System.Drawing.Color.Blue;
			this.chartContrast.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
			this.chartContrast.Data.EmptyStyle.LineStyle.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dash;
			this.chartContrast.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chartContrast.Location = new System.Drawing.Point(12, 20);
			this.chartContrast.Name = "chartContrast";
			this.chartContrast.Size = new System.Drawing.Size(364, 148);
			this.chartContrast.TabIndex = 2;
			this.chartContrast.TitleBottom.HorizontalAlign = System.Drawing.StringAlignment.Center;
			this.chartContrast.TitleBottom.Text = "Edges";
			this.chartContrast.TitleLeft.ClipText = false;
			this.chartContrast.TitleLeft.Extent = 20;
			this.chartContrast.TitleLeft.HorizontalAlign = System.Drawing.StringAlignment.Center;
			this.chartContrast.TitleLeft.Text = "Contrast";
			this.chartContrast.TitleLeft.Visible = true;
			this.chartContrast.Tooltips.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f);
			this.chartContrast.Tooltips.FormatString = "<ITEM_LABEL>: <DATA_VALUE:0>";
			// 
			// btnOK
			// 
			this.btnOK.CaptionID = 1;
			this.btnOK.Location = new System.Drawing.Point(628, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 14;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.CaptionID = 2;
			this.btnCancel.Location = new System.Drawing.Point(628, 44);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// frmEdgeTune
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(721, 648);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gboxEdgeTune);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEdgeTune";
			this.ShowInTaskbar = false;
			this.Text = "Edge Tune";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmEdgeTune_HelpButtonClicked);
			this.Load += new System.EventHandler(this.frmEdgeTune_Load);
			this.HelpRequested += new HelpEventHandler(frmEdgeTune_HelpRequested);
			this.gboxEdgeTune.ResumeLayout(false);
			this.gboxEdgeTune.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chartScore)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStrengthVar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStrengthTarget)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartStrength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbContrastVar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbContrastTarget)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartContrast)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Sets the slider to the box's number when the text is a whole number within the slider's
		/// Minimum..Maximum; other text leaves the slider as it is.
		/// </summary>
		private void SetSliderFromText(System.Windows.Forms.TrackBar slider, string text)
		{
			int v;
			// TrackBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so the
			// range test runs before the assignment; for example "300" on a 0..255 slider, or a
			// lone "-" while a negative number is being typed, is ignored.
			if (int.TryParse(text, out v) && v >= slider.Minimum && v <= slider.Maximum)
				slider.Value = v;
		}

		private void txtContrastTarget_TextChanged(object sender, System.EventArgs e)
		{
			if (string.IsNullOrEmpty(this.txtContrastTarget.Text))
			{
				// Assigning "0" raises TextChanged again, and that pass takes the parse path with
				// "0".
				this.txtContrastTarget.Text = "0";
			}
			// The text must be a whole number within the slider's Minimum..Maximum for Value to
			// accept it.
			SetSliderFromText(this.tbContrastTarget, this.txtContrastTarget.Text);

		}

		private void txtContrastVar_TextChanged(object sender, System.EventArgs e)
		{
			// Same as the contrast target box: blank text becomes "0", the nested TextChanged sets
			// the slider to 0, and this outer call then sets it to 0 again.
			if (string.IsNullOrEmpty(this.txtContrastVar.Text))
			{
				this.txtContrastVar.Text = "0";
			}
			SetSliderFromText(this.tbContrastVar, this.txtContrastVar.Text);
		}

		private void tbContrastTarget_Scroll(object sender, System.EventArgs e)
		{
			int val = this.tbContrastTarget.Value;
			// Scroll fires only on user moves, so the TextChanged this causes sets Value back to
			// the same number and does not loop.
			this.txtContrastTarget.Text = val.ToString();
		}

		private void tbContrastVar_Scroll(object sender, System.EventArgs e)
		{
			int val = this.tbContrastVar.Value;
			this.txtContrastVar.Text = val.ToString();
		}

		private void txtStrengthTarget_TextChanged(object sender, System.EventArgs e)
		{
			if (string.IsNullOrEmpty(this.txtStrengthTarget.Text))
			{
				this.txtStrengthTarget.Text = "0";
			}
			// As with the contrast boxes, the 0..100 range set in Load decides which typed numbers
			// reach the slider; "150" leaves it unchanged.
			SetSliderFromText(this.tbStrengthTarget, this.txtStrengthTarget.Text);

		}

		private void txtStrengthVar_TextChanged(object sender, System.EventArgs e)
		{
			if (string.IsNullOrEmpty(this.txtStrengthVar.Text))
			{
				this.txtStrengthVar.Text = "0";
			}
			SetSliderFromText(this.tbStrengthVar, this.txtStrengthVar.Text);
		}

		private void tbStrengthTarget_Scroll(object sender, System.EventArgs e)
		{
			int val = this.tbStrengthTarget.Value;
			this.txtStrengthTarget.Text = val.ToString();
		}

		private void tbStrengthVar_Scroll(object sender, System.EventArgs e)
		{
			int val = this.tbStrengthVar.Value;
			this.txtStrengthVar.Text = val.ToString();
		}

		private void frmEdgeTune_Load(object sender, System.EventArgs e)
		{
			beldaNor.CCaptions.LoadCaptions(this.Controls);

			//track bars
			this.tbContrastTarget.Minimum = 0;
			// Ranges must be set before the text boxes below are filled, since each Text
			// assignment sets the matching slider's Value through TextChanged. With the TrackBar
			// default Maximum of 10, a stored target of 128 would not fit. Each range is the one
			// the edge's property takes, since OK writes the sliders back to it: 0..255 for
			// contrast, 0..100 for strength.
			this.tbContrastTarget.Maximum = 255;
			this.tbContrastVar.Minimum = 0;
			this.tbContrastVar.Maximum = 255;
			this.tbStrengthTarget.Minimum = 0;
			this.tbStrengthTarget.Maximum = 100;
			this.tbStrengthVar.Minimum = 0;
			this.tbStrengthVar.Maximum = 100;
			//update edge values
			int contrastTarget, contrastVar, strengthTarget, strengthVar;
			// Edge must be assigned by the caller before the form loads.
			contrastTarget = Edge.ContrastTarget;
			// Each assignment fires TextChanged and sets the slider, so a stored ContrastTarget of
			// 128 gives the text "128" and a slider value of 128; a stored value outside the
			// slider's range shows in the box while the slider keeps its old Value.
			txtContrastTarget.Text = contrastTarget.ToString();
			contrastVar = Edge.ContrastVariation;
			txtContrastVar.Text = contrastVar.ToString();
			strengthTarget = Edge.StrengthTarget;
			txtStrengthTarget.Text = strengthTarget.ToString();
			strengthVar = Edge.StrengthVariation;
			txtStrengthVar.Text = strengthVar.ToString();

			beldaNor.Utils.MyPerformScaling(this);
		}


		/// <summary>
		/// Writes the sliders' values back to the edge; the button's DialogResult closes the form.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Values come from the sliders, not the boxes: if the box reads 300 for the 0..255
			// contrast target, the slider still holds its last valid number, and that number is
			// what gets written.
			Edge.ContrastTarget = this.tbContrastTarget.Value;
			Edge.ContrastVariation = this.tbContrastVar.Value;
			Edge.StrengthTarget = this.tbStrengthTarget.Value;
			Edge.StrengthVariation = this.tbStrengthVar.Value;
		}

		private void frmEdgeTune_HelpButtonClicked(object sender, CancelEventArgs e)
		{

		}

		private void frmEdgeTune_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			
		}




	}
}

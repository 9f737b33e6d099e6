/*
 * Wraps a GDI+ Graphics with its own pen, font, scale and offsets so that callers can draw in
 * source units and have them mapped to pixels. SetGraphics must be called before any drawing,
 * clipping or TextWidth call. The constructor builds the pen and font, and they are rebuilt
 * whenever the colour, a scale, boldness or the font name changes. DrawText is the one drawing
 * call that takes pixel positions and only subtracts the offsets. SFlowChartParams holds flow
 * chart layout values that this class stores and hands back but never reads.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace beldaNor
{
	public class CGDI
	{
		/// <summary>
		/// Plain holder of layout values in source units; every field is public and writable except
		/// the two width values.
		/// </summary>
		public class SFlowChartParams {
			public SFlowChartParams() {
				CalElementHeight = 40;
				CalStepElementHeight = 40;
				ColumnSeparation = 20;
				DistBetweenElements = 15;
				DragInCycle = false;
				DragMouseX = 0;
				DragMouseY = 0;
				DragMouseXOffset = 0;
				DragMouseYOffset = 0;
				DragNumOfColumns = 1;
				DragStep = 0;
				// Width and half width are set as a pair here, and afterwards only through
				// ElementWidth, so the two stay consistent.
				m_elementWidth = 140;
				m_halfElementWidth = 70;
				LeftMargin = 10;
				NumOfColumns = 1;
				ObjElementHeight = 55;
				SeqElementHeight = 40;
				TopMargin = 20;
			}

			public int CalElementHeight;
			public int CalStepElementHeight;
			public int ColumnSeparation;
			public int DistBetweenElements;
			public int DragMouseX;
			/// <summary>
			/// Not set in the constructor, so it starts as false.
			/// </summary>
			public bool DragDropPending;
			public bool DragInCycle;
			public int DragMouseXOffset;
			public int DragMouseY;
			public int DragMouseYOffset;
			public int DragNumOfColumns;
			public int DragStep;
			public int  HalfElementWidth {
				get {
					return m_halfElementWidth;
				}
			}
			public int  ElementWidth {
				get {
					return m_elementWidth;
				}
				// Integer division, so an odd width rounds down, for example 141 gives a half
				// width of 70.
				set {
					m_elementWidth = value;
					m_halfElementWidth = value / 2;
				}
			}
			public int LeftMargin;
			public int NumOfColumns;
			public int ObjElementHeight;
			public int SeqElementHeight;
			public int TopMargin;

			private	int m_elementWidth;
			private int	m_halfElementWidth;
		};

		/// <summary>
		/// Read only by NewFont, so a new value takes effect at the next change of FontBold,
		/// FontName or YScale.
		/// </summary>
		public int DisplayWidth {
			set	{
				m_displayWidth = value;
			}
			get {
				return m_displayWidth;
			}
		}

		/// <summary>
		/// Setting ForeColor or XScale later builds a new pen, which drops this width.
		/// </summary>
		public float PenWidth {
			set
			{
				if(m_pen==null) 
					NewPen();
				m_pen.Width = value;
			}
			get	{
				return m_pen.Width;
			}
		}

		public bool DisplayMidPixel {
			set {
				m_displayMidPixel = value;
			}
			get {
				return m_displayMidPixel;
			}
		}

		public SFlowChartParams FlowChartParams {
			set {
				m_flowChartParams = value;
			}
			get {
				return m_flowChartParams;
			}
		}

		/// <summary>
		/// Also lost when the pen is rebuilt by ForeColor or XScale.
		/// </summary>
		public System.Drawing.Drawing2D.DashStyle DashStyle {
			set {
				m_pen.DashStyle = value;
			}
			get
			{
				return m_pen.DashStyle;
			}
		}

		public bool FontBold {
			set	{
				m_fontBold = value;
				NewFont();
			}
			get {
				return m_fontBold;
			}
		}

		public string FontName {
			set	{
				m_fontName = value;
				NewFont();
			}
			get {
				return m_fontName;
			}
		}

		public Color ForeColor {
			set	{
				m_foreColor = value;
				NewPen();
			}
			get {
				return m_foreColor;
			}
		}

		public Graphics GetGraphics {
			get	{
				return m_graphics;
			}
		}

		public ImageList GetImageList {
			get {
				return m_imgList;
			}
		}

		/// <summary>
		/// Rounds the font height half away from zero, for example 15.5 becomes 16.
		/// </summary>
		public int TextHeight {
			get {
				double temp;
			
				if(m_font.Height > 0)
					temp = m_font.Height + 0.5;
				else 
					temp = m_font.Height - 0.5;
				return (int)temp;
			}
		}

		public int  Width {
			set	{
				m_width = value;
			}
			get {
				return m_width;
			}
		}

		public int  Height {
			set	{
				m_height = value;
			}
			get {
				return m_height;
			}
		}

		public int  XOffset {
			set {
				m_xOffset = value;
			}
			get {
				return m_xOffset;
			}
		}

		public int  YOffset	{
			set {
				m_yOffset = value;
			}
			get {
				return m_yOffset;
			}
		}

		public double XScale {
			set {
				m_xScale = value;
				NewPen();
			}
			get {
				return m_xScale;
			}
		}

		/// <summary>
		/// Rebuilds the font because its size is proportional to this scale.
		/// </summary>
		public double YScale {
			set {
				m_yScale = value;
				NewFont();
			}
			get {
				return m_yScale;
			}
		}

		public CGDI()
		{
			m_backColor = Color.Transparent;
			m_displayMidPixel =true;
			m_flowChartParams = new SFlowChartParams();
			m_font = null;
			m_fontBold = true;
			m_fontName = "Verdana";
			m_fontSize = 10;
			m_graphics = null;
			m_imgList = null;
			m_pen = null;
			m_width = 0;
			m_xScale = 1;
			m_yScale = 1;
			m_xOffset = 0;
			m_yOffset = 0;
			m_foreColor = Color.Black;
			// Runs last because both builders read the colour, scale and font fields set above;
			// m_pen and m_font are still null, so nothing is disposed.
			NewPen();
			NewFont();
		}

		public void ResetClip() {
			m_graphics.ResetClip();
		}

		/// <summary>
		/// The corner is mapped through ToXScale/ToYScale, including the offset and half-pixel
		/// shift. The size is only multiplied by the scale and rounded half away from zero.
		/// </summary>
		public void SetClip(Rectangle rect) {
			double temp, tempY;
			double temp1, tempY1;
			int y;
			int x;
			Rectangle newRect;

			y = rect.Height;
			tempY = m_yScale * y;

			if(tempY > 0) {
				tempY1 = tempY + 0.5;
			} else {
				tempY1 = tempY - 0.5;
			}
			x = rect.Width;
			temp = m_xScale * x;
			if(temp > 0)
				temp1 = temp + 0.5;
			else
				temp1 = temp - 0.5;
			newRect = new Rectangle(ToXScale(rect.Left),ToYScale(rect.Top),(int)temp1,(int)tempY1);
			m_graphics.SetClip(newRect);
		}

		public void SetGraphics(Graphics graphics) {
			m_graphics = graphics;
		}

		public void SetImageList(ImageList imgList) {
			m_imgList = imgList;
		}

		/// <summary>
		/// Rounds the measured width half away from zero, for example 37.5 becomes 38.
		/// </summary>
		public int TextWidth(string txt) {
			double width;
			SizeF temp;
			SizeF returnValue;

			temp = m_graphics.MeasureString(txt,m_font);
			if(temp.Width > 0) {
				returnValue =  m_graphics.MeasureString(txt,m_font);
				width = returnValue.Width + 0.5;
			}
			else {
				returnValue =  m_graphics.MeasureString(txt,m_font);
				width = returnValue.Width - 0.5;
			}
			return (int)width;
		}

		/// <summary>
		/// Scales x, subtracts the pixel offset and, when the scale exceeds 1 and DisplayMidPixel
		/// is set, adds half a scaled unit so that a point lands mid-cell.
		/// </summary>
		public double ToXScale(double x) {
			double xMid;
			if(m_xScale > 1 && m_displayMidPixel)
				xMid = m_xScale * 0.5;
			else
				xMid = 0;
			return m_xScale * x - m_xOffset + xMid;
		}
		/// <summary>
		/// Same mapping rounded half away from zero: with scale 3 and offset 10, x=5 gives
		/// 15-10+1.5=6.5, which becomes 7.
		/// </summary>
		public int ToXScale(int x) {
			int	xx;
			double xMid,val;
			if(m_xScale > 1 && m_displayMidPixel)
				xMid = m_xScale * 0.5;
			else
				xMid = 0;
			val = m_xScale * x - m_xOffset + xMid;
			if(val > 0)
				xx = (int)(val+0.5);
			else
				xx = (int)(val-0.5);
			return xx;
		}
		public double ToYScale(double y) {
			double yMid;
			if(m_yScale > 1 && m_displayMidPixel)
				yMid = m_yScale * 0.5;
			else
				yMid = 0;
			return m_yScale * y - m_yOffset + yMid;
		}
		public int ToYScale(int y) {
			int	yy;
			double yMid,val;
			if(m_yScale > 1 && m_displayMidPixel)
				yMid = m_yScale * 0.5;
			else
				yMid = 0;
			val =  m_yScale * y - m_yOffset + yMid;
			if(val > 0)
				yy = (int)(val+0.5);
			else
				yy = (int)(val-0.5);
			return yy;
		}
		/// <summary>
		/// Scales a vertical size by YScale with no offset or shift, rounding half away from zero;
		/// ToWScale does the same with XScale.
		/// </summary>
		public int ToHScale(int x) {
			double val = m_yScale*x;
			if(val > 0)
				return (int)(val+0.5);
			else
				return (int)(val-0.5);
		}
		public int ToWScale(int y) {
			double val = m_xScale*y;
			if(val > 0)
				return (int)(val+0.5);
			else
				return (int)(val-0.5);
		}

		//---------------------------------------------------------------
		// Drawing. Positions are in source units and go through ToXScale
		// and ToYScale; sizes go through ToWScale and ToHScale.
		//---------------------------------------------------------------

		public void DrawLine(double x1, double y1, double x2, double y2) {
			m_graphics.DrawLine(m_pen, (float)ToXScale(x1), (float)ToYScale(y1), (float)ToXScale(x2), (float)ToYScale(y2));
		}

		/// <summary>
		/// Takes two opposite corners, not a width and height.
		/// </summary>
		public void DrawRectangle(double x1, double y1, double x2, double y2) {
			// Sorting the corners keeps the width and height non-negative whichever corners are
			// passed.
			float left = (float)ToXScale(Math.Min(x1, x2));
			float top = (float)ToYScale(Math.Min(y1, y2));
			float right = (float)ToXScale(Math.Max(x1, x2));
			float bottom = (float)ToYScale(Math.Max(y1, y2));
			m_graphics.DrawRectangle(m_pen, left, top, right - left, bottom - top);
		}

		/// <summary>
		/// A temporary brush in the given colour, disposed after the fill.
		/// </summary>
		public void FillRectangle(Rectangle rect, Color color) {
			using(SolidBrush brush = new SolidBrush(color)) {
				m_graphics.FillRectangle(brush, ToXScale(rect.Left), ToYScale(rect.Top), ToWScale(rect.Width), ToHScale(rect.Height));
			}
		}

		/// <summary>
		/// Unlike DrawRectangle, takes the top-left corner with a width and height.
		/// </summary>
		public void FillRectangle(Brush brush, int x, int y, int width, int height) {
			m_graphics.FillRectangle(brush, ToXScale(x), ToYScale(y), ToWScale(width), ToHScale(height));
		}

		/// <summary>
		/// Builds the outline in pixels from two opposite corners; both DrawRoundedRectangle and
		/// FillRoundedRectangle use it.
		/// </summary>
		private System.Drawing.Drawing2D.GraphicsPath RoundedRectanglePath(int x1, int y1, int x2, int y2, int radius) {
			System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
			int left = ToXScale(Math.Min(x1, x2));
			int top = ToYScale(Math.Min(y1, y2));
			int right = ToXScale(Math.Max(x1, x2));
			int bottom = ToYScale(Math.Max(y1, y2));
			// The corner diameter comes from the radius scaled by XScale alone and is capped at
			// the box's smaller side, so the arcs never overlap.
			int d = Math.Min(ToWScale(radius) * 2, Math.Min(right - left, bottom - top));
			// A zero or negative diameter, such as from radius 0 or a flat box, gives a plain
			// rectangle.
			if(d <= 0) {
				path.AddRectangle(new Rectangle(left, top, right - left, bottom - top));
				return path;
			}
			// Adds the corners clockwise from top-left, each as a quarter arc; CloseFigure joins
			// the straight edges between them.
			path.AddArc(left, top, d, d, 180, 90);
			path.AddArc(right - d, top, d, d, 270, 90);
			path.AddArc(right - d, bottom - d, d, d, 0, 90);
			path.AddArc(left, bottom - d, d, d, 90, 90);
			path.CloseFigure();
			return path;
		}

		public void DrawRoundedRectangle(int x1, int y1, int x2, int y2, int radius) {
			using(System.Drawing.Drawing2D.GraphicsPath path = RoundedRectanglePath(x1, y1, x2, y2, radius)) {
				m_graphics.DrawPath(m_pen, path);
			}
		}

		public void FillRoundedRectangle(Brush brush, int x1, int y1, int x2, int y2, int radius) {
			using(System.Drawing.Drawing2D.GraphicsPath path = RoundedRectanglePath(x1, y1, x2, y2, radius)) {
				m_graphics.FillPath(brush, path);
			}
		}

		public void DrawCircle(double centerX, double centerY, double radius) {
			float cx = (float)ToXScale(centerX);
			float cy = (float)ToYScale(centerY);
			// Each axis scales the radius separately, so unequal X and Y scales draw an ellipse.
			float rx = (float)(m_xScale * radius);
			float ry = (float)(m_yScale * radius);
			m_graphics.DrawEllipse(m_pen, cx - rx, cy - ry, rx * 2, ry * 2);
		}

		/// <summary>
		/// An upright cross of the given width and height centred on the point.
		/// </summary>
		public void DrawCross(double x, double y, double size) {
			DrawCross(x, y, 0, size, size);
		}

		/// <summary>
		/// A cross centred on the point, turned by angle (radians), its arms width and height
		/// long.
		/// </summary>
		public void DrawCross(double x, double y, double angle, double width, double height) {
			double cos = Math.Cos(angle);
			double sin = Math.Sin(angle);
			double hw = width / 2;
			double hh = height / 2;
			// The arm along the angle is width long, and the second arm is height long at right
			// angles to it; at angle 0 they are horizontal and vertical.
			DrawLine(x - hw * cos, y - hw * sin, x + hw * cos, y + hw * sin);
			DrawLine(x + hh * sin, y - hh * cos, x - hh * sin, y + hh * cos);
		}

		/// <summary>
		/// The box between left/top and right/bottom turned by angle (radians) about its centre.
		/// halfWidth and halfHeight give its half sizes.
		/// </summary>
		public void DrawRotatedBox(double halfWidth, double halfHeight, double left, double top, double right, double bottom, double angle) {
			double cx = (left + right) / 2;
			double cy = (top + bottom) / 2;
			double cos = Math.Cos(angle);
			double sin = Math.Sin(angle);
			// Corner offsets from the centre run top-left, top-right, bottom-right, bottom-left,
			// so the polygon is drawn in order around the box.
			double[] dx = new double[] { -halfWidth, halfWidth, halfWidth, -halfWidth };
			double[] dy = new double[] { -halfHeight, -halfHeight, halfHeight, halfHeight };
			PointF[] corners = new PointF[4];
			for(int i = 0; i < 4; i++) {
				// Each corner is rotated about the centre in source units and only then mapped to
				// pixels.
				corners[i] = new PointF((float)ToXScale(cx + dx[i] * cos - dy[i] * sin), (float)ToYScale(cy + dx[i] * sin + dy[i] * cos));
			}
			m_graphics.DrawPolygon(m_pen, corners);
		}

		/// <summary>
		/// Text in the fore colour with its top-left corner at the pixel position less the
		/// offsets; callers pass positions already scaled, such as a label rectangle.
		/// </summary>
		public void DrawText(int x, int y, string text) {
			using(SolidBrush brush = new SolidBrush(m_foreColor)) {
				m_graphics.DrawString(text, m_font, brush, x - m_xOffset, y - m_yOffset);
			}
		}

		/// <summary>
		/// As DrawText, on a box of the back colour unless it is transparent.
		/// </summary>
		public void DrawText(int x, int y, string text, Color backColor) {
			// A zero alpha means transparent, so no backing box is painted.
			if(backColor.A != 0) {
				using(SolidBrush back = new SolidBrush(backColor)) {
					m_graphics.FillRectangle(back, x - m_xOffset, y - m_yOffset, TextWidth(text), TextHeight);
				}
			}
			DrawText(x, y, text);
		}

		void NewFont() {
			float	size;
			FontStyle	fontStyle;

			if(m_font != null)
				m_font.Dispose();
			
			// Size grows with YScale and display width relative to 640 pixels: scale 1, size 10
			// and width 1280 give 20. Width 0, as in the constructor, gives 0.
			size = (float)(m_yScale*m_fontSize*Convert.ToDouble(m_displayWidth)/640.0);
			// Clamped so that the text never falls below 8 points, including when the display
			// width is 0.
			if(size<8)
				size = 8;
			if(m_fontBold)
				fontStyle = FontStyle.Bold;
			else
				fontStyle = FontStyle.Regular;
			m_font = new Font(m_fontName,size,fontStyle);
		}

		void NewPen() {
			Pen	pen;
			double	width;

			if(m_pen != null)
				m_pen.Dispose();
			pen = new Pen(m_foreColor);
			m_pen = pen;
			// The line width follows XScale but is at least 2: scale 1.5 gives 2 and scale 3 gives
			// 3.
			width = m_xScale;
			if(width <= 2)
				pen.Width = 2;
			else
				pen.Width = (float)width;
		}

		System.Drawing.Color m_backColor;
		bool m_displayMidPixel;
		int	m_displayWidth;
		SFlowChartParams m_flowChartParams;
		System.Drawing.Color m_foreColor;
		bool m_fontBold;
		string m_fontName;
		int	m_fontSize;
		System.Drawing.Graphics m_graphics;
		System.Windows.Forms.ImageList m_imgList;
		System.Drawing.Pen m_pen;
		int m_width;
		int m_height;
		int	m_xOffset;
		double m_xScale;
		int m_yOffset;
		double m_yScale;
		System.Drawing.Font	m_font;
	}
}

/*
 * Paints the graph control. `PrepDrawing` first sets each axis's Draw range and grid and tick
 * intervals from the fixed settings, the data extents or an active zoom. The grid, axes, series
 * curves (clipped to the plot area), legend and title are then drawn from those Draw values.
 * `GetScaledPoints` and `PixelsToData` share one linear mapping between data units and pixels
 * inside the margins, with y growing upward. The mouse handlers use that mapping to turn drags
 * into zoom and pan ranges. `RefreshControl` repaints at once, switching to the control's thread
 * when called from another one.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace beldaNor
{
    public partial class ecGraph : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Draws the plot frame, tick marks and labels for both axes, the axis titles and any
        /// x-axis marks, all placed from the Draw values `PrepDrawing` set. End labels at the range
        /// min and max are always drawn. An inner label is skipped when it would overlap one
        /// already drawn.
        /// </summary>
        private void DrawAxes(Graphics g)
        {
            double tickValue;
            double firstTick;
            StringFormat format;
            Font font;
            SolidBrush brush;
            Pen pen;
            Pen xAxisPen;
            Pen yAxisPen;
            CAxis xAxis;
            CAxis yAxis;
            CAxis axis;
            string xFormat;
            string yFormat;
            string label;
            float labelWidth;
            float textHeight;
            PointF lineStart;
            PointF lineEnd;
            PointF labelPos;
            GraphicsState state;
            int left;
            int right;
            int top;
            int bottom;
            double xRange;
            double yRange;
            double xScale;
            double yScale;
            double halfHeight;

            lineStart = new PointF();
            lineEnd = new PointF();
            labelPos = new PointF();

            left = m_margins.Left;
            right = Width - m_margins.Right;
            top = m_margins.Top;
            bottom = Height - m_margins.Bottom;

            // The axis lines use each axis's own `LineThickness`, while the top and right frame
            // lines and all ticks use a 1-pixel black pen.
            xAxisPen = new Pen(Color.Black, (float)m_xaxis.LineThickness);
            g.DrawLine(xAxisPen, left, bottom, right, bottom);
            yAxisPen = new Pen(Color.Black, (float)m_yaxis.LineThickness);
            g.DrawLine(yAxisPen, left, top, left, bottom);
            pen = new Pen(Color.Black, 1f);
            g.DrawLine(pen, left, top, right, top);
            g.DrawLine(pen, right, top, right, bottom);

            xAxis = m_xaxis;
            yAxis = m_yaxis;
            xRange = xAxis.DrawRangeMax - xAxis.DrawRangeMin;
            yRange = yAxis.DrawRangeMax - yAxis.DrawRangeMin;
            // The scale is pixels per data unit. For example, a width of 500 with 50-pixel side
            // margins leaves 400 pixels, and a range of 0 to 10 gives 40 pixels per unit.
            xScale = (Width - m_margins.Left - m_margins.Right) / xRange;
            yScale = (Height - m_margins.Top - m_margins.Bottom) / yRange;
            brush = new SolidBrush(Color.Black);
            format = new StringFormat();
            font = new Font("Arial", 8f);
            format.Alignment = StringAlignment.Center;

            // X ticks run from 5 pixels above to 5 pixels below the plot's bottom edge.
            lineStart.Y = Height - 5 - m_margins.Bottom;
            lineEnd.Y = Height + 5 - m_margins.Bottom;
            // The label format depends first on the tick interval, then on the range. An interval
            // of 0.05 gives "0.00". An interval of 0.5 with a range of 0.8 also gives "0.00".
            // Larger values use the axis's `TickValueFormat`.
            if (xAxis.DrawTickInterval < 0.01)
            {
                xFormat = "0.000";
            }
            else if (xAxis.DrawTickInterval < 0.1)
            {
                xFormat = "0.00";
            }
            else if (xRange < 0.1)
            {
                xFormat = "0.000";
            }
            else if (xRange < 1.0)
            {
                xFormat = "0.00";
            }
            else
            {
                xFormat = xAxis.TickValueFormat;
            }
            // Ticks are drawn from the largest multiple of the interval at or below
            // `DrawRangeMax`, walking downward. The cast truncates toward zero, so a negative max
            // needs one step down. For example, a max of -2.5 with interval 1 first gives -2,
            // which is corrected to -3; a max of 7.5 gives 7 directly.
            firstTick = ((int)(xAxis.DrawRangeMax / xAxis.DrawTickInterval)) * xAxis.DrawTickInterval;
            if (xAxis.DrawRangeMax < 0.0 && firstTick > xAxis.DrawRangeMax)
            {
                firstTick -= xAxis.DrawTickInterval;
            }
            labelPos.Y = lineEnd.Y + 1f;
            // The min end tick and label go first. The label is centred 1 pixel below the tick,
            // and its right edge (`minLabelRight`) is the limit that inner labels must stay right
            // of.
            lineStart.X = m_margins.Left;
            lineEnd.X = lineStart.X;
            g.DrawLine(pen, lineStart, lineEnd);
            label = m_xaxis.DrawRangeMin.ToString(xFormat);
            labelPos.X = lineEnd.X;
            labelWidth = g.MeasureString(label, font).Width;
            float minLabelRight = labelPos.X + labelWidth * 0.5f;
            g.DrawString(label, font, brush, labelPos, format);
            // `xScale * xRange` equals the plot width, so this tick sits on the right edge at
            // `DrawRangeMax`.
            lineStart.X = m_margins.Left + (float)(xScale * xRange);
            lineEnd.X = lineStart.X;
            g.DrawLine(pen, lineStart, lineEnd);
            label = m_xaxis.DrawRangeMax.ToString(xFormat);
            labelPos.X = lineEnd.X;
            labelWidth = g.MeasureString(label, font).Width;
            float labelRight = labelPos.X + labelWidth * 0.5f;
            g.DrawString(label, font, brush, labelPos, format);
            // `lastLabelLeft` starts as the left edge of the max label. Inner labels, drawn right
            // to left, must end before it.
            float lastLabelLeft = labelRight - labelWidth;
            tickValue = firstTick;
            axis = m_xaxis;
            if (firstTick >= axis.DrawRangeMin)
            {
                do
                {
                    lineStart.X = m_margins.Left + (float)((tickValue - axis.DrawRangeMin) * xScale);
                    lineEnd.X = lineStart.X;
                    g.DrawLine(pen, lineStart, lineEnd);
                    label = tickValue.ToString(xFormat);
                    labelPos.X = lineEnd.X;
                    labelWidth = g.MeasureString(label, font).Width;
                    labelRight = labelPos.X + labelWidth * 0.5f;
                    // A label is drawn only if it fits wholly between the last label drawn and the
                    // min label, and it then becomes the new left limit. With 30-pixel-wide labels
                    // on ticks 20 pixels apart, the label at -20 pixels overlaps and is skipped,
                    // and the one at -40 is drawn, so every other label appears.
                    if (labelRight < lastLabelLeft)
                    {
                        double labelLeft = (double)labelRight - labelWidth;
                        if (labelLeft > minLabelRight)
                        {
                            g.DrawString(label, font, brush, labelPos, format);
                            lastLabelLeft = (float)labelLeft;
                        }
                    }
                    axis = m_xaxis;
                    tickValue -= axis.DrawTickInterval;
                }
                while (tickValue >= axis.DrawRangeMin);
            }

            // Y labels are right-aligned to the point 5 pixels left of the axis and centred
            // vertically on their tick.
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;
            lineStart.X = m_margins.Left - 5;
            lineEnd.X = m_margins.Left + 5;
            if (yAxis.DrawTickInterval < 0.01)
            {
                yFormat = "0.000";
            }
            else if (yAxis.DrawTickInterval < 0.1)
            {
                yFormat = "0.00";
            }
            else if (yRange < 0.1)
            {
                yFormat = "0.000";
            }
            else if (yRange < 1.0)
            {
                yFormat = "0.00";
            }
            else
            {
                yFormat = yAxis.TickValueFormat;
            }
            // The text height is measured once from a sample string and used for every vertical
            // overlap test.
            textHeight = g.MeasureString("0.0", font).Height;
            axis = m_yaxis;
            firstTick = ((int)(axis.DrawRangeMax / axis.DrawTickInterval)) * axis.DrawTickInterval;
            if (axis.DrawRangeMax < 0.0 && firstTick > axis.DrawRangeMax)
            {
                firstTick -= axis.DrawTickInterval;
            }
            // The min end tick sits on the plot's bottom edge. The top of its label
            // (`minLabelTop`) is the limit that inner labels must stay above.
            lineStart.Y = Height - m_margins.Bottom;
            lineEnd.Y = lineStart.Y;
            g.DrawLine(pen, lineStart, lineEnd);
            label = m_yaxis.DrawRangeMin.ToString(yFormat);
            labelPos.X = lineStart.X;
            labelPos.Y = lineEnd.Y;
            halfHeight = textHeight * 0.5;
            float minLabelTop = (float)(labelPos.Y - halfHeight);
            g.DrawString(label, font, brush, labelPos, format);
            // `yScale * yRange` equals the plot height, so this tick is on the top edge at
            // `DrawRangeMax`.
            lineStart.Y = Height - (float)(yScale * yRange) - m_margins.Bottom;
            lineEnd.Y = lineStart.Y;
            g.DrawLine(pen, lineStart, lineEnd);
            label = m_yaxis.DrawRangeMax.ToString(yFormat);
            labelPos.X = lineStart.X;
            labelPos.Y = lineEnd.Y;
            float labelTop = (float)(labelPos.Y - halfHeight);
            g.DrawString(label, font, brush, labelPos, format);
            // `lastLabelBottom` starts as the bottom of the max label. Ticks then go down the
            // screen as values decrease, and each label must start below the last one drawn and
            // end above the min label.
            float lastLabelBottom = labelTop + textHeight;
            tickValue = firstTick;
            if (firstTick >= m_yaxis.DrawRangeMin)
            {
                do
                {
                    lineStart.Y = Height - (float)((tickValue - m_yaxis.DrawRangeMin) * yScale) - m_margins.Bottom;
                    lineEnd.Y = lineStart.Y;
                    g.DrawLine(pen, lineStart, lineEnd);
                    label = tickValue.ToString(yFormat);
                    labelPos.X = lineStart.X;
                    labelPos.Y = lineEnd.Y;
                    labelTop = (float)(labelPos.Y - halfHeight);
                    if (labelTop > lastLabelBottom)
                    {
                        double labelBottom = (double)labelTop + textHeight;
                        if (labelBottom < minLabelTop)
                        {
                            g.DrawString(label, font, brush, labelPos, format);
                            lastLabelBottom = (float)labelBottom;
                        }
                    }
                    axis = m_yaxis;
                    tickValue -= axis.DrawTickInterval;
                }
                while (tickValue >= axis.DrawRangeMin);
            }

            // The graphics state is saved so that the rotation affects only the y title.
            // Translating to (10, Height) and rotating 270 degrees makes text run upward along the
            // left edge. In that frame x measures distance up from the control's bottom, so half
            // the plot height plus the bottom margin centres the title on the plot.
            state = g.Save();
            format.Alignment = StringAlignment.Center;
            if (!string.IsNullOrEmpty(m_yaxis.Title))
            {
                g.TranslateTransform(10f, Height);
                g.RotateTransform(270f);
                g.DrawString(m_yaxis.Title, font, brush, (Height - m_margins.Bottom - m_margins.Top) / 2 + m_margins.Bottom, 0f, format);
                g.Restore(state);
            }
            if (!string.IsNullOrEmpty(m_xaxis.Title))
            {
                labelPos.X = (Width - m_margins.Left - m_margins.Right) / 2 + m_margins.Left;
                // The x title is centred under the plot, 16 pixels above the control's bottom.
                labelPos.Y = Height - 16;
                g.DrawString(m_xaxis.Title, font, brush, labelPos.X, labelPos.Y, format);
            }
            // Marks are brown vertical lines from the plot top to 18 pixels below its bottom edge,
            // with their labels beneath. Marks before `DrawRangeMin` are skipped. The loop stops
            // at the first mark past `DrawRangeMax`, so later marks in the list are not drawn even
            // if they are in range.
            if (m_xaxis.Marks.Count > 0)
            {
                format.LineAlignment = StringAlignment.Near;
                pen = new Pen(Color.Brown, 1f);
                brush = new SolidBrush(Color.Brown);
                double offset = -m_xaxis.DrawRangeMin;
                lineStart.Y = m_margins.Top;
                lineEnd.Y = Height + 18 - m_margins.Bottom;
                labelPos.Y = lineEnd.Y + 2f;
                int index = 0;
                if (0 < m_xaxis.Marks.Count)
                {
                    do
                    {
                        CMark mark = m_xaxis.Marks[index];
                        double position = mark.Position;
                        axis = m_xaxis;
                        if (!(position < axis.DrawRangeMin))
                        {
                            if (position > axis.DrawRangeMax)
                            {
                                break;
                            }
                            // `offset + position` is `position - DrawRangeMin`, the same mapping
                            // the ticks use.
                            lineStart.X = (float)(m_margins.Left + (offset + position) * xScale);
                            lineEnd.X = lineStart.X;
                            g.DrawLine(pen, lineStart, lineEnd);
                            labelPos.X = lineStart.X;
                            g.DrawString(mark.Label, font, brush, labelPos.X, labelPos.Y, format);
                        }
                        index++;
                    }
                    while (index < m_xaxis.Marks.Count);
                }
            }
        }

        /// <summary>
        /// Draws each visible series that has more than one counted point as a curve with tension
        /// 0, which gives straight segments. Each uses the series' `LabelColor` and
        /// `LineThickness`. The clip set here stays in force until the paint handler resets it.
        /// </summary>
        private void DrawData(Graphics g)
        {
            CSeries series;
            int endIndex;
            int startIndex;
            int dataCount;
            PointF[] points;
            int length;
            int plotHeight;
            int left;
            Pen pen;
            PointF[] scaledPoints;
            System.Drawing.Rectangle rect;
            // `plotHeight` is the height less the top margin only; subtracting the bottom margin
            // below gives the plot rectangle's height.
            plotHeight = Height - m_margins.Top;
            left = m_margins.Left;
            rect = new Rectangle(left, m_margins.Top, Width - left - m_margins.Right, plotHeight - m_margins.Bottom);

            g.SetClip(rect);
            int index = 0;
            if (0 < m_series.Count)
            {
                do
                {
                    series = m_series[index];
                    if (series.Visible)
                    {
                        dataCount = series.DataCount;
                        if (dataCount > 1)
                        {
                            points = series.Points;
                            length = points.Length;
                            // A `DataCount` larger than the array is clamped and written back to
                            // the series, so the change persists after painting.
                            if (dataCount > length)
                            {
                                series.DataCount = length;
                            }
                            startIndex = series.DataStartIndex;
                            // A start index that is negative or not below the count falls back to
                            // 0.
                            if (startIndex < 0 || startIndex >= series.DataCount)
                            {
                                startIndex = 0;
                            }
                            endIndex = series.DataEndIndex;
                            // A `DataEndIndex` of 0, or one at or past the count, means the last
                            // counted point. For example, with `DataCount` 100 and `DataEndIndex`
                            // 0 the end is 99.
                            if ((endIndex == 0) || (endIndex >= series.DataCount))
                            {
                                endIndex = series.DataCount - 1;
                            }
                            // This yields the points from `startIndex` to `endIndex`, taking every
                            // `DisplayInterval`-th one, already in pixels.
                            scaledPoints = GetScaledPoints(startIndex, endIndex, points);
                            pen = new Pen(series.LabelColor, (float)series.LineThickness);
                            if (scaledPoints.Length > 1)
                            {
                                g.DrawCurve(pen, scaledPoints, 0f);
                            }
                        }
                    }
                    index++;
                }
                while (index < m_series.Count);
            }
        }

        /// <summary>
        /// Draws horizontal lines for the y grid, then vertical lines for the x grid, at multiples
        /// of each axis's `DrawGridInterval`. Each starts from the highest multiple at or below
        /// `DrawRangeMax` and walks down to `DrawRangeMin`, using the same truncation correction
        /// for negative ranges as the ticks.
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            CAxis axis;
            double firstLine;
            double lineValue;
            Pen pen;
            PointF lineStart;
            PointF lineEnd;
            lineStart = new PointF();
            lineEnd = new PointF();
            double xRange = m_xaxis.DrawRangeMax - m_xaxis.DrawRangeMin;
            double yRange = m_yaxis.DrawRangeMax - m_yaxis.DrawRangeMin;
            double xScale = (Width - m_margins.Left - m_margins.Right) / xRange;
            double yScale = (Height - m_margins.Top - m_margins.Bottom) / yRange;
            pen = new Pen(m_gridColor);
            // Horizontal lines start and end 1 pixel inside the frame, so they do not overdraw the
            // axis and border lines.
            lineStart.X = m_margins.Left + 1;
            lineEnd.X = Width - 1 - m_margins.Right;
            axis = m_yaxis;
            // For example, a max of 9.5 with grid interval 2 gives (int)4.75 = 4, so the first
            // line is at 8.
            firstLine = ((int)(axis.DrawRangeMax / axis.DrawGridInterval)) * axis.DrawGridInterval;
            if ((axis.DrawRangeMax < 0.0) && (firstLine > axis.DrawRangeMax))
            {
                firstLine -= axis.DrawGridInterval;
            }
            lineValue = firstLine;
            if (firstLine >= axis.DrawRangeMin)
            {
                do
                {
                    lineStart.Y = Height - (float)((lineValue - m_yaxis.DrawRangeMin) * yScale) - m_margins.Bottom;
                    lineEnd.Y = lineStart.Y;
                    g.DrawLine(pen, lineStart, lineEnd);
                    axis = m_yaxis;
                    lineValue -= axis.DrawGridInterval;
                }
                while (lineValue >= axis.DrawRangeMin);
            }
            lineStart.Y = m_margins.Top + 1;
            lineEnd.Y = Height - 1 - m_margins.Bottom;
            axis = m_xaxis;
            firstLine = ((int)(axis.DrawRangeMax / axis.DrawGridInterval)) * axis.DrawGridInterval;
            if ((axis.DrawRangeMax < 0.0) && (firstLine > axis.DrawRangeMax))
            {
                firstLine -= axis.DrawGridInterval;
            }
            lineValue = firstLine;
            if (firstLine >= axis.DrawRangeMin)
            {
                do
                {
                    lineStart.X = (float)(m_margins.Left + (lineValue - axis.DrawRangeMin) * xScale);
                    lineEnd.X = lineStart.X;
                    g.DrawLine(pen, lineStart, lineEnd);
                    axis = m_xaxis;
                    lineValue -= axis.DrawGridInterval;
                }
                while (lineValue >= axis.DrawRangeMin);
            }
        }

        /// <summary>
        /// Works in two passes. The first counts visible series with a non-empty label so the
        /// legend block can be centred vertically beside the plot. The second draws each such label
        /// in its series colour, 15 pixels apart, centred in the right margin.
        /// </summary>
        private void DrawLegend(Graphics g)
        {
            int index;
            int labelCount;
            StringFormat format;
            SolidBrush brush;
            Font font;
            PointF position;
            position = new PointF();
            format = new StringFormat();
            font = new Font("Arial", 8f);
            labelCount = 0;
            index = 0;
            if (0 < m_series.Count)
            {
                do
                {
                    if (m_series[index].Visible && !string.IsNullOrEmpty(m_series[index].LabelText))
                    {
                        labelCount++;
                    }
                    index++;
                }
                while (index < m_series.Count);
            }
            if (labelCount != 0)
            {
                // The X position is the middle of the right margin; the integer division drops any
                // half pixel.
                position.X = Width - m_margins.Right / 2;
                // The block's first line is offset up by half its total height from the plot's
                // middle. For a height of 400 with 50-pixel margins and three labels: 150 - 45/2
                // (22 in integer maths) + 50 = 178.
                position.Y = (Height - m_margins.Top - m_margins.Bottom) / 2 - labelCount * 15 / 2 + m_margins.Top;
                format.Alignment = StringAlignment.Center;
                index = 0;
                if (0 < m_series.Count)
                {
                    do
                    {
                        if (m_series[index].Visible && !string.IsNullOrEmpty(m_series[index].LabelText))
                        {
                            brush = new SolidBrush(m_series[index].LabelColor);
                            g.DrawString(m_series[index].LabelText, font, brush, position, format);
                            position.Y += 15f;
                        }
                        index++;
                    }
                    while (index < m_series.Count);
                }
            }
        }

        /// <summary>
        /// The title is centred over the plot horizontally and in the middle of the top margin
        /// vertically. Nothing is drawn when the title is null or empty.
        /// </summary>
        private void DrawTitle(Graphics g)
        {
            StringFormat format;
            int left;
            SolidBrush brush;
            Font font;
            PointF position;
            position = new PointF();
            if (!string.IsNullOrEmpty(m_title))
            {
                format = new StringFormat();
                font = new Font("Arial", 8f);
                brush = new SolidBrush(Color.Black);
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                left = m_margins.Left;
                position.X = (Width - left - m_margins.Right) / 2 + left;
                position.Y = m_margins.Top / 2;
                g.DrawString(m_title, font, brush, position.X, position.Y, format);
            }
        }

        /// <summary>
        /// Converts `points[startIndex..endIndex]`, stepping by `DisplayInterval`, into pixel
        /// coordinates inside the margins. It uses the same Draw ranges as the axes and grid, so
        /// curves line up with the ticks.
        /// </summary>
        private PointF[] GetScaledPoints(int startIndex, int endIndex, PointF[] points)
        {
            int sourceIndex;
            int targetIndex;
            double steps;
            double rounded;
            PointF[] scaledPoints;
            float xScale;
            float yScale;
            float xOffset;
            float yOffset;
            float baseY;
            double left;
            PointF point;
            // The integer division makes `steps` a whole number, so the rounding and the cast give
            // back `steps`, and the array holds `steps + 1` points. For example, start 0, end 99
            // and interval 10 give 9, so 10 slots for indices 0, 10, ..., 90. Start equal to end
            // gives 1 slot.
            steps = (endIndex - startIndex) / m_displayInterval;
            if (steps > 0.0)
            {
                rounded = steps + 0.5;
            }
            else
            {
                rounded = steps - 0.5;
            }
            // When `endIndex` is below `startIndex`, the length comes out as 0 or is held at 0 by
            // `Math.Max`, and the loop below does not run, giving an empty array.
            int length = Math.Max(((int)rounded) + 1, 0);
            xScale = (float)((Width - m_margins.Left - m_margins.Right) / (m_xaxis.DrawRangeMax - m_xaxis.DrawRangeMin));
            yScale = (float)((Height - m_margins.Top - m_margins.Bottom) / (m_yaxis.DrawRangeMax - m_yaxis.DrawRangeMin));
            scaledPoints = new PointF[length];
            xOffset = (float)(-m_xaxis.DrawRangeMin);
            yOffset = (float)(-m_yaxis.DrawRangeMin);
            baseY = Height - m_margins.Bottom;
            sourceIndex = startIndex;
            targetIndex = 0;
            if (startIndex <= endIndex)
            {
                do
                {
                    point = points[sourceIndex];
                    left = m_margins.Left;
                    // X becomes `(X - DrawRangeMin) * xScale` plus the left margin. Y is measured
                    // upward from the plot's bottom edge. With a range of 0 to 10 over 400 pixels
                    // and a 50-pixel margin, X = 2.5 maps to 150.
                    scaledPoints[targetIndex] = new PointF((float)(((double)point.X + xOffset) * xScale + left), (float)(baseY - ((double)point.Y + yOffset) * yScale));
                    sourceIndex += m_displayInterval;
                    targetIndex++;
                }
                while (sourceIndex <= endIndex);
            }
            return scaledPoints;
        }

        /// <summary>
        /// Draws grid, axes, curves, legend and title, then the zoom box while one is being
        /// dragged. Nothing is drawn between BeginUpdate and EndUpdate.
        /// </summary>
        private void ecGraph_Paint(object sender, PaintEventArgs e)
        {
            Graphics g;
            if (m_disablePaint)
            {
                return;
            }
            g = e.Graphics;
            // `PrepDrawing` must run before any drawing, because every draw method reads the Draw
            // ranges and intervals it sets.
            PrepDrawing();
            DrawGrid(g);
            DrawAxes(g);
            DrawData(g);
            // The clip is cleared after the curves so that the legend and title, which sit in the
            // margins, are not cut off.
            g.ResetClip();
            DrawLegend(g);
            DrawTitle(g);
            // The zoom box is shown only while a zoom drag is in progress and has non-zero width
            // and height. It is drawn dashed in the control's `ForeColor`.
            if (m_zoomSizing && m_mouseDown && m_zoomRect.Width > 0 && m_zoomRect.Height > 0)
            {
                using (Pen pen = new Pen(ForeColor))
                {
                    pen.DashStyle = DashStyle.Dash;
                    g.DrawRectangle(pen, m_zoomRect);
                }
            }
        }

        /// <summary>
        /// Inverts the mapping in `GetScaledPoints`, turning a client pixel into data units from
        /// the current Draw ranges. Y is counted upward from the plot's bottom edge. For example, a
        /// range of 0 to 10 over 400 pixels gives 0.025 per pixel, so pixel x 150 with a 50-pixel
        /// left margin maps to 2.5.
        /// </summary>
        private void PixelsToData(int pixelX, int pixelY, out float pointX, out float pointY)
        {
            double pixels;
            double xPerPixel;
            double yPerPixel;
            pixels = Width - m_margins.Left - m_margins.Right;
            xPerPixel = Math.Abs(XAxis.DrawRangeMax - XAxis.DrawRangeMin) / pixels;
            pointX = (float)(XAxis.DrawRangeMin + (pixelX - m_margins.Left) * xPerPixel);
            pixels = Height - m_margins.Top - m_margins.Bottom;
            yPerPixel = Math.Abs(YAxis.DrawRangeMax - YAxis.DrawRangeMin) / pixels;
            pixels = Height - pixelY - m_margins.Bottom;
            pointY = (float)(YAxis.DrawRangeMin + yPerPixel * pixels);
        }

        /// <summary>
        /// Sets each axis's `DrawRangeMin`, `DrawRangeMax`, `DrawGridInterval` and
        /// `DrawTickInterval`. Without a zoom, an axis with `AutoRange` off copies its fixed
        /// settings. Auto-ranged axes, and both axes while zoomed, take their extents from the zoom
        /// ranges or from the visible series data. They get an interval of 1, 2, 5 or 10 times a
        /// power of ten, aiming at about ten steps.
        /// </summary>
        private void PrepDrawing()
        {
            double interval;
            double step;
            float maxY;
            float maxX;
            float minY;
            float minX;
            double range;
            int factor;
            double exponent;
            double magnitude;
            int endIndex;
            int startIndex;
            int dataCount;
            int pointIndex;
            bool hasData = false;
            PointF point;
            point = new PointF();
            if (!m_zoomActive)
            {
                if (!XAxis.AutoRange)
                {
                    XAxis.DrawRangeMin = XAxis.RangeMin;
                    XAxis.DrawRangeMax = XAxis.RangeMax;
                    XAxis.DrawGridInterval = XAxis.GridInterval;
                    XAxis.DrawTickInterval = XAxis.TickInterval;
                }
                if (!YAxis.AutoRange)
                {
                    YAxis.DrawRangeMin = YAxis.RangeMin;
                    YAxis.DrawRangeMax = YAxis.RangeMax;
                    YAxis.DrawGridInterval = YAxis.GridInterval;
                    YAxis.DrawTickInterval = YAxis.TickInterval;
                }
                // When neither axis is auto-ranged and no zoom is active, the fixed settings
                // copied above are final.
                if ((XAxis.AutoRange == false) && (YAxis.AutoRange == false))
                {
                    return;
                }
            }
            // A zoom overrides `AutoRange` for both axes: the stored zoom ranges become the
            // extents, and no data is scanned.
            if (m_zoomActive)
            {
                minX = (float)XAxis.ZoomRangeMin;
                maxX = (float)XAxis.ZoomRangeMax;
                minY = (float)YAxis.ZoomRangeMin;
                maxY = (float)YAxis.ZoomRangeMax;
            }
            else
            {
                // The sentinels start far outside normal data so that the first contributing point
                // replaces each of them.
                minY = 1E+08f;
                minX = 1E+08f;
                maxY = -1E+08f;
                maxX = -1E+08f;
                int index = 0;
                if (0 < m_series.Count)
                {
                    do
                    {
                        CSeries series = m_series[index];
                        if (series.Visible)
                        {
                            // The count is limited to the array length here without changing the
                            // series, unlike in `DrawData`.
                            dataCount = Math.Min(series.DataCount, series.Points.Length);
                            if (dataCount > 1)
                            {
                                startIndex = series.DataStartIndex;
                                if (startIndex < 0 || startIndex >= dataCount)
                                {
                                    startIndex = 0;
                                }
                                endIndex = series.DataEndIndex;
                                if ((endIndex == 0) || (endIndex >= dataCount))
                                {
                                    endIndex = dataCount - 1;
                                }
                                // Only a series whose range spans at least three points adds to
                                // the extents. Start 0 and end 1 are skipped, even though
                                // `DrawData` still draws such a two-point series.
                                if ((endIndex - startIndex) > 1)
                                {
                                    pointIndex = startIndex;
                                    if (startIndex <= endIndex)
                                    {
                                        hasData = true;
                                        do
                                        {
                                            point = series.Points[pointIndex];
                                            if (((double)point.X) < ((double)minX))
                                            {
                                                minX = point.X;
                                            }
                                            if (((double)point.X) > ((double)maxX))
                                            {
                                                maxX = point.X;
                                            }
                                            if (((double)point.Y) < ((double)minY))
                                            {
                                                minY = point.Y;
                                            }
                                            if (((double)point.Y) > ((double)maxY))
                                            {
                                                maxY = point.Y;
                                            }
                                            pointIndex++;
                                        }
                                        while (pointIndex <= endIndex);
                                    }
                                }
                            }
                        }
                        index++;
                    }
                    while (index < m_series.Count);
                }
                // When no series contributed, both axes fall back to their fixed settings,
                // including an axis that is auto-ranged.
                if (!hasData)
                {
                    XAxis.DrawRangeMin = XAxis.RangeMin;
                    XAxis.DrawRangeMax = XAxis.RangeMax;
                    XAxis.DrawGridInterval = XAxis.GridInterval;
                    XAxis.DrawTickInterval = XAxis.TickInterval;
                    YAxis.DrawRangeMin = YAxis.RangeMin;
                    YAxis.DrawRangeMax = YAxis.RangeMax;
                    YAxis.DrawGridInterval = YAxis.GridInterval;
                    YAxis.DrawTickInterval = YAxis.TickInterval;
                    return;
                }
            }
            // `AutoRangeMin` sets a minimum span. A negative minimum smaller in size than it is
            // pushed out to `-AutoRangeMin`, and a maximum below it is raised to it. With
            // `AutoRangeMin` 5, data from -2 to 3 becomes -5 to 5. The constructor default of
            // -999999 leaves ordinary data unchanged. This x clamp also applies while zoomed.
            if (XAxis.AutoRange)
            {
                if ((minX < 0f) && (-minX < XAxis.AutoRangeMin))
                {
                    minX = (float)(-XAxis.AutoRangeMin);
                }
                if (maxX < XAxis.AutoRangeMin)
                {
                    maxX = (float)XAxis.AutoRangeMin;
                }
            }
            // A span under 0.01 is widened by 0.1 on each side unless both ends are exactly 0. A
            // span that is still zero falls back to the fixed settings.
            if (XAxis.AutoRange || m_zoomActive)
            {
                range = ((double)maxX) - (double)minX;
                if (Math.Abs(range) < 0.01)
                {
                    if ((maxX != 0f) || (minX != 0f))
                    {
                        maxX += (float)0.1;
                        minX -= (float)0.1;
                        range = ((double)maxX) - (double)minX;
                    }
                }
                if (range != 0.0)
                {
                    // Picks an interval near a tenth of the span. `magnitude` is the largest power
                    // of ten at or below `step`. `factor` is `step / magnitude` rounded, then
                    // snapped up to 2, 5 or 10, with 1 kept. A span of 37 gives a step of 3.7,
                    // factor 4, then 5, so the interval is 5. A span of 0.2 gives 0.02, magnitude
                    // 0.01 and factor 2, so the interval is 0.02.
                    step = range / 10.0;
                    exponent = Math.Floor(Math.Log10(step));
                    magnitude = Math.Pow(10.0, exponent);
                    factor = (int)((step / magnitude) + 0.5);
                    if (factor > 5.0)
                    {
                        factor = 10;
                    }
                    else if (factor > 2.0)
                    {
                        factor = 5;
                    }
                    else if (factor > 1.0)
                    {
                        factor = 2;
                    }
                    interval = factor * magnitude;
                    // `MinToMax` keeps the exact extents. `NearestInterval` truncates each end
                    // toward zero to a multiple of the interval, then adds one interval outward
                    // below when the min is negative and above when the max is positive. With
                    // interval 5, -12 to 33 becomes -10 - 5 = -15 and 30 + 5 = 35.
                    if (XAxis.AutoRangeType == EAutoRangeType.MinToMax)
                    {
                        XAxis.DrawRangeMin = minX;
                        XAxis.DrawRangeMax = maxX;
                    }
                    else
                    {
                        double lowerPad;
                        double upperPad;
                        if (minX < 0f)
                        {
                            lowerPad = interval;
                        }
                        else
                        {
                            lowerPad = 0.0;
                        }
                        XAxis.DrawRangeMin = (((int)(minX / interval)) * interval) - lowerPad;
                        if (maxX > 0f)
                        {
                            upperPad = interval;
                        }
                        else
                        {
                            upperPad = 0.0;
                        }
                        XAxis.DrawRangeMax = (((int)(maxX / interval)) * interval) + upperPad;
                    }
                    // Grid and ticks share the computed interval, replacing the axis's configured
                    // `GridInterval` and `TickInterval` for this paint.
                    XAxis.DrawGridInterval = interval;
                    XAxis.DrawTickInterval = interval;
                }
                else
                {
                    XAxis.DrawRangeMin = XAxis.RangeMin;
                    XAxis.DrawRangeMax = XAxis.RangeMax;
                    XAxis.DrawGridInterval = XAxis.GridInterval;
                    XAxis.DrawTickInterval = XAxis.TickInterval;
                }
            }
            // Unlike the x clamp, the y clamp is skipped while zoomed, and the maximum is raised
            // only when it is positive.
            if (YAxis.AutoRange && !m_zoomActive)
            {
                if ((minY < 0f) && (-minY < YAxis.AutoRangeMin))
                {
                    minY = (float)(-YAxis.AutoRangeMin);
                }
                if ((maxY > 0f) && (maxY < YAxis.AutoRangeMin))
                {
                    maxY = (float)YAxis.AutoRangeMin;
                }
            }
            if (YAxis.AutoRange || m_zoomActive)
            {
                range = ((double)maxY) - (double)minY;
                if (Math.Abs(range) < 0.01)
                {
                    if ((maxY != 0f) || (minY != 0f))
                    {
                        maxY += (float)0.1;
                        minY -= (float)0.1;
                        range = ((double)maxY) - (double)minY;
                    }
                }
                if (range != 0.0)
                {
                    step = range / 10.0;
                    exponent = Math.Floor(Math.Log10(step));
                    magnitude = Math.Pow(10.0, exponent);
                    factor = (int)((step / magnitude) + 0.5);
                    if (factor > 5.0)
                    {
                        factor = 10;
                    }
                    else if (factor > 2.0)
                    {
                        factor = 5;
                    }
                    else if (factor > 1.0)
                    {
                        factor = 2;
                    }
                    interval = factor * magnitude;
                    if (YAxis.AutoRangeType == EAutoRangeType.MinToMax)
                    {
                        YAxis.DrawRangeMin = minY;
                        YAxis.DrawRangeMax = maxY;
                    }
                    else
                    {
                        double lowerPad;
                        double upperPad;
                        if (minY < 0f)
                        {
                            lowerPad = interval;
                        }
                        else
                        {
                            lowerPad = 0.0;
                        }
                        YAxis.DrawRangeMin = (((int)(minY / interval)) * interval) - lowerPad;
                        if (maxY > 0f)
                        {
                            upperPad = interval;
                        }
                        else
                        {
                            upperPad = 0.0;
                        }
                        YAxis.DrawRangeMax = (((int)(maxY / interval)) * interval) + upperPad;
                    }
                    YAxis.DrawGridInterval = interval;
                    YAxis.DrawTickInterval = interval;
                }
                else
                {
                    YAxis.DrawRangeMin = YAxis.RangeMin;
                    YAxis.DrawRangeMax = YAxis.RangeMax;
                    YAxis.DrawGridInterval = YAxis.GridInterval;
                    YAxis.DrawTickInterval = YAxis.TickInterval;
                }
            }
        }

        /// <summary>
        /// Repaints the control immediately. `EndUpdate` uses it. When called off the control's
        /// thread, `Invoke` re-enters this method on that thread and blocks until the repaint
        /// finishes.
        /// </summary>
        private static void RefreshControl(ecGraph graph)
        {
            if (graph.InvokeRequired)
            {
                object[] args = new object[1];
                args[0] = graph;
        
                graph.Invoke(new RefreshControlDelegate(RefreshControl), args);
            }
            else
            {
                graph.Refresh();
            }
        }
    }
}

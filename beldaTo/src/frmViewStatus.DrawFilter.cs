/*
 * Handles layout, history refresh, disposal and one grid's custom cell drawing for frmViewStatus.
 * On resize, the tab control grows to fill the client area with a 10-pixel margin. Each tab's
 * group box and the grid, panel or force editor inside it are stretched the same way, except while
 * m_loading is set. Changing the time zone reloads the history grid. CDrawFilter1 draws a bordered
 * percentage bar in column 3, coloured by part type and consumption. Dispose calls NormalClose
 * before the base disposal.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinToolbars;
using ecForce;

namespace beldaTo
{
    internal partial class frmViewStatus : System.Windows.Forms.Form
	{
        //******************************************************************************
		private void frmViewStatus_Resize(object sender, System.EventArgs e)
		{
            // One size is computed from gboxGeneral's Left and Top and given to every group box.
            // So each box is sized as if it sat at that same offset inside the tab control.
            System.Drawing.Size sz = new System.Drawing.Size();
			// Nothing is resized while m_loading is true. For example, with an 800x600 client area
			// and tabStatus at (8,8), the tab control becomes 782x582, leaving 10 pixels on the
			// right and bottom.
			if(m_loading == false)
			{
				((System.Windows.Forms.Control)(this.tabStatus)).Size = new System.Drawing.Size(this.ClientRectangle.Width-((System.Windows.Forms.Control)(this.tabStatus)).Left-10, this.ClientRectangle.Height-((System.Windows.Forms.Control)(this.tabStatus)).Top-10);
			
				// adjust size of TabPage controls

				sz = new System.Drawing.Size(((System.Windows.Forms.Control)(this.tabStatus)).Width-((System.Windows.Forms.Control)(this.gboxGeneral)).Left-10, 
											 ((System.Windows.Forms.Control)(this.tabStatus)).Height-((System.Windows.Forms.Control)(this.gboxGeneral)).Top-10);
				((System.Windows.Forms.Control)(this.gboxGeneral)).Size = sz;

				((System.Windows.Forms.Control)(this.dgGeneral)).Size = new System.Drawing.Size(((System.Windows.Forms.Control)(this.gboxGeneral)).Width+(-10)-((System.Windows.Forms.Control)(this.dgGeneral)).Left, 
																					((System.Windows.Forms.Control)(this.gboxGeneral)).Height+(-10)-((System.Windows.Forms.Control)(this.dgGeneral)).Top);

				((System.Windows.Forms.Control)(this.gboxHistory)).Size = sz;

				((System.Windows.Forms.Control)(this.dgHistory)).Size = new System.Drawing.Size(((System.Windows.Forms.Control)(this.gboxHistory)).Width+(-10)-((System.Windows.Forms.Control)(this.dgHistory)).Left, 
																					((System.Windows.Forms.Control)(this.gboxHistory)).Height+(-10)-((System.Windows.Forms.Control)(this.dgHistory)).Top);

				((System.Windows.Forms.Control)(this.gboxIO)).Size = sz;

				((System.Windows.Forms.Control)(this.gboxPointFile)).Size = sz;

				((System.Windows.Forms.Control)(this.dgPoints)).Size = new System.Drawing.Size(((System.Windows.Forms.Control)(this.gboxPointFile)).Width+(-10)-((System.Windows.Forms.Control)(this.dgPoints)).Left, 
																					  ((System.Windows.Forms.Control)(this.gboxPointFile)).Height+(-10)-((System.Windows.Forms.Control)(this.dgPoints)).Top);

				((System.Windows.Forms.Control)(this.gboxRobot)).Size = sz;
                
                ((System.Windows.Forms.Control)(this.dgRobot)).Size = new System.Drawing.Size(((System.Windows.Forms.Control)(this.gboxRobot)).Width+(-10)-((System.Windows.Forms.Control)(this.dgRobot)).Left, ((System.Windows.Forms.Control)(this.gboxRobot)).Height+(-10)-((System.Windows.Forms.Control)(this.dgRobot)).Top);
				((System.Windows.Forms.Control)(this.gboxSourceFile)).Size = sz;

				((System.Windows.Forms.Control)(this.panSourceFile)).Size = new System.Drawing.Size(((System.Windows.Forms.Control)(this.gboxSourceFile)).Width+(-10)-((System.Windows.Forms.Control)(this.panSourceFile)).Left, 
																					((System.Windows.Forms.Control)(this.gboxSourceFile)).Height+(-10)-((System.Windows.Forms.Control)(this.panSourceFile)).Top);

				((System.Windows.Forms.Control)(this.gboxIOInstalled)).Size = sz;

				((System.Windows.Forms.Control)(this.gboxIORemote)).Size = sz;

               	((System.Windows.Forms.Control)(this.gboxTasks)).Size = sz;

				((System.Windows.Forms.Control)(this.dgTasks)).Size = new System.Drawing.Size(((System.Windows.Forms.Control)(this.gboxTasks)).Width+(-10)-((System.Windows.Forms.Control)(this.dgTasks)).Left, 
																					  ((System.Windows.Forms.Control)(this.gboxTasks)).Height+(-10)-((System.Windows.Forms.Control)(this.dgTasks)).Top);

				((System.Windows.Forms.Control)(this.gboxForceFile)).Size = sz;

				((System.Windows.Forms.Control)(this.m_ctlForceEditor)).Size = new System.Drawing.Size(((System.Windows.Forms.Control)(this.gboxForceFile)).Width+(-10)-((System.Windows.Forms.Control)(this.m_ctlForceEditor)).Left, 
																					        ((System.Windows.Forms.Control)(this.gboxForceFile)).Height+(-10)-((System.Windows.Forms.Control)(this.m_ctlForceEditor)).Top);
			}
		}

        //******************************************************************************
		private void cmbTimeZone_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Any change of time zone rebuilds the whole history grid through LoadHistoryGrid.
			LoadHistoryGrid();
		}

        //*********************************************************************************
        // DrawFilter class used to draw filled rectangles in a grid cell.
        private class CDrawFilter1 : MyGridDrawFilter
        {
            /// <summary>
            /// Every path returns false. For an Infragistics draw filter, that leaves the grid's
            /// own drawing for the phase in place, and the bar and label are drawn in addition to
            /// it.
            /// </summary>
            public override bool DrawElement(Infragistics.Win.DrawPhase drawPhase, ref Infragistics.Win.UIElementDrawParams drawParams)
            {
                // Only the column with index 3 gets a bar. Every other column returns at once.
                int index = ((UltraGridColumn)drawParams.Element.GetContext()).Index;
                if (index != 3)
                    return false;
                CellUIElement element = (CellUIElement)drawParams.Element;

                Pen pen = new Pen(Color.Black, 1);
                // All three values are read by key from the same row. The direct casts require the
                // cells to hold a float, an EHealthStatus and a SolneLinPartType.
                float percent = (float)element.Row.Cells["Consumption Value"].Value;
                CController.EHealthStatus healthStatus = (CController.EHealthStatus)element.Row.Cells["Health Status"].Value;
                CController.SolneLinPartType robotPartType = (CController.SolneLinPartType)element.Row.Cells["Part Type"].Value;
                
                Brush blackBrush = new SolidBrush(Color.Black);

                // The bar is inset 5 pixels on each side. For example, a 110x30 cell gives a
                // 100x20 outline starting at Left+5, Top+5.
                int nWidth = drawParams.Element.Rect.Width - 10;
                int nHeight = drawParams.Element.Rect.Height - 10;

                System.Drawing.Rectangle rect = new Rectangle( drawParams.Element.Rect.Left + 5,
                                                               drawParams.Element.Rect.Top + 5,
                                                               nWidth,
                                                               nHeight);

                // Draw outer rectangle
                drawParams.Graphics.DrawRectangle(pen, rect);

                // A row whose health status has the enum's default value gets only the empty
                // outline, with no fill and no label.
                if (healthStatus != default(CController.EHealthStatus))
                {
                    // Moving the fill one pixel right and down, and trimming one pixel of height,
                    // keeps it inside the 1-pixel outline instead of covering it.
                    rect.Height = rect.Height - 1;
                    rect.X = rect.X + 1;
                    rect.Y = rect.Y + 1;

                    // The cast truncates toward zero, so 87.9 shows as "87%".
                    string label = string.Format("{0}%", (int)percent);
                    System.Drawing.Color colorDraw;
                    Brush TextBrush;

                    // Batteries have a single limit: 100 percent or more draws a full red bar.
                    // Anything lower draws a green bar proportional to the value.
                    if (robotPartType == CController.SolneLinPartType.Battery)
                    {
                        // One pixel is taken off the width because the fill starts one pixel right
                        // of the outline. This makes the full bar stop before the right border.
                        if (percent >= 100)
                        {
                            rect.Width = rect.Width - 1;
                            colorDraw = Color.Red;
                            TextBrush = new SolidBrush(Color.White);
                        }
                        else
                        {
                            // Adding or subtracting 0.5 before the int cast rounds half away from
                            // zero. For example, nWidth 100 and percent 37.6 give 37.6 + 0.5 =
                            // 38.1, so the width is 38.
                            double w0 = (double)nWidth * percent / 100;
                            if (w0 > 0)
                                w0 += 0.5;
                            else
                                w0 -= 0.5;

                            rect.Width = (int)w0;
                            // The clamp keeps a near-full bar off the border. For example, 99.9
                            // percent of 100 rounds to 100 and is cut back to 99.
                            if (rect.Width > nWidth - 1)
                                rect.Width = nWidth - 1;
                            colorDraw = Color.LightGreen;
                            TextBrush = new SolidBrush(Color.Black);
                        }
                    }
                    else
                    {
                        // Other parts have three bands: 500 or more draws a full red bar, 100 to
                        // 499 a full yellow bar, and below 100 a proportional green bar. For
                        // example, 250 percent gives yellow.
                        if (percent >= 500)
                        {
                            rect.Width = rect.Width - 1;
                            colorDraw = Color.Red;
                            TextBrush = new SolidBrush(Color.White);
                        }
                        else if (percent >= 100)
                        {
                            rect.Width = rect.Width - 1;
                            colorDraw = Color.Yellow;
                            TextBrush = new SolidBrush(Color.Black);
                        }
                        else
                        {
                            // Same rounding and clamping as the battery case. For example, nWidth
                            // 80 and percent 50 give 40.5, so the width is 40.
                            double w0 = (double)nWidth * percent / 100;
                            if (w0 > 0)
                                w0 += 0.5;
                            else
                                w0 -= 0.5;

                            rect.Width = (int)w0;
                            if (rect.Width > nWidth - 1)
                                rect.Width = nWidth - 1;
                            colorDraw = Color.LightGreen;
                            TextBrush = new SolidBrush(Color.Black);
                        }
                    }

                    // The fill colour comes from whichever band was chosen above.
                    Brush brush = new SolidBrush(colorDraw);

                    // Fill the rectangle
                    drawParams.Graphics.FillRectangle(brush, rect);

                    Font drawFont = new Font("MS Sans Serif", 10);
                    StringFormat drawFormat = new StringFormat();
                    drawFormat.Alignment = StringAlignment.Center;
                    drawFormat.LineAlignment = StringAlignment.Center;
                    // The text centre uses nWidth and nHeight rather than the filled width. So the
                    // label stays centred on the whole bar, whether the fill is short or full.
                    drawParams.Graphics.DrawString(label, drawFont, TextBrush, rect.Left+nWidth/2, rect.Top+nHeight/2, drawFormat);
                }

                return false;
            }
        }

        //**********************************************************************************
		protected override void Dispose( bool disposing )
		{
			// In the disposing path, the finally block makes base disposal run even if NormalClose
			// throws. The finalizer path skips NormalClose and disposes the base only.
			if ( disposing == true )
			{
				try
				{
					NormalClose();
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
				base.Dispose( false );
		}
	}
}

/*
 * A horizontal two-thumb range selector drawn with the visual-style trackbar renderer: two thumbs
 * sit on a tick scale, and a highlight bar fills the span between them. The constructor sets the
 * size and calls Initialize, which lays out the track, tick and thumb rectangles; OnResize later
 * rescales the widths and thumb positions. Mouse down grabs a thumb, mouse move steps the grabbed
 * thumb one tick at a time and raises that thumb's event, and mouse up releases it. Positions are
 * tick indices, which GetCurrTick1XCoord and GetCurrTick2XCoord turn into pixels. Without
 * visual-style support nothing is laid out, drawn or handled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.VisualStyles;


namespace beldaNor
{
    public class ecTrackbar : System.Windows.Forms.Control
    {
		// event declarations
		public class ThumbPosChangedEventArgs : System.EventArgs
		{
			/// <summary>
			/// Tick index of the thumb after the move.
			/// </summary>
			public int Position;

			public ThumbPosChangedEventArgs(int position)
			{
                Position = position;
			}
		}

        /// <summary>
        /// Raised only when a drag moves thumb 1; setting Thumb1Pos does not raise it.
        /// </summary>
        public event ThumbPosChangedEventHandler Thumb1PosChanged;
        public delegate void ThumbPosChangedEventHandler(object sender, ThumbPosChangedEventArgs e);
        public event ThumbPosChangedEventHandler Thumb2PosChanged;


       	// members
		private int m_numberTicks;
		private bool m_showRangeBar;
		/// <summary>
		/// Set by Initialize and widened by OnResize; the tick row is inset 4 pixels inside each
		/// end of the track.
		/// </summary>
		private System.Drawing.Rectangle m_trackRectangle;
		private System.Drawing.Rectangle m_ticksRectangle;
		private System.Drawing.Rectangle m_thumb1Rectangle;
		private System.Drawing.Rectangle m_thumb2Rectangle;
		/// <summary>
		/// Thumb positions as tick indices, not pixels.
		/// </summary>
		private int m_currTick1Pos;
		private int m_currTick2Pos;
        private bool m_thumb1Clicked;
		private bool m_thumb2Clicked;
		/// <summary>
		/// Drives the look: Pressed while held, Hot under the pointer, Normal otherwise.
		/// </summary>
		private TrackBarThumbState m_thumb1State;
        private TrackBarThumbState m_thumb2State;

		//------------
		// constructor
		//------------
		public ecTrackbar()
		{
			// set defaults
			m_numberTicks = 20;
			m_showRangeBar = true;

			// misc
			DoubleBuffered = true;
			Width = 200;
			Height = 40;

			// Width and Height are set first because Initialize sizes from ClientRectangle: at 200
			// pixels the track starts at x 2 and is 196 wide, and the tick row starts at x 6 and
			// is 188 wide.
			Initialize();
		}

		
		public int NumberOfTicks
		{
			get
			{
				return m_numberTicks;
			}

			set
			{
				// Only repaints; the thumbs keep their old pixel positions until a setter, a
				// resize or a drag recomputes them.
				m_numberTicks = value;
				Invalidate();
			}
		}

		public int Thumb1Pos
		{
			get
			{
				return m_currTick1Pos;
			}

			set
			{
				// check if we are in range
				int last = NumberOfTicks;
				// Clamped to the range 0 to NumberOfTicks: 25 with 20 ticks stores 20, and -3
				// stores 0.
				if (value > last)
				{
                    value = last;
				}
				else if (value < 0)
				{
					value = 0;
				}

				// move position
				m_currTick1Pos = value;
				// Recentres the thumb on its tick; no position event is raised here.
				int midPoint = m_thumb1Rectangle.Width / 2;
                m_thumb1Rectangle.X = GetCurrTick1XCoord() - midPoint;

                Invalidate();
			}
		}

		public int Thumb2Pos
		{
			get
			{
				return m_currTick2Pos;
			}

			set
			{
				// check if we are in range
				int last = NumberOfTicks;
				// Same clamping as Thumb1Pos; the value is not checked against thumb 1.
				if (value > last)
				{
                    value = last;
				}
				else if (value < 0)
				{
					value = 0;
				}

				// move position
				m_currTick2Pos = value;
				int midPoint = m_thumb2Rectangle.Width / 2;
				m_thumb2Rectangle.X = GetCurrTick2XCoord() - midPoint;

				Invalidate();
			}
		}

		public bool ShowRangeBar
		{
			get
			{
				return m_showRangeBar;
			}
			set
			{
				// Initialize reads this only from the constructor to place the track, so a later
				// change affects only whether OnPaint draws the bar, at the next repaint.
				m_showRangeBar = value;
			}
		}

		//-------
		// events
		//-------

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (TrackBarRenderer.IsSupported)
			{
				// Thumb 1 is tested first, so where the two thumbs overlap a click grabs thumb 1.
				if (m_thumb1Rectangle.Contains(e.Location))
				{
					m_thumb1Clicked = true;
					m_thumb1State = TrackBarThumbState.Pressed;
				}
				else if (m_thumb2Rectangle.Contains(e.Location))
				{
					m_thumb2Clicked = true;
					m_thumb2State = TrackBarThumbState.Pressed;
				}

				Invalidate();
			}
		}


		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			bool m_click = true;

			if (TrackBarRenderer.IsSupported)
			{
				// Pixels between neighbouring ticks: a 188-pixel row with 20 ticks gives 188 / 19
				// ≈ 9.89.
				float tickWidth;
				
				// number of pixels between ticks
				tickWidth = m_ticksRectangle.Width / ((float)(NumberOfTicks) - 1);

				// move thumb1 if clicked
				if (m_thumb1Clicked == m_click)
				{
					int leftPos;
					leftPos = GetCurrTick1XCoord();
					int oldPos = m_currTick1Pos;

					int ticks = NumberOfTicks;
					// Steps right once the pointer passes the next tick, stopping one tick short
					// of thumb 2; steps left once the pointer is more than half a tick left. Each
					// move event steps at most one tick.
					if (m_currTick1Pos < ticks - 1 && m_currTick1Pos < m_currTick2Pos -1 && e.X > (int)tickWidth + leftPos)
					{
						m_currTick1Pos++;
					}
					else if (m_currTick1Pos > 0 && e.X < leftPos - (int)(tickWidth * 0.5))
					{
						m_currTick1Pos--;
					}

					// move thumb
					if (m_currTick1Pos != oldPos)
					{
						// Reached only when the index changed, so motion within one tick raises
						// nothing.
						int midPoint = m_thumb1Rectangle.Width / 2;
						m_thumb1Rectangle.X = GetCurrTick1XCoord() - midPoint;
						Thumb1PosChanged?.Invoke(this, new ThumbPosChangedEventArgs(m_currTick1Pos));
					}
                }
				else
				{
                    // Hover feedback while this thumb is not being dragged.
                    m_thumb1State = m_thumb1Rectangle.Contains(e.Location) ? TrackBarThumbState.Hot :
						TrackBarThumbState.Normal;
				}

				// move thumb2 if clicked
				if (m_thumb2Clicked == m_click)
				{
					int leftPos;
					leftPos = GetCurrTick2XCoord();
					int oldPos = m_currTick2Pos;

					int ticks = NumberOfTicks;
					// Thumb 2 can step right up to the last tick; stepping left stops one tick
					// after thumb 1, so the two thumbs keep distinct ticks.
					if (m_currTick2Pos < ticks - 1 && e.X > (int)tickWidth + leftPos)
					{
						m_currTick2Pos++;
					}
					else if (m_currTick2Pos > 0 && m_currTick2Pos >  m_currTick1Pos +1 && e.X < leftPos - (int)(tickWidth * 0.5))
					{
						m_currTick2Pos--;
					}

					// move thumb
					if (m_currTick2Pos != oldPos)
					{
						int midPoint = m_thumb2Rectangle.Width / 2;
						m_thumb2Rectangle.X = GetCurrTick2XCoord() - midPoint;
						Thumb2PosChanged?.Invoke(this, new ThumbPosChangedEventArgs(m_currTick2Pos));
					}
				}
				else
				{
					m_thumb2State = m_thumb2Rectangle.Contains(e.Location) ? TrackBarThumbState.Hot :
						TrackBarThumbState.Normal;
				}

				Invalidate();
			}
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			bool m_click = true;

            if (TrackBarRenderer.IsSupported)
			{
				// Only one thumb is released per mouse up, with thumb 1 checked first.
				if (m_thumb1Clicked == m_click)
				{
                    // Released inside the track less one thumb width, the thumb turns Hot and
                    // repaints; elsewhere only the grab clears, and the Pressed look stays until
                    // the next mouse move sets Hot or Normal.
                    if (e.Location.X > m_trackRectangle.X && 
						e.Location.X < (m_trackRectangle.X - m_thumb1Rectangle.Width + m_trackRectangle.Width))
					{
						m_thumb1Clicked = false;
						m_thumb1State = TrackBarThumbState.Hot;

						Invalidate();
					}
					else
						m_thumb1Clicked = false;
				}
				else if (m_thumb2Clicked == m_click)
				{
					if (e.Location.X > m_trackRectangle.X &&
                        e.Location.X < (m_trackRectangle.X - m_thumb2Rectangle.Width + m_trackRectangle.Width))
					{
						m_thumb2Clicked = false;
						m_thumb2State = TrackBarThumbState.Hot;

						Invalidate();
					}
					else
						m_thumb2Clicked = false;
				}
			}
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			if (TrackBarRenderer.IsSupported)
			{
				Graphics g = e.Graphics;
				TrackBarRenderer.DrawHorizontalTrack(g, m_trackRectangle);
				// The thumbs are drawn before the ticks, and the range bar is drawn last, over
				// whatever it covers.
				TrackBarRenderer.DrawTopPointingThumb(g, m_thumb1Rectangle, m_thumb1State);
				TrackBarRenderer.DrawTopPointingThumb(g, m_thumb2Rectangle, m_thumb2State);
				TrackBarRenderer.DrawHorizontalTicks(g, m_ticksRectangle, m_numberTicks, EdgeStyle.Raised);

                // draw range bar
                if (m_showRangeBar)
                {
                    System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.SystemColors.Highlight);

                    System.Drawing.Rectangle rabrush = new System.Drawing.Rectangle();

                    // The bar spans from thumb 1's tick to thumb 2's: ticks 0 and 10 of 20 on a
                    // 188-pixel row at x 6 give x 6 and width 99.
                    rabrush.X = GetCurrTick1XCoord();
					rabrush.Width = GetCurrTick2XCoord() - rabrush.X;
                    rabrush.Y = 2;
					rabrush.Height = 14;

					g.FillRectangle(brush, rabrush);
				}
			}
		}

		protected override void OnResize(EventArgs e)
		{
			System.Drawing.Rectangle rect = ClientRectangle;
			// Only the widths and thumb x positions follow the new size; the y positions stay
			// where Initialize put them.
			m_trackRectangle.Width = rect.Width - 4;
			m_ticksRectangle.Width = m_trackRectangle.Width - 8;

			int midPoint = m_thumb1Rectangle.Width / 2;
			m_thumb1Rectangle.X = GetCurrTick1XCoord() - midPoint;
			m_thumb1Rectangle.Y = m_trackRectangle.Y - 8;

			midPoint = m_thumb2Rectangle.Width / 2;
			m_thumb2Rectangle.X = GetCurrTick2XCoord() - midPoint;
			m_thumb2Rectangle.Y = m_trackRectangle.Y - 8;

			Invalidate();
		}

		//----------------------------------------------
		// return x coordinate of current tick1 position
		//----------------------------------------------

		private int GetCurrTick1XCoord()
		{
			// With no ticks, the result is x 0, the control's left edge, not the start of the tick
			// row.
			if (NumberOfTicks == 0)
			{
				return 0;
			}

			//Compute the number of pixels between each tick
			float tickWidth = m_ticksRectangle.Width / ((float)(NumberOfTicks) - 1);

			//Compute the distance from the left tick to our current pos.
			int m_posDistanceFromLeft = (int)System.Math.Round(m_currTick1Pos * tickWidth);

			// Index times spacing, rounded, plus the row's left edge: tick 10 of 20 gives 6 +
			// round(98.95) = 105.
			return m_ticksRectangle.Left + m_posDistanceFromLeft;
		}

		private int GetCurrTick2XCoord()
		{
			if (NumberOfTicks == 0)
			{
				return 0;
			}

			//Compute the number of pixels between each tick
			float tickWidth = m_ticksRectangle.Width / ((float)(NumberOfTicks) - 1);

			//Compute the distance from the left tick to our current pos.
			int m_posDistanceFromLeft = (int)System.Math.Round(m_currTick2Pos * tickWidth);

			return m_ticksRectangle.Left + m_posDistanceFromLeft;
		}

		private void Initialize()
		{
			if (TrackBarRenderer.IsSupported)
			{
				// The renderer needs a Graphics to report the thumb size.
				Graphics g = CreateGraphics();

				// set track bounds
				System.Drawing.Rectangle rect = ClientRectangle;
				m_trackRectangle.X = rect.X + 2;
				// ClientRectangle.Y is always 0, and the constructor runs this while
				// m_showRangeBar is true, so the track lands at y 28, below the 14-pixel bar.
				m_trackRectangle.Y = rect.Y == 0 && m_showRangeBar == false ? 10 : 28;

				rect = ClientRectangle;
				m_trackRectangle.Width = rect.Width - 4;
				m_trackRectangle.Height = 4;

				// set tick bounds
				m_ticksRectangle.X = m_trackRectangle.X + 4;
				// Ticks and thumbs sit 8 pixels above the track, at y 20.
				m_ticksRectangle.Y = m_trackRectangle.Y - 8;
				m_ticksRectangle.Width = m_trackRectangle.Width - 8;
				m_ticksRectangle.Height = 4;

				// setup thumb1
				m_currTick1Pos = 0;
				m_thumb1Clicked = false;
				m_thumb1State = TrackBarThumbState.Normal;
				System.Drawing.Size size = TrackBarRenderer.GetTopPointingThumbSize(g, 
					TrackBarThumbState.Normal);
				m_thumb1Rectangle.Size = size;
				// Subtracting half the width centres the thumb on its tick.
				int midPoint = m_thumb1Rectangle.Width / 2;
				m_thumb1Rectangle.X = GetCurrTick1XCoord() - midPoint;
				m_thumb1Rectangle.Y = m_trackRectangle.Y - 8;

				// setup thumb2
				m_currTick2Pos = m_numberTicks / 2;
				m_thumb2Clicked = false;
				m_thumb2State = TrackBarThumbState.Normal;
				size = TrackBarRenderer.GetTopPointingThumbSize(g, 
					TrackBarThumbState.Normal);
				m_thumb2Rectangle.Size = size;
				midPoint = m_thumb2Rectangle.Width / 2;
				m_thumb2Rectangle.X = GetCurrTick2XCoord() - midPoint;
				m_thumb2Rectangle.Y = m_trackRectangle.Y - 8;
			}
		}
	}

}

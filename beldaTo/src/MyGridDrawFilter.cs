using System;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

namespace beldaTo
{
	// user class implements filter to draw borders betw rows at specified intervals
	//
	internal class MyGridDrawFilter : IUIElementDrawFilter
	{
		private Pen m_borderPen;
		private DrawPhase m_drawPhase;
		private Type m_elementType;

		// ctor
		public MyGridDrawFilter()
		{
			m_borderPen = new Pen( Color.Black, 1.0f );
			m_drawPhase = DrawPhase.BeforeDrawBorders;
			m_elementType = typeof(Infragistics.Win.UltraWinGrid.RowCellAreaUIElement);
		}

		// properties
		//
		public Type ElementType
		{
			get { return m_elementType; }
			set { m_elementType = value; }
		}
		public DrawPhase FilterDrawPhase
		{
			get { return m_drawPhase; }
			set { m_drawPhase = value; }
		}

		// methods
		//
		public virtual DrawPhase GetPhasesToFilter( ref UIElementDrawParams drawParams )
		{
			// Only an exact type match is filtered; derived element types are not.
			if( ((Object)drawParams.Element).GetType() == m_elementType )
				return m_drawPhase;
			else
				return DrawPhase.None;
		}

		public virtual bool DrawElement( DrawPhase drawPhase, ref UIElementDrawParams drawParams )
		{
			// Get the row's index to draw borders at rows 8 rows apart.
			UltraGridRow row = (UltraGridRow)( drawParams.Element.GetContext() );
			// The first cell of each row must hold a boxed int. The cast throws on null or on
			// another type. This value, not the row's position, decides where lines go.
			int rowIdx = (int)row.Cells[0].Value;

			const int rowDrawInterval = 8;

			// No border at rowIdx == 0, so ensure it is nonzero.
			if( rowIdx != 0 )
			{
				// Draw border when rowIdx is multiple of N.
				if( rowIdx % rowDrawInterval == 0 )
				{
					// Every multiple of 8 gets a line. For example, 8 and 24 are gray, while 16
					// and 32 are black.
					bool drawDarkBorders = ( rowIdx % (2*rowDrawInterval) == 0 );

					// Draw dark border at every second multiple of N, otherwise a light one.
					if( drawDarkBorders )
						m_borderPen.Color = Color.Black;
					else
						m_borderPen.Color = Color.DarkGray;

					// Line along the top edge of the element's rectangle.
					Point endPoint = new Point( drawParams.Element.Rect.Right, drawParams.Element.Rect.Top );
					Point startPoint = new Point( drawParams.Element.Rect.Left, drawParams.Element.Rect.Top );

					// Draw the line.
					drawParams.Graphics.DrawLine( m_borderPen, startPoint, endPoint );
					// True tells the grid this phase was handled, so its default border drawing is
					// skipped for this row. Other rows return false and keep their normal borders.
					return true;
				}
			}

			return false;
		}
	}
}

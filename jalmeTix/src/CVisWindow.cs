/*
 * Models an editable inspection window as fourteen integer handle points plus shape fields, for
 * level and rotated rectangles, circles, arcs, edge arcs, line inspectors and arc inspectors.
 * Setters and the Resize family change size, angle or arc values, then rebuild the handles through
 * FillPoints, FillArcPoints, FillLineInspPoints or FillArcInspPoints. A rotated shape is first
 * turned level with RotateAtIndex or RotateAtCenter, rebuilt, then turned back, so new code that
 * edits a rotated window must keep that unrotate, refill, rerotate order. Hit tests and point
 * conversions use Drawing2D Matrix rotations to bring mouse or local coordinates into the window's
 * level frame. Parse and ToString carry the geometry as comma-separated text, in a field order
 * that depends on the type.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace jalmeTix
{
	/// <summary>
	/// Windows have size, position, and angle,
	///  and are defined by types.  rectangles are the
	///  base type.  other derived types include circles,
	///  rotatedrectangles, arcs, etc
	/// </summary>
	public class CVisWindow
	{
		/// <summary>
		/// Length of m_points and the loop bound Copy uses; indexes 0 to 13 are named by the
		/// PointIndex constants below.
		/// </summary>
		private const int NUM_OF_POINTS = 14;
		/// <summary>
		/// Rotation in degrees, passed negated to Matrix.RotateAt. A rotated rectangle stores its
		/// handles already turned by it. A plain Rectangle keeps the value but its points stay
		/// level. FillLineInspPoints overwrites it with the direction of the inspection line on
		/// every refill.
		/// </summary>
		private double m_angle;
		/// <summary>
		/// Arc limits compared with the Atan2-based test angles in the hit tests and resize code;
		/// the arc fillers place handles at these angles around center point 11.
		/// </summary>
		private double m_angleEnd;
		private double m_angleStart;
		/// <summary>
		/// Inset from the arc end for an arc inspector, or in pixels back from the line end for a
		/// line inspector; the resize code clamps negative results to 0.
		/// </summary>
		private double m_endOffset;
		/// <summary>
		/// Height as an inclusive pixel count, so a box from top 20 to bottom 69 has height 50;
		/// width below follows the same rule.
		/// </summary>
		private int m_height;
		/// <summary>
		/// The four size limits are checked inclusively by SetHeight and SetWidth only; Initialize
		/// sets -9999 and 9999, and FillLineInspPoints replaces m_maxWidth with the line length.
		/// </summary>
		private int m_maxHeight;
		private int m_maxWidth;
		private int m_minHeight;
		/// <summary>
		/// Smallest radius ResizeCircle accepts; Initialize sets 10.
		/// </summary>
		private double m_minRadius;
		private int m_minWidth;
		private EWindowMode m_mode;
		/// <summary>
		/// Fourteen handle positions whose roles depend on the type: for boxes 0 to 7 are the
		/// compass handles, 10 the rotator and 11 the center; arcs reuse 0 to 7 as radius and angle
		/// handles around center 11; line inspectors keep the line ends in 12 and 13.
		/// </summary>
		private Point[] m_points;
		/// <summary>
		/// Circle radius; SetWidth and Parse keep it at half the width, and the Radius setter sets
		/// width and height to the truncated double radius.
		/// </summary>
		private double m_radius;
		/// <summary>
		/// Inner and outer arc radii in pixels from center point 11; Initialize sets 50 and 100.
		/// </summary>
		private double m_radiusInner;
		private double m_radiusOuter;
		/// <summary>
		/// Inset from the arc start or line start, the counterpart of m_endOffset.
		/// </summary>
		private double m_startOffset;

		private int m_width;
		private EWindowType m_windowType;
		/// <summary>
		/// Scales the 20-pixel gap FillPoints leaves between the top edge and rotator handle 10;
		/// Initialize sets 1.
		/// </summary>
		private double m_zoom;
		/// <summary>
		/// Set true by Angle, Left, Top, CenterX, CenterY, Width, Height and X1 to Y2; the
		/// constructors clear it after their own setter calls, while the arc and offset setters
		/// leave it alone.
		/// </summary>
		public bool Changed;

		public static int SideIndexNorth = 1;
		public static int SideIndexEast = 2;
		public static int SideIndexSouth = 3;
		public static int SideIndexWest = 4;

		/// <summary>
		/// Several names share a value because each type reuses the same slots: 12 is the line
		/// start for a line inspector and the start-offset handle for an arc inspector, and 3 and 4
		/// are the west and east box handles but the end and start handles of an arc.
		/// </summary>
		public static int PointIndexAngleEndOffset = 13;
		public static int PointIndexAngleStartOffset = 12;
		public static int PointIndexAngleEnd = 3;
		public static int PointIndexAngleStart = 4;
		public static int PointIndexRadiusInner2 = 7;
		public static int PointIndexRadiusInner1 = 6;
		public static int PointIndexRadiusInner0 = 5;
		public static int PointIndexRadiusOuter2 = 2;
		public static int PointIndexRadiusOuter1 = 1;
		public static int PointIndexRadiusOuter0 = 0;
		public static int PointIndexLineX2Y2 = 13;
		public static int PointIndexLineX1Y1 = 12;
		public static int PointIndexCenter = 11;
		public static int PointIndexRotator = 10;
		public static int PointIndexX2Y2 = 9;
		public static int PointIndexX1Y1 = 8;
		public static int PointIndexSouthEast = 7;
		public static int PointIndexSouth = 6;
		public static int PointIndexSouthWest = 5;
		public static int PointIndexEast = 4;
		public static int PointIndexWest = 3;
		public static int PointIndexNorthEast = 2;
		public static int PointIndexNorth = 1;
		public static int PointIndexNorthWest = 0;
		/// <summary>
		/// The fill methods receive -1 to rebuild without treating any handle as dragged;
		/// FillLineInspPoints then takes its default branch and recomputes the width from the
		/// offsets.
		/// </summary>
		public static int PointIndexNone = -1;

		#region Constructors

		/// <summary>Constructs a new instance of <see cref="CVisWindow"></see></summary>
		/// <param name="left">left location</param>
		/// <param name="top">top location</param>
		/// <param name="width">width, in pixels</param>
		/// <param name="height">height, in pixels</param>
		/// <param name="angle">rotation angle</param>
		public CVisWindow(int left, int top, int width, int height, double angle)
		{
			// Initialize must run first because it allocates m_points, which every setter below
			// reads.
			Initialize();
			// The default type is Rectangle, so this only stores the angle and the points stay
			// level.
			this.Angle = angle;
			// Left and Top translate the zeroed points, so point 0 reaches (left, top) before
			// Width and Height build the box from it.
			this.Left = left;
			this.Top = top;
			// Width builds the box while m_height is still 0, putting the bottom at top - 1;
			// Height then rebuilds it with bottom at top + height - 1.
			this.Width = width;
			this.Height = height;
			// The setters above each set Changed, so it is cleared to leave a new window marked
			// unedited.
			this.Changed = false;
		}

		/// <summary>Constructs a new instance of <see cref="CVisWindow"></see></summary>
		/// <param name="left">left location</param>
		/// <param name="top">top location</param>
		/// <param name="width">width, in pixels</param>
		/// <param name="height">height, in pixels</param>
		public CVisWindow(int left, int top, int width, int height)
		{
			Initialize();
			this.Left = left;
			this.Top = top;
			this.Width = width;
			this.Height = height;
			this.Changed = false;
		}

		/// <summary>Constructs a new instance of <see cref="CVisWindow"></see></summary>
		public CVisWindow()
		{
			// Leaves every handle at the origin, width and height 0, type Rectangle.
			Initialize();
		}
		#endregion

		#region Operators
		/// <summary>Determines equality with another CVisWindow object.</summary>
		/// <param name="sourceWindow">the other object</param>
		public bool op_Equality(CVisWindow sourceWindow)
		{
			// An ordinary instance method, so the == operator does not call it and stays reference
			// comparison. It returns false at the first differing value; Left and Top are stored
			// point 0, which for a rotated window is the turned corner. Unlike the static Equals,
			// the arc fields are compared for every type.
			if (this.m_angle != sourceWindow.Angle)
				return false;
			if (this.Left != sourceWindow.Left)
				return false;
			if (this.Top != sourceWindow.Top)
				return false;
			if (this.Width != sourceWindow.Width)
				return false;
			if (this.Height != sourceWindow.Height)
				return false;
			if (this.Angle != sourceWindow.Angle)
				return false;
			if (this.WindowType != sourceWindow.WindowType)
				return false;
			if (this.AngleStart != sourceWindow.AngleStart)
				return false;
			if (this.AngleEnd != sourceWindow.AngleEnd)
				return false;
			if (this.RadiusInner != sourceWindow.RadiusInner)
				return false;
			if (this.RadiusOuter != sourceWindow.RadiusOuter)
				return false;

			// Reached only when every compared value matches exactly, with doubles compared
			// without tolerance.
			return true;
		}
		#endregion

		#region Properties
		/// <summary>Gets or sets the Angle property.</summary>
		public double Angle
		{
			get
			{
				return this.m_angle;
			}
			set
			{
				// Only a rotated rectangle moves its points: it finds the level box around the
				// current center, turns the handles back by the old angle, refills them level, and
				// turns them by the new angle about the same center, so the center stays in place.
				if (this.m_windowType == EWindowType.RotatedRectangle)
				{
					double halfWidth;
					// Half sizes round half away from zero before truncation: width 100 gives
					// 50.5, truncated to 50, so left = centerX - 50 and right = centerX + 49.
					if ((double) this.m_width / 2.0 > 0.0)
						halfWidth = (double) this.m_width / 2.0 + 0.5;
					else
						halfWidth = (double) this.m_width / 2.0 - 0.5;
					
					double halfHeight;
					if ((double) this.m_height / 2.0 > 0.0)
						halfHeight = (double) this.m_height / 2.0 + 0.5;
					else
						halfHeight = (double) this.m_height / 2.0 - 0.5;
					
					// The center is read before unrotating; turning about the center leaves it
					// where it is, so these bounds still fit after RotateAtCenter.
					int left = this.m_points[11].X - (int) halfWidth;
					int top = this.m_points[11].Y - (int) halfHeight;
					int right = left + this.m_width - 1;
					int bottom = top + this.m_height - 1;
					
					this.RotateAtCenter(-this.m_angle);
					this.FillPoints(left, top, right, bottom);
					
					this.m_angle = value;
					this.RotateAtCenter(this.m_angle);
				}
				
				// Every other type only stores the value; a Rectangle keeps level points, and
				// switching it to RotatedRectangle later applies this angle.
				this.m_angle = value;
				this.Changed = true;
			}
		}

		/// <summary>Gets or sets the AngleEnd property.</summary>
		public double AngleEnd
		{
			get
			{
				return this.m_angleEnd;
			}
			set
			{
				this.m_angleEnd = value;
				// Arc inspectors refill through FillArcInspPoints and every other type through
				// FillArcPoints; Changed is not set.
				if (this.m_windowType == EWindowType.ArcInspector)
					this.FillArcInspPoints(3);
				else
					this.FillArcPoints();
			}
		}

		/// <summary>Gets or sets the AngleStart property.</summary>
		public double AngleStart
		{
			get
			{
				return this.m_angleStart;
			}
			set
			{
				this.m_angleStart = value;
				if (this.m_windowType == EWindowType.ArcInspector)
					this.FillArcInspPoints(4);
				else
					this.FillArcPoints();
			}
		}

		/// <summary>Gets or sets the CenterX property.</summary>
		public int CenterX
		{
			get
			{
				// The center is handle 11, which every fill method writes.
				return this.m_points[11].X;
			}
			set
			{
				// Moving the center shifts all fourteen handles by one offset, so shape, angle and
				// arc values are unchanged; center 60 set to 75 shifts every point by 15.
				int dx = value - this.m_points[11].X;

				TranslatePoints(dx, 0.0);
				this.Changed = true;
			}
		}

		/// <summary>Gets or sets the CenterY property.</summary>
		public int CenterY
		{
			get
			{
				return this.m_points[11].Y;
			}
			set
			{
				int dy = value - this.m_points[11].Y;

				TranslatePoints(0.0, dy);
				this.Changed = true;
			}
		}

		/// <summary>Returns the Point structure in the indexed location.</summary>
		[System.Runtime.CompilerServices.IndexerName("Points")]
		public Point this[int index]
		{
			get
			{
				// Returns a raw handle by index 0 to 13; any other index throws
				// IndexOutOfRangeException from the array. Copy and InBounds read other windows
				// through it.
				return this.m_points[index];
			}
		}

		/// <summary>Gets or sets the EndOffset property.</summary>
		public double EndOffset
		{
			get
			{
				return this.m_endOffset;
			}
			set
			{
				// A line inspector refills through the default branch, which keeps the offsets and
				// recomputes the width; an arc inspector moves its offset handles. No range test
				// runs here; CheckNewEndOffset is the separate test.
				this.m_endOffset = value;
				if (this.m_windowType == EWindowType.LineInspector)
					this.FillLineInspPoints(-1);
				else if (this.m_windowType == EWindowType.ArcInspector)
					this.FillArcInspPoints(-1);
			}
		}

		/// <summary>Gets or sets the Height property.</summary>
		public int Height
		{
			get
			{
				return this.m_height;
			}
			set
			{
				// SetHeight refuses values outside MinHeight..MaxHeight; then nothing changes,
				// Changed included.
				if (!this.SetHeight(value))
					return;

				this.Changed = true;
				// A rotated box is turned level about corner 0 first so X1, Y1 and X2 read the
				// level box; corner 0 is the pivot both ways, so the top-left corner stays put
				// while the bottom edge moves.
				if (this.m_angle != 0.0 && this.m_windowType == EWindowType.RotatedRectangle)
					this.RotateAtIndex(0, -this.m_angle);
				
				this.m_height = value;
				int left = this.X1;
				int top = this.Y1;
				int right = this.X2;
				// Bottom is inclusive: top 20 with height 50 gives bottom 69.
				int bottom = top + this.m_height - 1;

				FillPoints(left, top, right, bottom);
				
				if (this.m_angle != 0.0 && this.m_windowType == EWindowType.RotatedRectangle)
					this.RotateAtIndex(0, this.m_angle);
			}
		}

		/// <summary>Gets or sets the Left property.</summary>
		public int Left
		{
			get
			{
				return this.m_points[0].X;
			}
			set
			{
				// Left is point 0's X; setting it moves the whole window, unlike X1 on a
				// rectangle, which moves one edge.
				int dx = value - this.m_points[0].X;

				this.TranslatePoints(dx, 0.0);
				this.Changed = true;
			}
		}
		/// <summary>Gets or sets the LineX1 property.</summary>
		public int LineX1
		{
			get
			{
				return this.m_points[12].X;
			}
			set
			{
				// Writes the line start and refills with index 12, which falls to the default
				// branch: offsets stay and the width is recomputed. If the new width is at or
				// below MinWidth the old width is kept; the returned flag is not checked here,
				// unlike in ResizeLineInsp.
				this.m_points[12].X = value;
				this.FillLineInspPoints(PointIndexLineX1Y1);
			}
		}

		/// <summary>Gets or sets the LineX2 property.</summary>
		public int LineX2
		{
			get
			{
				return this.m_points[13].X;
			}
			set
			{
				this.m_points[13].X = value;
				this.FillLineInspPoints(PointIndexLineX2Y2);
			}
		}

		/// <summary>Gets or sets the LineY1 property.</summary>
		public int LineY1
		{
			get
			{
				return this.m_points[12].Y;
			}
			set
			{
				this.m_points[12].Y = value;
				this.FillLineInspPoints(PointIndexLineX1Y1);
			}
		}

		/// <summary>Gets or sets the LineY2 property.</summary>
		public int LineY2
		{
			get
			{
				return this.m_points[13].Y;
			}
			set
			{
				this.m_points[13].Y = value;
				this.FillLineInspPoints(PointIndexLineX2Y2);
			}
		}

		/// <summary>Gets or sets the MaxHeight property.</summary>
		public int MaxHeight
		{
			get
			{
				return this.m_maxHeight;
			}
			set
			{
				// The limits are only stored; the current size is not tested against a new limit
				// until the next size change.
				this.m_maxHeight = value;
			}
		}

		/// <summary>Gets or sets the MaxWidth property.</summary>
		public int MaxWidth
		{
			get
			{
				return this.m_maxWidth;
			}
			set
			{
				this.m_maxWidth = value;
			}
		}

		/// <summary>Gets or sets the MinHeight property.</summary>
		public int MinHeight
		{
			get
			{
				return this.m_minHeight;
			}
			set
			{
				this.m_minHeight = value;
			}
		}

		/// <summary>Gets or sets the MinWidth property.</summary>
		public int MinWidth
		{
			get
			{
				return this.m_minWidth;
			}
			set
			{
				this.m_minWidth = value;
			}
		}

		/// <summary>Gets or sets the MinRadius property.</summary>
		public double MinRadius
		{
			get
			{
				return this.m_minRadius;
			}
			set
			{
				this.m_minRadius = value;
			}
		}

		/// <summary>Gets or sets the Mode property.</summary>
		public EWindowMode Mode
		{
			get
			{
				return this.m_mode;
			}
			set
			{
				this.m_mode = value;
			}
		}

		/// <summary>Gets the NeedsMask property.</summary>
		public bool NeedsMask
		{
			get
			{
				bool retValue = false;
				// True when the shape is not a level box: a plain rectangle never needs one, a
				// rotated rectangle only when m_angle is nonzero, and every other type always
				// does.
				switch (this.m_windowType)
				{
					case EWindowType.Rectangle:
						retValue = false;
						break;
					case EWindowType.RotatedRectangle:
						retValue = (this.m_angle != 0.0) ? true : false;
						break;
					default:
						retValue = true;
						break;
				}

				return retValue;
			}
		}

		/// <summary>Gets or sets the Top property.</summary>
		public int Top
		{
			get
			{
				return this.m_points[0].Y;
			}
			set
			{
				// Same as Left: the whole window moves so point 0 reaches the new Y.
				int dy = value - this.m_points[0].Y;

				this.TranslatePoints(0.0, dy);
				this.Changed = true;
			}
		}

		/// <summary>Gets or sets the Width property.</summary>
		public int Width
		{
			get
			{
				return this.m_width;
			}
			set
			{
				// SetWidth refuses values outside MinWidth..MaxWidth and leaves everything,
				// Changed included, unchanged; on success it has already stored the width and half
				// of it as radius.
				if (!this.SetWidth(value))
					return;

				this.Changed = true;
				// Same unrotate, rebuild, rerotate about corner 0 as Height, so the left edge
				// stays fixed while the right edge moves.
				if (this.m_angle != 0.0 && this.m_windowType == EWindowType.RotatedRectangle)
					this.RotateAtIndex(0, -this.m_angle);

				int left = this.m_points[0].X;
				int top = this.m_points[0].Y;
				// Left 10 and width 100 give right 109.
				int right = this.m_points[0].X + this.m_width - 1;
				int bottom = this.m_points[0].Y + this.m_height - 1;

				FillPoints(left, top, right, bottom);
				
				if (this.m_angle != 0.0 && this.m_windowType == EWindowType.RotatedRectangle)
					this.RotateAtIndex(0, this.m_angle);
			}
		}

		/// <summary>Gets or sets the Radius property.</summary>
		public double Radius
		{
			get
			{
				return this.m_radius;
			}
			set
			{
				this.m_radius = value;

				// halfLength truncates while width uses the truncated double radius: radius 25.7
				// puts handles 25 pixels from the center but sets width and height to 51.
				int halfLength = (int) this.m_radius;
				this.m_height = (int) (this.m_radius * 2);
				this.m_width = this.m_height;
				
				
				// Only a circle moves handles, and only the eight compass points; center 11 and
				// rotator 10 stay, and other types get only new size fields.
				if (this.m_windowType == EWindowType.Circle)
				{
					int centerX = this.m_points[11].X;
					int centerY = this.m_points[11].Y;
					
					this.m_points[0].X = centerX - halfLength;
					this.m_points[0].Y = centerY - halfLength;
					
					this.m_points[3].X = centerX - halfLength;
					this.m_points[3].Y = centerY;
					
					this.m_points[5].X = centerX - halfLength;
					this.m_points[5].Y = centerY + halfLength;
					
					this.m_points[2].X = centerX + halfLength;
					this.m_points[2].Y = centerY - halfLength;
					
					this.m_points[4].X = centerX + halfLength;
					this.m_points[4].Y = centerY;
					
					this.m_points[7].X = centerX + halfLength;
					this.m_points[7].Y = centerY + halfLength;
					
					this.m_points[1].X = centerX;
					this.m_points[1].Y = centerY - halfLength;
					
					this.m_points[6].X = centerX;
					this.m_points[6].Y = centerY + halfLength;
				}
			}
		}

		/// <summary>Gets or sets the RadiusInner property.</summary>
		public double RadiusInner
		{
			get
			{
				return this.m_radiusInner;
			}
			set
			{
				this.m_radiusInner = value;
				// Arc inspectors refill through FillArcInspPoints and every other type through
				// FillArcPoints; the same pattern holds for RadiusOuter below.
				if(this.m_windowType == EWindowType.ArcInspector)
					FillArcInspPoints(6);
				else
					this.FillArcPoints();
			}
		}

		/// <summary>Gets or sets the RadiusOuter property.</summary>
		public double RadiusOuter
		{
			get
			{
				return this.m_radiusOuter;
			}
			set
			{
				this.m_radiusOuter = value;
				if (this.m_windowType == EWindowType.ArcInspector)
					FillArcInspPoints(1);
				else
					this.FillArcPoints();
			}
		}

		/// <summary>Gets or sets the StartOffset property.</summary>
		public double StartOffset
		{
			get
			{
				return this.m_startOffset;
			}
			set
			{
				this.m_startOffset = value;
				if (this.m_windowType == EWindowType.LineInspector)
					this.FillLineInspPoints(-1);
				else if (this.m_windowType == EWindowType.ArcInspector)
					this.FillArcInspPoints(-1);
			}
		}

		/// <summary>Gets or sets the WindowType property.</summary>
		public EWindowType WindowType
		{
			get
			{
				return this.m_windowType;
			}
			set
			{
				// Setting the current type returns at once, so repeated assignments do not stack
				// rotations.
				if (this.m_windowType == value)
					return;
				
				this.m_windowType = value;
				
				// Arc, line and inspector types get no rebuild here; their handles keep their old
				// layout until a fill method runs.
				switch (this.m_windowType)
				{
					// Level types cannot keep a rotation: the handles turn back about the center
					// and m_angle becomes 0, so a later switch to RotatedRectangle starts
					// unrotated.
					case EWindowType.Rectangle:
					case EWindowType.Circle:
						if (this.m_angle != 0.0)
						{
							this.RotateAtCenter(-this.m_angle);
							this.m_angle = 0.0;
						}
						break;
					// Entering RotatedRectangle applies the stored angle to the level points, for
					// example one set while the type was Rectangle.
					case EWindowType.RotatedRectangle:
						if (this.m_angle != 0.0)
							RotateAtCenter(this.m_angle);
						break;
				}
				if (this.m_windowType == EWindowType.Circle)
				{
					// Copies width into height through the Height setter, which respects MinHeight
					// and MaxHeight, then refills from corner 0 so center and rotator match the
					// square.
					this.Height = this.Width;
					
					int left = this.m_points[0].X;
					int top = this.m_points[0].Y;
					int right = this.m_points[0].X + this.m_width - 1;
					int bottom = this.m_points[0].Y + this.m_height - 1;

					FillPoints(left, top, right, bottom);
				}
			}
		}

		/// <summary>Gets or sets the X1 property.</summary>
		public int X1
		{
			get
			{
				return this.m_points[0].X;
			}
			set
			{
				// For Rectangle and Line, X1 moves only the left edge and keeps X2: X2 109 with a
				// new X1 of 20 gives width 90. Other types move whole so the left handle reaches
				// the value. No MinWidth or MaxWidth test applies here.
				if (this.m_windowType == EWindowType.Rectangle || this.m_windowType == EWindowType.Line)
				{
					this.m_width = this.X2 - value + 1;
					
					int left = value;
					int top = this.Y1;
					int right = left + this.m_width - 1;
					int bottom = this.Y2;

					FillPoints(left, top, right, bottom);
				}
				else
					this.TranslatePoints(value - this.m_points[0].X, 0.0);
				
				this.Changed = true;
			}
		}

		/// <summary>Gets or sets the X2 property.</summary>
		public int X2
		{
			get
			{
				return this.m_points[7].X;
			}
			set
			{
				// Keeps X1 and moves the right edge: X1 10 with a new X2 of 59 gives width 50;
				// other types move whole.
				if (this.m_windowType == EWindowType.Rectangle || this.m_windowType == EWindowType.Line)
				{
					this.m_width = value - this.X1 + 1;
					
					int right = value;
					int left = right - this.m_width + 1;
					int top = this.Y1;
					int bottom = this.Y2;

					FillPoints(left, top, right, bottom);
				}
				else
					this.TranslatePoints(value - this.m_points[7].X, 0.0);
				
				this.Changed = true;
			}
		}

		/// <summary>Gets or sets the Y1 property.</summary>
		public int Y1
		{
			get
			{
				return this.m_points[0].Y;
			}
			set
			{
				// Same edge rule as X1 for the top edge, keeping Y2.
				if (this.m_windowType == EWindowType.Rectangle || this.m_windowType == EWindowType.Line)
				{
					this.m_height = this.Y2 - value + 1;
					
					int top = value;
					int left = this.X1;
					int right = this.X2;
					int bottom = top + this.m_height - 1;

					FillPoints(left, top, right, bottom);
				}
				else
					this.TranslatePoints(0.0, value - this.m_points[0].Y);
				
				this.Changed = true;
			}
		}

		/// <summary>Gets or sets the Y2 property.</summary>
		public int Y2
		{
			get
			{
				return this.m_points[7].Y;
			}
			set
			{
				if (this.m_windowType == EWindowType.Rectangle || this.m_windowType == EWindowType.Line)
				{
					// Same edge rule for the bottom edge, keeping Y1.
					this.m_height = value - this.Y1 + 1;
					
					int bottom = value;
					int left = this.X1;
					int right = this.X2;
					int top = bottom - this.m_height + 1;

					FillPoints(left, top, right, bottom);
				}
				else
					this.TranslatePoints(0.0, value - this.m_points[7].Y);
				
				this.Changed = true;
			}
		}

		/// <summary>Gets or sets the Zoom property.</summary>
		public double Zoom
		{
			get
			{
				return this.m_zoom;
			}
			set
			{
				// A rotated rectangle is rebuilt at once so the rotator's 20 × zoom gap follows
				// the new zoom; other types pick it up at their next FillPoints.
				this.m_zoom = value;
				if (this.m_windowType == EWindowType.RotatedRectangle)
				{
					// Turns level about corner 0, rebuilds the same box anchored on corner 7, and
					// turns back about corner 0.
					this.RotateAtIndex(0, -this.m_angle);
					int left = this.m_points[0].X;
					int top = this.m_points[0].Y;
					int right = this.m_points[7].X;
					int bottom = this.m_points[7].Y;
					right = this.m_points[7].X;
					left = right - this.m_width + 1;
					bottom = this.m_points[7].Y;
					top = bottom - this.m_height + 1;
					this.FillPoints(left, top, right, bottom);
					this.RotateAtIndex(0, this.m_angle);
				}
			}
		}
		#endregion

		#region Public methods
		/// <summary>Compares two CVisWindow objects.</summary>
		/// <param name="win1">first object</param>
		/// <param name="win2">second object</param>
		public static bool Equals(CVisWindow win1, CVisWindow win2)
		{
			// These comparisons are reference checks, so two nulls are equal and a single null is
			// not.
			if (win1 == null && win2 == null)
				return true;
			else if (win1 == null || win2 == null)
				return false;
			else if (win1.WindowType == win2.WindowType && win1.WindowType == EWindowType.Arc)
				return (win1.AngleStart == win2.AngleStart && win1.AngleEnd == win2.AngleEnd && win1.RadiusInner == win2.RadiusInner && win1.RadiusOuter == win2.RadiusOuter && win1.CenterX == win2.CenterX && win1.CenterY == win2.CenterY);
			else
				return (win1.Left == win2.Left && win1.Top == win2.Top && win1.Width == win2.Width && win1.Height == win2.Height && win1.Angle == win2.Angle && win1.WindowType == win2.WindowType);
		}

		/// <summary>Tests whether an offset endpoint can be set at a specified value.</summary>
		/// <param name="newValue">mew offset value</param>
		public bool CheckNewEndOffset(double newValue)
		{
			bool retValue = true;
			// For a line inspector the handles are turned level about the line start, and the room
			// left is the level x span minus MinWidth minus the start offset: span 100, MinWidth
			// 10 and start offset 20 leave 70, so 75 is refused.
			if (this.m_windowType == EWindowType.LineInspector)
			{
				this.RotateAtIndex(PointIndexLineX1Y1, -this.m_angle);
				double newWidth = this.m_points[PointIndexLineX2Y2].X - this.m_points[PointIndexLineX1Y1].X - this.m_minWidth - this.m_startOffset;

				if (newWidth < newValue)
					retValue = false;

				// Turns the handles back onto the line after the test.
				this.RotateAtIndex(PointIndexLineX1Y1, this.m_angle);
			}
			else if (Math.Abs(this.m_angleEnd - this.m_angleStart) - this.m_startOffset < newValue)
				retValue = false;
			
			return retValue;
		}

		/// <summary>Tests whether an offset startpoint can be set at a specified value.</summary>
		/// <param name="newValue">mew offset value</param>
		public bool CheckNewStartOffset(double newValue)
		{
			bool retValue = true;

			// Mirror of CheckNewEndOffset, subtracting the end offset instead: span 100, MinWidth
			// 10 and end offset 30 allow up to 60.
			if (this.m_windowType == EWindowType.LineInspector)
			{
				this.RotateAtIndex(PointIndexLineX1Y1, -this.m_angle);
				double newWidth = this.m_points[PointIndexLineX2Y2].X - this.m_points[PointIndexLineX1Y1].X - this.m_minWidth - this.m_endOffset;

				if (newWidth < newValue)
					retValue = false;

				this.RotateAtIndex(PointIndexLineX1Y1, this.m_angle);
			}
			else if (Math.Abs(this.m_angleEnd - this.m_angleStart) - this.m_endOffset < newValue)
				retValue = false;

			return retValue;
		}
		/// <summary>Copies another CVisWindow object.</summary>
		/// <param name="sourceWindow">other CVisWindow object</param>
		public void Copy(CVisWindow sourceWindow)
		{
			// Copies every field except m_zoom and Changed straight into the fields, so no setter
			// rebuilds or rotates; the copied handles already carry the source's rotation.
			this.m_angle = sourceWindow.Angle;

			for (int i = 0; i < NUM_OF_POINTS; i++)
				this.m_points[i] = sourceWindow[i];
			
			this.m_endOffset = sourceWindow.EndOffset;
			this.m_maxHeight = sourceWindow.MaxHeight;
			this.m_maxWidth = sourceWindow.MaxWidth;
			this.m_minWidth = sourceWindow.MinWidth;
			this.m_minHeight = sourceWindow.MinHeight;
			this.m_minRadius = sourceWindow.MinRadius;
			this.m_mode = sourceWindow.Mode;
			this.m_width = sourceWindow.Width;
			this.m_height = sourceWindow.Height;
			this.m_radius = sourceWindow.Radius;
			this.m_windowType = sourceWindow.WindowType;
			this.m_angleStart = sourceWindow.AngleStart;
			this.m_angleEnd = sourceWindow.AngleEnd;
			this.m_radiusInner = sourceWindow.RadiusInner;
			this.m_radiusOuter = sourceWindow.RadiusOuter;
			this.m_startOffset = sourceWindow.StartOffset;

			// Arc and inspector types are refilled from the copied values; box types keep the
			// copied handles as they are.
			switch (this.m_windowType)
			{
				case EWindowType.Arc:
				case EWindowType.EdgeArc:
					this.FillArcPoints();
					break;
				case EWindowType.LineInspector:
					this.FillLineInspPoints(-1);
					break;
				case EWindowType.ArcInspector:
					this.FillArcInspPoints(-1);
					break;
			}
		}

		/// <summary>Forces the window to conform to a parent window.</summary>
		/// <param name="parentWindow">the parent window</param>
		public void ForceInbounds(CVisWindow parentWindow)
		{
			// A window already inside the parent is left untouched.
			if (this.InBounds(parentWindow))
				return;
			
			// A circle is set to the parent's smaller side so it fits both ways, which can also
			// enlarge it; other types clamp each dimension on its own.
			if (this.m_windowType == EWindowType.Circle)
			{
				if (parentWindow.Width > parentWindow.Height)
					this.Width = parentWindow.Height;
				else
					this.Width = parentWindow.Width;
				
				this.Height = this.Width;
			}
			else
			{
				if (this.Width > parentWindow.Width)
					this.Width = parentWindow.Width;
				if (this.Height > parentWindow.Height)
					this.Height = parentWindow.Height;
			}
			
			// Sizes are fixed first so the edge moves below can fit. For Rectangle and Line, X1 to
			// Y2 move one edge and so trim the window; other types are shifted whole. A rectangle
			// from x -10 to 39 in a parent starting at 0 ends from 0 to 39, width 40.
			if (this.X1 < parentWindow.X1)
				this.X1 = parentWindow.X1;
			if (this.X2 > parentWindow.X2)
				this.X2 = parentWindow.X2;
			if (this.Y1 < parentWindow.Y1)
				this.Y1 = parentWindow.Y1;
			if (this.Y2 > parentWindow.Y2)
				this.Y2 = parentWindow.Y2;
		}

		/// <summary>Gets the window bounds</summary>
		/// <param name="left">(out) window left location</param>
		/// <param name="top">(out) window top location</param>
		/// <param name="width">(out) window width, in pixels</param>
		/// <param name="height">(out) window height, in pixels</param>
		public void GetBounds(ref int left, ref int top, ref int width, ref int height)
		{
			Point[] points = null;
			int i;
			
			// The starting sentinels lie outside expected coordinates, so the first corner
			// replaces them; the incoming ref values are ignored.
			int l = 999999;
			int r = -999999;
			int t = 999999;
			int b = -999999;
			
			points = new Point[4];
			
			switch (this.m_windowType)
			{
				case EWindowType.Arc:
				case EWindowType.EdgeArc:
					// Arcs use the whole outer circle as bounds, not only the swept part, rounded
					// half away from zero: center 100 and outer radius 30.4 give left 70, right
					// 130, width 61.
					double bound = this.m_points[PointIndexCenter].X - this.m_radiusOuter;
					if (bound > 0.0)
						l = (int) (bound + 0.5);
					else
						l = (int) (bound - 0.5);

					bound = this.m_points[PointIndexCenter].X + this.m_radiusOuter;
					if (bound > 0.0)
						r = (int) (bound + 0.5);
					else
						r = (int) (bound - 0.5);

					bound = this.m_points[PointIndexCenter].Y - this.m_radiusOuter;
					if (bound > 0.0)
						t = (int) (bound + 0.5);
					else
						t = (int) (bound - 0.5);

					bound = this.m_points[PointIndexCenter].Y + this.m_radiusOuter;
					if (bound > 0.0)
						b = (int) (bound + 0.5);
					else
						b = (int) (bound - 0.5);
					break;
				default:
					// Other types take corners 0, 2, 5 and 7, so a rotated window gets the level
					// box around its turned corners.
					points[0] = this.m_points[0];
					points[1] = this.m_points[2];
					points[2] = this.m_points[5];
					points[3] = this.m_points[7];
					
					for (i = 0; i < 4; i++)
					{
						int ptx = points[i].X;
						int pty = points[i].Y;
						
						if (ptx < l)
							l = ptx;
						if (ptx > r)
							r = ptx;
						if (pty < t)
							t = pty;
						if (pty > b)
							b = pty;
					}
					break;
			}

			left = l;
			top = t;
			// Width and height are inclusive counts, so left 70 and right 130 give 61.
			width = r - l + 1;
			height = b - t + 1;
		}

		/// <summary>Gets the local hardware coordinate from a Windows coordinate.</summary>
		/// <param name="worldX">windows coordinate</param>
		/// <param name="worldY">windows coordinate</param>
		/// <param name="localX">(out) hardware coordinate</param>
		/// <param name="localY">(out) hardware coordinate</param>
		public void GetLocalPoint(int worldX, int worldY, ref int localX, ref int localY)
		{
			Point[] points = null;
			Matrix m = null;
			points = new Point[2];
			m = new Matrix();
			// Types other than Rectangle, Circle and RotatedRectangle leave localX and localY as
			// passed in.
			switch (this.m_windowType)
			{
				case EWindowType.Rectangle:
				case EWindowType.Circle:
					localX = worldX - this.Left;
					localY = worldY - this.Top;
					break;
				case EWindowType.RotatedRectangle:
					// The world point and corner 0 are turned together by +m_angle about corner 0,
					// undoing the -m_angle applied to stored handles, so their difference is the
					// offset along the window's own axes.
					points[0] = this.m_points[0];
					points[1] = new Point(worldX, worldY);
					
					PointF ptf = points[0];
					m.RotateAt((float) this.m_angle, ptf);
					m.TransformPoints(points);
					
					localX = points[1].X - points[0].X;
					localY = points[1].Y - points[0].Y;
					break;
			}
		}

		/// <summary>Gets the windows coordinate from a local hardware coordinate.</summary>
		/// <param name="localX">hardware coordinate</param>
		/// <param name="localY">hardware coordinate</param>
		/// <param name="worldX">(out) windows coordinate</param>
		/// <param name="worldY">(out) windows coordinate</param>
		public void GetWorldPoint(double localX, double localY, ref double worldX, ref double worldY)
		{
			PointF[] points = null;
			Matrix m = null;
			points = new PointF[2];
			m = new Matrix();
			switch (this.m_windowType)
			{
				case EWindowType.Rectangle:
				case EWindowType.Circle:
					worldX = localX + this.Left;
					worldY = localY + this.Top;
					break;
				// Inverse of GetLocalPoint: the offset is added to corner 0 in the level frame and
				// turned by -m_angle about corner 0, matching the stored handles; fractions are
				// kept. Other types leave the outputs unchanged.
				case EWindowType.RotatedRectangle:
					points[0] = this.m_points[0];
					points[1] = new PointF((float) (points[0].X + localX), (float) (points[0].Y + localY));
					
					m.RotateAt((float) (-this.m_angle), points[0]);
					m.TransformPoints(points);
					
					worldX = points[1].X;
					worldY = points[1].Y;
					break;
			}
		}

		/// <summary>Gets the windows coordinate from a local hardware coordinate.</summary>
		/// <param name="localX">hardware coordinate</param>
		/// <param name="localY">hardware coordinate</param>
		/// <param name="worldX">(out) windows coordinate</param>
		/// <param name="worldY">(out) windows coordinate</param>
		public void GetWorldPoint(int localX, int localY, ref int worldX, ref int worldY)
		{
			Point[] points = null;
			Matrix m = null;
			points = new Point[2];
			m = new Matrix();
			switch (this.m_windowType)
			{
				case EWindowType.Rectangle:
				case EWindowType.Circle:
					worldX = localX + this.Left;
					worldY = localY + this.Top;
					break;
				// Same as the double overload, but TransformPoints writes into integer Points, so
				// the result is whole pixels.
				case EWindowType.RotatedRectangle:
					points[0] = this.m_points[0];
					points[1] = new Point(points[0].X + localX, points[0].Y + localY);
					PointF ptf = (PointF) points[0];
					m.RotateAt((float) (-this.m_angle), ptf);
					m.TransformPoints(points);
					if (points[1].X > 0.0)
						worldX = (int) (points[1].X + 0.5);
					else
						worldX = (int) (points[1].X - 0.5);
					
					if (points[1].Y > 0.0)
						worldY = (int) (points[1].Y + 0.5);
					else
						worldY = (int) (points[1].Y - 0.5);
					break;
			}
		}

		/// <summary>Determines whether the window is within the desired bounds.</summary>
		/// <param name="Left">left bound, in pixels</param>
		/// <param name="Top">top bound, in pixels</param>
		/// <param name="Width">width of bound area, in pixels</param>
		/// <param name="Height">height of bound area, in pixels</param>
		public bool InBounds(int Left, int Top, int Width, int Height)
		{
			bool inBounds = true;

			int left = 0, top = 0, width = 0, height = 0;
			// Compares the level bounds from GetBounds with the area Left..Left+Width-1 and
			// Top..Top+Height-1; area left 0, width 100 and bounds left 10, width 95 fail because
			// 10 + 95 exceeds 100.
			this.GetBounds(ref left, ref top, ref width, ref height);

			if (left < Left)
				inBounds = false;
			else if (left > Left + Width - 1)
				inBounds = false;
			else if (left + width < Left)
				inBounds = false;
			else if (left + width > Left + Width)
				inBounds = false;
			else if (top < Top)
				inBounds = false;
			else if (top > Top + Height - 1)
				inBounds = false;
			else if (top + height < Top)
				inBounds = false;
			else if (top + height > Top + Height)
				inBounds = false;

			return inBounds;
		}

		/// <summary>Determines whether the window is within the desired window bounds.</summary>
		/// <param name="win">bounding window object</param>
		public bool InBounds(CVisWindow win)
		{
			int top = 0, left = 0, width = 0, height = 0;

			//If the bounds window is a rotated rectangle
			if (win.WindowType == EWindowType.RotatedRectangle)
			{
				// For a rotated parent, its corners 0 and 7 and this window's four corners are
				// turned by the parent's angle about the parent's corner 0, which levels the
				// parent so a plain box test applies.
				bool inBounds = false;
				Point[] points = new Point[6];

				//Copy the necessary points to points buffer
				points[0] = win[0];
				points[1] = win[7];
				points[2] = this.m_points[0];
				points[3] = this.m_points[2];
				points[4] = this.m_points[5];
				points[5] = this.m_points[7];

				//Transform points matrix
				PointF pt = points[0];
				Matrix m = new Matrix();
				m.RotateAt((float) win.Angle, pt);
				m.TransformPoints(points);

				inBounds = true;

				// Each of the four corners must lie inside with edges included; the loop stops at
				// the first one outside.
				for (int i = 2; i < 6; i++)
				{
					if (points[i].X < points[0].X || points[i].X > points[1].X)
						inBounds = false;
					else if (points[i].Y < points[0].Y || points[i].Y > points[1].Y)
						inBounds = false;
					else
						continue;
					break;
				}

				return inBounds;
			}
			else
			{
				// A level parent is tested by its GetBounds box through the other overload.
				win.GetBounds(ref left, ref top, ref width, ref height);
				return InBounds(left, top, width, height);
			}
		}

		/// <summary>Determines whether the local coordinate is within the window.</summary>
		/// <param name="localX">x value of hardware coordinate</param>
		/// <param name="localY">y value of hardware coordinate</param>
		public bool IsLocalPointInside(double localX, double localY)
		{
			int worldY = 0, worldX = 0;
			
			// Local values round half away from zero before conversion: 2.5 becomes 3 and -2.5
			// becomes -3.
			if (localY > 0.0)
				localY = localY + 0.5;
			else
				localY = localY - 0.5;
			if (localX > 0.0)
				localX = localX + 0.5;
			else
				localX = localX - 0.5;
			
			this.GetWorldPoint((int) localX, (int) localY, ref worldX, ref worldY);
			
			return this.IsPointInside(worldX, worldY);
		}

		/// <summary>Determines whether the specified coordinates are within the window.</summary>
		/// <param name="x">x value of the coordinate</param>
		/// <param name="y">y value of the coordinate</param>
		public bool IsPointInside(double x, double y)
		{
			Point[] points = null;
			int ix, iy;
			bool retValue = false;
			Matrix m = null;

			// The point rounds half away from zero, so (9.5, 20.4) is tested as (10, 20).
			if (x > 0.0)
				x = x + 0.5;
			else
				x = x - 0.5;
			ix = (int) x;
			
			if (y > 0.0)
				y = y + 0.5;
			else
				y = y - 0.5;
			iy = (int) y;
			
			switch (this.m_windowType)
			{
				// Both box types turn corners 0 and 7 and the test point by m_angle about corner
				// 0, then test the level box with edges included.
				case EWindowType.Rectangle:
				case EWindowType.RotatedRectangle:
					points = new Point[3];
					
					points[0] = this.m_points[0];
					points[1] = this.m_points[7];
					Point pt = new Point(ix, iy);
					points[2] = pt;
					m = new Matrix();
					
					PointF ptf = (PointF) points[0];
					m.RotateAt((float) this.m_angle, ptf);
					m.TransformPoints(points);
					retValue = true;
					
					ix = points[2].X;
					iy = points[2].Y;
					
					if (ix < points[0].X || ix > points[1].X)
						retValue = false;
					else if (iy < points[0].Y || iy > points[1].Y)
						retValue = false;
					break;
				// Circles test the distance from center 11 against m_radius, edge included: center
				// (50, 50), radius 20 and point (62, 66) give distance 20, a hit.
				case EWindowType.Circle:
					double testRadius = Math.Sqrt(Math.Pow((double) (ix - this.m_points[11].X), 2.0) + Math.Pow((double) (iy - this.m_points[11].Y), 2.0));
					if (testRadius <= this.m_radius)
						retValue = true;
					break;
			}
			// Arc and inspector types always give false here.
			return retValue;
		}

		/// <summary>Determines whether the mouse is hit tested.</summary>
		/// <param name="x">x value of test coordinate</param>
		/// <param name="y">y value of test coordinate</param>
		/// <param name="xOffset">x scroll offset of the listening window</param>
		/// <param name="yOffset">y scroll offset of the listening window</param>
		/// <param name="xScale">x scale factor of the listening window</param>
		/// <param name="yScale">y scale factor of the listening window</param>
		public bool MouseHitTest(double x, double y, double xOffset, double yOffset, double xScale, double yScale)
		{
			int hitPixels = 3;
			bool retValue = false;
			double scaledX;
			double scaledY;
			int cx;
			int cy;
			double diffCenter;
			double equateRadius;
			double testAngle;
			
			// The grab tolerance is 3 view pixels, widened when zoomed out: xScale 0.5 gives
			// round(3 / 0.5) = 6.
			hitPixels = 3;
			if (xScale < 1.0)
			{
				if (3.0 / xScale > 0.0)
					hitPixels = (int) (3.0 / xScale + 0.5);
				else
					hitPixels = (int) (3.0 / xScale - 0.5);
			}
			switch (this.m_windowType)
			{
				case EWindowType.Rectangle:
				case EWindowType.RotatedRectangle:
				case EWindowType.LineInspector:
					Point[] points = new Point[3];
					
					// Window corners are mapped to view coordinates as point × scale - scroll
					// offset, rounded half away from zero; the mouse point arrives already in view
					// coordinates.
					scaledX = this.m_points[0].X * xScale - xOffset;
					scaledY = this.m_points[0].Y * yScale - yOffset;
					points[0] = new Point((int) (scaledX > 0.0 ? scaledX + 0.5 : scaledX - 0.5), (int) (scaledY > 0.0 ? scaledY + 0.5 : scaledY - 0.5));
					scaledX = this.m_points[7].X * xScale - xOffset;
					scaledY = this.m_points[7].Y * yScale - yOffset;
					points[1] = new Point((int) (scaledX > 0.0 ? scaledX + 0.5 : scaledX - 0.5), (int) (scaledY > 0.0 ? scaledY + 0.5 : scaledY - 0.5));
					points[2] = new Point((int) (x > 0.0 ? x + 0.5 : x - 0.5), (int) (y > 0.0 ? y + 0.5 : y - 0.5));
					// Corners and mouse are turned by m_angle about the view corner 0 so the edge
					// test runs in the level frame.
					Matrix m = new Matrix();
					PointF ptf = (PointF) points[0];
					m.RotateAt((float) this.m_angle, ptf);
					m.TransformPoints(points);
					
					int left = points[0].X;
					int top = points[0].Y;
					int right = points[1].X;
					int bottom = points[1].Y;
					int testHorz = points[2].X;
					int testVert = points[2].Y;
					
					// The outer test takes the box widened by the tolerance; the inner tests keep
					// a hit only near one of the four edges, so the border grabs and the middle
					// does not. Box 0..100, tolerance 3: (50, 50) misses and (2, 50) hits.
					if (testHorz >= left - hitPixels && testHorz <= right + hitPixels && testVert >= top - hitPixels && testVert <= bottom + hitPixels)
					{
						retValue = true;
						if (testHorz <= left + hitPixels && testVert >= (top - hitPixels) && testVert <= (bottom + hitPixels))
							break;
						else if (testHorz >= right - hitPixels && testVert >= (top - hitPixels) && testVert <= (bottom + hitPixels))
							break;
						else if (testVert <= top + hitPixels && testHorz >= left - hitPixels && testHorz <= right + hitPixels)
							break;
						else if (testVert >= bottom - hitPixels && testHorz >= left - hitPixels && testHorz <= right + hitPixels)
							break;
						else
							retValue = false;
					}
					break;
				// Circles hit on a band of ±tolerance around the scaled radius; the radius scales
				// by xScale alone.
				case EWindowType.Circle:
					scaledX = xScale * this.m_points[11].X - xOffset;
					scaledY = yScale * this.m_points[11].Y - yOffset;
					cx = (int) (scaledX > 0.0 ? scaledX + 0.5 : scaledX - 0.5);
					cy = (int) (scaledY > 0.0 ? scaledY + 0.5 : scaledY - 0.5);

					diffCenter = Math.Sqrt(Math.Pow(x - cx, 2.0) + Math.Pow(y - cy, 2.0));
					equateRadius = xScale * this.m_radius;
					
					if (diffCenter > equateRadius - hitPixels && diffCenter < equateRadius + hitPixels)
						retValue = true;
					break;
				case EWindowType.Arc:
				case EWindowType.EdgeArc:
					scaledX = xScale * this.m_points[11].X - xOffset;
					scaledY = yScale * this.m_points[11].Y - yOffset;
					cx = (int) (scaledX > 0.0 ? scaledX + 0.5 : scaledX - 0.5);
					cy = (int) (scaledY > 0.0 ? scaledY + 0.5 : scaledY - 0.5);

					// Arc types first hit near the center handle; the ring tests below can only
					// add hits, never clear one.
					if (Math.Abs(x - cx) <= hitPixels && Math.Abs(y - cy) <= hitPixels)
						retValue = true;

					diffCenter = Math.Sqrt(Math.Pow(x - cx, 2.0) + Math.Pow(y - cy, 2.0));
					// Negating Atan2 makes the angle grow counterclockwise on the y-down screen; a
					// negative result below m_angleStart gets 360 added before the range check.
					testAngle = -Math.Atan2(y - cy, x - cx) * Module1.dr;
					if (testAngle < 0.0 && testAngle < this.m_angleStart)
						testAngle = testAngle + 360.0;

					equateRadius = xScale * this.m_radiusInner;
					// The inner ring counts only for Arc; an edge arc is grabbed by its center or
					// outer ring.
					if (this.m_windowType == EWindowType.Arc && diffCenter > equateRadius - hitPixels && diffCenter < equateRadius + hitPixels && testAngle >= this.m_angleStart && testAngle <= this.m_angleEnd)
						retValue = true;

					equateRadius = xScale * this.m_radiusOuter;
					if (diffCenter > equateRadius - hitPixels && diffCenter < equateRadius + hitPixels && testAngle >= this.m_angleStart && testAngle <= this.m_angleEnd)
						retValue = true;
					break;
				case EWindowType.ArcInspector:
					scaledX = xScale * this.m_points[11].X - xOffset;
					scaledY = yScale * this.m_points[11].Y - yOffset;
					cx = (int) (scaledX > 0.0 ? scaledX + 0.5 : scaledX - 0.5);
					cy = (int) (scaledY > 0.0 ? scaledY + 0.5 : scaledY - 0.5);

					if (Math.Abs(x - cx) <= hitPixels && Math.Abs(y - cy) <= hitPixels)
						retValue = true;

					diffCenter = Math.Sqrt(Math.Pow(x - cx, 2.0) + Math.Pow(y - cy, 2.0));
					testAngle = -Math.Atan2(y - cy, x - cx) * Module1.dr;
					if (testAngle < 0.0 && testAngle < this.m_angleStart)
						testAngle = testAngle + 360.0;

					equateRadius = xScale * this.m_radiusInner;
					// Arc inspectors accept ring hits only between the offset handles, from start
					// plus start offset to end minus end offset.
					if (diffCenter > equateRadius - hitPixels && diffCenter < equateRadius + hitPixels && testAngle >= this.m_angleStart + this.m_startOffset && testAngle <= this.m_angleEnd - this.m_endOffset)
						retValue = true;

					equateRadius = xScale * this.m_radiusOuter;
					if (diffCenter > equateRadius - hitPixels && diffCenter < equateRadius + hitPixels && testAngle >= this.m_angleStart + this.m_startOffset && testAngle <= this.m_angleEnd - this.m_endOffset)
						retValue = true;
					break;
			}
			return retValue;
		}

		/// <summary>Determines whether the mouse is hit tested.</summary>
		/// <param name="x">x value of test coordinate</param>
		/// <param name="y">y value of test coordinate</param>
		/// <param name="xOffset">x scroll offset of the listening window</param>
		/// <param name="yOffset">y scroll offset of the listening window</param>
		/// <param name="xScale">x scale factor of the listening window</param>
		/// <param name="yScale">y scale factor of the listening window</param>
		public bool MouseLocalPointHitTest(double x, double y, int localX, int localY, double xOffset, double yOffset, double xScale, double yScale)
		{
			Point[] points = null;
			int hitPixels;
			bool retValue = false;
			Matrix m = null;
			double scaledX;
			double scaledY;

			hitPixels = 3;
			// The local offset scales into view pixels, rounded half away from zero: 7 at scale
			// 1.5 gives 10.5, stored as 11.
			if (localX * xScale > 0.0)
				localX = (int) (localX * xScale + 0.5);
			else
				localX = (int) (localX * xScale - 0.5);
			if (localY * yScale > 0.0)
				localY = (int) (localY * yScale + 0.5);
			else
				localY = (int) (localY * yScale - 0.5);

			// The tolerance becomes round(xScale + 2) when zoomed in, so 2.4 gives 4, and 3
			// otherwise; the tests below use strict less-than.
			if (xScale > 1.0)
			{
				if (xScale + 2.0 > 0.0)
					hitPixels = (int) (xScale + 2.0 + 0.5);
				else
					hitPixels = (int) (xScale + 2.0 - 0.5);
			}
			else
				hitPixels = 3;

			switch (this.m_windowType)
			{
				case EWindowType.Rectangle:
				case EWindowType.RotatedRectangle:
					// Corner 0 and the mouse are mapped to view coordinates and turned level about
					// corner 0; a hit means the mouse lies within the tolerance of corner 0 plus
					// the scaled local offset on both axes.
					points = new Point[2];

					scaledX = this.m_points[0].X * xScale - xOffset;
					scaledY = this.m_points[0].Y * yScale - yOffset;
					points[0] = new Point((int) (scaledX > 0.0 ? scaledX + 0.5 : scaledX - 0.5), (int) (scaledY > 0.0 ? scaledY + 0.5 : scaledY - 0.5));
					points[1] = new Point((int) (x > 0.0 ? x + 0.5 : x - 0.5), (int) (y > 0.0 ? y + 0.5 : y - 0.5));
					m = new Matrix();
					PointF ptf = (PointF) points[0];
					m.RotateAt((float) this.m_angle, ptf);
					m.TransformPoints(points);

					if (Math.Abs(points[0].X + localX - points[1].X) < hitPixels && Math.Abs(points[0].Y + localY - points[1].Y) < hitPixels)
						retValue = true;

					break;
				// Circles skip rotation and test against corner 0 plus the offset; the y test runs
				// only after x passes, and every other type returns false.
				case EWindowType.Circle:
					scaledX = this.m_points[0].X * xScale - xOffset;
					int x1 = (int) (scaledX > 0.0 ? scaledX + 0.5 : scaledX - 0.5);

					if (Math.Abs(x1 + localX - x) < hitPixels)
					{
						scaledY = this.m_points[0].Y * yScale - yOffset;
						int y1 = (int) (scaledY > 0.0 ? scaledY + 0.5 : scaledY - 0.5);

						if (Math.Abs(y1 + localY - y) < hitPixels)
							retValue = true;
					}

					break;
			}

			return retValue;
		}

		/// <summary>Parses window data as a string coordinate.</summary>
		/// <param name="data">window data to be read as a string coordinate</param>
		public void Parse(string data)
		{
			// Commas and spaces both separate fields and empty entries are dropped, so "10, 20,
			// 30, 40" gives four tokens. A short list throws IndexOutOfRangeException and a bad
			// number throws FormatException, possibly after earlier fields were already stored.
			string[] strArray = data.Split(new char[2] {',', ' '}, StringSplitOptions.RemoveEmptyEntries);
			
			// Four tokens is the ToCoordString form: left, top, width, height, keeping the current
			// type and angle; a rotated window is turned level about corner 0, rebuilt, and turned
			// again by its existing angle.
			if (strArray.Length == 4)
			{
				if (this.m_windowType == EWindowType.RotatedRectangle)
					this.RotateAtIndex(0, -this.m_angle);
				
				int left = int.Parse(strArray[0]);
				int top = int.Parse(strArray[1]);
				this.m_width = int.Parse(strArray[2]);
				this.m_height = int.Parse(strArray[3]);
				int right = left + this.m_width - 1;
				int bottom = top + this.m_height - 1;
				this.FillPoints(left, top, right, bottom);
				
				if (this.m_windowType == EWindowType.RotatedRectangle)
					this.RotateAtIndex(0, this.m_angle);
			}
			else
			{
				// Otherwise the first token is the numeric type and the rest follow ToString's
				// layout for it; the field is written directly, so WindowType's rotation handling
				// does not run.
				this.m_windowType = (EWindowType) int.Parse(strArray[0]);
				switch (this.m_windowType)
				{
					case EWindowType.Arc:
					case EWindowType.EdgeArc:
						// Arc and edge arc: center x, center y, inner, outer, start, end; doubles
						// use the invariant culture to match ToString.
						this.m_points[11].X = int.Parse(strArray[1]);
						this.m_points[11].Y = int.Parse(strArray[2]);
						this.m_radiusInner = double.Parse(strArray[3], CultureInfo.InvariantCulture);
						this.m_radiusOuter = double.Parse(strArray[4], CultureInfo.InvariantCulture);
						this.m_angleStart = double.Parse(strArray[5], CultureInfo.InvariantCulture);
						this.m_angleEnd = double.Parse(strArray[6], CultureInfo.InvariantCulture);
						this.FillArcPoints();
						break;
					case EWindowType.LineInspector:
						// Line inspector: start x, y, end x, y, start offset, end offset, width,
						// height, then a default refill that recomputes the width from the
						// offsets.
						this.m_points[12].X = int.Parse(strArray[1]);
						this.m_points[12].Y = int.Parse(strArray[2]);
						this.m_points[13].X = int.Parse(strArray[3]);
						this.m_points[13].Y = int.Parse(strArray[4]);
						this.m_startOffset = double.Parse(strArray[5], CultureInfo.InvariantCulture);
						this.m_endOffset = double.Parse(strArray[6], CultureInfo.InvariantCulture);
						this.m_width = int.Parse(strArray[7]);
						this.m_height = int.Parse(strArray[8]);
						FillLineInspPoints(-1);
						break;
					case EWindowType.ArcInspector:
						// Arc inspector: center x, y, radius, inner, outer, start, end.
						this.m_points[11].X = int.Parse(strArray[1]);
						this.m_points[11].Y = int.Parse(strArray[2]);
						this.m_radius = double.Parse(strArray[3], CultureInfo.InvariantCulture);
						this.m_radiusInner = double.Parse(strArray[4], CultureInfo.InvariantCulture);
						this.m_radiusOuter = double.Parse(strArray[5], CultureInfo.InvariantCulture);
						this.m_angleStart = double.Parse(strArray[6], CultureInfo.InvariantCulture);
						this.m_angleEnd = double.Parse(strArray[7], CultureInfo.InvariantCulture);
						this.FillArcInspPoints(-1);
						break;
					default:
						// Box types: the unrotate uses the angle held before parsing, the new
						// angle is read after FillPoints, and the rerotate applies it, so the
						// stored handles end at the parsed angle. Width 51 sets radius 25.5.
						if (this.m_windowType == EWindowType.RotatedRectangle)
							this.RotateAtIndex(0, -this.m_angle);
				
						int left = int.Parse(strArray[1]);
						int top = int.Parse(strArray[2]);
						this.m_width = int.Parse(strArray[3]);
						this.m_height = int.Parse(strArray[4]);
						int right = left + this.m_width - 1;
						int bottom = top + this.m_height - 1;
						this.m_radius = this.m_width / 2.0;
						this.FillPoints(left, top, right, bottom);
						this.m_angle = double.Parse(strArray[5], CultureInfo.InvariantCulture);
				
						if (this.m_windowType == EWindowType.RotatedRectangle)
							this.RotateAtIndex(0, this.m_angle);

						break;
				}
			}
		}

		/// <summary>Dynamically resizes a window at a specified point.
		/// The PointIndex property specifies which corner or side will be resized,
		/// and the dx and dy coordinates specify what direction the resize will go.
		/// </summary>
		public void Resize(int pointIndex, double dx, double dy)
		{
			int width = 0;
			int top = 0;
			int right = 0;
			int bottom = 0;
			int offsetX;
			int offsetY;
			// Drag offsets round half away from zero: 2.5 becomes 3 and -2.5 becomes -3.
			if (dx > 0.0)
				offsetX = (int) (dx + 0.5);
			else
				offsetX = (int) (dx - 0.5);
			if (dy > 0.0)
				offsetY = (int) (dy + 0.5);
			else
				offsetY = (int) (dy - 0.5);
			// Circles, arcs and inspectors have their own handle rules and return here; only box
			// types continue.
			switch (this.m_windowType)
			{
				case EWindowType.Circle:
					this.ResizeCircle(pointIndex, dx, dy);
					return;
				case EWindowType.Arc:
				case EWindowType.EdgeArc:
					this.ResizeArc(pointIndex, dx, dy);
					return;
				case EWindowType.LineInspector:
					this.ResizeLineInsp(pointIndex, dx, dy);
					return;
				case EWindowType.ArcInspector:
					this.ResizeArcInsp(pointIndex, dx, dy);
					return;
			    default:
			        break;
			}

		    // For box handles, a size helper projects the drag onto the window's axes; the box is
		    // turned level about a handle that must stay fixed, rebuilt from it, and turned back
		    // about the same handle, so that side stays in place at any angle. The variable named
		    // width carries the new left x.
		    switch (pointIndex)
			{
				// North-west: the drag runs from the moved corner 0 to corner 7, and corner 7 is
				// the pivot, so left = right - width + 1 and top = bottom - height + 1.
				case 0:
					width = this.m_points[0].X + offsetX;
					top = this.m_points[0].Y + offsetY;
					right = this.m_points[7].X;
					bottom = this.m_points[7].Y;
					this.ResizeHeightWidth(width, top, right, bottom);
					this.RotateAtIndex(7, -this.m_angle);
					right = this.m_points[7].X;
					width = right - this.m_width + 1;
					bottom = this.m_points[7].Y;
					top = bottom - this.m_height + 1;
					this.FillPoints(width, top, right, bottom);
					this.RotateAtIndex(7, this.m_angle);
					break;
				// North: only the height changes; the pivot is the south handle 6, and the left
				// edge comes from corner 5 after levelling.
				case 1:
					width = this.m_points[1].X + offsetX;
					top = this.m_points[1].Y + offsetY;
					right = this.m_points[6].X;
					bottom = this.m_points[6].Y;
					this.ResizeHeight(width, top, right, bottom);
					this.RotateAtIndex(6, -this.m_angle);
					width = this.m_points[5].X;
					right = width + this.m_width - 1;
					bottom = this.m_points[6].Y;
					top = bottom - this.m_height + 1;
					this.FillPoints(width, top, right, bottom);
					this.RotateAtIndex(6, this.m_angle);
					break;
				// North-east: the pivot is corner 5, which keeps the left and bottom edges.
				case 2:
					width = this.m_points[2].X + offsetX;
					top = this.m_points[2].Y + offsetY;
					right = this.m_points[5].X;
					bottom = this.m_points[5].Y;
					this.ResizeHeightWidth(width, top, right, bottom);
					this.RotateAtIndex(5, -this.m_angle);
					width = this.m_points[5].X;
					right = width + this.m_width - 1;
					bottom = this.m_points[5].Y;
					top = bottom - this.m_height + 1;
					this.FillPoints(width, top, right, bottom);
					this.RotateAtIndex(5, this.m_angle);
					break;
				// West: only the width changes; the pivot is corner 2, keeping the right and top
				// edges.
				case 3:
					width = this.m_points[3].X + offsetX;
					top = this.m_points[3].Y + offsetY;
					right = this.m_points[4].X;
					bottom = this.m_points[4].Y;
					this.ResizeWidth(width, top, right, bottom);
					this.RotateAtIndex(2, -this.m_angle);
					right = this.m_points[2].X;
					width = right - this.m_width + 1;
					top = this.m_points[2].Y;
					bottom = top + this.m_height - 1;
					this.FillPoints(width, top, right, bottom);
					this.RotateAtIndex(2, this.m_angle);
					break;
				// East: the pivot is corner 0, keeping the left and top edges.
				case 4:
					width = this.m_points[3].X;
					top = this.m_points[3].Y;
					right = this.m_points[4].X + offsetX;
					bottom = this.m_points[4].Y + offsetY;
					this.ResizeWidth(width, top, right, bottom);
					this.RotateAtIndex(0, -this.m_angle);
					width = this.m_points[0].X;
					right = width + this.m_width - 1;
					top = this.m_points[0].Y;
					bottom = top + this.m_height - 1;
					this.FillPoints(width, top, right, bottom);
					this.RotateAtIndex(0, this.m_angle);
					break;
				// South-west: the pivot is corner 2, keeping the right and top edges.
				case 5:
					width = this.m_points[2].X;
					top = this.m_points[2].Y;
					right = this.m_points[5].X + offsetX;
					bottom = this.m_points[5].Y + offsetY;
					this.ResizeHeightWidth(width, top, right, bottom);
					this.RotateAtIndex(2, -this.m_angle);
					right = this.m_points[2].X;
					width = right - this.m_width + 1;
					top = this.m_points[2].Y;
					bottom = top + this.m_height - 1;
					this.FillPoints(width, top, right, bottom);
					this.RotateAtIndex(2, this.m_angle);
					break;
				// South: the pivot is handle 1, keeping the top edge; the left edge comes from
				// corner 0.
				case 6:
					width = this.m_points[1].X;
					top = this.m_points[1].Y;
					right = this.m_points[6].X + offsetX;
					bottom = this.m_points[6].Y + offsetY;
					this.ResizeHeight(width, top, right, bottom);
					this.RotateAtIndex(1, -this.m_angle);
					width = this.m_points[0].X;
					right = width + this.m_width - 1;
					top = this.m_points[1].Y;
					bottom = top + this.m_height - 1;
					this.FillPoints(width, top, right, bottom);
					this.RotateAtIndex(1, this.m_angle);
					break;
				// South-east: levels about corner 0 before sizing and keeps left and top; at angle
				// 0 a 100 × 50 box dragged by (10, 5) becomes 110 × 55.
				case 7:
					if (dx > 0.0)
						offsetX = (int) (dx + 0.5);
					else
						offsetX = (int) (dx - 0.5);
					if (dy > 0.0)
						offsetY = (int) (dy + 0.5);
					else
						offsetY = (int) (dy - 0.5);
					width = this.m_points[0].X;
					top = this.m_points[0].Y;
					right = this.m_points[7].X + offsetX;
					bottom = this.m_points[7].Y + offsetY;
					this.RotateAtIndex(0, -this.m_angle);
					this.ResizeHeightWidth(width, top, right, bottom);
					width = this.m_points[0].X;
					right = width + this.m_width - 1;
					top = this.m_points[0].Y;
					bottom = top + this.m_height - 1;
					this.FillPoints(width, top, right, bottom);
					this.RotateAtIndex(0, this.m_angle);
					break;
				// Handles 8 and 9 set the size straight from the moved corner, with no rotation
				// and no MinWidth or MaxWidth test: corner 0 at x 10 dragged by (5, 0) on a box
				// reaching 109 gives width 95.
				case 8:
					width = this.m_points[0].X + offsetX;
					top = this.m_points[0].Y + offsetY;
					right = this.m_points[7].X;
					bottom = this.m_points[7].Y;
					this.m_width = right - width + 1;
					this.m_height = bottom - top + 1;
					this.FillPoints(width, top, right, bottom);
					break;
				case 9:
					width = this.m_points[0].X;
					top = this.m_points[0].Y;
					right = this.m_points[7].X + offsetX;
					bottom = this.m_points[7].Y + offsetY;
					this.m_width = right - width + 1;
					this.m_height = bottom - top + 1;
					this.FillPoints(width, top, right, bottom);
					break;
				// Rotator: the angle runs from the center to the moved handle 10 and is set
				// through Angle, which turns a rotated rectangle about its center. The Atan2 y
				// term is center minus handle, so upward drags give positive values, and 90 is
				// subtracted before storing.
				case 10:
					if (dx > 0.0)
						offsetX = (int) (dx + 0.5);
					else
						offsetX = (int) (dx - 0.5);
					if (dy > 0.0)
						offsetY = (int) (dy + 0.5);
					else
						offsetY = (int) (dy - 0.5);
					width = this.m_points[10].X + offsetX;
					top = this.m_points[10].Y + offsetY;
					this.Angle = Math.Atan2((double) (this.m_points[11].Y - top), (double) (width - this.m_points[11].X)) * Module1.dr - 90.0;
					break;
			}
		}

		/// <summary>Serializes the window coordinates into a readable string format.
		/// The coordinates are centered on the set zoom factor.
		/// </summary>
		public string ToCoordString()
		{
			string retValue = null;

			// Emits the four-token form Parse accepts; unlike ToString it does not level a rotated
			// window first, so Left and Top are the stored corner 0.
			object[] args = new object[4];
			args[0] = this.Left;
			args[1] = this.Top;
			args[2] = this.Width;
			args[3] = this.Height;
			retValue = string.Format("{0},{1},{2},{3}", args);

			return retValue;
		}

		/// <summary>Serializes the window information for the current WindowType as a string.</summary>
		public override string ToString()
		{
			int lineX2;
			int lineY2;
			int lineY1;
			int lineX1;
			string retValue = null;

			// Each type writes the field order Parse reads back, type number first; doubles get
			// three decimals in the invariant culture, so the text reads back the same on any
			// machine culture.
			switch (this.m_windowType)
			{
				case EWindowType.Arc:
				case EWindowType.EdgeArc:
					// Arc and edge arc: seven fields, type, center, inner and outer radii, start
					// and end.
					object[] arcArgs = new object[7];
					arcArgs[0] = (int) this.m_windowType;
					arcArgs[1] = this.m_points[11].X;
					arcArgs[2] = this.m_points[11].Y;
					arcArgs[3] = this.m_radiusInner;
					arcArgs[4] = this.m_radiusOuter;
					arcArgs[5] = this.m_angleStart;
					arcArgs[6] = this.m_angleEnd;
					retValue = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3:0.000},{4:0.000},{5:0.000},{6:0.000}", arcArgs);
					
					break;
				case EWindowType.LineInspector:
					lineX1 = this.m_points[12].X;
					lineY1 = this.m_points[12].Y;
					lineX2 = this.m_points[13].X;
					lineY2 = this.m_points[13].Y;
					// Line inspector: nine fields, the line ends, the two offsets, then width and
					// height.
					object[] lineArgs = new object[9];
					lineArgs[0] = (int) this.m_windowType;
					lineArgs[1] = lineX1;
					lineArgs[2] = lineY1;
					lineArgs[3] = lineX2;
					lineArgs[4] = lineY2;
					lineArgs[5] = this.m_startOffset;
					lineArgs[6] = this.m_endOffset;
					lineArgs[7] = this.Width;
					lineArgs[8] = this.Height;
					retValue = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5:0.000},{6:0.000},{7},{8}", lineArgs);
					
					break;
				case EWindowType.ArcInspector:
					// Arc inspector: eight fields, type, center, radius, inner and outer radii,
					// start and end.
					object[] arcInspArgs = new object[8];
					arcInspArgs[0] = (int) this.m_windowType;
					arcInspArgs[1] = this.m_points[11].X;
					arcInspArgs[2] = this.m_points[11].Y;
					arcInspArgs[3] = this.m_radius;
					arcInspArgs[4] = this.m_radiusInner;
					arcInspArgs[5] = this.m_radiusOuter;
					arcInspArgs[6] = this.m_angleStart;
					arcInspArgs[7] = this.m_angleEnd;
					retValue = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3:0.000},{4:0.000},{5:0.000},{6:0.000},{7:0.000}", arcInspArgs);
					
					break;
				default:
					// Boxes are turned level about corner 0, read, and turned back, so the text
					// holds the level position and size plus the angle.
					if (this.m_windowType == EWindowType.RotatedRectangle)
						this.RotateAtIndex(0, -this.m_angle);
				
					//Make sure when we serialize, it is not affected by rotation
					int strLeft = this.Left;
					int strTop = this.Top;
					int strWidth = this.Width;
					int strHeight = this.Height;

					object[] args3 = new object[6];
					args3[0] = (int) this.m_windowType;
					args3[1] = strLeft;
					args3[2] = strTop;
					args3[3] = strWidth;
					args3[4] = strHeight;
					args3[5] = this.m_angle;
					retValue = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5:0.000}", args3);
					
					if (this.m_windowType == EWindowType.RotatedRectangle)
						this.RotateAtIndex(0, this.m_angle);
					break;
			}
			return retValue;
		}
		#endregion

		#region Private method
		/// <summary>Fills the necessary points for an arc.</summary>
		private void FillArcPoints()
		{
			double ang1;
			int centerX = this.m_points[11].X;
			int centerY = this.m_points[11].Y;
			double diffRadii = this.m_radiusOuter - this.m_radiusInner;
			double halfDiffRadii = diffRadii / 2.0;

			// Arc only: corners 0 and 5 sit on the outer and inner radius at the end angle, 2 and
			// 7 at the start angle. Angles are negated before Sin and Cos because screen y grows
			// downward, and each coordinate rounds half away from zero.
			if (this.m_windowType == EWindowType.Arc)
			{
				ang1 = -this.m_angleEnd * Module1.ds;
				if (Math.Sin(ang1) * this.m_radiusInner + centerY > 0.0)
					this.m_points[5].Y = (int) (Math.Sin(ang1) * this.m_radiusInner + centerY + 0.5);
				else
					this.m_points[5].Y = (int) (Math.Sin(ang1) * this.m_radiusInner + centerY - 0.5);
				
				if (Math.Cos(ang1) * this.m_radiusInner + centerX > 0.0)
					this.m_points[5].X = (int) (Math.Cos(ang1) * this.m_radiusInner + centerX + 0.5);
				else
					this.m_points[5].X = (int) (Math.Cos(ang1) * this.m_radiusInner + centerX - 0.5);

				if (Math.Sin(ang1) * this.m_radiusOuter + centerY > 0.0)
					this.m_points[0].Y = (int) (Math.Sin(ang1) * this.m_radiusOuter + centerY + 0.5);
				else
					this.m_points[0].Y = (int) (Math.Sin(ang1) * this.m_radiusOuter + centerY - 0.5);
				
				if (Math.Cos(ang1) * this.m_radiusOuter + centerX > 0.0)
					this.m_points[0].X = (int) (Math.Cos(ang1) * this.m_radiusOuter + centerX + 0.5);
				else
					this.m_points[0].X = (int) (Math.Cos(ang1) * this.m_radiusOuter + centerX - 0.5);

				ang1 = -this.m_angleStart * Module1.ds;
				if (Math.Sin(ang1) * this.m_radiusInner + centerY > 0.0)
					this.m_points[7].Y = (int) (Math.Sin(ang1) * this.m_radiusInner + centerY + 0.5);
				else
					this.m_points[7].Y = (int) (Math.Sin(ang1) * this.m_radiusInner + centerY - 0.5);
				
				if (Math.Cos(ang1) * this.m_radiusInner + centerX > 0.0)
					this.m_points[7].X = (int) (Math.Cos(ang1) * this.m_radiusInner + centerX + 0.5);
				else
					this.m_points[7].X = (int) (Math.Cos(ang1) * this.m_radiusInner + centerX - 0.5);

				if (Math.Sin(ang1) * this.m_radiusOuter + centerY > 0.0)
					this.m_points[2].Y = (int) (Math.Sin(ang1) * this.m_radiusOuter + centerY + 0.5);
				else
					this.m_points[2].Y = (int) (Math.Sin(ang1) * this.m_radiusOuter + centerY - 0.5);
				
				if (Math.Cos(ang1) * this.m_radiusOuter + centerX > 0.0)
					this.m_points[2].X = (int) (Math.Cos(ang1) * this.m_radiusOuter + centerX + 0.5);
				else
					this.m_points[2].X = (int) (Math.Cos(ang1) * this.m_radiusOuter + centerX - 0.5);
			}
			
			// The start and end handles 4 and 3 sit on the middle radius for Arc, 75 for inner 50
			// and outer 100, and on the outer radius for an edge arc.
			double radiusEnd;
			if (this.m_windowType == EWindowType.Arc)
				radiusEnd = this.m_radiusInner + halfDiffRadii;
			else
				radiusEnd = this.m_radiusOuter;

			ang1 = -this.m_angleStart * Module1.ds;
			if (Math.Sin(ang1) * radiusEnd + centerY > 0.0)
				this.m_points[4].Y = (int) (Math.Sin(ang1) * radiusEnd + centerY + 0.5);
			else
				this.m_points[4].Y = (int) (Math.Sin(ang1) * radiusEnd + centerY - 0.5);
			if (Math.Cos(ang1) * radiusEnd + centerX > 0.0)
				this.m_points[4].X = (int) (Math.Cos(ang1) * radiusEnd + centerX + 0.5);
			else
				this.m_points[4].X = (int) (Math.Cos(ang1) * radiusEnd + centerX - 0.5);
			
			ang1 = -this.m_angleEnd * Module1.ds;
			if (Math.Sin(ang1) * radiusEnd + centerY > 0.0)
				this.m_points[3].Y = (int) (Math.Sin(ang1) * radiusEnd + centerY + 0.5);
			else
				this.m_points[3].Y = (int) (Math.Sin(ang1) * radiusEnd + centerY - 0.5);
			
			if (Math.Cos(ang1) * radiusEnd + centerX > 0.0)
				this.m_points[3].X = (int) (Math.Cos(ang1) * radiusEnd + centerX + 0.5);
			else
				this.m_points[3].X = (int) (Math.Cos(ang1) * radiusEnd + centerX - 0.5);
			
			// Handles 6 and 1 sit halfway between start and end; an edge arc gets only the outer
			// one, and center 11 is never moved here.
			ang1 = -(this.m_angleStart + (this.m_angleEnd - this.m_angleStart) / 2.0) * Module1.ds;
			if (this.m_windowType == EWindowType.Arc)
			{
				if (Math.Sin(ang1) * this.m_radiusInner + centerY > 0.0)
					this.m_points[6].Y = (int) (Math.Sin(ang1) * this.m_radiusInner + centerY + 0.5);
				else
					this.m_points[6].Y = (int) (Math.Sin(ang1) * this.m_radiusInner + centerY - 0.5);

				if (Math.Cos(ang1) * this.m_radiusInner + centerX > 0.0)
					this.m_points[6].X = (int) (Math.Cos(ang1) * this.m_radiusInner + centerX + 0.5);
				else
					this.m_points[6].X = (int) (Math.Cos(ang1) * this.m_radiusInner + centerX - 0.5);
			}

			if (Math.Sin(ang1) * this.m_radiusOuter + centerY > 0.0)
				this.m_points[1].Y = (int) (Math.Sin(ang1) * this.m_radiusOuter + centerY + 0.5);
			else
				this.m_points[1].Y = (int) (Math.Sin(ang1) * this.m_radiusOuter + centerY - 0.5);

			if (Math.Cos(ang1) * this.m_radiusOuter + centerX > 0.0)
				this.m_points[1].X = (int) (Math.Cos(ang1) * this.m_radiusOuter + centerX + 0.5);
			else
				this.m_points[1].X = (int) (Math.Cos(ang1) * this.m_radiusOuter + centerX - 0.5);
		}

		/// <summary>Fills the necessary points for an arcinspector.</summary>
		/// <param name="pointIndex"></param>
		private void FillArcInspPoints(int pointIndex)
		{
			double ang1;
			int centerX = this.m_points[11].X;
			int centerY = this.m_points[11].Y;
			double diffRadii = this.m_radiusOuter - this.m_radiusInner;
			double halfDiffRadii = diffRadii / 2.0;

			// All angle handles use the middle radius, halfway between inner and outer: inner 50
			// and outer 100 give 75.
			double radiusEnd = this.m_radiusInner + halfDiffRadii;
			ang1 = -this.m_angleStart * Module1.ds;
			if (Math.Sin(ang1) * radiusEnd + centerY > 0.0)
				this.m_points[4].Y = (int) (Math.Sin(ang1) * radiusEnd + centerY + 0.5);
			else
				this.m_points[4].Y = (int) (Math.Sin(ang1) * radiusEnd + centerY - 0.5);
			if (Math.Cos(ang1) * radiusEnd + centerX > 0.0)
				this.m_points[4].X = (int) (Math.Cos(ang1) * radiusEnd + centerX + 0.5);
			else
				this.m_points[4].X = (int) (Math.Cos(ang1) * radiusEnd + centerX - 0.5);
			
			ang1 = -this.m_angleEnd * Module1.ds;
			if (Math.Sin(ang1) * radiusEnd + centerY > 0.0)
				this.m_points[3].Y = (int) (Math.Sin(ang1) * radiusEnd + centerY + 0.5);
			else
				this.m_points[3].Y = (int) (Math.Sin(ang1) * radiusEnd + centerY - 0.5);
			if (Math.Cos(ang1) * radiusEnd + centerX > 0.0)
				this.m_points[3].X = (int) (Math.Cos(ang1) * radiusEnd + centerX + 0.5);
			else
				this.m_points[3].X = (int) (Math.Cos(ang1) * radiusEnd + centerX - 0.5);

			// At start plus start offset: handle 12 on the middle radius, 7 on the inner and 2 on
			// the outer radius.
			ang1 = -(this.m_angleStart + this.m_startOffset) * Module1.ds;
			if (Math.Sin(ang1) * radiusEnd + centerY > 0.0)
				this.m_points[12].Y = (int) (Math.Sin(ang1) * radiusEnd + centerY + 0.5);
			else
				this.m_points[12].Y = (int) (Math.Sin(ang1) * radiusEnd + centerY - 0.5);
			
			if (Math.Cos(ang1) * radiusEnd + centerX > 0.0)
				this.m_points[12].X = (int) (Math.Cos(ang1) * radiusEnd + centerX + 0.5);
			else
				this.m_points[12].X = (int) (Math.Cos(ang1) * radiusEnd + centerX - 0.5);
			
			if (Math.Sin(ang1) * this.m_radiusInner + centerY > 0.0)
				this.m_points[7].Y = (int) (Math.Sin(ang1) * this.m_radiusInner + centerY + 0.5);
			else
				this.m_points[7].Y = (int) (Math.Sin(ang1) * this.m_radiusInner + centerY - 0.5);
			if (Math.Cos(ang1) * this.m_radiusInner + centerX > 0.0)
				this.m_points[7].X = (int) (Math.Cos(ang1) * this.m_radiusInner + centerX + 0.5);
			else
				this.m_points[7].X = (int) (Math.Cos(ang1) * this.m_radiusInner + centerX - 0.5);

			if (Math.Sin(ang1) * this.m_radiusOuter + centerY > 0.0)
				this.m_points[2].Y = (int) (Math.Sin(ang1) * this.m_radiusOuter + centerY + 0.5);
			else
				this.m_points[2].Y = (int) (Math.Sin(ang1) * this.m_radiusOuter + centerY - 0.5);
			if (Math.Cos(ang1) * this.m_radiusOuter + centerX > 0.0)
				this.m_points[2].X = (int) (Math.Cos(ang1) * this.m_radiusOuter + centerX + 0.5);
			else
				this.m_points[2].X = (int) (Math.Cos(ang1) * this.m_radiusOuter + centerX - 0.5);

			// At end minus end offset: handle 13 on the middle radius, 5 on the inner and 0 on the
			// outer radius.
			ang1 = -(this.m_angleEnd - this.m_endOffset) * Module1.ds;
			if (Math.Sin(ang1) * radiusEnd + centerY > 0.0)
				this.m_points[13].Y = (int) (Math.Sin(ang1) * radiusEnd + centerY + 0.5);
			else
				this.m_points[13].Y = (int) (Math.Sin(ang1) * radiusEnd + centerY - 0.5);
			if (Math.Cos(ang1) * radiusEnd + centerX > 0.0)
				this.m_points[13].X = (int) (Math.Cos(ang1) * radiusEnd + centerX + 0.5);
			else
				this.m_points[13].X = (int) (Math.Cos(ang1) * radiusEnd + centerX - 0.5);
			
			if (Math.Sin(ang1) * this.m_radiusInner + centerY > 0.0)
				this.m_points[5].Y = (int) (Math.Sin(ang1) * this.m_radiusInner + centerY + 0.5);
			else
				this.m_points[5].Y = (int) (Math.Sin(ang1) * this.m_radiusInner + centerY - 0.5);
			
			if (Math.Cos(ang1) * this.m_radiusInner + centerX > 0.0)
				this.m_points[5].X = (int) (Math.Cos(ang1) * this.m_radiusInner + centerX + 0.5);
			else
				this.m_points[5].X = (int) (Math.Cos(ang1) * this.m_radiusInner + centerX - 0.5);
			
			if (Math.Sin(ang1) * this.m_radiusOuter + centerY > 0.0)
				this.m_points[0].Y = (int) (Math.Sin(ang1) * this.m_radiusOuter + centerY + 0.5);
			else
				this.m_points[0].Y = (int) (Math.Sin(ang1) * this.m_radiusOuter + centerY - 0.5);
			
			if (Math.Cos(ang1) * this.m_radiusOuter + centerX > 0.0)
				this.m_points[0].X = (int) (Math.Cos(ang1) * this.m_radiusOuter + centerX + 0.5);
			else
				this.m_points[0].X = (int) (Math.Cos(ang1) * this.m_radiusOuter + centerX - 0.5);
			
			// Handles 6 and 1 sit halfway between the offset handles: start 0, end 90 and offsets
			// 10 and 20 put 12 at 10, 13 at 70 and the middle pair at 40.
			ang1 = -(this.m_angleStart + this.m_startOffset + (this.m_angleEnd - this.m_angleStart - this.m_startOffset - this.m_endOffset) / 2.0) * Module1.ds;
			
			if (Math.Sin(ang1) * this.m_radiusInner + centerY > 0.0)
				this.m_points[6].Y = (int) (Math.Sin(ang1) * this.m_radiusInner + centerY + 0.5);
			else
				this.m_points[6].Y = (int) (Math.Sin(ang1) * this.m_radiusInner + centerY - 0.5);
			
			if (Math.Cos(ang1) * this.m_radiusInner + centerX > 0.0)
				this.m_points[6].X = (int) (Math.Cos(ang1) * this.m_radiusInner + centerX + 0.5);
			else
				this.m_points[6].X = (int) (Math.Cos(ang1) * this.m_radiusInner + centerX - 0.5);

			if (Math.Sin(ang1) * this.m_radiusOuter + centerY > 0.0)
				this.m_points[1].Y = (int) (Math.Sin(ang1) * this.m_radiusOuter + centerY + 0.5);
			else
				this.m_points[1].Y = (int) (Math.Sin(ang1) * this.m_radiusOuter + centerY - 0.5);
			
			if (Math.Cos(ang1) * this.m_radiusOuter + centerX > 0.0)
				this.m_points[1].X = (int) (Math.Cos(ang1) * this.m_radiusOuter + centerX + 0.5);
			else
				this.m_points[1].X = (int) (Math.Cos(ang1) * this.m_radiusOuter + centerX - 0.5);
		}

		/// <summary>Fills the necessary points for a lineinspector.</summary>
		/// <param name="pointIndex"></param>
		private bool FillLineInspPoints(int pointIndex)
		{
			int x = this.m_points[12].X;
			int y = this.m_points[12].Y;
			int dx = this.m_points[13].X;
			int dy = this.m_points[13].Y;
			// The line direction becomes the window angle; the handles are then turned level about
			// the line start before dx - x is used as the line length.
			m_angle = (-Math.Atan2((double) (dy - y), (double) (dx - x))) * Module1.dr;
			this.RotateAtIndex(PointIndexLineX1Y1, -m_angle);
			dx = this.m_points[13].X;
			dy = this.m_points[13].Y;
			bool retValue = true;
			
			switch (pointIndex)
			{
				// Left-side handles 0, 3 and 5 keep width and end offset and recompute the start
				// offset: length 100, end offset 20 and width 50 give 100 - 20 - 50 + 1 = 31;
				// negative results become 0.
				case 0:
				case 3:
				case 5:
					this.m_startOffset = dx - x - (int) this.m_endOffset - this.m_width + 1;
					if (this.m_startOffset < 0.0)
						this.m_startOffset = 0.0;
					break;
				// Right-side handles 2, 4 and 7 recompute the end offset the same way from the
				// start offset and width.
				case 2:
				case 4:
				case 7:
					this.m_endOffset = dx - x - (int) this.m_startOffset - this.m_width + 1;
					if (this.m_endOffset < 0.0)
						this.m_endOffset = 0.0;
					break;
				default:
					// Example: line length 100 with offsets 10 and 20 gives width 71. A width at
					// or below MinWidth is refused: the width stays as it was and false is
					// returned, which ResizeLineInsp uses to put a dragged endpoint back.
					int width = dx - x - (int) this.m_startOffset - (int) this.m_endOffset + 1;
					if (width > this.m_minWidth)
						this.m_width = width;
					else
						retValue = false;
					break;
			}

			// Offsets truncate to whole pixels for the layout, so 10.7 becomes 10.
			int startOffset = (int) this.m_startOffset;
			int endOffset = (int) this.m_endOffset;
			// MaxWidth follows the line length on every refill, so SetWidth refuses widths longer
			// than the line.
			this.m_maxWidth = dx - x;
			int halfWidth;
			if (this.m_width / 2.0 > 0.0)
				halfWidth = (int) (this.m_width / 2.0 + 0.5);
			else
				halfWidth = (int) (this.m_width / 2.0 - 0.5);

			// The box runs from start plus start offset to end minus end offset; its center x
			// comes from the rounded half width, so the center may sit a pixel off the span's
			// middle.
			int centerX = x + startOffset + halfWidth;
			int centerY = y;
			// Height is split around the line row: 11 gives 5 above and 6 including the line, so
			// top = y - 5 and bottom = y + 5.
			int halfHeight = this.m_height / 2;
			int lowerHeight = this.m_height - halfHeight;
			int left = x + startOffset;
			int top = centerY - halfHeight;
			int righ = dx - endOffset;
			int bottom = centerY + lowerHeight - 1;

			m_points[0] = new Point(left, top);
			m_points[1] = new Point(centerX, top);
			m_points[2] = new Point(righ, top);
			m_points[3] = new Point(left, centerY);
			m_points[PointIndexCenter] = new Point(centerX, centerY);
			m_points[4] = new Point(righ, centerY);
			m_points[5] = new Point(left, bottom);
			m_points[6] = new Point(centerX, bottom);
			m_points[7] = new Point(righ, bottom);

			// Turns the rebuilt box and the end point back onto the line about the start point.
			RotateAtIndex(PointIndexLineX1Y1, m_angle);

			return retValue;
		}

		/// <summary>Fills the necessary points for a rectangle.</summary>
		/// <param name="x1">starting point x-value</param>
		/// <param name="y1">starting point y-value</param>
		/// <param name="x2">ending point x-value</param>
		/// <param name="y2">ending point y-value</param>
		private void FillPoints(int x1, int y1, int x2, int y2)
		{
			int centerX;
			int centerY;

			// The center is x1 plus half the width rounded half away from zero: x1 10 with width
			// 100 gives 60, width 5 gives x1 + 3. It reads m_width and m_height, so callers must
			// store the size before calling.
			if (this.m_width / 2.0 > 0.0)
				centerX = x1 + (int) (this.m_width / 2.0 + 0.5);
			else
				centerX = x1 + (int) (this.m_width / 2.0 - 0.5);

			if (this.m_height / 2.0 > 0.0)
				centerY = y1 + (int) (this.m_height / 2.0 + 0.5);
			else
				centerY = y1 + (int) (this.m_height / 2.0 - 0.5);

			// Compass order: 0 NW, 1 N, 2 NE, 3 W, 11 center, 4 E, 5 SW, 6 S, 7 SE; handles 8, 9,
			// 12 and 13 are left alone.
			Point pt = new Point(x1, y1);
			m_points[0] = pt;
			pt = new Point(centerX, y1);
			m_points[1] = pt;
			pt = new Point(x2, y1);
			m_points[2] = pt;
			pt = new Point(x1, centerY);
			m_points[3] = pt;
			pt = new Point(centerX, centerY);
			m_points[PointIndexCenter] = pt;
			pt = new Point(x2, centerY);
			m_points[4] = pt;
			pt = new Point(x1, y2);
			m_points[5] = pt;
			pt = new Point(centerX, y2);
			m_points[6] = pt;
			pt = new Point(x2, y2);
			m_points[7] = pt;

			// The rotator sits 20 × zoom pixels above the top edge: y1 20 at zoom 1 gives y 0.
			if (20.0 * this.m_zoom > 0.0)
				m_points[10] = new Point(centerX, y1 - (int) (20.0 * this.m_zoom + 0.5));
			else
				m_points[10] = new Point(centerX, y1 - (int) (20.0 * this.m_zoom - 0.5));
		}

		/// <summary>initializes all variables to start state.</summary>
		private void Initialize()
		{
			this.Changed = false;
			this.m_mode = EWindowMode.All;
			this.m_windowType = EWindowType.Rectangle;
			// All fourteen handles start at the origin; radius, arc angles, width and height stay
			// at 0.
			this.m_points = new Point[NUM_OF_POINTS];
			Array.Clear(this.m_points, 0, this.m_points.Length);
			this.m_angle = 0.0;
			this.m_endOffset = 0.0;
			// Min sizes of -9999 let SetWidth and SetHeight accept almost any value; 0 is the only
			// value they alter, to 1.
			this.m_maxWidth = 9999;
			this.m_maxHeight = 9999;
			this.m_minWidth = -9999;
			this.m_minHeight = -9999;
			this.m_minRadius = 10;
			// The rotator starts 20 above the zero top edge, matching FillPoints at zoom 1.
			this.m_points[10].Y = -20;
			this.m_radiusInner = 50.0;
			this.m_radiusOuter = 100.0;
			this.m_startOffset = 0.0;
			this.m_zoom = 1.0;
		}

		/// <summary>Dynamically resizes an arc/circle/arcImage window at a point.
		/// The PointIndex property specifies which corner or side will be resized,
		/// and the x and y coordinates specify how much the resize will change about that point.
		/// </summary>
		/// <param name="pointIndex">point index</param>
		/// <param name="dx">x translation</param>
		/// <param name="dy">y translation</param>
		private void ResizeArc(int pointIndex, double dx, double dy)
		{
			double span;

			int centerX = 0;
			int centerY = 0;
			int testX = 0;
			int testY = 0;
			int offsetX;
			int offsetY;

			double testValue;
			double minSpan = 10;
			double maxSpan = 360.0;
			double minOuter;
			
			if (dx > 0.0)
				offsetX = (int) (dx + 0.5);
			else
				offsetX = (int) (dx - 0.5);
			
			if (dy > 0.0)
				offsetY = (int) (dy + 0.5);
			else
				offsetY = (int) (dy - 0.5);

			switch (pointIndex)
			{
				// Outer-radius handle: the new radius is the distance from center to the dragged
				// handle, so center (100, 100) with the handle at (100, 25) dragged by dy -5 gives
				// 80. Arcs keep it at least 5 past the inner radius, edge arcs at least 15.
				case 1:
					if (this.m_windowType == EWindowType.Arc)
						minOuter = this.m_radiusInner + 5.0;
					else
						minOuter = 15.0;
				
					centerX = this.m_points[11].X;
					centerY = this.m_points[11].Y;
					testX = this.m_points[1].X + offsetX;
					testY = this.m_points[1].Y + offsetY;
					testValue = Math.Sqrt(Math.Pow((double) (testX - centerX), 2.0) + Math.Pow((double) (testY - centerY), 2.0));
					
					if (testValue >= minOuter)
					{
						this.m_radiusOuter = testValue;
						this.FillArcPoints();
					}
					break;
				// Handle 2, and any index without a case, changes nothing.
				case 2:		
					break;
				// End-angle handle: accepted only if it stays above the start with a span from 10
				// to 360; a refused drag leaves every value unchanged.
				case 3:
					centerX = this.m_points[11].X; //center X
					centerY = this.m_points[11].Y; //center Y

					testX = this.m_points[3].X + offsetX; //screen X
					testY = this.m_points[3].Y + offsetY; //screen Y

					testValue = -Math.Atan2((double) (testY - centerY), (double) (testX - centerX)) * Module1.dr;
					
					// A negative angle below start plus 10 gets 360 added so the end can move past
					// the 0 line and still sit above the start.
					if (testValue < 0.0 && testValue < this.m_angleStart + minSpan)
						testValue = testValue + 360.0;
					
					// With a negative start, a negative result above it is pinned to start plus
					// 360, the full span.
					if (this.m_angleStart < 0.0 && testValue < 0.0 && testValue > this.m_angleStart)
						testValue = this.m_angleStart + 360.0;
					
					// With the start in 0..90 and the end above 270, a result in 0..90 is pinned
					// to 360: start 0, end 300 and a drag reading 5 give 360 rather than a tiny
					// arc.
					if (this.m_angleStart >= 0.0 && this.m_angleStart < 90.0 && this.m_angleEnd > 270.0 && testValue > 0.0 && testValue < 90.0)
						testValue = 360.0;

					span = Math.Abs(testValue - this.m_angleStart);

					if (testValue > this.m_angleStart && span >= minSpan && span <= maxSpan)
					{
						this.m_angleEnd = testValue;
						this.FillArcPoints();
					}
					break;
				// Start-angle handle: shifted by ±360 when the arc straddles the ±180 seam, pinned
				// to 0 when the end is exactly 360, and accepted only below the end with a span
				// from 10 to 360.
				case 4:
					centerX = this.m_points[11].X;
					centerY = this.m_points[11].Y;
					testX = this.m_points[4].X + offsetX;
					testY = this.m_points[4].Y + offsetY;
					testValue = (-Math.Atan2((double) (testY - centerY), (double) (testX - centerX))) * Module1.dr;
					
					if (testValue < 0.0 && this.m_angleEnd >= 180.0 && this.m_angleStart > 90.0)
						testValue = testValue + 360.0;
					else if (testValue > 0.0 && this.m_angleEnd >= 0.0 && this.m_angleStart < -90.0)
						testValue = testValue - 360.0;
					
					if (this.m_angleEnd == 360.0 && testValue < 0.0)
						testValue = 0.0;
					
					span = Math.Abs(this.m_angleEnd - testValue);
					
					if (this.m_angleEnd > testValue && span >= minSpan && span <= maxSpan)
					{
						this.m_angleStart = testValue;
						this.FillArcPoints();
					}
					break;
				// Inner corner at the end angle: moves the inner radius, kept from 5 up to 5 below
				// the outer, and the end angle; each is tested on its own, so one can be refused
				// while the other is applied.
				case 5:
					centerX = this.m_points[11].X;
					centerY = this.m_points[11].Y;
					testX = this.m_points[5].X + offsetX;
					testY = this.m_points[5].Y + offsetY;
					testValue = Math.Sqrt(Math.Pow((double) (testX - centerX), 2.0) + Math.Pow((double) (testY - centerY), 2.0));
					
					if (testValue >= 5.0 && testValue < this.m_radiusOuter - 5.0)
					{
						this.m_radiusInner = testValue;
						this.FillArcPoints();
					}
					testValue = (-Math.Atan2((double) (testY - centerY), (double) (testX - centerX))) * Module1.dr;
					if (testValue < 0.0 && testValue < this.m_angleStart + minSpan)
						testValue = testValue + 360.0;
					span = Math.Abs(testValue - this.m_angleStart);
					if (testValue > this.m_angleStart && span >= minSpan && span <= maxSpan)
					{
						this.m_angleEnd = testValue;
						this.FillArcPoints();
					}
					break;
				// Inner-radius handle, with the same 5-pixel limits.
				case 6:
					centerX = this.m_points[11].X;
					centerY = this.m_points[11].Y;
					testX = this.m_points[6].X + offsetX;
					testY = this.m_points[6].Y + offsetY;
					testValue = Math.Sqrt(Math.Pow((double) (testX - centerX), 2.0) + Math.Pow((double) (testY - centerY), 2.0));
					if (testValue >= 5.0 && testValue < this.m_radiusOuter - 5.0)
					{
						this.m_radiusInner = testValue;
						this.FillArcPoints();
					}
					break;
			}

		}

		/// <summary>Dynamically resizes an arcinspector window at a point.
		/// The PointIndex property specifies which corner or side will be resized,
		/// and the x and y coordinates specify how much the resize will change about that point.
		/// </summary>
		/// <param name="pointIndex">point index</param>
		/// <param name="dx">x translation</param>
		/// <param name="dy">y translation</param>
		private void ResizeArcInsp(int pointIndex, double dx, double dy)
		{
			int centerX;
			int centerY;
			int testX;
			int testY;
			// flag records whether a radius or an offset was accepted, so one refill covers both
			// changes.
			bool flag = false;
			int offsetX;
			int offsetY;
			double minOuter;
			double testValue;
			double newEndOffset;
			double newStartOffset;
			double minSpan;
			double span;

			if (dx > 0.0)
				offsetX = (int) (dx + 0.5);
			else
				offsetX = (int) (dx - 0.5);

			if (dy > 0.0)
				offsetY = (int) (dy + 0.5);
			else
				offsetY = (int) (dy - 0.5);
			
			switch (pointIndex)
			{
				// Outer corner at the end offset: updates the outer radius and the end offset. The
				// offsets must leave 10 of arc between them: start 0, end 90, start offset 10 and
				// a drag to 50 give end offset 40 and need 60, accepted; a drag to 15 needs 95 and
				// is refused.
				case 0:
					minOuter = this.m_radiusInner + 5;
					centerX = this.m_points[11].X;
					centerY = this.m_points[11].Y;
					testX = this.m_points[0].X + offsetX;
					testY = this.m_points[0].Y + offsetY;
					testValue = Math.Sqrt(Math.Pow((double) (testX - centerX), 2.0) + Math.Pow((double) (testY - centerY), 2.0));
					
					if (testValue >= minOuter)
					{
						this.m_radiusOuter = testValue;
						flag = true;
					}
					testValue = (-Math.Atan2((double) (testY - centerY), (double) (testX - centerX))) * Module1.dr;
					
					if (testValue < 0.0 && testValue < this.m_angleStart)
						testValue = testValue + 360.0;
					
					newEndOffset = this.m_angleEnd - testValue;
					minSpan = this.m_startOffset + newEndOffset + 10;
					
					span = Math.Abs(this.m_angleEnd - this.m_angleStart);
					
					if (span >= minSpan && span <= 360.0)
					{
						this.m_endOffset = newEndOffset;
						if (this.m_endOffset < 0.0)
							this.m_endOffset = 0.0;
						flag = true;
					}
					if (flag)
						this.FillArcInspPoints(pointIndex);
					break;
				// Outer-radius handle only, kept at least 5 past the inner radius.
				case 1:
					minOuter = this.m_radiusInner + 5.0;
					centerX = this.m_points[11].X;
					centerY = this.m_points[11].Y;
					testX = this.m_points[1].X + offsetX;
					testY = this.m_points[1].Y + offsetY;
					testValue = Math.Sqrt(Math.Pow((double) (testX - centerX), 2.0) + Math.Pow((double) (testY - centerY), 2.0));
					if (testValue >= minOuter)
					{
						this.m_radiusOuter = testValue;
						this.FillArcInspPoints(pointIndex);
					}
					break;
				// Outer corner at the start offset: outer radius plus start offset, which must
				// keep the handle at or past the start.
				case 2:
					minOuter = this.m_radiusInner + 5.0;
					centerX = this.m_points[11].X;
					centerY = this.m_points[11].Y;
					testX = this.m_points[2].X + offsetX;
					testY = this.m_points[2].Y + offsetY;
					testValue = Math.Sqrt(Math.Pow((double) (testX - centerX), 2.0) + Math.Pow((double) (testY - centerY), 2.0));
					
					if (testValue >= minOuter)
					{
						this.m_radiusOuter = testValue;
						flag = true;
					}
					testValue = (-Math.Atan2((double) (testY - centerY), (double) (testX - centerX))) * Module1.dr;
					
					if (testValue < 0.0 && this.m_angleEnd >= 180.0 && this.m_angleStart > 90.0)
						testValue = testValue + 360.0;
					else if (testValue > 0.0 && this.m_angleEnd >= 0.0 && this.m_angleStart < -90.0)
						testValue = testValue - 360.0;
					
					newStartOffset = testValue - this.m_angleStart;
					minSpan = newStartOffset + this.m_endOffset + 10;
					
					span = Math.Abs(this.m_angleEnd - this.m_angleStart);
					
					if (testValue >= this.m_angleStart && span >= minSpan && span <= 360.0)
					{
						this.m_startOffset = testValue - this.m_angleStart;
						if (this.m_startOffset < 0.0)
							this.m_startOffset = 0.0;
						flag = true;
					}
					if (flag)
						this.FillArcInspPoints(pointIndex);
					break;
				// End-angle handle as in ResizeArc, but the span must also exceed both offsets
				// plus 10.
				case 3:
					centerX = this.m_points[11].X;
					centerY = this.m_points[11].Y;
					testX = this.m_points[3].X + offsetX;
					testY = this.m_points[3].Y + offsetY;
					testValue = (-Math.Atan2((double) (testY - centerY), (double) (testX - centerX))) * Module1.dr;
					
					if (testValue < 0.0 && testValue < this.m_angleStart)
						testValue = testValue + 360.0;
					
					if (this.m_angleStart < 0.0 && testValue < 0.0 && testValue > this.m_angleStart)
						testValue = this.m_angleStart + 360.0;
					
					if (this.m_angleStart >= 0.0 && this.m_angleStart < 90.0 && this.m_angleEnd > 270.0 && testValue > 0.0 && testValue < 90.0)
						testValue = 360.0;
					
					span = Math.Abs(testValue - this.m_angleStart);

					if (testValue > this.m_angleStart && span >= 10.0 && span <= 360.0 && span > this.m_startOffset + this.m_endOffset + 10.0)
					{
						this.m_angleEnd = testValue;
						this.FillArcInspPoints(pointIndex);
					}
					break;
				// Start-angle handle with the same extra rule about the offsets.
				case 4:
					centerX = this.m_points[11].X;
					centerY = this.m_points[11].Y;
					testX = this.m_points[4].X + offsetX;
					testY = this.m_points[4].Y + offsetY;
					testValue = (-Math.Atan2((double) (testY - centerY), (double) (testX - centerX))) * Module1.dr;
					
					if (testValue < 0.0 && this.m_angleEnd >= 180.0 && this.m_angleStart > 90.0)
						testValue = testValue + 360.0;
					else if (testValue > 0.0 && this.m_angleEnd >= 0.0 && this.m_angleStart < -90.0)
						testValue = testValue - 360.0;
					
					if (this.m_angleEnd == 360.0 && testValue < 0.0)
						testValue = 0.0;
					
					span = Math.Abs(this.m_angleEnd - testValue);
					
					if (this.m_angleEnd > testValue && span >= 10.0 && span <= 360.0 && span > this.m_startOffset + this.m_endOffset + 10.0)
					{
						this.m_angleStart = testValue;
						this.FillArcInspPoints(pointIndex);
					}
					break;
				// Inner corner at the end offset: inner radius plus end offset; this handle
				// accepts a span only up to 350.
				case 5:
					centerX = this.m_points[11].X;
					centerY = this.m_points[11].Y;
					testX = this.m_points[5].X + offsetX;
					testY = this.m_points[5].Y + offsetY;
					testValue = Math.Sqrt(Math.Pow((double) (testX - centerX), 2.0) + Math.Pow((double) (testY - centerY), 2.0));
					
					if (testValue >= 5.0 && testValue < this.m_radiusOuter - 5.0)
					{
						this.m_radiusInner = testValue;
						flag = true;
					}
					testValue = (-Math.Atan2((double) (testY - centerY), (double) (testX - centerX))) * Module1.dr;
					
					if (testValue < 0.0 && testValue < this.m_angleStart)
						testValue = testValue + 360.0;
					
					newEndOffset = this.m_angleEnd - testValue;
					minSpan = this.m_startOffset + newEndOffset + 10;
					
					span = Math.Abs(this.m_angleEnd - this.m_angleStart);
					
					if (testValue <= this.m_angleEnd && span >= minSpan && span <= 350.0)
					{
						this.m_endOffset = newEndOffset;
						if (this.m_endOffset < 0.0)
							this.m_endOffset = 0.0;
						flag = true;
					}
					if (flag)
						this.FillArcInspPoints(pointIndex);
					break;
				// Inner-radius handle, kept from 5 up to 5 below the outer radius.
				case 6:
					centerX = this.m_points[11].X;
					centerY = this.m_points[11].Y;
					testX = this.m_points[6].X + offsetX;
					testY = this.m_points[6].Y + offsetY;
					testValue = Math.Sqrt(Math.Pow((double) (testX - centerX), 2.0) + Math.Pow((double) (testY - centerY), 2.0));
					if (testValue >= 5.0 && testValue < this.m_radiusOuter - 5.0)
					{
						this.m_radiusInner = testValue;
						this.FillArcInspPoints(pointIndex);
					}
					break;
				// Inner corner at the start offset: inner radius plus start offset, with the ±360
				// seam handling used for the start handle.
				case 7:
					centerX = this.m_points[11].X;
					centerY = this.m_points[11].Y;
					testX = this.m_points[7].X + offsetX;
					testY = this.m_points[7].Y + offsetY;
					testValue = Math.Sqrt(Math.Pow((double) (testX - centerX), 2.0) + Math.Pow((double) (testY - centerY), 2.0));
					if (testValue >= 5.0 && testValue < this.m_radiusOuter - 5.0)
					{
						this.m_radiusInner = testValue;
						flag = true;
					}
					testValue = (-Math.Atan2((double) (testY - centerY), (double) (testX - centerX))) * Module1.dr;
				
					if (testValue < 0.0 && this.m_angleEnd >= 180.0 && this.m_angleStart > 90.0)
						testValue = testValue + 360.0;
					else if (testValue > 0.0 && this.m_angleEnd >= 0.0 && this.m_angleStart < -90.0)
						testValue = testValue - 360.0;
					
					newStartOffset = testValue - this.m_angleStart;
					minSpan = newStartOffset + this.m_endOffset + 10;
					
					span = Math.Abs(this.m_angleEnd - this.m_angleStart);
					
					if (testValue >= this.m_angleStart && span >= minSpan && span <= 360.0)
					{
						this.m_startOffset = newStartOffset;
						if (this.m_startOffset < 0.0)
							this.m_startOffset = 0.0;
						flag = true;
					}
					if (flag)
						this.FillArcInspPoints(pointIndex);
					break;
				// Indexes 8 to 11 change nothing for this type.
				case 8:
				case 9:
				case 10:
				case 11:
					break;
				// Start-offset handle: the offset is measured from the start angle, and the seam
				// test uses the offset positions rather than the raw limits.
				case 12:
					centerX = this.m_points[11].X;
					centerY = this.m_points[11].Y;
					testX = this.m_points[12].X + offsetX;
					testY = this.m_points[12].Y + offsetY;
					testValue = (-Math.Atan2((double) (testY - centerY), (double) (testX - centerX))) * Module1.dr;
					
					if (testValue < 0.0 && this.m_angleEnd - this.m_endOffset >= 180.0 && this.m_angleStart + this.m_startOffset > 90.0)
						testValue = testValue + 360.0;
					else if (testValue > 0.0 && this.m_angleEnd - this.m_endOffset >= 0.0 && this.m_angleStart + this.m_startOffset < -90.0)
						testValue = testValue - 360.0;
					
					newStartOffset = testValue - this.m_angleStart;
					minSpan = newStartOffset + this.m_endOffset + 10;
					
					span = Math.Abs(this.m_angleEnd - this.m_angleStart);
					if (span >= minSpan && span <= 360.0)
					{
						this.m_startOffset = newStartOffset;
						if (this.m_startOffset < 0.0)
							this.m_startOffset = 0.0;
						this.FillArcInspPoints(pointIndex);
					}
					break;
				// End-offset handle: the offset is measured back from the end angle.
				case 13:
					centerX = this.m_points[11].X;
					centerY = this.m_points[11].Y;
					testX = this.m_points[13].X + offsetX;
					testY = this.m_points[13].Y + offsetY;
					testValue = (-Math.Atan2((double) (testY - centerY), (double) (testX - centerX))) * Module1.dr;
					
					if (testValue < 0.0 && testValue < this.m_angleStart + this.m_startOffset)
						testValue = testValue + 360.0;
					
					newEndOffset = this.m_angleEnd - testValue;
					minSpan = this.m_startOffset + newEndOffset + 10;
					
					span = Math.Abs(this.m_angleEnd - this.m_angleStart);
					
					if (span >= minSpan && span <= 360.0)
					{
						this.m_endOffset = newEndOffset;
						if (this.m_endOffset < 0.0)
							this.m_endOffset = 0.0;
						this.FillArcInspPoints(pointIndex);
					}
					break;
			}
		}

		/// <summary>Dynamically resizes a circle window at a point.
		/// The PointIndex property specifies which quadrant will be resized,
		/// and the x and y coordinates specify how much the resize will change about that point.
		/// </summary>
		/// <param name="pointIndex">point index</param>
		/// <param name="dx">x translation</param>
		/// <param name="dy">y translation</param>
		private void ResizeCircle(int pointIndex, double dx, double dy)
		{
			int left = 0;
			int top = 0;
			int right = 0;
			int bottom = 0;
			int offsetX;
			int offsetY;
		
			if (dx > 0.0)
				offsetX = (int) (dx + 0.5);
			else
				offsetX = (int) (dx - 0.5);
			
			if (dy > 0.0)
				offsetY = (int) (dy + 0.5);
			else
				offsetY = (int) (dy - 0.5);

			double newRadius = m_radius;
			// Each side handle grows or shrinks the circle evenly by the drag along its own axis:
			// north uses -dy, west -dx, east +dx, south +dy. Radius 50 with the north handle
			// dragged by dy -5 becomes 55, and every edge moves out by 5.
			switch (pointIndex)
			{
				case 1:
					left = this.m_points[3].X + offsetY;
					top = this.m_points[1].Y + offsetY;
					right = this.m_points[4].X - offsetY;
					bottom = this.m_points[6].Y - offsetY;
					newRadius = newRadius - offsetY;
					break;
				// Corners change nothing; newRadius stays equal to m_radius, so the zero edge
				// values are never stored.
				case 2:
					break;
				case 3:
					left = this.m_points[3].X + offsetX;
					top = this.m_points[1].Y + offsetX;
					right = this.m_points[4].X - offsetX;
					bottom = this.m_points[6].Y - offsetX;
					newRadius = newRadius - offsetX;
					break;
				case 4:
					left = this.m_points[3].X - offsetX;
					top = this.m_points[1].Y - offsetX;
					right = this.m_points[4].X + offsetX;
					bottom = this.m_points[6].Y + offsetX;
					newRadius = newRadius + offsetX;
					break;
				case 5:
					break;
				case 6:
					left = this.m_points[3].X - offsetY;
					top = this.m_points[1].Y - offsetY;
					right = this.m_points[4].X + offsetY;
					bottom = this.m_points[6].Y + offsetY;
					newRadius = newRadius + offsetY;
					break;
			}

			// Refused when unchanged or below MinRadius. Only the coordinates on the moved edges
			// are written, so center 11 and the side handles' other coordinates keep their values.
			if (newRadius != this.m_radius && newRadius >= this.m_minRadius)
			{
				this.m_radius = newRadius;
				this.m_points[1].Y = top;
				
				Point pt = new Point(left, top);
				this.m_points[0] = pt;
				
				pt = new Point(right, top);
				this.m_points[2] = pt;
				
				this.m_points[3].X = left;
				this.m_points[4].X = right;
				this.m_points[6].Y = bottom;
				
				pt = new Point(left, bottom);
				this.m_points[5] = pt;
				
				pt = new Point(right, bottom);
				this.m_points[7] = pt;
				
				// Size truncates twice the radius, so 55.5 gives 111.
				this.m_width = (int) (this.m_radius * 2.0);
				this.m_height = this.m_width;
			}
		}

		/// <summary>Resizes the height of a rectangular window.</summary>
		/// <param name="x1">starting point x-value</param>
		/// <param name="y1">starting point y-value</param>
		/// <param name="x2">ending point x-value</param>
		/// <param name="y2">ending point y-value</param>
		private void ResizeHeight(int x1, int y1, int x2, int y2)
		{
			double newHeight;
			double relAngle;
			double length;
			// Projects the drag vector onto the window's vertical axis as length × |sin(vector
			// angle - window angle)| + 1, the 1 counting both end pixels; with m_angle 0 a vector
			// (0, 49) gives height 50.
			double angleRad = (-this.m_angle) * Module1.ds;
			length = Math.Sqrt(Math.Pow((double) (x2 - x1), 2.0) + Math.Pow((double) (y2 - y1), 2.0));
			relAngle = Math.Atan2((double) (y2 - y1), (double) (x2 - x1)) - angleRad;
			newHeight = Math.Abs(length * Math.Sin(relAngle)) + 1.0;
			// Out-of-range heights are refused by SetHeight and the old height stays.
			if (newHeight > 0.0)
				this.SetHeight((int) (newHeight + 0.5));
			else
				this.SetHeight((int) (newHeight - 0.5));
		}

		/// <summary>Dynamically resizes a lineinspector window at a point.
		/// The PointIndex property specifies which quadrant will be resized,
		/// and the x and y coordinates specify how much the resize will change about that point.
		/// </summary>
		/// <param name="pointIndex">point index</param>
		/// <param name="dx">x translation</param>
		/// <param name="dy">y translation</param>
		private void ResizeLineInsp(int pointIndex, double dx, double dy)
		{
			int x1 = 0;
			int y1 = 0;
			int x2 = 0;
			int y2 = 0;
			int offsetX;
			int offsetY;

			if (dx > 0.0)
				offsetX = (int) (dx + 0.5);
			else
				offsetX = (int) (dx - 0.5);

			if (dy > 0.0)
				offsetY = (int) (dy + 0.5);
			else
				offsetY = (int) (dy - 0.5);
		
			// Box handles resize with the rotated-rectangle helpers at the line's angle; the final
			// refill then turns a new width into a start offset for left handles, an end offset
			// for right handles, or keeps the offsets for handles 1 and 6.
			switch (pointIndex)
			{
				case 0:
					x1 = m_points[0].X + offsetX;
					y1 = m_points[0].Y + offsetY;
					x2 = m_points[7].X;
					y2 = m_points[7].Y;
					this.ResizeHeightWidth(x1, y1, x2, y2);
					break;
				case 1:
					x1 = m_points[1].X + offsetX;
					y1 = m_points[1].Y + offsetY;
					x2 = m_points[6].X;
					y2 = m_points[6].Y;
					this.ResizeHeight(x1, y1, x2, y2);
					break;
				case 2:
					x1 = m_points[2].X + offsetX;
					y1 = m_points[2].Y + offsetY;
					x2 = m_points[5].X;
					y2 = m_points[5].Y;
					this.ResizeHeightWidth(x1, y1, x2, y2);
					break;
				case 3:
					x1 = m_points[3].X + offsetX;
					y1 = m_points[3].Y + offsetY;
					x2 = m_points[4].X;
					y2 = m_points[4].Y;
					this.ResizeWidth(x1, y1, x2, y2);
					break;
				case 4:
					x1 = m_points[3].X;
					y1 = m_points[3].Y;
					x2 = m_points[4].X + offsetX;
					y2 = m_points[4].Y + offsetY;
					this.ResizeWidth(x1, y1, x2, y2);
					break;
				case 5:
					x1 = m_points[2].X;
					y1 = m_points[2].Y;
					x2 = m_points[5].X + offsetX;
					y2 = m_points[5].Y + offsetY;
					this.ResizeHeightWidth(x1, y1, x2, y2);
					break;
				case 6:
					x1 = m_points[1].X;
					y1 = m_points[1].Y;
					x2 = m_points[6].X + offsetX;
					y2 = m_points[6].Y + offsetY;
					this.ResizeHeight(x1, y1, x2, y2);
					break;
				case 7:
					x1 = m_points[0].X;
					y1 = m_points[0].Y;
					x2 = m_points[7].X + offsetX;
					y2 = m_points[7].Y + offsetY;
					this.ResizeHeightWidth(x1, y1, x2, y2);
					break;
				case 8:
				case 9:
				case 10:
				case 11:
					break;
				// Endpoint drags move the line end itself; if the refill refuses the width because
				// it is at or below MinWidth, the endpoint goes back and the box is rebuilt from
				// it.
				case 12:
					x1 = m_points[12].X;
					y1 = m_points[12].Y;
					m_points[12].X = m_points[12].X + offsetX;
					m_points[12].Y = m_points[12].Y + offsetY;
					if(FillLineInspPoints(12) == false)
					{
						m_points[12].X = x1;
						m_points[12].Y = y1;
						FillLineInspPoints(12);
					}
					return;
				case 13:
					x2 = m_points[13].X;
					y2 = m_points[13].Y;
					m_points[13].X = m_points[13].X + offsetX;
					m_points[13].Y = m_points[13].Y + offsetY;
					if(FillLineInspPoints(13) ==false)
					{
						m_points[13].X = x2;
						m_points[13].Y = y2;
						FillLineInspPoints(13);
					}
					return;
			}
			// Handles 0 to 7 and any index without a case end here with a refill using the dragged
			// index.
			this.FillLineInspPoints(pointIndex);
		}

		/// <summary>Resizes the width of a rectangular window.</summary>
		/// <param name="x1">starting point x-value</param>
		/// <param name="y1">starting point y-value</param>
		/// <param name="x2">ending point x-value</param>
		/// <param name="y2">ending point y-value</param>
		private void ResizeWidth(int x1, int y1, int x2, int y2)
		{
			double newWidth;
			double relAngle;
			double length;
			// Horizontal projection, length × |cos(...)| + 1: with m_angle 0 a vector (99, 10)
			// gives width 100.
			double angleRad = (-this.m_angle) * Module1.ds;
			length = Math.Sqrt(Math.Pow((double) (x2 - x1), 2.0) + Math.Pow((double) (y2 - y1), 2.0));
			relAngle = Math.Atan2((double) (y2 - y1), (double) (x2 - x1)) - angleRad;
			newWidth = Math.Abs(length * Math.Cos(relAngle)) + 1.0;
			if (newWidth > 0.0)
				this.SetWidth((int) (newWidth + 0.5));
			else
				this.SetWidth((int) (newWidth - 0.5));
		}

		/// <summary>Resizes the height and width of a rectangular window for a drag operation.</summary>
		/// <param name="x1">starting point x-value</param>
		/// <param name="y1">starting point y-value</param>
		/// <param name="x2">ending point x-value</param>
		/// <param name="y2">ending point y-value</param>
		private void ResizeHeightWidth(int x1, int y1, int x2, int y2)
		{
			double newHeight;
			double newWidth;
			double relAngle;
			double length;
			// Both projections of one drag vector; with m_angle 0 a vector (99, 49) gives 100 ×
			// 50. Width is set before height and each is tested alone, so one can be refused while
			// the other is applied.
			double angleRad = (-this.m_angle) * Module1.ds;
			length = Math.Sqrt(Math.Pow((double) (x2 - x1), 2.0) + Math.Pow((double) (y2 - y1), 2.0));
			relAngle = Math.Atan2((double) (y2 - y1), (double) (x2 - x1)) - angleRad;
			newWidth = Math.Abs(length * Math.Cos(relAngle)) + 1.0;
			newHeight = Math.Abs(length * Math.Sin(relAngle)) + 1.0;
			if (newWidth > 0.0)
				this.SetWidth((int) (newWidth + 0.5));
			else
				this.SetWidth((int) (newWidth - 0.5));
			
			if (newHeight > 0.0)
				SetHeight((int) (newHeight + 0.5));
			else
				SetHeight((int) (newHeight - 0.5));
		}

		/// <summary>Rotates the window points at the center of the window by a specified angle.</summary>
		/// <param name="angle">degrees</param>
		private void RotateAtCenter(double angle)
		{
			Matrix m = null;
			m = new Matrix();
			// The pivot is the current center handle 11, and all fourteen handles turn, rotator
			// and line ends included. The angle is negated for Matrix.RotateAt, so
			// RotateAtCenter(a) then RotateAtCenter(-a) restores the points up to whole-pixel
			// rounding.
			PointF ptf = new PointF((float) CenterX, (float) CenterY);
			m.RotateAt((float) (-angle), ptf);
			m.TransformPoints(this.m_points);
		}

		/// <summary>Rotates the window points at an indexed point by a specified angle.</summary>
		/// <param name="index">index of the point to rotate</param>
		/// <param name="angle">degrees</param>
		private void RotateAtIndex(int index, double angle)
		{
			Matrix m = null;
			m = new Matrix();
			PointF ptf;
			// The pivot is copied before transforming, so that handle stays where it is while the
			// others turn. Points are integers, so each turn lands on whole pixels and an unrotate
			// and rerotate pair can shift a handle slightly.
			PointF ptf1 = new PointF((float) this.m_points[index].X, (float) this.m_points[index].Y);
			ptf = ptf1;
			m.RotateAt((float) (-angle), ptf);
			m.TransformPoints(this.m_points);
		}

		/// <summary>Sets the height of the window.</summary>
		/// <param name="newValue">set</param>
		private bool SetHeight(int newValue)
		{
			// Inclusive range test; a 0 inside the range is stored as 1. Out-of-range values
			// return false and leave the height unchanged.
			if(newValue >= this.m_minHeight && newValue <= this.m_maxHeight)
			{
				if(newValue == 0)
					newValue = 1;
				this.m_height = newValue;
				return true;
			}
			return false;
		}

		/// <summary>Sets the width of the window.</summary>
		/// <param name="newValue">set</param>
		private bool SetWidth(int newValue)
		{
			// Same rule as SetHeight; it also sets the radius to half the width, 51 giving 25.5,
			// so circles follow width changes.
			if(newValue >= this.m_minWidth && newValue <= this.m_maxWidth)
			{
				if(newValue == 0)
					newValue = 1;
				this.m_width = newValue;
				this.m_radius = this.m_width / 2.0;
				return true;
			}
			return false;
		}

		/// <summary>Translates the window points in the x and y directions.</summary>
		/// <param name="dx">translation</param>
		/// <param name="dy">translation</param>
		private void TranslatePoints(double dx, double dy)
		{
			Matrix m = null;
			m = new Matrix();
			// Moves all fourteen handles, line ends and rotator included; the float offsets are
			// applied to integer Points.
			m.Translate((float) dx, (float) dy);
			m.TransformPoints(this.m_points);
		}
		#endregion
	}
}

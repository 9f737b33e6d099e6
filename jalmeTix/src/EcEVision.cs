using System;

namespace jalmeTix
{
	/// <summary>
	/// The EWindowMode enumeration specifies the shape of the search window.
	/// </summary>
	public enum EWindowMode
	{
		/// <summary>
		/// SearchWin effects all shapes.
		/// </summary>
		All = 0,
		/// <summary>
		/// SearchWin affects only rectangle shape.
		/// </summary>
		RectangleOnly = 1,
		/// <summary>
		/// SearchWin affects only rotatedrectangle shape.
		/// </summary>
		RotatedRectangleOnly = 2,
		/// <summary>
		/// SearchWin affects only circle shape.
		/// </summary>
		CircleOnly = 3,
		/// <summary>
		/// SearchWin affects only arc shape.
		/// </summary>
		ArcOnly = 4,
	};
	/// <summary>
	/// Represents types of windows
	/// </summary>
	public enum EWindowType
	{
		/// <summary>
		/// Enum for Rectangle Window Type
		/// </summary>
		Rectangle = 1,
		/// <summary>
		/// Enum for RotatedRectangle Window
		/// </summary>
		RotatedRectangle = 2,
		/// <summary>
		/// Enum for Circle Window
		/// </summary>
		Circle = 3,
		/// <summary>
		/// Enum for Arc Window
		/// </summary>
		Arc = 4,
		/// <summary>
		/// Enum for EdgeArc Window
		/// </summary>
		EdgeArc = 5,
		/// <summary>
		/// Enum for Line Window
		/// </summary>
		Line = 6,
		/// <summary>
		/// Enum for LineInspector Tool
		/// </summary>
		LineInspector = 7,
		/// <summary>
		/// Enum for ArcInspector Tool
		/// </summary>
		ArcInspector = 8,
	};
}

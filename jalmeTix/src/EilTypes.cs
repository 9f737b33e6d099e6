/*
 * Declares the managed forms of the native image library's structures and option values, so the
 * library's functions can pass them by platform invoke. Each struct with fields carries
 * LayoutKind.Sequential, so its fields sit in declared order, and order, types and sizes must
 * match the native side byte for byte. Most property structs begin with an int size and set up a
 * call. Results come back as a header holding a count, such as numfound or found, plus a separate
 * item struct. Enum fields are int-based, so they take four bytes like the ints beside them.
 */
using System.Runtime.InteropServices;

// Structures and values of the native image library eil.dll (its replacement is stubs/eil/eil.c;
// keep both in step). Pointers inside them are 32-bit, as the library keeps its buffers below 2 GB.

/// <summary>
/// Image header: bytes per pixel (1 grey, 3 colour B,G,R), size, row pitch and the pixel pointer
/// at offset 16, as Module1 reads it (its high half, at 20, is always 0). 40 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _EIL_IMG
{
	/// <summary>
	/// Ten 4-byte fields in order give the offsets: type 0, width 4, height 8, pitch 12, pixels 16,
	/// pixelsHigh 20, buffer 24, left 28, top 32, reserved 36. Adding, removing or widening a field
	/// ahead of pixels moves it off offset 16.
	/// </summary>
	public int type;
	public int width;
	public int height;
	public int pitch;
	public uint pixels;
	public uint pixelsHigh;
	public uint buffer;
	public int left;
	public int top;
	public int reserved;
}

public enum _EIL_POLARITY
{
	/// <summary>
	/// ALL is the bitwise OR of DARK and BRIGHT (1 | 2 = 3).
	/// </summary>
	EIL_POLARITY_DARK = 1,
	EIL_POLARITY_BRIGHT = 2,
	EIL_POLARITY_ALL = 3
}

public enum _EIL_IMPFMT
{
	EIL_IMPFMT_BMP = 0,
	EIL_IMPFMT_TIF = 1,
	EIL_IMPFMT_JFIF = 2
}

public enum _EIL_IMPMODE
{
	EIL_IMPMODE_GRAY = 0,
	EIL_IMPMODE_COLOR = 1
}

public enum _EIL_ITPLALG
{
	EIL_ITPLALG_NEAREST = 0,
	EIL_ITPLALG_BILINEAR = 1
}

public enum _EIL_FLIPMODE
{
	EIL_FLIPMODE_HORIZONTAL = 1,
	EIL_FLIPMODE_VERTICAL = 2,
	/// <summary>
	/// BOTH is the bitwise OR of HORIZONTAL and VERTICAL (1 | 2 = 3).
	/// </summary>
	EIL_FLIPMODE_BOTH = 3
}

public enum _EIL_CNVMODE
{
	EIL_CNVMODE_SMOOTH = 1,
	EIL_CNVMODE_SHARPEN1 = 2,
	EIL_CNVMODE_SHARPEN2 = 3,
	EIL_CNVMODE_HORZEDGE = 4,
	EIL_CNVMODE_VERTEDGE = 5,
	EIL_CNVMODE_EDGE1 = 6,
	EIL_CNVMODE_EDGE2 = 7,
	EIL_CNVMODE_LAPLACE1 = 8,
	EIL_CNVMODE_LAPLACE2 = 9
}

public enum _EIL_MORPHMODE
{
	EIL_MORPHMODE_ERODE = 1,
	EIL_MORPHMODE_DILATE = 2,
	EIL_MORPHMODE_OPEN = 3,
	EIL_MORPHMODE_CLOSE = 4,
	EIL_MORPHMODE_THIN = 5,
	EIL_MORPHMODE_THICKEN = 6
}

public enum _EIL_THRESHOLD_METHOD
{
	EIL_THRESHOLD_OTSU = 0
}

public enum _EIL_NORMMETHOD
{
	EIL_NORMMETHOD_NONE = 0
}

public enum _EIL_CNVCOLORMODE
{
	EIL_CNVCOLORMODE_COLOR2GRAY = 0
}

public enum _EIL_ARITHMODE
{
	EIL_ARITH_ADD = 1,
	EIL_ARITH_SUB = 2,
	EIL_ARITH_SUBABS = 3,
	EIL_ARITH_AND = 4,
	EIL_ARITH_OR = 5
}

public enum _EIL_BLOBSORT
{
	EIL_BLOBSORT_LARGEST = 0,
	EIL_BLOBSORT_SMALLEST = 1
}

/// <summary>
/// Object pixels lie inside [thlow, thhigh] when inside is 1, outside it when 0.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _EIL_BLOB_PROPERTY
{
	/// <summary>
	/// Nine ints plus the int-based sort enum make ten 4-byte fields, 40 bytes in all.
	/// </summary>
	public int size;
	public int thlow;
	public int thhigh;
	public int inside;
	public int minarea;
	public int maxarea;
	public int fillholes;
	public int rejectonedge;
	public int maxresults;
	public _EIL_BLOBSORT sort;
}

/// <summary>
/// After two ints the double lands at offset 8 with no padding, making the header 16 bytes;
/// _EIL_DEFECT_RESULT_HEADER has the same layout.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _EIL_BLOB_RESULT_HEADER
{
	public int numfound;
	public int numall;
	public double totalarea;
}

/// <summary>
/// Ten doubles (80 bytes) followed by six ints (24 bytes) make 104 bytes; _EIL_DEFECT_RESULT_ITEM
/// has the same fields in the same order.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _EIL_BLOB_RESULT_ITEM
{
	public double area;
	public double cx;
	public double cy;
	public double angle;
	public double majord;
	public double minord;
	public double perimeter;
	public double compactness;
	public double roughness;
	public double maxferet;
	public int minx;
	public int miny;
	public int maxx;
	public int maxy;
	public int holes;
	public int onedge;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_PATMDL
{
	/// <summary>
	/// Four ints, 16 bytes; _EIL_GEOMDL repeats this layout.
	/// </summary>
	public int handle;
	public int width;
	public int height;
	public int reserved;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_PATMDL_PROPERTY
{
	public int size;
	public int edgethreshold;
}

/// <summary>
/// Scores are 0..1000; angles in degrees, counterclockwise.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _EIL_PAT_PROPERTY
{
	/// <summary>
	/// Six ints fill 24 bytes, so anglestart begins at offset 24 without padding and the struct is
	/// 48 bytes; _EIL_GEOM_PROPERTY repeats this layout field for field.
	/// </summary>
	public int size;
	public int accept;
	public int confusion;
	public int maxresults;
	public int angleenable;
	public int timeout;
	public double anglestart;
	public double angleend;
	public double anglestep;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_PAT_RESULT_HEADER
{
	public int numfound;
	public int timedout;
}

/// <summary>
/// x, y: the model's centre in the search image.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _EIL_PAT_RESULT_ITEM
{
	/// <summary>
	/// Four doubles and two ints, 40 bytes; _EIL_GEOM_RESULT_ITEM matches it field for field.
	/// </summary>
	public double x;
	public double y;
	public double angle;
	public double scale;
	public int score;
	public int overlapped;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_GEOMDL
{
	public int handle;
	public int width;
	public int height;
	public int reserved;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_GEOMDL_PROPERTY
{
	public int size;
	public int edgethreshold;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_GEOM_PROPERTY
{
	public int size;
	public int accept;
	public int confusion;
	public int maxresults;
	public int angleenable;
	public int timeout;
	public double anglestart;
	public double angleend;
	public double anglestep;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_GEOM_RESULT_HEADER
{
	public int numfound;
	public int timedout;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_GEOM_RESULT_ITEM
{
	public double x;
	public double y;
	public double angle;
	public double scale;
	public int score;
	public int overlapped;
}

/// <summary>
/// threshold: minimum contrast in percent of full scale; width: pixels averaged across the search
/// line; scores 0..1000.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _EIL_EDGE_PROPERTY
{
	/// <summary>
	/// Twelve 4-byte fields, polarity included, make 48 bytes; the line and arc fitting properties
	/// embed this struct by value at their start, so growing it shifts every field after it.
	/// </summary>
	public int size;
	public _EIL_POLARITY polarity;
	public int threshold;
	public int width;
	public int maxresults;
	public int sort;
	public int contrasttarget;
	public int contrastvariation;
	public int strengthtarget;
	public int strengthvariation;
	public int weightcontrast;
	public int accept;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_EDGE_RESULT_HEADER
{
	public int numfound;
	public int reserved;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_EDGE_RESULT_ITEM
{
	/// <summary>
	/// Three doubles then six 4-byte fields, 48 bytes.
	/// </summary>
	public double x;
	public double y;
	public double distance;
	public int found;
	public int contrast;
	public int strength;
	public int score;
	public _EIL_POLARITY polarity;
	public int reserved;
}

/// <summary>
/// The edge search of each search line, the number of lines, the edges a fit needs and the
/// distance (pixels) beyond which edges are left out of the final fit (0 keeps all).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _EIL_LINE_FITING_PROPERTY
{
	/// <summary>
	/// edge takes bytes 0 to 47, numlines and minedges sit at 48 and 52, and fitthreshold, already
	/// 8-aligned, lands at 56 for a 64-byte struct; _EIL_ARC_FITING_PROPERTY has the same layout.
	/// </summary>
	public _EIL_EDGE_PROPERTY edge;
	public int numlines;
	public int minedges;
	public double fitthreshold;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_LINE_RESULT_HEADER
{
	/// <summary>
	/// Two ints then seven doubles: x1 starts at offset 8 and the header is 64 bytes.
	/// </summary>
	public int found;
	public int numedges;
	public double x1;
	public double y1;
	public double x2;
	public double y2;
	public double angle;
	public double fiterror;
	public double maxerror;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_ARC_FITING_PROPERTY
{
	public _EIL_EDGE_PROPERTY edge;
	public int numlines;
	public int minedges;
	public double fitthreshold;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_ARC_RESULT_HEADER
{
	/// <summary>
	/// Two ints then five doubles: cx starts at offset 8 and the header is 48 bytes.
	/// </summary>
	public int found;
	public int numedges;
	public double cx;
	public double cy;
	public double radius;
	public double fiterror;
	public double maxerror;
}

/// <summary>
/// Pixels brighter than the template by threshpos or darker by threshneg are defects.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _EIL_DEFECT_PROPERTY
{
	/// <summary>
	/// Six ints, 24 bytes.
	/// </summary>
	public int size;
	public int threshpos;
	public int threshneg;
	public int minarea;
	public int maxarea;
	public int maxresults;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_DEFECT_RESULT_HEADER
{
	public int numfound;
	public int numall;
	public double totalarea;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_DEFECT_RESULT_ITEM
{
	public double area;
	public double cx;
	public double cy;
	public double angle;
	public double majord;
	public double minord;
	public double perimeter;
	public double compactness;
	public double roughness;
	public double maxferet;
	public int minx;
	public int miny;
	public int maxx;
	public int maxy;
	public int holes;
	public int onedge;
}

/// <summary>
/// A colour (R,G,B, or H 0..359,S,V) and its tolerance per channel.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _EIL_COLORRANGE
{
	/// <summary>
	/// Six ints, 24 bytes; each tolerance field pairs with the colour field of the same number.
	/// </summary>
	public int c1;
	public int c2;
	public int c3;
	public int tol1;
	public int tol2;
	public int tol3;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_COLORMATCH_PROPERTY
{
	public int size;
	public int colormode;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_COLORMATCH_RESULT
{
	public int index;
	public int score;
	public int value;
	public int reserved;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_COLRANGE_RGBBOX
{
	/// <summary>
	/// Low bounds then high bounds, each in R, G, B order, 24 bytes.
	/// </summary>
	public int lowr;
	public int lowg;
	public int lowb;
	public int highr;
	public int highg;
	public int highb;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_ARITH_PROPERTY
{
	public int size;
	public _EIL_ARITHMODE mode;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_OCR_PROPERTY
{
	public int size;
	public int reserved;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_OCR_RESULT_HEADER
{
	public int numfound;
	public int reserved;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_OCR_RESULT_ITEM
{
	/// <summary>
	/// Six ints, 24 bytes.
	/// </summary>
	public int code;
	public int score;
	public int x1;
	public int y1;
	public int x2;
	public int y2;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_CR_PROPERTY
{
	public int size;
	public int reserved;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_CR_RESULT_HEADER
{
	public int numfound;
	public int reserved;
}

[StructLayout(LayoutKind.Sequential)]
public struct _EIL_CR_RESULT_ITEM
{
	/// <summary>
	/// Two ints then two doubles: x starts at offset 8 and the item is 24 bytes.
	/// </summary>
	public int codetype;
	public int score;
	public double x;
	public double y;
}

// Declared by Module1 for library functions jalmeTix does not call; they carry no fields here.
public struct _EIL_ELLIPSE_FITING_PROPERTY { }
/// <summary>
/// C# gives every empty struct a size of one byte, so none of these carries any of the native
/// structure's data across a call.
/// </summary>
public struct _EIL_ELLIPSE_RESULT_HEADER { }
public struct _EIL_LINETRACK { }
public struct _EIL_ARCTRACK { }
public struct _EIL_ELLIPSETRACK { }
public struct _EIL_LINE_DEFECT_PROPERTY { }
public struct _EIL_LINE_DEFECT_RESULT_HEADER { }
public struct _EIL_LINE_DEFECT_RESULT_ITEM { }
public struct _EIL_CONTOUR_PROPERTY { }
public struct _EIL_CONTOUR_RESULT_HEADER { }
public struct _EIL_CONTOUR_RESULT_ITEM { }
public struct _EIL_TRACK_PROPERTY { }
public struct _EIL_RECTIFY_PROPERTY { }
public struct _EIL_SHAPE_PROPERTY { }
public struct _EIL_GRAB_HANDLE { }
public struct _HDR_IMG { }
public struct _HDR_PROPERTY { }
public struct EIL_DISTORTION_POINT { }
public struct _EIL_DISTORTION_EST_PROPERTY { }
public struct _EIL_DISTORTION_EST_RESULT { }

[StructLayout(LayoutKind.Sequential)]
public struct EIL_DISTORTION_LENS
{
	/// <summary>
	/// Five doubles, 40 bytes, laid out in the declared order k1, k2, k3, p1, p2.
	/// </summary>
	public double k1;
	public double k2;
	public double k3;
	public double p1;
	public double p2;
}

[StructLayout(LayoutKind.Sequential)]
public struct EIL_DISTORTION_HOMOGRAPHY
{
	/// <summary>
	/// Nine doubles, as many as a 3×3 matrix holds, 72 bytes without padding.
	/// </summary>
	public double a;
	public double b;
	public double c;
	public double d;
	public double e;
	public double f;
	public double g;
	public double h;
	public double i;
}

/// <summary>
/// 52 bytes, as CCalib zeroes and sizes it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct _EIL_DISTORTION_CORR_PROPERTY
{
	/// <summary>
	/// With Pack = 4 the first double starts right after size at offset 4, so the size is 4 + 6 × 8
	/// = 52 bytes. Default packing would align it to 8 and make the struct 56 bytes.
	/// </summary>
	public int size;
	public double centerXims;
	public double centerYims;
	public double centerXimd;
	public double centerYimd;
	public double angle;
	public double scale;
}

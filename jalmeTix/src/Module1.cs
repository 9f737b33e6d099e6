/*
 * Declares the native entry points of eil.dll, an image-processing library covering image
 * creation, copying, resizing, binarizing, pattern and geometric model search, edge, line, arc and
 * ellipse fitting, blobs, defects, color, OCR, code reading and lens distortion, plus kernel32 and
 * C runtime imports. The CImageMivolix helpers wrap a 40-byte _EIL_IMG block reached through raw
 * byte offsets: ImageConstruct allocates it, ImageCreate, ImageImport, ImageCreateChild or
 * ImageAttach fill it, and ImageDestruct or ImageDelete release it. The camera library helpers
 * read a loaded flag and a library handle from fixed offsets. The rest keeps module start-up and
 * shutdown state: a reference-counted lock object, a counter shared by Initialize, Cleanup and
 * OnDomainUnload, exit lists, and a GC handle root holding the failure message that Initialize
 * reports. Pointers are kept in 32-bit ints throughout, so these layouts hold only in a 32-bit
 * process.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using jalmeTix;

internal partial class Module1
{
	/// <summary>
	/// Most eil.dll calls share one shape: _EIL_IMG pointers, an input property struct, and result
	/// header and item buffers supplied by the caller, with an int status that the helpers below
	/// treat as success when it is 0. This one searches the region x1,y1 to x2,y2 around the center
	/// xc,yc, stepping by angleinc.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilEllipseSearch(_EIL_IMG* im, int x1, int y1, int x2, int y2, double xc, double yc, double angleinc, _EIL_ELLIPSE_FITING_PROPERTY* prop, _EIL_ELLIPSE_RESULT_HEADER* reshdr, _EIL_EDGE_RESULT_ITEM* resitems);

	/// <summary>
	/// The arc search takes the same region, center and angle step as the ellipse search but uses
	/// arc fitting property and header types; both return _EIL_EDGE_RESULT_ITEM items, as the line
	/// search does.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilArcSearch(_EIL_IMG* im, int x1, int y1, int x2, int y2, double xc, double yc, double angleinc, _EIL_ARC_FITING_PROPERTY* prop, _EIL_ARC_RESULT_HEADER* reshdr, _EIL_EDGE_RESULT_ITEM* resitems);

	/// <summary>
	/// The defect variants take a first line track and a base shape, and fill two sets of results
	/// (defect header and items, then the shape fit header and its edges), so a caller must pass
	/// both sets of buffers.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilEllipseDefectSearch(_EIL_IMG* im, _EIL_LINETRACK* firstsrch, double xc, double yc, double angleinc, _EIL_ELLIPSETRACK* baseellipse, _EIL_LINE_DEFECT_PROPERTY* prop, _EIL_LINE_DEFECT_RESULT_HEADER* reshdr, _EIL_LINE_DEFECT_RESULT_ITEM* resitems, _EIL_ELLIPSE_FITING_PROPERTY* propellipse, _EIL_ELLIPSE_RESULT_HEADER* resellipse, _EIL_EDGE_RESULT_ITEM* resedges);

	[DllImport("eil.dll")]
	public static extern unsafe int EilArcDefectSearch(_EIL_IMG* im, _EIL_LINETRACK* firstsrch, double xc, double yc, double angleinc, _EIL_ARCTRACK* basearc, _EIL_LINE_DEFECT_PROPERTY* prop, _EIL_LINE_DEFECT_RESULT_HEADER* reshdr, _EIL_LINE_DEFECT_RESULT_ITEM* resitems, _EIL_ARC_FITING_PROPERTY* proparc, _EIL_ARC_RESULT_HEADER* resarc, _EIL_EDGE_RESULT_ITEM* resedges);

	/// <summary>
	/// Blob search comes in plain, masked, and masked forms with an extra image argument imd; all
	/// three write into the same header and item types.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilBlobSearchWithMaskEx(_EIL_IMG* im, _EIL_IMG* srchmask, _EIL_BLOB_PROPERTY* prop, _EIL_BLOB_RESULT_HEADER* reshdr, _EIL_BLOB_RESULT_ITEM* resitems, _EIL_IMG* imd);

	[DllImport("eil.dll")]
	public static extern unsafe int EilBlobSearch(_EIL_IMG* im, _EIL_BLOB_PROPERTY* prop, _EIL_BLOB_RESULT_HEADER* reshdr, _EIL_BLOB_RESULT_ITEM* resitems);

	[DllImport("eil.dll")]
	public static extern unsafe int EilBlobSearchWithMask(_EIL_IMG* im, _EIL_IMG* srchmask, _EIL_BLOB_PROPERTY* prop, _EIL_BLOB_RESULT_HEADER* reshdr, _EIL_BLOB_RESULT_ITEM* resitems);

	/// <summary>
	/// The computed thresholds come back through the two int pointers, so callers pass the
	/// addresses of locals for low and high.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilImgBinarizeThreshold(_EIL_IMG* pSrc, int* pThresholdLow, int* pThresholdHigh, _EIL_THRESHOLD_METHOD nMethod, _EIL_POLARITY nPolarity, double nParam);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgBinarizeThresholdWithMask(_EIL_IMG* pSrc, _EIL_IMG* pMask, int* pThresholdLow, int* pThresholdHigh, _EIL_THRESHOLD_METHOD nMethod, _EIL_POLARITY nPolarity, double nParam);

	/// <summary>
	/// The lens coefficient and homography types taken here are the same ones EilDistortionCorrect
	/// takes further down, which links estimation to correction; numpoints goes with the points
	/// array.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilDistortionEstimate(EIL_DISTORTION_POINT* points, int numpoints, EIL_DISTORTION_LENS* lcoef, EIL_DISTORTION_HOMOGRAPHY* hmat, _EIL_DISTORTION_EST_PROPERTY* prop, _EIL_DISTORTION_EST_RESULT* result);

	/// <summary>
	/// The library handle is an int, matching the 4-byte value that CameraGrabLibDestruct reads at
	/// offset 72 and passes back here; LoadLibrary takes an ANSI name as sbyte*.
	/// </summary>
	[DllImport("kernel32.dll")]
	public static extern int FreeLibrary(int handle);

	[DllImport("kernel32.dll")]
	public static extern unsafe int LoadLibrary(sbyte* fileName);

	[DllImport("eil.dll")]
	public static extern unsafe int EilCodeReaderDecode(_EIL_IMG* srch, _EIL_CR_PROPERTY* prop, _EIL_CR_RESULT_HEADER* reshdr, _EIL_CR_RESULT_ITEM* resitems);

	/// <summary>
	/// The property id and the untyped pointer must agree, because the pointed-to type is not
	/// checked on the managed side.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilCodeReaderSet(int nProperty, void* pValue);

	/// <summary>
	/// Color matching takes numcolor entries in colorrange; the masked form adds a mask image ahead
	/// of the count.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilImgColorMatch(_EIL_IMG* ims, int numcolor, _EIL_COLORRANGE* colorrange, _EIL_COLORMATCH_PROPERTY* prop, _EIL_COLORMATCH_RESULT* result);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgColorMatchWithMask(_EIL_IMG* ims, _EIL_IMG* mask, int numcolor, _EIL_COLORRANGE* colorrange, _EIL_COLORMATCH_PROPERTY* prop, _EIL_COLORMATCH_RESULT* result);

	/// <summary>
	/// The ReturnContour variants take a second contour property and fill contour items instead of
	/// edge items.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilArcSearchReturnContour(_EIL_IMG* im, int x1, int y1, int x2, int y2, double xc, double yc, double angleinc, _EIL_ARC_FITING_PROPERTY* prop, _EIL_CONTOUR_PROPERTY* prop2, _EIL_CONTOUR_RESULT_HEADER* reshdr, _EIL_CONTOUR_RESULT_ITEM* resitems);

	[DllImport("eil.dll")]
	public static extern unsafe int EilBlobSearchReturnContour(_EIL_IMG* im, _EIL_IMG* mask, _EIL_BLOB_PROPERTY* prop, _EIL_CONTOUR_PROPERTY* prop2, _EIL_CONTOUR_RESULT_HEADER* reshdr, _EIL_CONTOUR_RESULT_ITEM* resitems);

	[DllImport("eil.dll")]
	public static extern unsafe int EilLineSearchReturnContour(_EIL_IMG* im, int x1, int y1, int x2, int y2, double xinc, double yinc, _EIL_LINE_FITING_PROPERTY* prop, _EIL_CONTOUR_PROPERTY* prop2, _EIL_CONTOUR_RESULT_HEADER* reshdr, _EIL_CONTOUR_RESULT_ITEM* resitems);

	[DllImport("eil.dll")]
	public static extern unsafe int EilLineSearch(_EIL_IMG* im, int x1, int y1, int x2, int y2, double xinc, double yinc, _EIL_LINE_FITING_PROPERTY* prop, _EIL_LINE_RESULT_HEADER* reshdr, _EIL_EDGE_RESULT_ITEM* resitems);

	/// <summary>
	/// Pattern model calls work on a _EIL_PATMDL block: created from an image, given or read back a
	/// mask, drawn, saved to or restored from an ANSI path, searched for, and deleted; Unite takes
	/// noum models from unitemdls together with basemdl and writes into dstmodel.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilPatModelUnite(_EIL_PATMDL* dstmodel, _EIL_PATMDL* basemdl, _EIL_PATMDL* unitemdls, int noum);

	[DllImport("eil.dll")]
	public static extern unsafe int EilPatModelCreate(_EIL_IMG* im, _EIL_PATMDL* mdl, _EIL_PATMDL_PROPERTY* prop);

	[DllImport("eil.dll")]
	public static extern unsafe int EilPatModelDraw(_EIL_PATMDL* mdl, _EIL_IMG* im);

	[DllImport("eil.dll")]
	public static extern unsafe int EilPatModelSetMask(_EIL_PATMDL* mdl, _EIL_IMG* msk);

	[DllImport("eil.dll")]
	public static extern unsafe int EilPatModelSave(_EIL_PATMDL* mdl, sbyte* flnm);

	[DllImport("eil.dll", EntryPoint = "EilPatSearch")]
	public static extern unsafe int EilPatSearch(_EIL_IMG* srch, _EIL_PATMDL* mdl, _EIL_PAT_PROPERTY* prop, _EIL_PAT_RESULT_HEADER* reshdr, _EIL_PAT_RESULT_ITEM* resitems);

	[DllImport("eil.dll")]
	public static extern unsafe int EilPatSearchWithMask(_EIL_IMG* srch, _EIL_IMG* srchmask, _EIL_PATMDL* mdl, _EIL_PAT_PROPERTY* prop, _EIL_PAT_RESULT_HEADER* reshdr, _EIL_PAT_RESULT_ITEM* resitems);

	[DllImport("eil.dll")]
	public static extern unsafe int EilPatModelGetMask(_EIL_PATMDL* mdl, _EIL_IMG* msk);

	[DllImport("eil.dll")]
	public static extern unsafe int EilPatModelRestore(_EIL_PATMDL* mdl, sbyte* flnm);

	[DllImport("eil.dll")]
	public static extern unsafe int EilPatModelDelete(_EIL_PATMDL* mdl);

	/// <summary>
	/// EilInspDiff2 takes the same three images and kx, ky as EilInspDiff and adds a normalize
	/// method and a polarity.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilInspDiff2(_EIL_IMG* ims, _EIL_IMG* imt, _EIL_IMG* imd, int kx, int ky, _EIL_NORMMETHOD NormalizeMethod, _EIL_POLARITY Polarity);

	[DllImport("eil.dll")]
	public static extern unsafe int EilInspDiff(_EIL_IMG* ims, _EIL_IMG* imt, _EIL_IMG* imd, int kx, int ky);

	[DllImport("eil.dll")]
	public static extern unsafe int EilDefectSearch(_EIL_IMG* ims, _EIL_IMG* imt, _EIL_DEFECT_PROPERTY* prop, _EIL_DEFECT_RESULT_HEADER* reshdr, _EIL_DEFECT_RESULT_ITEM* resitems);

	[DllImport("eil.dll")]
	public static extern unsafe int EilDefectSearchWithMask(_EIL_IMG* ims, _EIL_IMG* imt, _EIL_IMG* srchmask, _EIL_DEFECT_PROPERTY* prop, _EIL_DEFECT_RESULT_HEADER* reshdr, _EIL_DEFECT_RESULT_ITEM* resitems);

	/// <summary>
	/// The edge searches take integer end points, except EilEdgeSearchWithMaskD, which takes
	/// doubles for sub-pixel positions.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilEdgeSearch(_EIL_IMG* im, int x1, int y1, int x2, int y2, _EIL_EDGE_PROPERTY* prop, _EIL_EDGE_RESULT_HEADER* reshdr, _EIL_EDGE_RESULT_ITEM* resitems);

	/// <summary>
	/// nor gives how many entries of resitems are converted, and rev is passed on as an int flag.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilEdgeCoordConv(_EIL_EDGE_RESULT_ITEM* resitems, int nor, _EIL_TRACK_PROPERTY* prop, _EIL_RECTIFY_PROPERTY* rectprop, int rev);

	/// <summary>
	/// The image helpers below call EilImgDelete only while byte 4 of the CImageMivolix is set.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilImgDelete(_EIL_IMG* im);

	[DllImport("eil.dll")]
	public static extern unsafe int EilEdgeSearchWithMask(_EIL_IMG* im, _EIL_IMG* mask, int x1, int y1, int x2, int y2, _EIL_EDGE_PROPERTY* prop, _EIL_EDGE_RESULT_HEADER* reshdr, _EIL_EDGE_RESULT_ITEM* resitems);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgCreateRectifiedImage(_EIL_IMG* ims, _EIL_IMG* imd, _EIL_IMG* imm, _EIL_TRACK_PROPERTY* trackprop, _EIL_RECTIFY_PROPERTY* rectprop);

	[DllImport("eil.dll")]
	public static extern unsafe int EilEdgeSearchWithMaskD(_EIL_IMG* im, _EIL_IMG* mask, double x1, double y1, double x2, double y2, _EIL_EDGE_PROPERTY* prop, _EIL_EDGE_RESULT_HEADER* reshdr, _EIL_EDGE_RESULT_ITEM* resitems);

	/// <summary>
	/// EilInit and EilExit take no arguments and return only a status.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern int EilExit();

	[DllImport("eil.dll")]
	public static extern int EilInit();

	/// <summary>
	/// The chain coordinates come back in chain_xy and their count through nchain.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilGeomModelGetChain(_EIL_GEOMDL* mdl, double* chain_xy, int* nchain);

	[DllImport("eil.dll")]
	public static extern unsafe int EilGeomModelUnite(_EIL_GEOMDL* dstmodel, _EIL_GEOMDL* basemdl, _EIL_GEOMDL* unitemdls, int noum);

	[DllImport("eil.dll")]
	public static extern unsafe int EilGeomModelCreate(_EIL_IMG* im, _EIL_GEOMDL* mdl, _EIL_GEOMDL_PROPERTY* prop);

	[DllImport("eil.dll")]
	public static extern unsafe int EilGeomModelDraw(_EIL_GEOMDL* mdl, _EIL_IMG* im);

	[DllImport("eil.dll")]
	public static extern unsafe int EilGeomModelSetMask(_EIL_GEOMDL* mdl, _EIL_IMG* msk);

	[DllImport("eil.dll")]
	public static extern unsafe int EilGeomModelSave(_EIL_GEOMDL* mdl, sbyte* flnm);

	[DllImport("eil.dll")]
	public static extern unsafe int EilGeomSearch(_EIL_IMG* srch, _EIL_GEOMDL* mdl, _EIL_GEOM_PROPERTY* prop, _EIL_GEOM_RESULT_HEADER* reshdr, _EIL_GEOM_RESULT_ITEM* resitems);

	[DllImport("eil.dll")]
	public static extern unsafe int EilGeomSearchWithMask(_EIL_IMG* srch, _EIL_IMG* srchmask, _EIL_GEOMDL* mdl, _EIL_GEOM_PROPERTY* prop, _EIL_GEOM_RESULT_HEADER* reshdr, _EIL_GEOM_RESULT_ITEM* resitems);

	/// <summary>
	/// The rotation center and score come back as ints through pointers, with nDecimalBits passed
	/// alongside.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilGeomModelGetRotationCenter(_EIL_IMG* pModelImage, int nDecimalBits, int* pCentereX, int* pCentereY, int* pScore);

	[DllImport("eil.dll")]
	public static extern unsafe int EilGeomModelGetMask(_EIL_GEOMDL* mdl, _EIL_IMG* msk);

	[DllImport("eil.dll")]
	public static extern unsafe int EilGeomModelRestore(_EIL_GEOMDL* mdl, sbyte* flnm);

	[DllImport("eil.dll")]
	public static extern unsafe int EilGeomModelDelete(_EIL_GEOMDL* mdl);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgMoveExWithMask(_EIL_IMG* ims, _EIL_IMG* imd, _EIL_IMG* mask, double xsc, double ysc, double xdc, double ydc, double angle, double scale, _EIL_ITPLALG alg);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgMove(_EIL_IMG* ims, _EIL_IMG* imd, double xsc, double ysc, double xdc, double ydc, double angle, _EIL_ITPLALG alg);

	/// <summary>
	/// Import and export take ANSI paths as sbyte*; ImageExport builds one from a managed string,
	/// and ImageImport chooses gray or color mode from the image's color flag.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilImgImport(_EIL_IMG* im, sbyte* flnm, _EIL_IMPMODE mode);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgExport(_EIL_IMG* im, sbyte* flnm, _EIL_IMPFMT fmt);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgDrawShape(_EIL_IMG* imgShape, _EIL_SHAPE_PROPERTY* prop);

	/// <summary>
	/// ImageCreateChild calls this with the rectangle l, t, w, h of ims and then sets the child
	/// flag.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilImgChild(_EIL_IMG* ims, _EIL_IMG* imd, int l, int t, int w, int h);

	/// <summary>
	/// ImageCreate calls EilImgCreate for gray images and EilImgCreateEx with bp set to 3 for color
	/// images.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilImgCreate(_EIL_IMG* im, int w, int h);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgCreateEx(_EIL_IMG* im, int w, int h, uint bp);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgArith(_EIL_IMG* ims1, _EIL_IMG* ims2, _EIL_IMG* imd, _EIL_ARITH_PROPERTY* prop);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgResize2(_EIL_IMG* ims, _EIL_IMG* imd, double sx, double sy, _EIL_ITPLALG alg);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgCopy(_EIL_IMG* ims, _EIL_IMG* imd);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgClearWithMask(_EIL_IMG* im, byte c, _EIL_IMG* mask);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgClearExWithMask(_EIL_IMG* im, void* p, _EIL_IMG* mask);

	/// <summary>
	/// EilImgClear takes a single byte value, while EilImgClearEx takes an untyped pointer to the
	/// fill value.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilImgClear(_EIL_IMG* im, byte c);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgClearEx(_EIL_IMG* im, void* p);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgBinarizeWithMask(_EIL_IMG* im, _EIL_IMG* mask, int low, int high, _EIL_POLARITY pol);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgBinarize(_EIL_IMG* ims, _EIL_IMG* imd, int low, int high, _EIL_POLARITY pol);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgArithWithMask(_EIL_IMG* ims1, _EIL_IMG* ims2, _EIL_IMG* imd, _EIL_IMG* mask, _EIL_ARITH_PROPERTY* prop);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgColorRangeStretch(_EIL_IMG* ims, _EIL_IMG* imd, _EIL_COLRANGE_RGBBOX* range, int keepcolor);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgColorRangeStretchWithMask(_EIL_IMG* ims, _EIL_IMG* imd, _EIL_IMG* mask, _EIL_COLRANGE_RGBBOX* range, int keepcolor);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgColorFilter(_EIL_IMG* ims, _EIL_IMG* imd, uint maskoutput, int numcolor, _EIL_COLORRANGE* colorrange);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgColorFilterWithMask(_EIL_IMG* ims, _EIL_IMG* imd, _EIL_IMG* mask, uint maskoutput, int numcolor, _EIL_COLORRANGE* colorrange);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgConvColorFormat(_EIL_IMG* ims, _EIL_IMG* imd, _EIL_CNVCOLORMODE mode);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgMoveEx(_EIL_IMG* ims, _EIL_IMG* imd, double xsc, double ysc, double xdc, double ydc, double angle, double scale, _EIL_ITPLALG alg);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgFlip(_EIL_IMG* ims, _EIL_IMG* imd, _EIL_FLIPMODE mode);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgFlipWithMask(_EIL_IMG* ims, _EIL_IMG* imd, _EIL_IMG* mask, _EIL_FLIPMODE mode);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgConv(_EIL_IMG* ims, _EIL_IMG* imd, int itr, _EIL_CNVMODE mode);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgConvWithMask(_EIL_IMG* ims, _EIL_IMG* imd, _EIL_IMG* mask, int itr, _EIL_CNVMODE mode);

	[DllImport("eil.dll")]
	public static extern unsafe int EilGetFocusValue(_EIL_IMG* ims, double* pFocusValue, uint options);

	[DllImport("eil.dll")]
	public static extern unsafe int EilGetFocusValueWithMask(_EIL_IMG* ims, _EIL_IMG* mask, double* pFocusValue, uint options);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgMorph(_EIL_IMG* ims, _EIL_IMG* imd, int itr, _EIL_MORPHMODE mode);

	[DllImport("eil.dll")]
	public static extern unsafe int EilImgMorphWithMask(_EIL_IMG* ims, _EIL_IMG* imd, _EIL_IMG* mask, int itr, _EIL_MORPHMODE mode);

	[DllImport("eil.dll")]
	public static extern unsafe int EilLineDefectSearch(_EIL_IMG* im, _EIL_LINETRACK* firstsrch, double xinc, double yinc, _EIL_LINETRACK* baseline, _EIL_LINE_DEFECT_PROPERTY* prop, _EIL_LINE_DEFECT_RESULT_HEADER* reshdr, _EIL_LINE_DEFECT_RESULT_ITEM* resitems, _EIL_LINE_FITING_PROPERTY* propline, _EIL_LINE_RESULT_HEADER* resline, _EIL_EDGE_RESULT_ITEM* resedges);

	/// <summary>
	/// nohs gives how many entries of imhs and hdrs are composited into imd.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilImgHDRComposite(_EIL_IMG* imd, _HDR_IMG* imhs, int nohs, _HDR_PROPERTY* hdrs);

	[DllImport("eil.dll")]
	public static extern unsafe int EilDistortionCorrect(_EIL_IMG* ims, _EIL_IMG* imd, EIL_DISTORTION_LENS* lcoef, EIL_DISTORTION_HOMOGRAPHY* hmat, _EIL_DISTORTION_CORR_PROPERTY* prop);

	/// <summary>
	/// The OCR user-dictionary calls return lengths, counts and results through int pointers and
	/// pass characters as ushort arrays.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilOcrGetUsrChar(int nNum, int* pnLength, ushort* pwChar);

	[DllImport("eil.dll")]
	public static extern unsafe int EilOcrGetUsrTotalChar(int* pnCharCount);

	[DllImport("eil.dll")]
	public static extern unsafe int EilOcrAppendUsrChar(int nLength, ushort* pwChar, _EIL_IMG* img, int* pnNum);

	[DllImport("eil.dll")]
	public static extern unsafe int EilOcrRecog(_EIL_IMG* img, _EIL_OCR_PROPERTY* prop, _EIL_OCR_RESULT_HEADER* reshdr, _EIL_OCR_RESULT_ITEM* resitems);

	[DllImport("eil.dll")]
	public static extern unsafe int EilOcrLoadUsrDic(sbyte* lpszDicName);

	[DllImport("eil.dll")]
	public static extern unsafe int EilOcrCheckUsrDic(sbyte* lpszDicName, int nDicType, int* pbResult);

	[DllImport("eil.dll")]
	public static extern unsafe int EilOcrCreateUsrDic(sbyte* lpszDicName, int nDicType);

	[DllImport("eil.dll")]
	public static extern int EilOcrUnloadUsrDic();

	[DllImport("eil.dll")]
	public static extern unsafe int EilOcrGetUsrCharImage(int nNum, _EIL_IMG* img);

	[DllImport("eil.dll")]
	public static extern int EilOcrDeleteUsrChar(int nNum);

	/// <summary>
	/// The histogram is written into the uint array hd supplied by the caller.
	/// </summary>
	[DllImport("eil.dll")]
	public static extern unsafe int EilImgHistogram(_EIL_IMG* im, uint* hd);

	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void delete(void* p0);

	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void* @new(uint p0);

	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void* memset(void* p0, int p1, uint p2);

	/// <summary>
	/// _CxxThrowException is declared with StdCall, unlike the cdecl exception helpers around it.
	/// </summary>
	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static int __CxxQueryExceptionSize();

	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe int __CxxDetectRethrow(void* p0);

	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void* memcpy(void* p0, void* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static unsafe void* _getFiberPtrId();

	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	public extern static void __security_init_cookie();

	/// <summary>
	/// Sleep comes from kernel32 with the StdCall convention and takes milliseconds as a uint.
	/// </summary>
	[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static void Sleep(uint p0);

	/// <summary>
	/// Initialize uses the string-and-exception overload, passing the message read from the GC
	/// root.
	/// </summary>
	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static void ThrowModuleLoadException(string p0, Exception p1);

	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static void ThrowModuleLoadException(string p0);

	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static void ThrowModuleLoadFailure();

	/// <summary>
	/// Cleanup uses this to report an exception raised while undoing a failed initialization,
	/// together with the exception that caused it.
	/// </summary>
	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static void ThrowNestedModuleLoadException(Exception p0, Exception p1);

	/// <summary>
	/// InitializeUninitializer registers OnDomainUnload through this.
	/// </summary>
	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static void RegisterModuleUninitializer(EventHandler p0);

	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static void _cexit();

	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// The exit-list set-up routines store the buffer from _encode_pointer, so the stored value is
	/// the encoded form and not the raw address.
	/// </summary>
	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void* _encode_pointer(void* p0);

	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void* _decode_pointer(void* p0);

	[DllImport("msvcr80.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static unsafe void* _encoded_null();

	/// <summary>
	/// 0 until OnDomainUnload swaps in 1 with Interlocked.Exchange, which lets the unload work run
	/// at most once per domain; FixedAddressValueType keeps this and the fields below at a fixed
	/// address.
	/// </summary>
	[FixedAddressValueType]
	internal static int domainUnloading;

	/// <summary>
	/// ResetVtablesState, ResetNativeState, ResetPerAppDomainState and ResetPerProcessState set
	/// these progress fields back to Uninitialized.
	/// </summary>
	[FixedAddressValueType]
	internal static k.Progress.State vtablesState;

	[FixedAddressValueType]
	internal static bool isDefaultDomain;

	[FixedAddressValueType]
	internal static k.Progress.State nativeState;

	/// <summary>
	/// OnDomainUnload does nothing while this is 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int domainInitialized;

	[FixedAddressValueType]
	internal static k.Progress.State perAppDomainState;

	[FixedAddressValueType]
	internal static k.Progress.State perProcessState;

	/// <summary>
	/// _initatexit_app_domain sets the size to 32 and both list pointers to the same encoded
	/// buffer, so begin equal to end is the empty list.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Holds a GCHandle as a raw pointer; GetLockHandle turns it back into a handle and treats null
	/// as none.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* lockHandle;

	/// <summary>
	/// Incremented by AddLockRef and InitializeLock and decremented by RemoveLockRef and
	/// ReleaseLock; each decrement that reaches 0 calls ig.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;

	/// <summary>
	/// Runs ImageDestruct first, then frees the wrapper itself only when bit 0 of flags is set;
	/// with flags 1 both the _EIL_IMG block and the wrapper are freed, and with flags 0 only the
	/// block. The same pointer is returned either way.
	/// </summary>
	internal static unsafe void* ImageDelete(jalmeTix.CImageMivolix* image, uint flags)
	{
		ImageDestruct(image);
		if ((flags & 1U) != 0u)
		{
			delete(image);
		}
		return image;
	}

	/// <summary>
	/// Offset 72 holds the library handle, and 0 means none, so FreeLibrary is called only for a
	/// nonzero handle.
	/// </summary>
	internal static unsafe void CameraGrabLibDestruct(jalmeTix.CCameraGrabLib* lib)
	{
		if (*(int*)((nint)lib + 72) != 0)
		{
			FreeLibrary(*(int*)((nint)lib + 72));
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CameraGrabLibIsLoaded(jalmeTix.CCameraGrabLib* lib)
	{
		// Byte 68 is the loaded flag; any nonzero value counts as loaded.
		return *(byte*)((nint)lib + 68) != 0;
	}

	/// <summary>
	/// Uses the same bit 0 rule as ImageDelete: the wrapper memory is freed only when flags has bit
	/// 0 set.
	/// </summary>
	internal static unsafe void* CameraGrabLibDelete(jalmeTix.CCameraGrabLib* lib, uint flags)
	{
		CameraGrabLibDestruct(lib);
		if ((flags & 1U) != 0u)
		{
			delete(lib);
		}
		return lib;
	}

	/// <summary>
	/// Layout of CImageMivolix as used here: the first 4 bytes hold the _EIL_IMG pointer, byte 4
	/// marks that the native image was created by the library and must be passed to EilImgDelete,
	/// byte 5 marks a child view, and byte 6 selects color instead of gray.
	/// </summary>
	internal static unsafe jalmeTix.CImageMivolix* ImageConstruct(jalmeTix.CImageMivolix* image)
	{
		// Forty bytes are allocated for the _EIL_IMG and its address is kept in the first four
		// bytes of the wrapper, which ImageGetEil later reads back.
		_EIL_IMG* ptr = (_EIL_IMG*)@new(40u);
		*(int*)image = (int)ptr;
		// The new block is cleared so that fields such as width at offset 4, height at 8 and the
		// pixel pointer at 16, which SwapRedBlue reads, start at zero.
		memset((void*)*(int*)image, 0, 40u);
		*(sbyte*)((nint)image + 5) = 0;
		*(sbyte*)((nint)image + 4) = 0;
		*(sbyte*)((nint)image + 6) = 0;
		return image;
	}

	internal static unsafe jalmeTix.CImageMivolix* ImageConstruct(jalmeTix.CImageMivolix* image, [MarshalAs(UnmanagedType.U1)] bool isColor)
	{
		_EIL_IMG* ptr = (_EIL_IMG*)@new(40u);
		*(int*)image = (int)ptr;
		memset((void*)*(int*)image, 0, 40u);
		*(sbyte*)((nint)image + 5) = 0;
		*(sbyte*)((nint)image + 4) = 0;
		*(bool*)((nint)image + 6) = isColor;
		return image;
	}

	internal static unsafe void ImageDestruct(jalmeTix.CImageMivolix* image)
	{
		// Only library-created content is passed to EilImgDelete; ImageCreateChild never sets byte
		// 4, so child views skip this step.
		if (*(byte*)((nint)image + 4) != 0)
		{
			EilImgDelete((_EIL_IMG*)*(int*)image);
		}
		// The 40-byte block from ImageConstruct is freed whether or not it was owned.
		delete((void*)*(int*)image);
	}

	internal static unsafe int ImageBinarize(jalmeTix.CImageMivolix* image, int thresholdLow, int thresholdHigh, _EIL_POLARITY polarity)
	{
		// Binarizes in place by passing the same _EIL_IMG as both source and destination.
		return EilImgBinarize((_EIL_IMG*)*(int*)image, (_EIL_IMG*)*(int*)image, thresholdLow, thresholdHigh, polarity);
	}

	internal static unsafe int ImageBinarize(jalmeTix.CImageMivolix* image, jalmeTix.CImageMivolix* srcImage, int thresholdLow, int thresholdHigh, _EIL_POLARITY polarity)
	{
		// Reads srcImage and writes the binarized result into this image.
		return EilImgBinarize(ImageGetEil(srcImage), (_EIL_IMG*)*(int*)image, thresholdLow, thresholdHigh, polarity);
	}

	internal static unsafe int ImageBinarizeWithMask(jalmeTix.CImageMivolix* image, jalmeTix.CImageMivolix* maskImage, int thresholdLow, int thresholdHigh, _EIL_POLARITY polarity)
	{
		// Binarizes this image in place, limited by maskImage.
		return EilImgBinarizeWithMask((_EIL_IMG*)*(int*)image, ImageGetEil(maskImage), thresholdLow, thresholdHigh, polarity);
	}

	internal static unsafe int ImageCopy(jalmeTix.CImageMivolix* image, jalmeTix.CImageMivolix* srcImage)
	{
		// Copies srcImage into this image; ImageCopyFrom below makes the identical call.
		return EilImgCopy(ImageGetEil(srcImage), (_EIL_IMG*)*(int*)image);
	}

	internal static unsafe int ImageCopyFrom(jalmeTix.CImageMivolix* image, jalmeTix.CImageMivolix* srcImage)
	{
		return EilImgCopy(ImageGetEil(srcImage), (_EIL_IMG*)*(int*)image);
	}

	internal static unsafe int ImageCopy(jalmeTix.CImageMivolix* image, jalmeTix.CImageMivolix* srcImage, double xscale, double yscale)
	{
		// Without an algorithm argument, nearest-neighbour interpolation is used; ImageResize with
		// the same arguments makes the same call.
		return EilImgResize2(ImageGetEil(srcImage), (_EIL_IMG*)*(int*)image, xscale, yscale, _EIL_ITPLALG.EIL_ITPLALG_NEAREST);
	}

	internal static unsafe int ImageCopy(jalmeTix.CImageMivolix* image, jalmeTix.CImageMivolix* srcImage, double xscale, double yscale, _EIL_ITPLALG algorithm)
	{
		return EilImgResize2(ImageGetEil(srcImage), (_EIL_IMG*)*(int*)image, xscale, yscale, algorithm);
	}

	internal static unsafe int ImageResize(jalmeTix.CImageMivolix* image, jalmeTix.CImageMivolix* srcImage, double xscale, double yscale)
	{
		return EilImgResize2(ImageGetEil(srcImage), (_EIL_IMG*)*(int*)image, xscale, yscale, _EIL_ITPLALG.EIL_ITPLALG_NEAREST);
	}

	internal static unsafe int ImageResize(jalmeTix.CImageMivolix* image, jalmeTix.CImageMivolix* srcImage, double xscale, double yscale, _EIL_ITPLALG algorithm)
	{
		return EilImgResize2(ImageGetEil(srcImage), (_EIL_IMG*)*(int*)image, xscale, yscale, algorithm);
	}

	internal static unsafe int ImageApply(jalmeTix.CImageMivolix* image, jalmeTix.CImageMivolix* srcImage)
	{
		return lo(image, srcImage);
	}

	internal static unsafe int ImageCreate(jalmeTix.CImageMivolix* image, int width, int height)
	{
		int errCode = 0;
		// If the current content is owned, it is deleted and the owned flag cleared before a new
		// image is made.
		if (*(byte*)((nint)image + 4) != 0)
		{
			errCode = EilImgDelete((_EIL_IMG*)*(int*)image);
			*(sbyte*)((nint)image + 4) = 0;
		}
		// A failed delete stops here: its code is returned, nothing is created, and byte 4 is
		// already 0.
		if (errCode == 0)
		{
			// Color images are created with EilImgCreateEx and 3 as the last argument, and gray
			// ones with EilImgCreate.
			errCode = ((*(byte*)((nint)image + 6) != 0) ? EilImgCreateEx((_EIL_IMG*)*(int*)image, width, height, 3u) : EilImgCreate((_EIL_IMG*)*(int*)image, width, height));
		}
		// Ownership is marked only on success, so a failed create leaves byte 4 at 0 and
		// ImageDestruct will not call EilImgDelete.
		if (errCode == 0)
		{
			*(sbyte*)((nint)image + 4) = 1;
		}
		return errCode;
	}

	internal static unsafe int ImageCreateChild(jalmeTix.CImageMivolix* image, jalmeTix.CImageMivolix* srcImage, int left, int top, int width, int height)
	{
		int errCode = 0;
		// Owned content is deleted first, and both the owned and child flags are cleared.
		if (*(byte*)((nint)image + 4) != 0)
		{
			errCode = EilImgDelete((_EIL_IMG*)*(int*)image);
			*(sbyte*)((nint)image + 4) = 0;
			*(sbyte*)((nint)image + 5) = 0;
		}
		if (errCode == 0)
		{
			errCode = EilImgChild(ImageGetEil(srcImage), (_EIL_IMG*)*(int*)image, left, top, width, height);
		}
		// Only the child flag is set on success and byte 4 stays 0, so destroying or recreating
		// this image never passes the child to EilImgDelete.
		if (errCode == 0)
		{
			*(sbyte*)((nint)image + 5) = 1;
		}
		return errCode;
	}

	internal static unsafe int ImageExport(jalmeTix.CImageMivolix* image, string path, _EIL_IMPFMT format)
	{
		// The ANSI copy of path lives only for the export call and is freed before the status is
		// returned.
		sbyte* ptr = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(path);
		int result = EilImgExport((_EIL_IMG*)*(int*)image, ptr, format);
		Marshal.FreeHGlobal((IntPtr)(void*)ptr);
		return result;
	}

	internal static unsafe _EIL_IMG* ImageGetEil(jalmeTix.CImageMivolix* image)
	{
		// Returns the stored pointer without changing ownership, so the wrapper still decides
		// whether it is deleted.
		return (_EIL_IMG*)*(int*)image;
	}

	internal static unsafe int ImageImport(jalmeTix.CImageMivolix* image, sbyte* path)
	{
		// The status of deleting the old content is not read; the import runs either way.
		if (*(byte*)((nint)image + 4) != 0)
		{
			EilImgDelete((_EIL_IMG*)*(int*)image);
			*(sbyte*)((nint)image + 4) = 0;
		}
		// The mode follows byte 6: color import for color wrappers and gray import otherwise.
		int result = ((*(byte*)((nint)image + 6) != 0) ? EilImgImport((_EIL_IMG*)*(int*)image, path, _EIL_IMPMODE.EIL_IMPMODE_COLOR) : EilImgImport((_EIL_IMG*)*(int*)image, path, _EIL_IMPMODE.EIL_IMPMODE_GRAY));
		// Byte 4 is set only when the import returns 0.
		if (result == 0)
		{
			*(sbyte*)((nint)image + 4) = 1;
		}
		return result;
	}

	internal static unsafe int ImageRotate(jalmeTix.CImageMivolix* image, jalmeTix.CImageMivolix* srcImage, double angle)
	{
		return lp(image, srcImage, angle);
	}

	internal static unsafe int ImageRotate(jalmeTix.CImageMivolix* image, jalmeTix.CImageMivolix* srcImage, jalmeTix.CImageMivolix* maskImage, double angle, [MarshalAs(UnmanagedType.U1)] bool isNeedMask)
	{
		return lq(image, srcImage, maskImage, angle, isNeedMask);
	}

	internal static unsafe int ImageAttach(jalmeTix.CImageMivolix* image, _EIL_IMG* parentImage)
	{
		int result = 0;
		// The previous owned content is deleted, and its status becomes the return value; 0 is
		// returned if nothing was owned.
		if (*(byte*)((nint)image + 4) != 0)
		{
			result = EilImgDelete((_EIL_IMG*)*(int*)image);
		}
		*(int*)image = (int)parentImage;
		*(sbyte*)((nint)image + 4) = 1;
		return result;
	}

	internal static unsafe int SwapRedBlue(_EIL_IMG* image)
	{
		int result = 0;
		// Width is read at offset 4, height at 8 and the pixel pointer at 16 of the _EIL_IMG.
		int width = *(int*)((nint)image + 4);
		int height = *(int*)((nint)image + 8);
		byte* pixels = (byte*)*(int*)((nint)image + 16);
		int pixel = 0;
		int offset = 0;
		// Pixels are taken as packed 3-byte triples, and bytes 0 and 2 of each are swapped; for
		// width 2 and height 1 the loop swaps at offsets 0 and 3 and then stops. The return value
		// is always 0.
		while (pixel < width * height)
		{
			byte first = pixels[offset];
			byte third = pixels[offset + 2];
			pixels[offset] = third;
			pixels[offset + 2] = first;
			offset += 3;
			pixel++;
		}
		return result;
	}

	internal static unsafe void g_ExposureEndFailedCB(void* usrdata)
	{
		// usrdata must point to an SCallbackData block laid out with flag bytes at 8 and 9 and an
		// int at 16.
		SCallbackData* ptr = (SCallbackData*)usrdata;
		int errorCode = -201;
		*(int*)((nint)ptr + 16) = errorCode;
		*(sbyte*)((nint)ptr + 9) = 1;
		*(sbyte*)((nint)ptr + 8) = 1;
		Debug.WriteLine(string.Format("g_ExposureEndFailedCB, errCode = {0}", errorCode));
	}

	internal static unsafe void g_TransferEndCB(void* usrdata)
	{
		SCallbackData* ptr = (SCallbackData*)usrdata;
		*(sbyte*)((nint)ptr + 8) = 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeDllMainCalled()
	{
		int result;
		// uint.MaxValue marks that the native entry point was never called.
		if (__native_dllmain_reason == uint.MaxValue)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeDllMainAttach()
	{
		// 1 matches the Windows process-attach reason and 0 the process-detach reason.
		return __native_dllmain_reason == 1u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeDllMainDetach()
	{
		return __native_dllmain_reason == 0u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeVcclritCalled()
	{
		int result;
		if (__native_vcclrit_reason == uint.MaxValue)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldInitializeNative()
	{
		// Returns true when the native entry point was never called, when the vcclrit reason was
		// recorded, or when the recorded reason is neither attach nor detach. For example, reason
		// 1 with the vcclrit reason still at uint.MaxValue returns false.
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
	}

	internal static unsafe int EmptyDomainCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		int result;
		// Returns true when gv() is true and eo is false; otherwise it returns true only when gw()
		// is true, eq is false and native start-up is still uninitialized.
		if (!gv() || eo)
		{
			if (gw() && !eq && __native_startup_state == __enative_startup_state.__uninitialized)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsProcessInitialized()
	{
		return ep;
	}

	internal static void ResetDomainInitialized()
	{
		// These Reset methods put each state field back to its starting value: 0, false, or
		// Uninitialized.
		domainInitialized = 0;
	}

	internal static void ResetDomainUnloading()
	{
		domainUnloading = 0;
	}

	internal static void ResetIsDefaultDomain()
	{
		isDefaultDomain = false;
	}

	internal static void ResetPerAppDomainState()
	{
		perAppDomainState = k.Progress.State.Uninitialized;
	}

	internal static void ResetNativeState()
	{
		nativeState = k.Progress.State.Uninitialized;
	}

	internal static void ResetPerProcessState()
	{
		perProcessState = k.Progress.State.Uninitialized;
	}

	internal static void ResetVtablesState()
	{
		vtablesState = k.Progress.State.Uninitialized;
	}

	internal static unsafe void InitializeDefaultDomain(k.LanguageSupport* support)
	{
		// The message is stored in the support root before gz runs, so if an exception reaches
		// Initialize's catch, that message is the one reported.
		GcRootAssign((at*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		gz();
	}

	[DebuggerStepThrough]
	internal static unsafe void InitializeUninitializer(k.LanguageSupport* support)
	{
		// The message names this step, and OnDomainUnload is then registered to run when the
		// domain unloads.
		GcRootAssign((at*)support, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(new EventHandler(OnDomainUnload));
	}

	internal static void RunAppExit()
	{
		_app_exit_callback();
	}

	internal static unsafe int ExitCallback(void* cookie)
	{
		// After the exit callback, eo and eq are cleared; _cexit runs and native start-up returns
		// to uninitialized only while ez is set, and ez is then cleared.
		_exit_callback();
		eo = false;
		if (ez)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			ez = false;
		}
		eq = false;
		return 0;
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), PrePrepareMethod]
	internal static void OnDomainUnload(object source, EventArgs arguments)
	{
		// Runs only for an initialized domain and only for the first caller to swap
		// domainUnloading to 1. The shared counter er is decremented, and hr runs only when that
		// takes it to 0; with er at 2, the first unload leaves 1 and skips hr, and the second
		// reaches 0 and calls hr.
		if (domainInitialized != 0 && Interlocked.Exchange(ref domainUnloading, 1) == 0)
		{
			bool lastDomain = Interlocked.Decrement(ref er) == 0;
			_app_exit_callback();
			if ((byte)(lastDomain ? 1 : 0) != 0)
			{
				hr();
			}
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), DebuggerStepThrough]
	internal static unsafe void Cleanup(k.LanguageSupport* support, Exception innerException)
	{
		try
		{
			// Undoes the increment from Initialize the same way OnDomainUnload does, running the
			// app exit callbacks and calling hr when the count reaches 0.
			bool lastDomain = Interlocked.Decrement(ref er) == 0;
			RunAppExit();
			if ((byte)(lastDomain ? 1 : 0) != 0)
			{
				hr();
			}
		}
		catch (Exception exception)
		{
			// An exception raised here is reported together with the exception that started the
			// cleanup, so neither is lost.
			ThrowNestedModuleLoadException(innerException, exception);
		}
	}

	/// <summary>
	/// The increment sits in the finally block of a constrained region so it cannot be cut off part
	/// way. counted then tells whether Cleanup must undo that count when a later step throws.
	/// </summary>
	[DebuggerStepThrough, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void Initialize(k.LanguageSupport* support)
	{
		bool counted = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// The general message is stored first, so a failure before any later step is reported
			// with it.
			GcRootAssign((at*)support, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref er);
				counted = true;
			}
			// Initialization continues through ho with the count already taken, so a failure
			// inside it goes through Cleanup.
			ho(support);
		}
		catch (Exception exception)
		{
			if (counted)
			{
				Cleanup(support, exception);
			}
			// The reported text is whatever the root holds at this point, which is the message
			// stored by the last step that began.
			ThrowModuleLoadException(GcRootGet((at*)support), exception);
		}
	}

	internal static unsafe k.LanguageSupport* LanguageSupportConstruct(k.LanguageSupport* support)
	{
		// The support block starts with a GC handle; it must be constructed before GcRootAssign or
		// GcRootGet and destroyed with LanguageSupportDestruct.
		GcRootConstruct((at*)support);
		return support;
	}

	internal static unsafe void LanguageSupportDestruct(k.LanguageSupport* support)
	{
		GcRootDestruct((at*)support);
	}

	[DebuggerStepThrough]
	internal static unsafe at* GcRootConstruct(at* root)
	{
		*(int*)root = (int)(IntPtr)GCHandle.Alloc(null);
		return root;
	}

	[DebuggerStepThrough]
	internal static unsafe void GcRootDestruct(at* root)
	{
		GCHandle val = (GCHandle)new IntPtr(*(int*)root);
		val.Free();
		*(int*)root = 0;
	}

	[DebuggerStepThrough]
	internal static unsafe at* GcRootAssign(at* root, string t)
	{
		GCHandle val = (GCHandle)new IntPtr(*(int*)root);
		// Replaces the handle's target with the string, overwriting any earlier message.
		val.Target = t;
		return root;
	}

	internal static unsafe string GcRootGet(at* root)
	{
		GCHandle val = (GCHandle)new IntPtr(*(int*)root);
		// Returns the stored target cast to string, which is null if nothing was assigned.
		return (string)val.Target;
	}

	[DebuggerStepThrough]
	internal static unsafe ValueType GetLockHandle()
	{
		// A null lockHandle gives null; otherwise the raw pointer is turned back into a GCHandle
		// and returned boxed.
		if (lockHandle != null)
		{
			return (ValueType)GCHandle.FromIntPtr(new IntPtr(lockHandle));
		}
		return null;
	}

	[DebuggerStepThrough]
	internal static unsafe void SetLockObject(object value)
	{
		// lockHandle is cleared before id receives the new object.
		lockHandle = null;
		id(value);
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockInitialized()
	{
		int result;
		if (ie() == null)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	[DebuggerStepThrough]
	internal static unsafe void AddLockRef()
	{
		// On first use a fresh object is made the lock and the count is reset to 0, so that first
		// call leaves the count at 1; two calls give 2, and two RemoveLockRef calls then bring it
		// to 0 and call ig.
		if (!IsLockInitialized())
		{
			object lockObject = new object();
			lockHandle = null;
			id(lockObject);
			lockRefCount = 0;
		}
		lockRefCount++;
	}

	[DebuggerStepThrough]
	internal static void RemoveLockRef()
	{
		lockRefCount--;
		if (lockRefCount == 0)
		{
			ig();
		}
	}

	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		// EnterLock and ExitLock do not check; if ie() returns null, Monitor throws
		// ArgumentNullException, which the Try forms avoid by testing IsLockInitialized first.
		Monitor.Enter(ie());
	}

	[DebuggerStepThrough]
	internal static void ExitLock()
	{
		Monitor.Exit(ie());
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		// Monitor.Enter blocks until the lock is held, so true means the lock is held and false
		// means no lock object exists; this is not a non-blocking attempt.
		if (IsLockInitialized())
		{
			Monitor.Enter(ie());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			Monitor.Exit(ie());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		// Takes a reference, creating the lock object when needed, and then reports whether a lock
		// object now exists.
		AddLockRef();
		return IsLockInitialized();
	}

	[DebuggerStepThrough]
	internal static void ReleaseLock()
	{
		// Makes the same decrement and call to ig at 0 as RemoveLockRef.
		lockRefCount--;
		if (lockRefCount == 0)
		{
			ig();
		}
	}

	[DebuggerStepThrough]
	internal static unsafe int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		// Nothing is allocated and 0 is returned when the lock is not initialized.
		if (InitializeLock() == flag)
		{
			// 128 bytes hold 32 four-byte entries, matching the size of 32 stored in fd; fe and ff
			// start at the same encoded address, which marks an empty list.
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			fe = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			ff = fe;
			fd = 32u;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	internal static unsafe int _initatexit_app_domain()
	{
		bool flag = true;
		// Unlike _initatexit_m, this returns 1 even when the lock is not initialized and nothing
		// was allocated.
		if (InitializeLock() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitend_app_domain = __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		// The module is found through the type named in the typeof expression, so the handle
		// refers to the module that defines it.
		return typeof(k.ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		// The value of methodToken is not called; it is cut to an int and used as a metadata token
		// to find a method in this module, whose native entry address is returned.
		IntPtr functionPointer = GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}

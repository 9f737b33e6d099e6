namespace jalmeTix
{
	public enum EObjectTypes
	{
		/// <summary>
		/// None is 0. The members after it are numbered 1 to 22 in order, so a new kind added above
		/// V_TEXT would shift every later value. V_DECISION and V_BLOB99 follow V_TEXT. V_SEQ_OR_CAL stands apart at 100.
		/// </summary>
		None,
		V_CORR,
		V_BLOB,
		V_EDGE,
		V_POLAR,
		V_LINE,
		V_POINT,
		V_FRAME,
		V_IMAGEOP,
		V_OCR,
		V_CODE,
		V_GEO,
		V_SEQ,
		V_CAL,
		V_COLORMATCH,
		V_LINEFINDER,
		V_ARCFINDER,
		V_DEFECTFINDER,
		V_LINEINSPECTOR,
		V_ARCINSPECTOR,
		V_BOXFINDER,
		V_CORNERFINDER,
		V_CONTOUR,
		V_TEXT,
		V_DECISION,
		V_BLOB99,
		V_SEQ_OR_CAL = 100
	}
}

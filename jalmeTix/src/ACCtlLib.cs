namespace jalmeTix
{
	/// <summary>
	/// Flow chart pictures: the index of each picture in the image list of the flow chart GDI
	/// (step type icons, then the run result marks at 22 to 24, which CVisionSequence also reads
	/// by number) and the size of a picture in pixels.
	/// </summary>
	public class ACCtlLib
	{
		public enum IconImages
		{
			image_generic = 0,
			image_corr = 1,
			image_blob = 2,
			image_edge = 3,
			image_polar = 4,
			image_line = 5,
			image_point = 6,
			image_frame = 7,
			image_imageop = 8,
			image_ocr = 9,
			image_code = 10,
			image_calibration = 11,
			image_colormatch = 12,
			image_linefinder = 13,
			image_arcfinder = 14,
			image_defectfinder = 15,
			image_lineinspector = 16,
			image_arcinspector = 17,
			image_boxfinder = 18,
			image_cornerfinder = 19,
			image_contour = 20,
			image_run_pass = 22,
			image_fail = 23,
			image_run_error = 24
		}

		public enum BitmapSize
		{
			flowchart_width = 16,
			flowchart_height = 16
		}
	}
}

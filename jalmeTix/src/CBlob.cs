/*
 * Finds blobs, connected groups of object pixels, in a step's search window through the Mivolix
 * image library and keeps their shape values. Search thresholds the window with fixed or Otsu
 * thresholds, asks the library for up to maxResults blobs, and writes each one into the base
 * class's m_results and, at the same index, into m_blobResults. AllocResults and SwapResults keep
 * those two arrays the same length and order. The public getters take 1-based result numbers,
 * while Search, SetBlobResult and the text format and parse methods use 0-based slots. m_totalArea
 * is cleared by AllocResults and summed over every Search call of a run.
 */
using System;
using System.Runtime.InteropServices;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// This is a VGBlob object: it finds groups of connected object pixels (blobs) in its search
	/// window. Pixels between ThresholdLow and ThresholdHigh take the ThresholdColor; Polarity
	/// says whether the dark or the light pixels are the object.
	/// </summary>
	public unsafe class CBlob : CSearchObject
	{
		/// <summary>
		/// the maximum number of blobs which can be found per step
		/// </summary>
		private static int BLOB_MAX_NUMBERTOFIND = 100;

		/// <summary>
		/// the version of the blob search, reported to CVision when the library loads
		/// </summary>
		private static int BLOB_VERSION = 1;

		/// <summary>
		/// the blob values beyond SResults, one per result
		/// </summary>
		public struct SBlobResults
		{
			public double Area;
			public double MinX;
			public double MaxX;
			public double MinY;
			public double MaxY;
			public double Compactness;
			public int Holes;
			public double MajorDiameter;
			public double MinorDiameter;
			public double MaxFeretDiameter;
			public double Roughness;
		}

		/// <summary>
		/// One entry per result slot, parallel to the base class's m_results, so slot n of both
		/// arrays describes the same blob. The constructor gives it one entry so the getters have
		/// something to read before the first AllocResults.
		/// </summary>
		private SBlobResults[] m_blobResults;

		/// <summary>
		/// the object pixels of the whole search window in the last run
		/// </summary>
		private double m_totalArea;

		// ---------
		// PUBLIC
		// ---------

		public CBlob()
		{
			m_objectType = EObjectTypes.V_BLOB;
			// Search takes a firstResult offset and can be called more than once per run, which is
			// why it adds to m_totalArea with += instead of assigning it.
			m_canMultiSearch = true;
			m_hasSearchWindow = true;
			m_hasPixelXYUResult = true;
			m_maxNumberToFind = CBlob.BLOB_MAX_NUMBERTOFIND;
			// These defaults match the ones Load falls back to, so a new step and a loaded step
			// without saved keys agree on area and threshold limits.
			m_minArea = 25;
			m_maxArea = 100000;
			m_thresholdLow = 0;
			m_thresholdHigh = 128;
			m_thresholdColor = EThresholdColor.Black;
			// With these two defaults Search treats in-range pixels, grey 0 to 128, as the object:
			// Black threshold colour and DarkOnLight polarity give objectInRange = true.
			m_polarity = EPolarity.DarkOnLight;
			m_sizeToFind = ESizeToFind.Largest;
			m_blobResults = new SBlobResults[1];
		}

		/// <summary>
		/// the version of the blob search; 0 or more means the image library holds it
		/// </summary>
		public static int GetMaxBlobVersion()
		{
			return CBlob.BLOB_VERSION;
		}

		/// <summary>
		/// the roughness of a result: its outline length over that of an ellipse with the same
		/// moments (1 for a smooth ellipse)
		/// </summary>
		public new double this[int result]
		{
			get
			{
				// CheckResult checks the 1-based result number before the array is indexed at
				// result - 1, so result 1 reads slot 0; every getter below repeats this pattern.
				this.CheckResult(result, true, false);
				return m_blobResults[result - 1].Roughness;
			}
		}

		public override double get_Area(int result)
		{
			this.CheckResult(result, true, false);
			return m_blobResults[result - 1].Area;
		}

		public double get_Compactness(int result)
		{
			this.CheckResult(result, true, false);
			return m_blobResults[result - 1].Compactness;
		}

		public int get_Holes(int result)
		{
			this.CheckResult(result, true, false);
			return m_blobResults[result - 1].Holes;
		}

		public double get_MajorDiameter(int result)
		{
			this.CheckResult(result, true, false);
			return m_blobResults[result - 1].MajorDiameter;
		}

		public double get_MaxFeretDiameter(int result)
		{
			this.CheckResult(result, true, false);
			return m_blobResults[result - 1].MaxFeretDiameter;
		}

		public double get_MaxX(int result)
		{
			this.CheckResult(result, true, false);
			return m_blobResults[result - 1].MaxX;
		}

		public double get_MaxY(int result)
		{
			this.CheckResult(result, true, false);
			return m_blobResults[result - 1].MaxY;
		}

		public double get_MinorDiameter(int result)
		{
			this.CheckResult(result, true, false);
			return m_blobResults[result - 1].MinorDiameter;
		}

		public double get_MinX(int result)
		{
			this.CheckResult(result, true, false);
			return m_blobResults[result - 1].MinX;
		}

		public double get_MinY(int result)
		{
			this.CheckResult(result, true, false);
			return m_blobResults[result - 1].MinY;
		}

		public override double TotalArea
		{
			get
			{
				// This is not a per-result value: it is the sum of header.totalarea over every
				// Search call since AllocResults last cleared it.
				return m_totalArea;
			}
		}

		public override void AllocResults(int count)
		{
			// The base allocates its results first. The blob array then gets the same count so
			// both stay aligned slot for slot, and the total area starts again from 0 for the new
			// run.
			base.AllocResults(count);
			m_blobResults = new SBlobResults[count];
			m_totalArea = 0;
		}

		public override void GetGUIProps(CVisProperties props, EPropertyMode mode)
		{
			// The list is rebuilt from empty on every call. Entries are added in alphabetical
			// order of their names, with the centre-point and search-window groups placed at their
			// letters.
			props.RemoveAll();
			props.Data = this.m_propData;
			props.SupportedVersions = this.Sequence.CameraSupportedVersions;

			this.AddCommonProperty(props, EVisionProps.VP_ABORTSEQONFAIL);
			this.AddCommonProperty(props, EVisionProps.VP_CAPTION);
			this.AddCenterPointProps(props);
			this.AddCommonProperty(props, EVisionProps.VP_CURRESULT);
			this.AddCommonProperty(props, EVisionProps.VP_ENABLED);
			this.AddCommonProperty(props, EVisionProps.VP_FAILCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_FRAME);
			this.AddCommonProperty(props, EVisionProps.VP_FRAMERESULT);
			this.AddCommonProperty(props, EVisionProps.VP_GRAPHICS);
			this.AddCommonProperty(props, EVisionProps.VP_LABELBACKCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_MAXAREA);
			this.AddCommonProperty(props, EVisionProps.VP_MINAREA);
			this.AddCommonProperty(props, EVisionProps.VP_NAME);
			this.AddCommonProperty(props, EVisionProps.VP_NUMTOFIND);
			this.AddCommonProperty(props, EVisionProps.VP_PASSCOLOR);
			this.AddCommonProperty(props, EVisionProps.VP_PASSTYPE);
			this.AddCommonProperty(props, EVisionProps.VP_POLARITY);
			this.AddCommonProperty(props, EVisionProps.VP_REJECTONEDGE);
			this.AddSearchWinProps(props);
			this.AddCommonProperty(props, EVisionProps.VP_SIZETOFIND);
			this.AddCommonProperty(props, EVisionProps.VP_SORT);
			this.AddCommonProperty(props, EVisionProps.VP_THRESHOLD_AUTO);
			this.AddCommonProperty(props, EVisionProps.VP_THRESHOLD_COLOR);
			this.AddCommonProperty(props, EVisionProps.VP_THRESHOLD_HIGH);
			this.AddCommonProperty(props, EVisionProps.VP_THRESHOLD_LOW);
		}

		public override void GetGUIResults(CMyProperties results)
		{
			results.RemoveAll();
			this.AddCommonResult(results, EVisionProps.VP_ANGLE);
			this.AddCommonResult(results, EVisionProps.VP_AREA);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAX);
			this.AddCommonResult(results, EVisionProps.VP_CAMERAY);
			// Blob-only results have no common definition, so they are created here with their own
			// ids and names. The coordinate and diameter values carry the unit pixels;
			// Compactness, Holes and Roughness carry none.
			results.Create((int)EVisionProps.VP_COMPACTNESS, "Compactness", 0, 0, "");
			this.AddCommonResult(results, EVisionProps.VP_FOUND);
			this.AddCommonResult(results, EVisionProps.VP_FOUNDONEDGE);
			results.Create((int)EVisionProps.VP_HOLES, "Holes", 0, 0, "");
			results.Create((int)EVisionProps.VP_MAJORDIAMETER, "MajorDiameter", 0, 0, "pixels");
			results.Create((int)EVisionProps.VP_MAXFERETDIAMETER, "MaxFeretDiameter", 0, 0, "pixels");
			results.Create((int)EVisionProps.VP_MAXX, "MaxX", 0, 0, "pixels");
			results.Create((int)EVisionProps.VP_MAXY, "MaxY", 0, 0, "pixels");
			results.Create((int)EVisionProps.VP_MINORDIAMETER, "MinorDiameter", 0, 0, "pixels");
			results.Create((int)EVisionProps.VP_MINX, "MinX", 0, 0, "pixels");
			results.Create((int)EVisionProps.VP_MINY, "MinY", 0, 0, "pixels");
			this.AddCommonResult(results, EVisionProps.VP_NUMFOUND);
			this.AddCommonResult(results, EVisionProps.VP_PASSED);
			this.AddCommonResult(results, EVisionProps.VP_PERIMETER);
			this.AddCommonResult(results, EVisionProps.VP_PIXELX);
			this.AddCommonResult(results, EVisionProps.VP_PIXELY);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTX);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTY);
			this.AddCommonResult(results, EVisionProps.VP_ROBOTU);
			results.Create((int)EVisionProps.VP_ROUGHNESS, "Roughness", 0, 0, "");
			this.AddCommonResult(results, EVisionProps.VP_TIME);
			this.AddCommonResult(results, EVisionProps.VP_TOTALAREA);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Load(CWBCommon wb)
		{
			// Keys have the form Sequence{n}/Step{m}/Name, so for sequence 2, step 5 the maximum
			// area is read from Sequence2/Step5/MaxArea.
			string prefix = String.Format("Sequence{0}/Step{1}/", Sequence.SequenceNumber, StepNumber);

			// The base loads the common settings first. The blob settings then overwrite their
			// fields, each falling back to the constructor's value when its key is absent.
			base.Load(wb);
			m_maxArea = wb.EnvGetValue(prefix + "MaxArea", 100000);
			m_minArea = wb.EnvGetValue(prefix + "MinArea", 25);
			m_thresholdAuto = wb.EnvGetValue(prefix + "ThresholdAuto", false);
			m_thresholdColor = (EThresholdColor)wb.EnvGetValue(prefix + "ThresholdColor", (int)EThresholdColor.Black);
			m_thresholdHigh = wb.EnvGetValue(prefix + "ThresholdHigh", 128);
			m_thresholdLow = wb.EnvGetValue(prefix + "ThresholdLow", 0);
			m_changed = false;
			return true;
		}

		public override void SwapResults(int index1, int index2)
		{
			SBlobResults blobResult;

			// Both arrays are swapped at the same pair of indices, so any reordering done through
			// this method keeps each blob's extra values with its base result.
			base.SwapResults(index1, index2);
			blobResult = m_blobResults[index1];
			m_blobResults[index1] = m_blobResults[index2];
			m_blobResults[index2] = blobResult;
		}

		// ---------
		// PROTECTED
		// ---------

		protected override string FormatExtraResult(int result)
		{
			// result is a 0-based slot here. The twelve fields follow the base text, each led by a
			// comma, in the order ParseExtraResult reads them, and m_totalArea is written with
			// every result.
			SBlobResults r = m_blobResults[result];

			return string.Format(",{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11}", r.Area, r.MinX, r.MaxX, r.MinY, r.MaxY,
				r.Compactness, r.Holes, r.MajorDiameter, r.MinorDiameter, r.MaxFeretDiameter, r.Roughness, m_totalArea);
		}

		protected override void ParseExtraResult(int result, string[] fields, int first)
		{
			// Reads the twelve fields from fields[first] onward in the order FormatExtraResult
			// writes them. Every parsed result overwrites m_totalArea, so the last one parsed sets
			// it. A non-numeric field makes Parse throw.
			m_blobResults[result].Area = double.Parse(fields[first]);
			m_blobResults[result].MinX = double.Parse(fields[first + 1]);
			m_blobResults[result].MaxX = double.Parse(fields[first + 2]);
			m_blobResults[result].MinY = double.Parse(fields[first + 3]);
			m_blobResults[result].MaxY = double.Parse(fields[first + 4]);
			m_blobResults[result].Compactness = double.Parse(fields[first + 5]);
			m_blobResults[result].Holes = int.Parse(fields[first + 6]);
			m_blobResults[result].MajorDiameter = double.Parse(fields[first + 7]);
			m_blobResults[result].MinorDiameter = double.Parse(fields[first + 8]);
			m_blobResults[result].MaxFeretDiameter = double.Parse(fields[first + 9]);
			m_blobResults[result].Roughness = double.Parse(fields[first + 10]);
			m_totalArea = double.Parse(fields[first + 11]);
		}

		/// <summary>
		/// Fills result n as a found blob.
		/// </summary>
		protected void SetBlobResult(int n, double area, double x, double y, double angle, double perimeter,
			double minX, double maxX, double minY, double maxY, double compactness, int holes,
			double majorDiameter, double minorDiameter, double maxFeretDiameter, double roughness)
		{
			// n is a 0-based slot shared by m_results and m_blobResults. Search passes firstResult
			// + i and sets FoundOnEdge and the thresholds itself after this call.
			m_results[n].Found = true;
			m_results[n].PixelX = x;
			m_results[n].PixelY = y;
			m_results[n].Angle = angle;
			m_results[n].Perimeter = perimeter;
			m_blobResults[n].Area = area;
			m_blobResults[n].MinX = minX;
			m_blobResults[n].MaxX = maxX;
			m_blobResults[n].MinY = minY;
			m_blobResults[n].MaxY = maxY;
			m_blobResults[n].Compactness = compactness;
			m_blobResults[n].Holes = holes;
			m_blobResults[n].MajorDiameter = majorDiameter;
			m_blobResults[n].MinorDiameter = minorDiameter;
			m_blobResults[n].MaxFeretDiameter = maxFeretDiameter;
			m_blobResults[n].Roughness = roughness;
		}

		/// <summary>
		/// Thresholds the window (automatically when ThresholdAuto is set) and keeps the blobs
		/// whose area lies between MinArea and MaxArea, largest (or smallest) first.
		/// </summary>
		protected override int Search(CVisWindow win, int firstResult, int maxResults)
		{
			CImageMivolix* image;
			CImageMivolix* mask;
			int left, top, ret, i;
			int low, high;
			bool objectIsDark, objectInRange;
			_EIL_BLOB_PROPERTY prop = new _EIL_BLOB_PROPERTY();
			_EIL_BLOB_RESULT_HEADER header = new _EIL_BLOB_RESULT_HEADER();
			// Sized to maxResults, the same count later passed as prop.maxresults, so the buffer
			// and the requested limit agree.
			_EIL_BLOB_RESULT_ITEM[] items = new _EIL_BLOB_RESULT_ITEM[maxResults];

			// left and top give the offset of the window's part of the image, and mask may be
			// null. Each library call below picks its plain or WithMask variant on that.
			ret = this.GetSearchImage(m_mivolixImageBuffer, win, out image, out mask, out left, out top);
			if (ret != 0)
			{
				// A window outside the image finds nothing.
				return ret < 0 ? 0 : ret;
			}
			// The object is dark on light, or light on dark; pixels in the threshold range have
			// the threshold colour.
			objectIsDark = (m_polarity == EPolarity.DarkOnLight);
			low = m_thresholdLow;
			high = m_thresholdHigh;
			// Object pixels lie in range when the threshold colour matches the polarity's object
			// shade. Black with DarkOnLight gives true == true, so in-range pixels are the object;
			// White with DarkOnLight gives false == true, so the pixels outside the range are.
			objectInRange = (m_thresholdColor == EThresholdColor.Black) == objectIsDark;
			if (m_thresholdAuto)
			{
				// With ThresholdAuto the library's Otsu method writes new low and high through the
				// pointers, using the polarity from objectIsDark. objectInRange is then forced to
				// true, whatever ThresholdColor says.
				ret = (mask == null) ?
					Module1.EilImgBinarizeThreshold(Module1.ImageGetEil(image), &low, &high, _EIL_THRESHOLD_METHOD.EIL_THRESHOLD_OTSU,
						objectIsDark ? _EIL_POLARITY.EIL_POLARITY_DARK : _EIL_POLARITY.EIL_POLARITY_BRIGHT, 0) :
					Module1.EilImgBinarizeThresholdWithMask(Module1.ImageGetEil(image), Module1.ImageGetEil(mask), &low, &high, _EIL_THRESHOLD_METHOD.EIL_THRESHOLD_OTSU,
						objectIsDark ? _EIL_POLARITY.EIL_POLARITY_DARK : _EIL_POLARITY.EIL_POLARITY_BRIGHT, 0);
				objectInRange = true;
			}
			// When ThresholdAuto is off, ret is still 0 from GetSearchImage, so only a failed
			// automatic threshold skips the blob search.
			if (ret == 0)
			{
				prop.size = sizeof(_EIL_BLOB_PROPERTY);
				prop.thlow = low;
				prop.thhigh = high;
				prop.inside = objectInRange ? 1 : 0;
				prop.minarea = m_minArea;
				prop.maxarea = m_maxArea;
				prop.fillholes = m_fillHoles ? 1 : 0;
				prop.rejectonedge = m_rejectOnEdge ? 1 : 0;
				prop.maxresults = maxResults;
				prop.sort = (m_sizeToFind == ESizeToFind.Smallest) ? _EIL_BLOBSORT.EIL_BLOBSORT_SMALLEST : _EIL_BLOBSORT.EIL_BLOBSORT_LARGEST;
				// fixed pins the managed items array so its address stays valid while the native
				// search writes into it.
				fixed (_EIL_BLOB_RESULT_ITEM* pItems = items)
				{
					ret = (mask == null) ?
						Module1.EilBlobSearch(Module1.ImageGetEil(image), &prop, &header, pItems) :
						Module1.EilBlobSearchWithMask(Module1.ImageGetEil(image), Module1.ImageGetEil(mask), &prop, &header, pItems);
				}
			}
			// Released before the error check so the search images are freed on the failure path
			// too.
			ReleaseSearchImage(image, mask);
			if (ret != 0)
			{
				return MivolixProcessor.CheckMivolixError(ret);
			}

			m_totalArea += header.totalarea;
			// Only the first header.numfound items are read; slots past them keep the state
			// AllocResults gave them.
			for (i = 0; i < header.numfound; i++)
			{
				// n continues from firstResult, so the blobs of a later call follow those of an
				// earlier one. Example: cx = 10 with left = 100 gives PixelX 110.5, while minx = 4
				// gives MinX 104, with no half-pixel shift on the bounding box.
				int n = firstResult + i;
				// The library counts pixel centres from 0; positions count pixel edges, so the
				// centre of pixel 0 is at 0.5.
				this.SetBlobResult(n, items[i].area, items[i].cx + left + 0.5, items[i].cy + top + 0.5, items[i].angle,
					items[i].perimeter, items[i].minx + left, items[i].maxx + left, items[i].miny + top, items[i].maxy + top,
					items[i].compactness, items[i].holes, items[i].majord, items[i].minord, items[i].maxferet, items[i].roughness);
				m_results[n].FoundOnEdge = items[i].onedge != 0;
				// The thresholds actually used are kept per result, so with ThresholdAuto each
				// result shows the Otsu values of its own window.
				m_results[n].ThresholdLow = low;
				m_results[n].ThresholdHigh = high;
			}
			// Also returns 0 when no blob was found; an empty window is not an error here.
			return 0;
		}
	}
}

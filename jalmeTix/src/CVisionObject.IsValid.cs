/*
 * Answers common questions for a vision object: line lengths, model and temporary model file
 * paths, display names for object types, result text, robot place data, and whether the object may
 * appear in a property's drop-down list. Most members read instance state such as the object type,
 * search and model windows, model origin and result array. IsFoundOnEdge rebuilds the model
 * rectangle around a result and tests its corners against the search window. The model-info
 * methods, Initialize and InitRun are virtual base versions for derived classes.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;


namespace jalmeTix
{
	public partial class CVisionObject
	{
		/// <summary>
		/// Euclidean distance between the two points, so the argument order does not matter; for
		/// (0,0) to (3,4) the result is 5.
		/// </summary>
		public double GetLineLength(double x1, double y1, double x2, double y2)
		{
			return System.Math.Sqrt(System.Math.Pow(x2 - x1, 2.0) + System.Math.Pow(y2 - y1, 2.0));
		}

		public double GetLineLength(SLineD line)
		{
			return GetLineLength(line.X1, line.Y1, line.X2, line.Y2);
		}

		public double GetLineLength(SLine line)
		{
			// Integer coordinates are widened to double so the shared double overload does the
			// work.
			return GetLineLength((double)(line.X1), (double)(line.Y1), (double)(line.X2), (double)(line.Y2));
		}

		public string GetModelFileName()
		{
			// The project directory is a plain prefix with no separator inserted, followed by
			// sequence name, underscore, object name and extension; for sequence "S1" and object
			// "A" this gives ProjectDir + "S1_A." + extension.
			return string.Format("{0}{1}_{2}.{3}", Sequence.Project.ProjectDir, Sequence.Name, m_name, m_modelFileExtension);
		}

		/// <summary>
		/// The base version lists only the single model file; derived classes may override it to
		/// return more.
		/// </summary>
		public virtual string[] GetModelFiles()
		{
			string[] fileNames = null;

			fileNames = new string[1];
			fileNames[0] = GetModelFileName();

			return fileNames;
		}

		public virtual int GetModelInfo(ref string info)
		{
			// The base version leaves the ref argument unchanged and only returns the code 7508.
			int retVal = 7508;


			return retVal;
		}

		public virtual int GetModelInfo(ref double modelOrgX, ref double modelOrgY, ref int modelWidth, ref int modelHeight)
		{
			// Same as the text overload: none of the ref arguments are written, and 7508 is
			// returned.
			int retVal = 7508;


			return retVal;
		}

		/// <summary>
		/// Maps each listed object type to its display name; any value not matched falls through to
		/// "Unknown".
		/// </summary>
		public static string GetObjectTypeName(EObjectTypes objType)
		{
			switch(objType)
			{
				case EObjectTypes.V_CORR:
				{
					return "Correlation";
				}

				case EObjectTypes.V_BLOB:
				{
					return "Blob";
				}

				case EObjectTypes.V_EDGE:
				{
					return "Edge";
				}

				case EObjectTypes.V_POLAR:
				{
					return "Polar";
				}

				case EObjectTypes.V_LINE:
				{
					return "Line";
				}

				case EObjectTypes.V_POINT:
				{
					return "Point";
				}

				case EObjectTypes.V_FRAME:
				{
					return "Frame";
				}

				case EObjectTypes.V_IMAGEOP:
				{
					return "ImageOp";
				}

				case EObjectTypes.V_OCR:
				{
					return "OCR";
				}

				case EObjectTypes.V_CODE:
				{
					return "CodeReader";
				}

				case EObjectTypes.V_GEO:
				{
					return "Geometric";
				}

				case EObjectTypes.V_COLORMATCH:
				{
					return "ColorMatch";
				}

				case EObjectTypes.V_LINEFINDER:
				{
					return "LineFinder";
				}

				case EObjectTypes.V_ARCFINDER:
				{
					return "ArcFinder";
				}

				case EObjectTypes.V_DEFECTFINDER:
				{
					return "DefectFinder";
				}

				case EObjectTypes.V_LINEINSPECTOR:
				{
					return "LineInspector";
				}

				case EObjectTypes.V_ARCINSPECTOR:
				{
					return "ArcInspector";
				}

				case EObjectTypes.V_BOXFINDER:
				{
					return "BoxFinder";
				}

				case EObjectTypes.V_CORNERFINDER:
				{
					return "CornerFinder";
				}

				case EObjectTypes.V_CONTOUR:
				{
					return "Contour";
				}

				case EObjectTypes.V_TEXT:
				{
					return "Text";
				}
			}

			// Note: None, V_SEQ and V_CAL are not valid CVisionObject types.
			return "Unknown";
		}

		public string GetObjectTypeName()
		{
			return GetObjectTypeName(m_objectType);
		}

		public string GetNotRunableReason()
		{
			string retStr = null;

			// The reason text is a caption looked up by the fixed id 1323, not a reason specific
			// to this object.
			retStr = beldaNor.CCaptions.GetCaption(1323);
			return retStr;
		}

		public string GetResults()
		{
			int i;
			int resultIdx = 0;
			string[] strArr = null;
			string retStr = null;
			System.Text.StringBuilder strBuf = null;


			// One slot per result line; WriteResultData fills the slots and advances resultIdx.
			strArr = new string[NumOfResultLines];

			// A return of 0 means success; any other value yields an empty string rather than
			// partial output.
			if (WriteResultData(ref resultIdx, strArr) == 0)
			{
				strBuf = new System.Text.StringBuilder();

				for (i = 0; i < NumOfResultLines; i++)
				{
					// Lines are joined as they stand with no separator added, so any line breaks
					// must already be in the strings; a count of zero gives "".
					strBuf.Append(strArr[i]);
				}

				retStr = strBuf.ToString();
			}
			else
				retStr = "";

			return retStr;
		}

		public string GetRobotPlacePosData()
		{
			SResults results;

			// m_currentResult is used as a one-based index here, so it must be at least 1 and no
			// greater than the result count.
			results = m_results[m_currentResult - 1];
			// Six comma-separated fields: robot X, Y and U of the current result, followed by the
			// sequence's camera link frame origin X, origin Y and angle. The numbers are formatted
			// with the invariant culture, so the decimal separator never clashes with the field separator.
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", results.RobotX, results.RobotY, results.RobotU, Sequence.CameraLinkFrame.OriginX, Sequence.CameraLinkFrame.OriginY, Sequence.CameraLinkFrame.Angle);
		}

		public string GetTempModelFileName()
		{
			// Same layout as GetModelFileName but with "~tmp_" placed before the sequence name, so
			// the temporary file sits beside the real model in the project directory.
			return string.Format("{0}~tmp_{1}_{2}.{3}", Sequence.Project.ProjectDir, Sequence.Name, m_name, m_modelFileExtension);
		}

		public virtual int Initialize()
		{
			// The base object reserves room for a single result; 0 reports success.
			AllocResults(1);
			return 0;
		}

		public virtual int InitRun()
		{
			return 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsFoundOnEdge(int result)
		{
			int winX1, winY1, winX2, winY2;
			int ulX, ulY, urX, urY, llX, llY, lrX, lrY;
			double x, y, ex, ey, fx, fy, angle;
			double modelWidth, modelHeight, val;
			double[,] RotateMatrix = null;
			double[] vec = null;
			double[] r_vec = null;
			bool retVal = false;


			RotateMatrix = new double[2, 2];
			vec = new double[2];
			r_vec = new double[2];

			winX1 = m_searchWin.X1;
			winY1 = m_searchWin.Y1;
			winX2 = m_searchWin.X2;
			winY2 = m_searchWin.Y2;

			x = m_results[result].PixelX;
			y = m_results[result].PixelY;
			ex = m_modelOrgX;
			ey = m_modelOrgY;
			// Math.Cos and Math.Sin take radians, so the stored angle is scaled by Module1.dp
			// before building the matrix.
			angle = m_results[result].Angle * Module1.dp;
			// The offset from the model origin to the found position; each corner is shifted by it
			// after rotation.
			fx = x - ex;
			fy = y - ey;

			RotateMatrix[0, 0] = System.Math.Cos(angle);
			RotateMatrix[0, 1] = -System.Math.Sin(angle);
			RotateMatrix[1, 0] = System.Math.Sin(angle);
			RotateMatrix[1, 1] = System.Math.Cos(angle);

			// The fx terms cancel, so these equal the model window's width and height.
			modelWidth = (fx + m_modelWin.Width) - fx;
			modelHeight = (fy + m_modelWin.Height) - fy;

			// Model corners relative to the model origin, rounded half away from zero
			val = -ex;
			// Rounds half away from zero: 2.5 becomes 3 and -2.5 becomes -3.
			ulX = (int)((val > 0.0) ? (val + 0.5) : (val - 0.5));
			val = ey;
			ulY = (int)((val > 0.0) ? (val + 0.5) : (val - 0.5));
			// The corners are relative to the model origin with y pointing up: the upper edge is
			// at ey and the lower edge is one model height below it.
			llX = ulX;
			val = ey - modelHeight;
			llY = (int)((val > 0.0) ? (val + 0.5) : (val - 0.5));
			val = modelWidth - ex;
			urX = (int)((val > 0.0) ? (val + 0.5) : (val - 0.5));
			urY = ulY;
			lrX = urX;
			lrY = llY;

			// ul
			vec[0] = ulX;
			vec[1] = ulY;
			// The rotated vector is read back from r_vec; the same three arrays are reused for all
			// four corners.
			beldaNor.CMath.MATxVEC(RotateMatrix, vec, r_vec, 2, 2);
			val = r_vec[0] + fx + ex;
			ulX = (int)((val > 0.0) ? (val + 0.5) : (val - 0.5));
			// The y result is subtracted so image y grows downward again after the y-up rotation.
			val = fy + ey - r_vec[1];
			ulY = (int)((val > 0.0) ? (val + 0.5) : (val - 0.5));

			// ur
			vec[0] = urX;
			vec[1] = urY;
			beldaNor.CMath.MATxVEC(RotateMatrix, vec, r_vec, 2, 2);
			val = r_vec[0] + fx + ex;
			urX = (int)((val > 0.0) ? (val + 0.5) : (val - 0.5));
			val = fy + ey - r_vec[1];
			urY = (int)((val > 0.0) ? (val + 0.5) : (val - 0.5));

			// ll
			vec[0] = llX;
			vec[1] = llY;
			beldaNor.CMath.MATxVEC(RotateMatrix, vec, r_vec, 2, 2);
			val = r_vec[0] + fx + ex;
			llX = (int)((val > 0.0) ? (val + 0.5) : (val - 0.5));
			val = fy + ey - r_vec[1];
			llY = (int)((val > 0.0) ? (val + 0.5) : (val - 0.5));

			// lr
			vec[0] = lrX;
			vec[1] = lrY;
			beldaNor.CMath.MATxVEC(RotateMatrix, vec, r_vec, 2, 2);
			val = r_vec[0] + fx + ex;
			lrX = (int)((val > 0.0) ? (val + 0.5) : (val - 0.5));
			val = fy + ey - r_vec[1];
			lrY = (int)((val > 0.0) ? (val + 0.5) : (val - 0.5));

			// The comparisons include equality, so a corner lying exactly on a window edge also
			// counts as found on the edge.
			if ((ulX <= winX1 || ulX >= winX2) ||
				(llX <= winX1 || llX >= winX2) ||
				(urX <= winX1 || urX >= winX2) ||
				(lrX <= winX1 || lrX >= winX2) ||
				(ulY <= winY1 || ulY >= winY2) ||
				(llY <= winY1 || llY >= winY2) ||
				(urY <= winY1 || urY >= winY2) ||
				(lrY <= winY1 || lrY >= winY2))
			{
				retVal = true;
			}
			else
			{
				retVal = false;
			}

			return retVal;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsValidForAngleObject(EObjectTypes type)
		{
			// Types matched by neither case group, such as V_CORR and V_BLOB, keep the default
			// true.
			bool retVal = true;


			switch (type)
			{
				case EObjectTypes.V_EDGE:
				case EObjectTypes.V_IMAGEOP:
				case EObjectTypes.V_OCR:
				case EObjectTypes.V_COLORMATCH:
				case EObjectTypes.V_ARCFINDER:
				case EObjectTypes.V_LINEINSPECTOR:
				case EObjectTypes.V_ARCINSPECTOR:
				case EObjectTypes.V_CONTOUR:
				case EObjectTypes.V_TEXT:
				{
					retVal = false;
					break;
				}

				case EObjectTypes.V_POLAR:
				case EObjectTypes.V_LINE:
				case EObjectTypes.V_POINT:
				case EObjectTypes.V_FRAME:
				case EObjectTypes.V_CODE:
				case EObjectTypes.V_GEO:
				case EObjectTypes.V_SEQ:
				case EObjectTypes.V_CAL:
				case EObjectTypes.V_LINEFINDER:
				case EObjectTypes.V_DEFECTFINDER:
				case EObjectTypes.V_BOXFINDER:
				case EObjectTypes.V_CORNERFINDER:
				{
					retVal = true;
				}
					break;
			}

			return retVal;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsValidForDropDown(EVisionProps dropDownPropCode, CVisionObject obj)
		{
			// Property codes not listed fall through to the final true, as do object types missing
			// from an inner list.
			switch(dropDownPropCode)
			{
				//////////////////////////////////////////////////////////
				// VP_ANGLEOBJECT
				//////////////////////////////////////////////////////////
				case EVisionProps.VP_ANGLEOBJECT:
				{
					if (IsValidForAngleObject(m_objectType) == false)
					{
						return false;
					}

					break;
				}
				
				//////////////////////////////////////////////////////////
				// VP_ARCOBJECT
				//////////////////////////////////////////////////////////
				case EVisionProps.VP_ARCOBJECT:
				{
					// Only arc finders are offered as arc sources.
					return (m_objectType == EObjectTypes.V_ARCFINDER);					
				}

				//////////////////////////////////////////////////////////
				// VP_CENTERPOINT
				//////////////////////////////////////////////////////////
				case EVisionProps.VP_CENTERPOINT:
				{
					switch(m_objectType)
					{
						case EObjectTypes.V_LINE:
						case EObjectTypes.V_FRAME:
						case EObjectTypes.V_IMAGEOP:
						case EObjectTypes.V_OCR:
						case EObjectTypes.V_CODE:
						case EObjectTypes.V_COLORMATCH:
						case EObjectTypes.V_LINEFINDER:
						case EObjectTypes.V_TEXT:
						{
							return false;
						}
					}

					break;
				}

				//////////////////////////////////////////////////////////
				// VP_ORIGINPOINT
				//////////////////////////////////////////////////////////
				//////////////////////////////////////////////////////////
				// VP_YAXISPOINT
				//////////////////////////////////////////////////////////
				case EVisionProps.VP_ORIGINPOINT:
				case EVisionProps.VP_YAXISPOINT:
				{
					switch(m_objectType)						
					{
						case EObjectTypes.V_LINE:
						case EObjectTypes.V_FRAME:
						case EObjectTypes.V_IMAGEOP:
						case EObjectTypes.V_OCR:
						case EObjectTypes.V_CODE:
						case EObjectTypes.V_COLORMATCH:
						case EObjectTypes.V_LINEFINDER:
						case EObjectTypes.V_TEXT:
						{
							return false;
						}
					}

					break;
				}

				//////////////////////////////////////////////////////////
				// VP_ENDPOINT
				//////////////////////////////////////////////////////////
				//////////////////////////////////////////////////////////
				// VP_STARTPOINT
				//////////////////////////////////////////////////////////
				case EVisionProps.VP_ENDPOINT:
				case EVisionProps.VP_STARTPOINT:
				{
					switch(m_objectType)
					{				
						case EObjectTypes.V_FRAME:
						case EObjectTypes.V_IMAGEOP:
						case EObjectTypes.V_OCR:
						case EObjectTypes.V_CODE:
						case EObjectTypes.V_COLORMATCH:
						case EObjectTypes.V_TEXT:
						{
							return false;
						}
					}

					break;
				}

				//////////////////////////////////////////////////////////
				// VP_RESULTOBJECT
				//////////////////////////////////////////////////////////
				case EVisionProps.VP_RESULTOBJECT:
				{
					switch(m_objectType)						
					{
						case EObjectTypes.V_LINE:
						case EObjectTypes.V_POINT:
						case EObjectTypes.V_FRAME:
						case EObjectTypes.V_TEXT:
						{
							return false;
						}
					}

					break;
				}
				
				//////////////////////////////////////////////////////////
				// VP_SHIFTOBJECT
				//////////////////////////////////////////////////////////
				case EVisionProps.VP_SHIFTOBJECT:
				{
					switch(m_objectType)	
					{
						case EObjectTypes.V_POLAR:
						case EObjectTypes.V_LINE:
						case EObjectTypes.V_FRAME:
						case EObjectTypes.V_IMAGEOP:
						case EObjectTypes.V_OCR:
						case EObjectTypes.V_CODE:
						case EObjectTypes.V_COLORMATCH:
						case EObjectTypes.V_LINEFINDER:
						case EObjectTypes.V_ARCFINDER:
						case EObjectTypes.V_TEXT:
						{
							return false;
						}
					}

					break;
				}

				//////////////////////////////////////////////////////////
				// VP_MODELOBJECT
				//////////////////////////////////////////////////////////
				case EVisionProps.VP_MODELOBJECT:
				{
					// A model source must be another object of exactly the same type; a null obj
					// always rejects.
					if ((obj == null) || (m_objectType != obj.ObjectType))
					{
						return false;
					}

					break;
				}
			}

			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsValidForDropDown(EVisionProps dropDownPropCode)
		{
			// Passing null means VP_MODELOBJECT is always rejected through this overload.
			return IsValidForDropDown(dropDownPropCode, null);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool LabelHitTest(int x, int y)
		{
			Rectangle rect = new Rectangle();


			// The edges count as hits. System.Drawing's Right and Bottom are X+Width and Y+Height,
			// so the point one pixel past the last column or row is also accepted.
			rect = GetLabelRect();
			
			if (x < rect.Left)
			{
				return false;
			}

			if (y < rect.Top)
			{
				return false;
			}

			if (x > rect.Right)
			{
				return false;
			}

			if (y > rect.Bottom)
			{
				return false;
			}

			return true;
		}
	}
}

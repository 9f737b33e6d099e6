/*
 * Holds the part of a vision object that pushes property values out, fills a results table for
 * display, keeps the model window and model origin in step, and computes the pass flag. The
 * SetProperty overloads send a value through VSet unless the vision system is in data-only or
 * server mode, then keep the new value locally and mark the object Changed. UpdateGUIResults reads
 * the result at m_currentResult from m_results and per-type getters and writes formatted text or
 * calibration placeholders into the given property table. UpdateModelWin and UpdateModelOrg adjust
 * the model window and origin, choosing formats by the camera's supported versions.
 * UpdatePassedResult sets m_passed from the Found flags, and UpdateGUIResults shows that value
 * under Passed, so it must run first for the display to be current.
 */
#pragma warning disable 1591

namespace jalmeTix {
	using System;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using beldaNor;

	public partial class CVisionObject
	{
		// Methods
		public void SetProperty(EVisionProps propCode, ref Color propVar, Color newValue)
		{
			int errCode = 0;
			// In data-only or server mode the value is stored locally without being sent through
			// VSet. errCode stays 0, so the local copy is always updated then. ServerMode appears
			// twice; the second test adds nothing.
			if (!(this.Vision.SetDataOnly || (this.Vision.ServerMode || this.Vision.ServerMode)))
			{
				// The color goes out as its Name string: a known color gives its name, and any
				// other color gives its ARGB value in hex.
				errCode = this.VSet(propCode, newValue.Name);
			}
			// The local field and the Changed flag move only after a zero code. On a nonzero code
			// RaiseError gets it and propVar keeps its old value.
			if (errCode == 0)
			{
				propVar = newValue;
				this.Changed = true;
				return;
			}
			this.Vision.RaiseError(errCode);
		}

		/// <summary>
		/// Same flow as the Color overload, but the flag goes to VSet as a bool, and the mode test
		/// checks ServerMode only once. MarshalAs U1 makes the bool marshal as a single byte.
		/// </summary>
		public void SetProperty(EVisionProps propCode, ref bool propVar, [MarshalAs(UnmanagedType.U1)] bool newValue)
		{
			int errCode = 0;
			// In data-only or server mode nothing is sent, errCode stays 0, and the local copy is
			// always updated.
			if (!(this.Vision.SetDataOnly || this.Vision.ServerMode))
			{
				errCode = this.VSet(propCode, newValue);
			}
			if (errCode == 0)
			{
				propVar = newValue;
				this.Changed = true;
				return;
			}
			this.Vision.RaiseError(errCode);
		}

		/// <summary>
		/// The base object returns a fixed code and draws nothing. Types that can show a model
		/// override this.
		/// </summary>
		public virtual int ShowModel(double zoom, int xOffset, int yOffset)
		{
			return 0x1d54;
		}

		public virtual void ShowTeachWindow()
		{
		}

		public virtual void Shutdown()
		{
		}

		/// <summary>
		/// Swaps two entries of m_results through a one-element buffer. Example: with [A,B,C] and
		/// indexes 0 and 2, the buffer holds A, the array becomes [C,B,C], then [C,B,A]. Equal
		/// indexes leave the array unchanged, and an index outside the array makes Array.Copy throw
		/// before anything is written.
		/// </summary>
		public virtual void SwapResults(int index1, int index2)
		{
			SResults[] resultsArray = null;
			resultsArray = new SResults[1];
			Array.Copy(this.m_results, index1, resultsArray, 0, 1);
			Array.Copy(this.m_results, index2, this.m_results, index1, 1);
			Array.Copy(resultsArray, 0, this.m_results, index2, 1);
		}

		/// <summary>
		/// Both flags are ignored: this overload forwards to the parameterless Teach, so an
		/// override of that one changes both.
		/// </summary>
		public virtual int Teach([MarshalAs(UnmanagedType.U1)] bool addSample, [MarshalAs(UnmanagedType.U1)] bool keepDontCares)
		{
			return this.Teach();
		}
		public virtual int Teach()
		{
			// Fixed return code of the base object, which teaches nothing.
			return 0x7d0;
		}

		public virtual void Tune()
		{
		}

		public virtual void UpdatePosition()
		{
		}

		/// <summary>
		/// Fills the display table for the current result. Every entry is written only when the
		/// table holds it, checked by property code, except the type-specific entries noted below.
		/// It returns false only when m_results is empty.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool UpdateGUIResults(CMyProperties results)
		{
			string cameraPlaceholder = null;
			string robotPlaceholder = null;
			CDefectFinder finder=null;
			CBlob blob;
			CArcFinder finder2=null;
			blob = null;
			bool noCal = false;
			bool hasRobotFrame = false;
			bool calIncomplete = false;
			COcr ocr=null;
			CColorMatch match=null;
			int num;
			int num2;
			double num3;
			int colorValue;
			int colorIndex;
			double defectLevel;
			double foundMajorDiam;
			double foundRadius;
			double cameraX;
			double robotX;
			double robotU;
			double cameraY;
			double robotY;
			double length;
			double pixelLength;
			double totalArea;
			double angle1;
			double angle2;
			double foundMinorDiam;
			double pixelMajorDiam;
			double rotation;
			double skewDirection;
			double skewRatio;
			CGeometric geometric=null;
			CCodeReader reader=null;
			// Cleared first, so any entry this call does not reach shows no stale value from an
			// earlier result.
			results.ClearValues();
			if (this.m_results.Length < 1)
			{
				return false;
			}
			// An index above the array length is reset to 1 before any getter uses it. Example:
			// with 3 results, 5 becomes 1, while 3 is kept.
			if (this.m_currentResult > this.m_results.Length)
			{
				this.m_currentResult = 1;
			}
			// Read once. It gates every per-result measurement below, while Passed, Found,
			// NumberFound, Time and TimedOut are written whether or not the result was found.
			bool found=this.get_Found(this.m_currentResult);
			int calIndex = this.Sequence.CalIndex;
			// Three calibration states follow. noCal: no calibration chosen (CalIndex below 1).
			// calIncomplete: a calibration is chosen but not complete. hasRobotFrame: complete and its camera
			// orientation is one of the listed ones, so robot coordinates can be shown.
			if (calIndex < 1)
			{
				noCal = true;
			}
			else if (!this.Sequence.Project.get_Calibs(calIndex).CalComplete)
			{
				calIncomplete = true;
			}
			else
			{
				// Orientations not listed leave hasRobotFrame false. Camera values are then still shown,
				// but robot values get "(no cal)" even though the calibration is complete.
				switch (this.Sequence.Project.get_Calibs(calIndex).CameraOrientation)
				{
					case CCalib.ECameraOrientation.FixedDownward:
					case CCalib.ECameraOrientation.FixedUpward:
					case CCalib.ECameraOrientation.MobileJ2:
					case CCalib.ECameraOrientation.MobileJ4:
					case CCalib.ECameraOrientation.MobileJ5:
					case CCalib.ECameraOrientation.MobileJ6: case CCalib.ECameraOrientation.Conveyor:
						hasRobotFrame = true;
						break;
				}
			}
			// Passed shows m_passed, which UpdatePassedResult computes, and not a value for the
			// current result.
			if (results.Contains((int)EVisionProps.VP_PASSED))
			{
				results["Passed"].ValueText = CVision.GetBooleanName(this.m_passed);
			}
			if (found && results.Contains((int)EVisionProps.VP_FOUNDONEDGE))
			{
				results["FoundOnEdge"].ValueText = CVision.GetBooleanName(this.get_FoundOnEdge(this.m_currentResult));
			}
			if (results.Contains((int)EVisionProps.VP_FOUND))
			{
				results["Found"].ValueText = CVision.GetBooleanName(this.get_Found(this.m_currentResult));
			}
			if (results.Contains((int)EVisionProps.VP_NUMFOUND))
			{
				results["NumberFound"].ValueText = this.m_numberFound.ToString();
			}
			if (results.Contains((int)EVisionProps.VP_TIME))
			{
				results["Time"].ValueText = this.m_time.ToString();
			}
			if (results.Contains((int)EVisionProps.VP_TIMEDOUT))
			{
				// TimedOut comes from this object's indexer at the current result.
				results["TimedOut"].ValueText = CVision.GetBooleanName(this[this.m_currentResult]);
			}
			if (found)
			{
				if (noCal)
				{
					// cameraPlaceholder is set only for these two states. With a complete
					// calibration it stays null, but every camera branch then reads real values
					// instead.
					cameraPlaceholder = "(no cal)";
				}
				else if (calIncomplete)
				{
					cameraPlaceholder = "(cal incomplete)";
				}
				// One VP_CAMERAX test covers both CameraX and CameraY. The same pairing holds for
				// RobotX/RobotY, PixelX/PixelY and the major/minor diameters below.
				if (results.Contains((int)EVisionProps.VP_CAMERAX))
				{
					if (noCal || calIncomplete)
					{
						results["CameraX"].ValueText = cameraPlaceholder;
						results["CameraY"].ValueText = cameraPlaceholder;
					}
					else
					{
						cameraX = this.get_CameraX(this.m_currentResult);
						// "0.0##" gives at least one and at most three decimals: 12.34567 shows as
						// 12.346 and 5 as 5.0.
						results["CameraX"].ValueText = cameraX.ToString("0.0##");
						cameraY = this.get_CameraY(this.m_currentResult);
						results["CameraY"].ValueText = cameraY.ToString("0.0##");
					}
				}
				// robotPlaceholder is the placeholder for robot fields and differs from cameraPlaceholder: "(cal
				// incomplete)" wins, otherwise "(no cal)" whenever the orientation gives no robot
				// frame. When hasRobotFrame holds, robotPlaceholder stays null but is never used.
				if (calIncomplete)
				{
					robotPlaceholder = "(cal incomplete)";
				}
				else if (!hasRobotFrame)
				{
					robotPlaceholder = "(no cal)";
				}
				// Robot values need hasRobotFrame as well as a complete calibration. With no
				// calibration, hasRobotFrame is false, so the "(no cal)" placeholder is used.
				if (results.Contains((int)EVisionProps.VP_ROBOTX))
				{
					if (hasRobotFrame && !calIncomplete)
					{
						robotX = this.get_RobotX(this.m_currentResult);
						results["RobotX"].ValueText = robotX.ToString("0.0##");
						robotY = this.get_RobotY(this.m_currentResult);
						results["RobotY"].ValueText = robotY.ToString("0.0##");
					}
					else
					{
						results["RobotX"].ValueText = robotPlaceholder;
						results["RobotY"].ValueText = robotPlaceholder;
					}
				}
				if (results.Contains((int)EVisionProps.VP_ROBOTU))
				{
					if (hasRobotFrame && !calIncomplete)
					{
						robotU = this.get_RobotU(this.m_currentResult);
						results["RobotU"].ValueText = robotU.ToString("0.0##");
					}
					else
					{
						results["RobotU"].ValueText = robotPlaceholder;
					}
				}
				if (results.Contains((int)EVisionProps.VP_ANGLE))
				{
					rotation = this.get_Angle(this.m_currentResult);
					results["Angle"].ValueText = rotation.ToString("0.0##");
				}
				if (results.Contains((int)EVisionProps.VP_PIXELX))
				{
					skewDirection = this.get_PixelX(this.m_currentResult);
					results["PixelX"].ValueText = skewDirection.ToString("0.0##");
					skewRatio = this.get_PixelY(this.m_currentResult);
					results["PixelY"].ValueText = skewRatio.ToString("0.0##");
				}
				// Area is per result, while TotalArea just below is one value for the whole
				// object.
				if (results.Contains((int)EVisionProps.VP_AREA))
				{
					pixelLength = this.get_Area(this.m_currentResult);
					results["Area"].ValueText = pixelLength.ToString("0.0##");
				}
				if (results.Contains((int)EVisionProps.VP_TOTALAREA))
				{
					totalArea = this.TotalArea;
					results["TotalArea"].ValueText = totalArea.ToString("0.0##");
				}
				if (results.Contains((int)EVisionProps.VP_SCORE))
				{
					num = this.get_Score(this.m_currentResult);
					results["Score"].ValueText = num.ToString();
				}
				// The arc finder's angles and pixel values are independent of calibration. Only
				// the measured diameters and radius need a finished calibration and fall back to
				// cameraPlaceholder.
				if (this.m_objectType == EObjectTypes.V_ARCFINDER)
				{
					// The cast depends on the type code matching the object's real class. A
					// mismatch throws InvalidCastException.
					finder2=(CArcFinder)this;
					angle1 = finder2.get_Angle1(this.m_currentResult);
					// "0.000" always gives three decimals: 1.5 shows as 1.500.
					results["Angle1"].ValueText = angle1.ToString("0.000");
					angle2 = finder2.get_Angle2(this.m_currentResult);
					results["Angle2"].ValueText = angle2.ToString("0.000");
					if (noCal || calIncomplete)
					{
						if (results.Contains((int)EVisionProps.VP_FOUNDMAJORDIAM))
						{
							results["FoundMajorDiam"].ValueText = cameraPlaceholder;
							results["FoundMinorDiam"].ValueText = cameraPlaceholder;
						}
						if (results.Contains((int)EVisionProps.VP_FOUNDRADIUS))
						{
							results["FoundRadius"].ValueText = cameraPlaceholder;
						}
					}
					else
					{
						if (results.Contains((int)EVisionProps.VP_FOUNDMAJORDIAM))
						{
							foundMajorDiam = finder2.get_FoundMajorDiam(this.m_currentResult);
							results["FoundMajorDiam"].ValueText = foundMajorDiam.ToString("0.000");
							foundMinorDiam = finder2.get_FoundMinorDiam(this.m_currentResult);
							results["FoundMinorDiam"].ValueText = foundMinorDiam.ToString("0.000");
						}
						if (results.Contains((int)EVisionProps.VP_FOUNDRADIUS))
						{
							foundRadius = finder2.get_FoundRadius(this.m_currentResult);
							results["FoundRadius"].ValueText = foundRadius.ToString("0.000");
						}
					}
					if (results.Contains((int)EVisionProps.VP_PIXELMAJORDIAM))
					{
						pixelMajorDiam = finder2.get_PixelMajorDiam(this.m_currentResult);
						results["PixelMajorDiam"].ValueText = pixelMajorDiam.ToString("0.0##");
						length = finder2.get_PixelMinorDiam(this.m_currentResult);
						results["PixelMinorDiam"].ValueText = length.ToString("0.0##");
					}
					if (results.Contains((int)EVisionProps.VP_PIXELRADIUS))
					{
						// PixelRadius comes from the arc finder's indexer.
						length = finder2[this.m_currentResult];
						results["PixelRadius"].ValueText = length.ToString("0.0##");
					}
				}
				// For these four types FitError and MaxError are written without a Contains test,
				// so their tables must hold both entries.
				switch (this.ObjectType)
				{
					case EObjectTypes.V_LINEFINDER:
					case EObjectTypes.V_ARCFINDER:
					case EObjectTypes.V_BOXFINDER:
					case EObjectTypes.V_CORNERFINDER:
						length = this.get_FitError(this.m_currentResult);
						results["FitError"].ValueText = length.ToString("0.000");
						length = this.get_MaxError(this.m_currentResult);
						results["MaxError"].ValueText = length.ToString("0.000");
						break;
				}
				// Contrast, Strength, Scale, skew and Perimeter are tried for every type; only the
				// table entries decide which of them appear.
				if (results.Contains((int)EVisionProps.VP_CONTRAST))
				{
					num2 = this.get_Contrast(this.m_currentResult);
					results["Contrast"].ValueText = num2.ToString();
				}
				if (results.Contains((int)EVisionProps.VP_STRENGTH))
				{
					num2 = this.get_Strength(this.m_currentResult);
					results["Strength"].ValueText = num2.ToString();
				}
				if (results.Contains((int)EVisionProps.VP_SCALE))
				{
					skewDirection = this.get_Scale(this.m_currentResult);
					results["Scale"].ValueText = skewDirection.ToString("0.0##");
				}
				if (results.Contains((int)EVisionProps.VP_SKEWDIR))
				{
					skewRatio = this.get_SkewDirection(this.m_currentResult);
					results["SkewDirection"].ValueText = skewRatio.ToString("0.0##");
				}
				if (results.Contains((int)EVisionProps.VP_SKEWRATIO))
				{
					skewRatio = this.get_SkewRatio(this.m_currentResult);
					results["SkewRatio"].ValueText = skewRatio.ToString("0.0##");
				}
				if (results.Contains((int)EVisionProps.VP_PERIMETER))
				{
					skewRatio = this.get_Perimeter(this.m_currentResult);
					results["Perimeter"].ValueText = skewRatio.ToString("0.0##");
				}
				switch (this.ObjectType)
				{
					case EObjectTypes.V_BLOB:
						// For blobs, Compactness, Holes, the four extents and Roughness are
						// written unconditionally. Only the three diameters depend on their table
						// entries.
						blob=(CBlob)this;
						skewRatio = blob.get_Compactness(this.m_currentResult);
						results["Compactness"].ValueText = skewRatio.ToString("0.0##");
						num2 = blob.get_Holes(this.m_currentResult);
						results["Holes"].ValueText = num2.ToString();
						if (results.Contains((int)EVisionProps.VP_MAJORDIAMETER))
						{
							skewRatio = blob.get_MajorDiameter(this.m_currentResult);
							results["MajorDiameter"].ValueText = skewRatio.ToString("0.0##");
						}
						if (results.Contains((int)EVisionProps.VP_MAXFERETDIAMETER))
						{
							skewRatio = blob.get_MaxFeretDiameter(this.m_currentResult);
							results["MaxFeretDiameter"].ValueText = skewRatio.ToString("0.0##");
						}
						skewRatio = blob.get_MaxX(this.m_currentResult);
						results["MaxX"].ValueText = skewRatio.ToString("0.0##");
						skewRatio = blob.get_MaxY(this.m_currentResult);
						results["MaxY"].ValueText = skewRatio.ToString("0.0##");
						if (results.Contains((int)EVisionProps.VP_MINORDIAMETER))
						{
							skewRatio = blob.get_MinorDiameter(this.m_currentResult);
							results["MinorDiameter"].ValueText = skewRatio.ToString("0.0##");
						}
						skewRatio = blob.get_MinX(this.m_currentResult);
						results["MinX"].ValueText = skewRatio.ToString("0.0##");
						skewRatio = blob.get_MinY(this.m_currentResult);
						results["MinY"].ValueText = skewRatio.ToString("0.0##");
						// Roughness comes from the blob's indexer.
						skewRatio = blob[this.m_currentResult];
						results["Roughness"].ValueText = skewRatio.ToString("0.0##");
						break;

					case EObjectTypes.V_LINE:
					case EObjectTypes.V_LINEFINDER:
						// Line endpoints use the same three-way split as the single point above.
						// Camera values and Length need a complete calibration, pixel values are
						// always shown, and robot values also need hasRobotFrame.
						if (noCal || calIncomplete)
						{
							results["CameraX1"].ValueText = cameraPlaceholder;
							results["CameraY1"].ValueText = cameraPlaceholder;
							results["CameraX2"].ValueText = cameraPlaceholder;
							results["CameraY2"].ValueText = cameraPlaceholder;
							results["Length"].ValueText = cameraPlaceholder;
						}
						else
						{
							skewRatio = this.get_CameraX1(this.m_currentResult);
							results["CameraX1"].ValueText = skewRatio.ToString("0.0##");
							skewRatio = this.get_CameraY1(this.m_currentResult);
							results["CameraY1"].ValueText = skewRatio.ToString("0.0##");
							skewRatio = this.get_CameraX2(this.m_currentResult);
							results["CameraX2"].ValueText = skewRatio.ToString("0.0##");
							skewRatio = this.get_CameraY2(this.m_currentResult);
							results["CameraY2"].ValueText = skewRatio.ToString("0.0##");
							skewRatio = this.get_Length(this.m_currentResult);
							results["Length"].ValueText = skewRatio.ToString("0.0##");
						}
						skewRatio = this.get_PixelLength(this.m_currentResult);
						results["PixelLength"].ValueText = skewRatio.ToString("0.0##");
						skewRatio = this.get_PixelX1(this.m_currentResult);
						results["PixelX1"].ValueText = skewRatio.ToString("0.0##");
						skewRatio = this.get_PixelY1(this.m_currentResult);
						results["PixelY1"].ValueText = skewRatio.ToString("0.0##");
						skewRatio = this.get_PixelX2(this.m_currentResult);
						results["PixelX2"].ValueText = skewRatio.ToString("0.0##");
						skewRatio = this.get_PixelY2(this.m_currentResult);
						results["PixelY2"].ValueText = skewRatio.ToString("0.0##");
						if (hasRobotFrame && !calIncomplete)
						{
							skewRatio = this.get_RobotX1(this.m_currentResult);
							results["RobotX1"].ValueText = skewRatio.ToString("0.0##");
							skewRatio = this.get_RobotY1(this.m_currentResult);
							results["RobotY1"].ValueText = skewRatio.ToString("0.0##");
							skewRatio = this.get_RobotX2(this.m_currentResult);
							results["RobotX2"].ValueText = skewRatio.ToString("0.0##");
							skewRatio = this.get_RobotY2(this.m_currentResult);
							results["RobotY2"].ValueText = skewRatio.ToString("0.0##");
						}
						else
						{
							results["RobotX1"].ValueText = robotPlaceholder;
							results["RobotY1"].ValueText = robotPlaceholder;
							results["RobotX2"].ValueText = robotPlaceholder;
							results["RobotY2"].ValueText = robotPlaceholder;
						}
						break;

					case EObjectTypes.V_POINT:
						if (results.Contains((int)EVisionProps.VP_COLORVALUE))
						{
							// The point's indexer gives a raw color value, and GetColorValueText
							// turns it into the shown text.
							colorValue = ((CVPoint)this)[this.m_currentResult];
							results["ColorValue"].ValueText = this.GetColorValueText(colorValue);
						}
						break;

					case EObjectTypes.V_IMAGEOP:
						if (results.Contains((int)EVisionProps.VP_FOCUSVALUE))
						{
							// FocusValue is a property of the whole image operation, not of the
							// current result.
							rotation = ((CImageOp)this).FocusValue;
							results["FocusValue"].ValueText = rotation.ToString("0.0##");
						}
						break;

					case EObjectTypes.V_OCR:
						ocr=(COcr)this;
						// Text is one value for the object and is written without a Contains test.
						// One VP_MAXX test covers all four extents.
						results["Text"].ValueText = ocr.Text;
						if (results.Contains((int)EVisionProps.VP_MAXX))
						{
							skewRatio = ocr.get_MaxX(this.m_currentResult);
							results["MaxX"].ValueText = skewRatio.ToString("0.0##");
							skewRatio = ocr.get_MaxY(this.m_currentResult);
							results["MaxY"].ValueText = skewRatio.ToString("0.0##");
							skewRatio = ocr.get_MinX(this.m_currentResult);
							results["MinX"].ValueText = skewRatio.ToString("0.0##");
							// MinY comes from the OCR object's indexer.
							skewRatio = ocr[this.m_currentResult];
							results["MinY"].ValueText = skewRatio.ToString("0.0##");
						}
						break;

					case EObjectTypes.V_CODE:
						reader=(CCodeReader)this;
						// The code text comes from the reader's indexer. The found code type
						// number is turned into a name by GetCodeTypeName.
						results["Text"].ValueText = reader[this.m_currentResult];
						results["FoundCodeType"].ValueText = reader.GetCodeTypeName(reader.get_FoundCodeType(this.m_currentResult));
						break;

					case EObjectTypes.V_GEO:
						geometric=(CGeometric)this;
						if (results.Contains((int)EVisionProps.VP_OVERLAPPED))
						{
							results["Overlapped"].ValueText = CVision.GetBooleanName(geometric.get_Overlapped(this.m_currentResult));
						}
						if (results.Contains((int)EVisionProps.VP_REVERSED))
						{
							// Reversed comes from the geometric object's indexer.
							results["Reversed"].ValueText = CVision.GetBooleanName(geometric[this.m_currentResult]);
						}
						break;

					case EObjectTypes.V_COLORMATCH:
						match=(CColorMatch)this;
						// Index, name and color value are all written without Contains tests, so a
						// color-match table must hold all three entries.
						colorIndex = match.get_ColorIndex(this.m_currentResult);
						results["ColorIndex"].ValueText = colorIndex.ToString();
						results["ColorName"].ValueText = match.get_ColorName(this.m_currentResult);
						colorValue = match.get_ColorValue(this.m_currentResult);
						results["ColorValue"].ValueText = this.GetColorValueText(colorValue);
						break;

					case EObjectTypes.V_DEFECTFINDER:
						// Every defect entry, Roughness from the indexer included, is written
						// without a Contains test.
						finder=(CDefectFinder)this;
						num3 = finder.get_Compactness(this.m_currentResult);
						results["Compactness"].ValueText = num3.ToString("0.0##");
						num = finder.get_Holes(this.m_currentResult);
						results["Holes"].ValueText = num.ToString();
						num3 = finder.get_MajorDiameter(this.m_currentResult);
						results["MajorDiameter"].ValueText = num3.ToString("0.0##");
						num3 = finder.get_MaxFeretDiameter(this.m_currentResult);
						results["MaxFeretDiameter"].ValueText = num3.ToString("0.0##");
						num3 = finder.get_MaxX(this.m_currentResult);
						results["MaxX"].ValueText = num3.ToString("0.0##");
						num3 = finder.get_MaxY(this.m_currentResult);
						results["MaxY"].ValueText = num3.ToString("0.0##");
						num3 = finder.get_MinorDiameter(this.m_currentResult);
						results["MinorDiameter"].ValueText = num3.ToString("0.0##");
						num3 = finder.get_MinX(this.m_currentResult);
						results["MinX"].ValueText = num3.ToString("0.0##");
						num3 = finder.get_MinY(this.m_currentResult);
						results["MinY"].ValueText = num3.ToString("0.0##");
						num3 = finder[this.m_currentResult];
						results["Roughness"].ValueText = num3.ToString("0.0##");
						break;

					case EObjectTypes.V_LINEINSPECTOR:
					case EObjectTypes.V_ARCINSPECTOR:
						defectLevel = this.get_DefectLevel(this.m_currentResult);
						results["DefectLevel"].ValueText = defectLevel.ToString("0.0##");
						// Only Length depends on calibration. DefectLevel and PixelLength are
						// written in any state.
						if (noCal || calIncomplete)
						{
							results["Length"].ValueText = cameraPlaceholder;
						}
						else
						{
							length = this.get_Length(this.m_currentResult);
							results["Length"].ValueText = length.ToString("0.0##");
						}
						pixelLength = this.get_PixelLength(this.m_currentResult);
						results["PixelLength"].ValueText = pixelLength.ToString("0.0##");
						break;

					// The four box corners are shown in three frames. Camera values need any
					// complete calibration, robot values also need hasRobotFrame.
					case EObjectTypes.V_BOXFINDER:
						if (noCal || calIncomplete)
						{
							results["CameraX1"].ValueText = cameraPlaceholder;
							results["CameraY1"].ValueText = cameraPlaceholder;
							results["CameraX2"].ValueText = cameraPlaceholder;
							results["CameraY2"].ValueText = cameraPlaceholder;
							results["CameraX3"].ValueText = cameraPlaceholder;
							results["CameraY3"].ValueText = cameraPlaceholder;
							results["CameraX4"].ValueText = cameraPlaceholder;
							results["CameraY4"].ValueText = cameraPlaceholder;
						}
						else
						{
							num3 = this.get_CameraX1(this.m_currentResult);
							results["CameraX1"].ValueText = num3.ToString("0.0##");
							num3 = this.get_CameraY1(this.m_currentResult);
							results["CameraY1"].ValueText = num3.ToString("0.0##");
							num3 = this.get_CameraX2(this.m_currentResult);
							results["CameraX2"].ValueText = num3.ToString("0.0##");
							num3 = this.get_CameraY2(this.m_currentResult);
							results["CameraY2"].ValueText = num3.ToString("0.0##");
							num3 = this.get_CameraX3(this.m_currentResult);
							results["CameraX3"].ValueText = num3.ToString("0.0##");
							num3 = this.get_CameraY3(this.m_currentResult);
							results["CameraY3"].ValueText = num3.ToString("0.0##");
							num3 = this.get_CameraX4(this.m_currentResult);
							results["CameraX4"].ValueText = num3.ToString("0.0##");
							num3 = this.get_CameraY4(this.m_currentResult);
							results["CameraY4"].ValueText = num3.ToString("0.0##");
						}
						num3 = this.get_PixelX1(this.m_currentResult);
						results["PixelX1"].ValueText = num3.ToString("0.0##");
						num3 = this.get_PixelY1(this.m_currentResult);
						results["PixelY1"].ValueText = num3.ToString("0.0##");
						num3 = this.get_PixelX2(this.m_currentResult);
						results["PixelX2"].ValueText = num3.ToString("0.0##");
						num3 = this.get_PixelY2(this.m_currentResult);
						results["PixelY2"].ValueText = num3.ToString("0.0##");
						num3 = this.get_PixelX3(this.m_currentResult);
						results["PixelX3"].ValueText = num3.ToString("0.0##");
						num3 = this.get_PixelY3(this.m_currentResult);
						results["PixelY3"].ValueText = num3.ToString("0.0##");
						num3 = this.get_PixelX4(this.m_currentResult);
						results["PixelX4"].ValueText = num3.ToString("0.0##");
						num3 = this.get_PixelY4(this.m_currentResult);
						results["PixelY4"].ValueText = num3.ToString("0.0##");
						if (hasRobotFrame && !calIncomplete)
						{
							rotation = this.get_RobotX1(this.m_currentResult);
							results["RobotX1"].ValueText = rotation.ToString("0.0##");
							rotation = this.get_RobotY1(this.m_currentResult);
							results["RobotY1"].ValueText = rotation.ToString("0.0##");
							rotation = this.get_RobotX2(this.m_currentResult);
							results["RobotX2"].ValueText = rotation.ToString("0.0##");
							rotation = this.get_RobotY2(this.m_currentResult);
							results["RobotY2"].ValueText = rotation.ToString("0.0##");
							rotation = this.get_RobotX3(this.m_currentResult);
							results["RobotX3"].ValueText = rotation.ToString("0.0##");
							rotation = this.get_RobotY3(this.m_currentResult);
							results["RobotY3"].ValueText = rotation.ToString("0.0##");
							rotation = this.get_RobotX4(this.m_currentResult);
							results["RobotX4"].ValueText = rotation.ToString("0.0##");
							rotation = this.get_RobotY4(this.m_currentResult);
							results["RobotY4"].ValueText = rotation.ToString("0.0##");
						}
						else
						{
							results["RobotX1"].ValueText = robotPlaceholder;
							results["RobotY1"].ValueText = robotPlaceholder;
							results["RobotX2"].ValueText = robotPlaceholder;
							results["RobotY2"].ValueText = robotPlaceholder;
							results["RobotX3"].ValueText = robotPlaceholder;
							results["RobotY3"].ValueText = robotPlaceholder;
							results["RobotX4"].ValueText = robotPlaceholder;
							results["RobotY4"].ValueText = robotPlaceholder;
						}
						break;
				}
			}
			// True also when the current result was not found. Then only the summary entries were
			// filled.
			return true;
		}

		/// <summary>
		/// Recenters the model origin of correlation and geometric objects only. All other types
		/// are left untouched.
		/// </summary>
		public void UpdateModelOrg()
		{
			if ((this.ObjectType == EObjectTypes.V_CORR) || (this.ObjectType == EObjectTypes.V_GEO))
			{
				// With auto-center off, an origin whose X is below the window width and whose Y is
				// below the window height is kept as set.
				if (!this.m_modelOrgAutoCenter && (this.m_modelOrgX < this.m_modelWin.Width) && (this.m_modelOrgY < this.m_modelWin.Height))
				{
					return;
				}
				// RC714 cameras take a fractional center. Others take the integer half. Example:
				// for a 101 by 51 window the center is 50.5, 25.5 with RC714 and 50, 25 without
				// it.
				if (this.Sequence.CameraSupportedVersions.RC714)
				{
					double centerX = this.m_modelWin.Width / 2.0;
					double centerY = this.m_modelWin.Height / 2.0;
					// Changed is set only when the origin really moves, so a repeated call does
					// not mark the object as edited.
					if ((this.m_modelOrgX != centerX) || (this.m_modelOrgY != centerY))
					{
						this.ModelOrgX = centerX;
						this.ModelOrgY = centerY;
						this.Changed = true;
					}
				}
				else
				{
					int width = this.m_modelWin.Width / 2;
					int height = this.m_modelWin.Height / 2;
					// The current origin is truncated before comparing. Example: 50.7 counts as 50
					// and matches a center of 50, so nothing is written.
					if (((int)this.m_modelOrgX != width) || ((int)this.m_modelOrgY != height))
					{
						this.ModelOrgX = width;
						this.ModelOrgY = height;
						this.Changed = true;
					}
				}
			}
		}

		/// <summary>
		/// Sends a model window to the vision system and copies it into ModelWin. It does nothing
		/// at all while m_modelWin is null.
		/// </summary>
		public void UpdateModelWin(CVisWindow win)
		{
			if (this.m_modelWin != null)
			{
				if (this.ObjectType == EObjectTypes.V_OCR)
				{
					// An OCR object on a camera that reports no OCR support returns before both
					// the send and the copy. An unknown camera (null) does not stop it.
					CCamera camera = this.Sequence.Project.get_Cameras(this.Sequence.Camera);
					if ((camera != null) && !camera.SupportsOCR)
					{
						return;
					}
				}
				// Image operations are sent only to RC70 cameras. On other cameras their window is
				// still copied below.
				if ((this.ObjectType != EObjectTypes.V_IMAGEOP) || this.Sequence.CameraSupportedVersions.RC70)
				{
					if (this.Sequence.CameraSupportedVersions.RC70)
					{
						// RC70 cameras take the window's own string form.
						this.VSet(EVisionProps.VP_MWIN, win.ToString());
					}
					else
					{
						// Other cameras take "left,top,width,height", for example "10,20,300,200".
						// VSet's return code is not checked here.
						object[] args=new object[4];
						args[0] = win.Left;
						args[1] = win.Top;
						args[2] = win.Width;
						args[3] = win.Height;
						this.VSet(EVisionProps.VP_MWIN, string.Format("{0},{1},{2},{3}", args));
					}
				}
				// The copy is skipped when win is ModelWin itself, as in the parameterless
				// overload.
				if (win != this.ModelWin)
				{
					this.ModelWin.Copy(win);
				}
			}
		}

		/// <summary>
		/// Resends the stored model window, but only for objects that have one. Since ModelWin is
		/// passed in, only the send takes effect and the copy is skipped.
		/// </summary>
		public void UpdateModelWin()
		{
			if (this.m_hasModelWindow)
			{
				this.UpdateModelWin(this.ModelWin);
			}
		}

		public void UpdatePassedResult()
		{
			// Four running summaries over results 0 .. m_numOfResults-1: anyFound, anyNotFound,
			// allFound and noneFound. With zero results the loop
			// never runs, so AllFound and AllNotFound pass and SomeFound and SomeNotFound fail.
			bool allFound = true;
			bool anyFound = false;
			bool anyNotFound = false;
			bool noneFound = true;
			int index=0;
			// The loop runs over m_numOfResults entries, not over the whole m_results array.
			// Example: Found flags [true,false,true] give anyFound and anyNotFound true, and
			// allFound and noneFound false. SomeFound then passes and AllFound fails.
			for (index=0; index<=(this.m_numOfResults-1); index++)
			{
				if (this.m_results[index].Found)
				{
					anyFound = true;
					noneFound = false;
				}
				else
				{
					anyNotFound = true;
					allFound = false;
				}
			}
			// A pass type not listed here leaves m_passed at its previous value.
			switch (this.m_passType)
			{
				case EPassTypes.SomeFound:
					this.m_passed = anyFound;
					return;

				case EPassTypes.AllFound:
					this.m_passed = allFound;
					return;

				case EPassTypes.SomeNotFound:
					this.m_passed = anyNotFound;
					return;

				case EPassTypes.AllNotFound:
					this.m_passed = noneFound;
					return;
			}
		}
	}
}

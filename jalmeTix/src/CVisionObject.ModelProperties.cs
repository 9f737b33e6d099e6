/*
 * Gives the vision object its model, model-window, pass/fail, polarity and result properties. Most
 * setters follow one pattern: unless Vision.SetDataOnly or Vision.ServerMode is set, the value is
 * sent with VSet first, and only when that returns 0 is the field updated and Changed set; a
 * nonzero code goes to Vision.RaiseError. Result getters take a 1-based index, check it with
 * CheckResult and read m_results. The robot placement getters combine the project calibration at
 * Sequence.CalIndex, the sequence's camera link frame and m_robotPlacePosInfo to turn a found
 * position into robot coordinates.
 */
using System;
using System.Drawing;
using System.Globalization;
using beldaNor;

namespace jalmeTix
{
	public partial class CVisionObject
	{
		/// <summary>
		/// The minimum area may not exceed m_maxArea. For example, with m_maxArea 5000, setting
		/// 6000 raises 7509 and leaves m_minArea as it was, while 4000 is sent with VSet and then
		/// stored.
		/// </summary>
		public int MinArea
		{
			get
			{
				return m_minArea;
			}
			set
			{
				int hr = 0;
				// With SetDataOnly set, neither the maximum check nor VSet runs, so any value is
				// stored. In ServerMode the check still runs but VSet is skipped.
				if (!Vision.SetDataOnly)
				{
					if (value > m_maxArea)
					{
						hr = 7509;
					}
					else if (!Vision.ServerMode)
					{
						hr = VSet(EVisionProps.VP_MINAREA, value);
					}
				}
				if (hr == 0)
				{
					m_minArea = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(hr);
				}
			}
		}
		public virtual int MinModelHeight
		{
			get
			{
				return m_minModelHeight;
			}
		}
		public virtual int MinModelWidth
		{
			get
			{
				return m_minModelWidth;
			}
		}
		public EMissingEdgeType MissingEdgeType
		{
			get
			{
				return m_missingEdgeType;
			}
			set
			{
				int hr = 0;
				// VSet receives the value before the enum range check, so a value outside
				// Interpolate..Zero is sent, then rejected locally with 7509, and the field keeps
				// its old value.
				if (!Vision.SetDataOnly && !Vision.ServerMode)
				{
					hr = VSet(EVisionProps.VP_MISSINGEDGETYPE, (int)value);
				}
				if (hr == 0)
				{
					if ((value < EMissingEdgeType.Interpolate) || (value > EMissingEdgeType.Zero))
					{
						hr = 7509;
					}
					else
					{
						m_missingEdgeType = value;
						Changed = true;
					}
				}
				if (hr != 0)
				{
					Vision.RaiseError(hr);
				}
			}
		}
		public EMode Mode
		{
			get
			{
				return m_mode;
			}
			set
			{
				m_mode = value;
			}
		}
		public bool ModelChanged
		{
			get
			{
				return m_modelChanged;
			}
			set
			{
				m_modelChanged = value;
			}
		}
		/// <summary>
		/// For V_IMAGEOP objects the setter is ignored, so the flag keeps whatever value it already
		/// had.
		/// </summary>
		public bool ModelDeleted
		{
			get
			{
				return m_modelDeleted;
			}
			set
			{
				if (ObjectType != EObjectTypes.V_IMAGEOP)
				{
					m_modelDeleted = value;
				}
			}
		}
		public string ModelFileExtension
		{
			get
			{
				return m_modelFileExtension;
			}
		}
		public virtual string get_ModelName(int index)
		{
			return "";
		}
		public virtual string ModelName
		{
			get
			{
				return "";
			}
			set
			{
			}
		}
		/// <summary>
		/// Step 0 stands for "Self". Any other step number is turned into a name through the
		/// Sequence indexer.
		/// </summary>
		public string ModelObject
		{
			get
			{
				string val = null;
				if (m_modelStep == 0)
				{
					val = "Self";
				}
				else
				{
					val = Sequence[m_modelStep].Name;
				}
				return val;
			}
			set
			{
				int hr = 0;
				if (!Vision.SetDataOnly && !Vision.ServerMode)
				{
					hr = VSet(EVisionProps.VP_MODELOBJECT, value);
				}
				if (hr == 0)
				{
					// The match ignores case, so "self" also selects step 0. In that case
					// m_centerPntObjResult is capped at 1, so a value of 3 becomes 1.
					if (string.Compare(value, "Self", StringComparison.OrdinalIgnoreCase) == 0)
					{
						m_modelStep = 0;
						if (m_centerPntObjResult > 1)
						{
							m_centerPntObjResult = 1;
						}
					}
					else
					{
						// Other names are looked up in Sequence and stored as that object's step
						// number.
						m_modelStep = Sequence[value].StepNumber;
					}
					Changed = true;
				}
				else
				{
					Vision.RaiseError(hr);
				}
			}
		}
		public virtual bool ModelOK
		{
			get
			{
				return m_modelOK;
			}
		}
		public bool ModelOKStatus
		{
			get
			{
				return m_modelOK;
			}
		}
		public bool ModelOrgAutoCenter
		{
			get
			{
				return m_modelOrgAutoCenter;
			}
			set
			{
				// UpdateModelOrg is called after SetProperty so the model origin is recomputed
				// from the new auto-center flag.
				SetProperty(EVisionProps.VP_MODELORGAUTOCENTER, ref m_modelOrgAutoCenter, value);
				UpdateModelOrg();
			}
		}
		public virtual bool ModelOrgFind
		{
			get
			{
				return false;
			}
			set
			{
			}
		}
		public virtual double ModelOrgX
		{
			get
			{
				return m_modelOrgX;
			}
			set
			{
				// The bounds 0.0 and 9999.0 are passed to SetProperty, which also takes the VSet
				// property id. ModelOrgY uses the same bounds.
				SetProperty(EVisionProps.VP_MODELORGX, ref m_modelOrgX, value, 0.0, 9999.0);
			}
		}
		public virtual double ModelOrgY
		{
			get
			{
				return m_modelOrgY;
			}
			set
			{
				SetProperty(EVisionProps.VP_MODELORGY, ref m_modelOrgY, value, 0.0, 9999.0);
			}
		}
		public int ModelStep
		{
			get
			{
				return m_modelStep;
			}
			// The number is turned back into a name and passed to the ModelObject setter, so VSet,
			// the "Self" handling and the step lookup all run there.
			set
			{
				string name = null;
				if (value == 0)
				{
					name = "Self";
				}
				else
				{
					name = Sequence[value].Name;
				}
				ModelObject = name;
			}
		}
		public CVisWindow ModelWin
		{
			get
			{
				return m_modelWin;
			}
		}
		public double ModelWinAngle
		{
			get
			{
				return m_modelWin.Angle;
			}
			set
			{
				int hr = 0;
				// hasChanged is captured before the window is updated. Only a real change of
				// angle, height or width sets ModelDeleted. Writing the same value, or moving the
				// center, left or top, leaves the model in place.
				bool hasChanged = m_modelWin.Angle != value;
				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					hr = VSet(EVisionProps.VP_MWANGLE, value);
				}

				if (hr == 0)
				{
					m_modelWin.Angle = value;

					if (hasChanged)
						ModelDeleted = true;

					Changed = true;
				}
				else
				{
					Vision.RaiseError(hr);
				}
			}
		}
		public int ModelWinCenterX
		{
			get
			{
				return m_modelWin.CenterX;
			}
			set
			{
				int hr = 0;
				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					hr = VSet(EVisionProps.VP_MWCENTERX, value);
				}
				if (hr == 0)
				{
					m_modelWin.CenterX = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(hr);
				}
			}
		}
		public int ModelWinCenterY
		{
			get
			{
				return m_modelWin.CenterY;
			}
			set
			{
				int hr = 0;
				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					hr = VSet(EVisionProps.VP_MWCENTERY, value);
				}
				if (hr == 0)
				{
					m_modelWin.CenterY = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(hr);
				}
			}
		}
		public int ModelWinHeight
		{
			get
			{
				return m_modelWin.Height;
			}
			set
			{
				int hr = 0;
				bool hasChanged = m_modelWin.Height != value;
				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					hr = VSet(EVisionProps.VP_MWHEIGHT, value);
				}
				if (hr == 0)
				{
					m_modelWin.Height = value;

					if (hasChanged)
						ModelDeleted = true;

					Changed = true;
				}
				else
				{
					Vision.RaiseError(hr);
				}
			}
		}
		public int ModelWinLeft
		{
			get
			{
				return m_modelWin.Left;
			}
			set
			{
				int hr = 0;
				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					hr = VSet(EVisionProps.VP_MWLEFT, value);
				}
				if (hr == 0)
				{
					m_modelWin.Left = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(hr);
				}
			}
		}
		public int ModelWinTop
		{
			get
			{
				return m_modelWin.Top;
			}
			set
			{
				int hr = 0;
				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					hr = VSet(EVisionProps.VP_MWTOP, value);
				}
				if (hr == 0)
				{
					m_modelWin.Top = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(hr);
				}
			}
		}
		public int ModelWinWidth
		{
			get
			{
				return m_modelWin.Width;
			}
			set
			{
				int hr = 0;
				bool hasChanged = m_modelWin.Width != value;
				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					hr = VSet(EVisionProps.VP_MWWIDTH, value);
				}
				if (hr == 0)
				{
					m_modelWin.Width = value;

					if (hasChanged)
						ModelDeleted = true;

					Changed = true;
				}
				else
				{
					Vision.RaiseError(hr);
				}
			}
		}
		public EWindowType ModelWinType
		{
			get
			{
				return m_modelWin.WindowType;
			}
			set
			{
				int hr = 0;
				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					hr = VSet(EVisionProps.VP_MWTYPE, (int)value);
				}
				if (hr == 0)
				{
					m_modelWin.WindowType = value;
					// After the window type changes, the model window is brought inside
					// m_searchWin with ForceInbounds.
					m_modelWin.ForceInbounds(m_searchWin);
					Changed = true;
				}
				else
				{
					Vision.RaiseError(hr);
				}
			}
		}
		public string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				//VSet
				if (!string.IsNullOrEmpty(m_name))
				{
					// VSet is sent only when the object already has a name, so the first
					// assignment from null or empty is stored locally only.
					VSet(EVisionProps.VP_SETNAME, value);
				}

				m_name = value;

				Changed = true;
			}
		}
		public bool NoShowModelWin
		{
			get
			{
				return m_noShowModelWin;
			}
			set
			{
				m_noShowModelWin = value;
			}
		}
		public int NumberFound
		{
			get
			{
				return m_numberFound;
			}
		}
		public int NumberOfEdges
		{
			get
			{
				return m_numberOfEdges;
			}
			set
			{
				// The bounds 5 and 100 go to SetProperty. NumberToFind below is bounded by 0 and
				// MaxNumberToFind.
				SetProperty(EVisionProps.VP_NUMOFEDGES, ref m_numberOfEdges, value, 5, 100);
			}
		}
		public virtual int NumberToFind
		{
			get
			{
				return m_numberToFind;
			}
			set
			{
				SetProperty(EVisionProps.VP_NUMTOFIND, ref m_numberToFind, value, 0, MaxNumberToFind);
			}
		}
		/// <summary>
		/// The base class reports one model for V_CORR, V_POLAR and V_GEO objects and zero for all
		/// others. The setter does nothing here.
		/// </summary>
		public virtual int NumOfModels
		{
			get
			{
				int val = 0;
				EObjectTypes eObjectType = ObjectType;
				if ((eObjectType == EObjectTypes.V_CORR) || (eObjectType == EObjectTypes.V_POLAR) || (eObjectType == EObjectTypes.V_GEO))
				{
					val = 1;
				}
				return val;
			}
			set
			{
			}
		}
		public int NumOfResults
		{
			get
			{
				// This is the length of the m_results array, which can differ from m_numOfResults.
				return m_results.Length;
			}
		}
		public virtual int NumOfResultLines
		{
			get
			{
				// The line count is m_numOfResults plus one, so 3 results give 4.
				int val = m_numOfResults;
				val++;
				return val;
			}
		}
		public EObjectTypes ObjectType
		{
			get
			{
				return m_objectType;
			}
		}
		public Color PassColor
		{
			get
			{
				return m_passColor;
			}
			set
			{
				SetProperty(EVisionProps.VP_PASSCOLOR, ref m_passColor, value);
			}
		}
		public bool Passed
		{
			get
			{
				return m_passed;
			}
		}
		public EPassTypes PassType
		{
			get
			{
				return m_passType;
			}
			set
			{
				int hr = 0;
				if (!Vision.SetDataOnly && !Vision.ServerMode)
				{
					hr = VSet(EVisionProps.VP_PASSTYPE, (int)value);
				}
				if (hr == 0)
				{
					// As in MissingEdgeType, VSet runs before the SomeFound..AllNotFound range
					// check.
					if ((value < EPassTypes.SomeFound) || (value > EPassTypes.AllNotFound))
					{
						hr = 7509;
					}
					else
					{
						m_passType = value;
						Changed = true;
					}
				}
				if (hr != 0)
				{
					Vision.RaiseError(hr);
				}
			}
		}
		/// <summary>
		/// The result getters take a 1-based index. CheckResult validates it and the index is then
		/// decremented, so result 1 reads m_results[0]. Robot getters pass true as CheckResult's
		/// last argument.
		/// </summary>
		public double get_Perimeter(int result)
		{
			CheckResult(result, true, false);
			result--;
			return m_results[result].Perimeter;
		}
		public double get_PixelLength(int result)
		{
			CheckResult(result, true, false);
			result--;
			return m_results[result].PixelLength;
		}
		public double get_PixelX(int result)
		{
			CheckResult(result, true, false);
			result--;
			return m_results[result].PixelX;
		}
		public double get_PixelX1(int result)
		{
			CheckResult(result, true, false);
			result--;
			return m_results[result].PixelX1;
		}
		public double get_PixelX2(int result)
		{
			CheckResult(result, true, false);
			result--;
			return m_results[result].PixelX2;
		}
		public double get_PixelX3(int result)
		{
			CheckResult(result, true, false);
			result--;
			return m_results[result].PixelX3;
		}
		public double get_PixelX4(int result)
		{
			CheckResult(result, true, false);
			result--;
			return m_results[result].PixelX4;
		}
		public string get_PixelXYU(int result)
		{
			CheckResult(result, false, false);
			result--;
			SResults type = m_results[result];
			// The values are formatted with invariant culture and no fixed decimals. The first
			// field is the found flag as returned by GetSpelBoolStr.
			return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", Vision.GetSpelBoolStr(type.Found), type.PixelX, type.PixelY, type.Angle);
		}
		public double get_PixelY(int result)
		{
			CheckResult(result, true, false);
			result--;
			return m_results[result].PixelY;
		}
		public double get_PixelY1(int result)
		{
			CheckResult(result, true, false);
			result--;
			return m_results[result].PixelY1;
		}
		public double get_PixelY2(int result)
		{
			CheckResult(result, true, false);
			result--;
			return m_results[result].PixelY2;
		}
		public double get_PixelY3(int result)
		{
			CheckResult(result, true, false);
			result--;
			return m_results[result].PixelY3;
		}
		public double get_PixelY4(int result)
		{
			CheckResult(result, true, false);
			result--;
			return m_results[result].PixelY4;
		}
		public EPolarity Polarity
		{
			get
			{
				return m_polarity;
			}
			set
			{
				int hr = 0;
				if (!Vision.SetDataOnly && !Vision.ServerMode)
				{
					hr = VSet(EVisionProps.VP_POLARITY, (int)value);
				}
				if (hr == 0)
				{
					// Blob objects accept only LightToDark through DarkToLight. Other types may
					// also use Both, but only when the camera supports RC730, and a defect finder
					// also needs RC740. Any other value raises 7509.
					switch (ObjectType)
					{
						case EObjectTypes.V_BLOB:
						case EObjectTypes.V_BLOB99:
							if ((value < EPolarity.LightToDark) || (value > EPolarity.DarkToLight))
							{
								hr = 7509;
							}
							break;
						default:
							if (((value < EPolarity.LightToDark) || (value > EPolarity.DarkToLight)) && (value != EPolarity.Both))
							{
								hr = 7509;
							}
							else if ((value == EPolarity.Both) && (!Sequence.CameraSupportedVersions.RC730 || (ObjectType == EObjectTypes.V_DEFECTFINDER && !Sequence.CameraSupportedVersions.RC740)))
							{
								hr = 7509;
							}
							break;
					}
					if (hr == 0)
					{
						m_polarity = value;
						Changed = true;
					}
				}
				if (hr != 0)
				{
					Vision.RaiseError(hr);
				}
			}
		}
		public bool PropsDisplayed
		{
			get
			{
				return m_propsDisplayed;
			}
			// Turning the flag on clears it on the sequence and on every other object in
			// Sequence.Objects, so one object at most shows its properties. Clearing it on the
			// others does not cascade further, because false does nothing more.
			set
			{
				m_propsDisplayed = value;
				if (m_propsDisplayed)
				{
					Sequence.PropsDisplayed = false;
					foreach (CVisionObject o in Sequence.Objects)
					{
						if (o.StepNumber != StepNumber)
						{
							o.PropsDisplayed = false;
						}
					}
				}
			}
		}
		public virtual int Radius
		{
			get
			{
				return m_radius;
			}
			set
			{
				m_radius = value;
			}
		}
		public virtual double RadiusInner
		{
			get
			{
				return m_radiusInner;
			}
			set
			{
				m_radiusInner = value;
			}
		}
		public virtual double RadiusOuter
		{
			get
			{
				return m_radiusOuter;
			}
			set
			{
				m_radiusOuter = value;
			}
		}
		/// <summary>
		/// In the base class the rectangle corner getters raise 7510 and return "0,0". Derived
		/// types may override them.
		/// </summary>
		public virtual string get_RectCameraXY(int cornerIndex)
		{
			Vision.RaiseError(7510);
			return "0,0";
		}
		public virtual string get_RectPixelXY(int cornerIndex)
		{
			Vision.RaiseError(7510);
			return "0,0";
		}
		public virtual string get_RectRobotXY(int cornerIndex)
		{
			Vision.RaiseError(7510);
			return "0,0";
		}
		public bool RejectOnEdge
		{
			get
			{
				return m_rejectOnEdge;
			}
			set
			{
				int hr = 0;
				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					hr = VSet(EVisionProps.VP_REJECTONEDGE, value ? 1 : 0);
				}
				if (hr == 0)
				{
					m_rejectOnEdge = value;
					Changed = true;
				}
				else
				{
					Vision.RaiseError(hr);
				}
			}
		}
		/// <summary>
		/// Builds a robot position string from a result for a camera fixed facing upward. It needs
		/// a FixedUpward calibration (error 7544) and a calibrated m_robotPlacePosInfo (error
		/// 7546). A result that was not found gives all zero coordinates.
		/// </summary>
		public string get_RobotPlacePos(int result)
		{
			SResults type;
			CCalib cal = null;
			CRobotPoint fromPt = null;
			CRobotPoint targetPt = null;
			CRobotPoint robotOrgCamFix = null;
			CRobotPoint tmpPt = null;
			CRobotPoint tmpPt2 = null;
			CCameraLinkFrame camLinkFrame = null;
			double Xt;
			double Yt;
			double Zt;
			double Ut;
			double Vt;
			double Wt;

			CRobotLocal rl = new CRobotLocal();		//targetfix->toolframe
			CRobotLocal rl2 = new CRobotLocal();	//camerafix->robot

			CheckResult(result, false, true);
			result--;
			type = m_results[result];
			cal = Sequence.Project.get_Calibs(Sequence.CalIndex);
			if ((cal == null) || (cal.CameraOrientation != CCalib.ECameraOrientation.FixedUpward))
			{
				Vision.RaiseError(7544);
			}
			if (!m_robotPlacePosInfo.Calibrated)
			{
				Vision.RaiseError(7546);
			}
			string val2;
			if (type.Found)
			{
				targetPt = new CRobotPoint();
				fromPt = new CRobotPoint();
				robotOrgCamFix = new CRobotPoint();
				tmpPt = new CRobotPoint();
				tmpPt2 = new CRobotPoint();

				// rl is the local frame of the taught place target. Later, targetPt is expressed
				// in rl and mapped back out of it.
				rl.Define(m_robotPlacePosInfo.PlaceTargetPos);

				//camera fixture origin in robot coordinates
				camLinkFrame = Sequence.CameraLinkFrame;
				// The camera link frame origin is converted from calibration world to robot world.
				// V and W come from cal[1], and the resulting pose defines frame rl2.
				double rx = camLinkFrame.OriginX;
				double ry = camLinkFrame.OriginY;
				double ru = camLinkFrame.Angle * Module1.dq;
				cal.CalWorldToRobotWorld(ref rx, ref ry, ref ru);
				double ov = cal[1].V;
				double ow = cal[1].W;
				robotOrgCamFix.X = rx;
				robotOrgCamFix.Y = ry;
				robotOrgCamFix.U = ru;
				robotOrgCamFix.V = ov;
				robotOrgCamFix.W = ow;
				rl2.Define(robotOrgCamFix);

				//start point is the result found position
				tmpPt.X = type.RobotX;
				tmpPt.Y = type.RobotY;
				// The found robot X and Y are re-expressed in rl2. Then beta is their polar angle
				// and d their distance from rl2's origin. For example, (3, 4) gives d = 5.
				rl2.ForwardTranslate(tmpPt, tmpPt2);

				double beta = Math.Atan2(tmpPt2.Y, tmpPt2.X);
				double d = Math.Sqrt(tmpPt2.X * tmpPt2.X + tmpPt2.Y * tmpPt2.Y);

				//angle found by the camera, relative to the taught position
				double camo = type.RobotU - m_robotPlacePosInfo.OrgPosOverCamera.U - (ru - m_robotPlacePosInfo.OrgPosCamFrame.U);
				// camo is the found U minus the taught over-camera U, less the change of the
				// camera frame U from the taught one. It is scaled by -cos(ow * dp), so with ow =
				// 0 the factor is -1 and camo only flips sign. beta is then rotated by camo * dp.
				camo *= -Math.Cos(ow * Module1.dp);
				beta += camo * Module1.dp;

				// The target is the point opposite the rotated offset through the origin. With (3,
				// 4) and camo = 0 it is (-3, -4) with U 0.
				targetPt.X = -Math.Cos(beta) * d;
				targetPt.Y = -Math.Sin(beta) * d;
				targetPt.U = camo;

				// The target is mapped back out of the place-target frame, giving the six-axis
				// pose that is returned.
				rl.ReverseTranslate(targetPt, fromPt);

				Xt = fromPt.X;
				Yt = fromPt.Y;
				Zt = fromPt.Z;
				Ut = fromPt.U;
				Vt = fromPt.V;
				Wt = fromPt.W;
			}
			else
			{
				Xt = 0.0;
				Yt = 0.0;
				Zt = 0.0;
				Ut = 0.0;
				Vt = 0.0;
				Wt = 0.0;
			}
			object[] textArray = new object[7] {
			   Vision.GetSpelBoolStr(type.Found)/*found*/,
			   Xt/*posXOut*/,
			   Yt/*posYOut*/,
			   Zt/*posZOut*/,
			   Ut/*posUOut*/,
			   Vt/*posVOut*/,
			   Wt/*posWOut*/
		   };
			// The found flag is a string, so the 0.000 format applies only to the six coordinates.
			val2 = string.Format(CultureInfo.InvariantCulture, "{0:0.000},{1:0.000},{2:0.000},{3:0.000},{4:0.000},{5:0.000},{6:0.000}", textArray);
			return val2;
		}
		public string RobotPlaceTargetPos
		{
			get
			{
				// The getter also requires a FixedUpward calibration. An undefined target raises
				// 7545 and the getter returns null.
				CCalib cal = Sequence.Project.get_Calibs(Sequence.CalIndex);
				if ((cal == null) || (cal.CameraOrientation != CCalib.ECameraOrientation.FixedUpward))
				{
					Vision.RaiseError(7544);
				}
				string val = null;
				if (m_robotPlacePosInfo.PlaceTargetPos.Defined)
				{
					object[] textArray = new object[6] {
					   m_robotPlacePosInfo.PlaceTargetPos.X, m_robotPlacePosInfo.PlaceTargetPos.Y, m_robotPlacePosInfo.PlaceTargetPos.Z, m_robotPlacePosInfo.PlaceTargetPos.U, m_robotPlacePosInfo.PlaceTargetPos.V, m_robotPlacePosInfo.PlaceTargetPos.W};
					val = string.Format(CultureInfo.InvariantCulture, "{0:0.000},{1:0.000},{2:0.000},{3:0.000},{4:0.000},{5:0.000}", textArray);
				}
				else
				{
					Vision.RaiseError(7545);
					val = null;
				}
				return val;
			}
			set
			{
				string[] parts = null;
				int hr = 0;
				CCalib cal = null;
				if (!Vision.ServerMode && !Vision.SetDataOnly)
				{
					// VSet receives the raw comma-separated string before it is parsed locally.
					hr = VSet(EVisionProps.VP_ROBOTPLACETARGETPOS, value);
				}
				if (hr == 0)
				{
					cal = Sequence.Project.get_Calibs(Sequence.CalIndex);
					if ((cal == null) || (cal.CameraOrientation != CCalib.ECameraOrientation.FixedUpward))
					{
						Vision.RaiseError(7544);
					}
					// The value must hold at least six comma-separated numbers. Fewer parts throw
					// on indexing, and non-numeric text throws from double.Parse. double.Parse
					// uses the invariant culture. Defined is set before parsing, so a failure
					// partway leaves the target marked defined with only some of its values
					// changed.
					parts = value.Split(',');
					m_robotPlacePosInfo.PlaceTargetPos.Defined = true;
					m_robotPlacePosInfo.PlaceTargetPos.X = double.Parse(parts[0], CultureInfo.InvariantCulture);
					m_robotPlacePosInfo.PlaceTargetPos.Y = double.Parse(parts[1], CultureInfo.InvariantCulture);
					m_robotPlacePosInfo.PlaceTargetPos.Z = double.Parse(parts[2], CultureInfo.InvariantCulture);
					m_robotPlacePosInfo.PlaceTargetPos.U = double.Parse(parts[3], CultureInfo.InvariantCulture);
					m_robotPlacePosInfo.PlaceTargetPos.V = double.Parse(parts[4], CultureInfo.InvariantCulture);
					m_robotPlacePosInfo.PlaceTargetPos.W = double.Parse(parts[5], CultureInfo.InvariantCulture);
					Changed = true;
				}
				else
				{
					Vision.RaiseError(hr);
				}
			}
		}
		/// <summary>
		/// Uses the same camera fixture frame as get_RobotPlacePos. It returns the found robot X
		/// and Y expressed in that frame, together with the found robot U unchanged, with three
		/// decimals, or zeros when not found.
		/// </summary>
		public string get_RobotToolXYU(int result)
		{
			CRobotPoint robotOrgCamFix = null;
			CCalib cal = null;
			CRobotPoint refPt = null;
			CRobotPoint pt = null;
			double Ut;
			CRobotLocal rl = null;
			CheckResult(result, false, true);
			result--;
			double Xt;
			string val;
			double Yt;
			SResults type = m_results[result];
			rl = new CRobotLocal();
			robotOrgCamFix = new CRobotPoint();
			refPt = new CRobotPoint();
			pt = new CRobotPoint();
			cal = Sequence.Project.get_Calibs(Sequence.CalIndex);
			if ((cal == null) || (cal.CameraOrientation != CCalib.ECameraOrientation.FixedUpward))
			{
				Vision.RaiseError(7544);
			}
			if (type.Found)
			{
				double rx = Sequence.CameraLinkFrame.OriginX;
				double ry = Sequence.CameraLinkFrame.OriginY;
				double ru = Sequence.CameraLinkFrame.Angle * Module1.dq;
				cal.CalWorldToRobotWorld(ref rx, ref ry, ref ru);
				double ow = cal[1].W;
				double ov = cal[1].V;
				robotOrgCamFix.X = rx;
				robotOrgCamFix.Y = ry;
				robotOrgCamFix.U = ru;
				robotOrgCamFix.V = ov;
				robotOrgCamFix.W = ow;
				rl.Define(robotOrgCamFix);
				refPt.X = type.RobotX;
				refPt.Y = type.RobotY;
				rl.ForwardTranslate(refPt, pt);
				Xt = pt.X;
				Yt = pt.Y;
				Ut = type.RobotU;
			}
			else
			{
				Ut = 0.0;
				Xt = 0.0;
				Yt = 0.0;
			}
			object[] textArray = new object[4] {
			   Vision.GetSpelBoolStr(type.Found),
			   Xt/*actualXOut*/,
			   Yt/*actualYOut*/,
			   Ut/*actualUOut*/
		   };
			val = string.Format(CultureInfo.InvariantCulture, "{0},{1:0.000},{2:0.000},{3:0.000}", textArray);
			return val;
		}
		public double get_RobotX(int result)
		{
			CheckResult(result, true, true);
			result--;
			return m_results[result].RobotX;
		}
		public double get_RobotX1(int result)
		{
			CheckResult(result, true, true);
			result--;
			return m_results[result].RobotX1;
		}
		public double get_RobotX2(int result)
		{
			CheckResult(result, true, true);
			result--;
			return m_results[result].RobotX2;
		}
		public double get_RobotX3(int result)
		{
			CheckResult(result, true, true);
			result--;
			return m_results[result].RobotX3;
		}
		public double get_RobotX4(int result)
		{
			CheckResult(result, true, true);
			result--;
			return m_results[result].RobotX4;
		}
		public string get_RobotXYU(int result)
		{
			CheckResult(result, false, true);
			result--;
			SResults type = m_results[result];
			return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", Vision.GetSpelBoolStr(type.Found), type.RobotX, type.RobotY, type.RobotU);
		}
		public double get_RobotY(int result)
		{
			CheckResult(result, true, true);
			result--;
			return m_results[result].RobotY;
		}
		public double get_RobotY1(int result)
		{
			CheckResult(result, true, true);
			result--;
			return m_results[result].RobotY1;
		}
		public double get_RobotY2(int result)
		{
			CheckResult(result, true, true);
			result--;
			return m_results[result].RobotY2;
		}
		public double get_RobotY3(int result)
		{
			CheckResult(result, true, true);
			result--;
			return m_results[result].RobotY3;
		}
		public double get_RobotY4(int result)
		{
			CheckResult(result, true, true);
			result--;
			return m_results[result].RobotY4;
		}
		public double get_RobotU(int result)
		{
			CheckResult(result, true, true);
			result--;
			return m_results[result].RobotU;
		}
		public virtual bool Runable
		{
			get
			{
				// True only when the object is both runnable and enabled and Vision is not in
				// offline mode. RunableValue computes the same condition.
				return ((((((m_runable && m_enabled) ? 1 : 0) != 0)) && (!Vision.OffLineMode)) ? 1 : 0) != 0;
			}
		}
		public virtual bool RunableValue
		{
			get
			{
				return ((((((m_runable && m_enabled) ? 1 : 0) != 0)) && (!Vision.OffLineMode)) ? 1 : 0) != 0;
			}
		}
		public EGraphics RunGraphics
		{
			get
			{
				return m_runGraphics;
			}
			set
			{
				m_runGraphics = value;
			}
		}
	}
}

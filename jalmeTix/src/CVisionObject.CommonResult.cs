/*
 * Builds the property and result entries that a vision object lists, using the object's own fields
 * and its sequence's camera and calibration settings. AddCommonResult adds one result entry chosen
 * by a property code. The other methods each fill a CVisProperties collection with a group: one
 * parent entry followed by its child entries. Which children are created, and with what choices or
 * values, depends on the referenced sequence step, the window mode, the camera's supported
 * versions, the calibration orientation or the object type. The methods share no state except the
 * object's fields, and each one only adds entries to the collection it is given.
 */
namespace jalmeTix
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using beldaNor;
	using Microsoft.VisualC;

	public partial class CVisionObject
	{
		/// <summary>
		/// Adds at most one entry to results for propCode. Each case passes a numeric key, the
		/// display name, two numeric codes and a units string. The units string is empty for
		/// unitless values such as Found, Passed or Score.
		/// </summary>
		protected void AddCommonResult(beldaNor.CMyProperties results, EVisionProps propCode)
		{
			switch (propCode)
			{
				case EVisionProps.VP_ANGLE:
				{
					results.Create(700, "Angle", 15004, 4603, "deg");
					break;
				}
				case EVisionProps.VP_AREA:
				{
					results.Create(1900, "Area", 15010, 4617, "pixels");
					break;
				}
				case EVisionProps.VP_CAMERAX:
				{
					results.Create(3500, "CameraX", 15016, 4629, "mm");
					break;
				}
				case EVisionProps.VP_CAMERAX1:
				{
					results.Create(3600, "CameraX1", 15017, 4629, "mm");
					break;
				}
				case EVisionProps.VP_CAMERAX2:
				{
					results.Create(3700, "CameraX2", 15018, 4629, "mm");
					break;
				}
				case EVisionProps.VP_CAMERAX3:
				{
					results.Create(3725, "CameraX3", 27000, 4629, "mm");
					break;
				}
				case EVisionProps.VP_CAMERAX4:
				{
					results.Create(3750, "CameraX4", 27010, 4629, "mm");
					break;
				}
				case EVisionProps.VP_CAMERAY:
				{
					results.Create(4300, "CameraY", 15019, 4630, "mm");
					break;
				}
				case EVisionProps.VP_CAMERAY1:
				{
					results.Create(4400, "CameraY1", 15020, 4630, "mm");
					break;
				}
				case EVisionProps.VP_CAMERAY2:
				{
					results.Create(4500, "CameraY2", 15021, 4630, "mm");
					break;
				}
				case EVisionProps.VP_CAMERAY3:
				{
					results.Create(4525, "CameraY3", 27025, 4630, "mm");
					break;
				}
				case EVisionProps.VP_CAMERAY4:
				{
					results.Create(4550, "CameraY4", 27035, 4630, "mm");
					break;
				}
				case EVisionProps.VP_CONTRAST:
				{
					results.Create(6100, "Contrast", 15310, 4652, "");
					break;
				}
				case EVisionProps.VP_FOUND:
				{
					results.Create(7700, "Found", 15031, 4686, "");
					break;
				}
				case EVisionProps.VP_FOUNDONEDGE:
				{
					results.Create(7900, "FoundOnEdge", 15032, 4691, "");
					break;
				}
				case EVisionProps.VP_LENGTH:
				{
					results.Create(9000, "Length", 15059, 4728, "mm");
					break;
				}
				case EVisionProps.VP_NUMFOUND:
				{
					results.Create(11900, "NumberFound", 15055, 4767, "");
					break;
				}
				case EVisionProps.VP_PASSED:
				{
					results.Create(12483, "Passed", 15865, 4777, "");
					break;
				}
				case EVisionProps.VP_PERIMETER:
				{
					results.Create(12500, "Perimeter", 17006, 4780, "pixels");
					break;
				}
				case EVisionProps.VP_PIXELLENGTH:
				{
					results.Create(12600, "PixelLength", 15059, 4781, "pixels");
					break;
				}
				case EVisionProps.VP_PIXELX:
				{
					results.Create(13400, "PixelX", 15063, 4785, "pixels");
					break;
				}
				case EVisionProps.VP_PIXELX1:
				{
					results.Create(13500, "PixelX1", 15064, 4785, "pixels");
					break;
				}
				case EVisionProps.VP_PIXELX2:
				{
					results.Create(13600, "PixelX2", 15065, 4785, "pixels");
					break;
				}
				case EVisionProps.VP_PIXELX3:
				{
					results.Create(13625, "PixelX3", 27110, 4785, "pixels");
					break;
				}
				case EVisionProps.VP_PIXELX4:
				{
					results.Create(13650, "PixelX4", 27120, 4785, "pixels");
					break;
				}
				case EVisionProps.VP_PIXELY:
				{
					results.Create(14200, "PixelY", 15066, 4786, "pixels");
					break;
				}
				case EVisionProps.VP_PIXELY1:
				{
					results.Create(14300, "PixelY1", 15067, 4786, "pixels");
					break;
				}
				case EVisionProps.VP_PIXELY2:
				{
					results.Create(14400, "PixelY2", 15068, 4786, "pixels");
					break;
				}
				case EVisionProps.VP_PIXELY3:
				{
					results.Create(14425, "PixelY3", 27130, 4786, "pixels");
					break;
				}
				case EVisionProps.VP_PIXELY4:
				{
					results.Create(14450, "PixelY4", 27140, 4786, "pixels");
					break;
				}
				case EVisionProps.VP_ROBOTU:
				{
					results.Create(16100, "RobotU", 15075, 4808, "deg");
					break;
				}
				case EVisionProps.VP_ROBOTX:
				{
					results.Create(16600, "RobotX", 15073, 4810, "mm");
					break;
				}
				case EVisionProps.VP_ROBOTX1:
				{
					results.Create(16700, "RobotX1", 15971, 4810, "mm");
					break;
				}
				case EVisionProps.VP_ROBOTX2:
				{
					results.Create(16800, "RobotX2", 15974, 4810, "mm");
					break;
				}
				case EVisionProps.VP_ROBOTX3:
				{
					results.Create(16825, "RobotX3", 27150, 4810, "mm");
					break;
				}
				case EVisionProps.VP_ROBOTX4:
				{
					results.Create(16850, "RobotX4", 27160, 4810, "mm");
					break;
				}
				case EVisionProps.VP_ROBOTY:
				{
					results.Create(17400, "RobotY", 15074, 4811, "mm");
					break;
				}
				case EVisionProps.VP_ROBOTY1:
				{
					results.Create(17500, "RobotY1", 15977, 4811, "mm");
					break;
				}
				case EVisionProps.VP_ROBOTY2:
				{
					results.Create(17600, "RobotY2", 15980, 4811, "mm");
					break;
				}
				case EVisionProps.VP_ROBOTY3:
				{
					results.Create(17625, "RobotY3", 27170, 4811, "mm");
					break;
				}
				case EVisionProps.VP_ROBOTY4:
				{
					results.Create(17650, "RobotY4", 27180, 4811, "mm");
					break;
				}
				case EVisionProps.VP_SCORE:
				{
					results.Create(19300, "Score", 15076, 4824, "");
					break;
				}
				// ShowAllResults is the only result here created with the DropDown value style;
				// every other case uses Create's shorter overload.
				case EVisionProps.VP_SHOWALLRESULTS:
				{
					results.Create(21100, "ShowAllResults", 15079, 4848, "", EPropValueStyle.DropDown);
					break;
				}
				case EVisionProps.VP_STRENGTH:
				{
					results.Create(22300, "Strength", 15311, 4862, "");
					break;
				}
				case EVisionProps.VP_TIME:
				{
					results.Create(23500, "Time", 15089, 4875, "ms");
					break;
				}
				case EVisionProps.VP_TOTALAREA:
				{
					results.Create(24100, "TotalArea", 17621, 4878, "pixels");
					break;
				}
				// Codes with no case add nothing, so callers can pass any EVisionProps value
				// without checking it first.
				default:
				{
					return;
				}
			}
		}

		/// <summary>
		/// Adds the read-only EndPointObject parent with Result and Type children. The choices
		/// offered for Type depend on the kind of object at step m_endStep.
		/// </summary>
		protected void AddEndPointProps(CVisProperties props)
		{
			EObjectTypes endObjectType;
			// The parent is created with the step number as its value, and its display text is
			// then replaced with the EndPointObject text.
			CMyProperty objectProp = props.Create(7100, "EndPointObject", "EndPointObject", 15029, 4676, EPropRelation.Parent, this.m_endStep, "", null, true, EPropValueStyle.ReadOnly);
			objectProp.ValueText = EndPointObject;
			CMyProperty resultProp = props.Create(7000, "Result", "EndPntObjResult", 17220, 4894, EPropRelation.Child, this.m_endPntObjResult, "", null, true, EPropValueStyle.ReadOnly);
			// A result index of 0 is shown as "All" and any other value as its number, so 0 shows
			// "All" and 3 shows "3".
			string resultText = "All";
			if (this.m_endPntObjResult != 0)
			{
				int endPntObjResult = this.m_endPntObjResult;
				resultText = endPntObjResult.ToString();
			}
			resultProp.ValueText = resultText;
			CMyProperty typeProp = props.Create(7200, "Type", "EndPointType", 15030, 4677, EPropRelation.Child, this.m_endPointType, "", null, true, EPropValueStyle.ReadOnly);
			// Step 0 means no end-point object, so Sequence is not indexed. The type None then
			// falls into the else branch below.
			if (this.m_endStep != 0)
			{
				endObjectType = Sequence[this.m_endStep].ObjectType;
			}
			else
			{
				endObjectType = EObjectTypes.None;
			}
			// Line and line-finder steps offer the seven line point types. Every other step,
			// including no step, offers only Point.
			if (endObjectType == EObjectTypes.V_LINE || endObjectType == EObjectTypes.V_LINEFINDER)
			{
				typeProp.AddChoice("EndPoint", CVisionObject.ELinePointType.EndPoint);
				typeProp.AddChoice("MidPoint", CVisionObject.ELinePointType.MidPoint);
				typeProp.AddChoice("PerpToLine", CVisionObject.ELinePointType.PerpToLine);
				typeProp.AddChoice("PerpToStartPoint", CVisionObject.ELinePointType.PerpToStart);
				typeProp.AddChoice("PerpToMidPoint", CVisionObject.ELinePointType.PerpToMid);
				typeProp.AddChoice("PerpToEndPoint", CVisionObject.ELinePointType.PerpToEnd);
				typeProp.AddChoice("StartPoint", CVisionObject.ELinePointType.StartPoint);
			}
			else
			{
				typeProp.AddChoice("Point", CVisionObject.ELinePointType.Point);
			}
			// This must come after the AddChoice calls, because GetChoiceName looks up the current
			// m_endPointType value among the choices just added.
			typeProp.ValueText = typeProp.GetChoiceName(typeProp.PropValue);
		}

		/// <summary>
		/// Lists the model window geometry under a ModelWin parent. The rotated-rectangle and
		/// circle fields appear only when the camera supports RC70.
		/// </summary>
		protected void AddModelWinProps(CVisProperties props)
		{
			bool supportsRc70;
			// The RC70 flag is read once from the sequence's camera support and gates the Angle,
			// Center and Type entries below.
			beldaNor.SSupportVersions cameraSupportedVersions = this.Sequence.CameraSupportedVersions;
			supportsRc70 = cameraSupportedVersions.RC70;
			props.Create(11300, "ModelWin", "ModelWin", 15052, 0, EPropRelation.Parent, "", "", null, false, EPropValueStyle.ReadOnly);
			// Angle applies only to rectangle shapes, which are the All and
			// RotatedRectangleOnly modes.
			if (supportsRc70 && (this.m_modelWin.Mode == EWindowMode.All || this.m_modelWin.Mode == EWindowMode.RotatedRectangleOnly))
			{
				// PosNegFloat lets the angle be negative. The center coordinates below use
				// PosFloat instead.
				props.Create(11350, "Angle", "ModelWinAngle", 15640, 4757, EPropRelation.Child, this.m_modelWin.Angle, "deg", null, true, EPropValueStyle.Edit, EPropEditStyle.PosNegFloat, 6, "");
			}
			// Center applies to both rotated rectangles and circles, so CircleOnly is added to the
			// two modes that show Angle.
			if (supportsRc70 && (this.m_modelWin.Mode == EWindowMode.All || this.m_modelWin.Mode == EWindowMode.RotatedRectangleOnly || this.m_modelWin.Mode == EWindowMode.CircleOnly))
			{
				props.Create(11360, "CenterX", "ModelWinCenterX", 15642, 4758, EPropRelation.Child, this.m_modelWin.CenterX, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 4, "");
				props.Create(11370, "CenterY", "ModelWinCenterY", 15644, 4759, EPropRelation.Child, this.m_modelWin.CenterY, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 4, "");
			}
			// Height, Left, Top and Width are listed in every case. Without RC70, the parent and
			// these four integer entries are the only ones created.
			props.Create(11400, "Height", "ModelWinHeight", 15048, 4760, EPropRelation.Child, this.m_modelWin.Height, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
			props.Create(11500, "Left", "ModelWinLeft", 15049, 4761, EPropRelation.Child, this.m_modelWin.Left, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
			props.Create(11600, "Top", "ModelWinTop", 15050, 4762, EPropRelation.Child, this.m_modelWin.Top, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
			// The window type is listed only in All mode, which is the one mode where it is not
			// implied.
			if (supportsRc70 && this.m_modelWin.Mode == EWindowMode.All)
			{
				props.Create(11650, "Type", "ModelWinType", 15646, 4763, EPropRelation.Child, this.m_modelWin.WindowType, "", null, true, EPropValueStyle.ReadOnly);
			}
			props.Create(11700, "Width", "ModelWinWidth", 15051, 4764, EPropRelation.Child, this.m_modelWin.Width, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
		}

		/// <summary>
		/// Adds nothing unless the camera supports RC71 and the calibration at the sequence's
		/// CalIndex exists with a FixedUpward camera orientation.
		/// </summary>
		protected void AddRobotPlacePosProps(CVisProperties props)
		{
			CCalib calib = null;
			beldaNor.SSupportVersions cameraSupportedVersions = this.Sequence.CameraSupportedVersions;
			if (cameraSupportedVersions.RC71)
			{
				// get_Calibs may return null, and the null check below then skips the whole group.
				calib = this.Sequence.Project.get_Calibs(this.Sequence.CalIndex);
				if (calib != null && calib.CameraOrientation == CCalib.ECameraOrientation.FixedUpward)
				{
					// Once the calibration checks pass, the Calibrated flag is always listed.
					props.Create(2750, "CalRobotPlacePos", 1, 0, this.m_robotPlacePosInfo.Calibrated, "", false, true, EPropValueStyle.Edit);
					// Each stored position is listed only when it is Defined. Its value is the
					// text from GetCoordString rather than separate numbers.
					if (this.m_robotPlacePosInfo.OrgPosCamFrame.Defined)
					{
						props.Create(30355, "RobotOrgPosCamFrame", 1, 0, this.m_robotPlacePosInfo.OrgPosCamFrame.GetCoordString(), "", 0.0, true, EPropValueStyle.Edit);
					}
					if (this.m_robotPlacePosInfo.OrgPosOverCamera.Defined)
					{
						props.Create(30360, "RobotOrgPosOverCam", 1, 0, this.m_robotPlacePosInfo.OrgPosOverCamera.GetCoordString(), "", 0.0, true, EPropValueStyle.Edit);
					}
					if (this.m_robotPlacePosInfo.PlaceTargetPos.Defined)
					{
						props.Create(15830, "RobotPlaceTargetPos", 1, 0, this.m_robotPlacePosInfo.PlaceTargetPos.GetCoordString(), "", "", true, EPropValueStyle.Edit);
					}
				}
			}
		}

		/// <summary>
		/// Adds a SearchLength parent that summarises the individual search lengths, then the
		/// individual lengths as its children.
		/// </summary>
		protected void AddSearchLengthProps(CVisProperties props)
		{
			// The parent is first created with m_searchLength1 and made a Parent afterward. Its
			// value and units are then overwritten by the check below.
			CMyProperty searchLengthProp = props.Create(19903, "SearchLength", 25070, 5773, this.m_searchLength1, "", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
			searchLengthProp.Relation = EPropRelation.Parent;
			// Only the first three lengths are compared. For example, 20, 20, 20 gives the parent
			// "20 pixels", while 20, 30, 20 leaves its value and units blank.
			if (this.m_searchLength1 == this.m_searchLength2 && this.m_searchLength2 == this.m_searchLength3)
			{
				searchLengthProp.PropValue = this.m_searchLength1;
				searchLengthProp.PropUnits = "pixels";
			}
			else
			{
				searchLengthProp.PropValue = "";
				searchLengthProp.PropUnits = "";
			}
			props.Create(19905, "SearchLength1", "SearchLength1", 25071, 5773, EPropRelation.Child, this.m_searchLength1, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
			props.Create(19910, "SearchLength2", "SearchLength2", 25072, 5773, EPropRelation.Child, this.m_searchLength2, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
			// Box finders have four search lengths. Other object types list only lengths 1 and 2,
			// even though length 3 still takes part in the comparison above.
			if (ObjectType == EObjectTypes.V_BOXFINDER)
			{
				props.Create(19915, "SearchLength3", "SearchLength3", 25073, 5773, EPropRelation.Child, this.m_searchLength3, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
				props.Create(19920, "SearchLength4", "SearchLength4", 25074, 5773, EPropRelation.Child, this.m_searchLength4, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
			}
		}
	}
}

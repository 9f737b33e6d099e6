/*
 * Adds one editable property entry to a CVisProperties collection, picked by an EVisionProps key.
 * Each case passes props.Create the current field value, a unit label, a default and an edit or
 * drop-down style. Several entries are added only when a flag on Sequence.CameraSupportedVersions
 * is set, or only when it is clear. For Frame, ModelObject, FrameResult, NumberToFind and
 * Polarity, the CMyProperty that Create returns is kept so its ValueText can be set. For Polarity
 * its drop-down choices are also added. A key with no matching case adds nothing, and the
 * two-argument overload forwards with a null default.
 */
using System;
using System.Drawing;
using System.IO;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using beldaNor;

namespace jalmeTix
{
	public partial class CVisionObject
	{
		//**********************************************************************************************
		//**********************************************************************************************
		protected void AddCommonProperty(CVisProperties props, 
			EVisionProps propType, object defaultValue)
		{
			// Stays null except in the cases that need the created property afterwards to set its
			// display text or add choices.
			CMyProperty prop = null;
			// Left unassigned here; every branch that reads it assigns it first, so the compiler's
			// definite-assignment check passes.
			string value;

			// Only the Accept, Confusion and PassType cases read defaultValue. Every other case
			// passes a literal, a constant or null as its default, so a caller's defaultValue is
			// ignored for those keys.
			switch(propType)
			{
				case EVisionProps.VP_ABORTSEQONFAIL:
					props.Create(EVisionProps.VP_ABORTSEQONFAIL, "AbortSeqOnFail", 15000, 4600, 
						m_abortSeqOnFail, "", false, true, EPropValueStyle.DropDown);
					break;
				case EVisionProps.VP_ACCEPT:
					// The caller's defaultValue is passed through unchanged here. When it comes
					// from the two-argument overload it is null, just as for the properties that
					// pass null explicitly.
					props.Create(EVisionProps.VP_ACCEPT, "Accept", 15001, 4601, 
						m_accept, "", defaultValue, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, ""); 
					break;
				case EVisionProps.VP_ANGLEBASE:
					// When the RC740 flag is false no AngleBase entry is created, and the
					// collection simply lacks this key. The same holds for every other
					// flag-guarded case below.
					if (Sequence.CameraSupportedVersions.RC740)
						props.Create(EVisionProps.VP_ANGLEBASE, "AngleBase", 25100, 5566, 
							m_angleBase, "deg", 0.0, true, EPropValueStyle.Edit, EPropEditStyle.PosNegFloat, 5, "");
					break;
				case EVisionProps.VP_ANGLEMODE:
					if (Sequence.CameraSupportedVersions.RC740) 
						props.Create(EVisionProps.VP_ANGLEMODE, "AngleMode", 25105, 5567, 
							m_angleMode, "", EAngleMode.Default, true, EPropValueStyle.DropDown); 
					break;
				case EVisionProps.VP_ANGLEOFFSET:
					props.Create(EVisionProps.VP_ANGLEOFFSET, "AngleOffset", 15007, 4611, 
						m_angleOffset, "deg", 0.0, true, EPropValueStyle.Edit, EPropEditStyle.PosNegFloat, 5, "");
					break;
				case EVisionProps.VP_BACKCOLOR:
					// The test is negated: BackColor, and FoundColor further down, appear only
					// when RC70 is clear. FailColor, PassColor, LabelBackColor, FrameResult and
					// PassType appear only when it is set.
					if (!Sequence.CameraSupportedVersions.RC70)
						props.Create(EVisionProps.VP_BACKCOLOR, "BackColor", 17602, 4620, 
							m_backColor, "", EBackColor.None, true, EPropValueStyle.DropDown); 
					break;
				case EVisionProps.VP_CALROBOTPLACEPOS:
					// Three conditions must all hold: RC71 is set, a calibration index is
					// selected, and that calibration's camera orientation is FixedUpward. Because
					// && short-circuits, get_Calibs is never called when CalIndex is 0.
					if (Sequence.CameraSupportedVersions.RC71 && Sequence.CalIndex != 0 && Sequence.Project.get_Calibs(Sequence.CalIndex).CameraOrientation == CCalib.ECameraOrientation.FixedUpward)
						props.Create(EVisionProps.VP_CALROBOTPLACEPOS, "CalRobotPlacePos", 18100, 4624, 
							"Click to calibrate ->", "", null, true, EPropValueStyle.EllipsesButton); 
					break;
				case EVisionProps.VP_CAPTION:
					// Caption and Name both use the AlphaNumeric edit style with the same number
					// 16. Caption's extra-character string admits spaces, quotes, slashes and
					// other punctuation, while Name allows only the underscore.
					props.Create(EVisionProps.VP_CAPTION, "Caption", 17605, 4631,
						m_caption, "", null, true, EPropValueStyle.Edit, EPropEditStyle.AlphaNumeric, 16, " '_()*&^%$#@.:+=-\\/<>\""); 
					break;
				case EVisionProps.VP_CENTERX:
					props.Create(EVisionProps.VP_CENTERX, "CenterX", 15023, 4636, 
						m_centerX, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
					break;
				case EVisionProps.VP_CENTERY:
					props.Create(EVisionProps.VP_CENTERY, "CenterY", 15024, 4637, 
						m_centerY, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, "");
					break;
				case EVisionProps.VP_CONFUSION:
					props.Create(EVisionProps.VP_CONFUSION, "Confusion", 15025, 4651, 
						m_confusion, "", defaultValue, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, "");
					break;
				case EVisionProps.VP_CONTOURTOL:
					props.Create(EVisionProps.VP_CONTOURTOL, "ContourTolerance", 25140, 5571, 
						m_contourTolerance, "", CONTOUR_DEFAULT_TOLERANCE, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 5, "");
					break;
				case EVisionProps.VP_CONTRAST_TARGET:
					props.Create(EVisionProps.VP_CONTRAST_TARGET, "ContrastTarget", 15312, 4653, 
						m_contrastTarget, "", 0, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, "");
					break;
				case EVisionProps.VP_CONTRAST_VARIATION:
					props.Create(EVisionProps.VP_CONTRAST_VARIATION, "ContrastVariation", 15313, 4654, 
						m_contrastVariation, "", 0, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, ""); 
					break;
				case EVisionProps.VP_CURRESULT:
					props.Create(EVisionProps.VP_CURRESULT, "CurrentResult", 15027, 4655, 
						m_currentResult, "", null, false, EPropValueStyle.DropDown);
					// After creation the entry is looked up again by the enum key cast to int,
					// then marked ChangeDisabled. This means the collection is keyed by the
					// EVisionProps integer value.
					props.GetData((int)EVisionProps.VP_CURRESULT).ChangeDisabled = true;
					break;
				case EVisionProps.VP_DIRECTED:
					if (Sequence.CameraSupportedVersions.RC740) 
						props.Create(EVisionProps.VP_DIRECTED, "Directed", 27050, 5568, 
						m_directed, "", true, true, EPropValueStyle.DropDown); 
					break;
				case EVisionProps.VP_DIRECTION:
					props.Create(EVisionProps.VP_DIRECTION, "Direction", 15850, 4664, 
						m_direction, "", EDirection.InsideOut, true, EPropValueStyle.DropDown); 
					break;
				case EVisionProps.VP_EDGE_SORT:
					if (Sequence.CameraSupportedVersions.RC720)
						props.Create(EVisionProps.VP_EDGE_SORT, "EdgeSort", 15345, 4669, 
							m_edgeSort, "", EDGE_DEFAULT_EDGESORT, true, EPropValueStyle.DropDown); 
					break;
				case EVisionProps.VP_EDGE_THRESHOLD:
					props.Create(EVisionProps.VP_EDGE_THRESHOLD, "EdgeThreshold", 15318, 4670, 
						m_edgeThreshold, "%", 2, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, "");
					break;
				case EVisionProps.VP_EDGE_TYPE:
					props.Create(EVisionProps.VP_EDGE_TYPE, "EdgeType", 15340, 4671, 
						m_edgeType, "", EEdgeType.Single, true, EPropValueStyle.DropDown); 
					break;
				case EVisionProps.VP_ENABLED:
					if (Sequence.CameraSupportedVersions.RC730) 
						props.Create(EVisionProps.VP_ENABLED, "Enabled", 24060, 4675, 
							m_enabled, "", true, true, EPropValueStyle.DropDown); 
					break;
				case EVisionProps.VP_FAILCOLOR:
					if (Sequence.CameraSupportedVersions.RC70) 
					{
						// The default colour is built as a local and passed as the default
						// argument, while the current value comes from m_failColor.
						Color failColor = Color.Red;
						props.Create(EVisionProps.VP_FAILCOLOR, "FailColor", 15855, 4681, 
							m_failColor, "", failColor, true, EPropValueStyle.DropDown);
					}
					break;
				case EVisionProps.VP_FITTINGTHRESHOLD:
					if (Sequence.CameraSupportedVersions.RC71)
						props.Create(EVisionProps.VP_FITTINGTHRESHOLD, "FittingThreshold", 17890, 4684, 
							m_fittingThreshold, "", DEFAULT_FITTINGTHRESHOLD, true, EPropValueStyle.Edit, EPropEditStyle.PosFloat, 5, ""); 
					break;
				case EVisionProps.VP_FRAME:
					prop = props.Create(EVisionProps.VP_FRAME, "Frame", 15033, 4695, 
						m_frameStep, "", null, true, EPropValueStyle.DropDown);
					// Create is given the m_frameStep field as the value, but the displayed text
					// is replaced with the Frame property's string.
					prop.ValueText = this.Frame;
					break;
				case EVisionProps.VP_FRAMERESULT:
					if (Sequence.CameraSupportedVersions.RC70)
					{
						prop = props.Create(EVisionProps.VP_FRAMERESULT, "FrameResult", 15910, 4696, 
							m_frameResult, "", null, true, EPropValueStyle.DropDown);
						// A stored 0 is shown as "All"; any other number is shown as its digits.
						// For example, m_frameResult = 3 displays "3".
						if (m_frameResult == 0)
							value = "All";
						else
							value = "" + m_frameResult;
						prop.ValueText = value;
					}
					break;
				case EVisionProps.VP_FOUNDCOLOR:
					if (!Sequence.CameraSupportedVersions.RC70)
						props.Create(EVisionProps.VP_FOUNDCOLOR, "FoundColor", 17016, 4688, 
							m_foundColor, "", EFoundColor.LightGreen, true, EPropValueStyle.DropDown);
					break;
				// The four frame-vector entries use plain Edit style with no edit-style
				// restriction, and each has a 0.0 default.
				case EVisionProps.VP_FRAMEVECTORANGLE1:
					props.Create(EVisionProps.VP_FRAMEVECTORANGLE1, "FrameVectorAngle1", 1, 0, 
						m_frameVectorAngle1, "", 0.0, true, EPropValueStyle.Edit);
					break;
				case EVisionProps.VP_FRAMEVECTORANGLE2:
					props.Create(EVisionProps.VP_FRAMEVECTORANGLE2, "FrameVectorAngle2", 1, 0, 
						m_frameVectorAngle2, "", 0.0, true, EPropValueStyle.Edit);
					break;
				case EVisionProps.VP_FRAMEVECTORLENGTH1:
					props.Create(EVisionProps.VP_FRAMEVECTORLENGTH1, "FrameVectorLength1", 1, 0, 
						m_frameVectorLength1, "", 0.0, true, EPropValueStyle.Edit);
					break;
				case EVisionProps.VP_FRAMEVECTORLENGTH2:
					props.Create(EVisionProps.VP_FRAMEVECTORLENGTH2, "FrameVectorLength2", 1, 0, 
						m_frameVectorLength2, "", 0.0, true, EPropValueStyle.Edit);
					break;
				case EVisionProps.VP_GRAPHICS:
					props.Create(EVisionProps.VP_GRAPHICS, "Graphics", 15035, 4697, 
						m_graphics, "", EGraphics.All, true, EPropValueStyle.DropDown);
					break;
				case EVisionProps.VP_LABELBACKCOLOR:
					if (Sequence.CameraSupportedVersions.RC70) 
					{
						Color LabelBackColor = Color.Transparent;
						props.Create(EVisionProps.VP_LABELBACKCOLOR, "LabelBackColor", 15875, 4725, 
							m_labelBackColor, "", LabelBackColor, true, EPropValueStyle.DropDown); 
					}
					break;
				case EVisionProps.VP_MAXAREA:
					props.Create(EVisionProps.VP_MAXAREA, "MaxArea", 15038, 4736, 
						m_maxArea, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 8, ""); 
					break;
				case EVisionProps.VP_MINAREA:
					props.Create(EVisionProps.VP_MINAREA, "MinArea", 15039, 4744, 
						m_minArea, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 8, "");
					break;
				case EVisionProps.VP_MISSINGEDGETYPE:
					if (Sequence.CameraSupportedVersions.RC71)
						props.Create(EVisionProps.VP_MISSINGEDGETYPE, "MissingEdgeType", 17840, 4751, 
							m_missingEdgeType, "", EMissingEdgeType.Interpolate, true, EPropValueStyle.DropDown);
					break;
				case EVisionProps.VP_MODELOBJECT:
					prop = props.Create(EVisionProps.VP_MODELOBJECT, "ModelObject", 15101, 4752, 
						m_modelStep, "", null, true, EPropValueStyle.DropDown);
					// As with Frame, the value passed is the m_modelStep field and the displayed
					// text comes from the ModelObject property.
					prop.ValueText = this.ModelObject;
					break;
				case EVisionProps.VP_NAME:
					props.Create(EVisionProps.VP_NAME, "Name", 15053, 4766, 
						m_name, "", null, true, EPropValueStyle.Edit, EPropEditStyle.AlphaNumeric, 16, "_"); 
					break;
				case EVisionProps.VP_NUMOFEDGES:
					props.Create(EVisionProps.VP_NUMOFEDGES, "NumberOfEdges", 15720, 4768, 
						m_numberOfEdges, "", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 2, "");
					break;
				case EVisionProps.VP_NUMTOFIND:
					prop = props.Create(EVisionProps.VP_NUMTOFIND, "NumberToFind", 15054, 4769, 
						m_numberToFind, "", null, true, EPropValueStyle.DropDown);
					// Uses the same 0-means-"All" rule as FrameResult. m_numberToFind = 0 displays
					// "All", and 5 displays "5".
					if (m_numberToFind == 0)
						value = "All";
					else
						value = "" + m_numberToFind;
					prop.ValueText = value;
					break;
				case EVisionProps.VP_PASSCOLOR:
					if (Sequence.CameraSupportedVersions.RC70) 
						props.Create(EVisionProps.VP_PASSCOLOR, "PassColor", 15860, 4776, 
							m_passColor, "", Color.LightGreen, true, EPropValueStyle.DropDown);
					break;
				case EVisionProps.VP_PASSTYPE:
					if (Sequence.CameraSupportedVersions.RC70)
					{
						// A null default, for example from the two-argument overload, becomes
						// SomeFound. A caller-supplied default is kept as given.
						if (defaultValue == null) defaultValue = EPassTypes.SomeFound;
						props.Create(EVisionProps.VP_PASSTYPE, "PassType", 15880, 4778, 
							m_passType, "", defaultValue, true, EPropValueStyle.DropDown); 
					}
					break;
				case EVisionProps.VP_POLARITY:
				{
					// This first switch only works out the label for the current polarity. The
					// second switch below adds the choice labels, and both switches group the
					// object types in the same way.
					switch (this.ObjectType)
					{
						case EObjectTypes.None:
						case EObjectTypes.V_POINT:
						case EObjectTypes.V_FRAME:
						case EObjectTypes.V_LINEFINDER:
							// For points, frames, line finders and untyped objects the labels are
							// phrased as object-on-background. LightToDark is shown as
							// "DarkOnLight", and any other value, Both included, is shown as
							// "LightOnDark".
							if (m_polarity == EPolarity.LightToDark)
								value = "DarkOnLight";
							else
								value = "LightOnDark";
							break;
						case EObjectTypes.V_BOXFINDER: 
						{
							// This branch casts the object to CContour, so a V_BOXFINDER object
							// must be a CContour or the cast throws InvalidCastException.
							CContour cont = (CContour)this;
							// In Blob contour mode the box finder uses the object-on-background
							// labels. Every other contour mode uses the transition names.
							if (cont.ContourMode == EContourMode.Blob) 
							{
								if (m_polarity == EPolarity.LightToDark) 
									value = "DarkOnLight";
								else 
									value = "LightOnDark";
							} 
							else 
							{
								if (m_polarity == EPolarity.LightToDark) 
									value = "LightToDark";
								else 
									value = "DarkToLight";
							}
							break;
						}
						default:
							// All other object types show transition names. LightToDark and Both
							// map to their own names, and any other value falls through to
							// "DarkToLight".
							switch (m_polarity)
							{
								case EPolarity.LightToDark:
									value = "LightToDark";
									break;
								case EPolarity.Both:
									value = "Both";
									break;
								default:
									value = "DarkToLight";
									break;
							}
							break;
					}
					// The current value and the LightToDark default are passed as enum values. The
					// text chosen above only replaces the displayed string.
					prop = props.Create(EVisionProps.VP_POLARITY, "Polarity", 15070, 4789, 
						m_polarity, "", EPolarity.LightToDark, true, EPropValueStyle.DropDown);
					prop.ValueText = value;
					// Each choice pairs a label with the enum value it stands for. For example,
					// "DarkOnLight" maps to LightToDark, matching the label chosen in the first
					// switch for that same value.
					switch (this.ObjectType)
					{
						case EObjectTypes.None:
						case EObjectTypes.V_POINT:
						case EObjectTypes.V_FRAME:
						case EObjectTypes.V_LINEFINDER:
							prop.AddChoice("DarkOnLight", EPolarity.LightToDark);
							prop.AddChoice("LightOnDark", EPolarity.DarkToLight);
							break;
						case EObjectTypes.V_BOXFINDER: 
						{
							// The same cast and contour-mode test as above is repeated here, so
							// the choice list matches the label the first switch picked.
							CContour cont = (CContour)this;
							if (cont.ContourMode == EContourMode.Blob) 
							{
								prop.AddChoice("DarkOnLight", EPolarity.LightToDark);
								prop.AddChoice("LightOnDark", EPolarity.DarkToLight);
							} 
							else 
							{
								prop.AddChoice("DarkToLight", EPolarity.DarkToLight);
								prop.AddChoice("LightToDark", EPolarity.LightToDark);
							}
							break;
						}
						default:
							prop.AddChoice("DarkToLight", EPolarity.DarkToLight);
							prop.AddChoice("LightToDark", EPolarity.LightToDark);
							// "Both" is offered only to object types in the default group, and
							// only when RC730 is set. The other groups get exactly two choices.
							if (Sequence.CameraSupportedVersions.RC730)
								prop.AddChoice("Both", EPolarity.Both);
							break;
					}
					break;
				}
				case EVisionProps.VP_RADIUS:
					props.Create(EVisionProps.VP_RADIUS, "Radius", 15071, 4795, 
						m_radius, "pixels", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 4, ""); 
					break;
				case EVisionProps.VP_REJECTONEDGE:
					props.Create(EVisionProps.VP_REJECTONEDGE, "RejectOnEdge", 15103, 4799, 
						m_rejectOnEdge, "", false, true, EPropValueStyle.DropDown);
					break;
				case EVisionProps.VP_RUNTIME_CONTOUR:
					props.Create(EVisionProps.VP_RUNTIME_CONTOUR, "RuntimeContour", 27205, 5569, 
						m_runtimeContour, "", true, true, EPropValueStyle.DropDown); 
					break;
				case EVisionProps.VP_SAMPLINGPITCH:
					props.Create(EVisionProps.VP_SAMPLINGPITCH, "SamplingPitch", 25420, 5570, 
						m_samplingPitch, "", 0, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, ""); 
					break;
				case EVisionProps.VP_SCORE_WEIGHT_CONTRAST:
					props.Create(EVisionProps.VP_SCORE_WEIGHT_CONTRAST, "ScoreWeightContrast", 15314, 4825, 
						m_scoreWeightContrast, "%", 50, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, "");
					break;
				case EVisionProps.VP_SCORE_WEIGHT_STRENGTH:
					props.Create(EVisionProps.VP_SCORE_WEIGHT_STRENGTH, "ScoreWeightStrength", 15315, 4826, 
						m_scoreWeightStrength, "%", 50, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, "");
					break;
				case EVisionProps.VP_SEARCHWIDTH:
					props.Create(EVisionProps.VP_SEARCHWIDTH, "SearchWidth", 15300, 4831, 
						m_searchWidth, "pixels", 3, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 2, "");
					break;
				case EVisionProps.VP_SHOWEXTS:
					props.Create(EVisionProps.VP_SHOWEXTS, "ShowExtensions", 15077, 4850, 
						m_showExtensions, "", false, true, EPropValueStyle.DropDown); 
					break;
				case EVisionProps.VP_SHOWMODEL:
					props.Create(EVisionProps.VP_SHOWMODEL, "ShowModel", 15078, 4851,
						"Click to show ->", "", "Click to show ->", false, EPropValueStyle.EllipsesButton); 
					break;
				case EVisionProps.VP_SIZETOFIND:
					props.Create(EVisionProps.VP_SIZETOFIND, "SizeToFind", 17010, 4853, 
						m_sizeToFind, "", ESizeToFind.Largest, true, EPropValueStyle.DropDown); 
					break;
				case EVisionProps.VP_SORT:
					props.Create(EVisionProps.VP_SORT, "Sort", 17011, 4858, 
						m_sort, "", ESort.None, true, EPropValueStyle.DropDown);
					break;
				case EVisionProps.VP_STRENGTH_TARGET:
					props.Create(EVisionProps.VP_STRENGTH_TARGET, "StrengthTarget", 15316, 4863, 
						m_strengthTarget, "", 0, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, ""); 
					break;
				case EVisionProps.VP_STRENGTH_VARIATION:
					props.Create(EVisionProps.VP_STRENGTH_VARIATION, "StrengthVariation", 15317, 4864, 
						m_strengthVariation, "", 0, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, ""); 
					break;
				// ThresholdAuto defaults to false and ThresholdColor to Black. ThresholdHigh and
				// ThresholdLow below pass a null default with the same integer edit style.
				case EVisionProps.VP_THRESHOLD_AUTO:
					props.Create(EVisionProps.VP_THRESHOLD_AUTO, "ThresholdAuto", 17425, 4871, 
						m_thresholdAuto, "", false, true, EPropValueStyle.DropDown);
					break;
				case EVisionProps.VP_THRESHOLD_COLOR:
					props.Create(EVisionProps.VP_THRESHOLD_COLOR, "ThresholdColor", 17310, 4872, 
						m_thresholdColor, "", EThresholdColor.Black, true, EPropValueStyle.DropDown); 
					break;
				case EVisionProps.VP_THRESHOLD_HIGH:
					props.Create(EVisionProps.VP_THRESHOLD_HIGH, "ThresholdHigh", 17012, 4873, 
						m_thresholdHigh, "", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, "");
					break;
				case EVisionProps.VP_THRESHOLD_LOW:
					props.Create(EVisionProps.VP_THRESHOLD_LOW, "ThresholdLow", 17013, 4874, 
						m_thresholdLow, "", null, true, EPropValueStyle.Edit, EPropEditStyle.PosInteger, 3, ""); 
					break;
			}
		}
		//**********************************************************************************************
		//**********************************************************************************************
		protected void AddCommonProperty(CVisProperties props, EVisionProps propType)
		{
			// Forwards with a null default. Accept and Confusion then receive null as their
			// default, and PassType falls back to SomeFound.
			AddCommonProperty(props, propType, null);
		}
	}
}

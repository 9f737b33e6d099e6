/*
 * Adds the vision-specific shapes of property-grid rows on top of CMyProperties, and fills in each
 * new row's drop-down choices and display text. The Create overloads take either an EVisionProps
 * code or a raw int code, fill the arguments the caller left out, and pass everything on to the
 * fuller Create overloads of the base class. PropertyAdded is the hook that receives each new row.
 * It checks the runtime type of the row's value and adds one named choice per enum member it
 * knows, with some choices added only when SupportedVersions flags allow them. Then, if the row
 * has no display text yet, it sets that text from the chosen choice or by formatting the value
 * itself.
 */
using System;
using System.Drawing;
using System.Reflection;
using beldaNor;

namespace jalmeTix
{
	/// <summary>
	/// A collection of CMyProperties for the property grid
	/// </summary>
	[DefaultMember("Item")]
	public class CVisProperties : CMyProperties
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CVisProperties()
			: base()
		{
		}

        #region Create forms

        // The vision objects create rows by EVisionProps code and in a few shorter forms; all
        // end in the full CMyProperties.Create.

        public CMyProperty Create(EVisionProps propCode, string propName,
            int helpID, int descCaption, object propValue, string propUnits,
            object defaultValue, bool persistent, EPropValueStyle valueStyle)
        {
            // The enum code is cast to its int value so that rows built by EVisionProps and rows
            // built by raw int code go through the same base Create path. All other arguments are
            // passed on unchanged.
            return Create((int)propCode, propName, helpID, descCaption, propValue, propUnits,
                defaultValue, persistent, valueStyle);
        }

        /// <summary>
        /// Same enum-to-int step as the shorter overload above, for callers that also set an edit
        /// style, a maximum length and a set of special characters.
        /// </summary>
        public CMyProperty Create(EVisionProps propCode, string propName,
            int helpID, int descCaption, object propValue, string propUnits,
            object defaultValue, bool persistent, EPropValueStyle valueStyle,
            EPropEditStyle editStyle, int maxChars, string specialChars)
        {
            // The cast here means EVisionProps codes and plain int codes end up with the same
            // numeric code on the created row.
            return Create((int)propCode, propName, helpID, descCaption, propValue, propUnits,
                defaultValue, persistent, valueStyle, editStyle, maxChars, specialChars);
        }

        /// <summary>
        /// For callers that set an edit style and a maximum length but have no special characters
        /// to pass.
        /// </summary>
        public CMyProperty Create(int propCode, string propName,
            int helpID, int descCaption, object propValue, string propUnits,
            object defaultValue, bool persistent, EPropValueStyle valueStyle,
            EPropEditStyle editStyle, int maxChars)
        {
            // Passes an empty string as specialChars, so a call with maxChars 8 gives the same
            // result as the 12-argument overload called with "" as its last argument.
            return Create(propCode, propName, helpID, descCaption, propValue, propUnits,
                defaultValue, persistent, valueStyle, editStyle, maxChars, "");
        }

        /// <summary>
        /// A read-only row showing a value (data output).
        /// </summary>
        public CMyProperty Create(int propCode, string propName,
            int helpID, int descCaption, object propValue)
        {
            // propName is passed twice, as both the short name and the full name. The other fixed
            // values are relation None, no units, a null default, not persistent, ReadOnly value
            // style, AlphaNumeric edit style, maxChars 0 and no special characters. Any output row
            // made this way therefore can't be edited.
            return Create(propCode, propName, propName, helpID, descCaption, EPropRelation.None,
                propValue, "", null, false, EPropValueStyle.ReadOnly, EPropEditStyle.AlphaNumeric, 0, "");
        }

        /// <summary>
        /// Same read-only output row, but the caller gives a separate full name and an
        /// EPropRelation instead of reusing propName and None.
        /// </summary>
        public CMyProperty Create(int propCode, string propName, string propFullName,
            int helpID, int descCaption, EPropRelation relation, object propValue)
        {
            // Units stay empty and the default stays null. Only the name, full name, relation and
            // value differ from the four-value form.
            return Create(propCode, propName, propFullName, helpID, descCaption, relation,
                propValue, "", null, false, EPropValueStyle.ReadOnly, EPropEditStyle.AlphaNumeric, 0, "");
        }

        /// <summary>
        /// Read-only output row that also shows units, for example a measured length shown in mm.
        /// </summary>
        public CMyProperty Create(int propCode, string propName, string propFullName,
            int helpID, int descCaption, EPropRelation relation, object propValue, string propUnits)
        {
            // Same fixed tail as the other read-only forms: null default, not persistent,
            // ReadOnly, AlphaNumeric, 0 max chars and "" special chars. Only propUnits is passed
            // through from the caller.
            return Create(propCode, propName, propFullName, helpID, descCaption, relation,
                propValue, propUnits, null, false, EPropValueStyle.ReadOnly, EPropEditStyle.AlphaNumeric, 0, "");
        }

        #endregion

        #region Visionproperty collections

        /// <summary>
        /// Property Added
        /// </summary>
        /// <remarks>
        /// Used to add strings to the choice combo box
        /// </remarks>
        public override void PropertyAdded(CMyProperty prop)
        {
            // PropValue must be non-null here, because calling GetType on a null reference throws.
            // For a boxed enum value, GetType returns the enum type itself, which is why the
            // exact-type comparisons below can match enum properties.
            Type type = prop.PropValue.GetType();
            // Declared up front but only assigned and read in the Font branch of the display-text
            // step.
            Font font;

            // The chain compares exact types, so only the first matching branch runs. A value
            // whose type is not listed gets no choices from this method. It goes straight on to
            // the display-text step at the end.
            if (type == typeof(bool))
            {
                // The first argument of each AddChoice is the text shown to the user and the
                // second is the stored value. A bool row therefore offers "False" then "True", in
                // the order added.
                prop.AddChoice("False", false);
                prop.AddChoice("True", true);
            }
            //--------------------
            // Enums from CVision
            //--------------------
            else if (type == typeof(CVisionObject.EAngleMode))
            {
                prop.AddChoice("Default", CVisionObject.EAngleMode.Default);
                prop.AddChoice("UseAngleBase", CVisionObject.EAngleMode.UseAngleBase);
            }
            else if (type == typeof(CVisionObject.EBackColor))
            {
                prop.AddChoice("None", CVisionObject.EBackColor.None);
                prop.AddChoice("Black", CVisionObject.EBackColor.Black);
                prop.AddChoice("White", CVisionObject.EBackColor.White);
            }
            else if (type == typeof(CCalib.ECameraOrientation))
            {
                prop.AddChoice("Standalone", CCalib.ECameraOrientation.Standalone);
                prop.AddChoice("Fixed downward", CCalib.ECameraOrientation.FixedDownward);
                prop.AddChoice("Fixed upward", CCalib.ECameraOrientation.FixedUpward);
                prop.AddChoice("Mobile J2", CCalib.ECameraOrientation.MobileJ2);
                prop.AddChoice("Mobile J4", CCalib.ECameraOrientation.MobileJ4);
                prop.AddChoice("Mobile J5", CCalib.ECameraOrientation.MobileJ5);
                prop.AddChoice("Mobile J6", CCalib.ECameraOrientation.MobileJ6);
            }
            else if (type == typeof(EContourMode))
            {
                prop.AddChoice("Arc", EContourMode.Arc);
                prop.AddChoice("Blob", EContourMode.Blob);
                prop.AddChoice("Line", EContourMode.Line);
            }
            else if (type == typeof(CVisionObject.EDetailLevel))
            {
                prop.AddChoice("Medium", CVisionObject.EDetailLevel.Medium);
                prop.AddChoice("High", CVisionObject.EDetailLevel.High);
                prop.AddChoice("Very High", CVisionObject.EDetailLevel.VeryHigh);
            }
            else if (type == typeof(COcr.EDictionaryMode))
            {
                prop.AddChoice("All", COcr.EDictionaryMode.All);
                // The display text and the enum member name need not match; here "AlphaNumeric" is
                // shown for the member as it is spelled in COcr.EDictionaryMode.
                prop.AddChoice("AlphaNumeric", COcr.EDictionaryMode.AlplhaNumeric);
                prop.AddChoice("NoSysDictionary", COcr.EDictionaryMode.NoSystemDictionary);
            }
            else if (type == typeof(CCalib.EDistCorrectType))
            {
                prop.AddChoice("Lens1", CCalib.EDistCorrectType.Lens1);
                prop.AddChoice("Lens2", CCalib.EDistCorrectType.Lens2);
                prop.AddChoice("Tilt", CCalib.EDistCorrectType.Tilt);
                prop.AddChoice("TiltLens1", CCalib.EDistCorrectType.TiltLens1);
                prop.AddChoice("TiltLens2", CCalib.EDistCorrectType.TiltLens2);
            }
            else if (type == typeof(CVisionObject.EDirection))
            {
                prop.AddChoice("InsideOut", CVisionObject.EDirection.InsideOut);
                prop.AddChoice("OutsideIn", CVisionObject.EDirection.OutsideIn);
            }
            else if (type == typeof(CVisionObject.EEdgeSort))
            {
                prop.AddChoice("Score", CVisionObject.EEdgeSort.Score);
                prop.AddChoice("PositionPos", CVisionObject.EEdgeSort.PositionPos);
                prop.AddChoice("PositionNeg", CVisionObject.EEdgeSort.PositionNeg);
                prop.AddChoice("Light", CVisionObject.EEdgeSort.Light);
                prop.AddChoice("Dark", CVisionObject.EEdgeSort.Dark);
                prop.AddChoice("Contrast", CVisionObject.EEdgeSort.Contrast);
                prop.AddChoice("Strength", CVisionObject.EEdgeSort.Strength);
            }
            else if (type == typeof(CVisionObject.EEdgeType))
            {
                prop.AddChoice("Single", CVisionObject.EEdgeType.Single);
                prop.AddChoice("Pair", CVisionObject.EEdgeType.Pair);
            }
            else if (type == typeof(CVisionObject.EFoundColor))
            {
                prop.AddChoice("Light Green", CVisionObject.EFoundColor.LightGreen);
                prop.AddChoice("Dark Green", CVisionObject.EFoundColor.DarkGreen);
            }
            else if (type == typeof(CVisionObject.EGraphics))
            {
                prop.AddChoice("All", CVisionObject.EGraphics.All);
                prop.AddChoice("Position Only", CVisionObject.EGraphics.Position);
                prop.AddChoice("None", CVisionObject.EGraphics.None);
            }
            else if (type == typeof(CVisionSequence.EImageSource))
            {
                prop.AddChoice("Camera", CVisionSequence.EImageSource.Camera);
                prop.AddChoice("File", CVisionSequence.EImageSource.File);
            }
            else if (type == typeof(CVisionObject.ELinePointType))
            {
                // Returning here skips both the choices and the display-text step, so a
                // line-point-type row keeps whatever ValueText it already had. The empty EPolarity
                // and EReferenceType branches below work differently: they add no choices but
                // still fall through to the display-text step.
                return;
            }
            else if (type == typeof(CVisionObject.ELuminanceCorrection))
            {
                prop.AddChoice("None", CVisionObject.ELuminanceCorrection.None);
                prop.AddChoice("Histogram", CVisionObject.ELuminanceCorrection.Histogram);
            }
            else if (type == typeof(CVisionObject.EOperation))
            {
				prop.AddChoice("Binarize", CVisionObject.EOperation.Binarize);
				prop.AddChoice("Close", CVisionObject.EOperation.Close);
				// Some image operations are offered only when the matching SupportedVersions flag
				// is true. The choice list for an operation row can therefore be shorter, while
				// the order of the remaining entries stays the same.
				if (SupportedVersions.RC70) prop.AddChoice("ColorFilter", CVisionObject.EOperation.ColorFilter);
                if (SupportedVersions.RC71) prop.AddChoice("ColorStretch", CVisionObject.EOperation.ColorStretch);
                if (SupportedVersions.RC730) prop.AddChoice("DetectFocus", CVisionObject.EOperation.DetectFocus);
                prop.AddChoice("Dilate", CVisionObject.EOperation.Dilate);
				prop.AddChoice("EdgeDetect1", CVisionObject.EOperation.EdgeDetect1);
				prop.AddChoice("EdgeDetect2", CVisionObject.EOperation.EdgeDetect2);
				prop.AddChoice("Erode", CVisionObject.EOperation.Erode);
                prop.AddChoice("FlipBoth", CVisionObject.EOperation.FlipBoth);
                // Shown text is shortened to "FlipHoriz" while the stored value is
                // EOperation.FlipHorizontal. The same pattern applies to FlipVert, HorizEdge,
                // VertEdge and the LaPlaceEdge entries.
                prop.AddChoice("FlipHoriz", CVisionObject.EOperation.FlipHorizontal);
                prop.AddChoice("FlipVert", CVisionObject.EOperation.FlipVertical);
                prop.AddChoice("HorizEdge", CVisionObject.EOperation.HorizontalEdge);
                prop.AddChoice("LaPlaceEdge1", CVisionObject.EOperation.LaPlace1);
                prop.AddChoice("LaPlaceEdge2", CVisionObject.EOperation.LaPlace2);
                prop.AddChoice("Open", CVisionObject.EOperation.Open);
                prop.AddChoice("Rotate", CVisionObject.EOperation.Rotate);
                // Shift is gated by the RC720 flag. ColorFilter, SubtractAbs and Zoom are gated by
                // RC70, ColorStretch by RC71 and DetectFocus by RC730.
                if (SupportedVersions.RC720) prop.AddChoice("Shift", CVisionObject.EOperation.Shift);
                prop.AddChoice("Smooth", CVisionObject.EOperation.Smooth);
                prop.AddChoice("Sharpen1", CVisionObject.EOperation.Sharpen1);
                prop.AddChoice("Sharpen2", CVisionObject.EOperation.Sharpen2);
                if (SupportedVersions.RC70) prop.AddChoice("SubtractAbs", CVisionObject.EOperation.SubtractAbs);
                prop.AddChoice("Thicken", CVisionObject.EOperation.Thicken);
                prop.AddChoice("Thin", CVisionObject.EOperation.Thin);
                prop.AddChoice("VertEdge", CVisionObject.EOperation.VerticalEdge);
                // Zoom is the last entry, so with RC70 false the list ends at VertEdge.
                if (SupportedVersions.RC70) prop.AddChoice("Zoom", CVisionObject.EOperation.Zoom);
            }
            else if (type == typeof(EPassTypes))
            {
                prop.AddChoice("SomeFound", EPassTypes.SomeFound);
                // The pass types are offered in this fixed order, and the first choice is
                // SomeFound.
                prop.AddChoice("AllFound", EPassTypes.AllFound);
                prop.AddChoice("SomeNotFound", EPassTypes.SomeNotFound);
                prop.AddChoice("AllNotFound", EPassTypes.AllNotFound);
            }
            else if (type == typeof(CVPoint.EPointType))
            {
                prop.AddChoice("Screen", CVPoint.EPointType.Screen);
                prop.AddChoice("Midpoint", CVPoint.EPointType.Midpoint);
                prop.AddChoice("Intersection", CVPoint.EPointType.Intersection);
            }
            else if (type == typeof(CVisionObject.EPolarity))
            {
            }
            else if (type == typeof(CCalib.EReferenceType))
            {
            }
            else if (type == typeof(CVisionObject.ERotationDirection))
            {
                prop.AddChoice("CCW", CVisionObject.ERotationDirection.CCW);
                prop.AddChoice("CW", CVisionObject.ERotationDirection.CW);
            }
            else if (type == typeof(CVisionSequence.ERuntimeAcquire))
            {
                prop.AddChoice("None", CVisionSequence.ERuntimeAcquire.None);
                prop.AddChoice("Stationary", CVisionSequence.ERuntimeAcquire.Stationary);
                prop.AddChoice("Strobed", CVisionSequence.ERuntimeAcquire.Strobed);
            }
            else if (type == typeof(CVisionObject.ESizeToFind))
            {
                prop.AddChoice("Any", CVisionObject.ESizeToFind.Any);
                prop.AddChoice("Largest", CVisionObject.ESizeToFind.Largest);
                prop.AddChoice("Smallest", CVisionObject.ESizeToFind.Smallest);
            }
            else if (type == typeof(CVisionObject.ESort))
            {
                prop.AddChoice("None", CVisionObject.ESort.None);
                prop.AddChoice("PixelX", CVisionObject.ESort.PixelX);
                prop.AddChoice("PixelY", CVisionObject.ESort.PixelY);
                prop.AddChoice("PixelXY", CVisionObject.ESort.PixelXY);
                prop.AddChoice("CameraX", CVisionObject.ESort.CameraX);
                prop.AddChoice("CameraY", CVisionObject.ESort.CameraY);
                prop.AddChoice("CameraXY", CVisionObject.ESort.CameraXY);
                prop.AddChoice("RobotX", CVisionObject.ESort.RobotX);
                prop.AddChoice("RobotY", CVisionObject.ESort.RobotY);
                // Sort choices go from None through the pixel, camera and robot coordinate groups,
                // with X, Y and XY in that order inside each group.
                prop.AddChoice("RobotXY", CVisionObject.ESort.RobotXY);
            }
            else if (type == typeof(CVisionObject.EThresholdColor))
            {
                prop.AddChoice("Black", CVisionObject.EThresholdColor.Black);
                prop.AddChoice("White", CVisionObject.EThresholdColor.White);
            }
            else if (type == typeof(ETriggerMode))
            {
                prop.AddChoice("Leading", ETriggerMode.Leading);
                prop.AddChoice("Trailing", ETriggerMode.Trailing);
            }
            else if (type == typeof(CVisionObject.ECodeTypes))
            {
                prop.AddChoice("Auto", CVisionObject.ECodeTypes.Auto);
                prop.AddChoice("Codabar", CVisionObject.ECodeTypes.Codabar);
                prop.AddChoice("Code 39", CVisionObject.ECodeTypes.Code39);
                prop.AddChoice("Code 128", CVisionObject.ECodeTypes.Code128);
                prop.AddChoice("DataMatrix", CVisionObject.ECodeTypes.DataMatrix);
                prop.AddChoice("EAN 8", CVisionObject.ECodeTypes.EAN8);
                prop.AddChoice("EAN 13", CVisionObject.ECodeTypes.EAN13);
                // This code type is added only when RC730 is true. When it is, it sits between
                // "EAN 13" and "Interleaved 2 of 5" in the list.
                if (SupportedVersions.RC730) prop.AddChoice("MivolixCentroid", CVisionObject.ECodeTypes.MivolixCentroid);
                // The shown name "Interleaved 2 of 5" maps to ECodeTypes.ITF.
                prop.AddChoice("Interleaved 2 of 5", CVisionObject.ECodeTypes.ITF);
                prop.AddChoice("QR", CVisionObject.ECodeTypes.QR);
                prop.AddChoice("PDF417", CVisionObject.ECodeTypes.PDF417);
                prop.AddChoice("UPC", CVisionObject.ECodeTypes.UPC);
                prop.AddChoice("UPC A", CVisionObject.ECodeTypes.UPCA);
                prop.AddChoice("UPC E", CVisionObject.ECodeTypes.UPCE);
            }
            else if (type == typeof(EImageColor))
            {
                prop.AddChoice("All", EImageColor.All);
                prop.AddChoice("Red", EImageColor.Red);
                prop.AddChoice("Green", EImageColor.Green);
                prop.AddChoice("Blue", EImageColor.Blue);
                prop.AddChoice("Grayscale", EImageColor.Grayscale);
            }
            else if (type == typeof(EWindowType))
            {
                prop.AddChoice("Rectangle", EWindowType.Rectangle);
                prop.AddChoice("Rotated Rectangle", EWindowType.RotatedRectangle);
                prop.AddChoice("Circle", EWindowType.Circle);
            }
            else if (type == typeof(CVisionObject.ECodeOrientation))
            {
                prop.AddChoice("Both", CVisionObject.ECodeOrientation.Both);
                prop.AddChoice("Horizontal", CVisionObject.ECodeOrientation.Horizontal);
                prop.AddChoice("Vertical", CVisionObject.ECodeOrientation.Vertical);
            }
            else if (type == typeof(CVisionObject.ESearchType))
            {
                prop.AddChoice("Line", CVisionObject.ESearchType.Line);
                prop.AddChoice("Arc", CVisionObject.ESearchType.Arc);
            }
            else if (type == typeof(CVisionObject.EColorMode))
            {
                prop.AddChoice("RGB", CVisionObject.EColorMode.RGB);
                prop.AddChoice("HSV", CVisionObject.EColorMode.HSV);
            }
            else if (type == typeof(CVisionObject.EMissingEdgeType))
            {
                prop.AddChoice("Zero", CVisionObject.EMissingEdgeType.Zero);
                prop.AddChoice("Interpolate", CVisionObject.EMissingEdgeType.Interpolate);
                prop.AddChoice("StartPoint", CVisionObject.EMissingEdgeType.StartPoint);
                prop.AddChoice("EndPoint", CVisionObject.EMissingEdgeType.EndPoint);
            }
            else if (type == typeof(CGeometric.ESearchPolarity))
            {
                prop.AddChoice("Same", CGeometric.ESearchPolarity.Same);
                prop.AddChoice("SameAndReversed", CGeometric.ESearchPolarity.SameAndReversed);
                prop.AddChoice("Blended", CGeometric.ESearchPolarity.Blended);
            }
            else if (type == typeof(CVisionSequence.EGridType))
            {
                prop.AddChoice("CrossHair", CVisionSequence.EGridType.CrossHair);
                prop.AddChoice("Rectangle", CVisionSequence.EGridType.Rectangle);
            }
            else if (type == typeof(CVisionSequence.EGridUnits))
            {
                // The shown name "Pixel" stores EGridUnits.Pixels.
                prop.AddChoice("Pixel", CVisionSequence.EGridUnits.Pixels);
                prop.AddChoice("MM", CVisionSequence.EGridUnits.MM);
            }
            else if (type == typeof(CVisionObject.EArcSearchType))
            {
                prop.AddChoice("Circle", CVisionObject.EArcSearchType.Circle);
                prop.AddChoice("Ellipse", CVisionObject.EArcSearchType.Ellipse);
            }
            else if (type == typeof(CCalib.EAutoRefMode))
            {
                prop.AddChoice("Rough", CCalib.EAutoRefMode.Rough);
                prop.AddChoice("Fine", CCalib.EAutoRefMode.Fine);
                prop.AddChoice("Manual", CCalib.EAutoRefMode.Manual);
            }
            else if (type == typeof(CCodeReader.EDataMatrixPolarity))
            {
                prop.AddChoice("DarkOnLight", CCodeReader.EDataMatrixPolarity.DarkOnLight);
                prop.AddChoice("LightOnDark", CCodeReader.EDataMatrixPolarity.LightOnDark);
                prop.AddChoice("Both", CCodeReader.EDataMatrixPolarity.Both);
            }
            else if (type == typeof(CVisionObject.ELineDirection))
            {
                prop.AddChoice("LeftToRight", CVisionObject.ELineDirection.LeftToRight);
                // The last type branch. Any type not matched above reaches the display-text step
                // with no choices added by this method.
                prop.AddChoice("RightToLeft", CVisionObject.ELineDirection.RightToLeft);
            }
            //-------------
            // Show values
            //-------------
            if (String.IsNullOrEmpty(prop.ValueText))
            {
                // This step runs only when ValueText is null or empty, so text set before
                // PropertyAdded is kept as it is. Choices are checked first, because the branches
                // above have just added them, so an enum or bool row shows its choice name rather
                // than a formatted value.
                if (prop.GetChoiceCount() > 0)
                {
                    // The name is looked up by the current value. For a bool row holding true this
                    // gives "True", the text paired with true above.
                    prop.ValueText = prop.GetChoiceName(prop.PropValue);
                }
                else if (type == typeof(Color))
                {
                    // A Color value gets its text from Utils.GetGUIColorName rather than from
                    // Color.ToString.
                    prop.ValueText = Utils.GetGUIColorName((Color)prop.PropValue);
                }
                else if (type == typeof(Font))
                {
                    font = (Font)prop.PropValue;
                    // Shows the font name and its size in points, for example "Arial, 9pt" for a
                    // 9-point Arial font. A fractional size such as 8.25 prints as "8.25pt", using
                    // the current culture's number format.
                    prop.ValueText = String.Format("{0}, {1}pt", font.Name, font.Size);
                }
                else if (type == typeof(Double))
                {
                    Double d = (Double)prop.PropValue;
                    // A double is always shown with three decimal places: 1.23456 becomes "1.235"
                    // and 2 becomes "2.000". The decimal separator follows the current culture.
                    prop.ValueText = d.ToString("0.000");
                }
                else
                {
                    // Every other type uses its own ToString. An int 42 becomes "42", and a string
                    // shows as itself. An enum that got no choices, such as EPolarity, shows its
                    // member name, unless the row already had choices from elsewhere, in which
                    // case the choice-name branch is taken instead.
                    prop.ValueText = prop.PropValue.ToString();
                }
            }
        }

        #endregion
    }
}

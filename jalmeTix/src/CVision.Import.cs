/*
 * Reads vision settings into a key-value store and handles the vision system's startup, camera
 * lookups, project loading and the camera definition list. ImportProperty takes one tokenized line
 * whose first token names a property, and writes the parsed value into a CWBCommon store under key
 * plus that name, so the caller picks the key prefix and feeds lines one at a time. Initialize
 * sets up either the Mivolix object or the server command queue, depending on ServerMode, and
 * guards itself with Initialized. The Load overloads wrap project loading in the m_loading flag
 * and clear Changed on success, while LoadCameraDefs rebuilds CameraDefs and the shared maximum
 * video size from a definition file.
 */
namespace jalmeTix
{
    using ProcessClient;
    using System;
    using System.IO;
    using beldaNor;

    public partial class CVision
    {
        /// <summary>
        /// Stores one property line into wb. tokens[0] selects the case and the following tokens
        /// carry the value, and the stored name is key + tokens[0] except where a case writes
        /// several names or an alias. A name with no matching case stores nothing and raises no
        /// error. A missing token, a parse failure or null input throws inside the try and is only
        /// logged, so the method returns normally and the caller cannot tell that the line was
        /// skipped.
        /// </summary>
        public void ImportProperty(CWBCommon wb, string key, string[] tokens)
        {
            string Action = null;
            int Quan;
            double NewY1;
            double NewY2;
            double NewY;
            double NewX;
            double NewX1;
            double NewX2;
            double NewSearchWinTop;
            double NewSearchWinWidth;
            double NewSearchWinLeft;
            double NewSrchWinHeight;
            Exception Ex = null;
            try
            {
                // An empty tokens array throws here and goes straight to the catch, so nothing is
                // written.
                Action = tokens[0];

                // Matching is ordinal and case-sensitive, so "accept" or a name with trailing
                // spaces falls through and stores nothing. Most cases parse tokens[1] as an int, a
                // double or plain text, and the boolean cases compare it against exactly "True".
                switch (Action)
                {
                    case "AbortSeqOnFail":
                        // Only the exact text "True" gives true, and "true", "1" or "TRUE" all
                        // store false. A line with no tokens[1] still throws and is logged.
                        wb.EnvSetValue(key + Action, tokens[1] == "True");
                        break;

                    case "Accept":
                        // int.Parse rejects decimal text such as "3.0" with a FormatException,
                        // which is logged. EnvSetValue is then never called, so any earlier value
                        // under this name stays as it was.
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "AngleAccuracy":
                        // double.Parse reads the text with the current culture's number format,
                        // and the value is stored as a double without rounding.
                        wb.EnvSetValue(key + Action, double.Parse(tokens[1]));
                        break;

                    case "AngleEnable":
                        wb.EnvSetValue(key + Action, tokens[1] == "True");
                        break;

                    case "AngleMaxIncrement":
                        wb.EnvSetValue(key + Action, double.Parse(tokens[1]));
                        break;

                    case "AngleObject":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "AngleOffset":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "AngleRange":
                        wb.EnvSetValue(key + Action, double.Parse(tokens[1]));
                        break;

                    case "AngleStart":
                        wb.EnvSetValue(key + Action, double.Parse(tokens[1]));
                        break;

                    case "BackColor":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "CalComplete":
                        // The stored value is always false, whatever the line says. tokens[1] is
                        // never read, so a line holding only the name is enough.
                        wb.EnvSetValue(key + Action, false);
                        break;

                    case "Calibration":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "Camera":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "CameraGain":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "CameraOffset":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "CameraOrientation":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "Caption":
                        // Text values are stored as given, with no trimming or parsing. Only
                        // tokens[1] is kept, so any later tokens on the line are dropped.
                        wb.EnvSetValue(key + Action, tokens[1]);
                        break;

                    case "CenterPointObject":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "CenterPntObjResult":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "CenterPntOffsetX":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "CenterPntOffsetY":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "CenterX":
                        wb.EnvSetValue(key + Action, double.Parse(tokens[1]));
                        break;

                    case "CenterY":
                        wb.EnvSetValue(key + Action, double.Parse(tokens[1]));
                        break;

                    case "Confusion":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "ContrastTarget":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "ContrastVariation":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "DetailLevel":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "EdgeThreshold":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "EdgeType":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "EndPointObject":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "EndPointType":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "EndPntObjResult":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "ExposureTime":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "FoundColor":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "Frame":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "FrameVectorAngle":
                        // FrameVectorAngle is an alias whose value goes under FrameVectorAngle1. A
                        // later FrameVectorAngle1 line overwrites it, and the reverse also holds.
                        // Nothing is ever stored under the plain name.
                        wb.EnvSetValue(key +
                                       "FrameVectorAngle1", double.Parse(tokens[1]));
                        break;

                    case "FrameVectorAngle1":
                        wb.EnvSetValue(key +
                                       Action, double.Parse(tokens[1]));
                        break;

                    case "FrameVectorAngle2":
                        wb.EnvSetValue(key +
                                       Action, double.Parse(tokens[1]));
                        break;

                    case "FrameVectorLength":
                        // Same aliasing as the angle: FrameVectorLength writes FrameVectorLength1,
                        // so whichever of the two lines comes last wins.
                        wb.EnvSetValue(key +
                                       "FrameVectorLength1", double.Parse(tokens[1]));
                        break;

                    case "FrameVectorLength1":
                        wb.EnvSetValue(key +
                                       Action, double.Parse(tokens[1]));
                        break;

                    case "FrameVectorLength2":
                        wb.EnvSetValue(key +
                                       Action, double.Parse(tokens[1]));
                        break;

                    case "Graphics":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "ImageFile":
                        wb.EnvSetValue(key + Action, tokens[1]);
                        break;

                    case "ImageSource":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "Iterations":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "Lamp":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "LampDelay":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "LineObject1":
                        wb.EnvSetValue(key +
                                       Action, int.Parse(tokens[1]));
                        break;

                    case "LineObject2":
                        wb.EnvSetValue(key +
                                       Action, int.Parse(tokens[1]));
                        break;

                    case "MaxArea":
                        wb.EnvSetValue(key + Action, double.Parse(tokens[1]));
                        break;

                    case "MaxLength":
                        wb.EnvSetValue(key + Action, double.Parse(tokens[1]));
                        break;

                    case "MaxPixelLength":
                        wb.EnvSetValue(key +
                                       Action, double.Parse(tokens[1]));
                        break;

                    case "MinArea":
                        wb.EnvSetValue(key + Action, double.Parse(tokens[1]));
                        break;

                    case "MinLength":
                        wb.EnvSetValue(key + Action, double.Parse(tokens[1]));
                        break;

                    case "MinPixelLength":
                        wb.EnvSetValue(key +
                                       Action, double.Parse(tokens[1]));
                        break;

                    case "ModelObject":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "ModelOrgAutoCenter":
                        wb.EnvSetValue(key +
                                       Action, tokens[1] == "True");
                        break;

                    case "ModelOrgX":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "ModelOrgY":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "ModelWin":
                        // ModelWin carries four integers on one line, in the order left, top,
                        // width, height, and writes four separate names. Each value is parsed and
                        // written in turn, so if tokens[3] fails to parse, ModelWinLeft and
                        // ModelWinTop are already updated while width and height keep their old
                        // values.
                        wb.EnvSetValue(key +
                                       "ModelWinLeft", int.Parse(tokens[1]));
                        wb.EnvSetValue(key +
                                       "ModelWinTop", int.Parse(tokens[2]));
                        wb.EnvSetValue(key +
                                       "ModelWinWidth", int.Parse(tokens[3]));
                        wb.EnvSetValue(key +
                                       "ModelWinHeight", int.Parse(tokens[4]));
                        break;

                    case "Name":
                        wb.EnvSetValue(key + Action, tokens[1]);
                        break;

                    case "NumberToFind":
                        // Values above 100 are clamped, so 250 stores 100. There is no lower
                        // bound, so 0 or -5 are stored unchanged.
                        Quan = int.Parse(tokens[1]);
                        if (Quan > 100)
                        {
                            Quan = 100;
                        }

                        wb.EnvSetValue(key + Action, Quan);
                        break;

                    case "ObjectType":
                        // Type names map to fixed numeric codes, for example "Blob" stores 2 and
                        // "Geometric" stores 11. The name match is case-sensitive, so "blob" takes
                        // the default branch.
                        switch (tokens[1])
                        {
                            case "Blob":
                                wb.EnvSetValue(key + Action, 2);
                                break;

                            case "Correlation":
                                wb.EnvSetValue(key + Action, 1);
                                break;

                            case "Geometric":
                                wb.EnvSetValue(key + Action, 11);
                                break;

                            case "Edge":
                                wb.EnvSetValue(key + Action, 3);
                                break;

                            case
                                           "Polar":
                                wb.EnvSetValue(key + Action, 4);
                                break;

                            case "ImageOp":
                                wb.EnvSetValue(key + Action, 8);
                                break;

                            case "Frame":
                                wb.EnvSetValue(key + Action, 7);
                                break;

                            case "Line":
                                wb.EnvSetValue(key + Action, 5);
                                break;

                            case "Point":
                                wb.EnvSetValue(key + Action, 6);
                                break;

                            case "CodeReader":
                                wb.EnvSetValue(key + Action, 10);
                                break;

                            case "OCR":
                                wb.EnvSetValue(key + Action, 9);
                                break;

                            default:
                                // An unknown name is replaced with "Correlation" before storing,
                                // so the code 1 and the ObjectTypeName written below agree. This
                                // also changes the tokens array the caller passed in.
                                tokens[1] = "Correlation";
                                wb.EnvSetValue(key + Action, 1);
                                break;
                        }

                        // Runs after every branch of the inner switch and stores the type name
                        // next to its code. For an unrecognised name such as "Blobs" it stores
                        // "Correlation".
                        wb.EnvSetValue(key + "ObjectTypeName", tokens[1]);
                        break;

                    case "Operation":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "OriginAngleEnabled":
                        wb.EnvSetValue(key +
                                       Action, tokens[1] == "True");
                        break;

                    case "OriginPoint":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "OriginPntObjResult":
                        wb.EnvSetValue(key +
                                       Action, int.Parse(tokens[1]));
                        break;

                    case "PointType":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "Polarity":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "PointsTaught":
                        wb.EnvSetValue(key + Action, tokens[1] == "True");
                        break;

                    case "Radius":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "ReferenceType":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "RejectOnEdge":
                        wb.EnvSetValue(key + Action, tokens[1] == "True");
                        break;

                    case "RobotAccel":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "RobotArm":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "RobotLocal":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "RobotSpeed":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "RobotTool":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "RotationAngle":
                        wb.EnvSetValue(key + Action, double.Parse(tokens[1]));
                        break;

                    case "RuntimeAcquire":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "RuntimeFreeze":
                        wb.EnvSetValue(key + Action, tokens[1] == "True");
                        break;

                    case "ScaleEnable":
                        wb.EnvSetValue(key + Action, tokens[1] == "True");
                        break;

                    case "ScaleFactorMax":
                        wb.EnvSetValue(key +
                                       Action, double.Parse(tokens[1]));
                        break;

                    case "ScaleFactorMin":
                        wb.EnvSetValue(key +
                                       Action, double.Parse(tokens[1]));
                        break;

                    case "ScaleTarget":
                        wb.EnvSetValue(key +
                                       Action, double.Parse(tokens[1]));
                        break;

                    case "ScoreWeightContrast":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "ScoreWeightStrength":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "SearchWidth":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "SearchWin":
                        // Same four-value layout as ModelWin. These values go through int.Parse,
                        // so "12.5" fails here, while a separate SearchWinLeft line accepts
                        // decimals and rounds them.
                        wb.EnvSetValue(key +
                                       "SearchWinLeft", int.Parse(tokens[1]));
                        wb.EnvSetValue(key +
                                       "SearchWinTop", int.Parse(tokens[2]));
                        wb.EnvSetValue(key +
                                       "SearchWinWidth", int.Parse(tokens[3]));
                        wb.EnvSetValue(key +
                                       "SearchWinHeight", int.Parse(tokens[4]));
                        break;

                    case "SearchWinHeight":
                        // Rounds half away from zero before the int cast, which truncates toward
                        // zero. For example, 12.5 gives 13.0 and then 13, 12.4 gives 12.9 and then
                        // 12, and -3.5 gives -4.0 and then -4. Zero takes the else branch and
                        // becomes -0.5, which the cast still turns into 0.
                        if (double.Parse(tokens[1]) > 0)
                        {
                            NewSrchWinHeight = double.Parse(tokens[1]) + .5;
                        }
                        else
                        {
                            NewSrchWinHeight = double.Parse(tokens[1]) - .5;
                        }

                        wb.EnvSetValue(key +
                                       Action, (int) NewSrchWinHeight);
                        break;

                    case "SearchWinLeft":
                        // Same rounding as SearchWinHeight, so 99.6 becomes 100.1 and stores 100,
                        // and -0.4 becomes -0.9 and stores 0.
                        if (double.Parse(tokens[1]) > 0)
                        {
                            NewSearchWinLeft = double.Parse(tokens[1]) + .5;
                        }
                        else
                        {
                            NewSearchWinLeft = double.Parse(tokens[1]) - .5;
                        }

                        wb.EnvSetValue(key +
                                       Action, (int) NewSearchWinLeft);
                        break;

                    case "SearchWinTop":
                        // Same rounding again. tokens[1] is parsed twice, and a bad value fails on
                        // the first parse before anything is stored.
                        if (double.Parse(tokens[1]) > 0)
                        {
                            NewSearchWinTop = double.Parse(tokens[1]) + .5;
                        }
                        else
                        {
                            NewSearchWinTop = double.Parse(tokens[1]) - .5;
                        }

                        wb.EnvSetValue(key +
                                       Action, (int) NewSearchWinTop);
                        break;

                    case "SearchWinWidth":
                        // Same rounding, so a width of 0.5 stores 1 and a width of 0 stores 0.
                        if (double.Parse(tokens[1]) > 0)
                        {
                            NewSearchWinWidth = double.Parse(tokens[1]) + .5;
                        }
                        else
                        {
                            NewSearchWinWidth = double.Parse(tokens[1]) - .5;
                        }

                        wb.EnvSetValue(key +
                                       Action, (int) NewSearchWinWidth);
                        break;

                    case "SeparationAngle":
                        wb.EnvSetValue(key +
                                       Action, double.Parse(tokens[1]));
                        break;

                    case "SeparationMinX":
                        wb.EnvSetValue(key + Action, double.Parse(tokens[1]));
                        break;

                    case "SeparationMinY":
                        wb.EnvSetValue(key + Action, double.Parse(tokens[1]));
                        break;

                    case "SeparationScale":
                        wb.EnvSetValue(key + Action, double.Parse(tokens[1]));
                        break;

                    case "SharedEdges":
                        wb.EnvSetValue(key +
                                       Action, tokens[1] == "True");
                        break;

                    case "ShowProcessing":
                        wb.EnvSetValue(key + Action, tokens[1] == "True");
                        break;

                    case "ShowExtensions":
                        wb.EnvSetValue(key + Action, tokens[1] == "True");
                        break;

                    case "SizeToFind":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "Smoothness":
                        wb.EnvSetValue(key + Action, double.Parse(tokens[1]));
                        break;

                    case "Sort":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "StartPointObject":
                        wb.EnvSetValue(key +
                                       Action, int.Parse(tokens[1]));
                        break;

                    case "StartPointType":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "StartPntObjResult":
                        wb.EnvSetValue(key +
                                       Action, int.Parse(tokens[1]));
                        break;

                    case "StrengthTarget":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "StrengthVariation":
                        wb.EnvSetValue(key +
                                       Action, int.Parse(tokens[1]));
                        break;

                    case "TargetSequence":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "Thickness":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "ThresholdColor":
                        wb.EnvSetValue(key +
                                       Action, int.Parse(tokens[1]));
                        break;

                    case "ThresholdHigh":
                        wb.EnvSetValue(key +
                                       Action, int.Parse(tokens[1]));
                        break;

                    case "ThresholdLow":
                        wb.EnvSetValue(key +
                                       Action, int.Parse(tokens[1]));
                        break;

                    case "Timeout":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "TriggerMode":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "TwoRefPoints":
                        wb.EnvSetValue(key + Action, tokens[1] == "True");
                        break;

                    case "UpwardLamp":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "UpwardSequence":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "X":
                        // Coordinates use the same half-away-from-zero rounding, so 320.5 stores
                        // 321, 320.49 stores 320 and -0.5 becomes -1.0 and stores -1.
                        if (double.Parse(tokens[1]) > 0)
                        {
                            NewX = double.Parse(tokens[1]) + .5;
                        }
                        else
                        {
                            NewX = double.Parse(tokens[1]) - .5;
                        }

                        wb.EnvSetValue(key + Action, (int) NewX);
                        break;

                    case "X1":
                        // X1, X2, Y, Y1 and Y2 repeat the rounding used for X, each into its own
                        // local, and store the result as an int under their own name.
                        if (double.Parse(tokens[1]) > 0)
                        {
                            NewX1 = double.Parse(tokens[1]) + .5;
                        }
                        else
                        {
                            NewX1 = double.Parse(tokens[1]) - .5;
                        }

                        wb.EnvSetValue(key + Action, (int) NewX1);
                        break;

                    case "X2":
                        if (double.Parse(tokens[1]) > 0)
                        {
                            NewX2 = double.Parse(tokens[1]) + .5;
                        }
                        else
                        {
                            NewX2 = double.Parse(tokens[1]) - .5;
                        }

                        wb.EnvSetValue(key + Action, (int) NewX2);
                        break;

                    case "Y":
                        // For example, a Y of 239.7 becomes 240.2 and stores 240, and -239.7
                        // becomes -240.2 and stores -240.
                        if (double.Parse(tokens[1]) > 0)
                        {
                            NewY = double.Parse(tokens[1]) + .5;
                        }
                        else
                        {
                            NewY = double.Parse(tokens[1]) - .5;
                        }

                        wb.EnvSetValue(key + Action, (int) NewY);
                        break;

                    case "Y1":
                        if (double.Parse(tokens[1]) > 0)
                        {
                            NewY1 = double.Parse(tokens[1]) + .5;
                        }
                        else
                        {
                            NewY1 = double.Parse(tokens[1]) - .5;
                        }

                        wb.EnvSetValue(key + Action, (int) NewY1);
                        break;

                    case "Y2":
                        if (double.Parse(tokens[1]) > 0)
                        {
                            NewY2 = double.Parse(tokens[1]) + .5;
                        }
                        else
                        {
                            NewY2 = double.Parse(tokens[1]) - .5;
                        }

                        wb.EnvSetValue(key + Action, (int) NewY2);
                        break;

                    case "YAxisPoint":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;

                    case "YAxisPntObjResult":
                        wb.EnvSetValue(key + Action, int.Parse(tokens[1]));
                        break;
                }
            }
            catch (Exception Ex_)
            {
                Ex = Ex_;
                // The exception is only logged and not rethrown, and the method has no return
                // value, so it returns normally after any failure. Writes made before the failing
                // token stay in wb.
                RCIF.LogError(Ex);
            }
        }

        /// <summary>
        /// Sets up the vision system once. In ServerMode it creates the Mivolix object bound to
        /// this instance; otherwise it creates the command queue and, when ServerIF exists,
        /// subscribes VisServerCmdEvent to its SpelCommand event. The returned value is 0 on every
        /// path shown.
        /// </summary>
        public int Initialize()
        {
            int functionReturnValue = 0;
            // A repeat call returns at once, which keeps the SpelCommand handler from being
            // subscribed twice. A second subscription would make each event call VisServerCmdEvent
            // twice.
            if (Initialized)
            {
                return functionReturnValue;
            }

            if (ServerMode)
            {
                m_mivolix = new Mivolix(this);
            }
            else
            {
                m_visServerCmdQue = new CVisServerCmdQue();
                // With no ServerIF the queue is still created but no handler is attached here, and
                // Initialized is still set afterwards.
                if (ServerIF != null)
                {
                    ServerIF.SpelCommand +=
                        new ClientIF.SpelCommandEventHandler(VisServerCmdEvent);
                }
            }

            if (functionReturnValue == 0)
            {
                // The flag is set only at the end, so if a constructor call above throws,
                // Initialized stays false and a later call runs the setup again.
                Initialized = true;
            }

            return functionReturnValue;
        }


        /// <summary>
        /// Delegates to the current project. With no current project the answer is false instead of
        /// an exception.
        /// </summary>
        public bool IsCameraUsedInProject(int cameraNumber)
        {
            bool functionReturnValue = false;
            if (CurrentProject != null)
            {
                functionReturnValue = CurrentProject.IsCameraUsedInProject(cameraNumber);
            }
            else
            {
                functionReturnValue = false;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Looks for a committed camera that already uses the same physical device as newCamera and
        /// reports its 1-based number through usedCameraNumber. usedCameraNumber is written only on
        /// a match, so it keeps the caller's value when false is returned. A null newCamera throws
        /// here, since nothing catches it.
        /// </summary>
        public bool IsCameraUsedInSystem(CCamera newCamera, ref int usedCameraNumber)
        {
            CCamera cam = null;
            int cameraNumber;
            bool found = false;
            if (newCamera.IsVirtual)
            {
                // Virtual camera never conflicts with another camera
                return false;
            }

            // Cameras is indexed from 1 to Count here. The first match ends the search, so when
            // several cameras match, the lowest number is reported.
            for (cameraNumber = 1; cameraNumber <= Cameras.Count; cameraNumber++)
            {
                cam = Cameras[cameraNumber];
                // Uncommitted entries and cameras of another type are never reported as conflicts,
                // even when their identifiers match.
                if (cam.NotCommitted || newCamera.Type != cam.Type)
                {
                    continue;
                }

                if (newCamera.Type == ECameraTypes.PCVision)
                {
                    // PCVision cameras are identified by interface plus camera ID, so two cameras
                    // with the same ID on different interfaces do not conflict.
                    if (newCamera.Interface == cam.Interface && newCamera.CameraID == cam.CameraID)
                    {
                        found = true;
                        usedCameraNumber = cameraNumber;
                        break;
                    }
                }
                else
                {
                    // All other types are matched by IP address and network channel, so two
                    // channels on one address count as separate cameras.
                    if (newCamera.IPAddress == cam.IPAddress && 
                        newCamera.NetworkCamera.Channel == cam.NetworkCamera.Channel)
                    {
                        found = true;
                        usedCameraNumber = cameraNumber;
                        break;
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// In ServerMode the answer comes from the local camera object: false for a missing camera,
        /// a virtual camera or one without a LocalCamera, and otherwise its Active flag. Outside
        /// ServerMode the question is passed to ServerIF, and the camera looked up here is not
        /// used.
        /// </summary>
        public bool IsLocalCameraActive(int cameraNumber)
        {
            CCamera cam = null;
            cam = Cameras[cameraNumber];
            if (ServerMode)
            {
                return cam != null && !cam.IsVirtual && cam.LocalCamera != null && cam.LocalCamera.Active ? true : false;
            }

            return ServerIF.IsLocalCameraActive(cameraNumber);
        }


        /// <summary>
        /// Loads a project by folder and name into CurrentProject. m_loading is true for the
        /// duration of the project load. Changed is cleared only when loading succeeds, so a failed
        /// load leaves the earlier changed state in place.
        /// </summary>
        public bool Load(string projectDir, string projectName)
        {
            bool functionReturnValue = false;
            m_loading = true;
            functionReturnValue =
                CurrentProject.Load(projectDir, projectName);
            m_loading = false;
            if (functionReturnValue)
            {
                Changed = false;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// A number below 1 means the current project, unless the current project has no number of
        /// its own, in which case project 1 is loaded. For example, Load(-1) with current project 3
        /// reloads project 3, Load(-1) with current project 0 loads Projects[1], and Load(2) always
        /// loads Projects[2].
        /// </summary>
        public bool Load(int projectNumber)
        {
            bool functionReturnValue = false;
            CVisionProject thisProject = null;
            if (projectNumber < 1 && CurrentProject.ProjectNumber < 1)
            {
                projectNumber = 1;
            }

            thisProject = projectNumber < 1 ? CurrentProject : Projects[projectNumber];
            m_loading = true;
            functionReturnValue =
                thisProject.Load();
            m_loading = false;
            if (functionReturnValue)
            {
                Changed = false;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Reloads the current project, or project 1 when the current one has no number, through
        /// the below-1 rule of Load(int).
        /// </summary>
        public bool Load() => Load(-1);

        /// <summary>
        /// Rebuilds CameraDefs from CameraDefs.dat in the vision folder and records the largest
        /// video width and height among the accepted definitions in CCameraDef's static maximums.
        /// It returns 0 on every path shown, so an empty CameraDefs is the only sign that nothing
        /// was loaded.
        /// </summary>
        public int LoadCameraDefs()
        {
            CCameraDef Def;
            CWBCommon Wb = null;
            string Key;
            int IDef;
            int NewVideoWidth;
            int NewVideoHeight;
            string FileName = null;
            bool OK;
            string Action = null;

            Key = null;
            Def = null;
            Wb = new CWBCommon();
            // The file name is appended directly, so m_visionDriveAndPath must already end in a
            // path separator.
            FileName = m_visionDriveAndPath + "CameraDefs.dat";

            // Cleared before the existence check, so a missing file leaves an empty list instead
            // of stale definitions. The static maximums are not touched in that case.
            CameraDefs.Clear();

            if (!File.Exists(FileName))
            {
                return 0;
            }

            NewVideoWidth = 0;
            NewVideoHeight = NewVideoWidth;
            // If the file cannot be opened, the list stays empty and the maximums keep their
            // earlier values.
            if (Wb.EnvOpenFile(FileName))
            {
                // Definitions are numbered from 1. A missing NumOfDefs gives 0, so the loop never
                // runs and both maximums are then set to 0.
                int totalDefs = Wb.EnvGetValue("NumOfDefs", 0);
                for (IDef = 1; IDef <= totalDefs; IDef++)
                {
                    OK = true;

                    // Keys take the form "Def1/Model", "Def2/VideoWidth" and so on, matching the
                    // loop counter.
                    Key = string.Concat("Def", IDef, "/");
                    Def = new CCameraDef();

                    // A definition with no Model entry gets the "nomodel" default and is still
                    // read in full, but it is not added. Every other missing entry takes the
                    // default shown beside it.
                    Wb.EnvGetValue(Key + "Model", "nomodel", ref Def.Model);

                    if (Def.Model == "nomodel")
                    {
                        OK = false;
                    }

                    // Action is reused as scratch text for the type name and then the interface
                    // name, and the interface defaults to "USB" when absent.
                    Wb.EnvGetValue(Key + "Type", "", ref Action);
                    Def.CameraType = GetCameraTypeFromName(Action);

                    Wb.EnvGetValue(Key + "Interface", "USB", ref Action);
                    Def.Interface = GetCameraInterfaceFromName(Action);

                    Def.IsObsolete = Wb.EnvGetValue(Key + "IsObsolete", false);
                    Wb.EnvGetValue(Key + "IDModel", "", ref Def.IDModel);

                    Def.DefaultRedGain = Wb.EnvGetValue(Key + "DefaultRedGain", 0);
                    Def.DefaultGreenGain = Wb.EnvGetValue(Key + "DefaultGreenGain", 0);
                    Def.DefaultBlueGain = Wb.EnvGetValue(Key + "DefaultBlueGain", 0);
                    // Missing entries default to an exposure of 5000, a brightness and contrast of
                    // 128, and colour gains of 0.
                    Def.DefaultExposureTime = Wb.EnvGetValue(Key + "DefaultExposureTime", 5000);
                    Def.DefaultBrightness = Wb.EnvGetValue(Key + "DefaultBrightness", 128);
                    Def.DefaultContrast = Wb.EnvGetValue(Key + "DefaultContrast", 128);

                    Wb.EnvGetValue(Key + "GrabLib", "eilgrbpylongige.dll", ref Def.GrabLib);
                    Def.IsColor = Wb.EnvGetValue(Key + "IsColor", false);
                    Def.IsDefault = Wb.EnvGetValue(Key + "IsDefault", false);
                    // Video size defaults to 640 wide by 480 high when the entries are absent, and
                    // pixel size defaults to 4.0.
                    Def.VideoHeight = Wb.EnvGetValue(Key + "VideoHeight", 480);
                    Def.VideoWidth = Wb.EnvGetValue(Key + "VideoWidth", 640);

                    Def.PixelSize = Wb.EnvGetValue(Key + "PixelSize", 4.0);

                    // The width and height maximums are tracked separately, so they can come from
                    // different definitions. For example, accepted definitions of 2448x2048 and
                    // 3000x1000 give a maximum of 3000 wide by 2048 high.
                    if (OK)
                    {
                        CameraDefs.Add(Def);

                        // If this camera has the largest height, save it
                        if (Def.VideoHeight > NewVideoHeight)
                        {
                            NewVideoHeight = Def.VideoHeight;
                        }

                        // If this camera has the largest width, save it
                        if (Def.VideoWidth > NewVideoWidth)
                        {
                            NewVideoWidth = Def.VideoWidth;
                        }
                    }
                }

                // The file is closed before the maximums are stored. They come from locals filled
                // during the loop, so closing does not affect them.
                Wb.EnvCloseFile();

                // Set the maximum image size
                CCameraDef.MaxVideoHeight = NewVideoHeight;
                CCameraDef.MaxVideoWidth = NewVideoWidth;
            }

            return 0;
        }
    }
}

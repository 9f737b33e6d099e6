/*
 * Gives one vision step its design settings and per-result readouts, talking to the device through
 * VSet and VGet. Indexed getters take a one-based result number, validate it with CheckResult and
 * read the matching entry of m_results. Most setters call VSet only when neither
 * Vision.SetDataOnly nor Vision.ServerMode is on. They store the field and set Changed only when
 * the status is 0, and otherwise pass the status to Vision.RaiseError. Numeric and colour settings
 * use SetProperty, with the range given at each call. Links to other steps are kept as step
 * numbers but read and written by name through the Sequence indexer.
 */
using System;

namespace jalmeTix {
    public partial class CVisionObject
    {
        #region Getters

        /// <summary>
        /// Reads the CameraY3 value of one result, so result 1 reads m_results[0]. CheckResult gets
        /// true for both flags, as in the other camera and length getters.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public double get_CameraY3(int result)
        {
            double ret;
            // Result numbers are one-based for callers, so the index is lowered by one after
            // CheckResult validates it.
            this.CheckResult(result, true, true);
            result--;
            ret = m_results[result].CameraY3;
            return ret;
        }
        /// <summary>
        /// Works like get_CameraY3 but reads the CameraY4 member of the chosen result entry.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public double get_CameraY4(int result)
        {
            double ret;
            this.CheckResult(result, true, true);
            result--;
            ret = m_results[result].CameraY4;
            return ret;
        }

        /// <summary>
        /// Read-only here; no setter exists in this part of the class. FrameResult reads it to
        /// decide whether result 0 is allowed.
        /// </summary>
        public bool CanMultipleSearch
        {
            get
            {
                bool ret;
                ret = this.m_canMultiSearch;
                return ret;
            }
        }
        /// <summary>
        /// Read-only copy of m_canShowModel; nothing in this part of the class assigns it.
        /// </summary>
        public bool CanShowModel
        {
            get
            {
                bool ret;
                ret = m_canShowModel;
                return ret;
            }
        }

        #endregion

        /// <summary>
        /// The setter is the usual pattern of the file: an optional device write, then the local
        /// store and Changed only on status 0.
        /// </summary>
        public string Caption
        {
            get
            {
                return this.m_caption;
            }
            set
            {
                int status;

                status = 0;
                // Offline or in server mode, status stays 0, so only the local field and the
                // Changed flag are updated.
                if (!Vision.SetDataOnly && !Vision.ServerMode)
                    status = this.VSet(EVisionProps.VP_CAPTION, value);
                // Status 0 covers both a device write that succeeded and a device write that was
                // skipped, so offline edits still mark the object changed.
                if (status == 0)
                {
                    this.m_caption = value;
                    this.Changed = true;
                }
                else
                    Vision.RaiseError(status);
            }
        }
        /// <summary>
        /// SetProperty gets the property id, the field by reference, the new value and the bounds
        /// -9999 to 9999. The field is passed by ref so SetProperty can store into it.
        /// </summary>
        public int CenterOffsetX
        {
            get
            {
                return this.m_centerOffsetX;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_CENTEROFFSETX, ref m_centerOffsetX, value, -9999, 9999);
            }
        }
        /// <summary>
        /// Same as CenterOffsetX with the Y property id and field, and the same -9999 to 9999
        /// bounds.
        /// </summary>
        public int CenterOffsetY
        {
            get
            {
                return this.m_centerOffsetY;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_CENTEROFFSETY, ref m_centerOffsetY, value, -9999, 9999);
            }
        }
        /// <summary>
        /// The center point link is stored as a step number in m_centerStep; this property shows
        /// and accepts it as a step name.
        /// </summary>
        public string CenterPointObject
        {
            get
            {
                string ret;
                // Step 0 means the screen itself rather than another step. Any other number is
                // looked up in the sequence by step number.
                if (this.m_centerStep == 0)
                    ret = "Screen";
                else 
                    ret = (string) this.Sequence[this.m_centerStep].Name;
                // For a nonzero step the name comes from the sequence entry, so it follows any
                // rename of that step.
                return ret;
            }
            set
            {
                int status;
                // Stays null for "Screen", because the sequence lookup runs only for other names.
                CVisionObject visObj = null;

                status = 0;
                if (!Vision.ServerMode && !Vision.SetDataOnly)
                    status = this.VSet(EVisionProps.VP_CENTERPOINT, value);

                if (status == 0)
                {
                    // The match ignores case, so "screen" or "SCREEN" also select step 0.
                    if (string.Compare(value, "Screen", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        this.m_centerStep = 0;
                        // Choosing the screen also resets the result index to 1 without calling
                        // VSet for it, so any earlier index such as 0 is dropped.
                        this.m_centerPntObjResult = 1;
                    }
                    else
                    {
                        // An unknown step name gives 7506 after VSet has already succeeded. The
                        // local step is then left unchanged, so the device and this object can
                        // disagree.
                        visObj = this.Sequence[value];
                        if (visObj != null)
                            this.m_centerStep = visObj.StepNumber;
                        else
                            status = 7506;
                    }
                    // Changed is set only when the name resolved; a failed lookup falls through to
                    // the error raise below.
                    if (status == 0)
                        this.Changed = true;
                }

                if (status != 0)
                    Vision.RaiseError(status);
            }
        }
        /// <summary>
        /// Reads give the raw step number; writes go by name through CenterPointObject.
        /// </summary>
        public int CenterPointStep
        {
            get
            {
                return m_centerStep;
            }
            set
            {
                // Converts the step number to a name and goes through CenterPointObject, so the
                // same device call, checks and errors apply. A nonzero number must exist in the
                // sequence.
                string objName = "Screen";

                // Step 0 maps to "Screen", the same special value the CenterPointObject getter
                // returns.
                if (value == 0)
                    objName = "Screen";
                else
                    objName = this.Sequence[value].Name;

                // Assigning here runs the full CenterPointObject setter, including its VSet call
                // and the reset of the result index to 1 for the screen.
                this.CenterPointObject = objName;
            }
        }
        /// <summary>
        /// Chooses which result of the linked center step gives the center point; the lower limit
        /// depends on the object type and camera support.
        /// </summary>
        public int CenterPntObjResult
        {
            get
            {
                return m_centerPntObjResult;
            }
            set
            {
                int status;
                // Stays at 1 for any type the switch does not list.
                int minValue;

                status = 0;
                minValue = 1;
                // ObjectType is one-based while EObjectTypes is matched zero-based, hence the
                // minus one. Types not listed keep minValue at 1.
                switch (this.ObjectType - 1)
                {
                    // These search-type objects share the RC70 rule below.
                    case EObjectTypes.None: case EObjectTypes.V_CORR: case EObjectTypes.V_EDGE: case EObjectTypes.V_LINE: case EObjectTypes.V_CODE:
                    case EObjectTypes.V_CAL: case EObjectTypes.V_COLORMATCH: case EObjectTypes.V_LINEFINDER: case EObjectTypes.V_ARCFINDER:
                    case EObjectTypes.V_DEFECTFINDER: case EObjectTypes.V_LINEINSPECTOR: case EObjectTypes.V_ARCINSPECTOR: case EObjectTypes.V_BOXFINDER:
                    case EObjectTypes.V_CONTOUR:
                        // On cameras reporting RC70 support, these types accept result 0. That
                        // lets the center point follow every result of the linked step instead of
                        // a single one. Otherwise results start at 1.
                        if (this.Sequence.CameraSupportedVersions.RC70)
                            minValue = 0;
                        else
                            minValue = 1;
                        break;
                    case EObjectTypes.V_BLOB:
                        // Blob objects need RC71 support before result 0 is allowed.
                        if (this.Sequence.CameraSupportedVersions.RC71)
                            minValue = 0;
                        else
                            minValue = 1;
                        break;
                    // For these types the lower limit is always 1, whatever the camera supports.
                    case EObjectTypes.V_POLAR: case EObjectTypes.V_POINT: case EObjectTypes.V_FRAME: case EObjectTypes.V_IMAGEOP: case EObjectTypes.V_OCR: case EObjectTypes.V_GEO: case EObjectTypes.V_SEQ:
                    case EObjectTypes.V_CORNERFINDER:
                        minValue = 1;
                        break;
                }
                // The switch only changes minValue, so status is still 0 when this test is
                // reached.
                if (status == 0)
                {
                    // The range check runs before the device is contacted, so an out-of-range
                    // value such as 101 raises 7509 without a VSet call.
                    if (value < minValue || value > 100)
                        status = 7509;
                    else 
                    {
                        if (!Vision.ServerMode && !Vision.SetDataOnly)
                            status = this.VSet(EVisionProps.VP_CENTERPNTOBJRESULT, value);
                    }
                }
                // For example, value 0 on a V_EDGE object with RC70 support passes the range check
                // and is stored if VSet returns 0.
                if (status == 0)
                {
                    this.m_centerPntObjResult = value;
                    this.Changed = true;
                }
                else
                    Vision.RaiseError(status);
            }
        }
        /// <summary>
        /// Boolean settings use the SetProperty overload that takes no range.
        /// </summary>
        public bool CenterPntRotOffset
        {
            get
            {
                return m_centerPntRotOffset;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_CENTERPNTROTOFFSET, ref m_centerPntRotOffset, value);
            }
        }
        /// <summary>
        /// Virtual, so derived types can change how the center is applied. Here the double is kept
        /// and a rounded copy goes to the search window.
        /// </summary>
        public virtual double CenterX
        {
            get
            {
                return this.m_centerX;
            }
            set
            {
                int status;

                status = 0;
                if (!Vision.SetDataOnly && !Vision.ServerMode)
                    status = this.VSet(EVisionProps.VP_CENTERX, value);
                if (status == 0)
                {
                    // m_centerX keeps the exact double, while the search window only holds whole
                    // pixels.
                    this.m_centerX = value;
                    // Rounds half away from zero to whole pixels for the search window. For
                    // example, 2.5 gives 3 and -2.5 gives -3. The casts are needed because an int
                    // cast alone truncates toward zero.
                    if (this.m_centerX > 0)
                        this.m_searchWin.CenterX = (int) (this.m_centerX + .5);
                    else
                        this.m_searchWin.CenterX = (int) (this.m_centerX - .5);
                    // Changed is set after both the field and the window are updated, so the
                    // sequence sees a consistent state.
                    this.Changed = true;
                }
                else
                    Vision.RaiseError(status);
            }
        }
        /// <summary>
        /// Same pattern as CenterX, for the vertical coordinate and the window's CenterY.
        /// </summary>
        public virtual double CenterY
        {
            get
            {
                return this.m_centerY;
            }
            set
            {
                int status;

                status = 0;
                if (!Vision.SetDataOnly && !Vision.ServerMode)
                    status = this.VSet(EVisionProps.VP_CENTERY, value);
                if (status == 0)
                {
                    // m_centerY keeps the exact double; only the search window gets the rounded
                    // whole-pixel value.
                    this.m_centerY = value;
                    // Same half-away-from-zero rounding as CenterX; -7.6 gives -8.
                    if (this.m_centerY > 0)
                        this.m_searchWin.CenterY = (int) (this.m_centerY + .5);
                    else
                        this.m_searchWin.CenterY = (int) (this.m_centerY - .5);
                    this.Changed = true;
                }
                else
                    Vision.RaiseError(status);
            }
        }
        /// <summary>
        /// Marks the object as edited. Setting it true also marks the owning sequence changed,
        /// which the other setters use to push edits upward.
        /// </summary>
        public bool Changed
        {
            get
            {
                return m_changed;
            }
            set
            {
                bool changeTrue;

                changeTrue = true;
                // Changes are dropped entirely while loading or when either this object or its
                // sequence ignores changes, so even clearing the flag has no effect then. Only a
                // true value spreads to the sequence; false clears this object alone.
                if (!this.m_loading && !this.m_ignoreChange && !this.Sequence.IgnoreChange)
                {
                    // changeTrue is always true, so this only tests whether value is true.
                    if (value == changeTrue)
                        Sequence.Changed = true;
                    m_changed = value;
                }
            }
        }

        /// <summary>
        /// The enum is sent to the device as its Int32 value.
        /// </summary>
        public EColorMode ColorMode
        {
            get
            {
                return m_colorMode;
            }
            set
            {
                int status;

                status = 0;
                // ServerMode is tested twice, which adds nothing; the device is used only when
                // neither SetDataOnly nor ServerMode is on.
                if (!Vision.SetDataOnly && !Vision.ServerMode && !Vision.ServerMode)
                    status = this.VSet(EVisionProps.VP_COLORMODE, (Int32) value);
                if (status == 0)
                {
                    this.m_colorMode = value;
                    this.Changed = true;
                }
                else
                    Vision.RaiseError(status);
            }
        }

        /// <summary>
        /// Virtual; the base setter bounds Confusion to 0 through 1000.
        /// </summary>
        public virtual int Confusion
        {
            get
            {
                return m_confusion;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_CONFUSION, ref m_confusion, value, 0, 1000);
            }
        }
        /// <summary>
        /// Fractional bounds are passed here, 0 to 99.999, so SetProperty is called with double
        /// limits.
        /// </summary>
        public double ContourTolerance
        {
            get
            {
                return m_contourTolerance;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_CONTOURTOL, ref m_contourTolerance, value, 0, 99.999);
            }
        }

        #region Contrast
        /// <summary>
        /// Reads the integer Contrast of one result after the same one-based index conversion.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public int get_Contrast(int result)
        {
            int ret;
            // The last two CheckResult flags differ between getters: Found and FoundOnEdge pass
            // false for the first one, while the camera and length getters pass true for both.
            this.CheckResult(result, true, false);
            result--;
            ret = m_results[result].Contrast;
            return ret;
        }
        #endregion

        /// <summary>
        /// Both contrast settings are bounded to 0 through 255.
        /// </summary>
        public int ContrastTarget
        {
            get
            {
                return m_contrastTarget;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_CONTRAST_TARGET, ref m_contrastTarget, value, 0, 255);
            }
        }
        /// <summary>
        /// Same 0 to 255 bounds as ContrastTarget.
        /// </summary>
        public int ContrastVariation
        {
            get
            {
                return m_contrastVariation;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_CONTRAST_VARIATION, ref m_contrastVariation, value, 0, 255);
            }
        }
        /// <summary>
        /// A plain field: no device call, no range check and no Changed flag.
        /// </summary>
        public string CopyModelFile
        {
            get
            {
                return m_copyModelFile;
            }
            set
            {
                m_copyModelFile = value;
            }
        }
        /// <summary>
        /// Virtual plain field; setting it here neither calls the device nor marks the object
        /// changed.
        /// </summary>
        public virtual int CurrentModel
        {
            get
            {
                return m_currentModel;
            }
            set
            {
                m_currentModel = value;
            }
        }
        /// <summary>
        /// For example, with MaxNumberToFind at 5 a value of 6 is outside the bounds passed to
        /// SetProperty.
        /// </summary>
        public int CurrentResult
        {
            get
            {
                return m_currentResult;
            }
            set
            {
                // The upper limit follows MaxNumberToFind at the time of the set, so lowering that
                // later does not clamp an existing value.
                this.SetProperty(EVisionProps.VP_CURRESULT, ref m_currentResult, value, 1, this.MaxNumberToFind);
            }
        }
        /// <summary>
        /// Boolean setting stored through the SetProperty overload without a range.
        /// </summary>
        public bool DefectAreaExtended
        {
            get
            {
                return m_defectAreaExtended;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_DEFECTAREAEXTENDED, ref m_defectAreaExtended, value);
            }
        }

        #region DefectLevel
        /// <summary>
        /// Reads the DefectLevel of one result; it uses the same CheckResult flags as Contrast and
        /// FitError.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public double get_DefectLevel(int result)
        {
            double ret;
            this.CheckResult(result, true, false);
            result--;
            ret = m_results[result].DefectLevel;
            return ret;
        }
        #endregion

        /// <summary>
        /// Negative and positive defect thresholds are each bounded to 0 through 100.
        /// </summary>
        public int DefectLevelThreshNeg
        {
            get
            {
                return m_defectLevelThreshNeg;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_DEFECTLEVELTHRESHNEG, ref m_defectLevelThreshNeg, value, 0, 100);
            }
        }
        /// <summary>
        /// Same 0 to 100 bounds as DefectLevelThreshNeg, for the positive threshold.
        /// </summary>
        public int DefectLevelThreshPos
        {
            get
            {
                return m_defectLevelThreshPos;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_DEFECTLEVELTHRESHPOS, ref m_defectLevelThreshPos, value, 0, 100);
            }
        }
        /// <summary>
        /// Virtual. Like ColorMode, the condition repeats ServerMode, so the device is used only
        /// when neither mode flag is on.
        /// </summary>
        public virtual bool Directed
        {
            get
            {
                return m_directed;
            }
            set
            {
                int status;

                status = 0;
                // Status 7510 from the device is not an error here: the object is forced to
                // directed and still marked changed, whatever value was requested.
                if (!Vision.ServerMode && !Vision.SetDataOnly && !Vision.ServerMode)
                    status = this.VSet(EVisionProps.VP_DIRECTED, value);
                // A normal success stores the requested value, so false is kept as false.
                if (status == 0)
                {
                    this.m_directed = value;
                    this.Changed = true;
                }
                else if (status == 7510)
                {
                    this.m_directed = true;
                    this.Changed = true;
                }
                else
                    Vision.RaiseError(status);
            }
        }

        /// <summary>
        /// The enum goes to the device as Int32. There is no local check of the value, so only the
        /// device can reject it.
        /// </summary>
        public virtual EDirection Direction
        {
            get
            {
                return this.m_direction;
            }
            set
            {
                int status;

                status = 0;
                if (!Vision.ServerMode && !Vision.SetDataOnly)
                    status = this.VSet(EVisionProps.VP_DIRECTION, (Int32) value);
                if (status == 0)
                {
                    this.m_direction = value;
                    this.Changed = true;
                }
                else
                    Vision.RaiseError(status);
            }
        }
        /// <summary>
        /// A plain field with no device call and no Changed flag.
        /// </summary>
        public int DragStepNumber
        {
            get
            {
                return m_dragStepNumber;
            }
            set
            {
                m_dragStepNumber = value;
            }
        }

        #region CameraXYU
        /// <summary>
        /// The string holds four comma-separated fields: the found flag first, then the three
        /// coordinates.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public virtual string get_EdgeCameraXYU(int edgeResult)
        {
            // No edge results exist at this level: every index gives the false flag with zero
            // coordinates. Derived types override this.
            string ret = "";

            ret = Vision.GetSpelBoolStr(false) + ",0,0,0";
            return ret;
        }
        #endregion

        #region PixelXYU
        /// <summary>
        /// Same placeholder as get_EdgeCameraXYU, for pixel coordinates.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public virtual string get_EdgePixelXYU(int edgeResult)
        {
            string ret = "";

            ret = Vision.GetSpelBoolStr(false) + ",0,0,0";
            return ret;
        }
        #endregion

        #region RobotXYU
        /// <summary>
        /// Same placeholder as get_EdgeCameraXYU, for robot coordinates.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public virtual string get_EdgeRobotXYU(int edgeResult)
        {
            string ret = "";

            ret = Vision.GetSpelBoolStr(false) + ",0,0,0";
            return ret;
        }
        #endregion

        /// <summary>
        /// Bounded to 0 through 100 through SetProperty.
        /// </summary>
        public int EdgeThreshold
        {
            get
            {
                return m_edgeThreshold;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_EDGE_THRESHOLD, ref m_edgeThreshold, value, 0, 100);
            }
        }

        /// <summary>
        /// Offline or in server mode only the local switch below checks the value, because VSet is
        /// skipped.
        /// </summary>
        public EEdgeSort EdgeSort
        {
            get
            {
                return m_edgeSort;
            }
            set
            {
                int status;

                status = 0;
                if (!Vision.SetDataOnly && !Vision.ServerMode)
                    status = this.VSet(EVisionProps.VP_EDGE_SORT, (Int32) value);
                if (status == 0)
                {
                    // The device is called before the local enum check. A value the device accepts
                    // can still be rejected here with 7509 after it has already been sent.
                    switch (value)
                    {
                        case EEdgeSort.Score: case EEdgeSort.PositionPos: 
                        case EEdgeSort.PositionNeg: case EEdgeSort.Light: case EEdgeSort.Dark:
                        case EEdgeSort.Contrast: case EEdgeSort.Strength:
                            this.m_edgeSort = value;
                            this.Changed = true;
                            break;
                        // Any value outside the seven listed members, such as an out-of-range
                        // integer cast to EEdgeSort, ends here.
                        default:
                            status = 7509;
                            break;
                    }
                }
                if (status != 0)
                    Vision.RaiseError(status);
            }
        }
        /// <summary>
        /// Unlike EdgeSort there is no local check of the enum, so offline any value is stored.
        /// </summary>
        public EEdgeType EdgeType
        {
            get
            {
                return m_edgeType;
            }
            set
            {
                int status;

                status = 0;
                if (!Vision.SetDataOnly && !Vision.ServerMode)
                    status = this.VSet(EVisionProps.VP_EDGE_TYPE, (Int32) value);
                if (status == 0)
                {
                    this.m_edgeType = value;
                    this.Changed = true;
                }
                else
                    Vision.RaiseError(status);
            }
        }

        /// <summary>
        /// The field is passed with this. explicitly, but it is the same m_enabled field read
        /// below.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return m_enabled;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_ENABLED, ref this.m_enabled, value);
                // Disabling also forces design mode. This is checked against the stored field, so
                // it also happens when SetProperty left an earlier false in place.
                if (!this.m_enabled)
                    this.Mode = CVisionObject.EMode.Design;
            }
        }
        /// <summary>
        /// The range is fixed at 0 to 100, unlike CenterPntObjResult, whose lower limit depends on
        /// the object type.
        /// </summary>
        public int EndPntObjResult
        {
            get
            {
                return m_endPntObjResult;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_ENDPNTOBJRESULT, ref m_endPntObjResult, value, 0, 100);
            }
        }
        /// <summary>
        /// Mirrors CenterPointObject for the end point: a step number is stored and the step name
        /// is shown.
        /// </summary>
        public string EndPointObject
        {
            get
            {
                string ret = "None";

                // Step 0 reads back as "Screen", and the "None" default is never returned.
                if (this.m_endStep == 0)
                    ret = "Screen";
                else 
                    ret = (string) this.Sequence[this.m_endStep].Name;
                return ret;
            }
            set
            {
                int status;
                CVisionObject visObj = null;

                status = 0;
                if (!Vision.SetDataOnly && !Vision.ServerMode)
                    status = this.VSet(EVisionProps.VP_ENDPOINT, value);

                if (status == 0)
                {
                    // Case is ignored, as for the center point.
                    if (string.Compare(value, "Screen", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        this.m_endStep = 0;
                        // Choosing the screen resets the end result index to 1, even though 0 is
                        // also allowed by EndPntObjResult.
                        this.m_endPntObjResult = 1;
                    }
                    else
                    {
                        // The name is looked up in the owning sequence; a null result becomes
                        // status 7506 below.
                        visObj = this.Sequence[value];
                        if (visObj != null)
                            this.m_endStep = visObj.StepNumber;
                        else
                            status = 7506;
                    }
                    // Changed is set only when status is still 0 after the lookup.
                    if (status == 0)
                        this.Changed = true;
                }

                if (status != 0)
                    Vision.RaiseError(status);
            }
        }
        
        /// <summary>
        /// Where the value is checked depends on the mode: the device in normal mode, a local list
        /// in server mode, and nothing with SetDataOnly.
        /// </summary>
        public ELinePointType EndPointType
        {
            get
            {
                return m_endPointType;
            }
            set
            {
                int status;

                status = 0;
                // With SetDataOnly on, any value is stored without a check.
                if (!Vision.SetDataOnly)
                {
                    if (Vision.ServerMode)
                    {
                        switch (value)
                        {
                            // Server mode accepts only these eight members; any other value gives
                            // 7509.
                            case ELinePointType.Point: case ELinePointType.EndPoint: case ELinePointType.MidPoint: case ELinePointType.PerpToLine:
                            case ELinePointType.StartPoint: case ELinePointType.PerpToStart: case ELinePointType.PerpToMid: case ELinePointType.PerpToEnd:
                                break;
                            default:
                                status = 7509;
                                break;
                        }
                    }
                    else
                        status = this.VSet(EVisionProps.VP_ENDPOINTTYPE, (Int32) value);
                }
                if (status == 0)
                {
                    this.m_endPointType = value;
                    this.Changed = true;
                }
                else
                    Vision.RaiseError(status);
            }
        }
        /// <summary>
        /// Writes go by name through EndPointObject, so its device call and checks run.
        /// </summary>
        public int EndStep
        {
            get
            {
                return m_endStep;
            }
            set
            {
                // Step 0 maps to "Screen", so EndStep and EndPointObject stay in agreement.
                string objName = "None";

                if (value == 0)
                    objName = "Screen";
                else
                    objName = this.Sequence[value].Name;

                this.EndPointObject = objName;
            }
        }
        /// <summary>
        /// Colour settings also use the SetProperty overload without bounds.
        /// </summary>
        public System.Drawing.Color FailColor
        {
            get
            {
                return m_failColor;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_FAILCOLOR, ref this.m_failColor, value);
            }
        }
        /// <summary>
        /// Boolean setting stored through SetProperty.
        /// </summary>
        public bool FillHoles
        {
            get
            {
                return m_fillHoles;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_FILLHOLES, ref this.m_fillHoles, value);
            }
        }

        #region FitError
        /// <summary>
        /// Reads the FitError of one result after the one-based conversion.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public double get_FitError(int result)
        {
            double ret;
            this.CheckResult(result, true, false);
            result--;
            ret = m_results[result].FitError;
            return ret;
        }
        #endregion

        /// <summary>
        /// Bounded to 0 through 999.
        /// </summary>
        public double FittingThreshold
        {
            get
            {
                return m_fittingThreshold;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_FITTINGTHRESHOLD, ref m_fittingThreshold, value, 0, 999);
            }
        }

        #region Found
        /// <summary>
        /// Found and FoundOnEdge pass false for both CheckResult flags, unlike the measurement
        /// getters.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool get_Found(int result)
        {
            bool ret;
            this.CheckResult(result, false, false);
            result--;
            ret = m_results[result].Found;
            return ret;
        }
        #endregion

        #region FoundOnEdge
        /// <summary>
        /// Same checks as get_Found, reading the FoundOnEdge member.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool get_FoundOnEdge(int result)
        {
            bool ret;
            this.CheckResult(result, false, false);
            result--;
            ret = m_results[result].FoundOnEdge;
            return ret;
        }
        #endregion

        /// <summary>
        /// In server mode only LightGreen and DarkGreen are accepted, each mapped to the
        /// System.Drawing colour of the same name.
        /// </summary>
        public EFoundColor FoundColor
        {
            get
            {
                return m_foundColor;
            }
            set
            {
                int status;
                System.Drawing.Color tmpColor;

                status = 0;
                // Starts as the default Color and is replaced only in the server-mode branch.
                tmpColor = new System.Drawing.Color();
                if (!Vision.SetDataOnly)
                {
                    if (Vision.ServerMode)
                    {
                        switch (value)
                        {
                            case EFoundColor.LightGreen:
                                tmpColor = System.Drawing.Color.LightGreen;
                                break;
                            case EFoundColor.DarkGreen:
                                tmpColor = System.Drawing.Color.DarkGreen;
                                break;
                            default:
                                status = 7509;
                                break;
                        }
                    }
                    else
                        status = this.VSet(EVisionProps.VP_FOUNDCOLOR, (Int32) value);
                }
                if (status == 0)
                {
                    this.m_foundColor = value;
                    // passColor is overwritten on every successful set. When the value went
                    // through VSet or SetDataOnly is on, tmpColor is still the default Color, so
                    // passColor becomes the empty color.
                    this.m_passColor = tmpColor;
                    this.Changed = true;
                }
                else
                    Vision.RaiseError(status);
            }
        }
        /// <summary>
        /// Frame links to another step by name like the center and end points, but step 0 is "None"
        /// and there is no result index reset.
        /// </summary>
        public string Frame
        {
            get
            {
                string ret = "None";

                // For the frame, step 0 means no frame, named "None", unlike the screen used by
                // the center and end points.
                if (this.m_frameStep == 0)
                    ret = "None";
                else 
                    ret = (string) this.Sequence[this.m_frameStep].Name;
                return ret;
            }
            set
            {
                int status;
                CVisionObject visObj = null;

                status = 0;
                if (!Vision.SetDataOnly && !Vision.ServerMode)
                    status = this.VSet(EVisionProps.VP_FRAME, value);

                if (status == 0)
                {
                    // "None" is matched without regard to case and clears the link to step 0.
                    if (string.Compare(value, "None", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        this.m_frameStep = 0;
                    }
                    else
                    {
                        // Any other name must exist in the sequence, or status becomes 7506.
                        visObj = this.Sequence[value];
                        if (visObj != null)
                            this.m_frameStep = visObj.StepNumber;
                        else
                            status = 7506;
                    }
                    if (status == 0)
                        this.Changed = true;
                }

                if (status != 0)
                    Vision.RaiseError(status);
            }
        }
        /// <summary>
        /// Which result of the frame step is used. The upper limit is fixed at 100.
        /// </summary>
        public int FrameResult
        {
            get
            {
                return m_frameResult;
            }
            set
            {
                int minValue;

                // Result 0 is allowed only when the object can multi-search. Otherwise the range
                // starts at 1. Either way the upper limit is 100.
                if (this.CanMultipleSearch)
                    minValue = 0;
                else
                    minValue = 1;
                this.SetProperty(EVisionProps.VP_FRAMERESULT, ref m_frameResult, value, minValue, 100);
            }
        }
        /// <summary>
        /// Writes go by name through Frame, so 0 becomes "None" before the setter runs.
        /// </summary>
        public int FrameStep
        {
            get
            {
                return m_frameStep;
            }
            set
            {
                string objName = "None";

                if (value == 0)
                    objName = "None";
                else
                    objName = this.Sequence[value].Name;

                this.Frame = objName;
            }
        }
        /// <summary>
        /// These four vector values are stored even when the camera lacks RC720 support, and VSet
        /// is then skipped.
        /// </summary>
        public double FrameVectorAngle1
        {
            get
            {
                return m_frameVectorAngle1;
            }
            set
            {
                // Stored first and sent only to cameras with RC720 support. The VSet status is
                // ignored and Changed is not set.
                this.m_frameVectorAngle1 = value;
                if (this.Sequence.CameraSupportedVersions.RC720)
                    this.VSet(EVisionProps.VP_FRAMEVECTORANGLE1, value);
            }
        }
        /// <summary>
        /// Same store-then-optional-send pattern as FrameVectorAngle1.
        /// </summary>
        public double FrameVectorAngle2
        {
            get
            {
                return m_frameVectorAngle2;
            }
            set
            {
                this.m_frameVectorAngle2 = value;
                if (this.Sequence.CameraSupportedVersions.RC720)
                    this.VSet(EVisionProps.VP_FRAMEVECTORANGLE2, value);
            }
        }
        /// <summary>
        /// Same store-then-optional-send pattern as FrameVectorAngle1, for the first length.
        /// </summary>
        public double FrameVectorLength1
        {
            get
            {
                return m_frameVectorLength1;
            }
            set
            {
                this.m_frameVectorLength1 = value;
                if (this.Sequence.CameraSupportedVersions.RC720)
                    this.VSet(EVisionProps.VP_FRAMEVECTORLENGTH1, value);
            }
        }
        /// <summary>
        /// Same store-then-optional-send pattern as FrameVectorAngle1, for the second length.
        /// </summary>
        public double FrameVectorLength2
        {
            get
            {
                return m_frameVectorLength2;
            }
            set
            {
                this.m_frameVectorLength2 = value;
                if (this.Sequence.CameraSupportedVersions.RC720)
                    this.VSet(EVisionProps.VP_FRAMEVECTORLENGTH2, value);
            }
        }

        /// <summary>
        /// Same three-way check as EndPointType: device in normal mode, a local list in server
        /// mode, and none with SetDataOnly.
        /// </summary>
        public EGraphics Graphics
        {
            get
            {
                return m_graphics;
            }
            set
            {
                int status;

                status = 0;
                if (!Vision.SetDataOnly)
                {
                    if (Vision.ServerMode)
                    {
                        switch (value)
                        {
                            // Server mode accepts only All, Position and None; any other value
                            // gives 7509.
                            case EGraphics.All: case EGraphics.Position: case EGraphics.None:
                                break;
                            default:
                                status = 7509;
                                break;
                        }
                    }
                    else
                        status = this.VSet(EVisionProps.VP_GRAPHICS, (Int32) value);
                }
                if (status == 0)
                {
                    this.m_graphics = value;
                    this.Changed = true;
                }
                else
                    Vision.RaiseError(status);
            }
        }

        /// <summary>
        /// Virtual and read-only; whether device is asked depends on OffLineMode and ServerMode.
        /// </summary>
        public virtual bool HasDontCares
        {
            get
            {
                int status;
                bool ret;

                // Offline, no device is asked and the answer is always false.
                if (Vision.OffLineMode)
                    ret = false;
                else
                {
                    // Outside server mode the flag is refreshed from the device on every read, and
                    // a failed read raises the error but still returns the cached field. In server
                    // mode only the cached field is returned.
                    if (!Vision.ServerMode)
                    {
                        // VGet writes the device's answer straight into m_hasDontCares through the
                        // ref argument.
                        status = this.VGet(EVisionProps.VP_HASDONTCARES, ref this.m_hasDontCares);
                        if (status != 0)
                            Vision.RaiseError(status);
                    }
                    ret = this.m_hasDontCares;
                }
                return ret;
            }
        }

        /// <summary>
        /// Read-only view of m_hasModel; nothing in this part of the class assigns it.
        /// </summary>
        public virtual bool HasModel
        {
            get
            {
                return m_hasModel;
            }
        }

        /// <summary>
        /// Read-only view of m_hasModelWindow; nothing here assigns it.
        /// </summary>
        public virtual bool HasModelWindow
        {
            get
            {
                return m_hasModelWindow;
            }
        }

        /// <summary>
        /// Uses the run-time step and result fields (m_runFrameStep and the others), not the
        /// design-time ones set by Frame and CenterPointObject.
        /// </summary>
        public virtual bool HasMultipleSearch
        {
            get
            {
                bool ret;
                int cmd;

                cmd = 0;
                // A result index of 0 on a linked frame or center step at run time means all
                // results are searched. Either link alone makes this true; for example,
                // runFrameStep 3 with runFrameResult 0 gives true.
                if (this.m_runFrameStep > 0 && this.m_runFrameResult == 0)
                    cmd = 1;
                else if (this.m_runCenterStep > 0 && this.m_runCenterPntObjResult == 0)
                    cmd = 1;
                // cmd works only as a 0 or 1 flag turned into the bool result.
                ret = cmd != 0;
                return ret;
            }
        }

        /// <summary>
        /// Read-only flag; HasRobotToolXYUResult builds on it.
        /// </summary>
        public bool HasPixelXYUResult
        {
            get
            {
                return m_hasPixelXYUResult;
            }
        }

        /// <summary>
        /// Read-only view of m_hasResults; nothing here assigns it.
        /// </summary>
        public bool HasResults
        {
            get
            {
                return m_hasResults;
            }
        }

        /// <summary>
        /// For example, with pixel results present but the calibration at CalIndex not a
        /// robot-camera one, the result is false.
        /// </summary>
        public bool HasRobotToolXYUResult
        {
            get
            {
                bool ret;
                CCalib cal = null;

                // Depends on the sequence's calibration: the result exists only with pixel results
                // and a robot-camera calibration at CalIndex. A null calibration gives false.
                cal = this.Sequence.Project.get_Calibs(this.Sequence.CalIndex);
                if (m_hasPixelXYUResult && cal != null && cal.IsRobotCameraCal)
                    ret = true;
                else
                    ret = false;
                return ret;
            }
        }

        /// <summary>
        /// Read-only view of m_hasSearchWindow; nothing here assigns it.
        /// </summary>
        public virtual bool HasSearchWindow
        {
            get
            {
                return m_hasSearchWindow;
            }
        }

        /// <summary>
        /// A plain field: no device call and no Changed flag.
        /// </summary>
        public bool Hidden
        {
            get
            {
                return m_hidden;
            }
            set
            {
                m_hidden = value;
            }
        }

        /// <summary>
        /// The Changed setter reads this field, so while it is true edits do not mark this object
        /// or its sequence.
        /// </summary>
        public bool IgnoreChange
        {
            get
            {
                return m_ignoreChange;
            }
            set
            {
                m_ignoreChange = value;
            }
        }

        /// <summary>
        /// The new buffer number is stored in every mode; the extra work below runs only in server
        /// mode.
        /// </summary>
        public virtual unsafe int ImageBuffer
        {
            get
            {
                return m_imageBuffer;
            }
            set
            {
                CCamera cam = null;

                this.m_imageBuffer = value;
                // Only in server mode, and only for a local or virtual camera, are the image
                // buffer handles refetched for the new buffer number. Network cameras leave them
                // unchanged.
                if (Vision.ServerMode)
                {
                    // The camera is found by the sequence's camera number. A null camera leaves
                    // the handles as they were.
                    cam = Sequence.Project.get_Cameras(Sequence.Camera);
                    if (cam != null)
                    {
                        if (!cam.IsNetworkCamera || cam.IsVirtual)
                        {
                            this.m_mivolixImageBuffer = this.Sequence.Project.GetEILImageBuffer(cam, this.m_imageBuffer);
                            this.m_mivolixColorImageBuffer = this.Sequence.Project.GetEILColorImageBuffer(cam, this.m_imageBuffer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Also updates the search window's EndOffset from the stored field after SetProperty.
        /// </summary>
        public double InspectEndOffset
        {
            get
            {
                return m_inspectEndOffset;
            }
            set
            {
                // CheckNewEndOffset lets the search window veto an end offset before the value is
                // stored.
                if (value < 0 || value > 9999 || !m_searchWin.CheckNewEndOffset(value))
                    Vision.RaiseError(7509);
                this.SetProperty(EVisionProps.VP_INSPECTENDOFFSET, ref this.m_inspectEndOffset, value, 0, 9999);
                // Copies the stored field, so the window holds whatever value SetProperty left in
                // place.
                m_searchWin.EndOffset = this.m_inspectEndOffset;
            }
        }

        public double InspectStartOffset
        {
            get
            {
                return m_inspectStartOffset;
            }
            set
            {
                // Same pattern as InspectEndOffset: the range check and CheckNewStartOffset come
                // first, then SetProperty, then the window copies the stored field.
                if (value < 0 || value > 9999 || !m_searchWin.CheckNewStartOffset(value))
                    Vision.RaiseError(7509);
                this.SetProperty(EVisionProps.VP_INSPECTSTARTOFFSET, ref this.m_inspectStartOffset, value, 0, 9999);
                // Copies from the field, not from value, so the window matches the kept offset
                // even if SetProperty refused the new one.
                m_searchWin.StartOffset = this.m_inspectStartOffset;
            }
        }

        /// <summary>
        /// A plain flag with no device call and no Changed flag.
        /// </summary>
        public bool IsTempCopy
        {
            get
            {
                return m_isTempCopy;
            }
            set
            {
                m_isTempCopy = value;
            }
        }
        /// <summary>
        /// Colour stored through SetProperty; the run-time copy below is then updated.
        /// </summary>
        public System.Drawing.Color LabelBackColor
        {
            get
            {
                return m_labelBackColor;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_LABELBACKCOLOR, ref this.m_labelBackColor, value);
                // The run-time label color follows the design value on every set.
                m_runLabelBackColor = m_labelBackColor;
            }
        }

        #region Length
        /// <summary>
        /// Reads the Length of one result, with CheckResult flags true and true like the camera
        /// getters.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public double get_Length(int result)
        {
            double ret;
            this.CheckResult(result, true, true);
            result--;
            ret = m_results[result].Length;
            return ret;
        }
        #endregion

        /// <summary>
        /// Boolean setting stored through SetProperty.
        /// </summary>
        public bool LineFitEnabled
        {
            get
            {
                return m_lineFitEnabled;
            }
            set
            {
                this.SetProperty(EVisionProps.VP_LINEFITENABLED, ref m_lineFitEnabled, value);
            }
        }
        /// <summary>
        /// The enum goes to the device as Int32, and there is no local check of the value.
        /// </summary>
        public ELuminanceCorrection LuminanceCorrection
        {
            get
            {
                return m_luminanceCorrection;
            }
            set
            {
                int status;

                status = 0;
                if (!Vision.SetDataOnly && !Vision.ServerMode)
                    status = this.VSet(EVisionProps.VP_LUMINANCECORRECTION, (Int32) value);
                if (status == 0)
                {
                    this.m_luminanceCorrection = value;
                    this.Changed = true;
                }
                else
                    Vision.RaiseError(status);
            }
        }

        /// <summary>
        /// For example, with m_minArea at 100, setting 50 gives 7509 and leaves m_maxArea
        /// unchanged.
        /// </summary>
        public int MaxArea
        {
            get
            {
                return m_maxArea;
            }
            set
            {
                int status;

                status = 0;
                if (!Vision.SetDataOnly)
                {
                    // The check against m_minArea is skipped when SetDataOnly is on, so loaded
                    // data may store a max below the min.
                    if (value < this.m_minArea)
                        status = 7509;
                    else 
                    {
                        // In server mode the min-area check still runs but the device write is
                        // skipped.
                        if (!Vision.ServerMode)
                            status = this.VSet(EVisionProps.VP_MAXAREA, value);
                    }
                }
                if (status == 0)
                {
                    this.m_maxArea = value;
                    this.Changed = true;
                }
                else
                    Vision.RaiseError(status);
            }
        }

        #region MaxError
        /// <summary>
        /// Reads the MaxError of one result after the one-based conversion.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public double get_MaxError(int result)
        {
            double ret;
            this.CheckResult(result, true, false);
            result--;
            ret = m_results[result].MaxError;
            return ret;
        }
        #endregion

        /// <summary>
        /// Virtual and read-only here; nothing in this part of the class assigns m_maxAngleRange.
        /// </summary>
        public virtual double MaxAngleRange
        {
            get
            {
                return this.m_maxAngleRange;
            }
        }

        /// <summary>
        /// For example, a camera height of 1536 gives 2048 and 3000 gives 3000.
        /// </summary>
        public virtual int MaxModelHeight
        {
            get
            {
                int ret;

                // Never below 2048; larger camera heights raise the limit to the camera's own
                // size.
                if (CCameraDef.MaxVideoHeight >= 2048)
                    ret = CCameraDef.MaxVideoHeight;
                else
                    ret = 2048;
                return ret;
            }
        }

        /// <summary>
        /// For example, a camera width of 1920 gives 2048 and 4096 gives 4096.
        /// </summary>
        public virtual int MaxModelWidth
        {
            get
            {
                int ret;

                // Same lower bound of 2048 as MaxModelHeight, applied to width.
                if (CCameraDef.MaxVideoWidth >= 2048)
                    ret = CCameraDef.MaxVideoWidth;
                else
                    ret = 2048;
                return ret;
            }
        }
        /// <summary>
        /// Read-only here. CurrentResult uses it as its upper bound.
        /// </summary>
        public virtual int MaxNumberToFind
        {
            get
            {
                return m_maxNumberToFind;
            }
        }
        /// <summary>
        /// Read-only view of m_minAngleRange; nothing here assigns it.
        /// </summary>
        public double MinAngleRange
        {
            get
            {
                return m_minAngleRange;
            }
        }
    }
}

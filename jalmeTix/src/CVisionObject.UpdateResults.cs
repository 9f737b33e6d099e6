/*
 * Keeps a vision object's camera-facing state in step with the editor. It builds property rows for
 * angle and center-point references and refreshes run-time results: display settings are copied
 * into run fields, pixel results are converted to camera and robot coordinates through a completed
 * calibration, then results are sorted and stats recomputed. It also pushes search-window changes
 * to the camera and wraps typed get/set calls that forward to Sequence under this object's Name.
 * The conversion in UpdateResults must run before sorting, because the camera and robot sort keys
 * read the converted values.
 */
using beldaNor;
using jalmeTix;


namespace jalmeTix {
/// <summary>
/// 	This is the base class for all v+ vision objects. These classes are really
/// 	just view classes that wrap the VPL api to vision objects. Most of the
/// 	members are protected.
/// </summary>
/// <seealso cref="EObjectTypes"/>
/// <seealso cref="CVision"/>
/// <seealso cref="CVColorBinary"/>	
/// <seealso cref="CVEdgeExtractor"/>	
/// <seealso cref="CVFeatureFinder"/>	
/// <seealso cref="CVIntensityLine"/>	
/// <seealso cref="CVObjectFinder"/>	
/// <seealso cref="CVPoint"/>	
/// <seealso cref="CVResults"/>	
/// <seealso cref="CVShape"/>	
/// <seealso cref="CVStandard"/>	
/// <seealso cref="CVString"/>	
/// <seealso cref="ecLogger"/>
/// <seealso cref="IVision"/>	
public partial class CVisionObject
{
	// methods
	//---------------------

	protected void AddAngleObjectProps(CVisProperties props)
	{
		CMyProperty prop = null;

		prop = props.Create(1400, "AngleObject", 
			0x427B, 0x1202, m_angleStep);
		prop.ValueText = AngleObject; prop.Relation = EPropRelation.Parent;

		// read-only (ie data output)
		prop = props.Create(1450, "Result", "AngleObjResult", 
			0x6216, 0x1388, EPropRelation.Child, m_angleObjResult);
		// A result of zero is shown as "All"; any other value is shown as its number, so 3 gives
		// "3".
		prop.ValueText = (m_angleObjResult == 0) ? "All" : 
			string.Format("{0}", m_angleObjResult) ;
	}

	protected void AddCenterPointProps(CVisProperties props)
	{
		CMyProperty prop = null;

		prop = props.Create(5300, "CenterPointObject", "CenterPointObject", 
			0x3AAE, 0x121A, EPropRelation.Parent, m_centerStep);
		prop.ValueText = CenterPointObject; 

		// read-only (ie data output)
		prop = props.Create(5400, "Result", "CenterPntObjResult", 
			0x3AFC, 0x121B, EPropRelation.Child, m_centerPntObjResult);
		prop.ValueText = (m_centerPntObjResult == 0) ? "All" : 
			string.Format("{0}", m_centerPntObjResult) ;

		// The offset rows are created and not kept, since their text needs no override.
		props.Create(5100, "OffsetX", "CenterPntOffsetX", 
			0x426F, 0x1218, EPropRelation.Child, 
			m_centerOffsetX, "pixels");

		// read-only (ie data output)
		props.Create(5200, "OffsetY", "CenterPntOffsetY", 
			0x4270, 0x1219, EPropRelation.Child, 
			m_centerOffsetY, "pixels");

		SSupportVersions ver = Sequence.CameraSupportedVersions;
		// RotateOffset is listed only when the camera supports RC70 and the object is not a text
		// object.
		if(ver.RC70 && ObjectType != EObjectTypes.V_TEXT)
		{
			// read-only (ie data output)
			props.Create(5450, "RotateOffset", "CenterPntRotOffset", 
				0x3C2E, 0x131F, EPropRelation.Child, 
				m_centerPntRotOffset);
		}
	}

	/// <summary>
    /// force update of run info used by the custom Vision Sequence editor
    /// </summary>
	public virtual void UpdateResults()
	{
		int ii;
		bool swap = false;
		CCalib calib = null;
		int calIndex;
		bool doSort, more;
		bool calFound = false;
		bool rFound = false;

		rFound = false;

		// Design-time display settings are copied into the run fields so the editor shows the
		// settings that were in effect for this run.
		m_runCaption = m_caption;
		m_runEdgeType = m_edgeType;
		m_runFailColor = m_failColor;
		m_runLabelBackColor = m_labelBackColor;
		m_runPassColor = m_passColor;
		m_runGraphics = m_graphics;
		
		UpdatePassedResult();
		
		double x, y, u;
		
		calIndex = Sequence.CalIndex;
		// Conversion happens only for an index above zero whose calibration exists and is
		// complete; otherwise calFound stays false.
		if (calIndex > 0)
		{
			calib = (CCalib)Sequence.Project.get_Calibs(calIndex);
			if(calib != null && calib.CalComplete)
			{
				calFound = true;
	
				for (ii=0; ii < m_numOfResults; ii++) 
				{
					// Results that were not found keep whatever camera and robot values they
					// already held.
					if(!m_results[ii].Found)
						continue;
						
					calib.PixelToCameraWorld(m_results[ii].PixelX, m_results[ii].PixelY, 
					ref m_results[ii].CameraX, ref m_results[ii].CameraY);
						
					if(ObjectType == EObjectTypes.V_LINEINSPECTOR || 
						ObjectType == EObjectTypes.V_ARCINSPECTOR)
					{
						// For line and arc inspectors the length uses the X scale only, so 50
						// pixels at 0.2 mm per pixel gives 10.
						m_results[ii].Length = m_results[ii].PixelLength * calib.XmmPerPixel;
					}

					// Only the listed orientations yield robot coordinates and set rFound; for any
					// other orientation the robot fields are left untouched.
					switch(calib.CameraOrientation)
					{
						case CCalib.ECameraOrientation.FixedDownward:
						case CCalib.ECameraOrientation.FixedUpward:
						case CCalib.ECameraOrientation.MobileJ2:
						case CCalib.ECameraOrientation.MobileJ4:
						case CCalib.ECameraOrientation.MobileJ5:
						case CCalib.ECameraOrientation.MobileJ6:
						case CCalib.ECameraOrientation.Conveyor:
							rFound = true;

							x = m_results[ii].PixelX;
							y = m_results[ii].PixelY;
							u = m_results[ii].Angle;

							// x, y and u start as the pixel position and angle and are replaced in
							// place by robot world values relative to the camera link frame.
							calib.GetRobotWorldCoords(Sequence.CameraLinkFrame, 
								ref x, ref y, ref u);

							m_results[ii].RobotX  = x;
							m_results[ii].RobotY  = y;
							m_results[ii].RobotU  = u;
						
							break;
					}
				}
			}
		}

		// sort then find stats
		// --------------------------
		if (m_numberFound > 1) 
		{
			// With zero or one found result there is nothing to order. Camera and robot keys are
			// sorted only when those coordinates were actually computed.
			doSort = true;
			switch(m_sort) 
			{
				case ESort.None:
					doSort = false;
					break;
				case ESort.PixelX:
				case ESort.PixelY:
				case ESort.PixelXY:
					break;
				case ESort.CameraX:
				case ESort.CameraY:
				case ESort.CameraXY:
					doSort = calFound;
					break;
				case ESort.RobotX:
				case ESort.RobotY:
				case ESort.RobotXY:
					doSort = rFound;
					break;
			}

			if(doSort)
			{
				// This is a bubble sort into ascending order that repeats passes until one makes
				// no swap; equal keys are never swapped, so ties keep their order.
				do 
				{
					more = false;
					// Only the first m_numberFound entries take part, not all m_numOfResults.
					for (ii=1; ii < m_numberFound; ii++) 
					{
						// Each case label names the member just before the real key, as the
						// trailing comments show. For example, m_sort of PixelY makes m_sort - 1
						// equal PixelX, which selects the PixelY comparison. This holds only while
						// ESort members are consecutive in this order.
						switch(m_sort - 1) 
						{
							case ESort.None:			// PixelX
								swap = (m_results[ii].PixelX < m_results[ii-1].PixelX) ? true : false;
								break;
							
							case ESort.PixelX:			// PixelY
								swap = (m_results[ii].PixelY < m_results[ii-1].PixelY) ? true : false;
								break;
							
							case ESort.PixelY:			// XY
								// The XY keys compare the product of X and Y, so (2,10) with
								// product 20 sorts ahead of (5,5) with product 25.
								swap = (m_results[ii].PixelX * m_results[ii].PixelY < 
									 m_results[ii-1].PixelX * m_results[ii-1].PixelY)     
									? true : false;
								break;
							
							case ESort.PixelXY:			// CameraX
 								swap = (m_results[ii].CameraX < m_results[ii-1].CameraX) ? true : false;
								break;
							
							case ESort.CameraX:			// CameraY
								swap = (m_results[ii].CameraY < m_results[ii-1].CameraY) ? true : false;
								break;
							
							case ESort.CameraY:			// CameraXY
								swap = (m_results[ii].CameraX * m_results[ii].CameraY < 
									 m_results[ii-1].CameraX * m_results[ii-1].CameraY)
									? true : false;
								break;
							
							case ESort.CameraXY:			// RobotX
								swap = (m_results[ii].RobotX < m_results[ii-1].RobotX) ? true : false;
								break;
							
							case ESort.RobotX:			// RobotY
								swap = (m_results[ii].RobotY < m_results[ii-1].RobotY) ? true : false;
								break;
							
							case ESort.RobotY:			// RobotXY
								swap = (m_results[ii].RobotX * m_results[ii].RobotY < 
									 m_results[ii-1].RobotX * m_results[ii-1].RobotY)
									? true : false;
								break;
						}
						
						if(swap) 
						{
							swap = false;
							// Adjacent entries are exchanged, and more forces another full pass.
							SwapResults(ii-1, ii);
							more = true;
						}
					}
				}while(more);
			}
		}
		
		// Stats are refreshed after sorting, even when no calibration was applied.
		Stats.UpdateStats(this);
	}
	
	/// <summary>
    /// Update the search window for this object after the user repositions or resizes the window
    /// </summary>
	/// <seealso cref="UpdateSearchWin()"/>
	public void UpdateSearchWin(CVisWindow win)
	{		
		int er = 0;

		// In data-only mode nothing is sent to the camera; er stays 0, so the local window is
		// still updated.
		if(!Vision.SetDataOnly)
		{
			SSupportVersions ver = Sequence.CameraSupportedVersions;
			// RC70 cameras take a point as separate X and Y writes, and Y is sent only if X
			// succeeded; other objects send the window's own string. Older cameras get
			// "left,top,width,height", for example "10,20,100,50".
			if(ver.RC70)
			{
				switch(ObjectType)
				{
					case EObjectTypes.V_POINT:
						{
							CVPoint pt = (CVPoint)this;
							er = VSet(EVisionProps.VP_X, pt.X.ToString());
							if(er == 0)
								er = VSet(EVisionProps.VP_Y, pt.Y.ToString());
						}
						break;
					default:
						er = VSet(EVisionProps.VP_SWIN_ANY2, win.ToString());
						break;
				}
			}
			else er = VSet(EVisionProps.VP_SWIN_ANY, string.Format("{0},{1},{2},{3}", 
				win.Left, win.Top, win.Width, win.Height));
		}
		// On a camera error the local window is left unchanged.
		if(er != 0)	Vision.RaiseError(er);
		else 
		{
			// The copy is skipped when win is m_searchWin itself, as it is in the parameterless
			// overload.
			if(win != m_searchWin)
				m_searchWin.Copy(win);
		}
	}
	
	/// <summary>
    /// Update the search window for this object after the user repositions or resizes the window
    /// </summary>
	/// <seealso cref="UpdateSearchWin(CVisWindow)"/>
	public void UpdateSearchWin()
	{
		// Re-sends the current window to the camera, for instance after it was edited directly.
		UpdateSearchWin(m_searchWin);
	}
	
	public void UpdateSWinMinHeightWidth()
	{
		switch(ObjectType)
		{
			case EObjectTypes.V_BOXFINDER:
				// A box finder needs room for both opposite search lengths plus a 20-pixel margin,
				// so lengths 30 and 40 give a minimum height of 90. A corner finder uses twice
				// each length plus 10, so 25 gives 70.
				m_searchWin.MinHeight = (int)(m_searchLength2 + m_searchLength4 + 20);
				m_searchWin.MinWidth  = (int)(m_searchLength1 + m_searchLength3 + 20);
				break;
			case EObjectTypes.V_CORNERFINDER:
				m_searchWin.MinHeight = (m_searchLength2 + 10) * 2;
				m_searchWin.MinWidth = (m_searchLength1 + 10) * 2;
				break;
		}
	}
	
	/// <summary>
	/// The get overloads pass this object's Name to Sequence and return its error code unchanged.
	/// </summary>
	public int VGet(EVisionProps propCode, ref string value)
	{
		return Sequence.VGet(Name, propCode, ref value);
	}

	public int VGet(EVisionProps propCode, ref int value)
	{
		return Sequence.VGet(Name, propCode, ref value);
	}

	public int VGet(EVisionProps propCode, ref double value)
	{
		return Sequence.VGet(Name, propCode, ref value);
	}
	
	public int VGet(EVisionProps propCode, ref bool value)
	{
		return Sequence.VGet(Name, propCode, ref value);
	}
	
	public int VSet(EVisionProps propCode, string value)
	{	
		int er = 0;
		// When the object is not in the camera or vision is offline, nothing is written and 0 is
		// returned, so callers treat the set as successful.
		if(NotInCamera || Vision.OffLineMode)
			return er;

		er = Sequence.VSet(Name, propCode, value);
		return er;
	}

	public int VSet(EVisionProps propCode, int value)
	{
		int er = 0;
		if(NotInCamera || Vision.OffLineMode)
			return er;
	
		er = Sequence.VSet(Name, propCode, value);
		return er;
	}

	public int VSet(EVisionProps propCode, double value)
	{
		int er = 0;
		if(NotInCamera || Vision.OffLineMode)
			return er;

		er = Sequence.VSet(Name, propCode, value);
		return er;
	}
	
	public int VSet(EVisionProps propCode, bool value)
	{
		int er = 0;
		if(NotInCamera || Vision.OffLineMode)
			return er;

		er = Sequence.VSet(Name, propCode, value);
		return er;
	}

	/// <summary>
	/// Writes the result data from the vision sequence commands daata window func
	/// </summary>
	/// <seealso cref="UpdateResults()"/>
	public virtual int WriteResultData(ref int index, string[] dataLines) 
	{
		// The base version writes nothing, leaves index unchanged and returns 0; derived objects
		// override it to emit their own lines.
		return 0;
	}

}	// end class

}	// end ns

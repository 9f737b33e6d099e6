/*
 * Saves and pushes the vision's configuration and tears it down. Camera hardware settings go to
 * VisHWConfig.dat through a temporary file, with each colour camera's white-balance gains taken
 * from the live camera, the previous file or the camera definition's defaults. ServerVSet and
 * ServerVGet find a calibration, sequence or step by name and reach its property by numeric code
 * through reflection. UpdateNetworkCameraFiles prepares, uploads and loads a project on network
 * cameras in three ordered passes. Several methods send a request to the camera's NetworkCamera
 * when it is a real network camera and to ServerIF otherwise.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;


using System.Runtime.InteropServices;



using beldaNor;
using jalmeTix;

using ProcessClient;




namespace jalmeTix
{
    public partial class CVision
    {

    	/// <summary>
    	/// Writes every camera's settings under a numbered section, then replaces VisHWConfig.dat
    	/// with the result. newConfig true stops gains being read from connected cameras, so they
    	/// come from the old file or the defaults. Returns 0, or e_INTERNAL_ERROR when no temporary
    	/// file exists to copy.
    	/// </summary>
    	public int SaveHardwareConfig([MarshalAs(UnmanagedType.U1)] bool newConfig)
		{
        	int SaveHardwareConfigRet = 0;
			int cnt = 0;
			CCamera c=null;			
			CWBCommon fs= new CWBCommon();
			string tag;
			CWBCommon fsOld=null;

			
			int curR = 0, curG = 0, curB = 0;
			int wbError = 0;
			bool gotCurrents = false;
			string oldFile=null;
			string tmpFile=null;
            string oldCameraID = null;
            FileInfo fi=null;

			// Both paths are plain concatenations, so m_visionDriveAndPath has to end with a
			// directory separator.
			tmpFile = m_visionDriveAndPath + "VisHWConfig.dat" + ".tmp";
			oldFile = m_visionDriveAndPath + "VisHWConfig.dat";

			fi = new FileInfo(tmpFile);
			// Removes a temporary file left by an earlier run before it is reopened;
			// FileInfo.Delete does nothing when the file is absent.
			fi.Delete();

			// The old file is opened only to read earlier gains. If it cannot be opened, fsOld is
			// disposed and set to null, and the lookup below is skipped.
			if (File.Exists(oldFile))
			{
				fsOld = new CWBCommon();
				if (fsOld.EnvOpenFile(oldFile)==false)
				{
					if (fsOld is IDisposable)
					{
						((IDisposable)(fsOld)).Dispose();
					}
					fsOld=null;	
				} 
			}
			
			// If the temporary file cannot be opened, no keys are written and the cameras' Changed
			// flags stay set.
			if (fs.EnvOpenFile(tmpFile)==true)
			{
				fs.EnvSetValue("VisionProcessor/NumOfProcThreads",this.m_numOfProcThreads);

				fs.EnvSetValue("NumOfCameras",Cameras.Count);
                                
				// Cameras is indexed from 1 to Count, so the sections are Camera1/, Camera2/ and
				// so on.
				for (cnt=1; cnt<=Cameras.Count; cnt++)
				{
					c=Cameras[cnt];
					tag="Camera" + Convert.ToString(cnt) + "/";
						
					fs.EnvSetValue(tag+"Model",c.Model);

					fs.EnvSetValue(tag+"Name",c.Name);
						
					fs.EnvSetValue(tag+"IsVirtual",c.IsVirtual);

                    fs.EnvSetValue(tag + "IPAddress", c.IPAddress);
                      
						
					// Only local PCVision cameras store an ID and gains. Every other type is
					// written as NetworkCamera, and only CompactVision adds a Channel.
					if (c.Type==ECameraTypes.PCVision)
					{
						fs.EnvSetValue(tag+"Type","Local");

						fs.EnvSetValue(tag+"ID",c.CameraID);
                        
						// if there is no oldfile, or the camerais new, or no camera is connected,
						// just use the default white balance values
						
					
						if ((c.CameraDef != null)&&(c.CameraDef.IsColor))
						{
                            // Reset for each camera so a result from the previous camera in the
                            // loop is not reused.
                            wbError = 0;
                            gotCurrents = false;

							// Live gains are read only for an existing configuration whose camera
							// is unchanged since the last save and has a local camera object.
							// GetWhiteBalance returning 0 counts as success.
							if ((newConfig==false)&&(c.Changed==false)&&(c.LocalCamera != null))
							{
								wbError = c.GetWhiteBalance( ref curR, ref curG, ref curB);
								gotCurrents = (wbError == 0);

							}
						
							if (gotCurrents==false)
							{
								if (fsOld != null)
								{
                                    // The old file's gains are reused only when the camera in the
                                    // same numbered section had the same ID. A camera moved to
                                    // another number is treated as new. A missing ID reads as the
                                    // default string, and each missing gain key falls back to the
                                    // definition's default.
                                    fsOld.EnvGetValue(tag + "ID", "0000000", ref oldCameraID);
                                    if (string.Compare(oldCameraID, c.CameraID) == 0)
                                    {

                                        curR = fsOld.EnvGetValue(tag + "RedGain", c.CameraDef.DefaultRedGain);

                                        curG = fsOld.EnvGetValue(tag + "GreenGain", c.CameraDef.DefaultGreenGain);

                                        curB = fsOld.EnvGetValue(tag + "BlueGain", c.CameraDef.DefaultBlueGain);

                                        gotCurrents = true;
                                    }
								}
							}
						
							// Neither the camera nor the old file supplied gains, so the
							// definition's defaults are written.
							if (gotCurrents==false)
							{	
								curR = c.CameraDef.DefaultRedGain;

								curG = c.CameraDef.DefaultGreenGain;

								curB = c.CameraDef.DefaultBlueGain;
							}
						
							fs.EnvSetValue(tag+"RedGain",curR);

							fs.EnvSetValue(tag+"GreenGain",curG);

							fs.EnvSetValue(tag+"BlueGain",curB);
						}
						
					}
					else
					{
						fs.EnvSetValue(tag+"Type","NetworkCamera");

                        if (c.Type == ECameraTypes.CompactVision)
                        {
      						fs.EnvSetValue(tag+"Channel", c.NetworkCamera.Channel);
                        }
					}

					fs.EnvSetValue(tag+"SubType",c.TypeName);
	                    
					// Cleared so the next save may read this camera's gains live.
					c.Changed=false;
				}

				// Flushed before closing, so the file on disk is complete before it is copied over
				// the real one.
				fs.EnvFlushFile();

				fs.EnvCloseFile();
					
			}

			if( fsOld != null)
			{
				// The old file stays open until writing is done because its gains are read inside
				// the camera loop.
				fsOld.EnvCloseFile();
			}


			// The new settings reach VisHWConfig.dat only through this copy, so a crash before it
			// leaves the previous file intact; a temporary file that could not be written leaves
			// it intact too, and the error is returned.
			if (!File.Exists(tmpFile))
				return Errors.e_INTERNAL_ERROR;
			System.IO.File.Copy(tmpFile, oldFile, true);
			
			// Runs only after the copy has succeeded, since File.Copy throws on failure.
			System.IO.File.Delete(tmpFile);

			SaveHardwareConfigRet = 0;

			return SaveHardwareConfigRet;

		}

		/// <summary>
		/// Same as SaveHardwareConfig(false): gains are read from connected, unchanged cameras
		/// where possible.
		/// </summary>
		public int SaveHardwareConfig()
		{
			return this.SaveHardwareConfig(false);
		}



        public int SaveStats()
        {
            // Goes straight to the current project. Shutdown calls this only when a project is
            // loaded.
            return CurrentProject.SaveStats();
        }




        public int SendCVEventCmd(int projectNumber, string command)
        {
            // Hands the command to OnCVSendEventCmd with this vision as sender. The return value
            // is 0 whatever the handlers do.
            OnCVSendEventCmd(this, new CVSendEventCmdEventArgs(projectNumber, command));
            return 0;
        }



		public int ServerVSet(int projectNumber, String seqName, String objName, int propCode, String data)
		{
			// The value goes through the normal setter path, not only stored.
			return ServerVSet(projectNumber,seqName,objName,propCode,data,false);
		}

		/// <summary>
		/// Sets a property of a calibration, a sequence or one of its steps in this (server) vision
		/// from its text, by property code: the code is looked up among the properties the item
		/// shows, else by its EVisionProps name, and the property of that name is set; a step's
		/// search and model windows are set whole. With dataOnly the value is only stored,
		/// as SetDataOnly does. Returns 7505 for an unknown sequence, 7506 for an unknown step and
		/// 7509 for a code or value the item does not take.
		/// </summary>
		public int ServerVSet(int projectNumber, String seqName, String objName, int propCode, String data, bool dataOnly)
		{
			// A projectNumber below 1 selects the current project; any other number goes through
			// get_Projects.
			CVisionProject project = (projectNumber < 1) ? this.CurrentProject : get_Projects(projectNumber);
			CVisProperties props = new CVisProperties();
			object target = null;
			// Saved so the finally block can restore the caller's mode after the temporary change
			// below.
			bool oldSetDataOnly = SetDataOnly;

			CCalib calib = project.get_Calibs(seqName);
			CVisionSequence seq = project[seqName];
			// A calibration is chosen only when no step name is given. With a step name, the same
			// name is looked up as a sequence.
			if (calib != null && string.IsNullOrEmpty(objName))
			{
				calib.GetGUIProps(props, EPropertyMode.All);
				target = calib;
			}
			else if (seq == null)
				return 7505;
			else if (string.IsNullOrEmpty(objName))
			{
				seq.GetGUIProps(props, EPropertyMode.All);
				target = seq;
			}
			else
			{
				CVisionObject obj = seq[objName];
				if (obj == null)
					return 7506;
				obj.GetGUIProps(props, EPropertyMode.All);
				target = obj;
			}
			CMyProperty prop = props.GetPropertyByPropCode(propCode);
			// The first attempt is a property on the target's runtime type named after the GUI
			// property's PropFullName.
			System.Reflection.PropertyInfo info = (prop == null) ? null : target.GetType().GetProperty(prop.PropFullName);
			// Enum.GetName returns null for a code that EVisionProps does not define, which skips
			// the fallback. VP_CURRMODEL is renamed so that stripping its prefix gives
			// CURRENTMODEL.
			string code = (propCode == (int)EVisionProps.VP_CURRMODEL) ? "VP_CURRENTMODEL" : Enum.GetName(typeof(EVisionProps), propCode);
			if (info == null && code != null)
				info = target.GetType().GetProperty(code.Substring(3), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
			// Windows exist only on steps: VP_MWIN selects ModelWin, and either search-window code
			// selects SearchWin. A window is used even when a property was also found.
			CVisWindow win = !(target is CVisionObject) ? null : (propCode == (int)EVisionProps.VP_MWIN) ? ((CVisionObject)target).ModelWin
				: (propCode == (int)EVisionProps.VP_SWIN_ANY || propCode == (int)EVisionProps.VP_SWIN_ANY2) ? ((CVisionObject)target).SearchWin : null;
			// Without a window, the property must exist and have a setter.
			if (win == null && (info == null || !info.CanWrite))
				return 7509;
			try
			{
				// Combined with OR, so a data-only mode that is already on stays on.
				SetDataOnly = SetDataOnly || dataOnly;
				if (win != null)
				{
					// The window takes the whole text. The finally block still restores
					// SetDataOnly on this early return.
					win.Parse(data);
					return 0;
				}
				object value;
				// Enum.Parse ignores case and also accepts the number as text. Bools accept 0 and
				// 1 as well as the words that ChangeType takes. InvariantCulture makes "1.5" read
				// as one and a half whatever the machine's locale.
				if (info.PropertyType.IsEnum)
					value = Enum.Parse(info.PropertyType, data, true);
				else if (info.PropertyType == typeof(System.Drawing.Color))
					value = System.Drawing.Color.FromName(data);
				else if (info.PropertyType == typeof(bool) && (data == "0" || data == "1"))
					value = (data == "1");
				else
					value = Convert.ChangeType(data, info.PropertyType, System.Globalization.CultureInfo.InvariantCulture);
				info.SetValue(target, value, null);
			}
			catch (System.Reflection.TargetInvocationException ex)
			{
				// A setter's exception arrives wrapped. Standard .NET exceptions carry negative
				// HResults, so only a positive inner HResult is passed back as the error; anything
				// else becomes 7509.
				return (ex.InnerException != null && ex.InnerException.HResult > 0) ? ex.InnerException.HResult : 7509;
			}
			catch (Exception)
			{
				// Conversion failures, such as an unknown enum name or unparsable number, end
				// here.
				return 7509;
			}
			finally
			{
				SetDataOnly = oldSetDataOnly;
			}
			return 0;
		}

		/// <summary>
		/// Reads a property or a result of a calibration, a sequence or one of its steps in this
		/// (server) vision as text, the counterpart of ServerVSet: the code is looked up among the
		/// properties and results the item shows, else by its EVisionProps name, and the property of
		/// that name is read; a result (a get_ method taking a result number) for result, a step's
		/// current result when result is 0, where a plain property of that name (a model's, such as
		/// ModelColor) is read instead; a step's statistics (TotalFound, PixelXMean, ...) from
		/// its Stats. Bools come as 1/0, enums as their number. Returns 7505 for an unknown sequence,
		/// 7506 for an unknown step and 7509 for a code the item does not have.
		/// </summary>
		public int ServerVGet(int projectNumber, String seqName, String objName, int result, int propCode, ref String data)
		{
			// projectNumber below 1 means the current project, as in ServerVSet.
			CVisionProject project = (projectNumber < 1) ? this.CurrentProject : get_Projects(projectNumber);
			CVisProperties props = new CVisProperties();
			CMyProperties results = new CMyProperties();
			CVisionObject obj = null;
			object target = null;
			// Captured before result is replaced by the step's CurrentResult. A caller asking for
			// result 0 therefore still gets a plain property in preference to an indexed result.
			bool current = result < 1;

			CCalib calib = project.get_Calibs(seqName);
			CVisionSequence seq = project[seqName];
			if (calib != null && string.IsNullOrEmpty(objName))
			{
				calib.GetGUIProps(props, EPropertyMode.All);
				calib.GetGUIResults(results);
				target = calib;
			}
			else if (seq == null)
				return 7505;
			else if (string.IsNullOrEmpty(objName))
			{
				seq.GetGUIProps(props, EPropertyMode.All);
				seq.GetGUIResults(results);
				target = seq;
			}
			else
			{
				obj = seq[objName];
				if (obj == null)
					return 7506;
				obj.GetGUIProps(props, EPropertyMode.All);
				obj.GetGUIResults(results);
				target = obj;
				// Only steps have a current result. For a sequence or calibration, result stays as
				// passed.
				if (result < 1)
					result = obj.CurrentResult;
			}
			// Properties are searched before results, so a code present in both resolves to the
			// property.
			CMyProperty prop = props.GetPropertyByPropCode(propCode) ?? results.GetPropertyByPropCode(propCode);
			string name = (prop != null) ? prop.PropFullName : Enum.GetName(typeof(EVisionProps), propCode);
			// VP_ACQSTATE reads AcquireState, whatever the GUI lists say.
			if (propCode == (int)EVisionProps.VP_ACQSTATE)
				name = "AcquireState";
			else if (prop == null && name != null)
				name = name.Substring(3);
			if (name == null)
				return 7509;
			object value = null;
			try
			{
				// Statistics are tried only for steps, and only after no member of that name was
				// found on the step itself.
				if (!GetNamedValue(target, name, result, current, ref value) && (obj == null || !GetStatValue(obj.Stats, name, result, ref value)))
					return 7509;
			}
			catch (System.Reflection.TargetInvocationException ex)
			{
				// As in ServerVSet, only a positive inner HResult is returned as the error.
				return (ex.InnerException != null && ex.InnerException.HResult > 0) ? ex.InnerException.HResult : 7509;
			}
			// An enum whose value is 2 comes back as "2"; every other value is formatted by
			// ClientIF.ToField.
			data = (value != null && value.GetType().IsEnum) ? Convert.ToInt32(value).ToString() : ClientIF.ToField(value);
			return 0;
		}

		/// <summary>
		/// The value of the property name (any case) of target, or of its get_name(result), searched
		/// from the item's own class down to its bases; the property when current and it has both.
		/// </summary>
		private static bool GetNamedValue(object target, string name, int result, bool current, ref object value)
		{
			// DeclaredOnly, together with the walk up BaseType, makes the most derived class that
			// declares the name win.
			const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance |
				System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.DeclaredOnly;

			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				// Finds a public get_name method taking one int, which is the form of an indexed
				// property getter.
				System.Reflection.MethodInfo indexed = type.GetMethod("get_" + name, flags, null, new Type[] { typeof(int) }, null);
				System.Reflection.PropertyInfo info = type.GetProperty(name, flags);
				// plain is a readable property with no index parameters. An indexed property named
				// name alone does not count.
				bool plain = info != null && info.CanRead && info.GetIndexParameters().Length == 0;
				// If a class has both Foo and get_Foo(int), result 0 reads Foo, while result 3
				// calls get_Foo(3). Without a plain property, get_Foo(result) is called even when
				// current is true.
				if (indexed != null && !(current && plain))
					value = indexed.Invoke(target, new object[] { result });
				else if (plain)
					value = info.GetValue(target, null);
				else
					continue;
				return true;
			}
			return false;
		}

		/// <summary>
		/// A statistic of a step: TotalFound and TotalCycles, or name as a result name ending in
		/// Min, Mean, Max or StdDev (EStatTypes 1 to 4) for result.
		/// </summary>
		private static bool GetStatValue(CStats stats, string name, int result, ref object value)
		{
			const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance |
				System.Reflection.BindingFlags.IgnoreCase;
			string[] statTypes = { "MIN", "MEAN", "MAX", "STDDEV" };

			// A parameterless getter is tried first, for example TotalFound calls GetTotalFound().
			System.Reflection.MethodInfo method = typeof(CStats).GetMethod("Get" + name, flags, null, Type.EmptyTypes, null);
			if (method != null)
			{
				value = method.Invoke(stats, null);
				return true;
			}
			for (int i = 0; i < statTypes.Length; i++)
			{
				// The suffix index gives the stat type as i + 1. PixelXMean ends with MEAN, so it
				// calls GetPixelXStat with EStatTypes 2 and result.
				if (name.EndsWith(statTypes[i], StringComparison.OrdinalIgnoreCase))
				{
					method = typeof(CStats).GetMethod("Get" + name.Substring(0, name.Length - statTypes[i].Length) + "Stat", flags);
					if (method != null)
					{
						value = method.Invoke(stats, new object[] { (EStatTypes)(i + 1), result });
						return true;
					}
				}
			}
			return false;
		}

        public void SetCameraDef(CCamera camera)
        {
            // With no model, the first default definition of the camera's type is taken, and its
            // model is copied onto the camera.
            if (string.IsNullOrEmpty(camera.Model))
            {
                foreach (CCameraDef tempCamDef in CameraDefs)
                {
                    if (tempCamDef.IsDefault && (tempCamDef.CameraType == camera.Type))
                    {
                        camera.CameraDef = tempCamDef;
                        camera.Model = tempCamDef.Model;
                        return;
                    }
                }
            }
            else
            {
                foreach (CCameraDef tempCamDef in CameraDefs)
                {
                    // With a model, the first definition whose model string equals it exactly and
                    // whose type matches is taken. The camera's model is left unchanged.
                    if ((tempCamDef.Model == camera.Model) && (tempCamDef.CameraType == camera.Type))
                    {
                        camera.CameraDef = tempCamDef;
                        return;
                    }
                }
            }
            // not found in list
            camera.CameraDef = null;
        }

        /// <summary>
        /// Sends m_modelDontCareMask for the current step of the current sequence to the current
        /// camera. CurrentSequence and its CurrentObject have to be set.
        /// </summary>
        public int SetDontCarePixels()
        {
            int error;
            string seqName;
            string objName;
 
           
            seqName = null;
            objName = null;
                        
            
            error = 0;
            
            seqName = CurrentSequence.Name;

            objName = CurrentSequence.CurrentObject.Name;
                        
            // A real network camera gets the mask directly; any other camera goes through
            // ServerIF.
            if (Cameras[m_currentCamera].IsRealNetworkCamera)
            {
                error = Cameras[m_currentCamera].NetworkCamera.SetDontCarePixels(seqName, objName, m_modelDontCareMask);
            }
            else
            {
                error = ServerIF.SetDontCarePixels(seqName, objName, m_modelDontCareMask);
            }
 
            return error;
        }



        public void ShowHelp(int helpID)
        {
            // helpID is a context number within RCIF.HelpFile.
            Utils.HtmlHelpDisplayContext(RCIF.HelpFile, helpID); 
        }

        public void ShowHelp(EVisionHelpIDs helpID)
        {
            this.ShowHelp((int)helpID);
        }


        /// <summary>
        /// Shows a modal histogram of obj with the form's bottom-right corner on the parent's
        /// bottom-right corner. Returns how the dialog was closed.
        /// </summary>
        public DialogResult ShowHistogram(CVisionObject obj, Control parent)
        {
            frmHistogram histogramForm;
            DialogResult answer;

            Point parentPoint;
    
            Point curPoint; 
    

            Point formLocationPoint;

  

            Utils.SetCursor(Cursors.WaitCursor);

            histogramForm = new frmHistogram(obj);

            parentPoint = new Point(0, 0);

            curPoint = parent.PointToScreen(parentPoint);

            // A parent at screen point (100, 200) sized 400 by 300, with a 250 by 150 form, puts
            // the form at (250, 350).
            formLocationPoint = new Point((curPoint.X + parent.Width) - histogramForm.Width, (curPoint.Y + parent.Height) - histogramForm.Height);

            histogramForm.Location = formLocationPoint;
 
            HideSizeHandles();

            Mouse.ActiveObject = 0;

            // Blocks until the histogram form closes; size handles and the active mouse object are
            // cleared before this.
            answer = histogramForm.ShowDialog();

            return answer;
        }


        public int ShowModel(int camera, String  seqName, String  objName,
            double zoom, int xOffset, int yOffset)
        {

            int error;

            // Same routing as SetDontCarePixels, but for the given camera number rather than the
            // current one.
            if (Cameras[camera].IsRealNetworkCamera)
            {
                error = Cameras[camera].NetworkCamera.ShowModel(seqName,
                    objName, zoom, xOffset, yOffset);
            }
            else
            {
                error = ServerIF.ShowModel(seqName, objName, zoom, xOffset, yOffset);
            }


            return error;
        }



        public int Shutdown()
        {
            

            int Shutdown_ret;
            int cnt;

            CCamera c = null;

            Shutdown_ret = 0;
            

            // Only server mode owns the sequences, local cameras and m_mivolix; a client only
            // drops its network connections.
            if (ServerMode)
            {
                // The SaveStats result is overwritten by 0 further down, so Shutdown always
                // returns 0 in server mode. With no project loaded there are no statistics or
                // sequences to close.
                if (CurrentProject != null)
                {
                    Shutdown_ret = SaveStats();

                    // Sequences are indexed from 1, the same as cameras.
                    for (cnt = 1; cnt <= CurrentProject.Sequences.Count; cnt++)
                    {
                        CurrentProject[cnt].Shutdown();
                    }
                }

                for (cnt = 1; cnt <= Cameras.Count; cnt++)
                {
                    c = Cameras[cnt];
                    if (!c.IsRealNetworkCamera)
                    {
                        // Every camera that is not a real network camera is expected to have a
                        // LocalCamera to shut down.
                        c.LocalCamera.Shutdown();
                    }                        
                }

                if (m_mivolix != null)
                {
                    m_mivolix.Shutdown();
                    if (m_mivolix is IDisposable)
                    {
                        ((IDisposable)(m_mivolix)).Dispose();
                    }
                    // Set to null after disposal, so a second Shutdown skips this block.
                    m_mivolix = null;
                }

                Shutdown_ret = 0;
            }
            else
            {
                DisconnectNetworkCameras();
            }

            
            return Shutdown_ret;
        }

 
        public void UpdateProjectCameras()
        {
            CurrentProject.UpdateProjectCameras();
        }


        /// <summary>
        /// Saves the whole project to a temporary .vtp in the project folder and has the server
        /// load the named sequence from it. The file is deleted afterwards. The result returned is
        /// LoadSequence's, not Save's.
        /// </summary>
        public int UpdateSequenceInServer(string seqName)
        {

            string tmpFile=null;

            tmpFile = CurrentProject.ProjectDir + CurrentProject.ProjectName + ".vtp";

            Save(tmpFile, true);


            int UpdateSequenceInServer_ret = ServerIF.LoadSequence(seqName, tmpFile);
    
            System.IO.File.Delete(tmpFile);

            return UpdateSequenceInServer_ret;
        }
        
        
        /// <summary>
        /// camera 0 covers all cameras; any other value covers just that camera. The first pass
        /// connects and prepares every real network camera used by the project, whatever the range.
        /// The second uploads the project, config, image and model files to each camera in the
        /// range. The third loads the project on CompactVision cameras. Returns 0 or the first
        /// error, such as 10506, 7519, 10509 or a camera's code.
        /// </summary>
        public int UpdateNetworkCameraFiles(int camera, [MarshalAs(UnmanagedType.U1)] bool clearFirst,
			[MarshalAs(UnmanagedType.U1)] bool forceAll)
		{
            string tmpProjFile=null;


            string tmpFile = null;

            CNetworkCamera n=null;
			int cnt;
			int otherCamera;
			int firstCamera;
			int lastCamera;
			int err;
			CVisionSequence s=null;
			string filename;
			CVisionObject o=null;
			string toFilename = null;
			bool projectDefed;
			bool imgDefed;
			CWBCommon fs=null;

            string TempString;
            
            string ConfigFile=null;
            
            TempString = null;

       

			
			
            // make sure the project file for the VISX project exists

            err=0;

            err=0;

			fs= new CWBCommon();

            ConfigFile = CurrentProject.ProjectDir + CurrentProject.ProjectName + ".vis";
            
                                    
            if (!(File.Exists(ConfigFile)))
            {
                // A missing .vis file is created with the project's GUID before anything is
                // uploaded.
                CurrentProject.CreateNewFile(ConfigFile, CurrentProject.ProjectGUID);
            }          


            // Make a temporary project file for the project

            tmpProjFile = CurrentProject.ProjectDir + CurrentProject.ProjectName + ".vtp";

            // The .ctp file is optional. It is uploaded as .cax only if it exists, and it is
            // deleted at the end.
            tmpFile = CurrentProject.ProjectDir + CurrentProject.ProjectName + ".ctp" ;


			if (camera == 0)
			{
				firstCamera = 1;

				lastCamera = Cameras.Count;
			}
			else
			{
				firstCamera = camera;

				lastCamera = camera;
			}
            
			if (Save(tmpProjFile, true)==false)
			{
				err = 10506;
			}
			else 
			{
				if (File.Exists(tmpProjFile)==false)
				{
     				err=10506;
				}
				else
				{
					// Normal clears attributes such as read-only, so the file can be rewritten per
					// camera and deleted.
					File.SetAttributes(tmpProjFile,FileAttributes.Normal);
				
					for (cnt=1; cnt<=Cameras.Count; cnt++)
					{
						if (IsCameraUsedInProject(cnt) == true)
						{
							if (Cameras[cnt].IsRealNetworkCamera)
							{
								n=Cameras[cnt].NetworkCamera;

								if (n.Connected==false)
								{
									// One reconnection attempt; a camera still not connected ends
									// the pass with 7519.
									n.Connect(false, false);
								}

								if (!(n.Connected))
								{
									err = 7519;
									break;
								}

								// make sure camera firmware is new enough to handle RC70 features

								if (n.Connected && ProjectCameraNeedsRC70Features(cnt) && Utils.CompareVersions(n.FirmwareVersion, "2.1.0.0") < 0)
								{
									Utils.MsgBox(String.Format(CCaptions.GetCaption(3824), cnt));
									return 10506;
								}


								// Verify that the pattern model files of all the sequences
								// in the project that use the camera are up to date or do not 
								// exists

								foreach ( CVisionSequence tempS in Sequences )
								{
									s = tempS;
    								if (s.Camera == cnt)
									{
										// Any sequence on this camera that fails CheckCameraOK
										// stops the whole update with 10509.
										if (s.CheckCameraOK(cnt, true) == false)
										{
											return 10509;
										}
									}
								}

								// Prepare project tells the camera where the project files are being put

								err = n.PrepareProject(CurrentProject.ProjectGUID, clearFirst);
	        						
								if (err !=0)
								{
									break;
								}

								// Cleared here so the later passes can tell which cameras sharing
								// an IP address have already been updated or loaded in this run.
								n.FilesUpdated = false;
								n.ProjectLoaded = false;

							} // is real physical camera

						} // IsCameraUsedInProject

					} // for cnt = 1 to Cameras.count

										
					if (err == 0)
					{
						for (cnt = firstCamera; cnt<=lastCamera; cnt++)
						{
							if ((IsCameraUsedInProject(cnt)) && (Cameras[cnt].IsNetworkCamera) && (Cameras[cnt].IsVirtual == false))
							{
								n=Cameras[cnt].NetworkCamera;
								
								projectDefed=false;

								if (Cameras[cnt].Type == ECameraTypes.CompactVision)
								{
                                    // Channels of one CompactVision unit share its IP address. If
                                    // another channel there already has FilesUpdated, the project
                                    // upload is skipped. Its model and image files are still sent.
                                    for (otherCamera = 1; otherCamera <= Cameras.Count; otherCamera++)
									{
										if ((IsCameraUsedInProject(otherCamera)) && (Cameras[otherCamera].IsNetworkCamera) && 
											(String.Compare(n.Camera.IPAddress,Cameras[otherCamera].IPAddress)== 0) && 
											Cameras[otherCamera].NetworkCamera.FilesUpdated)
										{
											projectDefed = true;
											break;
										}
									}

								}
								
								if (projectDefed == false)
								{
        							toFilename="/opt/VG/Projects/Project" + n.ProjectNumber.ToString("") + "/" +
										CurrentProject.ProjectName + ".vis";

									ConfigFile ="/opt/VG/Projects/Project" + n.ProjectNumber.ToString("") + "/" +
										CurrentProject.ProjectName + ".cax";

									// The same temporary project file is reopened and edited for
									// each camera, so CameraNumber is this camera's index when it
									// is uploaded.
									fs.EnvOpenFile(tmpProjFile);
		
									fs.EnvSetValue("CameraNumber",cnt);

									if (Cameras[cnt].Type == ECameraTypes.CompactVision)
									{
										// Every Channel key of every used network camera is
										// removed first. Then only cameras at this IP address are
										// added: cameras 2 and 3 on channels 0 and 1 give
										// Channel0=2 and Channel1=3.
										for (otherCamera = 1; otherCamera <= Cameras.Count; otherCamera++)
										{
											if ((IsCameraUsedInProject(otherCamera)) && (Cameras[otherCamera].IsNetworkCamera))
											{
												TempString = "Channel" + Cameras[otherCamera].NetworkCamera.Channel.ToString("");
												if (fs.EnvItemExists(TempString))
												{
													fs.EnvRemoveKey(TempString);
												}
											}
										}


										for (otherCamera = 1; otherCamera <= Cameras.Count; otherCamera++)
										{
											if ((IsCameraUsedInProject(otherCamera)) && (Cameras[otherCamera].IsNetworkCamera))
											{
												TempString = "Channel" + Cameras[otherCamera].NetworkCamera.Channel.ToString("");
												if (String.Compare(n.Camera.IPAddress, Cameras[otherCamera].IPAddress) == 0)
												{
													fs.EnvSetValue(TempString, otherCamera);
												}
											}
										}

									}

									fs.EnvFlushFile();

									fs.EnvCloseFile();

									err = n.PrepareProject(CurrentProject.ProjectGUID, clearFirst);
			        		
									if (err!=0)
									{
										break;
									}

									// Project and config files pass false here, where step files
									// below pass the negation of forceAll.
									err = n.PutFile(tmpProjFile, toFilename, false);
									

									if ((err == 0) && (System.IO.File.Exists(tmpFile)))
									{
										err = n.PutFile(tmpFile, ConfigFile, false);
									}

								
								}

	 

								if (err==0)
								{
									// A non-CompactVision camera updates the image file of only
									// its first sequence that has one. A CompactVision camera
									// updates every sequence's image file.
									imgDefed=false;

									foreach ( CVisionSequence tempS in Sequences )
									{
										s = tempS;
										if (s.Camera == cnt)
										{
											if (!string.IsNullOrEmpty(s.ImageFile))
											{
												if ((imgDefed == false) || (Cameras[cnt].Type == ECameraTypes.CompactVision))
												{
													s.UpdateImageFile(forceAll,  true);
													imgDefed = true;
												}
											}

											foreach ( CVisionObject tempO in s.Objects )
											{
												o = tempO;
												// Each step type uploads its own set of local files
												// named sequence_step plus an extension, and only
												// the files that exist. The upload keeps the same
												// name in the camera's project folder.
												switch (o.ObjectType)
												{
													case EObjectTypes.V_CORR:
													case EObjectTypes.V_POLAR:
													case EObjectTypes.V_GEO:
														filename = CurrentProject.ProjectDir + s.Name + "_" + o.Name + ".mdl";
														if ((err == 0) && System.IO.File.Exists(filename))
														{
															toFilename = "/opt/VG/Projects/Project" + n.ProjectNumber.ToString("") + "/"+
																s.Name + "_" + o.Name + ".mdl";
															// A failed upload leaves err set, so the
															// remaining uploads for this camera are
															// skipped.
															err = n.PutFile(filename, toFilename, forceAll==false);
														}
														break;

													case EObjectTypes.V_OCR:
														filename = CurrentProject.ProjectDir + s.Name + "_" + o.Name + ".fnt";
														if ((err == 0) && System.IO.File.Exists(filename))
														{
															toFilename = "/opt/VG/Projects/Project" + n.ProjectNumber.ToString("") + "/"+
																s.Name + "_" + o.Name + ".fnt";
															err = n.PutFile(filename, toFilename, forceAll==false);
														}
														filename = CurrentProject.ProjectDir + s.Name + "_" + o.Name + ".img";
														if ((err == 0) && System.IO.File.Exists(filename))
														{
															toFilename = "/opt/VG/Projects/Project" + n.ProjectNumber.ToString("") + "/"+
																s.Name + "_" + o.Name + ".img";
															err = n.PutFile(filename, toFilename, forceAll==false);
														}
														filename = CurrentProject.ProjectDir + s.Name + "_" + o.Name + ".mcd";
														if ((err == 0) && System.IO.File.Exists(filename))
														{
															toFilename = "/opt/VG/Projects/Project" + n.ProjectNumber.ToString("") + "/"+
																s.Name + "_" + o.Name + ".mcd";
															err = n.PutFile(filename, toFilename, forceAll==false);
														}

														break;
												
												    case EObjectTypes.V_DEFECTFINDER:
															filename = CurrentProject.ProjectDir + s.Name + "_" + o.Name + ".bmp";
															if ((err == 0) && System.IO.File.Exists(filename))
															{
																toFilename = "/opt/VG/Projects/Project" + n.ProjectNumber.ToString("") + "/"+
																	s.Name + "_" + o.Name + ".bmp";
																err = n.PutFile(filename, toFilename, forceAll==false);
															}
															break;
												
													// The type that follows V_CORNERFINDER sends both a
													// .mdl file and its .mdl.bmp file.
													case EObjectTypes.V_CORNERFINDER + 1:
														filename = CurrentProject.ProjectDir + s.Name + "_" + o.Name + ".mdl";
														if ((err == 0) && System.IO.File.Exists(filename))
														{
															toFilename = "/opt/VG/Projects/Project" + n.ProjectNumber.ToString("") + "/"+
																s.Name + "_" + o.Name + ".mdl";
															err = n.PutFile(filename, toFilename, forceAll==false);
														}
														filename = CurrentProject.ProjectDir + s.Name + "_" + o.Name + ".mdl.bmp";
														if ((err == 0) && System.IO.File.Exists(filename))
														{
															toFilename = "/opt/VG/Projects/Project" + n.ProjectNumber.ToString("") + "/"+
																s.Name + "_" + o.Name + ".mdl.bmp";
															err = n.PutFile(filename, toFilename, forceAll==false);
														}
														break;
													}
											}
										}

									}

								}


								// Any error stops the loop. FilesUpdated is set only once a
								// camera's uploads have all succeeded.
								if (err != 0)
								{
									break;
								}

								n.FilesUpdated = true;

							} // is network camera

						} // for cnt = firstCamera to lastCamera

					} // if err = 0


					if (err == 0)
					{
						for (cnt = firstCamera; cnt<=lastCamera; cnt++)
						{
							if ((IsCameraUsedInProject(cnt)) && (Cameras[cnt].IsNetworkCamera) && (Cameras[cnt].IsVirtual == false))
							{
								n=Cameras[cnt].NetworkCamera;

								projectDefed = false;

								// Only CompactVision cameras are loaded in this pass, and only
								// once per IP address.
								if (Cameras[cnt].Type == ECameraTypes.CompactVision)
								{
									for (otherCamera = 1; otherCamera <= Cameras.Count; otherCamera++)
									{
										if ((IsCameraUsedInProject(otherCamera)) && (Cameras[otherCamera].IsNetworkCamera) && 
											(String.Compare(n.Camera.IPAddress, Cameras[otherCamera].IPAddress) == 0) && 
											Cameras[otherCamera].NetworkCamera.ProjectLoaded)
										{
											projectDefed = true;
											break;
										}
									}

									if (projectDefed == false)
									{
										err = n.LoadProject(false); 
									}

									if (err!=0)
									{
										break;
									}

									// Marks this address as loaded, so later channels at the same
									// IP skip LoadProject.
									n.ProjectLoaded = true;
								}

							} // is network camera

						} // for cnt = firstCamera to lastCamera

					} // if err = 0


					// The temporary files are removed whatever err is once the save succeeded. The
					// early returns above skip this.
					System.IO.File.Delete(tmpProjFile);

					System.IO.File.Delete(tmpFile);



				} // if exists projfile

			} // if save success

          
            return err;
		}
		

        public void UpdateVideo()
        {
            // Only the primary video display is updated.
            if (VideoDisplays.Primary != null)
            {
                VideoDisplays.Primary.UpdateVideo();
            }

        }

        /// <summary>
        /// The periodic refresh the windows call while they wait: updates the video displays of
        /// the current project. Returns false when there is no project to update.
        /// </summary>
        public bool Update()
        {
            if (CurrentProject == null)
                return false;
            // The flag is set for the duration of the refresh. finally clears it even if
            // UpdateVideoDisplays throws.
            m_updateInCycle = true;
            try
            {
                UpdateVideoDisplays(-1, 0, false);
            }
            finally
            {
                m_updateInCycle = false;
            }
            return true;
        }
    }
  
}

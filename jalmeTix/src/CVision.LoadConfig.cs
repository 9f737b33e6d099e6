/*
 * Reloads the vision configuration and provides the logging, error, project, statistics, run and
 * save operations of CVision. LoadConfig shuts down running parts on the server, then reloads in a
 * fixed order: server config (client only), camera definitions, then the hardware configuration.
 * After that it configures the image library from the largest video size and the thread count that
 * LoadHardwareConfig leaves in m_maxVideoWidth, m_maxVideoHeight and m_numOfProcThreads. The
 * Cameras list and project sequences are indexed from 1, and most operations take one of three
 * routes: a real network camera, the server interface on a client, or the local objects on the
 * server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization.Formatters.Soap ;
using System.Windows.Forms;
using System.Xml.Serialization;

using beldaNor ;
using ProcessClient ;

namespace jalmeTix
{
	public partial class CVision
	{
	///////////////////////////////////////////////////////////////////////////////
	// CVision Methods

		//*******************************************************
		// LoadConfig
		// 
		public int LoadConfig()
		{
			int errCode = 0;

			CCamera camera = null ;

			// Holds the first nonzero error of the reload; each later step records its code only
			// while this is still 0, so every step still runs and the earliest failure is
			// returned.
			int projectSaveErr = 0;
			// On the server, statistics are saved and every sequence, local camera and the Mivolix
			// processor are shut down before the configuration is reloaded. Shutdown uses the
			// camera list as it was before the reload replaces it.
			if(this.ServerMode)
			{
				projectSaveErr = SaveStats();

				// shutdown sequences
				for(int n = 1; n <= this.CurrentProject.Sequences.Count; ++n)
				{
					// Sequences are indexed by number from 1 up to Sequences.Count.
					this.CurrentProject[n].Shutdown();
				} // for

				// shutdown local cameras
				for(int n = 1; n <= this.Cameras.Count; ++n)
				{
					camera = this.Cameras[n];
					// Only cameras that are not real network cameras have a local camera driver to
					// shut down.
					if(!camera.IsRealNetworkCamera)
					{
						camera.LocalCamera.Shutdown();
					} // if
				} // for

				// shutdown Mivolix processor
				m_mivolix.Shutdown();
			} // if
			// load processor setup
			if(this.ServerMode == false && this.ServerIF != null)
			{
				// On a client the server process reloads its own configuration before the client
				// rebuilds its camera list.
				errCode = this.ServerIF.LoadConfig();
				// if error loading project in CVision, return error code
				if(errCode != 0 && projectSaveErr == 0)
				{
					projectSaveErr = errCode;
				}
			}

			// load camera definitions
			errCode = this.LoadCameraDefs();
			if(errCode != 0 && projectSaveErr == 0)
			{
				projectSaveErr = errCode;
			}

			// load cameras setup
			errCode = this.LoadHardwareConfig();
			if(errCode != 0 && projectSaveErr == 0)
			{
				projectSaveErr = errCode;
			}

			if(this.ServerMode)
			{
				// intialize Mivolix image library
				int eilErr = m_mivolix.ConfigureEIL(m_maxVideoWidth, m_maxVideoHeight, m_numOfProcThreads);
				// The library is configured with the largest width and height over all configured
				// cameras; Initialize runs only if that configuration returned 0.
				if(eilErr == 0)
				{
					eilErr = m_mivolix.Initialize();
				} // if
				if(eilErr != 0 && projectSaveErr == 0)
				{
					projectSaveErr = eilErr;
				} // if

				if(eilErr == 0)
				{
					// Local cameras are initialized only after the image library started without
					// error.
					for(int n = 1 ; n <= this.Cameras.Count ; n++)
					{
						camera = this.Cameras[n];
						if(!camera.IsRealNetworkCamera)
						{
							errCode = camera.LocalCamera.Initialize() ;
						} // if
						if(errCode != 0 && projectSaveErr == 0)
						{
							projectSaveErr = errCode;
						} // if
					} // for
				} // if
			} // if
			else
			{
				// present group camera so group modules can be added
				this.m_cameraGroups.MakeGroups();
			} // if

			return projectSaveErr;
		} // LoadConfig

		//*******************************************************
		// LoadHardwareConfig
		// 
		public int LoadHardwareConfig()
		{
			// Rebuilds the Cameras list from VisHWConfig.dat in the vision folder. On a slave that
			// runs on camera hardware it first detects cameras and rewrites that file when it does
			// not match what was detected, so the file read at the end describes the current
			// hardware.
			CCamera camera;
			int ccnt, i;
			bool camFound ;
			beldaNor.CWBCommon comm ;
			string envHeading ;
			int errCode = 0;
			bool genFile;
			int numOfCameras ;
			// Project number per camera, indexed by camera number with slot 0 unused, carried
			// across the reload so client network cameras keep their project.
			int[] oldProjectNum = null ;
			int pcCamType ;
			string s;
			string strKey ;
			int localCamIndex = 0;

			comm = new beldaNor.CWBCommon();

			s = null;
			camera = null;
			List<SLocalCameraInfo> cameras = null;

			string settingsPath ;
			settingsPath = this.m_visionDriveAndPath + "VisHWConfig.dat" ;

			string camID1, camID2 ;
			camID1 = null ;
			camID2 = null ;

			// On a client with an open project, each network camera's project number is saved;
			// other cameras get 1.
			if(!this.ServerMode && this.ProjectOpen && this.Cameras.Count > 0)
			{
				oldProjectNum = new int[this.Cameras.Count + 1] ;

				for(i = 1 ; i <= this.Cameras.Count ; i++)
				{
					camera = this.Cameras[i];
					if(camera.IsNetworkCamera)
					{
						oldProjectNum[i] = camera.NetworkCamera.ProjectNumber ;
					} // if
					else
					{
						oldProjectNum[i] = 1 ;
					} // else
				} // for
			} // if
			// clear out previous settings
			this.Cameras.RemoveAll();

			string goodAddress = null;
			string[] ipCodes = null;

			// Detection on a slave not running on a PC builds six slots: 1 and 2 for USB cameras,
			// 3 to 6 for GigE cameras.
			if(this.ServerMode && Utils.CVSlave && !Utils.CVOnPC)
			{
				cameras = this.GetAllLocalCameraInfo();		//detect camera modules on network
				// A missing settings file always forces the file to be generated.
				genFile = !File.Exists(settingsPath);

				foreach(SLocalCameraInfo cam in cameras)
				{
					if (cam.Interface == ECameraInterfaces.USB)
					{
						this.LogDebugMsg(string.Format("USB Camera Info from EIL: model = {0}, ID = {1}",
							cam.Model, cam.ID));
					}
				}

				camID1 = null ;
				camID2 = null ;

				// Saved USB IDs are read; the default "0" means no ID was saved and leaves the ID
				// null.
				if(File.Exists(settingsPath))
				{
					if(comm.EnvOpenFile(settingsPath))
					{
						envHeading = "Camera1/ID";
						comm.EnvGetValue(envHeading, "0", ref s);
						if(s != "0")
						{
							camID1 = s;
						} // if
						envHeading = "Camera2/ID";
						comm.EnvGetValue(envHeading, "0", ref s);
						if(s != "0")
						{
							camID2 = s;
						} // if
					} // if
					comm.EnvCloseFile();

				} // if
				
				// generate reasonable defaults
				// Camera 1 - USB
				camera = new CCamera();
				camera.Vision = this;
				camera.Type = ECameraTypes.PCVision;
				camera.Interface = ECameraInterfaces.USB;
				camera.Name = "Camera 1";
				camera.CameraNumber = 1 ;

				camFound = false;
				if (camID1 != null)
				{
					foreach(SLocalCameraInfo cam in cameras)
					{
						if (cam.Interface == ECameraInterfaces.USB && cam.ID == camID1)
						{
							camera.Model = cam.Model;
							camera.CameraID = cam.ID;
							SetCameraDef(camera);
							camFound = (camera.CameraDef != null);
							break;
						}
					}
				}

				// Otherwise slot 1 becomes virtual with the fallback model and ID "0" until the
				// search below assigns a camera.
				if(!camFound)
				{
					camID1 = null;
					camera.Model = "NET 4133 BU";
					camera.CameraID = "0";
					camera.IsVirtual = true;
				}

				this.Cameras.Add(camera);

				// Camera 2 - USB
				camera = new CCamera();
				camera.Vision = this;
				camera.Type = ECameraTypes.PCVision;
				camera.Interface = ECameraInterfaces.USB;
				camera.Name = "Camera 2";
				camera.CameraNumber = 2 ;

				// Slot 2 follows the same rule with the second saved ID.
				camFound = false;
				if (camID2 != null)
				{
					foreach(SLocalCameraInfo cam in cameras)
					{
						if (cam.Interface == ECameraInterfaces.USB && cam.ID == camID2)
						{
							camera.Model = cam.Model;
							camera.CameraID = cam.ID;
							SetCameraDef(camera);
							camFound = (camera.CameraDef != null);
							break;
						}
					}
				}

				if(!camFound)
				{
					camID2 = null;
					camera.Model = "NET 4133 BU";
					camera.CameraID = "0";
					camera.IsVirtual = true;
				}

				this.Cameras.Add(camera);


				// Slot 1 takes the first detected USB camera whose ID differs from slot 2's; for
				// example, with cameras A and B detected and slot 2 holding A, slot 1 gets B.
				if(camID1 == null)
				{
					// use the first camera in the list as the first experimental camera
					camFound = false;
					camera = this.Cameras[1];
					foreach(SLocalCameraInfo cam in cameras)
					{
						if (cam.Interface == ECameraInterfaces.USB)
						{
							if(camID2 == null || cam.ID != camID2)
							{
								camera.Model = cam.Model;
								camera.CameraID = cam.ID;
								camID1 = camera.CameraID;
								SetCameraDef(camera);
								camera.IsVirtual = camera.CameraDef == null;
								genFile = true;	// settings file wasn't preconfigured for USB cameras; gen file from detected cameras
								break;
							}
						}
					}
				}

				// Slot 2 then takes the first USB camera other than slot 1's, which may have just
				// been assigned above.
				if(camID2 == null)
				{
					// use the first camera in the list as the second experimental camera
					camFound = false;
					camera = this.Cameras[2];
					foreach(SLocalCameraInfo cam in cameras)
					{
						if (cam.Interface == ECameraInterfaces.USB)
						{
							if(camID1 == null || cam.ID != camID1)
							{
								camera.Model = cam.Model;
								camera.CameraID = cam.ID;
								camID2 = camera.CameraID;
								SetCameraDef(camera);
								camera.IsVirtual = camera.CameraDef == null;
								genFile = true;	// settings file wasn't preconfigured for USB cameras; gen file from detected cameras
								break;
							}
						}
					}
				}

				foreach(SLocalCameraInfo cam in cameras)
				{
					if (cam.Interface == ECameraInterfaces.GigE)
					{
						this.LogDebugMsg(string.Format("GigE Camera Info from EIL: model = {0}, ID = {1}, EIL nic name = {2}",
							cam.Model, cam.ID, cam.NIC_Name));
					}
				}

                // Slots 3 to 6 map to network cards CH1 to CH4, compared without case; for
                // example, slot 5 gives phyCamIndex 3 and looks for "CH3".
                int phyCamIndex = 0;

				// generate reasonable defaults
				for(ccnt = 3 ; ccnt <= 6 ; ccnt++)
				{
					camera = new CCamera();
					camera.Vision = this;
					camera.Type = ECameraTypes.PCVision ;
					camera.Interface = ECameraInterfaces.GigE;
					camera.CameraNumber = ccnt;

                    // Get the physical camera number
                    phyCamIndex += 1;
                    string camNumberInString = "CH" + phyCamIndex.ToString();

					camFound = false;

					foreach(SLocalCameraInfo cam in cameras)
					{
						if (cam.Interface == ECameraInterfaces.GigE && string.Compare(camNumberInString, cam.NIC_Name, true) == 0) // found the camera
						{
							this.LogDebugMsg(string.Format("GigE camera found, model = {0}, nic name = {1}", cam.Model, cam.NIC_Name));

							// A local camera interface is created so the camera's network settings
							// can be changed; it is shut down once the checks end.
							camera.LocalCamera = new CLocalCamera(camera);	// create instance of CLocalCamera interface

							camera.Model = cam.Model ;
							camera.CameraID = cam.ID;
							camera.IPAddress = cam.IPAddress ;
							camera.IPMask = cam.IPMask ;
							SetCameraDef(camera);

							// The camera counts as found only if it has a definition, its address
							// differs from the card's, and both lie in the same subnet under the
							// camera mask.
							if (camera.CameraDef == null)
							{
								camFound = false ;
							}
							else if(string.Compare(cam.NIC_IPAddress, cam.IPAddress, true) == 0)
							{
								camFound = false ;	// camera IP address matches NIC IP address
							}
							else if(Utils.AreIPAddressesInSameSubnet(cam.NIC_IPAddress, cam.IPMask, cam.IPAddress, cam.IPMask))
							{
								camFound = true ;
							}
							else
							{
								camFound = false ;
							}

							if(!camFound)
							{
								try
								{
									this.LogDebugMsg(string.Format("camera {0} ip address at {1} is not valid", ccnt, cam.IPAddress) );
									ipCodes = cam.NIC_IPAddress.Split('.');
									// increment offset by 10 to assure ip address doesn't match NIC (Broadcast filter blocking driver interface
									// card wont allow GigE camera control when ip addresses on same subnet).
									goodAddress = string.Format("{0}.{1}.{2}.{3}", ipCodes[0],
																				 ipCodes[1],
																				 ipCodes[2],
																				 int.Parse(ipCodes[3]) + 10);
									this.LogDebugMsg(string.Format("camera {0} set new IP address = '{1}'", ccnt, goodAddress));
									errCode = camera.LocalCamera.SetNetworkParams(goodAddress, "255.255.255.0", "0.0.0.0");
									this.LogDebugMsg(string.Format("camera {0} new IP address is '{1}', errCode = {2}", ccnt, goodAddress, errCode) );
									// The camera counts as found only when SetNetworkParams
									// returns 0.
									camFound = errCode == 0;
									genFile = true;	// settings file wasn't preconfigured; gen file from detected cameras
								}
								catch(Exception e)
								{
									// A failure while building or setting the address is logged
									// and leaves camFound false, so the camera is marked virtual.
									this.RCIF.LogError(e);
								} // try catch
							} // if
							camera.IsVirtual = !camFound;
							camera.LocalCamera.Shutdown();
							break;
						} // if
					} // foreach(SLocalCameraInfo cam in cameras)

					// No matching card, or no usable address: the slot becomes a virtual camera
					// with the fallback GigE model.
					if(!camFound)
					{
						camera.Model = "acA2500-14gm" ;
						camera.CameraID = "0";
						camera.IsVirtual = true ;
					} // if

					this.Cameras.Add(camera) ;
				} // for

				// An existing file is kept only if it lists exactly 6 cameras and each one's
				// model, IP address and ID match the detected slot without regard to case; any
				// difference, or a file that cannot be opened, forces a rewrite.
				if(File.Exists(settingsPath))
				{
					if(comm.EnvOpenFile(settingsPath))
					{
						numOfCameras = comm.EnvGetValue("NumOfCameras", 0);
						if(numOfCameras != 6)
						{
							genFile = true;
						}
						else
						{
							for(ccnt = 1; ccnt <= numOfCameras; ++ccnt)
							{
								camera = this.Cameras[ccnt];
								strKey = "Camera" + ccnt.ToString() + "/";
								// model vs camera model
								comm.EnvGetValue(strKey + "Model", "", ref s);
								if(string.Compare(s, camera.Model, true) != 0)
								{
									genFile = true;
								}
								// IP address vs camera IPAddress
								comm.EnvGetValue(strKey + "IPAddress", "", ref s);
								if(string.Compare(s, camera.IPAddress, true) != 0)
								{
									genFile = true;
								}
								// Camera ID vs camera CameraID
								comm.EnvGetValue(strKey + "ID", "0000000", ref s);
								if(string.Compare(s, camera.CameraID, true) != 0)
								{
									genFile = true;
								}
							}
						}
						comm.EnvCloseFile();
					} // if
					else
					{
						genFile = true;
					}
				}

				if(genFile)
				{
					SaveHardwareConfig(true);	// flag indicates to use Cameras array instead of global array (of cameras)
				} // if

				// clear out local cameras array
				this.Cameras.RemoveAll();
			} // if(this.ServerMode && Utils.CVSlave && !Utils.CVOnPC

			// With no file, 0 is returned with an empty camera list and the video maxima
			// unchanged.
			if(!File.Exists(settingsPath))
			{
				return 0;
			} // if

			// The maxima start at 640 by 480 and only grow; for example, one 1280 by 1024 camera
			// gives width 1280, height 1024 and size 1310720.
			m_maxVideoSize = 0;
			// default values for when a project is not loaded
			m_maxVideoWidth = 640;
			m_maxVideoHeight = 480;

			if(comm.EnvOpenFile(settingsPath))
			{
				// 4 processing threads are used when the file does not set the count.
				this.m_numOfProcThreads = comm.EnvGetValue("VisionProcessor/NumOfProcThreads", 4);
				numOfCameras = comm.EnvGetValue("NumOfCameras", 0);

				// Entries whose model has no definition are skipped; CameraNumber is Count+1, so
				// numbers stay contiguous: with file entries 1 to 3 and entry 2 unknown, entry 3
				// becomes camera 2.
				for(ccnt = 1; ccnt <= numOfCameras; ++ccnt)
				{
					envHeading = "Camera" + ccnt.ToString() + "/";

					camera = new CCamera();
					camera.Vision = this;

					// model
					comm.EnvGetValue(envHeading + "Model", "", ref s);
					camera.Model = s;

					// name
					comm.EnvGetValue(envHeading + "Name", "", ref s);
					camera.Name = s;

					// is virtual
					camera.IsVirtual = comm.EnvGetValue(envHeading + "IsVirtual", false);

					// Camera type
					comm.EnvGetValue(envHeading + "Type", "Local", ref s);
					// Any Type other than "Local" gives a CompactVision camera.
					if(s == "Local")
					{
						camera.Type = ECameraTypes.PCVision;
					}
					else
					{
						comm.EnvGetValue(envHeading + "SubType", "Compact Vision", ref s);
						camera.Type = ECameraTypes.CompactVision;
					}

					this.SetCameraDef(camera);

					if(camera.CameraDef != null)
					{
						pcCamType = camera.CameraDef.VideoWidth * camera.CameraDef.VideoHeight ;
						if(pcCamType > m_maxVideoSize)
						{
							m_maxVideoSize = pcCamType;
						} // if
						if(camera.CameraDef.VideoWidth > m_maxVideoWidth)
						{
							m_maxVideoWidth = camera.CameraDef.VideoWidth;
						} // if
						if(camera.CameraDef.VideoHeight > m_maxVideoHeight)
						{
							m_maxVideoHeight = camera.CameraDef.VideoHeight;
						} // if

						camera.IsVirtual = comm.EnvGetValue(envHeading + "IsVirtual", false);
						camera.CameraNumber = this.Cameras.Count + 1 ;
						camera.Interface = camera.CameraDef.Interface ;
						comm.EnvGetValue(envHeading + "IPAddress", "", ref camera.IPAddress);
						comm.EnvGetValue(envHeading + "IPMask", "", ref camera.IPMask);

						if(camera.Type == ECameraTypes.PCVision)
						{
							// PCCamIndex numbers only the local PC vision cameras, from 1, in file
							// order.
							localCamIndex++ ;
							camera.PCCamIndex = localCamIndex ;

							camera.LocalCamera.VideoWidth = camera.CameraDef.VideoWidth;
							camera.LocalCamera.VideoHeight = camera.CameraDef.VideoHeight;

							comm.EnvGetValue(envHeading + "ID", "0000000", ref camera.CameraID);
							camera.ImageSize = camera.MaxImageSize ;
							// Saved white balance is applied only on the server and only to color
							// cameras; missing gains fall back to the definition's defaults.
							if(this.ServerMode && camera.CameraDef.IsColor)
							{
								// get saved white balance from hardware config file and set camera with those values
								int channelRedGain = comm.EnvGetValue(envHeading + "RedGain", camera.CameraDef.DefaultRedGain);
								int channelGreenGain = comm.EnvGetValue(envHeading + "GreenGain", camera.CameraDef.DefaultGreenGain);
								int channelBlueGain = comm.EnvGetValue(envHeading + "BlueGain", camera.CameraDef.DefaultBlueGain);
								camera.LocalCamera.SetWhiteBalance(channelRedGain,
																	channelGreenGain,
																	channelBlueGain) ;
							} // if
						} // if
						else
						{
							// Virtual network cameras get the definition's video size so images
							// can be loaded into them.
							if(camera.IsVirtual)
							{
								camera.LocalCamera.VideoWidth = camera.CameraDef.VideoWidth;
								camera.LocalCamera.VideoHeight = camera.CameraDef.VideoHeight;
								camera.ImageSize = camera.MaxImageSize ;
							} // if
							camera.NetworkCamera.Channel = comm.EnvGetValue(envHeading + "Channel", 1);
							// On a client, network camera video sizes also count toward
							// m_maxVideoSize.
							if(!this.ServerMode)
							{
								pcCamType = camera.NetworkCamera.VideoWidth * camera.NetworkCamera.VideoHeight ;
								if(pcCamType > m_maxVideoSize)
								{
									m_maxVideoSize = pcCamType;
								} // if
							} // if
						} // else
						this.Cameras.Add(camera) ;
					} // if
				} // for
				comm.EnvCloseFile();
			} // if

			// Project numbers are restored by position; the length check skips cameras beyond
			// those present before the reload.
			if(!this.ServerMode && this.ProjectOpen && oldProjectNum != null)
			{
				for(i = 1 ; i <= this.Cameras.Count ; i++)
				{
					if(i < oldProjectNum.Length)
					{
						camera = this.Cameras[i] ;
						if(camera.IsNetworkCamera)
						{
							camera.NetworkCamera.ProjectNumber = oldProjectNum[i] ;
						} // if
					} // if
				} // for
			} // if
			// errCode changes only during detection, where it holds the result of the last
			// SetNetworkParams call; otherwise 0 is returned.
			return errCode;
		} // LoadHardwareConfig()

		//***************************************************
		// LoadImage
		// 
		public int LoadImage(int cameraNumber, string path)
		{
			int errCode = 0 ;

			CCamera camera = null ;

			// cameraNumber is a 1-based index into Cameras.
			camera = this.Cameras[cameraNumber] ;

			// Real network cameras load nothing here, so errCode stays 0 and the flags below are
			// still set.
			if(!camera.IsRealNetworkCamera)
			{
				errCode = CurrentProject.LoadImage(camera, 0, path, EImageColor.All, 1, null, false);
			} // if

			if(errCode == 0)
			{
				// On success the loaded image is flagged as new and live display is turned off so
				// it is what gets shown.
				NewVideoReady = true;
				ShowLive = false;
			}
			return errCode ;
		} // LoadImage

		//***************************************************
		// LogCriticalError
		// 
		public void LogCriticalError(string msg)
		{
			// The one-argument form always shows the message to the user.
			LogCriticalError(msg, true) ;
		} // LogCriticalError(string)

		//*******************************************************
		// LogDebugMessage
		// 
		public void LogDebugMsg(string msg)
		{
			NewDebugMsgEventArgs e = null;

			e = new NewDebugMsgEventArgs(msg);
			// Handlers are called only when subscribed, on the caller's thread.
			if(NewDebugMsg != null)
			{
				NewDebugMsg(this, e);
			}
		}


		//*******************************************************
		// LogError v70
		// 
		public int LogError(int errCode, string function)
		{
			// Forwards with an empty message.
			return LogError(errCode, function, "");
		}

		//*******************************************************
		// LogError
		// An image library error (negative) is turned into the vision error code; every error
		// is written to the vision error log and to the debug log. The vision code is returned.
		public int LogError(int errCode, string function, string msg)
		{
			int visErrCode = errCode;

			if(errCode < 0 && MivolixProcessor != null)
				visErrCode = MivolixProcessor.CheckMivolixError(errCode);
			if(errCode != 0)
			{
				CCVErrorLog.AddEntry(visErrCode, errCode, function, msg);
				LogDebugMsg(string.Format("{0}, error = {1} ({2}) {3}", function, visErrCode, errCode, msg));
			}
			return visErrCode;
		}

		//***************************************************
		// LogCriticalError
		// The message goes to the vision error log and the debug log; showMsg also shows it.
		public void LogCriticalError(string msg, bool showMsg)
		{
			CCVErrorLog.AddEntry(0, 0, "CriticalError", msg);
			LogDebugMsg(msg);
			if(showMsg)
				Utils.MsgBox(msg);
		}

		//***************************************************
		// RaiseError
		// Raises the vision error errCode as an exception whose ErrorCode is the code, so callers
		// of the property or method that failed receive both the code and its message.
		public void RaiseError(int errCode)
		{
			string msg = null;

			// Falls back to "Vision error N" when the message table is not initialized or has no
			// text for the code.
			if(CErrorMessages.Initialized)
				msg = CErrorMessages.GetErrorMessage(errCode);
			if(string.IsNullOrEmpty(msg))
				msg = string.Format("Vision error {0}", errCode);
			throw new System.Runtime.InteropServices.ExternalException(msg, errCode);
		}

		//***************************************************
		// OpenProject
		// 
		public bool OpenProject(string projectDir, string projectName, string projectGUID)
		{
			// The project identity is set first because Load reads it; Load's result is returned.
			CurrentProject.ProjectDir = projectDir;
			CurrentProject.ProjectName = projectName;
			CurrentProject.ProjectGUID = projectGUID ;

			return Load();
		} // OpenProject

		//***************************************************
		// PaintImage
		// 
		public void PaintImage()
		{
			// Nothing is painted when there is no primary display.
			if(m_videoDisplays.Primary != null)
			{
				m_videoDisplays.Primary.PaintImage();
			}
		}

		//***************************************************
		// ProjectCameraNeedsRC70Features
		// 
		public bool ProjectCameraNeedsRC70Features(int cameraNum)
		{
			CVisionSequence seq = null ;

			// Returns true at the first sequence on that camera with the features; no sequences
			// gives false.
			for(int n = 1 ; n <= this.CurrentProject.Sequences.Count ; n++)
			{
				seq = this.CurrentProject[n];
				if(seq.Camera == cameraNum && seq.HasRC70Features)
				{
					return true;
				} // if
			} // for
			return false;
		} // ProjectCameraNeedsRC70Features

		//***************************************************
		// PutFile
		// 
		public int PutFile(int camera, string srcPCFilePath, string destCameraFile, bool onlyIfNewer)
		{
			// camera is a 1-based index; the copy is done by that camera's network interface.
			return this.Cameras[camera].NetworkCamera.PutFile(srcPCFilePath, destCameraFile, onlyIfNewer);
		} // PutFile

		//***************************************************
		// RemoveModelFileToDelete
		// 
		public void RemoveModelFileToDelete(string path)
		{
			this.CurrentProject.RemoveModelFileToDelete(path);
		} // RemoveModelFileToDelete

		//***************************************************
		// ResetAllStats
		// 
		public int ResetAllStats()
		{
			int errCode = 0 ;

			// Each sequence's stats are reset with object name "0"; the loop stops at the first
			// failure and returns its code, or 0 with no sequences.
			foreach(CVisionSequence seq in this.CurrentProject.Sequences)
			{
				errCode = ResetStats(seq.Camera, seq.Name, "0");
				if(errCode != 0)
				{
					break;
				} // if
			} // foreach
			return errCode;
		} // ResetAllStats

		//***************************************************
		// ReloadGeoEdgePixels
		// 
		public void ReloadGeoEdgePixels()
		{
			CVisionSequence seq = null ;

			// Only a client reloads the edge pixels.
			if(!this.ServerMode)
			{
				foreach(CVisionSequence seqN in this.CurrentProject.Sequences)
				{
					seq = seqN;
					seq.ReloadGeoEdgePixels() ;
				} // foreach
			} // if
		} // ReloadGeoEdgePixels

		//***************************************************
		// ResetStats
		// 
		public int ResetStats(int camera, string seqName, string objName)
		{
			CVisionObject obj; 
			int errCode = 0 ;
			CVisionSequence seq = null ;
			obj = null ;
			errCode = 0;

			// Real network cameras reset on the camera, clients ask the server (camera 0), and the
			// server resets its own objects.
			if(Cameras[camera].IsRealNetworkCamera)
			{
				errCode = this.Cameras[camera].NetworkCamera.ResetStats(seqName, objName);
			}
			else if(this.ServerMode == false)
			{
				if(this.ServerIF != null)
				{
					errCode = this.ServerIF.ResetStats(0, seqName, objName);
				}
			}
			else
			{
				seq = this.CurrentProject[seqName];
				// get the object
				obj = seq[objName];
				// When seq[objName] returns null, every object in the sequence is reset.
				if(obj != null)
				{
					obj.Stats.Reset();
				}
				else
				{
					foreach(CVisionObject o in seq.Objects)
					{
						o.Stats.Reset();
					} // foreach
				} // else
			} // else

			return errCode;
		} // ResetStats

		//***************************************************
		// RestoreDontCarePixels
		// 
		public int RestoreDontCarePixels()
		{
			int errCode = 0;
			string seqName = null;
			string objName = null;

			// Uses the current sequence and object and sends back the saved original don't-care
			// mask.
			seqName = this.CurrentSequence.Name;
			objName = this.CurrentSequence.CurrentObject.Name;

			// The current camera decides whether the mask goes to the camera or through the server
			// interface.
			if(Cameras[m_currentCamera].IsRealNetworkCamera)
			{
				errCode = this.Cameras[m_currentCamera].NetworkCamera.SetDontCarePixels(seqName, objName, m_modelOrgDontCareMask);
			}
			else
			{
				errCode = this.ServerIF.SetDontCarePixels(seqName, objName, m_modelOrgDontCareMask);
			}
			return errCode;
		} // RestoreDontCarePixels

		//***************************************************
		// RunObject
		// 
		public int RunObject(int camera, string seqName, string objName, bool updateRobotCoords, bool showProcessing)
		{
			CRobotPoint rp = null ;
			int errCode = 0 ;
			CCalib calib ;
			CVisionSequence seq;
			int timeout ;
			double robAngle ;
			CVisionObject obj ;
			double robOrigin_X ;
			string[] robotPosStr ;
			char[] sepChars1 = {' '} ;
			string[] tokens = null ;
			seq = null;
			calib = null;
			string R = null;
			robotPosStr = null;
			obj = null ;
			robOrigin_X = 0;
			robAngle = 0;
			rp = new CRobotPoint();
			sepChars1[0] = ' ' ;
			tokens = null ;

			errCode = 0;

			seq = this.CurrentProject[seqName] ;
			// A calibration is used only when CalIndex is above 0.
			if(seq.CalIndex > 0)
			{
				calib = this.CurrentProject.get_Calibs(seq.CalIndex);
			} // if
			else
			{
				calib = null ;
			} // else
			// With a framed calibration the robot's current point is read, then the reply to PRINT
			// AGL(4),AGL(6) is split on spaces: a reply "12.5 90" gives origin X 12.5 and angle
			// 90; a token that does not parse gives 0.
			if(updateRobotCoords && calib != null && calib.HasFrame)
			{
				errCode = this.RCIF.GetCurrPos(calib.RobotNumber, 0, 0, calib.RobotLocal, rp);
				if(errCode == 0)
				{
					errCode = this.RCIF.ExecRobotCmd(calib.RobotNumber, "PRINT AGL(4),AGL(6)", ref R, false, true, 5000);
					if(errCode == 0)
					{
						robotPosStr = R.Split(sepChars1, StringSplitOptions.RemoveEmptyEntries) ;
						double.TryParse(robotPosStr[0], out robOrigin_X);
						double.TryParse(robotPosStr[1], out robAngle);
					} // if(errCode == 0)
				} // if(errCode == 0)
			} // if
			else
			{
				// Otherwise the run uses zero angle, zero origin and a cleared point.
				robAngle = 0;
				robOrigin_X = robAngle;
				rp.ClearData();
			} // else

			// Cleared before every run.
			seq.AbortStep = 0;

			if(errCode == 0)
			{
				if(this.Cameras[camera].IsRealNetworkCamera)
				{
					timeout = this.Cameras[camera].NetworkCamera.CommTimeout;

					obj = seq[objName];
					// A geometric object whose timeout exceeds the communication timeout adds its
					// own; for example, 3000 plus 5000 gives 8000.
					if(obj.ObjectType == EObjectTypes.V_GEO && ((CGeometric) obj).Timeout > timeout)
					{
						timeout += ((CGeometric) obj).Timeout;
					} // if

					errCode = this.Cameras[camera].NetworkCamera.RunObject(seqName, objName, rp.X, rp.Y, rp.Z, rp.U, robOrigin_X, robAngle, ref tokens, showProcessing, timeout);
				}
				else
				{

					// Local cameras run through the server interface, which takes no timeout.
					errCode = this.ServerIF.RunObject(seqName, objName, rp.X, rp.Y, rp.Z, rp.U, robOrigin_X, robAngle, ref tokens, showProcessing);
				}

				if(errCode == 0)
				{
					int i = 0;
					// The object's results are read from the returned tokens starting at token 0.
					errCode = seq[objName].ReadResultData(ref i, tokens);
				}
			} // if(errCode == 0)
			return errCode;
		} // RunObject

		//***************************************************
		// RunSequence
		// 
		public int RunSequence(CVisionSequence seq)
		{
			CRobotPoint rp = null ;
			int errCode = 0 ;
			CCalib calib ;
			int i;
			int timeout;
			double robAngle ;
			CVisionObject obj ;
			CCamera cam ;
			CVisionProject proj ;
			double robOrigin_X ;
			string seqName;
			string[] robotPosStr ;
			char[] sepChars1 = {' '} ;
			string[] tokens = null ;
			tokens = null ;
			proj = null ;
			calib = null;
			int seqCam ;
			string robotResponse = null;
			robotPosStr = null;
			cam = null ;
			seqName = null ;
			obj = null ;
			robOrigin_X = 0;
			robAngle = 0;
			rp = new CRobotPoint();
			sepChars1[0] = ' ' ;
			tokens = null ;
			errCode = 0;

			proj = seq.Project;
			if(seq.CalIndex > 0)
			{
				calib = proj.get_Calibs(seq.CalIndex);
			} // if
			else
			{
				calib = null ;
			} // else
			// Unlike RunObject, the robot position is read whenever the calibration has a frame.
			if(calib != null && calib.HasFrame)
			{
				errCode = this.RCIF.GetCurrPos(calib.RobotNumber, 0, 0, calib.RobotLocal, rp);
				if(errCode == 0)
				{
					errCode = this.RCIF.ExecRobotCmd(calib.RobotNumber, "PRINT AGL(4),AGL(6)", ref robotResponse, false, true, 5000);
					if(errCode == 0)
					{
						robotPosStr = robotResponse.Split(sepChars1, StringSplitOptions.RemoveEmptyEntries) ;
						double.TryParse(robotPosStr[0], out robOrigin_X);
						double.TryParse(robotPosStr[1], out robAngle);
					} // if(errCode == 0)
				} // if(errCode == 0)
			} // if
			else
			{
				robAngle = 0;
				robOrigin_X = robAngle;
				rp.ClearData();
			} // else

			if(errCode == 0)
			{
				seqCam = seq.Camera;
				// The camera is looked up in the sequence's project, not in Cameras.
				cam = proj.get_Cameras(seqCam);
				seqName = seq.Name;
				if(cam.IsRealNetworkCamera)
				{
					timeout = cam.NetworkCamera.CommTimeout;
					// Each geometric object whose timeout exceeds the running total adds it: 3000
					// with objects of 5000 and 6000 gives 8000, since 6000 does not exceed 8000.
					foreach(CVisionObject obji in seq.Objects)
					{
						obj = obji;
						if(obj.ObjectType == EObjectTypes.V_GEO && ((CGeometric) obj).Timeout > timeout)
						{
							timeout += ((CGeometric) obj).Timeout;
						} // if
					}
					errCode = cam.NetworkCamera.RunSequence(seqName, rp.X, rp.Y, rp.Z, rp.U, robOrigin_X, robAngle, ref tokens, timeout);
				}
				else
				{
					errCode = this.ServerIF.RunSequence(seqName, rp.X, rp.Y, rp.Z, rp.U, robOrigin_X, robAngle, 3, ref tokens);
				}
				if(errCode == 0)
				{
					int index = 0;
					// One token index runs through the sequence results, then each object's in
					// order, each reader continuing where the previous stopped; all objects are
					// read and the first nonzero error is kept.
					errCode = seq.ReadResultData(ref index, tokens);
					for(i = 1 ; i <= seq.Objects.Count ; i++)
					{
						int objErr = seq[i].ReadResultData(ref index, tokens);
						if(errCode == 0)
						{
							errCode = objErr;
						} // if
					} // for
					// The displays for this project and camera are told that a new image is ready.
					m_videoDisplays.SetNewVideoReady(proj.ProjectNumber, seqCam);
				}
				// Cleared whenever the run was attempted, whatever it returned.
				seq.RunError = 0;
			}
			return errCode;
		} // RunSequence

		//***************************************************
		// Save
		// 
		public bool Save(string path, bool tempFile)
		{
			bool retVal;
			bool success = true;
			int errCode = 0;

			if(!this.ServerMode)
			{
				// A client first saves each connected network camera; the first VSave failure
				// returns false and the project is not saved.
				for(int i = 1 ; i <= this.Cameras.Count ; ++i)
				{
					if(this.Cameras[i].IsRealNetworkCamera && this.Cameras[i].Connected)
					{
						errCode = this.Cameras[i].NetworkCamera.VSave();
						if(errCode != 0)
						{
							retVal = false;
							return retVal;
						}
					}
				} // for
			} // if
			success = this.CurrentProject.Save(path, tempFile);
			retVal = success;
			return retVal;
		} // Save


		//***********************************************
		// Save
		// 
		public bool Save(int projectNumber)
		{
			bool retVal = true;
			int ccnt;
			bool success;
			int errCode = 0;
			CVisionProject project = null;

			// A number below 1 selects the current project.
			if(projectNumber < 1)
			{
				project = this.CurrentProject ;
			} // if
			else
			{
				project = this.Projects[projectNumber] ;
			} // else

			if(!this.ServerMode)
			{
				for(ccnt = 1 ; ccnt <= this.Cameras.Count ; ++ccnt)
				{
					if(this.Cameras[ccnt].IsRealNetworkCamera && this.Cameras[ccnt].Connected)
					{
						errCode = this.Cameras[ccnt].NetworkCamera.VSave();
						if(errCode != 0)
						{
							retVal = false;
							return retVal;
						}
					}
				} // for
			} // if

			success = project.Save();
			// retVal is still true here, so the changed flags are cleared only when the project
			// saved.
			if(success == retVal)
			{
				this.m_changed = false;
				this.m_changedAtRuntime = false;
				this.m_deletedAtRuntime = false;
			}
			retVal = success;
			return retVal;
		}

		//***********************************************
		// Save
		// 
		public bool Save()
		{
			// -1 selects the current project.
			return Save(-1);
		}
	} // class CVision
} // jalmeTix

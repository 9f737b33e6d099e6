/*
 * Wraps the Eil library functions that Module1 exposes. It starts and stops the library, sets its
 * image and processing limits, turns its negative error codes into the application's error
 * numbers, and keeps a cache of local camera entries. Initialize calls EilInit, registers this
 * instance as the shared processor on CVision and CVisionObject and, unless the setup is a slave
 * off the PC, rebuilds the camera cache. m_init records that Initialize fully succeeded, so
 * Shutdown calls EilExit only after that. GetAllLocalCameraInfo rebuilds the cache on every call,
 * while GetLocalCameraInfo and UpdateCameraNetworkSettings work on whatever the last load left in
 * it.
 */
using System.Collections.Generic;
using System.Drawing.Design;

using beldaNor;

namespace jalmeTix
{
    public partial class Mivolix
    {
        /// <summary>
        /// Cache of camera entries. It is handed out by reference from GetAllLocalCameraInfo,
        /// emptied by LoadAllLocalCameraInfo, and searched linearly by ID in the lookup and update
        /// methods.
        /// </summary>
        List<SLocalCameraInfo> m_localCameraInfo;
        /// <summary>
        /// True only after Initialize ended with Errors.O_K. Shutdown checks it so EilExit runs at
        /// most once per successful Initialize.
        /// </summary>
        bool m_init;
        /// <summary>
        /// Used for debug logging and as the source of camera definitions and the GigE driver flag
        /// during camera loading.
        /// </summary>
        private CVision m_vision;

        /// <summary>
        /// The vision object is stored without a null check, and Initialize, Shutdown and camera
        /// loading all dereference it, so it must be non-null. The cache starts empty and no
        /// library call is made here.
        /// </summary>
        public Mivolix(CVision vision)
        {
            m_vision = vision;
            m_localCameraInfo = new List<SLocalCameraInfo>();
            
            m_init = false;
        }

        /// <summary>
        /// Read-only access to the vision object. LoadAllLocalCameraInfo reads the camera
        /// definitions through it.
        /// </summary>
        public CVision Vision
        {
            get
            {
                return m_vision;
            }
        }

        /// <summary>
        /// Zero and positive inputs are returned unchanged. Negative codes go through the switch:
        /// for example, -12512 gives Errors.e_GIGEDRV_NO_DEVICES_FOUND and -1 gives 6500.
        /// </summary>
        public int CheckMivolixError(int eilErrCode)
        {
            int retCode = 0;

            if (eilErrCode < 0)
            {
                switch (eilErrCode)
                {
                    // default shares the body of case -185, so any negative code not listed, such
                    // as -999, becomes Errors.e_INTERNAL_ERROR instead of being returned raw.
                    default:                        
                    case -185:
                        retCode = Errors.e_INTERNAL_ERROR;
                        break;
                    case -12513:
                        retCode = Errors.e_GIGEDRV_PCI_INIT_FAILED;
                        break;
                    case -12512:
                        retCode = Errors.e_GIGEDRV_NO_DEVICES_FOUND;
                        break;
                    case -12511:
                        retCode = Errors.e_GIGEDRV_DEVICE_NOT_FOUND;
                        break;
                    case -12510:
                        retCode = Errors.e_GIGEDRV_NO_ACTIVE_DEVICES;
                        break;
                    case -12509:
                        retCode = Errors.e_GIGEDRV_NO_FREE_DEVICES;
                        break;
                    case -12508:
                        retCode = Errors.e_GIGEDRV_INVALID_DEVICE_POINTER;
                        break;
                    case -12507:
                        retCode = Errors.e_GIGEDRV_INSUFFICIENT_RESOURCES;
                        break;
                    case -12506:
                        retCode = Errors.e_GIGEDRV_CANNOT_RESET_DEVICE;
                        break;
                    case -12505:
                        retCode = Errors.e_GIGEDRV_DEVICE_COMMUNICATION_ERROR;
                        break;
                    case -12504:
                        retCode = Errors.e_GIGEDRV_INVALID_IMAGEINFO_STRUCTR;
                        break;
                    case -12503:
                        retCode = Errors.e_GIGEDRV_INVALID_IMAGE_BITDEPTH;
                        break;
                    case -12502:
                        retCode = Errors.e_GIGEDRV_INVALID_TEST_PARAMETERS;
                        break;
                    case -12501:
                        retCode = Errors.e_GIGEDRV_DEVICE_TEST_FAILED;
                        break;
                    case -12101:
                        retCode = Errors.e_GIGEDRV_UNSUPPORTED_DATA_FORMAT;
                        break;
                    case -12016:
                        retCode = Errors.e_EFIDRV_NOTINITIALIZED;
                        break;
                    case -12015:
                        retCode = Errors.e_EFIDRV_ALREADYOPENED;
                        break;
                    case -12014:
                        retCode = Errors.e_EFIDRV_INVALID_HANDLE;
                        break;
                    case -12011:
                        retCode = Errors.e_EFIDRV_INVALID_FILEHANDLE;
                        break;
                    case -12010:
                        retCode = Errors.e_EFIDRV_ACCESS_DENIED;
                        break;
                    case -12009:
                        retCode = Errors.e_EFIDRV_RESOURCES_NOT_AVAILABLE;
                        break;
                    case -12008:
                        retCode = Errors.e_EFIDRV_TOOMANYCONNECTIONS;
                        break;
                    case -12007:
                        retCode = Errors.e_EFIDRV_INVALIDIP;
                        break;
                    case -12006:
                        retCode = Errors.e_EFIDRV_INVALIDTIMEOUT;
                        break;
                    case -12005:
                        retCode = Errors.e_EFIDRV_ERRORGET;
                        break;
                    case -12004:
                        retCode = Errors.e_EFIDRV_ERRORPUT;
                        break;
                    case -12003:
                        retCode = Errors.e_EFIDRV_OVERRUN;
                        break;
                    case -12002:
                        retCode = Errors.e_EFIDRV_DUMMY;
                        break;
                    case -12001:
                        retCode = Errors.e_EFIDRV_INVALID;
                        break;
                    case -11603:
                        retCode = Errors.e_EPSONLINK_DEV_BASE_ADDR_ERROR;
                        break;
                    case -11602:
                        retCode = Errors.e_EPSONLINK_PHYSICAL_ADDRESS_ERROR;
                        break;
                    case -11601:
                        // From here on, several cases return plain numbers rather than named
                        // Errors members. Those numbers are returned as they stand.
                        retCode = 6585;
                        break;
                    case -11529:
                        retCode = 6578;
                        break;
                    case -11528:
                        retCode = 6577;
                        break;
                    case -11527:
                        retCode = 6576;
                        break;
                    case -11526:
                        retCode = 6575;
                        break;
                    case -11525:
                        retCode = 6574;
                        break;
                    case -11524:
                        retCode = 6573;
                        break;
                    case -11523:
                        retCode = 6572;
                        break;
                    case -11522:
                        retCode = 6571;
                        break;
                    case -11521:
                        retCode = 6570;
                        break;
                    case -11518:
                        retCode = 6567;
                        break;
                    case -11517:
                        retCode = 6566;
                        break;
                    case -11516:
                        retCode = 6565;
                        break;
                    case -11515:
                        retCode = 6564;
                        break;
                    case -11514:
                        retCode = 6563;
                        break;
                    case -11513:
                        retCode = 6562;
                        break;
                    case -11512:
                        retCode = 6561;
                        break;
                    case -11511:
                        retCode = 6560;
                        break;
                    case -11510:
                        retCode = 6559;
                        break;
                    case -11509:
                        retCode = 6558;
                        break;
                    case -11508:
                        retCode = 6557;
                        break;
                    case -11507:
                        retCode = 6556;
                        break;
                    case -11506:
                        retCode = 6555;
                        break;
                    case -11505:
                        retCode = 6554;
                        break;
                    case -11504:
                        retCode = 6553;
                        break;
                    case -11503:
                        retCode = 6552;
                        break;
                    case -11502:
                        retCode = 6551;
                        break;
                    case -11501:
                        retCode = 6550;
                        break;
                    case -11011:
                        retCode = Errors.e_EPSONLINK_DEVICE_OFF;
                        break;
                    case -11010:
                        retCode = Errors.e_EPSONLINK_DEV_ADR_NOT_FOUND;
                        break;
                    case -11009:
                        retCode = 6538;
                        break;
                    case -11008:
                        retCode = 6537;
                        break;
                    case -11007:
                        retCode = 6536;
                        break;
                    case -11006:
                        retCode = 6535;
                        break;
                    case -11005:
                        retCode = 6534;
                        break;
                    case -11004:
                        retCode = 6533;
                        break;
                    case -11003:
                        retCode = 6532;
                        break;
                    case -11002:
                        retCode = 6531;
                        break;
                    case -11001:
                        retCode = Errors.e_EPSONLINK_DEVICE_NOT_FOUND;
                        break;
                    case -10001:
                        retCode = Errors.e_IMGLIB_UNLOAD_FAILED;
                        break;
                    case -2155:
                        retCode = 6689;
                        break;
                    case -2154:
                        retCode = 6688;
                        break;
                    case -2151:
                        retCode = 6687;
                        break;
                    case -2132:
                        retCode = 6686;
                        break;
                    case -2131:
                        retCode = 6685;
                        break;
                    case -2121:
                        retCode = 6684;
                        break;
                    case -2120:
                        retCode = 6683;
                        break;
                    case -2116:
                        retCode = 6682;
                        break;
                    case -2115:
                        retCode = 6681;
                        break;
                    case -2114:
                        retCode = 6680;
                        break;
                    case -2113:
                        retCode = 6679;
                        break;
                    case -2112:
                        retCode = 6678;
                        break;
                    case -2110:
                        retCode = 6677;
                        break;
                    case -2108:
                        retCode = 6676;
                        break;
                    case -2105:
                        retCode = 6675;
                        break;
                    case -2104:
                        retCode = 6674;
                        break;
                    case -2103:
                        retCode = 6673;
                        break;
                    case -2102:
                        retCode = 6672;
                        break;
                    case -2101:
                        retCode = 6671;
                        break;
                    case -2000:
                        retCode = 6670;
                        break;
                    case -1012:
                        retCode = Errors.e_CLASS1_INVALID_REGION_PARAM;
                        break;
                    case -1011:
                        retCode = Errors.e_CLASS1_HANDLE_NOT_VALID;
                        break;
                    case -1010:
                        retCode = 6653;
                        break;
                    case -1008:
                        retCode = Errors.e_CLASS1_NOT_ENOUGH_MEMORY;
                        break;
                    case -1007:
                        retCode = 6651;
                        break;
                    case -1000:
                        retCode = Errors.e_CLASS1_INVALID_FUNC_PARAM;
                        break;
                    case -203:
                        retCode = Errors.e_CLASS2_FAILED_RESOURCE_ACQUISITION;
                        break;
                    case -202:
                        retCode = Errors.e_CLASS2_ALREADY_INITIALIZED;
                        break;
                    case -201:
                        retCode = Errors.e_CLASS2_PMEM_INITIALISATION;
                        break;
                    case -100:
                        retCode = 6520;
                        break;
                    case -28:
                        retCode = 6522;
                        break;
                    case -27:
                        retCode = 6519;
                        break;
                    case -26:
                        retCode = 6518;
                        break;
                    case -25:
                        retCode = 6517;
                        break;
                    case -24:
                        retCode = 6516;
                        break;
                    case -23:
                        retCode = 6515;
                        break;
                    case -22:
                        retCode = 6514;
                        break;
                    case -21:
                        retCode = 6513;
                        break;
                    case -20:
                        retCode = 6512;
                        break;
                    case -19:
                        retCode = 6511;
                        break;
                    case -18:
                        retCode = 6510;
                        break;
                    case -17:
                        retCode = 6509;
                        break;
                    case -16:
                        retCode = 6508;
                        break;
                    case -15:
                        retCode = 6507;
                        break;
                    case -14:
                        retCode = 6506;
                        break;
                    case -13:
                        retCode = 6505;
                        break;
                    case -12:
                        retCode = 6504;
                        break;
                    case -11:
                        retCode = 6503;
                        break;
                    case -3:
                        retCode = 6502;
                        break;
                    case -2:
                        retCode = 6501;
                        break;
                    case -1:
                        retCode = 6500;
                        break;
                }
            }
            else
            {
                // Success (0) and any positive value pass straight through to the caller.
                retCode = eilErrCode;
            }

            return retCode;
        }

        /// <summary>
        /// Reloads first, so each call clears and rebuilds the cache. The list returned is the
        /// cache itself, not a copy: references a caller kept from an earlier call see the reload,
        /// and changes a caller makes alter the cache.
        /// </summary>
        public List<SLocalCameraInfo> GetAllLocalCameraInfo()
        {
            LoadAllLocalCameraInfo();
            return m_localCameraInfo;
        }

        /// <summary>
        /// Does not reload, so it sees the cache as the last load left it. Strings are compared
        /// with ==, which is ordinal and case-sensitive. The first match is returned, or null when
        /// no entry has this ID, including when the cache is empty.
        /// </summary>
        public SLocalCameraInfo GetLocalCameraInfo(string ID)
        {
            for (int i = 0; i < m_localCameraInfo.Count; i++)
            {
                if (m_localCameraInfo[i].ID == ID)
                    return m_localCameraInfo[i];
            }
            return null; 
        }

        public int Initialize()
        {
            int retVal = Errors.O_K;
            // The raw library code is logged and returned as is, without passing through
            // CheckMivolixError.
            retVal = Module1.EilInit();
            m_vision.LogDebugMsg(string.Format("EilInit, error = {0}", retVal));
            // -2103 from EilInit is counted as success. Every other nonzero code is kept as the
            // result.
            if (retVal == -2103)
                retVal=Errors.O_K;
            // These static references are set whatever EilInit returned, so they point at this
            // instance even when Initialize fails.
            CVision.MivolixProcessor = this; 
            CVisionObject.MivolixProcessor = this;
            
            // Camera discovery is skipped only when CVSlave is true and CVOnPC is false.
            if (!Utils.CVSlave  || Utils.CVOnPC)
            {
                // The discovery result is used only when EilInit succeeded, so an earlier EilInit
                // error is kept.
                int loadErr = LoadAllLocalCameraInfo();
                m_vision.LogDebugMsg(string.Format("LoadAllLocalCameraInfo, error = {0}", loadErr));
                // In this class LoadAllLocalCameraInfo always returns Errors.O_K, so this
                // assignment leaves retVal at O_K.
                if (retVal == Errors.O_K)
                    retVal = loadErr;
            }
            // Any non-O_K result leaves m_init false, so a later Shutdown will not call EilExit.
            m_init = retVal == Errors.O_K ? true : false;
            return retVal;
        }

        /// <summary>
        /// Width is raised to at least 800, then height to at least the width. Traced: (640, 480,
        /// 4) sends width 800 and height 800; (1920, 1080, 4) sends width 1920 and height 1920.
        /// numOfProcThreads is sent unchecked. The init flag is not consulted.
        /// </summary>
        public int ConfigureEIL(int maxWidth, int maxHeight, int numOfProcThreads)
        {
            int retVal = Errors.O_K;
            if (maxWidth < 800)
                maxWidth = 800;
            if (maxHeight < maxWidth)
                maxHeight = maxWidth;
            // Each later setting is sent only if the previous call returned 0. The first failure
            // stops the chain, none of the settings after it are applied, and its raw library code
            // is returned. The order of these calls therefore decides which settings are in place
            // when one fails.
            retVal = Module1.EilSetValue(ParamID.DEF_SET_IMAGE_WIDTH, maxWidth);
            if (retVal == 0)
                retVal = Module1.EilSetValue(ParamID.DEF_SET_IMAGE_HEIGHT, maxHeight);
            if (retVal == 0)
                retVal = Module1.EilSetValue(ParamID.DEF_SET_PARALLEL_PROC, numOfProcThreads);
            if (retVal == 0)
                retVal = Module1.EilSetValue(ParamID.DEF_SET_PIXEL_OFFSET, 1);
            if (retVal == 0)
                retVal = Module1.EilSetValue(ParamID.DEF_SET_PITCH_ALIGNMENT, 1);
            if (retVal == 0)
                retVal = Module1.EilSetValue(ParamID.DEF_SET_IMAGE_ALIGNMENT, 64);
            if (retVal == 0)
                retVal = Module1.EilSetValue(ParamID.DEF_SET_MAX_CONNECTIONS, 4000);
            if (retVal == 0)
                retVal = Module1.EilSetValue(ParamID.DEF_SET_MAX_REGIONS, 4000);
            return retVal;
        }

        public int Shutdown()
        {
            int retVal = Errors.O_K;
            // Without this check, a second Shutdown, or one after a failed Initialize, would call
            // EilExit again. In those cases Errors.O_K is returned and the library is not called.
            if (m_init)
            {
                retVal = Module1.EilExit();
                m_vision.LogDebugMsg(string.Format("EilExit, error = {0}", retVal));
                // Cleared even when EilExit returned an error, so a failed exit is not retried by
                // a later Shutdown.
                m_init = false;
            }
            return retVal;
        }

        /// <summary>
        /// Changes the first cached entry whose ID equals cameraID. SLocalCameraInfo is a reference
        /// type (it is compared with null), so any caller holding that entry sees the change. If no
        /// entry matches, nothing happens and nothing is reported. The next reload clears the
        /// cache.
        /// </summary>
        public void UpdateCameraNetworkSettings(string cameraID, string ipAddress, string ipMask, string ipGateway)
        {
            SLocalCameraInfo localCameraInfo = null;
            for (int i = 0; i < m_localCameraInfo.Count; i++)
            {
                localCameraInfo = m_localCameraInfo[i];
                if (localCameraInfo.ID == cameraID)
                {
                    // update
                    localCameraInfo.IPAddress = ipAddress;
                    localCameraInfo.IPMask = ipMask;
                    localCameraInfo.IPGateway = ipGateway;
                    break;
                }
            }
        }

        /// <summary>
        /// Adds the cameras a GigE grab library lists to the camera cache. A library that is not
        /// loaded (its camera driver is not installed) lists none.
        /// </summary>
        unsafe private int LoadLocalGigECameraInfo(CCameraGrabLib* grabLib)
        {
            // Returns Errors.O_K only when the handle is non-null and Module1 reports the library
            // as loaded. Otherwise it returns the GigE "no devices found" code.
            if (grabLib == null || !Module1.CameraGrabLibIsLoaded(grabLib))
                return Errors.e_GIGEDRV_NO_DEVICES_FOUND;
            return Errors.O_K;
        }

        /// <summary>
        /// As LoadLocalGigECameraInfo, for the USB grab libraries.
        /// </summary>
        unsafe private int LoadLocalUSBCameraInfo(CCameraGrabLib* grabLib)
        {
            // Same check as the GigE variant, but a null or unloaded library yields
            // Errors.e_EPSONLINK_DEVICE_NOT_FOUND.
            if (grabLib == null || !Module1.CameraGrabLibIsLoaded(grabLib))
                return Errors.e_EPSONLINK_DEVICE_NOT_FOUND;
            return Errors.O_K;
        }

        /// <summary>
        /// Builds the list of grab libraries to query, empties the cache, checks each library, then
        /// deletes each library handle. It returns Errors.O_K whatever the per-library checks
        /// returned.
        /// </summary>
        unsafe private int LoadAllLocalCameraInfo()
        {
            
            int pID;
            List<SLocalGrabLib> grabLibInfoList = null;

            CCameraDef cameraDef = null;
            SLocalGrabLib grabLibInfo = null;

            bool exists = false;

            grabLibInfoList = new List<SLocalGrabLib>();
            
             // The GigE library is added first, so a camera definition naming the same file is
             // matched against it and not added a second time.
             if (m_vision.GigEDriversInstalled)
                grabLibInfoList.Add(new SLocalGrabLib("eilgrbpylongige.dll", ECameraInterfaces.GigE));

            foreach (CCameraDef cb in Vision.CameraDefs)
            {
                cameraDef = cb; 
                exists = false;
                // Only PCVision-type definitions contribute grab libraries. Definitions of other
                // camera types are skipped.
                if (cameraDef.CameraType == ECameraTypes.PCVision)
                {
                    for (pID = 0; pID < grabLibInfoList.Count; pID++)
                    {
                        // string.Compare without options is culture-sensitive and case-sensitive,
                        // so two file names that differ only in case count as two libraries and
                        // both get an entry.
                        if (string.Compare(cameraDef.GrabLib, grabLibInfoList[pID].FileName) == 0)
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                        grabLibInfoList.Add(new SLocalGrabLib(cameraDef.GrabLib, cameraDef.Interface));
                }
            }


            // Cleared after the library list is built and before any library is checked. A caller
            // still holding the list from GetAllLocalCameraInfo sees it emptied here.
            m_localCameraInfo.Clear();

            int eilErr = 0;
            for (int i = 0; i < grabLibInfoList.Count; i++)
            {
                grabLibInfo = grabLibInfoList[i];
                // Any interface other than GigE, not only USB, takes the USB path and gets its
                // error code on failure.
                if (grabLibInfo.Interface == ECameraInterfaces.GigE)
                    eilErr = LoadLocalGigECameraInfo(grabLibInfo.GrabLib);
                else
                    eilErr = LoadLocalUSBCameraInfo(grabLibInfo.GrabLib);
            }

            // This second pass runs only after every library has been queried, and calls
            // CameraGrabLibDelete with 1
            // on each non-null grab library handle.
            for (int i = 0; i < grabLibInfoList.Count; i++)
            {
                // This is the same handle held by the SLocalGrabLib entry and passed to the
                // per-library check above.
                CCameraGrabLib* cgl = grabLibInfoList[i].GrabLib;
                if (cgl != null)
                    Module1.CameraGrabLibDelete(cgl, 1);
            }

            return Errors.O_K;
        }
    }
}

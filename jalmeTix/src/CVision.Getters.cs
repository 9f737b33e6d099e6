/*
 * Provides the read-side operations of CVision. Camera discovery runs locally through
 * VisionProcessor in server mode; otherwise it goes through ServerIF, and the *AsString methods
 * fix the comma-separated text format that both sides share. Histogram, video and don't-care mask
 * requests are routed in one of three ways: to a real network camera, to ServerIF, or to the local
 * project. The chosen route depends on ServerMode and the camera. Small converters map between
 * enums and their names, strings or resolutions. ImportLegacyVisionFile rewrites a legacy .vis
 * project through CWBCommon calls and then copies its model files. The shared state is
 * m_modelDontCareMask, its copy m_modelOrgDontCareMask, and ShowGrayscale.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using beldaNor;
using ProcessClient;


namespace jalmeTix
{
    public partial class CVision 
    {
        /// <summary>
        /// Returns an empty list when neither ServerMode is set nor ServerIF exists. On the remote
        /// path, the text comes from GetAllLocalCameraInfoAsString and holds one line per camera
        /// with eight fields in this order: model, ID, interface as an integer, IP, mask, gateway,
        /// MAC, and a 1/0 outside-of-subnet flag. A line with fewer than eight fields throws when
        /// it is indexed, and the exception leaves this method.
        /// </summary>
        public List<SLocalCameraInfo> GetAllLocalCameraInfo ()
        {
            int i;
            SLocalCameraInfo localInfo = null;
            string[] items;
            // Splitting on both CR and LF with RemoveEmptyEntries turns each "\r\n" terminator
            // into a single break, so no blank lines reach the parser.
            char[] sep = new char[] { '\r', '\n' };
            List<SLocalCameraInfo> localCameraInfo = null;

            localInfo = null;
            localCameraInfo = new List<SLocalCameraInfo>();

            if (ServerMode)
            {
                // In server mode the list from VisionProcessor replaces the empty list created
                // above.
                localCameraInfo = VisionProcessor.GetAllLocalCameraInfo();
            }
            else if (ServerIF != null)  // do remote call
            {
                string data = null;
                ServerIF.GetAllLocalCameraInfoAsString(ref data);
                if (string.IsNullOrEmpty(data) == false)
                {
                    // For example, "M1,7,0,...,1\r\nM2,8,1,...,0\r\n" yields exactly two lines,
                    // one per camera.
                    string[] lines = data.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                    for (i = 0; i < lines.Length; i++)
                    {
                        items = lines[i].Split(',');
                        localInfo = new SLocalCameraInfo();
                        localInfo.Model = items[0];
                        localInfo.ID = items[1];
                        // The interface arrives as the integer that GetAllLocalCameraInfoAsString
                        // wrote, so the cast restores the enum value without a name lookup.
                        localInfo.Interface = (ECameraInterfaces)int.Parse(items[2]);
                        localInfo.IPAddress = items[3];
                        localInfo.IPMask = items[4];
                        localInfo.IPGateway = items[5];
                        localInfo.MACAddress = items[6];
                        // Only the exact text "1" sets the flag; any other value leaves it false.
                        localInfo.OutsideOfSubnet = items[7] == "1";
                        localCameraInfo.Add (localInfo);
                    }
                }
            }

            return localCameraInfo;
        }

        /// <summary>
        /// Builds the text that GetAllLocalCameraInfo parses on the client side. Each camera
        /// becomes one eight-field line ending in "\r\n". The result is an empty string when no
        /// cameras are found, and the return value is always 0.
        /// </summary>
        public int GetAllLocalCameraInfoAsString (ref string data)
        {
            int i, ret = 0;
            object[] temp;
            List<SLocalCameraInfo> localCameraInfo = null;
            SLocalCameraInfo localInfo = null;
            int outsideOfSubnet;

            localCameraInfo = VisionProcessor.GetAllLocalCameraInfo();
            // Resetting data first means an empty camera list produces "" rather than whatever the
            // caller passed in.
            data = "";
            for (i = 0; i < localCameraInfo.Count; i++)
            {
                localInfo = localCameraInfo[i];
                temp = new object[8];
                temp[0] = localInfo.Model;
                temp[1] = localInfo.ID;
                // The enum is written as its integer value so that the reader can use int.Parse on
                // field 2.
                temp[2] = (int)localInfo.Interface;
                temp[3] = localInfo.IPAddress;
                temp[4] = localInfo.IPMask;
                temp[5] = localInfo.IPGateway;
                temp[6] = localInfo.MACAddress;
                if (localInfo.OutsideOfSubnet)
                {
                    outsideOfSubnet = 1;
                }
                else
                {
                    outsideOfSubnet = 0;
                }
                // The boolean is written as 1 or 0 because the reader compares against "1".
                temp[7] = outsideOfSubnet;
                // The object array fills the eight placeholders in order. Each line gets its own
                // terminator, so the text ends with "\r\n" whenever at least one camera exists.
                data = data + string.Format("{0},{1},{2},{3},{4},{5},{6},{7}\r\n", temp);
            }
            return ret;
        }

        /// <summary>
        /// Produces "True" or "False", the exact spellings that GetBooleanValue accepts. The U1
        /// marshalling passes the bool as a single byte to interop callers.
        /// </summary>
        public static string GetBooleanName([MarshalAs(UnmanagedType.U1)] bool value)
        {
            string ret;
            if (value == true)
            {
                ret = "True";
            }
            else
            {
                ret = "False";
            }  
            return ret;
        }

        /// <summary>
        /// Compares case-sensitively against "True" only. For example, "true", "1" or null all give
        /// false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool GetBooleanValue(string choice)
        {
            bool value;
            if (choice == "True")
            {
                value = true;
            }
            else
            {
                value = false;
            }
            return value;
        }

        /// <summary>
        /// Resolves a name to either a calibration or a sequence in a project, where -1 selects the
        /// current project. A numeric name with a minus sign selects a calibration by its absolute
        /// number, so "-2" gives calibration 2; "3" gives sequence 3. A plain name is tried as a
        /// calibration first and then as a sequence, so a calibration wins over a sequence of the
        /// same name. Returns 0 on success, 7501 when the project is null, and 7505 when neither
        /// object is found.
        /// </summary>
        public int GetCalOrSeq(int projectNumber, string name, ref CCalib cal, ref CVisionSequence seq)
        {
            const int EvUnknownName			 = 7505;
    
            int ret = 0;
            CVisionProject project = null;
            int index;
      
            // Clearing both outputs first guarantees that a failed lookup never hands back objects
            // left over from an earlier call.
            cal = null;
            seq = null;
            if (projectNumber == -1)
            {
                project = CurrentProject;
            }
            else
            {
                project = this.Projects[projectNumber];
            }
            if (project == null)
            {
                ret = 7501;
            }
            else
            { 
                // "0" also parses here and takes the sequence branch as index 0, because only
                // negative values are treated as calibrations.
                if (int.TryParse(name, out index))
                {
                    if (index < 0)
                    {
                        // Negating turns the signed name into a calibration number; for example,
                        // -2 * -1 = 2.
                        cal = project.get_Calibs(index * -1);
                    }
                    else
                    {
                        seq = project[index];
                    }
                }
                else
                {
                    cal = project.get_Calibs(name);
                    if (cal == null)
                    {
                        seq = project[name];
                    }   
                }
                if ((seq == null) && (cal == null))
                {
                    ret = EvUnknownName;
                }
            }
            return ret;
        }

        /// <summary>
        /// Matches "USB" case-insensitively. Every other input maps to GigE, including null,
        /// because string.Compare with null reports inequality.
        /// </summary>
        public ECameraInterfaces GetCameraInterfaceFromName(string interfaceName)
        {
            ECameraInterfaces ci;
            if (string.Compare (interfaceName, "USB", true) == 0)
            {
                ci = ECameraInterfaces.USB;
            }
            else
            {
                ci = ECameraInterfaces.GigE;
            }
            return ci;
        }

        /// <summary>
        /// Lists camera definitions of the requested type whose interface matches, or all
        /// interfaces when Any is passed. Obsolete entries and models already listed are skipped,
        /// so the first definition of each model wins. Each item carries the model text and its
        /// index into CameraDefs. defaultModel is set only when a listed definition is marked
        /// default; otherwise it keeps the caller's value, and if several listed definitions are
        /// default, the last one wins.
        /// </summary>
        public List<SListItem> GetCameraList(ECameraTypes cameraType, ECameraInterfaces @interface, ref string defaultModel)
        {
            int i;
            List<SListItem> list = null;
            bool duplicate;
            SListItem temp = null;

            list = new List<SListItem>();
            for (i = 0; i < CameraDefs.Count; i++)
            {
                if (CameraDefs[i].CameraType == cameraType)
                {
                    // ECameraInterfaces.Any acts as a wildcard that matches every interface.
                    if ((CameraDefs[i].Interface == @interface) || (@interface == ECameraInterfaces.Any))
                    {
                        duplicate = false;
                        // Duplicates are found by a linear scan of the items added so far,
                        // comparing model text exactly.
                        foreach (SListItem it in list)
                        {
                            temp = it;
                            if (temp.Text == CameraDefs[i].Model)
                            {
                                duplicate = true;
                                break;
                            }
                        }
                        // A later duplicate marked as default is skipped entirely, so it cannot
                        // set defaultModel even if the earlier entry of that model is not default.
                        if ((duplicate == false) && (CameraDefs[i].IsObsolete == false))
                        {
                            list.Add(new SListItem (CameraDefs[i].Model,i));
                            if (CameraDefs[i].IsDefault)
                            {
                                defaultModel = CameraDefs[i].Model;
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Matches "Compact Vision" case-insensitively; any other text, including an unknown name,
        /// maps to PCVision.
        /// </summary>
        public static ECameraTypes GetCameraTypeFromName(string typeName)
        {
            ECameraTypes ct;
            if (string.Compare(typeName, "Compact Vision", true) == 0)
            {
                ct = ECameraTypes.CompactVision;
            }
            else
            {
                ct = ECameraTypes.PCVision;
            }
            return ct;
        }

        /// <summary>
        /// Fetches the don't-care mask for one object into m_modelDontCareMask. The mask comes from
        /// the camera itself when it is a real network camera, and otherwise from ServerIF. The
        /// copy into m_modelOrgDontCareMask is made only when the fetch returns 0, so on failure
        /// the previous copy is kept.
        /// </summary>
        public int GetDontCarePixels(int camera, string seqName, string objName)
        {
            int ret;

            // get mask
            if (Cameras[camera].IsRealNetworkCamera)
            {
                ret = Cameras[camera].NetworkCamera.GetDontCarePixels(seqName, objName, ref m_modelDontCareMask);
            }
            else
            {
                ret = ServerIF.GetDontCarePixels(seqName, objName, ref m_modelDontCareMask);
            }

            // create another copy for a) ML and b) user editing
            if (ret == 0)
            {
                if (m_modelOrgDontCareMask != null)
                {
                    m_modelOrgDontCareMask = null;
                }
                // The mask is a two-dimensional byte array, and the copy gets the same row and
                // column counts.
                m_modelOrgDontCareMask = new byte [m_modelDontCareMask.GetLength(0),m_modelDontCareMask.GetLength(1)];
                int size;
                size = m_modelDontCareMask.GetLength(0) * m_modelDontCareMask.GetLength(1);
                // Array.Copy treats both multidimensional arrays as one flat run in row-major
                // order. For example, a 480 x 640 mask copies 307200 bytes.
                Array.Copy(m_modelDontCareMask, m_modelOrgDontCareMask, size);
            }

            return ret;
        }

        /// <summary>
        /// Forwards directly to the physical camera's NetworkCamera and returns its status. The
        /// camera index must refer to an entry in Cameras.
        /// </summary>
        public int GetFile(int camera, string srcCameraFile, string destPCFile)
        {
            return Cameras[camera].NetworkCamera.GetFile(srcCameraFile, destPCFile);
        }

        /// <summary>
        /// Returns the smallest camera number that the current project's sequences use. Only when
        /// that number is above Cameras.Count are the calibrations searched instead. The value
        /// falls back to 1 when the project is closed or no usable number is found. For example,
        /// with four cameras and sequences on cameras 3 and 2, the result is 2; with no sequences
        /// and one calibration on camera 5, the result is 1.
        /// </summary>
        public int GetFirstCameraUsedInProject()
        {
            int i;
            // 9999 is a sentinel above any real camera count, so the first real camera number
            // found always replaces it.
            int camera = 9999;

            if (CurrentProject.ProjectOpen == true)
            {
                // Sequences are indexed from 1 through Count inclusive.
                for (i = 1; i <= CurrentProject.Sequences.Count; i++)
                {
                    if (CurrentProject[i].Camera < camera)
                    {
                        camera = CurrentProject[i].Camera;
                    }
                }

                // The calibration scan runs only when no sequence produced a camera within range.
                if (camera > Cameras.Count)
                {
                    for (i = 1; i <= CurrentProject.Calibs.Count; i++)
                    {
                        if (CurrentProject.get_Calibs(i).Camera < camera)
                        {
                            camera = CurrentProject.get_Calibs(i).Camera;
                        }
                    }
                }
            }

            // This final check covers three cases: the project is closed, the numbers are out of
            // range, or nothing was found.
            if (camera > Cameras.Count)
            {
                camera = 1;
            }

            return camera;
        }

        /// <summary>
        /// A projectNumber below 1 selects the current project. On a client, a real network camera
        /// computes the histogram itself; any other camera's request goes to ServerIF. In server
        /// mode the histogram is computed locally over the sequence's image buffer, limited to the
        /// object's search window. The sequence and object names must exist on that path, because
        /// their results are dereferenced without a check.
        /// </summary>
        public int GetHistogram(int projectNumber, int cameraNumber, string seqName, string objName, ref int[] data)
        {
            int ret;
            CCamera camera;
            CVisionProject project = null;
            CVisionSequence seq = null;
            CVisionObject obj = null;
            int size;

            ret = 0;
            camera = null;

            if (projectNumber < 1)
            {
                project = CurrentProject;
            }
            else
            {
                project = this.Projects[projectNumber];
            }
            camera = project.get_Cameras(cameraNumber);
            if (!ServerMode && camera.IsRealNetworkCamera)
            {
                ret = camera.NetworkCamera.GetHistogram(seqName, objName, ref data);
            }
            else if (!ServerMode)
            {
                ret = ServerIF.GetHistogram(seqName, objName, ref data);
            }
            else // server mode
            {
                seq = project[seqName];
                obj = seq[objName];
                // There are 256 bins, one per 8-bit intensity level, and a fresh array replaces
                // whatever the caller passed in.
                size = 256;
                data = new int[size];               
                ret = project.GetHistogram(camera, seq.ImageBuffer, obj.SearchWin, ref data);
            }

            return ret;
        }

        /// <summary>
        /// Always computes the histogram locally, using the camera assigned to the named sequence.
        /// On success, data becomes 256 counts separated by commas with no trailing comma. On
        /// failure, data is left untouched.
        /// </summary>
        public int GetHistogram(int projectNumber, string seqName, string objName, ref string data)
        {
            int ret, i, size;
            CVisionSequence seq;
            CVisionProject project = null;
            StringBuilder str = null;
            CVisionObject obj = null;
            CCamera camera = null;
            int[] hist = null;

            str = new StringBuilder();

            if (projectNumber < 1)
            {
                project = CurrentProject;
            }
            else
            {
                project = this.Projects[projectNumber];
            }

            seq = project[seqName];
            obj = seq[objName];
            camera = project.get_Cameras(seq.Camera);
            size = 256;
            hist = new int[size];
            ret = project.GetHistogram(camera, seq.ImageBuffer, obj.SearchWin, ref hist);
            if (ret == 0)
            {
                for (i = 0; i < size; i++)
                {
                    str.Append(hist[i].ToString());
                    // Appending the separator only before the last index keeps the output to
                    // exactly 255 commas.
                    if (i < (size-1))
                    {
                        str.Append(",");
                    }
                }
                data = str.ToString();
            }

            return ret;
        }

        /// <summary>
        /// Works like GetAllLocalCameraInfo but for one camera ID. The text has seven fields
        /// because the interface is not included. Returns null when neither ServerMode nor ServerIF
        /// applies, or when the remote side sends back empty text.
        /// </summary>
        public SLocalCameraInfo GetLocalCameraInfo(string ID)
        {
            SLocalCameraInfo localInfo = null;


            if (ServerMode)
            {
                localInfo = VisionProcessor.GetLocalCameraInfo(ID);
            }
            else if (ServerIF != null)  // do remote call
            {
                string data = null;
                string[] items;

                ServerIF.GetLocalCameraInfoAsString(ID, ref data);
                if (string.IsNullOrEmpty(data) == false)
                {
                    localInfo = new SLocalCameraInfo();
                    // The field positions match GetLocalCameraInfoAsString, not the list format.
                    // Here the IP address is field 2, whereas in the list it is field 3.
                    items = data.Split(',');
                    localInfo.Model = items[0];
                    localInfo.ID = items[1];
                    localInfo.IPAddress = items[2];
                    localInfo.IPMask = items[3];
                    localInfo.IPGateway = items[4];
                    localInfo.MACAddress = items[5];
                    localInfo.OutsideOfSubnet = items[6] == "1";
                }
            }

            return localInfo;
        }

        /// <summary>
        /// Server-side counterpart of GetLocalCameraInfo. It writes one seven-field line without a
        /// line terminator and always returns 0.
        /// </summary>
        public int GetLocalCameraInfoAsString(string ID, ref string data)
        {
            object[] temp;
            SLocalCameraInfo localInfo = null;
            int outsideOfSubnet;
            int ret = 0;

            localInfo = VisionProcessor.GetLocalCameraInfo(ID);
            temp = new object[7];
            temp[0] = localInfo.Model;
            temp[1] = localInfo.ID;
            temp[2] = localInfo.IPAddress;
            temp[3] = localInfo.IPMask;
            temp[4] = localInfo.IPGateway;
            temp[5] = localInfo.MACAddress;
            if (localInfo.OutsideOfSubnet)
            {
                outsideOfSubnet = 1;
            }
            else
            {
                outsideOfSubnet = 0;
            }
            temp[6] = outsideOfSubnet;
            // The order is model, ID, IP, mask, gateway, MAC, then the 1/0 flag; the reader above
            // depends on exactly these positions.
            data = string.Format("{0},{1},{2},{3},{4},{5},{6}", temp);
            
            return ret;
        }

        /// <summary>
        /// Requires an exact width and height pair, so orientation matters. For example, 640 x 480
        /// maps to Size640x480, while 480 x 640 falls through to SizeUnknown.
        /// </summary>
        public EImageSize GetImageSize (int width, int height)
        {
            EImageSize imageSize;

            if (width == 320 && height == 240)
            {
                imageSize = EImageSize.Size320x240;
            }
            else if (width == 640 && height == 480)
            {
                imageSize = EImageSize.Size640x480;
            }
            else if (width == 800 && height == 600)
            {
                imageSize = EImageSize.Size800x600;
            }
            else if (width == 1024 && height == 768)
            {
                imageSize = EImageSize.Size1024x768;
            }
            else if (width == 1280 && height == 1024)
            {
                imageSize = EImageSize.Size1280x1024;
            }
            else if (width == 1600 && height == 1200)
            {
                imageSize = EImageSize.Size1600x1200;
            }
            else if (width == 2048 && height == 1536)
            {
                imageSize = EImageSize.Size2048x1536;
            }
            else if (width == 2560 && height == 1920)
            {
                imageSize = EImageSize.Size2560x1920;
            }
            else if (width == 3664 && height == 2748)
            {
                imageSize = EImageSize.Size3664x2748;
            }
            else
            {
                imageSize = EImageSize.SizeUnknown;
            }

            return imageSize;
        }

        /// <summary>
        /// Produces a display name in the form "W x H" with spaces around the x. SizeUnknown, and
        /// any other unlisted value, gives an empty string.
        /// </summary>
        public string GetImageSizeName(EImageSize imageSize)
        {
            string choice = null;
            string str;

            switch (imageSize)
            {
                case EImageSize.Size320x240:
                    choice = "320 x 240";
                    break;
                case EImageSize.Size640x480:
                    choice = "640 x 480";
                    break;
                case EImageSize.Size800x600:
                    choice = "800 x 600";
                    break;
                case EImageSize.Size1024x768:
                    choice = "1024 x 768";
                    break;
                case EImageSize.Size1280x1024:
                    choice = "1280 x 1024";
                    break;
                case EImageSize.Size1600x1200:
                    choice = "1600 x 1200";
                    break;
                case EImageSize.Size2048x1536:
                    choice = "2048 x 1536";
                    break;
                case EImageSize.Size2560x1920:
                    choice = "2560 x 1920";
                    break;
                case EImageSize.Size3664x2748:
                    choice = "3664 x 2748";
                    break;
                default:
                    choice = "";
                    break;
            }
            str = choice;
            return str;
        }

        /// <summary>
        /// Writes the pixel dimensions for a size. Every unlisted value, including SizeUnknown,
        /// yields 640 x 480. Because of that default, converting SizeUnknown to a resolution and
        /// back gives Size640x480.
        /// </summary>
        public void GetImageSizeResolution(EImageSize imageSize, ref int width, ref int height)
        {
            switch (imageSize)
            {
                case EImageSize.Size320x240:
                    width = 320;
                    height = 240;
                    break;
                case EImageSize.Size640x480:
                    width = 640;
                    height = 480;
                    break;
                case EImageSize.Size800x600:
                    width = 800;
                    height = 600;
                    break;
                case EImageSize.Size1024x768:
                    width = 1024;
                    height = 768;
                    break;
                case EImageSize.Size1280x1024:
                    width = 1280;
                    height = 1024;
                    break;
                case EImageSize.Size1600x1200:
                    width = 1600;
                    height = 1200;
                    break;
                case EImageSize.Size2048x1536:
                    width = 2048;
                    height = 1536;
                    break;
                case EImageSize.Size2560x1920:
                    width = 2560;
                    height = 1920;
                    break;
                case EImageSize.Size3664x2748:
                    width = 3664;
                    height = 2748;
                    break;
                default:
                    width = 640;
                    height = 480;
                    break;
            }   
        }

        /// <summary>
        /// Delegates to the current project; this method itself does no counting.
        /// </summary>
        public int GetNonHiddenSeqCount()
        {
            return CurrentProject.GetNonHiddenSeqCount();
        }

        /// <summary>
        /// Compares the GUID case-insensitively and considers only projects whose Valid flag is
        /// set. projectNumber is written only on a match, so on failure the caller keeps its value
        /// and the method returns 7501.
        /// </summary>
        public int GetProjectFromGUID(string guid, ref int projectNumber)
        {
            int i;
            int ret;
            CVisionProject project = null;

            ret = 7501; // EvProjectDoesNotExist
            // The search starts at index 1 and stops at the first match.
            for (i = 1; i < Projects.Count; i++)
            {
                project = Projects[i];
                if (project.Valid && string.Compare(project.ProjectGUID, guid, true) == 0)
                {
                    projectNumber = i;
                    ret = 0;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Produces "1" or "0", unlike GetBooleanName, which produces "True" or "False".
        /// </summary>
        public string GetSpelBoolStr([MarshalAs(UnmanagedType.U1)] bool value)
        {
            string str;
            if (value)
            {
                str = "1";
            }
            else
            {
                str = "0";
            }
            return str;
        }

        /// <summary>
        /// Fills data with the current display image of a camera. A positive projectCameraNumber
        /// selects the project's camera; otherwise phyCameraNumber selects the physical camera. A
        /// found sequence supplies its image buffer and color mode; otherwise buffer 0 is used,
        /// with full color or grayscale depending on the camera. When takePicture is true, a
        /// snapshot is taken first, and the video is read only if that succeeds.
        /// </summary>
        public int GetVideo(int projectNumber, int projectCameraNumber, int phyCameraNumber,
                             string seqName, 
                             [MarshalAs(UnmanagedType.U1)] bool takePicture,
                             int displayWidth, int displayHeight, int xOffset, int yOffset, double zoom,
                             [MarshalAs(UnmanagedType.U1)] bool showColor,
                             ref byte[] data)
        {
            CVisionProject project = null;
            CVisionSequence seq;
            CCamera camera = null;
            int bufferNumber;
            EImageColor color;
            int ret = 0;
            int size;

            seq = null;
            project = Projects[projectNumber];
            // Every path between LockLoad and UnlockLoad must release the lock. An exception here,
            // such as a null camera, still reaches the finally block that unlocks the project.
            project.LockLoad();
            try
            {
            if (projectCameraNumber > 0) // GUI mode
            {
                camera = project.get_Cameras(projectCameraNumber);
            }
            else
            {
                camera = Cameras[phyCameraNumber];
            }
            seq = project[seqName];
            if (seq != null)
            {
                bufferNumber = seq.ImageBuffer;
                color = seq.ImageColor;
            }
            else
            {
                bufferNumber = 0;
                if (camera.CameraDef.IsColor)
                {
                    color = EImageColor.All;
                }
                else
                {
                    color = EImageColor.Grayscale;
                }
            }

            // The buffer size follows the camera's color capability, not showColor. For example,
            // 640 x 480 gives 307200 bytes in grayscale and 921600 bytes in color.
            size = displayWidth * displayHeight;
            if (camera.CameraDef.IsColor)
            {
                size = size * 3;  // R,G,B
            }
            // The caller's array is reused when its length already matches, so repeated calls at
            // the same display size do not reallocate.
            if (data == null || data.Length != size)
            {
                if (data != null)
                {
                    data = null;
                }
                data = new byte[size];
            }

            if (takePicture)
            {
                // Taking a picture always clears ShowGrayscale, whether a sequence or the bare
                // camera takes the snapshot.
                ShowGrayscale = false;
                if (seq != null)
                {
                    ret = seq.Snapshot();
                }
                else
                {
                    ret = project.Snapshot(camera, bufferNumber, color, null, null, false);
                }
            }
            // ret is still 0 here when no picture was requested, so the video is read either after
            // a successful snapshot or when no snapshot was asked for.
            if (ret == 0)
            {
                ret = project.GetVideo(camera, bufferNumber, displayWidth, displayHeight, xOffset,
                                yOffset, zoom, showColor, data);
            }
            }
            finally
            {
                project.UnlockLoad();
            }

            return ret;
        }

        /// <summary>
        /// Does nothing when there is no primary video display.
        /// </summary>
        public void HideSizeHandles()
        {
            if (VideoDisplays.Primary != null)
            {
                VideoDisplays.Primary.HideSizeHandles();
            }
        }

        /// <summary>
        /// Converts a legacy .vis project into a new .vis file written through CWBCommon, replacing
        /// any existing destination file. Lines containing '#' whose first token is Sequence,
        /// Calibration or Step switch the current section; every other line is a property passed to
        /// ImportProperty under that section. Sequence, step and calibration totals are written at
        /// the end. After that, .mdl files are copied and .gml files are copied under a .mdl name.
        /// Exceptions are logged rather than thrown, and nothing happens when the source file is
        /// missing.
        /// </summary>
        public void ImportLegacyVisionFile(string srcProjectPath, string srcProjectName,
                                            string destProjectPath, string destProjectName)
        {
            // With these separators, a line such as "Gain = 5, 6" splits into "Gain", "5" and "6",
            // because empty pieces are removed.
            char[] sep = { ' ', '=', ',', '#' };
            CWBCommon envCommon = null;
            string destFile;
            string[] chunks;
            int sequenceNumber;
            int stepNumber;
            int stepIndex;
            int calibrationNumber;
            int sequenceCount;
            int calibCount;
            string sectionName = null;
            string seqSectionName = null;
            string srcFile;
            StreamReader reader = null;
            string line;
            DirectoryInfo directoryInfo;
            FileInfo[] files;
            FileInfo[] copyFiles;
            Exception excep = null;

            envCommon = new CWBCommon();
            srcFile = srcProjectPath + "\\" + srcProjectName + ".vis";
            destFile = destProjectPath + "\\" + destProjectName + ".vis";
            if (File.Exists(srcFile))
            {
                try
                {
                    if (File.Exists(destFile))
                    {
                        System.IO.File.Delete(destFile);
                    }
                    stepNumber = 0;
                    calibCount = 0;
                    sequenceCount = 0;
                    stepIndex = 0;
                    calibrationNumber = 0;
                    sequenceNumber = 0;
                    envCommon.EnvOpenFile(destFile);
                    // These initial values are written before parsing begins, and SequenceCount is
                    // overwritten with the real total after the loop.
                    envCommon.EnvSetValue("CameraNumber", 1);
                    envCommon.EnvSetValue("SequenceCount", 0);
                    reader = beldaNor.Utils.GetNewEncStreamReader(srcFile);
                    while (true)
                    {
                        line = reader.ReadLine();
                        if (line == null)
                        {
                            break;
                        }

                        chunks = line.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                        // Lines with fewer than two tokens, such as blank lines, are skipped. Both
                        // headers and properties therefore need a name plus at least one value.
                        if (chunks.Length < 2)
                        {
                            continue;
                        }

                        if (line.Contains("#"))
                        {
                            if (chunks[0] == "Sequence")
                            {
                                // Before switching to a new sequence, the step count of the
                                // previous one is written under that sequence's own section.
                                if (sequenceNumber > 0)
                                {
                                    envCommon.EnvSetValue(seqSectionName + "StepCount", stepNumber);
                                }
                                sequenceNumber = int.Parse(chunks[1]);
                                sectionName = "Sequence" + sequenceNumber + "/";
                                seqSectionName = sectionName;
                                sequenceCount++;
                                stepNumber = 0;
                                // The step count starts as 0 and is rewritten when the next
                                // Sequence or Calibration header appears, or when the file ends.
                                envCommon.EnvSetValue(sectionName + "StepCount", stepNumber);
                            }
                            else if (chunks[0] == "Calibration")
                            {
                                // The first Calibration header closes the sequence part: it writes
                                // the last step count and resets sequenceNumber, so the
                                // end-of-file flush does not write it again.
                                if (calibrationNumber == 0)
                                {
                                    if (sequenceNumber > 0)
                                    {
                                        envCommon.EnvSetValue(seqSectionName + "StepCount", stepNumber);
                                        sequenceNumber = 0;
                                    }
                                    envCommon.EnvSetValue("CalibCount", 0);
                                }
                                calibrationNumber = int.Parse(chunks[1]);
                                sectionName = "Calib" + calibrationNumber + "/";
                                calibCount++;
                            }
                            else if (chunks[0] == "Step")
                            {
                                // The step section uses the index from the header line, while
                                // stepNumber counts how many step headers the current sequence has
                                // had.
                                stepIndex = int.Parse(chunks[1]);
                                sectionName = String.Format("Sequence{0}/Step{1}/", sequenceNumber, stepIndex);
                                stepNumber++;
                            }
                        }
                        else
                        {
                            // Properties that appear before any header are passed with a null
                            // sectionName.
                            ImportProperty(envCommon, sectionName, chunks);
                        }
                    }
                    // This covers a file that ends while still inside a sequence, whose step count
                    // has not been written yet.
                    if (sequenceNumber > 0)
                    {
                        envCommon.EnvSetValue(seqSectionName + "StepCount", stepNumber);
                    }
                    envCommon.EnvSetValue("SequenceCount", sequenceCount);
                    envCommon.EnvSetValue("CalibCount", calibCount);
                }
                catch (Exception exc)
                {
                    excep = exc;
                    RCIF.LogError(excep);
                }
                finally
                {
                    // The finally block closes the reader and flushes and closes the destination
                    // file even after an exception, so whatever was parsed before the failure is
                    // still saved.
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    envCommon.EnvFlushFile();
                    envCommon.EnvCloseFile();
                }
                // The copy stage runs even if parsing failed. File.Copy is called without
                // overwrite, so an existing destination file throws; the remaining copies then
                // stop, and the error is logged.
                try
                {
                    directoryInfo = new DirectoryInfo(srcProjectPath);
                    files = directoryInfo.GetFiles("*.mdl");
                    foreach (FileInfo copyFile in files)
                    {
                        srcFile = Path.Combine(srcProjectPath, copyFile.Name);
                        destFile = Path.Combine(destProjectPath, copyFile.Name);
                        System.IO.File.Copy(srcFile, destFile);
                    }

                    // now look for gml file models and copy them as mdl files
                    files = null;
                    directoryInfo = new DirectoryInfo(srcProjectPath);
                    copyFiles = directoryInfo.GetFiles("*.gml");
                    foreach (FileInfo file in copyFiles)
                    {
                        srcFile = Path.Combine(srcProjectPath, file.Name);
                        destFile = Path.Combine(destProjectPath, file.Name);
                        // The last '.' in the destination path marks the extension. For example,
                        // "C:\a.b\m.gml" becomes "C:\a.b\m.mdl", and "m.gml" becomes "m.mdl".
                        int pos = destFile.LastIndexOf(".");
                        // Only the text after the last '.' is replaced. For example, "C:\p\m.gml"
                        // becomes "C:\p\m.mdl".
                        destFile = destFile.Substring(0, pos) + ".mdl";
                        System.IO.File.Copy(srcFile, destFile);
                    }
                }
                catch (Exception exc)
                {
                    excep = exc;
                    RCIF.LogError(excep);
                }
            }

        }

    }   // end CVision 
}   // end jalmeTix

/*
 * Exposes the vision system's display, project and server state as properties, and creates,
 * validates and deletes calibrations and sequences in a project. It also finds network cameras and
 * sets their network parameters. Most display properties forward to the primary video display and
 * fall back to fixed defaults when there is none. Creation and deletion update the in-memory
 * project. Outside server and offline mode they also tell the network camera or the server
 * interface, then force a recompile through RCIF and set Changed. Deletion renumbers the remaining
 * 1-based calibration and sequence numbers and repairs references to them before raising
 * CalibChanged or SequenceChanged, while camera discovery broadcasts a UDP request on each IPv4
 * interface and merges in locally reported PC cameras.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Net;
using System.Runtime.Serialization.Formatters.Soap;
using beldaNor;
using System.Runtime.InteropServices;
using System.Web.UI;
using System.Data.Common;

namespace jalmeTix
{
    public partial class CVision
    {
        //***********************************************************************
        #region Properties

        public CVisionSequence this[int index]
        {
            get
            {
                // The index goes unchanged to the current project's indexer, which the loops in
                // this file use with numbers from 1 to Count.
                return CurrentProject[index];
            }
        }

        public List<CVisionSequence> Sequences
        {
            get { return CurrentProject.Sequences; }
        }

        /// <summary>
        /// Forwards to the primary video display. Reads give false and writes are dropped when
        /// there is no primary display. The U1 attributes marshal the bool as a single byte for
        /// native callers, as on the other bool members here.
        /// </summary>
        public bool ShowColor
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (VideoDisplays.Primary != null) ? VideoDisplays.Primary.ShowColor : false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (VideoDisplays.Primary != null)
                {
                    VideoDisplays.Primary.ShowColor = value;
                }
            }
        }
        /// <summary>
        /// Same forwarding and no-display fallback as ShowColor.
        /// </summary>
        public bool ShowGrayscale
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (VideoDisplays.Primary != null) ? VideoDisplays.Primary.ShowGrayscale : false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (VideoDisplays.Primary != null)
                {
                    VideoDisplays.Primary.ShowGrayscale = value;
                }
            }
        }
        public bool ShowingModel
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (VideoDisplays.Primary != null) ? VideoDisplays.Primary.ShowingModel : false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (VideoDisplays.Primary != null)
                {
                    VideoDisplays.Primary.ShowingModel = value;
                }
            }
        }
        public bool ShowLive
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (VideoDisplays.Primary != null) ? VideoDisplays.Primary.ShowLive : false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (VideoDisplays.Primary != null)
                {
                    VideoDisplays.Primary.ShowLive = value;
                }
            }
        }
        /// <summary>
        /// Unlike the display flags, this one is kept in this object's own field, so it holds its
        /// value even with no primary display.
        /// </summary>
        public bool ShowOnlyCurrentObject
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_showOnlyCurrentObject;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_showOnlyCurrentObject = value;
            }
        }
        /// <summary>
        /// Same pattern as the other display flags: false and an ignored write when no primary
        /// display exists.
        /// </summary>
        public bool TeachingCalPoints
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (VideoDisplays.Primary != null) ? VideoDisplays.Primary.TeachingCalPoints : false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (VideoDisplays.Primary != null)
                {
                    VideoDisplays.Primary.TeachingCalPoints = value;
                }
            }
        }

        // *****************************************************************************
        // * Property:    UpdateImageSizeDisplay
        // *
        // * Purpose:     This Property indicates whether or not the Image Size display in the VideoDisplay that has
        // *              the focus should be updated.
        // *              
        // *              Parameters:
        // *                  None
        // *              
        // *              Return Value:
        // *                  TRUE indicates that the size display should be updated, otherwise it is left alone.
        // *                  FALSE indicates that the size display should not be updated.
        // *
        // *              Notes:
        // *                  This Function works in conjunction with SetImageSize(), and the VideoDisplay's Camera View Window's SizeChanged event.
        // *                  
        // *****************************************************************************
        public bool UpdateImageSizeDisplay
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_updateImageSizeDisplay;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_updateImageSizeDisplay = value;
            }
        }
        // *****************************************************************************
        // * Property:    UpdateInCycle
        // *
        // * Purpose:    The CPP code is updating values in CV code (we are in a CV Cycle, or the CVPropertyView is being updated while in the CV Cycle)
        // *              
        // *              Parameters:
        // *                  None
        // *              
        // *              Return Value:
        // *                  As described above
        // *
        // *              Notes:
        // *                  None
        // *                  
        // *****************************************************************************
        public bool UpdateInCycle
        {
            // No setter is declared, so callers can only read this flag.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_updateInCycle;
            }
        }

        // *****************************************************************************
        // * Property:    UpdateServerRuntimeParams
        // *
        // * Purpose:     This Property indicates whether or not the runtime parameters in the Server should be updated.
        // *              
        // *              Parameters:
        // *                  None
        // *              
        // *              Return Value:
        // *                  True to update the server
        // *                  
        // *****************************************************************************
        public bool UpdateServerRuntimeParams
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_updateServerRuntimeParams;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_updateServerRuntimeParams = value;
            }
        }

        public CVideoDisplays VideoDisplays
        {
            get
            {
                return m_videoDisplays;
            }
        }
        public bool VideoFrozen
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_videoFrozen;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_videoFrozen = value;
            }
        }
        /// <summary>
        /// Without a primary display the reported size is 640 by 480 (see VideoWidth below), not
        /// zero.
        /// </summary>
        public int VideoHeight
        {
            get
            {
                return (VideoDisplays.Primary != null) ? VideoDisplays.Primary.VideoHeight : 480;
            }
        }
        public int VideoWidth
        {
            get
            {
                return (VideoDisplays.Primary != null) ? VideoDisplays.Primary.VideoWidth : 640;
            }
        }
        public string VisionDriveAndPath
        {
            get
            {
                return m_visionDriveAndPath;
            }
        }
        public Mivolix VisionProcessor
        {
            get
            {
                return m_mivolix;
            }
        }
        public CVisServerCmdQue VisServerCmdQue
        {
            get
            {
                return m_visServerCmdQue;
            }
        }
        /// <summary>
        /// Zoom falls back to 0, unlike the size properties, and a write with no primary display is
        /// dropped.
        /// </summary>
        public double Zoom
        {
            get
            {
                return (VideoDisplays.Primary != null) ? VideoDisplays.Primary.Zoom : 0;
            }
            set
            {
                if (VideoDisplays.Primary != null) VideoDisplays.Primary.Zoom = value;
            }
        }
        #endregion

        //***********************************************************************
        #region Methods

        public void AddModelFileToDelete(string path)
        {
            CurrentProject.AddModelFileToDelete(path);
        }

        /// <summary>
        /// Camera numbers are 1-based. With two cameras, 0 and 3 give false while 1 and 2 give
        /// true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CameraExists(int camera)
        {
            return (camera >= 1 && camera <= Cameras.Count);
        }


        public int CheckLicense()
        {
            int errCode = 0;

            return errCode;
        }


        [return: MarshalAs(UnmanagedType.U1)]
        public bool CheckReadOnly()
        {
            // EditDenied is tested first, so when both conditions hold only caption 776 is shown.
            // A true result means editing is refused and the message box has already been shown.
            int capKey = 0;

            if (this.EditDenied) capKey = 776;
            else if (this.CurrentProject.ProjectReadOnly) capKey = 1952;

            if (capKey > 0)
            {
                Utils.MsgBox(CCaptions.GetCaption(capKey));
                return true;
            }

            return false;
        }


        public int CheckNewCalibName(string name, [MarshalAs(UnmanagedType.U1)] bool showMsg)
        {
            bool bSuccess = true;
            string sTest = null;

            // A name must be 1 to 16 characters long and must not be "None" in any letter case;
            // "None" is the value DeleteCalib writes into sequences that lose their calibration.
            if (string.IsNullOrEmpty(name) || name.Length > 16 ||
                    string.Compare(name, "None", true) == 0)
            {
                bSuccess = false;
            }
            else
            {
                // The first character must be a letter or underscore, and every character must
                // pass Utils.IsAlphaNumeric or be an underscore. "_Cal2" passes, "2Cal" fails at
                // index 0, and "Cal-2" fails at the hyphen.
                for (int i = 0; i < name.Length; i++)
                {
                    char ch = name[i];
                    sTest = ch.ToString();
                    // Only letters at beginning
                    if (i == 0 && !char.IsLetter(ch) && sTest != "_")
                    {
                        bSuccess = false; break;
                    }
                    // Only letters and numeric characters
                    if (!Utils.IsAlphaNumeric(ch) && sTest != "_")
                    {
                        bSuccess = false; break;
                    }
                }
            }

            if (!bSuccess)
            {
                // Code 7573 is returned whether or not showMsg displayed the message; 0 means the
                // name is acceptable.
                if (showMsg) Utils.MsgBox(CCaptions.GetCaption(1896));
                    return 7573;
            }

            return 0;
        }


        public int CheckNewCalibValid(int projectNumber, int cameraNumber, string name, [MarshalAs(UnmanagedType.U1)] bool showMsg)
        {
            CVisionProject project = null;
            int errCode = 0;
            CCamera camera = null;

            errCode = 0;

            // A project number below 1 selects the current project.
            project = (projectNumber < 1) ? this.CurrentProject : get_Projects(projectNumber);

            // Name syntax is checked first and its code returned unchanged, so 7573 here means a
            // malformed name.
            errCode = CheckNewCalibName(name, showMsg);

            if (errCode != 0) return errCode;

            // Names are compared ignoring case, first against every calibration (7522) and then
            // against every sequence (7574). A calibration therefore cannot share a name with a
            // sequence. Both collections are read by 1-based position.
            for (int i = 1; i <= project.Calibs.Count; i++)
            {
                if (string.Compare(name, project.get_Calibs(i).Name, true) == 0)
                {
                    if (showMsg) Utils.MsgBox(String.Format(CCaptions.GetCaption(1251), name));
                        return 7522;
                }
            }

            for (int i = 1; i <= project.Sequences.Count; i++)
            {
                if (string.Compare(name, project[i].Name, true) == 0)
                {
                    if (showMsg) Utils.MsgBox(String.Format(CCaptions.GetCaption(1251), name));
                        return 7574;
                }
            }

            // Outside server mode, and unless this is the first session, the target camera must be
            // a real network camera, or 7575 is returned. cameraNumber is used as given here,
            // while CreateCalib maps 0 to camera 1.
            if (!this.ServerMode && !this.RCIF.IsFirstSession)
            {
                camera = this.Cameras[cameraNumber];
                if (camera != null && !camera.IsRealNetworkCamera)
                {
                    if (showMsg) Utils.MsgBox(CCaptions.GetCaption(3987));
                        return 7575;
                }
            }

            // errCode is still 0 here, since every failing check returned early.
            return errCode;
        }


        public int CheckNewSeqName(string name, [MarshalAs(UnmanagedType.U1)] bool showMsg)
        {
            bool bSuccess = true;
            string sTest = null;

            // Same syntax rules as CheckNewCalibName, but with caption 1314 and code 7572.
            if (string.IsNullOrEmpty(name) || name.Length > 16 ||
                    string.Compare(name, "None", true) == 0)
            {
                bSuccess = false;
            }
            else
            {
                for (int i = 0; i < name.Length; i++)
                {
                    char ch = name[i];
                    sTest = ch.ToString();
                    // Only letters at beginning
                    if (i == 0 && !char.IsLetter(ch) && sTest != "_")
                    {
                        bSuccess = false; break;
                    }
                    // Only letters and numeric characters
                    if (!Utils.IsAlphaNumeric(ch) && sTest != "_")
                    {
                        bSuccess = false; break;
                    }
                }
            }

            if (!bSuccess)
            {
                if (showMsg) Utils.MsgBox(CCaptions.GetCaption(1314));
                    return 7572;
            }

            return 0;
        }


        public int CheckNewSequenceValid(int projectNumber, int cameraNumber, string name, [MarshalAs(UnmanagedType.U1)] bool showMsg)
        {
            CVisionProject project = null;
            int errCode = 0;
            CCamera camera = null;

            errCode = 0;
            project = (projectNumber < 1) ? this.CurrentProject : get_Projects(projectNumber);

            errCode = CheckNewSeqName(name, showMsg);

            if (errCode != 0) return errCode;

            // Mirrors CheckNewCalibValid with the two loops swapped. A duplicate sequence gives
            // 7523, and a name already used by a calibration gives 7574, the same code the
            // calibration check uses for a clash with a sequence.
            for (int i = 1; i <= project.Sequences.Count; i++)
            {
                if (string.Compare(name, project[i].Name, true) == 0)
                {
                    if (showMsg) Utils.MsgBox(String.Format(CCaptions.GetCaption(1246), name));
                        return 7523;
                }
            }
            for (int i = 1; i <= project.Calibs.Count; i++)
            {
                if (string.Compare(name, project.get_Calibs(i).Name, true) == 0)
                {
                    if (showMsg) Utils.MsgBox(String.Format(CCaptions.GetCaption(1246), name));
                        return 7574;
                }
            }

            if (!this.ServerMode && !this.RCIF.IsFirstSession)
            {
                camera = this.Cameras[cameraNumber];
                if (camera != null && !camera.IsRealNetworkCamera)
                {
                    if (showMsg) Utils.MsgBox(CCaptions.GetCaption(3987));
                        return 7575;
                }
            }

            return errCode;
        }


        [return: MarshalAs(UnmanagedType.U1)]
        public bool CheckSeqOrCalPasteText(int selectionStart)
        {
            bool bSuccess = true;
            string ClipStr = null;
            string sTest = null;

            // The whole clipboard text is tested as if inserted at selectionStart; only its
            // characters are checked, not the length of the resulting name.
            ClipStr = System.Windows.Forms.Clipboard.GetText();

            for (int i = 0; i < ClipStr.Length; i++)
            {
                char ch = ClipStr[i];
                sTest = ch.ToString();

                // Only letters at beginning
                if (i == 0 && selectionStart == 0 && !char.IsLetter(ch) && sTest != "_")
                {
                    bSuccess = false; break;
                }
                // Only letters and numeric characters
                if (!Utils.IsAlphaNumeric(ch) && sTest != "_")
                {
                    bSuccess = false; break;
                }
            }

            // Empty clipboard text skips the loop and gives true.
            return bSuccess;
        }


        [return: MarshalAs(UnmanagedType.U1)]
        public bool CheckSequenceRunning()
        {
            // True, after caption 2285 is shown, only when a current sequence exists and is
            // running; no current sequence gives false.
            if (this.CurrentSequence != null && this.CurrentSequence.Running)
            {
                Utils.MsgBox(CCaptions.GetCaption(2285));
                return true;
            }

            return false;
        }


        public int ClearDontCarePixels()
        {
            int i = 0;
            int j = 0;
            int errCode = 0;            // Local error code
            byte[,] noCare = null;
            string mSequence = null;
            string mModel = null;
            int nWidth = 0, nHeight = 0;
            CVisionObject mObj = null;     // Vision Object

            noCare = null;
            errCode = 0;                 // Success

            // A current sequence with a current object is required; their names identify the mask
            // to the camera or server.
            mObj = this.CurrentSequence.CurrentObject;
            mSequence = this.CurrentSequence.Name;
            mModel = mObj.Name;

            // The cached mask is loaded only when absent. It is used only if it is non-null
            // afterwards, so a load that leaves it null returns errCode without sending anything.
            if (this.m_modelDontCareMask == null)
            {
                // Go and set don't care array
                errCode = GetDontCarePixels(this.CurrentSequence.Camera, mSequence, mModel);
            }

            if (errCode == 0 && this.m_modelDontCareMask != null)
            {
                // Dimension 0 holds the rows (height) and dimension 1 the columns (width).
                nHeight = (int)this.m_modelDontCareMask.GetLength(0);
                nWidth = (int)this.m_modelDontCareMask.GetLength(1);
                noCare = new byte[nHeight, nWidth];
                for (i = 0; i < nHeight; i++)
                {
                    for (j = 0; j < nWidth; j++)
                    {
                        // Only the top bit of each byte is cleared in the copy and the low seven
                        // bits are kept: 0x85 becomes 0x05 and 0x7F stays 0x7F. The cached mask
                        // itself is left unchanged.
                        noCare[i, j] = (byte)(m_modelDontCareMask[i, j] & ~0x80);
                    }
                }
                
                // The cleared copy goes to the current camera's network camera when that camera is
                // real, otherwise to the server interface. Either call's code is returned.
                if (Cameras[m_currentCamera].IsRealNetworkCamera)
                {
                    errCode = Cameras[m_currentCamera].NetworkCamera.SetDontCarePixels(mSequence, mModel, noCare);
                }
                else
                {
                    errCode = this.ServerIF.SetDontCarePixels(mSequence, mModel, noCare);
                }
            }

            return errCode;
        }

        public void CloseProject()
        {
            // The current sequence and calibration are cleared before the project closes, and
            // network cameras are disconnected after it.
            this.CurrentSequence = null;
            this.CurrentCalib = null;

            m_currentProject.Close();

            this.DisconnectNetworkCameras();
        }


        public CCalib CreateCalib(int cameraNumber, CVisionProject project, string name, string copyCalName, [MarshalAs(UnmanagedType.U1)] bool newCal)
        {
            CCalib retCalib = null;
            CCalib copyCalib = null;
            CCamera camera = null;
            bool setDataOnly = false;

            retCalib = new CCalib(this);
            // Camera number 0 means camera 1.
            if (cameraNumber == 0) cameraNumber = 1;
            camera = Cameras[cameraNumber];

            // Only interactive creation (not server, loading, importing or offline mode) on a real
            // network camera calls CanUseSpelSockets.
            if (!this.ServerMode && !m_loading && !Importing && !m_offLineMode &&
                    camera != null && camera.IsRealNetworkCamera)
            {
                RCIF.CanUseSpelSockets();
            }

            // m_creatingCalib marks the span of this method and is cleared just before the return.
            m_creatingCalib = true;

            // # Add Calibration Object to Object collection
            retCalib.Project = project;
            retCalib.Name = name;
            retCalib.UseRobotUOffset2 = (newCal && camera != null && camera.SupportedVersions.RC714);
            // The calibration is appended before numbering, so its CalibNumber is its 1-based
            // position. With two calibrations already present it becomes 3, and DeleteCalib relies
            // on number and position matching.
            project.Calibs.Add(retCalib);
            retCalib.CalibNumber = project.Calibs.Count;

            if (!m_loading) retCalib.SavePoints = true;
            // While loading, SetDataOnly is forced true only for the Camera assignment, and the
            // caller's value is restored right after.
            setDataOnly = this.SetDataOnly;
            if (m_loading) this.SetDataOnly = true;
            retCalib.Camera = cameraNumber;
            this.SetDataOnly = setDataOnly;

            // Create calibration file on server 
            if (!this.ServerMode && !m_offLineMode && !m_loading && this.ServerIF != null)
            {
                this.ServerIF.CreateCalib(0, cameraNumber, name);
            }

            // An unknown copy source is ignored and the new calibration keeps its defaults. A
            // found source is copied, then the camera number is set again so the source's camera
            // is not kept, and CalComplete is cleared.
            if (!string.IsNullOrEmpty(copyCalName))
            {
                copyCalib = project.get_Calibs(copyCalName);
                if (copyCalib != null)
                {
                    retCalib.Copy(copyCalib);
                    if (cameraNumber > 0) retCalib.Camera = cameraNumber;
                    retCalib.CalComplete = false;
                    // # Save Calibration Points
                    if (retCalib.PointsTaught) retCalib.SaveCalPoints();
                }
            }

            // The recompile is forced only outside loading and server mode, while Changed is set
            // in every case.
            if (!m_loading && !this.ServerMode) RCIF.ForceRecompile();

            this.Changed = true;
            this.m_creatingCalib = false;

            return retCalib;
        }


        public CVisionSequence CreateSequence(int cameraNumber, CVisionProject project, string seqName, string copySeqName, ref int errCode)
        {
            CCamera camera = null;
            CVisionSequence retSequence = null;
            bool setDataOnly = false;
            bool copySeq = false;

            // errCode starts at 0. On failure null is returned and errCode holds the reason where
            // one is set.
            errCode = 0;

            if (cameraNumber == 0) cameraNumber = 1;
            // Unlike CreateCalib, the camera comes from the project's camera list, not from
            // Cameras.
            camera = project.get_Cameras(cameraNumber);

            if (!this.ServerMode && !m_loading && !Importing && !m_offLineMode &&
                    camera != null && camera.IsRealNetworkCamera)
            {
                RCIF.CanUseSpelSockets();
                // A real network camera that is not connected is connected first. If that fails,
                // null is returned with errCode still 0.
                if (!camera.NetworkCamera.Connected && !camera.NetworkCamera.Connect(true, true)) return null;
            }

            m_creatingSequence = true;

            // Same SetDataOnly save-and-restore as CreateCalib, here wrapped around the project's
            // own creation.
            setDataOnly = this.SetDataOnly;
            if (m_loading) this.SetDataOnly = true;
            retSequence = project.CreateSequence(cameraNumber, seqName, null, ref errCode);
            this.SetDataOnly = setDataOnly;

            // A null result and a nonzero errCode from the project both abort and clear
            // m_creatingSequence.
            if (retSequence == null || errCode != 0)
            {
                m_creatingSequence = false;
                return null;
            }

            // The camera and server are told only for interactive creation outside server mode and
            // when Utils.CVSlave is false.
            if (!m_loading && !this.ServerMode && !beldaNor.Utils.CVSlave)
            {
                if (!m_offLineMode && camera != null && camera.IsRealNetworkCamera)
                {
                    errCode = camera.NetworkCamera.CreateSequence(seqName);
                    // Code 7519 from the camera switches this object into offline mode and counts
                    // as success. Camera is assigned only on a real success, so in that case the
                    // sequence keeps what the project gave it.
                    if (errCode == 7519)
                    {
                        m_offLineMode = true; // Go into offline mode
                        errCode = 0;
                    }
                    if (errCode == 0 && !m_offLineMode)
                    {
                        retSequence.Camera = cameraNumber;
                    }
                }

                // Ask the server to create this new sequence.
                if (camera != null && this.ServerIF != null)
                {
                    errCode = this.ServerIF.CreateSequence(0, project.ProjectNumber, cameraNumber, seqName);

                    retSequence.CameraBrightness = camera.CameraDef.DefaultBrightness;
                    retSequence.CameraContrast = camera.CameraDef.DefaultContrast;
                }
                // Any nonzero code remaining after the camera and server steps aborts with null.
                if (errCode != 0)
                {
                    m_creatingSequence = false;
                    return null;
                }
            }

            if (!string.IsNullOrEmpty(copySeqName))
            {
                // A copy source that does not exist gives 7505 and null. Otherwise its settings
                // are copied and the camera number is applied again afterwards.
                if (project[copySeqName] == null)
                {
                    errCode = 7505;
                    m_creatingSequence = false;
                    return null;
                }
                copySeq = true;
                retSequence.Copy(project[copySeqName]);
                if (cameraNumber > 0) retSequence.Camera = cameraNumber;
            }

            // Only a new, non-copied sequence on a camera whose SupportedVersions.RC70 is set gets
            // the camera's maximum image size; copies keep the source's size.
            if (!m_loading && !copySeq && camera != null && camera.SupportedVersions.RC70)
            {
                retSequence.ImageSize = camera.MaxImageSize;
            }

            if (!m_loading && !this.ServerMode && !beldaNor.Utils.CVSlave) RCIF.ForceRecompile();

            this.Changed = true;
            this.m_creatingSequence = false;

            return retSequence;
        }

        public CVisionSequence CreateSequence(int cameraNumber, CVisionProject project, string seqName, string copySeqName)
        {
            int errCode = 0;

            // Overload that drops the error code, so callers see only null on failure.
            return CreateSequence(cameraNumber, project, seqName, copySeqName, ref errCode);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CVHasSubnetConflict(string ipAddress, string ipMask )
        {
            CCamera camera = null;

            // Each GigE camera's address is tested against ipAddress using the same mask, ipMask,
            // on both sides. Under a /24 mask, addresses differing only in the last octet
            // conflict. Cameras with other interfaces are skipped.
            for (int i = 1; i <= this.Cameras.Count; i++)
            {
                camera = this.Cameras[i];
                if (camera.Interface == ECameraInterfaces.GigE)
                {
                    if (Utils.AreIPAddressesInSameSubnet(ipAddress, ipMask, camera.IPAddress, ipMask))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public int DeleteCalib(int projectNumber, string name, [MarshalAs(UnmanagedType.U1)] bool deletedAtRuntime)
        {
            CVisionProject project = null;
            int calIndex=0;
            int seqCalIndex=0;
            int cameraNumber=0;
            byte theObjChanged=0;

            project = (projectNumber < 1) ? this.CurrentProject : get_Projects(projectNumber);

            // A name that is not found is not an error: 0 is returned and nothing changes.
            if (project.get_Calibs(name) == null) return 0;
            // CalibNumber is the 1-based position, so calibration n sits at list index n-1.
            calIndex = project.get_Calibs(name).CalibNumber;
            cameraNumber = project.get_Calibs(calIndex).Camera;

            project.Calibs.RemoveAt(calIndex - 1);

            // Update calib numbers
            for (int i = 1; i <= project.Calibs.Count; i++)
            {
                project.get_Calibs(i).CalibNumber = i;
            }

            // Outside offline and server mode, the calibration is also removed from its camera,
            // when that is a real network camera, and from the server.
            if (!m_offLineMode && !this.ServerMode)
            {
                if (Cameras[cameraNumber].IsRealNetworkCamera)
                {
                    Cameras[cameraNumber].NetworkCamera.DeleteCal(name);
                }
                if (ServerIF != null)
                {
                    this.ServerIF.DeleteCalibration(0, name);
                }
            }

            // Update the Sequence collection if a calibration is deleted
            for (int i = 1; i <= project.Sequences.Count; i++)
            {
                seqCalIndex = project[i].CalIndex;
                if (seqCalIndex == calIndex)
                {
                    project[i].Calibration = "None";
                }
                else if (seqCalIndex > calIndex)
                {
                    seqCalIndex = seqCalIndex - 1;
                    project[i].Calibration = project.get_Calibs(seqCalIndex).Name;
                }
            }

            if (!this.ServerMode)
            {
                // The deletion counts as at runtime unless all tasks are stopped and the caller
                // did not say it was runtime. The result is stored in DeletedAtRuntime and passed
                // to CalibChanged listeners.
                theObjChanged = (this.AllTasksStopped && !deletedAtRuntime) ? (byte)0 : (byte)1;
                this.DeletedAtRuntime = (theObjChanged == 1);
                RCIF.ForceRecompile();
                FireCalibChanged(name, this.DeletedAtRuntime);
            }

            this.Changed = true;
            // 0 is returned both when the calibration was deleted and when the name was missing.
            return 0;
        }
        public int DeleteCalib(string name)
        {
            // Uses the current project (-1) and treats the deletion as not at runtime.
            return DeleteCalib(-1, name, false);
        }

        public int DeleteSequence(int projectNumber, string name, [MarshalAs(UnmanagedType.U1)] bool deletedAtRuntime)
        {
            CCalib calib = null;
            CVisionProject project = null;
            int seqNumber=0;
            CVisionSequence sequence = null;

            int index=0, nPowerUpSeqNum=0, nUpwardSeqNum=0, nDistCorrTargetSeqNum=0, i=0;
            CCamera camera=null;
            byte theObjChanged=0;

            project = (projectNumber < 1) ? this.CurrentProject : get_Projects(projectNumber);

            sequence = project[name];
            // A missing name returns 0 before the project is locked.
            if (sequence == null) return 0;

            // LockLoad and UnlockLoad bracket all changes below, with no return between them.
            project.LockLoad();

            seqNumber = sequence.SequenceNumber;

            // Calibrations refer to sequences by number in three fields. Each field is cleared to
            // 0 when it names the deleted sequence and lowered by one when it is past it. Deleting
            // sequence 2: a TargetSeqNum of 2 becomes 0, 4 becomes 3, and 1 stays.
            for (i = 1; i <= project.Calibs.Count; i++)
            {
                calib = project.get_Calibs(i);

                if (calib.TargetSeqNum == seqNumber) calib.TargetSeqNum = 0;
                else if (calib.TargetSeqNum > seqNumber)
                {
                    nPowerUpSeqNum = calib.TargetSeqNum;
                    nPowerUpSeqNum = nPowerUpSeqNum - 1;
                    calib.TargetSeqNum = nPowerUpSeqNum;
                }

                if (calib.UpwardSeqNum == seqNumber) calib.UpwardSeqNum = 0;
                else if (calib.UpwardSeqNum > seqNumber)
                {
                    nUpwardSeqNum = calib.UpwardSeqNum;
                    nUpwardSeqNum = nUpwardSeqNum - 1;
                    calib.UpwardSeqNum = nUpwardSeqNum;
                }

                if (calib.DistCorrectTargetSeqNum == seqNumber) calib.DistCorrectTargetSeqNum = 0;
                else if (calib.DistCorrectTargetSeqNum > seqNumber)
                {
                    nDistCorrTargetSeqNum = calib.DistCorrectTargetSeqNum;
                    nDistCorrTargetSeqNum = nDistCorrTargetSeqNum - 1;
                    calib.DistCorrectTargetSeqNum = nDistCorrTargetSeqNum;
                }
            }

            // The current sequence is dropped before the sequence itself is deleted.
            if (this.CurrentSequence == sequence) this.CurrentSequence = null;

            // The camera is read from the sequence before Delete and Dispose run, because it is
            // needed after removal.
            index = sequence.Camera;
            camera = project.get_Cameras(index);
            sequence.Delete();
            if (sequence is IDisposable)
            {
                ((IDisposable)sequence).Dispose();
            }
            // Removal at SequenceNumber - 1 relies on number matching position; the loop below
            // restores that for the remaining sequences.
            project.Sequences.RemoveAt(seqNumber - 1);

            for (i = 1; i <= project.Sequences.Count; i++)
            {
                project[i].SequenceNumber = i;
            }

            if (!this.OffLineMode && !this.ServerMode)
            {
                // For a real network camera, the sequence is also deleted on the camera itself.
                if (camera.IsRealNetworkCamera)
                {
                    camera.NetworkCamera.DeleteSequence(name);
                    // Check if we're the sole occupant of the camera.
                    byte TheOtherOne = 0;
                    // The camera is disconnected only when no remaining sequence uses it. The loop
                    // bound and the items both come from project.
                    for (i = 1; i <= project.Sequences.Count; i++)
                    {
                        if (project[i].Camera == index) { TheOtherOne = 1; break; }
                    }
                    if (TheOtherOne == 0) camera.NetworkCamera.Disconnect();
                }

                // Ask the server to delete this sequence.
                if (this.ServerIF != null)
                {
                    this.ServerIF.DeleteSequence(0, name);
                }
            }

            if (!this.ServerMode)
            {
                // The runtime flag is derived as in DeleteCalib. UpdateProjectCameras runs before
                // the recompile and the SequenceChanged event.
                theObjChanged = (this.AllTasksStopped && !deletedAtRuntime) ? (byte)0 : (byte)1;
                this.DeletedAtRuntime = (theObjChanged == 1);
                this.UpdateProjectCameras();
                RCIF.ForceRecompile();
                FireSequenceChanged(name, this.DeletedAtRuntime);
            }

            project.UnlockLoad();
            this.Changed = true;

            return 0;
        }

        public int DeleteSequence(string name)
        {
            return DeleteSequence(-1, name, false);
        }

        public void DisconnectNetworkCameras()
        {
            // Camera numbers run from 1 to Count, and only real network cameras are disconnected.
            for (int i = 1; i <= this.Cameras.Count; i++)
            {
                if (Cameras[i].IsRealNetworkCamera)
                    Cameras[i].NetworkCamera.Disconnect();
            }
        }

        public int DisconnectSpel()
        {
            int errCode = 0;

            if (this.ServerIF != null)
            {
                this.ServerIF.DisconnectSpel();
            }

            return errCode;
        }

        public void EraseGraphics()
        {
            // Does nothing when there is no current sequence.
            if (this.CurrentSequence != null) CurrentSequence.Erase();
        }

        /// <summary>Find cameras associated with this PC and its NICs.
        /// </summary>
        /// <param name="ipAddressStr">IP address string to search for cameras</param>
        public List<CCamera> FindCameras(string ipAddressStr)
        {
            List<CCamera> lst = null;
            NetworkInterface[] NIs = null;
            NetworkInterface ni = null;
            IPInterfaceProperties ip = null;
            IPAddress ipAddress = null;
            List<SLocalCameraInfo> devices = null;
            SLocalCameraInfo localDev = null;
            CCamera cam = null;
            
            int j = 0;

            lst = new List<CCamera>();

            // Need to look at each network interface for cameras
            if (ipAddressStr == null)
            {
                NIs = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface ni2 in NIs)
                {
                    ni = ni2;
                    if (ni.OperationalStatus == OperationalStatus.Up)
                    {
                        ip = ni.GetIPProperties();
                        for (j = 0; j < ip.UnicastAddresses.Count; j++)
                        {
                            FindCamerasOnInterface(ip.UnicastAddresses[j].Address, lst);
                        }
                    }
                }
            }
            else
            {
                // IPAddress.Parse throws FormatException for a string that is not a valid address.
                ipAddress = IPAddress.Parse(ipAddressStr);
                FindCamerasOnInterface(ipAddress, lst);
            }

            // Add in all local devices that we could not talk to
            devices = this.GetAllLocalCameraInfo();
            for (j = 0; j < devices.Count; j++)
            {
                localDev = devices[j];

                cam = new CCamera();
                cam.Vision = this;

                cam.Type = ECameraTypes.PCVision;
                cam.Model = localDev.Model;
                cam.CameraID = localDev.ID;
                // A local device is kept only when SetCameraDef finds a definition for its model,
                // and its interface type is then taken from that definition.
                this.SetCameraDef(cam);
                
                if (cam.CameraDef != null)
                {
                    cam.Interface = cam.CameraDef.Interface;
                    cam.IPAddress = localDev.IPAddress;
                    cam.IPMask = localDev.IPMask;
                    lst.Add(cam);
                }


            }
            return lst;
        }
        /// <summary>
        /// Asks the network cameras on the interface of localAddress to answer a broadcast on the
        /// camera discovery port, and adds a CompactVision camera for each answer ("model,IP
        /// address,IP mask,MAC address") received within the communication timeout. Only IPv4
        /// interfaces are asked.
        /// </summary>
        private void FindCamerasOnInterface(IPAddress localAddress, List<CCamera> cameras)
        {
            UdpClient udp = null;
            IPEndPoint from = null;
            CCamera cam = null;
            byte[] reply = null;
            string[] fields = null;
            int port;
            DateTime start;

            if (localAddress.AddressFamily != AddressFamily.InterNetwork || IPAddress.IsLoopback(localAddress))
                return;
            // The port is read from the machine registry, with 2298 used when no value is set.
            port = Utils.GetMachineRegistryValue("Vision\\NetworkCameras", "DiscoveryPort", 2298);
            try
            {
                // Binding to the interface address with port 0 lets the system choose a free port
                // and sends the broadcast out through that interface.
                udp = new UdpClient(new IPEndPoint(localAddress, 0));
                udp.EnableBroadcast = true;
                // The 200 ms receive timeout makes Receive return regularly so the one-second
                // window is rechecked. A timeout raises SocketException, which only restarts the
                // loop.
                udp.Client.ReceiveTimeout = 200;
                byte[] request = System.Text.Encoding.ASCII.GetBytes("FindCameras\n");
                udp.Send(request, request.Length, new IPEndPoint(IPAddress.Broadcast, port));
                start = DateTime.Now;
                while ((DateTime.Now - start).TotalMilliseconds < 1000)
                {
                    try
                    {
                        from = new IPEndPoint(IPAddress.Any, 0);
                        reply = udp.Receive(ref from);
                    }
                    catch (SocketException)
                    {
                        continue;
                    }
                    // Replies with fewer than four comma-separated fields are skipped, and extra
                    // fields are ignored. Each valid reply adds a camera, with no check for one
                    // already in the list.
                    fields = System.Text.Encoding.ASCII.GetString(reply).Trim().Split(',');
                    if (fields.Length < 4)
                        continue;
                    cam = new CCamera();
                    cam.Vision = this;
                    cam.Type = ECameraTypes.CompactVision;
                    cam.Model = fields[0];
                    cam.IPAddress = fields[1];
                    cam.IPMask = fields[2];
                    cam.MACAddress = fields[3];
                    cam.InterfaceIPAddress = localAddress;
                    this.SetCameraDef(cam);
                    cameras.Add(cam);
                }
            }
            catch (SocketException ex)
            {
                // A socket failure outside Receive, such as a bind error, is logged and ends the
                // search; cameras already added stay in the list.
                LogDebugMsg(string.Format("FindCamerasOnInterface {0}: {1}", localAddress, ex.Message));
            }
            finally
            {
                // The socket is closed on every path, including the early return for a reply.
                if (udp != null)
                    udp.Close();
            }
        }

        /// <summary>
        /// Gives the network camera with this MAC address a new IP address, mask and gateway by a
        /// broadcast on the interface of interfaceAddress to the camera discovery port
        /// ("SetNetParms,MAC,IP address,IP mask,gateway"); the camera answers "OK". This reaches a
        /// camera outside the PC's subnet. Returns ecConnectionTimeout when no answer comes in
        /// time.
        /// </summary>
        public int SetCVNetParmsViaBroadcast(IPAddress interfaceAddress, string macAddress, string ipAddress, string ipMask, string ipGateway)
        {
            UdpClient udp = null;
            IPEndPoint from = null;
            byte[] reply = null;
            int port = Utils.GetMachineRegistryValue("Vision\\NetworkCameras", "DiscoveryPort", 2298);
            DateTime start;

            try
            {
                udp = new UdpClient(new IPEndPoint(interfaceAddress, 0));
                udp.EnableBroadcast = true;
                udp.Client.ReceiveTimeout = 200;
                byte[] request = System.Text.Encoding.ASCII.GetBytes(string.Format("SetNetParms,{0},{1},{2},{3}\n", macAddress, ipAddress, ipMask, ipGateway));
                udp.Send(request, request.Length, new IPEndPoint(IPAddress.Broadcast, port));
                start = DateTime.Now;
                // Replies are awaited for up to three seconds in 200 ms receive slices. Any reply
                // other than "OK", from any sender, is ignored.
                while ((DateTime.Now - start).TotalMilliseconds < 3000)
                {
                    try
                    {
                        from = new IPEndPoint(IPAddress.Any, 0);
                        reply = udp.Receive(ref from);
                    }
                    catch (SocketException)
                    {
                        continue;
                    }
                    // Returning inside try still runs the finally block, so the socket is closed.
                    if (System.Text.Encoding.ASCII.GetString(reply).Trim() == "OK")
                        return 0;
                }
            }
            catch (SocketException ex)
            {
                LogDebugMsg(string.Format("SetCVNetParmsViaBroadcast {0}: {1}", interfaceAddress, ex.Message));
                // A socket failure outside Receive is logged and reported as a transport error
                // rather than as a timeout.
                return (int)beldaNor.EECErrorCode.ecTransportError;
            }
            finally
            {
                if (udp != null)
                    udp.Close();
            }
            return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
        }

        /// <summary>
        /// Gives the PC (local) camera of this model and camera ID a new IP address, mask and
        /// gateway: in the process server directly, otherwise through it. Returns 7529 when no
        /// such camera exists.
        /// </summary>
        public int SetPVCameraNetParms(string model, string cameraID, string ipAddress, string ipMask, string ipGateway)
        {
            int i;
            for (i = 1; i <= Cameras.Count; i++)
            {
                // Both ID and model must match, and the first match in 1-based order is used. The
                // server interface receives that camera index, not the ID.
                if (Cameras[i].CameraID == cameraID && Cameras[i].Model == model)
                {
                    if (ServerMode)
                    {
                        VisionProcessor.UpdateCameraNetworkSettings(cameraID, ipAddress, ipMask, ipGateway);
                        return 0;
                    }
                    return ServerIF.SetCameraNetworkParams(i, ipAddress, ipMask, ipGateway);
                }
            }
            return 7529;
        }

        /// <summary>Raises the CalibChanged event.
        /// </summary>
        public void FireCalibChanged(string calibName, [MarshalAs(UnmanagedType.U1)] bool changedAtRuntime)
        {
            CalibChangedEventArgs ec;
    
            ec = new CalibChangedEventArgs(calibName, changedAtRuntime);
            // The event is raised only when it has subscribers, though the args are built either
            // way.
            if (CalibChanged != null) CalibChanged(this, ec);
        }
        public void FireCriticalError(int errCode)
        {
            CriticalErrorEventArgs ec;
    
            ec = new CriticalErrorEventArgs(errCode);
            if (CriticalError != null) CriticalError(this, ec);
        }
        /// <summary>
        /// The event raisers below follow the same pattern: build the args, then invoke the handler
        /// synchronously on the calling thread only when one is attached.
        /// </summary>
        public void FireModelDlgClosed(int stepNumber)
        {
            ModelDlgClosedEventArgs ec;

            ec = new ModelDlgClosedEventArgs(stepNumber);
            if (ModelDlgClosed != null) ModelDlgClosed(this, ec);
        }
        public void FireNewResults(int sequenceNumber)
        {
           NewResultsEventArgs ec;
    
            ec = new NewResultsEventArgs(sequenceNumber);
            // Listeners receive only the sequence number and must look up the results themselves.
            if (NewResults != null) NewResults(this, ec);
        }
        public void FireSequenceChanged(string sequenceName, [MarshalAs(UnmanagedType.U1)] bool changedAtRuntime)
        {
            SequenceChangedEventArgs ec;
    
            ec = new SequenceChangedEventArgs(sequenceName, changedAtRuntime);
            if (SequenceChanged != null) SequenceChanged(this, ec);
        }
#endregion
    }
}

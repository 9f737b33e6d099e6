/*
 * Drives one networked vision camera over a line-based text protocol. Each command goes out as its
 * integer code followed by comma-separated arguments and a newline. The camera answers with a line
 * whose first field is an error code, sometimes followed by more lines or raw binary blocks.
 * Nearly every command method follows the same path: CheckConnection reconnects if the command
 * socket is closed, m_cmdMutex keeps each request and its reply together on the shared command
 * socket, and any exception becomes a transport error that HandleError treats as fatal by going
 * offline and calling Disconnect. Other sockets carry status and video polling, camera events, a
 * hardware status port, telnet maintenance commands and FTP file transfers, while long operations
 * raise CommTimeout temporarily and restore it in a finally block.
 */
namespace jalmeTix
{
    using System;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class CNetworkCamera
    {
        public CCamera Camera;
        public bool FilesUpdated;
        public bool ProjectLoaded;
        public string Name;
        public string ProjectGUID;
        public CVision Vision;
        /// <summary>
        /// Sent as the project field by LoadProject, GetProjectGUID, GetUpdateStatus, GetVideo,
        /// StartAsyncGrab and SendCalData. The constructor starts it at 1, and PrepareProject
        /// clears this project number on the camera when its GUID does not match.
        /// </summary>
        public int ProjectNumber;
        public beldaNor.IRCIF RCIF;
        /// <summary>
        /// Carries every request/reply command and is guarded by m_cmdMutex. Its connection state
        /// is what Connected and CheckConnection test, so a closed command socket triggers a
        /// reconnect on the next command.
        /// </summary>
        private CSocketClient m_cmdClientSocket;
        /// <summary>
        /// Read by GetEventData. SendEventReply does not write here directly: it writes on the
        /// event socket of whichever camera at the same address has events registered, which
        /// GetEventSocket finds.
        /// </summary>
        private CSocketClient m_eventClientSocket;
        /// <summary>
        /// GetUpdateStatus uses this socket without taking m_cmdMutex, so status polling does not
        /// wait behind a long command. StartAsyncGrab also sends on it, but inside m_cmdMutex.
        /// </summary>
        private CSocketClient m_videoClientSocket;
        private int m_channel;
        /// <summary>
        /// Keeps a command line and all of its reply lines or binary blocks together so another
        /// thread cannot read them. A System.Threading.Mutex can be re-entered by the thread that
        /// owns it, which lets PutFile call GetFileTime while it already holds this mutex.
        /// </summary>
        private System.Threading.Mutex m_cmdMutex;
        /// <summary>
        /// Current reply timeout in milliseconds. It is applied to the command socket through the
        /// CommTimeout property and is pushed to the socket only while that socket is connected.
        /// </summary>
        private int m_commTimeout;
        private ECVModelType m_cvModelType;
        /// <summary>
        /// Read once from the machine registry, defaulting to 12000 ms. TeachObject and VTeach
        /// reset the socket to this value, not to m_commTimeout, after they finish.
        /// </summary>
        private int m_defaultCommTimeout;
        /// <summary>
        /// When true, the CommTimeout setter ignores every assignment, so the temporary 30 s and 60
        /// s raises in the long commands have no effect and the timeout stays at its initial value.
        /// </summary>
        private bool m_disableCommTimeout;
        /// <summary>
        /// True only while Disconnect is running; it is cleared again before Disconnect returns.
        /// </summary>
        private bool m_disconnecting;
        private int m_defaultGain;
        private int m_defaultOffset;
        private bool m_dontCaresAllowed;
        private bool m_eventsRegistered;
        /// <summary>
        /// Number of pending camera events reported by GetUpdateStatus. It is only changed while
        /// m_eventMutex is held.
        /// </summary>
        private int m_eventCount;
        private System.Threading.Mutex m_eventMutex;
        /// <summary>
        /// GetUpdateStatus sets this event whenever it adds events, and Disconnect sets it as well,
        /// so a thread waiting on it wakes both for new events and for shutdown.
        /// </summary>
        private System.Threading.AutoResetEvent m_eventsReadyEvent;
        private bool m_eventsEnabled;
        /// <summary>
        /// Disconnect joins this thread for up to 3 s and then drops the reference whether or not
        /// the thread has ended.
        /// </summary>
        private System.Threading.Thread m_eventThread;
        private bool m_exists;
        /// <summary>
        /// Control connection for raw FTP commands when Spel sockets are used. It is not created in
        /// the constructor, so CloseFTP and the FTP transfer code need ConnectFTP to have assigned
        /// it first.
        /// </summary>
        private CSocketClient m_ftpSocket;
        /// <summary>
        /// Not created in the constructor. ExecTelnetCmd, SendTelnetCmd and CloseTelnet use it
        /// directly, so ConnectTelnet must have succeeded before any of them runs.
        /// </summary>
        private CSocketClient m_telnetSocket;
        private string m_firmwareVersion;
        private string m_firmwareVersionSuffix;
        private bool m_hasEvents;
        /// <summary>
        /// Makes GetVideo send SendVideo3, which carries the camera number, instead of SendVideo2.
        /// </summary>
        private bool m_hasGrabThread;
        private bool m_projectSet;
        private string m_serialNumber;
        private string m_systemModel;
        /// <summary>
        /// Separate connection used only by GetHWStatus and CloseStatusPort. It is not created in
        /// the constructor and has no reconnect logic of its own.
        /// </summary>
        private CSocketClient m_statusSocket;
        /// <summary>
        /// When true, GetEventData does a blocking receive on the event socket instead of polling
        /// it first.
        /// </summary>
        private bool m_useSpelSockets;
        /// <summary>
        /// Upper bounds for GetVideo's requested size and for the don't-care mask size. They start
        /// at 640 x 480 and change only through SetResolution.
        /// </summary>
        private int m_videoWidth;
        private int m_videoHeight;

        // ---- Enumerations ----
        // NOTE: Add new commands at end. Changing order will break client/server interface for different versions.

        public enum ECameraCommands
        {
            /// <summary>
            /// Each value goes out as the first comma-separated field of a command line. For
            /// example, Abort is sent as "7" plus a newline, and DeleteObj with sequence Seq1 and
            /// object Obj1 as "24,Seq1,Obj1". Every value is assigned explicitly, so the camera
            /// sees each number rather than its position in this list.
            /// </summary>
            Shutdown = 47,
            Abort = 7,
            VSet = 3,
            SaveModel = 1003,
            LoadModel = 1002,
            GetContourPoints = 82,
            CalcWhiteBalanceEx = 81,
            DeleteColorModel = 80,
            EventReplyReady = 79,
            SendFileFromPC = 78,
            CalPlateCloseSearch = 77,
            CalPlateSearch = 76,
            CalPlateInitSearch = 75,
            CalPlateDetectPose = 74,
            CalPlateDelete = 73,
            CalPlateCreate = 72,
            TaskQuit = 71,
            GetTriggerStatus = 70,
            SetConfigPasscode = 69,
            DeleteChar = 68,
            SetLicense = 67,
            GetCharImage = 66,
            TeachObject = 65,
            GetFontData = 64,
            SendVideo3 = 63,
            StartGrab = 62,
            CopyModel = 61,
            RegisterForEvents = 60,
            CalcWhiteBalance = 59,
            RestoreSnapshot2 = 58,
            SetWhiteBalanceInfo = 57,
            GetWhiteBalanceInfo = 56,
            GetCameraInfo2 = 55,
            GetFileTime = 54,
            LEDTest = 53,
            SetChannelParms = 52,
            GetChannelParms = 51,
            GUISetProject2 = 50,
            SendVideo2 = 49,
            VGetDelay = 48,
            RestoreSnapshot = 46,
            SetDontCarePixels = 45,
            GetDontCarePixels = 44,
            GetDiags = 43,
            SetTimeDate = 42,
            ArmStrobe = 41,
            FileExists = 40,
            Reboot = 39,
            SetNetParms = 38,
            GetNetParms = 37,
            Snapshot = 36,
            SaveImage = 35,
            ClearImageFiles = 34,
            GetEdgePixels = 33,
            ResetStats = 32,
            ShowModel = 31,
            GetCameraInfo = 30,
            SetCalData = 28,
            GUISetProject = 27,
            GetUpdateStatus = 26,
            DeleteCal = 25,
            DeleteObj = 24,
            GetHistogram = 23,
            RunSequence = 22,
            RunObject = 21,
            GetProjectGUID = 20,
            ClearProject = 19,
            FileGet = 18,
            FilePut = 17,
            ReloadProject = 16,
            SaveProject = 15,
            LoadProject = 14,
            VTeach = 13,
            SendVideo = 12,
            SetProject = 11,
            GetVersion = 10,
            GetMinGUIVer = 9,
            DeleteSeq = 8,
            CreateObj = 6,
            CreateSeq = 5,
            CreateCal = 4,
            VGet = 2,
            VRun = 1,
            ChangeOrder = 29
        }

        public enum EClientSupport
        {
            SupportsVG731 = 6,
            SupportsVG730 = 5,
            SupportsVG714 = 4,
            SupportsVG711 = 3,
            SupportsVG71 = 2,
            SupportsVG70 = 1,
            SupportsPreVG70 = 0
        }

        public enum ECVModelType
        {
            /// <summary>
            /// ExportStatus fetches the cv1status archive only for CV1. CV2 and CV2A both take the
            /// cv2status branch.
            /// </summary>
            CV1 = 1,
            CV2 = 2,
            CV2A = 12
        }

        // ---- Structures ----
        /// <summary>
        /// Stores information about a V+ camera channel
        /// </summary>
        public class SChannelInfo
        {
            public string ID;
            public string Model;
            public int VideoWidth;
            public int VideoHeight;

            /// <summary>
            /// Starts with an empty model and zero size, so CameraExists stays false until a model
            /// and both dimensions have been filled in.
            /// </summary>
            public SChannelInfo()
            {
                ID = "";
                Model = "";
                VideoWidth = 0;
                VideoHeight = 0;
            }

            public bool CameraExists
            {
                // Needs a non-empty model and both dimensions above zero. For example, a model
                // name with a size of 640 x 0 still reports false.
                get { return (!String.IsNullOrEmpty(Model) && (VideoWidth > 0) & (VideoHeight > 0)); }
            }
        };

        /// <summary>
        /// Only reads settings and creates the three main TCP client sockets. Nothing connects
        /// here, so the first command method connects through CheckConnection.
        /// </summary>
        public CNetworkCamera(CCamera camera)
        {
            FilesUpdated = false;
            ProjectNumber = 1;

            Camera = camera;
            Vision = camera.Vision;

            m_channel = 1;
            m_cmdMutex = new Mutex();
            // Registry values override the built-in defaults: 12000 ms for the timeout here,
            // timeouts enabled, and events enabled further down.
            m_defaultCommTimeout = beldaNor.Utils.GetMachineRegistryValue("Vision\\NetworkCameras", "CommTimeout", 12000); // ms
            m_defaultGain = 0;
            m_defaultOffset = 0;
            m_disconnecting = false;
            m_disableCommTimeout = (bool)beldaNor.Utils.GetMachineRegistryValue("Vision\\NetworkCameras", "DisableCommTimeout", false);
            m_eventCount = 0;
            m_eventMutex = new Mutex();
            m_eventsRegistered = false;
            m_eventsReadyEvent = new AutoResetEvent(false);
            m_eventThread = null;
            m_exists = false;

            // The command, event and video sockets share Vision.RCIF and stay unconnected until
            // Connect opens them.
            m_cmdClientSocket = new CSocketClient(Vision.RCIF, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            m_eventClientSocket = new CSocketClient(Vision.RCIF, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            m_hasEvents = false;
            m_videoClientSocket = new CSocketClient(Vision.RCIF, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);

            m_commTimeout = m_defaultCommTimeout;
            m_projectSet = false;
            // The default 640 x 480 frame bounds requests in GetVideo and GetDontCarePixels until
            // SetResolution replaces it.
            m_videoWidth = 640;
            m_videoHeight = 480;
            m_eventsEnabled = (bool)beldaNor.Utils.GetMachineRegistryValue("Vision\\NetworkCameras", "EventsEnabled", true);
        }

        public int Channel
        {
            get { return m_channel; }
            set { m_channel = value; }
        }

        public int CommTimeout
        {
            get { return m_commTimeout; }
            set
            {
                // When timeouts are disabled in the registry, every assignment is dropped,
                // including the restores done in finally blocks, so the value never moves from the
                // registry default.
                if (m_disableCommTimeout) return;
                m_commTimeout = value;
                // An unconnected socket keeps its own setting. The stored value still changes, but
                // reaches the socket only through a later set made while connected.
                if (m_cmdClientSocket.IsConnected()) m_cmdClientSocket.CommTimeout = m_commTimeout;
            }
        }

        public bool Connected
        {
            get { return m_cmdClientSocket.IsConnected(); }
        }

        public ECVModelType CVModelType
        {
            get { return m_cvModelType; }
        }

        public int DefaultCommTimeout
        {
            get { return m_defaultCommTimeout; }
        }

        public int DefaultGain
        {
            get { return m_defaultGain; }
        }

        public int DefaultOffset
        {
            get { return m_defaultOffset; }
        }

        public bool DontCaresAllowed
        {
            get { return m_dontCaresAllowed; }
        }

        public CSocketClient EventSocket
        {
            get { return m_eventClientSocket; }
        }

        public bool EventsRegistered
        {
            get { return m_eventsRegistered; }
        }

        public bool Exists
        {
            get { return m_exists; }
        }

        public string FirmwareVersion
        {
            get { return m_firmwareVersion; }
        }

        public string FirmwareVersionSuffix
        {
            get { return m_firmwareVersionSuffix; }
        }

        public bool HasEvents
        {
            get { return m_hasEvents; }
        }

        public bool HasGrabThread
        {
            get { return m_hasGrabThread; }
        }

        public bool ProjectSet
        {
            get { return m_projectSet; }
        }

        public string SerialNumber
        {
            get { return m_serialNumber; }
        }

        public string SystemModel
        {
            get { return m_systemModel; }
        }

        public int TelnetCommTimeout
        {
            set
            {
                // Write-only property. The value is ignored unless the telnet socket exists and is
                // connected.
                if (m_telnetSocket != null && m_telnetSocket.IsConnected()) m_telnetSocket.CommTimeout = value;
            }
        }

        public int VideoHeight
        {
            get { return m_videoHeight; }
        }

        public int VideoWidth
        {
            get { return m_videoWidth; }
        }



        public int Abort()
        {
            int functionReturnValue = 0;

            string cmd = null;
            string reply = null;

            Exception exc = null;
            int errCode;

            // If CheckConnection cannot reconnect, the method returns 0, the same value as a
            // successful reply, so callers cannot tell a skipped command from a good one.
            if (!(CheckConnection(noSetProject: true)))
            {
                return functionReturnValue;
            }

            // The mutex is held across the send and the reply read so another thread cannot
            // consume this command's reply. The finally block releases it even when the catch
            // returns early.
            m_cmdMutex.WaitOne();

            try
            {
                cmd = string.Format("{0}\n", ((int)ECameraCommands.Abort)); // cmdAbort
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                // The reply is a bare integer error code. A non-numeric reply throws here and is
                // reported as a transport error rather than as a camera error.
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                // Every exception, including a parse failure, is mapped to ecTransportError.
                // HandleError treats that code as fatal: it sets offline mode and calls Disconnect
                // before finally releases the mutex.
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int ArmStrobe(string seqName)
        {
            int functionReturnValue = 0;
            string cmd = null;
            string reply = null;

            Exception exc = null;
            int errCode;

            if (!(CheckConnection(noSetProject: true)))
            {
                return functionReturnValue;
            }

            m_cmdMutex.WaitOne();

            try
            {
                // The sequence name is appended as it is. For example, sequence Seq1 is sent as
                // "41,Seq1" plus a newline.
                cmd = string.Format("{0},{1}\n", ((int)ECameraCommands.ArmStrobe), seqName); // cmdArmStrobe
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int CalPlateCreate(ECalPlateTypes calPlateType, string sequence)
        {
            int functionReturnValue = 0;
            string cmd = null;
            string reply = null;

            Exception exc = null;
            int errCode;

            if (!(CheckConnection(noSetProject: true)))
            {
                return functionReturnValue;
            }

            m_cmdMutex.WaitOne();

            try
            {
                // The plate type goes out as its integer value. A type whose value is 2 with
                // sequence Seq1 is sent as "72,2,Seq1".
                cmd = string.Format("{0},{1},{2}\n", ((int)ECameraCommands.CalPlateCreate), (int)calPlateType, sequence); // cmdCalPlateCreate
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int CalPlateCloseSearch()
        {
            int functionReturnValue = 0;
            string cmd = null;
            string reply = null;

            Exception exc = null;
            int errCode;

            if (!(CheckConnection(noSetProject: true)))
            {
                return functionReturnValue;
            }

            m_cmdMutex.WaitOne();

            try
            {
                // Sends the bare command code with no arguments and returns the camera's integer
                // reply.
                cmd = string.Format("{0}\n", ((int)ECameraCommands.CalPlateCloseSearch)); // cmdCalPlateCloseSearch
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int CalPlateDelete()
        {
            int functionReturnValue = 0;
            string cmd = null;
            string reply = null;

            Exception exc = null;
            int errCode;

            if (!(CheckConnection(noSetProject: true)))
            {
                return functionReturnValue;
            }

            m_cmdMutex.WaitOne();

            try
            {
                // Sends the bare command code and returns the integer reply. Like the other plate
                // commands, it uses noSetProject true when reconnecting.
                cmd = string.Format("{0}\n", ((int) ECameraCommands.CalPlateDelete)); // cmdCalPlateDelete
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int CalPlateDetectPose(beldaNor.CRobotPoint pose)
        {
            string[] replyArray = null;
            int errCode = 0;

            string cmd = null;
            string reply = null;
            Exception exc = null;

            if (!(CheckConnection(noSetProject: true)))
            {
                return 0; // Not connected.
            }

            m_cmdMutex.WaitOne();

            try
            {
                cmd = string.Format("{0}\n", ((int)ECameraCommands.CalPlateDetectPose)); // cmdCalPlateDetectPose
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                // The reply is "err,x,y,z,u,v,w". The pose fields are written only when err is 0,
                // so after a camera error the pose keeps its previous values.
                replyArray = reply.Split(new char[] { ',' });
                errCode = int.Parse(replyArray[0]);
                if (errCode == 0)
                {
                    // pose must be a non-null instance because it is written in place. A reply
                    // with fewer than seven fields throws on the array index and becomes a
                    // transport error.
                    pose.X = double.Parse(replyArray[1]);
                    pose.Y = double.Parse(replyArray[2]);
                    pose.Z = double.Parse(replyArray[3]);
                    pose.U = double.Parse(replyArray[4]);
                    pose.V = double.Parse(replyArray[5]);
                    pose.W = double.Parse(replyArray[6]);
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            return errCode;
        }

        public int CalPlateInitSearch(bool findBaseMarkerOnly)
        {
            int functionReturnValue = 0;

            string cmd = null;
            string reply = null;

            Exception exc = null;
            int errCode;

            if (!(CheckConnection(noSetProject: true)))
            {
                return functionReturnValue;
            }

            m_cmdMutex.WaitOne();

            try
            {
                // A bool formats as "True" or "False", so the line sent is, for example,
                // "75,True".
                cmd = string.Format("{0},{1}\n", ((int) ECameraCommands.CalPlateInitSearch), findBaseMarkerOnly); // cmdCalPlateInitSearch
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int CalPlateSearch(int threshold, ref int numOfMarkers, double[] uvData, double[] xyzData)
        {
            int idx = 0;

            string[] valStrings = null;
            int errCode;
            int i;
            int udataIdx;

            string cmd = null;
            string reply = null;
            Exception exc = null;

            if (!CheckConnection(noSetProject: true))
            {
                return 0; // Not connected.
            }

            m_cmdMutex.WaitOne();

            try
            {
                // numOfMarkers is sent as the requested count and is then overwritten with the
                // camera's count from the reply, even when err is nonzero.
                cmd = string.Format("{0},{1},{2}\n", ((int)ECameraCommands.CalPlateSearch), threshold, numOfMarkers); // cmdCalPlateSearch
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                valStrings = reply.Split(new char[] { ',' });
                errCode = int.Parse(valStrings[0]);
                numOfMarkers = int.Parse(valStrings[1]);
                if (errCode == 0)
                {
                    // Rejects counts that would overrun the caller's arrays. uvData needs two
                    // slots and xyzData three per marker, so 4 markers need at least 8 and 12. The
                    // exception thrown here is reported as a transport error, which disconnects
                    // the camera.
                    if (numOfMarkers < 0 || numOfMarkers > uvData.Length / 2 || numOfMarkers > xyzData.Length / 3)
                    {
                        throw new InvalidDataException(string.Format("Invalid number of calibration markers: {0}", numOfMarkers));
                    }
                    idx = 0;
                    udataIdx = 0;
                    // Each marker arrives as its own line "u,v,x,y,z". Values are packed in order,
                    // so the second marker lands in uvData[2..3] and xyzData[3..5].
                    for (i = 0; i < numOfMarkers; i++)
                    {
                        m_cmdClientSocket.Receive(ref reply);
                        valStrings = reply.Split(new char[] { ',' });
                        uvData[udataIdx++] = double.Parse(valStrings[0]);
                        uvData[udataIdx++] = double.Parse(valStrings[1]);
                        xyzData[idx++] = double.Parse(valStrings[2]);
                        xyzData[idx++] = double.Parse(valStrings[3]);
                        xyzData[idx++] = double.Parse(valStrings[4]);
                    }
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            return errCode;
        }

        public int ChangeOrder(string seqName, int[] stepTrans)
        {
            MemoryStream stepTransStream = null;
            int errCode;
            int i;
            int nRead;
            int numDataBytes;
            BinaryReader rdr;
            byte[] sdata;
            int functionReturnValue = 0;
            Exception exc = null;
            BinaryWriter wtr = null;
            string cmd = null;
            long fileLen;
            string reply = null;

            sdata = null;
            rdr = null;

            if (!(CheckConnection(noSetProject: true)))
            {
                return functionReturnValue;
            }

            m_cmdMutex.WaitOne();

            try
            {
                // Notify camera to receive step data.
                cmd = string.Format("{0},{1}\n", (int)ECameraCommands.ChangeOrder, seqName);
                // The first reply only acknowledges the header. Its content is not checked before
                // the step data is streamed.
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);

                // Send the data.
                stepTransStream = new MemoryStream();
                // BinaryWriter writes each int as four little-endian bytes, so 3 step entries make
                // a 12-byte payload.
                wtr = new BinaryWriter(stepTransStream);
                for (i = 0; i < stepTrans.Length; i++)
                {
                    wtr.Write(stepTrans[i]);
                }

                // Rewinds so the reader starts at the first written byte instead of the end of the
                // stream.
                stepTransStream.Seek(0, System.IO.SeekOrigin.Begin);

                sdata = new byte[60000];
                rdr = new BinaryReader(stepTransStream);

                nRead = 0;
                fileLen = stepTransStream.Length;
                // Sends the buffered bytes in blocks of up to 60000. The loop stops when the
                // reader returns nothing or when all fileLen bytes have been sent.
                do
                {
                    numDataBytes = rdr.Read(sdata, nRead, 60000);
                    if (numDataBytes == 0) break;
                    m_cmdClientSocket.Send(sdata, numDataBytes);
                    nRead += numDataBytes;
                } while (nRead < fileLen);
                rdr.Close();

                // The second reply carries the actual result code for the reorder.
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int ClearImageFiles()
        {
            int functionReturnValue = 0;
            string cmd = null;
            string reply = null;

            Exception exc = null;
            int errCode;

            if (!(CheckConnection(noSetProject: true)))
            {
                return functionReturnValue;
            }

            m_cmdMutex.WaitOne();

            try
            {
                // Sends only the command code. The integer reply is the result.
                cmd = string.Format("{0}\n", ((int)ECameraCommands.ClearImageFiles)); // cmdClearImageFiles
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public void CloseStatusPort()
        {
            // Closes the socket only when it is connected, but always disposes it when it
            // implements IDisposable.
            if (m_statusSocket.IsConnected()) m_statusSocket.Close();
            if (m_statusSocket is IDisposable) ((IDisposable)m_statusSocket).Dispose();
        }

        public void CloseTelnet(bool noExit)
        {
            if (m_telnetSocket.IsConnected())
            {
                // With noExit true the "exit" command is skipped and the connection is simply
                // closed, without asking the remote shell to end first.
                if (!noExit) m_telnetSocket.Send("exit\n");
                m_telnetSocket.Close();
            }
            if (m_telnetSocket is IDisposable) ((IDisposable)m_telnetSocket).Dispose();
        }

        public void Configure()
        {
            frmConfigCamera frmData = null;
            beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.WaitCursor);

            // Passes noSetProject false, unlike the command methods, which all pass true through
            // CheckConnection.
            if (!Connect(noSetProject: false, ignoreTimeout: false))
            {
                beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.Default);
                beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3166), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.Default);
                // Only CompactVision cameras get the configuration dialog. After a successful
                // connect the connection is dropped either way.
                if (Camera.Type == ECameraTypes.CompactVision)
                {
                    frmData = new frmConfigCamera(this);
                    frmData.ShowDialog();
                }
                Disconnect();
            }
        }

        public int CopyModel(string srcSeqName, string srcObjName, string destSeqName, string destObjName)
        {
            int functionReturnValue = 0;
            string cmd = null;
            string reply = null;

            Exception exc = null;
            int errCode;

            if (!(CheckConnection(noSetProject: true)))
            {
                return functionReturnValue;
            }

            // Returns 0 without sending anything when the camera does not report RC70 support, so
            // no copy happens and no error is raised.
            if (!Camera.SupportedVersions.RC70)
            {
                return functionReturnValue;
            }

            m_cmdMutex.WaitOne();

            try
            {
                // Source and destination are given as sequence/object pairs. For example,
                // "61,S1,O1,S2,O2" copies the model of O1 in S1 to O2 in S2.
                cmd = string.Format("{0},{1},{2},{3},{4}\n", ((int)ECameraCommands.CopyModel), srcSeqName, srcObjName, destSeqName, destObjName); // cmdCopyModel
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int CreateCal(string calName)
        {
            int functionReturnValue = 0;
            string cmd = null;
            string reply = null;

            Exception exc = null;
            int errCode;

            if (!(CheckConnection(noSetProject: true)))
            {
                return functionReturnValue;
            }

            m_cmdMutex.WaitOne();

            try
            {
                // The calibration name is the only argument. For example, "4,Cal1" plus a newline.
                cmd = string.Format("{0},{1}\n", ((int)ECameraCommands.CreateCal), calName); // cmdCreateCal
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int CreateObject(string seqName, string objName, EObjectTypes objType)
        {
            int functionReturnValue = 0;
            string cmd = null;
            string reply = null;

            Exception exc = null;
            int errCode;

            if (!(CheckConnection(noSetProject: true)))
            {
                return functionReturnValue;
            }

            m_cmdMutex.WaitOne();

            try
            {
                // Names go out as they are and objType as its integer value, giving
                // "6,Seq1,Obj1,n".
                cmd = string.Format("{0},{1},{2},{3}\n", ((int)ECameraCommands.CreateObj), seqName, objName, (int)objType); // cmdCreateObj
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int CreateSequence(string seqName)
        {
            int functionReturnValue = 0;
            string cmd = null;
            string reply = null;

            Exception exc = null;
            int errCode;

            if (!(CheckConnection(noSetProject: true)))
            {
                // Unlike most command methods here, a failed reconnect returns ecTransportError
                // rather than 0, and it does so without calling HandleError.
                return (int)beldaNor.EECErrorCode.ecTransportError;
            }

            m_cmdMutex.WaitOne();

            try
            {
                cmd = string.Format("{0},{1}\n", ((int)ECameraCommands.CreateSeq), seqName); // cmdCreateSeq
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int DeleteCal(string calName)
        {
            int functionReturnValue = 0;
            string cmd = null;
            string reply = null;

            Exception exc = null;
            int errCode;

            if (!(CheckConnection(noSetProject: true)))
            {
                return functionReturnValue;
            }

            m_cmdMutex.WaitOne();

            try
            {
                // Same format as CreateCal with code 25. The integer reply is the result.
                cmd = string.Format("{0},{1}\n", ((int)ECameraCommands.DeleteCal), calName); // cmdDeleteCal
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int DeleteColorModel(string seqName, string objName, int modelIndex)
        {
            int functionReturnValue = 0;
            string cmd = null;
            string reply = null;

            Exception exc = null;
            int errCode;

            if (!(CheckConnection(noSetProject: true)))
            {
                return functionReturnValue;
            }

            m_cmdMutex.WaitOne();

            try
            {
                // Sends four fields: code 80, sequence, object and the model index as an integer.
                cmd = string.Format("{0},{1},{2},{3}\n", ((int)ECameraCommands.DeleteColorModel), seqName, objName, modelIndex); // cmdDeleteColorModel
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int DeleteObject(string seqName, string objName)
        {
            int functionReturnValue = 0;
            string cmd = null;
            string reply = null;

            Exception exc = null;
            int errCode;

            if (!(CheckConnection(noSetProject: true)))
            {
                return functionReturnValue;
            }

            m_cmdMutex.WaitOne();

            try
            {
                // Sends code 24 with the sequence and object names. The integer reply is the
                // result.
                cmd = string.Format("{0},{1},{2}\n", ((int)ECameraCommands.DeleteObj), seqName, objName); // cmdDeleteObj
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int DeleteCharacter(string sequence, string @object, string charToDelete, int sample)
        {
            int functionReturnValue = 0;
            string cmd = null;
            int errCode = 0;
            string reply = null;

            Exception exc = null;

            // Returns 0 without sending anything when no connection can be made.
            if (!(CheckConnection(noSetProject: true))) return 0;
            m_cmdMutex.WaitOne();

            try
            {
                // Sends five fields: code 68, sequence, object, the character and the sample
                // number.
                cmd = string.Format("{0},{1},{2},{3},{4}\n", ((int)ECameraCommands.DeleteChar), sequence, @object, charToDelete, sample); // cmdDeleteChar
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int DeleteSequence(string seqName)
        {
            int functionReturnValue = 0;
            string cmd = null;
            string reply = null;

            Exception exc = null;
            int errCode;

            if (!(CheckConnection(noSetProject: true)))
            {
                return functionReturnValue;
            }

            m_cmdMutex.WaitOne();

            try
            {
                // Sends code 8 with the sequence name. The integer reply is the result.
                cmd = string.Format("{0},{1}\n", ((int)ECameraCommands.DeleteSeq), seqName); // cmdDeleteSeq
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int Disconnect()
        {
            // Marks the disconnect as in progress for the whole method. The flag is cleared again
            // before returning.
            m_disconnecting = true;
            Vision.LogDebugMsg(string.Format("CNetworkCamera::Disconnect, camera = {0}", Camera.CameraNumber));

            if (m_eventThread != null)
            {
                // Signal thread to exit...
                m_eventsReadyEvent.Set();
                // Waits at most 3 s. If the thread has not ended by then, it is abandoned and the
                // reference is dropped anyway.
                m_eventThread.Join(3000);
                m_eventThread = null;
            }
            m_eventClientSocket.Close();

            m_cmdClientSocket.Close();
            m_videoClientSocket.Close();
            // After these flags are cleared, HasEvents, ProjectSet and EventsRegistered all read
            // false until a later connection sets them again.
            m_hasEvents = false;
            m_projectSet = false;
            m_eventsRegistered = false;
            m_disconnecting = false;
            // Always returns 0. Closing never reports an error here.
            return 0;
        }

        public int ExportStatus(string path)
        {
            int errCode;
            string reply = null;

            errCode = 0;
            // Make sure no sockets are open...
            Disconnect();

            // Opens telnet with noExit true. On failure it shows a message and returns
            // ecConnectionTimeout without touching the cursor.
            if (!(ConnectTelnet(noExit: true)))
            {
                beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3166), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            }

            beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.WaitCursor);

            errCode = ExecTelnetCmd("ExportStatus", ref reply);
            // ExecTelnetCmd always returns 0, so success is decided only by the reply text. A
            // reply without "ExportStatus succeeded" is treated as a failed command.
            if (errCode == 0 && !reply.Contains("ExportStatus succeeded")) errCode = (int)beldaNor.EECErrorCode.ecStandardCommandFailed;
            // Closes with noExit false, so "exit" is sent before the socket closes.
            CloseTelnet(noExit: false);

            if (errCode == 0)
            {
                // Only CV1 uses the cv1status archive. CV2 and CV2A fall through to the else
                // branch.
                if (m_cvModelType == ECVModelType.CV1)
                {
                    // Now grab the CV file that was just created.
                    var timeStamp = DateTime.Now;
                    // The local file goes under path with a backslash separator. Its name is built
                    // from a prefix, the serial number and the local time in yyyy-MM-dd_HHmmss
                    // form.
                    errCode = FtpDownload(true, "/opt/VG/cv1status.zip", string.Format("{0}\\S_CV1_{1}_{2}.zip", path, m_serialNumber, timeStamp.ToString("yyyy-MM-dd_HHmmss")));
                }
                else
                {
                    // Now grab the CV2 file that was just created.
                    var timeStamp = DateTime.Now;
                    errCode = FtpDownload(true, "/opt/VG/cv2status.zip", string.Format("{0}\\S_CV2_{1}_{2}.zip", path, m_serialNumber, timeStamp.ToString("yyyy-MM-dd_HHmmss")));
                }
            }

            beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.Default);
            return errCode;
        }

        public int ExecTelnetCmd(string command, ref string reply)
        {
            int errCode;
            errCode = 0;
            m_telnetSocket.Send(command + "\n");
            // Reads until the "> " prompt appears, so reply holds everything the command printed
            // before the next prompt.
            m_telnetSocket.Receive("> ", ref reply);
            return errCode;
        }

        public int ExecTelnetCmd(string command)
        {
            int errCode;
            string reply = null;
            // Discards the command output and returns the same constant 0.
            errCode = ExecTelnetCmd(command, ref reply);
            return errCode;
        }

        public bool FileExists(string path)
        {
            bool functionReturnValue = false;

            string cmd = null;
            Exception exc = null;
            int errCode;
            string reply = null;

            errCode = 0;
            if (!(CheckConnection(noSetProject: true)))
            {
                return true; // Don't know, so say it exists.
            }

            m_cmdMutex.WaitOne();

            try
            {
                cmd = string.Format("{0},{1}\n", ((int)ECameraCommands.FileExists), path); // cmdFileExists
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                // After a transport error reply is still null, and null is not equal to "0", so
                // the method reports true.
                HandleError(exc, errCode);
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            // Any reply other than exactly "0" counts as existing, for example "1" or an error
            // text.
            functionReturnValue = reply != "0";
            return functionReturnValue;
        }

        public int FtpDownload(bool useLogin, string srcPath, string destPath)
        {
            FtpWebRequest request = null;
            CSocketClient dataSocket = null;
            int numBytesRead;
            byte[] buffer;
            int clientPort;
            FileStream fs;
            string line;
            Stream responseStream;
            BinaryWriter wtr;
            string tempStr = null;
            string[] ipAddrParts;
            byte[] sdata = null;
            char[] delimStr;
            Exception exc = null;
            FtpWebResponse response;
            string ftpUri = string.Empty;
            string filename;
            string path;
            string tempStr2 = null;
            int errCode = 0;

            try
            {
                // Convert from a DOS path to Unix path
                srcPath = srcPath.Replace("\\", "/");

                // 8192-byte buffer for the Spel socket path. The web request path below uses its
                // own 60000-byte buffer.
                sdata = new byte[8192];
                var bufferSize = sdata.Length;

                // Two transports: raw FTP commands over Spel sockets when available, otherwise
                // FtpWebRequest.
                if (Vision.RCIF.CanUseSpelSockets())
                {
                    // Use Spel sockets. .NET sockets calls don't work behind the RCAPI firewall unless FwRcNet.out is mounted.
                    if (ConnectFTP())
                    {
                        delimStr = ",".ToCharArray();
                        // Splits the Unix path at the last slash into the folder for CWD and the
                        // file name for RETR. For example, /opt/VG/cv2status.zip gives /opt/VG and
                        // cv2status.zip.
                        var nSep = srcPath.LastIndexOf("/");
                        tempStr2 = srcPath.Substring(0, nSep);

                        filename = srcPath.Substring(nSep + 1);

                        // Big timeout for file transfer from earlier V+
                        m_ftpSocket.CommTimeout = 30000;
                        m_ftpSocket.Send(string.Format("CWD {0}\r\n", tempStr2)); // Make sure we are in proper folder
                        m_ftpSocket.Receive(ref tempStr);

                        m_ftpSocket.Send("TYPE I\r\n"); // Binary (image)
                        m_ftpSocket.Receive(ref tempStr);

                        m_ftpSocket.Send("PASV\r\n"); // Passive mode
                        m_ftpSocket.Receive(ref tempStr);

                        // Now parse out the IP and port number
                        int offset; 
                        // The PASV reply holds six numbers in parentheses, and the last two give
                        // the data port as p1*256+p2. For example, ...,19,136) means 19*256+136 =
                        // 5000. The four address numbers are ignored and the camera's own
                        // IPAddress is used.
                        offset = tempStr.IndexOf("(");
                        var end = tempStr.IndexOf(")");
                        tempStr = tempStr.Substring(offset + 1, end - offset - 1);
                        ipAddrParts = tempStr.Split(delimStr);
                        clientPort = (int.Parse(ipAddrParts[4]) * 256) + int.Parse(ipAddrParts[5]);

                        // OK, we should have an open connection and be ready for our data transfer
                        dataSocket = new CSocketClient(Vision.RCIF, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                        // Enable Spel socket functions for the socket.
                        dataSocket.UseSpelSockets = true;
                        // The result of Connect is kept in errCode and becomes the return value
                        // unless a later step throws.
                        errCode = dataSocket.Connect(Camera.IPAddress, clientPort);

                        // Big timeout for file transfer from earlier V+
                        dataSocket.CommTimeout = 30000;
                        dataSocket.NoRecvTimeoutError = true;

                        // RETR is sent only after the data socket is connected, and its first
                        // reply is read before any data is pulled.
                        m_ftpSocket.Send(string.Format("RETR {0}\r\n", filename)); // Start file download
                        m_ftpSocket.Receive(ref tempStr);

                        // Now transfer the data file...
                        fs = new FileStream(destPath, FileMode.CreateNew, FileAccess.Write);
                        // The destination is opened with FileMode.CreateNew, which throws if
                        // destPath already exists, and that ends up as a transport error. The web
                        // path below uses FileMode.Create and overwrites.
                        wtr = new BinaryWriter(fs);

                        // Read in chunks until all data returned
                        while (true)
                        {
                            // Reads until the server ends the transfer: a zero-byte read or a
                            // disconnected data socket ends the loop.
                            numBytesRead = dataSocket.Receive(sdata, bufferSize);
                            if (numBytesRead == 0 || !dataSocket.IsConnected()) break;
                            wtr.Write(sdata, 0, numBytesRead);
                        }
                        wtr.Close();
                        dataSocket.Close();

                        // Reads the server's completion reply on the control connection before
                        // CloseFTP sends QUIT.
                        m_ftpSocket.Receive(ref tempStr); // Transfer complete
                        CloseFTP();
                    }
                    else
                    {
                        errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                    }
                }
                else
                {
                    ftpUri = string.Format("ftp://{0}/{1}", Camera.IPAddress, srcPath); // Dir and src file
                    request = (FtpWebRequest)WebRequest.Create(ftpUri);
                    request.Timeout = 300000; // 5 minute timeout
                    // With KeepAlive false the control connection is closed after this single
                    // transfer. Setting Proxy to null sends the request straight to the camera.
                    request.KeepAlive = false;
                    request.UseBinary = true;
                    request.Method = System.Net.WebRequestMethods.Ftp.DownloadFile;

                    request.Proxy = null;
                    if (useLogin)
                    {
                        // none or empty credentials indicates anonymous access
                        request.Credentials = new NetworkCredential("<ftp-user>", "<ftp-password>");
                    }

                    response = (FtpWebResponse)(request.GetResponse());
                    responseStream = response.GetResponseStream();
                    buffer = new byte[60000];
                    fs = new FileStream(destPath, FileMode.Create);
                    // Copies the response until Read returns 0, in chunks of up to 60000 bytes.
                    var readCount = responseStream.Read(buffer, 0, buffer.Length);
                    while (readCount > 0)
                    {
                        fs.Write(buffer, 0, readCount);
                        readCount = responseStream.Read(buffer, 0, buffer.Length);
                    }
                    fs.Close();
                    responseStream.Close();
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                // Any failure, such as a refused login, a missing remote file or an existing
                // destination file on the Spel path, becomes ecTransportError and disconnects the
                // camera through HandleError.
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
            }
            return errCode;
        }

        public int FtpUpload(bool useLogin, string srcPath, string destPath)
        {
            int functionReturnValue;
            FtpWebRequest request = null;
            int bytesRead;
            int numToRead;
            int chunkSize;
            BinaryReader fRdr;
            CSocketClient dataSocket;
            int errCode = 0;
            int fileSize;
            int nRead;
            string line;
            byte[] sdata;
            FileStream srcStream;
            Stream requestStream;
            string[] tempStr;
            char[] delimStr;
            Exception exc = null;
            FileInfo fi = null;
            string ftpUri;
            string filename;
            string path;
            string tempStr2 = null;
            sdata = null;
            line = null;
            tempStr = null;
            dataSocket = null;
            srcStream = null;
            fRdr = null;
            ftpUri = null;
            requestStream = null;
            delimStr = null;
            errCode = 0;
            try
            {
                // Convert from a DOS path to Unix path
                destPath = destPath.Replace("\\", "/");

                // Determine the file size
                fi = new FileInfo(srcPath);
                fileSize = (int)fi.Length;

                // Both transports use 60000-byte chunks. For example, a 150000-byte file goes out
                // as 60000, 60000 and 30000.
                chunkSize = 60000;
                sdata = new byte[chunkSize];

                if (Vision.RCIF.CanUseSpelSockets())
                {
                    // Use Spel sockets. .NET sockets calls don't work behind the RCAPI firewall unless FwRcNet.out is mounted.
                    if (ConnectFTP())
                    {
                        delimStr = ",".ToCharArray();
                        var nSep = destPath.LastIndexOf("/");
                        // Splits destPath at the last slash into the folder for CWD and the file
                        // name for STOR.
                        tempStr2 = destPath.Substring(0, nSep);

                        filename = destPath.Substring(nSep + 1);

                        m_ftpSocket.Send(string.Format("CWD {0}\r\n", tempStr2)); // Make sure we are in the proper folder
                        m_ftpSocket.Receive(ref line);

                        m_ftpSocket.Send("TYPE I\r\n"); // Binary (image)
                        m_ftpSocket.Receive(ref line);

                        m_ftpSocket.Send("PASV\r\n"); // Passive mode
                        m_ftpSocket.Receive(ref line);

                        // Now parse out the IP and port number

                        var n1 = line.IndexOf("(");
                        var n2 = line.IndexOf(")");
                        line = line.Substring(n1 + 1, n2 - n1 - 1);
                        tempStr = line.Split(delimStr);
                        // Same PASV parsing as FtpDownload: the port is the fifth field times 256
                        // plus the sixth, and the address fields are ignored.
                        var cPort = (int.Parse(tempStr[4]) * 256) + int.Parse(tempStr[5]);

                        // STOR is sent before the data socket connects, and no reply to it is read
                        // here.
                        m_ftpSocket.Send(string.Format("STOR {0}\r\n", filename)); // Start file upload

                        // OK, we should have an open connection and be ready for our data transfer
                        dataSocket = new CSocketClient(Vision.RCIF, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                        // The data socket gets a 3 s timeout, much shorter than the 30 s used for
                        // downloads.
                        dataSocket.CommTimeout = 3000;
                        dataSocket.UseSpelSockets = true;
                        errCode = dataSocket.Connect(Camera.IPAddress, cPort);

                        // Let's do this...
                        srcStream = new FileStream(srcPath, FileMode.Open, FileAccess.Read);
                        fRdr = new BinaryReader(srcStream);
                        nRead = 0;
                        do
                        {
                            // Determine the remaining bytes, and the number of bytes to read.
                            if (fileSize - nRead < chunkSize)
                            {
                                // On the last pass only the remaining bytes are read, so the loop
                                // never asks for more than the file length.
                                numToRead = fileSize - nRead;
                            }
                            else
                            {
                                numToRead = chunkSize;
                            }

                            bytesRead = fRdr.Read(sdata, 0, numToRead);
                            if (bytesRead == 0) break;
                            dataSocket.Send(sdata, bytesRead);

                            nRead += bytesRead;
                        } while (nRead < fileSize);
                        fRdr.Close();

                        // All done with this data connection
                        dataSocket.Close();
                        // Closing the data socket marks the end of the file for the server.
                        // CloseFTP then sends QUIT and reads one reply.
                        CloseFTP();
                    }
                    else
                    {
                        errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                    }
                }
                else
                {
                    // destPath is appended directly after the host, so it must already start with
                    // a slash, for example /userdisk/a.bin.
                    ftpUri = string.Format("ftp://{0}{1}", Camera.IPAddress, destPath); // Dir and src file
                    request = (FtpWebRequest)WebRequest.Create(ftpUri);
                    request.Timeout = 300000; // 5 minute timeout
                    request.KeepAlive = false;
                    request.UseBinary = true;
                    request.Method = System.Net.WebRequestMethods.Ftp.UploadFile;
                    request.Proxy = null;
                    if (useLogin)
                    {
                        request.Credentials = new NetworkCredential("<ftp-user>", "<ftp-password>");
                    }

                    requestStream = request.GetRequestStream();
                    srcStream = new FileStream(srcPath, FileMode.Open, FileAccess.Read);
                    fRdr = new BinaryReader(srcStream);

                    // Let's do this...
                    nRead = 0;
                    do
                    {
                        // Determine the remaining bytes, and the number of bytes to read.
                        if (fileSize - nRead < chunkSize)
                        {
                            numToRead = fileSize - nRead;
                        }
                        else
                        {
                            numToRead = chunkSize;
                        }

                        bytesRead = fRdr.Read(sdata, 0, numToRead);
                        if (bytesRead == 0) break;

                        requestStream.Write(sdata, 0, numToRead);

                        nRead += bytesRead;
                    } while (nRead < fileSize);
                    fRdr.Close();
                    // Closing the request stream completes the upload. No response object is read
                    // afterwards.
                    requestStream.Close();
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
            }
            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int GetContourPoints(string seqName, string objName, ref int numOfPoints, ref double[] pointsX, ref double[] pointsY)
        {
            string[] arr = null;
            int errCode = 0;
            int prevCommTimeout = 0;

            string cmd = null;
            Exception exc = null;
            string reply = null;

            // Returns ecConnectionTimeout without touching the outputs when no connection can be
            // made.
            if (!CheckConnection(noSetProject: true)) return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            m_cmdMutex.WaitOne();
            prevCommTimeout = this.CommTimeout;
            // The timeout is raised to 30 s while the mutex is held and is restored in finally,
            // even after an exception.
            this.CommTimeout = 30000;

            try
            {
                cmd = string.Format("{0},{1},{2}\n", ((int)ECameraCommands.GetContourPoints), seqName, objName); // cmdGetContourPoints
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                // The reply is "err,count". When err is 0 the client answers "*S" to ask the
                // camera to send the point data.
                arr = reply.Split(new char[] { ',' });
                errCode = int.Parse(arr[0]);
                if (errCode == 0)
                {
                    numOfPoints = int.Parse(arr[1]);
                    m_cmdClientSocket.Send("*S\n");
                    if (pointsX != null) pointsX = null;
                    if (pointsY != null) pointsY = null;
                    // New arrays sized from the reply replace whatever the caller passed in. All X
                    // values arrive first, then all Y values.
                    pointsX = new double[numOfPoints];
                    pointsY = new double[numOfPoints];
                    m_cmdClientSocket.Receive(pointsX);
                    m_cmdClientSocket.Receive(pointsY);
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                this.CommTimeout = prevCommTimeout;
                m_cmdMutex.ReleaseMutex();
            }
            return errCode;
        }

        public int GetCharImage(string sequence, string @object, string imageChar, int sample, byte[] data)
        {
            int errCode;
            string cmd = null;
            CSocketClient dataSocket;
            int numReceived;
            int numToRecv;
            int chunkSize;
            int numRead;
            int recvBufferSize;
            byte[] sdata = null;
            string reply = null;
            BinaryWriter wtr;
            MemoryStream ms;

            errCode = 0;

            ms = null;
            wtr = null;

            if (!(CheckConnection(noSetProject: true)))
            {
                // Returns 0 when not connected, the same as success, and leaves data untouched.
                return 0; // Not connected.
            }

            m_cmdMutex.WaitOne();

            Exception exc = null;

            try
            {
                cmd = string.Format("{0},{1},{2},{3},{4}\n", ((int)ECameraCommands.GetCharImage), sequence, @object, imageChar, sample); // cmdGetCharImage
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                // The reply is a single integer, and the image bytes follow only when it is 0.
                errCode = int.Parse(reply);

                if (errCode == 0)
                {
                    recvBufferSize = m_cmdClientSocket.MaxReceiveBufferSize;
                    sdata = new byte[recvBufferSize];
                    // Writes into the caller's array through a fixed-size MemoryStream. data must
                    // hold at least 65536 bytes, or the write throws and is reported as a
                    // transport error.
                    ms = new MemoryStream(data);
                    wtr = new BinaryWriter(ms);

                    // Always reads exactly 65536 bytes, with each chunk capped by the socket's
                    // receive buffer. With a 16384-byte buffer, for example, at least four reads
                    // are needed.
                    numToRecv = 65536;
                    numReceived = 0;
                    do
                    {
                        if ((numToRecv - numReceived) > recvBufferSize)
                        {
                            chunkSize = recvBufferSize;
                        }
                        else
                        {
                            chunkSize = numToRecv - numReceived;
                        }

                        // numRead may be smaller than chunkSize. The loop keeps going until the
                        // running total reaches 65536.
                        numRead = m_cmdClientSocket.Receive(sdata, chunkSize);
                        wtr.Write(sdata, 0, numRead);
                        numReceived += numRead;
                    } while (numReceived < numToRecv);

                    wtr.Close();
                    ms.Close();
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            return errCode;
        }

        public int GetDontCarePixels(string seqName, string objName, ref byte[,] dontCarePixels)
        {
            string[] arr;
            byte bytVal;
            int width;
            int height;
            byte[] buf;
            char[] delimStr;
            int errCode;

            string cmd = null;
            Exception exc = null;
            string reply = null;

            bool oldFWVersion;

            arr = null;
            buf = null;

            // When RC71 is reported, the raw byte values are kept. Otherwise every non-zero byte
            // is set to 128 below.
            oldFWVersion = Camera.SupportedVersions.RC71;

            if (!CheckConnection(noSetProject: true))
            {
                return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            }
            m_cmdMutex.WaitOne();
            try
            {

                cmd = string.Format("{0},{1},{2}\n", ((int)ECameraCommands.GetDontCarePixels), seqName, objName); // cmdGetDontCarePixels
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                delimStr = ",".ToCharArray();
                arr = reply.Split(delimStr);
                errCode = int.Parse(arr[0]);
                if (errCode == 0)
                {
                    width = int.Parse(arr[1]);
                    height = int.Parse(arr[2]);
                    // Bounds the size by the current video size before allocating. At 640 x 480, a
                    // reply of 800 x 600 is rejected as invalid data, which is then handled as a
                    // transport error.
                    if (width < 0 || height < 0 || width > VideoWidth || height > VideoHeight)
                    {
                        throw new InvalidDataException(string.Format("Invalid don't care pixel dimensions: {0} x {1}", width, height));
                    }
                    // "*S" asks the camera to send the mask bytes that follow.
                    m_cmdClientSocket.Send("*S\n");
                    if (dontCarePixels != null) dontCarePixels = null;
                    dontCarePixels = new byte[width, height];
                    // The camera sends width*height bytes row by row, so pixel (x, y) is at
                    // y*width + x; in a 4-wide mask, (1, 2) is byte 9. The result array is indexed
                    // [x, y].
                    buf = new byte[width * height];
                    m_cmdClientSocket.Receive(buf);
                    for (int x = 0; x < width; x++)
                    {
                        for (int y = 0; y < height; y++)
                        {
                            bytVal = buf[y * width + x];
                            if (bytVal != 0 && !oldFWVersion)
                            {
                                bytVal = 128;
                            }
                            dontCarePixels[x, y] = bytVal;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            return errCode;
        }

        public int GetEdgePixels(string seqName, string objName, ref int[] chainIndices, ref double[] chainX, ref double[] chainY)
        {
            string[] arr;
            int numPixels;
            char[] delimStr;
            int errCode;
            int prevCommTimeout;

            string cmd = null;
            Exception exc = null;

            arr = null;

            if (!(CheckConnection(noSetProject: true)))
            {
                return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            }
            m_cmdMutex.WaitOne();
            prevCommTimeout = this.CommTimeout;
            // Raises the timeout to 30 s while the three arrays are transferred and restores it in
            // finally.
            this.CommTimeout = 30000;
            string reply = null;
            try
            {
                cmd = string.Format("{0},{1},{2}\n", ((int)ECameraCommands.GetEdgePixels), seqName, objName); // cmdGetEdgePixels
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                delimStr = ",".ToCharArray();
                arr = reply.Split(delimStr);
                // The reply is "err,count". After "*S" the camera sends three arrays of count
                // entries each: chain indices, then X, then Y.
                errCode = int.Parse(arr[0]);
                if (errCode == 0)
                {
                    numPixels = int.Parse(arr[1]);
                    m_cmdClientSocket.Send("*S\n");
                    if (chainIndices != null) chainIndices = null;
                    if (chainX != null) chainX = null;
                    if (chainY != null) chainY = null;
                    // The outputs are replaced with new arrays even if the caller passed some in.
                    chainIndices = new int[numPixels];
                    chainX = new double[numPixels];
                    chainY = new double[numPixels];
                    m_cmdClientSocket.Receive(chainIndices);
                    m_cmdClientSocket.Receive(chainX);
                    m_cmdClientSocket.Receive(chainY);
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                this.CommTimeout = prevCommTimeout;
                m_cmdMutex.ReleaseMutex();
            }
            return errCode;
        }

        public bool GetEventData(ref string eventData)
        {
            if (!m_hasEvents)
            {
                // Returns false at once when events are not active for this connection.
                return false;
            }

            if (m_useSpelSockets)
            {
                // Assume it is blocking - we will still return after a timeout occurs.
                if (m_eventClientSocket.Receive(ref eventData) > 0)
                {
                    // Any non-empty receive counts as one event line. A receive that ends without
                    // data falls through to false.
                    return true;
                }
            }
            else
            {
                // Polls first so the receive runs only when data is waiting and the call returns
                // quickly otherwise.
                if (m_eventClientSocket.Poll(10))
                {
                    m_eventClientSocket.Receive(ref eventData);
                    return true;
                }
            }
            return false;
        }



        public int GetFileTime(string path, ref DateTime fileTime)
        {
            int errCode;
            string[] arr;
            string cmd = null;
            Exception exc = null;
            string reply = null;

            errCode = 0;
            arr = null;

            if (!CheckConnection(noSetProject: true))
            {
                // Returns 0 when not connected, the same as success, and leaves fileTime
                // unchanged.
                return 0;
            }

            m_cmdMutex.WaitOne();

            try
            {
                cmd = string.Format("{0},{1}\n", ((int)ECameraCommands.GetFileTime), path); // cmdGetFileTime
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                arr = reply.Split(new char[] { ',' });

                // A non-numeric first field gives ecBadCmdResult instead of throwing.
                if (!int.TryParse(arr[0], out errCode)) errCode = (int)beldaNor.EECErrorCode.ecBadCmdResult;

                if (errCode == 0)
                {
                    // The second field is parsed as year/month/day with 24-hour time in the
                    // invariant culture. If it does not match, TryParseExact sets fileTime to
                    // DateTime.MinValue while the error code stays 0.
                    DateTime.TryParseExact(arr[1], "yyyy/M/d HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out fileTime);
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            return errCode;
        }

        public int GetFontData(string seqName, string objName, ref string fontDataStr)
        {
            int functionReturnValue;
            StringBuilder sb = null;
            int errCode;
            string lineStr;
            char[] delimStr;
            string[] arr;
            int i;

            string cmd = null;
            Exception exc = null;
            string reply = null;

            lineStr = null;
            arr = null;
            errCode = 0;

            sb = new StringBuilder();
            // When no connection can be made, returns 0 and leaves fontDataStr unchanged.
            if (!CheckConnection(noSetProject: true)) return 0;
            m_cmdMutex.WaitOne();

            try
            {
                cmd = string.Format("{0},{1},{2}\n", ((int)ECameraCommands.GetFontData), seqName, objName); // cmdGetFontData
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                // The header line is kept in the output. AppendLine ends it with
                // Environment.NewLine, while the character lines below end with a bare newline.
                sb.AppendLine(reply);

                delimStr = ",".ToCharArray();
                arr = reply.Split(delimStr);
                // The fourth header field is the number of character lines that follow, one per
                // receive.
                var numChars = int.Parse(arr[3]);
                for (i = 0; i < numChars; i++)
                {
                    m_cmdClientSocket.Receive(ref reply);
                    sb.AppendFormat("{0}\n", reply);
                }
                fontDataStr = sb.ToString();

            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            // errCode is never read from the reply, so any completed exchange returns 0.
            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int GetHistogram(string seqName, string objName, ref int[] data)
        {
            int errCode;
            int i;
            BinaryReader rd;
            MemoryStream ms;
            byte[] sdata;
            int bytesRead;

            string cmd = null;
            Exception exc = null;
            string reply = null;

            sdata = null;
            ms = null;
            rd = null;

            // Takes the mutex without calling CheckConnection, so the command socket must already
            // be connected.
            m_cmdMutex.WaitOne();

            try
            {
                cmd = string.Format("{0},{1},{2}\n", ((int)ECameraCommands.GetHistogram), seqName, objName); // cmdGetHistogram
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
                if (errCode == 0)
                {
                    // 256 bins of 32-bit integers arrive as 1024 bytes, which BinaryReader decodes
                    // as little-endian. For example, the bytes 0x10,0,0,0 give a count of 16.
                    data = new int[256];
                    bytesRead = 1024;
                    sdata = new byte[bytesRead];
                    ms = new MemoryStream(sdata);
                    rd = new BinaryReader(ms);
                    // A single receive of up to 1024 bytes, after which all 256 values are decoded
                    // from the buffer.
                    bytesRead = m_cmdClientSocket.Receive(sdata, bytesRead);
                    for (i = 0; i < 256; i++)
                    {
                        data[i] = rd.ReadInt32();
                    }
                    rd.Close();
                    ms.Close();
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            return errCode;
        }

        public int GetHWStatus(ref int cpuFan,
        ref float cpuTemp,
        ref int sysFan,
        ref float battery,
        ref int memTotal,
        ref int memFree,
        ref int diskTotal,
        ref int diskFree,
        ref int errorLEDOn,
        ref int statusLEDOn)
        {
            string[] arr = null;
            int errCode = 0;
            Exception exc = null;
            string reply = null;

            // Uses the separate status socket, which must have been opened beforehand. There is no
            // reconnect and no mutex here.
            if (!(m_statusSocket.IsConnected()))
            {
                return (int)beldaNor.EECErrorCode.ecTransportError;
            }

            object[] cmd = { } ;
            // The command is the literal "1". The empty argument array adds nothing to it.
            var cmdStr = string.Format("1\n", cmd); // cmdGetHWStatus

            try
            {
                m_statusSocket.Send(cmdStr);
                m_statusSocket.Receive(ref reply);
                // The reply is the error code followed by ten values in fixed order: CPU fan, CPU
                // temperature, system fan, battery, memory total and free, disk total and free,
                // error LED and status LED.
                arr = reply.Split(",".ToCharArray());
                errCode = int.Parse(arr[0]);
                if (errCode == 0)
                {
                    cpuFan = int.Parse(arr[1]);
                    cpuTemp = float.Parse(arr[2]);
                    sysFan = int.Parse(arr[3]);
                    battery = float.Parse(arr[4]);
                    memTotal = int.Parse(arr[5]);
                    memFree = int.Parse(arr[6]);
                    diskTotal = int.Parse(arr[7]);
                    diskFree = int.Parse(arr[8]);
                    errorLEDOn = int.Parse(arr[9]);
                    statusLEDOn = int.Parse(arr[10]);
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                // A failure on the status socket still goes through HandleError, which closes the
                // command, event and video sockets too.
                HandleError(exc, errCode);
            }

            return errCode;
        }

        public int GetUpdateStatus(bool needVideo, ref bool newVideoReady, ref int seqToDisplay, ref string[] dataLines)
        {
            string[] arr = null;
            int errCode = 0;
            CSocketClient socket = null;
            int numLines;
            int i;
            char[] delimStr;
            int numEvents;
            int errorFile;
            bool stopCalled;
            Exception exc = null;
            string line = null;
            string cmd = null;

            if (!CheckConnection(noSetProject: true))
            {
                return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            }

            try
            {
                // Runs on the video socket without m_cmdMutex, so it can poll while a command on
                // the command socket is still in progress.
                socket = m_videoClientSocket;
                cmd = string.Format("{0},{1},{2}\n", ((int)ECameraCommands.GetUpdateStatus), ProjectNumber, needVideo ? 1: 0); // cmdGetUpdateStatus
                socket.Send(cmd);
                socket.Receive(ref line);
                delimStr = ",".ToCharArray();
                // The reply fields are the new-video flag and the sequence to display, optionally
                // followed by a stop flag and an event count. Replies with only two or three
                // fields are accepted.
                arr = line.Split(delimStr);
                newVideoReady = arr[0] != "0";
                seqToDisplay = int.Parse(arr[1]);
                if (arr.Length > 2)
                {
                    stopCalled = arr[2] != "0";
                    // A nonzero stop flag turns off live display for this project, both globally
                    // and on this project's video display.
                    if (stopCalled)
                    {
                        Vision.ShowLive = false;
                        Vision.VideoDisplays.SetShowLive(ProjectNumber, 0, false);
                    }
                }
                // Events are counted only when this connection has events. The count is added
                // under m_eventMutex and m_eventsReadyEvent is then set; for example, 2 new events
                // with 1 pending makes m_eventCount 3.
                if (arr.Length > 3 && m_hasEvents)
                {
                    numEvents = int.Parse(arr[3]);
                    if (numEvents > 0)
                    {
                        m_eventMutex.WaitOne();
                        m_eventCount += numEvents;
                        m_eventMutex.ReleaseMutex();
                        m_eventsReadyEvent.Set();
                    }
                }

                if (seqToDisplay > 0)
                {
                    // The result block follows only when a sequence is to be shown and either
                    // video was requested or the camera lacks RC711 support. Otherwise nothing
                    // more is read.
                    if (needVideo || !Camera.SupportedVersions.RC711)
                    {
                        socket.Receive(ref line);
                        delimStr = ",".ToCharArray();
                        arr = line.Split(delimStr);
                        // The second-stage header is "err,numLines", and the data lines then
                        // arrive one per receive into a new array.
                        if (!int.TryParse(arr[0], out errCode)) errCode = (int)beldaNor.EECErrorCode.ecBadCmdResult;
                        if (errCode == 0)
                        {
                            numLines = int.Parse(arr[1]);
                            dataLines = new string[numLines];
                            for (i = 0; i < numLines; i++)
                            {
                                socket.Receive(ref dataLines[i]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }

            // Returns 0 unless the result block carried an error code.
            return errCode;
        }

        public int GetVideo(string seqName, bool takePicture, int displayWidth, int displayHeight, int xOffset, int yOffset, double zoom, bool showColor, byte[] data)
        {
            int errCode = 0;

            CSocketClient socket;
            int i;
            object[] cmd;
            bool ok;
            byte[] buffer = null;
            byte r;
            byte b;
            BinaryWriter wtr = null;
            MemoryStream ms = null;
            EVideoColorMode colorMode;

            string cmdStr = null;
            int dataLen;
            int numReceived;
            int numToRecv;
            int numRead;
            int recvBufferSize;

            Exception exc = null;

            // Returns ecConnectionTimeout when not connected, without touching data.
            if (!CheckConnection(noSetProject: true)) return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            m_cmdMutex.WaitOne();

            try
            {

                socket = m_cmdClientSocket;
                // A color camera sends grayscale when grayscale display is forced or color is not
                // wanted. A monochrome camera always sends monochrome.
                if (Camera.CameraDef.IsColor)
                {
                    if (Vision.ShowGrayscale || !showColor)
                    {
                        colorMode = EVideoColorMode.Grayscale;
                    }
                    else
                    {
                        colorMode = EVideoColorMode.Color;
                    }
                }
                else
                {
                    colorMode = EVideoColorMode.Monochrome;
                }

                recvBufferSize = socket.MaxReceiveBufferSize;
                buffer = new byte[recvBufferSize];
                // The caller's data array is written through a fixed-size MemoryStream, so it must
                // hold dataLen bytes.
                ms = new MemoryStream(data);
                wtr = new BinaryWriter(ms);

                // Make sure dimensions are valid to prevent possible memory overload.
                if (displayWidth > VideoWidth || displayHeight > VideoHeight)
                {
                    // If either side is too large, both are reset to the full video size. For
                    // example, 800 x 300 on a 640 x 480 camera becomes 640 x 480.
                    displayWidth = VideoWidth;
                    displayHeight = VideoHeight;
                }

                // Monochrome uses one byte per pixel and the other modes three. At 640 x 480 that
                // is 307200 bytes in monochrome, or 921600 in color or grayscale.
                dataLen = displayWidth * displayHeight;
                if (colorMode != EVideoColorMode.Monochrome) dataLen *= 3;

                // With a grab thread, SendVideo3 adds the camera number after the project number.
                // Otherwise SendVideo2 leaves it out.
                if (m_hasGrabThread)
                {
                    // Formats with InvariantCulture so zoom always uses a dot as the decimal
                    // separator, for example 1.5.
                    cmdStr = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}\n",
                        ((int)ECameraCommands.SendVideo3), // cmdGetVideo
                        ProjectNumber,
                        Camera.CameraNumber,
                        seqName,
                        takePicture ? 1 : 0,
                        displayWidth,
                        displayHeight,
                        xOffset,
                        yOffset,
                        zoom,
                        (int)colorMode);
                }
                else
                {
                    cmdStr = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}\n",
                        ((int)ECameraCommands.SendVideo2), // cmdGetVideo
                        ProjectNumber,
                        seqName,
                        takePicture ? 1 : 0,
                        displayWidth,
                        displayHeight,
                        xOffset,
                        yOffset,
                        zoom,
                        (int)colorMode);
                }
                // No reply line is read. The pixel bytes follow the command directly on the same
                // socket.
                socket.Send(cmdStr);

                numReceived = 0;
                do
                {
                    // Each receive asks for at most one receive buffer and never more than what is
                    // still missing.
                    if (dataLen - numReceived > recvBufferSize)
                    {
                        numToRecv = recvBufferSize;
                    }
                    else
                    {
                        numToRecv = dataLen - numReceived;
                    }
                    numRead = socket.Receive(buffer, numToRecv);
                    wtr.Write(buffer, 0, numRead);
                    numReceived += numRead;
                } while (numReceived < dataLen);

                wtr.Close();
                ms.Close();

                if (colorMode != EVideoColorMode.Monochrome && !Vision.NoReverseRGB)
                {
                    numReceived = displayWidth * displayHeight;
                    i = 0;
                    // Have to shuffle the bytes in the RGB image before it gets to VB.
                    for (var c = 0; c < numReceived; c++)
                    {
                        // Swaps the first and third byte of every pixel unless NoReverseRGB is
                        // set. For example, bytes 10,20,30 become 30,20,10.
                        r = data[i];
                        b = data[i + 2];
                        data[i] = b;
                        data[i + 2] = r;
                        i += 3;
                    }
                }
                return errCode;
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
        }


        public int LoadProject(bool noLoadModels)
        {
            int functionReturnValue;
            int errCode;
            int intNoLoad;
            int prevCommTimeout;

            string cmd = null;
            Exception exc = null;
            string reply = null;


            if (!CheckConnection(noSetProject: true)) return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            prevCommTimeout = this.CommTimeout;

            // Raises the timeout to at least 60 s before taking the mutex. A larger current
            // timeout is kept as it is.
            if (this.CommTimeout < 60000) this.CommTimeout = 60000;
            m_cmdMutex.WaitOne();

            try
            {
                if (noLoadModels) intNoLoad = 1; else intNoLoad = 0;

                // For example, project 1 with models loaded is sent as "14,1,0".
                cmd = string.Format("{0},{1},{2}\n", ((int) ECameraCommands.LoadProject), ProjectNumber, intNoLoad); // cmdLoadProject
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                this.CommTimeout = prevCommTimeout;
                m_cmdMutex.ReleaseMutex();
            }
            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int PrepareProject(string projectID, bool forceClear)
        {
            int functionReturnValue;
            int errCode = 0;
            byte initLevel;
            bool mustClear;
            string tmpProjectID;

            string cmd;
            Exception exc = null;
            string reply;

            reply = null;
            errCode = 0;
            mustClear = false;

            // Connects with noSetProject false, unlike the command methods.
            if (!CheckConnection(noSetProject: false)) return (int)beldaNor.EECErrorCode.ecConnectionTimeout;

            errCode = 0;
            m_cmdMutex.WaitOne();

            try
            {
                cmd = string.Format("{0},{1}\n", ((int)ECameraCommands.GetProjectGUID), ProjectNumber); // cmdGetProjectGUID
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                // Clearing is needed when it is forced, or when the camera's GUID for this project
                // differs from projectID in a case-sensitive, culture-based comparison.
                if (forceClear || string.Compare(reply, projectID) != 0)
                {
                    mustClear = true;
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            if (errCode == 0)
            {
                // initLevel is 1 unless the application started in Program mode. SetProject
                // receives it as a bool.
                if (beldaNor.Utils.StartMode != beldaNor.EStartMode.Program)
                {
                    initLevel = 1;
                }
                else
                {
                    initLevel = 0;
                }
                // SetProject runs after the mutex has been released. ClearProject follows only
                // when SetProject returned 0 and clearing was needed.
                errCode = SetProject(projectID, initLevel != 0);
            }
            if (errCode == 0 && mustClear)
            {
                errCode = ClearProject(ProjectNumber);
            }
            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int PutFile(string srcPCFilePath, string destCameraFile, bool onlyIfNewer)
        {
            CSocketClient socket = null;
            int errCode = 0;
            object[] cmd;
            FileInfo fi = null;
            int fileSize;
            int bytesRead;
            int chunkSize;
            BinaryReader fRdr;
            byte[] sdata = null;
            int prevCommTimeout;
            int recvBufferSize;
            bool ok;
            DateTime srcFileTime = default(DateTime);
            DateTime cameraFileTime = default(DateTime);
            string sendStr;
            FileStream srcStream = null;
            int numRead;
            int numToSend;
            Exception exc = null;
            int olderCheck;
            string reply = null;

            if (!CheckConnection(noSetProject: true)) return (int)beldaNor.EECErrorCode.ecConnectionTimeout;

            // Starts as ecStandardCommandFailed, which is what gets returned when the camera does
            // not answer the put request with "*S".
            errCode = (int)beldaNor.EECErrorCode.ecStandardCommandFailed;
            prevCommTimeout = this.CommTimeout;
            this.CommTimeout = 30000; // For large file transfer
            // GetFileTime, called further down, takes this same mutex again. That works because a
            // Mutex can be re-entered by the thread that owns it.
            m_cmdMutex.WaitOne();
            socket = m_cmdClientSocket;
            try
            {
                // The chunk size is the socket's maximum send buffer size.
                recvBufferSize = socket.MaxSendBufferSize;
                // Make sure that the file exists.
                fi = new FileInfo(srcPCFilePath);
                // A missing source file shows a message and returns ecStandardCommandFailed. The
                // finally block still restores the timeout and releases the mutex.
                if (!fi.Exists)
                {
                    beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(2393), srcPCFilePath));
                    return errCode;
                }

                if (onlyIfNewer && Camera.Type == ECameraTypes.CompactVision && beldaNor.Utils.CompareVersions(FirmwareVersion, "2.0.0.2") >= 0)
                {
                    // New support
                    olderCheck = 1;
                }
                else
                {
                    olderCheck = 0;
                }

                if (olderCheck != 0)
                {
                    if (GetFileTime(destCameraFile, ref cameraFileTime) == 0)
                    {
                        // If good return, then camera file exists
                        // Get the time stamp from the source file
                        fi = new FileInfo(srcPCFilePath);
                        // Compares the camera file's time with the local file's UTC write time.
                        // When the camera copy is at least as new, the transfer is skipped and 0
                        // is returned.
                        srcFileTime = fi.LastWriteTimeUtc;
                        if (DateTime.Compare(cameraFileTime, srcFileTime) >= 0)
                        {
                            // It exists and is newer, so send good return
                            this.CommTimeout = prevCommTimeout;
                            return 0;
                        }
                    }
                }

                fileSize = (int)fi.Length;

                numRead = 0;
                cmd = new object[4];
                cmd[0] = (int)ECameraCommands.FilePut; // cmdPut
                cmd[1] = destCameraFile;
                cmd[2] = numRead;
                cmd[3] = fileSize;
                // The header is "code,dest,numRead,size", with numRead at 0. For example, a
                // 1000-byte file gives "17,dest,0,1000".
                sendStr = string.Format("{0},{1},{2},{3}\n", cmd);
                socket.Send(sendStr);
                socket.Receive(ref reply);

                if (reply == "*S")
                {
                    sdata = new byte[recvBufferSize];
                    srcStream = new FileStream(srcPCFilePath, FileMode.Open, FileAccess.Read);
                    fRdr = new BinaryReader(srcStream);

                    numRead = 0;
                    do
                    {
                        // Determine the remaining bytes, and the number of bytes to read.
                        if (fileSize - numRead < recvBufferSize)
                        {
                            // On the last pass only the remaining bytes are read. A short read of
                            // 0 bytes ends the loop early.
                            numToSend = fileSize - numRead;
                        }
                        else
                        {
                            numToSend = recvBufferSize;
                        }

                        bytesRead = fRdr.Read(sdata, 0, numToSend);
                        if (bytesRead == 0) break;
                        socket.Send(sdata, bytesRead);

                        numRead += bytesRead;
                    } while (numRead < fileSize);

                    fRdr.Close();
                    // After all bytes have been sent, the camera replies with the final integer
                    // result.
                    socket.Receive(ref reply);
                    errCode = int.Parse(reply);
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                this.CommTimeout = prevCommTimeout;
                m_cmdMutex.ReleaseMutex();
            }

            return errCode;
        }

        public int Reboot(string newIPAddress)
        {
            frmRebootCamera frmData;
            int errCode;

            // Drops all sockets first. The dialog carries out the reboot and supplies the result
            // code.
            Disconnect();

            frmData = new frmRebootCamera(this);
            frmData.NewIPAddress = newIPAddress;
            frmData.ShowDialog();

            errCode = frmData.ErrorCode;

            return errCode;
        }

        public int Reset()
        {
            frmResetCV frmData;
            int errCode;

            frmData = new frmResetCV();
            frmData.ShowClearPasscode = true;
            frmData.ShowResetToFactory = true;

            beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.WaitCursor);

            // Empties the Project1 and Project2 folders and their Images subfolders over telnet,
            // then reboots through Reboot(null). The command output is not checked.
            if (ConnectTelnet(noExit: true))
            {
                ExecTelnetCmd(@"del /q \userdisk\Project1\*.*");
                ExecTelnetCmd(@"del /q \userdisk\Project1\Images\*.*");
                ExecTelnetCmd(@"del /q \userdisk\Project2\*.*");
                ExecTelnetCmd(@"del /q \userdisk\Project2\Images\*.*");
                CloseTelnet(noExit: false);
                beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.Default);
                errCode = Reboot(null);
            }
            else
            {
                beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.Default);
                beldaNor.Utils.MsgBox(beldaNor.CCaptions.GetCaption(3166), MessageBoxButtons.OK, MessageBoxIcon.Error);
                errCode = (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            }

            return errCode;
        }

        public int ResetStats(string seqName, string objName)
        {
            int functionReturnValue = 0;
            string cmd = null;
            string reply = null;

            Exception exc = null;
            int errCode;

            if (!(CheckConnection(noSetProject: true)))
            {
                return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            }
            m_cmdMutex.WaitOne();

            try
            {
                cmd = string.Format("{0},{1},{2}\n", ((int)ECameraCommands.ResetStats), seqName, objName); // cmdResetStats
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                // The reply is read but not parsed, so any completed exchange returns 0.
                errCode = 0;
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int RestoreSnapshot(string seqName)
        {
            int functionReturnValue;
            string cmd = null;
            int errCode;
            string reply = null;

            Exception exc = null;

            if (!CheckConnection(noSetProject: true)) return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            m_cmdMutex.WaitOne();

            try
            {
                if (beldaNor.Utils.CompareVersions(m_firmwareVersion, "2.1.0.0") >= 0)
                {
                    cmd = string.Format("{0},{1}\n", ((int)ECameraCommands.RestoreSnapshot2), seqName); // cmdRestoreSnapshot2
                }
                else
                {
                    cmd = string.Format("{0}\n", ((int)ECameraCommands.RestoreSnapshot)); // cmdRestoreSnapshot
                }
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                // A non-numeric reply gives ecBadCmdResult instead of throwing.
                if (!(int.TryParse(reply, out errCode))) errCode = (int)beldaNor.EECErrorCode.ecBadCmdResult;

            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int RunObject(string seqName, string objName,
        double x, double y, double z, double u, double j4, double j6,
        ref string[] data,
        bool showProcessing, int timeout)
        {
            int functionReturnValue;
            int errCode = 0;
            string[] arr;
            int numLines;
            char[] delimStr;
            int prevCommTimeout;
            int temp;

            string cmd = null;
            Exception exc = null;
            string reply = null;


            if (!CheckConnection(noSetProject: true)) return 0;
            prevCommTimeout = this.CommTimeout;
            // The caller's timeout replaces the current one as given, with no minimum, and is
            // restored in finally.
            this.CommTimeout = timeout;
            m_cmdMutex.WaitOne();

            try
            {
                temp = 0;

                if (showProcessing)
                {
                    temp = 1;
                }

                // The invariant culture keeps a dot as the decimal separator in the six
                // coordinates. showProcessing goes last as 1 or 0.
                cmd = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}\n", ((int)ECameraCommands.RunObject), seqName, objName, x, y, z, u, j4, j6, temp);
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);

                delimStr = ",".ToCharArray();
                arr = reply.Split(delimStr);
                // The reply is "err,numLines". Result lines arrive one per receive only when err
                // is 0, and data is replaced with a new array of that size.
                if (!(int.TryParse(arr[0], out errCode))) errCode = (int)beldaNor.EECErrorCode.ecBadCmdResult;
                if (errCode == 0)
                {
                    numLines = int.Parse(arr[1]);
                    data = new string[numLines];
                    for (var i = 0; i < numLines; i++)
                    {
                        m_cmdClientSocket.Receive(ref data[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                this.CommTimeout = prevCommTimeout;
                m_cmdMutex.ReleaseMutex();
            }
            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int RunSequence(string seqName, double x, double y, double z, double u, double j4, double j6, ref string[] dataLines, int timeout)
        {
            int functionReturnValue = 0;
            string[] arr = null;
            int errCode = 0;
            int i;
            int numLines;
            char[] delimStr;
            int prevCommTimeout;

            string cmd = null;
            Exception exc = null;
            string reply = null;
            prevCommTimeout = 0;

            if (!(CheckConnection(noSetProject: true)))
            {
                return 0;
            }
            m_cmdMutex.WaitOne();

            try
            {
                prevCommTimeout = this.CommTimeout;
                // Never lowers the timeout below 30 s. For example, a timeout of 10000 becomes
                // 30000, while 45000 stays 45000.
                if (timeout > 30000)
                {
                    this.CommTimeout = timeout;
                }
                else
                {
                    this.CommTimeout = 30000;
                }

                // Same coordinate layout as VRun, formatted with InvariantCulture, with the result
                // lines read as in RunObject.
                cmd = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7}\n", ((int)ECameraCommands.RunSequence), seqName, x, y, z, u, j4, j6); // cmdRunSequence
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);

                delimStr = ",".ToCharArray();
                arr = reply.Split(delimStr);
                if (!(int.TryParse(arr[0], out errCode))) errCode = (int)beldaNor.EECErrorCode.ecBadCmdResult;
                if (errCode == 0)
                {
                    numLines = int.Parse(arr[1]);
                    dataLines = new string[numLines];
                    for (i = 0; i < numLines; i++)
                    {
                        m_cmdClientSocket.Receive(ref dataLines[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                this.CommTimeout = prevCommTimeout;
                m_cmdMutex.ReleaseMutex();
            }
            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int SaveImage(string seqName, string fileName, bool withGraphics)
        {
            int errCode = 0;

            object[] cmd;
            string cmdStr = null;
            string reply = null;
            int prevCommTimeout = 0;

            Exception exc = null;

            errCode = 0;
            reply = "";
            errCode = 0;
            // No CheckConnection here, so the command socket must already be connected.
            m_cmdMutex.WaitOne();

            try
            {
                prevCommTimeout = CommTimeout;
                CommTimeout = 30000;
                cmd = new object[4];
                cmd[0] = (int)ECameraCommands.SaveImage; // cmdSaveImage
                cmd[1] = seqName;
                cmd[2] = fileName;

                // withGraphics is sent as 1 or 0, for example "35,Seq1,img.bmp,1".
                if (withGraphics) cmd[3] = 1;
                else cmd[3] = 0;
                cmdStr = string.Format("{0},{1},{2},{3}\n", cmd);

                m_cmdClientSocket.Send(cmdStr);
                m_cmdClientSocket.Receive(ref reply);
                if (!(int.TryParse(reply, out errCode))) errCode = (int)beldaNor.EECErrorCode.ecBadCmdResult;
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                CommTimeout = prevCommTimeout;
                m_cmdMutex.ReleaseMutex();
            }
            return errCode;
        }

        public int SendEventReply(string reply)
        {
            int functionReturnValue;
            string cmd;
            CSocketClient socket = null;
            int errCode;

            cmd = null;
            errCode = 0;

            // Uses the event socket of whichever camera at this IP address has events registered,
            // which may belong to another channel. Events must therefore be registered for this
            // address before a reply is sent.
            socket = GetEventSocket();
            cmd = string.Format("{0},{1}\n", (int)ECameraCommands.EventReplyReady, reply); // cmdEventReplyReady
            // No mutex and no reply read. The return value is whatever Send returns.
            errCode = socket.Send(cmd);
            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int SetConfigPasscode(string passcode)
        {
            int errCode;

            string cmd = null;
            Exception exc = null;
            string reply = null;

            // No CheckConnection here, so the command socket must already be connected.
            m_cmdMutex.WaitOne();
            try
            {
                cmd = string.Format("{0},{1}\n", ((int)ECameraCommands.SetConfigPasscode), passcode); // cmdSetConfigPasscode
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            return errCode;
        }

        public int SetDontCarePixels(string seqName, string objName, byte[,] dontCarePixels)
        {
            int x;
            int y;
            int width;
            int height;
            byte[] buf;
            char[] delimStr;
            int errCode;

            string cmd = null;
            Exception exc = null;
            string reply = null;
            string[] token = null;


            if (!CheckConnection(noSetProject: true))
            {
                return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            }
            m_cmdMutex.WaitOne();
            try
            {

                cmd = string.Format("{0},{1},{2}\n", ((int)ECameraCommands.SetDontCarePixels), seqName, objName); // cmdSetDontCarePixels
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                delimStr = ",".ToCharArray();
                token = reply.Split(delimStr);
                // The camera first answers the header with an error code, and the mask is sent
                // only when that code is 0.
                errCode = int.Parse(token[0]);
                if (errCode == 0)
                {
                    width = dontCarePixels.GetLength(0);
                    height = dontCarePixels.GetLength(1);
                    // Flattens [x, y] into row order y*width + x, the same layout
                    // GetDontCarePixels reads. In a 3-wide mask, for example, (2, 1) goes to byte
                    // 5.
                    buf = new byte[width * height];
                    for (x = 0; x < width; x++)
                    {
                        for (y = 0; y < height; y++)
                        {
                            buf[y * width + x] = dontCarePixels[x, y];
                        }
                    }
                    // No final reply is read after the mask bytes, so the code from the header
                    // reply is the result.
                    m_cmdClientSocket.Send(buf, width * height); // Send just dont care bytes
                }
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            return errCode;
        }

        public int SetTimeDate()
        {
            int functionReturnValue = 0;
            string cmd = null;

            Exception exc = null;
            int errCode;
            string reply = null;
            DateTime utc;

            // The camera receives UTC year, month, day, hour, minute and second as separate
            // fields, with no offset. There is no CheckConnection here.
            utc = DateTime.Now.ToUniversalTime();
            m_cmdMutex.WaitOne();

            try
            {
                cmd = string.Format
                    ("{0},{1},{2},{3},{4},{5},{6}\n",
                    ((int)ECameraCommands.SetTimeDate), // cmdSetTimeDate
                    utc.Year,
                    utc.Month,
                    utc.Day,
                    utc.Hour,
                    utc.Minute,
                    utc.Second);
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int Snapshot(string seqName)
        {
            int errCode;

            string cmd;
            Exception exc = null;
            string reply = null;

            // No CheckConnection here, so the command socket must already be connected.
            m_cmdMutex.WaitOne();

            try
            {
                cmd = string.Format("{0},{1}\n", ((int)ECameraCommands.Snapshot), seqName); // cmdSnapshot
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            return errCode;
        }

        public int SendCalData(string calName, System.IO.MemoryStream ms)
        {
            int errCode;
            int numRead;
            int numToSend;
            BinaryReader rdr;
            byte[] sdata;
            int recvBufferSize;
            Exception exc = null;
            int nRead;

            string line = null;
            string reply = null;

            errCode = 0;
            rdr = null;
            sdata = null;

            m_cmdMutex.WaitOne();
            try
            {
                recvBufferSize = m_cmdClientSocket.MaxReceiveBufferSize;
                // The header carries the project number and calibration name. The acknowledgement
                // read after it is not checked.
                line = string.Format("{0},{1},{2}\n", ((int)ECameraCommands.SetCalData), ProjectNumber, calName); // cmdSetCalData

                m_cmdClientSocket.Send(line);
                m_cmdClientSocket.Receive(ref reply);
                sdata = new byte[recvBufferSize];
                // Reads from ms at its current position, so the caller has to rewind it first.
                // Closing the reader below also closes ms.
                rdr = new BinaryReader(ms);

                nRead = 0;
                numToSend = (int)ms.Length;
                do
                {
                    // Reads up to one receive buffer per pass. It stops when the stream is
                    // exhausted or ms.Length bytes have been sent.
                    numRead = rdr.Read(sdata, 0, recvBufferSize);
                    if (numRead == 0) break;
                    m_cmdClientSocket.Send(sdata, numRead);
                    nRead += numRead;
                } while (nRead < numToSend);
                rdr.Close();
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            return errCode;
        }

        public int SendTelnetCmd(string command)
        {
            int errCode;
            errCode = 0;
            // Unlike ExecTelnetCmd, no output is read here, so the prompt and any output stay
            // unread on the socket.
            m_telnetSocket.Send(command + "\n");
            return errCode;
        }

        public int SetResolution(int width, int height)
        {
            int errCode;
            errCode = 0;
            // Only updates the local limits used by GetVideo and GetDontCarePixels. Nothing is
            // sent to the camera.
            m_videoWidth = width;
            m_videoHeight = height;
            return errCode;
        }

        public int ShowModel(string seqName, string objName, double zoom, int xOffset, int yOffset)
        {
            int functionReturnValue = 0;
            object[] arr;
            int errCode = 0;
            string cmd = null;
            Exception exc = null;
            string reply = null;

            if (!(CheckConnection(noSetProject: true)))
            {
                return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            }
            m_cmdMutex.WaitOne();

            try
            {
                // A negative zoom is replaced by 1, while zero passes through unchanged.
                if (zoom < 0) zoom = 1;
                cmd = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}\n",
                    ((int)ECameraCommands.ShowModel), // cmdShowModel
                    seqName,
                    objName,
                    zoom,
                    xOffset,
                    yOffset);
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                if (!(int.TryParse(reply, out errCode))) errCode = (int)beldaNor.EECErrorCode.ecBadCmdResult;
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int Shutdown()
        {
            int functionReturnValue;
            string cmd;
            int errCode;
            string reply = null;

            Exception exc = null;

            // No CheckConnection here, so the command socket must already be connected.
            m_cmdMutex.WaitOne();

            try
            {
                cmd = string.Format("{0}\n", ((int) ECameraCommands.Shutdown)); // cmdShutDown
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int StartAsyncGrab(string seqName)
        {
            int functionReturnValue = 0;
            object[] cmd = null;
            int errCode = 0;
            string cmdStr = null;
            Exception exc = null;

            if (!(CheckConnection(noSetProject: true)))
            {
                return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            }
            m_cmdMutex.WaitOne();

            try
            {
                cmd = new object[4];
                cmd[0] = (int)ECameraCommands.StartGrab; // cmdStartGrab
                cmd[1] = ProjectNumber;
                cmd[2] = Camera.CameraNumber;
                cmd[3] = seqName;
                // For example, project 1, camera 2 and sequence Seq1 give "62,1,2,Seq1".
                cmdStr = string.Format("{0},{1},{2},{3}\n", cmd);

                // Sent on the video socket but under the command mutex. No reply is read here.
                m_videoClientSocket.Send(cmdStr);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public int TeachObject(string seqName, string objName, bool addSample, bool keepDontCares)
        {
            int functionReturnValue = 0;
            object[] cmd;
            int errCode = 0;
            int onOff;

            string cmdStr;
            Exception exc = null;
            string reply = null;

            if (!(CheckConnection(noSetProject: true)))
            {
                return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            }
            m_cmdMutex.WaitOne();

            try
            {
                // With RC71 support, the TeachObject command carries addSample and keepDontCares
                // as 1 or 0. Otherwise the older VTeach form with only sequence and object is
                // sent.
                if (Camera.SupportedVersions.RC71)
                {
                    cmd = new object[5];
                    cmd[0] = ((int)ECameraCommands.TeachObject); // cmdTeachObject
                    cmd[1] = seqName;
                    cmd[2] = objName;

                    if (addSample) onOff = 1; else onOff = 0;
                    cmd[3] = onOff;

                    if (keepDontCares) onOff = 1;
                    else onOff = 0;
                    cmd[4] = onOff;
                    cmdStr = string.Format("{0},{1},{2},{3},{4}\n", cmd);
                }
                else
                {
                    cmdStr = string.Format("{0},{1},{2}\n", ((int)ECameraCommands.VTeach), seqName, objName); // cmdVTeach
                }

                // Sets the socket timeout directly to 30 s, which bypasses the CommTimeout
                // property and m_disableCommTimeout. The finally block resets it to the registry
                // default, not to the previous m_commTimeout.
                m_cmdClientSocket.CommTimeout = 30000;
                m_cmdClientSocket.Send(cmdStr);
                m_cmdClientSocket.Receive(ref reply);
                if (!(int.TryParse(reply, out errCode))) errCode = (int)beldaNor.EECErrorCode.ecBadCmdResult;
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdClientSocket.CommTimeout = m_defaultCommTimeout;
                m_cmdMutex.ReleaseMutex();
            }
            functionReturnValue = errCode;
            return functionReturnValue;
        }

        public bool UpdateFirmware()
        {
            OpenFileDialog dlg = null;
            frmUpdateFirmware frmData = null;
            string initialDir = null;

            dlg = new OpenFileDialog();
            if (Camera.Type == ECameraTypes.CompactVision)
            {
                initialDir = Vision.AppDriveAndPath + "vision\\firmware\\CompactVision";
            }
            // For other camera types initialDir stays null, Directory.Exists returns false, and
            // the dialog opens with no initial folder.
            if (!Directory.Exists(initialDir)) initialDir = "";

            dlg.Filter = string.Format("{0}|{1}",
                beldaNor.CCaptions.GetCaption(171) + " (*.bin)|*.bin",
                beldaNor.CCaptions.GetCaption(3228) + " (*.*)|*.*");
            dlg.ShowReadOnly = false;
            dlg.CheckFileExists = true;
            dlg.InitialDirectory = initialDir;
            dlg.Title = beldaNor.CCaptions.GetCaption(3195);
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == DialogResult.Cancel)
            {
                return false;
            }

            frmData = new frmUpdateFirmware(this);
            frmData.SourceFile = dlg.FileName;
            // The update dialog does all the transfer work, and its Success flag is the result.
            frmData.ShowDialog();
            return frmData.Success;
        }

        public int VGet(int calOrSeqID, string seqName, string objName, int result, EVisionProps propCode, ref string data)
        {
            int errCode = 0;
            int sepIndex;
            string errStr = null;
            string cmd = null;
            Exception exc = null;
            string reply = null;

            if (!CheckConnection(noSetProject: true)) return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            m_cmdMutex.WaitOne();

            try
            {
                // A null or empty object name is sent as "0".
                if (string.IsNullOrEmpty(objName)) objName = "0";

                // A nonzero calOrSeqID takes the place of the sequence name in the second field.
                if (calOrSeqID == 0)
                {
                    cmd = string.Format("{0},{1},{2},{3},{4}\n", ((int)ECameraCommands.VGet), seqName, objName, result, (int)propCode); // cmdVGet
                }
                else
                {
                    cmd = string.Format("{0},{1},{2},{3},{4}\n", ((int)ECameraCommands.VGet), calOrSeqID.ToString(), objName, result, (int)propCode); // cmdVGet
                }
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);

                // Splits only at the first comma so values that contain commas survive;
                // "0,1.5,2.0" gives code 0 and data "1.5,2.0". A reply with no comma, or one that
                // starts with a comma, is parsed whole as the code and data is set to empty.
                sepIndex = reply.IndexOf(",");
                if (sepIndex > 0)
                {
                    errStr = reply.Substring(0, sepIndex);
                    data = reply.Substring(sepIndex + 1);
                }
                else
                {
                    errStr = reply;
                    data = "";
                }
                if (!(int.TryParse(errStr, out errCode))) errCode = (int)beldaNor.EECErrorCode.ecBadCmdResult;
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            return errCode;
        }

        public int VGet(int calOrSeqID, string seqName, string objName, EVisionProps propCode, ref string data)
        {
            // Queries result 1 of the object.
            return VGet(calOrSeqID, seqName, objName, 1, propCode, ref data);
        }

        public int VGet(int calOrSeqID, string seqName, EVisionProps propCode, ref string data)
        {
            // Queries result 1 with the object field set to "0".
            return VGet(calOrSeqID, seqName, "0", 1, propCode, ref data);
        }

        public int VGetDelay(int ms)
        {
            int errCode;

            string cmd = null;
            Exception exc = null;
            string reply = null;

            // No CheckConnection here. ms is sent as given.
            m_cmdMutex.WaitOne();

            try
            {
                cmd = string.Format("{0},{1}\n", ((int)ECameraCommands.VGetDelay), ms); // cmdVGetDelay
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                errCode = int.Parse(reply);
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            return errCode;
        }

        public int VRun(string seqName, double x, double y, double z, double u, double j4, double j6)
        {
            int errCode = 0;

            string cmd = null;
            Exception exc = null;
            string reply = null;

            if (!CheckConnection(noSetProject: true)) return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            m_cmdMutex.WaitOne();

            try
            {
                // Coordinates are formatted with InvariantCulture, so x = 1.5 is sent as "1.5" in
                // any locale.
                cmd = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7}\n", ((int)ECameraCommands.VRun), seqName, x, y, z, u, j4, j6); // cmdVRun
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                if (!(int.TryParse(reply, out errCode))) errCode = (int)beldaNor.EECErrorCode.ecBadCmdResult;
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            return errCode;
        }

        public int VRun(string seqName)
        {
            // Runs the sequence with all six coordinates set to zero.
            return VRun(seqName, 0, 0, 0, 0, 0, 0);
        }

        public int VSave()
        {
            int errCode = 0;
            int prevCommTimeout;

            string cmd = null;
            Exception exc = null;
            string reply = null;

            if (!CheckConnection(noSetProject: true)) return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            prevCommTimeout = this.CommTimeout;
            // Raises the timeout to 30 s for the save and restores it in finally.
            this.CommTimeout = 30000;
            m_cmdMutex.WaitOne();

            try
            {
                cmd = string.Format("{0}\n", ((int)ECameraCommands.SaveProject)); // cmdSaveProject
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                if (!(int.TryParse(reply, out errCode))) errCode = (int)beldaNor.EECErrorCode.ecBadCmdResult;
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                this.CommTimeout = prevCommTimeout;
                m_cmdMutex.ReleaseMutex();
            }
            return errCode;
        }

        public int VSet(int calOrSeqID, string seqName, string objName, EVisionProps propCode, string data)
        {
            int errCode = 0;
            int prevCommTimeout;

            string cmd = null;
            Exception exc = null;
            string reply = null;

            if (!CheckConnection(noSetProject: true)) return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            prevCommTimeout = this.CommTimeout;
            m_cmdMutex.WaitOne();

            try
            {
                if (string.IsNullOrEmpty(objName)) objName = "0";

                // Same sequence and object rules as VGet, with the property code before data.
                if (calOrSeqID == 0)
                {
                    cmd = string.Format("{0},{1},{2},{3},{4}\n", ((int)ECameraCommands.VSet), seqName, objName, (int)propCode, data); // cmdVSet
                }
                else
                {
                    cmd = string.Format("{0},{1},{2},{3},{4}\n", ((int)ECameraCommands.VSet), calOrSeqID.ToString(), objName, (int)propCode, data); // cmdVSet
                }
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                if (!(int.TryParse(reply, out errCode))) errCode = (int)beldaNor.EECErrorCode.ecBadCmdResult;
                this.CommTimeout = prevCommTimeout;
            }
            catch (Exception ex)
            {
                exc = ex;
                // On an exception the cursor is reset to default before HandleError shows its
                // message.
                beldaNor.Utils.SetCursor(System.Windows.Forms.Cursors.Default);
                this.CommTimeout = prevCommTimeout;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }

            // Any nonzero result, whether from the camera or from the transport, is also raised
            // through Vision.RaiseError after the mutex has been released.
            if (errCode != 0) Vision.RaiseError(errCode);
            return errCode;
        }

        public int VSet(int calOrSeqID, string seqName, EVisionProps propCode, string data)
        {
            // Sets the property with the object field set to "0".
            return VSet(calOrSeqID, seqName, "0", propCode, data);
        }

        public int VTeach(string seqName, string objName, bool addSample, bool keepDontCares)
        {
            object[] cmd;
            int errCode = 0;
            int onOff;

            string cmdStr;
            Exception exc = null;
            string reply = null;

            if (!(CheckConnection(noSetProject: true)))
            {
                return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            }
            m_cmdMutex.WaitOne();

            try
            {
                // Unlike TeachObject, both branches send the VTeach code. With RC71 support, the
                // sample and don't-care flags are appended.
                if (Camera.SupportedVersions.RC71)
                {
                    cmd = new object[5];
                    cmd[0] = ((int)ECameraCommands.VTeach); // cmdVTeach
                    cmd[1] = seqName;
                    cmd[2] = objName;

                    if (addSample) onOff = 1; else onOff = 0;
                    cmd[3] = onOff;

                    if (keepDontCares) onOff = 1;
                    else onOff = 0;
                    cmd[4] = onOff;
                    cmdStr = string.Format("{0},{1},{2},{3},{4}\n", cmd);
                }
                else
                {
                    cmdStr = string.Format("{0},{1},{2}\n", ((int)ECameraCommands.VTeach), seqName, objName); // cmdVTeach
                }

                // Same direct socket timeout handling as TeachObject: 30 s during the teach, then
                // reset to the registry default.
                m_cmdClientSocket.CommTimeout = 30000;
                m_cmdClientSocket.Send(cmdStr);
                m_cmdClientSocket.Receive(ref reply);
                if (!(int.TryParse(reply, out errCode))) errCode = (int)beldaNor.EECErrorCode.ecBadCmdResult;
            }
            catch (Exception ex)
            {
                exc = ex;
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(exc, errCode);
                return errCode;
            }
            finally
            {
                m_cmdClientSocket.CommTimeout = m_defaultCommTimeout;
                m_cmdMutex.ReleaseMutex();
            }
            return errCode;
        }

        private bool AreCVEventsRegistered(string ipAddress, int channel)
        {
            CCamera tmpCam;
            int i;
            // Cameras are indexed from 1 to Count.
            for (i = 1; i <= Vision.Cameras.Count; i++)
            {
                tmpCam = Vision.Cameras[i];
                // True when another channel at the same IP address already has events registered.
                // The non-short-circuit & combines the channel and registration tests only after
                // IsRealNetworkCamera and the address have matched.
                if (tmpCam.IsRealNetworkCamera && tmpCam.IPAddress == ipAddress && tmpCam.NetworkCamera.Channel != channel & tmpCam.NetworkCamera.EventsRegistered)
                {
                    return true;
                }
            }
            return false;
        }

        private bool CheckConnection(bool noSetProject)
        {
            bool functionReturnValue;
            // Reconnects only when the command socket reports that it is not connected.
            // noSetProject is passed through to Connect, and timeouts are not ignored.
            if (!m_cmdClientSocket.IsConnected())
            {
                functionReturnValue = this.Connect(noSetProject, ignoreTimeout: false);
            }
            else
            {
                functionReturnValue = true;
            }


            return functionReturnValue;
        }

        private void CloseFTP()
        {
            string reply = null;
            if (m_ftpSocket.IsConnected())
            {
                // Sends QUIT and reads one reply before closing. The socket is disposed even if it
                // was not connected.
                m_ftpSocket.Send("QUIT\r\n");
                m_ftpSocket.Receive(ref reply);
                m_ftpSocket.Close();
            }
            if (m_ftpSocket is IDisposable) ((IDisposable)m_ftpSocket).Dispose();
        }

        private void HandleError(Exception e, int errCode)
        {
            // Every error is logged, whatever its code.
            Vision.RCIF.LogError(e);

            // Only a transport error is handled as fatal.
            if (errCode != (int)beldaNor.EECErrorCode.ecTransportError) return;

            // Offline mode and Disconnect come before the message box, so the sockets are already
            // closed while the user reads it.
            Vision.OffLineMode = true;
            Disconnect();

            beldaNor.Utils.MsgBox(string.Format(beldaNor.CCaptions.GetCaption(3220), this.Camera.CameraNumber));

            // Finally reports the same code to Vision as a critical error.
            Vision.FireCriticalError(errCode);
        }

        private CSocketClient GetEventSocket()
        {
            CCamera tmpCam;
            int i;
            CSocketClient functionReturnValue;
            for (i = 1; i <= Vision.Cameras.Count; i++)
            {
                tmpCam = Vision.Cameras[i];
                // Returns the first matching camera's event socket, which may be this camera's
                // own. Returns null when no camera at this address has events registered.
                if (tmpCam.IsRealNetworkCamera && tmpCam.IPAddress == this.Camera.IPAddress && tmpCam.NetworkCamera.EventsRegistered)
                {
                    functionReturnValue = tmpCam.NetworkCamera.EventSocket;
                    return functionReturnValue;
                }
            }
            return null;
        }

    }
}

/*
 * Connects to a network camera over TCP and runs its text command protocol. Connect opens the
 * command socket on the channel's port, reads the camera information and, unless told not to,
 * prepares the project; the telnet, FTP and status connections are separate sockets on their own
 * ports. Each command is a comma-separated line ending in a newline, and each reply is a
 * comma-separated line whose first field is an error code. ExecCmd checks the connection, then
 * sends and receives while holding m_cmdMutex, so only one request and reply is on the command
 * socket at a time. The command wrappers format their arguments, call ExecCmd and read the fields
 * after the error code only when that code is zero.
 */
namespace jalmeTix
{
    using System;
    using System.IO;
    using System.Threading;

    public partial class CNetworkCamera
    {
        // ---- Connections ----
        // The camera answers commands on its command port, one port per channel counted from the
        // base port, and its telnet and FTP servers on the standard ports. Ports are machine
        // settings under Vision\NetworkCameras.

        private int CommandPort
        {
            // Channel 1 uses the base port itself; with the default 2300, channel 3 connects to
            // 2302.
            get { return beldaNor.Utils.GetMachineRegistryValue("Vision\\NetworkCameras", "CommandPort", 2300) + (m_channel - 1); }
        }

        /// <summary>
        /// Connects the command socket and reads the camera information. Unless noSetProject is
        /// set, the vision project is then prepared in the camera. A camera that does not answer
        /// within the communication timeout (the default timeout with ignoreTimeout) gives false.
        /// </summary>
        public bool Connect(bool noSetProject, bool ignoreTimeout)
        {
            int errCode;
            string cmd = null;
            string reply = null;
            string[] arr = null;

            // No connection attempt is made while a disconnect is in progress.
            if (m_disconnecting) return false;
            // An open command socket is closed first, so the connect below starts on a new
            // connection.
            if (m_cmdClientSocket.IsConnected()) m_cmdClientSocket.Close();
            m_useSpelSockets = Vision.UsingSpelSockets;
            m_cmdClientSocket.UseSpelSockets = m_useSpelSockets;
            // ignoreTimeout swaps the configured m_commTimeout for m_defaultCommTimeout on this
            // socket, and the value stays set for later commands.
            m_cmdClientSocket.CommTimeout = ignoreTimeout ? m_defaultCommTimeout : m_commTimeout;
            errCode = m_cmdClientSocket.Connect(Camera.IPAddress, CommandPort);
            if (errCode != 0)
            {
                Vision.LogDebugMsg(string.Format("CNetworkCamera::Connect, camera = {0}, error = {1}", Camera.CameraNumber, errCode));
                m_exists = false;
                return false;
            }
            // Set as soon as the socket connects, so a later failure reading the information still
            // leaves m_exists true.
            m_exists = true;

            // Held across Send and Receive so another thread's command cannot take this reply;
            // finally releases it on every path, including the return inside catch.
            m_cmdMutex.WaitOne();
            try
            {
                // model, serial number, firmware version, suffix, video width, video height,
                // CV model type, events, grab thread, don't cares
                cmd = string.Format("{0},{1}\n", ((int)ECameraCommands.GetCameraInfo2), m_channel); // cmdGetCameraInfo2
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                // The fields after the error code are read only when that code is zero; a reply
                // with too few fields throws and is handled as a transport error.
                arr = reply.Split(',');
                errCode = int.Parse(arr[0]);
                if (errCode == 0)
                {
                    m_systemModel = arr[1];
                    m_serialNumber = arr[2];
                    m_firmwareVersion = arr[3];
                    m_firmwareVersionSuffix = arr[4];
                    m_videoWidth = int.Parse(arr[5]);
                    m_videoHeight = int.Parse(arr[6]);
                    m_cvModelType = (ECVModelType)int.Parse(arr[7]);
                    // Events count only when the camera reports them and m_eventsEnabled is set.
                    m_hasEvents = (arr[8] == "1") && m_eventsEnabled;
                    m_hasGrabThread = (arr[9] == "1");
                    m_dontCaresAllowed = (arr[10] == "1");
                }
            }
            catch (Exception ex)
            {
                // Any exception from sending, receiving or parsing is passed to HandleError as
                // ecTransportError, and Connect gives false.
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(ex, errCode);
                return false;
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            // PrepareProject runs after the mutex is released, and its error code becomes the
            // result.
            if (errCode == 0 && !noSetProject)
            {
                errCode = PrepareProject(ProjectGUID, false);
            }
            return errCode == 0;
        }

        /// <summary>
        /// Opens the camera's telnet console and waits for its prompt. With noExit, closing later
        /// drops the connection without sending exit.
        /// </summary>
        public bool ConnectTelnet(bool noExit)
        {
            string reply = null;

            m_telnetSocket = new CSocketClient(Vision.RCIF, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            m_telnetSocket.UseSpelSockets = m_useSpelSockets;
            // The telnet socket always uses the default timeout, whatever Connect was given.
            m_telnetSocket.CommTimeout = m_defaultCommTimeout;
            if (m_telnetSocket.Connect(Camera.IPAddress, beldaNor.Utils.GetMachineRegistryValue("Vision\\NetworkCameras", "TelnetPort", 23)) != 0)
                return false;
            try
            {
                // Reads up to the console prompt so the camera is ready before any command is
                // sent; on failure the socket is closed through CloseTelnet with the same noExit.
                m_telnetSocket.Receive("> ", ref reply);
            }
            catch (Exception ex)
            {
                Vision.RCIF.LogError(ex);
                CloseTelnet(noExit);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the camera's FTP server and logs in; true when the server accepted the login.
        /// </summary>
        private bool ConnectFTP()
        {
            string reply = null;

            m_ftpSocket = new CSocketClient(Vision.RCIF, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            // Set to true here rather than following m_useSpelSockets as the other sockets do.
            m_ftpSocket.UseSpelSockets = true;
            m_ftpSocket.CommTimeout = m_defaultCommTimeout;
            if (m_ftpSocket.Connect(Camera.IPAddress, beldaNor.Utils.GetMachineRegistryValue("Vision\\NetworkCameras", "FTPPort", 21)) != 0)
                return false;
            try
            {
                // The login reads one reply for the greeting and one after each command, so each
                // reply lines up with the command that caused it.
                m_ftpSocket.Receive(ref reply); // 220 ready
                m_ftpSocket.Send(string.Format("USER {0}\r\n", beldaNor.Utils.GetMachineRegistryValue("Vision\\NetworkCameras", "FTPUser", "anonymous")));
                m_ftpSocket.Receive(ref reply); // 331 password
                m_ftpSocket.Send(string.Format("PASS {0}\r\n", beldaNor.Utils.GetMachineRegistryValue("Vision\\NetworkCameras", "FTPPassword", "")));
                m_ftpSocket.Receive(ref reply); // 230 logged in
            }
            catch (Exception ex)
            {
                Vision.RCIF.LogError(ex);
                CloseFTP();
                return false;
            }
            // Only the last reply is checked; if USER or PASS is rejected, that reply does not
            // start with 230 and the result is false.
            return reply.StartsWith("230");
        }

        /// <summary>
        /// Opens the status port the hardware status (GetHWStatus) is read from.
        /// </summary>
        public bool ConnectStatusPort()
        {
            m_statusSocket = new CSocketClient(Vision.RCIF, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            m_statusSocket.UseSpelSockets = m_useSpelSockets;
            m_statusSocket.CommTimeout = m_defaultCommTimeout;
            // Only tells whether the TCP connect succeeded; nothing is read here.
            return m_statusSocket.Connect(Camera.IPAddress, beldaNor.Utils.GetMachineRegistryValue("Vision\\NetworkCameras", "StatusPort", 2299)) == 0;
        }

        // ---- Commands ----

        /// <summary>
        /// Sends one command line and returns the reply split at commas; the first field is the
        /// error code. A failed transfer gives the transport error.
        /// </summary>
        private int ExecCmd(string cmd, ref string[] replyFields)
        {
            int errCode;
            string reply = null;

            // The connection is checked first with noSetProject set, so a reconnect here does not
            // prepare the project; failure gives ecConnectionTimeout.
            if (!CheckConnection(noSetProject: true)) return (int)beldaNor.EECErrorCode.ecConnectionTimeout;
            m_cmdMutex.WaitOne();
            try
            {
                m_cmdClientSocket.Send(cmd);
                m_cmdClientSocket.Receive(ref reply);
                // replyFields is assigned only when a reply arrived; on an exception it keeps the
                // caller's value, which callers read only when the code is zero.
                replyFields = reply.Split(',');
                errCode = int.Parse(replyFields[0]);
            }
            catch (Exception ex)
            {
                errCode = (int)beldaNor.EECErrorCode.ecTransportError;
                HandleError(ex, errCode);
            }
            finally
            {
                m_cmdMutex.ReleaseMutex();
            }
            return errCode;
        }

        public int SetProject(string projectID, bool initialize)
        {
            string[] arr = null;
            int errCode = ExecCmd(string.Format("{0},{1},{2},{3}\n", ((int)ECameraCommands.GUISetProject2), ProjectNumber, projectID, initialize ? 1 : 0), ref arr); // cmdGUISetProject2
            // m_projectSet follows the last call's result, so a failed SetProject clears it.
            m_projectSet = (errCode == 0);
            return errCode;
        }

        public int ClearProject(int projectNumber)
        {
            string[] arr = null;
            return ExecCmd(string.Format("{0},{1}\n", ((int)ECameraCommands.ClearProject), projectNumber), ref arr); // cmdClearProject
        }

        /// <summary>
        /// Copies a camera file to the PC through FTP.
        /// </summary>
        public int GetFile(string srcCameraFile, string destPCFile)
        {
            // An existing PC file is deleted first, so after a failed download no old copy remains
            // under that name.
            if (File.Exists(destPCFile)) File.Delete(destPCFile);
            return FtpDownload(true, srcCameraFile, destPCFile);
        }

        public int LoadModel(string seqName, string objName, string path)
        {
            string[] arr = null;
            return ExecCmd(string.Format("{0},{1},{2},{3}\n", ((int)ECameraCommands.LoadModel), seqName, objName, path), ref arr); // cmdLoadModel
        }

        public int SaveModel(string seqName, string objName, string path)
        {
            string[] arr = null;
            return ExecCmd(string.Format("{0},{1},{2},{3}\n", ((int)ECameraCommands.SaveModel), seqName, objName, path), ref arr); // cmdSaveModel
        }

        public int GetNetParms(ref string ipAddress, ref string ipMask, ref string ipGateway, ref string macAddress)
        {
            string[] arr = null;
            int errCode = ExecCmd(string.Format("{0}\n", ((int)ECameraCommands.GetNetParms)), ref arr); // cmdGetNetParms
            if (errCode == 0)
            {
                // Fields 1 to 4 are the address, mask, gateway and MAC, in that order.
                ipAddress = arr[1];
                ipMask = arr[2];
                ipGateway = arr[3];
                macAddress = arr[4];
            }
            return errCode;
        }

        public int SetNetParms(string ipAddress, string ipMask, string ipGateway)
        {
            string[] arr = null;
            return ExecCmd(string.Format("{0},{1},{2},{3}\n", ((int)ECameraCommands.SetNetParms), ipAddress, ipMask, ipGateway), ref arr); // cmdSetNetParms
        }

        /// <summary>
        /// Reads the cameras on every channel of the camera unit: a count, then ID, model, width
        /// and height of each channel.
        /// </summary>
        public int GetChannelInfo(ref SChannelInfo[] channelInfo)
        {
            string[] arr = null;
            int count, i;
            int errCode = ExecCmd(string.Format("{0}\n", ((int)ECameraCommands.GetChannelParms)), ref arr); // cmdGetChannelParms
            if (errCode == 0)
            {
                // Each channel takes four fields after the count; channel index 1 reads fields 6
                // to 9.
                count = int.Parse(arr[1]);
                channelInfo = new SChannelInfo[count];
                for (i = 0; i < count; i++)
                {
                    channelInfo[i] = new SChannelInfo();
                    channelInfo[i].ID = arr[2 + i * 4];
                    channelInfo[i].Model = arr[3 + i * 4];
                    channelInfo[i].VideoWidth = int.Parse(arr[4 + i * 4]);
                    channelInfo[i].VideoHeight = int.Parse(arr[5 + i * 4]);
                }
            }
            return errCode;
        }

        public int CalcWhiteBalance(ref int redGain, ref int greenGain, ref int blueGain)
        {
            string[] arr = null;
            // The gains come back in fields 1 to 3 as red, green and blue, for this object's
            // channel only.
            int errCode = ExecCmd(string.Format("{0},{1}\n", ((int)ECameraCommands.CalcWhiteBalance), m_channel), ref arr); // cmdCalcWhiteBalance
            if (errCode == 0)
            {
                redGain = int.Parse(arr[1]);
                greenGain = int.Parse(arr[2]);
                blueGain = int.Parse(arr[3]);
            }
            return errCode;
        }

        public int CalcWhiteBalanceEx(int mode, ref int redGain, ref int greenGain, ref int blueGain)
        {
            string[] arr = null;
            // Like CalcWhiteBalance, with mode passed as an extra argument after the channel.
            int errCode = ExecCmd(string.Format("{0},{1},{2}\n", ((int)ECameraCommands.CalcWhiteBalanceEx), m_channel, mode), ref arr); // cmdCalcWhiteBalanceEx
            if (errCode == 0)
            {
                redGain = int.Parse(arr[1]);
                greenGain = int.Parse(arr[2]);
                blueGain = int.Parse(arr[3]);
            }
            return errCode;
        }

        public int GetWhiteBalance(ref int redGain, ref int greenGain, ref int blueGain)
        {
            string[] arr = null;
            // Reads the stored gains for the channel; the reply has the same layout as
            // CalcWhiteBalance.
            int errCode = ExecCmd(string.Format("{0},{1}\n", ((int)ECameraCommands.GetWhiteBalanceInfo), m_channel), ref arr); // cmdGetWhiteBalanceInfo
            if (errCode == 0)
            {
                redGain = int.Parse(arr[1]);
                greenGain = int.Parse(arr[2]);
                blueGain = int.Parse(arr[3]);
            }
            return errCode;
        }

        public int SetWhiteBalance(int redGain, int greenGain, int blueGain)
        {
            string[] arr = null;
            // Sends the three gains for this channel; only the error code of the reply is used.
            return ExecCmd(string.Format("{0},{1},{2},{3},{4}\n", ((int)ECameraCommands.SetWhiteBalanceInfo), m_channel, redGain, greenGain, blueGain), ref arr); // cmdSetWhiteBalanceInfo
        }
    }
}

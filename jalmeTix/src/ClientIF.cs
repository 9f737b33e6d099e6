/*
 * Client side of a TCP link to the process server. Each public method converts its arguments to
 * text fields and sends them as one framed request on the command socket; most then turn the
 * reply's fields back into ref or out values. Call holds m_cmdLock for the whole send and receive,
 * so requests from several threads never interleave and each reply belongs to its request. Connect
 * opens both sockets and starts a background thread that reads frames from the event socket and
 * raises ServerEvent or SpelCommand. A lost connection closes both sockets, and the next Call
 * reconnects before sending.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using beldaNor;

namespace ProcessClient
{
	/// <summary>
	/// The IDE's and the vision library's link to the process server (erc70PServer). Each call is one
	/// request on the command socket: a header of two ints (command, payload length) and the arguments as
	/// text fields; the server answers with its result code and the out values the same way. Server events
	/// arrive on the event socket. Address and ports are the machine settings Process Server\IPAddress,
	/// Port and EventPort (127.0.0.1, 50004, 50005).
	/// </summary>
	public class ClientIF : IDisposable
	{
		/// <summary>
		/// Returned when the server cannot be reached or closed the connection, as the server's sockets do.
		/// </summary>
		public const int ERROR_NO_CONNECTION = 7519;

		/// <summary>
		/// These values are sent as the command in the frame header, counting up from 1 in
		/// declaration order, so inserting or reordering members changes what the server receives.
		/// </summary>
		public enum ECommands
		{
			SetAppPaths = 1,
			SetCaptionInfo,
			SetErrorMsgInfo,
			SetCVParams,
			SetStartMode,
			Shutdown,
			DisconnectSpel,
			Abort,
			StartCVSlave,
			EnableVision,
			EnableOCR,
			EnableForceSensing,
			IsOCROptionActive,
			GetAllLocalCameraInfoAsString,
			GetDontCarePixels,
			GetHistogram,
			GetLocalCameraInfoAsString,
			IsLocalCameraActive,
			ArmStrobe,
			ChangeOrder,
			CreateObject,
			DeleteObject,
			RestoreSnapshot,
			SaveImage,
			GetSequenceResults,
			Snapshot,
			SetCalData,
			SetCurrentProject,
			LoadConfig,
			ResetStats,
			SetDontCarePixels,
			RunObject,
			RunSequence,
			SetCameraNetworkParams,
			ShowModel,
			LoadSequence,
			GetVideo,
			CalcWhiteBalance,
			CalcWhiteBalanceEx,
			GetWhiteBalance,
			SetWhiteBalance,
			StartAsyncGrab,
			VGet,
			GetModelInfo,
			VRun,
			SaveModel,
			VSet,
			TeachObject,
			Load,
			SaveStats,
			CreateCalib,
			CreateSequence,
			DeleteCalibration,
			DeleteSequence,
			InitForceSensing,
			GetFSConfig,
			SetFSConfig,
			CalibrateForceSensor,
			GetForces,
			SetFSTrigger,
			ClearFSTrigger,
			SetFSCurrSensor,
			EnableForceSensingScan,
			InitFieldbus,
			GetFbusConfig,
			SetFbusMasterConfig,
			EnableFbusMasterScan,
		}

		/// <summary>
		/// What the server sends on the event socket.
		/// </summary>
		public enum EEventTypes
		{
			/// <summary>
			/// Sent as the first header int of an event frame; EventThread ignores any other value.
			/// </summary>
			ServerEvent = 1,
			SpelCommand,
		}

		/// <summary>
		/// Event IDs of ServerEvent.
		/// </summary>
		public enum CVEventIDs
		{
			/// <summary>
			/// CriticalError is 2101, and the next two members follow as 2102 and 2103.
			/// </summary>
			CriticalError = 2101,
			NetAdapterSettings,
			PasscodeSettings,
		}

		public class ServerEventArgs : EventArgs
		{
			/// <summary>
			/// EventID comes from the first field of a ServerEvent frame and Data from the second.
			/// </summary>
			public int EventID;
			public string Data;

			public ServerEventArgs(int eventID, string data)
			{
				EventID = eventID;
				Data = data;
			}
		}

		/// <summary>
		/// A command from a controller task for the vision system of a project.
		/// </summary>
		public class SpelCommandEventArgs : EventArgs
		{
			/// <summary>
			/// Filled from the four fields of a SpelCommand frame, in this order.
			/// </summary>
			public int Task;
			public int ProjectNumber;
			public int CommandID;
			public string Data;

			public SpelCommandEventArgs(int task, int projectNumber, int commandID, string data)
			{
				Task = task;
				ProjectNumber = projectNumber;
				CommandID = commandID;
				Data = data;
			}
		}

		public delegate void ServerEventHandler(object sender, ServerEventArgs e);
		public delegate void SpelCommandEventHandler(object sender, SpelCommandEventArgs e);

		/// <summary>
		/// Both events are raised on the background event thread, not on the thread that called
		/// Initialize.
		/// </summary>
		public event ServerEventHandler ServerEvent;
		public event SpelCommandEventHandler SpelCommand;

		private string m_ipAddress;
		private int m_port;
		private int m_eventPort;
		/// <summary>
		/// A null m_cmdSocket means not connected; Call tests it to decide whether to reconnect.
		/// </summary>
		private Socket m_cmdSocket;
		private Socket m_eventSocket;
		private Thread m_eventThread;
		/// <summary>
		/// Guards both sockets and every request-reply exchange; Initialize, Dispose and Call all
		/// take it.
		/// </summary>
		private object m_cmdLock = new object();

		public ClientIF()
		{
			// Read once here; the defaults apply when the machine settings are absent.
			m_ipAddress = Utils.GetMachineRegistryValue("Process Server", "IPAddress", "127.0.0.1");
			m_port = Utils.GetMachineRegistryValue("Process Server", "Port", 50004);
			m_eventPort = Utils.GetMachineRegistryValue("Process Server", "EventPort", 50005);
		}

		#region Connection

		/// <summary>
		/// Connects to the server. A server that is still starting is connected by the next call.
		/// </summary>
		public void Initialize()
		{
			lock (m_cmdLock)
			{
				// The result of Connect is ignored; if it fails, the sockets stay null and the
				// next Call tries again.
				Connect();
			}
		}

		public void Dispose()
		{
			lock (m_cmdLock)
			{
				// Closing the event socket ends the event thread's pending receive, which then
				// leaves its loop.
				CloseSockets();
			}
		}

		private int Connect()
		{
			try
			{
				m_cmdSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				// NoDelay sends each small request at once instead of holding it to combine with
				// later data.
				m_cmdSocket.NoDelay = true;
				m_cmdSocket.Connect(m_ipAddress, m_port);
				m_eventSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				m_eventSocket.Connect(m_ipAddress, m_eventPort);
			}
			catch (SocketException)
			{
				// A failure on either connection closes whatever was opened, so the client ends up
				// either fully connected or not connected at all.
				CloseSockets();
				return ERROR_NO_CONNECTION;
			}
			// The event thread starts only after both sockets connect; as a background thread it
			// does not keep the process alive.
			m_eventThread = new Thread(new ThreadStart(EventThread));
			m_eventThread.IsBackground = true;
			m_eventThread.Start();
			return 0;
		}

		private void CloseSockets()
		{
			if (m_cmdSocket != null)
			{
				m_cmdSocket.Close();
				// Each socket is set to null after closing, so a second call does nothing and Call
				// sees the client as disconnected.
				m_cmdSocket = null;
			}
			if (m_eventSocket != null)
			{
				m_eventSocket.Close();
				m_eventSocket = null;
			}
		}

		/// <summary>
		/// Raises ServerEvent and SpelCommand for what the server sends, until the socket closes.
		/// </summary>
		private void EventThread()
		{
			// The socket is captured once, so the thread keeps reading this socket until it
			// closes, even if a reconnect later replaces m_eventSocket.
			Socket socket = m_eventSocket;
			int[] header = new int[2];
			byte[] data = null;
			string[] fields;

			while (ReceiveFrame(socket, header, ref data))
			{
				// A ServerEvent frame carries the event ID and data; a SpelCommand frame carries
				// task, project number, command ID and data.
				fields = SplitFields(data);
				if (header[0] == (int)EEventTypes.ServerEvent)
				{
					// Frames with no subscriber are still read and dropped, so the stream stays
					// aligned on frame boundaries.
					if (ServerEvent != null)
						ServerEvent(this, new ServerEventArgs(ToInt(fields[0]), fields[1]));
				}
				else if (header[0] == (int)EEventTypes.SpelCommand)
				{
					if (SpelCommand != null)
						SpelCommand(this, new SpelCommandEventArgs(ToInt(fields[0]), ToInt(fields[1]), ToInt(fields[2]), fields[3]));
				}
			}
		}

		/// <summary>
		/// Sends one request and waits for its answer; reply holds the out values.
		/// </summary>
		private int Call(ECommands command, out string[] reply, params object[] args)
		{
			// Arguments are converted before the lock is taken, so the conversion work does not
			// hold up other callers.
			string[] fields = new string[args.Length];
			int[] header = new int[2];
			byte[] data = null;

			// reply starts empty, so it is defined even when no answer arrives.
			reply = new string[0];
			for (int i = 0; i < args.Length; i++)
			{
				fields[i] = ToField(args[i]);
			}
			lock (m_cmdLock)
			{
				// A client that was never connected, or that lost its link, connects here first.
				if (m_cmdSocket == null && Connect() != 0)
					return ERROR_NO_CONNECTION;
				try
				{
					SendFrame(m_cmdSocket, (int)command, JoinFields(fields));
				}
				catch (SocketException)
				{
					// A send or receive failure closes both sockets, so the next Call starts a
					// fresh connection.
					CloseSockets();
					return ERROR_NO_CONNECTION;
				}
				if (!ReceiveFrame(m_cmdSocket, header, ref data))
				{
					CloseSockets();
					return ERROR_NO_CONNECTION;
				}
			}
			// The reply header's first int is the server's result code; the payload fields are the
			// out values, in the order each method reads them.
			reply = SplitFields(data);
			return header[0];
		}

		private int Call(ECommands command, params object[] args)
		{
			string[] reply;
			return Call(command, out reply, args);
		}

		private static void SendFrame(Socket socket, int id, byte[] payload)
		{
			byte[] frame = new byte[8 + payload.Length];
			// The header is the command and the payload length, copied as raw int memory in the
			// machine's byte order. For example, command 1 with a 5-byte payload sends 8 header
			// bytes and then 5 payload bytes.
			Buffer.BlockCopy(new int[] { id, payload.Length }, 0, frame, 0, 8);
			Buffer.BlockCopy(payload, 0, frame, 8, payload.Length);
			socket.Send(frame);
		}

		private static bool ReceiveFrame(Socket socket, int[] header, ref byte[] data)
		{
			byte[] head = new byte[8];
			try
			{
				// Socket errors and a disposed socket both count as a closed connection.
				if (!ReceiveAll(socket, head))
					return false;
				Buffer.BlockCopy(head, 0, header, 0, 8);
				// header[1] gives the payload size; zero allocates an empty array, and ReceiveAll
				// then returns true at once.
				data = new byte[header[1]];
				return ReceiveAll(socket, data);
			}
			catch (SocketException)
			{
				return false;
			}
			catch (ObjectDisposedException)
			{
				return false;
			}
		}

		private static bool ReceiveAll(Socket socket, byte[] buf)
		{
			int received = 0;
			while (received < buf.Length)
			{
				// Receive may return fewer bytes than requested, so the loop repeats until the
				// buffer is full; 0 means the peer closed the connection.
				int count = socket.Receive(buf, received, buf.Length - received, SocketFlags.None);
				if (count == 0)
					return false;
				received += count;
			}
			return true;
		}

		#endregion

		#region Fields (shared with the server)

		/// <summary>
		/// The payload of a frame: text fields separated by NUL, in UTF-8.
		/// </summary>
		public static byte[] JoinFields(string[] fields)
		{
			// NUL is the separator, so a field must not contain NUL; an empty array gives an empty
			// payload.
			return Encoding.UTF8.GetBytes(string.Join("\0", fields));
		}

		public static string[] SplitFields(byte[] data)
		{
			// An empty payload splits into one empty field, so reply[0] exists even for an empty
			// answer.
			return Encoding.UTF8.GetString(data).Split('\0');
		}

		/// <summary>
		/// Numbers in invariant culture, bools as 1/0, byte and int arrays as Base64 and comma lists, a
		/// mask as "rows,columns,Base64".
		/// </summary>
		public static string ToField(object value)
		{
			// Null becomes an empty field. The type checks run in this order, and any other value
			// goes through invariant-culture Convert.ToString, so ints are sent as plain decimals.
			if (value == null)
				return "";
			if (value is bool)
				return (bool)value ? "1" : "0";
			if (value is double)
				return ((double)value).ToString("R", CultureInfo.InvariantCulture);
			if (value is byte[])
				return Convert.ToBase64String((byte[])value);
			if (value is int[])
				return string.Join(",", Array.ConvertAll((int[])value, i => i.ToString(CultureInfo.InvariantCulture)));
			if (value is string[])
				return string.Join("\n", (string[])value);
			if (value is byte[,])
			{
				byte[,] mask = (byte[,])value;
				byte[] bytes = new byte[mask.Length];
				// Buffer.BlockCopy copies the 2-D array in row-major order; for example, a 2x3
				// mask becomes "2,3," followed by the Base64 of its six bytes.
				Buffer.BlockCopy(mask, 0, bytes, 0, bytes.Length);
				return string.Format("{0},{1},{2}", mask.GetLength(0), mask.GetLength(1), Convert.ToBase64String(bytes));
			}
			if (value is MemoryStream)
				return Convert.ToBase64String(((MemoryStream)value).ToArray());
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public static int ToInt(string field)
		{
			return int.Parse(field, CultureInfo.InvariantCulture);
		}

		public static double ToDouble(string field)
		{
			return double.Parse(field, CultureInfo.InvariantCulture);
		}

		public static bool ToBool(string field)
		{
			// Only "1" is true; any other text, including "true", is false.
			return field == "1";
		}

		public static int[] ToIntArray(string field)
		{
			// An empty field gives an empty array, because splitting it would yield one empty item
			// that int.Parse rejects.
			if (field.Length == 0)
				return new int[0];
			return Array.ConvertAll(field.Split(','), ToInt);
		}

		public static string[] ToLines(string field)
		{
			return field.Split('\n');
		}

		public static byte[,] ToMask(string field)
		{
			// An empty field means no mask and yields null.
			if (field.Length == 0)
				return null;
			string[] items = field.Split(',');
			byte[,] mask = new byte[ToInt(items[0]), ToInt(items[1])];
			byte[] bytes = Convert.FromBase64String(items[2]);
			// The row and column counts set the mask's size, and the decoded bytes fill it row by
			// row.
			Buffer.BlockCopy(bytes, 0, mask, 0, bytes.Length);
			return mask;
		}

		#endregion

		#region Setup

		public int SetAppPaths(string appDriveAndPath, string appLogPath)
		{
			return Call(ECommands.SetAppPaths, appDriveAndPath, appLogPath);
		}

		public int SetCaptionInfo(string file, int langID)
		{
			return Call(ECommands.SetCaptionInfo, file, langID);
		}

		public int SetErrorMsgInfo(string file, int langID)
		{
			return Call(ECommands.SetErrorMsgInfo, file, langID);
		}

		public int SetCVParams(bool cvMode, bool cvSlave, string model, string serial, string version, string versionSuffix)
		{
			return Call(ECommands.SetCVParams, cvMode, cvSlave, model, serial, version, versionSuffix);
		}

		public int SetStartMode(int startMode)
		{
			return Call(ECommands.SetStartMode, startMode);
		}

		/// <summary>
		/// Ends the server process.
		/// </summary>
		public int Shutdown()
		{
			return Call(ECommands.Shutdown);
		}

		public int DisconnectSpel()
		{
			return Call(ECommands.DisconnectSpel);
		}

		public int Abort()
		{
			return Call(ECommands.Abort);
		}

		public int StartCVSlave()
		{
			return Call(ECommands.StartCVSlave);
		}

		public int EnableVision(bool enable)
		{
			return Call(ECommands.EnableVision, enable);
		}

		public int EnableOCR(bool enable)
		{
			return Call(ECommands.EnableOCR, enable);
		}

		public int EnableForceSensing(bool enable)
		{
			return Call(ECommands.EnableForceSensing, enable);
		}

		public bool IsOCROptionActive(int projectNumber)
		{
			string[] reply;
			// The reply is read only when the call returned 0; any failure reports false.
			return Call(ECommands.IsOCROptionActive, out reply, projectNumber) == 0 && ToBool(reply[0]);
		}

		#endregion

		#region Vision

		public int GetAllLocalCameraInfoAsString(ref string data)
		{
			string[] reply;
			int ret = Call(ECommands.GetAllLocalCameraInfoAsString, out reply);
			// As in the other getters, the ref value is left unchanged unless the server returned
			// 0.
			if (ret == 0)
				data = reply[0];
			return ret;
		}

		public int GetLocalCameraInfoAsString(string ID, ref string data)
		{
			string[] reply;
			int ret = Call(ECommands.GetLocalCameraInfoAsString, out reply, ID);
			if (ret == 0)
				data = reply[0];
			return ret;
		}

		public bool IsLocalCameraActive(int cameraNumber)
		{
			string[] reply;
			return Call(ECommands.IsLocalCameraActive, out reply, cameraNumber) == 0 && ToBool(reply[0]);
		}

		public int GetDontCarePixels(string seqName, string objName, ref byte[,] mask)
		{
			string[] reply;
			int ret = Call(ECommands.GetDontCarePixels, out reply, seqName, objName);
			if (ret == 0)
				mask = ToMask(reply[0]);
			return ret;
		}

		public int SetDontCarePixels(string seqName, string objName, byte[,] mask)
		{
			return Call(ECommands.SetDontCarePixels, seqName, objName, mask);
		}

		public int GetHistogram(string seqName, string objName, ref int[] data)
		{
			string[] reply;
			int ret = Call(ECommands.GetHistogram, out reply, seqName, objName);
			if (ret == 0)
				data = ToIntArray(reply[0]);
			return ret;
		}

		public int ArmStrobe(int channel, string seqName)
		{
			return Call(ECommands.ArmStrobe, channel, seqName);
		}

		public int ChangeOrder(string seqName, int[] stepTrans)
		{
			return Call(ECommands.ChangeOrder, seqName, stepTrans);
		}

		public int CreateObject(int channel, int projectNumber, string seqName, string objName, int objectType)
		{
			return Call(ECommands.CreateObject, channel, projectNumber, seqName, objName, objectType);
		}

		public int DeleteObject(int channel, string seqName, string objName)
		{
			return Call(ECommands.DeleteObject, channel, seqName, objName);
		}

		public int RestoreSnapshot(string seqName)
		{
			return Call(ECommands.RestoreSnapshot, seqName);
		}

		public int SaveImage(int channel, string seqName, string path, bool withGraphics)
		{
			return Call(ECommands.SaveImage, channel, seqName, path, withGraphics);
		}

		/// <summary>
		/// The result lines of the last run: the sequence first, then each step.
		/// </summary>
		public int GetSequenceResults(int projectNumber, string seqName, ref string[] results)
		{
			string[] reply;
			int ret = Call(ECommands.GetSequenceResults, out reply, projectNumber, seqName);
			if (ret == 0)
				results = ToLines(reply[0]);
			return ret;
		}

		public int Snapshot(int projectNumber, string seqName)
		{
			return Call(ECommands.Snapshot, projectNumber, seqName);
		}

		public int SetCalData(string calName, MemoryStream data)
		{
			return Call(ECommands.SetCalData, calName, data);
		}

		public int SetCurrentProject(int projectNumber)
		{
			return Call(ECommands.SetCurrentProject, projectNumber);
		}

		public int LoadConfig()
		{
			return Call(ECommands.LoadConfig);
		}

		public int ResetStats(int channel, string seqName, string objName)
		{
			return Call(ECommands.ResetStats, channel, seqName, objName);
		}

		public int RunObject(string seqName, string objName, double x, double y, double z, double u, double j4, double j6, ref string[] results, bool showProcessing)
		{
			string[] reply;
			int ret = Call(ECommands.RunObject, out reply, seqName, objName, x, y, z, u, j4, j6, showProcessing);
			if (ret == 0)
				results = ToLines(reply[0]);
			return ret;
		}

		public int RunSequence(string seqName, double x, double y, double z, double u, double j4, double j6, int runMode, ref string[] results)
		{
			string[] reply;
			int ret = Call(ECommands.RunSequence, out reply, seqName, x, y, z, u, j4, j6, runMode);
			if (ret == 0)
				results = ToLines(reply[0]);
			return ret;
		}

		public int SetCameraNetworkParams(int cameraNumber, string ipAddress, string ipMask, string ipGateway)
		{
			return Call(ECommands.SetCameraNetworkParams, cameraNumber, ipAddress, ipMask, ipGateway);
		}

		public int ShowModel(string seqName, string objName, double zoom, int xOffset, int yOffset)
		{
			return Call(ECommands.ShowModel, seqName, objName, zoom, xOffset, yOffset);
		}

		public int LoadSequence(string seqName, string path)
		{
			return Call(ECommands.LoadSequence, seqName, path);
		}

		/// <summary>
		/// The image bytes are copied into data.
		/// </summary>
		public int GetVideo(int projectNumber, int projectCameraNumber, int cameraNumber, string seqName, bool takePicture, int displayWidth, int displayHeight, int xOffset, int yOffset, double zoom, bool showColor, byte[] data)
		{
			string[] reply;
			int ret = Call(ECommands.GetVideo, out reply, projectNumber, projectCameraNumber, cameraNumber, seqName, takePicture, displayWidth, displayHeight, xOffset, yOffset, zoom, showColor);
			if (ret == 0)
			{
				byte[] bytes = Convert.FromBase64String(reply[0]);
				// Copies no more than fits in data: a longer image is cut off, and a shorter one
				// leaves the rest of data unchanged.
				Buffer.BlockCopy(bytes, 0, data, 0, Math.Min(bytes.Length, data.Length));
			}
			return ret;
		}

		public int CalcWhiteBalance(int cameraNumber, ref int redGain, ref int greenGain, ref int blueGain)
		{
			string[] reply;
			int ret = Call(ECommands.CalcWhiteBalance, out reply, cameraNumber);
			if (ret == 0)
			{
				// The three gains arrive as the first three reply fields, in red, green, blue
				// order.
				redGain = ToInt(reply[0]);
				greenGain = ToInt(reply[1]);
				blueGain = ToInt(reply[2]);
			}
			return ret;
		}

		public int CalcWhiteBalanceEx(int cameraNumber, int mode, ref int redGain, ref int greenGain, ref int blueGain)
		{
			string[] reply;
			int ret = Call(ECommands.CalcWhiteBalanceEx, out reply, cameraNumber, mode);
			if (ret == 0)
			{
				redGain = ToInt(reply[0]);
				greenGain = ToInt(reply[1]);
				blueGain = ToInt(reply[2]);
			}
			return ret;
		}

		public int GetWhiteBalance(int cameraNumber, ref int redGain, ref int greenGain, ref int blueGain)
		{
			string[] reply;
			int ret = Call(ECommands.GetWhiteBalance, out reply, cameraNumber);
			if (ret == 0)
			{
				redGain = ToInt(reply[0]);
				greenGain = ToInt(reply[1]);
				blueGain = ToInt(reply[2]);
			}
			return ret;
		}

		public int SetWhiteBalance(int cameraNumber, int redGain, int greenGain, int blueGain)
		{
			return Call(ECommands.SetWhiteBalance, cameraNumber, redGain, greenGain, blueGain);
		}

		public int StartAsyncGrab(int projectNumber, string seqName, int cameraNumber)
		{
			return Call(ECommands.StartAsyncGrab, projectNumber, seqName, cameraNumber);
		}

		public int VGet(int channel, int projectNumber, string seqName, string objName, int result, int propCode, ref string data, ref int dataSentLen)
		{
			string[] reply;
			int ret = Call(ECommands.VGet, out reply, channel, projectNumber, seqName, objName, result, propCode);
			if (ret == 0)
			{
				data = reply[0];
				// dataSentLen is set to the reply's length in characters.
				dataSentLen = data.Length;
			}
			return ret;
		}

		public int VSet(int channel, int projectNumber, string calOrSeqName, string objName, int propCode, string data, ref int dataSentLen)
		{
			// The length is set before sending, whatever the server then returns; a null value is
			// sent as an empty field and counts as 0.
			dataSentLen = data == null ? 0 : data.Length;
			return Call(ECommands.VSet, channel, projectNumber, calOrSeqName, objName, propCode, data);
		}

		public int VRun(int scriptCmd, int channel, string seqName, double x, double y, double z, double u, double j4, double j6, ref int dataSentLen)
		{
			// VRun always reports 0 sent bytes.
			dataSentLen = 0;
			return Call(ECommands.VRun, scriptCmd, channel, seqName, x, y, z, u, j4, j6);
		}

		public int GetModelInfo(string seqName, string objName, ref int posX, ref int posY, ref int width, ref int height)
		{
			string[] reply;
			int ret = Call(ECommands.GetModelInfo, out reply, seqName, objName);
			if (ret == 0)
			{
				// Position and size arrive as four separate reply fields in this order.
				posX = ToInt(reply[0]);
				posY = ToInt(reply[1]);
				width = ToInt(reply[2]);
				height = ToInt(reply[3]);
			}
			return ret;
		}

		public int SaveModel(int projectNumber, string seqName, string objName, string path)
		{
			return Call(ECommands.SaveModel, projectNumber, seqName, objName, path);
		}

		public int TeachObject(int channel, int projectNumber, string seqName, string objName, bool addSample, bool keepDontCares)
		{
			return Call(ECommands.TeachObject, channel, projectNumber, seqName, objName, addSample, keepDontCares);
		}

		public int Load(int projectNumber, string projectDir, string projectName, bool reloading)
		{
			return Call(ECommands.Load, projectNumber, projectDir, projectName, reloading);
		}

		public int SaveStats()
		{
			return Call(ECommands.SaveStats);
		}

		public int CreateCalib(int channel, int cameraNumber, string calName)
		{
			return Call(ECommands.CreateCalib, channel, cameraNumber, calName);
		}

		public int CreateSequence(int channel, int projectNumber, int cameraNumber, string seqName)
		{
			return Call(ECommands.CreateSequence, channel, projectNumber, cameraNumber, seqName);
		}

		public int DeleteCalibration(int channel, string calName)
		{
			return Call(ECommands.DeleteCalibration, channel, calName);
		}

		public int DeleteSequence(int channel, string seqName)
		{
			return Call(ECommands.DeleteSequence, channel, seqName);
		}

		#endregion

		#region Force sensing

		public int InitForceSensing()
		{
			return Call(ECommands.InitForceSensing);
		}

		/// <summary>
		/// One line per sensor: NIDevice, CalFile, units, the six ranges and the temperature compensation.
		/// </summary>
		public int GetFSConfig(ref string data)
		{
			string[] reply;
			int ret = Call(ECommands.GetFSConfig, out reply);
			if (ret == 0)
				data = reply[0];
			return ret;
		}

		public int SetFSConfig(string data)
		{
			return Call(ECommands.SetFSConfig, data);
		}

		/// <summary>
		/// The calls below work on the sensor chosen with SetFSCurrSensor.
		/// </summary>
		public int SetFSCurrSensor(int sensorNumber)
		{
			return Call(ECommands.SetFSCurrSensor, sensorNumber);
		}

		public int CalibrateForceSensor()
		{
			return Call(ECommands.CalibrateForceSensor);
		}

		/// <summary>
		/// Fills forces with Fx, Fy, Fz, Tx, Ty, Tz.
		/// </summary>
		public int GetForces(double[] forces)
		{
			string[] reply;
			int ret = Call(ECommands.GetForces, out reply);
			if (ret == 0)
			{
				// The values arrive as one comma-separated list in the first reply field.
				string[] items = reply[0].Split(',');
				// Only as many entries are filled as both the reply and the array have; any extra
				// entries of forces keep their values.
				for (int i = 0; i < items.Length && i < forces.Length; i++)
				{
					forces[i] = ToDouble(items[i]);
				}
			}
			return ret;
		}

		public int SetFSTrigger(int axis, double threshold, int compareType)
		{
			return Call(ECommands.SetFSTrigger, axis, threshold, compareType);
		}

		public int ClearFSTrigger()
		{
			return Call(ECommands.ClearFSTrigger);
		}

		public int EnableForceSensingScan(bool enable)
		{
			return Call(ECommands.EnableForceSensingScan, enable);
		}

		#endregion

		#region Fieldbus master

		public int InitFieldbus()
		{
			return Call(ECommands.InitFieldbus);
		}

		/// <summary>
		/// "inputBytes,outputBytes\n" and a line "id,inputBytes,outputBytes\n" for each slave.
		/// </summary>
		public int GetFbusConfig(ref string data)
		{
			string[] reply;
			int ret = Call(ECommands.GetFbusConfig, out reply);
			if (ret == 0)
				data = reply[0];
			return ret;
		}

		public int SetFbusMasterConfig(int inputBytes, int outputBytes, int updateInterval)
		{
			return Call(ECommands.SetFbusMasterConfig, inputBytes, outputBytes, updateInterval);
		}

		public int EnableFbusMasterScan(bool enable)
		{
			return Call(ECommands.EnableFbusMasterScan, enable);
		}

		#endregion
	}
}

/*
 * Serves remote calls from clients over a socket command port and broadcasts server events on a
 * second event port. Start creates a hidden control on the calling thread and starts the accept
 * loop in ServerThread. ServerThread gives each command client its own ClientThread. ClientThread
 * decodes each request and passes it to Execute through that control, so calls run one at a time
 * on the starting thread; Abort is the exception and runs directly. Execute wraps ExecuteCall,
 * which routes each command to the vision, force sensor, fieldbus or controller objects.
 * Background scan threads copy force trigger states and fieldbus bytes to the controller while
 * their flags and m_shutdown allow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using beldaNor;
using jalmeTix;
using ProcessClient;

namespace ProcessServer
{
	/// <summary>
	/// The server end of ProcessClient.ClientIF. It owns the force sensors, the fieldbus master, the
	/// controller link, the command queue and the sockets, answers each ClientIF call on the command port
	/// (one thread per client) and sends server events to the clients of the event port. Calls run one at
	/// a time on the thread that started the server, except Abort, which must reach a running call.
	/// </summary>
	internal class ServerIF
	{
		/// <summary>
		/// Result of a call that failed with an exception; the exception is logged.
		/// </summary>
		private const int ERROR_EXCEPTION = -1;
		/// <summary>
		/// Board number passed to the controller's fieldbus calls on every FieldbusScan round.
		/// </summary>
		private const int FBUS_MASTER_BOARD = 1;
		/// <summary>
		/// Milliseconds ForceSensingScan sleeps between polling rounds over all sensors.
		/// </summary>
		private const int FS_SCAN_INTERVAL = 10;

		/// <summary>
		/// Static, so every instance shares it; the static constructor reads it once per process.
		/// </summary>
		private static bool m_showDebugLog;
		/// <summary>
		/// Set from outside; LogMsg copies it to a local before testing it, so a change between the
		/// test and the use does not matter.
		/// </summary>
		private static frmMain m_mainForm;

		private CVision m_vision;
		private CForceSensors m_forceSensors;
		private FieldbusIF m_fieldbus;
		private CSpel m_spel;
		private CVisCmdQue m_cmdQue;
		private CCVSocketServer m_cmdServer;
		private CCVSocketServer m_eventServer;
		private CCVSlave m_cvSlave;
		/// <summary>
		/// Null until Start. Its handle belongs to the thread that called Start, so Invoke and
		/// BeginInvoke through it run delegates on that thread's message loop.
		/// </summary>
		private Control m_invoker;
		/// <summary>
		/// Set by Shutdown from a client thread. ServerThread and both scan loops test it and stop
		/// once it is true.
		/// </summary>
		private bool m_shutdown;
		/// <summary>
		/// Only SetStartMode writes it.
		/// </summary>
		private int m_startMode;
		private bool m_visionEnabled;
		private bool m_forceSensingEnabled;
		/// <summary>
		/// One-based sensor number that the force sensing calls act on. It starts at 1 and changes
		/// only through SetFSCurrSensor, which does not check it against the sensor count.
		/// </summary>
		private int m_currSensor;
		/// <summary>
		/// Cleared by the matching Enable...Scan call with false; the running loop then ends after
		/// its current round and sleep.
		/// </summary>
		private bool m_fsScan;
		private bool m_fbusScan;
		/// <summary>
		/// The threads are kept so StartScan can see whether a scan is still alive and avoid
		/// starting a second one.
		/// </summary>
		private Thread m_fsScanThread;
		private Thread m_fbusScanThread;
		/// <summary>
		/// Set by SetFbusMasterConfig and read again on every FieldbusScan round, so a new value
		/// takes effect at the next round. Until the call is made they are 0.
		/// </summary>
		private int m_fbusInputBytes;
		private int m_fbusOutputBytes;
		private int m_fbusUpdateInterval;

		static ServerIF()
		{
			// A missing or unreadable setting gives false, because the registry reader turns
			// failures into the default.
			m_showDebugLog = Utils.GetMachineRegistryValue("Process Server", "ShowDebugLog", false);
		}

		/// <summary>
		/// Creates the device objects but opens none of them; force sensors and the fieldbus wait
		/// for their Init calls, and the controller link waits for a scan. The vision handlers
		/// route debug text to the log and critical errors to the event clients.
		/// </summary>
		public ServerIF(CVision vision)
		{
			m_vision = vision;
			m_forceSensors = new CForceSensors();
			m_fieldbus = new FieldbusMasterBoard();
			m_spel = new CSpel();
			m_cmdQue = new CVisCmdQue();
			m_cmdServer = new CCVSocketServer();
			m_eventServer = new CCVSocketServer();
			m_currSensor = 1;
			m_vision.NewDebugMsg += new CVision.NewDebugMsgEventHandler(Vision_NewDebugMsg);
			m_vision.CriticalError += new CVision.CriticalErrorEventHandler(Vision_CriticalError);
		}

		/// <summary>
		/// Machine setting Process Server\ShowDebugLog; the debug window clears it when it is closed.
		/// </summary>
		public static bool ShowDebugLog
		{
			get { return m_showDebugLog; }
			set { m_showDebugLog = value; }
		}

		public static frmMain MainForm
		{
			get { return m_mainForm; }
			set { m_mainForm = value; }
		}

		/// <summary>
		/// Listens on the command and event ports (machine settings Process Server\Port and EventPort,
		/// 50004 and 50005; clients find the server at Process Server\IPAddress, 127.0.0.1). Must be
		/// called on the thread that runs the message loop.
		/// </summary>
		public void Start()
		{
			string ipAddress = Utils.GetMachineRegistryValue("Process Server", "IPAddress", "127.0.0.1");
			int port = Utils.GetMachineRegistryValue("Process Server", "Port", 50004);
			int eventPort = Utils.GetMachineRegistryValue("Process Server", "EventPort", 50005);

			// Reading Handle forces the window handle to be created now, on this thread. Without
			// it, Invoke from client threads would have no handle to marshal through, so Start
			// must run before any call arrives.
			m_invoker = new Control();
			IntPtr handle = m_invoker.Handle;
			m_cmdServer.Init(ipAddress, port);
			m_eventServer.Init(ipAddress, eventPort);
			// Background thread, so it does not keep the process alive after the message loop
			// exits.
			m_cmdServer.ServerThread = new Thread(new ThreadStart(ServerThread));
			m_cmdServer.ServerThread.IsBackground = true;
			m_cmdServer.ServerThread.Start();
			LogMsg(string.Format("Process server started, ports {0} and {1}", port, eventPort));
		}

		#region Sockets

		/// <summary>
		/// Accepts command clients, each served by its own thread, and event clients; on shutdown closes
		/// the ports.
		/// </summary>
		private void ServerThread()
		{
			CCVSocketClient client;
			Thread clientThread;

			// Each pass polls the command port, then the event port. An event client gets no
			// thread of its own; it only stays in m_eventServer.Clients, where SendEvent finds it.
			while (!m_shutdown)
			{
				client = m_cmdServer.Accept();
				if (client != null)
				{
					client.ClientType = ECVClientType.GUI;
					client.FromGUI = true;
					clientThread = new Thread(new ParameterizedThreadStart(ClientThread));
					clientThread.IsBackground = true;
					clientThread.Start(client);
				}
				client = m_eventServer.Accept();
				if (client != null)
				{
					client.ClientType = ECVClientType.Event;
					client.IsEventClient = true;
				}
			}
			// The ports are closed first, then every event client. ToArray takes a copy, so
			// closing a client cannot disturb the enumeration.
			m_cmdServer.Shutdown();
			m_eventServer.Shutdown();
			foreach (CCVSocketClient eventClient in m_eventServer.Clients.ToArray())
			{
				eventClient.Close();
			}
		}

		/// <summary>
		/// Reads requests (two ints: command and payload length, then the payload) and answers each
		/// with the result code and the out values, until the client closes.
		/// </summary>
		private void ClientThread(object param)
		{
			CCVSocketClient client = (CCVSocketClient)param;
			// header[0] is the command number and header[1] the payload length in bytes.
			int[] header = new int[2];
			byte[] data;
			string[] reply = null;
			int ret;

			try
			{
				// Receive returns 0 on success; any other value ends the loop and closes this
				// client.
				while (client.Receive(header) == 0)
				{
					// A zero-length payload skips the second receive and leaves an empty array for
					// SplitFields.
					data = new byte[header[1]];
					if (header[1] > 0 && client.Receive(data) != 0)
						break;
					// Any number casts to the enum; one without a case in ExecuteCall reaches its
					// default branch and is answered with -1.
					ClientIF.ECommands command = (ClientIF.ECommands)header[0];
					string[] fields = ClientIF.SplitFields(data);
					// Abort runs on this client thread because the server thread may be busy
					// inside another call, such as an acquisition, that Abort has to stop. Every
					// other call blocks here until the server thread has run it.
					if (command == ClientIF.ECommands.Abort)
						ret = Execute(command, fields, ref reply);
					else
						ret = (int)m_invoker.Invoke(new Func<int>(delegate { return Execute(command, fields, ref reply); }));
					// reply is captured by the delegate and set inside Execute, which always gives
					// at least one field.
					data = ClientIF.JoinFields(reply);
					// The answer uses the same framing as the request: the result code and byte
					// length, then the bytes.
					client.Send(new int[] { ret, data.Length }, 2);
					client.Send(data, data.Length);
					// Shutdown is answered before the server stops, so the client receives its
					// result before the connection closes.
					if (command == ClientIF.ECommands.Shutdown)
					{
						Shutdown();
						break;
					}
				}
			}
			catch (System.Net.Sockets.SocketException)
			{
			}
			client.Close();
		}

		/// <summary>
		/// Sends an event to every client of the event port.
		/// </summary>
		private void SendEvent(ClientIF.EEventTypes eventType, params object[] args)
		{
			// Each argument becomes one field through ClientIF.ToField. Every client marked
			// IsEventClient gets the event type and byte length, then the bytes. ToArray takes a
			// copy, so clients that connect during a send do not disturb the loop.
			string[] fields = new string[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				fields[i] = ClientIF.ToField(args[i]);
			}
			byte[] data = ClientIF.JoinFields(fields);
			foreach (CCVSocketClient client in m_eventServer.Clients.ToArray())
			{
				if (client.IsEventClient)
				{
					client.Send(new int[] { (int)eventType, data.Length }, 2);
					client.Send(data, data.Length);
				}
			}
		}

		private void Shutdown()
		{
			// Runs on a client thread. BeginInvoke posts Application.Exit to the server thread
			// without waiting, and the exiting message loop ends the background threads with the
			// process.
			m_shutdown = true;
			if (m_spel.IsConnected)
				m_spel.Disconnect();
			m_invoker.BeginInvoke(new MethodInvoker(Application.Exit));
		}

		#endregion

		#region Logging and events

		/// <summary>
		/// Writes to the debug window while it is shown; video commands only when it asks for them.
		/// </summary>
		private void LogMsg(string msg)
		{
			// BeginInvoke posts the text without waiting, so any thread can log without blocking.
			// IsHandleCreated keeps it from posting to a form that is not shown yet.
			frmMain form = m_mainForm;
			if (m_showDebugLog && form != null && form.IsHandleCreated)
				form.BeginInvoke(new Action<string>(form.LogMsg), msg);
		}

		private void Vision_NewDebugMsg(object sender, CVision.NewDebugMsgEventArgs e)
		{
			LogMsg(e.Message);
		}

		private void Vision_CriticalError(object sender, CVision.CriticalErrorEventArgs e)
		{
			// The error reaches the log and every event client, as a ServerEvent whose fields are
			// the CriticalError event id and the error code.
			LogMsg(string.Format("Critical error {0}", e.ErrorCode));
			SendEvent(ClientIF.EEventTypes.ServerEvent, (int)ClientIF.CVEventIDs.CriticalError, e.ErrorCode);
		}

		#endregion

		#region Calls

		/// <summary>
		/// Runs a call on the thread that started the server, as the calls of the command port run.
		/// </summary>
		internal object Invoke(Func<object> call)
		{
			// Blocks the caller until the call has finished on the server thread, so only one call
			// runs there at a time. Needs Start to have run.
			return m_invoker.Invoke(call);
		}

		/// <summary>
		/// The reply defaults to one empty field. An exception is written to standard error and the
		/// debug window and becomes ERROR_EXCEPTION, and a reply is still returned, so the client
		/// always gets fields back. GetVideo is logged only when the form asks for video commands.
		/// Newlines appear as \n, so each entry stays on one line; for example, SetStartMode with
		/// field "2" logs "SetStartMode(2) = 0".
		/// </summary>
		internal int Execute(ClientIF.ECommands command, string[] f, ref string[] reply)
		{
			string[] r = new string[] { "" };
			int ret;

			try
			{
				ret = ExecuteCall(command, f, ref r);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex);
				LogMsg(ex.ToString());
				ret = ERROR_EXCEPTION;
			}
			reply = r;
			if (command != ClientIF.ECommands.GetVideo || (m_mainForm != null && m_mainForm.ShowVideoCmds))
				LogMsg(string.Format("{0}({1}) = {2}", command, string.Join(", ", f).Replace("\n", "\\n"), ret));
			return ret;
		}

		/// <summary>
		/// Carries out one call; out values go into r (r[0] unless a call has several).
		/// </summary>
		private int ExecuteCall(ClientIF.ECommands command, string[] f, ref string[] r)
		{
			// Calls that only store state leave ret at 0, so they always answer success.
			int ret = 0;
			int red = 0, green = 0, blue = 0;
			string data = null;
			CVisionSequence seq;

			// Fields are positional, and some calls skip f[0] (CreateObject reads from f[1]), so
			// the indexes must match the order the client writes. A missing field throws and
			// becomes -1 in Execute.
			switch (command)
			{
				// setup
				case ClientIF.ECommands.SetAppPaths:
					m_vision.AppDriveAndPath = f[0];
					m_vision.AppLogPath = f[1];
					m_forceSensors.AppDriveAndPath = f[0];
					break;
				case ClientIF.ECommands.SetCaptionInfo:
					CCaptions.File = f[0];
					CCaptions.LangID = ClientIF.ToInt(f[1]);
					// Initialize failing gives -1 rather than a code of its own.
					ret = CCaptions.Initialize() ? 0 : ERROR_EXCEPTION;
					break;
				case ClientIF.ECommands.SetErrorMsgInfo:
					CErrorMessages.File = f[0];
					break;
				case ClientIF.ECommands.SetCVParams:
					// Model, serial number and versions are the machine settings Utils already read.
					Utils.CVMode = ClientIF.ToBool(f[0]);
					Utils.CVSlave = ClientIF.ToBool(f[1]);
					break;
				case ClientIF.ECommands.SetStartMode:
					m_startMode = ClientIF.ToInt(f[0]);
					break;
				case ClientIF.ECommands.Shutdown:
					break;
				case ClientIF.ECommands.DisconnectSpel:
					if (m_spel.IsConnected)
						m_spel.Disconnect();
					break;
				case ClientIF.ECommands.Abort:
					m_vision.Cameras.AbortAllAcquires();
					break;
				case ClientIF.ECommands.StartCVSlave:
					// The slave is created and started only once; later StartCVSlave calls do
					// nothing.
					if (m_cvSlave == null)
					{
						m_cvSlave = new CCVSlave(this, m_vision);
						m_cvSlave.Start();
					}
					break;
				case ClientIF.ECommands.EnableVision:
					m_visionEnabled = ClientIF.ToBool(f[0]);
					break;
				case ClientIF.ECommands.EnableOCR:
					foreach (CVisionProject project in m_vision.Projects)
					{
						project.OCREnabled = ClientIF.ToBool(f[0]);
					}
					break;
				case ClientIF.ECommands.EnableForceSensing:
					m_forceSensingEnabled = ClientIF.ToBool(f[0]);
					break;
				case ClientIF.ECommands.IsOCROptionActive:
					r[0] = ClientIF.ToField(Project(ClientIF.ToInt(f[0])).OCREnabled);
					break;

				// vision
				case ClientIF.ECommands.GetAllLocalCameraInfoAsString:
					ret = m_vision.GetAllLocalCameraInfoAsString(ref data);
					r[0] = data;
					break;
				case ClientIF.ECommands.GetLocalCameraInfoAsString:
					ret = m_vision.GetLocalCameraInfoAsString(f[0], ref data);
					r[0] = data;
					break;
				case ClientIF.ECommands.IsLocalCameraActive:
					r[0] = ClientIF.ToField(m_vision.IsLocalCameraActive(ClientIF.ToInt(f[0])));
					break;
				case ClientIF.ECommands.GetDontCarePixels:
				{
					// The first field names the sequence, the second names the object within it.
					CVisionObject obj = m_vision[f[0]][f[1]];
					double orgX = 0, orgY = 0;
					int width = 0, height = 0, byteCount = 0;
					byte[] bytes = null;
					ret = obj.GetModelInfo(ref orgX, ref orgY, ref width, ref height);
					if (ret == 0)
						ret = obj.GetDontCarePixels(ref bytes, ref byteCount);
					if (ret == 0)
					{
						// Rows are the model height and columns its width. The copy takes the
						// smaller of byteCount and the mask size. For example, width 4 and height
						// 3 give 12 cells; if byteCount is 10, the last two stay 0, and extra
						// bytes are dropped.
						byte[,] mask = new byte[height, width];
						Buffer.BlockCopy(bytes, 0, mask, 0, Math.Min(byteCount, mask.Length));
						r[0] = ClientIF.ToField(mask);
					}
					break;
				}
				case ClientIF.ECommands.SetDontCarePixels:
				{
					// The mask is flattened row by row, the layout GetDontCarePixels reads back.
					byte[,] mask = ClientIF.ToMask(f[2]);
					byte[] bytes = new byte[mask.Length];
					Buffer.BlockCopy(mask, 0, bytes, 0, bytes.Length);
					ret = m_vision[f[0]][f[1]].SetDontCarePixels(bytes);
					break;
				}
				case ClientIF.ECommands.GetHistogram:
				{
					int[] histogram = null;
					seq = m_vision[f[0]];
					ret = m_vision.GetHistogram(-1, seq.Camera, f[0], f[1], ref histogram);
					r[0] = ClientIF.ToField(histogram);
					break;
				}
				case ClientIF.ECommands.ArmStrobe:
					ret = m_vision[f[1]].ArmStrobe();
					break;
				case ClientIF.ECommands.ChangeOrder:
					ret = m_vision[f[0]].ChangeOrder(ClientIF.ToIntArray(f[1]));
					break;
				case ClientIF.ECommands.CreateObject:
					ret = m_vision.VCreateObject(ClientIF.ToInt(f[1]), f[2], f[3], (EObjectTypes)ClientIF.ToInt(f[4]));
					break;
				case ClientIF.ECommands.DeleteObject:
					ret = m_vision.VDeleteObject(f[1], f[2]);
					break;
				case ClientIF.ECommands.RestoreSnapshot:
					ret = m_vision[f[0]].RestoreSnapshot();
					break;
				case ClientIF.ECommands.SaveImage:
					ret = m_vision[f[1]].SaveImage(f[2], ClientIF.ToBool(f[3]), true);
					break;
				case ClientIF.ECommands.GetSequenceResults:
					r[0] = ClientIF.ToField(ResultLines(Project(ClientIF.ToInt(f[0]))[f[1]].GetResults()));
					break;
				case ClientIF.ECommands.Snapshot:
					ret = Project(ClientIF.ToInt(f[0]))[f[1]].Snapshot();
					break;
				case ClientIF.ECommands.SetCalData:
					// The second field holds the calibration data as base64. The reader and stream
					// are disposed after loading, and a false result becomes -1.
					using (BinaryReader reader = new BinaryReader(new MemoryStream(Convert.FromBase64String(f[1]))))
					{
						ret = m_vision.CurrentProject.get_Calibs(f[0]).LoadCalData(reader) ? 0 : ERROR_EXCEPTION;
					}
					break;
				case ClientIF.ECommands.SetCurrentProject:
					m_vision.CurrentProject = Project(ClientIF.ToInt(f[0]));
					break;
				case ClientIF.ECommands.LoadConfig:
					ret = m_vision.LoadConfig();
					break;
				case ClientIF.ECommands.ResetStats:
					ret = m_vision.ResetStats(m_vision[f[1]].Camera, f[1], f[2]);
					break;
				case ClientIF.ECommands.RunObject:
				{
					CVisionObject obj = m_vision[f[0]][f[1]];
					ret = obj.Run(ClientIF.ToDouble(f[2]), ClientIF.ToDouble(f[3]), ClientIF.ToDouble(f[4]), ClientIF.ToDouble(f[5]),
						ClientIF.ToDouble(f[6]), ClientIF.ToDouble(f[7]), ClientIF.ToBool(f[8]));
					if (ret == 0)
						r[0] = ClientIF.ToField(ResultLines(obj.GetResults()));
					break;
				}
				case ClientIF.ECommands.RunSequence:
				case ClientIF.ECommands.VRun:
				{
					// VRun carries its sequence name at f[2], RunSequence at f[0]; six robot
					// coordinates follow in both. Only RunSequence returns result lines. A missing
					// sequence returns 7505 at once, with the default empty reply.
					int i = command == ClientIF.ECommands.VRun ? 2 : 0;
					seq = m_vision[f[i]];
					if (seq == null)
						return 7505;
					ret = RunSequence(seq, ClientIF.ToDouble(f[i + 1]), ClientIF.ToDouble(f[i + 2]), ClientIF.ToDouble(f[i + 3]),
						ClientIF.ToDouble(f[i + 4]), ClientIF.ToDouble(f[i + 5]), ClientIF.ToDouble(f[i + 6]));
					if (ret == 0 && command == ClientIF.ECommands.RunSequence)
						r[0] = ClientIF.ToField(ResultLines(seq.GetResults()));
					break;
				}
				case ClientIF.ECommands.SetCameraNetworkParams:
					// The camera is chosen by index; its CameraID and three network fields are
					// passed on. ret stays 0 whatever the update does.
					CVision.MivolixProcessor.UpdateCameraNetworkSettings(m_vision.Cameras[ClientIF.ToInt(f[0])].CameraID, f[1], f[2], f[3]);
					break;
				case ClientIF.ECommands.ShowModel:
					ret = m_vision[f[0]][f[1]].ShowModel(ClientIF.ToDouble(f[2]), ClientIF.ToInt(f[3]), ClientIF.ToInt(f[4]));
					break;
				case ClientIF.ECommands.LoadSequence:
					ret = m_vision[f[0]].Load(f[1]);
					break;
				case ClientIF.ECommands.GetVideo:
				{
					byte[] video = null;
					ret = m_vision.GetVideo(ClientIF.ToInt(f[0]), ClientIF.ToInt(f[1]), ClientIF.ToInt(f[2]), f[3], ClientIF.ToBool(f[4]),
						ClientIF.ToInt(f[5]), ClientIF.ToInt(f[6]), ClientIF.ToInt(f[7]), ClientIF.ToInt(f[8]), ClientIF.ToDouble(f[9]),
						ClientIF.ToBool(f[10]), ref video);
					r[0] = ClientIF.ToField(video);
					break;
				}
				case ClientIF.ECommands.CalcWhiteBalance:
					ret = m_vision.Cameras[ClientIF.ToInt(f[0])].CalcWhiteBalance(ref red, ref green, ref blue);
					// The reply holds three fields in the order red, green, blue.
					r = SetReply(red, green, blue);
					break;
				case ClientIF.ECommands.CalcWhiteBalanceEx:
					ret = m_vision.Cameras[ClientIF.ToInt(f[0])].CalcWhiteBalanceEx(ClientIF.ToInt(f[1]), ref red, ref green, ref blue);
					r = SetReply(red, green, blue);
					break;
				case ClientIF.ECommands.GetWhiteBalance:
					ret = m_vision.Cameras[ClientIF.ToInt(f[0])].GetWhiteBalance(ref red, ref green, ref blue);
					r = SetReply(red, green, blue);
					break;
				case ClientIF.ECommands.SetWhiteBalance:
					ret = m_vision.Cameras[ClientIF.ToInt(f[0])].SetWhiteBalance(ClientIF.ToInt(f[1]), ClientIF.ToInt(f[2]), ClientIF.ToInt(f[3]));
					break;
				case ClientIF.ECommands.StartAsyncGrab:
					// Handled exactly as Snapshot is.
					ret = Project(ClientIF.ToInt(f[0]))[f[1]].Snapshot();
					break;
				case ClientIF.ECommands.VSet:
					ret = m_vision.ServerVSet(ClientIF.ToInt(f[1]), f[2], f[3], ClientIF.ToInt(f[4]), f[5]);
					break;
				case ClientIF.ECommands.VGet:
					ret = m_vision.ServerVGet(ClientIF.ToInt(f[1]), f[2], f[3], ClientIF.ToInt(f[4]), ClientIF.ToInt(f[5]), ref data);
					r[0] = data;
					break;
				case ClientIF.ECommands.GetModelInfo:
				{
					double orgX = 0, orgY = 0;
					int width = 0, height = 0;
					ret = m_vision[f[0]][f[1]].GetModelInfo(ref orgX, ref orgY, ref width, ref height);
					// The origin is truncated toward zero to whole pixels.
					r = SetReply((int)orgX, (int)orgY, width, height);
					break;
				}
				case ClientIF.ECommands.SaveModel:
					ret = Project(ClientIF.ToInt(f[0]))[f[1]][f[2]].SaveModel(f[3]);
					break;
				case ClientIF.ECommands.TeachObject:
					ret = Project(ClientIF.ToInt(f[1]))[f[2]][f[3]].Teach(ClientIF.ToBool(f[4]), ClientIF.ToBool(f[5]));
					break;
				case ClientIF.ECommands.Load:
				{
					CVisionProject project = Project(ClientIF.ToInt(f[0]));
					// Reloading stays set only while Load runs. A false result from Load gives
					// 7525.
					project.Reloading = ClientIF.ToBool(f[3]);
					ret = project.Load(f[1], f[2]) ? 0 : 7525;
					project.Reloading = false;
					break;
				}
				case ClientIF.ECommands.SaveStats:
					ret = m_vision.SaveStats();
					break;
				case ClientIF.ECommands.CreateCalib:
					ret = m_vision.VCreateCalibration(ClientIF.ToInt(f[1]), f[2], "");
					break;
				case ClientIF.ECommands.CreateSequence:
					ret = m_vision.VCreateSequence(ClientIF.ToInt(f[1]), ClientIF.ToInt(f[2]), f[3], "");
					break;
				case ClientIF.ECommands.DeleteCalibration:
					ret = m_vision.VDeleteCalib(f[1]);
					break;
				case ClientIF.ECommands.DeleteSequence:
					ret = m_vision.VDeleteSequence(f[1]);
					break;

				// force sensing
				case ClientIF.ECommands.InitForceSensing:
					ret = m_forceSensors.Initialize();
					break;
				case ClientIF.ECommands.GetFSConfig:
					ret = m_forceSensors.GetConfig(ref data);
					r[0] = data;
					break;
				case ClientIF.ECommands.SetFSConfig:
					ret = m_forceSensors.SetConfig(f[0]);
					break;
				case ClientIF.ECommands.SetFSCurrSensor:
					m_currSensor = ClientIF.ToInt(f[0]);
					break;
				case ClientIF.ECommands.CalibrateForceSensor:
					ret = m_forceSensors.Calibrate(m_currSensor);
					break;
				case ClientIF.ECommands.GetForces:
					ret = m_forceSensors.GetForces(m_currSensor, ref data);
					r[0] = data;
					break;
				case ClientIF.ECommands.SetFSTrigger:
					ret = m_forceSensors.SetTrigger(m_currSensor, ClientIF.ToInt(f[0]), ClientIF.ToDouble(f[1]), ClientIF.ToInt(f[2]));
					break;
				case ClientIF.ECommands.ClearFSTrigger:
					ret = m_forceSensors.ClearTrigger(m_currSensor);
					break;
				case ClientIF.ECommands.EnableForceSensingScan:
					m_fsScan = ClientIF.ToBool(f[0]);
					// A scan thread starts only on true; false clears the flag and lets the
					// running loop finish.
					if (m_fsScan)
						m_fsScanThread = StartScan(m_fsScanThread, new ThreadStart(ForceSensingScan));
					break;

				// fieldbus master
				case ClientIF.ECommands.InitFieldbus:
					ret = m_fieldbus.Initialize();
					break;
				case ClientIF.ECommands.GetFbusConfig:
					ret = m_fieldbus.GetConfigData(ref data);
					r[0] = data;
					break;
				case ClientIF.ECommands.SetFbusMasterConfig:
					// Stored without checks and picked up by FieldbusScan on its next round.
					m_fbusInputBytes = ClientIF.ToInt(f[0]);
					m_fbusOutputBytes = ClientIF.ToInt(f[1]);
					m_fbusUpdateInterval = ClientIF.ToInt(f[2]);
					break;
				case ClientIF.ECommands.EnableFbusMasterScan:
					m_fbusScan = ClientIF.ToBool(f[0]);
					if (m_fbusScan)
						m_fbusScanThread = StartScan(m_fbusScanThread, new ThreadStart(FieldbusScan));
					break;

				default:
					LogMsg(string.Format("{0} is not served", command));
					ret = ERROR_EXCEPTION;
					break;
			}
			return ret;
		}

		internal CVisionProject Project(int projectNumber)
		{
			// Any number below 1 selects the current project; otherwise the numbered project is
			// used.
			return projectNumber < 1 ? m_vision.CurrentProject : m_vision.get_Projects(projectNumber);
		}

		private static string[] SetReply(params int[] values)
		{
			// One field per value, in the order given.
			return Array.ConvertAll(values, v => ClientIF.ToField(v));
		}

		/// <summary>
		/// Result text (lines ending in a newline) as the lines the client reads back.
		/// </summary>
		private static string[] ResultLines(string results)
		{
			// "a\nb\n" gives {"a", "b"}: a trailing newline or a blank line adds no empty entry.
			return results.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// Takes an image (camera or image file) and runs every step with the robot position given.
		/// </summary>
		private int RunSequence(CVisionSequence seq, double x, double y, double z, double u, double j4, double j6)
		{
			int ret;

			// The frame is updated first, so the snapshot and every step use this robot position.
			// Steps run from 1 to Count and stop at the first non-zero result, which is returned.
			// If the snapshot fails, no step runs.
			seq.UpdateFrame(x, y, z, u, j4, j6, false);
			ret = seq.Snapshot();
			for (int i = 1; ret == 0 && i <= seq.Objects.Count; i++)
			{
				ret = seq[i].Run(x, y, z, u, j4, j6, false);
			}
			return ret;
		}

		#endregion

		#region Scans

		/// <summary>
		/// Starts a scan thread unless it still runs; a scan runs while its flag is set. The controller
		/// link is connected first.
		/// </summary>
		private Thread StartScan(Thread thread, ThreadStart scan)
		{
			// A thread that is still alive is kept. Setting the flag again before it has exited
			// leaves that same loop running.
			if (thread != null && thread.IsAlive)
				return thread;
			// The controller link is connected only if it is not already, so the scans can reach
			// the controller.
			if (!m_spel.IsConnected)
				m_spel.ConnectUSB(5000, 1, 0, "", "");
			thread = new Thread(scan);
			thread.IsBackground = true;
			thread.Start();
			return thread;
		}

		/// <summary>
		/// Tells the controller each time a force trigger of a sensor is reached or left.
		/// </summary>
		private void ForceSensingScan()
		{
			// Holds the last reported state per sensor. A missing entry counts as false, so
			// nothing is reported until a trigger is first reached.
			Dictionary<int, bool> reached = new Dictionary<int, bool>();
			bool status = false, hasTrigger = false;

			while (m_fsScan && !m_shutdown)
			{
				for (int sensor = 1; sensor <= m_forceSensors.Count; sensor++)
				{
					// Sensors whose check fails or that have no trigger are skipped, and their
					// last state is kept.
					if (m_forceSensors.CheckTrigger(sensor, ref status, ref hasTrigger) == CErrors.ERROR_OK && hasTrigger)
					{
						bool last;
						reached.TryGetValue(sensor, out last);
						if (status != last)
						{
							m_spel.FSThresholdReached(sensor, status ? 1 : 0);
							LogMsg(string.Format("Force sensor {0} threshold {1}", sensor, status ? "reached" : "left"));
							reached[sensor] = status;
						}
					}
				}
				Thread.Sleep(FS_SCAN_INTERVAL);
			}
		}

		/// <summary>
		/// Every update interval, hands the master's input bytes to the controller and the controller's
		/// output bytes to the master.
		/// </summary>
		private void FieldbusScan()
		{
			byte[] inputs;
			object outputs = null;

			while (m_fbusScan && !m_shutdown)
			{
				// The buffer is sized by the current m_fbusInputBytes on each round. Inputs go to
				// the controller only when the master read returns 0. Outputs go to the master
				// only when the controller returns 0 and hands back a byte array.
				inputs = new byte[m_fbusInputBytes];
				if (m_fieldbus.GetInputBytes(inputs) == 0)
					m_spel.SetFBusInData(FBUS_MASTER_BOARD, m_fbusInputBytes, inputs);
				if (m_spel.GetFBusOutData(FBUS_MASTER_BOARD, m_fbusOutputBytes, ref outputs) == 0 && outputs is byte[])
					m_fieldbus.SetOutputBytes((byte[])outputs);
				// At least 1 ms, so an interval of 0 never leaves the loop without a sleep.
				Thread.Sleep(Math.Max(m_fbusUpdateInterval, 1));
			}
		}

		#endregion
	}
}

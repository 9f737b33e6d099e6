using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using beldaNor;

namespace CVMonitor
{
	/// <summary>
	/// The monitor service of the vision box. It serves the status commands of beldaNor's CCVMonIF
	/// on the TCP port of the setting CVMonitor\Port: each command is one line
	/// "commandID,parameter" and gets one line "status,reply" back (status 0 means done). The LEDs
	/// and the reset/trigger button are reached through CCVIO.
	/// </summary>
	internal class CCVMonitor
	{
		public CCVMonitor()
		{
			this.m_server = new CSocketServer();
			this.m_shutdown = false;
			this.m_triggered = false;
			this.m_showDebugLog = Utils.GetMachineRegistryValue("CVMonitor", "ShowDebugLog", false);
		}

		public bool ShowDebugLog
		{
			get
			{
				return this.m_showDebugLog;
			}
		}

		public frmMain MainForm
		{
			set
			{
				this.m_mainForm = value;
			}
		}

		/// <summary>
		/// Opens the board's I/O and starts listening for clients; false when the port cannot be
		/// opened.
		/// </summary>
		public bool Start()
		{
			int port = Utils.GetMachineRegistryValue("CVMonitor", "Port", CCVMonitor.DEFAULT_PORT);
			this.m_io = new CCVIO();
			try
			{
				this.m_server.Init("", port);
			}
			catch (SocketException ex)
			{
				string msg = string.Format("Cannot listen on port {0}: {1}", port, ex.Message);
				Console.Error.WriteLine(msg);
				this.LogMsg(msg);
				return false;
			}
			this.m_server.ServerThread = new Thread(new ThreadStart(this.ServerLoop));
			this.m_server.ServerThread.IsBackground = true;
			this.m_server.ServerThread.Start();
			this.LogMsg(string.Format("Listening on port {0}{1}", port, this.m_io.Disabled ? ", LEDs and button disabled" : ""));
			return true;
		}

		/// <summary>
		/// Stops the server and its clients, then ends the message loop the program runs.
		/// </summary>
		public void Shutdown()
		{
			this.m_shutdown = true;
			if (this.m_server.ServerThread != null)
			{
				this.m_server.ServerThread.Join();
			}
			this.m_server.Shutdown();
			lock (this.m_server.Clients)
			{
				foreach (CSocketClient client in this.m_server.Clients)
				{
					client.Close();
				}
				this.m_server.Clients.Clear();
			}
			Application.Exit();
		}

		/// <summary>
		/// Accepts clients, each served on its own thread, and between polls latches a press of the
		/// trigger button for GETTRIGGERSTS.
		/// </summary>
		private void ServerLoop()
		{
			int lastID = 0;
			while (!this.m_shutdown)
			{
				CSocketClient client = this.m_server.Accept();
				if (client != null)
				{
					client.ID = ++lastID;
					lock (this.m_server.Clients)
					{
						this.m_server.Clients.Add(client);
					}
					Thread clientThread = new Thread(new ParameterizedThreadStart(this.ClientLoop));
					clientThread.IsBackground = true;
					clientThread.Start(client);
					this.LogMsg(string.Format("Client {0} connected", client.ID));
				}
				if (this.m_io.TriggerBtnOn)
				{
					this.m_triggered = true;
				}
			}
		}

		private void ClientLoop(object obj)
		{
			CSocketClient client = (CSocketClient)obj;
			string line = null;
			try
			{
				while (!this.m_shutdown && client.ReceiveLine(ref line) > 0)
				{
					string reply = this.ExecCommand(line);
					this.LogMsg(string.Format("{0}< {1}", client.ID, line));
					this.LogMsg(string.Format("{0}> {1}", client.ID, reply));
					client.Send(reply + "\r\n");
				}
			}
			catch (Exception)
			{
				// The connection broke, or Shutdown closed it under the read.
			}
			lock (this.m_server.Clients)
			{
				this.m_server.Clients.Remove(client);
			}
			client.Close();
			this.LogMsg(string.Format("Client {0} disconnected", client.ID));
		}

		/// <summary>
		/// Runs one command line and returns its reply line, without the line end.
		/// </summary>
		private string ExecCommand(string line)
		{
			int cmdID;
			int status = CCVMonitor.STS_OK;
			string reply = "";
			int comma = line.IndexOf(',');
			string command = (comma < 0) ? line : line.Substring(0, comma);
			string param = (comma < 0) ? "" : line.Substring(comma + 1);
			if (!int.TryParse(command, out cmdID))
			{
				cmdID = 0;
			}
			try
			{
				switch (cmdID)
				{
					case CCVMonitor.STSCMD_GETHWSTATUS:
						reply = this.GetHWErrCode().ToString();
						break;
					case CCVMonitor.STSCMD_GETTRIGGERSTS:
						// Pressed now or since the last query.
						reply = (this.m_triggered || this.m_io.TriggerBtnOn) ? "1" : "0";
						this.m_triggered = false;
						break;
					case CCVMonitor.STSCMD_SETERRORLED:
						this.m_io.ErrorLEDOn = (param == "1");
						break;
					case CCVMonitor.STSCMD_SETSTATUSLED:
						this.m_io.StatusLEDOn = (param == "1");
						break;
					case CCVMonitor.STSCMD_GETSTATUS:
						// No export runs in the monitor, so its export status stays 0.
						reply = string.Format("{0},{1},{2},{3},{4}", this.m_io.StatusLEDOn ? "1" : "0", this.m_io.ErrorLEDOn ? "1" : "0",
											  this.m_shutdown ? "1" : "0", this.GetHWErrCode(), 0);
						break;
					case CCVMonitor.STSCMD_GETTRIGBTNSTATUS:
						reply = this.m_io.TriggerBtnOn ? "1" : "0";
						break;
					case CCVMonitor.STSCMD_SETNETPARMS:
						status = this.SetNetParams(param, ref reply);
						break;
					default:
						status = CCVMonitor.STS_UNKNOWN_COMMAND;
						reply = "Unknown command " + command;
						break;
				}
			}
			catch (Exception ex)
			{
				status = CCVMonitor.STS_COMMAND_FAILED;
				reply = ex.Message;
			}
			return string.Format("{0},{1}", status, reply);
		}

		/// <summary>
		/// Sets the address of the box's network bridge from "ip,mask,gateway" through the network
		/// command of the setting CVMonitor\NetCommand (netsh, as CVStart uses); the reply is the
		/// command's exit code.
		/// </summary>
		private int SetNetParams(string param, ref string reply)
		{
			IPAddress address;
			string[] parms = param.Split(',');
			if (parms.Length != 3 || !Array.TrueForAll(parms, p => IPAddress.TryParse(p, out address)))
			{
				reply = "Invalid network parameters " + param;
				return CCVMonitor.STS_BAD_PARAMETER;
			}
			ProcessStartInfo info = new ProcessStartInfo
			{
				CreateNoWindow = true,
				UseShellExecute = false,
				FileName = Utils.GetMachineRegistryValue("CVMonitor", "NetCommand", "netsh"),
				// No gateway is written as "none", as CVStart does.
				Arguments = string.Format("interface ip set address \"{0}\" static {1} {2} {3}", "Network Bridge", parms[0], parms[1], parms[2].Replace("0.0.0.0", "none"))
			};
			using (Process p = Process.Start(info))
			{
				p.WaitForExit();
				reply = p.ExitCode.ToString();
			}
			return CCVMonitor.STS_OK;
		}

		/// <summary>
		/// The box's hardware state as one of the codes erc70 shows (0 when all is well): LED control,
		/// sensor access, then errors before warnings of the CPU and system fans, CPU temperature
		/// and battery.
		/// </summary>
		private int GetHWErrCode()
		{
			int cpuTemp = 0;
			int cpuFan = 0;
			int sysFan = 0;
			int battery = 0;
			if (this.m_io.Disabled)
			{
				return CCVMonitor.STS_WARN_NOLED;
			}
			if (this.m_io.GetBoardValue(CCVMonitor.SUSI_ID_HWM_TEMP_CPU, ref cpuTemp) != 0 ||
				this.m_io.GetBoardValue(CCVMonitor.SUSI_ID_HWM_FAN_CPU, ref cpuFan) != 0 ||
				this.m_io.GetBoardValue(CCVMonitor.SUSI_ID_HWM_FAN_SYSTEM, ref sysFan) != 0 ||
				this.m_io.GetBoardValue(CCVMonitor.SUSI_ID_HWM_VOLTAGE_VBAT, ref battery) != 0)
			{
				return CCVMonitor.STS_WARN_NOSENSORACCESS;
			}
			// The board reports tenths of a kelvin.
			cpuTemp = (cpuTemp - 2731) / 10;
			if (cpuFan == 0)
			{
				return CCVMonitor.STS_ERR_CPUFAN;
			}
			if (sysFan == 0)
			{
				return CCVMonitor.STS_ERR_SYSFAN;
			}
			if (cpuTemp >= CCVMonitor.CPUTEMP_ERR)
			{
				return CCVMonitor.STS_ERR_CPUTEMP;
			}
			if (battery < CCVMonitor.BATTVOLTS_ERR)
			{
				return CCVMonitor.STS_ERR_BATTVOLTS;
			}
			if (cpuFan < CCVMonitor.FAN_WARN)
			{
				return CCVMonitor.STS_WARN_CPUFAN;
			}
			if (sysFan < CCVMonitor.FAN_WARN)
			{
				return CCVMonitor.STS_WARN_SYSFAN;
			}
			if (cpuTemp >= CCVMonitor.CPUTEMP_WARN)
			{
				return CCVMonitor.STS_WARN_CPUTEMP;
			}
			if (battery < CCVMonitor.BATTVOLTS_WARN)
			{
				return CCVMonitor.STS_WARN_BATTVOLTS;
			}
			return 0;
		}

		private void LogMsg(string msg)
		{
			frmMain mainForm = this.m_mainForm;
			if (mainForm != null)
			{
				mainForm.LogMsg(msg);
			}
		}

		private static int DEFAULT_PORT = 50010;

		// Commands, numbered as CCVMonIF sends them.
		private const int STSCMD_GETHWSTATUS = 1;
		private const int STSCMD_GETTRIGGERSTS = 2;
		private const int STSCMD_SETERRORLED = 3;
		private const int STSCMD_SETSTATUSLED = 4;
		private const int STSCMD_GETSTATUS = 5;
		private const int STSCMD_GETTRIGBTNSTATUS = 6;
		private const int STSCMD_SETNETPARMS = 7;

		// Reply status.
		private const int STS_OK = 0;
		private const int STS_UNKNOWN_COMMAND = 1;
		private const int STS_BAD_PARAMETER = 2;
		private const int STS_COMMAND_FAILED = 3;

		// Hardware status codes, as erc70 shows them.
		private const int STS_WARN_CPUFAN = 1;
		private const int STS_ERR_CPUFAN = 2;
		private const int STS_WARN_SYSFAN = 3;
		private const int STS_ERR_SYSFAN = 4;
		private const int STS_WARN_CPUTEMP = 5;
		private const int STS_ERR_CPUTEMP = 6;
		private const int STS_WARN_BATTVOLTS = 7;
		private const int STS_ERR_BATTVOLTS = 8;
		private const int STS_WARN_NOSENSORACCESS = 12;
		private const int STS_WARN_NOLED = 13;

		// Board values of the GPIO library (tenths of a kelvin, RPM, millivolts) and their limits.
		private const int SUSI_ID_HWM_TEMP_CPU = 0x00020000;
		private const int SUSI_ID_HWM_VOLTAGE_VBAT = 0x00021008;
		private const int SUSI_ID_HWM_FAN_CPU = 0x00022000;
		private const int SUSI_ID_HWM_FAN_SYSTEM = 0x00022001;
		private const int CPUTEMP_WARN = 80;
		private const int CPUTEMP_ERR = 90;
		private const int FAN_WARN = 1000;
		private const int BATTVOLTS_WARN = 2800;
		private const int BATTVOLTS_ERR = 2500;

		private CSocketServer m_server;

		private CCVIO m_io;

		private frmMain m_mainForm;

		private bool m_showDebugLog;

		private volatile bool m_shutdown;

		private volatile bool m_triggered;
	}
}

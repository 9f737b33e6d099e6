using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using beldaNor;
using jalmeTix;
using ProcessClient;

namespace ProcessServer
{
	/// <summary>
	/// The vision box's network camera end in CV slave mode: the PC side's CNetworkCamera connects to
	/// the command port of a camera channel (machine setting Vision\NetworkCameras\CommandPort, 2300,
	/// plus the channel less one) and sends one line "command,arguments" at a time; each is answered
	/// by a line starting with its result code (or the reply CNetworkCamera reads for it) and carried
	/// out on the server's CVision as the ClientIF call of the same work. The camera's paths
	/// ("/opt/VG/...") lie on the box's drive, the install folder's parent. Commands served: camera
	/// info, project GUID, set, clear and load project, file put and exists, create sequence and
	/// object, VSet, VGet, run sequence and video; the others are answered -1.
	/// </summary>
	internal class CCVSlave
	{
		private const int ERROR_EXCEPTION = -1;
		private const int ERROR_NO_CAMERA = 7529;

		private ServerIF m_server;
		private CVision m_vision;
		private List<CCVSocketServer> m_ports = new List<CCVSocketServer>();

		public CCVSlave(ServerIF server, CVision vision)
		{
			m_server = server;
			m_vision = vision;
		}

		/// <summary>
		/// Listens on the command port of each camera of the box.
		/// </summary>
		public void Start()
		{
			int port = Utils.GetMachineRegistryValue("Vision\\NetworkCameras", "CommandPort", 2300);
			CCVSocketServer server;

			for (int channel = 1; channel <= m_vision.Cameras.Count; channel++)
			{
				server = new CCVSocketServer();
				server.Init("", port + channel - 1);
				m_ports.Add(server);
			}
			Thread thread = new Thread(new ThreadStart(AcceptThread));
			thread.IsBackground = true;
			thread.Start();
		}

		private void AcceptThread()
		{
			CCVSocketClient client;

			while (true)
			{
				for (int i = 0; i < m_ports.Count; i++)
				{
					client = m_ports[i].Accept();
					if (client != null)
					{
						int channel = i + 1;
						CCVSocketClient newClient = client;
						newClient.ClientType = ECVClientType.GUI;
						Thread thread = new Thread(delegate () { ClientThread(newClient, channel); });
						thread.IsBackground = true;
						thread.Start();
					}
				}
			}
		}

		/// <summary>
		/// Answers the client's command lines until it closes. A file is received on this thread, every
		/// other command runs where the server's calls run.
		/// </summary>
		private void ClientThread(CCVSocketClient client, int channel)
		{
			string line = null;
			byte[] reply;

			try
			{
				while (client.ReceiveLine(ref line) > 0)
				{
					string[] f = line.Split(',');
					try
					{
						if ((CNetworkCamera.ECameraCommands)ClientIF.ToInt(f[0]) == CNetworkCamera.ECameraCommands.FilePut)
							reply = PutFile(client, f);
						else
							reply = (byte[])m_server.Invoke(delegate { return Execute(client, channel, f); });
					}
					catch (Exception ex)
					{
						Console.Error.WriteLine(ex);
						reply = Reply(ERROR_EXCEPTION);
					}
					client.Send(reply, reply.Length);
				}
			}
			catch (SocketException)
			{
			}
			client.Close();
		}

		private byte[] Execute(CCVSocketClient client, int channel, string[] f)
		{
			string[] r = null;
			string project = ClientIF.ToField(client.ProjectNumber);
			int ret;

			switch ((CNetworkCamera.ECameraCommands)ClientIF.ToInt(f[0]))
			{
				case CNetworkCamera.ECameraCommands.GetCameraInfo2:
				{
					// The box's model, serial number, firmware version and suffix and the channel's video
					// size; this box (a CV2A) sends no events, has no grab thread and takes no don't cares.
					int cameraNumber = ClientIF.ToInt(f[1]);
					if (cameraNumber < 1 || cameraNumber > m_vision.Cameras.Count)
						return Reply(ERROR_NO_CAMERA);
					CCameraDef def = m_vision.Cameras[cameraNumber].CameraDef;
					return Reply(0, Utils.CVModel, Utils.CVSerial, Utils.CVVersion, Utils.CVVersionSuffix, def.VideoWidth, def.VideoHeight,
						(int)CNetworkCamera.ECVModelType.CV2A, 0, 0, 0);
				}
				case CNetworkCamera.ECameraCommands.GetProjectGUID:
					return Reply(m_vision.get_Projects(ClientIF.ToInt(f[1])).ProjectGUID);
				case CNetworkCamera.ECameraCommands.GUISetProject2:
					client.ProjectNumber = ClientIF.ToInt(f[1]);
					ret = m_server.Execute(ClientIF.ECommands.SetCurrentProject, new string[] { f[1] }, ref r);
					break;
				case CNetworkCamera.ECameraCommands.ClearProject:
					m_vision.get_Projects(ClientIF.ToInt(f[1])).Clear();
					ret = 0;
					break;
				case CNetworkCamera.ECameraCommands.LoadProject:
					// The box loads the .vis file of its ProjectN folder.
					ret = m_server.Execute(ClientIF.ECommands.Load, new string[] { f[1], "", "", "0" }, ref r);
					break;
				case CNetworkCamera.ECameraCommands.FileExists:
					return Reply(File.Exists(LocalPath(f[1])) ? 1 : 0);
				case CNetworkCamera.ECameraCommands.CreateSeq:
				{
					// The sequence takes the project camera that the project maps this channel to.
					int cameraNumber = m_server.Project(client.ProjectNumber).GetProjectCameraNumber(channel);
					ret = m_server.Execute(ClientIF.ECommands.CreateSequence, new string[] { "0", project, ClientIF.ToField(cameraNumber), f[1] }, ref r);
					break;
				}
				case CNetworkCamera.ECameraCommands.CreateObj:
					ret = m_server.Execute(ClientIF.ECommands.CreateObject, new string[] { "0", project, f[1], f[2], f[3] }, ref r);
					break;
				case CNetworkCamera.ECameraCommands.VSet:
					ret = m_server.Execute(ClientIF.ECommands.VSet, new string[] { "0", project, f[1], ObjectName(f[2]), f[3], string.Join(",", f, 4, f.Length - 4) }, ref r);
					break;
				case CNetworkCamera.ECameraCommands.VGet:
					ret = m_server.Execute(ClientIF.ECommands.VGet, new string[] { "0", project, f[1], ObjectName(f[2]), f[3], f[4] }, ref r);
					return (ret == 0) ? Reply(ret, r[0]) : Reply(ret);
				case CNetworkCamera.ECameraCommands.RunSequence:
				{
					// The result code and the number of result lines, then the lines.
					ret = m_server.Execute(ClientIF.ECommands.RunSequence, new string[] { f[1], f[2], f[3], f[4], f[5], f[6], f[7], "3" }, ref r);
					if (ret != 0)
						break;
					string[] lines = ClientIF.ToLines(r[0]);
					return Reply(string.Format("0,{0}\n{1}", lines.Length, string.Join("\n", lines)));
				}
				case CNetworkCamera.ECameraCommands.SendVideo2:
				{
					// The image bytes alone, as many as the client reads: one a pixel in monochrome, else
					// three.
					EVideoColorMode colorMode = (EVideoColorMode)ClientIF.ToInt(f[9]);
					int size = ClientIF.ToInt(f[4]) * ClientIF.ToInt(f[5]) * (colorMode == EVideoColorMode.Monochrome ? 1 : 3);
					ret = m_server.Execute(ClientIF.ECommands.GetVideo, new string[] { f[1], "0", ClientIF.ToField(channel), f[2], f[3], f[4], f[5], f[6], f[7], f[8],
						ClientIF.ToField(colorMode == EVideoColorMode.Color) }, ref r);
					byte[] video = (ret == 0) ? Convert.FromBase64String(r[0]) : new byte[0];
					Array.Resize(ref video, size);
					return video;
				}
				default:
					ret = ERROR_EXCEPTION;
					break;
			}
			return Reply(ret);
		}

		/// <summary>
		/// Receives a file: "*S", then its bytes, then the result code.
		/// </summary>
		private byte[] PutFile(CCVSocketClient client, string[] f)
		{
			byte[] data = new byte[ClientIF.ToInt(f[3])];
			byte[] ready = Reply("*S");

			client.Send(ready, ready.Length);
			if (client.Receive(data) != 0)
				return Reply(ERROR_EXCEPTION);
			File.WriteAllBytes(LocalPath(f[1]), data);
			return Reply(0);
		}

		/// <summary>
		/// A path of the camera ("/opt/VG/Projects/...") on the box's drive.
		/// </summary>
		private string LocalPath(string cameraPath)
		{
			return m_vision.AppDrive + cameraPath;
		}

		/// <summary>
		/// CNetworkCamera sends "0" for no step.
		/// </summary>
		private static string ObjectName(string field)
		{
			return (field == "0") ? "" : field;
		}

		/// <summary>
		/// A reply line: the fields separated by commas.
		/// </summary>
		private static byte[] Reply(params object[] fields)
		{
			return Utils.GetDefaultLangEncoding().GetBytes(string.Join(",", Array.ConvertAll(fields, ClientIF.ToField)) + "\n");
		}
	}
}

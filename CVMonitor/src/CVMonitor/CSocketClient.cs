/*
 * Wraps one connected Socket for line-based text exchange. It sets 60000-byte send and receive
 * buffers and turns off Nagle batching so short replies go out at once. Receive and both Send
 * overloads pass straight to the socket. Once Close has disposed and cleared the socket, or it has
 * disconnected, they return 0 without touching it. Strings are encoded and decoded with the
 * beldaNor default language encoding.
 */
using System;
using System.Net.Sockets;
using System.Text;

namespace CVMonitor
{
	public class CSocketClient
	{
		public CSocketClient(Socket socket)
		{
			this.m_socket = socket;
			socket.ReceiveBufferSize = CSocketClient.MAX_RECV_BUFSIZE;
			this.m_socket.SendBufferSize = CSocketClient.MAX_SEND_BUFSIZE;
			this.m_socket.NoDelay = true;
			this.m_ID = 0;
		}

		public int ID
		{
			get
			{
				return this.m_ID;
			}
			set
			{
				this.m_ID = value;
			}
		}

		public int ReceiveBufferSize
		{
			get
			{
				return CSocketClient.MAX_RECV_BUFSIZE;
			}
		}

		public int SendBufferSize
		{
			get
			{
				return CSocketClient.MAX_SEND_BUFSIZE;
			}
		}

		public CSocketServer Server
		{
			get
			{
				return this.m_server;
			}
			set
			{
				this.m_server = value;
			}
		}

		public void Close()
		{
			if (this.m_socket != null)
			{
				this.m_socket.Close();
				IDisposable socket = this.m_socket;
				if (socket != null)
				{
					socket.Dispose();
				}
				this.m_socket = null;
			}
		}

		public int Receive(byte[] buf, int count)
		{
			int result;
			if (this.m_socket != null && this.m_socket.Connected)
			{
				result = this.m_socket.Receive(buf, count, SocketFlags.None);
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public int ReceiveLine(ref string data)
		{
			byte[] buffer = new byte[4096];
			StringBuilder sb = new StringBuilder();
			data = "";
			int total = 0;
			int result;
			if (this.m_socket != null && this.m_socket.Connected)
			{
				// Peeking leaves any bytes past the line end queued for the next call; a peek of 0
				// means the peer closed.
				int count = this.m_socket.Receive(buffer, SocketFlags.Peek);
				if (count != 0)
				{
					int shortCount;
					bool foundFullLine;
					do
					{
						shortCount = -1;
						foundFullLine = false;
						int k = 0;
						while (k < count)
						{
							if (buffer[k] == 13)
							{
								// Keeps the latest CR so it can be cut from the text. For
								// "ab\r\n", shortCount becomes 2 and count becomes 4: four bytes
								// are consumed, "ab" is returned and the result is 4.
								shortCount = k;
								k++;
							}
							else
							{
								if (buffer[k] == 10)
								{
									count = k + 1;
									if (shortCount < 0)
									{
										shortCount = k;
									}
									foundFullLine = true;
									break;
								}
								k++;
							}
						}
						// Consumes only the scanned bytes. On a full line that is up to and
						// including the LF; otherwise it is the whole peeked chunk, which is
						// appended before peeking again.
						count = this.m_socket.Receive(buffer, count, SocketFlags.None);
						sb.Append(beldaNor.Utils.GetDefaultLangEncoding().GetString(buffer, 0, (foundFullLine ? shortCount : count)));
						total += count;
						if (foundFullLine)
						{
							data = sb.ToString();
							return total;
						}
						count = this.m_socket.Receive(buffer, SocketFlags.Peek);
					}
					while (count != 0);
				}
				// Reached when the peer closes before any LF arrives; partial text is dropped and
				// data stays empty.
				this.m_socket.Close();
				result = 0;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public int Send(byte[] data, int count)
		{
			int sendSize = 0;
			if (this.m_socket != null && this.m_socket.Connected)
			{
				sendSize = this.m_socket.Send(data, count, SocketFlags.None);
			}
			return sendSize;
		}

		public int Send(string data)
		{
			int sendSize = 0;
			if (this.m_socket != null && this.m_socket.Connected)
			{
				byte[] bufData = beldaNor.Utils.GetDefaultLangEncoding().GetBytes(data);
				sendSize = this.m_socket.Send(bufData);
			}
			return sendSize;
		}

		private static int MAX_SEND_BUFSIZE = 60000;

		private static int MAX_RECV_BUFSIZE = 60000;

		private Socket m_socket;

		private int m_ID;

		private CSocketServer m_server;
	}
}

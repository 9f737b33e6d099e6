/*
 * A client socket that runs either on a standard .NET Socket or on the socket calls of an IRCIF,
 * chosen by UseSpelSockets. Set that property before Connect or Create, because every later call
 * branches on it. Incoming bytes are first read into m_recvBytes, and m_recvCount counts the bytes
 * still held there. All Receive overloads go through ReceiveData, which can peek at buffered bytes
 * without consuming them and which throws when a read fails. Sends and receives are split into
 * chunks no larger than the buffer sizes read from the registry.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using beldaNor;

namespace jalmeTix
{

public class CSocketClient
{
	public CSocketClient(IRCIF rcif, SocketType socketType, ProtocolType protocolType)
	{
		m_rcif = rcif;
		m_socket = null;
		m_socketType = socketType;
		m_protocolType = protocolType;
		m_commTimeout = 3000;
		m_useSpelSockets = false;
		m_spelSocket = 0;
		// Both sizes come from the registry and fall back to 60000. The receive size also fixes
		// the length of m_recvBytes, so no single read can request more than that.
		m_maxRecvBufSize = Utils.GetMachineRegistryValue("Vision\\NetworkCameras", "ReceiveBufferSize", 60000);
		m_maxSendBufSize = Utils.GetMachineRegistryValue("Vision\\NetworkCameras", "SendBufferSize", 60000);
		m_noRecvTimeoutError = false;
		m_recvBytes = new byte[m_maxRecvBufSize];
		m_recvCount = 0;
		m_allowEmbeddedReplyCRLF = false;
	}

	public bool AllowEmbeddedReplyCRLF
	{
		get { return m_allowEmbeddedReplyCRLF; }
		set { m_allowEmbeddedReplyCRLF = value; }
	}

	public int CommTimeout
	{
		get { return m_commTimeout; }
		set { 
			// The new timeout goes to the socket that is already open. A socket made later by
			// Connect picks up m_commTimeout there.
			m_commTimeout = value;
			if (m_useSpelSockets) {
				m_rcif.SocketSetRecvTimeout(m_spelSocket, m_commTimeout);
			} else {
				if (m_socket != null) {
					m_socket.ReceiveTimeout = m_commTimeout;
					m_socket.SendTimeout = m_commTimeout;
				}
			}
		}
	}

	public bool EnableBroadcast
	{
		get {
			if (m_useSpelSockets) {
				return false;
			} else {
				if (m_socket == null) {
					return false;
				} else {
					return m_socket.EnableBroadcast;
				}
			}
		}
		set {
			if (m_useSpelSockets) {
				m_rcif.SocketEnableBroadcast(m_spelSocket, value);
			} else {
				if (m_socket != null) {
					m_socket.EnableBroadcast = value;
				}
			}
		}
	}

	public bool NoRecvTimeoutError
	{
		get { return m_noRecvTimeoutError; }
		set { m_noRecvTimeoutError = value; }
	}

	public bool UseSpelSockets
	{
		get { return m_useSpelSockets; }
		set { m_useSpelSockets = value; }
	}

	public int MaxReceiveBufferSize
	{
		get { return m_maxRecvBufSize; }
	}

	public int MaxSendBufferSize
	{
		get { return m_maxSendBufSize; }
	}

	/// <summary>
	/// The standard path uses m_socket, so it needs a socket from Connect first. IPAddress.Parse
	/// throws on a string that is not an address.
	/// </summary>
	public int Bind(string ipAddress, int port)
	{
		int ecode;
		IPEndPoint endPt = null;
		ecode = 0;
		if (m_useSpelSockets) {
			ecode = m_rcif.SocketBind(m_spelSocket, ipAddress, port);
		} else {
			endPt = new IPEndPoint(IPAddress.Parse(ipAddress), port);
			m_socket.Bind(endPt);
		}
		return ecode;
	}

	/// <summary>
	/// Always returns 0. The handle or socket is cleared, so IsConnected reports false afterwards.
	/// </summary>
	public int Close()
	{
		if (m_useSpelSockets) {
			m_rcif.SocketClose(m_spelSocket);
			m_spelSocket = 0;
		} else {
			if (m_socket != null) {
				m_socket.Close();
				m_socket = null;
			}
		}
		return 0;
	}

	/// <summary>
	/// Connects to server:port. The controller socket is created first when there is none; a
	/// standard socket is made here and waits up to CommTimeout for ConnectCallback. A connection
	/// that cannot be made gives 7519 (no connection).
	/// </summary>
	public int Connect(string server, int port)
	{
		int ecode;
		IAsyncResult ar;
		DateTime start;
		ecode = 0;
		m_server = server;
		m_port = port;
		if (m_useSpelSockets) {
			// The IRCIF socket is created only when no handle exists yet, so one created earlier
			// by Create is reused.
			if (m_spelSocket == 0) {
				ecode = Create();
			}
			if (ecode == 0) {
				ecode = m_rcif.SocketConnect(m_spelSocket, server, port);
			}
			if (ecode == 0) {
				m_rcif.SocketSetRecvTimeout(m_spelSocket, m_commTimeout);
				m_rcif.SocketSetSendTimeout(m_spelSocket, m_commTimeout);
			}
		} else {
			try {
				m_socket = new Socket(AddressFamily.InterNetwork, m_socketType, m_protocolType);
				m_socket.ReceiveTimeout = m_commTimeout;
				m_socket.SendTimeout = m_commTimeout;
				m_connected = false;
				ar = m_socket.BeginConnect(new IPEndPoint(IPAddress.Parse(server), port), new AsyncCallback(ConnectCallback), m_socket);
				start = DateTime.Now;
				// Waits in 1 ms sleeps until ConnectCallback sets m_connected or CommTimeout
				// passes. m_connected is static, so it is shared by every instance of this class.
				while (!m_connected && (DateTime.Now - start).TotalMilliseconds < m_commTimeout) {
					System.Threading.Thread.Sleep(1);
				}
				if (!m_connected || !m_socket.Connected) {
					m_socket.Close();
					m_socket = null;
					ecode = 7519;
				}
			} catch (Exception) {
				if (m_socket != null) {
					m_socket.Close();
					m_socket = null;
				}
				ecode = 7519;
			}
		}
		return ecode;
	}

	public int Create()
	{
		int rtn;
		rtn = 0;
		if (m_useSpelSockets) {
			rtn = m_rcif.SocketCreate(AddressFamily.InterNetwork, m_socketType, m_protocolType, ref m_spelSocket);
		}
		return rtn;
	}

	public bool IsConnected()
	{
		if (m_useSpelSockets) {
			if (m_spelSocket == 0) {
				return false;
			} else {
				return m_rcif.SocketIsConnected(m_spelSocket);
			}
		} else {
			if (m_socket == null) {
				return false;
			} else {
				return m_socket.Connected;
			}
		}
	}

	/// <summary>
	/// On the IRCIF path ms is not used. When nothing is buffered, one byte is read and kept in
	/// m_recvBytes, so a later Receive still gets it.
	/// </summary>
	public bool Poll(int ms)
	{
		bool rtn;
		int ecode;
		int bytesRecvd = 0;
		rtn = false;
		ecode = 0;
		if (m_useSpelSockets) {
			if (m_recvCount > 0) {
				rtn = true;
			} else {
				ecode = m_rcif.SocketRecv(m_spelSocket, 0, 1, m_recvCount, m_recvBytes, ref bytesRecvd);
				if (ecode == 0 && bytesRecvd > 0) {
					m_recvCount = m_recvCount + bytesRecvd;
					rtn = true;
				}
			}
		} else {
			rtn = m_recvCount > 0 || m_socket.Poll(ms * 1000, SelectMode.SelectRead);
		}
		return rtn;
	}

	/// <summary>
	/// Fills the whole array in reads of at most m_maxRecvBufSize bytes. Example: 150000 bytes with
	/// a 60000 limit requests 60000, 60000 and then 30000, and repeats any request that returns
	/// fewer bytes.
	/// </summary>
	public int Receive(byte[] data)
	{
		int dataLength;
		int n;
		int rcvlen;
		int bytesRecvd = 0;
		int ecode;
		ecode = 0;
		dataLength = data.Length;
		if (dataLength == 0) {
			return 0;
		}
		n = 0;
		do {
			if (dataLength - n < m_maxRecvBufSize) {
				rcvlen = dataLength - n;
			} else {
				rcvlen = m_maxRecvBufSize;
			}
			ecode = ReceiveData(data, n, rcvlen, SocketFlags.None, ref bytesRecvd);
			if (ecode != 0) {
				break;
			}
			n = n + bytesRecvd;
		} while (n < dataLength);
		return ecode;
	}

	public int Receive(double[] data)
	{
		int dataLength;
		int n;
		int rcvlen;
		byte[] recvBytes = null;
		System.IO.BinaryReader br;
		System.IO.MemoryStream mStream = null;
		int bytesRecvd = 0;
		int ecode;
		int i;
		br = null;
		ecode = 0;
		// Each double takes 8 bytes. They are decoded by BinaryReader, which reads little-endian,
		// only after the whole array has arrived.
		dataLength = data.Length * 8;
		if (dataLength == 0) {
			return 0;
		}
		recvBytes = new byte[dataLength];
		mStream = new System.IO.MemoryStream(recvBytes);
		br = new System.IO.BinaryReader(mStream);
		n = 0;
		do {
			if (dataLength - n < m_maxRecvBufSize) {
				rcvlen = dataLength - n;
			} else {
				rcvlen = m_maxRecvBufSize;
			}
			ecode = ReceiveData(recvBytes, n, rcvlen, SocketFlags.None, ref bytesRecvd);
			if (ecode != 0) {
				break;
			}
			n = n + bytesRecvd;
		} while (n < dataLength);
		if (ecode == 0) {
			for (i = 0; i < data.Length; i++) {
				data[i] = br.ReadDouble();
			}
		}
		return ecode;
	}

	public int Receive(int[] data)
	{
		int dataLength;
		int n;
		int rcvlen;
		byte[] recvBytes = null;
		System.IO.BinaryReader br;
		System.IO.MemoryStream mStream = null;
		int bytesRecvd = 0;
		int ecode;
		int i;
		br = null;
		ecode = 0;
		// Each int takes 4 bytes, decoded as little-endian Int32 once all bytes have arrived.
		dataLength = data.Length * 4;
		if (dataLength == 0) {
			return 0;
		}
		recvBytes = new byte[dataLength];
		mStream = new System.IO.MemoryStream(recvBytes);
		br = new System.IO.BinaryReader(mStream);
		n = 0;
		do {
			if (dataLength - n < m_maxRecvBufSize) {
				rcvlen = dataLength - n;
			} else {
				rcvlen = m_maxRecvBufSize;
			}
			ecode = ReceiveData(recvBytes, n, rcvlen, SocketFlags.None, ref bytesRecvd);
			if (ecode != 0) {
				break;
			}
			n = n + bytesRecvd;
		} while (n < dataLength);
		if (ecode == 0) {
			for (i = 0; i < data.Length; i++) {
				data[i] = br.ReadInt32();
			}
		}
		return ecode;
	}

	/// <summary>
	/// Makes a single read and returns the byte count, which can be smaller than count. The error
	/// code is dropped.
	/// </summary>
	public int Receive(byte[] data, int count)
	{
		int bytesRecvd = 0;
		ReceiveData(data, 0, count, SocketFlags.None, ref bytesRecvd);
		return bytesRecvd;
	}

	/// <summary>
	/// Appends ASCII chunks of up to 256 bytes until the text ends with prompt. It returns the
	/// total number of bytes, not an error code, and ReceiveData reports failures by throwing.
	/// </summary>
	public int Receive(string prompt, ref string reply)
	{
		int rtn;
		byte[] data = null;
		int bytesRecvd = 0;
		int ecode;
		data = new byte[256];
		reply = "";
		rtn = 0;
		while (true) {
			ecode = ReceiveData(data, 0, 256, SocketFlags.None, ref bytesRecvd);
			if (ecode != 0) {
				break;
			}
			reply = reply + System.Text.Encoding.ASCII.GetString(data, 0, bytesRecvd);
			rtn = rtn + bytesRecvd;
			if (reply.EndsWith(prompt)) {
				break;
			}
		}
		return rtn;
	}

	/// <summary>
	/// Reads one line ending in LF. It first peeks at up to 256 bytes to find the LF, then consumes
	/// exactly the bytes through it, so the bytes after the LF stay buffered. It returns the byte
	/// count.
	/// </summary>
	public int Receive(ref string data)
	{
		int bytesPeeked = 0;
		int bytesRecvd = 0;
		int ecode;
		int i;
		byte[] buf = null;
		System.Text.StringBuilder sb = null;
		int rtn;
		bool endFound;
		bool done;
		System.Text.Encoding enc;
		enc = Utils.GetDefaultLangEncoding();
		ecode = 0;
		rtn = 0;
		done = false;
		endFound = false;
		buf = new byte[256];
		sb = new System.Text.StringBuilder();
		while (true) {
			ecode = ReceiveData(buf, 0, 256, SocketFlags.Peek, ref bytesPeeked);
			if (ecode != 0) {
				return ecode;
			}
			// Stops reading when nothing was received.
			if (bytesPeeked == 0) {
				break;
			}
			for (i = 0; i < bytesPeeked; i++) {
				// With embedded CRLF allowed, only an LF not preceded by CR in the same peeked
				// chunk ends the reply, so CRLF pairs stay inside it.
				if (m_allowEmbeddedReplyCRLF) {
					if (buf[i] == 0x0a && !(i > 0 && buf[i - 1] == '\r')) {
						endFound = true;
					} else {
						endFound = false;
					}
				} else {
					if (buf[i] == 0x0a) {
						endFound = true;
					} else {
						endFound = false;
					}
				}
				if (endFound) {
					bytesPeeked = i + 1;
					done = true;
					break;
				}
			}
			ecode = ReceiveData(buf, 0, bytesPeeked, SocketFlags.None, ref bytesRecvd);
			if (ecode != 0) {
				break;
			}
			sb.Append(enc.GetString(buf, 0, bytesRecvd));
			rtn = rtn + bytesRecvd;
			if (done) {
				break;
			}
		}
		if (ecode == 0) {
			if (done) {
				// Only the final LF is removed. Example: "OK\r\n" peeks to an LF at i=3, consumes
				// 4 bytes and yields "OK\r".
				sb.Remove(sb.Length - 1, 1);
			}
			data = sb.ToString();
		}
		return rtn;
	}

	/// <summary>
	/// Returns up to count bytes from the start of m_recvBytes. A peek with data already buffered
	/// returns the buffered bytes without reading. Otherwise the missing count - m_recvCount bytes
	/// are read after the buffered ones. A non-peek read then shifts the rest down. Example: 10
	/// buffered, count 4, no peek, so 4 bytes are copied and the remaining 6 move to the start.
	/// </summary>
	public int ReceiveData(byte[] data, int offset, int count, SocketFlags flags, ref int bytesReceived)
	{
		int i;
		int bytesRecvd = 0;
		int rcvCount = 0;
		int recvStart;
		i = 0;
		if (m_recvCount > 0 && flags == SocketFlags.Peek) {
			bytesReceived = (count > m_recvCount ? m_recvCount : count);
		} else if (count > m_recvCount) {
			recvStart = m_recvCount;
			rcvCount = count - m_recvCount;
			if (m_useSpelSockets) {
				i = m_rcif.SocketRecv(m_spelSocket, 0, rcvCount, recvStart, m_recvBytes, ref bytesRecvd);
				if (m_noRecvTimeoutError) {
					// With NoRecvTimeoutError set, these two IRCIF codes count as success, so an
					// empty read returns 0 bytes instead of failing.
					if (i == 1533 || i == 7519) {
						i = 0;
					}
				}
			} else {
				bytesRecvd = m_socket.Receive(m_recvBytes, recvStart, rcvCount, SocketFlags.None);
			}
			// A read of zero bytes with no error code becomes 7519 unless NoRecvTimeoutError is
			// set.
			if (!m_noRecvTimeoutError && i == 0 && bytesRecvd == 0) {
				i = 7519;
			} else {
				bytesReceived = m_recvCount + bytesRecvd;
				m_recvCount = m_recvCount + bytesRecvd;
			}
		} else {
			bytesReceived = (m_recvCount > count ? count : m_recvCount);
		}
		if (i == 0) {
			System.Array.Copy(m_recvBytes, 0, data, offset, bytesReceived);
		}
		if (i == 0 && flags != SocketFlags.Peek) {
			if (m_recvCount > bytesReceived) {
				System.Array.Copy(m_recvBytes, bytesReceived, m_recvBytes, 0, m_recvCount - bytesReceived);
			}
			m_recvCount = m_recvCount - bytesReceived;
		}
		if (i != 0) {
			// Any nonzero code is thrown, so callers of this method only ever see 0 returned.
			throw new System.Exception($"Error {i} occurred while receiving socket data");
		}
		return i;
	}

	public int ReceiveFrom(ref string data)
	{
		byte[] bBuf = null;
		int bytesRecvd = 0;
		int ecode;
		System.Text.Encoding enc;
		ecode = 0;
		bBuf = new byte[4096];
		enc = Utils.GetDefaultLangEncoding();
		// Only the IRCIF path receives here. Otherwise 0 is returned and data is left unchanged.
		if (m_useSpelSockets) {
			ecode = m_rcif.SocketRecvFrom(m_spelSocket, 0, bBuf.Length, 0, bBuf, ref bytesRecvd);
			if (ecode == 0) {
				data = enc.GetString(bBuf, 0, bytesRecvd);
			}
		}
		return ecode;
	}

	public int Send(byte[] data, int count)
	{
		int i;
		byte[] buf = null;
		int bytesSent;
		int sendLen;
		int ecode;
		ecode = 0;
		bytesSent = 0;
		if (m_useSpelSockets) {
			// A count below m_maxSendBufSize goes out in one call. Larger data is copied into buf
			// in chunks, so 130000 bytes with a 60000 limit are sent as 60000, 60000 and 10000.
			if (count < m_maxSendBufSize) {
				ecode = m_rcif.SocketSend(m_spelSocket, 0, count, data);
				return ecode;
			}
			buf = new byte[m_maxSendBufSize];
			i = 0;
			while (ecode == 0 && i < count) {
				if (count - i < m_maxSendBufSize) {
					sendLen = count - i;
				} else {
					sendLen = m_maxSendBufSize;
				}
				System.Array.Copy(data, i, buf, 0, sendLen);
				ecode = m_rcif.SocketSend(m_spelSocket, 0, sendLen, buf);
				if (ecode != 0) {
					return ecode;
				}
				i = i + sendLen;
			}
		} else {
			bytesSent = m_socket.Send(data, count, SocketFlags.None);
		}
		return ecode;
	}

	/// <summary>
	/// Encodes with the default language encoding and returns the error code from Send(byte[],
	/// int), not a byte count.
	/// </summary>
	public int Send(string data)
	{
		int bytesSent;
		byte[] buf;
		System.Text.Encoding enc;
		buf = null;
		bytesSent = 0;
		enc = Utils.GetDefaultLangEncoding();
		buf = enc.GetBytes(data);
		bytesSent = Send(buf, buf.Length);
		return bytesSent;
	}

	public int SendTo(string ipAddress, int port, byte[] data, int count)
	{
		int ecode;
		IPEndPoint endPt = null;
		ecode = 0;
		if (m_useSpelSockets) {
			ecode = m_rcif.SocketSendTo(m_spelSocket, ipAddress, port, 0, count, data);
		} else {
			endPt = new IPEndPoint(IPAddress.Parse(ipAddress), port);
			m_socket.SendTo(data, endPt);
		}
		return ecode;
	}

	/// <summary>
	/// A refused or closed connection ends here too; Connect then sees the socket not connected.
	/// </summary>
	private static void ConnectCallback(IAsyncResult ar)
	{
		Socket s = null;
		// The flag is set before EndConnect so that Connect stops waiting even when EndConnect
		// throws. Connect then checks m_socket.Connected to tell success from failure.
		m_connected = true;
		s = (Socket)ar.AsyncState;
		try {
			s.EndConnect(ar);
		} catch (Exception) {
		}
	}

	private static int MAX_RECV_BUFSIZE = 60000;
	private static int MAX_SEND_BUFSIZE = 60000;

	private bool m_allowEmbeddedReplyCRLF;
	private static bool m_connected;
	private int m_commTimeout;
	private int m_maxRecvBufSize;
	private int m_maxSendBufSize;
	private bool m_noRecvTimeoutError;
	private int m_port;
	private ProtocolType m_protocolType;
	private beldaNor.IRCIF m_rcif;
	/// <summary>
	/// Bytes read but not yet handed to a caller. They always start at index 0, and m_recvCount
	/// gives their number.
	/// </summary>
	private byte[] m_recvBytes;
	private int m_recvCount;
	private string m_server;
	private Socket m_socket;
	private SocketType m_socketType;
	private int m_spelSocket;
	private bool m_useSpelSockets;
}

} // namespace jalmeTix

/*
 * Wraps one server-side TCP socket together with per-connection metadata such as client type, ID,
 * project number and GUID. The constructor fixes 60000-byte buffers, disables Nagle and sets
 * infinite timeouts, so every receive blocks until data arrives. The Receive overloads either read
 * once or loop until a whole buffer is filled, returning 0 on success or
 * ClientIF.ERROR_NO_CONNECTION on a closed or missing connection. Text goes through the default
 * language encoding. Close releases the socket and unregisters the client from its owning
 * CCVSocketServer.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using beldaNor;
using ProcessClient;
namespace ProcessServer
{
    public class CCVSocketClient
    {
        private static int MAX_RECV_BUFSIZE;
        private static int MAX_SEND_BUFSIZE;
        private ECVClientType m_clientType;
        private int m_ID;
        private string m_computerName;
        private bool m_fromGUI;
        private bool m_isEventClient;
        private string m_projectGUID;
        private int m_projectNumber;
        private CCVSocketServer m_server;
        private Socket m_socket;
        public ECVClientType ClientType
        {
            get { return this.m_clientType; }
            set { this.m_clientType = value; }
        }
        public string ComputerName
        {
            get { return this.m_computerName; }
            set { this.m_computerName = value; }
        }
        public bool FromGUI
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.m_fromGUI; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.m_fromGUI = value; }
        }
        public int ID
        {
            get { return this.m_ID; }
            set { this.m_ID = value; }
        }
        public bool IsEventClient
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.m_isEventClient; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.m_isEventClient = value; }
        }
        public Socket NETSocket
        {
            get { return this.m_socket; }
        }
        public string ProjectGUID
        {
            get { return this.m_projectGUID; }
            set { this.m_projectGUID = value; }
        }
        public int ProjectNumber
        {
            get { return this.m_projectNumber; }
            set { this.m_projectNumber = value; }
        }
        public int ReceiveBufferSize
        {
            get { return MAX_RECV_BUFSIZE; }
        }
        public int SendBufferSize
        {
            get { return MAX_SEND_BUFSIZE; }
        }
        public CCVSocketServer Server
        {
            get { return this.m_server; }
            set { this.m_server = value; }
        }
        /// <summary>
        /// Both sizes start at 60000 and are exposed read-only through ReceiveBufferSize and
        /// SendBufferSize.
        /// </summary>
        static CCVSocketClient()
        {
            MAX_SEND_BUFSIZE = 60000;
            MAX_RECV_BUFSIZE = 60000;
        }
        public CCVSocketClient(Socket socket)
        {
            this.m_socket = socket;
            socket.ReceiveBufferSize = MAX_RECV_BUFSIZE;
            this.m_socket.SendBufferSize = MAX_SEND_BUFSIZE;
            // Disabling Nagle sends small replies immediately; a timeout of 0 means receives and
            // sends block without limit.
            this.m_socket.NoDelay = true;
            this.m_socket.ReceiveTimeout = 0;
            this.m_socket.SendTimeout = 0;
            this.m_computerName = "";
            this.m_fromGUI = false;
            this.m_ID = 0;
            this.m_isEventClient = false;
            this.m_projectNumber = 0;
            this.m_projectGUID = "";
        }
        /// <summary>
        /// Nulling the socket before RemoveClient makes a repeated Close do nothing, so the server
        /// is told only once; with no server set, only the socket is released.
        /// </summary>
        public void Close()
        {
            if (this.m_socket != null)
            {
                this.m_socket.Close();
                IDisposable disposable = this.m_socket;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                this.m_socket = null;
                CCVSocketServer server = this.m_server;
                if (server != null)
                {
                    server.RemoveClient(this);
                    return;
                }
            }
        }
        /// <summary>
        /// Single read of up to maxCount bytes; the count returned may be smaller than requested,
        /// and 0 means the peer closed.
        /// </summary>
        public int Receive(byte[] buf, int maxCount)
        {
            if (this.m_socket != null && this.m_socket.Connected)
            {
                return this.m_socket.Receive(buf, maxCount, SocketFlags.None);
            }
            return ClientIF.ERROR_NO_CONNECTION;
        }
        /// <summary>
        /// Fills the whole int array from the stream in the machine's byte order: for 3 ints it
        /// reads 12 bytes, looping over partial reads, then copies them into buf.
        /// </summary>
        public int Receive(int[] buf)
        {
            if (this.m_socket != null && this.m_socket.Connected)
            {
                int size = buf.Length << 2;
                byte[] bytes = new byte[size];
                int received = 0;
                do
                {
                    int count = this.m_socket.Receive(bytes, received, size - received, SocketFlags.None);
                    // A zero-byte read means the peer closed before the buffer was full; buf is
                    // left untouched and the partial bytes are dropped.
                    if (count == 0)
                    {
                        return ClientIF.ERROR_NO_CONNECTION;
                    }
                    received = count + received;
                }
                while (received < size);
                Buffer.BlockCopy(bytes, 0, buf, 0, size);
                return 0;
            }
            return ClientIF.ERROR_NO_CONNECTION;
        }
        /// <summary>
        /// Same loop as the int overload but reads straight into buf, so after an early close buf
        /// keeps whatever bytes arrived.
        /// </summary>
        public int Receive(byte[] buf)
        {
            if (this.m_socket != null && this.m_socket.Connected)
            {
                int size = buf.Length;
                int received = 0;
                do
                {
                    int count = this.m_socket.Receive(buf, received, size - received, SocketFlags.None);
                    if (count == 0)
                    {
                        return ClientIF.ERROR_NO_CONNECTION;
                    }
                    received = count + received;
                }
                while (received < size);
                return 0;
            }
            return ClientIF.ERROR_NO_CONNECTION;
        }
        /// <summary>
        /// Reads one newline-terminated line without consuming bytes past it: it peeks up to 4096
        /// bytes, finds the first line feed, then receives only through it. For input "AB\nCD" it
        /// receives 3 bytes, returns 3 and sets data to "AB", leaving "CD" queued.
        /// </summary>
        public int ReceiveLine(ref string data)
        {
            byte[] buffer = new byte[4096];
            StringBuilder stringBuilder = new StringBuilder();
            Encoding defaultLangEncoding = Utils.GetDefaultLangEncoding();
            data = "";
            int total = 0;
            bool lineEnd = false;
            if (this.m_socket != null && this.m_socket.Connected)
            {
                int count = this.m_socket.Receive(buffer, SocketFlags.Peek);
                while (count != 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        if (buffer[i] == 10)
                        {
                            count = i + 1;
                            lineEnd = true;
                            break;
                        }
                    }
                    // When this chunk has no line feed, the whole peeked count is consumed and the
                    // loop peeks again.
                    count = this.m_socket.Receive(buffer, count, SocketFlags.None);
                    stringBuilder.Append(defaultLangEncoding.GetString(buffer, 0, count));
                    total = count + total;
                    if (lineEnd)
                    {
                        // Drops the trailing line feed; the returned total still counts it, and a
                        // preceding carriage return is kept.
                        stringBuilder.Remove(stringBuilder.Length - 1, 1);
                        data = stringBuilder.ToString();
                        return total;
                    }
                    count = this.m_socket.Receive(buffer, SocketFlags.Peek);
                }
                // A zero-length peek means the peer closed; the socket is closed and 0 returned,
                // and text read before the close is not placed in data.
                this.m_socket.Close();
                return 0;
            }
            return 0;
        }
        /// <summary>
        /// count is in ints and is turned into bytes before the copy, so sending 2 ints transmits 8
        /// bytes; the result is the byte count sent, or 0 when not connected.
        /// </summary>
        public int Send(int[] data, int count)
        {
            byte[] bytes = new byte[(count <<= 2)];
            int result = 0;
            if (this.m_socket != null && this.m_socket.Connected)
            {
                Buffer.BlockCopy(data, 0, bytes, 0, count);
                result = this.m_socket.Send(bytes, count, SocketFlags.None);
            }
            return result;
        }
        public int Send(byte[] data, int count)
        {
            int result = 0;
            if (this.m_socket != null && this.m_socket.Connected)
            {
                result = this.m_socket.Send(data, count, SocketFlags.None);
            }
            return result;
        }
        /// <summary>
        /// Encodes the whole string and sends it with no terminator added, so a peer reading with
        /// ReceiveLine needs a line feed inside data.
        /// </summary>
        public int Send(string data)
        {
            int result = 0;
            Encoding defaultLangEncoding = Utils.GetDefaultLangEncoding();
            if (this.m_socket != null && this.m_socket.Connected)
            {
                byte[] bytes = defaultLangEncoding.GetBytes(data);
                result = this.m_socket.Send(bytes);
            }
            return result;
        }
    }
}

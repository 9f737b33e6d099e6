/*
 * Wraps a TCP listening socket. Init binds and starts listening, then Accept is called repeatedly
 * to wrap each pending connection in a CSocketClient linked back to this server, and Shutdown
 * closes the listener. Accept needs Init first, because the socket is created there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Net;
using System.Net.Sockets;

namespace CVMonitor
{
    public class CSocketServer
    {
        private List<CSocketClient> m_clients;
        private Boolean m_initialized;
        private int m_port;
        private Socket m_listeningSocket;
        private Thread m_serverThread;

        public CSocketServer()
        {
            m_clients = new List<CSocketClient>();
            m_initialized = false;
            m_listeningSocket = null;
            m_serverThread = null;
        }

        public List<CSocketClient> Clients { get { return m_clients; } }
        public Boolean Initialized { get { return m_initialized; } }
        public int Port { get { return m_port; } }
        public Thread ServerThread { get { return m_serverThread; } set { m_serverThread = value; } }

        public void Init(String ipAddress, int port)
        {
            m_port = port;

            m_listeningSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            // Binds on every local IPv4 interface at the given port.
            IPEndPoint ipLocal = new IPEndPoint(IPAddress.Any, port);

            m_listeningSocket.Bind (ipLocal);
            // The backlog of 1 lets at most one connection wait for Accept; further attempts may
            // be refused until that one is taken.
            m_listeningSocket.Listen(1);

            m_initialized = true;
        }

        public CSocketClient Accept()
        {
            CSocketClient newClient = null;

            // Poll waits 2000 microseconds (2 ms) for a pending connection, so Accept returns null
            // rather than blocking when none arrives, letting a caller loop.
            if (m_listeningSocket.Poll(2000, SelectMode.SelectRead))
            {
                Socket clientSocket = m_listeningSocket.Accept();
                if (clientSocket != null)
                {
                    newClient = new CSocketClient(clientSocket);
                    newClient.Server = this;
                }
            }

            return newClient;
        }

        public void Shutdown()
        {
            if (m_listeningSocket != null)
            {
                m_listeningSocket.Close();
                m_listeningSocket.Dispose();
                // Nulling the field makes a repeated Shutdown call do nothing.
                m_listeningSocket = null;
            }
        }
    }
}

using System.Collections.Generic;
using System.Linq;

using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ProcessServer
{
    /// <summary>
    /// Listens for TCP clients and keeps every accepted client in Clients until the caller removes
    /// it.
    /// </summary>
    public class CCVSocketServer
    {
        // socket clients contained by this server
        private List<CCVSocketClient> m_clients = new List<CCVSocketClient>();

        // server port
        private int m_port;

        // you need a listening socket for the server to accept new clients
        private Socket m_listeningSocket = null;

        // you need a thread to run the server in.
        private Thread m_serverThread = null;

        // use this mutex to prevent invalid changes to the list of clients.
        private Mutex m_clientMutex = new Mutex();

        #region Constructors

        public CCVSocketServer() { }

        #endregion

        #region Public Properties

        public List<CCVSocketClient> Clients
        {
            get { return m_clients; }
        }

        [System.Runtime.CompilerServices.IndexerName("EventClient")]
        public CCVSocketClient this[int projectNumber]
        {
            // Only the server on port 50005 answers; on any other port this always returns null,
            // even when a matching client exists.
            get
            {
                // Gets the first event client corresponding to the selected project number
                if (m_port == 50005)
                {
                    // go through list and find client
                    foreach (CCVSocketClient client in m_clients)
                    {
                        // Returns the first match in accept order, so if a project has several
                        // event clients the later ones are never returned.
                        if (client.ProjectNumber == projectNumber && client.IsEventClient)
                            return client;
                    }
                }

                return null;
            }
        }

        public int Port
        {
            get { return m_port; }
        }

        public Thread ServerThread
        {
            get { return m_serverThread; }
            set { m_serverThread = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Bind throws if the port is already in use, and calling Init twice without Shutdown
        /// leaves the earlier socket open.
        /// </summary>
        public void Init(string ipAddress, int port)
        {
            m_port = port;
            //create a listening socket to listen for remote connections
            m_listeningSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            //Listen on all local addresses
            System.Net.IPEndPoint endPoint = new System.Net.IPEndPoint(IPAddress.Any, m_port);

            //tell which port the socket wants to monitor
            m_listeningSocket.Bind(endPoint);
          
            //tell the listening socket how many pending connections to queue
            m_listeningSocket.Listen(10);
        }

        public CCVSocketClient Accept()
        {
            CCVSocketClient newClient = null;
            // Waits at most 2000 microseconds (2 ms) for a pending connection, so Accept returns
            // null quickly and can be called in a loop.
            if (m_listeningSocket != null && m_listeningSocket.Poll(2000, SelectMode.SelectRead))
            {
                // accept the new connection
                Socket socket = m_listeningSocket.Accept();
                if (socket != null)
                {
                   
                    newClient = new CCVSocketClient(socket);
                    // keep track of who owns this client
                    newClient.Server = this;
                    m_clientMutex.WaitOne();
                    m_clients.Add(newClient);
                    m_clientMutex.ReleaseMutex();
                }
            }
            return newClient;
        }

        /// <summary>
        /// Called by a client when it closes.
        /// </summary>
        public void RemoveClient(CCVSocketClient client)
        {
            m_clientMutex.WaitOne();
            m_clients.Remove(client);
            m_clientMutex.ReleaseMutex();
        }

        /// <summary>
        /// After this, Accept returns null because the socket field is cleared; Init must be called
        /// again to listen.
        /// </summary>
        public void Shutdown()
        {
            // close our listening socket
            if (m_listeningSocket != null)
            {
                m_listeningSocket.Close();
                
                if (m_listeningSocket!=null)
                {
                    m_listeningSocket.Dispose();
                }
                m_listeningSocket = null;
            }
        }

        #endregion
    }
}

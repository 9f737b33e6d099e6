using System.Threading;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;

using beldaNor;

namespace  jalmeTix {

	public class CVisionSequenceLog {
		private static int MAX_ENTRIES = 1000;

		private System.Threading.Mutex m_logMutex;
		private System.Collections.Generic.List<string> m_logEntries;
		private CVision m_vision;

		public CVisionSequenceLog(CVision vision) {
			m_vision = vision;
			m_logMutex = new Mutex();
			m_logEntries = new System.Collections.Generic.List<string>();
		}

		/// <summary>
		/// Adds a time-stamped entry for a sequence; past MAX_ENTRIES the oldest entry is dropped.
		/// </summary>
		public void AddEntry(int projectNumber, int sequenceNumber, string sequenceName, string text) {
			m_logMutex.WaitOne();
			try {
				m_logEntries.Add(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff},{1},{2},{3},{4}",
					System.DateTime.Now, projectNumber, sequenceNumber, sequenceName, text));
				if (m_logEntries.Count > MAX_ENTRIES)
					m_logEntries.RemoveAt(0);
			}
			finally {
				m_logMutex.ReleaseMutex();
			}
		}
	}

	public class CVisServerCmdQue {
		/// <summary>
		/// Command from the sequence tool to the vision server.
		/// </summary>
		public struct SVSQueCommand {
			public int	CommandID;
			public string Command;
			public int Task; 
			public int ProjectNumber;
		}
		
		private System.Collections.Queue m_que=null;
		private Mutex m_queMutex=null;

		public CVisServerCmdQue() {
			m_que=new Queue();
			m_queMutex = new Mutex();
		}

		public int Count {
			get { return m_que.Count; }
		}

		/// <summary>
		/// Queues a command the sequence tool sent to the vision server.
		/// </summary>
		public void AddCmdToQue(int task, int projectNumber, int commandID, string command) {
			SVSQueCommand cmd = new SVSQueCommand();
			cmd.Task = task;
			cmd.ProjectNumber = projectNumber;
			cmd.CommandID = commandID;
			cmd.Command = command;
			m_queMutex.WaitOne();
			try {
				m_que.Enqueue(cmd);
			}
			finally {
				m_queMutex.ReleaseMutex();
			}
		}
	}
}

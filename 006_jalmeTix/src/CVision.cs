using System.Threading;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;

using ecSI;
using ecDI;
using ecCI;
using ecWS;
using ecPylon;
using ecSeqIF;
using ecMotControl;
using ecConvBrd;
using ecCommon;
using beldaNor;
using ecContTuning;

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
	}
}

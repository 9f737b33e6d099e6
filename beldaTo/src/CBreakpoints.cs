/*
 * Keeps the list of breakpoints the user has set, keeps the "RunClearAllBreakpoints" GUI command
 * and the controller in step with it, and tracks whether the list differs from what the controller
 * last received. Program breakpoints are keyed by function, line and document; other kinds are
 * keyed by sequence and object names. Each add or remove goes through UpdateClearBreakPointCmd,
 * which resends the whole list via SendToController when tasks are running, the GUI is running,
 * remote is enabled, or the main form is visible in Program start mode.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ecForce;

namespace beldaTo
{
	/// <summary>
	/// Program breakpoints use funcName, lineNumber and docIndex; the other kinds use seqName and
	/// objName, and SendToController fills in funcName and lineNumber for ForceGuide entries.
	/// </summary>
	internal class SBreakpoint
	{
		public beldaNor.EBreakpointType breakpointType;
		public string seqName;
		public string objName;
		public string funcName;
		public int lineNumber;  //1 based
		public int docIndex;
	}

	internal class CBreakpoints
	{
		public ecCore AppMain;
		private List<SBreakpoint> m_breakpoints;
		/// <summary>
		/// Set by every add and by most removals, and left true by SendToController when the
		/// controller rejects a breakpoint.
		/// </summary>
		private bool m_changed;
		public CBreakpoints(ecCore appMain)
		{
			AppMain = appMain;
			m_breakpoints = new List<SBreakpoint>();
			m_changed = false;
		}

		public System.Collections.Generic.List<SBreakpoint> BreakpointData
		{
			get
			{
				return m_breakpoints;
			}
		}

		public bool Changed
		{
			get
			{
				return m_changed;
			}
			set
			{
				m_changed = value;
			}
		}

		public int Count
		{
			get
			{
				return m_breakpoints.Count;
			}
		}

		public bool HasFGBreakpoints
		{
			get
			{
				foreach (SBreakpoint breakpointData in m_breakpoints)
				{
					if (breakpointData.breakpointType == beldaNor.EBreakpointType.ForceGuide)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// A call that matches an existing Program breakpoint changes nothing, so duplicates never
		/// enter the list.
		/// </summary>
		public void AddBreakpoint(string funcName, int lineNumber, int docIndex)
		{
			SBreakpoint objBreakpoint = new SBreakpoint();

			if (!BreakpointExists(funcName, lineNumber, docIndex))
			{
				objBreakpoint.breakpointType = beldaNor.EBreakpointType.Program;
				objBreakpoint.funcName = funcName;
				objBreakpoint.lineNumber = lineNumber;
				objBreakpoint.docIndex = docIndex;
				m_breakpoints.Add(objBreakpoint);
				m_changed = true;
				UpdateClearBreakPointCmd();
			}
		}

		public void AddBreakpoint(beldaNor.EBreakpointType breakPointType, string seqName, string objName)
		{
			SBreakpoint objBreakpoint = new SBreakpoint();

			if (!BreakpointExists(breakPointType, seqName, objName))
			{
				objBreakpoint.breakpointType = breakPointType;
				objBreakpoint.seqName = seqName;
				objBreakpoint.objName = objName;
				m_breakpoints.Add(objBreakpoint);
				m_changed = true;
				UpdateClearBreakPointCmd();
			}
		}

		public bool BreakpointExists(string funcName, int lineNumber, int docIndex)
		{
			foreach (SBreakpoint breakpointData in m_breakpoints)
			{
				if (breakpointData.breakpointType == beldaNor.EBreakpointType.Program &&
					breakpointData.funcName == funcName &&
					breakpointData.lineNumber == lineNumber &&
					breakpointData.docIndex == docIndex)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Matches on type as well, so the same sequence and object can hold one breakpoint per
		/// type.
		/// </summary>
		public bool BreakpointExists(beldaNor.EBreakpointType breakpointType, string seqName, string objName)
		{
			foreach (SBreakpoint breakpointData in m_breakpoints)
			{
				if (breakpointData.breakpointType == breakpointType &&
					breakpointData.seqName == seqName &&
					breakpointData.objName == objName)
				{
					return true;
				}
			}
			return false;
		}

		public void ClearAllBreakpoints()
		{
			for (int i = m_breakpoints.Count - 1; i >= 0; i--)
			{
				m_breakpoints.RemoveAt(i);
			}
			m_changed = true;

			// The ForceGuide and debugger sides are cleared here too, not only the local list.
			AppMain.ForceGuide.ClearAllBreakpoints();
			AppMain.Debugger.ClearAllBreakpoints();
			ecCore tempLocal_AppMain = this.AppMain;
			if (tempLocal_AppMain.Controller.TasksRunning 
				|| (tempLocal_AppMain.MainForm.Visible && AppMain.StartMode == beldaNor.EStartMode.Program))
			{
				// With the list now empty, this only runs the controller's ClearBreakpoints and
				// sets nothing.
				SendToController();
			}
			AppMain.EnableGUICommand("RunClearAllBreakpoints", false);
		}

		/// <summary>
		/// Iterates backwards so RemoveAt does not shift entries that are still to be checked.
		/// </summary>
		public void ClearFGBreakpoints()
		{
			for (int i = m_breakpoints.Count - 1; i >= 0; i--)
			{
				if (m_breakpoints[i].breakpointType == beldaNor.EBreakpointType.ForceGuide)
				{
					m_breakpoints.RemoveAt(i);
				}
			}
		}

		public void RemoveBreakpoint(int lineNumber, int docIndex)
		{
			// The break right after Remove matters: continuing a foreach over a list that was just
			// modified would throw.
			foreach (SBreakpoint breakpointData in m_breakpoints)
			{
				if (breakpointData.breakpointType == beldaNor.EBreakpointType.Program &&
					breakpointData.lineNumber == lineNumber &&
					breakpointData.docIndex == docIndex)
				{
					m_breakpoints.Remove(breakpointData);
					break;
				}
			}
			// Marked changed even when no breakpoint matched.
			m_changed = true;
			UpdateClearBreakPointCmd();
		}

		public void RemoveBreakpoint(beldaNor.EBreakpointType breakpointType, string seqName, string objName)
		{
			foreach (SBreakpoint breakpointData in m_breakpoints)
			{
				if (breakpointData.breakpointType == breakpointType &&
					breakpointData.seqName == seqName &&
					breakpointData.objName == objName)
				{
					m_breakpoints.Remove(breakpointData);
					m_changed = true;
					break;
				}
			}
			UpdateClearBreakPointCmd();
		}

		public void RemoveDocBreakpoints(int docIndex)
		{
			// Walks backwards because several entries can match the same document.
			for (int i = m_breakpoints.Count - 1; i >= 0; i--)
			{
				if (m_breakpoints[i].breakpointType == beldaNor.EBreakpointType.Program &&
					m_breakpoints[i].docIndex == docIndex)
				{
					m_breakpoints.RemoveAt(i);
				}
			}
			m_changed = true;
		}

		public int SendToController()
		{
            int linenumber = 0;
            int funcIndex = 0;
            string funcName = null;
            int startLine = 0;
            int endLine = 0;
			object funcData = null;
			int flags = 0;

			// The controller is cleared and then the whole list is resent, rather than sent as
			// differences.
			AppMain.Controller.ClearBreakpoints();
			foreach (SBreakpoint breakpointData in m_breakpoints)
			{
				if (breakpointData.breakpointType != beldaNor.EBreakpointType.ForceGuide)
				{
					linenumber = breakpointData.lineNumber;
                    // For non-ForceGuide entries, the stored line is used and only funcIndex is
                    // looked up from the function name.
                    AppMain.Parser.SpelParser.GetFunctionNameInfo(breakpointData.funcName, ref funcIndex, ref funcName, ref startLine, ref endLine, ref funcData);
				}
				else
				{
                    ecForce.CFGSequence objSequence = AppMain.ForceGuide.Force.get_Sequences(breakpointData.seqName);
					if (objSequence == null)
					{
						// Entries whose sequence or object no longer exists are skipped and are
						// not sent.
						continue;
					}

                    ecForce.CFGObject objSequenceObject = objSequence.get_Objects(breakpointData.objName);
					if (objSequenceObject == null)
					{
						continue;
					}
					// linenumber is passed in the start-line slot, so a ForceGuide breakpoint
					// lands on the first line of the object's function, and that line is written
					// back into the entry.
					AppMain.Parser.SpelParser.GetFunctionNameInfo(objSequenceObject.ObjFuncName, ref funcIndex, ref funcName, ref linenumber, ref endLine, ref funcData);
					breakpointData.funcName = objSequenceObject.ObjFuncName;
					breakpointData.lineNumber = linenumber;  // 1 based
				}

                flags = AppMain.Controller.SetBreakpoint(funcIndex, linenumber, true);
				// A nonzero result stops the loop. For example, with three breakpoints where the
				// second returns 5, the third is never sent, Changed stays true, and 5 is
				// returned.
				if (flags != 0)
				{
					break;
				}
			}
			// Reset here only when the controller now matches the list.
			m_changed = flags != 0;
			return flags;
		}

		private void UpdateClearBreakPointCmd()
		{
			// The clear command is enabled exactly when at least one breakpoint exists.
			if (m_breakpoints.Count > 0)
			{
				AppMain.EnableGUICommand("RunClearAllBreakpoints", true);
			}
			else
			{
				AppMain.EnableGUICommand("RunClearAllBreakpoints", false);
			}

			ecCore tempLocal_AppMain = this.AppMain;
			if (tempLocal_AppMain.Controller.TasksRunning
                || tempLocal_AppMain.RunningGUI
                || tempLocal_AppMain.RunWindow.RemoteEnabled
                || (tempLocal_AppMain.MainForm.Visible && AppMain.StartMode == beldaNor.EStartMode.Program))
			{
				SendToController();
			}
		}
	}
}

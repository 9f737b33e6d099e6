using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;


namespace jalmeTix
{
	/// <summary>
	/// Undo actions class.
	/// </summary>
	public class CUndoActions
	{
		private bool			m_addActionDisabled;
		
		/// <summary>
		/// Undo actions.
		/// </summary>
		private List<CUndoAction>	m_undoActions;
		
		/// <summary>
		/// Index, next undo action in m_undoActions array list.
		/// </summary>
		private int				m_undoIndex;

		private CVision			m_vision;
		
		/// <summary>
		/// If true, no undo actions are recorded.
		/// </summary>
		private bool			m_undoDisabled;
		
		/// <summary>
		/// Synchronizes access to the undo actions across threads.
		/// </summary>
		private Mutex			m_undoMutex;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CUndoActions(
			CVision vision)
		{
			m_vision = vision;
			m_undoMutex = new Mutex();
			m_undoActions = new List<CUndoAction>();
			m_undoDisabled = false;

			m_undoIndex = 0;
			m_addActionDisabled = false;
		}
		
		/// <summary>
		/// If true, ignore further add calls.
		/// </summary>
		public bool AddActionDisabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_addActionDisabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_addActionDisabled = value;
			}
		}
		
		/// <summary>
		/// True if redo actions are in the collection.
		/// </summary>
		public bool HasRedoActions
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool	rtnHasRedo = false;
				Exception	exc = null;
				try
				{
					// Errors are logged and not rethrown, so callers get false for these checks
					// when the list cannot be read.
					m_undoMutex.WaitOne();
					rtnHasRedo = (m_undoIndex < m_undoActions.Count) ? true : false;
				}
				catch (Exception e)
				{
					exc = e;
					m_vision.RCIF.LogError(exc);
				}
				finally
				{
					// Release runs even after an error, but if WaitOne itself failed the mutex is
					// not held and releasing it throws from the finally block.
					m_undoMutex.ReleaseMutex();
				}
				return rtnHasRedo;
			}
		}
		
		/// <summary>
		/// True if undo actions are in the collection.
		/// </summary>
		public bool HasUndoActions
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool	rtnHasUndo = false;
				Exception	exc = null;
				try
				{
					m_undoMutex.WaitOne();
					rtnHasUndo = (m_undoIndex > 0) ? true : false;
				}
				catch (Exception e)
				{
					exc = e;
					m_vision.RCIF.LogError(exc);
				}
				finally
				{
					m_undoMutex.ReleaseMutex();
				}
				return rtnHasUndo;
			}
		}

		public bool UndoDisabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_undoDisabled;
			}
			
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_undoDisabled = value;
			}
		}
		
		/// <summary>
		/// Add undo action to list - delete or copy exist's but not add.
		/// </summary>
		public void Add(
			EUndoActions action,
			CVisionObject visObject)
		{
			CUndoAction	undoAction=null;
			
			undoAction = new CUndoAction();
			// The check comes after the action is built, so an action is made and then thrown away
			// while recording is off.
			if ((m_undoDisabled == true) || (m_addActionDisabled == true))
				return;

			undoAction.Action = action;
			// Deletes and copies store a copy of the object made through its own sequence, not a
			// reference, so later edits to the live object do not change the recorded state.
			visObject.Sequence.CreateCopyObject(visObject, ref undoAction.VisObject);

			Add(undoAction);
			return;
		}
		
		/// <summary>
		/// Add undo action to list - delete or copy exist's but not add.
		/// </summary>
		public void Add(
			CUndoAction	undoAction)
		{
			Exception	exc = null;
			// Either flag stops recording here too, so actions built elsewhere are also ignored
			// while recording is off.
			if ((m_undoDisabled == true) || (m_addActionDisabled == true))
				return;
			try
			{
				m_undoMutex.WaitOne();
				// Recording a new action drops every redo entry past the cursor. With 5 entries
				// and m_undoIndex at 3, entries 3 and 4 are removed before the new one goes in at
				// index 3.
				m_undoActions.RemoveRange(m_undoIndex, (m_undoActions.Count - m_undoIndex));
				m_undoActions.Add(undoAction);
				// The cursor always ends just past the newest entry after an add, so nothing can
				// be redone until an undo has been taken.
				m_undoIndex = m_undoActions.Count;
			}
			catch (Exception e)
			{
				exc = e;
				m_vision.RCIF.LogError(exc);
			}
			finally
			{
				m_undoMutex.ReleaseMutex();
			}
			return;
		}
		
		/// <summary>
		/// Add change cal property action to the undo list.
		/// </summary>
		public void AddChangeCalProperty(
			CCalib		visCal,
			EVisionProps	propCode,
			object		oldValue,
			object		newValue)
		{
			CUndoAction	undoAction=null;

			undoAction = new CUndoAction();
			if ((m_undoDisabled == true) || (m_addActionDisabled == true))
				return;

			undoAction.Action = EUndoActions.ChangeCalProperty;
			undoAction.CalibNumber = visCal.CalibNumber;
			undoAction.PropCode = propCode;
			undoAction.OldValue = oldValue;
			undoAction.NewValue = newValue;

			Add(undoAction);
			return;
		}

		/// <summary>
		/// Add change object property action to the undo list.
		/// </summary>
		public void AddChangeObjProperty(
			CVisionObject	visObject,
			EVisionProps	propCode,
			object		oldValue,
			object		newValue)
		{
			CUndoAction	undoAction=null;

			undoAction = new CUndoAction();
			if ((m_undoDisabled == true) || (m_addActionDisabled == true))
				return;

			undoAction.Action = EUndoActions.ChangeObjProperty;
			// Property changes keep a reference to the live object together with its old and new
			// values, unlike deletes and copies which keep a copy.
			undoAction.VisObject = visObject;
			undoAction.PropCode = propCode;
			undoAction.OldValue = oldValue;
			undoAction.NewValue = newValue;

			Add(undoAction);
			return;
		}
		
		/// <summary>
		/// Add change sequence property action to the undo list.
		/// </summary>
		public void AddChangeSeqProperty(
			CVisionSequence	visSeq,
			EVisionProps	propCode,
			object		oldValue,
			object		newValue)
		{
			CUndoAction	undoAction=null;

			undoAction = new CUndoAction();
			if ((m_undoDisabled == true) || (m_addActionDisabled == true))
				return;

			undoAction.Action = EUndoActions.ChangeSeqProperty;
			undoAction.SequenceNumber = visSeq.SequenceNumber;
			undoAction.PropCode = propCode;
			undoAction.OldValue = oldValue;
			undoAction.NewValue = newValue;

			Add(undoAction);
			return;
		}
		
		public void AddChangeStepPosition(
			CVisionSequence	visSeq,
			int			oldStepNumber,
			int			newStepNumber)
		{
			CUndoAction	undoAction=null;

			undoAction = new CUndoAction();
			if ((m_undoDisabled == true) || (m_addActionDisabled == true))
				return;

			undoAction.Action = EUndoActions.ChangeStepPosition;
			undoAction.SequenceNumber = visSeq.SequenceNumber;
			undoAction.OldStepNumber = oldStepNumber;
			undoAction.NewStepNumber = newStepNumber;

			Add(undoAction);
			return;
		}
		/// <summary>
		/// Add change object window property action to the undo list.
		/// </summary>
		public void AddChangeWindow(
			CVisionObject	visObject,
			EVisionProps	propCode,
			CVisWindow		oldWin,
			CVisWindow		newWin)
		{
			CUndoAction	undoAction=null;

			undoAction = new CUndoAction();
			if ((m_undoDisabled == true) || (m_addActionDisabled == true))
				return;

			undoAction.Action = EUndoActions.ChangeObjWindow;
			undoAction.VisObject = visObject;
			undoAction.PropCode = propCode;
			undoAction.OldWin = oldWin;
			undoAction.NewWin = newWin;

			Add(undoAction);
			return;
		}
		

		/// <summary>
		/// Get next redo action to perform.
		/// </summary>
		/// <returns>next action, or null if none</returns>
		public CUndoAction GetNextRedoAction()
		{
			CUndoAction	undoAction = null;
			Exception	exc = null;

			try
			{
				m_undoMutex.WaitOne();
				// Redo hands back the entry at the cursor and then moves the cursor forward, the
				// mirror of undo, so calling undo then redo returns the same action.
				if (m_undoIndex < m_undoActions.Count)
				{
					undoAction = m_undoActions[m_undoIndex];
                        m_undoIndex++;
				}
			}
			catch (Exception e)
			{
				exc = e;
				m_vision.RCIF.LogError(exc);
			}
			finally
			{
				m_undoMutex.ReleaseMutex();
			}
			// A null result means there is nothing left to redo, or an error was logged.
			return undoAction;
		}

		/// <summary>
		/// Get next undo action to perform.
		/// </summary>
		public CUndoAction GetNextUndoAction()
		{
			CUndoAction	undoAction = null;
			Exception	exc = null;

			try
			{
				m_undoMutex.WaitOne();
				if (m_undoIndex > 0)
				{
					// Undo moves the cursor back first and then reads, so with m_undoIndex at 3 it
					// returns entry 2 and leaves the index at 2, ready for a redo of that same
					// entry.
					m_undoIndex--;
					undoAction = m_undoActions[m_undoIndex];
				}
			}
			catch (Exception e)
			{
				exc = e;
				m_vision.RCIF.LogError(exc);
			}
			finally
			{
				m_undoMutex.ReleaseMutex();
			}
			return undoAction;
		}
		
		/// <summary>
		/// Remove all undo actions.
		/// </summary>
		public void RemoveAll()
		{
			Exception	exc = null;

			try
			{
				m_undoMutex.WaitOne();
				m_undoActions.Clear();
				// Clearing the list also resets the cursor, so both undo and redo report empty
				// afterwards.
				m_undoIndex = 0;
			}
			catch (Exception e)
			{
				exc = e;
				m_vision.RCIF.LogError(exc);
			}
			finally
			{
				m_undoMutex.ReleaseMutex();
			}
		}
	}
}

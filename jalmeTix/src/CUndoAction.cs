/*
 * Holds one recorded edit as public fields; only the fields that suit Action are filled, such as
 * step numbers for a step move.
 */
using System;


namespace jalmeTix
{
	/// <summary>
	/// Undo action class.
	/// </summary>
	public class CUndoAction
	{
        public int			OldStepNumber;
        public int			NewStepNumber;
        public int			SequenceNumber;
        public int			CalibNumber;
        public EUndoActions	Action;
        public CVisionObject	VisObject;
		public EVisionProps	PropCode;
        public object			OldValue;
        public object			NewValue;
		public CVisWindow		OldWin;
		public CVisWindow		NewWin;

		/// <summary>
		/// Starts as Action None with zero numbers and null objects.
		/// </summary>
		public CUndoAction()
		{
			Action = EUndoActions.None;
			VisObject = null;
		
			OldStepNumber = 0;
			NewStepNumber = 0;
			SequenceNumber = 0;
			CalibNumber = 0;
			OldValue = null;
			NewValue = null;
		}
	}
}

namespace beldaNor
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Event argument struct for an action document's ClipboardChanged event.
	/// </summary> 
	public class ClipboardChangedEventArgs : EventArgs
	{
		//----------------------------------------------
		// * Constructor *
		//----------------------------------------------
		//
		public ClipboardChangedEventArgs([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool canCopyCut, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool canPaste)
		{
			// Both flags come straight from the caller. They describe command state at the moment
			// the event was raised, not a live query.
			CanCopyCut = canCopyCut;
			CanPaste = canPaste;
		}

		/// <summary>
		/// Returns true if the Cut/Copy option should be enabled.
		/// </summary> 
		public bool CanCopyCut;

		/// <summary>
		/// Returns true if the Paste option should be enabled.
		/// </summary> 
		public bool CanPaste;
	}

	/// <summary>
	/// Event argument struct for a Undo events.
	/// </summary> 
	public class UndoEventArgs : EventArgs
	{
		//----------------------------------------------
		// * Constructor *
		//----------------------------------------------
		//
		public UndoEventArgs([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool canUndo, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool canRedo)
		{
			// The two flags are independent, so a handler must enable undo and redo separately.
			CanUndo = canUndo;
			CanRedo = canRedo;
		}

		/// <summary>
		/// Returns true if the undo option should be enabled.
		/// </summary> 
		public bool CanUndo;

		/// <summary>
		/// Returns true if the redo option should be enabled.
		/// </summary> 
		public bool CanRedo;
	}
}

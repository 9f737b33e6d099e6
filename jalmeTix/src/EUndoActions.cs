namespace jalmeTix
{
	public enum EUndoActions
	{
		/// <summary>
		/// None is 0, so a default value means no action. The rest follow as 1 to 13 in declaration
		/// order.
		/// </summary>
		None,
		CopyText,
		CutText,
		PasteText,
		AddObject,
		DeleteObject,
		CopyObject,
		CutObject,
		PasteObject,
		ChangeSeqProperty,
		ChangeObjProperty,
		ChangeObjWindow,
		ChangeCalProperty,
		ChangeStepPosition
	}
}

/*
 * A base user control whose virtual members do nothing or return fixed defaults, so a host can
 * drive any derived vision view through one set of calls (edit commands, clipboard, undo and redo,
 * closing, resizing, robot updates) while each derived control overrides only what it supports.
 * Three events, for user close, clipboard change and undo change, live in private delegate fields
 * with synchronized add and remove, and derived classes fire them through the protected raise_
 * methods. Vision, MdiMode and RefreshOnActivate are public fields that nothing in this class
 * reads.
 */
namespace jalmeTix
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	public class ctlVisionGuideBase : System.Windows.Forms.UserControl
	{
		#region --- Data members ------------------------------------------------

		/// <summary>
		/// Backing delegate for UserClose; it is null until a handler is added, and Delegate.Remove
		/// returns it to null once the last handler is removed.
		/// </summary>
		private UserCloseEventHandler UserCloseEvent;
		private beldaNor.ClipboardChangedEventHandler ClipboardChangedEvent;
		private beldaNor.UndoEventHandler UndoChangedEvent;
		public CVision Vision;
		public bool MdiMode,RefreshOnActivate;
		#endregion
		#region --- Properties --------------------------------------------------

		/// <summary>
		/// The getter always returns true and the setter discards the value; a derived control that
		/// can hide the flow chart must override both.
		/// </summary>
		public virtual bool ShowFlowChart
		{
			get {return true; }
			set { }
		}

		public virtual bool VideoEnabled
		{
			get { return false; }
			set { }
		}

		/// <summary>
		/// The base always reports FullEdit, whatever is assigned.
		/// </summary>
		public virtual EModes Mode
		{
			get { return EModes.FullEdit; }
			set { }
		}

		#endregion
		#region --- Events ------------------------------------------------------

		public class UserCloseEventArgs : System.EventArgs
		{
			public DialogResult Result;
			public UserCloseEventArgs(DialogResult result)
			{
				Result = result;
			}
		}
		/// <summary>
		/// Language of the captions (CVision.LangID), numbered as the caption files
		/// (CCaptions.CAPTION_*); Spanish and Italian follow the listed ones.
		/// </summary>
		public enum EVisionLangID
		{
			English = 0,
			Japanese = 1,
			German = 2,
			French = 3,
			ChineseTraditional = 4,
			ChineseSimplified = 5,
			Swedish = 6,
			Korean = 7,
			Czech = 8,
			Spanish = 9,
			Italian = 10
		}
		public enum EModes
		{
			FullEdit,
			TeachPoints,
			ShowModel
		}

		public delegate void UserCloseEventHandler(object sender,UserCloseEventArgs e);
		public event UserCloseEventHandler  UserClose
		{
			// Synchronized on an instance accessor locks the control itself, so concurrent add and
			// remove calls cannot overwrite each other's combined delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add    {UserCloseEvent = (UserCloseEventHandler) System.Delegate.Combine(UserCloseEvent, value);}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {UserCloseEvent = (UserCloseEventHandler) System.Delegate.Remove(UserCloseEvent, value);}
		}

		protected void raise_UserClose(object sender, UserCloseEventArgs e)
		{
			// Copying the field to a local before the null check means a handler removed on
			// another thread between the check and the call cannot cause a NullReferenceException.
			UserCloseEventHandler handler = UserCloseEvent;
			if (handler != null)
				handler(sender, e);
		}

		public event beldaNor.ClipboardChangedEventHandler  ClipboardChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add    {ClipboardChangedEvent = (beldaNor.ClipboardChangedEventHandler) System.Delegate.Combine(ClipboardChangedEvent, value);}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {ClipboardChangedEvent = (beldaNor.ClipboardChangedEventHandler) System.Delegate.Remove(ClipboardChangedEvent, value);}
		}

		protected void raise_ClipboardChanged(object sender, beldaNor.ClipboardChangedEventArgs e)
		{
			beldaNor.ClipboardChangedEventHandler handler = ClipboardChangedEvent;
			if (handler != null)
				handler(sender, e);
		}

		public event beldaNor.UndoEventHandler  UndoChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add    {UndoChangedEvent = (beldaNor.UndoEventHandler) System.Delegate.Combine(UndoChangedEvent, value);}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {UndoChangedEvent = (beldaNor.UndoEventHandler) System.Delegate.Remove(UndoChangedEvent, value);}
		}

		protected void raise_UndoChanged(object sender, beldaNor.UndoEventArgs e)
		{
			beldaNor.UndoEventHandler handler = UndoChangedEvent;
			if (handler != null)
				handler(sender, e);
		}

		#endregion
		#region --- General Methods ---------------------------------------------

		public virtual void NewSequence()
		{
		}
		public virtual void NewCalib()
		{
		}
		public virtual void DeleteSequence(string sequence)
		{
		}
		public virtual void DeleteCalib(string calib)
		{
		}
		/// <summary>
		/// CanRedo and CanUndo return false while Undo and Redo do nothing, so a host that checks
		/// first never finds work in the base.
		/// </summary>
		public virtual bool CanRedo()
		{
			return false;
		}
		public virtual bool CanUndo()
		{
			return false;
		}
		/// <summary>
		/// Both overloads are empty and neither calls the other, so an override of one is not
		/// reached through the other.
		/// </summary>
		public virtual void CleanUpForClosing(bool cancel)
		{
		}
		public virtual void CleanUpForClosing()
		{
		}
		public virtual void Copy()
		{
		}
		public virtual void Cut()
		{
		}
		public virtual void Deactivate()
		{
		}
		public virtual void Activate()
		{
		}
		public virtual void BeginResize()
		{
		}
		public virtual void EndResize()
		{
		}
		/// <summary>
		/// Both flags are set to false, so a view without clipboard support reports nothing to
		/// copy, cut or paste.
		/// </summary>
		public virtual void GetClipboardStatus(ref bool canCopyCut, ref bool canPaste)
		{
			canCopyCut = false;
			canPaste = false;
		}
		/// <summary>
		/// The base leaves the array as passed; overrides are expected to fill it.
		/// </summary>
		public virtual void GetSplitterDistances(int[] splitterDistances)
		{
		}
		public virtual void Initialize()
		{
		}
		/// <summary>
		/// Returning true lets a host close or save a view that has no unsaved-state checks.
		/// </summary>
		public virtual bool OKToClose()
		{
			return true;
		}
		public virtual bool OKToSave()
		{
			return true;
		}
		public virtual void Paste()
		{
		}
		public virtual void Redo()
		{
			return;
		}
		public virtual void RefreshGUI()
		{
			return;
		}
		public virtual void Reset()
		{
			return;
		}
		public virtual void SaveChanges()
		{
			return;
		}
		public virtual void SetCurrCal(string calib,bool show)
		{
			return;
		}
		/// <summary>
		/// The @ escapes the keyword so the parameter can be named object.
		/// </summary>
		public virtual void SetCurrSeqObj(string sequence,string @object,bool show)
		{
			return;
		}
		public virtual void SetSplitterDistances(int[] splitterDistances)
		{
		}
		public virtual void ShowModel(bool show,bool cancel)
		{
		}
		public virtual void SetRunMode(bool running)
		{
		}
		public virtual void ShowHelp()
		{
			return;
		}
		public virtual void Undo()
		{
			return;
		}
		public virtual void UpdateJogPrefs()
		{
		}
		public virtual void UpdateJogTab()
		{
		}
		public virtual void UpdateRobotControls()
		{
		}
		public virtual void UpdateRobotStatus()
		{
		}
		#endregion
	}
}

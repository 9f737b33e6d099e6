/*
 * Defines the argument classes and delegates that CVision's events carry, plus three operations: a
 * teach overload, a training call that shows a modal dialog, and a camera white-balance routine.
 * VTrain switches CurrentSequence to the requested sequence for the length of the dialog and then
 * restores the previous one. The operations return 0 on success or a numeric code otherwise, and
 * hand back extra results through ref parameters.
 */
namespace jalmeTix
{
	/// <summary>
	/// Provides methods to : 
	///    Perform vision processing, 
	///    Get the results of last vision processing.
	///    Configure vision hardware components.
	///    Configure vision sequences, models, etc.
	/// </summary>
	public partial class CVision
	{        
		#region Events

		public class SequenceChangedEventArgs : System.EventArgs 
		{
			public string		 SequenceName;
			public bool			 ChangedAtRuntime;
			public SequenceChangedEventArgs(string sequenceName, bool changedAtRuntime) 
			{
				SequenceName		= sequenceName;
				ChangedAtRuntime	= changedAtRuntime;
			}
			/// <summary>
			/// Shorthand for the two-argument form with ChangedAtRuntime set to false.
			/// </summary>
			public SequenceChangedEventArgs(string sequenceName) 
			{
				SequenceName		= sequenceName;
				ChangedAtRuntime	= false;
			}
		}

		public class CalibChangedEventArgs : System.EventArgs 
		{
			public string		 CalibName;
			public bool			 ChangedAtRuntime;
			public CalibChangedEventArgs(string calibName, bool changedAtRuntime) 
			{
				CalibName			= calibName;
				ChangedAtRuntime	= changedAtRuntime;
			}
			/// <summary>
			/// As with SequenceChangedEventArgs, omitting the flag leaves ChangedAtRuntime false.
			/// </summary>
			public CalibChangedEventArgs(string calibName) 
			{
				CalibName			= calibName;
				ChangedAtRuntime	= false;
			}
		}

		public class DataChangedEventArgs : System.EventArgs 
		{
			/// <summary>
			/// There is no constructor, so Changed stays false until a raiser assigns it.
			/// </summary>
			public bool			 Changed;
		}
		public class NewDebugMsgEventArgs : System.EventArgs 
		{
			public string Message;

			public NewDebugMsgEventArgs(string msg) 
			{
				Message = msg;
			}
		}
		public class NewResultsEventArgs : System.EventArgs 
		{
			public int SequenceNumber;

			public NewResultsEventArgs(int seqNum) 
			{
				SequenceNumber = seqNum;
			}
		}
		public class CVSendEventCmdEventArgs : System.EventArgs 
		{
			public int		 ProjectNumber;
			public string	 Command;
			public CVSendEventCmdEventArgs(int projectNumber, string command) 
			{
				ProjectNumber = projectNumber;
				Command = command;
			}
		}
		public class ModelDlgClosedEventArgs : System.EventArgs 
		{
			public int StepNumber;

			public ModelDlgClosedEventArgs(int stepNumber) 
			{
				StepNumber = stepNumber;
			}
		}
		public class ProjectLoadedEventArgs : System.EventArgs 
		{
			public int ProjectNumber;

			public ProjectLoadedEventArgs(int projectNumber) 
			{
				ProjectNumber = projectNumber;
			}
		}
		public class VideoSizeChangedEventArgs : System.EventArgs 
		{
			public int Height;
			public int Width;

			/// <summary>
			/// Takes width before height, although the fields are declared in the opposite order,
			/// so callers must pass (width, height).
			/// </summary>
			public VideoSizeChangedEventArgs(int width, int height) 
			{
				Width = width;
				Height = height;
			}
		}
		public class CriticalErrorEventArgs : System.EventArgs 
		{
			public int ErrorCode;
			public CriticalErrorEventArgs(int errCode) 
			{
				this.ErrorCode = errCode;
			}
		}

		/// <summary>
		/// Each delegate pairs with one of the argument classes above, using the standard
		/// sender-plus-args event signature.
		/// </summary>
		public delegate void CVSendEventCmdEventHandler(object sender, CVision.CVSendEventCmdEventArgs e);
		public delegate void CalibChangedEventHandler(object sender, CVision.CalibChangedEventArgs e);
		public delegate void CriticalErrorEventHandler(object sender, CVision.CriticalErrorEventArgs e);
		public delegate void DataChangedEventHandler(object sender, CVision.DataChangedEventArgs e);
		public delegate void ModelDlgClosedEventHandler(object sender, CVision.ModelDlgClosedEventArgs e);
		public delegate void NewDebugMsgEventHandler(object sender, CVision.NewDebugMsgEventArgs e);
		public delegate void NewResultsEventHandler(object sender, CVision.NewResultsEventArgs e);
		public delegate void ProjectLoadedEventHandler(object sender, CVision.ProjectLoadedEventArgs e);
		public delegate void SequenceChangedEventHandler(object sender, CVision.SequenceChangedEventArgs e);
		public delegate void VideoSizeChangedEventHandler(object sender, CVision.VideoSizeChangedEventArgs e);

		#endregion Events

		public int VTeach(string seqName, string objName, bool addSample, bool keepDontCares, ref int status)
		{
			// Forwards to the other VTeach overload, with -1 passed as its first argument.
			return VTeach(-1, seqName, objName, addSample, keepDontCares, ref status);
		}

		public int VTrain(string seqName, string objName, int flags, int newOwnderHwnd, ref bool status)
		{
			int	result = 0;

			CVisionSequence prevSequence = null;
			CVisionSequence	sequence = null;
			CVisionObject	obj	= null;
			frmTrain	frm = null;
			int			ret = 0;
			System.Windows.Forms.DialogResult r;

			prevSequence = CurrentSequence;

			sequence = this[seqName];
			// The object lookup may yield null; the step number then falls back to 0 below.
			obj = sequence[objName];

			// A sequence with no objects returns 7531 without opening the dialog, and status keeps
			// whatever value the caller passed in.
			if (sequence.Objects.Count == 0)
			{
				result = 7531;
			}
			else
			{
				frm = new frmTrain();

				frm.Vision = this;
				frm.OwnerHwnd = newOwnderHwnd;

				// Set before the dialog opens so the form works against this sequence. It is
				// restored after ShowDialog returns.
				CurrentSequence = sequence;

				frm.SeqNumber = sequence.SequenceNumber;
				frm.StepNumber = (obj == null)? 0 : obj.StepNumber;                        
				frm.Flags = flags;

				// ShowDialog blocks until the form closes.
				r = frm.ShowDialog();

				if (r == System.Windows.Forms.DialogResult.OK)
					ret = 1;
				else
					ret = 0;

				// Status is true only for DialogResult.OK; Cancel or any other result gives false.
				// The return value is 0 whichever way the dialog closed.
				status = (ret != 0);
				CurrentSequence = prevSequence;
				result = 0;
			}
			return result;
		}

		public int VWhiteBalance(int cameraNumber)
		{
			int result = 0;
			CCamera camera = null;

			// A missing camera, indicated by a null entry, yields 7529.
			camera = Cameras[cameraNumber];

			if (camera == null)
				result = 7529;
			else
			{
				int red=0, green=0, blue=0;

				// CalcWhiteBalance fills the three gains through ref. They are applied only when
				// it returns 0, and any non-zero code is returned unchanged.
				result = camera.CalcWhiteBalance(ref red, ref green, ref blue);
				if (result == 0)
				{
					result = camera.SetWhiteBalance(red, green, blue);
					// The hardware configuration is saved only for PCVision cameras, and only
					// after a successful set. SaveHardwareConfig's own outcome does not affect the
					// result.
					if (result == 0 && camera.Type == ECameraTypes.PCVision)
						SaveHardwareConfig();
				}
			}
			return result;
		}
	}
}

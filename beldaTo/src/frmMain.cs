/*
 * Builds the main window: it holds the docking, toolbar, status bar, tree and timer controls,
 * fixed tree-node keys and image indices, and a few state flags. The constructor starts a
 * stopwatch, suspends layout and hides the form before `InitializeComponent` runs, then resets the
 * flags. If construction throws, the form is disposed and the exception is rethrown. `Dispose`
 * releases the component container only when called with `disposing` true.
 */
using System.ComponentModel;
using System.Diagnostics;

using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.Printing;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using SpelParser70Lib;
using ERSimulator7;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Diagnostics.CodeAnalysis;

namespace beldaTo
{
	/// <summary>
    /// This is the code behind for the frmMain form
	/// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    internal partial class frmMain : Form
	{
        // happen before both componentInitialize and frmMain constructor since ecCore is part of ecMain
        // and executes that code as a reference to exe
        public ecCore AppMain = new ecCore();
        

		#region Private Datamembers
        /// <summary>
        /// Because of `Conditional("DEBUG")`, calls to this method are removed from non-DEBUG
        /// builds, and their argument expressions are not evaluated either.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DEBUG_TrackChangedControls(ref UltraToolbarsManager a_tbarMgrRef)
        {
            Debug.Write("\nToolbar Changed: " + a_tbarMgrRef.Name + "\n");
        }

        [Conditional("DEBUG")]
        private static void DEBUG_CHANGED_CONTROLS(ref ControlCollection a_controlCollection)
        {
            // Writes every control name followed by a comma, so one call prints one
            // comma-separated line.
            foreach (Control frmMainControl in a_controlCollection)
            {
                Debug.Write(frmMainControl.Name + ",");
            }
            Debug.Write("\n");
        }

        /// <summary>
        /// The body is empty and the method is marked `Conditional`, so a call has no effect in any
        /// build.
        /// </summary>
        [Conditional("DEBUG")]
        private void DEBUG_PrintTool_SetToolOption(ToolBase a_toolBase)
        {
        }

        // imagelist image index constants for tree, must be > 0
		private static int IMGINDEX_FOLDEROPEN = 1;
		/// <summary>
		/// These are distinct consecutive values from 1 to 11. Encrypted programs and force
		/// variants each get their own index.
		/// </summary>
		private static int IMGINDEX_FOLDERCLOSED = 2;
		private static int IMGINDEX_PROGRAM = 3;
		private static int IMGINDEX_POINTS = 4;
		private static int IMGINDEX_DEFPOINTS = 5;
		private static int IMGINDEX_IOLABELS = 6;
		private static int IMGINDEX_USERERRORS = 7;
		private static int IMGINDEX_FUNCTION = 8;
		private static int IMGINDEX_PROGRAM_ENCRYPTED = 9;
		private static int IMGINDEX_FORCE = 10;
		private static int IMGINDEX_DEFFORCE = 11;


		// key string constants for tree nodes

		private static string PROJEX_KEY_PROGRAMS = "PRS";
		/// <summary>
		/// These are `static` but not `const`, so all `frmMain` instances share one copy of each
		/// key.
		/// </summary>
		private static string PROJEX_KEY_INCLUDES = "IncludeListingsKey";

		// VISION KEYS
		private static string PROJEX_KEY_VISION = "VIS";
		private static string PROJEX_KEY_VSEQUENCES = "VSS";
		private static string PROJEX_KEY_VSEQUENCE = "VSQ";
		private static string PROJEX_KEY_VCALIBS = "VCS";
		private static string PROJEX_KEY_VCALIB = "VCL";

		// GUI KEYS

		private static string PROJEX_KEY_GUI = "GUI";
		private static string PROJEX_KEY_FORM = "FRM";
		private static string PROJEX_KEY_FORMS = "FMS";

		//--

		private static string PROJEX_KEY_LABELS = "LBS";
		private static string PROJEX_KEY_MACROS = "MCS";
		private static string PROJEX_KEY_FUNCTIONS = "FunctionsKey";
		private static string PROJEX_KEY_ROBOTPOINTS = "RPS";
		private static string PROJEX_KEY_COMMONPOINTS = "CPS";
		private static string PROJEX_KEY_FORCECONTROL = "FCS";
		private static string PROJEX_KEY_FORCEGUIDE = "FGS";
		private static string PROJEX_KEY_FSEQUENCES = "FSS";
		private static string PROJEX_KEY_FSEQUENCE = "FSQ";
		private static string PROJEX_KEY_COMMONFORCEFILES = "CFS";

		/// <summary>
		/// Keys for individual file nodes, as opposed to the collection keys above.
		/// </summary>
		private static string PROJEX_KEY_FORCEFILE = "FCF";
		private static string PROJEX_KEY_POINTFILE = "PTF";
		private static string PROJEX_KEY_PRGFILE = "PRG";
		private static string PROJEX_KEY_INCFILE = "ICL";

		//--
        public Infragistics.Win.UltraWinDock.UltraDockManager dockMgrMain;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _frmMainUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _frmMainUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _frmMainUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _frmMainUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.AutoHideControl _frmMainAutoHideControl;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmMain_Toolbars_Dock_Area_Left;
		/// <summary>
		/// Public, like `dockMgrMain` and `statusBar`, so code outside the form can reach these
		/// controls.
		/// </summary>
		public Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbarMgrMain;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmMain_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmMain_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmMain_Toolbars_Dock_Area_Bottom;
		public AxProgEdit70.AxProgedit txtStatus;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
		public System.Windows.Forms.ImageList imgListMain;
		private System.Windows.Forms.TreeView treeExplorer;
        /// <summary>
        /// SPEL Status docking area so that difference toolbars can be docked in the same place.
        /// </summary>
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        /// <summary>
        /// SPEL Status dockable window so that different toolbars can be docked in the same place.
        /// </summary>
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        public Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBar;
        private Infragistics.Win.UltraWinGrid.UltraGrid dgDummyPreloadGrid;
        public System.Windows.Forms.Timer tmrOpenProject;
        public System.Windows.Forms.Timer tmrCommand;
        /// <summary>
        /// The container that `Dispose` releases when `disposing` is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

		#endregion //Private Datamembers

		#region Constructor

		
		/// <summary>
		/// Excludes the constructor from code coverage measurement.
		/// </summary>
		[ExcludeFromCodeCoverage()]
		public frmMain()
		{
            try
            {
                // The stopwatch is started before `InitializeComponent`, so its elapsed time
                // includes control setup. It stays in `m_cmdUpdateTime` after the constructor
                // returns.
                Stopwatch stopWatch = new Stopwatch();
                m_cmdUpdateTime = stopWatch;
                stopWatch.Start();
                // Defers layout while the controls are created, and keeps the form hidden during
                // that work.
                SuspendLayout();
                this.Visible = false;

				InitializeComponent();
				
                // These assignments come after `InitializeComponent`, so they override any values
                // set while it ran.
                m_init = false;
				m_loading = false;
                m_lastConnectionIndex = 0;
                // Captures the window state that `InitializeComponent` left in place, for later
                // comparison.
                m_lastWindowState = this.WindowState;
			}
            catch 
            {
                //Since we're getting here, the constructor failed, so we need
                //to clean up before rethrowing the exception
                base.Dispose(true);
                // The base implementation is called directly, so the override below, which
                // disposes `components`, does not run on this path. A bare `throw` keeps the
                // original stack trace.
                throw;
            }
		}


		#endregion //Constructor

		#region Method - Dispose

		[ExcludeFromCodeCoverage()]
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, not when called from a
			// finalizer.
			if ( disposing )
			{
				// Guards against the case where the container was never created.
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Always runs, so the form releases its own resources in both the `disposing` and
			// finalizer paths.
			base.Dispose( disposing );
		}


		#endregion //Method - Dispose

        private bool m_activated;

        private bool m_init;

        /// <summary>
        /// Set to 0 in the constructor.
        /// </summary>
        private int m_lastConnectionIndex;

        private FormWindowState m_lastWindowState;

        private bool m_loading;

        /// <summary>
        /// Never set in the constructor, so it starts at the default `false`.
        /// </summary>
        private bool m_quit;

        /// <summary>
        /// Holds the stopwatch started in the constructor, so its elapsed time counts from form
        /// construction.
        /// </summary>
        private Stopwatch m_cmdUpdateTime;
    }
}

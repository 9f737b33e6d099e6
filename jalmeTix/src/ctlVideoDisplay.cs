/*
 * A Windows Forms control that shows camera video and overlay graphics from a CVision object in an
 * inner panel. It can add scroll bars when a zoomed image or model is larger than that panel, and
 * a message strip docked at the bottom. A resize fixes the display size at a set aspect ratio and
 * then recomputes scroll ranges and offsets. Scroll bar events turn thumb positions into pixel
 * offsets or, while a model is shown, into a ShowModel request; InitVideo sizes the video buffer
 * and bitmaps to match. Many setters share one mutex through LockDisplay/UnlockDisplay, and each
 * lock must be released in a finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using beldaNor;
using jalmeTix;


namespace jalmeTix {
	public partial class ctlVideoDisplay : UserControl
	{
		/// <summary>
		/// Every visible scroll bar runs from 0 to this value whatever the image size. LargeChange
		/// is the visible share of it, so the thumb stops at 500 - LargeChange, and that span is
		/// mapped linearly onto 0..m_maxHorizScroll or 0..m_maxVertScroll pixels.
		/// </summary>
		private const int SCROLL_RANGE_MAX = 500;

		public delegate void CaptionChangedEventHandler(object sender, CaptionChangedEventArgs e);
		public delegate void ExtPaintEventHandler(object sender, ExtPaintEventArgs e);

		public class CaptionChangedEventArgs : EventArgs {
			public string Caption;
			public int CameraNumber;
			public string SeqName;

			public CaptionChangedEventArgs(string caption, int cameraNumber, string seqName) {
				Caption = caption;
				CameraNumber = cameraNumber;
				SeqName = seqName;
			}
		}

		public class ExtPaintEventArgs : EventArgs
		{
			public CVisGDI GDI;

			public ExtPaintEventArgs(CVisGDI gdi)
			{
				GDI = gdi;
			}
		}

		private ecPanel picVision;
		private Panel panScroll;
		private HScrollBar horizScroll;
		private VScrollBar vertScroll;
		private ecLabel lblMsg;
		private Panel panControl;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Width-to-height ratio used by the resize handler; a 300-pixel-wide display gets 300 /
		/// 1.333 = 225 rows.
		/// </summary>
		private double m_aspect = 1.333;
		/// <summary>
		/// Requested camera, where 0 means no fixed camera; m_currentCamera is the one actually
		/// used to look up video sizes and scrolling.
		/// </summary>
		private int m_camera = 0;
		private bool m_clearDisplay = false;
		private bool m_controlPanelVisible = false;
		private int m_currentCamera = 0;
		private CVisionSequence m_currentSequence = null;
		private int m_displayHeight;
		/// <summary>
		/// Shared by the property setters, CanDisplay and the resize handler. A .NET Mutex can be
		/// re-entered by the thread that owns it, so nested locking on the UI thread does not
		/// deadlock.
		/// </summary>
		private Mutex m_displayMutex = new Mutex();
		private int m_displayScrollBarWidth;
		private int m_displayWidth;
		/// <summary>
		/// Size of the video buffer after InitVideo clips the camera size to the display size;
		/// InitVideo compares against it to decide whether it can skip reallocation.
		/// </summary>
		private int m_displayVideoWidth;
		private int m_displayVideoHeight;
		/// <summary>
		/// After a scroll update these hold pixel offsets into the zoomed image, not scroll bar
		/// values.
		/// </summary>
		private int m_displayXOffset;
		private int m_displayYOffset;
		private Bitmap m_dontCareBitmap = null;
		private Bitmap m_dontCareEraseBitmap = null;
		private bool m_enableCaptionChanged = false;
		private bool m_enableExtGraphics = false;
		private int m_externalHwnd = 0;
		private int m_height = 0;
		private CVisGDI m_GDI = new CVisGDI();
		private Bitmap m_graphicsBitmap = null;
		private bool m_graphicsEnabled = false;
		private int m_ID = -1;
		private bool m_initVideo = false;
		private bool m_isExternalDisplay = false;
		/// <summary>
		/// Largest pixel offset reachable by scrolling: zoomed or model size minus the visible area
		/// beside the other bar.
		/// </summary>
		private int m_maxHorizScroll;
		private int m_maxVertScroll;
		private double m_modelZoom;
		private CVGMouse m_mouse = new CVGMouse();
		/// <summary>
		/// Raised by scrolling, black-video toggles and turning live CV off, to request a new
		/// frame.
		/// </summary>
		private bool m_newVideoReady = false;
		private bool m_noPaint = false;
		private bool m_paintBlackVideo = false;
		private bool m_paintInCycle;
		private double m_prevXScale = 0;
		private double m_prevYScale = 0;
		private int m_projectNumber = 1;
		private bool m_refreshVideo;
		private bool m_resizing = false;
		private bool m_runtimeGraphicsOnly = false;
		/// <summary>
		/// Element 0 works as a flag in CanDisplay, where a value of 1 accepts more frames;
		/// elements from index 1 on are sequence numbers matched one by one.
		/// </summary>
		private List<int> m_sequences = new List<int>();
		private bool m_showColor = true;
		private bool m_showGrayscale = false;
		private bool m_showLive = false;
		private bool m_showLiveCV = false;
		private bool m_showingModel = false;
		private bool m_showSizeHandles;
		private bool m_suspendNewVideo = false;
		private bool m_suspendNewVideoSaved;
		private bool m_teachingCalPoints = false;
		private ToolTip m_toolTip = null;
		private string m_toolTipText = "";
		private bool m_updateSizeHandles = false;
		private Bitmap m_videoBitmap = null;
		private byte[] m_videoData = null;
		private bool m_videoDataReceived = false;
		private CVideoDisplays m_videoDisplays = null;
		private bool m_videoEnabled = false;
		private Graphics m_videoGraphics;
		private bool m_videoInitialized = false;
		private int m_videoWidth;
		private int m_videoHeight;
		private CVision m_vision = null;
		private int m_width = 0;
		/// <summary>
		/// A negative zoom means the image is fitted without zoom, so UpdateScrollBars hides both
		/// bars.
		/// </summary>
		private double m_zoom = -1.0;

		/// <summary>
		/// The sequence list is seeded with 1 so a new display takes the broad acceptance branches
		/// in CanDisplay. The mouse helper is linked only after InitializeComponent has created the
		/// inner panel.
		/// </summary>
		public ctlVideoDisplay()
		{
			m_sequences.Add(1);

			//This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_mouse.DisplayControl = this;

			//Set the background color to black
			picVision.BackColor = Color.Black;
		}

		/// <summary>
		/// Overridden to do nothing, so the base class never erases the control's own background
		/// before painting.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e) {}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.picVision = new beldaNor.ecPanel();
			this.panScroll = new System.Windows.Forms.Panel();
			this.horizScroll = new System.Windows.Forms.HScrollBar();
			this.vertScroll = new System.Windows.Forms.VScrollBar();
			this.lblMsg = new beldaNor.ecLabel();
			this.panControl = new System.Windows.Forms.Panel();
			this.picVision.SuspendLayout();
			this.panControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// picVision
			// 
			this.picVision.BackColor = System.Drawing.Color.Black;
			this.picVision.Controls.Add( this.panScroll );
			this.picVision.Controls.Add( this.horizScroll );
			this.picVision.Controls.Add( this.vertScroll );
			this.picVision.DisablePaintBackground = false;
			this.picVision.Location = new System.Drawing.Point(8, 4);
			this.picVision.Name = "picVision";
			this.picVision.Size = new System.Drawing.Size(300, 216);
			this.picVision.TabIndex = 5;
			this.picVision.Click += new System.EventHandler(this.picVision_Click);
			this.picVision.Paint += new System.Windows.Forms.PaintEventHandler(this.picVision_Paint);
			this.picVision.DoubleClick += new System.EventHandler(this.picVision_DoubleClick);
			this.picVision.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picVision_MouseDown);
			this.picVision.MouseEnter += new System.EventHandler(this.picVision_MouseEnter);
			this.picVision.MouseLeave += new System.EventHandler(this.picVision_MouseLeave);
			this.picVision.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picVision_MouseMove);
			this.picVision.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picVision_MouseUp);
			this.picVision.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.picVision_PreviewKeyDown);
			// 
			// panScroll
			// 
			this.panScroll.BackColor = System.Drawing.SystemColors.Control;
			this.panScroll.Location = new System.Drawing.Point(276, 184);
			this.panScroll.Name = "panScroll";
			this.panScroll.Size = new System.Drawing.Size(16, 16);
			this.panScroll.TabIndex = 2;
			this.panScroll.Visible = false;
			// 
			// horizScroll
			// 
			this.horizScroll.Location = new System.Drawing.Point(8, 192);
			this.horizScroll.Name = "horizScroll";
			this.horizScroll.Size = new System.Drawing.Size(260, 16);
			this.horizScroll.TabIndex = 1;
			this.horizScroll.Visible = false;
			this.horizScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.horizScroll_Scroll);
			this.horizScroll.ValueChanged += new System.EventHandler(this.horizScroll_ValueChanged);
			// 
			// vertScroll
			// 
			this.vertScroll.Location = new System.Drawing.Point(280, 20);
			this.vertScroll.Name = "vertScroll";
			this.vertScroll.Size = new System.Drawing.Size(16, 156);
			this.vertScroll.TabIndex = 0;
			this.vertScroll.Visible = false;
			this.vertScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vertScroll_Scroll);
			this.vertScroll.ValueChanged += new System.EventHandler(this.vertScroll_ValueChanged);
			// 
			// lblMsg
			// 
			this.lblMsg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMsg.Location = new System.Drawing.Point(0, 0);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new System.Drawing.Size(337, 29);
			this.lblMsg.TabIndex = 1;
			this.lblMsg.Text = "Message:";
			this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panControl
			// 
			this.panControl.Controls.Add( this.lblMsg );
			this.panControl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panControl.Location = new System.Drawing.Point(0, 230);
			this.panControl.Name = "panControl";
			this.panControl.Size = new System.Drawing.Size(337, 29);
			this.panControl.TabIndex = 4;
			this.panControl.Visible = false;
			// 
			// ctlVideoDisplay
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.picVision );
			this.Controls.Add( this.panControl );
			this.Name = "ctlVideoDisplay";
			this.Size = new System.Drawing.Size(337, 259);
			this.Load += new System.EventHandler(this.ctlVideoDisplay_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctlVideoDisplay_KeyDown);
			this.Resize += new System.EventHandler(this.ctlVideoDisplay_Resize);
			this.picVision.ResumeLayout(false);
			this.panControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public new event ExtPaintEventHandler ExtPaint;
		public new event CaptionChangedEventHandler CaptionChanged;

		/// <summary>
		/// The same vision object is handed to the mouse helper so both work against one instance.
		/// </summary>
		public CVision Vision
		{
			get { return m_vision; }
			set 
			{ 
				m_vision = value;
				m_mouse.Vision = value;
			}
		}

		public int Camera
		{
			get { return m_camera; }
			// m_camera is stored first so that the CurrentCamera getter sees the new value when it
			// resolves a zero camera in live-CV mode. An external display that has video enabled
			// is forced into live mode whenever the camera changes.
			set
			{
				
				try
				{	
					LockDisplay();
					
					m_camera = value;

					if (value > 0)
						m_currentCamera = value;
					else if (m_showLiveCV)
						m_currentCamera = this.CurrentCamera;

					if (m_videoDisplays != null)
						m_videoDisplays.UpdateLocalCameraDisplay();

					if (m_videoEnabled && m_isExternalDisplay)
						m_showLive = true;
				}
				finally
				{
					UnlockDisplay();
				}
			}
		}

		public bool ControlPanelVisible 
		{ 
			get { return m_controlPanelVisible; }
			set 
			{
				// Nothing happens unless the value changes; the resize handler then runs again
				// because the display height depends on whether the strip is shown.
				bool flag = (m_controlPanelVisible != value) ? true : false;
				if (flag)
				{
					m_controlPanelVisible = value;
					panControl.Visible = m_controlPanelVisible;
					ctlVideoDisplay_Resize(this, null);
				}
			}
		}
		
		public int ControlPanelHeight
		{
			get 
			{ 
				int height = 0;

				if (m_controlPanelVisible)
					height = panControl.Height;

				return height;
			}}

		public int CurrentCamera
		{
			// With no fixed camera and live CV on, the project's first user camera is used if the
			// project is valid; otherwise the last current camera is kept. This branch
			// dereferences m_vision, so Vision must be set first.
			get 
			{ 
				int current = 0;
				CVisionProject project = null;
				
				if (m_camera == 0 && m_showLiveCV)
				{
					project = m_vision.get_Projects(m_projectNumber);
					if (project != null && project.Valid)
						current = project.GetFirstUserCamera();
					else
						current = m_currentCamera;
				}
				else
					current = m_currentCamera;

				return current;
			}
			set { m_currentCamera = value; }
		}

		public CVisionSequence CurrentSequence
		{
			get { return m_currentSequence; }
			set { m_currentSequence = value; }
		}

		public int DisplayScrollBarWidth
		{
			get { return m_displayScrollBarWidth; }
			set { m_displayScrollBarWidth = value; }
		}

		public int DisplayHeight
		{
			get { return m_displayHeight; }
		}

		public int DisplayWidth 
		{
			get { return m_displayWidth; }
		}

		public int DisplayXOffset 
		{ 
			get { return m_displayXOffset; }
			set { m_displayXOffset = value; }
		}

		public int DisplayYOffset 
		{ 
			get { return m_displayYOffset; }
			set { m_displayYOffset = value; }
		}

		public Bitmap DontCareBitmap
		{
			get { return m_dontCareBitmap; }
		}

		public Bitmap DontCareEraseBitmap
		{
			get { return m_dontCareEraseBitmap; }
		}

		public bool EnableCaptionChanged
		{
			get { return m_enableCaptionChanged; }
			set {m_enableCaptionChanged = value; }
		}

		public bool EnableExtGraphics
		{
			get { return m_enableExtGraphics; }
			set { m_enableExtGraphics = value; }
		}

		public CVisGDI GDI
		{
			get { return m_GDI; }
		}

		public bool GraphicsEnabled
		{
			get { return m_graphicsEnabled; }
			set 
			{ 
				try
				{	LockDisplay();
					m_graphicsEnabled = value; 
				}
				finally
				{	UnlockDisplay();
				}
			}
		}

		public bool HasScrollBars
		{
			get 
			{
				return horizScroll.Visible || vertScroll.Visible;
			}
		}

		public new int Height 
		{
			get { return base.Height; }
			set { base.Height = value; }
		}

		/// <summary>
		/// A non-zero external window handle from SetExternalHwnd takes precedence over the inner
		/// panel's handle.
		/// </summary>
		public int Hwnd
		{
			get 
			{
				int hwnd;
				if (m_externalHwnd != 0)
					hwnd = m_externalHwnd;
				else
					hwnd = (int)picVision.Handle;

				return hwnd;
			}
		}

		public bool IsExternalDisplay
		{
			get { return m_isExternalDisplay; }
		}

		public int ID
		{
			get { return m_ID; }
			set { m_ID = value; }
		}

		public string Message 
		{
			get { return lblMsg.Text; }
			set { lblMsg.Text = value; }
		}

		/// <summary>
		/// Only repositions the bars; their ranges for model view are recomputed by
		/// UpdateModelScrollBars.
		/// </summary>
		public double ModelZoom
		{
			get { return m_modelZoom; }
			set 
			{ 
				m_modelZoom = value;
				m_mouse.ModelZoom = value;
				PositionScrollBars();	
			}
		}

		public CVGMouse Mouse
		{
			get { return m_mouse; }
		}

		public bool NewVideoReady
		{
			get { return m_newVideoReady; }
			set { m_newVideoReady = value; }
		}

		public bool NoPaint
		{
			get { return m_noPaint; }
			set { m_noPaint = value; }
		}

		public bool PaintBlackVideo
		{
			get { return m_paintBlackVideo; }
			set 
			{ 
				// Only an actual change requests a new frame, so setting the same value again
				// causes no redraw request.
				if (m_paintBlackVideo != value)
					m_newVideoReady = true;
				
				m_paintBlackVideo = value; 
			}
		}

		public int ProjectNumber
		{
			get { return m_projectNumber; }
			set 
			{
				// The current sequence is cleared on every set, even when the number does not
				// change.
				m_projectNumber = value;
				this.CurrentSequence = null;
			}
		}

		public bool RefreshVideo
		{
			get { return m_refreshVideo; }
			set 
			{ 
				try
				{	LockDisplay();
					m_refreshVideo = value;
				}
				finally
				{	UnlockDisplay();
				}
			}
		}
		
		public bool RuntimeGraphicsOnly
		{
			get { return m_runtimeGraphicsOnly; }
			set { m_runtimeGraphicsOnly = value; }
		}
		
		public List<int> Sequences
		{
			get { return m_sequences; }
		}
		
		public bool ShowColor
		{
			get { return m_showColor; }
			set { m_showColor = value; }
		}

		public bool ShowGrayscale
		{
			get { return m_showGrayscale; }
			set { m_showGrayscale = value; }
		}

		public bool ShowLive
		{
			get 
			{ 
				bool flag;
				
				// Reports true when either live flag is set; the setter writes only m_showLive, so
				// this can still read true after setting false while live CV is on.
				flag = (!m_showLive && !m_showLiveCV) ? false : true;
				return flag ;
			}
			set 
			{
				try
				{	
					LockDisplay();
					
					m_showLive = value;
					if (m_vision != null)
						m_vision.UpdateServerRuntimeParams = true;
				}
				finally
				{	UnlockDisplay();
				}
			}
		}

		public bool ShowLiveCV
		{
			get { return m_showLiveCV; }
			set
			{
				// The set is ignored unless Utils.CVSlave is true, and in that case no lock is
				// taken. The flag makes sure ReleaseMutex is called only when the mutex was
				// acquired, because releasing an unowned Mutex throws.
				bool lockedDisplay = false;

				try
				{	
					if (beldaNor.Utils.CVSlave)
					{
						LockDisplay();
						lockedDisplay = true;
					
						// Set before the camera is resolved so the CurrentCamera getter takes its
						// live-CV branch. Turning live CV off asks for the display to be cleared
						// and redrawn.
						m_showLiveCV = value;
						if (m_showLiveCV == false)
						{
							m_clearDisplay = true;
							m_newVideoReady = true;
						}
						else
						{
							if (m_camera == 0)
								m_currentCamera = this.CurrentCamera;
						}

						if (m_vision != null)
							m_vision.UpdateServerRuntimeParams = true;
					}
				}
				finally
				{
					if (lockedDisplay)
						UnlockDisplay();
				}
			}
		}

		public bool ShowingModel
		{
			get { return m_showingModel; }
			set 
			{ 
				// Leaving model view disposes both don't-care bitmaps and nulls them, so their
				// getters then return null.
				m_showingModel = value;

				if (!value)
				{
					DeleteBitmap( ref m_dontCareBitmap);
					DeleteBitmap( ref m_dontCareEraseBitmap);
				}
			}
		}

		public new System.Drawing.Size Size 
		{ 
			get { return base.Size; }
			set { base.Size = value; }
		}

		public bool SuspendNewVideo
		{
			get { return m_suspendNewVideo; }
			set 
			{ 
				try
				{	LockDisplay();
					
					m_suspendNewVideo = value;
					if (m_vision != null)
						m_vision.UpdateServerRuntimeParams = true;
				}
				finally
				{	UnlockDisplay();
				}
			}
		}
		
		public bool TeachingCalPoints
		{
			get { return m_teachingCalPoints; }
			set { m_teachingCalPoints = value; }
		}

		/// <summary>
		/// The tooltip is created lazily the first time text is set, and is always attached to the
		/// inner panel.
		/// </summary>
		public string ToolTipText
		{
			get{ return m_toolTipText; }
			set
			{ 
				m_toolTipText = value;
				if (m_toolTip == null)
					m_toolTip = new ToolTip();
				m_toolTip.SetToolTip(picVision, m_toolTipText);
			}
		}

		public byte [] VideoData {
			get {return m_videoData;}
		}


		public Control VideoControl {
			get { return picVision; }
		}

		public bool VideoDataReceived
		{
			get { return m_videoDataReceived; }
			set { m_videoDataReceived = value; }
		}

		public CVideoDisplays VideoDisplays {
			get { return m_videoDisplays; }
			set { m_videoDisplays = value; }
		}

		public bool VideoEnabled 
		{
			get { return m_videoEnabled; }
			set
			{ 
				try
				{	LockDisplay();
					// The panel's background painting is turned off while video is enabled.
					// Disabling video clears both live flags and repaints the panel black;
					// enabling it on an external display turns live mode on.
					m_videoEnabled = value;

					picVision.DisablePaintBackground = m_videoEnabled;
					if (!m_videoEnabled)
					{
						m_showLive = false;
						m_showLiveCV = false;
						picVision.BackColor = Color.Black;
						picVision.Invalidate();
					}
					else
					{
						if (m_isExternalDisplay)
							m_showLive = true;
					}
					
					if (m_vision != null)
						m_vision.UpdateServerRuntimeParams = true;
						
					if (m_videoDisplays != null)
						m_videoDisplays.UpdateLocalCameraDisplay();
				}
				finally
				{	UnlockDisplay();
				}
			}
		}

		public int VideoHeight
		{
			// Falls back to 480 rows (and VideoWidth to 640) when there is no vision object or no
			// camera for the current camera number.
			get 
			{ 
				CCamera camera = null;
				if (m_vision != null)
				{
					camera = m_vision.get_Projects(m_projectNumber).get_Cameras(m_currentCamera);
				}

				int height;
				if (camera != null)
					height = camera.VideoHeight;
				else
					height = 480;

				return height;
			}
		}

		public int VideoWidth
		{
			get 
			{ 
				CCamera camera = null;
				if (m_vision != null)
				{
					camera = m_vision.get_Projects(m_projectNumber).get_Cameras(m_currentCamera);
				}
				
				int width;

				if (camera != null)
					width = camera.VideoWidth;
				else
					width = 640;

				return width;
			}
		}

		public new int Width 
		{ 
			get { return base.Width; }
			set 
			{
				try
				{	LockDisplay();
					base.Width = value; 
				}
				finally
				{	UnlockDisplay();
				}
			}
		}

		
		public double Zoom
		{
			get { return m_zoom; }
			set 
			{ 
				// The thumb position is kept as a fraction of its travel so the same part of the
				// image stays in view across a zoom. Example: value 100 with LargeChange 300 gives
				// 100 / 200 = 0.5; if the new LargeChange is 100, the new value is 0.5 * 400 =
				// 200. A hidden bar counts as centred (0.5).
				int newScroll = 0;
				m_zoom = value;

				double horizRatio = 0;
				double vertRatio = 0;
		
				// Before video is initialized only the zoom value is stored; bar ranges are
				// rebuilt later by a resize.
				if(!m_videoInitialized)
					return;

				if (horizScroll.Visible)
					horizRatio = (double)horizScroll.Value / (double)(ctlVideoDisplay.SCROLL_RANGE_MAX - horizScroll.LargeChange);
				else
					horizRatio = 0.5;
			
				if (vertScroll.Visible)
					vertRatio = (double)vertScroll.Value / (double)(ctlVideoDisplay.SCROLL_RANGE_MAX - vertScroll.LargeChange);
				else
					vertRatio = 0.5;
			
				UpdateScrollBars();
				UpdateHorizScroll();
				UpdateVertScroll();

				if (horizScroll.Visible)
				{
					newScroll = (int)((horizRatio * ((double)ctlVideoDisplay.SCROLL_RANGE_MAX - horizScroll.LargeChange))+0.5);
					if (newScroll > horizScroll.Maximum)
						newScroll = horizScroll.Maximum;
					// Setting Value raises ValueChanged, which runs UpdateHorizScroll again with
					// the restored position.
					horizScroll.Value = newScroll;
				}
				if (vertScroll.Visible)
				{
					newScroll = (int)((vertRatio * ((double)ctlVideoDisplay.SCROLL_RANGE_MAX - vertScroll.LargeChange))+0.5);
					if (newScroll > vertScroll.Maximum)
						newScroll = vertScroll.Maximum;
					vertScroll.Value = newScroll;
				}
							        		
				if (horizScroll.Visible || vertScroll.Visible)					
					PositionScrollBars();
							        		
				// Clearing the flag makes the next InitVideo rebuild the buffers for the new zoom.
				m_videoInitialized = false;
			}
		}

		public bool CanDisplay(int projectNumber, int camera, int sequenceNumber)
		{
			// Decides under the lock whether a frame for this project, camera and sequence belongs
			// on this display; the branches are tried in order and the first match wins.
			bool canDisplay;
			try
			{	LockDisplay();
				
				// In the camera-0 test, && binds tighter than ||: camera 0 is accepted for
				// sequence 0, or when m_sequences[0] is 1, or while live.
				if (!Visible || !m_videoEnabled || projectNumber != m_projectNumber)
					canDisplay = false;
				else if (camera == 0 && (sequenceNumber == 0 || (m_sequences.Count > 0 && m_sequences[0] == 1 || ShowLive)))
					canDisplay = true;
				else if (CurrentSequence != null && CurrentSequence.Camera == camera && !m_runtimeGraphicsOnly)
					canDisplay = true;
				else if (m_currentCamera == camera && m_sequences.Count > 0 && m_sequences[0] == 1)
					canDisplay = true;
				else if (m_currentCamera == camera && ShowLive && sequenceNumber == 0)
					canDisplay = true;
				else if (m_camera == 0 && m_sequences.Count > 0 && m_sequences[0] == 1 && sequenceNumber > 0 )
					canDisplay = true;
				else
				{
					// Starts at 1 because element 0 is a flag. Example: with {0, 4, 7} and a frame
					// from sequence 7 on another camera, the loop stops at index 2 and the frame
					// is accepted.
					int i=1;
					for(; i<m_sequences.Count; i++)
					{
						if (m_sequences[i] == sequenceNumber)
							break;
					}
		
					if (i<m_sequences.Count)
						canDisplay = true;
					else
						canDisplay = false;		
				}
			}
			finally
			{	UnlockDisplay();
			}
			
			return canDisplay;
		}

		public void HideSizeHandles()
		{
			if (m_mouse != null)
				m_mouse.HideSizeHandles();
		}

		public void InitVideo()
		{
			// Requires Vision to be set and the current project to exist, since both are
			// dereferenced. The size source is the camera first, then the current sequence, then
			// 640x480; only a camera can mark the video as colour.
			int
				displayWidth,
				displayHeight,
				length,
				nBytes;

			CCamera camera = null;
			Exception excWidth = null;
			Exception excHeight = null;
			ColorPalette palette = null;
			bool color = false;
		
			camera = m_vision.get_Projects(m_projectNumber).get_Cameras(m_currentCamera);
			if (camera != null)
			{
				m_videoWidth = camera.VideoWidth;
				m_videoHeight = camera.VideoHeight;
				color = camera.CameraDef.IsColor;
			}
			else if (this.CurrentSequence != null)
			{
				m_videoWidth = this.CurrentSequence.VideoWidth;
				m_videoHeight = this.CurrentSequence.VideoHeight;
			}
			else
			{
				m_videoWidth = 640;
				m_videoHeight = 480;
			}
	
			// The buffer covers the smaller of display and video in each direction. Example: a
			// 400x300 display with a 640x480 colour camera gives 400 * 300 * 3 = 360000 bytes.
			if (m_displayWidth > m_videoWidth)
				displayWidth = m_videoWidth;
			else
				displayWidth = m_displayWidth;

			if (m_displayHeight > m_videoHeight)
				displayHeight = m_videoHeight;
			else
				displayHeight = m_displayHeight;

			if (color == true)
				nBytes = 3;
			else
				nBytes = 1;

			length = displayWidth * displayHeight * nBytes;

			// If nothing that sizes the buffer has changed, the existing buffer and bitmaps are
			// reused.
			if (m_videoInitialized && 
					displayWidth == m_displayVideoWidth && 
					displayHeight == m_displayVideoHeight && 
					m_videoData.Length == length)
			{
				return;
			}
			
			m_videoInitialized = false;
			m_displayVideoWidth = displayWidth;
			m_displayVideoHeight = displayHeight;
			m_updateSizeHandles = true;

			if (m_videoBitmap != null)
			{
				m_videoBitmap.Dispose();
				m_videoBitmap = null;
			}

			if (m_videoData != null)
			{
				m_videoData = null;
				m_videoData = null;
			}

			if (camera != null && camera.CameraDef.IsColor)
			{
				try 
				{
					m_videoData = new byte[displayWidth * displayHeight * 3];
				}
				catch (Exception excDataAlloc)
				{
					excWidth = excDataAlloc;
					beldaNor.Utils.MsgBox(String.Format("Error:\n\nCannot allocate memory for video data."
						+ "\n\nwidth = {0}, height = {1}\n\n{2}", 
						displayWidth, displayHeight, excWidth.Message), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				m_videoBitmap = new Bitmap(displayWidth, 
					displayHeight,	PixelFormat.Format24bppRgb );
			}
			else
			{
				try 
				{
					m_videoData = new byte[displayWidth * displayHeight];
				}
				catch (Exception excDataAlloc)
				{
					excHeight = excDataAlloc;
					beldaNor.Utils.MsgBox(String.Format("Error:\n\nCannot allocate memory for video data."
						+ "\n\nwidth = {0}, height = {1}\n\n{2}", 
						displayWidth, displayHeight, excHeight.Message), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				
				m_videoBitmap = new Bitmap(displayWidth, 
					displayHeight,	PixelFormat.Format8bppIndexed );

				// An 8-bit indexed bitmap needs a palette; entry j is set to gray (j, j, j), so
				// byte values map straight to brightness.
				palette = m_videoBitmap.Palette;
				for (int j=0; j<256; j++)
					palette.Entries[j] = Color.FromArgb( j, j, j );
				m_videoBitmap.Palette = palette;
			}
				
			DeleteBitmap( ref m_graphicsBitmap );
			// The overlay bitmap is full display size, unlike the clipped video bitmap, and the
			// CVisGDI instance draws into it through m_videoGraphics.
			m_graphicsBitmap = new Bitmap(m_displayWidth, m_displayHeight, PixelFormat.Format24bppRgb);
			m_videoGraphics = Graphics.FromImage(m_graphicsBitmap);

			m_videoInitialized = true;
			m_GDI.SetGraphics( m_videoGraphics );
		}

		public void LockDisplay()
		{
			// Blocks until the mutex is free. Each call must be matched by UnlockDisplay on the
			// same thread, or other threads wait forever.
			m_displayMutex.WaitOne();
		}

		public void PositionScrollBars()
		{
			// Each bar is shortened by the other's thickness, and the corner panel fills the
			// square between them. Example: a 400x300 display with 16-pixel bars puts the
			// horizontal bar at top 284, 384 wide, the vertical bar at left 384, 284 high, and the
			// corner at (384, 284).
			horizScroll.Left = 0;
			horizScroll.Top = m_displayHeight - horizScroll.Height;
			horizScroll.Width = m_displayWidth - vertScroll.Width;

			vertScroll.Left = m_displayWidth - vertScroll.Width;
			vertScroll.Top = 0;
			vertScroll.Height = m_displayHeight - horizScroll.Height;

			panScroll.Left = horizScroll.Left + horizScroll.Width;
			panScroll.Top = vertScroll.Top + vertScroll.Height;
		}

		public void RestoreSuspendNewVideo()
		{
			SuspendNewVideo = m_suspendNewVideoSaved;
		}

		public void SaveSuspendNewVideo()
		{
			m_suspendNewVideoSaved = m_suspendNewVideo;
		}
		
		public void SetExternalHwnd(int hwnd, int displayWidth, int displayHeight, double zoom)
		{
			// Width and Height go through the locking properties and raise Resize. A handle of 0
			// makes Hwnd report the inner panel again and clears the external-display flag.
			m_externalHwnd = hwnd;
			Width = displayWidth;
			Height = displayHeight;
			Zoom = zoom;
			
			m_isExternalDisplay = (hwnd != 0) ? true : false;
		}

		public void UnlockDisplay()
		{
			m_displayMutex.ReleaseMutex();
		}

		public void UpdateHorizScroll()
		{
			int 
				delta,
				range;

			double newXOffset;
			double modelScrollWidth,
				modelScrollHeight;

			int modelX,
				modelY;

			CCamera camera = null;
			camera = m_vision.get_Projects(m_projectNumber).get_Cameras(m_currentCamera);

			// The offset field briefly holds the raw thumb value before it is replaced by a pixel
			// offset. Example: LargeChange 200, value 150 and a 600-pixel maximum give 150 / 300 *
			// 600 = 300 pixels.
			m_displayXOffset = horizScroll.Value;

			range = ctlVideoDisplay.SCROLL_RANGE_MAX - horizScroll.LargeChange;
			if (m_displayXOffset > range)
				m_displayXOffset = range;

			newXOffset = (m_displayXOffset/(double)range) * m_maxHorizScroll;

			delta = (int)(newXOffset + 0.5);

			// In model view, both offsets are converted back to video pixels by dividing by the
			// display-to-video scale, and the model is redrawn there. This needs m_currentSequence
			// and the camera to be non-null.
			if (m_showingModel)
			{
				m_displayYOffset = vertScroll.Value;
				
				range = ctlVideoDisplay.SCROLL_RANGE_MAX - vertScroll.LargeChange;
				if (range > 0)
				{
					if (m_displayYOffset > range)
						m_displayYOffset = range;

					modelY = (int)((m_displayYOffset/(double)range)*m_maxVertScroll + 0.5);
				}
				else
					modelY = 0;

				modelScrollWidth = m_displayWidth / (double)camera.VideoWidth;
				modelScrollHeight = m_displayHeight / (double)camera.VideoHeight;

				modelY = (int)(modelY/modelScrollHeight + 0.5);
				modelX = (int)(delta/modelScrollWidth + 0.5);

				m_vision.ShowModel(m_currentSequence.Camera, m_currentSequence.Name, 
					m_currentSequence.CurrentObject.Name, m_modelZoom, modelX, modelY);

				m_newVideoReady = true;
			}
			else
			{
				// The offset is rounded up to a multiple of the zoom step. An integer zoom steps
				// by itself (zoom 3: 301 becomes 303); a fractional zoom steps by max(1, zoom*2),
				// so 1.5 steps by 3 and 0.5 by 1. It is then clamped to the maximum.
				if (m_zoom > 0)
				{
					int scroll = (int)m_zoom;
				
					if((double)scroll != m_zoom)
						scroll = Math.Max(1, (int)(m_zoom * 2));
						
					if (delta % scroll > 0)
						delta += (scroll-(delta % scroll));
				}

				if (delta > m_maxHorizScroll)
					delta = m_maxHorizScroll;
			}

			m_displayXOffset = delta;

			m_updateSizeHandles = true;

			m_newVideoReady = true;
		}

		public void UpdateModelScrollBars()
		{
			int 
				height = 0,
				width = 0,
				xOffset = 0,
				yOffset = 0,
				minGap;

			double modelWidth,
				modelHeight;

			bool update = false;

			CCamera camera = null;
			CVisionObject obj = null;

			// The model's extent comes from its model window if it has one, otherwise from its
			// search window, scaled by m_modelZoom. A bar is shown only when that extent exceeds
			// the camera's video size.
			obj = m_vision.CurrentSequence.CurrentObject;
			
			camera = m_vision.get_Projects(m_projectNumber).get_Cameras(m_currentCamera);
			
			if (obj.HasModelWindow)
				obj.ModelWin.GetBounds( ref xOffset, ref yOffset, ref width, ref height);
			else
				obj.SearchWin.GetBounds( ref xOffset, ref yOffset, ref width, ref height);
			
			modelWidth = m_modelZoom * width;
			modelHeight = m_modelZoom * height;

			obj = m_vision.CurrentSequence.CurrentObject;
				
			if (modelWidth > camera.VideoWidth)
				horizScroll.Visible = true;
			else
				horizScroll.Visible = false;

			if (modelHeight > camera.VideoHeight)
				vertScroll.Visible = true;
			else
				vertScroll.Visible = false;
			
			//
			// HORIZ SCROLLBAR
			//
			if (horizScroll.Visible)
			{
				update = false;

				if (vertScroll.Visible)
					minGap = m_displayWidth - vertScroll.Width;
				else
					minGap = m_displayWidth;

				// Scaled into display pixels. Example: width 200 at zoom 4 is 800 > 640; on a
				// 400-pixel display that is 800 * 400 / 640 = 500, so with no vertical bar the
				// maximum scroll is 100 and LargeChange is 400 / 500 * 500 = 400.
				width = (int)(modelWidth * ((double)m_displayWidth / (double)camera.VideoWidth) + 0.5);
			
				horizScroll.Minimum = 0;
				m_maxHorizScroll = width - minGap;

				if (m_maxHorizScroll > 0)
				{
					xOffset = (int)(((double)minGap / (double)width) * ctlVideoDisplay.SCROLL_RANGE_MAX + 0.5);

					if (xOffset < ctlVideoDisplay.SCROLL_RANGE_MAX)
					{						
						horizScroll.LargeChange = xOffset;
						horizScroll.Maximum = ctlVideoDisplay.SCROLL_RANGE_MAX;
						update = true;
					}
				}
				
				// The bar is hidden again and reset when there is nothing to scroll or the thumb
				// would fill the whole range.
				if (!update)
				{
					horizScroll.Visible = false;
					horizScroll.Value = 0;
				}
			}
			else
			{
				horizScroll.Value = 0;
			}

			//
			// VERT SCROLLBAR
			//
			if (vertScroll.Visible)
			{
				update = false;

				// Runs after the horizontal bar has been settled, so its final visibility decides
				// how much height is left.
				if (horizScroll.Visible)
					minGap = m_displayHeight - horizScroll.Height;
				else
					minGap = m_displayHeight;

				height = (int)(modelHeight * ((double)m_displayHeight / (double)camera.VideoHeight) + 0.5);
				
				vertScroll.Minimum = 0;
				m_maxVertScroll = height - minGap;

				if (m_maxVertScroll > 0)
				{
					yOffset = (int)(((double)minGap / (double)height) * ctlVideoDisplay.SCROLL_RANGE_MAX + 0.5);

					if (yOffset < ctlVideoDisplay.SCROLL_RANGE_MAX)
					{
						vertScroll.LargeChange = yOffset;
						vertScroll.Maximum = ctlVideoDisplay.SCROLL_RANGE_MAX;
						update = true;
					}
				}
				
				if (!update)
				{
					vertScroll.Visible = false;
					vertScroll.Value = 0;
				}
			}
			else
			{	
				vertScroll.Value = 0;
			}

			// The corner panel is shown whenever either bar is shown.
			panScroll.Visible = (horizScroll.Visible || vertScroll.Visible) ? true : false;		
		}

		public void UpdateScrollBars()
		{
			int 
				width,
				height,
				horizScrollHeight,
				vertScrollWidth,
				ySize,
				xSize;
			
			// Both bars are hidden and reset when there is no zoom or the zoomed width fits the
			// display; height is not checked in that case.
			if (m_zoom < 0)
				width = m_videoWidth;
			else
				width = (int)((m_videoWidth * m_zoom) + 0.5);

			if (m_zoom < 0 || width <= m_displayWidth)
			{
				horizScroll.Visible = false;
				vertScroll.Visible = false;
				panScroll.Visible = false;
				vertScroll.Value = 0;
				horizScroll.Value = 0;
			}
			else
			{
				panScroll.Visible = true;
				height = (int)((m_videoHeight * m_zoom) + 0.5);
				width = (int)((m_videoWidth * m_zoom) + 0.5);

				// Despite their names, these hold the visible width beside the vertical bar and
				// the visible height above the horizontal bar.
				vertScrollWidth = m_displayWidth - vertScroll.Width;
				horizScrollHeight = m_displayHeight - horizScroll.Height;
				
				vertScroll.Minimum = 0;
				m_maxVertScroll = height - horizScrollHeight;

				horizScroll.Minimum = 0;
				m_maxHorizScroll = width - vertScrollWidth;

				// Thumb size is the visible share of 500. Example: 640x480 at zoom 2 on a 400x300
				// display with 16-pixel bars gives maxima of 676 and 896, ySize 284 / 960 * 500 =
				// 148, and xSize 384 / 1280 * 500 = 150.
				ySize = (int)((horizScrollHeight/(double)height) * ctlVideoDisplay.SCROLL_RANGE_MAX + 0.5);

				if (m_maxVertScroll > 0 && ySize < ctlVideoDisplay.SCROLL_RANGE_MAX)
				{
					vertScroll.LargeChange = ySize;
					vertScroll.Maximum = ctlVideoDisplay.SCROLL_RANGE_MAX;
					vertScroll.Visible = true;
				}	
				else
				{
					vertScroll.Visible = false;
				}

				xSize = (int)((vertScrollWidth/(double)width) * ctlVideoDisplay.SCROLL_RANGE_MAX + 0.5);
				
				if (m_maxHorizScroll > 0 && xSize < ctlVideoDisplay.SCROLL_RANGE_MAX)
				{
					horizScroll.LargeChange = xSize;
					horizScroll.Maximum = ctlVideoDisplay.SCROLL_RANGE_MAX;
					horizScroll.Visible = true;
				}
				else
				{
					horizScroll.Visible = false;
				}
			}
		}

		public void UpdateVertScroll()
		{
			int 
				delta,
				range;

			double newYOffset;
			double modelScrollWidth,
				modelScrollHeight;

			int modelX,
				modelY;

			CCamera camera = null;
			camera = m_vision.get_Projects(m_projectNumber).get_Cameras(m_currentCamera);

			m_displayYOffset = vertScroll.Value;

			// A range of zero or less, meaning the thumb fills the bar, gives an offset of 0
			// instead of dividing by zero.
			range = ctlVideoDisplay.SCROLL_RANGE_MAX - vertScroll.LargeChange;
			if (range > 0)
			{
				if (m_displayYOffset > range)
					m_displayYOffset = range;

				newYOffset = (m_displayYOffset/(double)range) * m_maxVertScroll;

				delta = (int)(newYOffset + 0.5);
			}
			else
				delta = 0;

			// Mirrors the model branch of UpdateHorizScroll with the axes swapped, so both paths
			// send the same coordinates to ShowModel.
			if (m_showingModel)
			{
				m_displayXOffset = horizScroll.Value;
				
				range = ctlVideoDisplay.SCROLL_RANGE_MAX - horizScroll.LargeChange;
				if (range > 0)
					{
					if (m_displayXOffset > range)
						m_displayXOffset = range;

					modelX = (int)((m_displayXOffset/(double)range)*m_maxHorizScroll + 0.5);
				}
				else
					modelX = 0;

				modelScrollWidth = m_displayWidth / (double)camera.VideoWidth;
				modelScrollHeight = m_displayHeight / (double)camera.VideoHeight;

				modelY = (int)(delta/modelScrollHeight + 0.5);
				modelX = (int)(modelX/modelScrollWidth + 0.5);

				m_vision.ShowModel(m_currentSequence.Camera, m_currentSequence.Name, 
					m_currentSequence.CurrentObject.Name, m_modelZoom, modelX, modelY);

				m_newVideoReady = true;
			}
			else
			{
				// Same zoom-step rounding and clamping as the horizontal case.
				if (m_zoom > 0)
				{
					int scroll = (int)m_zoom;
				
					if((double)scroll != m_zoom)
							scroll = Math.Max(1, (int)(m_zoom * 2));

					if (delta % scroll > 0)
						delta += (scroll-(delta % scroll));
				}
				if (delta > m_maxVertScroll)
					delta = m_maxVertScroll;
			}

			m_displayYOffset = delta;

			m_updateSizeHandles = true;

			m_newVideoReady = true;
		}

		/// <summary>
		/// The ref parameter lets the caller's field be disposed and set to null in one call; a
		/// null bitmap is left alone.
		/// </summary>
		private void DeleteBitmap(ref Bitmap bitmap )
		{
			if (bitmap != null)
			{
				bitmap.Dispose();
				bitmap = null;
			}
		}
		/// <summary>
		/// Clears the designer's placeholder text, applies the stored strip visibility and sizes
		/// the display once.
		/// </summary>
		private void ctlVideoDisplay_Load(object sender, System.EventArgs e)
		{
			lblMsg.Text = "";
			panControl.Visible = m_controlPanelVisible;
			ctlVideoDisplay_Resize(this, null);
		}

		/// <summary>
		/// Runs under the display lock. Setting the control's own size inside it can raise Resize
		/// again on the same thread, which the re-entrant mutex allows.
		/// </summary>
		private void ctlVideoDisplay_Resize(object sender, System.EventArgs e)
		{
			m_resizing = true;
			try
			{
				int 
					newWidth,
					newHeight,
					controlHeight = 0;

				Size size;
				Point point;

				LockDisplay();

				point = new System.Drawing.Point(0, 0);
				picVision.Location = point;

				if (m_controlPanelVisible)
					controlHeight = panControl.Height;

				if (m_controlPanelVisible)
				{
					// When only the height changed since the last pass, the width is derived from
					// the height; otherwise the width leads.
					if(m_width == this.Width && m_height > 0 && m_height != this.Height)
						newWidth = (int)((this.Height-controlHeight)* m_aspect);
					else
						newWidth = this.Width;

					// Width is rounded up to a multiple of 4, and height is then taken from the
					// aspect ratio.
					if (newWidth % 4 != 0)
						newWidth += 4 - (newWidth % 4);

					newHeight = (int)((double)newWidth / m_aspect);
			
					m_displayWidth = newWidth;
					m_displayHeight = newHeight;

					m_width = this.Width;
					m_height = this.Height;

					size = new System.Drawing.Size(newWidth, newHeight);
					picVision.Size = size;
				}
				else
				{
					if(m_width == this.Width && m_height > 0 && m_height != this.Height)
						newWidth = (int)(this.Height * m_aspect);
					else
						newWidth = this.Width;

					// Without the strip, height is also rounded up to a multiple of 4 and the
					// control itself is resized. Example: width 337 becomes 340, 340 / 1.333 = 255
					// rounds up to 256, and the control becomes 340x256; a nested Resize arrives
					// at the same size.
					if (newWidth % 4 != 0)
						newWidth += 4 - (newWidth % 4);

					newHeight = (int)((double)newWidth / m_aspect);

					if (newHeight % 4 != 0)
						newHeight += 4 - (newHeight % 4);

					m_height = newHeight;
					m_width = newWidth;

					m_displayWidth = m_width;
					m_displayHeight = m_height;

					this.Height = m_height;
					this.Width = m_width;
					size = new System.Drawing.Size(this.Width, this.Height);
					picVision.Size = size;
				}

				// Scroll updates dereference the vision object, so they run only once Vision is
				// set.
				if (m_vision != null)
				{
					UpdateScrollBars();
					UpdateHorizScroll();
					UpdateVertScroll();
				}

				if (this.HasScrollBars)
					PositionScrollBars();

				m_updateSizeHandles = true;

				// Forces the next InitVideo to reallocate for the new display size.
				m_videoInitialized = false;
			}
			finally
			{
				m_resizing = false;
				UnlockDisplay();
			}
		}

		/// <summary>
		/// Events from the inner panel are raised again as the control's own, so handlers attached
		/// to the control also see clicks and mouse moves over the video.
		/// </summary>
		private void picVision_Click(object sender, System.EventArgs e)
		{
			this.OnClick(e);
		}

		private void picVision_DoubleClick(object sender, System.EventArgs e)
		{
			this.OnDoubleClick(e);
		}

		private void picVision_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseDown(e);
		}

		private void picVision_MouseEnter(object sender, System.EventArgs e)
		{
			this.OnMouseEnter(e);
		}

		private void picVision_MouseLeave(object sender, System.EventArgs e)
		{
			this.OnMouseLeave(e);
		}

		private void picVision_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseMove(e);
		}

		private void picVision_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.OnMouseUp(e);
		}

		/// <summary>
		/// Dragging and programmatic value changes both lead to the same offset update.
		/// </summary>
		private void vertScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			UpdateVertScroll();
		}

		private void vertScroll_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateVertScroll();
		}

		private void horizScroll_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			UpdateHorizScroll();
		}

		private void horizScroll_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateHorizScroll();
		}

		private void picVision_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// In model view PaintImage runs even when NoPaint is set; the flag is cleared only for
			// that call and then restored. Otherwise painting happens only when not live or when
			// new video is suspended.
			if (m_showingModel)
			{
				bool save = m_noPaint;
				m_noPaint = false;
				this.PaintImage();
				m_noPaint = save;
			}
			else if (!ShowLive || m_suspendNewVideo)
				this.PaintImage();
		}

		private void ctlVideoDisplay_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{	
		}

		/// <summary>
		/// Keys pressed while the inner panel has focus are raised as the control's own KeyDown.
		/// </summary>
		private void picVision_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
		{
			KeyEventArgs keyArgs = null;
			keyArgs = new KeyEventArgs(e.KeyData);
			OnKeyDown(keyArgs);
		}

		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed first, and the finally block makes sure the base
			// class is disposed even if that throws.
			if (disposing)
			{
				try
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				finally
				{	base.Dispose(disposing);
				}
			}
			else
				base.Dispose(disposing);
		}
	}
}

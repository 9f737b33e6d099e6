// frmShowResults.cs : dialog box showing the results of a vision object

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using jalmeTix;
using beldaNor;
using System.Data;

namespace jalmeTix
{
	/// <summary>
	/// Summary description for frmShowResults.
	/// </summary>
	public class frmShowResults : System.Windows.Forms.Form
	{
		/// <summary>
		/// Grid that shows one row per result; its columns are built at load time from the result
		/// properties the vision object reports, not at design time.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraGrid dgResults;
		/// <summary>
		/// Close button; the Load handler also makes it the form's CancelButton, so pressing Esc
		/// triggers the same click handler.
		/// </summary>
		private ecButton btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Vision object whose results are listed. The constructor sets it, and the Load handler,
		/// InitGrid and both help handlers read it.
		/// </summary>
		CVisionObject m_visionObject;
		///////////////////////////////////////////////////////////////////////////////
		public frmShowResults(CVisionObject obj)
		{
			//
			// Required for Windows Form Designer support
			//
			try
			{
				// Stored before InitializeComponent runs. The designer code never touches it, but
				// the Load handler reads its Name, so a null object fails only when the form
				// loads.
				m_visionObject = obj;
				InitializeComponent();
			}
			catch
			{
			   // Releases what the base Form has allocated, then rethrows the same exception with
			   // its stack trace, so the caller gets no half-built form.
			   base.Dispose(true);
			   throw;
   	    }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// True when called through Dispose(), where owned components may still be released.
			// False on the finalizer path, where only the base class cleans up.
			if( disposing )
			{
				// InitializeComponent never assigns components, so this null check keeps the call
				// from failing.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = null;
			Infragistics.Win.Appearance appearance3 = null;
			Infragistics.Win.Appearance textAppearance1 = null;
			Infragistics.Win.Appearance appearance2 = null;
			Infragistics.Win.Appearance appearance6 = null;
			Infragistics.Win.Appearance appearance7 = null;
			Infragistics.Win.Appearance cardCaptionAppearance1 = null;
			Infragistics.Win.Appearance appearance5 = null;
			Infragistics.Win.Appearance appearance4 = null;
			Infragistics.Win.Appearance headerAppearance1 = null;
			Infragistics.Win.Appearance appearance8 = null;
			Infragistics.Win.Appearance appearance9 = null;
			appearance1 = new Infragistics.Win.Appearance();
			appearance3 = new Infragistics.Win.Appearance();
			textAppearance1 = new Infragistics.Win.Appearance();
			appearance2 = new Infragistics.Win.Appearance();
			appearance6 = new Infragistics.Win.Appearance();
			appearance7 = new Infragistics.Win.Appearance();
			cardCaptionAppearance1 = new Infragistics.Win.Appearance();
			appearance5 = new Infragistics.Win.Appearance();
			appearance4 = new Infragistics.Win.Appearance();
			headerAppearance1 = new Infragistics.Win.Appearance();
			appearance8 = new Infragistics.Win.Appearance();
			appearance9 = new Infragistics.Win.Appearance();
			this.dgResults = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.btnClose = new ecButton();
			((System.ComponentModel.ISupportInitialize)(this.dgResults)).BeginInit();
			this.SuspendLayout();
			// 
			// dgResults
			// 
			appearance1.BackColor = System.Drawing.SystemColors.Window;
			appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.dgResults.DisplayLayout.Appearance = appearance1;
			this.dgResults.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.dgResults.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance3.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance3.BorderColor = System.Drawing.SystemColors.Window;
			this.dgResults.DisplayLayout.GroupByBox.Appearance = appearance3;
			textAppearance1.ForeColor = System.Drawing.SystemColors.GrayText;
			this.dgResults.DisplayLayout.GroupByBox.BandLabelAppearance = textAppearance1;
			this.dgResults.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.dgResults.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
			appearance2.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance2.BackColor2 = System.Drawing.SystemColors.Control;
			appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance2.ForeColor = System.Drawing.SystemColors.GrayText;
			this.dgResults.DisplayLayout.GroupByBox.PromptAppearance = appearance2;
			appearance6.BackColor = System.Drawing.SystemColors.Window;
			appearance6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.dgResults.DisplayLayout.Override.ActiveCellAppearance = appearance6;
			appearance7.BackColor = System.Drawing.SystemColors.Highlight;
			appearance7.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.dgResults.DisplayLayout.Override.ActiveRowAppearance = appearance7;
			this.dgResults.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.dgResults.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			cardCaptionAppearance1.BackColor = System.Drawing.SystemColors.Window;
			this.dgResults.DisplayLayout.Override.CardAreaAppearance = cardCaptionAppearance1;
			appearance5.BorderColor = System.Drawing.Color.Silver;
			appearance5.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.dgResults.DisplayLayout.Override.CellAppearance = appearance5;
			this.dgResults.DisplayLayout.Override.CellPadding = 0;
			appearance4.BackColor = System.Drawing.SystemColors.Control;
			appearance4.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance4.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance4.BorderColor = System.Drawing.SystemColors.Window;
			this.dgResults.DisplayLayout.Override.GroupByRowAppearance = appearance4;
			headerAppearance1.TextHAlignAsString = "Left";
			this.dgResults.DisplayLayout.Override.HeaderAppearance = headerAppearance1;
			this.dgResults.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			appearance8.BackColor = System.Drawing.SystemColors.Window;
			appearance8.BorderColor = System.Drawing.Color.Silver;
			this.dgResults.DisplayLayout.Override.RowAppearance = appearance8;
			appearance9.BackColor = System.Drawing.SystemColors.ControlLight;
			this.dgResults.DisplayLayout.Override.TemplateAddRowAppearance = appearance9;
			this.dgResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dgResults.Location = new System.Drawing.Point(8, 8);
			this.dgResults.Name = "dgResults";
			this.dgResults.Size = new System.Drawing.Size(644, 264);
			this.dgResults.TabIndex = 3;
			this.dgResults.Text = "ultraGrid2";
			// 
			// btnClose
			// 
			this.btnClose.CaptionID = 14;
			this.btnClose.Location = new System.Drawing.Point(292, 280);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmShowResults
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(660, 312);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.dgResults);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmShowResults";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Show Results";
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmShowResults_HelpButtonClicked);
			this.Load += new System.EventHandler(this.frmShowResults_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmShowResults_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.dgResults)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		//////////////////////////////////////////////////////////////////////////
		private void InitGrid()
		{
			// Applies the shared grid look first. Any overlapping setting it makes is overwritten
			// by the later assignments in this method, such as the header appearance and row
			// selectors.
			beldaNor.Utils.InitGridAppearance(this.dgResults);

			CMyProperties props = new CMyProperties();
			// Fills props with the property IDs this object reports. The same set decides which
			// columns exist and which cells are filled below, so the schema and the row values
			// always agree.
			m_visionObject.GetGUIResults(props);
		
			// create the table
			DataTable myTable = new DataTable("TableResults");
			// Result holds the 1-based result number as an integer. Found is text, either "True"
			// or "False".
			DataColumn myColumn = new DataColumn("Result", typeof(Int32));
			myTable.Columns.Add(myColumn);
			myColumn = new DataColumn("Found", typeof(string));
			myTable.Columns.Add(myColumn);
			// For a color match, ColorIndex and ColorName always take table indices 2 and 3. The
			// width loop below depends on those positions.
			if (m_visionObject.ObjectType == EObjectTypes.V_COLORMATCH)
			{
				myColumn = new DataColumn("ColorIndex", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("ColorName", typeof(string));
				myTable.Columns.Add(myColumn);
			}
			// The order in which columns are added is the order of band0.Columns, because the
			// width loop addresses them by index.
			if (props.Contains((int)EVisionProps.VP_SCORE))
			{
				myColumn = new DataColumn("Score", typeof(string));
				myTable.Columns.Add(myColumn);
			}
			if (props.Contains((int)EVisionProps.VP_AREA))
			{
				myColumn = new DataColumn("Area", typeof(string));
				myTable.Columns.Add(myColumn);
			}
			if (props.Contains((int)EVisionProps.VP_PIXELX))
			{
				myColumn = new DataColumn("PixelX", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("PixelY", typeof(string));
				myTable.Columns.Add(myColumn);
			}
			// Set if any two-point set (pixel, robot or camera 1 and 2) is present. It widens
			// every optional column.
			bool bDoublePoint = false;
			if (props.Contains((int)EVisionProps.VP_PIXELX1))
			{
				bDoublePoint = true;
				myColumn = new DataColumn("PixelX1", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("PixelY1", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("PixelX2", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("PixelY2", typeof(string));
				myTable.Columns.Add(myColumn);
			}
			// Set if any four-point set (3 and 4) is present. It has the same widening effect as
			// bDoublePoint.
			bool bQuadPoint = false;
			if (props.Contains((int)EVisionProps.VP_PIXELX3))
			{
				bQuadPoint = true;
				myColumn = new DataColumn("PixelX3", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("PixelY3", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("PixelX4", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("PixelY4", typeof(string));
				myTable.Columns.Add(myColumn);
			}
			if (props.Contains((int)EVisionProps.VP_ANGLE))
			{
				myColumn = new DataColumn("Angle", typeof(string));
				myTable.Columns.Add(myColumn);
			}
			if (props.Contains((int)EVisionProps.VP_ANGLE1))
			{
				myColumn = new DataColumn("Angle1", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("Angle2", typeof(string));
				myTable.Columns.Add(myColumn);
			}
			if (props.Contains((int)EVisionProps.VP_ROBOTX))
			{
				myColumn = new DataColumn("RobotX", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("RobotY", typeof(string));
				myTable.Columns.Add(myColumn);
			}
			if (props.Contains((int)EVisionProps.VP_ROBOTU))
			{
				myColumn = new DataColumn("RobotU", typeof(string));
				myTable.Columns.Add(myColumn);
			}
			if (props.Contains((int)EVisionProps.VP_CAMERAX))
			{
				myColumn = new DataColumn("CameraX", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("CameraY", typeof(string));
				myTable.Columns.Add(myColumn);
			}
	
			if (props.Contains((int)EVisionProps.VP_ROBOTX1))
			{
				bDoublePoint = true;
				myColumn = new DataColumn("RobotX1", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("RobotY1", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("RobotX2", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("RobotY2", typeof(string));
				myTable.Columns.Add(myColumn);
			}
			if (props.Contains((int)EVisionProps.VP_ROBOTX3))
			{
				bQuadPoint = true;
				myColumn = new DataColumn("RobotX3", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("RobotY3", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("RobotX4", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("RobotY4", typeof(string));
				myTable.Columns.Add(myColumn);
			}
			if (props.Contains((int)EVisionProps.VP_CAMERAX1))
			{
				bDoublePoint = true;
				myColumn = new DataColumn("CameraX1", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("CameraY1", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("CameraX2", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("CameraY2", typeof(string));
				myTable.Columns.Add(myColumn);
			}
			if (props.Contains((int)EVisionProps.VP_CAMERAX3))
			{
				bQuadPoint = true;
				myColumn = new DataColumn("CameraX3", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("CameraY3", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("CameraX4", typeof(string));
				myTable.Columns.Add(myColumn);
				myColumn = new DataColumn("CameraY4", typeof(string));
				myTable.Columns.Add(myColumn);
			}
			// Binding builds band 0 with one grid column per table column in the same order, so
			// the index lookups below rely on the table schema being complete before this line.
			this.dgResults.DataSource = myTable;

			Infragistics.Win.UltraWinGrid.UltraGridBand band0 = this.dgResults.DisplayLayout.Bands[0];

			Infragistics.Win.UltraWinGrid.UltraGridColumn aColumn ;
			Infragistics.Win.Appearance aligncentAppearance = new Infragistics.Win.Appearance();
			aligncentAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
			aligncentAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
			Infragistics.Win.Appearance alignleftAppearance = new Infragistics.Win.Appearance();
			alignleftAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
			alignleftAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;

			// Columns 0 and 1 are Result and Found, which exist for every object type.
			aColumn = band0.Columns[0];
			aColumn.CellAppearance = aligncentAppearance;
			aColumn.Width = beldaNor.Utils.ScaleX(52);
			aColumn.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;			
		
			aColumn = band0.Columns[1];
			aColumn.CellAppearance = aligncentAppearance;
			aColumn.Width = beldaNor.Utils.ScaleX(50);
			aColumn.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			int iCol;
			// Optional columns start at index 2. For example, a blob with Area, PixelX and PixelY
			// gets 58 for each. If any two- or four-point flag is set, all optional columns get
			// 70. For a plain color match, only ColorIndex and ColorName get 70.
			for (iCol = 2; iCol < myTable.Columns.Count; iCol++)
			{
				aColumn = band0.Columns[iCol];
				aColumn.CellAppearance = aligncentAppearance;
				aColumn.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;				
				if ( bDoublePoint || bQuadPoint || 
					(m_visionObject.ObjectType == EObjectTypes.V_COLORMATCH && (iCol == 2 || iCol == 3)))
				{
					aColumn.Width = beldaNor.Utils.ScaleX(70);				
				}
				else
				{
					aColumn.Width = beldaNor.Utils.ScaleX(58);				
				}
			}
	
			// Replaces the left-aligned header appearance from InitializeComponent with centered
			// text.
			this.dgResults.DisplayLayout.Override.HeaderAppearance = aligncentAppearance;
			this.dgResults.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.dgResults.DisplayLayout.MaxColScrollRegions =1 ;
			this.dgResults.DisplayLayout.MaxRowScrollRegions = 1;
			this.dgResults.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Default ;
			this.dgResults.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.dgResults.DisplayLayout.Override.AllowColSizing =Infragistics.Win.UltraWinGrid.AllowColSizing.None;
			this.dgResults.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			this.dgResults.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.dgResults.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.dgResults.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.dgResults.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			// This assignment is the one in effect; it replaces the Default value set a few lines
			// above.
			this.dgResults.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Both;
			this.dgResults.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;


			// We want to show robot coordinates
			// and camera coordinates if we are in a valid calibration.
			bool bRobotCam = false;
			bool bCamera = false;
			// A CalIndex of zero or less means no calibration. The && short-circuits, so
			// get_Calibs is called only for a positive index.
			int calIndex = m_visionObject.Sequence.CalIndex;
			if (calIndex > 0 && m_visionObject.Vision.get_Calibs(calIndex).CalComplete)
			{
				// Any completed calibration enables camera values. Robot values also require the
				// calibration to be a robot-camera one.
				bCamera = true;
				bRobotCam = m_visionObject.Vision.get_Calibs(calIndex).IsRobotCameraCal;
			}

			// fill the datatable with one row per result
			for (int iRow = 1; iRow <= m_visionObject.NumOfResults; iRow++)
			{
				DataRow row = myTable.NewRow();
				row["Result"] = iRow;
				// HasResults is tested first, so get_Found runs only when results exist. A
				// not-found row fills only Result and Found; its other cells stay DBNull and show
				// empty.
				if (!m_visionObject.HasResults || iRow > m_visionObject.NumOfResults || m_visionObject.get_Found(iRow) == false)
				{
					row["Found"] = "False";
				}
				else
				{
					row["Found"] = "True";
					if (m_visionObject.ObjectType == EObjectTypes.V_COLORMATCH)
					{
						// The cast relies on ObjectType matching the runtime type. If it does not,
						// C# throws InvalidCastException here.
						int iColor =((CColorMatch)m_visionObject).get_ColorIndex(iRow);
						row["ColorIndex"] = iColor.ToString();
						row["ColorName"] = ((CColorMatch)m_visionObject).get_ColorName(iRow);
					}
					if (props.Contains((int)EVisionProps.VP_AREA))
					{
						// Only these four types supply an area value. Line and arc inspectors
						// expose it through an indexer. For any other type, the Area cell stays
						// empty.
						switch (m_visionObject.ObjectType)
						{
						case EObjectTypes.V_BLOB:
							double dArea = ((CBlob)m_visionObject).get_Area(iRow);
							// The "0.0##" format keeps at least one and at most three decimals: 12
							// becomes "12.0" and 3.14159 becomes "3.142".
							row["Area"] = dArea.ToString("0.0##");
							break;

						case EObjectTypes.V_LINEINSPECTOR:
							double a = ((CLineInspector)m_visionObject)[iRow];
							row["Area"] = a.ToString("0.0##");
							break;

						case EObjectTypes.V_ARCINSPECTOR:
							double a1 =((CArcInspector)m_visionObject)[iRow];
							row["Area"] = a1.ToString("0.0##");
							break;

						case EObjectTypes.V_DEFECTFINDER:
							double a2 =((CDefectFinder)m_visionObject).get_Area(iRow);
							row["Area"] = a2.ToString("0.0##");
							break;
						}
					}	
					if (props.Contains((int)EVisionProps.VP_SCORE))
					{
						// Score is stored without the "0.0##" format, so its text comes from the
						// column's own conversion of the value.
						row["Score"] = m_visionObject.get_Score(iRow);
					}		
					if (props.Contains((int)EVisionProps.VP_PIXELX))
					{
						double pixX = m_visionObject.get_PixelX(iRow);
						row["PixelX"] = pixX.ToString("0.0##");
						double pixY = m_visionObject.get_PixelY(iRow);
						row["PixelY"] = pixY.ToString("0.0##");
					}
					if (props.Contains((int)EVisionProps.VP_PIXELX1))
					{
						double pixX1 = m_visionObject.get_PixelX1(iRow);
						row["PixelX1"] = pixX1.ToString("0.0##");
						double pixY1 = m_visionObject.get_PixelY1(iRow);
						row["PixelY1"] = pixY1.ToString("0.0##");
						double pixX2 = m_visionObject.get_PixelX2(iRow);
						row["PixelX2"] = pixX2.ToString("0.0##");
						double pixY2 = m_visionObject.get_PixelY2(iRow);
						row["PixelY2"] = pixY2.ToString("0.0##");
					}
					if (props.Contains((int)EVisionProps.VP_PIXELX3))
					{
						double pixX3 = m_visionObject.get_PixelX3(iRow);
						row["PixelX3"] = pixX3.ToString("0.0##");
						double pixY3 = m_visionObject.get_PixelY3(iRow);
						row["PixelY3"] = pixY3.ToString("0.0##");
						double pixX4 = m_visionObject.get_PixelX4(iRow);
						row["PixelX4"] = pixX4.ToString("0.0##");
						double pixY4 = m_visionObject.get_PixelY4(iRow);
						row["PixelY4"] = pixY4.ToString("0.0##");
					}

					// The angle is taken from VP_ANGLE when present. Angle1 and Angle2 are filled
					// only when VP_ANGLE is absent, through the CArcFinder cast.
					if (props.Contains((int)EVisionProps.VP_ANGLE))
					{
						double angle = m_visionObject.get_Angle(iRow);
						row["Angle"] = angle.ToString("0.0##");
					}
					else if (props.Contains((int)EVisionProps.VP_ANGLE1))
					{
						double angle1 = ((CArcFinder)m_visionObject).get_Angle1(iRow);
						row["Angle1"] = angle1.ToString("0.0##");
						double angle2 = ((CArcFinder)m_visionObject).get_Angle2(iRow);
						row["Angle2"] = angle2.ToString("0.0##");
				    }
			
					// Without a robot-camera calibration, the robot columns still exist but show
					// the "(no cal)" placeholder instead of numbers.
					if (bRobotCam)
					{
						if (props.Contains((int)EVisionProps.VP_ROBOTX))
						{
							double robotx = m_visionObject.get_RobotX(iRow);
							row["RobotX"] = robotx.ToString("0.0##");
							double roboty = m_visionObject.get_RobotY(iRow);
							row["RobotY"] = roboty.ToString("0.0##");
						}
						if (props.Contains((int)EVisionProps.VP_ROBOTX1))
						{
							double robotx1 = m_visionObject.get_RobotX1(iRow);
							row["RobotX1"] = robotx1.ToString("0.0##");
							double roboty1 = m_visionObject.get_RobotY1(iRow);
							row["RobotY1"] = roboty1.ToString("0.0##");
							double robotx2 = m_visionObject.get_RobotX2(iRow);
							row["RobotX2"] = robotx2.ToString("0.0##");
							double roboty2 = m_visionObject.get_RobotY2(iRow);
							row["RobotY2"] = roboty2.ToString("0.0##");
						}
						if (props.Contains((int)EVisionProps.VP_ROBOTX3))
						{
							double robotx3 = m_visionObject.get_RobotX3(iRow);
							row["RobotX3"] = robotx3.ToString("0.0##");
							double roboty3 = m_visionObject.get_RobotY3(iRow);
							row["RobotY3"] = roboty3.ToString("0.0##");
							double robotx4 = m_visionObject.get_RobotX4(iRow);
							row["RobotX4"] = robotx4.ToString("0.0##");
							double roboty4 = m_visionObject.get_RobotY4(iRow);
							row["RobotY4"] = roboty4.ToString("0.0##");
						}
						if (props.Contains((int)EVisionProps.VP_ROBOTU))
						{
							double robotu = m_visionObject.get_RobotU(iRow);
							row["RobotU"] = robotu.ToString("0.0##");
						}
					}
					else
					{
						if (props.Contains((int)EVisionProps.VP_ROBOTX))
						{
							row["RobotX"] = "(no cal)";
							row["RobotY"] = "(no cal)";
						}
						if (props.Contains((int)EVisionProps.VP_ROBOTX1))
						{
							row["RobotX1"] = "(no cal)";
							row["RobotY1"] = "(no cal)";
							row["RobotX2"] = "(no cal)";
							row["RobotY2"] = "(no cal)";
						}
						if (props.Contains((int)EVisionProps.VP_ROBOTX3))
						{
							row["RobotX3"] = "(no cal)";
							row["RobotY3"] = "(no cal)";
							row["RobotX4"] = "(no cal)";
							row["RobotY4"] = "(no cal)";
						}
						if (props.Contains((int)EVisionProps.VP_ROBOTU))
						{
							row["RobotU"] ="(no cal)";
						}
					}
					// Camera values need only a completed calibration of any kind. Otherwise they
					// show the same "(no cal)" placeholder.
					if (bCamera)
					{
						if (props.Contains((int)EVisionProps.VP_CAMERAX))
						{
							double camx = m_visionObject.get_CameraX(iRow);
							row["CameraX"] = camx.ToString("0.0##");
							double camy = m_visionObject.get_CameraY(iRow);
							row["CameraY"] = camy.ToString("0.0##");
						}
						if (props.Contains((int)EVisionProps.VP_CAMERAX1))
						{
							double camx1 = m_visionObject.get_CameraX1(iRow);
							row["CameraX1"] = camx1.ToString("0.0##");
							double camy1 = m_visionObject.get_CameraY1(iRow);
							row["CameraY1"] = camy1.ToString("0.0##");
							double camx2 = m_visionObject.get_CameraX2(iRow);
							row["CameraX2"] = camx2.ToString("0.0##");
							double camy2 = m_visionObject.get_CameraY2(iRow);
							row["CameraY2"] = camy2.ToString("0.0##");
						}
						if (props.Contains((int)EVisionProps.VP_CAMERAX3))
						{
							double camx3 = m_visionObject.get_CameraX3(iRow);
							row["CameraX3"] = camx3.ToString("0.0##");
							double camy3 = m_visionObject.get_CameraY3(iRow);
							row["CameraY3"] = camy3.ToString("0.0##");
							double camx4 = m_visionObject.get_CameraX4(iRow);
							row["CameraX4"] = camx4.ToString("0.0##");
							double camy4 = m_visionObject.get_CameraY4(iRow);
							row["CameraY4"] = camy4.ToString("0.0##");
						}
					}
					else
					{
						if (props.Contains((int)EVisionProps.VP_CAMERAX))
						{
							row["CameraX"] = "(no cal)";
							row["CameraY"] = "(no cal)";
						}
						if (props.Contains((int)EVisionProps.VP_CAMERAX1))
						{
							row["CameraX1"] = "(no cal)";
							row["CameraY1"] = "(no cal)";
							row["CameraX2"] = "(no cal)";
							row["CameraY2"] = "(no cal)";
						}
						if (props.Contains((int)EVisionProps.VP_CAMERAX3))
						{
							row["CameraX3"] = "(no cal)";
							row["CameraY3"] = "(no cal)";
							row["CameraX4"] = "(no cal)";
							row["CameraY4"] = "(no cal)";
						}
					}
				}
				// Every result number gets a row, found or not.
				myTable.Rows.Add(row);
			}
		}
		//////////////////////////////////////////////////////////////////////////
		private void frmShowResults_Load(object sender, System.EventArgs e)
		{
			// Loads localized captions into the controls. btnClose carries CaptionID 14 for this
			// lookup.
			CCaptions.LoadCaptions(this.Controls);
			// The title joins caption 1302 with the object name, for example "<caption> - [Blob1]"
			// for an object named Blob1.
			this.Text = String.Format("{0} - [{1}]",CCaptions.GetCaption(1302),m_visionObject.Name);	
			// Makes Esc close the dialog through btnClose.
			this.CancelButton = this.btnClose;

			// Scaling runs before CenterToParent so centering uses the scaled size. StartPosition
			// is Manual, so this call is what positions the form.
			Utils.MyPerformScaling(this);
			CenterToParent();
			// The grid is built last, after scaling, and its column widths come from Utils.ScaleX.
			InitGrid();
		}
		//////////////////////////////////////////////////////////////////////////
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Closes the dialog.
			base.Close();
		}
		///////////////////////////////////////////////////////////////////////////
		private void frmShowResults_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
            // Cancelling stops WinForms from switching to the question-mark help cursor. The
            // object's own help page opens instead.
            e.Cancel = true;
			m_visionObject.Vision.ShowHelp(EVisionHelpIDs.ShowResults);
		}
		//////////////////////////////////////////////////////////////////////////
		private void frmShowResults_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
   	     // F1 opens the same help page as the title-bar help button.
   	     m_visionObject.Vision.ShowHelp(EVisionHelpIDs.ShowResults);
		}

	}  // frmShowResults


}; 

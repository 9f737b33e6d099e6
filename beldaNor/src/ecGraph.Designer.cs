using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace beldaNor
{
    public partial class ecGraph : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Button btnZoom;
        private System.Windows.Forms.Button btnMove;
        private System.Windows.Forms.ImageList imgList16;
        private System.Windows.Forms.Button btnScale;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip m_btnZoomToolTip;
        private System.Windows.Forms.ToolTip m_btnMoveToolTip;
        private System.Windows.Forms.ToolTip m_btnScaleToolTip;

        private bool m_disablePaint;
        private int m_displayInterval;
        private Color m_gridColor;
        private CMargins m_margins;
        private EMode m_mode;
        private bool m_mouseDown;
        private int m_mouseX;
        private int m_mouseY;
        private bool m_moveActive;
        private List<CSeries> m_series;
        private bool m_showScaleButton;
        private bool m_showZoomButtons;
        private string m_title;
        private CAxis m_xaxis;
        private CAxis m_yaxis;
        private bool m_zoomActive;
        private Rectangle m_zoomRect;
        private bool m_zoomSizing;
        private double m_zoomRangeMinX;
        private double m_zoomRangeMaxX;
        private double m_zoomRangeMinY;
        private double m_zoomRangeMaxY;
        private int m_zoomX1;
        private int m_zoomX2;
        private int m_zoomY1;
        private int m_zoomY2;

        public ecGraph()
        {
            try
            {
                InitializeComponent();

                DoubleBuffered = true;

                m_disablePaint = false;
                m_displayInterval = 1;
                m_gridColor = Color.LightGray;
                m_margins = new CMargins(50, 50, 50, 50);
                m_mode = EMode.Normal;
                m_mouseDown = false;
                m_moveActive = false;

                m_xaxis = new CAxis();
                m_xaxis.Title = "X Axis";

                m_yaxis = new CAxis();
                m_yaxis.Title = "Y Axis";

                m_series = new List<CSeries>();

                m_showScaleButton = false;
                m_showZoomButtons = false;

                m_title = "Graph Title";

                m_zoomActive = false;

                m_btnZoomToolTip = new ToolTip();
                m_btnZoomToolTip.SetToolTip(btnZoom, "Zoom");

                m_btnMoveToolTip = new ToolTip();
                m_btnMoveToolTip.SetToolTip(btnMove, "Pan");

                m_btnScaleToolTip = new ToolTip();
                m_btnScaleToolTip.SetToolTip(btnScale, "Set scales for axes");
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        private void _Dispose()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ecGraph));
            this.btnZoom = new System.Windows.Forms.Button();
            this.imgList16 = new System.Windows.Forms.ImageList(this.components);
            this.btnMove = new System.Windows.Forms.Button();
            this.btnScale = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnZoom
            // 
            this.btnZoom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZoom.ImageIndex = 0;
            this.btnZoom.ImageList = this.imgList16;
            this.btnZoom.Location = new System.Drawing.Point(0, 128);
            this.btnZoom.Name = "btnZoom";
            this.btnZoom.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.btnZoom.Size = new System.Drawing.Size(20, 20);
            this.btnZoom.TabIndex = 0;
            this.btnZoom.TabStop = false;
            this.btnZoom.UseVisualStyleBackColor = false;
            this.btnZoom.Visible = false;
            this.btnZoom.Click += new System.EventHandler(this.btnZoom_Click);
            // 
            // imgList16
            // 
            this.imgList16.Images.AddStrip(new System.Drawing.Bitmap(80, 16)); // the five button icons, blank: no art ships with the suite
            this.imgList16.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList16.Images.SetKeyName(0, "GraphZoom.ico");
            this.imgList16.Images.SetKeyName(1, "GraphCancelZoom.ico");
            this.imgList16.Images.SetKeyName(2, "GraphMove.ico");
            this.imgList16.Images.SetKeyName(3, "GraphCancelMove.ico");
            this.imgList16.Images.SetKeyName(4, "GraphScale.ico");
            // 
            // btnMove
            // 
            this.btnMove.Enabled = false;
            this.btnMove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMove.ImageIndex = 2;
            this.btnMove.ImageList = this.imgList16;
            this.btnMove.Location = new System.Drawing.Point(24, 128);
            this.btnMove.Name = "btnMove";
            this.btnMove.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.btnMove.Size = new System.Drawing.Size(20, 20);
            this.btnMove.TabIndex = 1;
            this.btnMove.TabStop = false;
            this.btnMove.UseVisualStyleBackColor = false;
            this.btnMove.Visible = false;
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            // 
            // btnScale
            // 
            this.btnScale.Enabled = true;
            this.btnScale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScale.ImageIndex = 4;
            this.btnScale.ImageList = this.imgList16;
            this.btnScale.Location = new System.Drawing.Point(48, 128);
            this.btnScale.Name = "btnScale";
            this.btnScale.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.btnScale.Size = new System.Drawing.Size(20, 20);
            this.btnScale.TabIndex = 2;
            this.btnScale.TabStop = false;
            this.btnScale.UseVisualStyleBackColor = false;
            this.btnScale.Visible = false;
            this.btnScale.Click += new System.EventHandler(this.btnScale_Click);
            // 
            // ecGraph
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnScale);
            this.Controls.Add(this.btnMove);
            this.Controls.Add(this.btnZoom);
            this.Name = "ecGraph";
            this.Click += new System.EventHandler(this.ecGraph_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ecGraph_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ecGraph_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ecGraph_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ecGraph_MouseUp);
            this.Resize += new System.EventHandler(this.ecGraph_Resize);
            this.ResumeLayout(false);
        }

        #endregion

        public int DisplayInterval
        {
            get { return m_displayInterval; }
            set { m_displayInterval = value; }
        }

        public Color GridColor
        {
            get { return m_gridColor; }
            set { m_gridColor = value; }
        }

        public CMargins GraphMargins
        {
            get { return m_margins; }
        }

        public List<CSeries> Series
        {
            get { return m_series; }
        }

        public bool ShowScaleButton
        {
            get
            {
                return m_showScaleButton;
            }
            set
            {
                btnScale.Visible = value;
                m_showScaleButton = value;
            }
        }

        public bool ShowZoomButtons
        {
            get
            {
                return m_showZoomButtons;
            }
            set
            {
                btnZoom.Visible = value;
                btnMove.Visible = value;
                if (!value)
                {
                    m_zoomActive = false;
                }
                m_showZoomButtons = value;
            }
        }

        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        public CAxis XAxis
        {
            get { return m_xaxis; }
        }

        public CAxis YAxis
        {
            get { return m_yaxis; }
        }

        public void BeginUpdate()
        {
            m_disablePaint = true;
        }

        public void EndUpdate()
        {
            m_disablePaint = false;
            RefreshControl(this);
        }

        public PointF[] AddSeries(int numOfPoints, string label, Color labelColor, int lineThickness)
        {
            CSeries series;
            PointF[] points = null;

            series = new CSeries();            
            if (numOfPoints > 0)
            {                
                points = new PointF[numOfPoints];
                Array.Clear(points, 0, points.Length);
            }
            series.Points = points;
            series.LabelText = label;
            series.LabelColor = labelColor;
            series.LineThickness = lineThickness;
            Series.Add(series);

            return points;
        }

        public void CancelPanZoom()
        {
            m_mode = EMode.Normal;
            m_zoomActive = false;
            m_zoomSizing = false;
            btnZoom.ImageIndex = 0;
            btnMove.Enabled = false;
            m_btnZoomToolTip.SetToolTip(btnZoom, "Zoom");
            if (btnMove.ImageIndex != 2)
            {
                btnMove.ImageIndex = 2;
            }
            Invalidate();
        }

        public void UpdateLayout()
        {
            Rectangle rc;
            rc = this.ClientRectangle;
            btnZoom.Top = rc.Height - btnZoom.Height;
            btnMove.Left = btnZoom.Width + 2;
            btnMove.Top = btnZoom.Top;
            btnScale.Top = btnZoom.Top;
            if (m_showZoomButtons)
            {
                btnScale.Left = btnMove.Right + 2;
            }
            else
            {
                btnScale.Left = 0;
            }
            Invalidate();
        }

        public class CMark
        {
            public int ID;
            public string Label;
            public float Position;

            public CMark(string label, float position, int id)
            {
                Label = label;
                Position = position;
                ID = id;
            }

            public CMark()
            {
                Label = "";
                ID = 0;
                Position = 0;
            }
        }

        public class CRangeConfig
        {
            public double RangeMin;
            public double RangeMax;
            public double GridInterval;
            public double TickInterval;

            public CRangeConfig(double rangeMin, double rangeMax, double gridInterval, double tickInterval)
            {
                RangeMin = rangeMin;
                RangeMax = rangeMax;
                GridInterval = gridInterval;
                TickInterval = tickInterval;
            }

            public CRangeConfig()
            {
                RangeMin = -10;
                RangeMax = 10;
                GridInterval = 1;
                TickInterval = 1;
            }
        }

        public class CAxis
        {
            private bool m_autoRange;
            private double m_autoRangeMin;
            private double m_autoRangeMax;
            private bool m_autoRangeTimeIncrement;
            private EAutoRangeType m_autoRangeType;
            private double m_drawGridInterval;
            private double m_drawRangeMin;
            private double m_drawRangeMax;
            private double m_drawTickInterval;
            private double m_gridInterval;
            private int m_lineThickness;
            private List<CMark> m_marks;
            private double m_rangeMin;
            private double m_rangeMax;
            private List<CRangeConfig> m_rangeConfigs;
            private double m_tickInterval;
            private string m_tickValueFormat;
            private string m_title;
            private string m_units;
            private double m_zoomRangeMin;
            private double m_zoomRangeMax;

            public CAxis()
            {
                m_autoRange = false;
                m_autoRangeMin = -999999;
                m_autoRangeMax = 999999;
                m_autoRangeTimeIncrement = false;
                m_autoRangeType = EAutoRangeType.MinToMax;
                m_gridInterval = 1;
                m_lineThickness = 1;
                m_rangeMin = 0;
                m_rangeMax = 10;
                m_tickInterval = 1;
                m_tickValueFormat = "0.00";
                m_marks = new List<CMark>();
                m_rangeConfigs = new List<CRangeConfig>();
                m_units = "";
            }

            public bool AutoRange
            {
                get
                {
                    return m_autoRange;
                }
                set
                {
                    m_autoRange = value;
                }
            }

            public double AutoRangeMin
            {
                get
                {
                    return m_autoRangeMin;
                }
                set
                {
                    m_autoRangeMin = value;
                }
            }

            public double AutoRangeMax
            {
                get
                {
                    return m_autoRangeMax;
                }
                set
                {
                    m_autoRangeMax = value;
                }
            }

            public bool AutoRangeTimeIncrement
            {
                get
                {
                    return m_autoRangeTimeIncrement;
                }
                set
                {
                    m_autoRangeTimeIncrement = value;
                }
            }

            public EAutoRangeType AutoRangeType
            {
                get
                {
                    return m_autoRangeType;
                }
                set
                {
                    m_autoRangeType = value;
                }
            }

            public double GridInterval
            {
                get
                {
                    return m_gridInterval;
                }
                set
                {
                    m_gridInterval = value;
                }
            }

            public int LineThickness
            {
                get { return m_lineThickness; }
                set { m_lineThickness = value; }
            }

            public List<CMark> Marks
            {
                get
                {
                    return m_marks;
                }
            }

            public List<CRangeConfig> RangeConfigs
            {
                get
                {
                    return m_rangeConfigs;
                }
            }

            public double RangeMin
            {
                get { return m_rangeMin; }
                set { m_rangeMin = value; }
            }

            public double RangeMax
            {
                get { return m_rangeMax; }
                set { m_rangeMax = value; }
            }

            public double TickInterval
            {
                get
                {
                    return m_tickInterval;
                }
                set
                {
                    m_tickInterval = value;
                }
            }

            public string TickValueFormat
            {
                get { return m_tickValueFormat; }
                set { m_tickValueFormat = value; }
            }

            public string Title
            {
                get { return m_title; }
                set { m_title = value; }
            }

            public string Units
            {
                get { return m_units; }
                set { m_units = value; }
            }

            internal double DrawGridInterval
            {
                get
                {
                    return m_drawGridInterval;
                }
                set
                {
                    m_drawGridInterval = value;
                }
            }

            internal double DrawRangeMin
            {
                get
                {
                    return m_drawRangeMin;
                }
                set
                {
                    m_drawRangeMin = value;
                }
            }


            internal double DrawRangeMax
            {
                get
                {
                    return m_drawRangeMax;
                }
                set
                {
                    m_drawRangeMax = value;
                }
            }


            internal double DrawTickInterval
            {
                get
                {
                    return m_drawTickInterval;
                }
                set
                {
                    m_drawTickInterval = value;
                }
            }

            internal double ZoomRangeMin
            {
                get
                {
                    return m_zoomRangeMin;
                }
                set
                {
                    m_zoomRangeMin = value;
                }
            }

            internal double ZoomRangeMax
            {
                get
                {
                    return m_zoomRangeMax;
                }
                set
                {
                    m_zoomRangeMax = value;
                }
            }
        }

        public class CSeries
        {
            public int DataCount;
            public int DataStartIndex;
            public int DataEndIndex;
            public string LabelText;
            public Color LabelColor;
            public int LineThickness;
            public PointF[] Points;
            public bool Visible;

            public CSeries()
            {
                DataCount = 0;
                DataStartIndex = 0;
                DataEndIndex = 0;
                LabelText = "";
                Color lblColor = Color.Black;
                LabelColor = lblColor;
                LineThickness = 1;
                Points = new PointF[0];
                Visible = true;
            }
        }

        public class CMargins
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public CMargins(int left, int right, int top, int bottom)
            {
                Left = left;
                Right = right;
                Top = top;
                Bottom = bottom;
            }
        }

        private enum EMode
        {
            Normal = 1,
            Move = 3,
            Zoom = 2
        }

        public enum EAutoRangeType
        {
            MinToMax = 0,
            NearestInterval = 1
        }

        

        private delegate void RefreshControlDelegate(ecGraph graph);

        void btnZoom_Click(object sender, EventArgs e)
        {
            switch (m_mode)
            {
                case ecGraph.EMode.Zoom:
                case ecGraph.EMode.Move:
                    CancelPanZoom();
                    break;
                default:
                    m_mode = EMode.Zoom;
                    m_zoomSizing = true;
                    btnZoom.ImageIndex = 1;
                    m_btnZoomToolTip.SetToolTip(btnZoom, "Cancel zoom");
                    if (btnMove.ImageIndex != 2)
                    {
                        btnMove.ImageIndex = 2;
                    }
                    break;
            }
            Parent.Focus();
        }

        void btnMove_Click(object sender, EventArgs e)
        {
            if (m_mode == EMode.Move)
            {
                m_mode = EMode.Zoom;
                m_moveActive = false;
                btnMove.ImageIndex = 2;
                m_btnMoveToolTip.SetToolTip(btnMove, "Pan");
            }
            else
            {
                m_zoomSizing = false;
                m_mode = EMode.Move;
                btnMove.ImageIndex = 3;
                m_btnMoveToolTip.SetToolTip(btnMove, "Cancel pan");
            }
            Parent.Focus();
        }

        void ecGraph_Resize(object sender, EventArgs e)
        {
            UpdateLayout();
        }

        void ecGraph_Click(object sender, EventArgs e)
        {

        }

        void ecGraph_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                m_zoomSizing = false;
                return;
            }
            if (m_mode == EMode.Zoom)
            {
                m_zoomX1 = (m_zoomRect.X = e.X);
                m_zoomY1 = (m_zoomRect.Y = e.Y);
                m_zoomX2 = m_zoomX1;
                m_zoomY2 = m_zoomY1;
                m_zoomRect.Width = 0;
                m_zoomRect.Height = 0;
                m_zoomSizing = true;
            }
            m_mouseDown = true;
        }

        void ecGraph_MouseMove(object sender, MouseEventArgs e)
        {
            int x;
            if (m_mode != EMode.Normal)
            {
                Rectangle plotRect;
                plotRect = new Rectangle(m_margins.Left, m_margins.Top, Width - m_margins.Left - m_margins.Right, Height - m_margins.Top - m_margins.Bottom);
                if (plotRect.Contains(e.X, e.Y))
                {
                    if (m_mode == EMode.Zoom)
                    {
                        Cursor = Cursors.Cross;
                    }
                    else
                    {
                        Cursor = Cursors.SizeAll;
                    }
                }
                else
                {
                    Cursor = Cursors.Default;
                }
                if (m_zoomSizing && m_mouseDown)
                {
                    if (e.X < m_margins.Left)
                    {
                        x = m_margins.Left;
                    }
                    else
                    {
                        x = e.X;
                    }
                    m_zoomX2 = x;
                    if (m_zoomX2 > Width - m_margins.Right)
                    {
                        m_zoomX2 = Width - m_margins.Right;
                    }
                    int top;
                    if (e.Y < m_margins.Top)
                    {
                        top = m_margins.Top;
                    }
                    else
                    {
                        top = e.Y;
                    }
                    m_zoomY2 = top;
                    if (m_zoomY2 > Height - m_margins.Bottom)
                    {
                        m_zoomY2 = Height - m_margins.Bottom;
                    }
                    m_zoomRect.Width = Math.Abs(m_zoomX2 - m_zoomX1);
                    m_zoomRect.Height = Math.Abs(m_zoomY2 - m_zoomY1);
                    int rectLeft;
                    if (m_zoomX1 < m_zoomX2)
                    {
                        rectLeft = m_zoomX1;
                    }
                    else
                    {
                        rectLeft = m_zoomX2;
                    }
                    m_zoomRect.X = rectLeft;
                    int rectTop;
                    if (m_zoomY1 < m_zoomY2)
                    {
                        rectTop = m_zoomY1;
                    }
                    else
                    {
                        rectTop = m_zoomY2;
                    }
                    m_zoomRect.Y = rectTop;
                    Invalidate();
                }
                else if (m_mode == EMode.Move && m_mouseDown)
                {
                    float pointX;
                    float pointY;
                    float lastX;
                    float lastY;
                    PixelsToData(e.X, e.Y, out pointX, out pointY);
                    PixelsToData(m_mouseX, m_mouseY, out lastX, out lastY);
                    double deltaX = lastX - (double)pointX;
                    double deltaY = lastY - (double)pointY;
                    XAxis.ZoomRangeMin = deltaX + XAxis.ZoomRangeMin;
                    XAxis.ZoomRangeMax = deltaX + XAxis.ZoomRangeMax;
                    YAxis.ZoomRangeMin = deltaY + YAxis.ZoomRangeMin;
                    YAxis.ZoomRangeMax = deltaY + YAxis.ZoomRangeMax;
                    Invalidate();
                }
            }
            m_mouseX = e.X;
            m_mouseY = e.Y;
        }

        void ecGraph_MouseUp(object sender, MouseEventArgs e)
        {
            int x;
            if (m_zoomSizing)
            {
                if (e.X < m_margins.Left)
                {
                    x = m_margins.Left;
                }
                else
                {
                    x = e.X;
                }
                m_zoomX2 = x;
                if (m_zoomX2 > Width - m_margins.Right)
                {
                    m_zoomX2 = Width - m_margins.Right;
                }
                int y;
                if (e.Y < m_margins.Top)
                {
                    y = m_margins.Top;
                }
                else
                {
                    y = e.Y;
                }
                m_zoomY2 = y;
                if (m_zoomY2 > Height - m_margins.Bottom)
                {
                    m_zoomY2 = Height - m_margins.Bottom;
                }
                m_zoomRect.Width = Math.Abs(m_zoomX2 - m_zoomX1);
                m_zoomRect.Height = Math.Abs(m_zoomY2 - m_zoomY1);
                int rectLeft;
                if (m_zoomX1 < m_zoomX2)
                {
                    rectLeft = m_zoomX1;
                }
                else
                {
                    rectLeft = m_zoomX2;
                }
                m_zoomRect.X = rectLeft;
                int rectTop;
                if (m_zoomY1 < m_zoomY2)
                {
                    rectTop = m_zoomY1;
                }
                else
                {
                    rectTop = m_zoomY2;
                }
                m_zoomRect.Y = rectTop;
                m_zoomSizing = false;
                if (m_zoomRect.Width > 0 && m_zoomRect.Height > 0)
                {
                    float minX;
                    float maxY;
                    float maxX;
                    float minY;
                    PixelsToData(m_zoomRect.X, m_zoomRect.Y, out minX, out maxY);
                    PixelsToData(m_zoomRect.Right, m_zoomRect.Bottom, out maxX, out minY);
                    XAxis.ZoomRangeMin = minX;
                    XAxis.ZoomRangeMax = maxX;
                    YAxis.ZoomRangeMin = minY;
                    YAxis.ZoomRangeMax = maxY;
                    m_zoomActive = true;
                    btnMove.Enabled = true;
                }
                else
                {
                    btnMove.Enabled = false;
                }
                Invalidate();
            }
            m_mouseDown = false;
        }

        void btnScale_Click(object sender, EventArgs e)
        {
            CRangeConfig config;
            frmGraphScale scale = new frmGraphScale();
            int index;
            int selectedX = 0;
            scale.cmbXScale.Items.Add("Auto");
            index = 0;
            if (0 < m_xaxis.RangeConfigs.Count)
            {
                do
                {
                    config = XAxis.RangeConfigs[index];
                    scale.cmbXScale.Items.Add(config.RangeMax);
                    if (!XAxis.AutoRange && config.RangeMax == XAxis.RangeMax)
                    {
                        selectedX = index + 1;
                    }
                    index++;
                }
                while (index < XAxis.RangeConfigs.Count);
            }
            scale.cmbXScale.SelectedIndex = selectedX;
            scale.lblXUnits.Text = m_xaxis.Units;
            int selectedY = 0;
            scale.cmbYScale.Items.Add("Auto");
            index = 0;
            if (0 < m_yaxis.RangeConfigs.Count)
            {
                do
                {
                    config = YAxis.RangeConfigs[index];
                    scale.cmbYScale.Items.Add(config.RangeMax);
                    if (!YAxis.AutoRange && config.RangeMax == YAxis.RangeMax)
                    {
                        selectedY = index + 1;
                    }
                    index++;
                }
                while (index < YAxis.RangeConfigs.Count);
            }
            scale.cmbYScale.SelectedIndex = selectedY;
            scale.lblYUnits.Text = m_yaxis.Units;
            if (scale.ShowDialog() == DialogResult.OK)
            {
                int xIndex;
                xIndex = scale.cmbXScale.SelectedIndex;
                if (xIndex == 0)
                {
                    m_xaxis.AutoRange = true;
                }
                else
                {
                    XAxis.AutoRange = false;
                    config = XAxis.RangeConfigs[xIndex - 1];
                    XAxis.RangeMax = config.RangeMax;
                    XAxis.RangeMin = config.RangeMin;
                    XAxis.GridInterval = config.GridInterval;
                    XAxis.TickInterval = config.TickInterval;
                }
                int yIndex;
                yIndex = scale.cmbYScale.SelectedIndex;
                if (yIndex == 0)
                {
                    m_yaxis.AutoRange = true;
                }
                else
                {
                    YAxis.AutoRange = false;
                    config = YAxis.RangeConfigs[yIndex - 1];
                    YAxis.RangeMax = config.RangeMax;
                    YAxis.RangeMin = config.RangeMin;
                    YAxis.GridInterval = config.GridInterval;
                    YAxis.TickInterval = config.TickInterval;
                }
                Invalidate();
            }
            Parent.Focus();
        }

        
    }
}

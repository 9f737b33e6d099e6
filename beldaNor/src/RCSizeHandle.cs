/*
 * A small handle control that a container positions by center and radius. It paints itself into
 * the container's Graphics through PaintImage, either as a white square or as a white circle with
 * a direction line, both turned by Angle. Its cursor follows shape, position and angle: a rotate
 * cursor for circles, otherwise the resize arrow nearest the handle's direction. Zoom and
 * PaintEnabled are static, so they act on every handle at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Reflection;

namespace beldaNor
{
    public class RCSizeHandle : UserControl
    {
        /// <summary>
        /// Read by PaintImage of every handle; false turns all painting off.
        /// </summary>
        public static bool PaintEnabled = true;
        /// <summary>
        /// Scales the length of the circle's direction line. For example, Zoom 1.5 gives round(30)
        /// = 30 pixels from the center.
        /// </summary>
        public static double Zoom = 1.0;

        private System.ComponentModel.Container components = null;
        private double m_angle;
        private int m_centerX;
        private int m_centerY;
        private Color m_color;
        private EPositions m_position;
        private int m_radius;
        private EShapes m_shape;
        private Cursor m_rotateCursor;

        public RCSizeHandle()
            : base()
        {
            InitializeComponent();
            m_angle = 0;
            // InitializeComponent leaves the size at 1 by 1, so halfWidth is 0 and the center
            // starts at the control's top-left corner.
            int halfWidth = Width / 2;
            m_centerX = Left + halfWidth;
            int halfHeight = Height / 2;
            m_centerY = Top + halfHeight;
            m_color = System.Drawing.Color.Black;
            m_position = EPositions.None;
            m_shape = EShapes.Square;
            // Goes through the property so the bounds get sized. A radius of 10 gives a 28 by 28
            // control, since (int)(10 * 1.414 * 2) = 28, placed 14 pixels up and left of the
            // center.
            Radius = 10;
            try
            {
                // If the resource is absent or unreadable, the exception goes to the debug output
                // and m_rotateCursor stays null. Circles then use that null as their cursor.
                m_rotateCursor = new Cursor (Assembly.GetExecutingAssembly ().GetManifestResourceStream (
                    "rotate.cur"));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine (ex.Message);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RCSizeHandle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RCSizeHandle";
            this.Size = new System.Drawing.Size(1, 1);
            this.ResumeLayout(false);
        }
        #endregion


        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds extended window style bit 0x20. Together with OnPaintBackground doing
                // nothing, this keeps the control from erasing what lies under it.
                cp.ExStyle = cp.ExStyle | 0x20;
                return cp;
            }
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        public double Angle
        {
            get { return m_angle; }
            set 
            { 
                m_angle = value;
                SetCursor ();
            }
        }
        public int CenterX
        {
            get { return m_centerX; }
            set
            {
                m_centerX = value;
                // 1.414 approximates the square root of 2. A square with half side r, turned by 45
                // degrees, reaches r times that distance from its center, so these bounds hold the
                // handle at any angle.
                this.Left = value - (int) (m_radius * 1.414);
            }
        }
        public int CenterY
        {
            get { return m_centerY; }
            set
            {
                m_centerY = value;
                this.Top = value - (int) (m_radius * 1.414);
            }
        }
        public Color Color
        {
            get { return m_color; } 
            // Used only for the circle's direction line; the outlines are always black.
            set { m_color = value; }
        }
        public EPositions Position
        {
            get { return m_position; } 
            set 
            { 
                m_position = value;
                SetCursor ();
            }
        }
        public int Radius
        {
            get { return m_radius; }
            set
            {
                m_radius = value;
                this.Left = m_centerX - (int)(value * 1.414);
                this.Top = m_centerY - (int)(m_radius * 1.414);
                this.Height = (int) (m_radius * 1.414 * 2);
                this.Width = (int) (m_radius * 1.414 * 2);
            }
        }
        public EShapes Shape
        {
            get { return m_shape; } 
            set 
            { 
                m_shape = value;
                SetCursor ();
            }
        }

        protected override void OnMouseDown (MouseEventArgs e)
        {
            // Shows a cross while the button is down. OnMouseUp restores the position-based cursor
            // through SetCursor.
            Cursor = Cursors.Cross;
            base.OnMouseDown (e);
        }
        protected override void OnMouseUp (MouseEventArgs e)
        {
            this.SetCursor ();
            base.OnMouseUp (e);
        }
        /// <summary>
        /// Draws in the coordinates held by CenterX and CenterY, the same space Left and Top are
        /// set in. The Graphics passed in is therefore the container's, not this control's.
        /// </summary>
        public void PaintImage (Graphics graphics)
        {
            Point[] points = new Point[4];
            Rectangle rectangle = new Rectangle ();
            int x, y, radius;
            Matrix m;
            if (Visible && PaintEnabled)
            {
                x = m_centerX;
                y = m_centerY;
                if (m_shape == EShapes.Circle)
                {
                    radius = (int) m_radius;
                    rectangle = new Rectangle ((int) x - (int) (radius), (int) y - (int) (radius),
                        (int) (radius) * 2, (int) (radius) * 2);
                    graphics.FillEllipse (new SolidBrush (Color.White), rectangle);
                    Pen pen1 = new Pen (System.Drawing.Color.Black);
                    graphics.DrawEllipse (pen1, rectangle);
                    points [0] = new Point ((int) (x), (int) (radius + y));
                    // The line runs from the circle's rim, below the center before rotation, to
                    // Zoom * 20 pixels below the center, rounded half away from zero.
                    points [1] = new Point ((int) (x), y + (int) Math.Round (Zoom * 20, MidpointRounding.AwayFromZero));
                    m = new Matrix ();
                    // The angle is negated because positive GDI+ rotations turn clockwise on a
                    // y-down screen, while Angle counts counterclockwise.
                    m.RotateAt ((float) (-m_angle), new PointF (x, y));
                    m.TransformPoints (points);
                    Pen pen2 = new Pen (m_color);
                    pen2.Width = 2;
                    graphics.DrawLine (pen2, points [0], points [1]);
                }
                else
                {
                    // Corners of the unrotated square, one radius from the center on each axis.
                    // They are turned as one polygon so the handle tilts with Angle.
                    points [0] = new Point ((int) (x - m_radius), (int) (y - m_radius));
                    points [1] = new Point ((int) (x + m_radius), (int) (y - m_radius));
                    points [2] = new Point ((int) (x + m_radius), (int) (y + m_radius));
                    points [3] = new Point ((int) (x - m_radius), (int) (y + m_radius));
                    m = new Matrix ();
                    m.RotateAt ((float) (-m_angle), new PointF (x, y));
                    m.TransformPoints (points);
                    graphics.FillPolygon (new SolidBrush (Color.White), points);
                    Pen pen = new Pen (Color.Black, 1);
                    graphics.DrawPolygon (pen, points);
                }
            }
        }
        private void SetCursor ()
        {
            double cursorAngle;
            Cursor newCursor;

            if (m_shape == EShapes.Circle)
            {
                newCursor = m_rotateCursor;
            }
            else
            {
                // Angle of end point is measured ccw and sizes via handles 
                // measured cf
                cursorAngle = m_angle;
                // Each position adds a fixed offset to the angle; for example, Angle 30 on
                // RadiusOuter0 gives 165. Positions without a case, such as None or X1Y1, use the
                // bare angle. Because aliases share values, North matches the RadiusOuter1 case
                // and gets 90 added.
                switch (m_position)
                {
                    case EPositions.RadiusOuter0:
                        cursorAngle += 135;
                        break;
                    case EPositions.RadiusOuter1:
                        cursorAngle += 90;
                        break;
                    case EPositions.RadiusOuter2:
                        cursorAngle += 45;
                        break;
                    case EPositions.AngleEnd:
                        cursorAngle += 180;
                        break;
                    case EPositions.AngleStart:
                        cursorAngle += 0;
                        break;
                    case EPositions.RadiusInner0:
                        cursorAngle += 225;
                        break;
                    case EPositions.RadiusInner1:
                        cursorAngle += 270;
                        break;
                    case EPositions.RadiusInner2:
                        cursorAngle += 315;
                        break;
                }
                // Folds the angle into the range 0 to 360 inclusive. For example, -10 becomes 350
                // and 725 becomes 5.
                if (cursorAngle < 0)
                {
                    do
                    {
                        cursorAngle += 360;
                    } while (cursorAngle < 0);
                }
                if (cursorAngle > 360)
                {
                    do
                    {
                        cursorAngle -= 360;
                    } while (cursorAngle > 360);
                }
                // Sectors of 45 degrees centred on 0, 45, 90 and 135, and on their opposites, pick
                // the arrow. Borders such as 22.5 go to the earlier branch. Every value from 0 to
                // 360 matches a branch, so only NaN reaches Default.
                if (cursorAngle >= 337.5 || cursorAngle <= 22.5)
                {
                    newCursor = Cursors.SizeWE;
                }
                else if (cursorAngle >= 157.5 && cursorAngle <= 202.5)
                {
                    newCursor = Cursors.SizeWE;
                }
                else if (cursorAngle >= 22.5 && cursorAngle <= 67.5 ||
                    cursorAngle >= 202.5 && cursorAngle <= 247.5)
                {
                    newCursor = Cursors.SizeNESW;
                }
                else if (cursorAngle >= 67.5 && cursorAngle <= 112.5 ||
                    cursorAngle >= 247.5 && cursorAngle <= 292.5)
                {
                    newCursor = Cursors.SizeNS;
                }
                else if (cursorAngle >= 112.5 && cursorAngle <= 157.5 ||
                    cursorAngle >= 292.5 && cursorAngle <= 337.5)
                {
                    newCursor = Cursors.SizeNWSE;
                }
                else
                {
                    newCursor = Cursors.Default;
                }
            }
            // The cursor is swapped while the control is hidden, and its former visibility is then
            // restored. Equal cursors skip this step.
            if (Cursor != newCursor)
            {
                bool visible = Visible;
                Visible = false;
                Cursor = newCursor;
                Visible = visible;
            }
        }
        /// <summary>
        /// Names in one group reuse the numbers of another; for example, NorthWest and RadiusOuter0
        /// are both 0. They compare equal, so one switch case serves both.
        /// </summary>
        public enum EPositions
        {
            None = -1,
            RadiusOuter0 = 0,
            RadiusOuter1 = 1,
            RadiusOuter2 = 2,

            AngleEnd = 3,
            AngleStart = 4,
            
            RadiusInner0 = 5,
            RadiusInner1 = 6,
            RadiusInner2 = 7,
            
            NorthWest = 0,
            North = 1,
            NorthEast = 2,
            West = 3,
            East = 4,
            SouthWest = 5,
            South = 6,
            SouthEast = 7,

            X1Y1 = 8,
            X2Y2 = 9,
            Rotator = 10,
            Center = 11,

            LineX1Y1 = 12,
            LineX2Y2 = 13,

            AngleStartOffset = 12,
            AngleEndOffset = 13
        };

        public enum EShapes
        {
            Square = 1,
            Circle = 2
        } ;
    }
}

/*
 * Holds an offset point and moves points by it. ForwardTranslate builds a CRobotLocal frame from
 * srcPt's position and angles, then passes the offset through that frame's ReverseTranslate,
 * placing the rotated offset relative to srcPt. ReverseTranslate instead turns only the offset's
 * XY part in the plane and subtracts it, together with the offset's Z, U, V and W, from srcPt.
 */
using System;

namespace beldaNor
{
    public class CRobotTool
    {
        private CRobotPoint m_defPoint;
        public CRobotTool()
        {
            m_defPoint = new CRobotPoint();

        }

        public CRobotPoint DefPoint
        {
            get { return m_defPoint; }
        }

        public double X
        {
            get { return m_defPoint.X; }
        }

        public double Y
        {
            get { return m_defPoint.Y; }
        }

        public double Z
        {
            get { return m_defPoint.Z; }
        }

        public double U
        {
            get { return m_defPoint.U; }
        }

        public double V
        {
            get { return m_defPoint.V; }
        }

        public double W
        {
            get { return m_defPoint.W; }
        }

        public int Define(CRobotPoint pt)
        {
            m_defPoint.Copy(pt);


            return 0;
        }

        public int ForwardTranslate(CRobotPoint srcPt, CRobotPoint destPt)
        {
            CRobotLocal tmpLoc = new CRobotLocal();

            tmpLoc.Define(srcPt);
            tmpLoc.ReverseTranslate(m_defPoint, destPt);
            destPt.CopyAttribs(srcPt);

            return 0;
        }

        public int ReverseTranslate(CRobotPoint srcPt, CRobotPoint destPt)
        {
            CRobotPoint p;
            double a;
            double radius;

            CRobotPoint t = m_defPoint;

            double x, y, z, r, p2, w;

            // The XY offset keeps its length and its angle is raised by (srcPt.U - offset U)
            // scaled by Module1.ff. For example, an offset of (10, 0) with srcPt.U equal to the
            // offset's U subtracts 10 from X and nothing from Y.
            a = Math.Atan2(t.Y, t.X);

            radius = Math.Sqrt(Math.Pow(m_defPoint.Y, 2) + Math.Pow(m_defPoint.X, 2));
            a = ((srcPt.U - m_defPoint.U) * Module1.ff) + a;
            x = Math.Cos(a) * radius;
            y = Math.Sin(a) * radius;
            p = m_defPoint;
            z = p.Z;
            r = p.U;
            p2 = p.V;
            w = p.W;

            destPt.Copy(srcPt);

            destPt.X = destPt.X - x;
            destPt.Y = destPt.Y - y;
            destPt.Z = destPt.Z - z;
            destPt.U = destPt.U - r;
            destPt.V = destPt.V - p2;
            destPt.W = destPt.W - w;

            destPt.CopyAttribs(srcPt);
            return 0;
        }

    }
}

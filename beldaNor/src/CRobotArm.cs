/*
 * Computes where the end of a two-link planar arm lands for given joint angles, then expresses
 * that position through a frame built from a base point. Define stores the arm type, link lengths,
 * second-joint offset and base point, and ForwardTranslate reads them, so Define has to run first.
 */
using System;

namespace beldaNor
{
    public class CRobotArm
    {
        private CRobotPoint m_basePt;
        private double m_j1Len;
        private double m_j2Len;
        private double m_j2Offset;

        /// <summary>
        /// Sets the sign of the second link's term in ForwardTranslate: it is subtracted for RS and
        /// added for every other type.
        /// </summary>
        private SolneLinType m_robotType;

        public CRobotArm()
        {
            m_basePt = new CRobotPoint();

            m_j1Len = 0.0;
            m_j2Len = 0.0;
            m_j2Offset = 0.0;
        }

        public double J1Len
        {
            get { return m_j1Len; }
        }

        public double J2Len
        {
            get { return m_j2Len; }
        }

        public double J2Offset
        {
            get { return m_j2Offset; }
        }

        public int Define(SolneLinType robotType,
            double j1Len,
            double j2Len,
            double j2Offset,
            CRobotPoint basePt)
        {
            m_basePt.Copy(basePt);

            m_j1Len = j1Len;
            m_j2Len = j2Len;
            m_j2Offset = j2Offset;

            m_robotType = robotType;
            return 0;
        }

        public int ForwardTranslate(double j1Angle,
            double j2Angle,
            CRobotPoint srcPt,
            CRobotPoint destPt)
        {
            double cj1;
            CRobotPoint tPt = new CRobotPoint();
            CRobotPoint baseTrPt = new CRobotPoint();
            double cj2;
            CRobotLocal baseLoc = new CRobotLocal();

            tPt.Copy(srcPt);

            cj1 = Module1.ez * j1Angle;

            cj2 = Module1.ez * (m_j2Offset + j2Angle);
            // With both joint angles and the offset at 0, a first link of 200 and a second link of
            // 150 give X = 350 and Y = 0. For RS the result is X = 50, because the second link's
            // term is subtracted.
            if (m_robotType == SolneLinType.RS)
            {
                tPt.X = (Math.Cos(cj1) * m_j1Len) -
                        (Math.Cos(cj1 + cj2) * m_j2Len);
                tPt.Y = (Math.Sin(cj1) * m_j1Len) -
                        (Math.Sin(cj1 + cj2) * m_j2Len);
            }
            else
            {

                tPt.X = (Math.Cos(cj1) * m_j1Len) +
                        (Math.Cos(cj1 + cj2) * m_j2Len);
                tPt.Y = (Math.Sin(cj1) * m_j1Len) +
                        (Math.Sin(cj1 + cj2) * m_j2Len);

            }
            // The planar result is mapped through a CRobotLocal built from m_basePt, and only X
            // and Y of that output are kept. Z, V and W come from srcPt, and U is raised by
            // m_j2Offset.
            baseLoc.Define(m_basePt);
            baseLoc.ReverseTranslate(tPt, baseTrPt);
            destPt.Copy(srcPt);
            destPt.X = baseTrPt.X;
            destPt.Y = baseTrPt.Y;
            destPt.U = destPt.U + m_j2Offset;
            return 0;
        }
    }
}

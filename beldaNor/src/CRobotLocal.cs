/*
 * Represents a coordinate frame as an origin (X, Y, Z), three angles (U, V, W) and a 4×4 rotation
 * matrix RZYX, and converts points between that frame and the outer one. Either Define overload
 * fills all of these, and one of them has to run before a translate call. ForwardTranslate
 * subtracts the origin and rotates by RZYX. ReverseTranslate rotates by the matrix
 * CMath.CalcInverseMatrix returns for RZYX, then adds the origin back. Both also derive output
 * angles by combining that matrix with a rotation that InitRotationMatrix builds from the point's
 * own angles.
 */
using System;

namespace beldaNor
{
    public class CRobotLocal
    {
        /// <summary>
        /// Frame origin in outer coordinates: ForwardTranslate subtracts it and ReverseTranslate
        /// adds it back. The frame's angles U, V and W are read by the translates only in their
        /// shortcut for points with V and W at zero.
        /// </summary>
        public double X;
        public double Y;
        public double Z;
        public double U;
        public double V;
        public double W;

        /// <summary>
        /// Holds the product mw·mv·mu of the X, Y and Z rotations. Its fourth row and column stay
        /// as in an identity matrix, so translation is applied separately through X, Y and Z. Until
        /// a Define call fills it, it is all zeros, and ForwardTranslate then maps every position
        /// to (0, 0, 0).
        /// </summary>
        public double [,] RZYX;

        public CRobotLocal()
        {
            RZYX = new double[4, 4];

            //
            // Initialize Matrix to 0
            //

            Array.Clear(RZYX, 0, 4);

            X = 0.0;
            Y = 0.0;
            Z = 0.0;
            U = 0.0;
            V = 0.0;
            W = 0.0;
        }

        /// <summary>
        /// Builds the frame whose +X axis points from origin toward xPoint and whose XY plane holds
        /// yPoint on its +Y side. Three rotations are found in turn, each chosen to zero one
        /// coordinate of a shifted point. Points that coincide with origin give zero angles rather
        /// than an error, and the method always returns 0.
        /// </summary>
        public int Define(CRobotPoint origin, CRobotPoint xPoint, CRobotPoint yPoint)
        {
            CRobotPoint ptOrigin;              // Origin point
            CRobotPoint ptXY;                 // X-axis point
            CRobotPoint ptYZ;                 // Y-axis point
            double[,] mu;        // 1st rotation matrix (0 degree)
            double[,] mv;        // 2nd rotation matrix (0 degree)
            double[,] mw;        // 3rd rotation matrix (0 degree)
            double[,] mr;        // Acumulated rotation matrix
            double[] rotVec;
            double[] transVec;
            double cu, cv, cw;   // X, Y and Z axis rotation angles
            int row, col, i;
            double tmp;

            mr = new double[4, 4];
            mu = new double[4, 4];
            mv = new double[4, 4];
            mw = new double[4, 4];

            rotVec = new double[4];
            transVec = new double[4];

            ptOrigin = new CRobotPoint();
            ptXY = new CRobotPoint();
            ptYZ = new CRobotPoint();
            ptOrigin.Copy(origin);
            ptXY.Copy(xPoint);
            ptYZ.Copy(yPoint);
            //====================================================
            // Calculate Rotation for the first axis and position
            // of X axis and Y axis.
            //====================================================
            // Translation of Point 2 and Point 3
            ptXY.X = xPoint.X - origin.X;
            ptXY.Y = xPoint.Y - origin.Y;
            ptXY.Z = xPoint.Z - origin.Z;

            ptYZ.X = yPoint.X - origin.X;
            ptYZ.Y = yPoint.Y - origin.Y;
            ptYZ.Z = yPoint.Z - origin.Z;

            // Calculate Cw
            if (ptXY.Y == 0.0 && ptXY.X >= 0.0)
                cw = 0.0;
            else
                cw = Math.Atan2(ptXY.Y, ptXY.X);

            // Make Z rotation matrix
            mu[0, 0] = Math.Cos(cw);
            // mu turns about Z by cw, the Atan2 of the X point's Y and X offsets, which brings
            // that point into the XZ plane. For example, an offset of (1, 1, 0) gives cw = π/4,
            // and rows 0 and 1 then yield √2 and 0.
            mu[0, 1] = Math.Sin(cw);
            mu[0, 2] = 0.0;
            mu[0, 3] = 0.0;

            mu[1, 0] = Math.Sin(cw) * -1.0;
            mu[1, 1] = Math.Cos(cw);
            mu[1, 2] = 0.0;
            mu[1, 3] = 0.0;

            mu[2, 0] = 0.0;
            mu[2, 1] = 0.0;
            mu[2, 2] = 1.0;
            mu[2, 3] = 0.0;

            mu[3, 0] = 0.0;
            mu[3, 1] = 0.0;
            mu[3, 2] = 0.0;
            mu[3, 3] = 1.0;
            // Calculate position of X point
            rotVec[0] = ptXY.X;
            rotVec[1] = ptXY.Y;
            rotVec[2] = ptXY.Z;
            rotVec[3] = 1.0;

            CMath.MATxVEC(mu, rotVec, transVec, 4, 4);
            // Store the position
            double dX = transVec[0];
            // After mu the X point has Y = 0 and dX ≥ 0, its distance from the Z axis, so cv only
            // has to tilt it about Y.
            ptXY.X = dX;
            ptXY.Y = transVec[1];
            double dZ = transVec[2];
            ptXY.Z = dZ;

            // Calculate Cv            
            if (dZ == 0.0)
                cv = 0.0;
            else
                cv = Math.Atan2(dZ, dX) * -1.0;

            // Make Y rotation matrix
            mv[0, 0] = Math.Cos(cv);
            // With cv = -Atan2(dZ, dX), row 2 gives sin(cv)·dX + cos(cv)·dZ = 0, which puts the X
            // point on +X. For example, (0, 0, 5) after mu gives cv = -π/2, and row 0 then yields
            // 5.
            mv[0, 1] = 0.0;
            mv[0, 2] = Math.Sin(cv) * -1.0;
            mv[0, 3] = 0.0;

            mv[1, 0] = 0.0;
            mv[1, 1] = 1.0;
            mv[1, 2] = 0.0;
            mv[1, 3] = 0.0;

            mv[2, 0] = Math.Sin(cv);
            mv[2, 1] = 0.0;
            mv[2, 2] = Math.Cos(cv);
            mv[2, 3] = 0.0;

            mv[3, 0] = 0.0;
            mv[3, 1] = 0.0;
            mv[3, 2] = 0.0;
            mv[3, 3] = 1.0;

            // mr holds both rotations found so far and is applied to the Y point. The loop further
            // down rebuilds mr before RZYX is formed.
            CMath.MATxMAT(mv, mu, mr, 4, 4, 4);

            // Calculate position of Y point
            rotVec[0] = ptYZ.X;
            rotVec[1] = ptYZ.Y;
            rotVec[2] = ptYZ.Z;
            rotVec[3] = 1.0;

            CMath.MATxVEC(mr, rotVec, transVec, 4, 4);
            // Store the poistion
            ptYZ.X = transVec[0];
            // cu = Atan2(dZ, dY) makes row 2 of mw, -sin(cu)·dY + cos(cu)·dZ, equal to 0, and row
            // 1 equal to the point's distance from the X axis. When dZ is 0 and dY is negative,
            // Atan2 returns π, so the frame flips about X; for example, (0, -1, 0) becomes (0, 1,
            // 0).
            double dY = transVec[1];
            ptYZ.Y = dY;
            dZ = transVec[2];
            ptYZ.Z = dZ;

            // Calculate Cu          
            if (dZ == 0.0 && dY >= 0.0)
                cu = 0.0;
            else
                cu = Math.Atan2(dZ, dY);

            // Make X rotation matrix
            mw[0, 0] = 1.0;
            mw[0, 1] = 0.0;
            mw[0, 2] = 0.0;
            mw[0, 3] = 0.0;

            mw[1, 0] = 0.0;
            mw[1, 1] = Math.Cos(cu);
            mw[1, 2] = Math.Sin(cu);
            mw[1, 3] = 0.0;

            mw[2, 0] = 0.0;
            mw[2, 1] = Math.Sin(cu) * -1.0;
            mw[2, 2] = Math.Cos(cu);
            mw[2, 3] = 0.0;

            mw[3, 0] = 0.0;
            mw[3, 1] = 0.0;
            mw[3, 2] = 0.0;
            mw[3, 3] = 1.0;

            // Make final orientation matrix
            for (row = 0; row < 4; row++)
            {
                for (int col2 = 0; col2 < 4; col2++)
                {
                    tmp = 0.0;
                    for (i = 0; i < 4; i++)
                    {
                        tmp = (mv[row, i] * mu[i, col2]) + tmp;
                    }
                    mr[row, col2] = tmp;
                }
            }

            // mrzyx refers to the RZYX array, so this loop writes the field in place. The index
            // order mr[i, col]·mw[row, i] makes the result mw·mr, which is mw·mv·mu.
            double[,] mrzyx = RZYX;
            for (row = 0; row < 4; row++)
            {
                for (col = 0; col < 4; col++)
                {
                    tmp = 0.0;
                    for (i = 0; i < 4; i++)
                    {
                        tmp = (mr[i, col] * mw[row, i]) + tmp;
                    }
                    mrzyx[row, col] = tmp;
                }
            }
            //=============================================
            // Store Location
            X = origin.X;
            Y = origin.Y;
            Z = origin.Z;
            //=============================================
            // Store Orientation as degree

            U = Module1.fb * cw;
            // U receives the Z angle cw, V the Y angle cv and W the X angle cu, each scaled by
            // Module1.fb. This is the u (Z), v (Y), w (X) order that InitRotationMatrix takes. The
            // origin above is stored without rotation.
            V = Module1.fb * cv;
            W = Module1.fb * cu;

            // Done
            return 0;
        }

        /// <summary>
        /// Builds RZYX from the point's own angles, each scaled by Module1.fd before use. Position
        /// and angles are stored exactly as given, and the method always returns 0.
        /// </summary>
        public int Define(CRobotPoint origin)
        {
            //=============================================
            // Calculate Rotation matrix from angle
            InitRotationMatrix(RZYX, (origin.U * Module1.fd), (origin.V * Module1.fd), (origin.W * Module1.fd));

            //=============================================
            // Store Location
            X = origin.X;
            Y = origin.Y;
            Z = origin.Z;
            //=============================================
            // Store Orientation as degree

            U = origin.U;
            V = origin.V;
            W = origin.W;

            // Done
            return 0;
        }

        /// <summary>
        /// Maps srcPt from the outer frame into this one. The position is RZYX·(srcPt - origin),
        /// and the angles come from RZYX times the matrix CMath.CalcInverseMatrix returns for
        /// srcPt's own rotation. The method always returns 0.
        /// </summary>
        public int ForwardTranslate(CRobotPoint srcPt, CRobotPoint destPt)
        {
            double[,] mtemp;
            double[,] mrInv;
            int row, col, i;
            double[] vtemp = new double[4];
            double[] vtemp2 = new double[4];
            double tmp;

            double cu, cv, cw;                  // X, Y and Z axis rotation angles
            mtemp = new double[4, 4];

            double[,] mrInvrotSrc = new double[4, 4];
            mrInv = new double[4, 4];

            //================================================
            // Calculate destination point location
            //================================================
            vtemp[0] = srcPt.X - X;
            vtemp[1] = srcPt.Y - Y;
            vtemp[2] = srcPt.Z - Z;
            vtemp[3] = 1.0;

            double[,] mrzyxLocal = RZYX;

            // Worked example: take a frame defined from origin (100, 0, 0), xPoint (100, 10, 0)
            // and yPoint (90, 0, 0), which gives cw = π/2 and zero cv and cu. A source point at
            // (100, 5, 0) becomes vtemp (0, 5, 0), and this loop turns it into (5, 0, 0).
            for (row = 0; row < 4; row++)
            {
                tmp = 0.0;
                for (col = 0; col < 4; col++)
                {
                    tmp = (mrzyxLocal[row, col] * vtemp[col]) + tmp;
                }
                vtemp2[row] = tmp;
            }

            destPt.X = vtemp2[0];
            destPt.Y = vtemp2[1];
            destPt.Z = vtemp2[2];


            //=================================================
            // Calculate orientation of destination point
            //==================================================
            //=================================================
            // Calculate Inverse source rotation matrix
            //=================================================
            InitRotationMatrix(mrInvrotSrc, (srcPt.U * Module1.fd), (srcPt.V * Module1.fd), (srcPt.W * Module1.fd));
            // srcPt's angles, scaled by Module1.fd, build the source rotation, and
            // CMath.CalcInverseMatrix writes its result into mrInv.
            CMath.CalcInverseMatrix(4, mrInvrotSrc, ref mrInv);
            //=================================================
            // Multiplicate Inv rot Src x curr rot
            //=================================================

            double[,] mrzyxLocalTemp = RZYX;
            // Forms mtemp = RZYX·mrInv. The angles below are read from its entries.
            for (row = 0; row < 4; row++)
            {
                for (col = 0; col < 4; col++)
                {
                    tmp = 0.0;
                    for (i = 0; i < 4; i++)
                    {
                        tmp = (mrzyxLocalTemp[row, i] * mrInv[i, col]) + tmp;
                    }
                    mtemp[row, col] = tmp;
                }
            }

            //=================================================
            // Calculate Z, X and Y axis rotations
            //=================================================
            cv = -Math.Asin(mtemp[2, 0]);
            // Math.Asin gives cv in [-π/2, π/2], and it returns NaN if rounding pushes mtemp[2, 0]
            // past ±1. Both Atan2 results fall in (-π, π]. cu, taken from column 0, goes to U, and
            // cw goes to W.
            cw = Math.Atan2(mtemp[2, 1], mtemp[2, 2]);
            cu = Math.Atan2(mtemp[1, 0], mtemp[0, 0]);



            //
            // Store Rotation Angles
            //
            destPt.U = Module1.fb * cu;
            destPt.V = Module1.fb * cv;
            destPt.W = Module1.fb * cw;

            // When the frame and srcPt both have V and W at zero, U is the plain difference of the
            // stored values and is not limited to Atan2's range. For example, a source U of 170
            // with a frame U of -170 gives 340.
            if (V == 0.0 && W == 0 && srcPt.V == 0.0 && srcPt.W == 0)
            {
                destPt.U = srcPt.U - U;
            }
            destPt.CopyAttribs(srcPt);

            return 0;
        }

        /// <summary>
        /// Maps srcPt from this frame back to the outer one. If CMath.CalcInverseMatrix reports a
        /// nonzero code for RZYX, that code is returned and destPt is left untouched; otherwise the
        /// method returns 0.
        /// </summary>
        public int ReverseTranslate(CRobotPoint srcPt, CRobotPoint destPt)
        {
            double[,] mtemp;
            double[,] mrcur;
            double[,] mrInv;
            double[,] mrInvrotSrc;
            int row, col, i, iser;
            double[] vtemp = new double[4];
            double[] vtemp2 = new double[4];
            double tmp;
            double cu, cv, cw;

            //================================================
            // Make inverse RZYX
            //================================================
            mtemp = new double[4, 4];
            mrcur = new double[4, 4];

            mrInv = new double[4, 4];
            mrInvrotSrc = new double[4, 4];

            iser = CMath.CalcInverseMatrix(4, RZYX, ref mrcur);
            if (iser != 0)
            {
                return iser;
            }
            //================================================
            // Calculate destination point location
            //================================================
            vtemp[0] = srcPt.X;
            vtemp[1] = srcPt.Y;
            vtemp[2] = srcPt.Z;
            vtemp[3] = 1.0;

            double[,] mrcurLocal = mrcur;

            for (row = 0; row < 4; row++)
            {
                tmp = 0.0;
                for (col = 0; col < 4; col++)
                {
                    tmp = (mrcurLocal[row, col] * vtemp[col]) + tmp;
                }
                vtemp2[row] = tmp;
            }
            // The origin is added after the rotation. In the ForwardTranslate example, (5, 0, 0)
            // maps back to (100, 5, 0).
            destPt.X = vtemp2[0] + X;
            destPt.Y = vtemp2[1] + Y;
            destPt.Z = vtemp2[2] + Z;

            //=================================================
            // Calculate orientation of destination point
            //==================================================
            // Calculate Inverse source rotation matrix
            //=================================================
            InitRotationMatrix(mrInvrotSrc, (srcPt.U * Module1.fd), (srcPt.V * Module1.fd), (srcPt.W * Module1.fd));
            CMath.CalcInverseMatrix(4, mrInvrotSrc, ref mrInv);
            //=================================================
            // Multiplicate Inv rot Src x curr rot
            //=================================================
            for (row = 0; row < 4; row++)
            {
                for (col = 0; col < 4; col++)
                {
                    tmp = 0.0;
                    for (i = 0; i < 4; i++)
                    {
                        tmp = (mrcurLocal[row, i] * mrInv[i, col]) + tmp;
                    }
                    mtemp[row, col] = tmp;
                }
            }
            //=================================================
            // Calculate Z, X and Y axis rotations
            //=================================================
            cw = Math.Atan2(mtemp[1, 0], mtemp[0, 0]);
            // Here the column-0 Atan2 is named cw but is still stored in U, so U, V and W come
            // from the same matrix entries as in ForwardTranslate.
            cv = -Math.Asin(mtemp[2, 0]);
            cu = Math.Atan2(mtemp[2, 1], mtemp[2, 2]);

            // Store Rotation Angles
            destPt.U = Module1.fb * cw;
            destPt.V = Module1.fb * cv;
            destPt.W = Module1.fb * cu;

            // The shortcut adds the frame's U where ForwardTranslate subtracts it, so the earlier
            // value round-trips: 340 + (-170) = 170.
            if (V == 0.0 && W == 0 && srcPt.V == 0.0 && srcPt.W == 0)
            {
                destPt.U = srcPt.U + U;
            }
            destPt.CopyAttribs(srcPt);
            return 0;
        }

        /// <summary>
        /// Fills the caller's 4×4 array r in place with mw·mv·mu, the same product the three-point
        /// Define stores in RZYX. u is the Z angle, v the Y angle and w the X angle. They go
        /// straight into Math.Cos and Math.Sin, which take radians.
        /// </summary>
        private void InitRotationMatrix(double[,] r, double u, double v, double w)
        {
            // Make final orientation matrix
            double[,] mu;
            double[,] mv;
            double[,] mw;
            double[,] mr;
            double tmp;
            int row, col, i;
            mr = new double[4, 4];
            mu = new double[4, 4];
            mv = new double[4, 4];
            mw = new double[4, 4];

            // Calculate Rotation for the first axis and position
            // of X axis and Y axis.
            //====================================================
            // Make Z rotation matrix
            mu[0, 0] = Math.Cos(u);
            mu[0, 1] = Math.Sin(u);
            mu[0, 2] = 0.0;
            mu[0, 3] = 0.0;

            mu[1, 0] = Math.Sin(u) * -1.0;
            mu[1, 1] = Math.Cos(u);
            mu[1, 2] = 0.0;
            mu[1, 3] = 0.0;

            mu[2, 0] = 0.0;
            mu[2, 1] = 0.0;
            mu[2, 2] = 1.0;
            mu[2, 3] = 0.0;

            mu[3, 0] = 0.0;
            mu[3, 1] = 0.0;
            mu[3, 2] = 0.0;
            mu[3, 3] = 1.0;

            // Make Y rotation matrix
            mv[0, 0] = Math.Cos(v);
            mv[0, 1] = 0.0;
            mv[0, 2] = Math.Sin(v) * -1.0;
            mv[0, 3] = 0.0;

            mv[1, 0] = 0.0;
            mv[1, 1] = 1.0;
            mv[1, 2] = 0.0;
            mv[1, 3] = 0.0;

            mv[2, 0] = Math.Sin(v);
            mv[2, 1] = 0.0;
            mv[2, 2] = Math.Cos(v);
            mv[2, 3] = 0.0;

            mv[3, 0] = 0.0;
            mv[3, 1] = 0.0;
            mv[3, 2] = 0.0;
            mv[3, 3] = 1.0;

            // Make X rotation matrix
            mw[0, 0] = 1.0;
            mw[0, 1] = 0.0;
            mw[0, 2] = 0.0;
            mw[0, 3] = 0.0;

            mw[1, 0] = 0.0;
            mw[1, 1] = Math.Cos(w);
            mw[1, 2] = Math.Sin(w);
            mw[1, 3] = 0.0;

            mw[2, 0] = 0.0;
            mw[2, 1] = Math.Sin(w) * -1.0;
            mw[2, 2] = Math.Cos(w);
            mw[2, 3] = 0.0;

            mw[3, 0] = 0.0;
            mw[3, 1] = 0.0;
            mw[3, 2] = 0.0;
            mw[3, 3] = 1.0;


            // Make final orientation matrix
            for (row = 0; row < 4; row++)
            {
                for (col = 0; col < 4; col++)
                {
                    tmp = 0.0;

                    for (i = 0; i < 4; i++)
                    {
                        tmp = (mv[row, i] * mu[i, col]) + tmp;
                    }

                    mr[row, col] = tmp;
                }
            }

            double[,] locRZYZ = r;
            for (row = 0; row < 4; row++)
            {
                for (col = 0; col < 4; col++)
                {
                    tmp = 0.0;
                    for (i = 0; i < 4; i++)
                    {
                        tmp = (mr[i, col] * mw[row, i]) + tmp;
                    }
                    locRZYZ[row, col] = tmp;
                }
            }
        }

        /// <summary>
        /// u and w come from Math.Atan2, in (-π, π], and v from -Math.Asin, in [-π/2, π/2]. All
        /// three are returned unscaled.
        /// </summary>
        private void GetRotationMatrixUVW(double[,] r, out double u, out double v, out double w)
        {
            //
            // Calculate Z, X and Y axis rotations
            //
            u = Math.Atan2(r[1, 0], r[0, 0]);
            v = -Math.Asin(r[2, 0]);
            w = Math.Atan2(r[2, 1], r[2, 2]);
        }
    }
}

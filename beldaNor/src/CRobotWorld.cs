namespace beldaNor
{
    /// <summary>
    /// Combines a local frame with a tool frame.
    /// </summary>
    public class CRobotWorld
    {
        /// <summary>
        /// Return the local coordinate of point 0 in pt0.
        /// Point pt is defined in the local coordinate system with the robot tool
        /// </summary>
        public static int GetLocal0Point(CRobotLocal local, CRobotTool tool, CRobotPoint pt, CRobotPoint pt0)
        {
            CRobotLocal cLocal = new CRobotLocal();
            CRobotPoint wdDefT;
            CRobotPoint wPt;

            wdDefT = new CRobotPoint();
            wPt = new CRobotPoint();

            //
            // Calculate the world point with a.k.a. with 0 local coordinate
            //
            wdDefT.Copy(tool.DefPoint);
            cLocal.Define(pt);

            cLocal.ReverseTranslate(wdDefT, wPt);

            //
            // Calculate the local point 0
            //
            local.ReverseTranslate(wPt, pt0);

            return 0;
        }


    }
}

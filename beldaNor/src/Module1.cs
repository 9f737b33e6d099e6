using System;

namespace beldaNor
{
    /// <summary>
    /// Angle conversion constants shared by the robot frame classes.
    /// </summary>
    internal static class Module1
    {
        /// <summary>Degrees to radians, for the joint angles of an arm.</summary>
        public const double ez = Math.PI / 180.0;
        /// <summary>Degrees to radians, for the U, V, W angles of a frame.</summary>
        public const double fd = Math.PI / 180.0;
        /// <summary>Degrees to radians, for a tool's U offset.</summary>
        public const double ff = Math.PI / 180.0;
        /// <summary>Radians to degrees.</summary>
        public const double fb = 180.0 / Math.PI;
    }
}

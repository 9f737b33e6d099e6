/*
 * Declares the internal enumerations for conveyor setup and calibration choices and for audit-log
 * actions. Every member has an explicit value starting at 1, so no enum here has a named zero
 * member, and a default or uninitialized value matches none of them.
 */
namespace beldaTo
{
    internal enum EConveyorDirection
    {
        LeftToRight = 1,
        RightToLeft = 2
    }

    internal enum EConveyorCircularDirection
    {
        CCW = 1,
        CW = 2
    }

    internal enum EConveyorMotionTypes
    {
        Straight = 1,
        Circular = 2
    }

    internal enum EConveyorOrientation
    {
        Level = 1,
        Tilted = 2
    }

    internal enum EConveyorTypes
    {
        Vision = 1,
        Sensor = 2
    }

    /// <summary>
    /// Values run from 1 to 10 with no gaps.
    /// </summary>
    internal enum EConveyorCalibModes
    {
        All = 1,
        Upstream = 2,
        DiagUpstream = 3,
        Downstream = 4,
        DiagDownstream = 5,
        AdjustZ = 6,
        TrackAbortLine = 7,
        DiagTrackAbortLine = 8,
        ScaraOrientation = 9,
        SixAxisOrientation = 10
    }

    /// <summary>
    /// Values jump from 3 to 2287 and then to 4052, so these codes do not form a dense range and
    /// cannot serve as array indexes or loop bounds.
    /// </summary>
    internal enum EAuditActions
    {
        LoggedIn = 1,
        LoggedOut = 2,
        OpenedProject = 3,
        ChangedProgram = 2287,
        ChangedVision = 2288,
        ChangedProjectMake = 2289,
        ChangedPoints = 2290,
        ChangedIOLabels = 2291,
        ChangedUserErrors = 2292,
        ChangedForce = 4052
    }
}

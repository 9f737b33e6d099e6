/*
 * Names part feeding calibration kinds; All is zero, so a default value means All.
 */
namespace beldaTo
{
    enum EPartFeedCalType
    {
        PartArea = 8,
        Amplitude = 7,
        Frequency = 6,
        OptimumNumOfParts = 5,
        Shifting = 3,
        Separation = 2,
        Centering = 1,
        All = 0,
        Flip = 4
    }
}

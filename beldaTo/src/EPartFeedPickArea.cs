/*
 * Names pick areas; Anywhere is zero and so is the default value.
 */
namespace beldaTo
{
    enum EPartFeedPickArea
    {
        AreaD = 4,
        AreaC = 3,
        AreaB = 2,
        AreaA = 1,
        Anywhere = 0
    }
}

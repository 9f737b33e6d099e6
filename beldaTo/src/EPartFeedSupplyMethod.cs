/*
 * Names two supply methods; the default zero value is SupplyWhenEmpty.
 */
namespace beldaTo
{
    enum EPartFeedSupplyMethod
    {
        SupplyDuringPickPlace = 1,
        SupplyWhenEmpty = 0
    }
}

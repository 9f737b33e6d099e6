/*
 * Names four operating system values with explicit numbers; no member is zero.
 */
namespace beldaTo
{
    enum EOperatingSystem
    {
        WindowsVista = 3,
        WindowsXP = 1,
        Windows7 = 4,
        Windows2000 = 2
    }
}

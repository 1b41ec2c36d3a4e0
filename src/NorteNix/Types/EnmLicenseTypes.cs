/*
 * License tiers with fixed, non-contiguous codes, where Trial is 98 and None is 99.
 */
namespace NorteNix.Types
{
    public enum EnmLicenseTypes
    {
        Personal = 0,
        Standart = 1,
        Professional = 2,
        Enterprise = 5,
        Ultimate = 9,
        Trial = 98,
        None = 99
    }

}

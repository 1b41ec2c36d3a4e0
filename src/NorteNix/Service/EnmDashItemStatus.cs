/*
 * Status codes for dashboard items, numbered from 1, with 99 for Unknown.
 */
namespace NorteNix.Service
{
    public enum EnmDashItemStatus
    {
        Working = 1,       
        NotWorking = 2,
        NotInstalled = 3,
        ProtectionDisabled = 4,
        AddOnNotInstalled = 5,
        Unknown = 99

    }


}

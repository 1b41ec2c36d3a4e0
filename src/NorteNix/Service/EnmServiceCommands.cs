/*
 * Command codes for the service, numbered 128 to 134, plus Test at 255 and None at -1 for no
 * command.
 */
namespace NorteNix.Service
{
    public enum EnmServiceCommands
    {
        None = -1,
        RefreshAll = 128,
        AddNewApplicationEvent = 129,
        AddIpToLocalBlackList = 130,
        ResetIPCounters = 131,
        BlockIPDirectly = 132,
        SysncDataWithServer = 133,
        StoppingDontSendMail = 134,
        Test = 255
    }
}

namespace NorteNix.Service
{
    /// <summary>
    /// Names of tbProgramConfig columns that are set through SettingsHelper.SetConfig
    /// </summary>
    public class EnumKey
    {
        public const string LastSendFirewallBlockLogDate = "LastSendFirewallBlockLogDate";
        public const string LastGlobalBlackListUpdateDate = "LastGlobalBlackListUpdateDate";
    }
}

namespace NorteNix.Service
{
    /// <summary>
    /// Markers read from the events LogWatcher receives, and the texts of the mails
    /// </summary>
    public class APIInfo
    {
        // Source name under which other programs write their failed logons to the event log, and the data
        // field naming their service (the client address is in <Data Name="index">).
        public const string EventViewerName = "MidelioAPI";
        public const string SourceTag = "<Data Name=\"source\">";

        // Logon processes that tell which service a failed logon event came from.
        public const string IISInfo = "inetinfo.exe";
        public const string IIS7Info = "w3wp.exe";
        public const string FTPInfo = "ftpsvc";
        public const string RDPInfo = "winlogon.exe";

        public const string TagIspName = "{$IspName}";
        public const string TagCountryName = "{$CountryName}";

        public const string Message71 = "Mail settings are missing: the SMTP server, user name, password, sender name and address, and the receiver address are required.";

        public const string MessageSubject1 = " - Daily Report";
        public const string MessageSubject2 = " - Weekly Report";
        public const string MessageSubject3 = " - IP Address Blocked";
        public const string MessageSubject5 = " - Test Mail from ";
        public const string MessageSubject6 = " (mail settings work)";
        public const string MessageSubject7 = " - Trial Period Expired";
        public const string MessageSubject8 = " - Trial Period Will Expire Soon";
        public const string MessageSubject9 = " - Service Stopped";
    }
}

namespace FtpBal
{
    // IIS server states (ServerState)
    public enum EnmSiteStatus
    {
        Stopped = 4
    }
}

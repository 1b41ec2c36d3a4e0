namespace FtpBal
{
    // IIS log file periods, as MsFTPWatcher.EnmFtpLogPeriods
    public enum EnmLogPeriod
    {
        Daily = 1,
        Weekly = 2,
        Monthly = 3,
        Hourly = 4
    }
}

/*
 * Reads log files through the MSUtil log query COM objects into a DataTable whose columns are
 * typed from a fixed table. Two small helpers sit alongside: one turns a date into a two-digit
 * week-of-month label, and one copies last-read times from an earlier site table into a new one.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.IO;
using System.Data.SqlServerCe;
using MSUtil;
using Protection;

namespace NorteNix.Service
{
public class W3CLogHelper
{
    static W3CLogHelper()
    {
        logSource = StringTable.Get(121832);
        // Indexed by the query's column type minus one, so column type 1 maps to the first entry.
        columnTypes = new Type[]{
        Type.GetType(StringTable.Get(121860)),
                                 Type.GetType(StringTable.Get(121888)),
                                 Type.GetType(StringTable.Get(121918)),
                                 Type.GetType(StringTable.Get(121948)),
                                 Type.GetType(StringTable.Get(121982))  };
 }
    private static string logSource;
    private static Type[] columnTypes;

    /// <summary>
    /// T is the input format object passed to Execute. The directory check runs before the try, so
    /// a missing LogDir throws to the caller, while no matching files gives an empty table.
    /// </summary>
    public static DataTable ParseLog<T>(string query, string LogDir, string SearchPattern) where T : new()
    {
        DataTable table = new DataTable();
        if (Directory.GetFiles(LogDir, SearchPattern).Length == 0)
            return table;

        ILogRecord record = null;
        LogQueryClassClass logQuery = new LogQueryClassClass();
        ILogRecordset recordset = null;
        DataRow row = null;
        try
        {
            recordset = logQuery.Execute(query, new T());
            int columnCount = recordset.getColumnCount();
            for (int i = 0; i < columnCount; i++)
            {
                table.Columns.Add(recordset.getColumnName(i), columnTypes[recordset.getColumnType(i) - 1]);
            }

            for (; !recordset.atEnd(); recordset.moveNext())
            {
                row = table.NewRow();
                record = recordset.getRecord();
                for (int i = 0; i < columnCount; i++)
                {
                    row[i] = record.getValue(i);
                }
                table.Rows.Add(row);
            }

            recordset.close();
        }
        catch (Exception ex)
        {
            LogManager.WriteLog(logSource, StringTable.Get(121812), ex.Message, EventLogEntryType.Error);
        }
        finally
        {
            if (recordset != null) recordset.close(); recordset = null;
            record = null; logQuery = null;  row = null;
        }
        return table;
    }

    /// <summary>
    /// The loop moves the date forward to the last day of its week, the day before the current
    /// culture's first day of week. It then counts whole weeks from the 1st of the month, plus one.
    /// For example, a week ending on the 9th gives 8 days / 7 = 1.14, plus 1, truncated to "02".
    /// </summary>
    public static string GetWeekNumber(DateTime date)
    {
        DateTime startDate = new DateTime(date.Year, date.Month, 1);
        while (date.Date.AddDays(1).DayOfWeek != System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek)
            date = date.AddDays(1);

        return ((int)Math.Truncate(((double)date.Subtract(startDate).TotalDays / 7) + 1)).ToString().PadLeft(2, '0');
    }

    // Sites read again keep the last read time of the same site, so that its lines written since the last scan are still read.
    public static void KeepLastRead(NorteNix.Data.DsFTP.tbFtpSitesDataTable sites, NorteNix.Data.DsFTP.tbFtpSitesDataTable lastSites)
    {
        // When several earlier rows match the same name and IsLocalTime, the last match wins.
        // Sites with no match keep their own LastRead.
        foreach (NorteNix.Data.DsFTP.tbFtpSitesRow site in sites)
            foreach (NorteNix.Data.DsFTP.tbFtpSitesRow lastSite in lastSites)
                if (lastSite.FtpSiteName == site.FtpSiteName && lastSite.IsLocalTime == site.IsLocalTime)
                    site.LastRead = lastSite.LastRead;
        // The caller's lastSites table is disposed here and must not be used afterwards.
        lastSites.Dispose();
    }
}
}

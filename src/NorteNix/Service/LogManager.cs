/*
 * Records diagnostic messages in two places. WriteEventLog writes an Error entry to the Windows
 * event log. WriteLog stores a row in a local SQL Server Compact database through a typed table
 * adapter, skips messages already stored, and swallows every failure so logging never throws into
 * its callers.
 */
using System.Data.SqlClient;
using System.Diagnostics;
using NorteNix.Data;
using DsLogTableAdapters = NorteNix.Data.DsLogTableAdapters;
using System.Data.SqlServerCe;

namespace NorteNix.Service
{
    public class LogManager
    {
        static string className = "LogManager";
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteEventLog(string ClassName, string MethodName, string Message)
        {
            if (!EventLog.SourceExists("Guardopc"))
            {
                // On first use, registers the source under its own log so later entries from it go
                // there.
                EventLog.CreateEventSource("Guardopc", "Midelio");
            }
            string strLog = "Guardopc";
            EventLog.WriteEntry(strLog, "Class : " + ClassName + "\r\nMethod : " + MethodName + "\r\nComments : \r\n" + Message, EventLogEntryType.Error);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteLog(string ClassName, string MethodName, string Message, EventLogEntryType LogType)
        {
            DsLogTableAdapters.QueriesTableAdapter taQueries = new NorteNix.Data.DsLogTableAdapters.QueriesTableAdapter();
            SqlCeConnection conn = null;
            try
            {
                // Truncation happens before the duplicate check, so two long messages that share
                // their first 500 characters count as the same message.
                if (Message.Length > 500)
                    Message = Message.Substring(0, 500);

                conn = DbHelper.GetOpenedConnection();
                taQueries.SetConnection(conn);
                // Duplicates are judged by message text alone, so a repeat of the same text from
                // another class, method or entry type is dropped.
                if (taQueries.IsLogMessageExist(Message).Value == 0)
                {
                    taQueries.AddNewLog(ClassName, MethodName, Message, (byte)LogType);
                }
                
            }
            catch
            {
                
            }
            finally
            {
                // Runs even when opening the connection threw, in which case conn is still null
                // here.
                DbHelper.GiveConnection(conn);
                taQueries.Dispose();
            }
        }
    }
}

/*
 * Keeps a SQL Server Compact database file beside the executable and shares open connections
 * through a static queue: GetOpenedConnection lends one from it and GiveConnection takes it back.
 * SyncWithServer uses GetUnSentData to collect unsent rows and sends them compressed. If the reply
 * decodes, it first marks what the server saved through HandleUploadedData and then merges the
 * server's global blacklist through HandleReceivedData. CheckStatus runs existence, verification,
 * connection and repair steps in a fixed order and returns a text report. CreateDatabase builds a
 * new file from an embedded script, PrepareConnections seeds the queue and Dispose drains it.
 */
using System;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Data.SqlServerCe;
using System.Collections.Concurrent;
using System.Text;
using System.Runtime.CompilerServices;

namespace NorteNix.Service
{
    public class DbHelper
    {
        /// <summary>
        /// Category passed to every LogManager.WriteLog call in this class.
        /// </summary>
        private static string LogKey = "DB";
        private static string DBName = "GData.sdf";
        /// <summary>
        /// Worked out once, when the type is initialized, from the main module's directory rather
        /// than the working directory, so it points beside the executable even when the process
        /// starts elsewhere.
        /// </summary>
        private static string dbFilePath = Path.Combine(Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName), DBName);
        /// <summary>
        /// Always targets the file beside the executable. CreateDatabase uses it directly, while
        /// other callers go through DbConnectionString, which can fall back to OldDBName.
        /// </summary>
        private static string DbConnection = "Data Source=" + dbFilePath + ";";
        /// <summary>
        /// Shared by all threads. ConcurrentQueue lets connections be lent and returned without
        /// locks. Queued connections may be open or closed.
        /// </summary>
        public static ConcurrentQueue<SqlCeConnection> conPool = new ConcurrentQueue<SqlCeConnection>();
        /// <summary>
        /// Cap on queued connections. For example, with 100 already queued, GiveConnection closes
        /// and disposes the returned connection instead of queuing it.
        /// </summary>
        static int SqlCeConnCount = 100;
        /// <summary>
        /// Relative path, so unlike dbFilePath it resolves against the current working directory.
        /// It is used only while the file beside the executable is missing.
        /// </summary>
        static string OldDBName = @"files\GData.sdf";

        /// <summary>
        /// False Döndüyse sync işlemi başarıyla gerçekleşmemiştir.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SyncWithServer()
        {
            // Ürün anahtarı yok veya boşsa sync çalıştırılmaz.
            if (SettingsHelper.Config.IsProductKeyNull() || string.IsNullOrWhiteSpace(SettingsHelper.Config.ProductKey)) { return false; }


            // The product key is always sent, even when no data tables are collected.
            Types.MidelioSyncData sendModel = new Types.MidelioSyncData();
            sendModel.ProductKey = SettingsHelper.Config.ProductKey;

            int newExceptionLogCount;
            int blockLogCount = 0;
            // This starting value is replaced by the out parameter, since GetUnSentData assigns
            // all three outputs before returning.
            DateTime lastExceptionLogDate = new DateTime(2000, 1, 1);
            // When trial, fail sending and error reporting are all off, this is an empty DataSet,
            // so the server receives only the key and a zero block count.
            sendModel.ctsClientDataSet = GetUnSentData(out newExceptionLogCount, out blockLogCount, out lastExceptionLogDate);


            sendModel.ctsNewFirewallBlockCount = blockLogCount;

            // A null result ends sync before any network call, so no local row is marked as sent.
            byte[] dataArr = LicMan.CompressSyncObject(sendModel);
            if (dataArr == null) { return false; }

            pxServer.WsMidelio serverPath = SettingsHelper.GetWSMidelio();
            byte[] resultArr = null;
            try
            {
                // Any exception from this call or from decoding the reply is logged in the catch
                // below and the method returns false. Rows stay unsent and are collected again on
                // the next run.
                resultArr = serverPath.SD(dataArr);

                if (resultArr != null)
                {
                    Types.MidelioSyncData resultModel = LicMan.DeCompressSyncObject<Types.MidelioSyncData>(resultArr);

                    if (resultModel != null)
                    {
                        // Runs before the received data is handled. Rows are marked as sent even
                        // when the reply carries no server dataset, and in that case the method
                        // still returns false.
                        HandleUploadedData(resultModel, newExceptionLogCount, sendModel.ctsClientDataSet, lastExceptionLogDate);

                        // The only path that returns true: the reply decoded and it carried a
                        // server dataset.
                        if (resultModel.stcServerDataSet != null) { HandleReceivedData(resultModel.stcServerDataSet); return true; }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogKey, @"Sync Error", ex.Message, EventLogEntryType.Error);
            }
            finally
            {
                sendModel = null;
                // The web service object is disposed on every path, including early returns from
                // inside the try.
                serverPath.Dispose();
                serverPath = null;
                resultArr = null;
            }
            return false;
        }

        /// <summary>
        /// Acts on each save flag in the server reply. It marks the matching rows that were sent in
        /// dsSentData, clears error logs and records the firewall date. All the list queries share
        /// one pooled connection, which goes back to the queue at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void HandleUploadedData(Types.MidelioSyncData stPos, int exLogCount, DataSet dsSentData, DateTime ctsLastExceptionLogDate)
        {
            SqlCeConnection cn = GetOpenedConnection();

            Data.DsListTableAdapters.QueriesTableAdapter taQ = new Data.DsListTableAdapters.QueriesTableAdapter();
            taQ.SetConnection(cn);
            if (stPos.IsBlockLogSaved)
            {
                // The table is missing when GetUnSentData returned early or failed before adding
                // its tables.
                if (dsSentData.Tables.Contains("tbBlockLog"))
                {
                    Data.DsList.tbBlockLogDataTable dtbrr = (Data.DsList.tbBlockLogDataTable)dsSentData.Tables["tbBlockLog"];

                    try
                    {
                        // Marks rows one by one by RecordId. An exception stops the loop partway,
                        // so the remaining rows stay unsent and go out again on the next sync.
                        for (int i = 0; i < dtbrr.Count; i++)
                        {
                            taQ.SetBlockLogSended(dtbrr[i].RecordId);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteLog(LogKey, @"GBlockLogSave", ex.Message, EventLogEntryType.Error);
                    }
                }
            }
            if (stPos.IsLocalBlackListSaved)
            {
                if (dsSentData.Tables.Contains("tbLocalBlackListWs"))
                {
                    Data.DsList.tbLocalBlackListWsDataTable dtbllr = (Data.DsList.tbLocalBlackListWsDataTable)dsSentData.Tables["tbLocalBlackListWs"];

                    try
                    {
                        // Same one-by-one marking as the block log, keyed by RecordNo.
                        for (int i = 0; i < dtbllr.Count; i++)
                        {
                            taQ.SetLocalBlackListItemSended(dtbllr[i].RecordNo);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteLog(LogKey, @"GLBSave", ex.Message, EventLogEntryType.Error);
                    }
                }
            }
            // Logs are cleared either when the server saved them or when error reporting is off,
            // so they do not pile up locally while nothing sends them.
            if (stPos.IsErrorLogSaved || !SettingsHelper.Config.IsSendErrorReport)
            {
                using(Data.DsLogTableAdapters.QueriesTableAdapter taLQ = new Data.DsLogTableAdapters.QueriesTableAdapter())
                {
                    try
                    {
                        // With trial or reporting on, the cutoff is the highest RecordId among the
                        // sent tbLog rows; otherwise int.MaxValue clears everything. For example,
                        // sent ids 5, 9 and 12 clear up to 12, and rows logged after collection
                        // survive. On an empty table, Compute returns DBNull, "as int?" yields
                        // null, and the cutoff becomes 0.
                        taLQ.ClearErrorLogsUpTo(SettingsHelper.Config.IsTrial || SettingsHelper.Config.IsSendErrorReport ? dsSentData.Tables["tbLog"].Compute("MAX(RecordId)", null) as int? ?? 0 : int.MaxValue);
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteLog(LogKey, @"GErrSave", ex.Message, EventLogEntryType.Error);
                    }
                }

            }
            // Stores the last block date taken before sending. The next GetNewFirewallBlockCount
            // then counts only blocks after it.
            if (stPos.IsFirewallCountSaved)
            {
                try
                {
                    try
                    {
                        SettingsHelper.SetConfig(EnumKey.LastSendFirewallBlockLogDate, ctsLastExceptionLogDate);
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteLog(LogKey, @"GBlockCount", ex.Message, EventLogEntryType.Error);
                    }
                }
                finally
                {
                    // Disposing and nulling here makes the null-conditional Dispose below skip
                    // taQ, so it is disposed exactly once.
                    taQ.Dispose();
                    taQ = null;

                }
            }
            taQ?.Dispose();
            // The connection goes back to the pool rather than being closed.
            GiveConnection(cn);
        }

        /// <summary>
        /// Mirrors the server's global blacklist into the local table. It adds IP addresses missing
        /// locally, deletes local ones the server lacks, and writes everything with a single
        /// Update. Rows whose IP already exists locally are left unchanged, even if other columns
        /// differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void HandleReceivedData(DataSet spDS)
        {
            if (spDS.Tables.Contains("tbGlobalBlackList"))
            {
                Data.DsList.tbGlobalBlackListDataTable dtbGBL = new Data.DsList.tbGlobalBlackListDataTable();

                Data.DsListTableAdapters.tbGlobalBlackListTableAdapter taGBL = new Data.DsListTableAdapters.tbGlobalBlackListTableAdapter();

                Boolean hasItemChanged = false;
                try
                {
                    DataTable dtGBLSync = spDS.Tables["tbGlobalBlackList"];

                    // GBL al
                    taGBL.Fill(dtbGBL);
                    #region Insert and Update
                    for (int i = 0; i < dtGBLSync.Rows.Count; i++)
                    {
                        // FindByIPAddress looks rows up by the local table's IPAddress key,
                        // compared as a string.
                        if (dtbGBL.FindByIPAddress(dtGBLSync.Rows[i]["IPAddress"].ToString()) == null) // yoksa ekle
                        {
                            // The casts of ChangeDate and AccessToDownload throw when the server
                            // value is DBNull or of another type. That sends the whole merge to
                            // the catch with nothing saved. A DBNull hostname still becomes an
                            // empty string through ToString.
                            dtbGBL.AddtbGlobalBlackListRow(dtGBLSync.Rows[i]["IPAddress"].ToString(), dtGBLSync.Rows[i]["Country"].ToString(),
                                dtGBLSync.Rows[i]["CountryCode"].ToString(),
                                (DateTime)dtGBLSync.Rows[i]["ChangeDate"], false, dtGBLSync.Rows[i]["Hostname"] == null ? string.Empty : dtGBLSync.Rows[i]["Hostname"].ToString(),
                                (int)dtGBLSync.Rows[i]["AccessToDownload"]);
                        }
                    }
                    #endregion
                    #region Delete
                    // Delete keeps the row in the table with a Deleted state until Update runs, so
                    // Count and the indexes stay valid while looping. Rows.Find searches by the
                    // server table's primary key, so that table must have one.
                    for (int i = 0; i < dtbGBL.Count; i++)
                    {
                        if (dtGBLSync.Rows.Find(dtbGBL[i].IPAddress) == null)
                        { dtbGBL[i].Delete(); }
                    }
                    #endregion


                    // Update returns the number of affected rows. The update date below is stamped
                    // even when nothing changed.
                    hasItemChanged = taGBL.Update(dtbGBL) > 0;
                    SettingsHelper.SetConfig(EnumKey.LastGlobalBlackListUpdateDate, DateTime.Now);
                }
                catch (Exception ex)
                {
                    LogManager.WriteLog(LogKey, @"GBLSave", ex.Message, EventLogEntryType.Error);
                }
                finally
                {
                    taGBL.Dispose();
                    dtbGBL.Dispose();
                }
                // The refresh runs after disposal and outside the try, so an exception here
                // reaches SyncWithServer's catch.
                if (hasItemChanged)
                {
                    ListHelper.RefreshAllList();
                    FireWallHelper.RefreshFirewallRule();
                }
            }

        }

        /// <summary>
        /// Collects what may be sent. With trial or fail sending on, it gathers unsent local
        /// blacklist and block log rows, the block count since the last sent date and the latest
        /// block date. With trial or error reporting on, it gathers the full log table. The block
        /// count defaults to 0, the exception count to -1, and the date to a fixed early value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DataSet GetUnSentData(out int firewallExceptionLogCount, out int firewallBlockLogCount, out DateTime lastExceptionLogDate)
        {
            firewallBlockLogCount = 0;
            firewallExceptionLogCount = -1;
            lastExceptionLogDate = new DateTime(2000, 1, 1);
            DataSet toSendModel = new DataSet();

            // No flag enabled means nothing is read and no connection is taken.
            if (!SettingsHelper.Config.IsTrial && !SettingsHelper.Config.IsSendFails && !SettingsHelper.Config.IsSendErrorReport) { return toSendModel; }


            Data.DsList.tbBlockLogDataTable dtbBlockLog = new Data.DsList.tbBlockLogDataTable();
            Data.DsListTableAdapters.tbBlockLogTableAdapter taBlckLog = new Data.DsListTableAdapters.tbBlockLogTableAdapter();

            Data.DsLogTableAdapters.tbLogTableAdapter taLog = new Data.DsLogTableAdapters.tbLogTableAdapter();
            Data.DsLog.tbLogDataTable dtbLog = new Data.DsLog.tbLogDataTable();

            Data.DsListTableAdapters.tbLocalBlackListWsTableAdapter taLBL = new Data.DsListTableAdapters.tbLocalBlackListWsTableAdapter();
            Data.DsList.tbLocalBlackListWsDataTable dtbLBL = new Data.DsList.tbLocalBlackListWsDataTable();

            Data.DsListTableAdapters.QueriesTableAdapter taQ = new Data.DsListTableAdapters.QueriesTableAdapter();
            // All four adapters share this one pooled connection, which goes back to the queue in
            // the finally block.
            SqlCeConnection ctn = GetOpenedConnection();
            try
            {
                taQ.SetConnection(ctn);
                taBlckLog.Connection = ctn;
                taLBL.Connection = ctn;
                taLog.Connection = ctn;

                if (SettingsHelper.Config.IsTrial || SettingsHelper.Config.IsSendFails)
                {

                    taLBL.FillUnSended(dtbLBL);
                    taBlckLog.FillUnSended(dtbBlockLog);

                    // A null scalar, for example when no block rows exist, becomes 0.
                    firewallBlockLogCount = taQ.GetNewFirewallBlockCount(SettingsHelper.Config.LastSendFirewallBlockLogDate) ?? 0;
                    lastExceptionLogDate = taQ.GetLastFirewallBlockDate() ?? new DateTime(2000, 1, 1);
                }

                if (SettingsHelper.Config.IsTrial || SettingsHelper.Config.IsSendErrorReport)
                {
                    taLog.Fill(dtbLog);
                }

                // All three tables are added even when they were not filled, so the server always
                // sees the same table names. AcceptChanges then leaves every row Unchanged. If a
                // fill throws, no table is added, although the counts already set keep their
                // values.
                toSendModel.Tables.Add(dtbBlockLog);
                toSendModel.Tables.Add(dtbLog);
                toSendModel.Tables.Add(dtbLBL);
                toSendModel.AcceptChanges();
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogKey, @"GetUnSentData", ex.Message, EventLogEntryType.Error);
            }
            finally
            {
                // The connection is returned before the adapters that used it are disposed.
                GiveConnection(ctn);
                taQ.Dispose();
                taBlckLog.Dispose();
                taLog.Dispose();
                taLBL.Dispose();
                taLBL = null;

                taLog = null;
                taBlckLog = null;
            }


            return toSendModel;
        }


        /// <summary>
        /// Checks for the file on every read, so creating the new file switches later connections
        /// over without a restart.
        /// </summary>
        public static string DbConnectionString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (File.Exists(dbFilePath))
                {
                    return DbConnection;
                }
                else
                {
                    return @"Data Source=" + OldDBName;
                }
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsDatabaseExist()
        {
            // True when either the new or the old location has a file.
            return File.Exists(dbFilePath) || File.Exists(OldDBName);
        }

        /// <summary>
        /// Runs enhanced verification. An exception is stored in ex and the result stays false, so
        /// callers must check both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool VerifyDb(out Exception ex)
        {
            bool result = false;
            ex = null;
            using (SqlCeEngine sqlCe = new SqlCeEngine(DbConnectionString))
            {
                try
                {
                    sqlCe.LocalConnectionString = DbConnectionString;
                    result = sqlCe.Verify(VerifyOption.Enhanced);
                }
                catch (Exception verifyEx)
                {
                    ex = verifyEx;
                }
            }
            return result;
        }

        /// <summary>
        /// Failures are returned through ex instead of being thrown. The engine is disposed in
        /// every case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CompactDb(out Exception ex)
        {
            ex = null;
            SqlCeEngine sqlCe = new SqlCeEngine(DbConnectionString);

            try
            {
                sqlCe.Compact(DbConnectionString);
            }
            catch (Exception verifyEx)
            {
                ex = verifyEx;
            }
            finally
            {
                sqlCe.Dispose();
            }
        }

        /// <summary>
        /// Shrinks the file in place, using the same out-exception pattern as CompactDb.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShrinkDb(out Exception ex)
        {
            ex = null;
            SqlCeEngine sqlCe = new SqlCeEngine(DbConnectionString);

            try
            {
                sqlCe.LocalConnectionString = DbConnectionString;
                sqlCe.Shrink();
            }
            catch (Exception verifyEx)
            {
                ex = verifyEx;
            }
            finally
            {
                sqlCe.Dispose();
            }
        }

        /// <summary>
        /// Returns true only when Repair completes without an exception. CheckStatus passes
        /// RecoverAllPossibleRows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool RepairDB(RepairOption opt, out Exception ex)
        {
            ex = null;
            SqlCeEngine sqlCe = new SqlCeEngine(DbConnectionString);

            try
            {
                sqlCe.Repair(DbConnectionString, opt);
                return true;
            }
            catch (Exception verifyEx)
            {
                ex = verifyEx;
                return false;
            }
            finally
            {
                sqlCe.Dispose();
            }
        }

        /// <summary>
        /// Same test, with the exception discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckDbConnection()
        {
            Exception e = null;
            return CheckDbConnection(out e);
        }
        /// <summary>
        /// Opens and closes a fresh connection outside the pool, so the pooled connections are
        /// untouched by the test.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckDbConnection(out Exception exo)
        {
            exo = null;
            SqlCeConnection connection = null;
            try
            {
                connection = new SqlCeConnection(DbConnectionString);
                connection.Open();
                connection.Close();
                return true;
            }
            catch (Exception ex)
            {
                exo = ex;
                return false;
            }
            finally
            {
                connection.Dispose();
            }
        }

        /// <summary>
        /// Builds a report by walking a fixed ladder. A verified database that connects is OK. A
        /// verified database that fails to connect is repaired and tested again. An unverified
        /// database is repaired, verified and then tested. IsOK becomes true only on those three
        /// success paths. The report starts with a bracket and the current time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CheckStatus(out bool IsOK)
        {
            IsOK = false;
            StringBuilder result = new StringBuilder();
            result.AppendLine(@"[" + DateTime.Now.ToString(@"yyyy.MM.dd HH:mm:ss"));
            Exception ex = null;
            #region Compact Control and Repair
            if (IsDatabaseExist())
            {
                result.AppendLine(@"DB is found.");
                if (VerifyDb(out ex))
                {
                    result.AppendLine(@"DB was verified.");
                    if (CheckDbConnection(out ex))
                    {
                        result.AppendLine(@"DB connection was opened.");
                        result.AppendLine(@"No need to repair. Status is OK.");
                        IsOK = true;
                    }
                    else
                    {
                        // ex is reused by every step, so each message shows the error of the most
                        // recent call.
                        if (ex != null) { result.AppendLine(@"DB Connection is failed: " + ex.Message); }
                        result.AppendLine(@"Trying to repair...");
                        if (RepairDB(RepairOption.RecoverAllPossibleRows, out ex))
                        {
                            result.AppendLine(@"DB was repaired. Recovering is done.");
                            result.AppendLine(@"Database control is running again.");
                            if (CheckDbConnection(out ex))
                            {

                                result.AppendLine(@"DB connection was successfully opened after the repair.");
                                result.AppendLine(@"No need to run repair again, Database is working properly.");
                                result.AppendLine(@"This line is being written because Filter Manager had a problem with the connection.");
                                IsOK = true;
                            }
                            else
                            {
                                if (ex != null) { result.AppendLine(@"DB Connection is failed: " + ex.Message); }
                                result.AppendLine(@"Repair is failed 2 times.");
                                result.AppendLine(@"Please contact support and send this log file.");
                                result.AppendLine(@"Filter Manager Database is unable to repair.");
                            }


                        }
                        else
                        {
                            if (ex != null) { result.AppendLine(@"DB Repair is failed: " + ex.Message); }
                            result.AppendLine(@"Repair is failed once. Trying again...");
                            result.AppendLine(@"Please contact support and send this log file.");
                            result.AppendLine(@"Filter Manager Database is unable to repair.");
                        }
                    }


                }
                else
                {
                    // The verification error is not written to the report, and RepairDB overwrites
                    // ex.
                    result.AppendLine(@"Trying to repair...");

                    if (RepairDB(RepairOption.RecoverAllPossibleRows, out ex))
                    {
                        result.AppendLine(@"Database is repaired.");
                        result.AppendLine(@"Database is verifying again.");
                        if (VerifyDb(out ex))
                        {
                            result.AppendLine(@"Database is verified.");
                            if (CheckDbConnection(out ex))
                            {
                                result.AppendLine(@"Database connection was successfully opened after the repair.");
                                result.AppendLine(@"This line is being written because Filter Manager had a problem with the connection.");
                                IsOK = true;
                            }
                            else
                            {
                                if (ex != null) { result.AppendLine(@"DB Connection is failed: " + ex.Message); }
                                result.AppendLine(@"Repair is failed 2 times.");
                                result.AppendLine(@"Please contact support and send this log file.");
                                result.AppendLine(@"Filter Manager Database is unable to repair.");
                            }

                        }
                        else
                        {
                            if (ex != null) { result.AppendLine(@"DB Verification is failed: " + ex.Message); }
                            result.AppendLine(@"Repair is failed once. Trying again...");
                            result.AppendLine(@"Please contact support and send this log file.");
                            result.AppendLine(@"Filter Manager Database is unable to repair.");

                        }
                    }
                    else
                    {
                        if (ex != null) { result.AppendLine(@"DB Repair is failed: " + ex.Message); }
                        result.AppendLine(@"Repair is failed once. Trying again...");
                        result.AppendLine(@"Please contact support and send this log file.");
                        result.AppendLine(@"Filter Manager Database is unable to repair.");

                    }
                }
            }
            else
            {
                // IsOK stays false here, and nothing in this method creates the file.
                result.AppendLine(@"DB is not found. Filter Manager will create new DB.");
            }
            #endregion
            return result.ToString();
        }

        /// <summary>
        /// Creates GData.sdf beside the program with the schema and the default rows of GData.sql
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateDatabase()
        {
            // Uses DbConnection, never the fallback, so the new file always goes beside the
            // executable.
            using (SqlCeEngine sqlCe = new SqlCeEngine(DbConnection))
            {
                sqlCe.CreateDatabase();
            }
            using (SqlCeConnection cn = new SqlCeConnection(DbConnection))
            using (StreamReader schema = new StreamReader(typeof(DbHelper).Assembly.GetManifestResourceStream("GData.sql")))
            {
                cn.Open();
                // Splits the script on every semicolon, so statements must not hold semicolons
                // inside literals. Blank pieces, such as the one after a trailing semicolon, are
                // skipped. Each statement runs on its own with no transaction, so a failing one
                // throws and leaves earlier statements applied.
                foreach (string statement in schema.ReadToEnd().Split(';'))
                {
                    if (string.IsNullOrWhiteSpace(statement)) continue;
                    using (SqlCeCommand cmd = new SqlCeCommand(statement, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// A dequeued connection is reopened if it is not open. An empty queue yields a brand-new
        /// connection. The caller holds it until GiveConnection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SqlCeConnection GetOpenedConnection()
        {
            SqlCeConnection cn = null;

            if (conPool.TryDequeue(out cn))
            {
                if (cn.State != ConnectionState.Open) { cn.Open(); }
                return cn;
            }
            else
                return CreateNewSqlCeConnection();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GiveConnection(SqlCeConnection cn)
        {
            // Null is ignored, so a finally block can return a connection that was never obtained.
            if (cn == null) return;
            if (conPool.Count >= SqlCeConnCount)
            {
                cn.Close();
                cn.Dispose();
                cn = null;
            }
            else
                conPool.Enqueue(cn);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SqlCeConnection CreateNewSqlCeConnection()
        {
            // Open failures are swallowed, so the caller may get a closed connection. A pooled one
            // gets another Open attempt when GetOpenedConnection dequeues it.
            SqlCeConnection cn = new SqlCeConnection(DbConnectionString);
            try { cn.Open(); }
            catch { }
            return cn;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrepareConnections()
        {
            // Seeds ten connections only when the queue is empty, well under the cap of 100, so
            // repeated calls do not grow it.
            if (conPool.Count == 0)
            {
                for (int i = 0; i < 10; i++)
                {
                    conPool.Enqueue(CreateNewSqlCeConnection());
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Dispose()
        {
            // Closes and disposes every queued connection. Connections currently lent out are not
            // in the queue and are untouched. Later calls to GetOpenedConnection create new ones.
            if (conPool != null && conPool.Count > 0)
            {
                SqlCeConnection cn = null;
                while (conPool.Count > 0)
                {
                    if (conPool.TryDequeue(out cn))
                    {
                        cn.Close();
                        cn.Dispose();
                        cn = null;
                    }
                }

            }
        }


    }
}

/*
 * Holds the service's runtime settings in static fields and in a cached single-row program
 * configuration table loaded from the local SQL Server Compact database. The static constructor
 * seeds defaults and then calls RefreshConfig. RefreshConfig reads the rule table to set the
 * per-service protection flags and refills the config table, after which Config exposes its first
 * row. SetConfig writes one column to the database and copies the value into the cached row only
 * when exactly one row changed. Both methods lock on the cached table while changing it and hand
 * their connection back to DbHelper when done.
 */
using NorteNix.Data;
using NorteNix.pxServer;
using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace NorteNix.Service
{
    /// <summary>
    /// Codes for general application settings
    /// </summary>
    public class SettingsHelper
    {
        public static string ProductNameFull = "Midelio Brute Force Monitor Server";
        public static string ProductNameShort = "Midelio BFM Server";
        static string LogSource = "SettingsHelper";
        /// <summary>
        /// Shared cache behind Config. RefreshConfig and SetConfig lock on its tbProgramConfig
        /// table while changing it.
        /// </summary>
        private static DsConfig configTables = new DsConfig();
        public static bool IsFTPProtectionOn;
        public static bool IsSQLProtectionOn;
        public static bool IsRDPProtectionOn;
        public static bool IsAppProtectionOn;
        public static bool IsIISProtectionOn;
        public static int AutoBlackListCount;
        public static int FailBlockCount;
        public const string dbColLastDailyMailDate = "LastDailyMailDate";
        public const string dbColLastWeeklyMailDate = "LastWeeklyMailDate";

        /// <summary>
        /// These defaults hold until RefreshConfig succeeds. If it throws before reading the rules,
        /// all five protection flags stay true and both counts stay 3.
        /// </summary>
        static SettingsHelper()
        {
            IsFTPProtectionOn           = true;
            IsSQLProtectionOn           = true;
            IsRDPProtectionOn           = true;
            IsAppProtectionOn           = true;
            IsIISProtectionOn           = true;
            AutoBlackListCount          = 3;
            FailBlockCount              = 3;

            RefreshConfig();

            try
            {
                // A blank key or the literal text "null" counts as missing, so a new 8-character
                // key is generated and saved. If the table has no row, Config throws here, the
                // error is logged and the key stays unset.
                if (string.IsNullOrWhiteSpace(Config.SecurityKey) || Config.SecurityKey == "null")
                    SetConfig("SecurityKey", GetRandomKey(8));
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogSource, "get security key", ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Returns a new instance on every call; nothing is cached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static WsMidelio GetWSMidelio()
        {
            return new WsMidelio();
        }

        /// <summary>
        /// Builds the key by mapping each nonzero random byte to a character by modulo. The source
        /// string holds 63 characters, so a byte of 200 picks index 200 % 62 = 14.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetRandomKey(int KeyLength)
        {
            
            char[] AllowedChars = new char[62];
            AllowedChars = "1234567890abcxdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();
            byte[] rndBuffer = new byte[1];
            RNGCryptoServiceProvider cryptRNG = new RNGCryptoServiceProvider();
            cryptRNG.GetNonZeroBytes(rndBuffer);
            rndBuffer = new byte[KeyLength];
            cryptRNG.GetNonZeroBytes(rndBuffer);
            StringBuilder Key = new StringBuilder(KeyLength);
            foreach (byte rndByte in rndBuffer)
            {
                Key.Append(AllowedChars[(rndByte % (AllowedChars.Length - 1))]);
            }
            return Key.ToString();
        }

        #region pxConfig
        /// <summary>
        /// Reads the first cached row directly, so it relies on RefreshConfig having loaded at
        /// least one row; on an empty table the indexer throws.
        /// </summary>
        public static DsConfig.tbProgramConfigRow Config
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return configTables.tbProgramConfig[0];
            }
        }

        /// <summary>
        /// This function saves the specified values to the configuration table and update runtime store 
        /// </summary>
        /// <param name="FieldName">Name of the configuration column to be updated</param>
        /// <param name="Value">Value to be saved in the table</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetConfig(String FieldName, object Value)
        {
            SqlCeCommand IDbCmd = new SqlCeCommand();
            try
            {
                // Only names that match an existing column get past this check, so no other text
                // reaches the SQL string built below. Unknown or empty names are logged and
                // ignored.
                if (string.IsNullOrEmpty(FieldName) || !configTables.tbProgramConfig.Columns.Contains(FieldName))
                {
                    LogManager.WriteLog(LogSource, "Save Config", "Unknown config field", EventLogEntryType.Error);
                    return;
                }

                // The column's own ColumnName is bracketed into the SQL while the value goes in as
                // a parameter. The statement has no WHERE clause, so it updates every row.
                IDbCmd.CommandText = "update tbProgramConfig set [" + configTables.tbProgramConfig.Columns[FieldName].ColumnName + "] = @Value";
                IDbCmd.Parameters.AddWithValue("Value", Value);

                IDbCmd.Connection = DbHelper.GetOpenedConnection();
                // The cache is changed only when exactly one row was updated. If the lock is not
                // taken within 1000 ms, the database holds the new value but the cached row keeps
                // the old one until the next RefreshConfig.
                if (IDbCmd.ExecuteNonQuery() == 1)
                    if (Monitor.TryEnter(configTables.tbProgramConfig, 1000))
                    {
                        configTables.tbProgramConfig[0][FieldName] = Value;
                        Monitor.Exit(configTables.tbProgramConfig);
                    }
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogSource, "Save Config", ex.Message, EventLogEntryType.Error);
            }
            finally
            {
                // Releases the lock if an exception came between TryEnter and Exit, then returns
                // the connection and disposes the command. Errors are logged and never rethrown.
                if (Monitor.IsEntered(configTables.tbProgramConfig))
                    Monitor.Exit(configTables.tbProgramConfig);

                DbHelper.GiveConnection(IDbCmd.Connection);
                IDbCmd.Dispose();
            }
        }

        /// <summary>
        /// This function reads the settings from the configuration table and loads them to the server settings store
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean RefreshConfig()
        {
            NorteNix.Data.DsConfigTableAdapters.tbProgramConfigTableAdapter ta = new NorteNix.Data.DsConfigTableAdapters.tbProgramConfigTableAdapter();
            NorteNix.Data.DsRuleTableAdapters.tbLogWatcherRulesTableAdapter tarule = new NorteNix.Data.DsRuleTableAdapters.tbLogWatcherRulesTableAdapter();
            DsRule.tbLogWatcherRulesDataTable dtblrule = new DsRule.tbLogWatcherRulesDataTable();

            SqlCeConnection DbConn = null;
            try
            {
                // Rules are read first. Each protection flag is true only when a rule with that
                // service type's id exists and is active, so a missing IIS rule turns
                // IsIISProtectionOn off.
                DbConn = DbHelper.GetOpenedConnection();
                tarule.Connection = DbConn;
                tarule.Fill(dtblrule);

                IsAppProtectionOn      = dtblrule.FindByRuleId((int)EnmServiceTypes.APPLICATION) != null && dtblrule.FindByRuleId((int)EnmServiceTypes.APPLICATION).IsActive;
                IsFTPProtectionOn      = dtblrule.FindByRuleId((int)EnmServiceTypes.MSFTP) != null && dtblrule.FindByRuleId((int)EnmServiceTypes.MSFTP).IsActive;
                IsSQLProtectionOn      = dtblrule.FindByRuleId((int)EnmServiceTypes.MSSQLSERVER) != null && dtblrule.FindByRuleId((int)EnmServiceTypes.MSSQLSERVER).IsActive;
                IsRDPProtectionOn      = dtblrule.FindByRuleId((int)EnmServiceTypes.RDP) != null && dtblrule.FindByRuleId((int)EnmServiceTypes.RDP).IsActive;
                IsIISProtectionOn      = dtblrule.FindByRuleId((int)EnmServiceTypes.IIS) != null && dtblrule.FindByRuleId((int)EnmServiceTypes.IIS).IsActive;

                ta.Connection = DbConn;

                // Holding the lock during Fill keeps SetConfig from writing into the row while the
                // table is being reloaded.
                Monitor.Enter(configTables.tbProgramConfig);
                ta.Fill(configTables.tbProgramConfig);
                Monitor.Exit(configTables.tbProgramConfig);

                // Copies the count settings out of the cached row so callers can read them as
                // plain static fields.
                AutoBlackListCount = configTables.tbProgramConfig[0].AutoBlackListCount;
                FailBlockCount = configTables.tbProgramConfig[0].FailBlockCount;

                return true;
            }
            catch (Exception ex)
            {
                // Failures go to both the event log and the application log, and the method
                // returns false. Flags set before the failure keep their new values.
                LogManager.WriteEventLog(LogSource, "Reading the Config Tables", ex.Message);
                LogManager.WriteLog(LogSource, "Reading the Config Tables", ex.Message, EventLogEntryType.Error);
                return false;
            }
            finally
            {

                // Releases a lock left held when Fill threw, then returns the connection and
                // disposes the adapters and the rule table.
                if (Monitor.IsEntered(configTables.tbProgramConfig))
                    Monitor.Exit(configTables.tbProgramConfig);

                DbHelper.GiveConnection(DbConn);
                dtblrule.Dispose();
                ta.Dispose();
                tarule.Dispose();
            }
        }
        #endregion
    }
}

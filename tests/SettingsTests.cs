/*
 * Tests the settings and logging helpers against the test database. SetConfig writes through to
 * tbProgramConfig and survives DbHelper being closed. RefreshConfig derives the protection
 * switches and counts from table rows. WriteLog folds duplicate messages into one row and shortens
 * long ones. CheckStatus tells a sound database file from a missing one and an unreadable one.
 */
using System;
using System.IO;
using NorteNix.Service;
using Xunit;

namespace NorteNix.Tests
{
    public class SettingsTests : DatabaseTest
    {
        [Fact]
        public void SetConfigKeepsAValueAcrossARestart()
        {
            SettingsHelper.SetConfig("BlockHours", 5);
            Assert.Equal(5, SettingsHelper.Config.BlockHours);

            // Disposing DbHelper drops its open connection, so the following RefreshConfig has to
            // read the value back from the database file.
            DbHelper.Dispose();
            Assert.True(SettingsHelper.RefreshConfig());
            Assert.Equal(5, SettingsHelper.Config.BlockHours);
        }

        [Fact]
        public void SetConfigRefusesAnUnknownColumn()
        {
            // An unknown column does not throw; SetConfig logs one 'Unknown config field' row
            // instead.
            SettingsHelper.SetConfig("NoSuchColumn", 5);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tbLog WHERE Message = 'Unknown config field'"));
        }

        [Fact]
        public void RefreshConfigReadsTheRuleSwitchesAndCounts()
        {
            // Deactivating rule 1 must clear only IsRDPProtectionOn and leave the other four
            // switches on.
            Scalar("UPDATE tbLogWatcherRules SET IsActive = 0 WHERE RuleId = 1");
            Scalar("UPDATE tbProgramConfig SET FailBlockCount = 7, AutoBlackListCount = 2");
            SettingsHelper.RefreshConfig();
            Assert.False(SettingsHelper.IsRDPProtectionOn);
            Assert.True(SettingsHelper.IsSQLProtectionOn && SettingsHelper.IsFTPProtectionOn && SettingsHelper.IsIISProtectionOn && SettingsHelper.IsAppProtectionOn);
            Assert.Equal(7, SettingsHelper.FailBlockCount);
            Assert.Equal(2, SettingsHelper.AutoBlackListCount);
        }

        [Fact]
        public void WriteLogKeepsOneRowPerDistinctMessage()
        {
            LogManager.WriteLog("Test", "Method", "first", System.Diagnostics.EventLogEntryType.Error);
            LogManager.WriteLog("Test", "Method", "first", System.Diagnostics.EventLogEntryType.Error);
            LogManager.WriteLog("Test", "Method", "second", System.Diagnostics.EventLogEntryType.Warning);
            LogManager.WriteLog("Test", "Method", new string('x', 600), System.Diagnostics.EventLogEntryType.Error);
            // The two identical 'first' calls make one row, so the four calls leave three rows.
            Assert.Equal(3, Count("SELECT COUNT(*) FROM tbLog"));
            // Count reads the query's single value, here the stored length of the 600-character
            // message, which is cut to 500.
            Assert.Equal(500, Count("SELECT LENGTH(Message) FROM tbLog WHERE Message LIKE 'xxx%'"));
        }

        [Fact]
        public void CheckStatusVerifiesTheDatabaseAndReportsAMissingOrBrokenOne()
        {
            bool isOK;
            string status = DbHelper.CheckStatus(out isOK);
            Assert.True(isOK);
            Assert.Contains("DB was verified.", status);

            DbHelper.Dispose();
            File.Delete(DbFile);
            // With the file gone, CheckStatus reports that a new database will be created and sets
            // isOK to false.
            Assert.Contains("Filter Manager will create new DB.", DbHelper.CheckStatus(out isOK));
            Assert.False(isOK);

            // A file holding plain text is reported as a database that cannot be repaired.
            File.WriteAllText(DbFile, "not a database");
            Assert.Contains("Filter Manager Database is unable to repair.", DbHelper.CheckStatus(out isOK));
            Assert.False(isOK);
        }
    }
}

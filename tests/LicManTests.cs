/*
 * Runs LicMan's activation, online and local checks, deactivation and clean-up against the product
 * key "AAAA-BBBB-CCCC", which the service refuses, and checks that the refusals write nothing: no
 * license file, registry value, customer id or tbLog row. One test seeds all three local stores
 * and expects ClearAllLocalLicenseData to empty them.
 */
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using NorteNix.Service;
using NorteNix.Types;
using Xunit;

namespace NorteNix.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection do not run in parallel with each other.
    /// </summary>
    [Collection("WsMidelio")]
    public class LicManTests : DatabaseTest
    {
        private const string LicKey = @"SOFTWARE\Microsoft\Office\Classic";
        /// <summary>
        /// One license file sits beside the running test executable, and the other is relative to
        /// the current working directory.
        /// </summary>
        private static readonly string CltPath = Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), "guardocl0.dat");
        private static readonly string SysPath = "guardosl1.dat";

        /// <summary>
        /// Returns null both when the key is missing and when the guardosl1 value is missing.
        /// </summary>
        private static object RegValue()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(LicKey))
                return key == null ? null : key.GetValue("guardosl1");
        }

        [Fact]
        public void ActivationIsRefusedAndSavesNothing()
        {
            SettingsHelper.SetConfig("ProductKey", "AAAA-BBBB-CCCC");
            Assert.Equal(EnmLicControlResults.InvalidProductKey, LicMan.ActivateLicenseOnline("secret"));
            Assert.False(File.Exists(CltPath) || File.Exists(SysPath));
            Assert.Null(RegValue());
            Assert.True(SettingsHelper.Config.IsCustomerIdNull());
        }

        [Fact]
        public void OnlineCheckNeedsActivationThenIsRefused()
        {
            SettingsHelper.SetConfig("ProductKey", "AAAA-BBBB-CCCC");
            Assert.Equal(EnmLicControlResults.ActivationRequired, LicMan.OnLineLicControl());
            // Only once a CustomerId is set does the online check go past ActivationRequired and
            // reach the key refusal.
            SettingsHelper.SetConfig("CustomerId", 7);
            Assert.Equal(EnmLicControlResults.InvalidProductKey, LicMan.OnLineLicControl());
        }

        [Fact]
        public void DeactivationIsRefused()
        {
            SettingsHelper.SetConfig("ProductKey", "AAAA-BBBB-CCCC");
            SettingsHelper.SetConfig("CustomerId", 7);
            Assert.False(LicMan.DeActivateLicense());
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tbLog"));
        }

        [Fact]
        public void LocalCheckWithoutKeyOrFiles()
        {
            Assert.Equal(EnmLicControlResults.NoProductKey, LicMan.LocalLicControl());
            SettingsHelper.SetConfig("ProductKey", "AAAA-BBBB-CCCC");
            Assert.Equal(EnmLicControlResults.NoLicenseFound, LicMan.LocalLicControl());
        }

        [Fact]
        public void ClearAllLocalLicenseDataRemovesFilesAndValue()
        {
            // All three stores are filled first, so each of the three assertions after the clear
            // shows an actual removal.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(LicKey))
                key.SetValue("guardosl1", new byte[] { 1 }, RegistryValueKind.Binary);
            File.WriteAllBytes(CltPath, new byte[] { 1 });
            File.WriteAllBytes(SysPath, new byte[] { 1 });

            LicMan.ClearAllLocalLicenseData();

            Assert.Null(RegValue());
            Assert.False(File.Exists(CltPath));
            Assert.False(File.Exists(SysPath));
        }
    }
}

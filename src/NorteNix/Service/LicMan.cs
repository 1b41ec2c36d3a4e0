/*
 * Checks and manages a product license kept as three identical encrypted copies: a value under an
 * HKLM registry key, a file beside the running executable and a file in the Windows system
 * directory. LocalLicControl reads all three and decrypts and deserializes each through
 * DeSerializeFromByte. It reports OK only when the copies agree with each other, with the
 * configured product key and with the current hardware value, and it sets the shared static
 * ActiveLicenseType. ActivateLicenseOnline, OnLineLicControl and DeActivateLicense send an
 * encrypted, serialized request to a web service, and a successful activation writes the returned
 * bytes to all three stores through SaveMidelioLicData.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using NorteNix.Types;

namespace NorteNix.Service
{
    /// <summary>
    /// All members are static, so every caller in the process shares ActiveLicenseType and the same
    /// three storage locations.
    /// </summary>
    public class LicMan
    {
        #region WIN API

        /// <summary>
        /// The function is imported by ordinal, not by name, and is only reached through IsServerOS
        /// with the OS_ANYSERVER constant.
        /// </summary>
        [DllImport("shlwapi.dll", SetLastError = true, EntryPoint = "#437")]
        private static extern bool IsOS(int os);

        private const int OS_ANYSERVER = 29;
        #endregion

        #region VARIABLES
        private static string COMPONENT = "LicMan";
        /// <summary>
        /// LocalLicControl resets this to None on entry and sets it from stcLicenseType only on an
        /// OK result; SaveMidelioLicData also sets it after writing. It holds Trial only until one
        /// of them runs.
        /// </summary>
        public static EnmLicenseTypes ActiveLicenseType = EnmLicenseTypes.Trial;
        #endregion

        #region PUBLIC FUNCTIONS
        /// <summary>
        /// Used both to reject Personal licenses on server machines in LocalLicControl and to fill
        /// ctsIsServerMachine in the requests sent to the service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsServerOS()
        {
            return IsOS(OS_ANYSERVER);
        }

        /// <summary>
        /// Discards the license data and never sends the trial-expired mail.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static EnmLicControlResults LocalLicControl()
        {
            MidelioWsLicData licData;
            return LocalLicControl(out licData, false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static EnmLicControlResults LocalLicControl(bool IsSendTrialExpiredMail)
        {
            MidelioWsLicData licData;
            return LocalLicControl(out licData, IsSendTrialExpiredMail);
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure decides the result, so a missing
        /// product key wins over missing files, which win over mismatched copies. LicData is
        /// non-null only when OK is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static EnmLicControlResults LocalLicControl(out MidelioWsLicData LicData, bool IsSendTrialExpiredMail)
        {
            // Reset first so that every non-OK path, including a caught exception, leaves no
            // active license type and a null LicData.
            ActiveLicenseType = EnmLicenseTypes.None;
            LicData = null;
            // settings ürün anahtarı içersinde mi?
            if (SettingsHelper.Config.IsProductKeyNull() || string.IsNullOrWhiteSpace(SettingsHelper.Config.ProductKey))
                return EnmLicControlResults.NoProductKey;
            // lokal dosyalar var mı
            string LicCltPath = Path.Combine(Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName), "guardocl0.dat");
            // Both files must exist before the registry is touched; if either is missing,
            // NoLicenseFound is returned without opening the key.
            string LicSysPath = Path.Combine(Environment.SystemDirectory, "guardosl1.dat");
            if (!File.Exists(LicCltPath) || !File.Exists(LicSysPath))
                return EnmLicControlResults.NoLicenseFound;
            Microsoft.Win32.RegistryKey myKey = null;
            byte[] RegKey1, RegKey0, RegKey2;
            MidelioWsLicData registryLic;
            MidelioWsLicData clientLic;
            MidelioWsLicData systemLic;
            try
            {
                // Opened writable; if the key is absent, OpenSubKey returns null, so GetValue
                // throws, the catch logs it and the method returns None rather than
                // NoLicenseFound.
                myKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office\Classic", true);
                RegKey1 = (byte[])myKey.GetValue("guardosl1");
                RegKey0 = File.ReadAllBytes(LicCltPath);
                RegKey2 = File.ReadAllBytes(LicSysPath);
                // herhangi bir tanesinde uyumsuzluk yoksa
                if (RegKey1 == null || RegKey0 == null || RegKey2 == null)
                    return EnmLicControlResults.NoLicenseFound;
                // Equal lengths are a quick first test; copies that pass still go through the
                // field-by-field comparisons below.
                if (RegKey1.Length != RegKey0.Length || RegKey0.Length != RegKey2.Length || RegKey1.Length != RegKey2.Length)
                    return EnmLicControlResults.InConsistentLicenseFiles;
                // Each copy is decrypted and deserialized on its own; a decryption failure, a
                // deserialization error or a failed cast gives null and so InvalidLicenseFiles.
                registryLic = DeSerializeFromByte<MidelioWsLicData>(RegKey1);
                clientLic = DeSerializeFromByte<MidelioWsLicData>(RegKey0);
                systemLic = DeSerializeFromByte<MidelioWsLicData>(RegKey2);
                if (registryLic == null || clientLic == null || systemLic == null)
                    return EnmLicControlResults.InvalidLicenseFiles;
                // Lic data lar doluysa
                if (string.IsNullOrWhiteSpace(registryLic.ctsProductKey) || registryLic.ctsCustomerId == -1)
                    return EnmLicControlResults.InConsistentLicenseFiles;
                // lisans dosyalarındaki ürün anahtarı ve diğer datalar aynıysa
                if (registryLic.ctsProductKey != clientLic.ctsProductKey
                    || clientLic.ctsProductKey != systemLic.ctsProductKey
                    || registryLic.ctsProductKey != systemLic.ctsProductKey
                    || SettingsHelper.Config.ProductKey != registryLic.ctsProductKey)
                    return EnmLicControlResults.InConsistentLicenseFiles;
                // The current hardware value is compared with the registry copy before the copies
                // are compared with each other, so a license moved to another machine reports
                // MachineKeyDoesNotMatch even if the copies also differ.
                if (Hardware.GetValue() != registryLic.ctsMachineKey)
                    return EnmLicControlResults.MachineKeyDoesNotMatch;
                if (registryLic.ctsMachineKey != clientLic.ctsMachineKey
                    || clientLic.ctsMachineKey != systemLic.ctsMachineKey
                    || registryLic.ctsMachineKey != systemLic.ctsMachineKey)
                    return EnmLicControlResults.InConsistentLicenseFiles;
                if (registryLic.ctsCustomerId != clientLic.ctsCustomerId
                    || clientLic.ctsCustomerId != systemLic.ctsCustomerId
                    || registryLic.ctsCustomerId != systemLic.ctsCustomerId)
                    return EnmLicControlResults.InConsistentLicenseFiles;
                // Trial flag and trial end must match across all copies, so the trial decision
                // below can read the registry copy alone.
                if (registryLic.stcIsTrial != clientLic.stcIsTrial
                    || clientLic.stcIsTrial != systemLic.stcIsTrial
                    || registryLic.stcIsTrial != systemLic.stcIsTrial)
                    return EnmLicControlResults.InConsistentLicenseFiles;
                if (registryLic.stcTrialEnd != clientLic.stcTrialEnd
                    || clientLic.stcTrialEnd != systemLic.stcTrialEnd
                    || registryLic.stcTrialEnd != systemLic.stcTrialEnd)
                    return EnmLicControlResults.InConsistentLicenseFiles;
                if (registryLic.stcIsTrial)
                {
                    // Compared against local time: with stcTrialEnd at noon and DateTime.Now at
                    // 12:01 that day, the result is TrialExpired. The mail is sent only when the
                    // caller asked for it; the expired result is returned either way.
                    if (registryLic.stcTrialEnd < DateTime.Now)
                    {
                        if (IsSendTrialExpiredMail)
                            MailHelper.SendTrialExpiredMail(false, registryLic.stcTrialEnd);
                        return EnmLicControlResults.TrialExpired;
                    }
                    LicData = registryLic;
                    // A valid trial takes its active type from stcLicenseType, not from a fixed
                    // Trial value.
                    ActiveLicenseType = (EnmLicenseTypes)registryLic.stcLicenseType;
                    return EnmLicControlResults.OK;
                }
                else
                {
                    // Only Personal licenses are refused on a server OS; every other non-trial
                    // type is accepted on any machine.
                    if (registryLic.stcLicenseType == (int)EnmLicenseTypes.Personal)
                        if (IsServerOS())
                            return EnmLicControlResults.ServerLicenseRequired;
                    LicData = registryLic;
                    ActiveLicenseType = (EnmLicenseTypes)registryLic.stcLicenseType;
                    return EnmLicControlResults.OK;
                }
            }
            catch (Exception ex) { LogManager.WriteLog(COMPONENT, "LocalLicControl", ex.Message, System.Diagnostics.EventLogEntryType.Error); }
            finally
            {
                // Runs on every path, including the early returns inside the try, so the registry
                // handle is always released.
                if (myKey != null)
                {
                    myKey.Close();
                    myKey.Dispose();
                    myKey = null;
                }
                RegKey1 = null;
                RegKey0 = null;
                RegKey2 = null;
                systemLic = null;
                clientLic = null;
            }
            // Reached only after an exception has been caught and logged.
            return EnmLicControlResults.None;
        }

        /// <summary>
        /// Writes the same encrypted bytes, unchanged, to the three places LocalLicControl reads,
        /// so their lengths and contents match. The bytes are deserialized first only to copy
        /// CustomerId and IsTrial into settings and to set ActiveLicenseType. If they cannot be
        /// decrypted or deserialized, licData0 is null, the first field access throws, and false is
        /// returned before anything is written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool SaveMidelioLicData(byte[] licData)
        {
            Microsoft.Win32.RegistryKey myKey = null;
            string ClientPath = Path.Combine(Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName), "guardocl0.dat");
            string SystemPath = Path.Combine(Environment.SystemDirectory, "guardosl1.dat");
            try
            {
                MidelioWsLicData licData0 = DeSerializeFromByte<MidelioWsLicData>(licData);
                SettingsHelper.SetConfig("CustomerId", licData0.ctsCustomerId);
                myKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office\Classic", true);
                // reg. e yaz
                myKey.SetValue("guardosl1", licData, Microsoft.Win32.RegistryValueKind.Binary);
                // lokal dosyaya yaz
                File.WriteAllBytes(ClientPath, licData);
                // sistem dosyasına yaz
                File.WriteAllBytes(SystemPath, licData);
                // geçerli lisans türünü belirle
                ActiveLicenseType = (EnmLicenseTypes)licData0.stcLicenseType;
                // ayar dosyasındaki demo bayraklarını güncelle
                SettingsHelper.SetConfig("IsTrial", licData0.stcIsTrial);
                return true;
            }
            catch (Exception ex) { LogManager.WriteLog(COMPONENT, "SaveMidelioLicData", ex.Message, System.Diagnostics.EventLogEntryType.Error); return false; }
            finally
            {
                if (myKey != null)
                {
                    myKey.Close();
                    myKey.Dispose();
                    myKey = null;
                }
                licData = null;
            }
        }

        /// <summary>
        /// Asks the license service to validate the configured key and customer for this machine.
        /// The integer it returns is cast directly to EnmLicControlResults, so both sides must use
        /// the same enum values. Any exception from the call is reported as NetworkError.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static EnmLicControlResults OnLineLicControl()
        {
            // settings ürün anahtarı içersinde mi?
            if (SettingsHelper.Config.IsProductKeyNull() || string.IsNullOrWhiteSpace(SettingsHelper.Config.ProductKey))
                return EnmLicControlResults.NoProductKey;
            // CustomerId is written to settings only by SaveMidelioLicData after activation, so
            // without it the caller is told to activate first.
            if (SettingsHelper.Config.IsCustomerIdNull())
                return EnmLicControlResults.ActivationRequired;
            MidelioWsLicData licData = new MidelioWsLicData();
            licData.ctsCustomerId = SettingsHelper.Config.CustomerId;
            licData.ctsMachineKey = Hardware.GetValue();
            licData.ctsProductKey = SettingsHelper.Config.ProductKey;
            licData.ctsIsServerMachine = IsServerOS();
            // serialize etmek için hazırlıklar
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BF =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            MemoryStream mem = new MemoryStream();
            // lisans sunucusuna baglanma hazırlıkları
            pxServer.WsMidelio WsMidelioOut = SettingsHelper.GetWSMidelio();
            // SerializeToByte returns null instead of throwing, so a serialization failure sends a
            // null parameter to the service.
            byte[] Param = SerializeToByte(licData);
            try
            {
                return (EnmLicControlResults)(WsMidelioOut.OLC(Param));
            }
            catch (Exception ex) { LogManager.WriteLog(COMPONENT, "OnLineLicControl", ex.Message, System.Diagnostics.EventLogEntryType.Error); return EnmLicControlResults.NetworkError; }
            finally
            {
                licData = null;
                BF = null;
                mem.Dispose();
                mem = null;
                WsMidelioOut.Dispose();
                WsMidelioOut = null;
                Param = null;
            }
        }

        /// <summary>
        /// Sends the product key, machine value, customer password, machine name and server flag.
        /// The service returns a result code and, on success, the encrypted license bytes through
        /// the out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static EnmLicControlResults ActivateLicenseOnline(string CustomerPassword)
        {
            // settings ürün anahtarı içersinde mi?
            if (SettingsHelper.Config.IsProductKeyNull() || string.IsNullOrWhiteSpace(SettingsHelper.Config.ProductKey))
                return EnmLicControlResults.NoProductKey;
            MidelioWsLicData licData = new MidelioWsLicData();
            licData.ctsMachineKey = Hardware.GetValue();
            licData.ctsProductKey = SettingsHelper.Config.ProductKey;
            licData.ctsCustomerPasswordForActivation = CustomerPassword;
            licData.ctsMachineNameForActivation = Environment.MachineName;
            licData.ctsIsServerMachine = IsServerOS();
            // lisans sunucusuna baglanma hazırlıkları
            pxServer.WsMidelio WsMidelioOut = SettingsHelper.GetWSMidelio();
            byte[] Param = SerializeToByte(licData);
            byte[] RetLicByte = null;
            try
            {
                EnmLicControlResults result = (EnmLicControlResults)(WsMidelioOut.AL(Param, out RetLicByte));
                // Local copies are written only when the service says OK and also returns bytes;
                // an OK with null bytes is passed through and leaves any existing local copies as
                // they were.
                if (result == EnmLicControlResults.OK && RetLicByte != null)
                {
                    // buradan gelen datayı da lokalde kaydet
                    if (!SaveMidelioLicData(RetLicByte))
                        return EnmLicControlResults.CanNotSaveLocalLicense;
                }
                return result;
            }
            catch (Exception ex) { LogManager.WriteLog(COMPONENT, "ActivateLicenseOnline", ex.Message, System.Diagnostics.EventLogEntryType.Error); return EnmLicControlResults.NetworkError; }
            finally
            {
                licData = null;
                WsMidelioOut.Dispose();
                WsMidelioOut = null;
                Param = null;
            }
        }

        /// <summary>
        /// Removes the three stores that LocalLicControl reads, so its next call returns
        /// NoLicenseFound, or NoProductKey if no key is configured. Each item is deleted only if
        /// present, so repeated calls do nothing further. ActiveLicenseType and settings are not
        /// changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ClearAllLocalLicenseData()
        {
            Microsoft.Win32.RegistryKey myKey = null;
            string CltPath = Path.Combine(Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName), "guardocl0.dat");
            string SysPath = Path.Combine(Environment.SystemDirectory, "guardosl1.dat");
            try
            {
                // If this key is missing, GetValue throws on the null handle; the exception is
                // logged and neither file is deleted.
                myKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office\Classic", true);
                if (myKey.GetValue("guardosl1") != null) myKey.DeleteValue("guardosl1");
                if (File.Exists(SysPath)) File.Delete(SysPath);
                if (File.Exists(CltPath)) File.Delete(CltPath);
            }
            catch (Exception ex) { LogManager.WriteLog(COMPONENT, "ClearAllLocalLicenseData", ex.Message, System.Diagnostics.EventLogEntryType.Error); }
            finally
            {
                if (myKey != null)
                {
                    myKey.Close();
                    myKey.Dispose();
                    myKey = null;
                }
            }
        }

        /// <summary>
        /// Returns true without contacting the service when there is no product key or customer id,
        /// treating that case as already released. Local stores are left in place;
        /// ClearAllLocalLicenseData removes them separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool DeActivateLicense()
        {
            if (SettingsHelper.Config.IsProductKeyNull() || string.IsNullOrWhiteSpace(SettingsHelper.Config.ProductKey) || SettingsHelper.Config.IsCustomerIdNull())
                return true;
            MidelioWsLicData licData = new MidelioWsLicData();
            licData.ctsCustomerId = SettingsHelper.Config.CustomerId;
            licData.ctsMachineKey = Hardware.GetValue();
            licData.ctsProductKey = SettingsHelper.Config.ProductKey;
            // lisans sunucusuna baglanma hazırlıkları
            pxServer.WsMidelio WsMidelioOut = SettingsHelper.GetWSMidelio();
            byte[] Param = SerializeToByte(licData);
            try
            {
                // The service's boolean answer is returned as is; any exception, including a
                // network failure, becomes false.
                return (WsMidelioOut.UNL(Param));
            }
            catch (Exception ex) { LogManager.WriteLog(COMPONENT, "DeActivateLicense", ex.Message, System.Diagnostics.EventLogEntryType.Error); return false; }
            finally
            {
                licData = null;
                WsMidelioOut.Dispose();
                WsMidelioOut = null;
                Param = null;
            }
        }
        #endregion

        #region HELPERS
        /// <summary>
        /// The reverse of SerializeToByte: decrypt first, then deserialize, with LicenseDataBinder
        /// resolving type names. Null is returned when decryption gives null, when deserialization
        /// throws or when the result cannot be cast to T.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static T DeSerializeFromByte<T>(byte[] bytes) where T : class
        {
            // decrypt işlemini ilk önce yapıyorum
            bytes = EncryptionManager.DecryptByte(bytes);
            if (bytes == null) return default(T);
            // serialize etmek için hazırlıklar
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BF =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            BF.Binder = new LicenseDataBinder();
            try
            {
                return (T)BF.Deserialize(new MemoryStream(bytes));
            }
            catch (Exception ex) { LogManager.WriteEventLog("Error", "DeSerializeFromByte", ex.Message); return default(T); }
            finally { BF = null; }
        }

        /// <summary>
        /// Serializes into memory, then encrypts the whole buffer. Any failure is logged and null
        /// is returned, so callers receive null rather than an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static byte[] SerializeToByte(object value)
        {
            // serialize etmek için hazırlıklar
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BF =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            byte[] Result = null;
            MemoryStream mem = new MemoryStream();
            try
            {
                BF.Serialize(mem, value);
                Result = EncryptionManager.EncryptByte(mem.ToArray());
            }
            catch (Exception ex) { LogManager.WriteLog(COMPONENT, "SerializeToByte", ex.Message, System.Diagnostics.EventLogEntryType.Error); }
            finally { mem.Dispose(); mem = null; BF = null; }
            return Result;
        }

        /// <summary>
        /// The steps run as serialize, GZip, encrypt, and DeCompressSyncObject undoes them in
        /// reverse order; the two must be changed together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static byte[] CompressSyncObject(object value)
        {
            // serialize, compress, then encrypt
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BF =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            byte[] Result = null;
            MemoryStream mem = new MemoryStream();
            try
            {
                // leaveOpen true keeps mem open when the GZip stream is disposed. Disposing the
                // stream flushes the last compressed block, which is why ToArray runs only after
                // the using block ends.
                using (GZipStream zip = new GZipStream(mem, CompressionMode.Compress, true))
                    BF.Serialize(zip, value);
                // The encryption applies to the compressed bytes, so the decompress side must
                // decrypt before it can inflate.
                Result = EncryptionManager.EncryptByte(mem.ToArray());
            }
            catch (Exception ex) { LogManager.WriteLog(COMPONENT, "CompressSyncObject", ex.Message, System.Diagnostics.EventLogEntryType.Error); }
            finally { mem.Dispose(); mem = null; BF = null; }
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static T DeCompressSyncObject<T>(byte[] bytes) where T : class
        {
            // decrypt, decompress, then deserialize
            bytes = EncryptionManager.DecryptByte(bytes);
            if (bytes == null) return default(T);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BF =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // Uses the same binder as DeSerializeFromByte, so sync data written under another
            // assembly name still resolves to the local types.
            BF.Binder = new LicenseDataBinder();
            try
            {
                // Returning inside the using still disposes the GZip stream after deserialization,
                // and the stream disposes the MemoryStream it wraps.
                using (GZipStream zip = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
                    return (T)BF.Deserialize(zip);
            }
            catch (Exception ex) { LogManager.WriteLog(COMPONENT, "DeCompressSyncObject", ex.Message, System.Diagnostics.EventLogEntryType.Error); return default(T); }
            finally { BF = null; }
        }
        #endregion
    }

    /// <summary>
    /// Maps any type name that contains MidelioWsLicData or MidelioSyncData to the local types,
    /// whatever assembly or namespace they were serialized under. Other names fall back to
    /// Type.GetType on the given name and assembly. A lookup that throws leaves null.
    /// </summary>
    internal sealed class LicenseDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            string sShortAssemblyName = assemblyName;
            Type ret = null;
            try
            {
                if (typeName.Contains("MidelioWsLicData")) ret = typeof(MidelioWsLicData);
                else if (typeName.Contains("MidelioSyncData")) ret = typeof(MidelioSyncData);
                // Runs only when neither name matched; the assembly name is used exactly as the
                // stream supplied it.
                if (ret == null) ret = Type.GetType(String.Format("{0}, {1}", typeName, sShortAssemblyName));
            }
            catch { }
            return ret;
        }
    }
}
